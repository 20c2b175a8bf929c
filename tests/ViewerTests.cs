/*
 * Loads the viewer scene, advances frames and checks the viewer's state from outside by reading
 * the model, animation and material data off the first SkinnedMeshRenderer found.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class ViewerTests
{
    /// <summary>
    /// The loaded model is the parent of its skinned mesh, so its name carries the "(Clone)" suffix
    /// that instantiation adds.
    /// </summary>
    static string Model()
    {
        return Object.FindObjectOfType<SkinnedMeshRenderer>().transform.parent.name;
    }

    static Animation Motions()
    {
        return Object.FindObjectOfType<SkinnedMeshRenderer>().transform.parent.gameObject.animation;
    }

    [Fact]
    public void ViewerStartsOnTheFirstModelLyingDownAndStepsThroughItsLists()
    {
        Play.Scene(Scenes.Viewer);
        AoiCharacterController viewer = Object.FindObjectOfType<AoiCharacterController>();
        // The model is read only after a frame has been stepped, as after every model change
        // below.
        Play.For(Program.Frame);
        Assert.Equal("f02_schoolwear_010_h(Clone)", Model());
        Assert.True(Motions().IsPlaying("f02_liedown_05"));
        foreach (AnimationState state in Motions()) Assert.Equal(1.2f, state.speed);
        // The face materials are private fields, so they are read through reflection, and both
        // must be set after the first frame.
        foreach (string face in new[] { "faceMat_L", "faceMat_M" })
            Assert.NotNull(typeof(AoiCharacterController).GetField(face, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(viewer));

        // Stepping back from the first model lands on casual_010, and two steps forward then pass
        // schoolwear_010 to reach schoolwear_020.
        viewer.SetNextModel(-1);
        Play.For(Program.Frame);
        Assert.Equal("f02_casual_010_h(Clone)", Model());
        viewer.SetNextModel(1);
        Play.For(Program.Frame);
        Assert.Equal("f02_schoolwear_010_h(Clone)", Model());
        viewer.SetNextModel(1);
        Play.For(Program.Frame);
        Assert.Equal("f02_schoolwear_020_h(Clone)", Model());

        // Motion changes are checked without stepping a frame, so they must take effect within the
        // call.
        viewer.SetNextMotion(-1);
        Assert.True(Motions().IsPlaying("f02_walk_01"));
        viewer.SetNextMotion(1);
        Assert.True(Motions().IsPlaying("f02_liedown_05"));
        viewer.SetAnimationSpeed(0.5f);
        foreach (AnimationState state in Motions()) Assert.Equal(0.5f, state.speed);
    }

    [Fact]
    public void TheViewersFaceMaterialsReplaceTheModelsOwn()
    {
        // The model is registered under the path the viewer loads from; its face02_M and face02_L
        // materials should be swapped by name while body stays as it is.
        GameObject model = Host.Asset(new GameObject("f02_schoolwear_010_h"));
        model.AddComponent<Animation>();
        GameObject mesh = new GameObject("Mesh");
        mesh.transform.parent = model.transform;
        mesh.AddComponent<SkinnedMeshRenderer>().sharedMaterials = new[] { new Material("body"), new Material("face02_M"), new Material("face02_L") };
        Host.ResourceAssets["Aoi_v0111/Models Legacy/f02_schoolwear_010_h"] = model;
        // ResourceAssets is shared by the whole process, so the finally block empties it for the
        // other tests.
        try
        {
            Play.Scene(Scenes.Viewer);
            Play.For(Program.Frame);
            Material[] shown = Object.FindObjectOfType<SkinnedMeshRenderer>().sharedMaterials;
            Assert.Equal(new[] { "body", "f02_face_m", "f02_face_l" }, System.Array.ConvertAll(shown, m => m.name));
        }
        finally { Host.ResourceAssets.Clear(); }
    }

    [Fact]
    public void BonesAreFoundByName()
    {
        Host.Build(() => { });
        GameObject model = new GameObject("Model");
        GameObject mesh = new GameObject("Mesh");
        mesh.transform.parent = model.transform;
        Transform hips = new GameObject("Hips").transform, head = new GameObject("Head").transform;
        mesh.AddComponent<SkinnedMeshRenderer>().bones = new[] { hips, head };
        // GetBone searches the skinned mesh's bones by name: a known name gives that transform,
        // while an unknown name or a model with no renderer gives null.
        AoiCharacterController viewer = new GameObject("Viewer").AddComponent<AoiCharacterController>();
        Assert.Same(head, viewer.GetBone(model, "Head"));
        Assert.Null(viewer.GetBone(model, "Tail"));
        Assert.Null(viewer.GetBone(new GameObject("Empty"), "Head"));
    }
}
