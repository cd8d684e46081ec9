/*
 * Chooses between two game modes and runs a timed loading screen before loading the matching
 * scene. The static modeNo carries the choice from nextMode to the loading coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class levelSelection : MonoBehaviour
{
    public Text percentage;

    public Slider LadingBar;

    public GameObject loadingPanel;

    public GameObject CityMode;

    public GameObject offroadMode;

    public static int modeNo;

    private int temp;

    public levelSelection()
    {
    }

    private void Start()
    {
        // The mode resets to 1 each time this component starts.
        levelSelection.modeNo = 1;
    }

    public void nextMode()
    {
        // GameObject.Find only returns active objects, so the branch depends on which mode object
        // is currently shown. A "City" object gives modeNo 1, and otherwise an "OffRoad" object
        // gives modeNo 2.
        if (GameObject.Find("City"))
        {
            CityMode.SetActive(false);
            offroadMode.SetActive(true);
            levelSelection.modeNo = 1;
        }
        else if (GameObject.Find("OffRoad"))
        {
            CityMode.SetActive(true);
            offroadMode.SetActive(false);
            levelSelection.modeNo = 2;
        }
    }

    public void loadingGamePlay()
    {
        StartCoroutine("loading");
    }

    private IEnumerator loading()
    {
        loadingPanel.SetActive(true);
        // Audio stays paused into the next scene; MainMenu.Start sets it back to unpaused.
        AudioListener.pause = true;
        LadingBar.value = 5f;
        percentage.text = "loading 5%";
        // The bar advances in fixed steps over 0.5 × 4 + 1 = 3 seconds of scaled time before the
        // scene load starts.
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
        // modeNo 1 loads "game play" and modeNo 2 loads "City"; any other value loads nothing.
        if (levelSelection.modeNo == 1)
        {
            SceneManager.LoadSceneAsync("game play");
        }
        else if (levelSelection.modeNo == 2)
        {
            SceneManager.LoadSceneAsync("City");
        }
    }
}
