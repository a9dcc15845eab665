using UnityEngine;

public class crashed : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Any contact with a Player-tagged object resets that car through its LapPosition component.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            other.gameObject.GetComponent<LapPosition>().resetcarSide();
        }
    }
}
