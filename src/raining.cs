using UnityEngine;

public class raining : MonoBehaviour {

	public ParticleSystem rain1;
	public ParticleSystem bounce1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	/// <summary>
	/// Toggles both systems together; bounce1 always takes rain1's new state, even if they were out
	/// of step.
	/// </summary>
	public void rain()
	{
		if (rain1.enableEmission) 
		{
			rain1.enableEmission=false;
			bounce1.enableEmission=false;
		} else if (rain1.enableEmission==false) 
		{
			rain1.enableEmission=true;
			bounce1.enableEmission=true;
		}
	}


}
