/*
 * Moves an object forward at movs units per second, bobs it between iny-py and iny+py, and turns
 * it slowly while a forward raycast, repeated every 5 seconds, hits something nearer than 244. It
 * destroys itself on Awake when within 500 of the object named "Body", and every 15 seconds when
 * farther than mrg.
 */
using UnityEngine;

public class AIpath : MonoBehaviour
{
 	
	public bool bOpenMenu=false;
 
	public bool bOpenMenu2=false;
 
	public float fy=0.0f;
 
	public float py=0.0f;
 
	public float iny=0.0f;
	
	public float movs = 0.1f;

	public float mrg = 3000f;
	
	private bool checkrange;
	
	public bool roah=false;
	
	void Awake(){
	
	float distance = Vector3.Distance(GameObject.Find("Body").transform.position, transform.position);

		if (distance < 500)
		{
			Destroy(this.gameObject);
			}
		  }
		  
	void OnCollisionEnter(Collision collision)
	{
		print("nuhittarg");
			if (collision.gameObject.tag != "Finish" && collision.gameObject.tag != this.gameObject.tag)
			{
			 	 print("nuhittarg");
			}
	}
	
	
	void Start ()
	{
		iny = this.transform.localPosition.y;
		InvokeRepeating("cr", 15, 15);
		InvokeRepeating("decf", 1, 5);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	if(roah){
		transform.Rotate(0, 1f * Time.deltaTime  , 0);
	}
	
       transform.Translate(Vector3.forward * Time.deltaTime*movs);
 
	if(bOpenMenu)
	{
		transform.Translate(0,fy/Random.Range(135,56),0);
	}
	if(bOpenMenu2)
	{
		transform.Translate(0,-fy/Random.Range(135,56),0);
	}
 
	// With iny=10 and py=2, rising past 12 flips to moving down and falling below 8 flips to
	// moving up.
	if(this.transform.localPosition.y > iny+py)
	{
		bOpenMenu=false;
		bOpenMenu2=true;
	}
	if(this.transform.localPosition.y<iny-py)
	{
		bOpenMenu=true;
		bOpenMenu2=false;
	}
	
	
	if(checkrange){
	
	
	
	}
	}
	
	void cr(){
	float distance = Vector3.Distance(GameObject.Find("Body").transform.position, transform.position);

	if (mrg < distance)
	{
			Destroy(this.gameObject);
		}
	
	}
	
	void decf(){
	print("ra");
	RaycastHit hit;
		// When the ray hits nothing, roah keeps its last value.
		if (Physics.Raycast(transform.position, transform.forward, out hit))
			{
				float distance = hit.distance;
				Debug.DrawLine (transform.position, hit.point, Color.blue);
				if (distance < 244){
				roah = true;
				}else
				{
				roah = false;
				
				}

			}
		print("raend");
		}
	
}
