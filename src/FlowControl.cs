/*
 * Runs the scene's timed flow. Start reads TurnManager.playerWon and schedules either the intro
 * dialogue or the cat scene followed by a fade to clear. DoDelayedAction, called by the cat
 * combination, waits five seconds, fades to black and loads the credits dialogue. Start needs gom
 * to carry the light and fade managers, because the scheduled steps use them.
 */
using System.Collections;
using System.Collections.Generic;
using DialogSystem;
using UnityEngine;
using UnityEngine.UI;


public class FlowControl : MonoBehaviour
{
    public GameObject gom;

    private LightSourcesManager lightManager;

    private HotSpotManager hotspotManager;

    private SceneFadeManager fadeManager;

    private TargetPointManager targetManager;

    public void DoDelayedAction()
    {
        StartCoroutine(DoDelayedAction1());

    }

    IEnumerator DoDelayedAction1()
    {
        yield return new WaitForSeconds(5f);
        GameObject.Find("GameObjectManager").GetComponent<SceneFadeManager>().FadeBlack();
        SimpleDialogue.Instance.LoadOne("Credits");
    }

    // Start is called before the first frame update
    private void Start()
    {
        lightManager = gom.GetComponent<LightSourcesManager>();
        fadeManager = gom.GetComponent<SceneFadeManager>();
        // Example: after a win, the CatPlay dialogue starts at one second and the fade to clear
        // follows at six. Both coroutines start in the same frame, so both delays count from Start
        // and are not chained.
        if(!TurnManager.playerWon) {
            StartCoroutine(WaitAndFade(1f, "StartDialog"));
        } else {
            StartCoroutine(WaitAndFade(1f, "CatPlay"));
            StartCoroutine(WaitAndFade(6f, "Fadeclear"));
        }


    }

    IEnumerator WaitAndFade(float waitTime, string action)
    {
        yield return new WaitForSeconds(waitTime);
        // An action string that matches no case does nothing after its wait.
        switch (action)
        {
            case "Fadeclear":
                fadeManager.FadeClear();
                break;
            case "Fadeblack":
                fadeManager.FadeBlack();
                break;
            case "TestLight":
                lightManager.FadeLight("TestLight", 0f, 1f);
                break;
            case "StartDialog":
                SimpleDialogue.Instance.LoadOne("IntroSentence");
                break;
            case "CatPlay":
                SimpleDialogue.Instance.LoadOne("CatPlay");
                break;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
