/*
 * Lets the player browse bike models by showing exactly one entry of bikeMeshObjs at a time. The
 * chosen position is kept in the static BIKEIndex, which outlives this panel and is read by
 * buyPopUP and playUi. showBike, showNextBIKE and showPreviousBIKE each set the index, wrap it
 * into range, hide every model, show the selected one and then call showBIKEINFO to update the
 * unlock button. Ownership is stored in PlayerPrefs under keys built as "isBIKE" + index +
 * "Purchased", which OnEnable rechecks when the panel reappears. selectCar and backClick swap this
 * panel with NextPanel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class BikeSelection : MonoBehaviour
{    
    public GameObject[] bikeMeshObjs;
    /// <summary>
    /// Static so the selection survives this component being disabled or its scene unloading;
    /// playUi uses it to pick which bus object to enable.
    /// </summary>
    public static int BIKEIndex = 0;
    public GameObject unlockButton;
    public GameObject NextPanel;
    private static int val;

    private void Start()
    {      
    }

    public void showBike(int BikeNumber)
    {
        BikeSelection.BIKEIndex = BikeNumber;
        // An out-of-range request falls back to the first model: with 3 models, showBike(5) gives
        // index 0.
        if (BikeSelection.BIKEIndex > this.bikeMeshObjs.Length - 1)
        {
            BikeSelection.BIKEIndex = 0;
        }
        // Every model is hidden before the chosen one is shown, so at most one stays active even
        // if several were left on in the scene.
        for (int i = 0; i <= this.bikeMeshObjs.Length - 1; i++)
        {
            this.bikeMeshObjs[i].SetActive(false);
        }
        this.bikeMeshObjs[BikeSelection.BIKEIndex].SetActive(true);
        this.showBIKEINFO();
    }

    public void showNextBIKE()
    {
        BikeSelection.BIKEIndex++;
        // Wraps forward: with 3 models, index 2 becomes 3 and then 0.
        if (BikeSelection.BIKEIndex > this.bikeMeshObjs.Length - 1)
        {
            BikeSelection.BIKEIndex = 0;
        }
        for (int i = 0; i <= this.bikeMeshObjs.Length - 1; i++)
        {
            this.bikeMeshObjs[i].SetActive(false);
        }
        this.bikeMeshObjs[BikeSelection.BIKEIndex].SetActive(true);
        this.showBIKEINFO();
    }

    public void showPreviousBIKE()
    {
        BikeSelection.BIKEIndex--;
        // Wraps backward: with 3 models, index 0 becomes -1 and then 2.
        if (BikeSelection.BIKEIndex < 0)
        {
            BikeSelection.BIKEIndex = this.bikeMeshObjs.Length - 1;
        }
        for (int i = 0; i <= this.bikeMeshObjs.Length - 1; i++)
        {
            this.bikeMeshObjs[i].SetActive(false);
        }
        this.bikeMeshObjs[BikeSelection.BIKEIndex].SetActive(true);
        this.showBIKEINFO();
    }

    private void showBIKEINFO()
    {
        // Bike 0 needs no purchase, so its button is hidden. Bikes 1 and 2 read their PlayerPrefs
        // flag, where a missing key counts as 0, meaning locked. Any index above 2 leaves the
        // button as it was.
        switch (BIKEIndex)
        {
            case 0:
                this.unlockButton.SetActive(false);
                break;
            case 1:
                if (PlayerPrefs.GetInt("isBIKE1Purchased", 0) == 1)
                {
                    this.unlockButton.SetActive(false);
                }
                else
                {
                    this.unlockButton.SetActive(true);
                    BikeSelection.val = 1;
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("isBIKE2Purchased", 0) == 1)
                {
                    this.unlockButton.SetActive(false);
                }
                else
                {
                    this.unlockButton.SetActive(true);
                    BikeSelection.val = 2;
                }
                break;
        }
    }

    /// <summary>
    /// Repeats the ownership check from showBIKEINFO, so the button matches the stored flags when
    /// the panel is re-enabled.
    /// </summary>
    private void OnEnable()
    {
        if (BikeSelection.BIKEIndex == 0)
        {
            return;
        }
        if (BikeSelection.BIKEIndex == 1)
        {
            if (PlayerPrefs.GetInt("isBIKE1Purchased", 0) == 1)
            {
                this.unlockButton.SetActive(false);
            }
            else
            {
                this.unlockButton.SetActive(true);
                BikeSelection.val = 1;
            }
        }
        if (BikeSelection.BIKEIndex == 2)
        {
            if (PlayerPrefs.GetInt("isBIKE2Purchased", 0) == 1)
            {
                this.unlockButton.SetActive(false);
            }
            else
            {
                this.unlockButton.SetActive(true);
                BikeSelection.val = 2;
            }
        }
    }

    public void unlock()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.busdrive");
        // The key is built from the current index, so index 2 writes "isBIKE2Purchased", the same
        // key that showBIKEINFO and OnEnable read.
        PlayerPrefs.SetInt("isBIKE" + BikeSelection.BIKEIndex.ToString() + "Purchased", 1);
        this.unlockButton.SetActive(false);
    }

    public void selectCar()
    {
        // selectCar moves to NextPanel and hides this panel; backClick reverses that.
        this.NextPanel.SetActive(true);
        base.gameObject.SetActive(false);
    }

    public void backClick()
    {
        this.NextPanel.SetActive(false);
        base.gameObject.SetActive(true);
    }
}
