using UnityEngine;
using System.Collections;

public class AllowedTime : MonoBehaviour
{
    public static float time;
    public GameObject FailDialouge;
    bool incrementTime;
    bool timeUp;
    // Use this for initialization
    void Start()
    {
        time = TimeSet.Time;
        timeUp = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!timeUp)
        {
            time -= Time.deltaTime;
        }
        // timeUp latches so the fail coroutine starts only once. Time is clamped to zero so
        // the display never goes negative.
        if (time <= 0f && !timeUp)
        {
            timeUp = true;
            time = 0f;
            StartCoroutine("WaitForDelay");
        }
    }
    IEnumerator WaitForDelay()
    {
        yield return new WaitForSeconds(0.5f);
        FailDialouge.SetActive(true);
        // A near-zero timeScale all but freezes play behind the fail dialog. The 0.5 s wait above
        // ran on scaled time first.
        Time.timeScale = 0.00001f;
    }
}
