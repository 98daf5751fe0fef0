/*
 * After a click on the object's collider, vertical mouse motion slides the object along local Z,
 * clamped to -0.5..0.5.
 */
using UnityEngine;

public class mousedown : MonoBehaviour {

	public float offset=0;
	private float sdf;
	// Use this for initialization
	private float jiaz;
	private bool canslider;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			jiaz=Input.GetAxis("Mouse Y");
		}

		if (Input.GetMouseButton(0)&&canslider) {
			// The step is the Mouse Y axis minus its value at press, divided by 100; for example,
			// axis 5 from a start of 0 moves 0.05 per frame.
			transform.localPosition= new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + (Input.GetAxis("Mouse Y")-jiaz) / 100f);
			if (transform.localPosition.z < -0.5f)
			{
				transform.localPosition= new Vector3(transform.localPosition.x, transform.localPosition.y, -0.5f);
			}
			if (transform.localPosition.z > 0.5f)
			{
				transform.localPosition= new Vector3(transform.localPosition.x, transform.localPosition.y, 0.5f);
			}
			
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			canslider=false;
		}
	}
	
	void OnMouseDown() {
		canslider=true;
    }

	void OnMouseUp() {

	}
}
