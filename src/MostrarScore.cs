using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class MostrarScore : MonoBehaviour
{
    public TMP_Text gamertag;
    public TMP_Text scoreWhi;
    public TMP_Text scoreOra;
    public Persiste persiste;
    public GameObject Persistente;

    // Start is called before the first frame update
    void Start()
    {
        // The object is looked up by name on every load. If no object named Persistente exists,
        // Find returns null and the next line throws.
        Persistente = GameObject.Find("Persistente");
        persiste = Persistente.GetComponent<Persiste>();

        gamertag.SetText(persiste.u.username);
        // Both labels show SCO, which the Score scripts set to the last attempt's total before
        // loading this scene.
        scoreWhi.SetText(persiste.SCO.ToString());
        scoreOra.SetText(persiste.SCO.ToString());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
