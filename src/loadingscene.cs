using UnityEngine;
using UnityEngine.SceneManagement;

public class loadingscene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
         Invoke("success",5f);
       
    }
    void success()
    {
        {
            SceneManager.LoadScene(1);
        }

    }

}
