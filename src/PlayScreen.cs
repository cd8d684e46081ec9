/*
 * Drives the main menu: the main, bus-selection, level-selection, loading and exit panels, the car
 * carousel, the sound toggles and level unlocks. Choices go to PlayerPrefs. "Car" and
 * "levelnumber" are stored 1-based for GamePlay, and "locknumber" decides how many level buttons
 * are unlocked. Play leads to bus selection and CarSelected to level selection. Mission stores the
 * level and loads the Game scene after a 12 second loading panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class PlayScreen : MonoBehaviour
{
    [Header("Panels")]
    public GameObject MainMenu, BusSelection, LevelSelection, Loading, Exit;
    [Header("Cars")]
    public GameObject[] Cars;
    public GameObject[] NextBack;
    [Header("Levels")]
    public GameObject[] Locked;
    public Button[] ButnInt;
    public int CarsIndex;
    const string LevelNo = "level";
    public GameObject[] Sounds;

    void Start()
    {
        AdsManager.Instance.ShowSmartBannerAtTop();
        AdsManager.Instance.HideBanner();
        CarsIndex = 0;
        Time.timeScale = 1f;
        if (PlayerPrefs.GetString("Volume") == "On")
        {
            AudioListener.pause = false;
            Sounds[1].SetActive(false);
            Sounds[0].SetActive(true);
        }
        if (PlayerPrefs.GetString("Volume") == "Off")
        {
            AudioListener.pause = true;
            Sounds[0].SetActive(false);
            Sounds[1].SetActive(true);
        }
        // Keeps locknumber at least as high as levelnumber, so a level reached in play stays
        // unlocked: returning with levelnumber 3 and locknumber 2 raises locknumber to 3.
        if (PlayerPrefs.GetInt("locknumber") < PlayerPrefs.GetInt("levelnumber"))
        {
            PlayerPrefs.SetInt("locknumber", PlayerPrefs.GetInt("levelnumber"));
        }
        // GamePlay.Next sets this flag, and the menu then skips to level selection. SelectedCar
        // runs after CarsIndex was reset to 0 above, so it saves "Car" as 1.
        if (GamePlay.next)
        {
            SelectedCar();
            CarSelected();
        }
        // Unlocks locknumber - 1 buttons: locknumber 3 unlocks indices 0 and 1. Locked and ButnInt
        // need at least that many entries.
        for (int i = 0; i < PlayerPrefs.GetInt("locknumber") - 1; i++)
        {
            Locked[i].SetActive(false);
            ButnInt[i].interactable = true;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Play()
    {
        MainMenu.SetActive(false);
        BusSelection.SetActive(true);
        NextBack[0].SetActive(false);
        NextBack[1].SetActive(true);
        Cars[0].SetActive(true);
        CarsIndex = 0;
        AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();
    }
    public void ExitPanel()
    {
        MainMenu.SetActive(false);
        Exit.SetActive(true);
    }
    public void Mainback()
    {
        Exit.SetActive(false);
        BusSelection.SetActive(false);
        foreach (GameObject t in Cars)
        {
            t.SetActive(false);
        }
        MainMenu.SetActive(true);
        AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();

    }
    public void Levelback()
    {
        BusSelection.SetActive(true);
        LevelSelection.SetActive(false);
        Cars[0].SetActive(true);
        CarsIndex = 0;
        NextBack[0].SetActive(false);
        NextBack[1].SetActive(true);
        AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();

    }
    public void Quit()
    {
        Application.Quit();
    }
    public void CarSelected()
    {
        BusSelection.SetActive(false);
        foreach (GameObject t in Cars)
        {
            t.SetActive(false);
        }
        LevelSelection.SetActive(true);
    }
    public void SelectedCar()
    {
        // Stored 1-based because GamePlay activates Cars[value - 1].
        PlayerPrefs.SetInt("Car", CarsIndex + 1);
        CarsIndex = 0;
    }
    public void CarsNext()
    {
        // The current car is hidden before the index moves. Reaching index 1 hides NextBack[1],
        // and any index of 1 or more shows NextBack[0]. Nothing here checks the array length, so
        // the buttons on screen alone keep CarsIndex within Cars.
        Cars[CarsIndex].SetActive(false);
        CarsIndex++;
        if (CarsIndex == 1)
        {
            NextBack[1].SetActive(false);
        }
        if (CarsIndex >= 1)
        {
            NextBack[0].SetActive(true);
        }
        Cars[CarsIndex].SetActive(true);
    }
    public void CarsReverse()
    {
        // Reaching index 0 hides NextBack[0], and any index up to 8 shows NextBack[1] again.
        Cars[CarsIndex].SetActive(false);
        CarsIndex--;
        if (CarsIndex == 0)
        {
            NextBack[0].SetActive(false);
        }
        if (CarsIndex <= 8)
        {
            NextBack[1].SetActive(true);
        }
        Cars[CarsIndex].SetActive(true);
    }
    public void SoundOff()
    {
        PlayerPrefs.SetString("Volume", "Off");
        AudioListener.pause = true;
        Sounds[0].SetActive(false);
        Sounds[1].SetActive(true);
    }
    public void SoundOn()
    {
        PlayerPrefs.SetString("Volume", "On");
        AudioListener.pause = false;
        Sounds[1].SetActive(false);
        Sounds[0].SetActive(true);
    }
    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.busdriver");
    }
    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void Ads()
    {
        AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();

        Loading.SetActive(true);
        // Invoke uses scaled time, so the 12 s wait depends on timeScale, which Start sets to 1.
        Invoke("Game2", 12f);
    }
    void Game2()
    {
        Application.LoadLevel("Game");
    }
    public void Mission(int level)
    {
        PlayerPrefs.SetInt("levelnumber", level);

        Ads();
    }


    public void CheatCode()
    {
        // Reloading the menu then runs Start. locknumber 19 is below levelnumber 20, so it becomes
        // 20, and the loop unlocks 19 buttons, indices 0 to 18.
        PlayerPrefs.SetInt("locknumber", 19);
        PlayerPrefs.SetInt("levelnumber", 20);
        SceneManager.LoadScene("mainmenu");
    }
    IEnumerator NotEnoughCash()
    {
        yield return new WaitForSeconds(2f);
    }
    public void rewhandl()
    {
        Time.timeScale = 1f;
        // Each rewhand method restores timeScale and stores a value under its own UnlockCar key.
        PlayerPrefs.SetInt("UnlockCar1", 1);
    }
    public void rewhand2()
    {
        Time.timeScale = 1f;
        PlayerPrefs.SetInt("UnlockCar2", 2);
    }
    public void rewhand3()
    {
        Time.timeScale = 1f;
        PlayerPrefs.SetInt("UnlockCar3", 3);
    }
    public void rewhand4()
    {
        Time.timeScale = 1f;
        PlayerPrefs.SetInt("UnlockCar4", 4);
    }
}
