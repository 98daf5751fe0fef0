/*
 * While moving is set, the car advances eng units per frame along local X. While collideDetect is
 * nonzero, it also turns one degree per frame about Y, until collideDetect passes roatAng.
 * rayastcScan sets both of those fields.
 */
using UnityEngine;

public class car : MonoBehaviour {
	
	public bool moving;
	public GameObject Effect;
	
	private LineRenderer lineRenderer;
	public float eng = 0f;

	public int collideDetect = 0;
	public int engMode = 0;
	public float roatAng;
	private float rotateDir = 1f;
	void Start() {
		lineRenderer = gameObject.AddComponent<LineRenderer>();
		lineRenderer.SetWidth(0.05f, 0.05f);	
		engMode = 0;
	}
	
	void Update() {

        if (moving)
        {
            // A rotation quaternion x or z component past ±0.5 means a tilt of about 60° about a
            // single axis. This removes the car component and its RayScan child, and the rest of
            // the frame still runs because Destroy is deferred.
            if (transform.localRotation.x > .5f || transform.localRotation.x < -.5f || transform.localRotation.z > .5f || transform.localRotation.z < -.5f)
            {
                Destroy(transform.GetComponent<car>());
                Destroy(transform.FindChild("RayScan").gameObject);

            }
            {
                transform.Translate(eng, 0, 0);
            }
			Ray ray = new Ray(transform.position + new Vector3(0,0.2f,0), -transform.right);
			RaycastHit hit;
		
	    	if (Physics.Raycast(ray, out hit)) {
			    float distance = hit.distance;

			    Debug.DrawLine(transform.position+ new Vector3(0,0.2f,0), hit.point, Color.blue);
                if (distance < 8f)
				    print(distance);
		    }else
		    {
			    // A ray that hits nothing starts a turn.
			    collideDetect = 1;
		    }
			
			Vector3 forward = transform.TransformDirection(Vector3.left);
			if (Physics.Raycast(transform.position, forward, 11f))
			{
				print("   something in front of the object!");
				Debug.DrawLine(transform.localPosition, forward, Color.gray);
			}

			// Example: with roatAng 5, collideDetect goes from 1 to 6 over five frames, turning
			// five degrees, and then resets to 0.
			if (collideDetect != 0)
			{
				rotateDir = 1f;
				transform.Rotate(0, rotateDir, 0);
				collideDetect++;
				if (collideDetect > roatAng)
				{
					collideDetect = 0;
				}



			}
        }
		
	}
	
	/// <summary>
	/// Spawns Effect at the car's pose if it is set, copying the car's velocity when both have
	/// rigidbodies.
	/// </summary>
	public void Dead() {
		if (Effect){
			GameObject exp;
			exp = (GameObject)Instantiate(Effect, transform.position, transform.rotation);
			if (rigidbody && exp.rigidbody)
				exp.rigidbody.velocity = rigidbody.velocity;
		}
		Destroy(gameObject);
	}
}
