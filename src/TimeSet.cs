using UnityEngine;

public class TimeSet : MonoBehaviour
{
    public int TimeToSet;
    public static int Time;
    // Use this for initialization
	void Awake ()
    {
        // This is copied in Awake so Start methods loading with it, such as AllowedTime's, read
        // the set value.
        Time = TimeToSet;
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
