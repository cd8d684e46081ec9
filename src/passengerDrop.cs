/*
 * Walks a dropped passenger through WayPoints in order by setting a gravity-free Rigidbody's
 * velocity each frame, moving on once within 1 unit of a point; after the last it calls
 * PassengerDrop on a gamePlay and destroys itself.
 */
using UnityEngine;

public class passengerDrop : MonoBehaviour {


	bool ReachedEnd;

	
	public Transform[] WayPoints;
	public float  Speed;
	
	public int CurWaypoint;
	public Vector3  Target;
	
	public Vector3 MoveDirection;
	public Vector3 Velocity;
		// Use this for initialization
	void Start () {
		
		Rigidbody RB = gameObject.AddComponent<Rigidbody>();
		RB.useGravity = false;


	
	}
	
	// Update is called once per frame
	void Update () {

		if(!ReachedEnd)
		{
		
		if (CurWaypoint < WayPoints.Length)
		{
			Target = WayPoints[CurWaypoint].position;
			MoveDirection = Target - transform.position;
			Velocity = GetComponent<Rigidbody>().velocity;
			
			// Advancing keeps the velocity read from the body, so it carries into the next leg
			// without stopping.
			if( MoveDirection.magnitude < 1)
			{
									CurWaypoint++;
							}else{
										
										Velocity = MoveDirection.normalized * Speed;
									}

				}else{

										Velocity = Vector3.zero;
										ReachedEnd = true;
					}

				GetComponent<Rigidbody>().velocity = Velocity;

				transform.LookAt (Target);
			
				if(ReachedEnd)
			{
						Sit ();
				}
		}

		}

	void Sit () {


		gamePlay script = (gamePlay)FindObjectOfType(typeof(gamePlay));

		script.PassengerDrop();

		Destroy (gameObject);
		
				}
		}
