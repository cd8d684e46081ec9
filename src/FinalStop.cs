using UnityEngine;
using UnityEngine.UI;

public class FinalStop : MonoBehaviour
{
    public static bool FinalBusStop;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// This sets the static flag that Success polls. Only objects tagged "Collider" count.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Collider")
        {
            FinalBusStop = true;
        }
    }
}
