/*
 * Sweeps this object about its local Y axis and casts a ray along -X, telling the parent's car
 * component to start turning and by how much.
 */
using UnityEngine;

public class rayastcScan : MonoBehaviour {
	// Use this for initialization
	public float df;
	public float rotAng;
	public float scanRate;
	public bool scan = true;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(scan)
		{		
		// PingPong runs from 0 to rotAng, so subtracting half centres the sweep; for example,
		// rotAng 60 sweeps from -30 to 30 degrees.
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, Mathf.PingPong(Time.time * scanRate, rotAng) - (rotAng / 2), 0);
		}
			Ray ray = new Ray(transform.position, -transform.right);
			RaycastHit hit;
			
		if(scan){
	    	if (Physics.Raycast(ray, out hit)) {
			    float distance = hit.distance;
		
			    Debug.DrawLine(transform.position, hit.point, Color.blue);
                if (distance < 8f)
                {
                    transform.parent.GetComponent<car>().collideDetect = 1;
                    // Closer hits give larger turns: a hit at 4 units gives roatAng 25, and a miss
                    // gives 5.
                    transform.parent.GetComponent<car>().roatAng = (1 / distance) * 100;
                }
		    }else
		    {
                 transform.parent.GetComponent<car>().collideDetect = 1; 
			transform.parent.GetComponent<car>().roatAng = 5;
		    }
		}
		
	}
}
