/*
 * Runs a menu scene with a scaled immediate-mode GUI whose screen depends on Mode, plus button
 * handlers that change Mode, spend or add cash, and load other scenes. Start reads the saved "lv"
 * and "cash" values from PlayerPrefs, creating them at 0 when absent, and nudges the main camera's
 * height at random. Buying stores cash and writes a flag of 1 under the key named by subna. l1
 * sets go, which pushes the object named subna along z until the next scene loads.
 */
using UnityEngine;
using System.Collections;

public class mainpage:MonoBehaviour
{
    /// <summary>
    /// Set once in Start, so the Update push factor counts from scene start, not from l1.
    /// </summary>
    private float startTime;
	const float Width = 1920f;
	const float Height = 1080f;
	public GameObject sub;
	private bool selected;
	private bool go;
	public GUISkin skin;
	public GameObject ads;
	public GUIStyle myStyle;
	public GUIStyle myStyleb;
	public int Mode = 0;
	public Texture2D Logo;
	public AudioSource ssound;
	public Texture moneyTex;
	public Texture nucTex;
	public Texture levt;
	private int lev;
	public int  money;
	public int submoney;
	public string subna;
	public int nucNum;
	public GameObject buybut;
	public GameObject backbut;
	public GameObject gobut;
	public GameObject restbut;
 	public GameObject bacliftbut;
	
	void closeallbut(){
		buybut.SetActive(false);
		backbut.SetActive(false);
		gobut.SetActive(false);
		restbut.SetActive(false);
		bacliftbut.SetActive(false);
		wad.SetActive(false);
		addboom.SetActive(false);
	
	
	}
	public GameObject wad;
	public GameObject addboom;
	public GameObject adbut;
	public float os = 1f;

	public AudioSource hl;
	
	void Start ()
	{
		Transform cam = GameObject.Find("Main Camera").transform;
		// Random.Range with ints excludes the upper bound, so the offset is -22 to 10 times os.
		cam.position = new Vector3(cam.position.x,cam.position.y+ Random.Range(-22,11)*os,cam.position.z);
		startTime =  Time.time;
		if(!PlayerPrefs.HasKey("lv")){
			PlayerPrefs.SetInt("lv",0);
		}
		else
		{
			// Integer division: a stored value of 45 gives level 2.
			lev = PlayerPrefs.GetInt("lv")/20;
		}
		print(lev);
		
		if(!PlayerPrefs.HasKey("cash")){
			PlayerPrefs.SetInt("cash",0);
		}
		else
		{
			money = PlayerPrefs.GetInt("cash");
		}
		print(money);
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(go)
		{
			// Each frame moves a fraction of the 120-unit step from the current position, so the
			// step itself grows with time: 10 seconds after Start the factor is 0.005 and the
			// object moves 0.6 units that frame.
			float  fracJourney = (Time.time - startTime) * 0.0005f;
			GameObject.Find(subna).transform.position= Vector3.Lerp(  GameObject.Find(subna).transform.position,  GameObject.Find(subna).transform.position+new Vector3(0,0,120),fracJourney);
		
		}
	
	
	}
	
	public void l1 (){
		ssound.Play();
		hl.Play();
		StartCoroutine(ld());
		
	}
	public void l0 (){
		ssound.Play();
		Application.LoadLevel("ld0");
	}
	IEnumerator ld(){
		go = true;
		closeallbut();
		Mode = 0;
		// Keeps the push and sounds running before sbshow loads.
		yield return new WaitForSeconds (2.5f);
		Application.LoadLevel("sbshow");
	}
	
	public void sgo (){
		ssound.Play();
		Application.LoadLevel("ld1");
	}
	
	public void buy (){
		// Equal cash is enough: with 800 and a price of 800, money becomes 0 and Mode 4 follows;
		// with 500, Mode 3 shows.
		if (money > submoney || money == submoney) {
				
						money = money - submoney;
						PlayerPrefs.SetInt ("cash", money);
						PlayerPrefs.SetInt (subna, 1);
						Mode = 4;
				
		} else {
			closeallbut();
						Mode = 3;
				}
	}
	
	public void back (){
		Application.LoadLevel("Main");
	}
	public void rest (){
		ads.SetActive(true);
	}
	public void adtips (){
		foreach (GameObject controller in GameObject.FindGameObjectsWithTag("GameController"))
		{
		// GetComponent is used without a check, so each GameController-tagged object needs a
		// BoxCollider, which this disables.
		controller.GetComponent<BoxCollider>().enabled = false;
		}
		Mode = 5;
	
	}
	
	public void adstart(){
		adbut.SetActive(false);
		print("wad");
		Mode = 6;
	}
	
	public void addcash (){
		money = money+1000;
		PlayerPrefs.SetInt ("cash", money);
	
	}
	
