/*
 * Click handler for the take icon. It records a take action in QueueManager for the scene object
 * three levels above the icon. It then walks the character to the object named after that object
 * with a "_Target" suffix.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GrabLogic : EventTrigger
{
    public GameObject inventarManager;

    public static GameObject gameFlowLogic;

    private InventoryController ic;

    public GameObject character;
    private CharacterAnimator characterControlComponent;

    private void OnMouseDown()
    {
        QueueManager.actionType = QueueManager.ActionTypes.Take;
        // The icon sits under the panel, the hotspot and the scene object, so the third parent is
        // the object being taken.
        QueueManager.itemName = transform.parent.parent.parent.gameObject.name;
        QueueManager.selectedGameObject = transform.parent.parent.parent.gameObject;
        QueueManager.gameFlowLogic = gameFlowLogic;

        // Example: taking "Wool" needs a scene object named "Wool_Target".
        GameObject go = GameObject.Find(QueueManager.itemName + "_Target");

        characterControlComponent.GoToDestination(go.transform);
    }

    private void Start()
    {
        gameFlowLogic = GameObject.Find("GameFlowLogic");
        inventarManager = GameObject.Find("InventoryManager");
        character = GameObject.Find("Liam");
        characterControlComponent = character.GetComponent<CharacterAnimator>();
        QueueManager.inventarManager = inventarManager;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
