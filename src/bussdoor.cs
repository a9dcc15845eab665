/*
 * Keeps this object's Animator off until a collider tagged "armyman" enters the trigger; no exit
 * turns it off again.
 */
using UnityEngine;

public class bussdoor : MonoBehaviour
{
    void Start()
    {
        GetComponent<Animator>().enabled = false;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "armyman")
        {
            GetComponent<Animator>().enabled = true;


        }
    }
    void OnTriggerExit(Collider collider)
    {
        
    }

    void Update()
    {

    }
}
