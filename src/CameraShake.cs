/*
 * Each frame moves the object by ShakeY and flips its sign, shrinking it by ShakeYSpeed every
 * second frame.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public float ShakeY = 10.8f;
	public float ShakeYSpeed = 0.8f;

 	
	
	public void setShake (float someY){
		ShakeY = someY;
	
	}
	void Update ()
	{   
		Vector2  v2 = new Vector2(  0, ShakeY);
		  if (ShakeY < 0)
			ShakeY *= ShakeYSpeed;

        ShakeY = -ShakeY;
		transform.Translate(v2, Space.Self);
		
	}
}
