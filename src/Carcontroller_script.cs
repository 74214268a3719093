using UnityEngine;

/// <summary>
/// Ranks the player against two enemies by checkpoint plus lap offset, and ends the race when the
/// player trails at a lap mark.
/// </summary>
[System.Serializable]
public class Carcontroller_script : MonoBehaviour {

    float originalWidth = 1024f;
    float originalHeight = 768f;
    Vector3 scale;
    public GUISkin skin;
    // gui settings
    public GUIStyle raceButtonStyle;
    public GUIStyle reverseButtonStyle;
    public GUIStyle speedTextStyle;
    public GUIStyle resetButtonStyle;
    [System.NonSerialized] //- put this attribute in order to make a public variable NOT serializable
    public static int speedFactor;
    public object brakeForce;

    public object throttle;

    [System.NonSerialized] //- put this attribute in order to make a public variable NOT serializable
    public static object disableControls;

    public StartUpSoundController_Script startUpSoundController;
	
	public GameObject[] playerCarArray;
	public GameObject[] enemyCarArray;
	
	public UnityScript.Lang.Array positionArray = new UnityScript.Lang.Array();
	
	[System.NonSerialized] //- put this attribute in order to make a public variable NOT serializable
    public static GameObject[] checkPointsArray;
	
	[System.NonSerialized] //- put this attribute in order to make a public variable NOT serializable
    public static int player_lapCount;
	
	[System.NonSerialized] //- put this attribute in order to make a public variable NOT serializable
	public static int enemy1_lapCount;
	
	[System.NonSerialized] //- put this attribute in order to make a public variable NOT serializable
	public static int enemy2_lapCount;
	
	public int player_lapCountCheck;
	public int enemy1_lapCountCheck;
	public int enemy2_lapCountCheck;
	
	[System.NonSerialized] //- put this attribute in order to make a public variable NOT serializable
    public static  int player_checkPoint;
	
	[System.NonSerialized] //- put this attribute in order to make a public variable NOT serializable
    public static  int enemy1_checkPoint;
    
    [System.NonSerialized] //- put this attribute in order to make a public variable NOT serializable
    public static  int enemy2_checkPoint;
	
	public int player_Postion;
	public int enemy1_Postion;
	public int enemy2_Postion;
	
	string positionText;
	string lapText;
	string wrongWayText;
	
	
	public object LapCount;
	
	public GUIStyle randomTextStyle;
	
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject knockObject;
	
	public bool disableCar1;
	
	public int val1;
	public int val2;
	
	public bool isShown;
	
    // Use this for initialization
    public virtual void Start () {
    	
     // Static fields outlive a scene load, so a restarted race must reset them here.
     disableCar1 = false;
	 player_lapCount = 0;
	 enemy1_lapCount = 0;
	 enemy2_lapCount = 0;
	 
	 player_lapCountCheck  =0;
	 enemy1_lapCountCheck = 0;
	 enemy2_lapCountCheck = 0;
	 
	 player_checkPoint = 0;
	 enemy1_checkPoint = 0;
	 enemy2_checkPoint = 0;
	 
	 player_Postion = 0;
	 enemy1_Postion = 0;
	 enemy2_Postion = 0;
	 
	checkPointsArray = GameObject.FindGameObjectsWithTag("checkPoints");
	checkPointsArray = SortingGO_Script.SortArray(checkPointsArray);
    }
    
    // Update is called once per frame
    public virtual void Update () {

    // Laps are checked first, so the game-over test reads the position stored on the previous
    // frame.
    manageCarLaps();
	
		displayPositions();
		displayLaps();
    }
   
