/*
 * Turns off the renderer of every "TargetPoint"-tagged managed object at start, so the objects
 * remain in the scene but are not drawn.
 */
using UnityEngine;

public class TargetPointManager : CommonBehaviour
{
    private GameObject[] targetObjects;

    void Start()
    {
        CommonStart();
        targetObjects = mco.GetObjectsByTag("TargetPoint");
        foreach(GameObject t in targetObjects) {
            t.GetComponent<Renderer>().enabled = false;
            
        }

    }
}
