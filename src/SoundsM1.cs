using UnityEngine;

//Script to attach the game objects to their soundtrack
public class SoundsM1 : MonoBehaviour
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
        // Every AudioSource in the scene is stopped, not only the three held here.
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
        soundDrum = objectDrum.GetComponent<AudioSource>();
       
        // The fields cross over here: soundBassD holds the "Bongos" source and soundBongoD holds
        // the "Kick" source. Together with the checks below, this sets which sound each "sound N"
        // object plays.
        objectBassD = GameObject.Find("Bongos");
        soundBassD = objectBassD.GetComponent<AudioSource>();

        objectBongoD = GameObject.Find("Kick");
        soundBongoD = objectBongoD.GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            //Shoots a ray to the point the player has pressed
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
            
            //if the ray has hitted something
            if (hit.collider != null)
            {
                // All sound is stopped before the toggle, so a repeat click ends in silence.
                StopAllAudio();
                //verify if the player has changed the sound from one instrument to an other
                //if not the sound will be stopped
                if (hit.collider.gameObject.name != instrument)
                {
                    //if it has changed it will keep sounding the new instrument (during one burst)
                    instrument = hit.collider.gameObject.name;

                    //comparison of the hitted object with the available instruments in that level

                    //if the hitted object is the drum, the sound will be reproduced
                    if (hit.collider.gameObject.name == "sound 3")
                    {
                        // The mapping is "sound 3" to Batería, "sound 1" to Bongos and "sound 2"
                        // to Kick; the matching answers depend on this mapping.
                        soundDrum.Play();
                    }
                    
                    //if the hitted object is the bass drum, the sound will be reproduced
                    if (hit.collider.gameObject.name == "sound 1")
                    {
                        soundBassD.Play();
                    }

                    //if the hitted object is the bongos, the sound will be reproduced
                    if (hit.collider.gameObject.name == "sound 2")
                    {
                        soundBongoD.Play();
                    }

                }//if the player hits the object more than once, the program stops the sound
                else{
                    // Clearing the field lets the next click on the same object play it again.
                    instrument = "";
                }
            }
            

        }
    }
}