	public void cg(){
		// Pans 11 units per second along world x when called every frame.
		GameObject.Find("Main Camera").transform.Translate(Time.deltaTime*11,0,0,Space.World);
	
	}
	public void cb(){
		GameObject.Find("Main Camera").transform.Translate(-Time.deltaTime*11,0,0,Space.World);
	
	}
	
	
	public void OnGUI(){
		
	 	// Lays out in 1920x1080 units; a 960x540 screen gives ratios of 0.5, halving every
	 	// rectangle.
	 	float widthRatio = Screen.width / Width;
	 	float heightRatio = Screen.height / Height;
	   	GUI.matrix = Matrix4x4.TRS(
	   		Vector3.zero, 
			Quaternion.identity, 
		        new Vector3(widthRatio, heightRatio, 1f));
		
		if (skin) GUI.skin = skin;

		switch (Mode)
		{
			case 0:	
			Time.timeScale =1; 
				GUI.skin.label.alignment = TextAnchor.UpperLeft; 
				GUI.skin.label.alignment = TextAnchor.UpperRight;
				GUI.DrawTexture(new Rect(1,25,410,222),levt);
		
					// Each label is drawn twice, first with myStyleb a few pixels off, then with
					// myStyle over it.
					GUI.Label(new Rect(216, 35, 111, 30),"Lv." +lev,myStyleb);
					GUI.Label(new Rect(13, 149, 111, 30)," "+money,myStyleb);
					
					GUI.Label(new Rect(212, 33, 111, 30),"Lv." +lev,myStyle);
					GUI.Label(new Rect(15, 147, 111, 30)," "+money,myStyle);
					
			
			break;
			
			
			case 1:
				GUI.DrawTexture(new Rect(360, 80, 1200, 800), Logo);
				
				GUI.Label(new Rect(824, 235, 111, 30)," READY ",myStyleb);
				GUI.Label(new Rect(820, 233, 111, 30)," READY ",myStyle);
				
				// Buttons are activated on every GUI pass while this Mode holds.
				gobut.SetActive(true);
				restbut.SetActive(true);
				addboom.SetActive(true);
				
				GUI.Label(new Rect(454, 535, 111, 30),subna+" is ready to go ",myStyleb);
				GUI.Label(new Rect(450, 533, 111, 30),subna+" is ready to go ",myStyle);
			break;
			
			case 2:
				Screen.lockCursor = false;
				GUI.DrawTexture(new Rect(360, 80, 1200, 800), Logo);
				GUI.Label(new Rect(815, 235, 111, 30)," LOCKED ",myStyleb);
				GUI.Label(new Rect(811, 233, 111, 30)," LOCKED ",myStyle);
				
				GUI.Label(new Rect(404, 535, 111, 30)," Own "+subna+" need "+submoney+"$",myStyleb);
				GUI.Label(new Rect(400, 533, 111, 30)," Own "+subna+" need "+submoney+"$",myStyle);
				buybut.SetActive(true);
				backbut.SetActive(true);
			break;
			
		
		  case 3:
				Screen.lockCursor = false;
				backbut.SetActive(true);
				bacliftbut.SetActive(true);
				GUI.DrawTexture(new Rect(360, 80, 1200, 800), Logo);
				GUI.Label(new Rect(815, 235, 111, 30)," LOCKED ",myStyleb);
				
				GUI.Label(new Rect(404, 535, 111, 30),"You have not enough money  ",myStyleb);
				
				GUI.Label(new Rect(811, 233, 111, 30)," LOCKED ",myStyle);
				GUI.Label(new Rect(400, 533, 111, 30),"You have not enough money  ",myStyle);
			break;
			
			
			
			
			
			 case 4:
				Screen.lockCursor = false;
				// Clears every button first, then re-enables only those this screen needs.
				closeallbut();
				
				GUI.DrawTexture(new Rect(360, 80, 1200, 800), Logo);
				GUI.Label(new Rect(824, 235, 111, 30)," READY ",myStyleb);
				GUI.Label(new Rect(820, 233, 111, 30)," READY ",myStyle);
				addboom.SetActive(true);
				gobut.SetActive(true);
				restbut.SetActive(true);
				GUI.Label(new Rect(404, 535, 111, 30),"Congratulation you own "+subna,myStyleb);
				GUI.Label(new Rect(400, 533, 111, 30),"Congratulation you own "+subna,myStyle);
			break;
			
			
			
			
			
			
			case 5:
				Screen.lockCursor = false;
				closeallbut();
				
				GUI.DrawTexture(new Rect(360, 80, 1200, 800), Logo);
				wad.SetActive(true);
				backbut.SetActive(true);
				GUI.Label(new Rect(404, 535, 56, 30),"Watch ad  you can get 3000 money ",myStyleb);
				GUI.Label(new Rect(400, 533, 56, 30),"Watch ad  you can get 3000 money ",myStyle);
			break;
			
			
			case 6:
				closeallbut();
				
				GUI.DrawTexture(new Rect(360, 80, 1200, 800), Logo);
				GUI.Label(new Rect(834, 535, 56, 30),"Get Money  ",myStyleb);
				
				GUI.Label(new Rect(830, 533, 56, 30),"Get Money  ",myStyle);
			break;
				
		}
	
	}

}
