/*
 * Shows one of two cube sets, red or green, depending on whether anything is inside this object's
 * trigger, and starts its Animator on the first entry. Start holds the Animator off and activates
 * the red set, leaving the green set as placed in the scene. OnTriggerEnter swaps every pair to
 * green and enables the Animator, and OnTriggerExit swaps them back to red. Both arrays are
 * indexed 0 through 9 directly, so each must hold at least ten elements.
 */
using UnityEngine;

public class anim_control : MonoBehaviour
{
    public GameObject[] cubered;
    public GameObject[] cubegreen;

    void Start()
    {
        // The Animator stays off until the first trigger entry, so this component must share its
        // GameObject with an Animator.
        GetComponent<Animator>().enabled = false;
        cubered[0].SetActive(true);
        cubered[1].SetActive(true);
        cubered[2].SetActive(true);
        cubered[3].SetActive(true);
        cubered[4].SetActive(true);
        cubered[5].SetActive(true);
        cubered[6].SetActive(true);
        cubered[7].SetActive(true);
        cubered[8].SetActive(true);
        cubered[9].SetActive(true);

    }

    void OnTriggerEnter(Collider collider)
    {
        // Any collider counts here, with no tag check. The Animator is never disabled again, so an
        // exit reverts the colors but not the animation.
        GetComponent<Animator>().enabled = true;
        cubegreen[0].SetActive(true);
        cubered[0].SetActive(false);


        cubegreen[1].SetActive(true);
        cubered[1].SetActive(false);


        cubegreen[2].SetActive(true);
        cubered[2].SetActive(false);


        cubegreen[3].SetActive(true);
        cubered[3].SetActive(false);


        cubegreen[4].SetActive(true);
        cubered[4].SetActive(false);


        cubegreen[5].SetActive(true);
        cubered[5].SetActive(false);


        cubegreen[6].SetActive(true);
        cubered[6].SetActive(false);


        cubegreen[7].SetActive(true);
        cubered[7].SetActive(false);


        cubegreen[8].SetActive(true);
        cubered[8].SetActive(false);


        cubegreen[9].SetActive(true);
        cubered[9].SetActive(false);



    }
    void OnTriggerExit(Collider collider)
    {
        cubered[0].SetActive(true);
        cubegreen[0].SetActive(false);


        cubered[1].SetActive(true);
        cubegreen[1].SetActive(false);


        cubered[2].SetActive(true);
        cubegreen[2].SetActive(false);


        cubered[3].SetActive(true);
        cubegreen[3].SetActive(false);


        cubered[4].SetActive(true);
        cubegreen[4].SetActive(false);


        cubered[5].SetActive(true);
        cubegreen[5].SetActive(false);


        cubered[6].SetActive(true);
        cubegreen[6].SetActive(false);


        cubered[7].SetActive(true);
        cubegreen[7].SetActive(false);


        cubered[8].SetActive(true);
        cubegreen[8].SetActive(false);


        cubered[9].SetActive(true);
        cubegreen[9].SetActive(false);

    }

    void red()
    {
    }
    // Update is called once per frame
     void Update()
    {

    }
}
