/*
 * Runs a four-entry vehicle picker: one object in bus is shown at a time, and left and Right,
 * called from UI buttons, move the shown index up or down by hiding the entries and enabling the
 * neighbouring one. After each move, the shown entry is checked against the saved "lockNumb" value
 * (thresholds 6, 11 and 16 for entries 1 to 3) or a "buslock" flag of 1. That check decides
 * whether Selectbutton or one of three lock images is visible. BusSelect then finds the active
 * entry, saves its index to PlayerPrefs under "BusNumber" and enables LevelCanvas.
 */
using UnityEngine;
using UnityEngine.UI;
using admob;

public class Bus_Selection : MonoBehaviour {

	/// <summary>
	/// Indices 0 to 3 are addressed directly, so the array must hold at least four entries or Start
	/// throws IndexOutOfRangeException.
	/// </summary>
	public GameObject[] bus;	
	
	static int   BusNumber;

	public AudioSource button;

	public GameObject Selectbutton;

	public Canvas LevelCanvas;
	public Canvas TruckCanvas;

	public GameObject locked;



	public Button leftbtn;
	public Button rightbtn;

	public GameObject image1;
	public GameObject image2;
	public GameObject image3;
	



	/// <summary>
	/// Sets the first state: entry 0 is shown, and Right is disabled because there is no lower
	/// index to move to.
	/// </summary>
	void Start () 
	{
		
		bus [0].SetActive (true);
		bus [1].SetActive (false);
		bus [2].SetActive (false);
		bus [3].SetActive (false);

		rightbtn.GetComponent<Button> ().interactable = false;
		leftbtn.GetComponent<Button> ().interactable = true;

		if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
		}

	}
	
	/// <summary>
	/// Moves to the next higher index. The branches are chained with else if because each one
	/// activates the following entry, so separate ifs would let one call cascade through every
	/// later branch.
	/// </summary>
	public void left () 
	{

		// A SoundOnOff of 0 means sound is on, and any other stored value mutes the click.
		if( PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play ();
		}

		if (bus [0].activeInHierarchy) 
		{
			
			leftbtn.GetComponent<Button> ().interactable = true;
			rightbtn.GetComponent<Button> ().interactable = true;


			bus [0].SetActive (false);
			bus [1].SetActive (true);
			bus [2].SetActive (false);
			bus [3].SetActive (false);

			// Entry 1 unlocks when lockNumb is at least 6 or buslock is 1. For example, with
			// lockNumb 8 this passes, but the next step to entry 2 fails its threshold of 11 and
			// shows image2 instead of Selectbutton.
			if (PlayerPrefs.GetInt ("lockNumb") >= 6 || PlayerPrefs.GetInt ("buslock") == 1) {
				Selectbutton.SetActive (true);

				image1.SetActive (false);
				image2.SetActive (false);
				image3.SetActive (false);
			} else {
				Selectbutton.SetActive (false);

				// Each locked entry has its own image: image1 for entry 1, image2 for entry 2 and
				// image3 for entry 3.
				image1.SetActive (true);
				image2.SetActive (false);
				image3.SetActive (false);
			}
			

		
		}

		else if (bus [1].activeInHierarchy) 
		{
			
			leftbtn.GetComponent<Button> ().interactable = true;
			rightbtn.GetComponent<Button> ().interactable = true;


			bus [0].SetActive (false);
			bus [1].SetActive (false);
			bus [2].SetActive (true);
			bus [3].SetActive (false);

			if (PlayerPrefs.GetInt ("lockNumb") >= 11 || PlayerPrefs.GetInt ("buslock") == 1) {
				Selectbutton.SetActive (true);
				image1.SetActive (false);
				image2.SetActive (false);
				image3.SetActive (false);
			} else {
				Selectbutton.SetActive (false);

				image1.SetActive (false);
				image2.SetActive (true);
				image3.SetActive (false);
			}


			

		}
		else if (bus [2].activeInHierarchy) 
		{
			
			// Entry 3 is the highest index, so the left button is disabled once it is shown.
			leftbtn.GetComponent<Button> ().interactable = false;
			rightbtn.GetComponent<Button> ().interactable = true;


			bus [0].SetActive (false);
			bus [1].SetActive (false);
			bus [2].SetActive (false);
			bus [3].SetActive (true);

			if (PlayerPrefs.GetInt ("lockNumb") >= 16 || PlayerPrefs.GetInt ("buslock") == 1) {
				Selectbutton.SetActive (true);
				image1.SetActive (false);
				image2.SetActive (false);
				image3.SetActive (false);
			} else {
				Selectbutton.SetActive (false);
				image1.SetActive (false);
				image2.SetActive (false);
				image3.SetActive (true);
			}


			

		}
		else if (bus [3].activeInHierarchy) 
		{
			
			leftbtn.GetComponent<Button> ().interactable = false;
			rightbtn.GetComponent<Button> ().interactable = true;


			bus [0].SetActive (false);
			bus [1].SetActive (false);
			bus [2].SetActive (false);
			bus [3].SetActive (false);

			if (PlayerPrefs.GetInt ("lockNumb") >= 16 || PlayerPrefs.GetInt ("buslock") == 1) {
				Selectbutton.SetActive (true);
				image1.SetActive (false);
				image2.SetActive (false);
				image3.SetActive (false);
			} else {
				Selectbutton.SetActive (false);
				image1.SetActive (false);
				image2.SetActive (false);
				image3.SetActive (false);
			}


			
		}


		
	}



	/// <summary>
	/// Moves to the next lower index. With entry 0 shown no branch matches, so only the click sound
	/// plays.
	/// </summary>
	public void Right () 
	{

		if( PlayerPrefs.GetInt("SoundOnOff")==0)
		{
			button.Play ();
		}

		if (bus [1].activeInHierarchy) 
		{
			
			// Entry 0 is the lowest index, so Right is disabled again.
			rightbtn.GetComponent<Button> ().interactable = false;
			leftbtn.GetComponent<Button> ().interactable = true;


			bus [0].SetActive (true);
			bus [1].SetActive (false);
			bus [2].SetActive (false);
			bus [3].SetActive (false);

			
				// Entry 0 has no unlock check, so Selectbutton is always shown for it.
				Selectbutton.SetActive (true);

			image1.SetActive (false);
			image2.SetActive (false);
			image3.SetActive (false);
		
		}

		else if (bus [2].activeInHierarchy) 
		{
			
			rightbtn.GetComponent<Button> ().interactable = true;
			leftbtn.GetComponent<Button> ().interactable = true;


			bus [0].SetActive (false);
			bus [1].SetActive (true);
			bus [2].SetActive (false);
			bus [3].SetActive (false);

			if (PlayerPrefs.GetInt ("lockNumb") >= 6 || PlayerPrefs.GetInt ("buslock") == 1) {
				Selectbutton.SetActive (true);

				image1.SetActive (false);
				image2.SetActive (false);
				image3.SetActive (false);
			} else {
				Selectbutton.SetActive (false);

				image1.SetActive (true);
				image2.SetActive (false);
				image3.SetActive (false);
			}
			


		}
		else if (bus [3].activeInHierarchy) 
		{
			
			rightbtn.GetComponent<Button> ().interactable = true;
			leftbtn.GetComponent<Button> ().interactable = true;


			bus [0].SetActive (false);
			bus [1].SetActive (false);
			bus [2].SetActive (true);
			bus [3].SetActive (false);

			if (PlayerPrefs.GetInt ("lockNumb") >= 11 || PlayerPrefs.GetInt ("buslock") == 1) {
				Selectbutton.SetActive (true);
				image1.SetActive (false);
				image2.SetActive (false);
				image3.SetActive (false);
			} else {
				Selectbutton.SetActive (false);

				image1.SetActive (false);
				image2.SetActive (true);
				image3.SetActive (false);
			}


		}
	
		
	

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Confirms the choice by saving the index of whichever entry is active under BusNumber, for
	/// other code to read through PlayerPrefs, and by enabling LevelCanvas. If no entry is active,
	/// nothing is saved and the canvas is left as it was.
	/// </summary>
	public void BusSelect()
	{
		// The banner is requested only while ADSUNLOCK is 0, which is also what GetInt returns
		// when the key has never been set.
		if (PlayerPrefs.GetInt ("ADSUNLOCK") == 0) {
			Admob.Instance ().showBannerRelative (AdSize.Banner, AdPosition.TOP_RIGHT, 0, "defaultBanner");
		}
		if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
			button.Play ();
		}

		if (bus [0].activeInHierarchy) 
		{
			PlayerPrefs.SetInt ("BusNumber",0);
			LevelCanvas.enabled = true;
		}


		if (bus [1].activeInHierarchy) 
		{
			PlayerPrefs.SetInt ("BusNumber",1);
			LevelCanvas.enabled = true;

		}
		if (bus [2].activeInHierarchy) 
		{
			PlayerPrefs.SetInt ("BusNumber",2);
			LevelCanvas.enabled = true;
		}
		if (bus [3].activeInHierarchy) 
		{
			PlayerPrefs.SetInt ("BusNumber",3);
			LevelCanvas.enabled = true;
		}
	}
}
