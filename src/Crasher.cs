using UnityEngine;
///<summary>
///Crasher
///</summary>
public class Crasher : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

    void OnTriggerEnter(Collider other)
    {
                if (other.tag == "beCrash")
        {
			// Destroy takes effect at the end of the frame, so Dead still runs on the car.
			Destroy(other.gameObject);
            car HC = other.transform.GetComponent<car>();
            HC.Dead();


         }

    }
	
	void OnCollisionEnter(Collision collision){
	if (collision.gameObject.tag == "beCrash") {
					// A beCrash object must carry a car component.
					car HC = collision.transform.GetComponent<car> ();
					HC.Dead ();
			}
	}

}
