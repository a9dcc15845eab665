using UnityEngine;

/// <summary>
/// Holds two canvas references but has no behaviour of its own.
/// </summary>
public class EndingCube : MonoBehaviour {

	public Canvas RccCanvas;

	public Canvas EndCanvas;
	// Use this for initialization
	void Start () {
	
	}
	
void Update()
	{
	

	}
}
