/*
 * Plays one of eight sounds, one at a time, when a left-click hits a 2D object named "sound 1" to
 * "sound 8", and stops it when the same object is clicked again. Start finds eight instrument
 * objects by their own names and caches their AudioSource components. On each hit, Update stops
 * every AudioSource in the scene and compares the clicked name with instrument. A new name is
 * stored and its mapped source played; the same name is cleared without playing.
 */
using UnityEngine;

public class SoundsM4 : MonoBehaviour
{
    public GameObject objectMarimba;
    public AudioSource soundMarimba;
     
    public GameObject objectKD;
    public AudioSource soundKD;

    public GameObject objectTambourine;
    public AudioSource soundTambourine;

    public GameObject objectTriangle;
    public AudioSource soundTriangle;
        
    public GameObject objectXylo;
    public AudioSource soundXylo;
        
    public GameObject objectClavier;
    public AudioSource soundClavier;

    public GameObject objectGong;
    public AudioSource soundGong;

    public GameObject objectDjembe;
    public AudioSource soundDjembe;

    /// <summary>
    /// Name of the object that last started a sound, or empty after a repeat click; it is not
    /// cleared when a clip ends, so the next click on that object only empties it.
    /// </summary>
    public string instrument;

    //list of all the sounds caused by the player in the current level
    private AudioSource[] allAudioSources;

    //stop all the sounds in the list
    void StopAllAudio()
    {
        // Searched again on every hit, so every AudioSource in the scene stops, including ones
        // this script never cached.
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
        
        // Each name must exist in the scene with an AudioSource, or Start throws and the remaining
        // fields stay unset; these names differ from the clickable "sound N" objects, and the
        // assignments replace Inspector values.
        objectMarimba = GameObject.Find("Marimba");
        soundMarimba = objectMarimba.GetComponent<AudioSource>();
       
        objectKD = GameObject.Find("Timbales");
        soundKD = objectKD.GetComponent<AudioSource>();

        objectTambourine = GameObject.Find("Pandereta");
        soundTambourine = objectTambourine.GetComponent<AudioSource>();

        objectTriangle = GameObject.Find("Triangulo");
        soundTriangle = objectTriangle.GetComponent<AudioSource>();

        objectXylo = GameObject.Find("Xilófono");
        soundXylo = objectXylo.GetComponent<AudioSource>();

        objectClavier = GameObject.Find("Claves");
        soundClavier = objectClavier.GetComponent<AudioSource>();

        objectGong = GameObject.Find("Gong");
        soundGong = objectGong.GetComponent<AudioSource>();

        objectDjembe = GameObject.Find("Djembe");
        soundDjembe = objectDjembe.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            
            // With Vector2.zero as direction, only colliders under the click point are found;
            // clicks on empty space leave playing sounds alone.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
            if (hit.collider != null)
            {
                StopAllAudio();

                // Example: "sound 8", "sound 8", "sound 8" plays the Marimba source, stops it, and
                // plays it again; "sound 8" then "sound 2" switches to the Triangulo source.
                if (hit.collider.gameObject.name != instrument)
                {
                    instrument = hit.collider.gameObject.name;

                    // The mapping is not in order: "sound 1" plays the Pandereta source, "sound 3"
                    // the Timbales one and "sound 8" the Marimba one. At most one check matches a
                    // given name, and an unlisted name stops all audio and is stored without a
                    // sound.
                    if (hit.collider.gameObject.name == "sound 8")
                    {
                        soundMarimba.Play();
                    }
                    
                    if (hit.collider.gameObject.name == "sound 3")
                    {
                        soundKD.Play();
                    }

                    if (hit.collider.gameObject.name == "sound 1")
                    {
                        soundTambourine.Play();
                    }

                    if (hit.collider.gameObject.name == "sound 2")
                    {
                        soundTriangle.Play();
                    }

                    if (hit.collider.gameObject.name == "sound 5")
                    {
                        soundXylo.Play();
                    }

                    if (hit.collider.gameObject.name == "sound 4")
                    {
                        soundClavier.Play();
                    }

                    if (hit.collider.gameObject.name == "sound 6")
                    {
                        soundGong.Play();
                    }

                    if (hit.collider.gameObject.name == "sound 7")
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
