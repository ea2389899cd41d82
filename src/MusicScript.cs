/*
 * Keeps one music player alive across scene loads; any second instance destroys itself in Awake.
 * Each frame it applies the global music-mute setting. While isMuting is set it lowers the volume
 * by mutingSpeed and destroys itself below 0.05, and while play is set it raises the volume up to
 * 1. Entering the GAME scene starts the fade-out automatically.
 */
using UnityEngine;

public class MusicScript : MonoBehaviour {

    public static MusicScript instance;

    private AudioSource source;

    public bool isMuting;
    bool play;
    public float mutingSpeed = 0.1f;
    
	// Use this for initialization
	void Awake () {

        DontDestroyOnLoad(this);

        if(instance!=null && instance!=this)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;

        DontDestroyOnLoad(gameObject);
        source = gameObject.GetComponent<AudioSource>();
	}

    void Start()
    {
    }

	// Update is called once per frame
	void Update () {

        if (GLOBAL.settings.musicMute)
        {
            source.mute = true;
        }
        else
        {
            source.mute = false;
        }

	    if(isMuting == true)
        {
            // The step is per frame and not time-scaled. Starting from 1 at 0.1 per frame, the
            // volume drops below 0.05 on about the tenth frame, and then the object is destroyed.
            source.volume -= mutingSpeed;
            if (source.volume < 0.05)
            {
                isMuting = false;
                Destroy(gameObject);
            }
        }
        else if (play)
        {
            source.volume += mutingSpeed;
            if(source.volume > 0.99)
            {
                source.volume = 1;
                play = false;
            }
        }

        if (GLOBAL.activeScene == GLOBAL.SCENE.GAME)
            isMuting = true;
        
        
	}

    public void mute()
    {
        isMuting = true;
    }

    public void playMusic()
    {
        play = true;
    }
}
