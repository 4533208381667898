// The host's part that Unity plays: the scene table of the build settings, each scene made of the
// plainest objects that its scripts look up or need in their fields (no scene files, no art).
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public const int Menu = 0, Garage = 1, LevelSelect = 2, Game = 3, Splash = 4;

    static readonly Type[] levelScripts =
    {
        typeof(Level1), typeof(Level2), typeof(Level3), typeof(Level4), typeof(Level5),
        typeof(Level6), typeof(Level7), typeof(Level8), typeof(Level9), typeof(Level10),
    };
    static readonly int[] checkpointCounts = { 3, 4, 5, 6, 6, 6, 6, 6, 6, 7 };
    const float spacing = 20f, driveSpeed = 10f;

    public static void Register()
    {
        Engine.AddScene(Menu, "main menu", BuildMenu);
        Engine.AddScene(Garage, "tuk-tuk garage", BuildGarage);
        Engine.AddScene(LevelSelect, "level select", BuildLevelSelect);
        Engine.AddScene(Game, "new", BuildGame);
        Engine.AddScene(Splash, "splash", () => Make("Splash").AddComponent<splashimage>());
    }

    /// <summary>The player's part in the game: one frame of steering the vehicle toward the pointer's
    /// target; a kinematic body stays put, as physics would keep it.</summary>
    public static void Drive(float seconds)
    {
        var car = GameObject.FindGameObjectWithTag("Player");
        var target = GameObject.Find("Pointer").GetComponent<Tracking>().target;
        if (car && !car.GetComponent<Rigidbody>().isKinematic)
            car.transform.position = Vector3.MoveTowards(car.transform.position, target.position, driveSpeed * seconds * Time.timeScale);
        Engine.Frame(seconds);
    }

    static GameObject Make(string name, Transform parent = null, bool active = true, string tag = "Untagged")
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.SetParent(parent);
        gameObject.SetActive(active);
        return gameObject;
    }

    static GameObject MakeAt(string name, Transform parent, float x, float z, bool active = true, string tag = "Untagged")
    {
        var gameObject = Make(name, parent, active, tag);
        gameObject.transform.position = new Vector3(x, 0, z);
        return gameObject;
    }

    static void Music(string name) => Make(name).AddComponent<AudioSource>();

    static GameObject Loading(out Slider bar)
    {
        var loading = Make("Loading", null, false);
        bar = Make("Loading bar", loading.transform).AddComponent<Slider>();
        return loading;
    }

    static void BuildMenu()
    {
        Music("Main Menu");
        var menu = Make("Menu").AddComponent<MainMenu>();
        menu.loading = Loading(out menu.loadingbar);
        menu.settingPanel = Make("Setting panel", null, false);
        menu.volumeSlider = Make("Volume", menu.settingPanel.transform).AddComponent<Slider>();
        menu.exitPanel = Make("Exit panel", null, false);
    }

    static void BuildGarage()
    {
        Music("Main Menu");
        var garage = Make("Garage").AddComponent<Switch>();
        garage.game = Make("Game");
        var ui = garage.game.transform;
        garage.c = new[] { Make("Tuk-tuk 1", ui), Make("Tuk-tuk 2", ui, false), Make("Tuk-tuk 3", ui, false) };
        garage.price = Make("Price", ui, false);
        Make("Price text", garage.price.transform).AddComponent<Text>();
        garage.buybtn = Make("Buy", ui, false);
        garage.selectbtn = Make("Select", ui);
        garage.alert = Make("Alert", ui, false);
        garage.locks = new[] { Make("Lock 2", ui), Make("Lock 3", ui) };
        garage.money = Make("Money", ui).AddComponent<Text>();
        garage.loading = Loading(out garage.loadingbar);
    }

    static void BuildLevelSelect()
    {
        Music("Main Menu");
        var select = Make("Level select").AddComponent<LevelSelection>();
        select.levels = new Button[10];
        select.locks = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            select.levels[i] = Make("Level " + (i + 1)).AddComponent<Button>();
            select.levels[i].interactable = false;
            select.locks[i] = Make("Lock", select.levels[i].transform);
        }
        select.loading = Loading(out select.loadingbar);
    }

    static void BuildGame()
    {
        Music("Game Play");
        var maps = new[] { Make("Map 1"), Make("Map 2"), Make("Map 3") };
        var fellPanel = Make("Game over (fell)", null, false);
        var cars = new GameObject[3];
        var carCameras = new GameObject[3];
        string[] carNames = { "TUKTUK", "TUKTUK1", "TUKTUK2" };
        for (int i = 0; i < 3; i++)
        {
            cars[i] = Make(carNames[i], null, true, "Player");
            cars[i].AddComponent<Rigidbody>();
            cars[i].AddComponent<Collider>().radius = 1f;
            var fell = cars[i].AddComponent<tuktukfell>();
            fell.gameOver = fellPanel;
            fell.map = maps;
            var seat = Make("Seat", cars[i].transform);
            seat.transform.localPosition = new Vector3(0.25f, 0, -0.65f);
            seat.AddComponent<Collider>();
            seat.AddComponent<Sitting>().sit = Make("Seated passenger", null, false);
            carCameras[i] = Make("In-vehicle camera", cars[i].transform, false);
            carCameras[i].AddComponent<Camera>();
        }
        var chase = Make("Main Camera");
        chase.AddComponent<RCCCarCamera>();

        var checking = Make("Level checking").AddComponent<LevelChecking>();
        checking.r1 = cars[0];
        checking.r2 = cars[1];
        checking.r3 = cars[2];
        checking.cam = chase.AddComponent<Camera>();
        checking.map1 = maps[0];
        checking.map2 = maps[1];
        checking.map3 = maps[2];
        for (int k = 1; k <= 10; k++)
            Engine.SetField(checking, "level_" + k, BuildLevel(k, maps));

        var controls = Make("Controls").AddComponent<CameraSwitch>();
        controls.c1 = chase;
        controls.c2 = carCameras;
        controls.pausePanel = Make("Pause panel", null, false);
        controls.map = maps;

        var pointer = Make("Pointer");
        pointer.transform.position = new Vector3(0, 5, 0);
        pointer.AddComponent<Tracking>().target = MakeAt("First target", null, 0, spacing).transform;
        MakeAt("Fall zone", null, 0, -1000, true, "road").AddComponent<Collider>().radius = 5f;
    }

    /// <summary>A level along a straight road: the spawn point first, checkpoints every 20 units, the
    /// passengers beside the first checkpoint.</summary>
    static GameObject BuildLevel(int number, GameObject[] maps)
    {
        var level = Make("Level" + number, null, false);
        var script = level.AddComponent(levelScripts[number - 1]);
        MakeAt("Spawn", level.transform, 0, 0);
        var checkpoints = new GameObject[checkpointCounts[number - 1]];
        for (int i = 0; i < checkpoints.Length; i++)
        {
            checkpoints[i] = MakeAt("Checkpoint " + (i + 1), level.transform, 0, spacing * (i + 1), false);
            checkpoints[i].AddComponent<Collider>().radius = 2f;
            Engine.SetField(checkpoints[i].AddComponent<Trigger>(), "name", "Level" + number);
        }
        var walking = MakeAt("Walking passenger", level.transform, 4, spacing, false, "people");
        walking.AddComponent<Collider>();
        Engine.SetField(script, "checkpoints", checkpoints);
        Engine.SetField(script, "characters", new[] { MakeAt("Passenger", level.transform, 4, spacing), walking });
        Engine.SetField(script, "map", maps);
        Engine.SetField(script, "gameOverPanel", Make("Game over", level.transform, false));
        Engine.SetField(script, "levelComplete", Make("Level complete", level.transform, false));
        Engine.SetField(script, "timertext", Make("Timer", level.transform).AddComponent<Text>());
        return level;
    }
}
