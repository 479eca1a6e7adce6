using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game as examples/Play does: its scenes, its typed commands, the engine stand-in's frames.
static class Game
{
    public static string Bgm => Path.Combine(Application.dataPath, "../YOUR_RESOURCES/BGM");

    // A new start of the program: the scripts' static state is what a new process has.
    public static void Start(bool keepSaves = false)
    {
        Application.Quit();
        if (!keepSaves && Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Exe_Awake.awaker = null;
        SensorController.CameraNum = 0;
        typeof(Selected_BGM).GetField("OnlyAwakeLoadBGM", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Host.Echo = false;
        Scenes.Register();
        Host.Start("Title");
    }

    public static void Run(params string[] commands)
    {
        foreach (var c in commands) Program.Run(c);
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static object Field(object o, string name) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
    public static GameObject[] Targets => GameObject.FindGameObjectsWithTag("Target");
    public static bool Playing(string source, string clip) => Get<AudioSource>(source).Playing.Any(c => c.name == clip);

    // Steps frames until the condition holds; the helper program answers in real time.
    public static void Until(Func<bool> condition)
    {
        var clock = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(clock.Elapsed.TotalSeconds < 10, "timed out");
            Host.Step();
            Thread.Sleep(5);
        }
    }

    // Looks at the target as a player does: the gaze cursor rests on it (at the screen's edge while
    // it is out of view, at the right edge while it is behind) until the crosshair's ray hits it.
    public static void LookAt(GameObject target)
    {
        for (int i = 0; i < 3000; i++)
        {
            var s = Camera.main.WorldToScreenPoint(target.transform.position);
            if (target.GetComponent<TargetController>().DwellTarget) break;
            Run(s.z > 0.3f ? $"mouse {Mathf.Clamp(s.x, 0, 1280)} {Mathf.Clamp(s.y, 0, 720)}" : "mouse 1280 360");
        }
        Assert.True(target.GetComponent<TargetController>().DwellTarget);
        // The gaze comes back to the crosshair, so the view stops there.
        Run("mouse 640 360");
    }

    public static void Choose(string mode)
    {
        Run("press TitleManager " + mode, "wait 0.1");
    }

    // Finds every target of the scene.
    public static void ClearScene()
    {
        while (Targets.Length > 0)
        {
            LookAt(Targets[0]);
            Run("wait 2.2");
        }
        Run("wait 0.1");
    }
}
