/*
 * Spawns Missilewater at this object's position and rotation every 5 s, starting after 1 s.
 */
using UnityEngine;

public class waterfire : MonoBehaviour {
	public GameObject Missilewater;
	

	
	void Start()
	{
		InvokeRepeating("iws",1f, 5f);
	}
	
	void Update()
	{}
	
	void iws()
	{
		Quaternion nq= transform.rotation;

		
		Instantiate(Missilewater, transform.position, nq);
		

	}

}
