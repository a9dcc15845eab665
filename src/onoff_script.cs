using UnityEngine;

public class onoff_script : MonoBehaviour {

	bool hidden;
	Renderer rendering;


	// Use this for initialization
	void Start () {
		if (rendering != null) {
			rendering.enabled = true;
		}
		rendering = gameObject.GetComponent<Renderer> ();
		// Toggles visibility every 0.5 s, so one full blink cycle takes one second.
		InvokeRepeating ("showGogo", 0, 0.5f);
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

	// Update is called once per frame
	void Update () {
		
	}
}
