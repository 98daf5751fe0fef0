/*
 * Exercises the camera, input, image-effect and tracking scripts by building scenes with the Host
 * helpers, setting the Input fakes and stepping the Engine, then asserting on transforms and
 * component state. Orbit and Eye build the camera rigs that most tests start from. Drag and Click
 * set input that later steps read, so input has to be in place before the Step or Run call meant
 * to see it. Input stays as set until a test overwrites it, which lets a test press once and hold
 * through a Run.
 */
using System.Reflection;
using UnityEngine;
using Vuforia;
using Xunit;

public class ViewTests : Host
{
	/// <summary>
	/// Puts a MouseOrbit, a Camera and the MainCamera tag on one object and gives it a new target,
	/// adds an EasyTouch, then takes one step before returning; the first test expects the camera
	/// to sit at (0, 0, -10) by then.
	/// </summary>
	static MouseOrbit Orbit()
	{
		var orbit = Add<MouseOrbit>("Camera");
		orbit.gameObject.AddComponent<Camera>();
		orbit.tag = "MainCamera";
		orbit.target = new GameObject("target").transform;
		Add<EasyTouch>("touch");
		Engine.Step();
		return orbit;
	}

	/// <summary>
	/// Holds the left button at (960, 800), reports one moved touch and sets one axis, all left in
	/// place for the following steps; large values push the orbit to its limits quickly.
	/// </summary>
	static void Drag(string axis, float value)
	{
		Input.mousePosition = new Vector3(960, 800, 0);
		Input.SetMouseButton(0, true);
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved } };
		Input.SetAxis(axis, value);
	}

	[Fact]
	public void DragAndTiltOrbitTheTargetAndADragEndKeepsTheAngles()
	{
		MouseOrbit orbit = Orbit();
		Assert.Equal(new Vector3(0, 0, -10), orbit.transform.position);
		Drag("Mouse X", 3f);
		Run(0.3f);
		// Mouse X at 3, held for 0.3 s, gives a 45 degree yaw, and the distance from the target
		// stays 10.
		Assert.Equal(45f, orbit.transform.eulerAngles.y, 2);
		Assert.Equal(10f, orbit.transform.position.magnitude, 3);
		// Once the touch has ended and touches are cleared, tilt is read: an x acceleration of 0.1
		// leaves the yaw alone, while -0.5 turns it by half a degree.
		Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
		Engine.Step();
		Input.touches = new Touch[0];
		Input.acceleration = new Vector3(0.1f, 0, 0);
		Engine.Step();
		Assert.Equal(45f, orbit.transform.eulerAngles.y, 2);
		Input.acceleration = new Vector3(-0.5f, 0, 0);
		Engine.Step();
		Assert.Equal(44.5f, orbit.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void PitchZoomAndFieldOfViewStayWithinLimits()
	{
		MouseOrbit orbit = Orbit();
		Drag("Mouse Y", 50f);
		Run(0.1f);
		// Pitch stops at 80 going up and at 340, that is -20, going down, however large the drag.
		Assert.Equal(80f, orbit.transform.eulerAngles.x, 2);
		Drag("Mouse Y", -50f);
		Run(0.1f);
		Assert.Equal(340f, orbit.transform.eulerAngles.x, 2);
		// Scrolling in stops the distance at 1.5, and scrolling out stops it at 15.
		Input.SetAxis("Mouse ScrollWheel", 1f);
		Run(0.1f);
		Assert.Equal(1.5f, orbit.distance);
		Input.SetAxis("Mouse ScrollWheel", -1f);
		Run(0.2f);
		Assert.Equal(15f, orbit.distance);
		Camera camera = orbit.GetComponent<Camera>();
		// Two-touch spreads of 1000, 500 and back to 1000 pixels pinch in and out again, so the
		// field of view ends at 60.
		foreach (float spread in new[] { 1000f, 500f, 1000f })
		{
			Input.touches = new[] { new Touch(), new Touch { position = new Vector2(spread, 0) } };
			Engine.Step();
		}
		Assert.Equal(60f, camera.fieldOfView, 3);
		// A field of view set to 19 is expected to stay at 19 when the next pinch widens.
		camera.fieldOfView = 19f;
		Input.touches = new[] { new Touch(), new Touch { position = new Vector2(1500, 0) } };
		Engine.Step();
		Assert.Equal(19f, camera.fieldOfView);
	}

	[Fact]
	public void OrbitShakesInsteadWhenSet()
	{
		MouseOrbit orbit = Orbit();
		// With Sdds set, consecutive steps move the camera up 10.8, down 10.8, then up 8.64, so
		// the third swing is 0.8 of the first.
		orbit.Sdds = true;
		var moves = new float[3];
		for (int i = 0; i < 3; i++)
		{
			float y = orbit.transform.position.y;
			Engine.Step();
			moves[i] = orbit.transform.position.y - y;
		}
		Assert.Equal(new[] { 10.8f, -10.8f, 8.64f }, moves, (a, b) => System.Math.Abs(a - b) < 1e-3f);
	}

	[Fact]
	public void TappedVesselBecomesTheTargetAndRightsItself()
	{
		MouseOrbit orbit = Orbit();
		var vessel = Add<macon>("vessel");
		vessel.gameObject.AddComponent<BoxCollider>();
		Run(3.5f);
		// A click at screen centre, 960 by 540, hits the vessel's box collider and makes the
		// vessel the orbit target.
		Input.mousePosition = new Vector3(960, 540, 0);
		Input.SetMouseButton(0, true);
		Engine.Step();
		Assert.Same(vessel.transform, orbit.target);
		vessel.transform.localEulerAngles = new Vector3(20, 30, 10);
		// After being tilted, the vessel keeps its angles for 2.9 s. Within the next 0.5 s, x and
		// z ease back toward zero while y stays at 30. The last step checks that x is still
		// falling.
		Run(2.9f);
		Assert.Equal(20f, vessel.transform.localEulerAngles.x, 2);
		Run(0.5f);
		Vector3 angles = vessel.transform.localEulerAngles;
		Assert.InRange(angles.x, 1f, 10f);
		Assert.InRange(angles.z, 0.5f, 5f);
		Assert.Equal(30f, angles.y, 2);
		Engine.Step();
		Assert.True(vessel.transform.localEulerAngles.x < angles.x);
	}

	[Fact]
	public void ExcavatorSticksMoveItsPartsWithSound()
	{
		// The named parts exist before the digger is added. The first step removes showad, and
		// only TSshowad brings it back, removing ts.
		foreach (string part in new[] { "qb", "arm", "rot", "middle", "ts", "showad" }) new GameObject(part);
		new GameObject("armmesh", typeof(MeshFilter));
		var sticks = new EasyJoystick[4];
		// The sticks are named 1q, 2q, 3q and 4q.
		for (int i = 0; i < 4; i++) sticks[i] = Add<EasyJoystick>(i + 1 + "q");
		MouseOrbit orbit = Orbit();
		var digger = Add<dfg>("digger");
		digger.stcarre = Add<AudioSource>("start sound");
		digger.carre = Add<AudioSource>("engine sound");
		Engine.Step();
		Assert.Null(GameObject.Find("showad"));
		foreach (EasyJoystick stick in sticks) stick.JoystickAxis = new Vector2(0, 1);
		Input.SetMouseButton(0, true);
		Run(0.2f);
		// While the button is held and the sticks push, orbit.control is off and the engine sound
		// plays. After 0.2 s the parts have moved 10/15, 10/15, 10/12 and 10/11.
		Assert.False(orbit.control);
		Assert.True(digger.carre.isPlaying);
		Assert.Equal(10f / 15, GameObject.Find("qb").transform.localPosition.y, 3);
		Assert.Equal(10f / 15, GameObject.Find("arm").transform.localPosition.z, 3);
		Assert.Equal(10f / 12, GameObject.Find("rot").transform.localEulerAngles.z, 3);
		Assert.Equal(10f / 11, GameObject.Find("armmesh").transform.localEulerAngles.x, 3);
		Input.SetMouseButton(0, false);
		Engine.Step();
		Assert.False(digger.carre.isPlaying);
		Assert.True(orbit.control);
		Run(2f);
		// With the button released, the stick axes still move armmesh: it reaches about 6 degrees
		// after 2 s, and reversing stick 3 carries it past zero to about 357.
		Assert.InRange(GameObject.Find("armmesh").transform.localEulerAngles.x, 5.9f, 6.1f);
		sticks[2].JoystickAxis = new Vector2(0, -1);
		Run(3f);
		Assert.InRange(GameObject.Find("armmesh").transform.localEulerAngles.x, 356.9f, 357.2f);
		digger.TSshowad();
		Assert.Null(GameObject.Find("ts"));
		Assert.NotNull(GameObject.Find("showad"));
	}

	[Fact]
	public void GrayscaleSetsItsMaterialAndDestroysItWhenDisabled()
	{
		var effect = Add<GrayscaleEffect>("camera");
		effect.shader = new Shader();
		effect.textureRamp = new Texture2D(4, 4);
		effect.rampOffset = 0.3f;
		Engine.Step();
		Assert.True(effect.enabled);
		// OnRenderImage and the material property are not public, so they are reached by
		// reflection. After the render call, the material holds the ramp texture and the offset.
		typeof(GrayscaleEffect).GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(effect, new object[] { new RenderTexture(), new RenderTexture() });
		var material = (Material)typeof(ImageEffectBase).GetProperty("material", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(effect);
		Assert.Same(effect.textureRamp, material.GetTexture("_RampTex"));
		Assert.Equal(0.3f, material.GetFloat("_RampOffset"));
		// Disabling the component destroys the material, and Unity's bool conversion then reports
		// it as false.
		effect.enabled = false;
		Assert.False(material);
	}

	[Fact]
	public void GrayscaleDisablesItselfWithoutSupport()
	{
		// Three failure cases share one step: no shader, an unsupported shader, and no
		// image-effect support. The SystemInfo flag is set back right after the step.
		GrayscaleEffect missing = Add<GrayscaleEffect>("no shader"), unsupported = Add<GrayscaleEffect>("unsupported");
		unsupported.shader = new Shader { isSupported = false };
		SystemInfo.supportsImageEffects = false;
		var noEffects = Add<GrayscaleEffect>("no effects");
		noEffects.shader = new Shader();
		Engine.Step();
		SystemInfo.supportsImageEffects = true;
		Assert.False(missing.enabled || unsupported.enabled || noEffects.enabled);
	}

	/// <summary>
	/// Presses at screen centre for one step and releases without stepping, so the next step sees
	/// the button up.
	/// </summary>
	static void Click()
	{
		Input.mousePosition = new Vector3(960, 540, 0);
		Input.SetMouseButton(0, true);
		Engine.Step();
		Input.SetMouseButton(0, false);
	}

	static Camera Eye()
	{
		// A main camera 10 units back on z, with the default rotation looking along +z.
		var eye = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
		eye.transform.position = new Vector3(0, 0, -10);
		return eye.GetComponent<Camera>();
	}

	[Fact]
	public void ClickSendsTheObjectBetweenMarkersAndRestarts()
	{
		Eye();
		var mover = Add<lerp>("mover");
		mover.gameObject.AddComponent<BoxCollider>();
		mover.startMarker = new GameObject("start").transform;
		mover.endMarker = new GameObject("end").transform;
		mover.endMarker.position = new Vector3(0, 0, 4);
		Engine.Step();
		// The click starts a 4 unit trip that is halfway after 2 s and at the end by 5 s; a second
		// click starts it again from the start marker.
		Click();
		Run(2f);
		Assert.Equal(2f, mover.transform.position.z, 1);
		Run(3f);
		Assert.Equal(4f, mover.transform.position.z);
		Click();
		Engine.Step();
		Assert.InRange(mover.transform.position.z, 0f, 0.05f);
		// After Engine.Reset, atob with speed 2 reaches x = 3.96 on the 10 unit line in 2 s.
		Engine.Reset();
		var line = Add<atob>("line");
		line.startMarker = new GameObject("a").transform;
		line.endMarker = new GameObject("b").transform;
		line.endMarker.position = new Vector3(10, 0, 0);
		line.speed = 2f;
		Run(2f);
		Assert.Equal(3.96f, line.transform.position.x, 2);
	}

	[Fact]
	public void SliderMovesOnlyWhenGrabbedAndWithinHalf()
	{
		Eye();
		var slider = Add<mousedown>("slider");
		slider.gameObject.AddComponent<BoxCollider>();
		// Holding at (0, 0) without first clicking the slider leaves it where it is.
		Input.mousePosition = new Vector3(0, 0, 0);
		Input.SetMouseButton(0, true);
		Input.SetAxis("Mouse Y", 10f);
		Run(0.1f);
		Assert.Equal(0f, slider.transform.localPosition.z);
		Input.SetMouseButton(0, false);
		Engine.Step();
		Input.SetAxis("Mouse Y", 0f);
		// Once Click has grabbed the slider, Mouse Y at 10 moves it 0.1 per step, stopping at +0.5
		// and at -0.5.
		Click();
		Input.SetMouseButton(0, true);
		Input.SetAxis("Mouse Y", 10f);
		Engine.Step();
		Assert.Equal(0.1f, slider.transform.localPosition.z, 3);
		Run(1f);
		Assert.Equal(0.5f, slider.transform.localPosition.z);
		Input.SetAxis("Mouse Y", -100f);
		Run(0.1f);
		Assert.Equal(-0.5f, slider.transform.localPosition.z);
		Input.SetMouseButton(0, false);
		Engine.Step();
		// After a release, pressing away from the slider does not grab it again.
		Input.SetMouseButton(0, true);
		Input.mousePosition = new Vector3(0, 0, 0);
		Input.SetAxis("Mouse Y", 100f);
		Run(0.1f);
		Assert.Equal(-0.5f, slider.transform.localPosition.z);
	}

	[Fact]
	public void TiltBeyondATenthTurnsRot()
	{
		Add<rotdfk>("tilt");
		Transform rot = new GameObject("rot").transform;
		// 0.1 changes nothing, while -0.5 turns rot by -0.5 degrees, read back as 359.5.
		Input.acceleration = new Vector3(0.1f, 0, 0);
		Engine.Step();
		Assert.Equal(0f, rot.localEulerAngles.z);
		Input.acceleration = new Vector3(-0.5f, 0, 0);
		Engine.Step();
		Assert.Equal(359.5f, rot.localEulerAngles.z, 2);
	}

	[Fact]
	public void TargetShowsItsContentOnlyWhileFound()
	{
		var target = Add<ImageTargetBehaviour>("target");
		target.TrackableName = "marker";
		target.gameObject.AddComponent<DefaultTrackableEventHandler>();
		var model = new GameObject("model", typeof(Renderer), typeof(BoxCollider));
		model.transform.parent = target.transform;
		var hidden = new GameObject("hidden", typeof(Renderer));
		hidden.transform.parent = model.transform;
		hidden.SetActive(false);
		Engine.Step();
		// The odd indices are the found states DETECTED, TRACKED and EXTENDED_TRACKED. Each update
		// has to switch every child renderer and collider, including the one on the inactive
		// child.
		var statuses = new[] { TrackableBehaviour.Status.NOT_FOUND, TrackableBehaviour.Status.DETECTED, TrackableBehaviour.Status.UNKNOWN,
			TrackableBehaviour.Status.TRACKED, TrackableBehaviour.Status.UNDEFINED, TrackableBehaviour.Status.EXTENDED_TRACKED };
		for (int i = 0; i < statuses.Length; i++)
		{
			target.OnTrackerUpdate(statuses[i]);
			bool found = i % 2 == 1;
			Assert.Equal(found, hidden.GetComponent<Renderer>().enabled);
			Assert.Equal(found, model.GetComponent<Renderer>().enabled);
			Assert.Equal(found, model.GetComponent<BoxCollider>().enabled);
		}
		// Each concrete Vuforia behaviour has to be found through its abstract base type.
		var behaviours = new GameObject("AR camera", typeof(BackgroundPlaneBehaviour), typeof(CloudRecoBehaviour), typeof(CylinderTargetBehaviour), typeof(HideExcessAreaBehaviour));
		Assert.NotNull(behaviours.GetComponent<BackgroundPlaneAbstractBehaviour>());
		Assert.NotNull(behaviours.GetComponent<CloudRecoAbstractBehaviour>());
		Assert.NotNull(behaviours.GetComponent<CylinderTargetAbstractBehaviour>());
		Assert.NotNull(behaviours.GetComponent<HideExcessAreaAbstractBehaviour>());
	}
}
