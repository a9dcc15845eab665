using UnityEngine;

public class Bus_Move : MonoBehaviour {

	// Update is called once per frame
	void LateUpdate () {
		// Turns 0.2 degrees about the vertical axis every frame.
		transform.Rotate (Vector3.up * 0.2f);
	}
}
