/*
 * Drives a vehicle selection screen. Mode selects what OnGUI draws and which buttons it turns on.
 * The public button methods change Mode, spend or add saved money, show ads and load other scenes.
 * Money persists in PlayerPrefs under cash, and a purchase stores a flag under the vehicle name
 * subna. OnGUI turns on the current mode's buttons every frame, so closeallbut is used on mode
 * changes to clear buttons left over from the previous mode.
 */
using UnityEngine;
using System.Collections;

public class main : MonoBehaviour {
	private const float Width = 1920;
	private const float Height = 1080;
	public GameObject sub;
	private bool selected;
	public GUISkin skin;
	public GUIStyle myStyle;
	/// <summary>
	/// 0 money bar, 1 ready, 2 locked with price, 3 not enough money, 4 just bought, 5 ad offer.
	/// </summary>
	public int Mode;
	public Texture2D Logo;
	public Texture moneyTex;
	public Texture nucTex;
	public int money=0;
	public int submoney=0;
	public string subna;
	public int nucNum;
	public GameObject buybut;
	public GameObject backbut;
	public GameObject gobut;
	public GameObject restbut;
	public GameObject bacliftbut;
	public GameObject wad;
public GameObject addboom;
/// <summary>
/// Set by ld to start moving the object named subna forward in Update.
/// </summary>
bool go=false;
	/// <summary>
	/// Set once in Start, so the move speed depends on the time since the scene began, not on the
	/// time since go was set.
	/// </summary>
	float startTime;
public GameObject ads;
public AudioSource ssound;
public AudioSource hl;

	/// <summary>
	/// Hides all seven panel buttons; OnGUI then turns back on only those the current mode needs.
	/// </summary>
	void closeallbut(){
		buybut.SetActive(false);
		backbut.SetActive(false);
		gobut.SetActive(false);
		restbut.SetActive(false);
		bacliftbut.SetActive(false);
		wad.SetActive(false);
		addboom.SetActive(false);
	}
	void Start () {
		startTime = Time.time;
		if(PlayerPrefs.HasKey("cash")){
			// Without a saved value, money keeps its default of 0.
			money = PlayerPrefs.GetInt("cash");
		}
	}
	void Update () {

		if(go){
			// Each frame the object moves by this fraction of 120 units. Ten seconds after Start
			// the fraction is 0.005, which is 0.6 units per frame, and Lerp caps it at a full 120.
			float fracJourney =(Time.time-startTime)*0.0005f;
			GameObject.Find(subna).transform.position = Vector3.Lerp(GameObject.Find(subna).transform.position, GameObject.Find(subna).transform.position+new Vector3(0,0,120), fracJourney);
			
			
		}
	}
	public void l1(){
		ssound.Play();
hl.Play();
		StartCoroutine(ld());
		}	
	public void l0(){ssound.Play();Application.LoadLevel("ld0");}
	IEnumerator ld(){
		go=true;
		closeallbut();
		Mode=0;
		yield return new  WaitForSeconds(2.5f);

		// During the 2.5 second wait, Update keeps moving the vehicle forward.
		Application.LoadLevel("ls");
	}
	
	public void drive(){	ssound.Play();Application.LoadLevel("maselect");}
	
	public void tgo(){	ssound.Play();Application.LoadLevel("ld0");}
	public void sgo(){	ssound.Play();Application.LoadLevel("ld1");}
	public void fgo(){	ssound.Play();Application.LoadLevel("ld2");}
	public void cc(){	ssound.Play();Application.LoadLevel("ds");}
		
	public void buy()
	{
		// Same as money >= submoney: with 5000 and a price of 3000, 2000 remains and is saved, and
		// an exact match is allowed and leaves 0.
		if (money>submoney||money==submoney){
			money-=submoney;
			PlayerPrefs.SetInt("cash",money);
			// Marks the vehicle named subna as owned.
			PlayerPrefs.SetInt(subna,1);
			Mode=4;
		}
		else{
		closeallbut();
			Mode=3;
		}
		
	}
	
	
	public void back()
	{
		Application.LoadLevel("Main");
	}

	public void rest()
	{
		ads.SetActive(true);
		}
	public  void adtips(){

		// With these BoxColliders disabled, the objects stop receiving clicks and raycast hits
		// while the ad offer shows; adstart turns them back on.
		GameObject[] controllers = GameObject.FindGameObjectsWithTag("GameController");
		foreach(GameObject controller in controllers){
			controller.GetComponent<BoxCollider>().enabled=false;		}
		
		Mode=5;

		}
		
