/*
 * Runs a chain of ten stops for the object it sits on. While that object stays inside a trigger
 * tagged level_1 to level_10, OnTriggerStay counts calls, and once the count passes 150 it freezes
 * the object, sets its open animation flag, takes over or releases that stop's named passengers
 * and destroys the stop object. AllPassengersSit counts arrivals against totalPassenger; at the
 * target it closes, frees the object and calls stopPoint, which enables the next stop and sets its
 * passenger count. PassengerDrop, called from passengerDrop.Sit, shows the completion panel only
 * when levelNo is 10, and a trigger tagged fail shows the failed panel.
 */
using UnityEngine;
using System.Collections;

public class gamePlay : MonoBehaviour {
	
	/// <summary>
	/// Counts OnTriggerStay calls from any collider, tagged or not, so two overlapping triggers
	/// raise it twice per physics step; it returns to zero only in Start and when AllPassengersSit
	/// reaches its target.
	/// </summary>
	int parkingWait;
	/// <summary>
	/// Number of AllPassengersSit calls since the last stop closed; it is compared with
	/// totalPassenger and zeroed together with parkingWait.
	/// </summary>
	int passengersSeated;
	/// <summary>
	/// Static, so every gamePlay instance shares it and it outlives a scene reload; Start puts it
	/// back to 2 for stop 1 and stopPoint sets it for each later stop.
	/// </summary>
	public static int totalPassenger =2;
	int dropWait;

	bool playAgain;

	public GameObject levelCompletePannel;
	public GameObject levelFailedPannel;
	public GameObject controllPanel;

	/// <summary>
	/// Static number of the last stop that fired; Start never resets it, so it keeps its value
	/// across a reload until another stop fires. stopPoint and PassengerDrop branch on it.
	/// </summary>
	public static int levelNo;
	/// <summary>
	/// Switched on when a stop fires and off again in AllPassengersSit, so it is active only
	/// between those two points.
	/// </summary>
	public GameObject camera;
	public GameObject sitPoint;

	bool isDrop=true;
	
	// Use this for initialization
	void Start () {
		// AudioListener.pause is global, so the pause set by levelComplete or failed would
		// otherwise still hold after a restart.
		AudioListener.pause=false;
		// The last stop mutes the listener and nothing there turns it back up.
		AudioListener.volume=1;

		// Parenting sitPoint here makes it follow this object's movement and rotation.
		sitPoint.transform.parent = GetComponent<Transform>();
		parkingWait = 0;
		passengersSeated = 0; 
		// Resets the static count a previous run may have left at a later stop's value; stop 1
		// hands over two passengers.
		totalPassenger= 2;
		

	}
	
