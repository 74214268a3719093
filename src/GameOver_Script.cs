/*
 * Shows the game-over screen on a 1024x768 virtual canvas. Start finds the sound controller and
 * calls HZVideoAd.fetch and then HZVideoAd.show. Each OnGUI pass draws a background, a frame and
 * two buttons. Restart reloads "Scene". Main menu loads "mainMenuScene", clearing
 * MainMenuController_Script.isFromScene first when the "Level Failed" preference is nonzero. Both
 * buttons play a sound through the controller found in Start, so a StartUpSoundController_Script
 * must exist in the scene.
 */
using UnityEngine;
using System;
[Serializable]
    public class GameOver_Script : MonoBehaviour {
    	
		float originalWidth = 1024f;
	    float originalHeight = 768f;
	 

    	Vector3 scale;
    	
    	GUISkin skin;
    	
    		public StartUpSoundController_Script startUpSoundController;

    	public Texture gameOverTexture;
    	
    	public GUIStyle restartButtonStyle;
    	public GUIStyle mainMenuButtonStyle;
    	
    	public GUIStyle bgLayerStyle;
    	public GUIStyle bgFrameLayerStyle;
    	
    	GameObject[] destroyObjects;
    	
        public virtual void Start () {
		 HZVideoAd.fetch("");
		
		 startUpSoundController = (StartUpSoundController_Script) FindObjectOfType(typeof(StartUpSoundController_Script));
   
         HZVideoAd.show("");
        }
        
        public virtual void Update () {
        }
        
      
        public virtual void OnGUI() {
        	
        	
        	
      // The layout is scaled to the real screen: on 2048x1536 both factors are 2, so the restart
      // button at (384,245) is drawn at (768,490).
      scale.x = Screen.width / originalWidth; // calculate hor scale
      scale.y = Screen.height / originalHeight; // calculate vert scale
      scale.z = 1;
      
      // store the original matrix
      Matrix4x4 svMat = GUI.matrix; // save current matrix

      // substitute matrix - only scale is altered from standard
      GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
       GUI.skin = skin;
  
       GUI.Box(new Rect (0,0,1024,768),string.Empty,bgLayerStyle);
       GUI.Box(new Rect(268,100,488,469),string.Empty,bgFrameLayerStyle);
       	if(GUI.Button(new Rect (384,245,257,81), string.Empty, restartButtonStyle)) {
       		startUpSoundController.SendMessage("playButtonSound");
       		Application.LoadLevel("Scene");
       	}
       	
      
       	if(GUI.Button(new Rect (384,442,257,81), string.Empty, mainMenuButtonStyle)) {
       		startUpSoundController.SendMessage("playButtonSound");
       		
       		  if(PlayerPrefs.GetInt("Level Failed")!=0) {
	   	  		MainMenuController_Script.isFromScene = false;
	   	  	}
       		
       		Application.LoadLevel("mainMenuScene");
       	}
      
      // Restoring the saved matrix stops this scaling from reaching other scripts' OnGUI.
      GUI.matrix = svMat; // restore
   }
    }
