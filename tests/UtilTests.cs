/*
 * Runs Lua scripts against SelneRo.Util through the TestLua harness, then checks what the scripts
 * assert and what they leave behind. Each test calls TestLua.Reset first and sets any
 * GameMgr.instance state the helpers read. It then passes RunLua a script plus named globals. C#
 * asserts afterwards inspect side effects such as Util.lua_data_path, Text contents,
 * Handheld.vibrateCount or the translation dictionary.
 */
using System.Collections.Generic;
using System.IO;
using SelneRo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// SelneRo.Util as scripts use it, through SelneRo_UtilWrap. Each script checks its results with
/// assert (a failed assert surfaces as an exception) and prints "util done" at its end.
/// </summary>
public class UtilTests
{
    /// <summary>
    /// Appends a final print to the script, so the logged "util done" proves every statement before
    /// it ran; the manager is destroyed before the log is checked.
    /// </summary>
    static void RunLua(string script, params (string name, object value)[] globals)
    {
        LuaScriptMgr mgr = TestLua.Run(script + "\nprint('util done')", globals);
        mgr.Destroy();
        Assert.True(TestLua.Logged("util done"));
    }

    [Fact]
    public void PathsComeFromLuaPathAndTheGameMgr()
    {
        // Reset returns the folder without a trailing slash, while the script expects lua_path to
        // be that folder plus '/'.
        string dir = TestLua.Reset();
        GameMgr.instance = new GameMgr();
        // The trailing slash here is kept, since the script expects GetBundlePath to return
        // exactly this string.
        GameMgr.instance.bundle_path = dir + "/BundlePack/";
        RunLua(@"
            local U = SelneRo.Util
            assert(U.lua_path == dir .. '/')
            assert(U.LuaPath('Main.lua') == dir .. '/Main.lua')
            U.lua_data_path = dir .. '/data'
            assert(U.GetBundlePath() == dir .. '/BundlePack/')
            assert(U.IsX64() == true)", ("dir", dir));
        // The assignment made inside Lua must reach the static C# field, not a Lua-side copy.
        Assert.Equal(dir + "/data", Util.lua_data_path);
    }

    [Fact]
    public void Md5OfTextFileAndContentMd5HeaderAgree()
    {
        TestLua.Reset();
        // The file hash equals the string hash, so WriteFile stores the same bytes that md5
        // hashes, accented character included; HashToMD5Hex must turn the base64 digest form into
        // the same hex text.
        RunLua(@"
            local U = SelneRo.Util
            local path = U.lua_path .. 'hash/h.txt'
            U.WriteFile(path, 'héllo')
            assert(U.md5('héllo') == 'be50e8478cf24ff3595bc7307fb91b50')
            assert(U.md5file(path) == U.md5('héllo'))
            assert(U.HashToMD5Hex('vlDoR4zyT/NZW8cwf7kbUA==') == U.md5file(path))");
    }

    [Fact]
    public void EncodeAndDecodeBase64OfUtf8()
    {
        TestLua.Reset();
        RunLua(@"
            local U = SelneRo.Util
            assert(U.Encode('héllo') == 'aMOpbGxv')
            assert(U.Decode('aMOpbGxv') == 'héllo')");
    }

    [Fact]
    public void TimeStampIsUnixSecondsAndMillisecondsFollowIt()
    {
        TestLua.Reset();
        RunLua(@"
            local U = SelneRo.Util
            local ms = U.GetMillisecond()
            local s = U.GetTimeStamp()
            assert(math.abs(s - os.time()) <= 1)
            assert(math.abs(ms / 1000 - s) <= 1)
            assert(U.GetMillisecond() >= ms)");
    }

    [Fact]
    public void TextBinaryAndWwwFilesRoundTrip()
    {
        string dir = TestLua.Reset();
        File.WriteAllBytes(dir + "/source.bin", new byte[] { 7, 0, 9 });
        // RunFrame runs once before the script, which later passes this WWW to WriteWWWToFile.
        WWW www = new WWW("file://" + dir + "/source.bin");
        StandIn.RunFrame();
        // None of the target folders exist beforehand, so the asserts show WriteFile and
        // WriteBinaryFile create missing parents. The binary string is five bytes (0, 1, 255, 0,
        // 120 for 'x'), read back through a zero-based C# array.
        RunLua(@"
            local U = SelneRo.Util
            local d = U.lua_path .. 'files/sub/'
            U.WriteFile(d .. 'a.txt', 'héllo\nworld')
            assert(U.IsFileExists(d .. 'a.txt'))
            assert(U.ReadFile(d .. 'a.txt') == 'héllo\nworld')

            local bin = '\0\1\255\0x'
            U.WriteBinaryFile(d .. 'more/b.bin', bin)
            assert(U.ReadBinaryFile(d .. 'more/b.bin') == bin)
            local bytes = U.ReadAllBytes(d .. 'more/b.bin')
            assert(bytes.Length == 5 and bytes[0] == 0 and bytes[2] == 255 and bytes[4] == 120)

            U.WriteWWWToFile(d .. 'www/c.bin', www)
            assert(U.ReadBinaryFile(d .. 'www/c.bin') == '\7\0\9')

            U.DeleteFile(d .. 'a.txt')
            assert(not U.IsFileExists(d .. 'a.txt'))", ("www", www));
    }

    [Fact]
    public void FoldersAreMadeListedCopiedAndDeleted()
    {
        TestLua.Reset();
        // c already holds 'old x', so reading 'new x' shows CopyFolder overwrites. GetFiles and
        // GetDirectories list one level only, so b/y.txt is absent from files. Deleting a removes
        // its subfolder but not the copies in c.
        RunLua(@"
            local U = SelneRo.Util
            local a = U.lua_path .. 'a'
            local c = U.lua_path .. 'c'
            U.CreateDirectory(a .. '/b')
            assert(U.IsDirectoryExists(a .. '/b'))
            U.WriteFile(a .. '/x.txt', 'new x')
            U.WriteFile(a .. '/b/y.txt', 'y')
            U.WriteFile(c .. '/x.txt', 'old x')

            local files = U.GetFiles(a)
            assert(files.Length == 1 and files[0] == a .. '/x.txt')
            local dirs = U.GetDirectories(a)
            assert(dirs.Length == 1 and dirs[0] == a .. '/b')

            U.CopyFolder(a, c)
            assert(U.ReadFile(c .. '/x.txt') == 'new x')
            assert(U.ReadFile(c .. '/b/y.txt') == 'y')

            U.DeleteDirectory(a)
            assert(not U.IsDirectoryExists(a))
            assert(U.IsFileExists(c .. '/b/y.txt'))
            U.CShapeGC()");
    }

    [Fact]
    public void MissingFileIsNotFoundAndReadFileRaisesALuaError()
    {
        TestLua.Reset();
        // pcall turns the thrown read into a false result; the printed error must name the file,
        // which the log check below requires.
        RunLua(@"
            local U = SelneRo.Util
            local path = U.lua_path .. 'missing.txt'
            assert(U.IsFileExists(path) == false)
            local ok, err = pcall(U.ReadFile, path)
            assert(not ok)
            print('read error: ' .. tostring(err))");
        Assert.True(TestLua.Logged("missing.txt"));
    }

    [Fact]
    public void BytesAndStringBuffersConvertByteForByte()
    {
        TestLua.Reset();
        // 255 must stay a single byte both ways, so each character maps to one byte with no UTF-8
        // expansion.
        RunLua(@"
            local U = SelneRo.Util
            assert(U.ByteArrayToString({0, 65, 255, 0}) == '\0A\255\0')
            local bytes = U.StringToByteArray('\0A\255\0')
            assert(bytes.Length == 4 and bytes[0] == 0 and bytes[1] == 65 and bytes[2] == 255 and bytes[3] == 0)");
    }

    [Fact]
    public void TranslateUIChangesOnlyTranslatedTexts()
    {
        TestLua.Reset();
        GameMgr.instance = new GameMgr();
        GameMgr.instance.translation = new Dictionary<string, string> { { "Play", "Jouer" }, { "Quit", "Quitter" } };
        GameObject root = new GameObject("root");
        Text play = NewText(root, "Play");
        Text other = NewText(root, "Score");
        // Quit is nested under Play and made inactive, so its translation shows TranslateUI also
        // reaches inactive descendants; Score has no entry and keeps its text.
        Text quit = NewText(play.gameObject, "Quit");
        quit.gameObject.SetActive(false);

        RunLua("SelneRo.Util.TranslateUI(root)", ("root", root));

        Assert.Equal("Jouer", play.text);
        Assert.Equal("Score", other.text);
        Assert.Equal("Quitter", quit.text);
    }

    /// <summary>
    /// Creates a child object under parent carrying a Text whose text and object name are both the
    /// given string.
    /// </summary>
    static Text NewText(GameObject parent, string text)
    {
        GameObject go = new GameObject(text);
        go.transform.SetParent(parent.transform);
        Text label = go.AddComponent<Text>();
        label.text = text;
        return label;
    }

    [Fact]
    public void VibrateReachesTheHandheld()
    {
        TestLua.Reset();
        RunLua("SelneRo.Util.Vibrate()");
        // The single Vibrate call from Lua must leave the counter at exactly 1.
        Assert.Equal(1, Handheld.vibrateCount);
    }

    [Fact]
    public void NewHelpersGiveEmptyValues()
    {
        TestLua.Reset();
        GameMgr.instance = new GameMgr();
        // The pre-filled entry makes Assert.Empty prove the script replaced the dictionary with a
        // new empty one.
        GameMgr.instance.translation["Play"] = "Jouer";
        // NewStringArray(2.9) gives length 2, so a fractional size is cut down; its slots start as
        // nil.
        RunLua(@"
            local U = SelneRo.Util
            local v = U.NewVector3()
            assert(v.x == 0 and v.y == 0 and v.z == 0)
            assert(U.NewVector3Array(3).Length == 3)
            local names = U.NewStringArray(2.9)
            assert(names.Length == 2 and names[0] == nil)
            SelneRo.GameMgr.instance.translation = U.NewStringStringDictionary()");
        Assert.Empty(GameMgr.instance.translation);
    }
}
