/*
 * Runs the game end to end through the static helpers of Game. Each test calls Start for a fresh
 * title scene and feeds scripted input lines to Run: enter, leave, press, key, mouse, wait,
 * slider, dropdown and the rest. It reads scene objects back with Get, GameObject.Find and
 * Targets, and reads private fields by name with Field. Choose moves from the title into a mode,
 * and Until holds the test until a condition is met. Timing checks pin an event between two waits.
 * Start(keepSaves: true) starts again with earlier settings kept, which the persistence checks
 * rely on.
 */
using System.IO;
using System.Linq;
using NAudio.Wave;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

// One test a job of the game, each from a new start at the Title scene.
public class JobTests
{
    [Fact]
    public void ModeChosenByDwellOrClick()
    {
        Start();
        // A one-second dwell on the darkness option, then half a second after leaving, leaves its
        // slider at 0.5; the last argument rounds both sides to one decimal place.
        Run("enter DarknessModeOption", "wait 1", "leave DarknessModeOption", "wait 0.5");
        Assert.Equal(0.5f, Get<Slider>("DarknessModeSlider").value, 1);
        var sound = Get<AudioSource>("ButtonSound");
        // At 1.45 s of dwell the title is still shown, and at 1.55 s NomalMode is loaded, so the
        // choice fires between the two.
        Run("enter NomalModeOption", "wait 1.45");
        Assert.Equal("Title", Host.SceneName);
        Run("wait 0.1");
        Assert.Equal("NomalMode", Host.SceneName);
        Assert.Contains(sound.Playing, c => c.name == "DecisionSE");
        // GoVisibleMode_360 leads to the NomalMode scene, not to a scene of its own name; each
        // round first returns to the title with Escape.
        foreach (var (button, scene) in new[] { ("GoVisibleMode_360", "NomalMode"), ("GoDarknessMode", "DarknessMode"), ("GoHiddenMode_360", "HiddenMode_360") })
        {
            Run("key Escape");
            Choose(button);
            Assert.Equal(scene, Host.SceneName);
        }
    }

