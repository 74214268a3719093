/*
 * Draws one Back button laid out on a 1024x768 reference screen, stretched to the real resolution,
 * and loads the main menu scene when clicked.
 */
using UnityEngine;

public class MoreGames_Controller  : MonoBehaviour 
{
	private float originalWidth = 1024;
	private float originalHeight = 768;	
	private Vector3 scale;
	private GUISkin skin;
	private Matrix4x4 svMat;
	
	public GUIStyle BackButtonStyle;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
		

	
		
		}
	void OnGUI()
	{
		scale.x = Screen.width/originalWidth;
        scale.y = Screen.height/originalHeight;
        scale.z = 1;
        svMat = GUI.matrix;
		
		// Scaling GUI.matrix lets the Rect below use reference coordinates, so at 2048x1536 the
		// button at x=500 is drawn at x=1000.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,scale);
		
		GUI.skin =skin;
		if(GUI.Button(new Rect (500,20,460,82),"Back"))
		{
			Application.LoadLevel("mainMenuScene");
		}
		
		GUI.matrix =  svMat;
	
	}
}
