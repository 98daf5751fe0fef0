/*
 * Shows a splash image and a progress bar, waits two seconds, then loads levelname asynchronously.
 * The bar is driven by HP, which climbs one per frame to 95 and does not follow the load's real
 * progress.
 */
using UnityEngine;
using System.Collections;

public class load : MonoBehaviour {




	/// <summary>
	/// Reference resolution of the splash picture.
	/// </summary>
	private	const float Width = 1920;
	private	const float Height = 1080;
	private	AsyncOperation async;
	public Texture2D picturebg;
	public Texture2D bar;
	public Texture2D barbg;
	public int HP;
	public string levelname;

	// Use this for initialization
	void Start()
	{
		StartCoroutine(loadSence());
	
	


	}

	IEnumerator loadSence()
	{
		yield return new WaitForSeconds(2.0f);


		async=	Application.LoadLevelAsync(levelname);
		yield return async;
		// Runs after the load finishes and keeps this object alive into the new scene.
		DontDestroyOnLoad(transform);
	}

	void Update (){
		if(HP<95)
		{
			HP++;
		} else 
		{
			HP=95;

		}
		print(barbg.width);
			}
	void OnGUI () {
		GUI.DrawTexture(new Rect (0, 0,Width,Height),picturebg);
	
		
		GUI.DrawTexture(new Rect (0, 0,Screen.width,Screen.height),picturebg);
		// Integer math: a 1024-wide bar background at HP 50 gives 512 pixels.
		int  bright=barbg.width*HP/100;
		GUI.DrawTexture(new Rect (Screen.width/2-500, Screen.height/2+268,1024,16),barbg);
		GUI.DrawTexture(new Rect (Screen.width/2-495, Screen.height/2+268,bright,15),bar);
		
			



	}
}
