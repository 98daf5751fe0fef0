/*
 * Shows a pair of prompt objects on a timer and handles their buttons. GameUI's Mode is set to 1
 * while the prompts are up and back to 0 when they close, and Ssr also requests an ad through
 * SAds.
 */
using UnityEngine;

public class fpvControl : MonoBehaviour {

	public bool cb;
	public GameObject bb;
	public GameObject dw;
	// Use this for initialization
	void Start () {

		if(bb){dw.SetActive(false);bb.SetActive(false);}

		if(cb){
			// The first call comes after 21 seconds, then one every 60; the calls keep repeating,
			// but cbu does nothing once Ssr clears cb.
			InvokeRepeating("cbu",21,60);
		}




	}
	
	// Update is called once per frame
	void Update () {

	}
	public void bc(){
		Application.LoadLevel("main");}

	void cbu(){
		if(cb){
			GameUI gga=(GameUI) FindObjectOfType(typeof(GameUI));
			gga.Mode=1;
			bb.SetActive(true);
			dw.SetActive(true);
		}


	}

	public void Ssr(){
		cb=false;
		bb.SetActive(false);
		dw.SetActive(false);
				SAds sa=(SAds) FindObjectOfType(typeof(SAds));
				sa.sad();
				GameUI gg=(GameUI) FindObjectOfType(typeof(GameUI));
		gg.Mode=0;
	}
	public void dww(){
		bb.SetActive(false);
 		dw.SetActive(false);
		GameUI gg=(GameUI) FindObjectOfType(typeof(GameUI));
		gg.Mode=0;
	}
	/// <summary>
	/// Hides only bb, leaving dw visible.
	/// </summary>
	public void cbb(){
		bb.SetActive(false);

		GameUI gg=(GameUI) FindObjectOfType(typeof(GameUI));
		gg.Mode=0;
	}

}
