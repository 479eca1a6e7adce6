// The start: plays the engine's part for the game's scripts. It builds each scene (Scenes.cs), starts
// with Title, steps frames at 1/60 s of game time, takes typed commands one a line and prints what
// they bring (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The invariant culture makes the formatted numbers that Show prints use a dot on any machine.
    /// The parses in Run pass the culture themselves.
    /// </summary>
    public static void Main()
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        // Register has to run first, because Host.Start looks "Title" up in Host.Scenes and an
        // unregistered name would throw there.
        Scenes.Register();
        Host.Start("Title");
        string line;
        // The loop ends when the game has quit or when standard input runs out. The game quits
        // either through the quit command or through a script calling Application.Quit.
        while (!Host.HasQuit && (line = Console.ReadLine()) != null)
        {
            // A command that fails while it is read prints "? " and the message, and the loop goes
            // on. Errors raised inside an object command's input action are caught and printed by
            // Host.Step instead.
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("? " + (e.InnerException ?? e).Message); }
        }
        // After the quit command this returns at once, because Application.Quit checks HasQuit
        // first. OnApplicationQuit is sent from here only when input ran out.
        Application.Quit();
        Console.WriteLine("the game quit");
    }

    static void Steps(int frames)
    {
        for (int i = 0; i < frames && !Host.HasQuit; i++) Host.Step();
    }

    /// <summary>
    /// GameObject.Find sees only active objects, so an object that is hidden, or under a hidden
    /// parent, cannot be targeted.
    /// </summary>
    static GameObject Named(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    // One typed command; each input is given in one frame.
    public static void Run(string line)
    {
        // Runs of spaces count as one, so an object name containing a space cannot be given.
        var w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        // Object commands go into this action so that Host.Step runs them after the frame's Start
        // calls. The mouse, key and click commands only set state, which the same Step then reads.
        Action input = null;
        switch (w[0])
        {
            case "mouse": Input.mousePosition = new Vector3(F(1), F(2)); break;
            // The name must be spelled exactly as a KeyCode member, case included, as in "key
            // Escape".
            case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
            case "click": Host.Click(); break;
            case "enter": case "leave": case "down": case "up": case "pclick": input = () => Pointer(Named(w[1]), w[0]); break;
            case "press": input = () => Press(Named(w[1]), w[2], w.Length > 3 ? w[3] : null); break;
            case "slider": input = () => Named(w[1]).GetComponentInChildren<Slider>().value = F(2); break;
            case "dropdown": input = () => Named(w[1]).GetComponentInChildren<TMP_Dropdown>().value = int.Parse(w[2]); break;
            // Seconds become whole frames at 60 a second: "wait 0.5" gives 0.5 / (1/60) = 30
            // frames, and "wait 0.01" rounds 0.6 up to 1. No further frame is added after these.
            case "wait": Steps((int)Math.Round(F(1) / Host.FrameTime)); return;
            case "show": Show(); return;
            case "quit": Application.Quit(); return;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
        Host.Step(input);
    }

    // A pointer event to the object's handlers, as the UI's event system sends it.
    static void Pointer(GameObject target, string kind)
    {
        // One fresh event object goes to every matching handler on this object, in component
        // order. Its children get nothing.
        var data = new PointerEventData();
        foreach (var c in target.GetComponents<Component>())
        {
            if (kind == "enter") (c as IPointerEnterHandler)?.OnPointerEnter(data);
            if (kind == "leave") (c as IPointerExitHandler)?.OnPointerExit(data);
            if (kind == "down") (c as IPointerDownHandler)?.OnPointerDown(data);
            if (kind == "up") (c as IPointerUpHandler)?.OnPointerUp(data);
            if (kind == "pclick") (c as IPointerClickHandler)?.OnPointerClick(data);
        }
    }

    // What a button wired in the scene does: calls that public method of the object's components.
    static void Press(GameObject target, string method, string arg)
    {
        foreach (var c in target.GetComponents<MonoBehaviour>())
        {
            // A method matches by name and by its count of parameters alone: zero without an
            // argument, one with it. Public inherited methods are searched too. Among overloads
            // with the same count, whichever reflection lists first is taken.
            var m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            // The argument becomes an int only for an int parameter. Every other parameter type is
            // handed the string, so a float or bool parameter makes Invoke throw.
            object value = arg == null ? null : m.GetParameters()[0].ParameterType == typeof(int) ? (object)int.Parse(arg) : arg;
            m.Invoke(c, arg == null ? null : new[] { value });
            return;
        }
        throw new ArgumentException(target.name + " has no " + method);
    }

    public static void Show()
    {
        Console.WriteLine($"scene {Host.SceneName} at {Time.time:F2}s, cursor {(Cursor.visible ? "shown" : "hidden")}");
        // Scenes.Mixer is created when Title is built, so the mixer line is printed only in that
        // scene.
        if (Host.SceneName == "Title") Console.WriteLine("mixer " + string.Join(", ", Scenes.Mixer.exposed.Select(p => $"{p.Key} {p.Value:F1} dB")));
        foreach (var g in Host.Objects)
            foreach (var c in g.GetComponents<Component>())
            {
                string scale = g.transform.localScale == Vector3.one ? "" : " scale " + g.transform.localScale;
                // Each component prints at most one line, under the first case it matches. A
                // component that matches no case prints nothing.
                switch (c)
                {
                    case Text t: Console.WriteLine($"text {g.name}: \"{t.text}\"{scale}"); break;
                    case TextMeshProUGUI t: Console.WriteLine($"text {g.name}: \"{t.text}\""); break;
                    case Image i: Console.WriteLine($"image {g.name}: {(i.sprite == null ? "-" : i.sprite.name)} {i.color}"); break;
                    case Slider s: Console.WriteLine($"slider {g.name}: {s.value:F2} of {s.minValue}..{s.maxValue}"); break;
                    case TMP_Dropdown d: Console.WriteLine($"dropdown {g.name}: [{string.Join(", ", d.options.Select(o => o.text))}] value {d.value}"); break;
                    // The heading is the parent's Y angle (0 without a parent), and the pitch is
                    // the camera's own X angle.
                    case Camera _: Console.WriteLine($"camera: heading {g.transform.parent?.localEulerAngles.y ?? 0:F1}, pitch {g.transform.localEulerAngles.x:F1}"); break;
                    case TargetController _:
                        var p = Camera.main.WorldToScreenPoint(g.transform.position);
                        // A positive z from WorldToScreenPoint means the point lies in front of
                        // the camera, so x and y are a screen position.
                        Console.WriteLine($"target {g.name}: at {g.transform.position}{scale}, " + (p.z > 0 ? $"on screen at {p.x:F0} {p.y:F0}" : "behind the view"));
                        break;
                    case AudioSource a when a.isPlaying: Console.WriteLine($"audio {g.name}: {string.Join(", ", a.Playing.Select(p => p.name))}"); break;
                    case Light l: Console.WriteLine($"light {g.name}: spot angle {l.spotAngle:F1}"); break;
                    case LineRenderer l: Console.WriteLine($"line {g.name}: {string.Join(" ", Enumerable.Range(0, l.positionCount).Select(l.GetPosition))}"); break;
                    case Renderer r: Console.WriteLine($"renderer {g.name}: {(r.enabled ? "on" : "off")}, {r.sharedMaterial?.name} {r.sharedMaterial?.color}"); break;
                    case RawImage r when r.texture is Texture2D map:
                        // Every texel with any alpha is listed, x outer and y inner, for example
                        // "(3,5) 0.40".
                        var cells = from x in Enumerable.Range(0, map.width) from y in Enumerable.Range(0, map.height)
                                    where map.GetPixel(x, y).a > 0 select $"({x},{y}) {map.GetPixel(x, y).a:F2}";
                        Console.WriteLine($"heat map {g.name}: {string.Join(", ", cells)}");
                        break;
                    case Planet _: case meteor _: case DragAndDrop _:
                        var turn = g.transform.rotation.eulerAngles;
                        Console.WriteLine($"{g.name}: at {g.transform.position}, rotation ({turn.x:F1}, {turn.y:F1}, {turn.z:F1})");
                        break;
                    case Outline o: Console.WriteLine($"outline {g.name}: {o.OutlineWidth}"); break;
                    case ParticleSystem particles when particles.isPlaying: Console.WriteLine($"particles {g.name} at {g.transform.position}"); break;
                }
            }
    }
}
