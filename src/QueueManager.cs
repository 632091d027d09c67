using UnityEngine;
using UnityEngine.UIElements;
using static UnityEngine.EventSystems.EventTrigger;

/// <summary>
/// Static state shared across scripts. Click handlers record the pending action's type, the item
/// name and the objects involved before they send the character off.
/// </summary>
public static class QueueManager
{
    public enum ActionTypes
    {
        None,
        Look,
        Take,
        Combine
    }

    public static ActionTypes actionType = ActionTypes.None;
    public static string itemName = "";
    public static GameObject inventarManager = null;
    public static GameObject selectedGameObject = null;
    public static GameObject gameFlowLogic = null;
    public static SelectedObjectController soc;
    public static AdditionalActionInfterface additionalActionInfterface;

    public static void doAction()
    {
    }
}
