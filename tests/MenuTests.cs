/*
 * Tests the start screen, splash, menus, shop, vehicle selection, carrier viewer and results
 * scripts. StartScreen sets http_proxy to either a closed loopback port or Serve's canned reply,
 * builds the start screen and steps until the camera's GUIText has text. Menu fills a menu
 * script's fields by reflection with new named objects. Loads calls a handler by name and checks
 * the level that loads one step later. Each test calls handlers directly, advances time with Run
 * or Engine.Step, and asserts on level names, Mode, PlayerPrefs, transforms and drawn GUI text.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class MenuTests : Host
{
	static loadsence StartScreen(string proxy)
	{
		Environment.SetEnvironmentVariable("http_proxy", proxy);
		var camera = new GameObject("Main Camera", typeof(Camera), typeof(GUIText), typeof(AudioSource));
		var screen = Add<loadsence>("start screen");
		screen.gameObject.AddComponent<checkNet>().ocs = camera.GetComponent<AudioSource>();
		screen.levelname = "main";
		// One 4×4 texture serves as the background, the bar and the bar's background.
		screen.picturebg = screen.bar = screen.barbg = new Texture2D(4, 4);
		screen.st = new GameObject("st");
		screen.st.SetActive(false);
		screen.bf = screen.gameObject.AddComponent<AudioSource>();
		// Up to 500 steps with a 10 ms sleep after each, which is at least five seconds of wall
		// time, until the GUIText is no longer empty.
		for (int i = 0; i < 500 && camera.GetComponent<GUIText>().text == ""; i++) { Engine.Step(); Thread.Sleep(10); }
		return screen;
	}

	/// <summary>
	/// Opens a loopback listener on a free port and returns its address as an http URL. A
	/// background thread answers every connection with a 200 and the body ok, then closes the
	/// connection.
	/// </summary>
	static string Serve()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		new Thread(() =>
		{
			while (true)
				using (TcpClient client = listener.AcceptTcpClient())
				{
					NetworkStream stream = client.GetStream();
					var reader = new StreamReader(stream);
					// Request headers end at an empty line; a null at the end of the stream also
					// ends the loop.
					while (!string.IsNullOrEmpty(reader.ReadLine())) { }
					byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
					stream.Write(answer, 0, answer.Length);
				}
		}) { IsBackground = true }.Start();
		return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	[Fact]
	public void StartScreenOfflineStaysAndOnlineLoadsTheMenu()
	{
		// Starting and stopping a listener gives a loopback port that nothing listens on, so
		// connections to it are refused.
		var closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		closed.Stop();
		loadsence screen = StartScreen("http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port);
		// Offline, the text reads faile to internet and Connecting Internet... stays drawn.
		// loadmain then loads nothing within a second, and HP stays at 0.
		Assert.Equal(" faile to internet", GameObject.Find("Main Camera").GetComponent<GUIText>().text);
		Assert.Contains("Connecting Internet...", GUI.drawn);
		screen.loadmain();
		Run(1f);
		Assert.Equal("", Application.loadedLevelName);
		Assert.Equal(0, screen.HP);

		Engine.Reset();
		screen = StartScreen(Serve());
		Assert.Equal("connect  to internet", GameObject.Find("Main Camera").GetComponent<GUIText>().text);
		Assert.True(GameObject.Find("Main Camera").GetComponent<AudioSource>().isPlaying);
		while (screen.HP < 97) Engine.Step();
		Assert.False(screen.st.activeSelf);
		Run(1f);
		Assert.Equal(98, screen.HP);
		Assert.True(screen.st.activeSelf);
		Assert.DoesNotContain("Connecting Internet...", GUI.drawn);
		screen.loadmain();
		Run(0.4f);
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void SplashLoadsAfterTwoSecondsAndGoesWithTheOldLevel()
	{
		var splash = Add<load>("splash");
		splash.levelname = "menu";
		splash.picturebg = splash.bar = splash.barbg = new Texture2D(1024, 16);
		// Run(1.96f) is 98 steps, after which HP is 95 and nothing has loaded. Fifteen more steps
		// load menu, destroy the splash (so its bool conversion is false) and leave nothing drawn.
		Run(1.96f);
		Assert.Equal("", Application.loadedLevelName);
		Assert.Equal(95, splash.HP);
		Run(0.3f);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.False(splash);
		Assert.Empty(GUI.drawn);
	}

	/// <summary>
	/// GetField finds only public fields. Listed GameObject fields that T lacks are skipped, but
	/// ssound, hl and subna must exist, since a null FieldInfo would throw. The box tagged
	/// GameController is the pad that adtips and adstart switch.
	/// </summary>
	static T Menu<T>() where T : MonoBehaviour
	{
		new GameObject("Main Camera");
		new GameObject("vessel");
		var menu = Add<T>("menu");
		foreach (string field in new[] { "buybut", "backbut", "gobut", "restbut", "bacliftbut", "wad", "addboom", "adbut", "ads" })
			if (typeof(T).GetField(field) != null) typeof(T).GetField(field).SetValue(menu, new GameObject(field));
		foreach (string field in new[] { "ssound", "hl" })
			typeof(T).GetField(field).SetValue(menu, menu.gameObject.AddComponent<AudioSource>());
		typeof(T).GetField("subna").SetValue(menu, "vessel");
		var pad = Add<BoxCollider>("pad");
		pad.tag = "GameController";
		return menu;
	}

	[Fact]
	public void ShopShowsSavedLevelAndCashAndBuys()
	{
		// A saved lv of 45 is expected to show as Lv.2, and cash of 500 as " 500".
		PlayerPrefs.SetInt("lv", 45);
		PlayerPrefs.SetInt("cash", 500);
		var shop = Menu<mainpage>();
		shop.submoney = 300;
		Engine.Step();
		Assert.Contains("Lv.2", GUI.drawn);
		Assert.Contains(" 500", GUI.drawn);
		// Buying at 300 with 500 cash gives Mode 4, leaves 200 and stores 1 under the vessel's
		// name.
		shop.buy();
		Assert.Equal(4, shop.Mode);
		Assert.Equal(200, PlayerPrefs.GetInt("cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("vessel"));
	}

	[Fact]
	public void ShopBranches()
	{
		var shop = Menu<mainpage>();
		Engine.Step();
		// A price one above money gives Mode 3 and no charge, while an equal price is enough to
		// buy.
		shop.money = 300;
		shop.submoney = 301;
		shop.buy();
		Assert.Equal(3, shop.Mode);
		Assert.Equal(300, shop.money);
		shop.submoney = 300;
		shop.buy();
		Assert.Equal(4, shop.Mode);
		Assert.Equal(0, shop.money);
		shop.addcash();
		Assert.Equal(1000, PlayerPrefs.GetInt("cash"));
		shop.adtips();
		Assert.False(GameObject.Find("pad").GetComponent<BoxCollider>().enabled);
		Assert.Equal(5, shop.Mode);
		shop.adstart();
		Assert.Equal(6, shop.Mode);
		shop.rest();
		Assert.True(shop.ads.activeSelf);
		// cg, one step and two cb calls are expected to leave Main Camera at x = -0.22.
		shop.cg();
		Engine.Step();
		shop.cb();
		shop.cb();
		Assert.Equal(-0.22f, GameObject.Find("Main Camera").transform.position.x, 3);
	}

	[Fact]
	public void ShopSailsTheVesselThenLoads()
	{
		var shop = Menu<mainpage>();
		Transform vessel = GameObject.Find("vessel").transform;
		// After l1 the vessel has moved forward by 2.4 s, and sbshow loads by 2.6 s.
		shop.l1();
		Run(2.4f);
		Assert.True(vessel.position.z > 0);
		Assert.Equal("", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("sbshow", Application.loadedLevelName);
	}

	/// <summary>
	/// The handler is found by public name, so if no such method exists, GetMethod gives null and
	/// Invoke throws.
	/// </summary>
	static void Loads<T>(string handler, string level) where T : MonoBehaviour
	{
		typeof(T).GetMethod(handler).Invoke(Menu<T>(), null);
		Engine.Step();
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void MenuButtonsLoadTheirLevels()
	{
		// Every call shares one scene, so later menus join the object named menu and duplicate
		// Main Camera and vessel.
		Loads<mainpage>("l0", "ld0");
		Loads<mainpage>("sgo", "ld1");
		Loads<mainpage>("back", "Main");
		Loads<main>("drive", "maselect");
		Loads<main>("tgo", "ld0");
		Loads<main>("sgo", "ld1");
		Loads<main>("fgo", "ld2");
		Loads<main>("cc", "ds");
		Loads<main>("back", "Main");
	}

	[Fact]
	public void OlderMenuBuysWithTheSavedCashAndShowsAnAd()
	{
		PlayerPrefs.SetInt("cash", 2500);
		// Sixty seconds of steps run before this menu is built.
		Run(60f);
		var menu = Menu<main>();
		Add<SAds>("ads service");
		menu.submoney = 1200;
		Engine.Step();
		Assert.Contains(" 2500", GUI.drawn);
		menu.buy();
		Assert.Equal(4, menu.Mode);
		Assert.Equal(1300, PlayerPrefs.GetInt("cash"));
		menu.adtips();
		Assert.Equal(5, menu.Mode);
		string log = Output(menu.adstart);
		Assert.True(GameObject.Find("pad").GetComponent<BoxCollider>().enabled);
		Assert.Contains("I swear", log);
		Assert.Equal(0, menu.Mode);
		menu.l1();
		Run(1f);
		// At 1 s the vessel lies between 0.1 and 5 along z, and ls loads by 2.6 s.
		Assert.InRange(GameObject.Find("vessel").transform.position.z, 0.1f, 5f);
		Run(1.6f);
		Assert.Equal("ls", Application.loadedLevelName);
	}

	[Fact]
	public void VehicleSelectionSpawnsSwitchesAndPicks()
	{
		// The object tagged Player, created before the selection, must be gone after the first
		// step.
		new GameObject("old") { tag = "Player" };
		Add<EasyJoystick>("switch");
		var gui = Add<GameGUI>("selection");
		gui.PivotPoint = new GameObject("pivot").transform;
		gui.PivotPoint.position = new Vector3(1, 2, 3);
		gui.Mas = new[] { Add<avationControl>("tank1"), Add<avationControl>("tank2") };
		foreach (avationControl tank in gui.Mas) Engine.Prefab(tank.gameObject);
		Engine.Step();
		Assert.Null(GameObject.FindGameObjectWithTag("Player"));
		Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("tank1").transform.position);
		gui.changetank();
		Engine.Step();
		Assert.Null(GameObject.Find("tank1"));
		Assert.NotNull(GameObject.Find("tank2"));
		gui.changetank();
		Engine.Step();
		Assert.NotNull(GameObject.Find("tank1"));
		// A click at (1950, 980) with the button held is expected to swap tank1 for tank2, as
		// changetank does.
		Input.mousePosition = new Vector3(1950, 1080 - 100, 0);
		Input.SetMouseButton(0, true);
		Engine.Step();
		Assert.Null(GameObject.Find("tank1"));
		Assert.NotNull(GameObject.Find("tank2"));
		gui.load();
		Engine.Step();
		Assert.True(gui.audio.isPlaying);
		Assert.Equal("4", Application.loadedLevelName);
	}

	[Fact]
	public void RateUsOpensTheStorePage()
	{
		var rate = Add<Rateus>("rate");
		// (BindingFlags)36 is Instance (4) plus NonPublic (32), so ru is found although it is not
		// public.
		Assert.Contains("OpenURL https://play.google.com/store/apps/details", Output(() => typeof(Rateus).GetMethod("ru", (System.Reflection.BindingFlags)36).Invoke(rate, null)));
	}

	[Fact]
	public void CarrierViewerTogglesPartsAndFog()
	{
		var viewer = Add<maincontrol>("viewer");
		var parts = new[] { "deck", "jq", "ke", "jz", "ac", "ac2", "cabin" };
		foreach (string part in parts) typeof(maincontrol).GetField(part).SetValue(viewer, new GameObject(part));
		// Each part has a public toggle named C plus the part's name, and calling it twice turns
		// the part off and back on.
		foreach (string part in parts)
		{
			var toggle = typeof(maincontrol).GetMethod("C" + part);
			toggle.Invoke(viewer, null);
			Assert.False(((GameObject)typeof(maincontrol).GetField(part).GetValue(viewer)).activeSelf);
			toggle.Invoke(viewer, null);
			Assert.True(((GameObject)typeof(maincontrol).GetField(part).GetValue(viewer)).activeSelf);
		}
		// fg must flip RenderSettings.fog, whatever value it starts with.
		bool fog = RenderSettings.fog;
		viewer.fg();
		Assert.NotEqual(fog, RenderSettings.fog);
		viewer.bc();
		Engine.Step();
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void ResultsCreateMissingTalliesAndShowThemInStages()
	{
		PlayerPrefs.SetInt("wn", 7);
		var results = Add<score>("results");
		// At 1.9 s wn is 7, esub exists and nothing is drawn. By 2.1 s eight strings are drawn,
		// and two seconds later 24.
		Run(1.9f);
		Assert.Equal(7, results.wn);
		Assert.True(PlayerPrefs.HasKey("esub"));
		Assert.Empty(GUI.drawn);
		Run(0.2f);
		Assert.Contains("7", GUI.drawn);
		Assert.Equal(8, GUI.drawn.Count);
		Run(2f);
		Assert.Equal(24, GUI.drawn.Count);
	}
}
