/*
 * Manages the player's cameras and touch input. Cameras is extended in Awake with this object and
 * in Start with the objects named "CamGun" and "CamAim", so those three follow the inspector
 * entries. SwitchCameras cycles which entry is enabled, pinch gestures widen or narrow every
 * camera's field of view, and SwitchViewtoAim toggles between aim and drive layouts. Update turns
 * the joystick's horizontal axis into TankInput.lr and re-enables this camera when none in the
 * list is enabled.
 */
using UnityEngine;

public class CamView : MonoBehaviour
{
	public GameObject aimsys;
	public GameObject drivesys;
	public bool tabbo;   
 
	public GameObject[] Cameras;
	private int indexCamera = 0;

	public AudioSource cambutton;
	
	public GameObject czg;
	
	private EasyJoystick czgmJoystick;
	
	public Vector3 Offset = new Vector3(10f, 0.5f, 10f);

	void OnEnable()
	{
	
		
	}

	void OnDisable()
	{
	}
 
	void On_ButtonUp(string buttonName)
	{
	}
	
	void On_ButtonDown(string buttonName)
	{

	}

	// Call this function to switch between cameras
	public void SwitchCameras ()
	{
		cambutton.Play();
		// indexCamera starts at 0, so the first call enables entry 1; with three entries
		// successive calls give 1, 2, 0, 1.
		indexCamera++;
		if (indexCamera >= Cameras.Length) indexCamera = 0;
 
		// Disable all cameras
		for (int i = 0; i < Cameras.Length; i++)
		{
			if (Cameras[i] && Cameras[i].camera) Cameras[i].camera.enabled = false;
			if (Cameras[i] && Cameras[i].GetComponent<AudioListener>()) Cameras[i].GetComponent<AudioListener>().enabled = false;
		}

		// Enable the target camera
		if (Cameras[indexCamera])
		{
			if (Cameras[indexCamera] && Cameras[indexCamera].camera) Cameras[indexCamera].camera.enabled = true;
			if (Cameras[indexCamera] && Cameras[indexCamera].GetComponent<AudioListener>()) Cameras[indexCamera].GetComponent<AudioListener>().enabled = true;
		}
	}
	
	public void SwitchViewtoAim(){
	cambutton.Play();
		// Depth -1 marks the aim layout as active; this branch switches to drive mode and raises
		// depth to 2, while the else branch enters aim mode and lowers it to -1.
		if(camera.depth==-1){
		aimsys.SetActive(false);
		drivesys.SetActive(true);
		camera.depth = 2;
		rayfire myComponent = (rayfire)FindObjectOfType(typeof(rayfire));
		myComponent.showaim = false;
		myComponent.nv.SetActive(false);
		myComponent.hv.SetActive(false);
		GameUI myComponent2 = (GameUI)FindObjectOfType(typeof(GameUI));
		myComponent2.Mode=0;
		}else{
		aimsys.SetActive(true);
		drivesys.SetActive(false);
		camera.depth = -1;
		rayfire myComponent = (rayfire)FindObjectOfType(typeof(rayfire));
		myComponent.showaim = true;
		myComponent.nv.SetActive(true);
		myComponent.hv.SetActive(true);}
	
	}

	void Awake()
	{
		AddCamera(gameObject);
	}

	public void AddCamera(GameObject cam)
	{
		// Grows the array by one and copies the old entries, so cameras keep the order in which
		// they were added.
		GameObject[] array = new GameObject[Cameras.Length + 1];
		Cameras.CopyTo(array, 0);
 
		Cameras = array;
		Cameras[ array.Length - 1] = cam;
	}
 
	// Use this for initialization
	void Start ()
	{
		aimsys.SetActive(false);
		TouchCam();
		addcam();
		if (czg) czgmJoystick = czg.GetComponent<EasyJoystick>();
	}
	
void TouchCam(){

 	EasyTouch.On_PinchIn += On_PinchIn;
	EasyTouch.On_PinchOut += On_PinchOut;
	
	}
  

