/*
 * Unity component that shows one character model at a time from Resources and plays its
 * animations. Start reads the face materials and two newline-separated lists of model and
 * animation names, then loads a fixed first model and motion. SetNextModel and SetNextMotion step
 * cyclically through those lists. The current instance in obj is shared state: ModelChange must
 * have run before any animation or speed call, because those use obj.animation.
 */
using System;
using System.IO;
using UnityEngine;

[Serializable]
public class AoiCharacterController : MonoBehaviour
{
    public GameObject animTest;

    public string FBXListFile = "fbx_list";
    public string AnimationListFile = "animation_list";

    private string viewerResourcesPath = "Aoi_v0111";
    private string settingsPath;
    private string materialsPath;
    private int curModel = 1;
    private int curAnim = 1;
    private string curModelName = string.Empty;
    private string curAnimName = string.Empty;
    private float animSpeed = 1.2f;

    private string[] modelList;
    private string[] animationList;

    private GameObject obj;
    private GameObject loaded;
    private SkinnedMeshRenderer SM;
    private TextAsset txt;
    private Material faceMat_L;
    private Material faceMat_M;
    private Vector3 scale;

    /// <summary>
    /// Builds the folder paths from the resource root, e.g. "Aoi_v0111/Viewer Settings".
    /// </summary>
    public AoiCharacterController()
    {
        settingsPath = viewerResourcesPath + "/Viewer Settings";
        materialsPath = viewerResourcesPath + "/Viewer Materials";
    }

    public virtual void Start()
    {
        faceMat_L = (Material)Resources.Load(materialsPath + "/f02_face_l", typeof(Material));
        faceMat_M = (Material)Resources.Load(materialsPath + "/f02_face_m", typeof(Material));

        txt = (TextAsset)Resources.Load(settingsPath + "/" + FBXListFile, typeof(TextAsset));
        // \r and \n are split on separately and empty entries are dropped, so "a\r\nb\n" yields
        // exactly ["a", "b"].
        modelList = txt.text.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);

        txt = (TextAsset)Resources.Load(settingsPath + "/" + AnimationListFile, typeof(TextAsset));
        animationList = txt.text.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);

        SetInitModel();
        SetInitMotion();
    }

    public virtual void SetInitModel()
    {
        // The index is reset to 0, but the model loaded is a fixed path, not modelList[0]; a later
        // step of +1 moves to index 1.
        curModel = 0;
        ModelChange("Aoi_v0111/Models Legacy/f02_schoolwear_010_h");
    }

    public virtual void SetNextModel(int _add)
    {
        curModel += _add;

        // Wraps one step past either end: with 3 names, 2+1 becomes 0 and 0-1 becomes 2.
        if (curModel >= modelList.Length)
            curModel = 0;
        else if (curModel < 0)
            curModel = modelList.Length - 1;

        // The list holds base names; the "_h" suffix picks the variant that gets loaded.
        ModelChange(modelList[curModel] + "_h");
    }

    public virtual void ModelChange(string _name)
    {
        if (!string.IsNullOrEmpty(_name))
        {
            curModelName = Path.GetFileNameWithoutExtension(_name);

            GameObject model = (GameObject)Resources.Load(_name, typeof(GameObject));
            // Removes the previous instance before the new one replaces it; on the first call obj
            // is still null.
            UnityEngine.Object.Destroy(obj);

            obj = UnityEngine.Object.Instantiate(model) as GameObject;
            obj.transform.position = new Vector3(0.1f, 0f, -1f);
            obj.transform.eulerAngles = new Vector3(0f, 77f, 80f);

            SM = obj.GetComponentInChildren(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
            SM.quality = SkinQuality.Bone4;
            SM.updateWhenOffscreen = true;

            int matIndex = 0;
            // The renderer gives a copy of its material array, so the face materials go into one
            // copy that is set back once.
            Material[] mats = SM.renderer.sharedMaterials;
            // matIndex keeps the position in step with the copy, so each face material goes into
            // the slot it replaces.
            foreach (Material mat in SM.renderer.sharedMaterials)
            {
                if (mat.name == "face02_M")
                    mats[matIndex] = faceMat_M;
                else if (mat.name == "face02_L")
                    mats[matIndex] = faceMat_L;
                matIndex++;
            }
            SM.renderer.sharedMaterials = mats;

            // The new instance gets every clip from animTest under the same names, so SetAnimation
            // can find them by name.
            foreach (AnimationState state in animTest.animation)
            {
                obj.animation.AddClip(state.clip, state.name);
            }
        }
    }

    public virtual void SetInitMotion()
    {
        curAnim = 0;
        SetAnimation("f02_liedown_05");
        SetAnimationSpeed(animSpeed);
    }

    public virtual void SetNextMotion(int _add)
    {
        curAnim += _add;

        if (animationList.Length <= curAnim)
            curAnim = 0;
        else if (curAnim < 0)
            curAnim = animationList.Length - 1;

        SetAnimation(animationList[curAnim]);
        SetAnimationSpeed(animSpeed);
    }

    public virtual void SetAnimation(string _name)
    {
        if (!string.IsNullOrEmpty(_name))
        {
            curAnimName = _name;
            obj.animation.Play(curAnimName);
        }
    }

    public virtual void SetAnimationSpeed(float _speed)
    {
        // Speed is set per state, so clips played later keep it. SetNextMotion therefore applies
        // it again after every switch.
        foreach (AnimationState state in obj.animation)
        {
            state.speed = _speed;
        }
    }

    /// <summary>
    /// Searches only the bones of the first SkinnedMeshRenderer found and returns the first exact
    /// name match; returns null if there is no renderer or no match.
    /// </summary>
    public virtual Transform GetBone(GameObject _obj, string _bone)
    {
        SkinnedMeshRenderer child = _obj.GetComponentInChildren(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;

        if (child)
        {
            foreach (Transform t in child.bones)
            {
                if (t.name == _bone)
                    return t;
            }
        }

        return null;
    }

    public virtual void Main() { }
}
