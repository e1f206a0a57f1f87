/*
 * Grades the level-one quiz from three dropdowns when loadScore runs, writes the result into the
 * shared Persiste object and picks the next scene. A pass (80 or more) raises the stored level to
 * 2 and starts three Upload coroutines for the global, play and user records. It then clears the
 * per-level play stats and the timer. A fail only adds the attempt and its time before loading the
 * retry scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using System.Text;

public class Score1 : MonoBehaviour
{   
    public Persiste persiste;
    public GameObject Persistente;
    //Total 0 - 3
    public Dropdown drop1;
    public Dropdown drop2;
    public Dropdown drop3;
    /// <summary>
    /// Posts one JSON string. The form with its bundle field only seeds the request, because its
    /// upload handler is replaced below, so the body sent is the raw UTF-8 JSON.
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
            // Yields until the request finishes. The outcome is only logged, so a failed upload
            // changes nothing in Persiste.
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

        // Each correct dropdown index adds 33, so the possible totals are 0, 33, 66 and 99.
        if (drop1.value == 2)
        {
            total += 33;
        }

        if (drop2.value == 1)
        {
            total += 33;
        }
            
        if(drop3.value== 0)
        {
            total += 33;
        }

        // Rounds a perfect 99 up to 100. Since 66 is below the pass mark of 80, only this case
        // passes.
        if(total == 99)
        {
            total = 100;
        }

        Debug.Log(persiste.tiempo);
        persiste.pl.score = total;
        persiste.SCO = total;
        // Attempts and solve time keep adding up over failed tries and are cleared only on a pass.
        // Persiste.tiempo holds the seconds counted up by the Timer component.
        persiste.pl.attempts = persiste.pl.attempts + 1;
        persiste.pl.timeToSolve = persiste.pl.timeToSolve + persiste.tiempo;
        persiste.glo.timePlayed = persiste.glo.timePlayed + persiste.tiempo;
        if (total >= 80)
        {
            //Server
            persiste.glo.globalScore = persiste.glo.globalScore + total;
            persiste.u.level = 2;
            persiste.glo.level = 2;
            persiste.glo.timeFinish = persiste.glo.timeFinish + persiste.tiempo;
            // Serialized before the reset below, so the uploaded play record still carries this
            // attempt's score, attempt count and time.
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
            persiste.pl.level = 2;

            //Timer
            persiste.tiempo = 0.0f;

            // A pass loads ScoreUp, where the stored level is now 2, and a fail loads ScoreDown
            // with the level unchanged.
            SceneManager.LoadScene("ScoreUp");
        }
        else
        {
            SceneManager.LoadScene("ScoreDown");
        }
    }
}
