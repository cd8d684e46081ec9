using UnityEngine;
using UnityEngine.UI;

public class TimeShow : MonoBehaviour
{
    public Text time;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The "f0" format rounds to whole seconds, so 12.6 shows as 13.
        time.text = AllowedTime.time.ToString("f0");
    }
}
