/*
 * Holds two behaviours: one spins its object about the local z axis, and one is the action for
 * combining the wool with the cat. That action swaps the cat models, fades four lights through
 * LightSourcesManager and asks FlowControl for its delayed credits step.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rotate : MonoBehaviour
{
    public int speed = 5;
    private void Update()
    {
        // Scaling by Time.deltaTime makes speed degrees per second, so the default 5 turns the
        // object 5 degrees each second at any frame rate.
        transform.Rotate(0, 0, speed * Time.deltaTime);
    }
}

public class CatAction : MonoBehaviour, AdditionalActionInfterface
{
    public void ExecuteAction()
    {
        Debug.LogWarning("haaaaaaaaaallo");
        GameObject.Find("Cat_001").active = false;
        GameObject.Find("Cat_002").GetComponent<SkinnedMeshRenderer>().enabled = true;
        // FadeLightRoutine replaces these start and end values, so each light ramps from 0 to its
        // own lightMax.
        GameObject.Find("GameObjectManager").GetComponent<LightSourcesManager>().FadeLight("l1", 0f, 0.4f);
        GameObject.Find("GameObjectManager").GetComponent<LightSourcesManager>().FadeLight("l2", 0f, 0.2f);
        GameObject.Find("GameObjectManager").GetComponent<LightSourcesManager>().FadeLight("l3", 0f, 0.6f);
        GameObject.Find("GameObjectManager").GetComponent<LightSourcesManager>().FadeLight("l4", 0f, 0.9f);
        GameObject.Find("GameFlowLogic").GetComponent<FlowControl>().DoDelayedAction();
    }
}
