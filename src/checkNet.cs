/*
 * Tests connectivity by requesting two fixed web pages in parallel coroutines. Whichever succeeds
 * sets onnet, plays ocs and writes a status line on the Main Camera's GUIText. loadsence reads
 * onnet to decide whether loading may start.
 */
using UnityEngine;
using System.Collections;

public class checkNet : MonoBehaviour {
	/// <summary>
	/// Latched true by either successful request and never reset here.
	/// </summary>
	public bool onnet;
	public AudioSource ocs;
	// Use this for initialization
	void Start () {

		// Both callbacks are empty, so results reach other code only through onnet.
		StartCoroutine(checkInternetConnection((bool isConnected) =>
		                                       {
		}));

		StartCoroutine(checkInternetConnection2((bool isConnected) =>
		                                       {
		}));

		}
	
	// Update is called once per frame
	void Update () {




	}

	IEnumerator checkInternetConnection(System.Action<bool> action){
		WWW www = new WWW ("http://www.google.com");
		yield return www;
		if (www.error != null) {
			action (false);
			// A failure writes its text only while onnet is false, so a failure that arrives after
			// the other request succeeded leaves the success message in place.
			if (!onnet)
		GameObject.Find("Main Camera").GetComponent<GUIText>().text=" faile to internet";
				} else {
						GameObject.Find("Main Camera").GetComponent<GUIText>().text="connect  to internet";
			action (true);
						onnet=true;
			ocs.Play();
				}
		}
	

	IEnumerator checkInternetConnection2(System.Action<bool> action){
		WWW mmm = new WWW ("http://www.sina.com");
		yield return mmm;
		if (mmm.error != null) {
			action (false);
			if (!onnet)
			GameObject.Find("Main Camera").GetComponent<GUIText>().text=" faile to internet";
		} else {
			GameObject.Find("Main Camera").GetComponent<GUIText>().text="connect  to internet";
			action (true);
			onnet=true;
			ocs.Play();
		}	
	}
}
