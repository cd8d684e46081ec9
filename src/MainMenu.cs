/*
 * Main menu panel. Start unpauses audio, which the loading routines pause. Play and
 * garageBackClick swap this panel with GaragePanel, and the other buttons quit or open a store
 * page.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public GameObject GaragePanel;

    private void Start()
    {
        AudioListener.pause = false;
    }

    public void Play()
    {
        base.gameObject.SetActive(false);
        this.GaragePanel.SetActive(true);
    }

    public void exitApplication()
    {
        Application.Quit();
    }

    public void Setting()
    {
    }

    public void more()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Publisher");
    }
    public void garageBackClick()
    {
        this.gameObject.SetActive(true);
        this.GaragePanel.SetActive(false);
    }
}