	public  void adstart(){
		GameObject[] controllers = GameObject.FindGameObjectsWithTag("GameController");
		foreach(GameObject controller in controllers){
			controller.GetComponent<BoxCollider>().enabled=true;		}
		closeallbut();
		print("wad");
		SAds sad=(SAds) FindObjectOfType(typeof(SAds));
		// SAds waits for an ad to become ready on its own, so mode 0 is set here straight away.
		sad.sad();
		Mode=0;
	}
		public void addcash()
	{
		// Adds 1000 and saves at once, so the total survives a restart.
		money+=1000;
		PlayerPrefs.SetInt("cash",money);

	}
		/// <summary>
		/// Each call moves the camera right by 11 times the frame time, 0.22 units at a 0.02 s
		/// frame; cb mirrors this to the left.
		/// </summary>
		public void cg(){GameObject.Find("Main Camera").transform.Translate(Time.deltaTime*11f,0,0,Space.World);}
		public void cb(){GameObject.Find("Main Camera").transform.Translate(-Time.deltaTime*11f,0,0,Space.World);}
	public void OnGUI () {
		
		// The layout uses 1920 by 1080 virtual units, and the matrix stretches them to the actual
		// screen.
		float scaleW = Screen.width / Width;
		float scaleH = Screen.height / Height;
		
	
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (scaleW, scaleH, 1));
		
		if (skin)
			GUI.skin = skin;
		switch(Mode)
		{
		// Mode 0 also resets the time scale to normal speed.
		case 0:	Time.timeScale=1;
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
			GUI.skin.label.alignment = TextAnchor.UpperRight;
			GUI.DrawTexture(new Rect (100,11,400,130),moneyTex);
			GUI.DrawTexture(new Rect (600,11,310,130),nucTex);
			GUI.Label(new Rect (222, 33,111, 30), " "+money, myStyle);	
			GUI.Label(new Rect (735, 33,111, 30), "   "+nucNum, myStyle);	
			break;
		case 1:
			GUI.DrawTexture(new Rect (360, 80, 1200, 800),Logo);
			GUI.Label(new Rect (820, 233,111, 30), " READY ", myStyle);	
			// These buttons are set active on every GUI pass for as long as mode 1 lasts.
			gobut.SetActive(true);
			restbut.SetActive(true);
			addboom.SetActive(true);
			GUI.Label(new Rect (450, 533,111, 30), subna+" is ready to go ", myStyle);	
			break;	
		case 2:
			Screen.lockCursor=false;
			GUI.DrawTexture(new Rect (360, 80, 1200, 800),Logo);

			GUI.Label(new Rect (811, 233,111, 30), " LOCKED ", myStyle);
			GUI.Label(new Rect (400, 533,111, 30), " Own "+subna+" need "+submoney+"$", myStyle);
			buybut.SetActive(true);
			backbut.SetActive(true);
			break;	
		case 3:
			Screen.lockCursor=false;	backbut.SetActive(true);bacliftbut.SetActive(true);
			GUI.DrawTexture(new Rect (360, 80, 1200, 800),Logo);
			GUI.Label(new Rect (811, 233,111, 30), " LOCKED ", myStyle);
			GUI.Label(new Rect (400, 533,111, 30), "You have not enough money  ", myStyle);
			break;	
		case 4:
			Screen.lockCursor=false;
			// Clears buttons left from the locked screen before the ready buttons are shown.
			closeallbut();
			GUI.DrawTexture(new Rect (360, 80, 1200, 800),Logo);
			GUI.Label(new Rect (820, 233,111, 30), " READY ", myStyle);	
			addboom.SetActive(true);
			gobut.SetActive(true);
			restbut.SetActive(true);
			GUI.Label(new Rect (400, 533,111, 30), "Congratulation you own "+subna+"Sub", myStyle);	
			break;	
		case 5:
			Screen.lockCursor=false;
			closeallbut();
			GUI.DrawTexture(new Rect (360, 80, 1200, 800),Logo);
			wad.SetActive(true);
			backbut.SetActive(true);
			GUI.Label(new Rect (400, 533,56, 30), "Watch ad  you can get 10000 money ", myStyle);
			break;	
		}
		
		
	}
}