   /// <summary>
   /// Each completed lap adds 70 to a car's score, and counts above 2 keep the last offset.
   /// Example: lap 1 at checkpoint 12 scores 82.
   /// </summary>
   public virtual void manageCarLaps() {
   	//--Player Laps-------------------------------------------------------------------------------- 
	 if(player_lapCount==0)
	   player_lapCountCheck = 0;
	   else if(player_lapCount==1)
	  	player_lapCountCheck = 70;
	   else if(player_lapCount==2)
	  	player_lapCountCheck = 70 + 70;
	  
	  
	  //--Enemy1 Laps-------------------------------------------------------------------------------- 
	  if(enemy1_lapCount==0)
	  	enemy1_lapCountCheck = 0;
	  	else if(enemy1_lapCount==1)
	   	 enemy1_lapCountCheck = 70;
	  	else if(enemy1_lapCount==2)
	  	 enemy1_lapCountCheck = 70 + 70;
	 
	   
 	  //--Enemy2 Laps-------------------------------------------------------------------------------- 
 	  if(enemy2_lapCount==0)
	  	 enemy2_lapCountCheck = 0;
	  	else if(enemy2_lapCount==1)
	  	 enemy2_lapCountCheck = 70;
	  	else if(enemy2_lapCount==2)
	  	 enemy2_lapCountCheck = 70 + 70;
 	    
		
	  	// Third after lap 1 or second after lap 2 ends the game; first after lap 2 only logs.
	  	if(player_lapCount==1 && PlayerPrefs.GetInt("PlayerPosition")==3) {
	    	Debug.Log("Game Over : " + player_lapCount);
		    gameOver();
		}
		else if(player_lapCount==2 && PlayerPrefs.GetInt("PlayerPosition")==2) {
	    	Debug.Log("Game Over : " + player_lapCount);
		    gameOver();
		}
		else if(player_lapCount==2) {
			 if(PlayerPrefs.GetInt("PlayerPosition")==1) 
	    		Debug.Log(" You Win !");
		}  
       
      else 
      	if(enemy2_lapCount==1 && enemy1_lapCount==1) {
	       	// Reached only if no player rule matched. Index 1 is the higher enemy score; the enemy
	       	// with the lower checkpoint is deactivated unless both scores tie.
	       	Debug.Log("Disable enemy1_lapCount :" + enemy1_lapCount + "enemy2_lapCount :" + enemy2_lapCount);
	       	var val1 = (int)positionArray[1];
	      	var val2 = (int)positionArray[0];
		    if(enemy1_checkPoint>enemy2_checkPoint && val1>val2) {
		    	enemy2.SetActive(false);
		    } 
		    
		    if(enemy2_checkPoint>enemy1_checkPoint && val1>val2 ) {
		        enemy1.SetActive(false);
		    } 
       
       		// Stops the 3/3 branch in displayPositions until Start resets it.
       		disableCar1 = true;
        
        }
        else 
        	if(enemy2_lapCount==2 && enemy1_lapCount==2) {
	      		var val1 = (int)positionArray[1];
	      		var val2 = (int)positionArray[0];
		     if(enemy1_checkPoint>enemy2_checkPoint && val1>val2) {
		    		enemy2.SetActive(false);
		    } 
		    
		    if(enemy2_checkPoint>enemy1_checkPoint && val1>val2 ) {
		       	 enemy1.SetActive(false);
		    } 
		    }
        
    }
   
   
   public virtual void gameOver() {
	
	  Application.LoadLevel("GameOverController");
   }
   
   public virtual void displayLaps() {
   	
   	// Fixed total of 2 laps, matching the offsets in manageCarLaps.
   	lapText = player_lapCount.ToString() + "/" + "2";
   }
   
   /// <summary>
   /// Above both enemies is 1/3, strictly between them is 2/3, below both is 3/3, and a tie keeps
   /// the previous rank. Example: 85 against 80 and 90 gives 2/3.
   /// </summary>
   public virtual void displayPositions() {
   	  
   	  player_Postion = player_checkPoint + player_lapCountCheck;//1
   	  
   	  positionArray[0] = enemy1_checkPoint + enemy1_lapCountCheck;
   	 
   	  positionArray[1] = enemy2_checkPoint + enemy2_lapCountCheck;
   	  
   	  
   	  positionArray.sort();
   	  
   	 
   	   val1 = (int)positionArray[1];
   	   val2 = (int)positionArray[0];
   	  
   
   	  if(player_Postion > val1) {
   	  	positionText = "1/3";
   	  	PlayerPrefs.SetInt("PlayerPosition", 1);
   	  }
   	  if(player_Postion < val1 && player_Postion > val2) {
   	  	positionText = "2/3";
   	  	PlayerPrefs.SetInt("PlayerPosition", 2);
   	  }
   	  else
	   	  if(player_Postion<val2 && !disableCar1)
	   	  	{ 
	   	  		positionText = "3/3";
	   	  		PlayerPrefs.SetInt("PlayerPosition", 3);
	   	  	}
	   	  	
	   	   Debug.Log("Player Position:" + positionText);
   	  
   }
   
   
   	public virtual void OnGUI() {
   		
      // Rects use a 1024x768 layout scaled to the screen; at 2048x1536 the race button at (855,
      // 576) lands at (1710, 1152).
      scale.x = Screen.width / originalWidth; // calculate hor scale
      scale.y = Screen.height / originalHeight; // calculate vert scale
      scale.z = 1;
      // store the original matrix
      var svMat = GUI.matrix; // save current matrix
      GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
      GUI.skin = skin;
            GUI.skin.button.fontSize = 30;

        GUI.skin.label.fontSize = 40;

	   GUI.Label(new Rect(200, 160, 300, 50), wrongWayText  , randomTextStyle);
	   
	   
	   GUI.Label(new Rect(20, 126, 300, 50), positionText  , randomTextStyle);
				GUI.Label(new Rect(20, 76, 300, 50), "Position"  , randomTextStyle);

	   GUI.Label(new Rect(115, 176, 300, 50), lapText  , randomTextStyle);
		GUI.Label(new Rect(5, 176, 300, 50), "Laps:"  , randomTextStyle);
	   
	   // speedFactor scales the player's wheel torque: 1 while race is held, 0 once released, -1
	   // while reverse is held, and only after the race starts.
	   if(!Boo.Lang.Runtime.RuntimeServices.ToBool(disableControls)) {
	  	if(GUI.RepeatButton( new Rect(855,576,101,152),string.Empty,raceButtonStyle)) {
	  		if(Timer_Script.startRace)
	      		speedFactor = 1;  
	  		} else {
	  			if(Timer_Script.startRace)
	      	 	 speedFactor = 0;  
	  		} 
	   }

      if( GUI.RepeatButton ( new Rect(60,628,91,112),string.Empty,reverseButtonStyle ))
      	if(Timer_Script.startRace)
              speedFactor = -1;  
       
  	// reset to the original matrix
      GUI.matrix = svMat;
   }
}
