using UnityEngine;

/// <summary>
/// The boost pickup: startNos turns true once the player's car drives into its trigger. NosOff reads it.
/// </summary>
public class nosCube : MonoBehaviour {

	public bool startNos;

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			startNos = true;
		}
	}
}
