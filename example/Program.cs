using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of a run: the paths and screen a device would give, the first scene (the
/// GameMgr object, "CanvasUI" and "CameraUI"), then frames until the game script has run a few.
/// Persistent data stays in run/persistent between runs, as on a device.
/// </summary>
static class Program
{
    static int Main()
    {
        string dir = typeof(Program).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
            .First(a => a.Key == "ProjectDir").Value;
        Application.persistentDataPath = Path.Combine(dir, "run", "persistent");
        Application.streamingAssetsPath = Path.Combine(dir, "StreamingAssets");
        Directory.CreateDirectory(Application.persistentDataPath);
        Screen.width = 1440;
        Screen.height = 2560;
        Console.WriteLine("persistent data: " + Application.persistentDataPath);

        CanvasScaler scaler = new GameObject("CanvasUI").AddComponent<CanvasScaler>();
        new GameObject("CameraUI").AddComponent<Camera>();
        GameObject game = new GameObject("GameMgr");
        SelneRo.GameMgr mgr = game.AddComponent<SelneRo.GameMgr>();

        // Up to 100 frames to reach the game (state 10), then three frames of the game.
        int game_frames = 0;
        for (int i = 0; i < 100 && game_frames < 3; i++)
        {
            StandIn.RunFrame();
            if (mgr.state == 10)
            {
                game_frames++;
            }
        }

        Console.WriteLine("state " + mgr.state + ", screen " + Screen.width + "x" + Screen.height
            + ", canvas scaler matchWidthOrHeight " + scaler.matchWidthOrHeight);
        UnityEngine.Object.DestroyImmediate(game, true);
        return mgr.state == 10 ? 0 : 1;
    }
}
