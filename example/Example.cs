using System;
using System.Collections;
using System.Globalization;
using MenuStates;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: builds the game's scene as its scene file would hold it, then takes
/// typed commands (click NAME, key KEYCODE, wait SECONDS) and prints the screen after each.
/// </summary>
public static class Example {

    static readonly Color White = new Color(1, 1, 1), Selected = new Color(1, 0.8f, 0);

    public static void Main() {
        Build();
        // One frame runs before the first print, so the first screen already shows the scene after
        // its first update.
        Host.Run(1);
        Print();
        string line;
        while((line = Console.ReadLine()) != null) {
            // Splitting into at most two parts keeps the rest of the line as one argument, so a
            // name with a space, like "Main Camera", stays whole.
            string[] words = line.Trim().Split(' ', 2);
            string arg = words.Length > 1 ? words[1].Trim() : "";
            if(words[0] == "click") {
                // A name that matches nothing and an object with no Button both end in the message
                // below.
                Button button = Find(arg)?.GetComponent<Button>();
                if(button == null) {
                    Console.WriteLine($"no button named {arg}");
                    continue;
                }
                // Find also reaches inactive objects, so a button on a hidden screen is invoked as
                // well.
                button.onClick.Invoke();
            } else if(words[0] == "key" && Enum.TryParse(arg, out KeyCode key)) {
                Host.Press(key);
            } else if(words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
                // Each frame is 0.02 s, so "wait 0.5" runs 25 frames. Rounding keeps a quotient
                // like 4.9999 from losing a frame.
                Host.Run((int)Math.Round(seconds / Time.deltaTime));
            } else {
                Console.WriteLine($"cannot read: {line}");
                // An unreadable line prints no screen.
                continue;
            }
            Print();
        }
    }

    /// <summary>
    /// Builds the scene under an inactive root, so every script gets its fields before Awake,
    /// then activates it.
    /// </summary>
    public static GameObject Build() {
        Host.Reset();
        GameObject scene = Make("Scene", null);
        scene.SetActive(false);

        Camera camera = Make("Main Camera", scene).AddComponent<Camera>();
        camera.gameObject.tag = "MainCamera";
        // The satellites turn at the view's half width: a half height of 5 times 16 / 9 gives
        // about 8.89, as the play tests expect.
        camera.aspect = 16f / 9;
        camera.pixelHeight = 1080;

        GameObject menu = Make("Menu", scene);
        menu.AddComponent<ControlsManager>();
        MenuSM sm = menu.AddComponent<MenuSM>();
        GameObject main = sm.mainMenuScreen = Make("MainMenu", menu);
        GameObject play = sm.playScreen = Make("Play", menu);
        GameObject credits = sm.creditsScreen = Make("Credits", menu);

        StateButton("PlayButton", main, EState.MainMenu, EState.Play);
        StateButton("CreditsButton", main, EState.MainMenu, EState.Credits);
        // Each mode gets a button named after its value, such as "VersusButton", which the tests
        // click by name.
        foreach(Game.EGameMode mode in Enum.GetValues(typeof(Game.EGameMode))) {
            GameModeOptionButton option = MakeButton(mode + "Button", main).gameObject.AddComponent<GameModeOptionButton>();
            option.button = option.GetComponent<Button>();
            option.selectedColor = Selected;
            option.option = mode;
        }
        for(int i = 1; i <= 4; i++) {
            PlayerCountOptionButton option = MakeButton($"Players{i}Button", main).gameObject.AddComponent<PlayerCountOptionButton>();
            option.button = option.GetComponent<Button>();
            option.selectedColor = Selected;
            option.option = i;
            PlayerKeyButton key = MakeButton($"Player{i}KeyButton", main).gameObject.AddComponent<PlayerKeyButton>();
            key.button = key.GetComponent<Button>();
            key.keyText = Make($"Player{i}KeyText", key.gameObject).AddComponent<Text>();
            key.selectedColor = Selected;
            key.player = i;
        }
        GameObject cloud = Make("Cloud", main);
        // CloudController moves this RectTransform's pivot.
        cloud.AddComponent<RectTransform>();
        CloudController clouds = cloud.AddComponent<CloudController>();
        clouds.minSpeed = 0.05f;
        clouds.maxSpeed = 0.1f;
        // Transition is made last so it starts as MainMenu's last child.
        GameObject transition = Make("Transition", main);
        transition.AddComponent<Animator>();
        transition.AddComponent<TransitionController>();

        StateButton("CreditsBackButton", credits, EState.Credits, EState.MainMenu);
        StateButton("PlayBackButton", play, EState.Play, EState.MainMenu);

        // Templates sit under an inactive root, so they never update themselves. Their clones land
        // at the root, active.
        GameObject prefabs = Make("Prefabs", null);
        prefabs.SetActive(false);
        GameObject satellite = Make("Satellite", prefabs);
        satellite.tag = "Satellite";
        satellite.AddComponent<SatelliteScript>();
        satellite.AddComponent<BoxCollider2D>();
        // Fired waves start at this muzzle, 0.6 along the satellite's own x.
        Make("Muzzle", satellite).transform.localPosition = new Vector3(0.6f, 0, 0);
        GameObject wave = Make("Wave", prefabs);
        // The speed is per frame. From -4.5, the first wave reaches -1.9 after 26 frames.
        wave.AddComponent<WaveScript>().speed = 0.1f;
        wave.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);

