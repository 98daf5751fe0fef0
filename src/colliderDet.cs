/*
 * Destroys the object and spawns explosionPrefab on its first collision, aligned to the contact
 * normal, or once a downward ray finds ground closer than 1 unit.
 */
using UnityEngine;

public class colliderDet : MonoBehaviour {

	public Transform explosionPrefab;
	void OnCollisionEnter(Collision collision)
	{
		// Only the first contact point places and orients the explosion.
		ContactPoint contact = collision.contacts[0];
		Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
		Vector3 position = contact.point;
		
		Instantiate(explosionPrefab, position, rotation);
		Destroy(gameObject);
	}

	void Update(){
		RaycastHit hit;
		if (Physics.Raycast(transform.position, -transform.up, out hit)) {
			float distanceToGround = hit.distance;
			print(distanceToGround);
			print(hit.transform.position);
			
			Debug.DrawLine(transform.position, hit.point, Color.blue);
			if(distanceToGround < 1f){
						Instantiate(explosionPrefab, hit.point, Quaternion.identity);
						Destroy(gameObject);
							
						}
		}
		
		
		
	}

}
