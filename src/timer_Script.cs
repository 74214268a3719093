/*
 * Runs the race start countdown and the race clock. Update lowers countDown from 4 while startRace
 * is false, then adds frame time to the static timer. OnGUI draws the countdown, then "GO" for the
 * first second of racing, then the clock in minutes, seconds and hundredths. All of these are
 * hidden while PauseController_Script.paused is set. The static helpers fill in enemy times from
 * the player's time and order the three times in timePositionArray.
 */
using UnityEngine;

public class Timer_Script : MonoBehaviour {
	
	
	private float originalWidth = 1024;
	private float originalHeight = 768;	
	private Vector3 scale;
	public GUISkin skin;
	
	
	
	public GUIStyle timerStyle;
	public static bool startRace=false;
	
	
	private float startTime;
	public string textTime;
	public GUIStyle def; 
	public string countDownTextShow;
	public  int i=3;
	public  bool isShow=false;
	public static string timerText;

	public static float timer;
	public string countDownText;
	public float countDown;
	public static int displayMinutes;
	public static int displaySeconds;
	public static int displayFractionSeconds;
	
	public static float player_Timer;
	public static float enemy1_Timer;
	public static float enemy2_Timer;
	
	/// <summary>
	/// Static, so its contents persist across scene loads.
	/// </summary>
	public static UnityScript.Lang.Array timePositionArray=new UnityScript.Lang.Array();
		
		
	// Use this for initialization
	void Start () 
	{
		// Static race state is reset here because statics keep their values when the scene
		// reloads.
		startTime =Time.time;
		
		timer=0;
		
		countDown=4;
		
		Time.timeScale=1;
		
		startRace=false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
		// Pausing sets Time.timeScale to 0, so deltaTime is 0 and neither value changes.
		if(startRace)
			timer+=Time.deltaTime;
		else
			countDown-=Time.deltaTime;
		
	}
	
	
	void OnGUI()
	{
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		
		Matrix4x4 svMat = GUI.matrix;
	
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity,scale);
		
		
		GUI.skin =skin;
		
		float guiTime = Time.time - startTime;
		
		
		int minutesElapsed = (int)(guiTime / 60 );
		int secondsElapsed = (int)(guiTime % 60 );
		int fractionSecondsElapsed = (int)((guiTime *100)%100);
		
		textTime = string.Format("{0:00}:{1:00}:{2:00}",minutesElapsed,secondsElapsed,fractionSecondsElapsed);
		
		
		// Truncates, so a countDown of 2.7 gives 2, shown as "02". This writes the same static
		// displaySeconds that setTimeFormatforDisplay overwrites.
		displaySeconds  = (int)( countDown % 60 );
		
		
		if(!PauseController_Script.paused)
		{
			// Values in 3.x, 2.x and 1.x show as 03, 02 and 01; once below 1 the race starts.
			if(countDown>=1)
			{	
				
				countDownText = string.Format("{0:00}", displaySeconds);
				GUI.Label(new Rect (480,160,150, 300),countDownText,timerStyle);
			}
			
			else
			{
				// timer stays under 1 only during the first second after the start, which is how
				// long "GO" stays up.
				if (timer<1)
				{
					countDownText = "GO";
					GUI.Label(new Rect (480,160,150,300),countDownText,timerStyle);
				}

				// Set on every OnGUI pass once the countdown ends; from then on Update adds to
				// timer instead of countDown.
				startRace=true;
			}
			
			
			if(startRace)
			{
				GUI.Label(new Rect (800,110,300, 300),setTimeFormatforDisplay(timer),timerStyle);
			}
			
			else
				GUI.Label(new Rect (800,110,300, 300),"00:00:00",timerStyle);
			
			
			
		
		}

		
		
		
		GUI.matrix = svMat;
		
	}
	
	
	/// <summary>
	/// Each enemy time that is still zero becomes the player's time plus 1064 minus that enemy's
	/// checkpoint value. With player_Timer 90 and a checkpoint of 1000, the enemy gets 154.
	/// </summary>
	public static void assignTimersToEachCar()
	{
		if(enemy1_Timer==0)
			enemy1_Timer =  (Timer_Script.player_Timer + (1064-(Carcontroller_script.enemy1_checkPoint)));
			
		if(enemy2_Timer==0)		
			enemy2_Timer = (Timer_Script.player_Timer + (1064-(Carcontroller_script.enemy2_checkPoint)));		
	}
	
	/// <summary>
	/// After the sort the indices hold order, not cars, so index 1 no longer means the first enemy.
	/// </summary>
	public static void setPositionsAccordingToTime()
	{
		
		
		timePositionArray[0] = player_Timer;
		timePositionArray[1] = enemy1_Timer;
		timePositionArray[2] = enemy2_Timer;
		
		timePositionArray.sort();
			
		
	}
	
	
	/// <summary>
	/// For 125.5 seconds this gives 2 minutes, 5 seconds and (int)(12550 % 100) = 50, so
	/// "02:05:50". It also overwrites the static display fields, including displaySeconds, which
	/// OnGUI uses for the countdown.
	/// </summary>
	public static string setTimeFormatforDisplay(float timeInSeconds)
	{
		
		displayMinutes = (int)(timeInSeconds/60);
		displaySeconds = (int)(timeInSeconds%60);
		displayFractionSeconds = (int)((timeInSeconds*100)%100);
		
		
		
		timerText = string.Format("{0:00}:{1:00}:{2:00}",displayMinutes,displaySeconds,displayFractionSeconds);
		return timerText;
	}
}
