/*
 * Draws an in-game GUI whose panel is picked by the integer Mode, plus button handlers that play
 * sounds and show or hide pause-menu objects. Handlers only set Mode and object visibility; OnGUI
 * redraws from Mode every frame and, in modes 2 and 3, freezes time with Time.timeScale = 0.
 * Update adds scaled frame time to a clock that the finish panel shows, so the clock stops while
 * paused. The firing methods run coroutines that block or hide controls until a delay passes.
 */
using UnityEngine;
using System.Collections;

public class GameUI : MonoBehaviour {
	private const float Width = 1920f;				// a gui widht, use any desired value
	private const float Height = 1080f;				// a gui height, use any desired value

	public GUISkin skin;
	public Texture2D Logo;
	/// <summary>
	/// Selects the OnGUI panel: 0 running, 1 logo notice, 2 pause, 3 finish; any other value draws
	/// nothing.
	/// </summary>
	public int Mode = 0;
	public float vSliderValue = 0.0f;
	public GUIStyle barstyle;
	public AudioClip button;
    public AudioSource tankeng;

	private AdMobPlugin admob;
	public	GUIStyle myStyle;
	//time
	public bool showScore;
	private float timer;
	private float seconds;
	private float minutes;
	private float hours;

	public int enemySoilder;
	public int enemyTank;
	public bool booleanVtoA;
	public GameObject etcomm;
	public GameObject home ;
	public GameObject resumb ;
	public GameObject restb ;
	private string sn;
	public GameObject boombut;
	public AudioSource boomready;
	public AudioSource boomopen;
	public AudioSource boomlunch;
	public AudioSource buteror;
	public AudioSource hf;
	public GameObject ads;
	/// <summary>
	/// Cleared while fiream runs, so fireAntMis ignores calls for 1.2 seconds of scaled time after
	/// each shot.
	/// </summary>
	public bool ere = true;


	void Awake () {
	}
		
	void Start () {
        timer = 0.0f;
		

	}

	/// <summary>
	/// Callers also set Mode to 0, because case 2 of OnGUI re-enables home and resumb every frame.
	/// </summary>
	public void aboff(){
		home.SetActive (false);
		resumb.SetActive (false);
		restb.SetActive (false);
	}

	void Update () {
		// Time.deltaTime is scaled, so the clock stops while timeScale is 0. Example: timer 3725
		// gives seconds 5, minutes 62.08 then 2.08 after the modulo, and hours 1.03, shown as
		// 01:02:05.
		timer += Time.deltaTime;
		 
		seconds = timer % 60;
		minutes = timer / 60;
		hours = minutes / 60;
		minutes = minutes % 60;
		hours = hours % 24;

	}

	public void fireAntMis(){
		if (ere) {
			StartCoroutine(fiream());
		}
	}

	IEnumerator fiream(){
		hf.Play ();
		ere = false;
		yield return new WaitForSeconds (0.5f);
		print ("am");
		yield return new WaitForSeconds (0.7f);
		ere = true;
	}

	public void fireT(){
		StartCoroutine (fire ());
	}

	public void fireB(){
		boombut.SetActive (false);
		boomlunch.Play ();
		StartCoroutine (fireboom ());
	}

	IEnumerator fire(){
		hf.Play ();
		yield return new WaitForSeconds (1.0f);
		yield return new WaitForSeconds (0.2f);
	}

	/// <summary>
	/// The three waits total 8.2 seconds of scaled time before the button reappears, and they stall
	/// while the game is paused.
	/// </summary>
	IEnumerator fireboom(){
		yield return new WaitForSeconds (2.0f);
		yield return new WaitForSeconds (0.2f);
		yield return new WaitForSeconds (6.0f);
		boomready.Play ();
		boombut.SetActive (true);
	}
	public void rest(){
		ads.SetActive (true);


	}

	public void PauseB(){
		etcomm.SetActive (false);
		home.SetActive (true);
		resumb.SetActive (true);
		ads.SetActive (true);
		audio.Play ();
		booleanVtoA = true;
		Mode = 2;


	}
	public void backhome(){
		aboff ();
		Time.timeScale = 1;
		Mode = 0;
		Application.LoadLevel ("main");

	}


	public void resum(){
		aboff ();
		etcomm.SetActive (true);
		Time.timeScale = 1;
		Mode = 0;


	}

	public void OnGUI(){
		

		// Scales the 1920x1080 layout to the screen; at 1280x720 both factors are about 0.667.
		float rx = Screen.width / Width;						// calculate hor scale
		float ry = Screen.height / Height;						// calculate vert scale
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));//keep gui's size(scale) independent of resolution

		if(skin)											// set GUI skin
			GUI.skin = skin;

		switch(Mode){
		case 0: Time.timeScale = 1;
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;

			break;
		case 1: 
			GUI.DrawTexture(new Rect(100, 100, 1700, 800), Logo);
			GUI.Label (new Rect (566, 266, Screen.width, 30), "Please Watch Once AD", myStyle);

			break;
		case 2: 
			// Runs every frame while paused, so timeScale stays 0 until resum or backhome set it
			// back to 1 and change Mode.
			Time.timeScale = 0;home.SetActive (true);resumb.SetActive (true);ads.SetActive(true);
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.DrawTexture (new Rect (360, 100, 1200, 800), Logo);
			GUI.Label (new Rect (870, 246, Screen.width, 30), "PAUSE", myStyle);
			// Counts come from PlayerPrefs keys, and a missing key reads as 0.
			GUI.Label (new Rect (480, 555, Screen.width, 30), " Destroyed Enemy Submarine :  " + PlayerPrefs.GetInt ("a"), myStyle);
			GUI.Label (new Rect (480, 620, Screen.width, 30), " Destroyed Enemy Helicopter :  " + PlayerPrefs.GetInt ("b"), myStyle);
			GUI.Label (new Rect (480, 688, Screen.width, 30), " Destroyed Enemy warship :  " + PlayerPrefs.GetInt ("c"), myStyle);

			break;
		case 3: ads.SetActive (true);
			Screen.lockCursor = false;
			Time.timeScale = 0;

			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.DrawTexture (new Rect (360, 100, 1200, 800), Logo);
			GUI.Label (new Rect (590, 600, 1256, 1256), "TIME:      "+ Mathf.Floor (hours).ToString ("00")+ ":" + Mathf.Floor (minutes).ToString ("00") +":"+ Mathf.Floor (seconds).ToString ("00"), myStyle);
			GUI.Label (new Rect (850, 166, Screen.width, 30), "FINISH", myStyle);


			break;
		case 4:
			break;
		default:
			break;	
		}
	}

}
