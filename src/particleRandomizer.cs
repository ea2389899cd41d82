/*
 * Reseeds the particle system with a random non-negative seed on Awake and in playFog, so each
 * playback looks different; Start plays it.
 */
using UnityEngine;

public class particleRandomizer : MonoBehaviour {

    ParticleSystem ps;
    float time = 0;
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
