// The start: a text-mode host that plays the Unity player's part for the six scenes. It builds each
// scene, wires the scripts' public fields by name, runs frames on the engine stand-in and presses
// the buttons typed on standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using CoverShooter;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns each command into a button press, a wait, a key or a hit, runs its frame and shows the
/// screen.
/// </summary>
public static class Host
{
    const double FrameSeconds = 0.1;

    /// <summary>
    /// Enemies under each stage root, stage 1 first: the totals that GamePlay.Start shows.
    /// </summary>
    static readonly int[] enemies = { 2, 2, 3, 3, 4, 6, 7, 8, 8, 7, 7, 9, 2, 2, 3, 3, 4, 6, 7, 8, 8, 9, 9, 11 };

    static GameObject Player => Engine.Objects.FirstOrDefault(o => o.tag == "Player");

    public static void Main()
    {
        Start();
        Console.WriteLine(Screen());
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Console.WriteLine(Command(line));
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Starts a run in MainMenu and runs its first frame.
    /// </summary>
    public static void Start()
    {
        string[] selectOff = { "levelpanel", "levelBack", "levelText", "loadingPanel" };
        string[] shopOff = { "purchasePanel", "healthPurchasePanel", "purchassedSuccessfulPanel", "purchasedFailPanel" };
        Engine.Run(
            ("MainMenu", () => Build(new string[0], typeof(MainMenu), typeof(StartAppBackPlugin))),
            ("Scenes", () => Build(new string[0], typeof(Scenes))),
            ("LevelSelection", () => Build(selectOff, typeof(Level))),
            ("LevelSelection1", () => Build(selectOff, typeof(LevelSel1))),
            ("GamePlay", () =>
            {
                Stages();
                Build(shopOff, typeof(GamePlay), typeof(Timer), typeof(GunChange));
            }),
            ("Store", () => Build(new string[0], typeof(Store))));
        Engine.Frame(FrameSeconds);
    }

    /// <summary>
    /// Carries out one command line and runs its frame, and the first frame of a scene that it
    /// loads; returns the screen, or why nothing was done.
    /// </summary>
    public static string Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float amount = 0f;
        bool one = words.Length == 1;
        bool numbered = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out amount);
        var player = Player;
        // A button: the public method of that name that a script of the loaded scene declares.
        var button = Engine.Objects.SelectMany(o => o.Components).OfType<MonoBehaviour>()
            .Select(s => (script: s, method: one ? s.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) : null))
            .FirstOrDefault(b => b.method != null);
        int frames = 1;
        if (button.method != null)
        {
            button.method.Invoke(button.script, BindingFlags.DoNotWrapExceptions, null, button.method.GetParameters().Select(p => p.DefaultValue).ToArray(), null);
        }
        else if (numbered && words[0] == "wait")
        {
            frames = Math.Max(1, (int)Math.Round(amount / FrameSeconds));
        }
        else if (one && words[0] == "back")
        {
            Input.released.Add(KeyCode.Escape);
        }
        else if (one && words[0] == "kill" && player != null)
        {
            GameObject.FindGameObjectWithTag("Enemy")?.SetActive(false);
        }
        else if (numbered && words[0] == "hurt" && player != null)
        {
            player.GetComponent<CharacterHealth>().Health -= amount;
        }
        else
        {
            return Engine.SceneName + " has no button \"" + line + "\"";
        }
        bool loaded = false;
        for (int frame = 0; frame < frames && !Engine.Quit; frame++)
        {
            loaded = Engine.Frame(FrameSeconds);
        }
        if (loaded && !Engine.Quit)
        {
            Engine.Frame(FrameSeconds);
        }
        return Screen();
    }

    /// <summary>
    /// What a player sees: the scene, the objects on (enemies aside), the labels, the banners and,
    /// in a stage, the player and the scenery.
    /// </summary>
    public static string Screen()
    {
        if (Engine.Quit)
        {
            return "The run has ended.";
        }
        var screen = new StringBuilder();
        screen.AppendLine(FormattableString.Invariant($"== {Engine.SceneName}, time scale {Time.timeScale}"));
        screen.AppendLine("on: " + string.Join(", ", Engine.Objects.Where(o => o.activeInHierarchy && o.tag != "Enemy").Select(o => o.name)));
        foreach (var label in Engine.Objects.Select(o => o.GetComponent<Text>()).Where(t => t != null))
        {
            screen.AppendLine(label.gameObject.name + ": " + label.text);
        }
        screen.AppendLine("banners: " + string.Join(", ", AdsManager.Instance.Banners.Select(b => b.Key + " (" + b.Value + ")")));
        var player = Player;
        if (player != null)
        {
            var health = player.GetComponent<CharacterHealth>();
            screen.AppendLine(FormattableString.Invariant($"player at {player.transform.position}, yaw {player.transform.rotation.eulerAngles.y}, health {health.Health}/{health.MaxHealth}, weapon {player.GetComponent<CharacterMotor>().CurrentWeapon}"));
            screen.AppendLine("skybox " + RenderSettings.skybox?.name + ", ground " + Engine.Objects.First(o => o.name == "planeMat").GetComponent<MeshRenderer>().material?.name);
        }
        return screen.ToString();
    }

    /// <summary>
    /// Makes the objects that start off, then one object for each script, named after it, and wires
    /// each public GameObject, Text and Material field to the object of its name, made on where the
    /// scene has none.
    /// </summary>
    static void Build(string[] off, params Type[] scripts)
    {
        foreach (var name in off)
        {
            new GameObject(name).SetActive(false);
        }
        foreach (var script in scripts.Select(t => new GameObject(t.Name).AddComponent(t)).ToList())
        {
            foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.FieldType == typeof(GameObject) || f.FieldType == typeof(Text) || f.FieldType == typeof(Material)))
            {
                if (field.FieldType == typeof(Material))
                {
                    field.SetValue(script, new Material { name = field.Name });
                    continue;
                }
                var target = Engine.Objects.FirstOrDefault(o => o.name == field.Name) ?? new GameObject(field.Name);
                field.SetValue(script, field.FieldType == typeof(Text) ? target.GetComponent<Text>() ?? target.AddComponent<Text>() : target);
            }
        }
    }

    /// <summary>
    /// The stage roots l1 to l24, off, each holding its enemies; the player; the camera and the
    /// ground.
    /// </summary>
    static void Stages()
    {
        for (int stage = 1; stage <= enemies.Length; stage++)
        {
            var root = new GameObject("l" + stage);
            root.SetActive(false);
            for (int enemy = 1; enemy <= enemies[stage - 1]; enemy++)
            {
                new GameObject("enemy" + enemy) { tag = "Enemy" }.transform.parent = root.transform;
            }
        }
        var player = new GameObject("player") { tag = "Player" };
        var health = player.AddComponent<CharacterHealth>();
        health.Health = health.MaxHealth = 100f;
        player.AddComponent<CharacterMotor>();
        new GameObject("mainCamera").AddComponent<ThirdPersonCamera>();
        new GameObject("planeMat").AddComponent<MeshRenderer>();
    }
}
