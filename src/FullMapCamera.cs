/*
 * Keeps this camera 100 units straight above the object tagged Player, which it looks up half a
 * second after Start; until then Update leaves the camera where it is.
 */
using UnityEngine;

public class FullMapCamera : MonoBehaviour
{
    public GameObject vehicle;
    // Use this for initialization
    bool vehicleFound;
    void Start()
    {
        Invoke("Wait", 0.5f);
    }

    // Update is called once per frame
    void Update()
    {
        if (vehicleFound)
        {
            gameObject.transform.position = new Vector3(vehicle.transform.position.x, vehicle.transform.position.y + 100f, vehicle.transform.position.z);
        }
    }
    void Wait()
    {
        vehicle = GameObject.FindWithTag("Player");
        vehicleFound = true;
    }
}
