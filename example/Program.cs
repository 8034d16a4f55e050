// The start: does the host's part that Unity plays for the scripts. It loads level 0 and runs frames
// from commands typed on standard input, one a line, until the input ends or the game quits.
// X and Y are screen pixels from the top left, as GUI rects are.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        // args[0] must spell a RuntimePlatform name exactly, or Enum.Parse throws. With no
        // argument the platform is Android.
        Boot(args.Length > 0 ? Enum.Parse<RuntimePlatform>(args[0]) : RuntimePlatform.Android);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>
    /// The platform is set before the level is built, and Frame then runs Start on every behaviour
    /// of level 0.
    /// </summary>
    public static void Boot(RuntimePlatform platform)
    {
        Application.platform = platform;
        Levels.Register();
        Engine.LoadLevel(0);
        Frame();
    }

    public static void Run(string line)
    {
        // Blank lines and extra spaces are ignored.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        // Any word that does not parse becomes 0. A command given too few numbers throws when it
        // reads the missing one.
        float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0).ToArray();
        switch (words[0])
        {
            case "wait":
                // Seconds become frames, so `wait 1` runs 30 frames.
                for (int i = Frames(n[0]); i > 0; i--)
                    Frame();
                break;
            case "click":
                Mouse(n[0], n[1], true);
                Frame();
                break;
            case "hold":
                // The button is held every frame but counts as pressed only in the first, because
                // Frame clears both flags after each frame.
                for (int i = 0; i < Frames(n[2]); i++)
                {
                    Mouse(n[0], n[1], i == 0);
                    Frame();
                }
                break;
            case "touch":
                // There are at least two frames so both Began and Ended occur. `touch 100 100 0.1`
                // gives three frames: Began, Stationary, Ended.
                int held = Math.Max(2, Frames(n[2]));
                for (int i = 0; i < held; i++)
                    Frame(Finger(n[0], n[1], 0, 0, i == 0 ? TouchPhase.Began : i == held - 1 ? TouchPhase.Ended : TouchPhase.Stationary));
                break;
            case "drag":
                // `drag 0 0 100 0 0.1` gives Began at 0, Moved frames to 33.3, 66.7 and 100, each
                // with a delta of 33.3, and then Ended.
                int steps = Math.Max(1, Frames(n[4]));
                Frame(Finger(n[0], n[1], 0, 0, TouchPhase.Began));
                for (int i = 1; i <= steps; i++)
                    Frame(Finger(n[0] + (n[2] - n[0]) * i / steps, n[1] + (n[3] - n[1]) * i / steps, (n[2] - n[0]) / steps, (n[3] - n[1]) / steps, TouchPhase.Moved));
                Frame(Finger(n[2], n[3], 0, 0, TouchPhase.Ended));
                break;
            case "pinch":
                // Two fingers 200 pixels apart move apart by PIXELS.
                float half = (200 + n[0]) / 2;
                Frame(Finger(400 - half, 240, -n[0] / 2, 0, TouchPhase.Moved), Finger(400 + half, 240, n[0] / 2, 0, TouchPhase.Moved));
                break;
            case "scroll":
                Input.scrollWheel = n[0];
                Frame();
                break;
            case "key":
                Input.keyDown = Enum.Parse<KeyCode>(words[1]);
                Frame();
                break;
            case "tilt":
                // Runs no frame. The tilt stays set, since Frame does not reset acceleration.
                iPhoneInput.acceleration = new Vector3(n[0], n[1], n[2]);
                break;
            case "show":
                // Prints the draws of the last frame that ran, because Engine.drawn is replaced
                // every frame.
                Engine.drawn.ForEach(Console.WriteLine);
                break;
            case "where":
                // The name is the rest of the line, so it may contain spaces, as in `where Main
                // Camera`.
                string name = line.Substring(line.IndexOf(' ') + 1).Trim();
                GameObject found = Engine.objects.Find(o => o.name == name);
                // A destroyed object is removed from Engine.objects, so Find gives null and the
                // line reads "is gone".
                Console.WriteLine(found ? $"{name} at {found.transform.position} rotation {found.transform.eulerAngles}" : name + " is gone");
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    /// <summary>
    /// Rounds seconds times 30, so 0.05 s, which is 1.5 frames, rounds to 2.
    /// </summary>
    static int Frames(float seconds) => (int)Math.Round(seconds / Time.deltaTime);

    static void Mouse(float x, float y, bool down)
    {
        // Flips y to Unity's bottom-up axis: y 100 becomes 380 on the 480-pixel screen. GUI.Button
        // flips it back.
        Input.mousePosition = new Vector3(x, Screen.height - y, 0);
        Input.mouseHeld = true;
        Input.mouseDown = down;
    }

    /// <summary>
    /// The y delta is negated as well, so a drag up the screen gives a positive deltaPosition.y.
    /// </summary>
    static Touch Finger(float x, float y, float dx, float dy, TouchPhase phase) =>
        new Touch { position = new Vector2(x, Screen.height - y), deltaPosition = new Vector2(dx, -dy), phase = phase };

    // Runs one frame with the given touches, then clears the frame's input.
    static void Frame(params Touch[] touches)
    {
        // Once the game quits, no further frames run, even inside a multi-frame command.
        if (Engine.quit)
            return;
        Input.touches = touches;
        Engine.Frame();
        // Clearing input after each frame makes every press, scroll and key last exactly one
        // frame.
        Input.touches = new Touch[0];
        Input.mouseDown = Input.mouseHeld = false;
        Input.scrollWheel = 0;
        Input.keyDown = null;
    }
}
