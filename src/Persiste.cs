/*
 * Holds a User, Plays and Global record with timer, score and URL fields on one object that Awake
 * resets and keeps across scene loads.
 */
using UnityEngine;

public class Persiste : MonoBehaviour
{
    public User u;
    public Plays pl;
    public Global glo;
    public double SCO;  // Score do PlayCorrecto
    public float tiempo;    // Contador de tiempo
    public string urlGlobal;
    public string urlPlays;
    public string urlLevel;

    void Awake()
    {
        this.u = new User();
        this.pl = new Plays();
        this.glo = new Global();
        this.tiempo = 0.0f;
        this.SCO = -1.0f;
        this.urlGlobal = "";
        this.urlPlays = "";
        this.urlLevel = "";

        DontDestroyOnLoad(this.gameObject);
        // A fresh User logs level 0 and id 0, with empty text for its null strings.
        Debug.Log(this.u.ToString());
    }
}
