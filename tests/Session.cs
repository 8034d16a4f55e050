using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A run of the start, driven by the same typed commands, with what it prints.
sealed class Session
{
    // Screen points (from the top left) inside the buttons that the tests press.
    public const string Play = "click 612 370", Music = "click 120 292", Sound = "click 120 379", MoreApps = "click 644 266", Rate = "click 352 370";
    public const string Quit = "click 292 320", No = "click 516 320";
    public const string Fire = "touch 738 380 0.1", Scope = "click 760 223", Pause = "click 768 35";
    public const string Resume = "click 404 232", DialogMenu = "click 256 345", Restart = "click 552 345";

    readonly StringWriter output = new StringWriter();

    public Session(RuntimePlatform platform = RuntimePlatform.Android, bool keepPrefs = false)
    {
        if (!keepPrefs)
            PlayerPrefs.DeleteAll();
        Engine.quit = false;
        Menu.isQuit = false;
        GameManager.isSnipper = false;
        RocketSoldierAI.isRocketFire = false;
        AudioListener.volume = 1;
        iPhoneInput.acceleration = new Vector3(0, 0, -1);
        System.Console.SetOut(output);
        Program.Boot(platform);
    }

    public static Session InGame(RuntimePlatform platform = RuntimePlatform.Android)
    {
        var session = new Session(platform);
        session.Do("wait 5.5", Play);
        return session;
    }

    // What the commands printed.
    public string Do(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
            Program.Run(command);
        return output.ToString();
    }

    public static int Count(string text, string line) => Regex.Matches(text, "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count;

    public string Shown => Do("show");

    public GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    public GameManager Game => Camera.main.GetComponent<GameManager>();

    // The width of the health bar's fill, as drawn.
    public float HealthBar => float.Parse(Shown.Split('\n').First(l => l.StartsWith("texture clockFG")).Split(", ")[2], System.Globalization.CultureInfo.InvariantCulture);
}
