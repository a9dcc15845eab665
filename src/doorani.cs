/*
 * Keeps this object's Animator off until any collider enters the trigger; nothing turns it off
 * again afterward.
 */
using UnityEngine;

public class doorani : MonoBehaviour
{
    void Start()
    {
        GetComponent<Animator>().enabled = false;
    }
    void OnTriggerEnter(Collider collider)
    {
        GetComponent<Animator>().enabled = true;
    }
    void OnTriggerExit(Collider collider)
    {

    }
    // Update is called once per frame
    void Update()
    {

    }
}