        SatelliteSpawnScript spawner = Make("SatelliteSpawner", play).AddComponent<SatelliteSpawnScript>();
        // Three satellites 2 apart sit at y 0, 2 and 4.
        spawner.numSatellite = 3;
        spawner.satelliteObj = satellite;
        spawner.heightOffset = 2;
        PlayerController player = Make("Player", play).AddComponent<PlayerController>();
        player.wavePrefab = wave;
        // The first wave rises from below, wide enough to meet the lowest satellite wherever it is.
        player.waveInPlay = Make("FirstWave", play);
        player.waveInPlay.transform.localPosition = new Vector3(0, -4.5f, 0);
        player.waveInPlay.transform.localEulerAngles = new Vector3(0, 0, 90);
        player.waveInPlay.AddComponent<WaveScript>().speed = 0.1f;
        // A width of 18 is more than the view's width of 2 × 8.89 ≈ 17.8.
        player.waveInPlay.AddComponent<BoxCollider2D>().size = new Vector2(18, 0.3f);

        GameObject powerup = Make("Powerup", play);
        powerup.transform.localPosition = new Vector3(-8, -4, 0);
        powerup.AddComponent<Powerup>().powerType = Powerup.Powered.LaserSight;
        GameObject laser = Make("LineRenderer", powerup);
        laser.AddComponent<LineRenderer>();
        LineRendererScript line = laser.AddComponent<LineRendererScript>();
        line.length = 5;
        line.color = new Color(1, 0, 0);
        line.width = 0.05f;

        MoverSimple mover = Make("Mover", play).AddComponent<MoverSimple>();
        mover.transform.localPosition = new Vector3(-8, 4, 0);
        // The speed is per second, so 50 frames move it 1 unit.
        mover.speed = 1;

        scene.SetActive(true);
        return scene;
    }

    static GameObject Make(string _name, GameObject _parent) {
        GameObject made = new GameObject(_name);
        // A null parent puts the object at the root.
        made.transform.parent = _parent?.transform;
        return made;
    }

    static Button MakeButton(string _name, GameObject _parent) {
        Button button = Make(_name, _parent).AddComponent<Button>();
        // Both colors start white, so a selected color stands out against them.
        button.colors = new ColorBlock { normalColor = White, highlightedColor = White };
        return button;
    }

    static void StateButton(string _name, GameObject _parent, EState _enabledOn, EState _go) {
        MenuStateButton button = MakeButton(_name, _parent).gameObject.AddComponent<MenuStateButton>();
        button.enabledOnState = _enabledOn;
        button.goState = _go;
    }

    /// <summary>
    /// Finds an object by name, active or not.
    /// </summary>
    public static GameObject Find(string _name) { return Find(Host.Roots, _name); }

    /// <summary>
    /// The search is depth first in hierarchy order. With duplicate names, the first one met wins.
    /// </summary>
    static GameObject Find(IEnumerable _transforms, string _name) {
        foreach(Transform t in _transforms) {
            GameObject found = t.gameObject.name == _name ? t.gameObject : Find(t, _name);
            if(found != null) {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Prints a line for each active object in hierarchy order: name, position, z angle and its
    /// components.
    /// </summary>
    static void Print() {
        Console.WriteLine($"-- {Time.time:0.00} s");
        foreach(Transform root in Host.Roots) {
            Print(root, "");
        }
    }

    static void Print(Transform _t, string _indent) {
        // An inactive object hides its whole subtree, even children that are active.
        if(!_t.gameObject.activeSelf) {
            return;
        }
        // The cast picks the object-array overload, so each component prints through its own
        // ToString.
        Console.WriteLine($"{_indent}{_t.gameObject.name} {_t.position} {_t.eulerAngles.z:0}° {string.Join(", ", (object[])_t.gameObject.GetComponents<Component>())}");
        foreach(Transform child in _t) {
            Print(child, _indent + "  ");
        }
    }
}
