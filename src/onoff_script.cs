using UnityEngine;

public class onoff_script : MonoBehaviour {

	bool shaomao;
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
		if (!shaomao)
		{
			rendering.enabled = false;
			shaomao = true; 
		} else
		{
			rendering.enabled = true;
			shaomao = false;
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
