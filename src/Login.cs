using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class Login : MonoBehaviour
{
    public TMP_InputField gamertag;
    public TMP_InputField password;
    // Base address of the game's server, ending in "/"; set in the scene's inspector.
    public string server;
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
    /// Button handler: puts the gamertag and password in the persistent records, points the
    /// uploads at the server, and loads the "Menu" scene. An empty gamertag stays on Login.
    /// </summary>
    public void HacerLogin()
    {
        if (string.IsNullOrEmpty(gamertag.text))
        {
            Debug.Log("Falta el gamertag");
            return;
        }

        Persistente = GameObject.Find("Persistente");
        p = Persistente.GetComponent<Persiste>();

        p.u.username = gamertag.text;
        p.pl.username = gamertag.text;
        p.glo.username = gamertag.text;
        p.u.password = password.text;

        p.urlGlobal = server + "global";
        p.urlPlays = server + "plays";
        p.urlLevel = server + "level";

        SceneManager.LoadScene("Menu");
    }
}
