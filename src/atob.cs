using UnityEngine;
/// <summary>
/// Places this object on the line between startMarker and endMarker.
/// </summary>
public class atob : MonoBehaviour
{
	public Transform startMarker;
	public Transform endMarker;
	
	private float startTime;
	private float journeyLength;
	public Transform target;
	public float speed = 1.0F;
	public float smooth = 5.0F;
	// Use this for initialization
	void Start()
	{
		// If both markers share a position, journeyLength is 0 and fracJourney becomes infinite or
		// NaN.
		startTime = Time.time;
		
		// Calculate the journey length.
		journeyLength = Vector3.Distance(startMarker.position, endMarker.position);
		


	}
	void Update()
	{
		// Distance moved = time * speed.
		float distCovered = (Time.time - startTime) * speed;
		
		// Fraction of journey completed = current distance divided by total distance.
		float fracJourney = distCovered / journeyLength;
		print(fracJourney);

		transform.position = Vector3.Lerp(startMarker.position, endMarker.position, fracJourney);

	}
}
