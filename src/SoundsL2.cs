/*
 * Turns left-clicks on tagged 2D objects into one instrument sound at a time. Start caches the
 * AudioSource of five objects found by name. On each click that hits a collider, Update stops
 * every AudioSource in the scene. It then either plays the source matching the hit tag or, on a
 * repeat click, only clears instrument.
 */
using UnityEngine;

public class SoundsL2 : MonoBehaviour
{
    public GameObject objectDrum;
    public AudioSource soundDrum;

    public GameObject objectBassD;
    public AudioSource soundBassD;

    public GameObject objectBongoD;
    public AudioSource soundBongoD;

    public GameObject objectCast;
    public AudioSource soundCast;

    public GameObject objectDrawer;
    public AudioSource soundDrawer;

    /// <summary>
    /// Tag of the object that last started a sound, or empty after a repeat click. It is not reset
    /// when a clip ends, so the next click on that object only clears it.
    /// </summary>
    public string instrument;

    //list of all the sounds caused by the player in the current level
    private AudioSource[] allAudioSources;

    //stop all the sounds in the list
    void StopAllAudio()
    {
        // Searched anew on every call, so sources not cached by this script are stopped too.
        allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        foreach(AudioSource audioS in allAudioSources)
        {
            audioS.Stop();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        instrument = "";
        
        // Each name must match a scene object with an AudioSource, or Start throws; these
        // assignments also replace any Inspector values in the public fields.
        objectDrum = GameObject.Find("Batería");
        soundDrum = objectDrum.GetComponent<AudioSource>();
       
        objectBassD = GameObject.Find("Kick");
        soundBassD = objectBassD.GetComponent<AudioSource>();

        objectBongoD = GameObject.Find("Bongos");
        soundBongoD = objectBongoD.GetComponent<AudioSource>();

        objectCast = GameObject.Find("Castañuelas");
        soundCast = objectCast.GetComponent<AudioSource>();

        objectDrawer = GameObject.Find("CajonPeruano");
        soundDrawer = objectDrawer.GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            
            // A zero direction makes this a test of the click point alone; a click on empty space
            // changes nothing, not even sounds already playing.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
            if (hit.collider != null)
            {
                StopAllAudio();

                // Example: Drum, Drum, Drum plays, stops, then plays again; Drum then Castanets
                // stops the drum and starts the castanets.
                if (hit.collider.tag != instrument)
                {
                    instrument = hit.collider.tag;

                    if (hit.collider.tag == "Drum")
                    {
                        soundDrum.Play();
                    }
                    
                    
                    if (hit.collider.tag == "BassDrum")
                    {
                        soundBassD.Play();
                    }

                    if (hit.collider.tag == "BongoDrum")
                    {
                        soundBongoD.Play();
                    }

                    if (hit.collider.tag == "Castanets")
                    {
                        soundCast.Play();
                    }

                    if (hit.collider.tag == "Drawer")
                    {
                        soundDrawer.Play();
                    }
                }
                else{
                    instrument = "";
                }
            }
            

        }
    }
}
