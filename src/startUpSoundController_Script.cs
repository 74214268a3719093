/*
 * Sets up the audio and ads that last for the whole game. The object is kept across scene loads,
 * creates two AudioSources, restores saved volumes and loads the main menu after five seconds.
 * Other screens find it with FindObjectOfType and call its methods by name through SendMessage, so
 * renaming a public method breaks those calls without a compile error. Each volume change steps by
 * a fixed amount and is written to PlayerPrefs under "soundVolume" or "FXVolume".
 */
using UnityEngine;
using System.Collections;

public class StartUpSoundController_Script : MonoBehaviour
{

	public AudioClip bgMusic_MenuClip;
	public AudioClip bgMusic_GamePlayClip;
	
	public AudioClip buttonSound_Clip;
	
	public AudioSource bgMusic;
	
	public static AudioSource buttonSound;

	// Use this for initialization
	void Start () 
	{
		
		// Starts the ad SDK once here, before the garage and pause screens call
		// HZInterstitialAd.show.
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		
		bgMusic = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		
		bgMusic.loop=true;
		
		bgMusic.clip=bgMusic_MenuClip;
		
		
		bgMusic.volume=0.025f;
		
		bgMusic.Play();
		
		

		//Button Sound
		buttonSound = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		
		

		
		buttonSound.clip = buttonSound_Clip;
		
		buttonSound.volume=0.5f;
	
		
		

		// Keeps this object and both AudioSources alive across scene loads, so music continues and
		// later scenes can find the controller.
		DontDestroyOnLoad(gameObject);
		
		// Saved volumes replace the defaults set above; a missing key falls back to 0.025 for
		// music and 0.5 for effects.
		if(PlayerPrefs.HasKey("soundVolume"))
		{
			bgMusic.volume =PlayerPrefs.GetFloat("soundVolume");
		}
		
		else bgMusic.volume=0.025f;
		
		if(PlayerPrefs.HasKey("FXVolume"))
		{
			buttonSound.volume= PlayerPrefs.GetFloat("FXVolume");
		}
		
		else
			buttonSound.volume=0.5f;
		
		
		
		// Start returns at once, and the coroutine waits five seconds before loading the main
		// menu.
		StartCoroutine(loadMainMenu());
		
	}
	
	
	
	public IEnumerator loadMainMenu()
	{
		yield return new WaitForSeconds(5);
		Application.LoadLevel("mainMenuScene");
	}
	
	
	public void setGamePlayBGMusic()
	{
		
		bgMusic.Stop();
		bgMusic.clip = bgMusic_GamePlayClip;
		bgMusic.Play();
	}
	
	
	
	public  void setMenuBGMusic()
	{
		
		bgMusic.Stop();
		bgMusic.clip = bgMusic_MenuClip;
		bgMusic.Play();
	}
	
	/// <summary>
	/// The check comes before adding, so the top step starts from a value under 0.25, for example
	/// 0.225 becoming 0.25.
	/// </summary>
	public void soundVolumeInc()
	{
		if(bgMusic.volume<0.25f)
		{
			bgMusic.volume += 0.025f;
			
			PlayerPrefs.SetFloat("soundVolume", bgMusic.volume);
		}
	}
	
	
	
	/// <summary>
	/// The check comes before subtracting, so any positive volume takes one more 0.025 step down.
	/// </summary>
	public void soundVolumeDec()
	{
		if(bgMusic.volume>0)
		{
			bgMusic.volume -= 0.025f;
			
			PlayerPrefs.SetFloat("soundVolume", bgMusic.volume);
		}
	}
	
	/// <summary>
	/// Effects step by 0.05 up to about 0.5, matching the default set in Start.
	/// </summary>
	public void FXVolumeInc()
	{
		if(buttonSound.volume<0.5f)
		{
			buttonSound.volume += 0.05f;
			
			PlayerPrefs.SetFloat("FXVolume", buttonSound.volume);
		}
	}
	
	
	
	public void FXVolumeDec()
	{
		if(buttonSound.volume>0)
		{
			buttonSound.volume -= 0.05f;
			
			PlayerPrefs.SetFloat("FXVolume", buttonSound.volume);
		}
	}
	
	/// <summary>
	/// PlayOneShot plays at buttonSound's volume, so FX volume changes apply to every button click.
	/// </summary>
	public void playButtonSound()
	{
		buttonSound.PlayOneShot(buttonSound_Clip);
	}
}
