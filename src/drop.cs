/*
 * Keeps this object aimed at the first active object tagged "dropplace" found at Start. On its
 * first touch of a dropplace-tagged trigger, it reports a win through a.EndCanWin and hides that
 * target.
 */
using UnityEngine;

public class drop : MonoBehaviour
{
    Transform dropplace;
    public GamePoint a;
    /// <summary>
    /// Set after the first win so later dropplace contacts do nothing.
    /// </summary>
    bool win;
    void Start()
    {
        win = false;
        dropplace = GameObject.FindWithTag("dropplace").transform;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "dropplace")
        {
            if (!win)
            {
                a.EndCanWin();
                other.gameObject.SetActive(false);
                win = true;
                Debug.Log("winnnnnnnnnnnnnnnnnnnnnnn");
            }
        }
    }
    void Update()
    {
        transform.LookAt(dropplace.position);
    }
}
