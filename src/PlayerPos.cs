using UnityEngine;

public class PlayerPos : MonoBehaviour
{
    public GameObject car;
    // Use this for initialization
    void Start()
    {
        // The Player-tagged car is moved onto this spawn point. It must be active before this
        // Start runs.
        car = GameObject.FindWithTag("Player");
        car.transform.position = gameObject.transform.position;
        car.transform.rotation = gameObject.transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
