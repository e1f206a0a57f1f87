/*
 * Grades the final quiz from eight dropdowns when loadScore runs, stores the score in the shared
 * Persiste object and decides between the final results scene and a retry. A pass records level 4
 * in the user, global and play records. It uploads the global, play and user records as JSON
 * through three Upload coroutines, then clears the per-level stats and the timer before loading
 * ScoreFinal. A fail only adds the attempt and its time, then loads ScoreDown. The stored level is
 * the same 4 that the level-three pass already sets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using System.Text;

public class Score4 : MonoBehaviour
{    
    public Persiste persiste;
    public GameObject Persistente;
    //Total 0 - 8
    public Dropdown drop1;
    public Dropdown drop2;
    public Dropdown drop3;
    public Dropdown drop4;
    public Dropdown drop5;
    public Dropdown drop6;
    public Dropdown drop7;
    public Dropdown drop8;
    /// <summary>
    /// Sends one JSON record. The form's body is replaced by raw UTF-8 JSON bytes with an
    /// application/json content type.
    /// </summary>
    IEnumerator Upload(string url, string json)
    {
        WWWForm form1 = new WWWForm();
        form1.AddField("bundle", json);

        using (UnityWebRequest www = UnityWebRequest.Post(url, form1))
        {
            byte[] jsonBinary = System.Text.Encoding.UTF8.GetBytes(json);
            www.uploadHandler = new UploadHandlerRaw(jsonBinary);
            www.downloadHandler = new DownloadHandlerBuffer();
            www.SetRequestHeader("Content-Type", "application/json");
            // Suspends until the request completes; failures are only written to the log.
            yield return www.SendWebRequest();


            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log("Form upload complete!");
            }
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void loadScore()
    {
        Persistente = GameObject.Find("Persistente");
        persiste = Persistente.GetComponent<Persiste>();

        int total = 0;

        //Full Clutch
        if(drop1.value == 2)
        {
            // Each of the eight correct indexes adds 12, so totals go from 0 to 96 in steps of 12.
            total += 12;
        }
        //Llanta azul
        if (drop2.value == 3)
        {
            total += 12;
        }
        //Exhosto morado
        if (drop3.value == 1)
        {
            total += 12;
        }
        //Tornillo sin aspa
        if (drop4.value == 5)
        {
            total += 12;
        }
        //Extra rojo
        if (drop5.value == 4)
        {
            total += 12;
        }
        //Spoiler morado
        if (drop6.value == 6)
        {
            total += 12;
        }
        //VTI a punta
        if (drop7.value == 7)
        {
            total += 12;
        }
        //Disco naranja
        if (drop8.value == 0)
        {
            total += 12;
        }

        // A perfect 96 becomes 100. Seven right answers give 84 and pass; six give 72 and fail.
        if(total == 96)
        {
            total = 100;
        }

        Debug.Log(persiste.tiempo);
        persiste.pl.score = total;
        persiste.SCO = total;
        // Attempts and times accumulate across failed tries at this level and are cleared only by
        // a pass.
        persiste.pl.attempts = persiste.pl.attempts + 1;
        persiste.pl.timeToSolve = persiste.pl.timeToSolve + persiste.tiempo;
        persiste.glo.timePlayed = persiste.glo.timePlayed + persiste.tiempo;
        if (total >= 80)
        {
            //Server
            persiste.glo.globalScore = persiste.glo.globalScore + total;
            persiste.u.level = 4;
            persiste.glo.level = 4;
            persiste.glo.timeFinish = persiste.glo.timeFinish + persiste.tiempo;
            // The records are serialized before the reset, so the uploaded play data holds this
            // attempt's score, attempts and time.
            string jsonglobal = JsonUtility.ToJson(persiste.glo);
            string jsonPlay = JsonUtility.ToJson(persiste.pl);
            string jsonLevel = JsonUtility.ToJson(persiste.u);
            StartCoroutine(Upload(persiste.urlGlobal, jsonglobal));
            StartCoroutine(Upload(persiste.urlPlays, jsonPlay));
            StartCoroutine(Upload(persiste.urlLevel, jsonLevel));

            //REINICIAR
            persiste.pl.score = 0;
            persiste.pl.attempts = 0;
            persiste.pl.timeToSolve = 0;
            persiste.pl.level = 4;

            //Timer
            persiste.tiempo = 0.0f;

            // Unlike the earlier levels, a pass here loads ScoreFinal rather than ScoreUp.
            SceneManager.LoadScene("ScoreFinal");
        }
        else
        {
            SceneManager.LoadScene("ScoreDown");
        }

    }
}
