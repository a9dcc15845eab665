/*
 * Drives the main menu scene by enabling canvases or panels to switch between start, level, quit,
 * loading, shop and settings views. Most button handlers first play a click sound when the
 * SoundOnOff preference is 0. Start shows a banner unless ads are unlocked and syncs the sound
 * icons with the stored preference. When PauseSetting.levelbool was set by the pause menu's next
 * button, Start opens level selection directly and clears the flag. Sound state is kept in
 * PlayerPrefs, with 0 meaning on and 1 meaning off.
 */
using UnityEngine;
using admob;

using UnityEngine.Advertisements;

public class PlayScreen : MonoBehaviour {
	public Canvas StartCanvas;
	public Canvas LevelCanvas;
	public Canvas QuitCanvas;
	public Canvas LoadingCanvas;
    public Canvas shopcan;
    static int SoundOnOff;
    public AudioSource button;
    public GameObject soundon;
    public GameObject soundoff;
   
	static int winning = 0;
    public GameObject SettingPanel;
    public Canvas truck;


   public void shop()
    {
        shopcan.enabled = true;
    }

   public void back2MAIN()
    {
        shopcan.enabled = false;
    }

	void Start () 
	{



		if(PlayerPrefs.GetInt("ADSUNLOCK")==0)
		{
			if(!PauseSetting.levelbool)
			{
				
				admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0,"defaultBanner");
			}
			else
			{
				admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0,"defaultBanner");
			}
			

		}
        truck.enabled = true;
		if(AudioListener.volume != 1.0f)
		{
			AudioListener.volume = 1.0f;
		}

        SoundOnOff = 0;
        // Writing the stored value back, which is 0 when the key is missing, makes the key exist
        // before the icons are chosen.
        PlayerPrefs.SetInt("SoundOnOff", PlayerPrefs.GetInt("SoundOnOff"));
        // A value of 0 shows the sound-on icon and 1 shows the sound-off icon; any other value
        // leaves both icons as they were.
        if(PlayerPrefs.GetInt ("SoundOnOff") == 0)
        {
            soundon.SetActive(true);
            soundoff.SetActive(false);
        }
        else if(PlayerPrefs.GetInt ("SoundOnOff") == 1)
        {
            soundon.SetActive(false);
            soundoff.SetActive(true);
        }


		if(PauseSetting.levelbool==true)
		{
            LevelCanvas.enabled = true;
            // Clearing the flag makes later loads of this scene open on the start canvas again.
            PauseSetting.levelbool = false;

        }
		else
		{
			LoadingCanvas.enabled = false;
			StartCanvas.enabled = true;
			LevelCanvas.enabled = false;
			QuitCanvas.enabled = false;
		}
	}
	 

	public void exit()
	{
		LoadingCanvas.enabled = false;
		StartCanvas.enabled = false;
		LevelCanvas.enabled = false;
		QuitCanvas.enabled = true;
	}

	void Update () 
	{
	}

	void func1()
	{
		// With winning 0 the start canvas replaces the loading canvas, with 1 only the loading
		// canvas is hidden, and other values change nothing.
		if(PlayerPrefs.GetInt("winning") == 0)
		{
			LoadingCanvas.enabled = false;
			StartCanvas.enabled = true;
		}

		if(PlayerPrefs.GetInt ("winning") == 1)
		{
			LoadingCanvas.enabled = false;
		}
	}
	
	
	public void YesBtn()
	{
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        Application.Quit ();

	}
	
	public void NoBtn()
	{
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        QuitCanvas.enabled = false;
		StartCanvas.enabled = true;
	}

	public void play()
	{
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        StartCanvas.enabled = false;

		// The banner is removed first and shown again only when ads are not unlocked, so unlocked
		// players end up with no banner.
		admob.Admob.Instance().removeBanner("defaultBanner");
		if(PlayerPrefs.GetInt("ADSUNLOCK")==0)
		{		
			admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0,"defaultBanner");				
		}
		
	}

	 public void TruckbackBtn()
	 {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }

	        StartCanvas.enabled = true;
		if(PlayerPrefs.GetInt("ADSUNLOCK")==0)
		{		
			admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_RIGHT, 0,"defaultBanner");				
		}
    }
	 public void privacy()
	 {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }

        Application.OpenURL ("https://studio-games.example/privacy-policy/");
		
		
	}
	
	
	public void levelbackBtn()
	{
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }
        LevelCanvas.enabled = false;
		if(PlayerPrefs.GetInt("ADSUNLOCK")==0)
		{					
		
		}
		
		
	}
	public void Rate()
	{
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }

        Application.OpenURL ("https://play.google.com/store/apps/details?id=" + "com.example.Army.Bus.Soldiers.free.apps");
		
	}
	
	public void MoreGames()
	{
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            button.Play();
        }

        Application.OpenURL ("https://play.google.com/store/apps/developer?id=ExampleStudio");


    }

    /// <summary>
    /// The settings view is a GameObject toggled with SetActive, unlike the menus, which enable
    /// their Canvas components.
    /// </summary>
    public void seting ()
    {
        SettingPanel.SetActive(true);
    }
    public void setingback ()
    {
        SettingPanel.SetActive(false);
    }

    /// <summary>
    /// Flips the stored sound setting and the icons; the click plays only when turning sound back
    /// on, because 1 means off.
    /// </summary>
    public void soud ()
    {
        if (PlayerPrefs.GetInt("SoundOnOff") == 0)
        {
            soundon.SetActive(false);
            soundoff.SetActive(true);
            PlayerPrefs.SetInt("SoundOnOff", 1);
        }
        else if (PlayerPrefs.GetInt("SoundOnOff") == 1)
        {
            button.Play();
            soundon.SetActive(true);
            soundoff.SetActive(false);
            PlayerPrefs.SetInt("SoundOnOff", 0);
        }

       

    }

}
