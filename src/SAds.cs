/*
 * Initializes the ads service on Start and shows one ad as soon as it is ready; sad repeats that
 * for callers such as fpvControl and main.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
public class SAds : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		
	}
	void Start () {

		Advertisement.Initialize("YOUR_GAME_ID", false);
		StartCoroutine(ShowAdWhenReady());
	}

	/// <summary>
	/// Polls readiness once per frame, then shows the default placement with AdCallbackhandler as
	/// the result callback.
	/// </summary>
	IEnumerator ShowAdWhenReady(){
		while(!Advertisement.isReady())
			yield return null;
		
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhandler;
		Advertisement.Show(null, options);

	
	}
	/// <summary>
	/// Only logs the outcome; no reward is granted here.
	/// </summary>
	void AdCallbackhandler(ShowResult result){
		switch(result){
		case ShowResult.Finished:
			Debug.Log("Ad Finished. Rewarding player...");
			break;
		case ShowResult.Skipped:
			Debug.Log("Ad skipped. Son, I am dissapointed in you");
			break;
		case ShowResult.Failed:
			Debug.Log("I swear this has never happened to me before");
			break;
		}
	}
	
	public void sad(){

		StartCoroutine(ShowAdWhenReady());}
}
