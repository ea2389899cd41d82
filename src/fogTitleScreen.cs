/*
 * Gives the particle system a fresh random seed on Awake and whenever playFog runs, so each
 * playback scatters differently; Start begins playback.
 */
using UnityEngine;

public class fogTitleScreen : MonoBehaviour {

    ParticleSystem ps;
    float time;
	// Use this for initialization
	void Awake () {
        ps = GetComponent<ParticleSystem>();
        ps.randomSeed = (uint)Random.Range(0, int.MaxValue);
	}
    void Start()
    {
        ps.Play();
    }
    void playFog()
    {
        ps.randomSeed = (uint)Random.Range(0, int.MaxValue);
        ps.Play();
    }
}
