/*
 * Keeps a per-run log file and a red on-screen list of lines. Awake archives the previous run's
 * outLog.txt into the logs folder, named by its last write time, and deletes files in that folder
 * last written more than ten days ago. It then opens a fresh writer and hooks Unity's log event.
 * Unity messages and the three static Lua entry points all go through HandleLog, which writes one
 * timestamped line per message and sends errors to the Lua callback set by
 * RegisterShowLogFunction. OnGUI draws mLines, which only AddLines and RemoveLines change.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class OutLog : MonoBehaviour
{
    /// <summary>
    /// Static and separate from the file log: HandleLog never adds to it.
    /// </summary>
    public static List<string> mLines = new List<string>();
    private static List<string> mWriteTxt = new List<string>();

    private StreamWriter writer;

    private static LuaInterface.LuaFunction showlogonscreen = null;

    /// <summary>
    /// Set at the end of Awake, so LuaLog, LuaWarn and LuaError need Awake to have run first.
    /// </summary>
    private static OutLog obj;

    public bool show_on_screen = true;

    public OutLog()
    {
    }

    private void Awake()
    {
        string path = Application.persistentDataPath + "/logs";
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }

        string fileName = Application.persistentDataPath + "/outLog.txt";

        if (File.Exists(fileName))
        {
            DateTime dateTime = File.GetLastWriteTime(fileName);
            // Hyphens and an underscore keep colons out of the archived file name.
            string dateStr = string.Format("{0:yyyy-MM-dd_HH-mm-ss}", dateTime);

            string newFileName = path + "/SelneRoLog_" + dateStr + ".txt";
            System.IO.File.Copy(fileName, newFileName);

            // 如果文件存在就把它删除,新建一个
            File.Delete(fileName);
        }

        DateTime nowTime = DateTime.Now;
        DateTime subTInterval = nowTime.AddDays(-10);

        string[] filePaths = Directory.GetFiles(path);
        foreach (string filePath in filePaths)
        {
            DateTime lastWriteTime = File.GetLastWriteTime(filePath);
            if (lastWriteTime < subTInterval)
            {
                File.Delete(filePath);
            }
        }

        // Opened only after old files are archived and pruned, so each run's log starts empty.
        writer = new StreamWriter(fileName, false, System.Text.Encoding.UTF8);


        // Subscribed only after the writer is opened, because HandleLog writes to it straight
        // away.
        Application.logMessageReceived += HandleLog;
        Debug.Log("OutLog Start");
        obj = this;
    }

    private void OnDestroy()
    {
        Debug.Log("OutLog Finish");
        Application.logMessageReceived -= HandleLog;
        writer.Close();
    }

    private void Update()
    {

    }

    public static void LuaLog(string str)
    {
        obj.HandleLog(str, string.Empty, LogType.Log);
    }
    public static void LuaWarn(string str)
    {
        obj.HandleLog(str, string.Empty, LogType.Warning);
    }
    public static void LuaError(string str)
    {
        obj.HandleLog(str, string.Empty, LogType.Error);
    }

    void HandleLog(string str, string stackTrace, LogType type)
    {
        writer.WriteLine("<{0}>[{1}] {2}", DateTime.Now.TimeOfDay, type, str);
        // Flushing after every line keeps the file complete up to the last message if the app
        // dies.
        writer.Flush();

        // Warnings and plain logs go only to the file.
        if (type == LogType.Error || type == LogType.Exception)
        {
            ShowLogOnScreen(str);
        }
    }

    public static void RegisterShowLogFunction(LuaInterface.LuaFunction func)
    {
        showlogonscreen = func;
    }

    public static void ShowLogOnScreen(string text)
    {
        if (showlogonscreen == null)
        {
            return;
        }
        // BeginPCall returns the stack top that PCall and EndPCall use to find the pushed text and
        // restore the stack.
        int nTop = showlogonscreen.BeginPCall();
        IntPtr L = showlogonscreen.GetLuaState();
        LuaScriptMgr.Push(L, text);
        showlogonscreen.PCall(nTop, 1);
        showlogonscreen.EndPCall(nTop);
    }

    public static int GetLinesCount()
    {
        return mLines.Count;
    }

    public static void AddLines(string str)
    {
        mLines.Add(str);
    }

    public static void RemoveLines(int index)
    {
        mLines.RemoveAt(index);
    }

    private void OnGUI()
    {
        if (show_on_screen)
        {
            GUI.color = Color.red;
            for (int i = 0, c = mLines.Count; i < c; i++)
            {
                GUILayout.Label(mLines[i]);
            }
        }
    }
}
