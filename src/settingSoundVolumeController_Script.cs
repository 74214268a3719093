/*
 * Draws a volume settings screen laid out for 1024x768 and scaled to the real screen. It has one
 * bar for music and one for effects. Each bar's filled width, from 0 to 300 in steps of 30, is its
 * stored level. The level is loaded from player preferences on start and changed by the plus and
 * minus buttons. Each change is saved at once and mirrored by a message that tells the scene's
 * sound controller to raise or lower its volume. Every button also asks that controller to play a
 * click.
 */
using UnityEngine;

public class settingSoundVolumeController_Script : MonoBehaviour {

	float originalWidth = 1024;
	float originalHeight = 768;
	Vector3 scale;

	public GUISkin skin;
	
	public StartUpSoundController_Script startUpSoundController;
	
	public Texture progressBarTexture;
	public Texture settingsTexture;
	public Texture progressBarBGTexture;
	
	public int progressBarWidth_Sound = 300;
	public int progressBarWidth_FX =300;

	public GUIStyle bgLayerStyle;
	public GUIStyle bgLayerFrameStyle;
	public GUIStyle plusButtonStyle;
	public GUIStyle minusButtonStyle;
	public GUIStyle backButtonStyle;

	public GUIStyle musicLabelStyle;
	public GUIStyle fxLabelStyle;

	void Start (){
		// A missing key falls back to a default: music starts at 30, one step, and effects start
		// full at 300.
		if(PlayerPrefs.HasKey("progressBarWidth_Sound"))
			progressBarWidth_Sound = PlayerPrefs.GetInt("progressBarWidth_Sound");
		else
			progressBarWidth_Sound = 30;

		if(PlayerPrefs.HasKey("progressBarWidth_FX"))
			progressBarWidth_FX = PlayerPrefs.GetInt("progressBarWidth_FX");
		else
			progressBarWidth_FX= 300;

		// Looked up once here and used by every button handler in OnGUI.
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
	}
	
	void OnGUI () {	
		
		// Ratios of the real screen to the 1024x768 layout; for example, 2048x1536 gives a scale
		// of 2, so every Rect below is in layout units.
		scale.x = Screen.width/originalWidth; 
	    scale.y = Screen.height/originalHeight; 
	    scale.z = 1;
		
		// Restored at the end so the scaling does not carry into other GUI drawing.
		Matrix4x4 oldGUIMatrix = GUI.matrix;		
		
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.skin.label.fontSize = 30;
		// Full-layout background, then a 512x400 frame whose top 100 units hold the settings title
		// texture.
		GUI.Box (new Rect (0,0,1024,768),"",bgLayerStyle);
		GUI.Box (new Rect (385,270,512,400),"",bgLayerFrameStyle);
		
		GUI.DrawTexture(new Rect (385,270,512,100), settingsTexture);
		
		//back button
		if(GUI.Button(new Rect (20,685,230,80),"",backButtonStyle))
		{	
			startUpSoundController.SendMessage("playButtonSound");
			Application.LoadLevel("mainMenuScene");
		}
		
		
		//SLIDER
		// BG
		GUI.DrawTexture(new Rect (490,450,300,27),progressBarBGTexture); 
		
		// NEW IMAGE
		GUI.DrawTexture(new Rect (490,450,progressBarWidth_Sound,27),progressBarTexture); 
		
		//Increase Button
		if(GUI.Button(new Rect (800,430,52,60),"",plusButtonStyle))
		{	
			startUpSoundController.SendMessage("playButtonSound");
			soundProgressInc();
			// The width is saved after the step, and the volume message is sent even when the bar
			// was already full and did not change.
			PlayerPrefs.SetInt("progressBarWidth_Sound",progressBarWidth_Sound);
			startUpSoundController.SendMessage("soundVolumeInc");
		}
		
		//Decrease Button
		if(GUI.Button(new Rect (430,430,52,60),"",minusButtonStyle))
		{	
			startUpSoundController.SendMessage("playButtonSound");
			soundProgressDec();
			// Same order as the increase: click, step, save, then tell the controller.
			PlayerPrefs.SetInt("progressBarWidth_Sound",progressBarWidth_Sound);
			startUpSoundController.SendMessage("soundVolumeDec");
		}
		
		//SFX BACKGROUND
		GUI.DrawTexture(new Rect (490,600,300,27),progressBarBGTexture); 
		
		// NEW IMAGE
		GUI.DrawTexture(new Rect (490,600,progressBarWidth_FX,27),progressBarTexture);
		
		//Increase Button sound FX
		if(GUI.Button(new Rect (800,580,52,60),"",plusButtonStyle))
		{	
			startUpSoundController.SendMessage("playButtonSound");
			FXProgressInc();
			PlayerPrefs.SetInt("progressBarWidth_FX",progressBarWidth_FX);
			startUpSoundController.SendMessage("FXVolumeInc");
		}
		
		//Decrease Button sound FX
		if(GUI.Button(new Rect (430,580,52,60),"",minusButtonStyle))
		{	
			startUpSoundController.SendMessage("playButtonSound");
			FXProgressDec();
			PlayerPrefs.SetInt("progressBarWidth_FX",progressBarWidth_FX);
			startUpSoundController.SendMessage("FXVolumeDec");
		}
		
		// Each label sits above its bar: music at 400 over the bar at 450, sound at 540 over the
		// bar at 600.
		GUI.Label(new Rect (560,400,200,200),"MUSIC",musicLabelStyle);
		
		GUI.Label(new Rect (560,540,200,200),"SOUND",musicLabelStyle);

	    GUI.matrix = oldGUIMatrix;

	}
	
	/// <summary>
	/// Adds one step only below 300; for example, 270 becomes 300, and later presses leave it
	/// there.
	/// </summary>
	public virtual void soundProgressInc (){
		
		if(progressBarWidth_Sound < 300)
			progressBarWidth_Sound += 30; 
		
	}
	/// <summary>
	/// Subtracts one step only above 0; for example, 30 becomes 0, and later presses leave it
	/// there.
	/// </summary>
	public virtual void soundProgressDec (){
		
		if(progressBarWidth_Sound > 0)
			progressBarWidth_Sound -= 30; 
		
	}
	
	/// <summary>
	/// Same 30-unit step and 300 ceiling as the music bar.
	/// </summary>
	public virtual void FXProgressInc (){
		if(progressBarWidth_FX < 300)
			progressBarWidth_FX += 30; 
	}
	/// <summary>
	/// Same 30-unit step and 0 floor as the music bar.
	/// </summary>
	public virtual void FXProgressDec (){
		if(progressBarWidth_FX > 0)
			progressBarWidth_FX -= 30; 
	}
}
