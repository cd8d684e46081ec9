/*
 * Spins this object in place about the world up axis by a fixed -0.2 degrees on every frame.
 */
using UnityEngine;

public class rotate : MonoBehaviour
{
    public rotate()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
        base.transform.RotateAround(base.transform.position, Vector3.up, -0.2f);
    }
}
