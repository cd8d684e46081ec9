/*
 * Checks the garage, menu and in-level UI scripts one at a time. Each test builds a script's
 * objects with Program.Make, usually inactive so that fields are filled before SetActive(true)
 * sends Awake and OnEnable. It then drives the script through its button methods, Host frames and
 * pressed keys. Results are read from active flags, PlayerPrefs values, AudioListener and Time
 * settings, and the scene name. Static fields such as BikeSelection.BIKEIndex and
 * buyPopUP.BIKECost are set directly before the scripts read them. Scene, HostOutput and Near come
 * from SceneTest.
 */
using UnityEngine;
using static Program;
using UnityEngine.UI;
using Xunit;

public class GarageTests : SceneTest
{
    [Fact]
    public void MainMenuOpensAndLeavesTheGarage()
    {
        MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
        menu.GaragePanel = Make("Garage", null, false);
        // Five frames let Start run before Play is pressed.
        Host.Run(0.1f);
        menu.Play();
        Assert.False(menu.gameObject.activeSelf);
        Assert.True(menu.GaragePanel.activeSelf);
        menu.garageBackClick();
        Assert.True(menu.gameObject.activeSelf);
        Assert.False(menu.GaragePanel.activeSelf);
        // The host's Application.Quit only prints "host quits", so finding that text shows that
        // exitApplication asked to quit.
        Assert.Contains("host quits", HostOutput(menu.exitApplication));
    }

    [Fact]
    public void BikeSelectionWrapsAndLocksUnpaidBikes()
    {
        // The panel starts inactive, so bikeMeshObjs, unlockButton and NextPanel are set before
        // activation sends Awake and OnEnable.
        GameObject panel = Make("BikeSelection", null, false);
        BikeSelection selection = panel.AddComponent<BikeSelection>();
        selection.bikeMeshObjs = new[] { Make("Bike0"), Make("Bike1"), Make("Bike2") };
        selection.unlockButton = Make("Unlock");
        selection.NextPanel = Make("Next", null, false);
        panel.SetActive(true);
        // With three bikes, index 3 wraps to 0, and for bike 0 the unlock button is hidden.
        selection.showBike(3);
        Assert.Equal(0, BikeSelection.BIKEIndex);
        Assert.False(selection.unlockButton.activeSelf);
        // Previous from 0 wraps to 2, the last bike, and its unlock button shows.
        selection.showPreviousBIKE();
        Assert.Equal(2, BikeSelection.BIKEIndex);
        Assert.True(selection.unlockButton.activeSelf);
        // Two steps forward go from 2 to 0 to 1, and only the current bike's mesh stays active.
        selection.showNextBIKE();
        selection.showNextBIKE();
        Assert.Equal(1, BikeSelection.BIKEIndex);
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(i == 1, selection.bikeMeshObjs[i].activeSelf);
        }
        Assert.True(selection.unlockButton.activeSelf);

        // unlock opens a link through the host, which prints "host opens", and saves bike 1 as
        // bought.
        Assert.Contains("host opens", HostOutput(selection.unlock));
        Assert.Equal(1, PlayerPrefs.GetInt("isBIKE1Purchased"));
        Assert.False(selection.unlockButton.activeSelf);
        // With the purchase cleared, deactivating and reactivating the panel alone brings the
        // unlock button back, so the lock is checked again on activation.
        PlayerPrefs.SetInt("isBIKE1Purchased", 0);
        panel.SetActive(false);
        panel.SetActive(true);
        Assert.True(selection.unlockButton.activeSelf);

