/*
 * Reacts to the player's collision: when the linked nosCube has startNos set, it nearly empties
 * the slider and unfreezes the player's rigidbody.
 */
using UnityEngine;
using UnityEngine.UI;

public class NosOff : MonoBehaviour {
    public Slider sld;
    public GameObject nos;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (nos.GetComponent<nosCube>().startNos)
            {
                print("yes");
                sld.value = 0.01f;
                // Clearing every constraint lets the player body move and rotate freely again.
                GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
        }
    }
}
