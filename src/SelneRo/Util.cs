/*
 * Provides static helpers: paths built from lua_path and GameMgr's bundle path, MD5 and Base64
 * conversion, Unix-epoch clocks, file and folder operations, a UI translation pass, and
 * constructors for arrays and collections. The writing helpers first create any missing parent
 * folders through MakeFolderFor, so callers can write to a path whose folders do not exist yet.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using LuaInterface;

namespace SelneRo
{
    /// <summary>
    /// Paths, files, hashes and small helpers that Lua reaches through SelneRo_UtilWrap.
    /// </summary>
    public class Util
    {
        // Scripts load from lua_path; GameMgr sets both.
        public static string lua_path = string.Empty;
        public static string lua_data_path = string.Empty;

        /// <summary>
        /// Both clock methods subtract this UTC epoch from DateTime.UtcNow, so their results count
        /// from 1970 whatever the device's time zone.
        /// </summary>
        static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static bool IsX64()
        {
            // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, so this reports the
            // process, not the operating system.
            return IntPtr.Size == 8;
        }

        public static string GetBundlePath()
        {
            return GameMgr.instance.bundle_path;
        }

        public static string LuaPath(string name)
        {
            // Joins by plain concatenation with no separator, so lua_path must end in one: "lua/"
            // and "main.lua" give "lua/main.lua", while "lua" would give "luamain.lua".
            return lua_path + name;
        }

        public static string md5(string text)
        {
            // Hashes the UTF-8 bytes of the text, so the same text always gives the same 32
            // lowercase hex characters.
            return ToHex(MD5.HashData(Encoding.UTF8.GetBytes(text)));
        }

        public static string md5file(string path)
        {
            // Reads the whole file into memory before hashing it.
            return ToHex(MD5.HashData(File.ReadAllBytes(path)));
        }

        // The hash comes in Base64, as an HTTP Content-MD5 header carries it.
        public static string HashToMD5Hex(string hash)
        {
            // A 24-character Base64 hash decodes to 16 bytes and comes out as 32 hex characters,
            // directly comparable with md5file; malformed Base64 throws FormatException.
            return ToHex(Convert.FromBase64String(hash));
        }

        static string ToHex(byte[] bytes)
        {
            // Lowercasing lets hashes from all three MD5 helpers be compared by plain string
            // equality.
            return Convert.ToHexString(bytes).ToLowerInvariant();
        }

        public static string Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        public static string Decode(string text)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(text));
        }

        public static int GetTimeStamp()
        {
            // The cast drops the fraction, so 1.9 seconds past a whole second counts as that
            // second.
            return (int)(DateTime.UtcNow - epoch).TotalSeconds;
        }

        public static double GetMillisecond()
        {
            // Keeps fractional milliseconds, unlike GetTimeStamp.
            return (DateTime.UtcNow - epoch).TotalMilliseconds;
        }

        public static bool IsFileExists(string path)
        {
            return File.Exists(path);
        }

        public static string ReadFile(string path)
        {
            return File.ReadAllText(path);
        }

        public static LuaStringBuffer ReadBinaryFile(string path)
        {
            // Keeps the raw bytes, unlike ReadFile, which decodes the file as text.
            return new LuaStringBuffer(File.ReadAllBytes(path));
        }

        public static byte[] ReadAllBytes(string path)
        {
            return File.ReadAllBytes(path);
        }

        public static void WriteFile(string path, string text)
        {
            MakeFolderFor(path);
            // Replaces any existing file rather than appending to it.
            File.WriteAllText(path, text);
        }

        public static void WriteBinaryFile(string path, LuaStringBuffer buffer)
        {
            MakeFolderFor(path);
            File.WriteAllBytes(path, buffer.buffer);
        }

        public static void WriteWWWToFile(string path, WWW www)
        {
            MakeFolderFor(path);
            File.WriteAllBytes(path, www.bytes);
        }

        static void MakeFolderFor(string path)
        {
            string dir = Path.GetDirectoryName(path);
            // A bare name such as "save.txt" has an empty directory part, so nothing is created
            // and the file goes to the current directory.
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }

        public static void DeleteFile(string path)
        {
            File.Delete(path);
        }

        // Copies the whole tree, overwriting files already at the target.
        public static void CopyFolder(string from, string to)
        {
            // CreateDirectory does nothing if the folder already exists, so copying into an
            // existing tree works.
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            }
            foreach (string dir in Directory.GetDirectories(from))
            {
                // Recurses once per subfolder, so from/a/b.txt lands at to/a/b.txt.
                CopyFolder(dir, Path.Combine(to, Path.GetFileName(dir)));
            }
        }

        public static bool IsDirectoryExists(string path)
        {
            return Directory.Exists(path);
        }

        public static string[] GetFiles(string path)
        {
            return Directory.GetFiles(path);
        }

        public static string[] GetDirectories(string path)
        {
            return Directory.GetDirectories(path);
        }

        public static void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        public static void DeleteDirectory(string path)
        {
            // Passing true deletes the contents as well; without it, a non-empty folder would
            // throw.
            Directory.Delete(path, true);
        }

        public static void CShapeGC()
        {
            // Forces a collection of the .NET managed heap only.
            GC.Collect();
        }

        public static LuaStringBuffer ByteArrayToString(byte[] bytes)
        {
            return new LuaStringBuffer(bytes);
        }

        public static byte[] StringToByteArray(LuaStringBuffer buffer)
        {
            return buffer.buffer;
        }

        // Texts whose whole text is a key of GameMgr's translation get its value; inactive ones too.
        public static void TranslateUI(GameObject root)
        {
            Dictionary<string, string> translation = GameMgr.instance.translation;
            foreach (Text text in root.GetComponentsInChildren<Text>(true))
            {
                string value;
                // Looks up the current text, so running this again on a translated tree changes a
                // Text only if its translated value is itself a key.
                if (translation.TryGetValue(text.text, out value))
                {
                    text.text = value;
                }
            }
        }

        public static void Vibrate()
        {
            Handheld.Vibrate();
        }

        public static Vector3[] NewVector3Array(int n)
        {
            // Elements start as zero vectors; a negative n throws.
            return new Vector3[n];
        }

        public static Vector3 NewVector3()
        {
            return new Vector3();
        }

        public static Dictionary<string, string> NewStringStringDictionary()
        {
            return new Dictionary<string, string>();
        }

        public static string[] NewStringArray(int n)
        {
            // Elements start as null.
            return new string[n];
        }
    }
}
