// The start: the host's part that Unity plays for the game. Scenes are not written, so this builds
// the main-menu and "Game" scenes' objects as the scenes would hold them, presses their buttons and
// runs frames, printing what happens. The tests build their scenes with the same calls.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part in scene changes: after each SceneManager.LoadScene it calls a Build
/// method to make that scene's objects, because a load here only destroys the old ones.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Loading sets the active scene's name before the menu's objects exist; a later load also
        // destroys every root object.
        SceneManager.LoadScene("mainmenu");
        PlayScreen menu = BuildMenu();
        // 0.1 seconds is five frames of 0.02, enough for each script's Start to run before the
        // buttons are pressed.
        Host.Run(0.1f);
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", main menu shown: " + menu.MainMenu.activeSelf);
        menu.Play();
        Console.WriteLine("Play: bus selection shown: " + menu.BusSelection.activeSelf + ", bus 1 shown: " + menu.Cars[0].activeSelf);
        menu.CarsNext();
        Console.WriteLine("next bus: bus 2 shown: " + menu.Cars[1].activeSelf);
        menu.SelectedCar();
        menu.CarSelected();
        Console.WriteLine("select: Car " + PlayerPrefs.GetInt("Car") + ", level list shown: " + menu.LevelSelection.activeSelf);
        menu.Mission(1);
        Console.WriteLine("level 1: loading shown: " + menu.Loading.activeSelf);
        // Frames of 0.02 seconds run until the menu's scripts change the active scene name,
        // however many frames that takes.
        while (SceneManager.GetActiveScene().name == "mainmenu")
        {
            Host.Frame(0.02f);
        }
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);

        // The load destroyed every root object, the menu included, so the Game scene's objects are
        // built only now.
        GamePlay game = BuildGame();
        for (int second = 0; second < 3; second++)
        {
            // Each run is 50 frames. GameObject.Find returns the first active object named
            // Countdown, so this reads the timer of whichever level is active.
            Host.Run(1f);
            Console.WriteLine("countdown: " + GameObject.Find("Countdown").GetComponent<Text>().text);
        }
        Console.WriteLine("bus at " + game.Selectedcar.transform.position.x + " on the spawn point; it drives onto the final stop");
        // The host has no collision detection, so the trigger is raised by hand: FinalStop's
        // OnTriggerEnter gets the Collider on the bus's Body child.
        GameObject.Find("FinalStop").SendMessage("OnTriggerEnter", game.Selectedcar.transform.FindChild("Body").GetComponent<Collider>());
        // Find gives null while SuccessPanel is inactive, and the implicit bool conversion turns
        // null into false, so frames run until the panel shows.
        while (!GameObject.Find("SuccessPanel"))
        {
            Host.Frame(0.02f);
        }
        Console.WriteLine("success panel shown, levelnumber " + PlayerPrefs.GetInt("levelnumber"));
        game.Next();
        Console.WriteLine("Next: scene " + SceneManager.GetActiveScene().name);

        menu = BuildMenu();
        Host.Run(0.1f);
        // ButnInt[0] is the button named Level2.
        Console.WriteLine("level list shown: " + menu.LevelSelection.activeSelf + ", level 2 unlocked: " + menu.ButnInt[0].interactable);
    }

    /// <summary>The main-menu scene: level buttons 2 to 20 start locked, level 1 is always open.</summary>
    public static PlayScreen BuildMenu()
    {
        // The root stays inactive while its fields are filled, so SetActive(true) runs Awake and
        // OnEnable with every reference already set.
        GameObject root = Make("PlayScreen", null, false);
        PlayScreen menu = root.AddComponent<PlayScreen>();
        menu.MainMenu = Make("MainMenu", root.transform);
        menu.BusSelection = Make("BusSelection", root.transform, false);
        menu.LevelSelection = Make("LevelSelection", root.transform, false);
        menu.Loading = Make("Loading", root.transform, false);
        menu.Exit = Make("Exit", root.transform, false);
        menu.Cars = new[] { Make("Bus1", root.transform, false), Make("Bus2", root.transform, false) };
        menu.NextBack = new[] { Make("Back", root.transform), Make("Next", root.transform) };
        menu.Sounds = new[] { Make("SoundOnIcon", root.transform), Make("SoundOffIcon", root.transform, false) };
        menu.Locked = new GameObject[19];
        menu.ButnInt = new Button[19];
        // Index i holds level i + 2, so i = 0 is Level2 and i = 18 is Level20; each button gets a
        // Lock child.
        for (int i = 0; i < 19; i++)
        {
            menu.ButnInt[i] = Make("Level" + (i + 2), menu.LevelSelection.transform).AddComponent<Button>();
            menu.ButnInt[i].interactable = false;
            menu.Locked[i] = Make("Lock", menu.ButnInt[i].transform);
        }
        root.SetActive(true);
        return menu;
    }

    /// <summary>The "Game" scene: two buses tagged Player and two levels, all inactive until GamePlay starts.</summary>
    public static GamePlay BuildGame()
    {
        GameObject root = Make("GamePlay", null, false);
        GamePlay game = root.AddComponent<GamePlay>();
        game.PausePanel = Make("PausePanel", root.transform, false);
        game.Cars = new GameObject[2];
        game.Levels = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Buses and levels are made as root objects, not under GamePlay, so activating
            // GamePlay's root leaves them all inactive.
            game.Cars[i] = Make("Bus" + (i + 1), null, false);
            game.Cars[i].tag = "Player";
            GameObject body = Make("Body", game.Cars[i].transform);
            body.tag = "Collider";
            body.AddComponent<Collider>();
            game.Levels[i] = BuildLevel(i + 1);
        }
        root.SetActive(true);
        return game;
    }

    static GameObject BuildLevel(int number)
    {
        GameObject level = Make("Level" + number, null, false);
        GameObject timer = Make("Timer", level.transform);
        timer.AddComponent<TimeSet>().TimeToSet = 60;
        timer.AddComponent<AllowedTime>().FailDialouge = Make("FailDialouge", level.transform, false);
        timer.AddComponent<TimeShow>().time = Make("Countdown", level.transform).AddComponent<Text>();
        GameObject spawn = Make("PlayerPos", level.transform);
        // Spawn points sit at x = 100 times the level number: level 1's at 100 and level 2's at
        // 200. The printed bus position therefore shows which one was used.
        spawn.transform.position = new Vector3(100f * number, 0f, 0f);
        spawn.AddComponent<PlayerPos>();
        Make("Success", level.transform).AddComponent<Success>().SuccessPanel = Make("SuccessPanel", level.transform, false);
        Make("FinalStop", level.transform).AddComponent<FinalStop>();
        return level;
    }

    /// <summary>
    /// The parent is set before SetActive, so an object made active under an inactive parent gets
    /// no Awake until that parent is activated.
    /// </summary>
    public static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        gameObject.SetActive(active);
        return gameObject;
    }
}
