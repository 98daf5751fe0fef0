// Stand-in for the EasyTouch plug-in: EasyTouch turns Input.touches into pinch, twist and drag events; joysticks and buttons hold what the finger set.
using UnityEngine;

public class Gesture
{
	public float deltaPinch;
}

public class EasyTouch : MonoBehaviour
{
	public delegate void PinchInHandler(Gesture gesture);
	public delegate void PinchOutHandler(Gesture gesture);
	public delegate void TwistHandler(Gesture gesture);
	public delegate void TwistEndHandler(Gesture gesture);
	public delegate void DragStartHandler(Gesture gesture);
	public delegate void DragEndHandler(Gesture gesture);

	public static event PinchInHandler On_PinchIn;
	public static event PinchOutHandler On_PinchOut;
	public static event TwistHandler On_Twist;
	public static event TwistEndHandler On_TwistEnd;
	public static event DragStartHandler On_DragStart;
	public static event DragEndHandler On_DragEnd;

	bool twoFingers, twisting, dragging;
	float lastDistance, lastAngle;

	void Update()
	{
		Touch[] touches = Input.touches;
		if (touches.Length == 2)
		{
			Vector2 between = touches[1].position - touches[0].position;
			float distance = between.magnitude, angle = Mathf.Atan2(between.y, between.x) * Mathf.Rad2Deg;
			if (twoFingers)
			{
				if (distance < lastDistance && On_PinchIn != null) On_PinchIn(new Gesture { deltaPinch = lastDistance - distance });
				if (distance > lastDistance && On_PinchOut != null) On_PinchOut(new Gesture { deltaPinch = distance - lastDistance });
				if (angle != lastAngle) { twisting = true; if (On_Twist != null) On_Twist(new Gesture()); }
			}
			twoFingers = true;
			lastDistance = distance;
			lastAngle = angle;
		}
		else
		{
			if (twisting && On_TwistEnd != null) On_TwistEnd(new Gesture());
			twoFingers = twisting = false;
		}
		bool moving = touches.Length == 1 && touches[0].phase == TouchPhase.Moved;
		if (moving && !dragging && On_DragStart != null) On_DragStart(new Gesture());
		if (dragging && (touches.Length != 1 || touches[0].phase == TouchPhase.Ended) && On_DragEnd != null) On_DragEnd(new Gesture());
		dragging = moving || (dragging && touches.Length == 1 && touches[0].phase != TouchPhase.Ended);
	}
}

public class EasyJoystick : MonoBehaviour
{
	public Vector2 JoystickAxis;
}

public class EasyButton : MonoBehaviour
{
	public delegate void ButtonUpHandler(string buttonName);
	public static event ButtonUpHandler On_ButtonUp;
}
