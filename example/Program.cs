using System;
using System.Threading;
using UnityEngine;

// Plays the host for the game's first screen: builds its scene, runs six seconds of frames, taps start once it shows.
class Program
{
	static Texture2D Blank(string name) { return new Texture2D(1024, 16) { name = name }; }

	static void Main()
	{
		var camera = new GameObject("Main Camera", typeof(Camera), typeof(GUIText), typeof(AudioSource)) { tag = "MainCamera" };
		var screen = new GameObject("start screen");
		screen.AddComponent<checkNet>().ocs = camera.GetComponent<AudioSource>();
		var start = screen.AddComponent<loadsence>();
		start.levelname = "main";
		start.picturebg = Blank("splash");
		start.bar = Blank("bar");
		start.barbg = Blank("bar background");
		start.ms = new GUISkin();
		start.st = new GameObject("start button");
		start.st.SetActive(false);
		start.bf = screen.AddComponent<AudioSource>();
		Engine.OnLevelLoaded = level => { if (level == "main") Menu(); };

		bool tapped = false;
		for (int frame = 1; frame <= 300; frame++)
		{
			Engine.Step();
			if (!tapped && start && start.st.activeSelf) { tapped = true; start.loadmain(); }
			if (frame % 50 == 0)
			{
				GameObject cam = GameObject.Find("Main Camera");
				GUIText text = cam ? cam.GetComponent<GUIText>() : null;
				Console.WriteLine("{0} s, level \"{1}\", drawn [{2}], camera text \"{3}\"", frame / 50, Application.loadedLevelName,
					string.Join(" | ", GUI.drawn), text ? text.text : "");
			}
			Thread.Sleep(20);
		}
	}

	static void Menu()
	{
		new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
		new GameObject("vessel");
		var menu = new GameObject("menu").AddComponent<mainpage>();
		menu.Logo = Blank("logo");
		menu.moneyTex = Blank("money");
		menu.nucTex = Blank("nuc");
		menu.levt = Blank("level");
		menu.ssound = menu.hl = menu.gameObject.AddComponent<AudioSource>();
		menu.subna = "vessel";
		menu.buybut = new GameObject("buy");
		menu.backbut = new GameObject("back");
		menu.gobut = new GameObject("go");
		menu.restbut = new GameObject("rest");
		menu.bacliftbut = new GameObject("back lift");
		menu.wad = new GameObject("watch ad");
		menu.addboom = new GameObject("add boom");
		menu.adbut = new GameObject("ad");
		menu.ads = new GameObject("ads");
	}
}
