/*
 * Toggles seven scene parts on and off from buttons, each method flipping one object's active
 * state. There is also a scene fog toggle and a return to the main scene.
 */
using UnityEngine;

public class maincontrol : MonoBehaviour {
public GameObject deck;
public GameObject jq;
public GameObject ke;
public GameObject jz;
public GameObject ac;
public GameObject ac2;
public GameObject cabin;

	public void Cdeck()
	{
		// The object's active flag is read through its transform: if it is inactive it is turned
		// on, otherwise it is turned off.
		if(!deck.transform.active)
		{
			deck.SetActive(true);
			
		}else{deck.SetActive(false);}
	}
	public void Cjq()
	{
		if(!jq.transform.active)
		{
			jq.SetActive(true);
			
		}else{jq.SetActive(false);}
	}
	public void Cke()
	{
		if(!ke.transform.active)
		{
			ke.SetActive(true);
			
		}else{ke.SetActive(false);}
	}
	public void Cjz()
	{
		if(!jz.transform.active)
		{
			jz.SetActive(true);
			
		}else{jz.SetActive(false);}
	}
	public void Cac()
	{
		if(!ac.transform.active)
		{
			ac.SetActive(true);
			
		}else{ac.SetActive(false);}
	}
	public void Cac2()
	{
		if(!ac2.transform.active)
		{
			ac2.SetActive(true);
			
		}else{ac2.SetActive(false);}
	}
	public void Ccabin()
	{
		if(!cabin.transform.active)
		{
			cabin.SetActive(true);
			
		}else{cabin.SetActive(false);}
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void bc(){
		Application.LoadLevel("main");
		}
	public void fg(){
// Flips global fog in the current scene's render settings.
if(RenderSettings.fog==false)
		{RenderSettings.fog=true;}else{RenderSettings.fog=false;}
				}
}
