/*
 * Pulses the Light's intensity, lowering it at LightMult per second until it reads 0, then raising
 * it until it exceeds 5.
 */
using UnityEngine;
// Flashing light good for police or ambulance lights
[RequireComponent (typeof (Light))]
public class FlashLight : MonoBehaviour
{
	private bool lightswitch = false;
	public float LightMult = 2f;
	
	void Update ()
	{
		if (!light) return;
		
		if (!lightswitch)
		{
			light.intensity -= LightMult*Time.deltaTime;
			if (light.intensity == 0) lightswitch=true; 
		}
		
		if (lightswitch)
		{
			light.intensity += LightMult*Time.deltaTime;
			if (light.intensity > 5) lightswitch=false; 
		}
	}
}
