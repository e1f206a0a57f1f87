/*
 * Works the same way as the Listen loader: cargarMatch finds Persistente, reads its Persiste
 * component's User level and loads the Match scene for that level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadMatch : MonoBehaviour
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

    public void cargarMatch(){
        Persistente = GameObject.Find("Persistente");
        p = Persistente.GetComponent<Persiste>();

        // Only 1, 2 and 3 pick their own scene; any other value, such as 0 or 5, loads Match4.
        if (p.u.level == 1){
            SceneManager.LoadScene("Match1");
        }
        else if (p.u.level == 2)
        {
            SceneManager.LoadScene("Match2");
        }
        else if (p.u.level == 3)
        {
            SceneManager.LoadScene("Match3");
        }
        else
        {
            SceneManager.LoadScene("Match4");
        }
    }
}
