/*
 * Performs the action queued in the static QueueManager once the character "Liam" reaches this
 * target point. It fires either when Liam enters the trigger or when his speed drops back to zero
 * after walking. doAction handles Look (show text), Take (hide the object, add it to the
 * inventory, show text) and Combine (run the stored action). Each case resets the queue to None,
 * which the switch ignores, so only the first trigger per queued action does anything.
 */
using System.Collections;
using System.Collections.Generic;
using DialogSystem;
using UnityEngine;
using UnityEngine.AI;

public class TargetPointController : MonoBehaviour
{
    public GameObject character;

    CharacterAnimator ca;

    string currentClipName;
    bool walkingStarted = false;

    void Start()
    {

        character = GameObject.Find("Liam");
        // Renamed from its parent so that each target point gets its own name.
        gameObject.name = gameObject.transform.parent.gameObject.name + "_Target";
        ca = character.GetComponent<CharacterAnimator>();
    }


    void Update()
    {
        // Every instance watches the same character, so whichever Update sees the stop first
        // consumes the shared queue.
        if (ca.speedPercent > 0.0f)
        {
            walkingStarted = true;
        }
        else if (ca.speedPercent < 0.001)

        {
            // Fires only on the transition from walking to stopped, not on every idle frame.
            if (walkingStarted)
            {
                doAction();
            }
            walkingStarted = false;
        }
    }



    void OnTriggerEnter(Collider other)
    {
        // Arrival is detected by name, so the character object must be named exactly "Liam".
        if (other.gameObject.name == "Liam")
        {
            doAction();

        }
    }


    IEnumerator DoDelayedAction()
    {
        yield return new WaitForSeconds(0.25f);
        doAction();
    }
    void doAction()
    {


        Debug.LogWarning(1223);
        AdditionalActionInfterface aai = null;
        // The item name is saved here because each case clears QueueManager.itemName before the
        // extra-action lookup.
        string itemName = QueueManager.itemName;
        switch (QueueManager.actionType)
        {
            case QueueManager.ActionTypes.Look:

                string lookAtText = "";

                QueueManager.gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().LookAtTextList.TryGetValue(QueueManager.itemName, out lookAtText);

                if (lookAtText == "" || lookAtText == null)
                {
                    lookAtText = QueueManager.gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().LookAtTextList["Default"];

                }

                // The queue is cleared before the message is shown, so a second trigger from this
                // arrival finds nothing to do.
                QueueManager.actionType = QueueManager.ActionTypes.None;
                QueueManager.itemName = "";

                DialogSystem.SimpleDialogue.Instance.ShowMessage(lookAtText);

                // Uses the saved local itemName, because the queue field was already cleared
                // above.
                QueueManager.gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().LookAtAddiontalActions.TryGetValue(itemName, out aai);

                if (aai != null)
                {

                    aai.ExecuteAction();
                }
                break;

            case QueueManager.ActionTypes.Take:
                // The object is hidden rather than destroyed, and the item is added to the
                // inventory by name.
                QueueManager.selectedGameObject.SetActive(false);
                QueueManager.inventarManager.GetComponent<InventoryController>().AddToInventory(QueueManager.itemName);
                QueueManager.actionType = QueueManager.ActionTypes.None;
                QueueManager.itemName = "";
                QueueManager.gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().TakeTextList.TryGetValue(itemName, out string takeText);
                if (takeText == "" || takeText == null)
                {
                    takeText = QueueManager.gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().TakeTextList["Default"];
                }
                DialogSystem.SimpleDialogue.Instance.ShowMessage(takeText);
                QueueManager.gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().TakeAdditionalActions.TryGetValue(itemName, out aai);

                if (aai != null)
                {

                    aai.ExecuteAction();
                }
                break;

            case QueueManager.ActionTypes.Combine:
                // The combination step is stored in advance, and SelectedObjectController is told
                // it is finished before the queue is reset.
                QueueManager.additionalActionInfterface.ExecuteAction();
                QueueManager.soc.CombinationDone();
                QueueManager.actionType = QueueManager.ActionTypes.None;
                QueueManager.itemName = "";
                break;

        }


    }
}
