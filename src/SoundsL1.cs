using UnityEngine;

//Script to attach the game objects to their soundtrack
public class SoundsL1 : MonoBehaviour
{
    //urls from the game objects corresponding to their sound tracks
    public GameObject objectDrum;
    public AudioSource soundDrum;

    public GameObject objectBassD;
    public AudioSource soundBassD;

    public GameObject objectBongoD;
    public AudioSource soundBongoD;

    //name of the instrument currently sounding
    public string instrument;
    
    //list of all the sounds caused by the player in the current level
    private AudioSource[] allAudioSources;

    //stop all the sounds in the list
    void StopAllAudio()
    {
        // The search is repeated on every click, so it also finds sources added after Start, from
        // every script in the scene.
        allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
        foreach(AudioSource audioS in allAudioSources)
        {
            audioS.Stop();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        //no instrument is producing sound when the game starts
        instrument = "";

        //searches the object in scene with its correspongind name and extracts its sound tracks
        objectDrum = GameObject.Find("Batería");
        // A missing scene object makes Find return null, and this line then throws; the scene must
        // contain every name looked up here.
        soundDrum = objectDrum.GetComponent<AudioSource>();
       
        objectBassD = GameObject.Find("Kick");
        soundBassD = objectBassD.GetComponent<AudioSource>();

        objectBongoD = GameObject.Find("Bongos");
        soundBongoD = objectBongoD.GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {
        // Only the frame in which the left button is pressed starts a check, so holding the button
        // does nothing more.
        if (Input.GetMouseButtonDown(0))
        {
            //Shoots a ray to the point the player has pressed
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
            
            //if the ray has hitted something
            if (hit.collider != null)
            {
                // Everything is stopped before the toggle check, so a second click on the same
                // instrument leaves silence.
                StopAllAudio();
                //verify if the player has changed the sound from one instrument to an other
                //if not the sound will be stopped
                if (hit.collider.tag != instrument)
                {
                    //if it has changed it will keep sounding the new instrument (during one burst)
                    instrument = hit.collider.tag;

                    //comparison of the hitted object with the available instruments in that level

                    //if the hitted object is the drum, the sound will be reproduced
                    if (hit.collider.tag == "Drum")
                    {
                        // Tags are compared one after another, so a tag that matches none of them
                        // plays nothing but still becomes the current instrument.
                        soundDrum.Play();
                    }
                    
                    //if the hitted object is the bass drum, the sound will be reproduced
                    if (hit.collider.tag == "BassDrum")
                    {
                        soundBassD.Play();
                    }

                    //if the hitted object is the bongos, the sound will be reproduced
                    if (hit.collider.tag == "BongoDrum")
                    {
                        soundBongoD.Play();
                    }

                }//if the player hits the object more than once, the program stops the sound
                else{
                    // Clearing the field makes the next click on the same instrument count as new,
                    // so the clicks alternate between play and stop.
                    instrument = "";
                }
            }
            

        }
    }
}
