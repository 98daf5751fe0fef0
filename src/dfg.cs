/*
 * Maps four joysticks, found by name, onto an arm rig each frame. Stick 1 moves "qb", stick 2
 * spins "rot", stick 3 tilts "armmesh" within a clamped range, and stick 4 moves "arm". Moving a
 * stick switches orbit control off and plays sounds on a press. TSshowad swaps "ts" for the ad
 * button.
 */
using UnityEngine;

public class dfg : MonoBehaviour {
	private EasyJoystick mj1;
	public	float mY1;
	private EasyJoystick mj2;
	public	float mY2;
	private EasyJoystick mj3;
	public	float mY3;
	private EasyJoystick mj4;
	public	float mY4;
	public int ffe;
	public  GameObject showadbutton;

	public AudioSource stcarre;
	public AudioSource carre;
	public bool canplay;
	// Use this for initialization
	void Start () {
		canplay=true;
			// The ad button is found while it is still active and then hidden. GameObject.Find
			// cannot locate inactive objects, so TSshowad relies on this stored reference to show
			// it later.
			showadbutton  = GameObject.Find("showad");
		showadbutton.SetActive(false);
		mj1 = GameObject.Find ("1q").GetComponent<EasyJoystick> ();
		mj2 = GameObject.Find ("2q").GetComponent<EasyJoystick> ();
		mj3 = GameObject.Find ("3q").GetComponent<EasyJoystick> ();
		mj4 = GameObject.Find ("4q").GetComponent<EasyJoystick> ();
	}

	public void playsound(){
		stcarre.Play();
		carre.Play();
		canplay=false;
	}
	// Update is called once per frame
	void Update () {
		print (mY1);
		print(	GameObject.Find("middle").transform.localPosition);
		MouseOrbit orbit=(MouseOrbit)FindObjectOfType(typeof(MouseOrbit));
		Mesh mymesh1 = GameObject.Find ("armmesh").GetComponent<MeshFilter>().mesh;

		Vector3[] vertices1 = mymesh1.vertices;
		
		// orbit.control is cleared while any stick is deflected. It is set again on release or once
		// all values are zero.
		if (mj1.JoystickAxis.y != 0 || mj2.JoystickAxis.y != 0 || mj3.JoystickAxis.y != 0 || mj4.JoystickAxis.y != 0)
		{ 
			if (orbit.control == true)
				orbit.control=false;

			// canplay limits playsound to once per press, and releasing the mouse button resets
			// it.
			if(canplay&&Input.GetMouseButton (0))	playsound();

		}
		
		
		if (Input.GetMouseButtonUp(0)){
			carre.Stop();
			canplay=true;
				orbit.control=true;
		}
		
		if (mY1==0&&mY2==0&&mY3==0&&mY4==0)
			if(orbit.control==false)
				
		{
			orbit.control=true;}
		// mY1 and mY4 sum deflection over frames, so they act as positions. mY2 and mY3 take only
		// the current deflection, so they act as rates.
		mY1 += mj1.JoystickAxis.y;
		mY2 = mj2.JoystickAxis.y;
		mY3 = mj3.JoystickAxis.y;
		mY4 += mj4.JoystickAxis.y;
		
		
		GameObject.Find("qb").transform.localPosition = new Vector3(0f, mY1 / 15, 0f);
		


		GameObject.Find("rot").transform.Rotate(0f, 0f, mY2 / 12);
		
		// localEulerAngles.x is reported in 0–360, so these branches hold the tilt between about
		// -2.9 and 6 degrees. Values from 6 to 20 snap back to 5.9, and values from 320 to 357
		// snap to 357.1.
		if(GameObject.Find("armmesh").transform.localEulerAngles.x<6)
		GameObject.Find("armmesh").transform.Rotate( mY3 / 11, 0f, 0f);
		else
		{
			if(GameObject.Find("armmesh").transform.localEulerAngles.x>6&&GameObject.Find("armmesh").transform.localEulerAngles.x<20)
			{
				GameObject.Find("armmesh").transform.localEulerAngles=new Vector3(5.9f, 0f, 0f);
				
			}	
			else
			{
				if(GameObject.Find("armmesh").transform.localEulerAngles.x>357&&GameObject.Find("armmesh").transform.localEulerAngles.x<360)
				{
					GameObject.Find("armmesh").transform.Rotate( mY3 / 11, 0f, 0f);
				}			
				else
				{
					if(GameObject.Find("armmesh").transform.localEulerAngles.x<357&&GameObject.Find("armmesh").transform.localEulerAngles.x>320)
					{
						
						GameObject.Find("armmesh").transform.localEulerAngles=new Vector3(357.1f, 0f, 0f);
						
					}
				}
			}
		}
		

		// Example: a summed mY4 of 30 puts arm at local z = 2.
		GameObject.Find("arm").transform.localPosition = new Vector3(0f,0f, mY4 / 15);
	}
	public void TSshowad(){
		GameObject.Find("ts").SetActive(false);
			print("dddd5rtyu");
		showadbutton.SetActive(true);
	}
}
