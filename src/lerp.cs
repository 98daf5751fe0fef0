/*
 * Moves the object from startMarker toward endMarker at speed units per second once the object is
 * clicked.
 */
using UnityEngine;
public class lerp : MonoBehaviour
{
	public Transform startMarker;
	public Transform endMarker;
	
	private float startTime;
	private float journeyLength;
	public Transform target;
	public bool go=false;
	public float speed = 1.0F;
	public float smooth = 5.0F;
	// Use this for initialization
	void Start()
	{

		journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
	}
	void Update()
	{
		if (go) {
				float distCovered = (Time.time - startTime) * speed;
				// Example: speed 2 on a 10-unit path reaches the end after 5 s; Vector3.Lerp
				// clamps fractions above 1.
				float fracJourney = distCovered / journeyLength;
				transform.position = Vector3.Lerp (startMarker.position, endMarker.position, fracJourney);
		} 

	}

	void OnMouseDown() {
				startTime = Time.time;
				go = true;
		}
}
