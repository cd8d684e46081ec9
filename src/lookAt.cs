using UnityEngine;

/// <summary>
/// Turns this object to face the object tagged "Player" every frame. It is disabled when boarding
/// starts so the walk direction takes over.
/// </summary>
public class lookAt : MonoBehaviour {

	Transform target;
	
	// Use this for initialization
	void Start () {

				// Throws if no object is tagged "Player" when this starts.
				target = GameObject.FindWithTag ("Player").transform;
		}
	
	// Update is called once per frame
	void Update () {

				transform.LookAt (target);

		}
}
