/*
 * Checks the world gameplay scripts: player driving, cars and their ray scanner, crash effects, AI
 * vessels, the rocket launcher, the water turret, the bomb and shells. Each test adds objects
 * through Host, marks clone sources with Engine.Prefab through the Prefab, Vessel and Shell
 * helpers, then steps time. It asserts on positions and angles, on spawned clones found by the
 * "(Clone)" name, and on destroyed objects, which Unity's bool conversion reports as false.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WorldTests : Host
{
	/// <summary>
	/// Marks the added object through Engine.Prefab; the tests then find its instances by name with
	/// "(Clone)" appended.
	/// </summary>
	static T Prefab<T>(string name) where T : Component
	{
		var prefab = Add<T>(name);
		Engine.Prefab(prefab.gameObject);
		return prefab;
	}

	[Fact]
	public void JoysticksDriveThePlayerAndAFallPauses()
	{
		var player = Add<Rigidbody>("player");
		player.tag = "Player";
		// The player is expected to start at the position of oritpos, (0, 5, 0).
		new GameObject("oritpos").transform.position = new Vector3(0, 5, 0);
		EasyJoystick go = Add<EasyJoystick>("go"), go2 = Add<EasyJoystick>("go2");
		Add<MouseOrbit>("Camera");
		var drive = Add<machCont>("drive");
		Engine.Step();
		Assert.Equal(new Vector3(0, 5, 0), player.transform.position);
		go.JoystickAxis = new Vector2(0, 1);
		go2.JoystickAxis = new Vector2(1, 0);
		Run(1f);
		Assert.True(player.transform.position.z > 5f);
		Assert.Equal(0f, player.transform.eulerAngles.y);
		// Holding the button brings in go2's turn, which reaches 7.5 degrees after 1 s.
		Input.SetMouseButton(0, true);
		Run(1f);
		Assert.Equal(7.5f, player.transform.eulerAngles.y, 1);
		// Dropping the player below zero sets the time scale to 0. Disabling drive sets it back to
		// 1, and by then the player has been destroyed.
		player.transform.position = new Vector3(0, -1, 0);
		Engine.Step();
		Assert.Equal(0f, Time.timeScale);
		drive.enabled = false;
		Engine.Step();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(player);
	}

	/// <summary>
	/// A moving car with eng 0.1 and a RayScan child; one step moves it 0.1 along x, and it yaws 1
	/// degree when its ray finds nothing.
	/// </summary>
	static car Car()
	{
		var driven = Add<car>("car");
		driven.moving = true;
		driven.eng = 0.1f;
		new GameObject("RayScan").transform.parent = driven.transform;
		return driven;
	}

	[Fact]
	public void CarDrivesAlongItsXAndTurnsWhenItsRayFindsNothing()
	{
		car driven = Car();
		Engine.Step();
		Assert.Equal(0.1f, driven.transform.position.x, 3);
		Assert.Equal(1f, driven.transform.eulerAngles.y, 2);
		Engine.Reset();
		driven = Car();
		// With the wall present the car does not turn, and 0.2 s at 0.1 per step brings it to x =
		// 1.
		Add<BoxCollider>("wall").transform.position = new Vector3(-5, 0, 0);
		Run(0.2f);
		Assert.Equal(1f, driven.transform.position.x, 3);
		Assert.Equal(0f, driven.transform.eulerAngles.y);
		// Once rolled 90 degrees about z, the car stops moving and its RayScan child is gone.
		driven.transform.rotation = Quaternion.Euler(0, 0, 90);
		Engine.Step();
		Vector3 tipped = driven.transform.position;
		Run(0.1f);
		Assert.Equal(tipped, driven.transform.position);
		Assert.Null(driven.transform.FindChild("RayScan"));
	}

	[Fact]
	public void ScannerTurnsTheCarOnlyForSomethingWithinEight()
	{
		car driven = Car();
		driven.eng = 0f;
		var scan = driven.transform.FindChild("RayScan").gameObject.AddComponent<rayastcScan>();
		// The long far wall keeps the car straight. A collider 12 units to the scanner's left is
		// ignored, while one at 5 turns the car, which ends between 20 and 30 degrees.
		scan.rotAng = 60f;
		var wall = Add<BoxCollider>("wall");
		wall.transform.position = new Vector3(-50, 0, 0);
		wall.size = new Vector3(1, 1, 200);
		Engine.Step();
		var near = Add<BoxCollider>("near");
		near.transform.position = scan.transform.position - scan.transform.right * 12f;
		Engine.Step();
		Assert.Equal(0f, driven.transform.eulerAngles.y);
		near.transform.position = scan.transform.position - scan.transform.right * 5f;
		Run(0.2f);
		Assert.NotEqual(0f, driven.transform.eulerAngles.y);
		Run(0.5f);
		Assert.InRange(driven.transform.eulerAngles.y, 20f, 30f);
	}

	[Fact]
	public void CrasherSpawnsTheEffectWithTheCarsVelocity()
	{
		// The car starts 1.2 from the trigger and moves at -5 on z, so it enters within 0.1 s. It
		// is destroyed, and the wreck clone takes its velocity.
		Add<Crasher>("crasher").gameObject.AddComponent<BoxCollider>().isTrigger = true;
		car crashing = Car();
		crashing.tag = "beCrash";
		crashing.gameObject.AddComponent<BoxCollider>();
		crashing.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, -5);
		crashing.transform.position = new Vector3(0, 0, 1.2f);
		crashing.Effect = Prefab<Rigidbody>("wreck").gameObject;
		Run(0.1f);
		Assert.False(crashing);
		Assert.Equal(new Vector3(0, 0, -5), GameObject.Find("wreck(Clone)").rigidbody.velocity);
	}

	static AIpath Vessel(Vector3 position)
	{
		// Both vessels are instances of one prefab whose bOpenMenu, fy, py and mrg are set before
		// instantiating.
		var prefab = Prefab<AIpath>("vessel");
		prefab.bOpenMenu = true;
		prefab.fy = 1f;
		prefab.py = 0.5f;
		prefab.mrg = 1500f;
		return (AIpath)Object.Instantiate(prefab, position, Quaternion.identity);
	}

	[Fact]
	public void AIVesselSailsBobsTurnsAndLeaves()
	{
		new GameObject("Body");
		AIpath near = Vessel(new Vector3(0, 0, 100)), boat = Vessel(new Vector3(0, 0, 1000));
		Engine.Step();
		// The vessel at z = 100 is gone after one step, while the one at 1000 stays.
		Assert.False(near);
		float low = 0, high = 0;
		// Clamping against the running extreme keeps the lowest and highest heights seen. Over 300
		// steps, the boat bobs by about ±0.5 and moves 0.6 along z without yawing.
		for (int i = 0; i < 300; i++)
		{
			Engine.Step();
			low = Mathf.Clamp(boat.transform.position.y, -9, low);
			high = Mathf.Clamp(boat.transform.position.y, high, 9);
		}
		Assert.InRange(low, -0.52f, -0.48f);
		Assert.InRange(high, 0.48f, 0.52f);
		Assert.Equal(1000.6f, boat.transform.position.z, 1);
		Assert.Equal(0f, boat.transform.eulerAngles.y);
		// A rock ahead sets roah and turns the boat 3 to 5 degrees. Moved to z = 1600, the boat is
		// destroyed within 4.1 s.
		Add<BoxCollider>("rock").transform.position = new Vector3(0, 0, 1200);
		Run(5f);
		Assert.True(boat.roah);
		Assert.InRange(boat.transform.eulerAngles.y, 3f, 5f);
		boat.transform.position = new Vector3(0, 0, 1600);
		Run(4.1f);
		Assert.False(boat);
	}

	[Fact]
	public void LauncherFiresAtRandomGapsFromFiveSeconds()
	{
		var launcher = Add<ymzL>("launcher");
		launcher.gameObject.AddComponent<AudioSource>();
		launcher.rocket = Prefab<Rigidbody>("rocket").gameObject;
		// The loop counts launches by the launcher's child bodies. The first rocket appears just
		// after 5.7 s, and later gaps fall between 0.69 and 1.73 s.
		Run(5.6f);
		var launched = new List<float>();
		while (Time.time < 20f)
		{
			Engine.Step();
			if (launcher.GetComponentsInChildren<Rigidbody>().Length > launched.Count) launched.Add(Time.time);
		}
		Assert.InRange(launched[0], 5.7f, 5.8f);
		for (int i = 1; i < launched.Count; i++) Assert.InRange(launched[i] - launched[i - 1], 0.69f, 1.73f);
		foreach (Rigidbody rocket in launcher.GetComponentsInChildren<Rigidbody>())
		{
			Assert.InRange(rocket.velocity.y, 450f, 650f);
			Assert.InRange(rocket.velocity.x, -150f, 150f);
		}
		launcher.audio.Play();
		Engine.Step();
		Assert.True(launcher.audio.isPlaying);
	}

	[Fact]
	public void WaterTurretFiresEveryFiveSecondsAlongItself()
	{
		var turret = Add<waterfire>("turret");
		turret.transform.rotation = Quaternion.Euler(0, 90, 0);
		turret.Missilewater = Prefab<waterinfo>("water").gameObject;
		turret.Missilewater.AddComponent<Rigidbody>();
		// Facing yaw 90, the water leaves along +x at 44.2. The first clone appears between 0.9
		// and 1.1 s, is gone by 5.1, and another exists by 6.1.
		Run(0.9f);
		Assert.Null(GameObject.Find("water(Clone)"));
		Run(0.2f);
		Assert.Equal(44.2f, GameObject.Find("water(Clone)").rigidbody.velocity.x, 2);
		Run(4f);
		Assert.Null(GameObject.Find("water(Clone)"));
		Run(1f);
		Assert.NotNull(GameObject.Find("water(Clone)"));
	}

	[Fact]
	public void BombExplodesAfterItsJointLetsGo()
	{
		var bomb = Add<bing>("bomb");
		bomb.gameObject.AddComponent<AudioSource>();
		bomb.transform.position = new Vector3(1, 2, 3);
		var joint = bomb.gameObject.AddComponent<CharacterJoint>();
		joint.connectedBody = Add<Rigidbody>("plane");
		// After the joint lets go, the bomb still exists 0.38 s later but is gone by 0.78 s,
		// leaving a boom clone at its position.
		Run(1f);
		joint.connectedBody = null;
		Run(0.38f);
		Assert.True(bomb);
		Run(0.4f);
		Assert.False(bomb);
		Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("boom(Clone)").transform.position);
	}

	static colliderDet Shell()
	{
		// A shell with a body and a collider, with its explosion object marked as a prefab.
		var shell = Add<colliderDet>("shell");
		shell.gameObject.AddComponent<Rigidbody>();
		shell.gameObject.AddComponent<BoxCollider>();
		shell.explosionPrefab = new GameObject("explosion").transform;
		Engine.Prefab(shell.explosionPrefab.gameObject);
		return shell;
	}

	[Fact]
	public void ShellExplodesAtTheContactFacingItsNormal()
	{
		colliderDet shell = Shell();
		// With the wall at x = 0.8, the explosion lands at 0.4 with its up pointing along -x.
		Add<BoxCollider>("wall").transform.position = new Vector3(0.8f, 0, 0);
		Engine.Step();
		Assert.False(shell);
		Transform explosion = GameObject.Find("explosion(Clone)").transform;
		Assert.Equal(0.4f, explosion.position.x, 3);
		Assert.Equal(-1f, explosion.up.x, 3);
	}

	[Fact]
	public void ShellExplodesOverGroundWithinOne()
	{
		Shell();
		var ground = Add<BoxCollider>("ground");
		// Ground 1.6 below triggers nothing, while ground 1.4 below produces an explosion at y =
		// -0.9.
		ground.transform.position = new Vector3(0, -1.6f, 0);
		Engine.Step();
		Assert.Null(GameObject.Find("explosion(Clone)"));
		ground.transform.position = new Vector3(0, -1.4f, 0);
		Engine.Step();
		Assert.Equal(-0.9f, GameObject.Find("explosion(Clone)").transform.position.y, 3);
	}
}
