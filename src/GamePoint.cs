/*
 * Runs one level for the player vehicle. Update drives the clock, the star icons and the end-zone
 * progress bar, while the collision and trigger callbacks react to tagged objects. Hits on
 * "Object" cost lives and briefly slow time, and mines, "gameend" or running out of lives schedule
 * EndCan, the failure screen. Staying 5 s inside "EndBox" runs EndCanWin, which saves the star
 * score and advances LevelNumber in PlayerPrefs before WinCan shows the success screen. Both end
 * screens share adShown, so ads appear once per run, and stopping inside "army" or "drop" triggers
 * enables the current level's objects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GamePoint : MonoBehaviour {
	public Canvas RccCanvas;
	public Canvas EndCanvas;
	public GameObject [] lvlcube;
	/// <summary>
	/// Lives left. It starts at 2 and the run fails only once it drops below 0, so the third
	/// "Object" hit ends the level.
	/// </summary>
	int live;
	public Text LiveText;
	int StarNumber;
	Renderer rendering;
	public Text timing;
	float timer;
	int minutes;      
	int seconds;
	bool hidden;
	/// <summary>
	/// True while the vehicle is inside the end box; timeincr only grows while this holds, and
	/// OnTriggerExit resets both.
	/// </summary>
	bool TimerBool;
	float timeincr;
	public GameObject tryBtn;
	public GameObject nextBtn;
	public GameObject imageFailed;
	public GameObject imageComplete;
	public AudioSource damage;
	public AudioSource good;
	public AudioSource congrats;
	public AudioSource lose;
	public Image ImageSld;
	public Text TextSld;
	public Image star1;
	public Image star2;
	public Image star3;
	public GameObject partic;
	public GameObject badMoveTxt;
	/// <summary>
	/// Set by the first EndCan or WinCan call so later calls in the same run skip the ad block.
	/// </summary>
	bool adShown;
	public GameObject[] army_man;
	public GameObject[] busarmy;
	public GameObject rcccam;
	public GameObject rccanvas;
	public GameObject armycam;
	public GameObject armycam1;
	public  GameObject WinLose;

	public GameObject particFIRE;
	public GameObject fircam;

	public GameObject arrow;
	public AudioSource mine;
	public GameObject crashcam;
	public Camera cam;
	// Use this for initialization
	void Start () {
		live = 2;
		LiveText.text = live.ToString ();
		timer = 0;
		badMoveTxt.SetActive (false);
		adShown = false;
		// The progress bar's parent panel stays hidden until Update sees TimerBool set.
		ImageSld.gameObject.transform.parent.gameObject.SetActive (false);

		// GetInt returns 0 for a missing key, so the banner shows until ADSUNLOCK is stored as
		// nonzero.
		if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
			admob.Admob.Instance ().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "defaultBanner");
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Counts scaled time, so during the 0.25 slow motion after a crash the clock runs at
		// quarter speed. For example, 125.4 s shows as 02:05.
		timer += Time.deltaTime;
		minutes = (int)(timer / 60f);                    
		seconds = (int)(timer % 60f);       
		timing.text = minutes.ToString ("00") + ":" + seconds.ToString ("00");

		if (TimerBool) {
			timeincr += Time.deltaTime;
			ImageSld.gameObject.transform.parent.gameObject.SetActive (true);
		}
		// The bar fills over 5 s, the same delay as the EndCanWin call. The cast binds before the
		// multiply, so 2.7 s gives 2 * 20 = 40%, stepping 20% per whole second.
		ImageSld.fillAmount = timeincr / 5f;
		TextSld.text = ((int)timeincr * 20).ToString () + "%";
		// The thresholds match EndCanWin, so the icons left showing equal the stars a win at this
		// moment would save.
		if (timer > 90f) {
			star3.enabled = false;
		}
		if (timer > 180f) {
			star2.enabled = false;
		}
		if (timer > 270f) {
			star1.enabled = false;		
		}
	}

	void OnCollisionEnter(Collision other)
	{
		
		// A mine freezes the vehicle in place, swaps to the fire camera and hides the driving UI,
		// then fails the level after 6 s.
		if (other.gameObject.tag == "mine") {
			particFIRE.SetActive (true);
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
			fircam.SetActive (true);
			rccanvas.SetActive (false);
			rcccam.SetActive (false);
			arrow.SetActive (false);
			mine.Play ();
			Invoke ("EndCan", 6f);
		}
		else if (other.gameObject.tag == "Object") {
			if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
			}
			crashcam.SetActive (true);
			rcccam.SetActive (false);
		
			// Invoke uses scaled time, so the 0.5 s delay lasts about 2 s of real time at quarter
			// speed before badmov restores speed and camera.
			Time.timeScale = 0.25f;
			badMoveTxt.SetActive (true);
			Invoke ("badmov", 0.5f);
			print ("live  " + live);
			// For example, lives go 2, 1, 0 and reach -1 on the third hit, which hides the driving
			// canvas and schedules EndCan.
			live-- ;
			LiveText.text = live.ToString ();
			if (live < 0) {
				RccCanvas.enabled = false;

			
				Invoke ("EndCan", 2f);
			}
		}
		else if (other.gameObject.tag == "gameend") 
		{
			// Colliding with "gameend" waits 3 s, while entering a "gameend" trigger in
			// OnTriggerEnter calls EndCan at once.
			crashcam.SetActive (true);
			rcccam.SetActive (false);
			Invoke ("EndCan", 3f);
		}
	
		
	}
	void badmov()
	{
		badMoveTxt.SetActive (false);
		Time.timeScale = 1;
		crashcam.SetActive (false);
		rcccam.SetActive (true);
	}
	void offcal()
	{
		manage.man.loading.SetActive (false);
	}
	/// <summary>
	/// Shows the failure layout of EndCanvas with the retry button. The loading overlay shown here
	/// is hidden again by offcal 2 s later.
	/// </summary>
	void EndCan()
	{
		manage.man.loading.SetActive (true);
		Invoke ("offcal", 2f);
		EndCanvas.enabled = true;
		tryBtn.SetActive (true);
		nextBtn.SetActive (false);
		imageFailed.SetActive (true);
		imageComplete.SetActive (false);
	
		
		if (!adShown && PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
			admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
		}

		// EndCan can be scheduled from several hits in one run; the adShown flag limits the
		// full-screen ad to the first call.
		if (!adShown) {
				
			// Check to see if a video ad has finished loading and is ready.
			if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
				// Only the first ready source plays, tried in order: Unity Ads video, then the
				// Heyzap interstitial, then the AdMob interstitial.
				if (Advertisement.IsReady ()) {
					//	 Display the video ad
					Advertisement.Show ();

				} else if (Heyzap.HZInterstitialAd.IsAvailable ()) {
					Heyzap.HZInterstitialAd.fetch ();
					Heyzap.HZInterstitialAd.show ();

					// Check to see if loaded interstitial ad from AdMob has finished loading and is ready.
				} else if (admob.Admob.Instance().isInterstitialReady ()) {
					//	 Display the interstitial ad
					admob.Admob.Instance().showInterstitial ();
					//	 Load next interstitial ad
					admob.Admob.Instance().loadInterstitial ();
				}

				admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
			}
				admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");

			
			
			adShown = true;
		}
	
	}

	/// <summary>
	/// Same steps as EndCan but with the success layout, showing the next button and hiding retry.
	/// </summary>
	public void WinCan()
	{
		manage.man.loading.SetActive (true);
		Invoke ("offcal", 2f);
		EndCanvas.enabled = true;
		tryBtn.SetActive (false);
		nextBtn.SetActive (true);
		imageFailed.SetActive (false);
		imageComplete.SetActive (true);
		

		if (!adShown && PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
			admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
		}

		if (!adShown) {

			// Check to see if a video ad has finished loading and is ready.
			if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
				if (Advertisement.IsReady ()) {
					//	 Display the video ad
					Advertisement.Show ();

				} else if (Heyzap.HZInterstitialAd.IsAvailable ()) {
					Heyzap.HZInterstitialAd.fetch ();
					Heyzap.HZInterstitialAd.show ();

					// Check to see if loaded interstitial ad from AdMob has finished loading and is ready.
				} else if (admob.Admob.Instance().isInterstitialReady ()) {
					//	 Display the interstitial ad
					admob.Admob.Instance().showInterstitial ();
					//	 Load next interstitial ad
					admob.Admob.Instance().loadInterstitial ();
				}

				admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");
			}
			admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.BOTTOM_RIGHT, 0, "defaultBanner");

			adShown = true;
		}
	}

	/// <summary>
	/// Runs 5 s after entering the end box unless leaving it cancels the call. It stores stars,
	/// then either advances the level or fails if lives ran out.
	/// </summary>
	public void EndCanWin()
	{
		
		RccCanvas.enabled = false;
		congrats.Play ();

		// Stars come from the elapsed time. For example, a finish at 150 s is not under 90 but is
		// under 180, so 2 stars are stored.
		if (timer < 90f) {
			StarNumber = 3;
		} else if (timer < 180f) {
			StarNumber = 2;
		} else if (timer < 270f) {
			StarNumber = 1;

		}
		// Each level has its own key, so level 7 writes "L7Star". A LevelNumber outside 1 to 20
		// stores nothing.
		if (PlayerPrefs.GetInt ("LevelNumber") == 1) {
			PlayerPrefs.SetInt ("L1Star", StarNumber);
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 2) {
			PlayerPrefs.SetInt ("L2Star", StarNumber);
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 3) {
			PlayerPrefs.SetInt ("L3Star", StarNumber);
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 4) {
			PlayerPrefs.SetInt ("L4Star", StarNumber);
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 5) {
			PlayerPrefs.SetInt ("L5Star", StarNumber);
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 6) {
			PlayerPrefs.SetInt ("L6Star", StarNumber);
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 7) {
			PlayerPrefs.SetInt ("L7Star", StarNumber);
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 8) {
			PlayerPrefs.SetInt ("L8Star", StarNumber);
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 9) {
			PlayerPrefs.SetInt ("L9Star", StarNumber);
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 10) {
			PlayerPrefs.SetInt ("L10Star", StarNumber);
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 11) {
			PlayerPrefs.SetInt ("L11Star", StarNumber);
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 12) {
			PlayerPrefs.SetInt ("L12Star", StarNumber);
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 13) {
			PlayerPrefs.SetInt ("L13Star", StarNumber);
		} else if (PlayerPrefs.GetInt ("LevelNumber") == 14) {
			PlayerPrefs.SetInt ("L14Star", StarNumber);
		}else if (PlayerPrefs.GetInt ("LevelNumber") == 15) {
			PlayerPrefs.SetInt ("L15Star", StarNumber);
	}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 16) {
			PlayerPrefs.SetInt ("L16Star", StarNumber);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 17) {
			PlayerPrefs.SetInt ("L17Star", StarNumber);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 18) {
			PlayerPrefs.SetInt ("L18Star", StarNumber);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 19) {
			PlayerPrefs.SetInt ("L19Star", StarNumber);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 20) {
			PlayerPrefs.SetInt ("L20Star", StarNumber);
		}


		if (live >= 0) {
			// LevelNumber is raised before WinCan, so the stored level already points to the next
			// one. Level 20 instead loads PlayScreen1 after 2 s through lastLevel.
			if (PlayerPrefs.GetInt ("LevelNumber") < 20) {
				
				
				PlayerPrefs.SetInt("LevelNumber",PlayerPrefs.GetInt ("LevelNumber") + 1);
				WinCan();
				
			} else if (PlayerPrefs.GetInt ("LevelNumber") == 20) {
				
				Invoke ("lastLevel", 2f);
			}

		} else if (live < 0) {
			
			// A win reached after lives fell below 0 still ends on the failure screen.
			Invoke ("EndCan", 2f);
		}
		

		// Stops the progress bar from filling further after the level ends.
		TimerBool = false;
	}

	void showGogo()
	{
		if (!hidden)
		{
			rendering.enabled = false;
			hidden = true; 
		} else
		{
			rendering.enabled = true;
			hidden = false;
		}
	}

	/// <summary>
	/// Leaving any trigger resets the progress bar to zero and hides it; leaving the end box also
	/// cancels the win it scheduled.
	/// </summary>
	void OnTriggerExit(Collider other)
	{

		// Leaving the end box within the 5 s cancels the pending win, so the vehicle must stay
		// inside the whole time.
		if (other.gameObject.tag == "EndBox") {
			CancelInvoke ("EndCanWin");
		}
		TimerBool = false;
		timeincr = 0f;
		ImageSld.gameObject.transform.parent.gameObject.SetActive (false);
	}

	void OnTriggerEnter (Collider other)
	{
		
		if (other.gameObject.tag == "EndBox" ) 
		{
			TimerBool = true;
			// Each entry schedules a fresh win 5 s later, and only OnTriggerExit removes it.
			Invoke ("EndCanWin", 5f);

		}
			else if (other.gameObject.tag == "gameend") {
			EndCan ();
		
		} else if (other.gameObject.tag =="aim") {
			// An "aim" trigger lifts every constraint, undoing the position freeze set by a mine
			// hit or by freez.
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		}else if (other.gameObject.tag =="aim1") {
			// Deactivating the trigger object lets it fire only once.
			other.gameObject.SetActive (false);
		}
		
	}

	void OnTriggerStay(Collider other)
	{
		// A speed below 1 counts as stopped. The check runs on every physics step while the
		// vehicle overlaps a trigger.
		if (gameObject.GetComponent<RCCCarControllerV2>().speed < 1)
		{

			if (other.gameObject.tag == "army")
			{
				Invoke ("armyman", 0f);
				// Deactivating the trigger ends the overlap, so the stopped branch runs once per
				// trigger.
				other.gameObject.SetActive (false);
				cam.enabled = false;
				Invoke ("freez", 0f);
			}
			if (other.gameObject.tag == "drop")
			{
				Invoke ("busarmy123", 0f);
				other.gameObject.SetActive (false);
				manage.man.rcccan.SetActive (false);
				cam.enabled = false;
				Invoke ("freez", 0f);
			}
		}
		else
		{
			if (other.gameObject.tag == "army")
			{
				// Passing through without stopping shows WinLose. Each physics step inside the
				// trigger schedules another hideTxt 2 s later.
				WinLose.SetActive (true);
				Invoke ("hideTxt", 2f);

			}
			if (other.gameObject.tag == "drop")
			{
				WinLose.SetActive (true);
				Invoke ("hideTxt", 2f);

			}

		}


	}

	void lastLevel()
	{
		Application.LoadLevel ("PlayScreen1");
	}

	/// <summary>
	/// Enables the entry at index LevelNumber - 1 in both army_man and lvlcube, so level 7 uses
	/// index 6. Both arrays need an entry for every level that can reach this.
	/// </summary>
	void armyman()
	{
		if (PlayerPrefs.GetInt ("LevelNumber") == 1) 
		{
			army_man [0].SetActive (true);
			lvlcube[0].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 2) 
		{
			army_man [1].SetActive (true);
			lvlcube[1].SetActive (true);
		}

		else if (PlayerPrefs.GetInt ("LevelNumber") == 3) 
		{
			army_man [2].SetActive (true);
			lvlcube[2].SetActive (true);
		}

		else if (PlayerPrefs.GetInt ("LevelNumber") == 4) 
		{
			army_man [3].SetActive (true);
			lvlcube[3].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 5) 
		{
			army_man [4].SetActive (true);
			lvlcube[4].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 6) 
		{
			army_man [5].SetActive (true);
			lvlcube[5].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 7) 
		{
			army_man [6].SetActive (true);
			lvlcube[6].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 8) 
		{
			army_man [7].SetActive (true);
			lvlcube[7].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 9) 
		{
			army_man [8].SetActive (true);
			lvlcube[8].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 10) 
		{
			army_man [9].SetActive (true);
			lvlcube[9].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 11) 
		{
			army_man [10].SetActive (true);
			lvlcube[10].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 12) 
		{
			army_man [11].SetActive (true);
			lvlcube[11].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 13) 
		{
			army_man [12].SetActive (true);
			lvlcube[12].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 14) 
		{
			army_man [13].SetActive (true);
			lvlcube[13].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 15) 
		{
			army_man [14].SetActive (true);
			lvlcube[14].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 16) 
		{
			army_man [15].SetActive (true);
			lvlcube[15].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 17) 
		{
			army_man [16].SetActive (true);
			lvlcube[16].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 18) 
		{
			army_man [17].SetActive (true);
			lvlcube[17].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 19) 
		{
			army_man [18].SetActive (true);
			lvlcube[18].SetActive (true);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 20) 
		{
			army_man [19].SetActive (true);
			lvlcube[19].SetActive (true);
		
		}
	}

	/// <summary>
	/// Same index mapping as armyman but for busarmy. The tests are separate ifs, yet only one can
	/// match a given LevelNumber.
	/// </summary>
	void busarmy123()
	{
		if (PlayerPrefs.GetInt ("LevelNumber") == 1) 
		{
			busarmy [0].SetActive (true);
			lvlcube[0].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 2) 
		{
			busarmy [1].SetActive (true);
			lvlcube[1].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 3) 
		{
			busarmy [2].SetActive (true);
			lvlcube[2].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 4) 
		{
			busarmy [3].SetActive (true);
			lvlcube[3].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 5) 
		{
			busarmy [4].SetActive (true);
			lvlcube[4].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 6) {
			busarmy [5].SetActive (true);
			lvlcube[5].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 7) {
			busarmy [6].SetActive (true);
			lvlcube[6].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 8) {
			busarmy [7].SetActive (true);
			lvlcube[7].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 9) {
			busarmy [8].SetActive (true);
			lvlcube[8].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 10) {
			busarmy [9].SetActive (true);
			lvlcube[9].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 11) {
			busarmy [10].SetActive (true);
			lvlcube[10].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("LevelNumber") == 12) {
			busarmy [11].SetActive (true);
			lvlcube[11].SetActive (true);
		}		if (PlayerPrefs.GetInt ("LevelNumber") == 13) {
			busarmy [12].SetActive (true);
			lvlcube[12].SetActive (true);
		}		if (PlayerPrefs.GetInt ("LevelNumber") == 14) {
			busarmy [13].SetActive (true);
			lvlcube[13].SetActive (true);
		}		if (PlayerPrefs.GetInt ("LevelNumber") == 15) {
			busarmy [14].SetActive (true);
			lvlcube[14].SetActive (true);
		}		if (PlayerPrefs.GetInt ("LevelNumber") == 16) {
			busarmy [15].SetActive (true);
			lvlcube[15].SetActive (true);
		}		if (PlayerPrefs.GetInt ("LevelNumber") == 17) {
			busarmy [16].SetActive (true);
			lvlcube[16].SetActive (true);
		}		if (PlayerPrefs.GetInt ("LevelNumber") == 18) {
			busarmy [17].SetActive (true);
			lvlcube[17].SetActive (true);
		}		if (PlayerPrefs.GetInt ("LevelNumber") == 19) {
			busarmy [18].SetActive (true);
			lvlcube[18].SetActive (true);
		}		
		if (PlayerPrefs.GetInt ("LevelNumber") == 20) 
		{
			busarmy [19].SetActive (true);
			lvlcube[19].SetActive (true);
		}


	}

	void unfree()
	{
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
	}

	/// <summary>
	/// Freezes position only, so the body can still rotate. An "aim" trigger releases it.
	/// </summary>
	void freez()
	{
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
	}

	void hideTxt(){
		WinLose.SetActive (false);

	}
	}
