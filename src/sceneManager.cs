/*
 * Its only behaviour is launchSolo, which loads the scene named solo, for a menu button.
 */
using UnityEngine;

public class sceneManager : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void launchSolo(){
        UnityEngine.SceneManagement.SceneManager.LoadScene("solo");
    }
}
