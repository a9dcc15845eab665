/*
 * Turns this object each frame to face the "dropplace" target found at Start, and hides this
 * object itself when it touches a dropplace-tagged trigger.
 */
using UnityEngine;

public class drop1 : MonoBehaviour
{
    Transform dropplace;
    void Start()
    {
        dropplace = GameObject.FindWithTag("dropplace").transform;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "dropplace")
        {
            gameObject.SetActive(false);
        }
    }
    void Update()
    {
        transform.LookAt(dropplace.position);
    }
}
