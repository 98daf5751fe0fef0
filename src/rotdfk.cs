using UnityEngine;

public class rotdfk : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Tilt under 0.1 either way is ignored, so a level phone leaves rot still.
        if (Input.acceleration.x > 0.1f || Input.acceleration.x < -0.1f)
        {
            GameObject.Find("rot").transform.Rotate(0, 0, Input.acceleration.x * 1);
        }
	}
}
