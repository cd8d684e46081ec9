/*
 * Keeps the global audio volume and the sound button's sprite in step with a saved on/off
 * preference.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sound : MonoBehaviour
{
    public Sprite soundOn;

    public Sprite SoundOf;

    public Button soundButton;

    private void Awake()
    {
        // A missing "SoundOnOrOff" key reads as 1, so sound starts on until the player turns it
        // off.
        if (PlayerPrefs.GetInt("SoundOnOrOff", 1) == 0)
        {
            AudioListener.volume = 0f;
            this.soundButton.GetComponent<Image>().sprite = this.SoundOf;
        }
        else
        {
            AudioListener.volume = 1f;
            this.soundButton.GetComponent<Image>().sprite = this.soundOn;
        }
    }

    public void SoundOnOffSprite()
    {
        // Toggles on the live volume rather than the saved key, so any volume other than exactly 0
        // counts as on and is muted.
        if (AudioListener.volume == 0f)
        {
            AudioListener.volume = 1f;
            PlayerPrefs.SetInt("SoundOnOrOff", 1);
            this.soundButton.GetComponent<Image>().sprite = this.soundOn;
        }
        else
        {
            PlayerPrefs.SetInt("SoundOnOrOff", 0);
            AudioListener.volume = 0f;
            this.soundButton.GetComponent<Image>().sprite = this.SoundOf;
        }
    }
}
