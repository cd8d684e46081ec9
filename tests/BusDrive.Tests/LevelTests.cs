/*
 * Tests for the in-game scripts, driven by saved PlayerPrefs and the host clock. Game saves the
 * bus and level before BuildGame, and each test then runs Host.Run so start-up code reads those
 * values. The tests check which objects are active, the time scale, audio pause and the loaded
 * scene after pause, restart, countdown and final-stop events. SceneTest resets shared static
 * state before each test.
 */
using UnityEngine;
using static Program;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    /// <summary>
    /// Saved values are 1-based. Car 2 and level 2 select element 1 of Cars and Levels, as the
    /// first test asserts.
    /// </summary>
    GamePlay Game(int car, int level)
    {
        PlayerPrefs.SetInt("Car", car);
        PlayerPrefs.SetInt("levelnumber", level);
        return BuildGame();
    }

    [Fact]
    public void StartActivatesTheSavedBusAndLevelAndSpawnsTheBus()
    {
        GamePlay game = Game(2, 2);
        // The 0.1 s run lets start-up code switch on only the saved bus and level.
        Host.Run(0.1f);
        Assert.False(game.Cars[0].activeSelf);
        Assert.True(game.Cars[1].activeSelf);
        Assert.False(game.Levels[0].activeSelf);
        Assert.True(game.Levels[1].activeSelf);
        Assert.Same(game.Cars[1], game.Selectedcar);
        // The chosen bus is moved onto the level's PlayerPos child.
        Near(game.Levels[1].transform.FindChild("PlayerPos").position, game.Cars[1].transform.position);
    }

    [Fact]
    public void InGameButtons()
    {
        GamePlay game = Game(1, 1);
        Host.Run(0.1f);
        game.Pause();
        Assert.True(Time.timeScale < 0.001f);
        Assert.True(AudioListener.pause);
        Assert.True(game.PausePanel.activeSelf);
        game.Resume();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.False(game.PausePanel.activeSelf);
        // HostOutput captures what the host writes to the console, and Trim drops its line ending.
        Assert.Equal("host opens https://play.google.com/store/apps/details?id=com.example.busdrive", HostOutput(game.RateUs).Trim());

        // Re and Home each start with the final-stop flag set and time almost stopped. The asserts
        // show that both reload a scene, clear the flag and set time back to 1.
        foreach ((System.Action press, string scene) in new (System.Action, string)[] { (game.Re, "Game"), (game.Home, "mainmenu") })
        {
            FinalStop.FinalBusStop = true;
            Time.timeScale = 0.0001f;
            press();
            Assert.Equal(scene, Scene);
            Assert.False(FinalStop.FinalBusStop);
            Assert.Equal(1f, Time.timeScale);
        }
        Assert.False(GamePlay.next);

        // After Next, a freshly built menu opens on level selection instead of bus selection.
        game.Next();
        Assert.Equal("mainmenu", Scene);
        PlayScreen menu = BuildMenu();
        Host.Run(0.1f);
        Assert.True(menu.LevelSelection.activeSelf);
        Assert.False(menu.BusSelection.activeSelf);
    }

    [Fact]
    public void CountdownStopsAtZeroAndShowsTheFailDialogOnce()
    {
        GamePlay game = Game(1, 1);
        Transform level = game.Levels[0].transform;
        // The timer length is set before the first run so start-up reads it. After the 0.1 s run,
        // about 1 − 0.1 = 0.9 remains.
        level.FindChild("Timer").GetComponent<TimeSet>().TimeToSet = 1;
        Host.Run(0.1f);
        Assert.Equal(1, TimeSet.Time);
        Assert.InRange(AllowedTime.time, 0.85f, 0.99f);
        AllowedTime.time = 12.6f;
        // A zero-length frame refreshes the label. 12.6 shows as the whole number "13".
        Host.Frame(0f);
        Text shown = level.FindChild("Countdown").GetComponent<Text>();
        Assert.Equal("13", shown.text);

        AllowedTime.time = 0.1f;
        // With 0.1 left, a 0.5 s run clamps the time at 0 rather than going negative.
        Host.Run(0.5f);
        Assert.Equal(0f, AllowedTime.time);
        Assert.Equal("0", shown.text);
        Assert.False(level.FindChild("FailDialouge").gameObject.activeSelf);
        // The fail dialog appears only some time after reaching zero, between 0.5 s and 0.7 s into
        // the runs.
        Host.Run(0.2f);
        Assert.True(level.FindChild("FailDialouge").gameObject.activeSelf);
        Assert.True(Time.timeScale < 0.001f);
        Time.timeScale = 1f;
        // After time is restored, a further second neither stops time again nor moves the count
        // off zero.
        Host.Run(1f);
        Assert.Equal(0f, AllowedTime.time);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void FinalStopLeadsToSuccessAndTheNextLevel()
    {
        PlayerPrefs.SetInt("levelnumber", 3);
        Success success = Make("Success").AddComponent<Success>();
        success.SuccessPanel = Make("SuccessPanel", null, false);
        GameObject finalStop = Make("FinalStop");
        finalStop.AddComponent<FinalStop>();
        GameObject bus = Make("Bus");
        // A collider without the "Collider" tag does not count as reaching the stop.
        finalStop.SendMessage("OnTriggerEnter", bus.AddComponent<Collider>());
        Assert.False(FinalStop.FinalBusStop);
        bus.tag = "Collider";
        finalStop.SendMessage("OnTriggerEnter", bus.GetComponent<Collider>());
        Assert.True(FinalStop.FinalBusStop);
        // The panel appears between 5.9 s and 6.1 s after the stop, and the saved level goes from
        // 3 to 4.
        Host.Run(5.9f);
        Assert.False(success.SuccessPanel.activeSelf);
        Host.Run(0.2f);
        Assert.True(success.SuccessPanel.activeSelf);
        Assert.Equal(4, PlayerPrefs.GetInt("levelnumber"));
        Assert.True(Time.timeScale < 0.001f);

        Time.timeScale = 1f;
        PlayerPrefs.SetInt("levelnumber", 8);
        // A Success at saved level 8 leaves the level at 8. The final-stop flag is still set from
        // above.
        Make("LastSuccess").AddComponent<Success>().SuccessPanel = Make("LastPanel", null, false);
        Host.Run(6.1f);
        Assert.Equal(8, PlayerPrefs.GetInt("levelnumber"));

        Time.timeScale = 1f;
        Make("NextLevel").AddComponent<NextLevel>();
        // NextLevel loads the main menu between 9.9 s and 10.1 s.
        Host.Run(9.9f);
        Assert.Equal("test", Scene);
        Host.Run(0.2f);
        Assert.Equal("mainmenu", Scene);
    }
}
