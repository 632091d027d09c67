/*
 * Makes one light fade back and forth between lightMin and lightMax without stopping.
 * StartFlickering starts a coroutine that fades across flickeringTime, flips the direction, and
 * starts itself again. Each call adds another independent chain.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/**single light flickering*/
public class LightFlickering : MonoBehaviour
{
    public float lightMin = 0.1f;
    public float lightMax = 0.4f;
    public bool forward = true;
    public float flickeringTime = 0.4f;
    //light
    Light currentLight;

    // Use this for initialization
    void Start()
    {
        currentLight = gameObject.GetComponent<Light>();
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void StartFlickering()
    {
        StartCoroutine(DoFlickering());
    }

    public IEnumerator DoFlickering()
    {
        float fadeTime = flickeringTime;
        float fadeStart = forward ? lightMin : lightMax;
        float fadeEnd = forward ? lightMax : lightMin;
        float t = 0f;
        while (t < fadeTime)
        {
            t += Time.deltaTime;
            // The intensity is interpolated linearly. For example, with min 0.1, max 0.4 and time
            // 0.4, it is 0.25 at t = 0.2.
            currentLight.intensity = Mathf.Lerp(fadeStart, fadeEnd, t / fadeTime);
            yield return null;
        }

        forward = !forward;
        // A fresh coroutine continues in the opposite direction, so once started the flicker never
        // ends.
        StartCoroutine(DoFlickering());
    }


}
