using UnityEngine;

public class MiscRotation : MonoBehaviour
{
    public int Speed;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The object spins about its own position on the world Z axis at Speed degrees per second.
        transform.RotateAround(gameObject.transform.position, Vector3.forward, Speed * Time.deltaTime);
    }
}