        selection.selectCar();
        Assert.True(selection.NextPanel.activeSelf);
        Assert.False(panel.activeSelf);
        selection.backClick();
        Assert.False(selection.NextPanel.activeSelf);
        Assert.True(panel.activeSelf);
    }

    [Fact]
    public void BuyPopUpPaysWithCoins()
    {
        // TotalCoins is made active, so its Awake sets staticInstance at once. The pop-up is built
        // inactive so that its cost text is written on activation.
        Make("Coins").AddComponent<TotalCoins>();
        PlayerPrefs.SetInt("TotalCoins", 1000);
        BikeSelection.BIKEIndex = 2;
        buyPopUP.BIKECost = 300;
        GameObject popUp = Make("BuyPopUp", null, false);
        buyPopUP buy = popUp.AddComponent<buyPopUP>();
        buy.costText = Make("Cost").AddComponent<Text>();
        buy.lockImage = Make("Lock");
        buy.BuyButton = Make("Buy");
        buy.PriceText = Make("Price");
        popUp.SetActive(true);
        Assert.Equal("300 Coins ?", buy.costText.text);
        buy.onNoClick();
        Assert.False(popUp.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("isBIKE2Purchased"));
        popUp.SetActive(true);
        buy.onYesClick();
        Assert.Equal(1, PlayerPrefs.GetInt("isBIKE2Purchased"));
        // The payment takes the cost from the saved total: 1000 − 300 = 700.
        Assert.Equal(700, PlayerPrefs.GetInt("TotalCoins"));
        Assert.False(buy.lockImage.activeSelf);
        Assert.False(buy.BuyButton.activeSelf);
        Assert.False(buy.PriceText.activeSelf);
        Assert.False(popUp.activeSelf);
    }

    /// <summary>
    /// Builds a level selection showing City mode with its loading panel hidden, then runs five
    /// frames so Start has run.
    /// </summary>
    levelSelection Modes()
    {
        levelSelection selection = Make("LevelSelection").AddComponent<levelSelection>();
        selection.CityMode = Make("City");
        selection.offroadMode = Make("OffRoad", null, false);
        selection.loadingPanel = Make("Loading", null, false);
        selection.LadingBar = Make("Bar").AddComponent<Slider>();
        selection.percentage = Make("Percentage").AddComponent<Text>();
        Host.Run(0.1f);
        return selection;
    }

    [Fact]
    public void LevelSelectionSwitchesModeAndLoadsIt()
    {
        levelSelection selection = Modes();
        selection.nextMode();
        Assert.False(selection.CityMode.activeSelf);
        Assert.True(selection.offroadMode.activeSelf);
        // modeNo is 1 while off-road shows and 2 once City shows again.
        Assert.Equal(1, levelSelection.modeNo);
        selection.nextMode();
        Assert.True(selection.CityMode.activeSelf);
        Assert.False(selection.offroadMode.activeSelf);
        Assert.Equal(2, levelSelection.modeNo);
        selection.loadingGamePlay();
        Assert.True(selection.loadingPanel.activeSelf);
        Assert.Equal(5f, selection.LadingBar.value);
        Assert.Equal("loading 5%", selection.percentage.text);
        // The bar starts at 5 and reads 85% after 145 frames (2.9 s), with the scene unchanged. By
        // 3.1 s the bar is full and the City scene, the mode shown, is loaded.
        Host.Run(2.9f);
        Assert.Equal("loading 85%", selection.percentage.text);
        Assert.Equal("test", Scene);
        Host.Run(0.2f);
        Assert.Equal(100f, selection.LadingBar.value);
        Assert.Equal("City", Scene);

        // A fresh selection with no nextMode call of its own loads "game play" instead, within 3.1
        // s.
        Modes().loadingGamePlay();
        Host.Run(3.1f);
        Assert.Equal("game play", Scene);
    }

    [Fact]
    public void SoundButtonShowsAndTogglesTheSavedState()
    {
        // The saved 0 is applied on activation as volume 0 and the off sprite. Each press flips
        // the saved value, the volume and the sprite together.
        PlayerPrefs.SetInt("SoundOnOrOff", 0);
        GameObject button = Make("SoundButton", null, false);
        Sound sound = button.AddComponent<Sound>();
        sound.soundOn = new Sprite();
        sound.SoundOf = new Sprite();
        sound.soundButton = button.AddComponent<Button>();
        Image image = button.AddComponent<Image>();
        button.SetActive(true);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Same(sound.SoundOf, image.sprite);
        sound.SoundOnOffSprite();
        Assert.Equal(1f, AudioListener.volume);
        Assert.Same(sound.soundOn, image.sprite);
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOnOrOff"));
        sound.SoundOnOffSprite();
        Assert.Equal(0f, AudioListener.volume);
        Assert.Same(sound.SoundOf, image.sprite);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOnOrOff"));
    }

    playUi PlayUi()
    {
        // The root and both buses start inactive; activation shows the bus whose index matches
        // BikeSelection.BIKEIndex.
        GameObject root = Make("PlayUi", null, false);
        playUi ui = root.AddComponent<playUi>();
        ui.controllPanel = Make("Controls");
        ui.pausePanel = Make("Pause", null, false);
        ui.loadingPanel = Make("Loading", null, false);
        ui.LadingBar = Make("Bar").AddComponent<Slider>();
        ui.percentage = Make("Percentage").AddComponent<Text>();
        ui.bus = new[] { Make("Bus0", null, false), Make("Bus1", null, false) };
        root.SetActive(true);
        return ui;
    }

    [Fact]
    public void PlayUiShowsTheChosenBusAndPausesByButtonOrKey()
    {
        BikeSelection.BIKEIndex = 1;
        playUi ui = PlayUi();
        Assert.False(ui.bus[0].activeSelf);
        Assert.True(ui.bus[1].activeSelf);
        ui.pause();
        // Pausing sets timeScale near zero, so Host frames get almost no delta time. Update still
        // runs, though, and reads the R key pressed for the next frame.
        Assert.True(Time.timeScale < 0.001f);
        Assert.True(AudioListener.pause);
        Assert.False(ui.controllPanel.activeSelf);
        Assert.True(ui.pausePanel.activeSelf);
        Host.Press(KeyCode.R);
        Host.Frame(0.02f);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.True(ui.controllPanel.activeSelf);
        Assert.False(ui.pausePanel.activeSelf);
        Host.Press(KeyCode.M);
        Host.Frame(0.02f);
        // M shows the pause panel again.
        Assert.True(ui.pausePanel.activeSelf);
        ui.resume();
        Assert.False(ui.pausePanel.activeSelf);
    }

    [Fact]
    public void PlayUiLoadsItsScenesByButtonOrKey()
    {
        // Each scene load destroys the previous PlayUi, so a fresh one is built for every case.
        // restartMountain changes the scene with no frame run, and L does so within one frame.
        PlayUi().restartMountain();
        Assert.Equal("game play", Scene);
        PlayUi();
        Host.Press(KeyCode.L);
        Host.Frame(0.02f);
        Assert.Equal("City", Scene);
        playUi ui = PlayUi();
        Host.Press(KeyCode.H);
        Host.Frame(0.02f);
        // H only shows the loading panel and pauses audio at first; the scene becomes "main Menu"
        // within 3.1 s.
        Assert.True(ui.loadingPanel.activeSelf);
        Assert.True(AudioListener.pause);
        Host.Run(3.1f);
        Assert.Equal("main Menu", Scene);
    }

    [Fact]
    public void AnimatedTextTypesTheFirstStatementThenClears()
    {
        GameObject panel = Make("Mission", null, false);
        AnimatedText typing = panel.AddComponent<AnimatedText>();
        typing.TextArea = Make("Text").AddComponent<Text>();
        typing.MissionStateMent = new[] { "Park", "Drive" };
        panel.SetActive(true);
        // Typing runs on host time: after 0.4 s only "P" shows, and after 1.0 s the whole "Park".
        // The text then stays until some point between 5.6 s and 6.0 s, when the panel hides
        // itself before "Drive" appears.
        Host.Run(0.4f);
        Assert.Equal("P", typing.TextArea.text);
        Host.Run(0.6f);
        Assert.Equal("Park", typing.TextArea.text);
        Host.Run(4.6f);
        Assert.Equal("Park", typing.TextArea.text);
        Assert.True(panel.activeSelf);
        Host.Run(0.4f);
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void RotationsTurnAboutTheWorldAxes()
    {
        MiscRotation spinner = Make("Spinner").AddComponent<MiscRotation>();
        spinner.Speed = 90;
        spinner.transform.position = new Vector3(1f, 2f, 3f);
        rotate turner = Make("Turner").AddComponent<rotate>();
        // After one second at Speed 90, the spinner's up axis points along −X, a 90° turn about
        // world Z, while its position stays put. The turner, left at its defaults, has turned
        // forward 10° about Y towards −X (sin 10° ≈ 0.1736, cos 10° ≈ 0.9848).
        Host.Run(1f);
        Near(new Vector3(-1f, 0f, 0f), spinner.transform.rotation * Vector3.up);
        Near(new Vector3(1f, 2f, 3f), spinner.transform.position);
        Near(new Vector3(-0.1736f, 0f, 0.9848f), turner.transform.rotation * Vector3.forward);
    }
}
