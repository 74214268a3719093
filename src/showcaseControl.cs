/*
 * Shows one car object at a time from an array and steps to the next with Space or an on-screen
 * button. It also spins this object about its vertical axis under arrow-key control.
 */
using UnityEngine;

public class showcaseControl : MonoBehaviour {
	
	public GameObject[] meshrenders;
	
	public int count;
	
	public float rotationSpeed;
	
	public string textureString = "Apply Second Texture ";

	
	public Texture[] secondTextures;
	
	void Start () {
	
	}
	
	void Update () {
		
		
		if(Input.GetKeyDown(KeyCode.Space))
		{
			count++; 
			// Wraps past the last car back to 0; with three cars, 2 becomes 3 and then resets to
			// 0.
			if(count <0 || count > meshrenders.Length-1)
				count = 0;
			hideAllThenEnableOne();	
		}
		else if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			rotationSpeed *= -1;
		}
		
		transform.Rotate(new Vector3(0,rotationSpeed* Time.deltaTime,0));
		
		
		// Speed goes back to 4 on every frame with no arrow held, so a change lasts only while a
		// key is down.
		if(Input.GetKey(KeyCode.RightArrow))
			rotationSpeed -= 1;
		else if(Input.GetKey(KeyCode.LeftArrow))
			rotationSpeed += 1;
		else
			rotationSpeed = 4;
		
		
	}
	
	void OnGUI(){

		
		if(GUI.Button(new Rect(Screen.width/2-90,Screen.height-40,180,40),"Next Car Model :  "+(count+1)))
		{
			count++; 
			if(count <0 || count > meshrenders.Length-1)
				count = 0;
			hideAllThenEnableOne();	
		}
		
		if(GUI.Button(new Rect(Screen.width/2-90,Screen.height-8820,180,80),textureString))
		{
			meshrenders[count].SetActiveRecursively(true);
		}
		
	}
	
	public virtual void  hideAllThenEnableOne (){
		for(int i = 0 ; i <= meshrenders.Length -1 ; i++)
			meshrenders[i].SetActiveRecursively(false);
		
		meshrenders[count].SetActiveRecursively(true);
	}
}
