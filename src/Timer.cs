using UnityEngine;


public class Timer : MonoBehaviour
{
    public Persiste p;
    public GameObject Persistente;

    // Start is called before the first frame update
    void Start()
    {
        Persistente = GameObject.Find("Persistente");
        p = Persistente.GetComponent<Persiste>();

        // Each scene with a Timer restarts the shared clock from 0.
        p.tiempo = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        // Adds the seconds of each frame, so tiempo holds the seconds since this scene started.
        p.tiempo += Time.deltaTime;
    }
}
