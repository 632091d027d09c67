/*
 * Finds lights among the "Light"-tagged managed objects by name and fades one up over one second.
 * After that, its LightFlickering component takes over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LightSourcesManager : CommonBehaviour
{
    private GameObject[] lightObjects;

    void Start()
    {
        CommonStart();
        lightObjects = mco.GetObjectsByTag("Light");
    }

    public void FadeLight(string lightName, float fadeStart, float fadeEnd)
    {
        GameObject currentLightObject = null;
        foreach (GameObject go in lightObjects)
        {
            if (go.name == lightName)
            {
                currentLightObject = go;
                break;
            }
        }
        StartCoroutine(FadeLightRoutine(currentLightObject, fadeStart, fadeEnd, 1f));
    }

    public IEnumerator FadeLightRoutine(GameObject l, float fadeStart, float fadeEnd, float fadeTime)
    {
        float t = 0f;
        Light currentLight = l.GetComponent<Light>();
        LightFlickering lf = l.GetComponent<LightFlickering>();

        // The passed bounds are overwritten, so intensity always ramps from 0 to the light's
        // lightMax.
        fadeStart = 0f;
        fadeEnd = lf.lightMax;




        while (t < fadeTime)
        {
            t += Time.deltaTime;
            // Example: with fadeTime 1 and lightMax 2, intensity is 0.5 after 0.25 s. Lerp clamps
            // t / fadeTime, so a last frame that overshoots still ends exactly at lightMax.
            currentLight.intensity = Mathf.Lerp(fadeStart, fadeEnd, t / fadeTime);
            yield return null;
        }
        lf.StartFlickering();
        yield return null;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
