/*
 * Opens the app's store page in the browser when ru is invoked.
 */
using UnityEngine;

public class Rateus : MonoBehaviour {



	void ru(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.carrierviewer");
	}
}
