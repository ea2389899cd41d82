/*
 * Same persistent fading music player as MusicScript, but with the scene test reversed. It fades
 * out and destroys itself whenever the active scene is not GAME, so it survives only during
 * gameplay. source is public, but Awake still reassigns it from the object's AudioSource.
 */
using UnityEngine;

public class MusicScript2 : MonoBehaviour {

    public static MusicScript2 instance;

    public AudioSource source;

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
            // Muting takes precedence over play, so a fade-in stops as soon as isMuting is set.
            source.volume -= mutingSpeed;
            if(source.volume < 0.05)
            {
                isMuting = false;
                Destroy(gameObject);
            }
        }
        else if(play)
        {
            source.volume += mutingSpeed;
            if(source.volume > 0.99)
            {
                source.volume = 1;
                play = false;
            }
        }
        // This is set again every frame outside GAME, so the fade-out cannot be cancelled there.
        if (GLOBAL.activeScene != GLOBAL.SCENE.GAME)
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
