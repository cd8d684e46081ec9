/*
 * Tests for the PlayScreen menu. They cover panel switching, the bus carousel, level locks derived
 * from the saved level, the saved sound setting and the reward handlers. Menu builds the menu and
 * runs 0.1 s, so start-up has already applied the saved values before any button is pressed.
 */
using UnityEngine;
using static Program;
using Xunit;

public class MenuTests : SceneTest
{
    PlayScreen Menu()
    {
        PlayScreen menu = BuildMenu();
        Host.Run(0.1f);
        return menu;
    }

    [Fact]
    public void MissionLoadsTheGameWithTheSelectedBusAndLevel()
    {
        PlayScreen menu = Menu();
        // Play, SelectedCar on the first bus, then Mission(1) saves car 1 and level 1. The Game
        // scene loads between 11.9 s and 12.1 s.
        menu.Play();
        menu.SelectedCar();
        menu.Mission(1);
        Host.Run(11.9f);
        Assert.Equal("test", Scene);
        Host.Run(0.2f);
        Assert.Equal("Game", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("Car"));
        Assert.Equal(1, PlayerPrefs.GetInt("levelnumber"));
    }

    [Fact]
    public void MainMenuPanels()
    {
        PlayScreen menu = Menu();
        menu.Play();
        Assert.False(menu.MainMenu.activeSelf);
        Assert.True(menu.BusSelection.activeSelf);
        Assert.True(menu.Cars[0].activeSelf);
        Assert.False(menu.Cars[1].activeSelf);
        // On the first bus, NextBack[0] (back) is hidden and NextBack[1] (next) is shown.
        Assert.False(menu.NextBack[0].activeSelf);
        Assert.True(menu.NextBack[1].activeSelf);
        // Returning to the main menu also hides the bus that was on display.
        menu.Mainback();
        Assert.True(menu.MainMenu.activeSelf);
        Assert.False(menu.BusSelection.activeSelf);
        Assert.False(menu.Cars[0].activeSelf);
        menu.ExitPanel();
        Assert.False(menu.MainMenu.activeSelf);
        Assert.True(menu.Exit.activeSelf);
        // Quit reports "host quits" through the host's console output.
        Assert.Contains("host quits", HostOutput(menu.Quit));
    }

    [Fact]
    public void BusSelection()
    {
        PlayScreen menu = Menu();
        menu.Play();
        menu.CarsNext();
        Assert.False(menu.Cars[0].activeSelf);
        Assert.True(menu.Cars[1].activeSelf);
        Assert.True(menu.NextBack[0].activeSelf);
        Assert.False(menu.NextBack[1].activeSelf);
        menu.CarsReverse();
        Assert.True(menu.Cars[0].activeSelf);
        Assert.False(menu.Cars[1].activeSelf);
        Assert.False(menu.NextBack[0].activeSelf);
        Assert.True(menu.NextBack[1].activeSelf);
        menu.CarsNext();
        // SelectedCar saves the carousel index plus one, so index 1 stores 2.
        menu.SelectedCar();
        Assert.Equal(2, PlayerPrefs.GetInt("Car"));
        menu.CarSelected();
        Assert.True(menu.LevelSelection.activeSelf);
        Assert.False(menu.BusSelection.activeSelf);
        Assert.False(menu.Cars[1].activeSelf);
        // Levelback returns to bus selection and resets the carousel to the first bus, with index
        // 0.
        menu.Levelback();
        Assert.False(menu.LevelSelection.activeSelf);
        Assert.True(menu.BusSelection.activeSelf);
        Assert.True(menu.Cars[0].activeSelf);
        Assert.Equal(0, menu.CarsIndex);
    }

    [Fact]
    public void LevelLocksFollowTheSavedLevel()
    {
        // Saved level 3 gives lock number 3. Only the first two of the 19 checked buttons are
        // unlocked (i < 3 − 1), and the rest show their lock image.
        PlayerPrefs.SetInt("levelnumber", 3);
        PlayScreen menu = Menu();
        Assert.Equal(3, PlayerPrefs.GetInt("locknumber"));
        for (int i = 0; i < 19; i++)
        {
            Assert.Equal(i >= 2, menu.Locked[i].activeSelf);
            Assert.Equal(i < 2, menu.ButnInt[i].interactable);
        }
        // CheatCode saves level 20 and reloads the main menu. The next menu then unlocks every
        // button.
        menu.CheatCode();
        Assert.Equal("mainmenu", Scene);
        Assert.Equal(20, PlayerPrefs.GetInt("levelnumber"));
        menu = Menu();
        Assert.Equal(20, PlayerPrefs.GetInt("locknumber"));
        Assert.All(menu.ButnInt, button => Assert.True(button.interactable));
        Assert.All(menu.Locked, image => Assert.False(image.activeSelf));
    }

    [Fact]
    public void SoundIsSavedAndRestoredAtStart()
    {
        // With no saved Volume, start-up leaves an existing audio pause as it is and shows
        // Sounds[0].
        AudioListener.pause = true;
        PlayScreen menu = Menu();
        Assert.True(AudioListener.pause);
        Assert.True(menu.Sounds[0].activeSelf);
        // SoundOff saves "Off" and shows Sounds[1]. SoundOn saves "On", unpauses audio and shows
        // Sounds[0] again.
        menu.SoundOff();
        Assert.Equal("Off", PlayerPrefs.GetString("Volume"));
        Assert.True(AudioListener.pause);
        Assert.False(menu.Sounds[0].activeSelf);
        Assert.True(menu.Sounds[1].activeSelf);
        menu.SoundOn();
        Assert.Equal("On", PlayerPrefs.GetString("Volume"));
        Assert.False(AudioListener.pause);
        Assert.True(menu.Sounds[0].activeSelf);
        Assert.False(menu.Sounds[1].activeSelf);

        // A saved "Off" pauses audio when a new menu starts. The game scene also pauses audio at
        // start for that value.
        PlayerPrefs.SetString("Volume", "Off");
        menu = Menu();
        Assert.True(AudioListener.pause);
        Assert.False(menu.Sounds[0].activeSelf);
        Assert.True(menu.Sounds[1].activeSelf);
        PlayerPrefs.SetInt("Car", 1);
        PlayerPrefs.SetInt("levelnumber", 1);
        AudioListener.pause = false;
        BuildGame();
        Host.Run(0.1f);
        Assert.True(AudioListener.pause);
    }

    [Fact]
    public void RewardHandlersRestoreTimeAndUnlockTheirCar()
    {
        PlayScreen menu = Menu();
        System.Action[] handlers = { menu.rewhandl, menu.rewhand2, menu.rewhand3, menu.rewhand4 };
        // Handler n saves UnlockCar{n} as n and sets the time scale back to 1.
        for (int car = 1; car <= 4; car++)
        {
            Time.timeScale = 0.0001f;
            handlers[car - 1]();
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(car, PlayerPrefs.GetInt("UnlockCar" + car));
        }
    }
}
