/*
 * Plays one of six instrument sounds when a left-click lands on a 2D collider whose tag names it.
 * Start caches the AudioSource of six objects found by name. Update shares the instrument field
 * across clicks: each hit first silences every AudioSource in the scene. A new tag is then stored
 * and its source played, while a repeat of the stored tag just clears it, so the same object
 * toggles.
 */
using UnityEngine;

public class SoundsL3 : MonoBehaviour
{
    public GameObject objectClavier;
    public AudioSource soundClavier;
    
    public GameObject objectCongaD;
    public AudioSource soundCongaD;

    public GameObject objectGong;
    public AudioSource soundGong;

    public GameObject objectCast;
    public AudioSource soundCast;
        
    public GameObject objectDrawer;
    public AudioSource soundDrawer;
        
    public GameObject objectDjembe;
    public AudioSource soundDjembe;

    /// <summary>
    /// Holds the last tag that started a sound, or empty after a repeat click; it stays set after a
    /// clip ends, so one extra click is then needed to restart that sound.
    /// </summary>
    public string instrument;

    //list of all the sounds caused by the player in the current level
    private AudioSource[] allAudioSources;

    //stop all the sounds in the list
    void StopAllAudio()
    {
        // FindObjectsOfType is run on every hit, so any AudioSource in the scene is stopped, not
        // just the six cached here.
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
        
        // Start throws if any of these names is missing from the scene or lacks an AudioSource;
        // the results also overwrite whatever the Inspector put in these public fields.
        objectClavier = GameObject.Find("Claves");
        soundClavier = objectClavier.GetComponent<AudioSource>();
       
        objectCongaD = GameObject.Find("Congas");
        soundCongaD = objectCongaD.GetComponent<AudioSource>();

        objectGong = GameObject.Find("Gong");
        soundGong = objectGong.GetComponent<AudioSource>();

        objectCast = GameObject.Find("Castañuelas");
        soundCast = objectCast.GetComponent<AudioSource>();

        objectDrawer = GameObject.Find("CajonPeruano");
        soundDrawer = objectDrawer.GetComponent<AudioSource>();

        objectDjembe = GameObject.Find("Djembe");
        soundDjembe = objectDjembe.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            
            // With Vector2.zero as direction only colliders under the click point count; clicks on
            // empty space leave playing sounds untouched.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
            if (hit.collider != null)
            {
                StopAllAudio();

                // Example: Gong then Gong stops the gong and empties instrument; Gong then Djembe
                // stops the gong and starts the djembe.
                if (hit.collider.tag != instrument)
                {
                    instrument = hit.collider.tag;

                    // The checks are separate, but a collider has a single tag, so at most one
                    // source plays; a tag outside this list, such as Untagged, still stops all
                    // audio and is stored with no sound.
                    if (hit.collider.tag == "Clavier")
                    {
                        soundClavier.Play();
                    }
                    
                    if (hit.collider.tag == "CongaDrum")
                    {
                        soundCongaD.Play();
                    }

                    if (hit.collider.tag == "Gong")
                    {
                        soundGong.Play();
                    }

                    if (hit.collider.tag == "Castanets")
                    {
                        soundCast.Play();
                    }

                    if (hit.collider.tag == "Drawer")
                    {
                        soundDrawer.Play();
                    }

                    if (hit.collider.tag == "Djembe")
                    {
                        soundDjembe.Play();
                    }

                }
                else{
                    instrument = "";
                }
            }
            

        }
    }
}
