using UnityEngine;

public class vunglead : MonoBehaviour {
	// Use this for initialization
	void Start () {
        // Init has to run before playAd, so keep this order.
        Vungle.init("YOUR_ANDROID_APP_ID", "YOUR_IOS_APP_ID", "YOUR_WP8_APP_ID" );
        Vungle.playAd(false, string.Empty, 6);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
