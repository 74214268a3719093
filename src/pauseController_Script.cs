/*
 * Drives the in-race pause menu through static flags that other scripts also read, such as paused
 * in Timer_Script. Escape or the pause button sets paused. While paused, OnGUI stops time, shows
 * an interstitial once per pause and draws Resume, Restart and Main Menu. Each button sets a flag
 * that is handled later in the same OnGUI call. Resume restarts time and clears the pause. Restart
 * reloads "Scene" and Main Menu loads "mainMenuScene", both after restoring the time scale and
 * re-enabling car controls.
 */
using UnityEngine;

public class PauseController_Script : MonoBehaviour
{
	
	private float originalWidth = 1024;
	private float originalHeight = 768;	
	private Vector3 scale;
	public GUISkin skin;
	
	
	/// <summary>
	/// Static, so it keeps its value across scene loads; Start clears it and restores the time
	/// scale.
	/// </summary>
	public static bool paused=false;
	public static bool resumed=false;
	public static bool restarted=false;
	public static bool called_mainMenu=false;
	

	public StartUpSoundController_Script startUpSoundController;
	
	
	public GUIStyle pauseButtonStyle;
	public GUIStyle bgLayerStyle;
	public GUIStyle bgFrameLayerStyle;
	public GUIStyle resumeButtonStyle;
	public GUIStyle replayGamesButtonStyle;
	public GUIStyle mainMenuButtonStyle;
	
	
	/// <summary>
	/// Limits the interstitial to one showing per pause. Resume sets it back, and a scene reload
	/// sets it again through Start.
	/// </summary>
	public bool boolAD;
	
	// Use this for initialization
	void Start()
	{
		boolAD=true;
		startUpSoundController =(StartUpSoundController_Script) FindObjectOfType (typeof(StartUpSoundController_Script));
		
		paused=false;
		Time.timeScale=1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape))
			paused=true;
	}
	
	void OnGUI()
	{
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix;
		
		GUI.skin =skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,scale);
		GUI.skin.button.fontSize=20;
		if(paused)
		{
			if(boolAD)
			{
				HZInterstitialAd.show(string.Empty);
				boolAD = false;
			}
			// With timeScale 0, Time.deltaTime is 0, so Timer_Script's countdown and race timer
			// freeze while paused.
			Time.timeScale=0;
			GUI.Box(new Rect(0,0,1024,768),string.Empty,bgLayerStyle);
			GUI.Box(new Rect (268,100, 488, 469),string.Empty,bgFrameLayerStyle);
			if(GUI.Button(new Rect (384,245,257,81),string.Empty,resumeButtonStyle))
				resumed=true;
			
			
			if(GUI.Button(new Rect (384,341,257,81),string.Empty,replayGamesButtonStyle))
				restarted=true;
			
			
			if(GUI.Button(new Rect (384,442,257,81),string.Empty,mainMenuButtonStyle))
				called_mainMenu=true;
			
			// Handled in the same call the button was clicked, because the flag was set just
			// above.
			if(resumed)
			{
				startUpSoundController.SendMessage("playButtonSound");
				Time.timeScale=1;
				Carcontroller_script.disableControls=false;
				resumed=false;
				paused=false;
				boolAD=true;
			}
			
			if(restarted)
			{
				startUpSoundController.SendMessage("playButtonSound");
				// Time.timeScale is global and survives scene loads, so it is restored before
				// leaving.
				Time.timeScale=1;
				Carcontroller_script.disableControls=false;
				Application.LoadLevel("Scene");
				restarted=false;
				paused=false;
				
			}
			
			if(called_mainMenu)
			{
				startUpSoundController.SendMessage("playButtonSound");
				Time.timeScale=1;
				Carcontroller_script.disableControls=false;
				Application.LoadLevel("mainMenuScene");
				called_mainMenu=false;
				paused=false;
			}
			
		}

		else
		{
			// Drawn only while not paused. It has the same effect as Escape, plus a click sound.
			if(GUI.Button(new Rect (900, 174, 124, 80),string.Empty,pauseButtonStyle))
			{
			
				startUpSoundController.SendMessage("playButtonSound");
				paused=true;
			}
			
		}

		GUI.matrix =svMat;
	}
}
