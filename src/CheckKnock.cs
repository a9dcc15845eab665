using UnityEngine;
using UnityEngine.UI;

public class CheckKnock : MonoBehaviour
{
    public Text knock;
    int crossed;
    int racers;
    int winorretry;
    GameObject[] AICars;
    public GameObject WinorFail;
    public Sprite failed;
    public Text WFText;

    // Start is called before the first frame update
    void Start()
    {
        AICars = GameObject.FindGameObjectsWithTag("Vehicle");
    }

    // Update is called once per frame
    void Update()
    {
        AICars = GameObject.FindGameObjectsWithTag("Vehicle");
        // Recounted every frame, and only active objects are found, so hidden vehicles drop out.
        // Plus one for the player: 3 AI cars give racers = 4.
        racers = AICars.Length + 1;
    }
    void func()// to load PlayScreen
    {
        Application.LoadLevel("PlayScreen");
        PlayerPrefs.SetInt("winning", 1);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Vehicle" || other.gameObject.tag == "Player")
        {
            crossed++;
            // Only the entry that brings the count to racers acts, then crossed restarts at zero.
            if (crossed == racers) //when all the vehicles reach the finish line
            {
                knock.text = crossed + " One ";
                if (other.gameObject.tag == "Vehicle")
                {
                    other.gameObject.SetActive(false);
                }
                else if (other.gameObject.tag == "Player")
                {
                    other.GetComponent<RCCCarControllerV2>().KillOrStartEngine();
                    WinorFail.SetActive(true);
                    WFText.text = PlayerPrefs.GetInt("PlayerPos")+"  Position";
                    // The position panel stays up for 3 seconds before the menu loads.
                    Invoke("func", 3f);
                }
                crossed = 0;
            }
        }
    }
}
