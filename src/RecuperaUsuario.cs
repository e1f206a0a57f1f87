/*
 * On scene start, finds the shared Persiste object by name and fills the level label and the
 * gamertag label from its user record.
 */
using UnityEngine;
using UnityEngine.Networking;
using TMPro;

public class RecuperaUsuario : MonoBehaviour
{
    public TMP_Text gamertag;
    public TMP_Text userLevel;

    public Persiste persiste;
    public GameObject Persistente;
    // Start is called before the first frame update
    void Start()
    {
        Persistente = GameObject.Find("Persistente");
        persiste = Persistente.GetComponent<Persiste>();

        if(persiste.u.level == 1)
        {
            userLevel.SetText("Lv.1");
        }
        else if(persiste.u.level == 2)
        {
            userLevel.SetText("Lv.2");
        }
        else if (persiste.u.level == 3)
        {
            userLevel.SetText("Lv.3");
        }
        else
        {
            userLevel.SetText("Lv.4");
        }


        gamertag.SetText(persiste.u.username);
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
