// The console player: the host's part that Unity plays for the game. It creates each scene's
// objects, runs the engine loop of the stand-in, and turns typed commands into clicks and presses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Wait runs round(time / frame) frames of this length, so "wait 1.5" runs 96 frames whose
    /// deltas add up to exactly 1.5 seconds.
    /// </summary>
    const float frame = 1f / 64;  // seconds a frame, exact in binary
    /// <summary>
    /// The number of drop and sound pairs each Match scene gets, indexed by level - 1; Match3, for
    /// example, gets drop1 to drop6 and sound 1 to sound 6.
    /// </summary>
    static readonly int[] dropdowns = { 3, 5, 6, 8 };
    /// <summary>
    /// Each entry is "ObjectName Tag", split at the space. Listen scenes use both halves, while
    /// Match scenes use only the name. The row is indexed by level - 1.
    /// </summary>
    static readonly string[][] instruments =
    {
        new[] { "Batería Drum", "Kick BassDrum", "Bongos BongoDrum" },
        new[] { "Batería Drum", "Kick BassDrum", "Bongos BongoDrum", "Castañuelas Castanets", "CajonPeruano Drawer" },
        new[] { "Claves Clavier", "Congas CongaDrum", "Gong Gong", "Castañuelas Castanets", "CajonPeruano Drawer", "Djembe Djembe" },
        new[] { "Marimba Marimba", "Timbales KD", "Pandereta Tambourine", "Triangulo Triangle", "Xilófono Xylo", "Claves Clavier", "Gong Gong", "Djembe Djembe" },
    };
    /// <summary>
    /// The objects built for the scene now loading, in build order. Their count sets each new
    /// object's x position, and Wire searches only this list. It is cleared before every build, so
    /// an object kept from an earlier scene is neither counted nor wired.
    /// </summary>
    static readonly List<GameObject> made = new List<GameObject>();
    /// <summary>
    /// Set by Start and handed to every Login object that is built afterwards.
    /// </summary>
    static string server;

    /// <summary>
    /// The default address is the one GameServer listens on by default.
    /// </summary>
    public static void Main(string[] args) => Run(Console.In, args.Length > 0 ? args[0] : "http://localhost:5080/");

    // Plays the game from Intro on, a command a line; server is the Login's server setting.
    public static void Run(TextReader commands, string serverSetting)
    {
        Start(serverSetting);
        // Commands run one at a time until the reader reaches the end of its input.
        for (string line; (line = commands.ReadLine()) != null;) Command(line);
    }

    // A fresh start of the game, in Intro.
    public static void Start(string serverSetting)
    {
        server = serverSetting;
        // Boot empties the engine's live objects, so calling Start again gives a fresh game even
        // within one process.
        Engine.Boot(SceneOf);
        // LoadScene only records the request; Run loads the scene once the handler returns.
        Engine.Run(() => SceneManager.LoadScene("Intro"));
    }

    public static void Command(string line)
    {
        // Only the first space splits, so "tap sound 1" gives the verb "tap" and the rest "sound
        // 1".
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "": break;
            // Loads any scene directly, without going through a script's button.
            case "load": Engine.Run(() => SceneManager.LoadScene(rest)); break;
            case "press": Press(rest); break;
            case "tap": Tap(rest); break;
            case "pick": Pick(rest); break;
            case "type": Type(rest); break;
            case "wait": Wait(rest); break;
            default: Console.WriteLine($"Unknown command: {line}"); break;
        }
    }

    static void Press(string button)
    {
        string[] parts = button.Split('.');
        // The class name picks the first live script of that type: "Score1.loadScore" finds the
        // Score1 component and its loadScore method. GetMethod without flags finds only public
        // methods. A button with no dot, or with more than one, has no handler.
        MonoBehaviour target = ((MonoBehaviour[])UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
            .FirstOrDefault(b => b.GetType().Name == parts[0]);
        MethodInfo handler = parts.Length == 2 ? target?.GetType().GetMethod(parts[1]) : null;
        if (handler == null) NotInScene(button);
        else Engine.Run(() => handler.Invoke(target, null));
    }

    static void Tap(string name)
    {
        GameObject target = GameObject.Find(name);
        // A tap is one frame in which the mouse goes down at the object's own position, so a
        // script that raycasts the click hits this object's collider.
        if (target == null) NotInScene(name);
        else Engine.Frame(frame, true, target.position);
    }

    static void Pick(string rest)
    {
        // The option index follows the last space, so the object name may itself hold spaces. With
        // no space, cut is -1, no object is looked up, and the whole text is parsed as the option.
        int cut = rest.LastIndexOf(' ');
        GameObject target = cut > 0 ? GameObject.Find(rest.Substring(0, cut)) : null;
        Dropdown dropdown = target?.GetComponent<Dropdown>();
        TMP_Dropdown tmpDropdown = target?.GetComponent<TMP_Dropdown>();
        // The value is stored as given, with no range check against the dropdown's options.
        if (!int.TryParse(rest.Substring(cut + 1), out int option)) Console.WriteLine($"Not an option: {rest}");
        else if (dropdown != null) dropdown.value = option;
        else if (tmpDropdown != null) tmpDropdown.value = option;
        else NotInScene(rest);
    }

    static void Type(string rest)
    {
        // Characters go through Append one at a time, so a validator sees each character and the
        // text as it stands after the ones before.
        string[] parts = rest.Split(' ', 2);
        TMP_InputField field = GameObject.Find(parts[0])?.GetComponent<TMP_InputField>();
        if (field == null)
        {
            NotInScene(parts[0]);
            return;
        }
        foreach (char ch in parts.Length > 1 ? parts[1] : "") field.Append(ch);
        Console.WriteLine($"{parts[0]}: {field.text}");
    }

    static void Wait(string seconds)
    {
        // Parsing uses the invariant culture, so "1.5" reads the same in any locale. When parsing
        // fails, time stays 0 and the loop below runs no frames.
        if (!float.TryParse(seconds, NumberStyles.Float, CultureInfo.InvariantCulture, out float time))
            Console.WriteLine($"Not a time: {seconds}");
        // For example, "wait 2" runs 128 frames, while "wait 0.005" rounds to 0 frames.
        for (int i = (int)Math.Round(time / frame); i > 0; i--) Engine.Frame(frame);
    }

    static void NotInScene(string name) => Console.WriteLine($"Not in this scene: {name}");

    // What creates a scene's objects, as its scene file would; null for a scene not in the build.
    static Action SceneOf(string scene)
    {
        Action build = scene switch
        {
            "Intro" => () => Add("Intro"),
            "Login" => Login,
            "Menu" => () =>
            {
                Add("RecuperaUsuario", "NewGame", "LoadLevel");
                Texts("gamertag", "userLevel");
            },
            "Listen1" or "Listen2" or "Listen3" or "Listen4" => () => Listen(scene[^1] - '0'),
            "Match1" or "Match2" or "Match3" or "Match4" => () => Match(scene[^1] - '0'),
            "ScoreUp" or "ScoreDown" or "ScoreFinal" => () =>
            {
                Add("MostrarScore", "NextLevel", "LoadMatch", "GoMenu");
                Texts("gamertag", "scoreWhi", "scoreOra");
            },
            "Samples" => Samples,
            _ => null,
        };
        // A null builder makes the engine report that the scene is not in the build.
        if (build == null) return null;
        return () =>
        {
            // Clearing first restarts the positions at x = 0 and limits wiring to this scene's
            // objects.
            made.Clear();
            build();
            // Wiring runs after the whole build, because a field can only be filled once its named
            // object exists. Engine.Load calls Awake and Start only after this returns.
            Wire();
        };
    }

    static void Login()
    {
        // Persistente lives on across loads, so it is made the first time only.
        if (GameObject.Find("Persistente") == null) Make("Persistente").AddComponent<Persiste>();
        // The server field is set here, as the inspector would set it.
        Make("Login").AddComponent<Login>().server = server;
        Make("gamertag").AddComponent<TMP_InputField>();
        Make("password").AddComponent<TMP_InputField>();
    }

    static void Listen(int level)
    {
        Add("SoundsL" + level, "LoadMatch", "GoMenu");
        foreach (string instrument in instruments[level - 1])
        {
            string[] nameAndTag = instrument.Split(' ');
            GameObject played = Make(nameAndTag[0]);
            played.tag = nameAndTag[1];
            played.AddComponent<AudioSource>();
            // Listen instruments carry a collider, so tapping one of them hits it directly.
            played.AddComponent<Collider2D>();
        }
    }

    static void Match(int level)
    {
        Add("SoundsM" + level, "Score" + level, "Timer");
        // Match instruments only sound; clicks land on the "sound i" colliders, and "drop i" holds
        // that slot's dropdown.
        foreach (string instrument in instruments[level - 1]) Make(instrument.Split(' ')[0]).AddComponent<AudioSource>();
        for (int i = 1; i <= dropdowns[level - 1]; i++)
        {
            Make("drop" + i).AddComponent<Dropdown>();
            Make("sound " + i).AddComponent<Collider2D>();
        }
    }

    static void Samples()
    {
        Add("DropdownSample");
        Texts("text");
        Make("dropdownWithoutPlaceholder").AddComponent<TMP_Dropdown>();
        Make("dropdownWithPlaceholder").AddComponent<TMP_Dropdown>().value = -1;
        Make("digits").AddComponent<TMP_InputField>().inputValidator = new TMP_DigitValidator();
        Make("phone").AddComponent<TMP_InputField>().inputValidator = new TMP_PhoneNumberValidator();
    }

    // Each script on an object of its own name.
    static void Add(params string[] scripts)
    {
        // The type is looked up by name in the game's script assembly, which is the one holding
        // Persiste. "Score1", for example, makes an object named Score1 carrying a Score1 script.
        foreach (string script in scripts) Make(script).AddComponent(typeof(Persiste).Assembly.GetType(script));
    }

    static void Texts(params string[] names)
    {
        foreach (string name in names) Make(name).AddComponent<TextMeshProUGUI>();
    }

    // Objects stand two units apart, so a click on one hits its collider alone.
    static GameObject Make(string name)
    {
        // The fourth object made sits at x = 6. Collider squares reach 0.5 on each side, so
        // neighbouring squares never meet.
        GameObject created = new GameObject(name) { position = new Vector3(2 * made.Count, 0, 0) };
        made.Add(created);
        return created;
    }

    // A script's field of a component type gets the component of the scene object of its name.
    static void Wire()
    {
        // Only the first MonoBehaviour on each object is wired. Text and input components are not
        // MonoBehaviours, so they only receive values and are never wired themselves.
        foreach (MonoBehaviour script in made.Select(o => o.GetComponent<MonoBehaviour>()).Where(s => s != null))
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // A field is matched by its name to an object and by its type to a component:
                // Login.gamertag gets the TMP_InputField on the object "gamertag". A field with no
                // matching object or component keeps its value.
                Component wired = made.FirstOrDefault(o => o.name == field.Name)?.GetComponent(field.FieldType);
                if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && wired != null) field.SetValue(script, wired);
            }
    }
}
