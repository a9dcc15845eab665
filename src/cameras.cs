using UnityEngine;

public class cameras : MonoBehaviour
{
    public GameObject cam;
    public Camera cam1;
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {

        if (cam.activeInHierarchy)
        {
            cam1.enabled = false;
        }
        else
        {
            cam1.enabled = true;
        }
        
    }
}
