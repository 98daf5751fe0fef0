using UnityEngine;

public class waterinfo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// A single push along its own forward at spawn.
		transform.rigidbody.AddRelativeForce(Vector3.forward * 2210);
		Destroy(gameObject,4);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
