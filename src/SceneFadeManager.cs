/*
 * Passes fade requests to the FadeController on the Fader object, looking that component up on
 * every call.
 */
using UnityEngine;

public class SceneFadeManager : CommonBehaviour
{
    public GameObject Fader;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void FadeBlack() {
        Fader.GetComponent<FadeController>().FadeToBlack();
    }

    public void FadeClear() {
        Fader.GetComponent<FadeController>().FadeToClear();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
