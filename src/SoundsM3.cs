/*
 * Maps left-clicks on 2D objects named "sound 1" to "sound 6" to six instrument sounds, one
 * playing at a time. Start finds six instrument objects by their own names and caches their
 * AudioSource components. Update shares the instrument field between clicks: each hit stops every
 * AudioSource in the scene. A name different from the stored one is then recorded and its source
 * played; the stored name again just clears the field, so clicks toggle.
 */
using UnityEngine;

public class SoundsM3 : MonoBehaviour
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
    /// Stores the clicked object's name; a clip finishing on its own leaves it set, so one extra
    /// click is needed before that sound plays again.
    /// </summary>
    public string instrument;

    //list of all the sounds caused by the player in the current level
    private AudioSource[] allAudioSources;

    //stop all the sounds in the list
    void StopAllAudio()
    {
        // Run on every hit, so sources anywhere in the scene, not only the six cached here, are
        // stopped.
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
        
        // These names are not the clickable "sound N" names, so clicks and sources live on
        // different objects; a missing object or AudioSource makes Start throw, and the results
        // overwrite Inspector values.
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
            
            // A zero direction limits the test to the click point; if no collider is there,
            // nothing changes and sounds keep playing.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
            if (hit.collider != null)
            {
                StopAllAudio();

                // Example: "sound 1", "sound 1", "sound 1" plays, stops, then plays the Gong
                // source again; "sound 1" then "sound 5" switches to the Djembe source.
                if (hit.collider.gameObject.name != instrument)
                {
                    instrument = hit.collider.gameObject.name;

                    // The numbers are not in source order: "sound 2" is the Claves source and
                    // "sound 6" the Castañuelas one. Only one check can match a name, and an
                    // unlisted name stops all audio and is stored silently.
                    if (hit.collider.gameObject.name == "sound 2")
                    {
                        soundClavier.Play();
                    }
                    
                    if (hit.collider.gameObject.name == "sound 3")
                    {
                        soundCongaD.Play();
                    }

                    if (hit.collider.gameObject.name == "sound 1")
                    {
                        soundGong.Play();
                    }

                    if (hit.collider.gameObject.name == "sound 6")
                    {
                        soundCast.Play();
                    }

                    if (hit.collider.gameObject.name == "sound 4")
                    {
                        soundDrawer.Play();
                    }

                    if (hit.collider.gameObject.name == "sound 5")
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
