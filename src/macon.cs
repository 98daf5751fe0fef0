/*
 * Eases a tipped object back upright and makes the camera orbit it when clicked.
 */
using UnityEngine;

public class macon : MonoBehaviour {

	public bool ab;
	public bool setab;
	public float dt;

	void Start () 
	{
	}
	void Update () 
	{
		if(transform.localEulerAngles.x!=0||transform.localEulerAngles.z!=0)
		{
			print ("waile");
			zh();
		}
		else
		{
			dt = Time.time;
		}
		
	}
	void zh()
	{
		// The fraction is negative until 3 s after dt, the last upright frame, so nothing moves
		// until then; it reaches 1 at 8 s.
		float x = Mathf.LerpAngle(transform.localEulerAngles.x, 0, (Time.time-dt-3) * 0.2f);
		float z = Mathf.LerpAngle(transform.localEulerAngles.z, 0, (Time.time-dt-3) * 0.2f);
		transform.localEulerAngles = new Vector3(x, transform.localEulerAngles.y,z);
 
	}
	

	void OnMouseDown ()
	{
		GameObject.Find("Camera").GetComponent<MouseOrbit>().target = transform;
		print("hit me"+transform.name);
	}
}
