/*
 * Waits until this object's Animator reaches its "Empty" state, then hands control to the car
 * camera and runs a countdown that steps through three sprites and the "go" sprite one second
 * apart. After the countdown it hides the start panel, removes the player body's constraints,
 * enables the AI controller on each vehicle cached at Start, shows the check text and removes
 * itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GoAnim : MonoBehaviour
{
    public GameObject startGamePanel;
    public Image img;
    public Sprite img1;
    public Sprite img2;
    public Sprite img3;
    public Sprite imggo;

    public GameObject StartImage;

    GameObject[] AICars;

    public  Text check;

    // Start is called before the first frame update
    void Start()
    {
        check.gameObject.SetActive(false);
        // Cached once, so vehicles inactive at this moment never get their AI controller enabled.
        AICars = GameObject.FindGameObjectsWithTag("Vehicle");
   
    }

    // Update is called once per frame
    void Update()
    {
        // Enabling the camera makes this condition false afterwards, so the coroutine starts only
        // once.
        if (gameObject.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Empty") && !gameObject.GetComponent<RCCCarCamera>().isActiveAndEnabled)
        {

            gameObject.GetComponent<RCCCarCamera>().enabled = true;
            gameObject.GetComponent<Animator>().enabled = false;
            StartCoroutine("StartingGame");
        }
    }

    IEnumerator StartingGame()
    {
        StartImage.SetActive(true);
        img.sprite = img1;
        yield return new WaitForSeconds(1);
        img.sprite = img2;
        yield return new WaitForSeconds(1);
        img.sprite = img3;
        yield return new WaitForSeconds(1);
        img.sprite = imggo;
        
        yield return new WaitForSeconds(1);
        startGamePanel.SetActive(false);
      
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        for (int i = 0; i < AICars.Length;i++)
        {
            AICars[i].GetComponent<RCCAICarController>().enabled = true;
        }
        check.gameObject.SetActive(true);
        yield return new WaitForSeconds(3);
        // Removes only this component, ending the per-frame polling; the GameObject remains.
        Destroy(gameObject.GetComponent<GoAnim>());
        
    } 
}
