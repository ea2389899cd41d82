/*
 * Tweens the attached Light's intensity: lightUp goes to 1 with an ease-in sine, and lightDown
 * goes to any given value with DOTween's default ease.
 */
using UnityEngine;
using DG.Tweening;

public class globalLightScript : MonoBehaviour {

    Light globalLight;

    void Awake()
    {
        globalLight = GetComponent<Light>();
    }
    public void lightUp(float duration)
    {
        globalLight.DOIntensity(1, duration).SetEase(Ease.InSine);
    }
    public void lightDown(float endValue, float duration)
    {
        globalLight.DOIntensity(endValue, duration);
    }
}
