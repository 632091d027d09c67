/*
 * Tags its parent at start as a hotspot object, which HotSpotChecker and SelectedObjectController
 * react to. RegisterHotSpottedObject only changes the stored reference, not any tag.
 */
using UnityEngine;

public class HotSpotCreator : MonoBehaviour
{
    public GameObject spottedObject;
    // Start is called before the first frame update
    void Start()
    {
        spottedObject = transform.parent.gameObject;
        spottedObject.tag = "HotSpottedObject";
    }

    public void RegisterHotSpottedObject(GameObject go) {
        spottedObject = go;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