	/// <summary>
	/// Every stop branch has one shape: wait for parkingWait, record levelNo, mute, set open and
	/// clear close on this object's Animator, freeze the Rigidbody, hand passengers over, destroy
	/// the stop. Each child named in a FindChild call must exist, because GetComponent on the null
	/// result throws.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.CompareTag ("level_1")) {
			// parkingWait is checked before the increment at the end, so it reads 151 on the 152nd
			// call since the last reset, and that call fires the stop.
			if (parkingWait > 150) {

				levelNo=1;
				
				// The volume comes back to 1 only in AllPassengersSit, once every expected
				// passenger has sat.
				AudioListener.volume=0;
				
				GetComponent <Animator> ().SetBool ("open", true);
				GetComponent <Animator> ().SetBool ("close", false);
				
				// Kinematic plus FreezeAll holds this object still while the stop runs;
				// AllPassengersSit reverses both.
				GetComponent <Rigidbody> ().isKinematic = true;
				GetComponent <Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
				
				// Turning lookAt off stops these passengers from re-facing the Player-tagged
				// object every frame.
				other.transform.FindChild ("passenger_1").GetComponent <lookAt> ().enabled = false;
				other.transform.FindChild ("passenger_2").GetComponent <lookAt> ().enabled = false;
				
				
				// Two passengers are handed over here, matching the totalPassenger of 2 set in
				// Start.
				other.transform.FindChild ("passenger_1").GetComponent <Animator> ().SetBool ("reach", true);
				other.transform.FindChild ("passenger_2").GetComponent <Animator> ().SetBool ("reach", true);
				
				other.transform.FindChild ("passenger_1").GetComponent <passengerMoveAndSite> ().enabled =true;
				other.transform.FindChild ("passenger_2").GetComponent <passengerMoveAndSite> ().enabled =true;

				
				// Reparenting has to come before the Destroy below: Destroy removes the stop
				// object with its children, so only passengers moved under this object survive,
				// and later stops can find them with transform.FindChild.
				other.transform.FindChild ("passenger_1").parent =GetComponent<Transform>();
				other.transform.FindChild ("passenger_2").parent =GetComponent<Transform>();
				
				camera.SetActive(true);
				
				// Removing the stop ends its OnTriggerStay calls, so this branch cannot fire twice
				// for the same stop.
				Destroy (other.gameObject);
				
				
			}
		}

		else if  (other.gameObject.CompareTag ("level_2")) {
			if (parkingWait > 150) {


				levelNo=2;

				AudioListener.volume=0;

				GetComponent <Animator> ().SetBool ("open", true);
				GetComponent <Animator> ().SetBool ("close", false);

				GetComponent <Rigidbody> ().isKinematic = true;
				GetComponent <Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;

				other.transform.FindChild ("passenger_3").GetComponent <lookAt> ().enabled = false;
				other.transform.FindChild ("passenger_4").GetComponent <lookAt> ().enabled = false;
				other.transform.FindChild ("passenger_5").GetComponent <lookAt> ().enabled = false;

				
				other.transform.FindChild ("passenger_3").GetComponent <Animator> ().SetBool ("reach", true);
				other.transform.FindChild ("passenger_4").GetComponent <Animator> ().SetBool ("reach", true);
				other.transform.FindChild ("passenger_5").GetComponent <Animator> ().SetBool ("reach", true);
				
				other.transform.FindChild ("passenger_3").GetComponent <passengerMoveAndSite> ().enabled =true;
				other.transform.FindChild ("passenger_4").GetComponent <passengerMoveAndSite> ().enabled =true;
				other.transform.FindChild ("passenger_5").GetComponent <passengerMoveAndSite> ().enabled =true;

						
				other.transform.FindChild ("passenger_3").parent =GetComponent<Transform>();
				other.transform.FindChild ("passenger_4").parent =GetComponent<Transform>();
				other.transform.FindChild ("passenger_5").parent =GetComponent<Transform>();

				camera.SetActive(true);
				
				
				Destroy (other.gameObject);

				
				
			}
		}

		else if (other.gameObject.CompareTag ("level_3")) {
			if (parkingWait > 150) {


				levelNo=3;
				
				AudioListener.volume=0;
				
				GetComponent <Animator> ().SetBool ("open", true);
				GetComponent <Animator> ().SetBool ("close", false);
				
				GetComponent <Rigidbody> ().isKinematic = true;
				GetComponent <Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
				
				// Stop 3 takes one passenger, matching the totalPassenger of 1 that stopPoint sets
				// after stop 2, and releases passengers 3, 1 and 2, who earlier stops made
				// children of this object.
				other.transform.FindChild ("passenger_10").GetComponent <lookAt> ().enabled=false;
		
					
				other.transform.FindChild ("passenger_10").GetComponent <Animator> ().SetBool ("reach", true);
				
				
				other.transform.FindChild ("passenger_10").GetComponent <passengerMoveAndSite> ().enabled =true;
				
				other.transform.FindChild ("passenger_10").parent =GetComponent<Transform>();
				
				
				// These lookups use this object's own transform rather than other's, because the
				// released passengers are already its children.
				transform.FindChild ("passenger_3").GetComponent <Animator> ().SetBool ("sit", false);
				transform.FindChild ("passenger_1").GetComponent <Animator> ().SetBool ("sit", false);
				transform.FindChild ("passenger_2").GetComponent <Animator> ().SetBool ("sit", false);
				
				
				
				// passengerDrop walks each one along its waypoints; at the end it calls
				// PassengerDrop and destroys its own object.
				transform.FindChild ("passenger_3").GetComponent <passengerDrop> ().enabled=true;
				transform.FindChild ("passenger_1").GetComponent <passengerDrop> ().enabled=true;
				transform.FindChild ("passenger_2").GetComponent <passengerDrop> ().enabled=true;
				camera.SetActive(true);
				Destroy (other.gameObject);
				
				
			}
		}

		else if (other.gameObject.CompareTag ("level_4")) {
			if (parkingWait > 150) {


				levelNo=4;
				
				AudioListener.volume=0;
				
				GetComponent <Animator> ().SetBool ("open", true);
				GetComponent <Animator> ().SetBool ("close", false);
				
				GetComponent <Rigidbody> ().isKinematic = true;
				GetComponent <Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
				
				
				other.transform.FindChild ("passenger_6").GetComponent <lookAt> ().enabled = false;
				other.transform.FindChild ("passenger_7").GetComponent <lookAt> ().enabled = false;
				other.transform.FindChild ("passenger_8").GetComponent <lookAt> ().enabled = false;
				other.transform.FindChild ("passenger_9").GetComponent <lookAt> ().enabled = false;
				
				
				
				
				
				other.transform.FindChild ("passenger_6").GetComponent <Animator> ().SetBool ("reach", true);
				other.transform.FindChild ("passenger_7").GetComponent <Animator> ().SetBool ("reach", true);
				other.transform.FindChild ("passenger_8").GetComponent <Animator> ().SetBool ("reach", true);
				other.transform.FindChild ("passenger_9").GetComponent <Animator> ().SetBool ("reach", true);
				
				other.transform.FindChild ("passenger_6").GetComponent <passengerMoveAndSite> ().enabled =true;
				other.transform.FindChild ("passenger_7").GetComponent <passengerMoveAndSite> ().enabled =true;
				other.transform.FindChild ("passenger_8").GetComponent <passengerMoveAndSite> ().enabled =true;
				other.transform.FindChild ("passenger_9").GetComponent <passengerMoveAndSite> ().enabled =true;
				
				other.transform.FindChild ("passenger_6").parent =GetComponent<Transform>();
				other.transform.FindChild ("passenger_7").parent =GetComponent<Transform>();
				other.transform.FindChild ("passenger_8").parent =GetComponent<Transform>();
				other.transform.FindChild ("passenger_9").parent =GetComponent<Transform>();
				
				
				camera.SetActive(true);
				
				
				Destroy (other.gameObject);
				
				
			}
		}

		else if (other.gameObject.CompareTag ("level_5")) {
			if (parkingWait > 150) {


				levelNo=5;
				
				AudioListener.volume=0;
				
				GetComponent <Animator> ().SetBool ("open", true);
				GetComponent <Animator> ().SetBool ("close", false);
				
				GetComponent <Rigidbody> ().isKinematic = true;
				GetComponent <Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
				
				
				other.transform.FindChild ("passenger_11").GetComponent <lookAt> ().enabled = false;

				
					
				
				other.transform.FindChild ("passenger_11").GetComponent <Animator> ().SetBool ("reach", true);
				
				
				other.transform.FindChild ("passenger_11").GetComponent <passengerMoveAndSite> ().enabled =true;
				
				
				other.transform.FindChild ("passenger_11").parent =GetComponent<Transform>();
				
				
				// Releases the passenger_10 taken on at stop 3.
				transform.FindChild ("passenger_10").GetComponent <Animator> ().SetBool ("sit", false);

				
				
				transform.FindChild ("passenger_10").GetComponent <passengerDrop> ().enabled=true;

				camera.SetActive(true);
				Destroy (other.gameObject);
				
				
			}
		}

		
		else if (other.gameObject.CompareTag ("level_6")) {
			if (parkingWait > 150) {


				levelNo=6;
				
				AudioListener.volume=0;
				
				GetComponent <Animator> ().SetBool ("open", true);
				GetComponent <Animator> ().SetBool ("close", false);
				
				GetComponent <Rigidbody> ().isKinematic = true;
				GetComponent <Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
				
				
				// A passenger_10 from the level_6 stop object is taken on here; the one taken at
				// stop 3 was set walking off at stop 5.
				other.transform.FindChild ("passenger_10").GetComponent <lookAt> ().enabled = false;
 				
				other.transform.FindChild ("passenger_10").GetComponent <Animator> ().SetBool ("reach", true);
				
				
				other.transform.FindChild ("passenger_10").GetComponent <passengerMoveAndSite> ().enabled =true;
				
				
				other.transform.FindChild ("passenger_10").parent =GetComponent<Transform>();
				
				
				// Releases passengers 4, 5 and 6, taken on at stops 2 and 4, while only one
				// boards, matching the totalPassenger of 1 set after stop 5.
				transform.FindChild ("passenger_4").GetComponent <Animator> ().SetBool ("sit", false);
				transform.FindChild ("passenger_5").GetComponent <Animator> ().SetBool ("sit", false);
				transform.FindChild ("passenger_6").GetComponent <Animator> ().SetBool ("sit", false);
				
				transform.FindChild ("passenger_4").GetComponent <passengerDrop> ().enabled=true;
				transform.FindChild ("passenger_5").GetComponent <passengerDrop> ().enabled=true;
				transform.FindChild ("passenger_6").GetComponent <passengerDrop> ().enabled=true;
				
				camera.SetActive(true);
				Destroy (other.gameObject);
				
				
			}
		}

		else if (other.gameObject.CompareTag ("level_7")) {
			if (parkingWait > 150) {


				levelNo=7;
				
				AudioListener.volume=0;
				
				GetComponent <Animator> ().SetBool ("open", true);
				GetComponent <Animator> ().SetBool ("close", false);
				
				GetComponent <Rigidbody> ().isKinematic = true;
				GetComponent <Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
				
				
				// Three are taken on, matching the totalPassenger of 3 that stopPoint sets after
				// stop 6.
				other.transform.FindChild ("passenger_3").GetComponent <lookAt> ().enabled = false;
				other.transform.FindChild ("passenger_4").GetComponent <lookAt> ().enabled = false;
				other.transform.FindChild ("passenger_5").GetComponent <lookAt> ().enabled = false;
				
				
				other.transform.FindChild ("passenger_3").GetComponent <Animator> ().SetBool ("reach", true);
				other.transform.FindChild ("passenger_4").GetComponent <Animator> ().SetBool ("reach", true);
				other.transform.FindChild ("passenger_5").GetComponent <Animator> ().SetBool ("reach", true);
				
				other.transform.FindChild ("passenger_3").GetComponent <passengerMoveAndSite> ().enabled =true;
				other.transform.FindChild ("passenger_4").GetComponent <passengerMoveAndSite> ().enabled =true;
				other.transform.FindChild ("passenger_5").GetComponent <passengerMoveAndSite> ().enabled =true;
				
				
				other.transform.FindChild ("passenger_3").parent =GetComponent<Transform>();
				other.transform.FindChild ("passenger_4").parent =GetComponent<Transform>();
				other.transform.FindChild ("passenger_5").parent =GetComponent<Transform>();
								camera.SetActive(true);
				
				Destroy (other.gameObject);
				
				
			}
		}

		else if (other.gameObject.CompareTag ("level_8")) {
			if (parkingWait > 150) {

				levelNo=8;
				
				AudioListener.volume=0;
				
				GetComponent <Animator> ().SetBool ("open", true);
				GetComponent <Animator> ().SetBool ("close", false);
				
				GetComponent <Rigidbody> ().isKinematic = true;
				GetComponent <Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
				
				// Two are taken on, matching the totalPassenger of 2 set after stop 7.
				other.transform.FindChild ("passenger_1").GetComponent <lookAt> ().enabled = false;
				other.transform.FindChild ("passenger_2").GetComponent <lookAt> ().enabled = false;
				
				
				other.transform.FindChild ("passenger_1").GetComponent <Animator> ().SetBool ("reach", true);
				other.transform.FindChild ("passenger_2").GetComponent <Animator> ().SetBool ("reach", true);
				
				other.transform.FindChild ("passenger_1").GetComponent <passengerMoveAndSite> ().enabled =true;
				other.transform.FindChild ("passenger_2").GetComponent <passengerMoveAndSite> ().enabled =true;
				
				
				
				other.transform.FindChild ("passenger_1").parent =GetComponent<Transform>();
				other.transform.FindChild ("passenger_2").parent =GetComponent<Transform>();
				camera.SetActive(true);				
				Destroy (other.gameObject);
				
				
			}
		}

		else if (other.gameObject.CompareTag ("level_9")) {
			if (parkingWait > 150) {


				levelNo=9;
				
				AudioListener.volume=0;
				
				GetComponent <Animator> ().SetBool ("open", true);
				GetComponent <Animator> ().SetBool ("close", false);
				
				GetComponent <Rigidbody> ().isKinematic = true;
				GetComponent <Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
				
				
				// One is taken on, matching the totalPassenger of 1 set after stop 8.
				other.transform.FindChild ("passenger_6").GetComponent <lookAt> ().enabled = false;
				
				
				other.transform.FindChild ("passenger_6").GetComponent <Animator> ().SetBool ("reach", true);
				
				other.transform.FindChild ("passenger_6").GetComponent <passengerMoveAndSite> ().enabled =true;
				
				other.transform.FindChild ("passenger_6").parent =GetComponent<Transform>();
				
				camera.SetActive(true);
				
				
				Destroy (other.gameObject);
				
				
			}
		}
		else if (other.gameObject.CompareTag ("level_10")) {
			if (parkingWait > 150) {


				// Stop 10 only releases passengers and hands none over, so the round ends through
				// PassengerDrop, where levelNo 10 shows the completion panel.
				levelNo=10;
				
				AudioListener.volume=0;
				
				GetComponent <Animator> ().SetBool ("open", true);
				GetComponent <Animator> ().SetBool ("close", false);
				
				GetComponent <Rigidbody> ().isKinematic = true;
				GetComponent <Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
				

				// Every name from passenger_1 to passenger_11 must be a child of this object at
				// this point, or the lookup throws.
				transform.FindChild ("passenger_1").GetComponent <Animator> ().SetBool ("sit", false);
				transform.FindChild ("passenger_2").GetComponent <Animator> ().SetBool ("sit", false);
				transform.FindChild ("passenger_3").GetComponent <Animator> ().SetBool ("sit", false);
				transform.FindChild ("passenger_4").GetComponent <Animator> ().SetBool ("sit", false);
				transform.FindChild ("passenger_5").GetComponent <Animator> ().SetBool ("sit", false);
				transform.FindChild ("passenger_6").GetComponent <Animator> ().SetBool ("sit", false);
				transform.FindChild ("passenger_7").GetComponent <Animator> ().SetBool ("sit", false);
				transform.FindChild ("passenger_8").GetComponent <Animator> ().SetBool ("sit", false);
				transform.FindChild ("passenger_9").GetComponent <Animator> ().SetBool ("sit", false);
				transform.FindChild ("passenger_10").GetComponent <Animator> ().SetBool ("sit", false);
				transform.FindChild ("passenger_11").GetComponent <Animator> ().SetBool ("sit", false);
				
				
				// Each of these eleven walkers calls PassengerDrop when it finishes, so
				// levelComplete can run up to eleven times; repeating it changes nothing further.
				transform.FindChild ("passenger_1").GetComponent <passengerDrop> ().enabled=true;
				transform.FindChild ("passenger_2").GetComponent <passengerDrop> ().enabled=true;
				transform.FindChild ("passenger_3").GetComponent <passengerDrop> ().enabled=true;
				transform.FindChild ("passenger_4").GetComponent <passengerDrop> ().enabled=true;
				transform.FindChild ("passenger_5").GetComponent <passengerDrop> ().enabled=true;
				transform.FindChild ("passenger_6").GetComponent <passengerDrop> ().enabled=true;
				transform.FindChild ("passenger_7").GetComponent <passengerDrop> ().enabled=true;
				transform.FindChild ("passenger_8").GetComponent <passengerDrop> ().enabled=true;
				transform.FindChild ("passenger_9").GetComponent <passengerDrop> ().enabled=true;
				transform.FindChild ("passenger_10").GetComponent <passengerDrop> ().enabled=true;
				transform.FindChild ("passenger_11").GetComponent <passengerDrop> ().enabled=true;
				
				
				camera.SetActive(true);
				
				Destroy (other.gameObject);
				
				
			}
		}
		
		// Runs after the whole chain for every collider, matching or not, including the call that
		// fired a stop.
		parkingWait ++;
	}

	/// <summary>
	/// Each call counts one arrival. At stop 1 totalPassenger is 2, so the first call only raises
	/// the count to 1 and the second closes up.
	/// </summary>
	public void AllPassengersSit()
	{
		passengersSeated++;

		if (totalPassenger == passengersSeated) 
		{
			GetComponent <Animator> ().SetBool ("open", false);
			GetComponent <Animator> ().SetBool ("close", true);

			// Both counters restart here, so the next stop again needs 152 stay calls and a fresh
			// count of arrivals.
			parkingWait = 0;
			passengersSeated = 0;

			// stopPoint reads levelNo, still holding the stop that just finished, to enable the
			// next stop and set its totalPassenger.
			stopPoint();
	
			// Restores the volume muted when the stop fired and releases the Rigidbody so this
			// object can move again.
			AudioListener.volume=1;
			GetComponent <Rigidbody> ().isKinematic = false;
			GetComponent <Rigidbody> ().constraints = RigidbodyConstraints.None;
			camera.SetActive(false);
		}
	}
	
	public void PassengerDrop()
	{
		// Only the last stop completes the level; drops at stops 3, 5 and 6 arrive while levelNo
		// holds that stop's number and do nothing here.
		if (levelNo == 10)
						{
			
						
						levelComplete();
						}
	}



	/// <summary>
	/// Maps the stop that just finished to the next one, switching on its StartPosition child, and
	/// stores the next stop's passenger count: 3 after stop 1, then 1, 4, 1, 1, 3, 2 and 1 after
	/// stops 2 to 8. GameObject.Find sees only active objects, so each level_N stop must be active
	/// and named exactly.
	/// </summary>
	public void stopPoint()
	{
		switch (levelNo) 
		{
		case 1:
			GameObject.Find ("level_2").transform.FindChild ("StartPosition").gameObject.SetActive (true);
			totalPassenger=3;
			break;
		case 2:
			GameObject.Find ("level_3").transform.FindChild ("StartPosition").gameObject.SetActive (true);
			totalPassenger=1;
			break;
		case 3:
			totalPassenger=4;
			GameObject.Find ("level_4").transform.FindChild ("StartPosition").gameObject.SetActive (true);
			break;
		case 4:
			GameObject.Find ("level_5").transform.FindChild ("StartPosition").gameObject.SetActive (true);
			totalPassenger=1;
			break;
		case 5:
			totalPassenger=1;
			GameObject.Find ("level_6").transform.FindChild ("StartPosition").gameObject.SetActive (true);
			break;
		case 6:
			totalPassenger=3;
			GameObject.Find ("level_7").transform.FindChild ("StartPosition").gameObject.SetActive (true);
			break;
		case 7:
			totalPassenger=2;
			GameObject.Find ("level_8").transform.FindChild ("StartPosition").gameObject.SetActive (true);
			break;
		case 8:
			totalPassenger=1;
			GameObject.Find ("level_9").transform.FindChild ("StartPosition").gameObject.SetActive (true);
			break;
		// Stop 10 takes no one on, so totalPassenger keeps the 1 set after stop 8.
		case 9:
			GameObject.Find ("level_10").transform.FindChild ("StartPosition").gameObject.SetActive (true);
			break;

		}
	}

	/// <summary>
	/// Unlocks the next saved level: with levelNum 5 and level 4, 4 plus 1 equals 5, so levelNum
	/// becomes 6. levelNum defaults to 1 and level to 0, so a fresh save moves levelNum to 2; a
	/// levelNum of 20 or more is left unchanged.
	/// </summary>
	public void levelManager()
	{
		int level;
		
		level= PlayerPrefs.GetInt ("levelNum",1);
		
		print ("level Manager");
		if(level<20)
		{
			if((PlayerPrefs.GetInt ("level")+1)==level)
			{
				level = level + 1;
				
				PlayerPrefs.SetInt ("levelNum", level);
			}
		}
	}

	/// <summary>
	/// Shows the completion panel, hides the controls and pauses all audio; the pause lasts until
	/// Start runs again.
	/// </summary>
	public void levelComplete()
	{
		levelCompletePannel.SetActive (true);
		controllPanel.SetActive (false);
		AudioListener.pause = true;

	}
	
	/// <summary>
	/// Any trigger tagged fail starts the failure sequence, and entering two such triggers starts
	/// it twice.
	/// </summary>
	void OnTriggerEnter(Collider other) {

		if (other.CompareTag ("fail")) {

			// Started by its string name, which must match the failed method below.
			StartCoroutine("failed");

				}
		}
	
	IEnumerator failed () {
			
			// This object keeps moving for half a second before it is frozen and the panel
			// appears; WaitForSeconds follows Time.timeScale.
			yield return new WaitForSeconds (0.5f);
			controllPanel.SetActive (false);
			gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
			AudioListener.pause=true;
			levelFailedPannel.SetActive (true);
		}



}
