using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene-change handler, meant to be hooked to a UI button; loads the "Menu" scene by name.
/// </summary>
public class GoMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void goToMenu(){
        SceneManager.LoadScene("Menu");
    }
}
