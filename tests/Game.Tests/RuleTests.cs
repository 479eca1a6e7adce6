/*
 * Drives the game end to end through the Game helpers: Start boots it, optionally keeping earlier
 * saves, and Choose picks a mode. Run sends key, slider and button inputs, while Get, Field and
 * Load read scene objects, private fields and saved values. The tests check the clear-time
 * difference text and how it is saved per mode, the slider-to-decibel curve and its icon steps,
 * and muting and the step buttons.
 */
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static BayatGames.SaveGameFree.SaveGame;
using static Game;

// The rules the jobs rest on.
public class RuleTests
{
    [Fact]
    public void RecordIsTheDifferenceToTheLastRunOfTheSameMode()
    {
        Start();
        Choose("GoVisibleMode_360");
        var record = Get<RecordManager>("ClearManager");
        var text = (Text)Field(record, "differenceText");
        // 42.3 minus the last time of 40 gives +2.3s, shown with an explicit plus sign.
        record.Differencial_Calculation(40, 42.3f);
        Assert.Equal("+2.3s", text.text);
        // 43.5 minus 45 gives -1.5s, and 43.5 becomes the saved last time.
        record.Differencial_Calculation(45, 43.5f);
        Assert.Equal("-1.5s", text.text);
        Assert.Equal(43.5f, Load<float>("NomalMode_LastTime"));
        // Restarting with saves kept shows the stored time is loaded back for the same mode.
        Start(keepSaves: true);
        Choose("GoVisibleMode_360");
        Assert.Equal(43.5f, Get<RecordManager>("ClearManager").last_time);
        Run("key Escape");
        Choose("GoDarknessMode");
        // Darkness mode reads its own key, so the visible-mode time does not carry over.
        Assert.Equal(0, Get<RecordManager>("ClearManager").last_time);
        Get<RecordManager>("ClearManager").Differencial_Calculation(0, 50);
        Assert.Equal(50f, Load<float>("DarknessMode_LastTime"));
        Run("key Escape");
        Choose("GoHiddenMode_360");
        Get<RecordManager>("ClearManager").Differencial_Calculation(0, 60);
        Assert.Equal(43.5f, Load<float>("NomalMode_LastTime"));
        Assert.Equal(50f, Load<float>("DarknessMode_LastTime"));
        // A hidden-mode clear leaves both other keys unchanged and writes no file of its own.
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "HiddenMode_360_LastTime.xml")));
    }

    [Fact]
    public void VolumeMapsToDecibelsAndIcons()
    {
        Start();
        // Above 66.6 the icon is 3, from 33.4 it is 2, from 0.8 it is 1, and below that it is 0.
        foreach (var (value, icon) in new[] { (100f, 3), (66.7f, 3), (66.6f, 2), (33.4f, 2), (33.3f, 1), (0.8f, 1), (0.7f, 0) })
        {
            Run($"slider SESlider {value}");
            Assert.Equal("Volume" + icon, Get<Image>("SEIcon").sprite.name);
            Scenes.Mixer.GetFloat("SEVolume", out var db);
            // For example, 25 gives sqrt(0.25)*80-80 = -40 dB, and 100 gives 0 dB.
            Assert.Equal(Mathf.Sqrt(value / 100) * 80 - 80, db, 4);
        }
        // The last value set was 0.7, so the label rounds it.
        Assert.Equal("1", Get<TextMeshProUGUI>("SEValue").text);
    }

    [Fact]
    public void MuteRemembersTheValueAndButtonsStayInRange()
    {
        Start();
        Run("slider BGMSlider 60", "press AudioSetting_Canvas MuteButton 1");
        Assert.Equal(0, Get<Slider>("BGMSlider").value);
        Assert.Equal("Volume0", Get<Image>("BGMIcon").sprite.name);
        Scenes.Mixer.GetFloat("BGMVolume", out var db);
        Assert.Equal(-80, db);
        // Only the middle entry, BGM, drops to 0.
        Assert.Equal(new[] { 80f, 0, 80 }, Load<System.Collections.Generic.List<float>>("SLIDER_VALUES"));
        Run("press AudioSetting_Canvas MuteButton 1");
        Assert.Equal(60, Get<Slider>("BGMSlider").value);
        // Stepping up from 95 stops at 100, and stepping down from 5 stops at 0.
        Run("slider BGMSlider 95", "press AudioSetting_Canvas ValueUp_Button 1");
        Assert.Equal(100, Get<Slider>("BGMSlider").value);
        Run("slider BGMSlider 5", "press AudioSetting_Canvas ValueDown_Button 1");
        Assert.Equal(0, Get<Slider>("BGMSlider").value);
    }
}
