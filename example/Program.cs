// The host's part: loads the Menu scene, runs frames (1/50 s each) and reads typed commands from
// standard input, one a line. Each command but wait, screen and prefs takes one frame.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
    static void Main(string[] args)
    {
        if (!args.Contains("--log")) Debug.Output = null;
        Player.LoadScene("Menu");
        Player.RunFrames(1);
        string line;
        // The loop ends at end of input or once Player.QuitRequested is set, so a command that
        // quits stops the run before any further line is read.
        while (!Player.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Runs of spaces collapse into one separator, and blank lines and lines starting with
            // # are skipped before the echo, so they print nothing and take no frame.
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            switch (w[0])
            {
                case "click":
                    // GameObject.Find returns only active objects, so a hidden button counts as
                    // missing; onClick is invoked directly, without the button's interactable
                    // check.
                    Button button = GameObject.Find(w[1])?.GetComponent<Button>();
                    if (button == null) Console.WriteLine("no active button " + w[1]);
                    else button.onClick.Invoke();
                    break;
                case "call":
                    // Takes Type.Method and an optional integer, as in "call
                    // MenuManager.SelectLevel 3"; int.Parse throws on a non-integer argument.
                    Call(w[1], w.Length > 2 ? int.Parse(w[2]) : (int?)null);
                    break;
                case "wait":
                    Player.RunSeconds(Number(w[1]));
                    continue;
                case "key":
                    // Enum.Parse is case-sensitive and throws on a name that is not a KeyCode
                    // member.
                    Input.Press(Enum.Parse<KeyCode>(w[1]));
                    break;
                case "tilt":
                    // Only the x axis is set; y and z are zeroed by every tilt.
                    Input.acceleration = new Vector3(Number(w[1]), 0, 0);
                    break;
                case "pointer":
                    Pointer(w[1], w[2], new Vector2(Number(w[3]), Number(w[4])));
                    break;
                case "screen":
                    Screen();
                    continue;
                case "prefs":
                    Console.WriteLine(string.Join(" ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
                    continue;
                default:
                    // An unknown command is reported and, like screen and prefs, takes no frame.
                    Console.WriteLine("unknown command " + w[0]);
                    continue;
            }
            Player.RunFrame();
        }
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same whatever the machine's locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static void Call(string target, int? argument)
    {
        // A target without a dot leaves parts with one element, and parts[1] then throws.
        string[] parts = target.Split('.');
        // The type is matched by simple name among components of scene objects, then
        // FindObjectOfType picks an active instance, so a type present only on inactive objects is
        // reported as nothing to call.
        Type type = Player.SceneObjects.SelectMany(o => o.GetComponents<Component>()).Select(c => c.GetType()).FirstOrDefault(t => t.Name == parts[0]);
        Component component = type == null ? null : (Component)UnityEngine.Object.FindObjectOfType(type);
        // Only public instance methods are found; GetMethod throws if the name is overloaded.
        MethodInfo method = type?.GetMethod(parts[1], BindingFlags.Public | BindingFlags.Instance);
        if (component == null || method == null)
        {
            Console.WriteLine("nothing active to call " + target);
            return;
        }
        // Without an argument the method gets no parameters, so a method that takes one fails
        // here.
        method.Invoke(component, argument == null ? null : new object[] { argument.Value });
    }

    static void Pointer(string name, string phase, Vector2 position)
    {
        EventTrigger trigger = GameObject.Find(name)?.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            Console.WriteLine("no active touch area " + name);
            return;
        }
        var data = new PointerEventData { position = position };
        // Any phase other than down or drag, such as up, counts as a release: pointer-up followed
        // by end-drag.
        if (phase == "down") trigger.OnPointerDown(data);
        else if (phase == "drag") trigger.OnDrag(data);
        else
        {
            trigger.OnPointerUp(data);
            trigger.OnEndDrag(data);
        }
    }

    /// <summary>
    /// Joins names from the root down, for example a button under Root and Panel gives
    /// Root/Panel/Button.
    /// </summary>
    static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

    /// <summary>
    /// Each channel rounds to at most two decimals, so opaque mid grey prints rgba(0.5,0.5,0.5,1).
    /// </summary>
    static string Colour(Color c) => string.Format(CultureInfo.InvariantCulture, "rgba({0:0.##},{1:0.##},{2:0.##},{3:0.##})", c.r, c.g, c.b, c.a);

    // A bar shows how full it is by its scale.
    static string Scale(Vector3 s) => s.x == 1 && s.y == 1 ? "" : string.Format(CultureInfo.InvariantCulture, " scale {0:0.##},{1:0.##}", s.x, s.y);

    // Each active object that shows something: texts, sprites and colours, slider values,
    // canvas-group alpha, painted materials, lit lights, the live camera and the car.
    static void Screen()
    {
        // Each component yields at most one entry, from the first matching case; sliders and
        // canvas groups are listed whether or not enabled, and a renderer lists only its
        // non-default materials with their slot index, such as material[1] for the second.
        foreach (GameObject o in Player.SceneObjects.Where(o => o.activeInHierarchy))
        {
            var shown = o.GetComponents<Component>().Select(c => c switch
            {
                Text t when t.enabled => $"text \"{t.text.Replace("\n", "\\n")}\" {Colour(t.color)}" + (t.FadedAlpha < 1 ? $" faded {t.FadedAlpha:0.##}" : ""),
                Image i when i.enabled => (i.sprite != null ? "sprite " + i.sprite.name : "image") + " " + Colour(i.color) + Scale(o.transform.localScale),
                Slider s => "slider " + s.value.ToString("0.##", CultureInfo.InvariantCulture),
                CanvasGroup g => "alpha " + g.alpha.ToString("0.##", CultureInfo.InvariantCulture),
                Renderer r when r.enabled && r.materials.Any(m => m.name != "default") =>
                    string.Join(" ", r.materials.Select((m, slot) => m.name == "default" ? null : $"material[{slot}] {m.name}").Where(m => m != null)),
                Button b when b.enabled => "button",
                LensFlare f when f.enabled => "lit",
                Camera cam when cam.enabled => "camera",
                VPVehicleBase car => $"car at {car.transform.position} heading {car.transform.eulerAngles.y:0}",
                _ => null,
            }).Where(s => s != null).ToList();
            // Objects that yield no entry are left out of the listing.
            if (shown.Count > 0) Console.WriteLine(Path(o.transform) + ": " + string.Join("; ", shown));
        }
    }
}
