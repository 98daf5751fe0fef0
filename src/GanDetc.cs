/*
 * On hitting a non-static object tagged "gan" and not named "Plane", while pendao is false, calls
 * mp on the first levelscore found.
 */
using UnityEngine;

public class GanDetc : MonoBehaviour {
	bool pendao;
	
	
	void OnCollisionEnter(Collision collision){
		
		if (collision.gameObject.name != "Plane" && !pendao && !collision.gameObject.isStatic && collision.transform.tag == "gan")
		 {
		 	 print("hit");
		 	levelscore myComponent = (levelscore)FindObjectOfType(typeof(levelscore));
					myComponent.mp();
		 	
		 	 print(collision.transform.name);
		 }
	
	}
	
	void Update () {
	
	}
}
