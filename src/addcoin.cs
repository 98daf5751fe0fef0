using UnityEngine;

/// <summary>
/// Empty component. Adding it to an object has no effect.
/// </summary>
public class addcoin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
