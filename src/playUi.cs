/*
 * In-game UI. On enable it activates the bus matching BikeSelection.BIKEIndex. It handles pause
 * and resume, restarting either level, and a timed loading screen back to the main menu, with keys
 * R, H, L and M bound to those actions. pause and resume toggle both audio and time scale
 * together, and every exit path sets Time.timeScale back to 1 before loading a scene.
 */
using ControlFreak2;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class playUi : MonoBehaviour
{
    public GameObject controllPanel;
    public GameObject pausePanel;
    public Text percentage;

    public Slider LadingBar;

    public GameObject loadingPanel;
    public GameObject[] bus;

    private void OnEnable()
    {
        // The index chosen in the bike selection screen picks which vehicle object is enabled
        // here.
        bus[BikeSelection.BIKEIndex].SetActive(true);
    }

    public void pause()
    {
        AudioListener.pause = true;
        // A near-zero time scale makes physics and animation appear frozen while the pause panel
        // is shown.
        Time.timeScale = 0.0001f;
        controllPanel.SetActive(false);
        pausePanel.SetActive(true);
    }

    public void resume()
    {
        AudioListener.pause = false;
        Time.timeScale = 1f;
        controllPanel.SetActive(true);
        pausePanel.SetActive(false);
    }

    public void home()
    {
        // WaitForSeconds runs on scaled time; at the pause scale of 0.0001, the first 0.5 s wait
        // would last about 5000 real seconds, so time is restored before the coroutine starts.
        Time.timeScale = 1f;
        StartCoroutine("loading");
    }

    public void restartcity()
    {
        Time.timeScale = 1f;
        SceneManager.LoadSceneAsync("City");
    }

    public void restartMountain()
    {
        Time.timeScale = 1f;
        SceneManager.LoadSceneAsync("game play");
    }

    private IEnumerator loading()
    {
        loadingPanel.SetActive(true);
        AudioListener.pause = true;
        // Time scale is reset again here, so the waits hold their real length whatever path starts
        // the coroutine.
        Time.timeScale = 1f;
        LadingBar.value = 5f;
        percentage.text = "loading 5%";
        yield return new WaitForSeconds(0.5f);
        LadingBar.value = 15f;
        percentage.text = "loading 15%";
        yield return new WaitForSeconds(0.5f);
        LadingBar.value = 35f;
        percentage.text = "loading 35%";
        yield return new WaitForSeconds(0.5f);
        LadingBar.value = 65f;
        percentage.text = "loading 65%";
        yield return new WaitForSeconds(0.5f);
        LadingBar.value = 85f;
        percentage.text = "loading 85%";
        yield return new WaitForSeconds(1f);
        LadingBar.value = 100f;
        percentage.text = "loading 100%";
        // Audio is still paused at this point; MainMenu.Start unpauses it after the menu scene
        // loads.
        SceneManager.LoadSceneAsync("main Menu");
    }

    public void rateUS()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.busdrive");
    }

    private void Update()
    {
        // Keyboard shortcuts read through CF2Input: R resumes, H goes home, L restarts the city
        // level and M pauses.
        if (CF2Input.GetKeyDown(KeyCode.R))
        {
            resume();
        }
        if (CF2Input.GetKeyDown(KeyCode.H))
        {
            home();
        }
        if (CF2Input.GetKeyDown(KeyCode.L))
        {
            restartcity();
        }
        if (CF2Input.GetKeyDown(KeyCode.M))
        {
            pause();
        }
    }
}
