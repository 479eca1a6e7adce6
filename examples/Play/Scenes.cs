// Builds each scene the scripts load from the real classes, with their serialised fields set as a
// scene file sets them, and blank placeholder art: named sprites, materials, textures and silent
// clips of a set length.
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// This is set only when Title is built. It stays null until then and is never cleared
    /// afterwards.
    /// </summary>
    public static AudioMixer Mixer { get; private set; }

    /// <summary>
    /// The keys are the names given to Host.Start and SceneManager.LoadScene. The three game scenes
    /// share Game and differ only in its two flags.
    /// </summary>
    public static void Register()
    {
        Host.Scenes["Title"] = Title;
        Host.Scenes["NomalMode"] = () => Game(false, false);
        Host.Scenes["DarknessMode"] = () => Game(true, false);
        Host.Scenes["HiddenMode_360"] = () => Game(false, true);
    }

    /// <summary>
    /// A new object starts at the origin, and setting a parent keeps its world position. Under a
    /// parent at the origin, its local position therefore stays zero.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, params Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    // Adds a component (or takes the one there) and sets its fields by name.
    static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        // Fields come as name and value pairs, for example Add<Light>(go, "spotAngle", 30f), and
        // an odd count throws IndexOutOfRangeException. A component already on the object is
        // reused, so a second Add of the same type only sets fields again.
        var c = go.GetComponent<T>() ?? go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2) Set(c, (string)fields[i], fields[i + 1]);
        return c;
    }

    /// <summary>
    /// Each level from the runtime type up to object is searched for its own declared members,
    /// which also finds private fields of base classes. At any level a field wins over a property
    /// of the same name. A name found nowhere throws MissingFieldException naming the type and the
    /// field.
    /// </summary>
    static void Set(object target, string name, object value)
    {
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(name, all);
            var p = t.GetProperty(name, all);
            // An enum field takes a member name as a string, parsed here. Any other value is set
            // as it is given.
            if (f != null) f.SetValue(target, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, (string)value) : value);
            else if (p != null) p.SetValue(target, value);
            else continue;
            return;
        }
        throw new MissingFieldException(target.GetType().Name, name);
    }

    /// <summary>
    /// The sample count is 44100 times the length, so Clip("SelectSE", 0.5f) holds 22050 mono
    /// samples at 44.1 kHz. The false argument turns streaming off.
    /// </summary>
    static AudioClip Clip(string name, float seconds = 1) => AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);

    static GameObject Label(string name, string text = "") => Add<Text>(Obj(name), "text", text).gameObject;

    /// <summary>
    /// Title and every game scene build this sound object first.
    /// </summary>
    static void ButtonSound()
    {
        var sound = Obj("ButtonSound");
        Add<AudioSource>(sound);
        Add<ButtonSound>(sound, "DecisionSE", Clip("DecisionSE"), "SelectSE", Clip("SelectSE", 0.5f));
    }

    static void Title()
    {
        ButtonSound();
        var camera = Obj("Main Camera");
        // Unity's Camera.main looks for this tag, and Host raycasts its mouse messages from
        // Camera.main.
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        Add<TitleManager>(Obj("TitleManager"));
        Add<GameExlit>(Obj("ExitButton"));
        foreach (var mode in new[] { "NomalMode", "DarknessMode" })
        {
            var option = Obj(mode + "Option");
            // Each option's mode is a scene name that matches a key set in Register. Its slider
            // sits on a child object.
            Add<DwellSlider>(option, "mode", mode, "slider", Add<Slider>(Obj(mode + "Slider", option)));
        }

        var exe = Obj("Exe_Awake");
        var gazeButton = Obj("GazeViewButton", exe);
        Add<Exe_Awake>(exe, "CursorImage", new Texture2D(128, 128) { name = "GazeCursor" }, "GazeViewBtn", Add<Image>(gazeButton));
        Add<GazeViewButton>(gazeButton);

        var bgm = Obj("Selected_BGM");
        var dropdown = Add<TMP_Dropdown>(Obj("BGMDropdown", bgm));
        // The title music loops and plays on Awake, while the default music does neither.
        // BGMPlaying is index 0 of the sprite array and BGMStopped is index 1.
        var selected = Add<Selected_BGM>(bgm, "bgm_dropdown_tmp", dropdown,
            "defaltbgm_audiosource", Add<AudioSource>(Obj("DefaultBGM", bgm), "clip", Clip("Defalt_BGM", 60)),
            "titlebgm_audiosource", Add<AudioSource>(Obj("TitleBGM", bgm), "clip", Clip("TitleBGM", 60), "loop", true, "playOnAwake", true),
            "audio_image", Add<Image>(Obj("BGMImage", bgm)),
            "audio_sprite", new[] { new Sprite("BGMPlaying"), new Sprite("BGMStopped") });
        // Any change to the dropdown's value, such as the dropdown command, calls
        // DropDownValue_Change. The listener ignores the value it is passed.
        dropdown.onValueChanged.AddListener(_ => selected.DropDownValue_Change());

        var canvas = Obj("AudioSetting_Canvas");
        var basePanel = Obj("BasePanel", canvas, typeof(RectTransform));
        var names = new[] { "Master", "BGM", "SE" };
        var panels = names.Select(n => Obj(n + "Panel", basePanel)).ToArray();
        var sliders = new Slider[names.Length];
        // The exposed names, mix_name, the panels and the sliders all follow the order Master,
        // BGM, SE, so index i means the same channel in each.
        Mixer = new AudioMixer(names.Select(n => n + "Volume").ToArray()) { name = "Mixer" };
        // The sliders array is handed over still empty and is filled by the loop below. Because
        // the component holds that same array, it sees the sliders once they exist. vol_images
        // holds four sprites, Volume0 to Volume3.
        var settings = Add<AudioSetting_Canvas>(canvas, "backbutton", Obj("BackButton", canvas), "audiosettingbutton", Obj("AudioSettingButton", canvas),
            "base_panel", basePanel, "volume_panels", panels, "aud_mixer", Mixer,
            "vol_images", Enumerable.Range(0, 4).Select(i => new Sprite("Volume" + i)).ToArray(), "mix_name", names.Select(n => n + "Volume").ToArray(),
            "sliders", sliders, "slider_audiosourse", Add<AudioSource>(Obj("SliderSE", canvas), "clip", Clip("SliderSE", 0.2f)));
        // Find works here because the button is still active. Awaken skips inactive objects, so
        // the button's Awake waits until something activates it.
        GameObject.Find("AudioSettingButton").SetActive(false);
        for (int i = 0; i < names.Length; i++)
        {
            // Each listener captures its own copy of the index. Capturing i itself would give
            // every slider the value 3 that the loop ends with.
            int panel = i;
            Add<Image>(panels[i]);
            Add<TextMeshProUGUI>(Obj(names[i] + "Label", panels[i]), "text", names[i]);
            Add<TextMeshProUGUI>(Obj(names[i] + "Value", panels[i]));
            Add<Image>(Obj(names[i] + "Icon", panels[i]));
            // Fields are set in the order given, so maxValue becomes 100 before value becomes 80.
            sliders[i] = Add<Slider>(Obj(names[i] + "Slider", panels[i]), "maxValue", 100f, "value", 80f);
            sliders[i].onValueChanged.AddListener(_ => settings.ValueChange(panel));
        }

        Add<Planet>(Obj("Planet"), "axis", Vector3.up, "speed", 10f);
        var meteor = Obj("Meteor");
        meteor.transform.position = new Vector3(10, 5, 20);
        // The meteor's Camera field is given the camera object, not its Camera component.
        Add<meteor>(meteor, "Camera", camera, "axis", Vector3.up, "angle", 0.5f);
        var outline = Obj("OutlineObject");
        outline.transform.position = new Vector3(2, 1, 5);
        // The collider lets the main camera's mouse ray hit this object, which is what brings it
        // OnMouseEnter and OnMouseExit.
        Add<Collider>(outline);
        Add<Outline>(outline);
        Add<OutLineController>(outline);
        Add<DragAndDrop>(Obj("DragObject"));
        Add<TItleReturnButton>(Obj("TitleReturnButton"));
    }

    static GameObject Target(string color)
    {
        var target = Obj(color + "Target");
        target.tag = "Target";
        // Instantiate copies the tag and layer, so every clone of this prefab carries them.
        target.layer = LayerMask.NameToLayer("Target");
        // A model of 100 scale: its collider is 1 across in world units at that scale.
        target.transform.localScale = Vector3.one * 100;
        Add<Collider>(target, "radius", 0.01f);
        Add<Renderer>(target, "sharedMaterial", new Material(color));
        Add<TargetController>(target, "puyoColor", color);
        Add<TargetAngle>(target);
        // Once out of the scene, the target is only a template. Its own scripts never wake, and
        // the scene sees only the copies Instantiate makes.
        return Host.Prefab(target);
    }

    static void Game(bool darkness, bool hidden)
    {
        ButtonSound();
        var rig = Obj("CameraParent");
        // Both the rig and the camera beneath it carry a CameraController.
        Add<CameraController>(rig);
        var camera = Obj("Main Camera", rig);
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        Add<CameraController>(camera);
        var zyuzi = Obj("zyuzi", null, typeof(RectTransform));
        Add<rayManager>(camera, "zyuuzi", zyuzi);
        var manager = Obj("GameManager");
        Add<GameManager>(manager, "MainCamera", camera, "DoScreenOperation", true, "sensitivity_Text", Add<Sensitivity_Text>(Label("Sensitivity_Text")), "zyuzi", zyuzi);

        // HiddenMode_360's VisibleTargetSet places untagged markers; its targets come from HiddenTargetSet.
        int count = hidden ? 10 : 5;
        // ToArray builds the four targets now, while the scene is still being built.
        var prefabs = hidden ? new[] { Host.Prefab(Obj("Marker")) } : new[] { "blue", "green", "purple", "red" }.Select(Target).ToArray();
        Add<VisibleTargetSet>(Obj("VisibleTargetSet"), "Hide_Count", count, "targetObjects", prefabs);
        if (hidden) Add<HiddenTargetSet>(Obj("HiddenTargetSet"), "targetObject", Target("yellow"));

        var monitor = Obj("CountMoniter");
        var empty = new Sprite("Void");
        // Every slot starts with the same Void sprite that CountMoniter later receives as
        // VoidImage.
        for (int i = 0; i < count; i++) Add<Image>(Obj("Slot" + i, monitor), "sprite", empty);
        Add<CountMoniter>(monitor, "PuyoImage", new Sprite("Found"), "VoidImage", empty);
        Add<ElapsedTime>(Label("ElapsedTime"));
        Add<RotateText>(Label("RotateText"), "cam", rig);
        Add<ShortCutMoniter>(Label("ShortCutMoniter"));
        // Both arrows share these two materials, and each starts on the standard one.
        Material standard = new Material("Standard"), pushed = new Material("Pushed");
        foreach (var side in new[] { "LeftArrow", "RightArrow" })
        {
            var arrow = Obj(side);
            Add<Renderer>(arrow, "sharedMaterial", standard);
            Add<AudioSource>(arrow);
            // The arrow's object name doubles as its buttonType.
            Add<ArrowButton>(arrow, "buttonType", side, "StandardMaterial", standard, "PuchMaterial", pushed);
        }
        Add<SoundAudio>(Add<AudioSource>(Obj("SoundAudio")).gameObject, "DwellSE", Clip("DwellSE", 0.2f), "FoundSE", Clip("FoundSE"));
        var bgm = Obj("BGMAudio");
        Add<AudioSource>(bgm, "loop", true);
        Add<SetBGM>(bgm);

        var clearCanvas = Obj("ClearCanvas");
        // Each clear button gets an object named after its script type, a dwell slider on a child,
        // and then the script itself. No Awake runs yet, since the scene is still being built.
        foreach (var button in new[] { typeof(ReStart), typeof(ClearTitleButton), typeof(ClearExit) })
        {
            var b = Obj(button.Name, clearCanvas);
            Add<ClearButtonDwell>(b, "slider", Add<Slider>(Obj(button.Name + "Slider", b)));
            b.AddComponent(button);
        }
        Sprite play = new Sprite("Play"), stop = new Sprite("Stop");
        // The pause image starts by showing the play sprite.
        Add<Pause>(Add<Image>(Obj("Pause", clearCanvas), "sprite", play).gameObject, "PlayImage", play, "PauseImage", stop);
        var view = Obj("GazeViewRoot", clearCanvas);
        view.tag = "HeatMap";
        // GazeView sits on its own root, while the heat map and the line hang under the
        // HeatMap-tagged root.
        Add<GazeView>(Obj("GazeView"), "heatMap", Add<RawImage>(Obj("HeatMap", view)), "line", Add<LineRenderer>(Obj("Line", view)));
        var clearText = Label("ClearText", "CLEAR!");
        // The clear text starts at scale zero, so Show prints its scale.
        clearText.transform.localScale = Vector3.zero;
        Add<ClearText>(clearText);
        var record = Label("RecordText");
        // Each firework is built and made a prefab inside Select. ToArray forces this to happen
        // now, while building is still on.
        var fireworks = new[] { "FireWorkA", "FireWorkB" }.Select(name =>
        {
            var firework = Obj(name);
            Add<ParticleSystem>(firework, "duration", 2f);
            Add<AudioSource>(firework, "clip", Clip("FireWorkSE", 1.5f));
            Add<Burst>(firework, "waiteTime", 0.5f);
            return Host.Prefab(firework);
        }).ToArray();
        var clear = Obj("ClearManager");
        Add<AudioSource>(clear);
        Add<ClearManager>(clear, "ClearCanvas", clearCanvas, "ClearTextObject", clearText, "recordTextImage", record, "ClearBGM", Clip("ClearBGM", 5),
            "CameraParent", rig, "TargetCursor", zyuzi, "FireWorks", fireworks);
        // RecordManager shares ClearManager's object and writes into the record label's Text.
        Add<RecordManager>(clear, "differenceText", record.GetComponent<Text>());
        Add<SceneExit>(Obj("SceneExit"));
        Add<GazeViewButton>(Add<Image>(Obj("GazeViewButton")).gameObject);

        // Everything below exists only in DarknessMode.
        if (!darkness) return;
        Add<SensorController>(Obj("SensorController"), "textObject", Label("SensorText"), "SensorStrengeTextObject", Label("SensorStrengeText"));
        var panel = Obj("Panel");
        Add<Renderer>(panel, "sharedMaterial", new Material("Panel"));
        Add<PanelController>(panel);
        // As a child of the camera, the flashlight moves and turns with it.
        var flashlight = Obj("Flashlight", camera);
        Add<Light>(flashlight, "spotAngle", 30f);
        Add<AudioSource>(flashlight);
        Add<Right_Range>(flashlight, "se_SizeUP", Clip("SizeUpSE"), "se_SizeDown", Clip("SizeDownSE"), "Alert", Clip("AlertSE"), "ScaleUpSize", 60f);
        var blink = Obj("Blinking");
        Add<Renderer>(blink, "sharedMaterial", new Material("Blink"));
        Add<AudioSource>(blink);
        Add<blinking>(blink, "HasSE", true, "SEClip", Clip("BlinkSE", 0.1f));
    }
}
