using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class NewGame : MonoBehaviour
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

    /// <summary>
    /// Starts a new game. All three level fields are set to 1, and the play and global totals are
    /// zeroed before Listen1 loads.
    /// </summary>
    public void LoadLevel1()
    {
        Persistente = GameObject.Find("Persistente");
        p = Persistente.GetComponent<Persiste>();

        //INICIALIZAR VARIABLES
        p.u.level = 1;
        p.pl.level = 1;
        p.glo.level = 1;

        p.pl.score = 0;
        p.pl.attempts = 0;
        p.pl.timeToSolve = 0;

        p.glo.globalScore = 0;
        p.glo.timeFinish = 0;
        p.glo.timePlayed = 0;
        p.glo.globalScore = 0;

        SceneManager.LoadScene("Listen1");
    }
}
