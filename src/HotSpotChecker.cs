/*
 * Polls the mouse every frame. Hovering an object tagged as a hotspot asks HotSpotManager to show
 * its icons. A left click on any other collider walks the character there and clears the queued
 * action.
 */
using UnityEngine;


public class HotSpotChecker : MonoBehaviour
{
    public GameObject gom;
    public GameObject character;
    private CharacterAnimator characterControlComponent;
    private HotSpotManager hotSpotManager;


    // Start is called before the first frame update
    void Start()
    {
        hotSpotManager = gom.GetComponent<HotSpotManager>();
        characterControlComponent = character.GetComponent<CharacterAnimator>();

    }

    // Update is called once per frame
    void Update()
    {

        var mousePositionRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(mousePositionRay, out RaycastHit hit))
        {
            // Only the hit object's own tag is checked, so a child collider of a hotspot object is
            // handled by the click branch.
            if (hit.transform.gameObject.tag == "HotSpottedObject")
            {
                Debug.LogWarning(hit);
                hotSpotManager.ShowSingleHotSpot(hit.transform.gameObject.name, this);
                Debug.Log("activated");
                return;
            }
            else
            {                    
                if(Input.GetMouseButtonDown(0))
                {
                    // If GoToDestination returns false, the queued look, take or combine action is
                    // left in place.
                    if(!characterControlComponent.GoToDestination(hit.transform, 1)) {
                        return;
                    }
                    QueueManager.itemName = "";
                    QueueManager.actionType = QueueManager.ActionTypes.None;   
                }
            }
        }
    }
}
