/*
 * Plays one of five sounds when the player left-clicks a 2D object named "sound 1" to "sound 5",
 * and stops it on a second click of that object. Start caches the AudioSource of five instrument
 * objects found by their own names. Update stops every AudioSource in the scene on each hit. It
 * then plays the source mapped to the clicked name, or only clears instrument if that name was the
 * last one played.
 */
using UnityEngine;

public class SoundsM2 : MonoBehaviour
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
    /// Holds a GameObject name, not a tag. It is emptied by a repeat click but not when a clip
    /// ends, so the next click on that object then only clears it.
    /// </summary>
    public string instrument;

    //list of all the sounds caused by the player in the current level
    private AudioSource[] allAudioSources;

    //stop all the sounds in the list
    void StopAllAudio()
    {
        // Searched on every hit, so every AudioSource in the scene is stopped, cached here or not.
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
        
        // The looked-up names differ from the clickable "sound N" names, so the clicked objects
        // are not the ones carrying these sources; each looked-up object must exist with an
        // AudioSource, or Start throws.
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
            
            // With a zero direction only colliders under the click point are hit; clicks on empty
            // space leave playing sounds alone.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
            if (hit.collider != null)
            {
                StopAllAudio();

                // Example: "sound 4", "sound 4", "sound 4" plays, stops, plays again; "sound 4"
                // then "sound 2" stops it and starts the next.
                if (hit.collider.gameObject.name != instrument)
                {
                    instrument = hit.collider.gameObject.name;

                    // The name-to-source mapping is not in order: "sound 4" plays the Batería
                    // source, while "sound 2" plays the CajonPeruano one. Any other name stops all
                    // audio, is stored, and plays nothing.
                    if (hit.collider.gameObject.name == "sound 4")
                    {
                        soundDrum.Play();
                    }
                    
                    
                    if (hit.collider.gameObject.name == "sound 1")
                    {
                        soundBassD.Play();
                    }

                    if (hit.collider.gameObject.name == "sound 3")
                    {
                        soundBongoD.Play();
                    }

                    if (hit.collider.gameObject.name == "sound 5")
                    {
                        soundCast.Play();
                    }

                    if (hit.collider.gameObject.name == "sound 2")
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
