/*
 * Grades the level-three quiz from six dropdowns when loadScore runs, records the score in the
 * shared Persiste object and loads the next scene. A pass raises the user and global level to 4.
 * It sends the global, play and user records as JSON to three server addresses through Upload
 * coroutines, then zeroes the per-level play stats and the timer. A fail only adds the attempt and
 * its time to the running totals and loads ScoreDown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using System.Text;

public class Score3 : MonoBehaviour
{   
    public Persiste persiste;
    public GameObject Persistente;
    //Total 0 - 6
    public Dropdown drop1;
    public Dropdown drop2;
    public Dropdown drop3;
    public Dropdown drop4;
    public Dropdown drop5;
    public Dropdown drop6;
    /// <summary>
    /// Posts one JSON string to the given address. The raw upload handler replaces the form body,
    /// so the JSON itself is what the server receives.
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
            // Yields until the response arrives and logs either the error text or a completion
            // message. Nothing else reacts to the result.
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

        if(drop1.value == 2)
        {
            // Each correct answer is worth 16, so totals run 0, 16, 32 up to 96.
            total += 16;
        }
        if(drop2.value == 0)
        {
            total += 16;
        }
        if(drop3.value == 1)
        {
            total += 16;
        }
        if(drop4.value == 5)
        {
            total += 16;
        }
        if(drop5.value == 4)
        {
            total += 16;
        }
        if(drop6.value == 3)
        {
            total += 16;
        }
        // A perfect 96 is lifted to 100. Five right answers give exactly 80 and pass, while four
        // give 64 and fail.
        if(total == 96)
        {
            total = 100;
        }
        

        Debug.Log(persiste.tiempo);
        persiste.pl.score = total;
        persiste.SCO = total;
        // Attempts, solve time and total time played grow on every call, pass or fail, using the
        // timer's seconds.
        persiste.pl.attempts = persiste.pl.attempts + 1;
        persiste.pl.timeToSolve = persiste.pl.timeToSolve + persiste.tiempo;
        persiste.glo.timePlayed = persiste.glo.timePlayed + persiste.tiempo;
        // On a pass the global score adds this level's total, for example 80 or 100, on top of
        // earlier levels.
        if (total >= 80)
        {
            //Server
            persiste.glo.globalScore = persiste.glo.globalScore + total;
            persiste.u.level = 4;
            persiste.glo.level = 4;
            persiste.glo.timeFinish = persiste.glo.timeFinish + persiste.tiempo;
            // Serialized before the reset below, so the uploaded play record reflects this attempt
            // and not the cleared values.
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

            SceneManager.LoadScene("ScoreUp");
        }
        else
        {
            SceneManager.LoadScene("ScoreDown");
        }
    }
}