    [Fact]
    public void QuitTellsTheHelper()
    {
        Start();
        var exe = Get<Exe_Awake>("Exe_Awake");
        // The helper process is taken from the private field cmdprocess before quitting, so its id
        // can be checked after the quit.
        var helper = ((System.Diagnostics.Process)Field(exe, "cmdprocess")).Id;
        Run("press ExitButton Exit");
        Assert.True(Host.HasQuit);
        // GetProcessById throws ArgumentException when no process has that id, so this proves the
        // helper ended along with the game.
        Assert.Throws<System.ArgumentException>(() => System.Diagnostics.Process.GetProcessById(helper));
        // Escape on the title in the frame it comes back, while its second Exe_Awake waits to go.
        Start();
        helper = ((System.Diagnostics.Process)Field(Get<Exe_Awake>("Exe_Awake"), "cmdprocess")).Id;
        Choose("GoVisibleMode_360");
        Run("key Escape", "key Escape");
        Assert.True(Host.HasQuit);
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
        Assert.Throws<System.ArgumentException>(() => System.Diagnostics.Process.GetProcessById(helper));
        // The helper has ended before the quit.
        Start();
        exe = Get<Exe_Awake>("Exe_Awake");
        ((System.Diagnostics.Process)Field(exe, "cmdprocess")).Kill();
        // Waiting until cmdprocess reads null shows that Exe_Awake notices the killed helper on
        // its own before Escape is sent.
        Until(() => Field(exe, "cmdprocess") == null);
        Run("key Escape");
        Assert.True(Host.HasQuit);
        Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void GazeMouseHelper()
    {
        Start();
        var exe = Get<Exe_Awake>("Exe_Awake");
        // This waits for the helper's first replies, a smoothing of 30 and at least two "No!"
        // lines in the log, before X is pressed.
        Until(() => exe.Smoothing_Data == "30" && Host.Log.Count(l => l == "No!") >= 2);
        Run("key X");
        Until(() => Host.Log.Contains("Yes!"));
        Assert.True(exe.X_Push);
        Assert.Equal(Color.white, Get<Image>("GazeViewButton").color);
        // The click clears X_Push and dims the button from white to a red channel of 0.5.
        Run("press GazeViewButton Click");
        Assert.False(exe.X_Push);
        Assert.Equal(0.5f, Get<Image>("GazeViewButton").color.r);
        exe.Answer_GazeMouse_SmoothingValue("12");
        Until(() => exe.Smoothing_Data == "12");
        Choose("GoVisibleMode_360");
        Run("key Escape", "wait 0.1");
        // After a round trip through a mode, the title holds exactly one Exe_Awake, the very same
        // instance, so it outlives scene loads without being duplicated.
        Assert.Single(Object.FindObjectsOfType<Exe_Awake>());
        Assert.Same(exe, Object.FindObjectOfType<Exe_Awake>());
    }

    [Fact]
    public void BgmFilesListedPreviewedAndPlayed()
    {
        Directory.CreateDirectory(Bgm);
        // The comma in the name survives in the wav file and in the clip name "b,tone", but the
        // dropdown text drops it and reads btone.
        File.Copy("tone.mp3", Path.Combine(Bgm, "b,tone.mp3"), true);
        Start();
        try
        {
            Run("wait 0.1");
            // Within 0.1 s the mp3 is gone and a wav has taken its place: 44.1 kHz, 16-bit mono,
            // 0.45 to 0.6 s long, with at least one non-zero byte, so it is not silence.
            Assert.False(File.Exists(Path.Combine(Bgm, "b,tone.mp3")));
            using (var wav = new WaveFileReader(Path.Combine(Bgm, "b,tone.wav")))
            {
                Assert.Equal(new WaveFormat(44100, 16, 1), wav.WaveFormat);
                Assert.InRange(wav.TotalTime.TotalSeconds, 0.45, 0.6);
                var samples = new byte[wav.Length];
                wav.Read(samples, 0, samples.Length);
                Assert.Contains(samples, b => b != 0);
            }
            Assert.Equal(new[] { "Defalt_BGM", "btone" }, Get<TMP_Dropdown>("BGMDropdown").options.Select(o => o.text));
            // Option 1 is the added file. The first press previews it on DefaultBGM and silences
            // the title music, and the second press swaps them back.
            Run("dropdown BGMDropdown 1", "press Selected_BGM TestBGM_PlayandStop");
            Assert.True(Playing("DefaultBGM", "b,tone"));
            Assert.False(Playing("TitleBGM", "TitleBGM"));
            Run("press Selected_BGM TestBGM_PlayandStop");
            Assert.True(Playing("TitleBGM", "TitleBGM"));
            Assert.Equal("BGMStopped", Get<Image>("BGMImage").sprite.name);
            // Stop after a fresh preview leaves the title music playing and the preview source
            // silent.
            Run("press Selected_BGM TestBGM_PlayandStop", "press Selected_BGM TestBGM_Stop");
            Assert.True(Playing("TitleBGM", "TitleBGM"));
            Assert.False(Get<AudioSource>("DefaultBGM").isPlaying);
            Choose("GoVisibleMode_360");
            Assert.True(Playing("BGMAudio", "b,tone"));
            Run("key Escape", "wait 0.1");
            // Back at the title the choice is still index 1, and the list has not gained a second
            // copy of the file.
            Assert.Equal(1, Get<TMP_Dropdown>("BGMDropdown").value);
            Assert.Equal(2, Get<TMP_Dropdown>("BGMDropdown").options.Count);
        }
        finally { File.Delete(Path.Combine(Bgm, "b,tone.wav")); }
    }

    [Fact]
    public void VolumeSettingsAreAppliedAndKept()
    {
        Start();
        Run("slider MasterSlider 25");
        Assert.True(Scenes.Mixer.GetFloat("MasterVolume", out var db));
        // A master slider at 25 gives the mixer -40 dB, compared to three decimal places.
        Assert.Equal(-40f, db, 3);
        Assert.Equal("25", Get<TextMeshProUGUI>("MasterValue").text);
        Assert.Equal("Volume1", Get<Image>("MasterIcon").sprite.name);
        Assert.True(Playing("SliderSE", "SliderSE"));
        // The third word picks the row: the master slider (0) goes from 25 to 35 on one up press,
        // and the BGM slider (1) reads 70 after one down press.
        Run("press AudioSetting_Canvas ValueUp_Button 0", "press AudioSetting_Canvas ValueDown_Button 1");
        Assert.Equal(35, Get<Slider>("MasterSlider").value);
        Assert.Equal(70, Get<Slider>("BGMSlider").value);
        Run("press AudioSetting_Canvas BackButton_Push");
        Assert.Null(GameObject.Find("BasePanel"));
        Assert.NotNull(GameObject.Find("AudioSettingButton"));
        Run("press AudioSetting_Canvas AudioSettingButton_Push");
        Assert.NotNull(GameObject.Find("BasePanel"));
        // After the restart the master value of 35 is read back, and its icon has moved from
        // Volume1 at 25 to Volume2.
        Start(keepSaves: true);
        Assert.Equal(35, Get<Slider>("MasterSlider").value);
        Assert.Equal("Volume2", Get<Image>("MasterIcon").sprite.name);
        Assert.Equal("70", Get<TextMeshProUGUI>("BGMValue").text);
    }

    [Fact]
    public void ButtonSounds()
    {
        Start();
        var sound = Get<ButtonSound>("ButtonSound");
        Run("enter NomalModeOption");
        Assert.True(Playing("ButtonSound", "SelectSE"));
        Assert.True(sound.PlayingSE);
        // PlayingSE turns true when the pointer enters and false again within 0.6 s of it leaving.
        Run("leave NomalModeOption", "wait 0.6");
        Assert.False(sound.PlayingSE);
    }

    [Fact]
    public void TargetsAtDistinctSpots()
    {
        Start();
        Choose("GoVisibleMode_360");
        var spots = Targets.Select(t => t.transform.position).ToList();
        Assert.Equal(5, spots.Count);
        // No two targets share an x and z, even at different heights, and each height is a whole
        // number from -3 to 2.
        Assert.Equal(5, spots.Select(p => (p.x, p.z)).Distinct().Count());
        Assert.All(spots, p => Assert.Contains(p.y, new[] { -3f, -2, -1, 0, 1, 2 }));
        Run("key Escape");
        Choose("GoHiddenMode_360");
        Run("wait 0.1");
        // Hidden mode has ten targets at distinct spots, each with its own Marker clone.
        Assert.Equal(10, Targets.Select(t => t.transform.position).Distinct().Count());
        Assert.Equal(10, Host.Objects.Count(g => g.name == "Marker(Clone)"));
    }

    [Fact]
    public void LookingAround()
    {
        Start();
        Choose("GoVisibleMode_360");
        var rig = GameObject.Find("CameraParent").transform;
        // With the screen centre taken as (640, 360), a pointer 20 px right and 20 px down leaves
        // the yaw at 0 for a second. At 940 px, 300 px right of centre, the yaw reaches 15 degrees
        // after a second, compared to whole degrees.
        Run("mouse 660 380", "wait 1");
        Assert.Equal(0, rig.localEulerAngles.y, 3);
        Run("mouse 940 360", "wait 1");
        Assert.Equal(15, rig.localEulerAngles.y, 0);
        // The arrow in the turning direction takes the Pushed shared material, and the other keeps
        // Standard.
        Assert.Equal("Pushed", GameObject.Find("RightArrow").GetComponent<Renderer>().sharedMaterial.name);
        Assert.Equal("Standard", GameObject.Find("LeftArrow").GetComponent<Renderer>().sharedMaterial.name);
        Assert.Equal("15", Get<Text>("RotateText").text);
        Run("mouse 340 360", "wait 0.5");
        Assert.Equal("Pushed", GameObject.Find("LeftArrow").GetComponent<Renderer>().sharedMaterial.name);
        // Looking down stops past the pitch window of 30 degrees.
        Run("mouse 640 0", "wait 5");
        Assert.InRange(GameObject.Find("Main Camera").transform.localEulerAngles.x, 30, 31);
        foreach (var target in Targets)
            Assert.Equal(0, (target.transform.rotation * Vector3.forward - target.transform.position.normalized).magnitude, 3);
    }

    [Fact]
    public void SensitivityClampedAndKept()
    {
        Start();
        Choose("GoVisibleMode_360");
        Assert.Equal("sensitivity:10", Get<Text>("Sensitivity_Text").text);
        for (int i = 0; i < 20; i++) Run("key RightArrow");
        // Sensitivity starts at 10 and clamps to the range 1 to 15 however many presses go past
        // either end.
        Assert.Equal("sensitivity:15", Get<Text>("Sensitivity_Text").text);
        for (int i = 0; i < 20; i++) Run("key LeftArrow");
        Assert.Equal("sensitivity:1", Get<Text>("Sensitivity_Text").text);
        Run("key RightArrow");
        Start(keepSaves: true);
        Choose("GoVisibleMode_360");
        // One right press from 1 is saved as 2 and restored on the next start.
        Assert.Equal("sensitivity:2", Get<Text>("Sensitivity_Text").text);
    }

    [Fact]
    public void CursorToggle()
    {
        Start();
        Choose("GoVisibleMode_360");
        Assert.False(Cursor.visible);
        Assert.Equal("DisPlayCursor : [M]", Get<Text>("ShortCutMoniter").text);
        Run("key M");
        Assert.True(Cursor.visible);
        Assert.Equal("NoDisPlayCursor : [M]", Get<Text>("ShortCutMoniter").text);
    }

    [Fact]
    public void FindingATarget()
    {
        Start();
        Choose("GoVisibleMode_360");
        // The farthest target: looking away for a second turns the view well off it.
        var target = Targets.OrderBy(t => t.transform.position.magnitude).Last();
        var scale = target.transform.localScale;
        LookAt(target);
        Run("wait 0.1");
        // Within 0.1 s of the gaze landing, the target's scale pulses and DwellSE plays.
        Assert.NotEqual(scale, target.transform.localScale);
        Assert.True(Playing("SoundAudio", "DwellSE"));
        // Looking away cancels the pulse and restores the scale.
        Run("mouse 1280 360", "wait 1", "mouse 640 360", "wait 0.1");
        Assert.Equal(scale, target.transform.localScale);
        LookAt(target);
        // After the second LookAt the target still stands at 1.4 s and is gone by 2.2 s, so the
        // find completes inside that window.
        Run("wait 1.4");
        Assert.NotNull(target);
        Run("wait 0.8");
        // Assert.Null would test only the reference, while == goes through any operator the
        // target's type defines.
        Assert.True(target == null);
        Assert.Equal(4, Targets.Length);
        Assert.True(Playing("SoundAudio", "FoundSE"));
        // One find fills the first slot with Found, and the next slot is still Void.
        Assert.Equal(new[] { "Found", "Void" }, Enumerable.Range(0, 2).Select(i => Get<Image>("Slot" + i).sprite.name));
        // Moving straight from a target onto one that touches it leaves only the second dwelled on.
        var (first, second) = (Targets[0], Targets[1]);
        LookAt(first);
        // The second target is placed one unit to the camera's right of the first, so the view can
        // move straight from one onto the other.
        second.transform.position = first.transform.position + Camera.main.transform.rotation * Vector3.right;
        LookAt(second);
        Assert.False(first.GetComponent<TargetController>().DwellTarget);
    }

    [Fact]
    public void ClearRecordAndGazeView()
    {
        Start();
        Choose("GoVisibleMode_360");
        Run("wait 1");
        // The clock shows one decimal with a trailing s, which is trimmed before parsing below.
        Assert.Equal("1.1s", Get<Text>("ElapsedTime").text);
        ClearScene();
        var time = Get<Text>("ElapsedTime").text;
        var run = float.Parse(time.TrimEnd('s'));
        Assert.True(Get<ClearManager>("ClearManager").Cleared);
        Assert.Equal("+" + time, Get<Text>("RecordText").text);
        Assert.False(Get<AudioSource>("BGMAudio").isPlaying);
        Assert.True(Playing("ClearManager", "ClearBGM"));
        Assert.True(Cursor.visible);
        Assert.All(Object.FindObjectsOfType<CameraController>(), c => Assert.False(c.enable));
        // Four Bursts appear at the clear, and after 0.6 s each has its AudioSource playing.
        Assert.Equal(4, Object.FindObjectsOfType<Burst>().Length);
        Run("wait 0.6");
        Assert.All(Object.FindObjectsOfType<Burst>(), b => Assert.True(b.GetComponent<AudioSource>().isPlaying));
        Run("wait 1");
        // Vector3.one - Vector3.forward is (1, 1, 0), so ClearText has full x and y scale and a
        // zero z.
        Assert.Equal(Vector3.one - Vector3.forward, GameObject.Find("ClearText").transform.localScale);
        Assert.Equal(4, Object.FindObjectsOfType<Burst>().Length);
        // The clock has stopped at the clear, so it still shows the recorded time.
        Assert.Equal(time, Get<Text>("ElapsedTime").text);
        Run("wait 1.5");
        Assert.Null(GameObject.Find("ClearCanvas"));
        // ClearCanvas is gone 4.1 s after the clear and is then waited for until it returns with
        // the heat map.
        Until(() => GameObject.Find("ClearCanvas") != null);
        var heatMap = (Texture2D)Get<RawImage>("HeatMap").texture;
        // The brightest heat map cell has an alpha of exactly 1.
        Assert.Equal(1, Enumerable.Range(0, heatMap.width).SelectMany(x => Enumerable.Range(0, heatMap.height).Select(y => heatMap.GetPixel(x, y).a)).Max());
        Run("wait 0.5");
        var line = Get<LineRenderer>("Line");
        Assert.Equal(30, line.positionCount);
        // The gaze line holds 30 points and starts at the screen centre, (640, 360).
        Assert.Equal(new Vector3(640, 360), line.GetPosition(0));
        Run("pclick Pause");
        Assert.Equal("Stop", Get<Image>("Pause").sprite.name);
        // Pausing turns the sprite to Stop and cuts the line to one point; resuming turns it back
        // to Play and removes the Line object.
        Assert.Equal(1, line.positionCount);
        Run("pclick Pause");
        Assert.Equal("Play", Get<Image>("Pause").sprite.name);
        Assert.Null(GameObject.Find("Line"));
        Assert.Equal(0, Get<GazeView>("GazeView").countstop);
        // The saved last time equals the parsed run time, both rounded to one decimal.
        Assert.Equal(run, BayatGames.SaveGameFree.SaveGame.Load<float>("NomalMode_LastTime"), 1);
    }

    [Fact]
    public void RestartTitleOrQuitAfterTheClear()
    {
        Start();
        Choose("GoVisibleMode_360");
        ClearScene();
        // The dwell on ReStart selects it, but the clear state holds for 0.5 s after leaving; 0.6
        // s later NomalMode has reloaded, no longer cleared.
        Run("wait 4.1", "enter ReStart", "wait 1.6", "leave ReStart", "wait 0.5");
        Assert.True(Get<ClearButtonDwell>("ReStart").Select);
        Assert.True(Get<ClearManager>("ClearManager").Cleared);
        Run("wait 0.6");
        Assert.Equal("NomalMode", Host.SceneName);
        Assert.False(Get<ClearManager>("ClearManager").Cleared);
        ClearScene();
        // Once the clear has settled, T returns to the title and E quits, each within 1.1 s.
        Run("wait 4.1", "key T", "wait 1.1");
        Assert.Equal("Title", Host.SceneName);
        Choose("GoVisibleMode_360");
        ClearScene();
        Run("wait 4.1", "key E", "wait 1.1");
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void EscapeReturnsToTitle()
    {
        Start();
        Choose("GoDarknessMode");
        Run("key Escape");
        Assert.Equal("Title", Host.SceneName);
    }

    [Fact]
    public void DarknessSensor()
    {
        Start();
        Choose("GoDarknessMode");
        LookAt(Targets[0]);
        Run("wait 0.1");
        Assert.Equal("反応アリ！！", Get<Text>("SensorText").text);
        // 10 at the centre column, 1 less every 64 px from it.
        var x = Camera.main.WorldToScreenPoint(Targets[0].transform.position).x;
        // The clamp swallows 11, so 10 holds up to 128 px from 640. At x = 800 the formula gives
        // 11 - 160/64 = 8.5, cut to 8.
        Assert.Equal(((int)Mathf.Clamp(11 - Mathf.Abs(x - 640) / 64, 0, 10)).ToString(), Get<Text>("SensorStrengeText").text);
        // The red channel pulses as a sine between 0 and 1 with a period of 4 / SensorStrenge
        // seconds, which is 0.4 s at a strength of 10.
        Assert.Equal(Mathf.Sin(Mathf.PI * Get<SensorController>("SensorController").SensorStrenge * Time.time / 2) / 2 + 0.5f, Get<Renderer>("Panel").material.color.r, 4);
        // CameraNum is static, so it lives beyond one scene. The pointer is put at x = 100 again
        // and again until the count of targets in view is 0.
        Run("mouse 640 360");
        while (SensorController.CameraNum > 0) Run("mouse 100 360");
        Run("mouse 640 360", "wait 0.1");
        Assert.Equal("", Get<Text>("SensorText").text);
        Assert.Equal("", Get<Text>("SensorStrengeText").text);
        Assert.Equal(0, Get<Renderer>("Panel").material.color.r);
        var blink = Get<blinking>("Blinking");
        blink.intervalMode = 1;
        Run("wait 0.05");
        // In mode 1 the blinker is on within 0.05 s with BlinkSE playing, and off again by 1.05 s.
        Assert.True(blink.GetComponent<Renderer>().enabled);
        Assert.True(Playing("Blinking", "BlinkSE"));
        Run("wait 1");
        Assert.False(blink.GetComponent<Renderer>().enabled);
        // Mode 2 keeps the running clock: it next turns on past 2 s, then every 0.3 s.
        blink.intervalMode = 2;
        Run("wait 1");
        Assert.True(blink.GetComponent<Renderer>().enabled);
        Run("wait 0.3");
        Assert.False(blink.GetComponent<Renderer>().enabled);
        blink.intervalMode = 0;
        Run("wait 0.1");
        Assert.False(blink.GetComponent<Renderer>().enabled);
        // Targets in view when the scene is left are counted out.
        LookAt(Targets[0]);
        Run("key Escape");
        Assert.Equal(0, SensorController.CameraNum);
    }

    [Fact]
    public void Flashlight()
    {
        Start();
        Choose("GoDarknessMode");
        var light = Get<Light>("Flashlight");
        Run("key L");
        // The L key plays SizeUpSE and widens the beam from 30 to 60 degrees within 0.55 s.
        // AlertSE plays by 2.05 s, and the beam is back to 30 by 3.65 s.
        Assert.True(Playing("Flashlight", "SizeUpSE"));
        Run("wait 0.55");
        Assert.Equal(60, light.spotAngle);
        Run("wait 1.5");
        Assert.True(Playing("Flashlight", "AlertSE"));
        Run("wait 1.6");
        Assert.Equal(30, light.spotAngle);
    }

    [Fact]
    public void SceneryAndPointerHelpers()
    {
        Start();
        var planet = GameObject.Find("Planet").transform;
        var meteor = GameObject.Find("Meteor").transform;
        var distance = meteor.position.magnitude;
        var outline = Get<Outline>("OutlineObject");
        var s = Camera.main.WorldToScreenPoint(GameObject.Find("OutlineObject").transform.position);
        Run($"mouse {s.x} {s.y}");
        // A pointer over the object gives an outline width of 10, and moving the pointer away sets
        // it back to 0.
        Assert.Equal(10, outline.OutlineWidth);
        Run("mouse 640 360", "wait 1");
        Assert.Equal(0, outline.OutlineWidth);
        // After about a second the planet has turned 10 degrees about y, and the meteor has moved
        // while keeping its distance from the origin.
        Assert.Equal(10, planet.localEulerAngles.y, 0);
        Assert.NotEqual(new Vector3(10, 5, 20), meteor.position);
        Assert.Equal(distance, meteor.position.magnitude, 3);
        Run("down DragObject", "mouse 100 200");
        // While held down, the dragged object follows the pointer; after release, further pointer
        // moves leave it in place.
        Assert.Equal(new Vector3(100, 200), GameObject.Find("DragObject").transform.position);
        Run("up DragObject", "mouse 300 300", "wait 0.1");
        Assert.Equal(new Vector3(100, 200), GameObject.Find("DragObject").transform.position);
        var button = Get<TItleReturnButton>("TitleReturnButton");
        Run("enter TitleReturnButton");
        // The private OnMouce field follows the pointer entering and leaving the return button.
        Assert.True((bool)Field(button, "OnMouce"));
        Run("leave TitleReturnButton");
        Assert.False((bool)Field(button, "OnMouce"));
    }
}
