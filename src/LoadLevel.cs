/*
 * Looks up the object named Persistente each time cargarNivel runs, reads the level in the User
 * held by its Persiste component, and loads the Listen scene for that level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour
{
    // Start is called before the first frame update
    public Persiste p;
    public GameObject Persistente;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void cargarNivel(){
        Persistente = GameObject.Find("Persistente");
        p = Persistente.GetComponent<Persiste>();

        // Only levels 1, 2 and 3 get their own scene; 0, negatives or 7 all fall through to
        // Listen4.
        if (p.u.level == 1){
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
        else
        {
            SceneManager.LoadScene("Listen4");
        }
    }
}
