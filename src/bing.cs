/*
 * Once the object's CharacterJoint loses its connected body, a launch runs after a random delay,
 * queues the object's destruction and spawns the "boom" resource at its position.
 */
using UnityEngine;

public class bing : MonoBehaviour {
	private	bool bb;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(		this.transform.GetComponent<CharacterJoint>().connectedBody ==	null&&bb==false	){
				// bb stops later frames from scheduling the launch again while the connected body
				// stays null.
				bb=true;
		InvokeRepeating("Launch", Random.Range(0.4f,0.7f), 11); //执行系统函数，隔11秒执行一次Launch
		}
	}
	void Launch(){
		print(Time.time);
        audio.Play ();
		killme();
		
		creatboom();

		InvokeRepeating("killme", Random.Range(1.514f,1.87f), 11); //执行系统函数，隔11秒执行一次killme


	}

	void creatboom(){
        audio.Stop ();
		Vector3 position=transform.position;
		Instantiate(Resources.Load("boom"), position,Quaternion.identity);

	}
	void killme(){
		Destroy(this.gameObject);
	}
}
