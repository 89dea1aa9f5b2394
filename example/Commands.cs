// The host's part: turns typed commands into frames, touches, button presses and physics contacts,
// and prints what a player would see. Sounds and opened addresses print from the stand-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class Scene
{
    /// <summary>Runs one command; false after quit.</summary>
    public bool Run(string line)
    {
        // Runs of spaces count as one separator, so a blank or all-space line gives no words and
        // is skipped while the loop goes on.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) { return true; }
        try
        {
            // Arguments are read by position: a missing one raises IndexOutOfRangeException and a
            // non-number raises FormatException, and the second catch reports both as bad
            // arguments.
            switch (w[0])
            {
                // Seconds become frames at 60 a second, matching the 1/60 deltaTime that
                // Scene.Load sets. For example, "wait 0.5" runs 30 frames, and a zero or negative
                // time runs none.
                case "wait": Frames((int)Math.Round(Number(w[1]) * 60)); break;
                // Arguments are start x, start y, drag x, drag y and an optional finger count,
                // which defaults to 1.
                case "touch": Touch(new Vector2(Number(w[1]), Number(w[2])), new Vector2(Number(w[3]), Number(w[4])), w.Length > 5 ? int.Parse(w[5]) : 1); break;
                case "press": Press(w[1]); break;
                case "slide": Find<Slider>(w[1]).value = Number(w[2]); break;
                case "toggle": Find<Toggle>(w[1]).isOn = w[2] == "on"; break;
                case "pick": Find<TMP_Dropdown>(w[1]).value = int.Parse(w[2]); break;
                // Words after the field name are joined again with single spaces, so repeated
                // spaces in the typed text collapse into one.
                case "type": Type(Find<TMP_InputField>(w[1]), string.Join(" ", w.Skip(2))); break;
                case "contact": Contact(Find<Collider2D>(w[1]), Find<Collider2D>(w[2]), w.Length > 3 ? int.Parse(w[3]) : 1); break;
                case "move": Find<Transform>(w[1]).position = new Vector3(Number(w[2]), Number(w[3]), 0); break;
                case "show": Show(); break;
                case "where": Where(Find<Transform>(w[1])); break;
                // Application.Quit sends OnApplicationQuit to every behaviour, which lets
                // SaveSystem write the save. Returning false then ends Program's read loop.
                case "quit": Application.Quit(); return false;
                default: Console.WriteLine("unknown command: " + w[0]); break;
            }
        }
        catch (KeyNotFoundException e)
        {
            // Find raises this for an unknown name or for an object that lacks the wanted
            // component; only the message is shown.
            Console.WriteLine(e.Message);
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("bad arguments: " + line);
        }
        catch (Exception e)
        {
            // The game's own exception from a button or a call: logged, as Unity logs it, and play goes on.
            Console.Error.WriteLine(e);
        }
        return true;
    }

    public T Find<T>(string name)
    {
        // An unknown name and a known object without a T component both leave found null, so they
        // give the same error.
        T found = objects.TryGetValue(name, out GameObject go) ? go.GetComponent<T>() : default;
        if (found == null) { throw new KeyNotFoundException($"no {typeof(T).Name} named {name}"); }
        return found;
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            PlayerLoop.Frame();
    }

    /// <summary>
    /// Began at start, moved by drag in ten equal frames, ended. Each further finger is 100 pixels
    /// to the right of the one before and moves with it.
    /// </summary>
    static void Touch(Vector2 start, Vector2 drag, int fingers)
    {
        const int moves = 10;
        Vector2 step = drag / moves;
        // Twelve frames in all: f = 0 is Began at start, 1 to 10 are Moved, and 11 is Ended at
        // start + drag, because Math.Min holds the position at the last move. For start (100, 200)
        // and drag (50, 0), step is (5, 0), frame 3 is at (115, 200) and the end is at (150, 200).
        for (int f = 0; f <= moves + 1; f++)
        {
            TouchPhase phase = f == 0 ? TouchPhase.Began : f > moves ? TouchPhase.Ended : TouchPhase.Moved;
            Vector2 position = start + step * Math.Min(f, moves);
            // Only Moved touches carry a delta, so scripts that turn by deltaPosition, such as
            // RotateObject, move only on the ten middle frames.
            Input.touches = Enumerable.Range(0, fingers).Select(i => new UnityEngine.Touch
            {
                position = position + new Vector2(100 * i, 0),
                deltaPosition = phase == TouchPhase.Moved ? step : Vector2.zero,
                phase = phase,
            }).ToArray();
            PlayerLoop.Frame();
        }
        // Clearing the touches makes later frames see touchCount 0, not a finger stuck in the
        // Ended phase.
        Input.touches = new UnityEngine.Touch[0];
    }

    void Press(string name)
    {
        Button button = Find<Button>(name);
        // An inactive object or a non-interactable button blocks the press as a real tap would be
        // blocked: a note is printed and no listener runs.
        if (!button.gameObject.activeInHierarchy || !button.IsInteractable())
            Console.WriteLine(name + " is not interactable");
        else
            button.onClick.Invoke();
    }

    static void Type(TMP_InputField input, string typed)
    {
        string text = input.text;
        // The caret starts at the end, so each typed character is offered as an append to the
        // existing text; the validator decides whether to keep it.
        int caret = text.Length;
        foreach (char ch in typed)
            input.inputValidator.Validate(ref text, ref caret, ch);
        input.text = text;
        Console.WriteLine(input.name + ": " + text);
    }

    static void Contact(Collider2D a, Collider2D b, int steps)
    {
        for (int i = 0; i < steps; i++)
        {
            // The third argument is true only on the first of the steps frames, and a steps value
            // of 0 does nothing.
            Physics2D.Contact(a, b, i == 0);
            PlayerLoop.Frame();
        }
    }

    void Show()
    {
        // Only canvases with an effective alpha above 0 are listed. Partly faded ones show that
        // alpha with two decimals, as in "win 0.50", and fully opaque ones show their name alone.
        Console.WriteLine("canvases: " + string.Join(", ", canvases.Select(c => (c.name, alpha: Alpha(c.canvas.transform)))
            .Where(c => c.alpha > 0).Select(c => c.alpha < 1 ? $"{c.name} {c.alpha:F2}" : c.name)));
        Console.WriteLine("texts: " + string.Join(" | ", texts.Where(t => t.text != "").Select(t => $"{t.name} \"{t.text}\"")));
        Console.WriteLine($"score: {ScoreSystem.singelton.score}");
        Console.WriteLine($"grading: lift {post.GetVector("_Lift")} filter {post.GetColor("_ColorFilter")} ui {Find<TextMeshProUGUI>("score").color} blur {(post.GetFloat("_Blur") > 0 ? "on" : "off")}");
        Console.WriteLine("mixer: " + string.Join(", ", new[] { "MusicVolume", "SFXvolume", "MixerVolume" }
            .Select(n => mixer.GetFloat(n, out float v) ? $"{n} {v:F2}" : $"{n} unset")));
        Console.WriteLine("loops: " + string.Join(", ", sounds.Where(s => s.source.loop && s.source.isPlaying).Select(s => $"{s.name} {s.Volume:F2}")));
        Console.WriteLine($"video: {video.clip?.name ?? "none"}{(video.isPlaying ? " playing" : "")}");
    }

    /// <summary>A canvas shows with its own alpha times those of the canvases around it.</summary>
    static float Alpha(Transform t)
    {
        float alpha = 1;
        // Walks up to the root, multiplying each CanvasGroup's alpha; a transform without one
        // counts as 1. The lock canvas at 0.5 under a menu at 0.5 shows at 0.25.
        for (; t != null; t = t.parent)
            alpha *= t.GetComponent<CanvasGroup>()?.alpha ?? 1;
        return alpha;
    }

    static void Where(Transform t)
    {
        var parts = new List<string>
        {
            $"{t.name}: position {t.position} rotation {t.rotation.eulerAngles} scale {t.localScale} {(t.gameObject.activeInHierarchy ? "active" : "inactive")}",
        };
        if (t.GetComponent<Rigidbody2D>() is Rigidbody2D body) { parts.Add($"velocity {body.velocity}{(body.simulated ? "" : " not simulated")}"); }
        if (t.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) { parts.Add($"color {sprite.color}"); }
        if (t.GetComponent<Graphic>() is Graphic graphic) { parts.Add($"color {graphic.color}"); }
        if (t.GetComponent<TrailRenderer>() is TrailRenderer trail) { parts.Add($"color {trail.startColor}"); }
        if (t.GetComponent<Light>() is Light light) { parts.Add($"light {light.color} {light.intensity:F2}"); }
        if (t.GetComponent<LineRenderer>() is LineRenderer line) { parts.Add($"line {line.GetPosition(0)} to {line.GetPosition(1)}"); }
        if (t.GetComponent<PolygonCollider2D>() is PolygonCollider2D polygon)
            parts.Add("paths " + string.Join(" ", Enumerable.Range(0, polygon.pathCount).Select(i => "[" + string.Join(" ", polygon.GetPath(i)) + "]")));
        Console.WriteLine(string.Join("; ", parts));
    }
}
