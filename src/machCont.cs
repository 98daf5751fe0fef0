/*
 * Drives the object tagged Player with two on-screen joysticks. Each frame, the "go" joystick's
 * vertical axis pushes it forward, and while the mouse button is held the "go2" horizontal axis
 * turns it. Falling below y = 0 freezes time, and disabling restores time and destroys the player.
 */
using UnityEngine;

public class machCont : MonoBehaviour 
{
private EasyJoystick mJoystick;
	private EasyJoystick nJoystick;
	public float nY ;
	public float mX ;
	public float rg;
	public GameObject macgo;
	
	void OnDisable()
	{
      // Undoes the freeze that Update sets after a fall.
      Time.timeScale=1;
	if(macgo)
		{Destroy(macgo);}
		}
  void Start()
  {
	macgo = GameObject.FindGameObjectWithTag("Player");

	
	macgo.transform.position=GameObject.Find("oritpos").transform.position;
	
	mJoystick = GameObject.Find("go2").GetComponent<EasyJoystick> ();
	nJoystick = GameObject.Find("go").GetComponent<EasyJoystick> ();

	}
	void Update()
	{ 
	if(!macgo)
		{macgo = GameObject.FindGameObjectWithTag("Player");}
      print(macgo.transform.position);

        if(macgo.transform.position.y<0)
        {Time.timeScale=0;}
		nY = nJoystick.JoystickAxis.y;  

		// Scaled by deltaTime, so nY = 1 and rg = 0 gives 1100 × dt per frame.
		macgo.transform.rigidbody.AddRelativeForce(Vector3.forward *(nY+rg/20)*1100*Time.deltaTime);
		
		print(transform.localEulerAngles);
		if (Input.GetMouseButton(0))
		{
		MouseOrbit orbit = (MouseOrbit)FindObjectOfType(typeof(MouseOrbit));

		// This tests mX from the previous press, because mX is refreshed only after this check.
		if(mX != 0)
		{orbit.movieable = false;}
		else
		{orbit.movieable = true;}
		mX = mJoystick.JoystickAxis.x;  								
		macgo.transform.Rotate(Vector3.up * (mX*3+rg/10)*0.05f, Space.Self);
		
		}
  }
}
