/*
 * Handles a click on an inventory icon's look-at control. The icon's name is read from the
 * parent's InventoryIconInputController and looked up in LookAtTextInventoryList, falling back to
 * the "Default" entry. The text is shown through SimpleDialogue, and then any extra action
 * registered for that icon runs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class InventoryLookAt : MonoBehaviour, IPointerClickHandler
{
    GameObject gameFlowLogic;
   

    GameObject inventoryManager;
    SelectedObjectController soc;
    GameObject ivm;
    InventoryController ic;
    public string currentIconName = "";

    // Start is called before the first frame update
    void Start()
    {
        // Scene objects are located by name, so they must exist in the scene under exactly these
        // names when Start runs.
        inventoryManager = GameObject.Find("InventoryManager");
        gameFlowLogic = GameObject.Find("GameFlowLogic");
        ic = inventoryManager.GetComponent<InventoryController>();
        soc = gameFlowLogic.GetComponent<SelectedObjectController>();
    }

    public void LookAtObject()
    {

    }


    void OnMouseDown()
    {

    }

    void Update()
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        currentIconName = transform.parent.gameObject.GetComponent<InventoryIconInputController>().currentIconName;
        AdditionalActionInfterface aai;
        string lookAtText = "";

        // TryGetValue leaves lookAtText null when the icon has no entry, which the next check
        // catches.
        gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().LookAtTextInventoryList.TryGetValue(currentIconName, out lookAtText);

        // Both empty and missing texts fall back to the "Default" entry, which must exist or the
        // indexer throws.
        if (lookAtText == "" || lookAtText == null)
        {
            lookAtText = QueueManager.gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().LookAtTextInventoryList["Default"];

        }



        DialogSystem.SimpleDialogue.Instance.ShowMessage(lookAtText);

        // Extra actions are optional. Icons without one only show the text.
        gameFlowLogic.GetComponent<LookAtAndTakeTextsAndActions>().LookAtInventoryAddiontalActions.TryGetValue(currentIconName, out aai);

        if (aai != null)
        {

            aai.ExecuteAction();
        }
    }

}
