using UnityEngine;

public class ymzL : MonoBehaviour {
    public float timeMin = 0.7f;
    public float timeMax = 1.7f;
    public float	randomxz=150;
    public float	speed=550;
    public float	speedRandom=100;
    public GameObject rocket;
    public bool stop;
    private float time;
    private float nextfire;
    public bool startymz;

    void Start(){
        // Launchymz first runs 5.7 s after start, then every 111 s.
        InvokeRepeating ("Launchymz", 5.7f, 111.0f);	
    }

    void Update() {
        if(startymz){
    stopymzsound();
    InvokeRepeating ("Launch", time, time);	
    startymz = false;
        }
    }
 
    void Launch() {
        time = Random.Range(timeMin,timeMax);
        // nextfire limits launches to one per random 0.7 to 1.7 s gap, however often Launch is
        // invoked.
        if(Time.time > nextfire){
        //Declare random shooting time interval. 
        nextfire=Time.time+Random.Range(timeMin,timeMax);
        //Declare a missile type obj, instantiate a missile according to the referenced launcher.
        GameObject obj = Instantiate(rocket,transform.position,transform.rotation) as GameObject;
		// Rockets are parented to the launcher so they follow it while in flight.
		obj.transform.parent = transform;
        //Declare a random missile launching angle.
        float rx=Random.Range(-randomxz,randomxz);
        float rz=Random.Range(-randomxz,randomxz);
        //Declare object speed
        obj.rigidbody.velocity=transform.TransformDirection(rx,speed+Random.Range(-speedRandom,speedRandom),rz);
        }

    }
    void Launchymz(){
        print("y");
        startymz = true;
    }
    public void stopymzsound() {   
        audio.Stop(); 


    }
}
