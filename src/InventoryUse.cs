/*
 * Handles a click that selects an inventory item for use. It takes the icon's name from the
 * parent's InventoryIconInputController and marks it as the current selection on the
 * InventoryController. It passes the parent Image's sprite and the name to
 * SelectedObjectController, then closes the inventory.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class InventoryUse : MonoBehaviour, IPointerClickHandler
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
        // Scene objects are located by name, so they must exist under these names when Start runs.
        inventoryManager = GameObject.Find("InventoryManager");
        gameFlowLogic = GameObject.Find("GameFlowLogic");
        ic = inventoryManager.GetComponent<InventoryController>();
        soc = gameFlowLogic.GetComponent<SelectedObjectController>();

    }

    // Update is called once per frame
    void Update()
    {

    }
   
    public void OnPointerClick(PointerEventData eventData)
    {
        currentIconName = transform.parent.gameObject.GetComponent<InventoryIconInputController>().currentIconName;
        // The inventory state is updated before CloseInventory is called.
        ic.symbolActive = true;
        ic.currentSelectedIcon = currentIconName;
        Sprite selectedItem = transform.parent.gameObject.GetComponent<Image>().sprite;
        soc.SetSelectedItem(selectedItem, currentIconName);
        ic.CloseInventory();
    }

}
