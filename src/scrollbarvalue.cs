/*
 * Sets a Scrollbar's starting position from the saved lockNumb value when the object starts. Each
 * band of three values, from 4-6 through 19-21, maps to a fixed value between 0 and 1, and
 * anything else leaves it at 0.
 */
using UnityEngine;
using System.Collections;using UnityEngine.UI;

public class scrollbarvalue : MonoBehaviour
{
	public Scrollbar bar;
	// Use this for initialization
	void Start ()
	{
		bar.value = 0f;

		print ("lock " + PlayerPrefs.GetInt ("lockNumb"));
		print (bar);

		bar= this.gameObject.GetComponent<Scrollbar> ();

		// For example, lockNumb 8 passes only the 7..9 test and sets 0.304. The bands don't
		// overlap, so at most one branch runs.
		if (PlayerPrefs.GetInt ("lockNumb") > 3&& PlayerPrefs.GetInt ("lockNumb")<7) {

			bar= this.gameObject.GetComponent<Scrollbar> ();

			bar.value=0.162f;
		}

		if (PlayerPrefs.GetInt ("lockNumb") >6&& PlayerPrefs.GetInt ("lockNumb")<10) {

			bar= this.gameObject.GetComponent<Scrollbar> ();

			bar.value=0.304f;
		}

		if (PlayerPrefs.GetInt ("lockNumb") > 9&& PlayerPrefs.GetInt ("lockNumb")<13) {

			bar= this.gameObject.GetComponent<Scrollbar> ();

			bar.value=0.482f;
		}

		if (PlayerPrefs.GetInt ("lockNumb") > 12&& PlayerPrefs.GetInt ("lockNumb")<16) {

			bar= this.gameObject.GetComponent<Scrollbar> ();

			bar.value=0.644f;
		}

		if (PlayerPrefs.GetInt ("lockNumb") > 15&& PlayerPrefs.GetInt ("lockNumb")<19) {

			bar= this.gameObject.GetComponent<Scrollbar> ();

			bar.value=0.801f;
		}

		if (PlayerPrefs.GetInt ("lockNumb") > 18&& PlayerPrefs.GetInt ("lockNumb")<22) {

			bar= this.gameObject.GetComponent<Scrollbar> ();

			bar.value=0.949f;
		}

	}

	void awake()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{

		
	}
}
