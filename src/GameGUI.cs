/*
 * Spawns one selectable vehicle from Mas at PivotPoint, replacing the previous one, either through
 * the OnGUI selection grid or through changetank. switchTank gates the grid: spawning clears it
 * and a joystick axis of 0 sets it again. Update also tracks time since the last press or release
 * and keeps number within 0 to 9.
 */
using UnityEngine;

[RequireComponent( typeof( AudioSource ) )]
public class GameGUI : MonoBehaviour 
{
	
	string s; 
    // The pivot point where the tank will be instantiate
    public Transform PivotPoint;
    // Array containing all tanks
    public avationControl[] Mas;
	
    // The tanks on the scene
    private avationControl tank;
    /// <summary>
    /// curentNumber starts at -1, so the first OnGUI pass with number 0 differs from it and spawns
    /// Mas[0] at once.
    /// </summary>
    private int curentNumber = -1,number;
	
    // Array of strings for the SelectionGrid
    private string[] tanksName;
    // Number of array elements
    private int count;
	
	private EasyJoystick mJoystick;
	
	public bool switchTank;
	public GUISkin skin;
	
	public AudioClip o2;
	
	public float textthrow;
		public float currenttime;
    void Start()
    {
        // Find and destroy gameobject with tag Player
        Destroy(GameObject.FindGameObjectWithTag("Player"));
		mJoystick = GameObject.Find("switch").GetComponent<EasyJoystick>();
		switchTank = true;
		
        // Getting the number of array elements
        count = Mas.Length;
        // Creating array
        tanksName = new string[count];
        // Fill the array
        for (int i = 0; i < tanksName.Length; i++)
        {
            tanksName[i] = Mas[i].name; 
        }
    }
	void Update(){
       
        if (Input.GetMouseButtonDown( 0 ) ){
        currenttime = Time.time;}
        
        
        if (Input.GetMouseButtonUp( 0 )){
          currenttime = Time.time;
        }
        	// Lerp clamps its factor to 1, so half a second after a press textthrow is -444.5 and
        	// after one second it stays 222.
        	textthrow = Mathf.Lerp(-1111, 222, (Time.time - currenttime) * 1);
        
        if(textthrow==222){
        
        }
	
	if(number >9){
	number=0;
	}
	if(number <0){
	number= 9;
	}
	
		float x =  mJoystick.JoystickAxis.x;
		
		if(x==0){
		
		switchTank = true;
			
		}
		
		if(Input.GetMouseButtonUp(0) && switchTank){
		
		
		
		}
	
	}
	
	public void load(){
	// RequireComponent guarantees the AudioSource that audio refers to.
	audio.Play();
		Application.LoadLevel("4");
		
		}
	
public void changetank(){
number ++;
// Wraps to 0 past the last entry; with three entries successive calls give 1, 2, 0.
if(number >= count){
number = 0;
}
if(curentNumber != number){

if(tank){
Destroy(tank.gameObject);
}

curentNumber = number;
print(number);

tank = Instantiate(Mas[number], PivotPoint.position, PivotPoint.rotation) as avationControl;
        tank.transform.name = tanksName[number];
        switchTank = false;

}
}
    void OnGUI()
    {
		if (skin) GUI.skin = skin;
	
		if(!Input.GetMouseButton(0)){
		}
		
				if (switchTank)
				{
            number = GUI.SelectionGrid(new Rect(Screen.width, 25, 150, 50 * count), number, tanksName, 1);
				if(curentNumber != number)
			{
			if(tank)
            {
                Destroy(tank.gameObject);
            }
            curentNumber = number;
			
			
            tank = Instantiate(Mas[number], PivotPoint.position, PivotPoint.rotation) as avationControl;
            tank.transform.name = tanksName[number];
			switchTank = false;
			
			}
				}
    }
}
