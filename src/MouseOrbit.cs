/*
 * Orbits this object around a target by yaw and pitch taken from one-finger drags and device tilt,
 * with scroll-wheel distance and pinch field-of-view zoom, or runs a fading vertical shake
 * instead. Update and the EasyTouch callbacks set the flags movieable and rottank. LateUpdate
 * reads those flags before it adds a touch drag to the x and y angles. While Sdds is set,
 * LateUpdate only shakes and returns early, so orbiting and distance clamping pause.
 */
using UnityEngine;

public class MouseOrbit : MonoBehaviour {
	public Transform target;
	public float distance = 10f;
    public float minDistance = 1.5f;
    public float maxDistance = 15f;
	public float xSpeed = 250f;
	public float ySpeed = 120f;
	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;
	public bool control = true;
	/// <summary>
	/// Set by Update: true while the pointer is above the bottom quarter of the screen, and drag
	/// rotation is ignored below that.
	/// </summary>
	private bool rottank = true;
	private float x;
	private float y;
	public float inix;
	public float iniy;
	public bool movieable;
	public bool Sdds;
	/// <summary>
	/// Current shake offset: its sign flips every frame, and its size shrinks by ShakeYSpeed every
	/// second frame.
	/// </summary>
	public float ShakeY=10.8f;
	public float ShakeYSpeed=0.8f;
	// Use this for initialization

	
	
	void OnEnable()
	{
		EasyTouch.On_DragStart += new EasyTouch.DragStartHandler(On_DragStart);
		EasyTouch.On_DragEnd += new EasyTouch.DragEndHandler(On_DragEnd);
		EasyTouch.On_TwistEnd += new EasyTouch.TwistEndHandler(On_TwistEnd);
		EasyTouch.On_Twist += new EasyTouch.TwistHandler(On_Twist);
	}
	
	
	void OnDisable()
	{
		EasyTouch.On_DragStart -= new EasyTouch.DragStartHandler(On_DragStart);
		EasyTouch.On_DragEnd -= new EasyTouch.DragEndHandler(On_DragEnd);
		EasyTouch.On_TwistEnd -= new EasyTouch.TwistEndHandler(On_TwistEnd);
		EasyTouch.On_Twist -= new EasyTouch.TwistHandler(On_Twist);
	}
	

	void Start () { 
TouchCam();
		// Without an assigned target, the first object tagged Player is used.
		if (!target)
			target = GameObject.FindGameObjectWithTag("Player").transform;
		
        Vector3 angles = transform.eulerAngles;
        // Starting angles come from the current rotation, so the first LateUpdate keeps the
        // present view.
        x = angles.y;
        y = angles.x;
	
		// Make the rigid body not change rotation
       		if (rigidbody)
			rigidbody.freezeRotation = true;
	}
	
	void Update () {

		if(Sdds){}
		if(Input.GetMouseButtonDown(0))
		{
			movieable=true;
		}
		// Example: on a 1000-pixel-high screen a pointer at y=200 gives 0.2, so rottank becomes
		// false.
		if (Input.mousePosition.y/Screen.height>0.25f)
		{
			rottank=true;
		}
		else
		{
			rottank=false;	
		}
	}
	
void On_DragStart(Gesture gesture)
	{
		
	}

	void On_DragEnd(Gesture gesture)
	{
	}
	
    void LateUpdate () {
		if(Sdds){

			Vector2 fsmove= new Vector2(0,ShakeY);
		// Trace with 10.8 and 0.8: moves of +10.8, -10.8, +8.64, -8.64, +6.912 and so on, so each
		// up-down pair cancels and the camera settles back.
		if(ShakeY<0){ShakeY=ShakeY*ShakeYSpeed;}
			ShakeY=-ShakeY;
			transform.Translate(fsmove,Space.Self);

		return ;}
		if (target) {
			if (Input.touchCount == 1) {
				if (Input.GetTouch (0).phase == TouchPhase.Moved && rottank && control && movieable) {
					x += Input.GetAxis ("Mouse X");
					y += Input.GetAxis ("Mouse Y");
				}
			}


			// Tilt within ±0.14 is a dead zone; beyond it the raw tilt value is added to yaw each
			// frame.
			if(Input.acceleration.x>0.14f||Input.acceleration.x<-0.14f)
			{
				x+=Input.acceleration.x;
			}
	
			y = ClampAngle (y, yMinLimit, yMaxLimit);
			// inix and iniy are fixed offsets added on top of the accumulated yaw and pitch.
			Quaternion rotation = Quaternion.Euler (iniy + y, inix + x, 0);
		
		
			// Places the camera distance units behind the target along the rotated view axis; with
			// no rotation and distance 10 that is the target position minus 10 on z.
			Vector3 nextPos = (rotation * new Vector3 (0.0f, 0.0f, -distance) + target.position);
		
			transform.rotation = rotation;
			

			transform.position = nextPos;
			}
		// Example: a scroll of 0.1 at deltaTime 0.02 shortens distance by 0.6, and the result is
		// then kept between minDistance and maxDistance.
		distance += -300  * Input.GetAxis ("Mouse ScrollWheel") * Time.deltaTime;
        
        if(distance < minDistance)
        {
        distance = minDistance;
        }
        else if(distance > maxDistance)
        {
        distance = maxDistance;
        }
    }

	
    /// <summary>
    /// Wraps once by 360, then clamps: 370 becomes 10 and stays 10, while 100 clamps to the default
    /// yMaxLimit of 80.
    /// </summary>
    private static float ClampAngle (float angle, float min, float max) {
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp (angle, min, max);
    }
	
	void On_TouchDown2Fingers(Gesture gesture)
	{
	movieable=false;
	}
	void On_TouchUp2Fingers(Gesture gesture)
	{		movieable=false;
	}
	void On_TwistEnd(Gesture gesture)
	{		movieable=false;
	}
	void On_Twist(Gesture gesture)
	{
	}
	void TouchCam(){
		
		EasyTouch.On_PinchIn += new EasyTouch.PinchInHandler(On_PinchIn);
		EasyTouch.On_PinchOut += new EasyTouch.PinchOutHandler(On_PinchOut);
	}
	void UnsubscribeEvent()
	{
		EasyTouch.On_PinchIn -= new EasyTouch.PinchInHandler(On_PinchIn);
		EasyTouch.On_PinchOut -= new EasyTouch.PinchOutHandler(On_PinchOut);
	}
	

	void On_PinchIn(Gesture gesture)
	{
		// The step scales with frame time: a deltaPinch of 50 at 0.02 s changes the field of view
		// by 1 degree.
		float f=Time.deltaTime * gesture.deltaPinch;
		print ("in"+f);
	// The limit is checked before the step, so the field of view can end slightly past 90, and
	// likewise slightly below 20 when pinching out.
	if(	Camera.main.fieldOfView <90){
			Camera.main.fieldOfView=Camera.main.fieldOfView+f;
		}
	}
	
	void On_PinchOut(Gesture gesture)
	{
		float f=Time.deltaTime * gesture.deltaPinch;
		print ("ou"+f);

		if(	Camera.main.fieldOfView >20){
			Camera.main.fieldOfView=Camera.main.fieldOfView-f;
		}
	}
	
	
	/// <summary>
	/// Pinch handlers are subscribed from Start rather than OnEnable, so they are removed here when
	/// the object is destroyed.
	/// </summary>
	void OnDestroy()
	{
		UnsubscribeEvent();
	}

	/// <summary>
	/// Restarts the shake with a new starting offset; it only moves the camera while Sdds is true.
	/// </summary>
	public void setShake(float someY)
	{
		ShakeY=someY;}
}
