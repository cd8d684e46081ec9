/*
 * Sets up a play scene from saved choices and handles its pause, restart, home, rate, more and
 * next buttons. Start turns on one car and one level using the 1-based "Car" and "levelnumber"
 * prefs written by the menu. Before changing scene, Re, Home and Next reset the static FinalStop
 * flag, which outlives scene loads, and set timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePlay : MonoBehaviour
{
    public GameObject[] Levels;
    public GameObject[] Cars;
    int t;
    bool adsProb;
    public static bool next;
    public static bool notRespawned;
    public GameObject PausePanel, FailDialouge, Selectedcar;

    void Start()
    {
        AdsManager.Instance.HideBanner();
        notRespawned = true;
        next = false;
        adsProb = true;
        // If the pref holds neither value, both checks fail and the listener keeps its current
        // pause state.
        if (PlayerPrefs.GetString("Volume") == "On")
        {
            AudioListener.pause = false;
        }
        if (PlayerPrefs.GetString("Volume") == "Off")
        {
            AudioListener.pause = true;
        }
        // Prefs are 1-based, so "Car" 1 activates Cars[0]. These run before the lookup below
        // because FindWithTag finds only active objects.
        Cars[PlayerPrefs.GetInt("Car")-1].SetActive(true);
        Levels[PlayerPrefs.GetInt("levelnumber")-1].SetActive(true);
        Selectedcar = GameObject.FindWithTag("Player");
        AudioListener.volume = 1f;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void More()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void Pause()
    {
        AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();
        AudioListener.pause = true;
        Time.timeScale = 0.000001f;
        PausePanel.SetActive(true);

    }
    public void Resume()
    {
        
        AudioListener.pause = false;
        PausePanel.SetActive(false);
        Time.timeScale = 1f;
    }
    public void Re()
    {
        FinalStop.FinalBusStop = false;
        Time.timeScale = 1f;
        SceneManager.LoadSceneAsync("Game");
    }
    public void Home()
    {
        FinalStop.FinalBusStop = false;
        AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();
        Time.timeScale = 1f;
        SceneManager.LoadScene("mainmenu");
    }
    public void RateUs()
    {
        Time.timeScale = 1f;
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.busdrive");
    }
    public void Next()
    {
        FinalStop.FinalBusStop = false;
        AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();
        Time.timeScale = 1f;
        // The menu's Start reads this flag and skips straight to level selection; GamePlay.Start
        // clears it when play begins again.
        next = true;
        SceneManager.LoadScene("mainmenu");
    }
}