 #region Gesture management 
	void UnsubscribeEvent(){
		EasyTouch.On_PinchIn -= On_PinchIn;
		EasyTouch.On_PinchOut -= On_PinchOut;
		
		EasyButton.On_ButtonUp -= On_ButtonUp;
	}
	
	void OnDestroy(){
		UnsubscribeEvent();
	}
	

	void On_PinchIn(Gesture gesture){
		
		// The limit is checked before adding, so the field of view can pass 90 by one step: 89.5
		// plus a step of 2 gives 91.5, after which it stops growing.
		float di = Time.deltaTime*  gesture.deltaPinch;
		print("in" + di);
		
		for (int i = 0; i < Cameras.Length; i++)
		{
		// Every entry must have a Camera component, as .camera is used here without a check.
		if(Cameras[i].camera.fieldOfView < 90)	
		Cameras[i].camera.fieldOfView = Cameras[i].camera.fieldOfView + di ;
		
		}
		
		
		}

	void On_PinchOut(Gesture gesture){
		float dl = Time.deltaTime*  gesture.deltaPinch;
		print("ou" + dl);
		
		for (int i = 0; i < Cameras.Length; i++)
		{
		// Mirrors On_PinchIn, narrowing down to about 55.
		if(Cameras[i].camera.fieldOfView > 55)	
		Cameras[i].camera.fieldOfView = Cameras[i].camera.fieldOfView - dl ;
		
		}
		
		}

	void On_Twist (Gesture gesture){
		
		
		}
		
		
	#endregion
	// Update is called once per frame
	

	void Update ()
	{
		// czgmJoystick is only set in Start when czg is assigned. A zero axis clears lr; a held
		// touch with a nonzero axis sets lr to the axis sign.
		float s = czgmJoystick.JoystickAxis.x;
		if (s == 0){
		TankInput myComponent = (TankInput)FindObjectOfType(typeof(TankInput));
		if( myComponent){
		myComponent.lr = 0;}}
		
		 if (Input.GetMouseButton(0) && s!=0)
		 {
		 	
			
			if(s > 0)
			{	
			TankInput myComponent = (TankInput)FindObjectOfType(typeof(TankInput));
			if(myComponent){myComponent.lr = 1;}
			}else{
			TankInput myComponent = (TankInput)FindObjectOfType(typeof(TankInput));
			if(myComponent){myComponent.lr = -1;}
			}
			
		}
		// Look for an enabled camera and assign it to target
		bool found = false;
		for (int i = 0; i < Cameras.Length; i++)
		{
			if (Cameras[i] && Cameras[i].camera.enabled)
			{ found = true; break; }
		}
 
		// There is no enabled camera in the change array so evoke default behaviour
		if (!found)
		{
			camera.enabled = true;
			if (gameObject.GetComponent<AudioListener>()) gameObject.GetComponent<AudioListener>().enabled = true;
		}
		
		if ( Input.GetMouseButtonUp(0) )
		{
		}
	}
	
	void addcam(){
	
	GameObject cam1 = GameObject.Find("CamGun");
	GameObject cam2 = GameObject.Find("CamAim");
	
	AddCamera(cam1);
	AddCamera(cam2);
	
	}
	public void Break (){
		TankInput myComponent = (TankInput)FindObjectOfType(typeof(TankInput));
		myComponent.goback = 0;
		
		}
	public void Clutch(){
		TankInput myComponent = (TankInput)FindObjectOfType(typeof(TankInput));
		// Cycles goback from 0 to 1, then alternates between 1 and -1 until Break sets it back to
		// 0.
		if(myComponent.goback == 0){
		myComponent.goback = 1;}
		else if(myComponent.goback == 1){
		myComponent.goback = -1;}
		else if(myComponent.goback == -1){
		myComponent.goback = 1;}
	
	
	}
	}
