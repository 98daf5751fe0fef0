/*
 * Runs a loading screen. The splash image fades in and out, and the progress bar fills once
 * checkNet reports a connection. st appears when the bar is full, and loadmain starts loading
 * levelname only when online. Drawing uses a 1920 by 1080 virtual layout scaled to the screen.
 */
using UnityEngine;
using System.Collections;

public class loadsence : MonoBehaviour {

private	const float Width = 1920;
private	const float Height = 1080;
	private	AsyncOperation async;
	public Texture2D picturebg;
	public Texture2D bar;
	public Texture2D barbg;
	public Texture2D liftbar;
	public int HP;
	public string levelname;
public	bool showload = true;
	public bool sss;
	public GameObject st;
	public GUISkin ms;
	public bool trbool;
	/// <summary>
	/// Fade phase that moves from 0 to 1 and back; trbool says which way it is moving.
	/// </summary>
	public float tr=0;
public	int dddddd=0;
	public AudioSource bf;




	// Use this for initialization
	void Start()
	{
		



	}
	public void loadmain(){bf.Play();
		checkNet cn=(checkNet) FindObjectOfType(typeof(checkNet));
		// Online only, this starts the load coroutine; offline the call just plays bf.
		if(cn.onnet){
		StartCoroutine (loadSence ());}else{
				
		}}

	IEnumerator loadSence()
	{
		yield return new WaitForSeconds(0.3f);
		
		
		async=	Application.LoadLevelAsync(levelname);
		checkNet cn=(checkNet) FindObjectOfType(typeof(checkNet));
		if(cn.onnet){
		// The level load has already started above; this only decides whether the coroutine waits
		// for it.
		if(HP>97){
		yield return async;
			
		}
		
		
		
		}
	}
	
	void Update (){
		if (!trbool) {
						if (tr<1.0f) {
								// At 1.3 per second each half of the fade takes about 0.77
								// seconds, and the image alpha is 1 - tr.
								tr += Time.deltaTime * 1.3f;
						} else {
								trbool = true;
						}
				} else  {
						if (tr>0f) 
						{
								tr -= Time.deltaTime * 1.3f;
						} else {
								trbool=false;
						}
				}

		checkNet cnn=(checkNet) FindObjectOfType(typeof(checkNet));
	// sss latches true once checkNet is online and is not reset here.
	if(cnn.onnet){sss=true;}
		if(sss){if(Input.GetMouseButtonDown(0)){}	

			}

// HP rises one per frame up to 98, so the bar fills over about 98 frames and st is shown at that
// point.
if(sss){if(HP<98)
		{	HP++;
		if(HP>97){st.SetActive(true);}

		} else 
		{
			HP=98;
		}

}

	}
	void OnGUI() {

		// Example: a 1280 by 720 screen gives a scale of 2/3 on both axes.
		float scaleW = Screen.width/Width;
		float scaleH = Screen.height/Height;



		GUI.skin=ms;		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (scaleW, scaleH, 1));

		if(showload){
	int	bright=HP;
			GUI.DrawTexture(new Rect (44, 999,1832,39),barbg);
			// At HP 98 the bar is 1813 units wide and ends at 1863, inside the backdrop that ends
			// at 1876.
			GUI.DrawTexture(new Rect (50, 1010,bright*18.5f,21),bar);
		checkNet cn=(checkNet) FindObjectOfType(typeof(checkNet));
		if(!cn.onnet){GUI.Label(new Rect (333,888, 888, 888), "Connecting Internet...");}



		}
		

	

		GUI.color = new Color(1,1,1,1-tr);
		
		GUI.DrawTexture(new Rect (Width/2-picturebg.width/2, Height/2-picturebg.height/2,picturebg.width,picturebg.height),picturebg);




}
}
