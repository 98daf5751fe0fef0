/*
 * Drives the battle scripts through the engine: Battle builds the named objects and prefab
 * objects, assigns them to the tank, UI, gun and camera-view components, and takes one Engine.Step
 * before any test acts. Each test then sets input (keys, mouse button, tilt, touches, joystick
 * axis), calls button handlers directly and advances time with Engine.Step or Run. It then asserts
 * on transforms, component fields, PlayerPrefs, drawn GUI text and console output. Host's
 * constructor resets the engine before every test, so no scene carries from one test to the next.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class BattleTests : Host
{
	/// <summary>
	/// Set only by Battle, so the tests that never call it leave these four fields null.
	/// </summary>
	TankInput tank;
	CamView view;
	rayfire gun;
	GameUI ui;

	/// <summary>
	/// The returned object is assigned to the gun as its bullet and flash; SightFiresOncePerReload
	/// then finds the copies by the "(Clone)" suffix that Instantiate appends.
	/// </summary>
	static GameObject Prefab(string name)
	{
		var prefab = new GameObject(name);
		Engine.Prefab(prefab);
		return prefab;
	}

	void Battle()
	{
		// These two pivots are not assigned to any field; TiltTurnsTurretAndRaisesGunWithinLimits
		// reads them back with GameObject.Find.
		new GameObject("TurretPivot");
		new GameObject("GunPivot");
		tank = Add<TankInput>("tank");
		// TankController is stored in Controller so that HitsCostPointsAndFinishShowsTheTime can
		// disable it.
		tank.Controller = tank.gameObject.AddComponent<TankController>();
		// Each camera object gets both a Camera and an AudioListener, because
		// CameraViewsSwitchAndWrap checks the enabled flag of each.
		foreach (string name in new[] { "CamGun", "CamAim", "Camblack", "CamGreem", "CamNomal" })
			new GameObject(name, typeof(Camera), typeof(AudioListener));
		ui = Add<GameUI>("level");
		ui.gameObject.AddComponent<levelscore>();
		ui.gameObject.AddComponent<AudioSource>();
		ui.etcomm = new GameObject("etcomm");
		ui.home = new GameObject("home");
		ui.resumb = new GameObject("resumb");
		ui.restb = new GameObject("restb");
		ui.ads = new GameObject("ads");
		ui.boombut = new GameObject("boombut");
		ui.hf = Add<AudioSource>("hf");
		ui.boomready = Add<AudioSource>("boomready");
		ui.boomlunch = Add<AudioSource>("boomlunch");
		gun = Add<rayfire>("gun");
		gun.nv = new GameObject("nv");
		gun.hv = new GameObject("hv");
		gun.zoombutton = Add<AudioSource>("zoom");
		gun.Bullet = Prefab("bullet");
		gun.fireEffectPrefab = Prefab("flash");
		gun.FirePoint = new GameObject("firepoint").transform;
		view = Add<CamView>("view");
		view.gameObject.AddComponent<Camera>();
		view.gameObject.AddComponent<AudioListener>();
		view.aimsys = new GameObject("aimsys");
		view.drivesys = new GameObject("drivesys");
		view.cambutton = view.gameObject.AddComponent<AudioSource>();
		// Only the GameObject is stored; the tests read the joystick back through
		// GetComponent<EasyJoystick>.
		view.czg = Add<EasyJoystick>("czg").gameObject;
		Engine.Step();
	}

	[Fact]
	public void TankDrivesByGearAndSteeringAndStandsWhileBraking()
	{
		Battle();
		// One Clutch call and Run(1f), which is 50 steps, are expected to put the tank near z = 5.
		// With precision 1, both values are rounded to one decimal place before they are compared.
		view.Clutch();
		Run(1f);
		Assert.Equal(5f, tank.transform.position.z, 1);
		// A joystick x of 0.5 with the mouse button held is expected to set lr to 1 and to turn
		// the tank to a yaw between 29 and 30 degrees after one second.
		view.czg.GetComponent<EasyJoystick>().JoystickAxis = new Vector2(0.5f, 0);
		Input.SetMouseButton(0, true);
		Run(1f);
		Assert.Equal(1f, tank.lr);
		Assert.InRange(tank.transform.eulerAngles.y, 29f, 30f);
		// While B is held, the position after another second must equal the braked position
		// exactly.
		Input.SetKey(KeyCode.B, true);
		Vector3 braked = tank.transform.position;
		Run(1f);
		Assert.Equal(braked, tank.transform.position);
	}

	[Fact]
	public void GearCyclesAndStickCentres()
	{
		Battle();
		var gears = new float[4];
		// goback is recorded after each of three Clutch calls, and then after Break. The expected
		// sequence is 1, -1, 1, then 0.
		for (int i = 0; i < 3; i++) { view.Clutch(); gears[i] = tank.goback; }
		view.Break();
		gears[3] = tank.goback;
		Assert.Equal(new[] { 1f, -1f, 1f, 0f }, gears);
		var stick = view.czg.GetComponent<EasyJoystick>();
		Input.SetMouseButton(0, true);
		// A small deflection of -0.2 already gives lr = -1, and a centred stick gives 0.
		stick.JoystickAxis = new Vector2(-0.2f, 0);
		Engine.Step();
		Assert.Equal(-1f, tank.lr);
		stick.JoystickAxis = new Vector2(0, 0);
		Engine.Step();
		Assert.Equal(0f, tank.lr);
		// Starting from gear 0 after Break, two Clutch calls are expected to leave the tank
		// backing 5 units in one second.
		view.Clutch();
		view.Clutch();
		Run(1f);
		Assert.Equal(-5f, tank.transform.position.z, 1);
	}

	[Fact]
	public void TiltTurnsTurretAndRaisesGunWithinLimits()
	{
		// The tilt is set before Battle, so y is already 0.3 when Battle takes its first step.
		Input.acceleration = new Vector3(0, 0.3f, 0);
		Battle();
		Transform turret = GameObject.Find("TurretPivot").transform, pivot = GameObject.Find("GunPivot").transform;
		Input.acceleration = new Vector3(0.5f, 0.3f, 0);
		Engine.Step();
		// A tilt of x = 0.5 is expected to give a turret yaw of 2.5 degrees after a single step.
		Assert.Equal(2.5f, turret.eulerAngles.y, 2);
		// Each of these x values, with y = 0.4, must leave the turret at 2.5 degrees and the gun
		// pivot at 0.
		foreach (float outside in new[] { 0.1f, -0.15f, 0.9f })
		{
			Input.acceleration = new Vector3(outside, 0.4f, 0);
			Engine.Step();
			Assert.Equal(2.5f, turret.eulerAngles.y, 2);
			Assert.Equal(0f, pivot.localEulerAngles.x);
		}
		Input.acceleration = new Vector3(0, 0.8f, 0);
		Run(1f);
		// Holding y at 0.8 for a second raises the gun to 20 degrees. Holding y at -0.2 lowers it
		// to 355, which is -5 in the 0–360 form that localEulerAngles reports.
		Assert.Equal(20f, pivot.localEulerAngles.x, 2);
		Input.acceleration = new Vector3(0, -0.2f, 0);
		Run(1f);
		Assert.Equal(355f, pivot.localEulerAngles.x, 2);
	}

	[Fact]
	public void HitsCostPointsAndFinishShowsTheTime()
	{
		Battle();
		// Physics.Simulate reports a pair only when one side has a Rigidbody, so the tank's
		// Rigidbody lets the tagged boxes, which have none, register against it.
		tank.gameObject.AddComponent<BoxCollider>();
		tank.gameObject.AddComponent<Rigidbody>();
		tank.Controller.enabled = false;
		var enemy = Add<BoxCollider>("enemy");
		enemy.tag = "gan";
		var plane = Add<BoxCollider>("Plane");
		plane.tag = "gan";
		var wall = Add<BoxCollider>("wall");
		wall.tag = "gan";
		wall.gameObject.isStatic = true;
		var levelscore = ui.GetComponent<levelscore>();
		// Each target is moved onto the tank at the origin for one step and then to z = 9 for the
		// next step, where two unit boxes no longer overlap. Only pairs not touching in the
		// previous step get OnCollisionEnter, so each visit counts once, and enemy is visited
		// twice.
		foreach (Collider hit in new Collider[] { enemy, plane, wall, enemy })
		{
			hit.transform.position = Vector3.zero;
			Engine.Step();
			hit.transform.position = new Vector3(0, 0, 9);
			Engine.Step();
		}
		// The four hits (enemy, Plane, the static wall, enemy) are expected to leave the score at
		// -1 and the UI in Mode 1.
		Assert.Equal(-1, levelscore.point);
		Assert.Equal(1, ui.Mode);
		var detector = Add<GanDetc>("detector");
		detector.gameObject.AddComponent<Rigidbody>();
		detector.gameObject.AddComponent<BoxCollider>();
		detector.transform.position = new Vector3(0, 0, 5);
		// enemy touches the detector at z = 5 twice, and the test expects the score to drop by 2
		// more, to -3.
		for (int i = 0; i < 2; i++)
		{
			enemy.transform.position = new Vector3(0, 0, 5);
			Engine.Step();
			enemy.transform.position = new Vector3(0, 0, 9);
			Engine.Step();
		}
		Assert.Equal(-3, levelscore.point);
		// endtime keeps counting after this, so one more second adds 1 to it.
		float counted = levelscore.endtime;
		Run(1f);
		Assert.Equal(counted + 1f, levelscore.endtime, 2);
	}

	[Fact]
	public void SightFiresOncePerReload()
	{
		Battle();
		// Of two back-to-back fire calls, only one spends a round, leaving 29, and each call is
		// expected to spawn a bullet and a flash clone.
		gun.fire();
		gun.fire();
		Assert.Equal(29, gun.CurrBullet);
		Assert.NotNull(GameObject.Find("bullet(Clone)"));
		Assert.NotNull(GameObject.Find("flash(Clone)"));
		// After 2 s the reload stands at about 0.6 and a shot is still refused. After 3.1 s more,
		// the next shot goes off.
		Run(2f);
		Assert.Equal(0.6f, gun.ReloadingProcess, 1);
		gun.fire();
		Assert.Equal(29, gun.CurrBullet);
		Run(3.1f);
		gun.fire();
		Assert.Equal(28, gun.CurrBullet);
	}

	[Fact]
	public void SightCyclesZoomAndVisionAndShowsTheRange()
	{
		Battle();
		gun.showaim = true;
		Camera nomal = GameObject.Find("CamNomal").GetComponent<Camera>(), green = GameObject.Find("CamGreem").GetComponent<Camera>();
		var zooms = new[] { 33f, 1f, 100f };
		var speeds = new[] { 3f, 1f, 10f };
		var labels = new[] { "6x", "HV", "24", "NV", "1x", "SV" };
		// For press i, the expected field of view is zooms[i], xSpeed is speeds[i] and the labels
		// are labels[2i] and labels[2i+1]. That gives 33°, 3, 6x and HV first; then 1°, 1, 24 and
		// NV with CamGreem at depth 1; then 100°, 10, 1x and SV.
		for (int i = 0; i < 3; i++)
		{
			gun.SCF();
			gun.SCV();
			Engine.Step();
			Assert.Equal(zooms[i], nomal.fieldOfView);
			Assert.Equal(speeds[i], tank.xSpeed);
			Assert.Equal(i == 1, green.depth == 1f);
			Assert.Contains(labels[2 * i], GUI.drawn);
			Assert.Contains(labels[2 * i + 1], GUI.drawn);
		}
		Assert.Equal(1f, nomal.depth);
		Assert.Contains("NOTARGET", GUI.drawn);
		// A unit box centred at z = 13 has its near face at 12.5, and the sight is expected to
		// show the range as 12  M.
		Add<BoxCollider>("target").transform.position = new Vector3(0, 0, 13);
		Engine.Step();
		Assert.Contains("12  M", GUI.drawn);
	}

	[Fact]
	public void CameraViewsSwitchAndWrap()
	{
		Battle();
		// The three SwitchCameras calls select CamGun, then CamAim, then the view's own camera.
		// After each call, only the selected entry in Cameras may have its Camera and
		// AudioListener enabled.
		var order = new[] { "CamGun", "CamAim", "view" };
		foreach (string name in order)
		{
			view.SwitchCameras();
			foreach (GameObject cam in view.Cameras)
			{
				Assert.Equal(cam.name == name, cam.GetComponent<Camera>().enabled);
				Assert.Equal(cam.name == name, cam.GetComponent<AudioListener>().enabled);
			}
		}
		// With every camera in Cameras disabled, one step is expected to turn the view's own
		// camera back on.
		foreach (GameObject cam in view.Cameras) cam.GetComponent<Camera>().enabled = false;
		Engine.Step();
		Assert.True(view.GetComponent<Camera>().enabled);
		view.SwitchViewtoAim();
		Assert.True(view.aimsys.activeSelf && gun.showaim && gun.nv.activeSelf);
		// A second SwitchViewtoAim, made in Mode 1, is expected to hide aimsys, clear showaim,
		// leave hv inactive and reset Mode to 0.
		ui.Mode = 1;
		view.SwitchViewtoAim();
		Assert.False(view.aimsys.activeSelf || gun.showaim || gun.hv.activeSelf);
		Assert.Equal(0, ui.Mode);
	}

	[Fact]
	public void PinchChangesEveryCameraWithinBounds()
	{
		Battle();
		Add<EasyTouch>("touch");
		// CamAim starts at 95 degrees. Touches spread 400, 300 and then 200 apart over three steps
		// are expected to bring the view camera to 64 degrees while CamAim keeps 95.
		GameObject.Find("CamAim").GetComponent<Camera>().fieldOfView = 95f;
		foreach (float spread in new[] { 400f, 300f, 200f })
		{
			Input.touches = new[] { new Touch { position = new Vector2(0, 0) }, new Touch { fingerId = 1, position = new Vector2(spread, 0) } };
			Engine.Step();
		}
		Assert.Equal(64f, view.GetComponent<Camera>().fieldOfView, 2);
		Assert.Equal(95f, GameObject.Find("CamAim").GetComponent<Camera>().fieldOfView);
	}

	[Fact]
	public void PauseResumeAndHome()
	{
		Battle();
		// The pause screen is expected to show this saved value of a as the destroyed-enemy count
		// 3.
		PlayerPrefs.SetInt("a", 3);
		ui.PauseB();
		Engine.Step();
		// Time.time is taken after the pause step and must not move during the following second.
		float paused = Time.time;
		Run(1f);
		Assert.Equal(2, ui.Mode);
		Assert.Equal(paused, Time.time);
		Assert.Contains("PAUSE", GUI.drawn);
		Assert.Contains(" Destroyed Enemy Submarine :  3", GUI.drawn);
		ui.resum();
		Run(1f);
		Assert.Equal(0, ui.Mode);
		Assert.True(ui.etcomm.activeSelf);
		Assert.False(ui.home.activeSelf);
		// After resume, at least 0.9 s of the one-second run must show in Time.time.
		Assert.True(Time.time > paused + 0.9f);
		ui.backhome();
		Engine.Step();
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void WeaponButtonsAndTheBombReload()
	{
		Battle();
		// After the first fireAntMis, the sound is stopped by hand. A press at 1.1 s must not
		// restart it, but a press at 1.3 s must, so the cooldown ends between the two.
		ui.fireAntMis();
		ui.hf.Stop();
		Run(1.1f);
		ui.fireAntMis();
		Assert.False(ui.hf.isPlaying);
		Run(0.2f);
		ui.fireAntMis();
		Assert.True(ui.hf.isPlaying);
		ui.hf.Stop();
		ui.fireT();
		Assert.True(ui.hf.isPlaying);
		ui.fireB();
		Assert.False(ui.boombut.activeSelf);
		Assert.True(ui.boomlunch.isPlaying);
		// The bomb button stays hidden through 8.1 s and is back, with boomready playing, by 8.3
		// s.
		Run(8.1f);
		Assert.False(ui.boombut.activeSelf);
		Run(0.2f);
		Assert.True(ui.boombut.activeSelf);
		Assert.True(ui.boomready.isPlaying);
		ui.ads.SetActive(false);
		ui.rest();
		Assert.True(ui.ads.activeSelf);
	}

	[Fact]
	public void FinishShowsTheTimeAsHoursMinutesSeconds()
	{
		var clock = Add<GameUI>("level");
		clock.ads = new GameObject("ads");
		// One step of 3725 s, which is 1 h 2 min 5 s, runs before levelscore is added, so the
		// finish screen is expected to print 01:02:05.
		Engine.Step(3725f);
		clock.gameObject.AddComponent<levelscore>().end();
		Engine.Step();
		Assert.Equal(3, clock.Mode);
		Assert.Contains("FINISH", GUI.drawn);
		Assert.Contains("TIME:      01:02:05", GUI.drawn);
	}

	[Fact]
	public void AdPromptAfter21SecondsUntilAnAdIsWatched()
	{
		var clock = Add<GameUI>("ui");
		Add<SAds>("ads");
		var prompt = Add<fpvControl>("prompt");
		prompt.cb = true;
		prompt.bb = new GameObject("bb");
		prompt.dw = new GameObject("dw");
		// Nothing shows at 20.9 s. By 21.1 s, Mode is 1 and both bb and dw are active.
		Run(20.9f);
		Assert.False(prompt.bb.activeSelf);
		Run(0.2f);
		Assert.Equal(1, clock.Mode);
		Assert.True(prompt.bb.activeSelf && prompt.dw.activeSelf);
		Assert.Contains("Please Watch Once AD", GUI.drawn);
		Assert.Contains("I swear", Output(prompt.Ssr));
		Assert.Equal(0, clock.Mode);
		// After another 61 s the prompt must still be closed.
		Run(61f);
		Assert.False(prompt.bb.activeSelf);
		Assert.Equal(0, clock.Mode);
	}

	[Fact]
	public void AdPromptClosesAndGoesHome()
	{
		var clock = Add<GameUI>("ui");
		var prompt = Add<fpvControl>("prompt");
		prompt.bb = new GameObject("bb");
		prompt.dw = new GameObject("dw");
		Engine.Step();
		// Both dww and cbb must close bb and reset Mode from 1 to 0.
		foreach (Action close in new Action[] { prompt.dww, prompt.cbb })
		{
			clock.Mode = 1;
			prompt.bb.SetActive(true);
			close();
			Assert.False(prompt.bb.activeSelf);
			Assert.Equal(0, clock.Mode);
		}
		Assert.False(prompt.dw.activeSelf);
		prompt.bc();
		Engine.Step();
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void AdsLogTheirResult()
	{
		var said = new[] { "Ad Finished", "Ad skipped", "I swear" };
		var results = new[] { ShowResult.Finished, ShowResult.Skipped, ShowResult.Failed };
		for (int i = 0; i < 3; i++)
		{
			Engine.Reset();
			Advertisement.result = results[i];
			var ads = Add<SAds>("ads");
			Assert.Contains(said[i], Output(() => Engine.Step()));
			Assert.Contains(said[i], Output(ads.sad));
		}
		string vungle = Output(() => { Add<vunglead>("vungle"); Engine.Step(); });
		// The Vungle ad played line can only follow the init call in the Vungle class, so this
		// check passes only when both lines are logged, in that order.
		Assert.True(vungle.IndexOf("Vungle initialized") < vungle.IndexOf("Vungle ad played"));
	}
}
