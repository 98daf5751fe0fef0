/*
 * Tracks time since Start and a point count that mp lowers. A negative count sets the GameUI mode
 * to 1, and end sets it to 3.
 */
using UnityEngine;

public class levelscore : MonoBehaviour {
	public int point;
	private float starttime;
	public float endtime;
	public string TN;
	
	void Start () {
		
	starttime=Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		endtime=Time.time-starttime;
		if(point<0)
			gameObject.GetComponent<GameUI>().Mode=1;
		
	}
	
	public void mp(){
		point=point-1;
	}
	
	public void end(){
		gameObject.GetComponent<GameUI>().Mode=3;

	}
}
