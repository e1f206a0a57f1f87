using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Button handler that moves from the intro screen to the "Login" scene.
    /// </summary>
    public void HacerIntro(){
        SceneManager.LoadScene("Login");
    }
}
