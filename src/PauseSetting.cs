/*
 * Runs the in-game pause menu and the buttons that leave it. Pausing stops audio and game time and
 * swaps the driving canvas for the pause canvas. Resume, restart, main menu and the quit dialog
 * set time scale and audio back to normal. When the ADSUNLOCK preference is zero, banners are
 * shown, moved or removed alongside these transitions. The static levelbool flag is set before
 * loading the play screen so that scene opens straight on level selection.
 */
using UnityEngine;
using admob;
using UnityEngine.Advertisements;

public class PauseSetting : MonoBehaviour {
	public Canvas RCCCanvas;
	public Canvas pauseCanvas;
	public Canvas QuitCanvas;
    public static bool AdmobSplash = false;
    public static bool levelbool = false;
	void Update()
	{
		

	}
	void Start () 
	{
		AudioListener.volume = 1.0f;


	
		Admob.Instance ().removeNativeBanner ("Native2");
		Admob.Instance ().removeNativeBanner ("Native3");
	}
	
	
	public void pause()	
	{ 
		AudioListener.pause = true;
		
		// A time scale of zero freezes physics and time-based updates until another handler here
		// sets it back to 1.
		Time.timeScale = 0f;
		RCCCanvas.enabled = false;
		pauseCanvas.enabled = true;
		
		if(PlayerPrefs.GetInt("ADSUNLOCK")==0)
		{
			Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.BOTTOM_RIGHT, 0,"defaultBanner");
			
			
			if(Advertisement.IsReady())
			{
				Advertisement.Show();
				
			}
		}
			
		
	}

	public void Restart()
	{
		
		AudioListener.pause = false;
		AudioListener.volume = 1.0f;
		Time.timeScale = 1f;
		Application.LoadLevel(Application.loadedLevel);
		
		
		if(PlayerPrefs.GetInt("ADSUNLOCK")==0)
		{
			Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0,"defaultBanner");
			
			
		}
		
	}
	
	public void Resume()
	{
		AudioListener.pause = false;
		AudioListener.volume = 1.0f;
		
		Time.timeScale = 1f;
		RCCCanvas.enabled = true;
		pauseCanvas.enabled = false;
		
		if(PlayerPrefs.GetInt("ADSUNLOCK")==0)
		{
			Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0,"defaultBanner");
			
			
		}
		
		
	}

	public void NextButton()
	{
		//ADS
		Application.LoadLevel ("PlayScreen1");
		// PlayScreen.Start reads and clears this flag, then opens the level canvas instead of the
		// start canvas.
		levelbool = true;
		PlayerPrefs.SetInt ("DestroyBackground", 1);
		Admob.Instance().removeBanner("defaultBanner");
		//ADS
	}

	public void MainMenu(){
		AudioListener.pause = false;
		Time.timeScale = 1f;
		PlayerPrefs.SetInt("DestroyBackground",1);
		Application.LoadLevel("Loading");
		AudioListener.volume = 1.0f;

	}
public void YesBtn()
	{
		AudioListener.pause = false;
		Time.timeScale = 1f;		
		PlayerPrefs.SetInt("DestroyBackground",1);
		Application.LoadLevel("PlayScreen1");
		AudioListener.volume = 1.0f;
		
	}
	
	public void NoBtn()
	{
		AudioListener.volume = 1.0f;
		Time.timeScale = 1f;
		QuitCanvas.enabled = false;
		if(PlayerPrefs.GetInt("ADSUNLOCK")==0)
		{	
		Admob.Instance().removeBanner("defaultBanner");
		
		}
	}

}
