/*
 * Click handler for the look icon. Like the take handler, it queues an action for the scene object
 * three levels above the icon and walks the character to that object's "_Target" object. It queues
 * a look action and leaves selectedGameObject unchanged.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class LookAtLogic : EventTrigger
{
    public static GameObject gameFlowLogic;

    public GameObject character;
    private CharacterAnimator characterControlComponent;

    public void LookAtObject()
    {

    }

    private void OnMouseDown()
    {
        QueueManager.actionType = QueueManager.ActionTypes.Look;
        QueueManager.itemName = transform.parent.parent.parent.gameObject.name;
        QueueManager.gameFlowLogic = gameFlowLogic;

        GameObject go = GameObject.Find(QueueManager.itemName + "_Target");

        characterControlComponent.GoToDestination(go.transform);
    }

    private void Start()
    {
        gameFlowLogic = GameObject.Find("GameFlowLogic");
        // Writing the shared flow object here sets it in QueueManager before any click.
        QueueManager.gameFlowLogic = gameFlowLogic;
        character = GameObject.Find("Liam");
        characterControlComponent = character.GetComponent<CharacterAnimator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
