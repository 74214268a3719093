/*
 * Shows the main menu over a full-screen background and switches the persistent sound controller
 * to menu music. The first OnGUI call only clears adsLoad through adLoad, so the Play, More Games
 * and Settings buttons appear from the next call on. Play opens the garage scene and Settings
 * opens the sound settings scene. More Games opens a store page in the browser, and Escape quits.
 */
using UnityEngine;

public class MainMenuController_Script : MonoBehaviour
{
	
	private float originalWidth = 1024;
	private float originalHeight = 768;	
	private Vector3 scale;
	public GUISkin skin;
	
	public GameObject moreGames;
	public StartUpSoundController_Script startUpSoundController;
	

		
	
	
	public static bool isFromScene=false;


	public GUIStyle bgLayerStyle;
	public GUIStyle playButtonSyle;
	public GUIStyle moreGamesButtonSyle;
	public GUIStyle settingsButtonSyle;
	
	public bool adsLoad;
	
	
	// Use this for initialization
	void Start()
	{
		adsLoad=true;
		
		// The controller was kept alive by DontDestroyOnLoad in the startup scene. Its methods are
		// called by name with SendMessage.
		startUpSoundController =(StartUpSoundController_Script) FindObjectOfType (typeof(StartUpSoundController_Script));
		startUpSoundController.SendMessage("setMenuBGMusic");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}
	
	public void adLoad()
	{
		
		adsLoad=false;
	}
	void OnGUI()
	{	
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix;
		
		GUI.skin =skin;
	
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,scale);
		GUI.skin.label.fontSize=30;
		GUI.Box(new Rect(0,0,1024,768),string.Empty,bgLayerStyle);
		
		// adsLoad is true only from Start until the first OnGUI call, so the buttons are skipped
		// for that single call.
		if(adsLoad)
		{
			
			adLoad();
		}
		
		else if(!adsLoad)
		{
			
			if(GUI.Button(new Rect (80,300,260,120),string.Empty,playButtonSyle))
			{	
				startUpSoundController.SendMessage("playButtonSound");
				Application.LoadLevel("carGarageScene");
			}
			
			if(GUI.Button(new Rect (90,450,100,100),string.Empty,moreGamesButtonSyle))
			{	
				startUpSoundController.SendMessage("playButtonSound");
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			}
			
			
			if(GUI.Button(new Rect (90,560,100,100),string.Empty,settingsButtonSyle))
			{	
				startUpSoundController.SendMessage("playButtonSound");
				Application.LoadLevel("settingsSoundMenu");
			}
			

		}
		
		
		GUI.matrix = svMat;
	}
}
