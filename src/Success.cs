using UnityEngine;
using UnityEngine.SceneManagement;

public class Success : MonoBehaviour
{
    public GameObject SuccessPanel;
    // Use this for initialization
    bool successPending;
    void Start()
    {
        successPending = true;
    }


    // Update is called once per frame
    void Update()
    {
        // successPending latches so NewWait is scheduled once. The 6 s delay uses scaled time.
        if (FinalStop.FinalBusStop && successPending)
        {
            successPending = false;
            Invoke("NewWait", 6f);
        }
    }
    void OnTriggerEnter(Collider other)
    {
    }
    void NewWait()
    {
        SuccessPanel.SetActive(true);
        AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();
        // levelnumber advances by one up to 8, so 3 becomes 4. At 8 it stays and the last level
        // replays.
        if (PlayerPrefs.GetInt("levelnumber") < 8)
        {
            PlayerPrefs.SetInt("levelnumber", PlayerPrefs.GetInt("levelnumber") + 1);
        }
        else if (PlayerPrefs.GetInt("levelnumber") == 8)
        {
            PlayerPrefs.SetInt("levelnumber", PlayerPrefs.GetInt("levelnumber"));
        }
        // A near-zero timeScale freezes play behind the success panel until a button restores it.
        Time.timeScale = 0.0001f;
    }
}
