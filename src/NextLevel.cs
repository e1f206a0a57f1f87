/*
 * Sends the player to the listening scene that matches the level stored in the shared Persiste
 * object, which is looked up by name each time the button handler runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class NextLevel: MonoBehaviour
{
    public Persiste p;
    public GameObject Persistente;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void cargarNextLevel()
    {
        Persistente = GameObject.Find("Persistente");
        p = Persistente.GetComponent<Persiste>();

        if (p.u.level == 1)
        {
            SceneManager.LoadScene("Listen1");
        }
        else if (p.u.level == 2)
        {
            SceneManager.LoadScene("Listen2");
        }
        else if (p.u.level == 3)
        {
            SceneManager.LoadScene("Listen3");
        }
        else if(p.u.level == 4)
        {
            SceneManager.LoadScene("Listen4");
        }
        else
        {
            // Any level outside 1 to 4, such as 0 or 5, is reset to 1, so the stored level matches
            // the scene that loads.
            p.u.level = 1;
            SceneManager.LoadScene("Listen1");
        }
    }
}
