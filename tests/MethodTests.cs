/*
 * Exercises the static Method utility class area by area: file saving and paths, number formatting
 * and rounding, array and list helpers, random picks, string filters, log formatting, the device
 * ID, scene searches, object creation and transforms, component lookups, clip lengths,
 * object-array cleanup and enum conversion. Scene tests build objects in Host.Build and call the
 * helpers directly. The other tests call pure functions and check exact results, including edge
 * inputs such as empty strings, out-of-range probabilities and values one step from a rounding
 * unit.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MethodTests
{
    [Fact]
    public void FilesAreSavedMeasuredAndTheirPathsMadeUnityStyle()
    {
        // The random folder does not exist yet, so the file size first reads -1.
        string path = Path.Combine(Path.GetTempPath(), "method-tests", Path.GetRandomFileName(), "data.bin").Replace('\\', '/');
        Assert.Equal(-1, Method.GetFileSize(path));
        Assert.True(Method.SaveBinary(path, new byte[] { 1, 2, 3 }));
        // The second save overwrites rather than appends, so the size is 2, not 5.
        Assert.True(Method.SaveBinary(path, new byte[] { 4, 5 }));
        Assert.Equal(2, Method.GetFileSize(path));
        Assert.Equal(Application.persistentDataPath + "/Data_Android/", Method.GetLocalPath());
        // The absolute data path is rewritten relative to the project as Assets/....
        Assert.Equal("Assets/Songs/a.txt", Method.GetUnityFilePath(new FileInfo(Application.dataPath + "/Songs/a.txt")));
    }

    [Fact]
    public void NumbersAreFormattedAtTheirEdges()
    {
        // Integers get thousands separators and no decimals. Doubles get two decimals, as "5.00"
        // shows, but 1234.5 keeps a single one.
        Assert.Equal("99", Method.GetMoneyFormat(99));
        Assert.Equal("1,234,567", Method.GetMoneyFormat(1234567));
        Assert.Equal("5.00", Method.GetMoneyFormat(5.0));
        Assert.Equal("1,234.5", Method.GetMoneyFormat(1234.5));
        Assert.Equal("12.34", Method.GetMoneyFormat(12.345));
        Assert.Equal("3.14", Method.GetFloatString(3.14159f, 2));
        Assert.Equal("3.00", Method.GetFloatString(3f, 2));
        // "2" for 2.7 with no digits shows the value is cut, not rounded.
        Assert.Equal("2", Method.GetFloatString(2.7f, 0));
        Assert.Equal(3.1f, Method.GetFloat(3.14159f, 1));
        // GetRoundFloat rounds instead: 1.26 to one digit becomes 1.3.
        Assert.Equal(1.3f, Method.GetRoundFloat(1.26f, 1));
        // Snaps to the nearest multiple of 5: 4998 is 2 from 5000 and 3 from 4995, while 4996 is 1
        // from 4995.
        Assert.Equal(5000f, Method.GetUnitFloat(4998f, 5));
        Assert.Equal(4995f, Method.GetUnitFloat(4996f, 5));
    }

    [Fact]
    public void IntArraysAreSortedMovedFilledAndCopied()
    {
        int[] a = { 3, 1, 2 };
        Method.AscIntArray(ref a);
        Assert.Equal(new[] { 1, 2, 3 }, a);
        Method.DscIntArray(ref a);
        Assert.Equal(new[] { 3, 2, 1 }, a);
        int[] sequence = { 0, 1, 2, 3 };
        // The item at index 0 moves to index 2 and the items between shift left: {0,1,2,3} becomes
        // {1,2,0,3}.
        Method.ChangeSequence(ref sequence, 0, 2);
        Assert.Equal(new[] { 1, 2, 0, 3 }, sequence);
        List<int> list = new List<int> { 0, 1, 2, 3 };
        Method.ChangeSequence(ref list, 3, 0);
        Assert.Equal(new[] { 3, 0, 1, 2 }, list);
        bool[] flags = new bool[3];
        Method.SetArrayBool(flags, true);
        Assert.All(flags, Assert.True);
        Assert.Equal(new[] { 1, 2 }, Method.GetArray<int>(1, 2));
        Assert.Equal(new List<float> { 0.5f }, Method.GetList<float>(0.5f));
        List<int> target = new List<int> { 9 };
        // Copied items are appended after what the list already holds.
        Method.CopyArrayToList(new[] { 7, 8 }, target);
        Assert.Equal(new[] { 9, 7, 8 }, target);
    }

    [Fact]
    public void RandomPicksAvoidTheirValuesAndProbabilitiesHoldAtTheEnds()
    {
        HashSet<int> seen = new HashSet<int>();
        // Over 200 draws from 0 to 2 with 1 excluded, only 0 and 2 appear, so the upper bound is
        // included.
        for (int i = 0; i < 200; i++) seen.Add(Method.GetRandomValue(0, 2, 1));
        Assert.Equal(new HashSet<int> { 0, 2 }, seen);
        // Excluding 0, 1 and 3 from 0 to 3 leaves 2 as the only possible result.
        for (int i = 0; i < 50; i++) Assert.Equal(2, Method.GetRandomValue(0, 3, new[] { 0, 1, 3 }));
        for (int i = 0; i < 50; i++)
        {
            Assert.True(Method.GetPassProbability(100));
            Assert.False(Method.GetPassProbability(-1));
        }
        // A chance of 100 always passes, while 0 and -1 never do; 2000 draws at 0 check that edge.
        for (int i = 0; i < 2000; i++) Assert.False(Method.GetPassProbability(0));
    }

    [Fact]
    public void TextIsFilteredCutAndNamed()
    {
        // Every occurrence of the separator is removed, including doubled ones.
        Assert.Equal("abc", Method.method_LimitString("a-b--c", "-"));
        Assert.Equal("12", Method.method_OnlyNumber("a1b2"));
        Assert.Equal("AC", Method.method_OnlyUpperEnglish("AbC1"));
        Assert.Equal("b", Method.method_OnlyLowerEnglish("AbC1"));
        // Only the first decimal point is kept, and an empty input gives "0".
        Assert.Equal("1.2", Method.method_OnlyFloatNumber("1.2.3x"));
        Assert.Equal("0", Method.method_OnlyFloatNumber(""));
        Assert.Equal("b", Method.GetBetweenString("a<<b>>c", "<<", ">>"));
        // Without the start marker, the text before the end marker is returned.
        Assert.Equal("abc", Method.GetBetweenString("abc>>", "<<", ">>"));
        Assert.Equal("yz", Method.GetBetweenString("x(yz)", '(', ')'));
        Assert.Equal("c.txt", Method.GetLastCharString("a/b/c.txt", '/'));
        Assert.Equal("abc", Method.GetMaxLineString("a\nabc\nab"));
        Assert.Equal("Hello", Method.GetFirstCharUpper("hello"));
        // Pads with zeros to the digit count of the second number; 120 already has three digits.
        Assert.Equal("007", Method.GetNumberIndexNameRule(7, 100));
        Assert.Equal("120", Method.GetNumberIndexNameRule(120, 100));
        // Reads the number after the last underscore, or -1 when that part is not a number.
        Assert.Equal(12, Method.GetButtonNameIndex("Btn_Song_12"));
        Assert.Equal(-1, Method.GetButtonNameIndex("Btn_Start"));
    }

    [Fact]
    public void LogValuesArePairedAndArraysListed()
    {
        // Arguments are taken as name/value pairs, and the trailing unpaired "odd" is dropped.
        Assert.Equal("[a = 1][b = 2]", Method.GetLogValueFormat("a", 1, "b", 2, "odd"));
        // A header line with the element count comes first, then one "[index = value]" line per
        // element.
        Assert.Equal("列舉數量 : 2 ↓\n[0 = 5]\n[1 = 6]\n", Method.GetArrayLogValueFormat(new[] { 5, 6 }));
    }

    [Fact]
    public void DeviceIdIsMadeOnceAndKept()
    {
        string id = Method.GetUDID();
        // The ID begins with the device identifier, is stored under DeviceUniqueID, and is
        // returned unchanged on the next call.
        Assert.StartsWith(SystemInfo.deviceUniqueIdentifier, id);
        Assert.Equal(id, PlayerPrefs.GetString("DeviceUniqueID"));
        Assert.Equal(id, Method.GetUDID());
    }

    [Fact]
    public void SceneObjectsAreFoundEachWay()
    {
        GameObject a = null, b = null, c = null;
        Host.Build(() =>
        {
            a = Play.Object("A", typeof(UILabel));
            b = Play.Object("B", typeof(UISprite));
            c = Play.Object("C", typeof(UILabel));
            a.tag = b.tag = "Player";
            c.tag = "Enemy";
            new GameObject("Hidden").SetActive(false);
        });
        Assert.Same(b, Method.FindObject(Method.FindObjectMethod.Name, "B"));
        Assert.Same(c, Method.FindObject(Method.FindObjectMethod.Tag, "Enemy"));
        Assert.Same(b, Method.FindObject(Method.FindObjectMethod.Type, "UISprite"));
        Assert.Null(Method.FindObject(Method.FindObjectMethod.Type, "UITexture"));
        // Combined modes take two keys separated by a comma, in the order the mode names them.
        Assert.Same(a, Method.FindObject(Method.FindObjectMethod.NameTag, "A,Player"));
        Assert.Same(c, Method.FindObject(Method.FindObjectMethod.NameType, "C,UILabel"));
        Assert.Same(a, Method.FindObject(Method.FindObjectMethod.TagType, "Player,UILabel"));
        // The inactive Hidden object is not found by name.
        Assert.Null(Method.FindObject(Method.FindObjectMethod.Name, "Hidden"));
        Assert.Same(a, Method.FindGameObject("A"));
        // FindGameObject creates an object with the name when none exists.
        Assert.Equal("Made", Method.FindGameObject("Made").name);
    }

    [Fact]
    public void SceneObjectsAreMadePlacedLayeredSwitchedAndDestroyed()
    {
        Host.Build(() => { });
        Transform parent = new GameObject("Parent").transform;
        parent.position = new Vector3(1, 0, 0);
        GameObject prefab = Host.Asset(new GameObject("Prefab"));
        GameObject made = Method.GenerateObject(prefab, parent, "Made", 2f, 0f, 3f);
        Assert.Same(parent, made.transform.parent);
        // The world position (3,2,2) is the parent's (1,0,0) plus (2,2,2), and the scale is 3 on
        // every axis.
        Assert.Equal(new Vector3(3, 2, 2), made.transform.position);
        Assert.Equal(new Vector3(3, 3, 3), made.transform.localScale);
        Method.SetTransform(made, new Vector3(0, 1, 0), new Vector3(0, 90, 0), Vector3.one);
        Assert.Equal(90f, made.transform.localEulerAngles.y, 3);
        GameObject other = new GameObject("Other");
        // With true, the rotation is copied along with the position.
        Method.AlignObject(other, made, true);
        Assert.Equal(made.transform.position, other.transform.position);
        Assert.Equal(90f, other.transform.eulerAngles.y, 3);
        Method.ResetTransformToDefault(made);
        Assert.Equal(Vector3.zero, made.transform.localPosition);

        Transform child = Method.GetFindChildObject(made, "Child");
        // The first call creates Child, and the second returns that same transform.
        Assert.Same(child, Method.GetFindChildObject(made, "Child"));
        child.gameObject.SetActive(false);
        // FindChildObject still finds Child through its grandparent after it has been deactivated.
        Assert.Same(child, Method.FindChildObject(parent, "Child"));
        Method.SetLayer(parent.gameObject, 5);
        // Setting the parent's layer also sets it on the grandchild.
        Assert.Equal(5, child.gameObject.layer);

        Method.ActiveTargetAndCloseOther(child.gameObject, made, other);
        Assert.True(child.gameObject.activeSelf);
        Assert.False(other.activeSelf);
        Method.SetObjectsActive(true, other, made);
        Assert.True(other.activeSelf);

        Method.DestroyArrayObject(new[] { other }, true);
        Assert.True(other == null);
        // With false, destruction is deferred, so made survives until the frame ends and takes
        // Child with it.
        Method.DestroyListObject(new List<GameObject> { made }, false);
        Assert.True(made != null);
        Play.For(Program.Frame);
        Assert.True(made == null && child == null);
    }

    [Fact]
    public void ComponentsAreGotSetUpFoundAndRemoved()
    {
        GameObject holder = null;
        Host.Build(() =>
        {
            holder = Play.Object("Holder", typeof(UILabel));
            Play.Object("Child").transform.parent = holder.transform;
        });
        UISlider single = Method.GetInstance<UISlider>();
        Assert.Same(single, Method.GetInstance<UISlider>());
        // GetInstance returns one shared component, parented under _Script.
        Assert.Equal("_Script", single.transform.parent.name);

        UILabel label = holder.GetComponent<UILabel>();
        Assert.Same(label, Method.GetComponent<UILabel>(holder));
        // A UIPanel was missing from the holder, so GetComponent adds one.
        Assert.NotNull(Method.GetComponent<UIPanel>(holder));
        UILabel fresh = Method.SetupComponent<UILabel>(holder);
        Play.For(Program.Frame);
        // SetupComponent gives a new UILabel, which is the holder's only UILabel after one frame.
        Assert.Same(fresh, holder.GetComponent<UILabel>());

        Assert.Same(fresh, Method.GetGameObjectComponent<UILabel>("Holder"));
        Assert.Null(Method.GetGameObjectComponent<UILabel>("Nobody"));
        Assert.Null(Method.GetChildComponent<UISprite>(holder, "Child"));
        UISprite sprite = Method.GetChildSetupComponent<UISprite>(holder, "Child");
        Assert.Same(sprite, Method.GetChildComponent<UISprite>(holder, "Child"));
        Assert.Null(Method.FindObjectComponent<UITexture>("Holder"));
        Assert.NotNull(Method.FindObjectSetupComponent<UITexture>("Holder"));
        // With no object named Elsewhere, the scene's only UISprite is returned. For
        // UIEventListener, of which none exists, an object named Listener is made.
        Assert.Same(sprite, Method.FindComponent<UISprite>("Elsewhere"));
        Assert.Equal("Listener", Method.FindComponent<UIEventListener>("Listener").name);

        Method.RemoveComponent<UITexture>(holder);
        Assert.Null(holder.GetComponent<UITexture>());
    }

    [Fact]
    public void AnimationClipLengthIsReadOrMinusOne()
    {
        GameObject go = new GameObject("Animated");
        go.AddComponent<Animation>().AddClip(new AnimationClip { length = 2.5f }, "run");
        Assert.Equal(2.5f, Method.GetAnimationClipLength(go, "run"));
        // An unknown clip name and an object without an Animation both give -1.
        Assert.Equal(-1f, Method.GetAnimationClipLength(go, "jump"));
        Assert.Equal(-1f, Method.GetAnimationClipLength(new GameObject("Still"), "run"));
    }

    [Fact]
    public void ObjectArraysLoseTheirEmptyFieldsAndSortByName()
    {
        Object a = new Material("a"), b = new Material("b"), c = new Material("c"), gone = new Material("gone");
        Object.DestroyImmediate(gone);
        // Null entries and destroyed objects are both dropped, and the order of the rest is kept.
        Assert.Equal(new[] { a, b }, Method.DeleteArrayEmptyField(new[] { a, null, gone, b }));
        Assert.Equal(new[] { b }, Method.DeleteListEmptyField(new List<Object> { null, b }));
        Assert.Equal(new[] { a, b, c }, Method.SortArrayByName(new[] { c, a, b }));
        Assert.Equal(new[] { a, c }, Method.SortListByName(new List<Object> { c, a }));
    }

    [Fact]
    public void EnumsComeFromIntsAndStringsAndAreCounted()
    {
        // The value 3 is expected to convert to NameTag, and the enum to have six members.
        Assert.Equal(Method.FindObjectMethod.NameTag, Method.IntToEnum<Method.FindObjectMethod>(3));
        Assert.Equal(Method.FindObjectMethod.Tag, Method.StringToEnum<Method.FindObjectMethod>("Tag"));
        Assert.Equal(6, Method.GetEnumCount<Method.FindObjectMethod>());
    }
}
