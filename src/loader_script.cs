/*
 * Swaps the player vehicle for a prepared one after a parkingtag collider has stayed in this
 * trigger for over five seconds. OnTriggerStay adds up the stay time and OnTriggerExit resets it.
 * The saved LevelNumber preference picks which branch runs: each one destroys the object tagged
 * "Player", rearranges the prado and dummy objects, places one prado at a fixed pose and activates
 * the level object at index LevelNumber minus one.
 */
using UnityEngine;

public class loader_script : MonoBehaviour
{
    public GameObject[] levels;
    public GameObject prado1;
    public GameObject prado2;
    public GameObject prado3;
    public GameObject prado4;
    public GameObject prado5;
    public GameObject trailer;
    public GameObject movelesstrailer;
    public GameObject dummy_prado;
    public GameObject dummy_prado1;
    public GameObject dummy_prado2;
    public GameObject dummy_prado3;
    public GameObject dummy_prado4;
    public GameObject dummy_prado5;
    public GameObject endcan;
    public GameObject parking;
    /// <summary>
    /// Seconds of continuous stay by a parkingtag collider; it is reset to zero when that collider
    /// leaves, so the five-second wait restarts on each entry.
    /// </summary>
    float timeincr;
    void Start()
    {

    }


    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "parkingtag")
            timeincr += Time.deltaTime;
        // Only parkingtag colliders raise the timer, but once it passes 5 this check is true for
        // any stay. The tag test inside each branch still limits the swaps to parking. Levels
        // other than 8, 9, 13 and 19 fall through with no effect.
        if (timeincr > 5)
        {
            if (other.gameObject.tag == "parkingtag" && PlayerPrefs.GetInt("LevelNumber") == 8)
            {
                Destroy(GameObject.FindGameObjectWithTag("Player"));
                dummy_prado3.SetActive(false);
                prado3.SetActive(true);
                parking.SetActive(false);
                prado3.transform.position = new Vector3(510.2f, 6.98f, 317.5f);
                prado3.transform.localEulerAngles = new Vector3(0.2f, 87.78f, 359.59f);
                // Level objects are zero-based: LevelNumber 8 activates levels[7], and likewise 9,
                // 13 and 19 use indices 8, 12 and 18.
                levels[7].SetActive(true);
            }
            else if (other.gameObject.tag == "parkingtag" && PlayerPrefs.GetInt("LevelNumber") == 9)
            {
                Destroy(GameObject.FindGameObjectWithTag("Player"));
                dummy_prado3.SetActive(false);
                prado3.SetActive(false);
                parking.SetActive(false);
                dummy_prado2.SetActive(false);
                dummy_prado1.SetActive(false);
                prado1.SetActive(true);
                prado1.transform.position = new Vector3(505.3f, 3.16f, 317.31f);
                prado1.transform.localEulerAngles = new Vector3(356f, 89.4f, 359.61f);
                levels[8].SetActive(true);
            }
            else if (other.gameObject.tag == "parkingtag" && PlayerPrefs.GetInt("LevelNumber") == 13)
            {
                Destroy(GameObject.FindGameObjectWithTag("Player"));
                dummy_prado3.SetActive(false);
                prado3.SetActive(false);
                parking.SetActive(false);
                dummy_prado2.SetActive(false);
                dummy_prado1.SetActive(false);
                prado4.SetActive(true);
                prado4.transform.position = new Vector3(267.1f, 1.81f, 315.24f);
                prado4.transform.localEulerAngles = new Vector3(0f, -90f, 0f);
                // For level 13 the three dummies are switched off above and back on here, so they
                // end up active alongside prado4.
                dummy_prado2.SetActive(true);
                dummy_prado1.SetActive(true);
                dummy_prado3.SetActive(true);
                levels[12].SetActive(true);
            }
            else if (other.gameObject.tag == "parkingtag" && PlayerPrefs.GetInt("LevelNumber") == 19)
            {
                Destroy(GameObject.FindGameObjectWithTag("Player"));
                dummy_prado3.SetActive(false);
                prado3.SetActive(true);
                parking.SetActive(false);
                prado3.SetActive(true);
                prado3.transform.position = new Vector3(356.09f, 20.03f, 616.6f);
                prado3.transform.localEulerAngles = new Vector3(2.31f, 187.02f, 3.2f);
                dummy_prado2.SetActive(true);
                dummy_prado1.SetActive(true);
                levels[18].SetActive(true);
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "parkingtag")
            timeincr = 0;
    }
    void Update()
    {

    }
}
