/*
 * Gives each of eight instruments a click-to-play, click-again-to-stop behaviour driven by
 * collider tags. Start caches the AudioSource of eight objects found by name. Update reacts only
 * to a left-click that hits a 2D collider: it stops every AudioSource in the scene and compares
 * the hit tag with instrument. A different tag is stored and its source played; the same tag is
 * cleared, so nothing plays. Only one of these sounds can be playing right after any click.
 */
using UnityEngine;

public class SoundsL4 : MonoBehaviour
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
    /// Last tag that started a sound, or empty after a repeat click; a clip that ends by itself
    /// leaves it set, so the next click on that object only empties it.
    /// </summary>
    public string instrument;

    //list of all the sounds caused by the player in the current level
    private AudioSource[] allAudioSources;

    //stop all the sounds in the list
    void StopAllAudio()
    {
        // The scene is searched again on every hit, so sources not cached by this script are
        // stopped as well.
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
        
        // Every name below must exist in the scene with an AudioSource, or Start throws at that
        // point and the later fields stay unset; the results replace any Inspector values.
        objectMarimba = GameObject.Find("Marimba");
        soundMarimba = objectMarimba.GetComponent<AudioSource>();
       
        // The tag KD plays the source found on the object named Timbales.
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
            
            // A zero direction turns the raycast into a point test at the click; if nothing is
            // under the cursor, all sounds keep playing.
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
            if (hit.collider != null)
            {
                StopAllAudio();

                // Example: Marimba, Marimba, Marimba plays, stops, plays again; Marimba then
                // Triangle stops the marimba and starts the triangle.
                if (hit.collider.tag != instrument)
                {
                    instrument = hit.collider.tag;

                    // These are separate checks, yet a collider carries one tag, so at most one
                    // source starts; an unlisted tag such as Untagged stops all audio and is
                    // stored without playing anything.
                    if (hit.collider.tag == "Marimba")
                    {
                        soundMarimba.Play();
                    }
                    
                    if (hit.collider.tag == "KD")
                    {
                        soundKD.Play();
                    }

                    if (hit.collider.tag == "Tambourine")
                    {
                        soundTambourine.Play();
                    }

                    if (hit.collider.tag == "Triangle")
                    {
                        soundTriangle.Play();
                    }

                    if (hit.collider.tag == "Xylo")
                    {
                        soundXylo.Play();
                    }

                    if (hit.collider.tag == "Clavier")
                    {
                        soundClavier.Play();
                    }

                    if (hit.collider.tag == "Gong")
                    {
                        soundGong.Play();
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
