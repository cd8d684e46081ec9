/*
 * Walks a passenger through WayPoints in order by setting its Rigidbody velocity each frame. After
 * the last point it is snapped into a seated pose and gamePlay is notified.
 */
using System;
using UnityEngine;

public class passengerMoveAndSite : MonoBehaviour
{
    private bool ReachedEnd;
    public Transform[] WayPoints;
    public float Speed;
    public int CurWaypoint;
    public Vector3 Target;
    public Vector3 MoveDirection;
    public Vector3 Velocity;

    private void Start()
    {
        
    }

    private void Update()
    {
        // Once ReachedEnd is set, Update does nothing, so it never touches the Rigidbody that Sit
        // destroys.
        if (!this.ReachedEnd)
        {
            if (this.CurWaypoint < this.WayPoints.Length)
            {
                this.Target = this.WayPoints[this.CurWaypoint].position;
                this.MoveDirection = this.Target - base.transform.position;
                // The current velocity is read first, so on the frame a waypoint is passed the
                // body keeps its existing velocity instead of stopping.
                this.Velocity = base.GetComponent<Rigidbody>().velocity;
                // Within 1 unit of the target counts as arrived; the next frame aims at the
                // following waypoint.
                if (this.MoveDirection.magnitude < 1f)
                {
                    this.CurWaypoint++;
                }
                else
                {
                    // Movement has constant speed: with Speed 2, a target 10 units away still
                    // gives a velocity of magnitude 2.
                    this.Velocity = this.MoveDirection.normalized * this.Speed;
                }
            }
            else
            {
                // The list is exhausted, so the body is stopped and Sit runs later in this same
                // frame.
                this.Velocity = Vector3.zero;
                this.ReachedEnd = true;
            }
            base.GetComponent<Rigidbody>().velocity = this.Velocity;
            base.transform.LookAt(this.Target);
            if (this.ReachedEnd)
            {
                this.Sit();
            }
        }
    }

    private void Sit()
    {
        // Removing the Rigidbody stops physics from moving the passenger before it is snapped into
        // place.
        UnityEngine.Object.Destroy(base.GetComponent<Rigidbody>());
        base.GetComponent<Animator>().SetBool("sit", true);
        // The loop ends with CurWaypoint equal to WayPoints.Length, so index CurWaypoint - 1 is
        // the final waypoint, whose pose is used as the seat.
        base.transform.position = this.WayPoints[this.CurWaypoint - 1].position;
        base.transform.rotation = this.WayPoints[this.CurWaypoint - 1].rotation;
        gamePlay gamePlay = (gamePlay)UnityEngine.Object.FindObjectOfType(typeof(gamePlay));
        gamePlay.AllPassengersSit();
    }
}
