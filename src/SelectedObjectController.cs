/*
 * Tracks an inventory item that is held as the mouse cursor. SetSelectedItem shows the item's icon
 * as the cursor. A left click on a hotspot object then looks up a combination for the held item
 * and that object. If one exists, it is queued in QueueManager and the character is sent there.
 * CombinationDone removes the item from the inventory and resets the cursor. A right click drops
 * the held item while the inventory's symbolActive flag is set.
 */
using System.Collections;
using UnityEngine;

public class SelectedObjectController : MonoBehaviour
{
    public GameObject inventoryManager;
    private CombinationObjectContainer coc;

    /// <summary>
    /// Empty whenever no item is held; it is reset together with cursorIsObject.
    /// </summary>
    private string selectedItemName = "";

    private bool cursorIsObject;

    private InventoryController ic;

    public GameObject character;
    private CharacterAnimator characterControlComponent;

    void ResetIconCursor()
    {
        // symbolActive is cleared 0.3 s later, while the cursor and selection are cleared at once.
        // The flag is therefore still set during the right click that dropped the item, so
        // InventoryController.OpenInventory returns early instead of opening the panel.
        StartCoroutine(EnableInventory());

        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        cursorIsObject = false;
        selectedItemName = "";
    }

    IEnumerator EnableInventory()
    {
        yield return new WaitForSeconds(.3f);
        ic.symbolActive = false;
    }

    public void SetSelectedItem(Sprite icon, string itemName)
    {
        // A hotspot offset of (0, 0) puts the cursor's click point at the texture's top-left
        // corner.
        Cursor.SetCursor(icon.texture, Vector2.zero, CursorMode.Auto);
        cursorIsObject = true;
        selectedItemName = itemName;
    }

    public bool HasObjectPicked()
    {
        return cursorIsObject;
    }

    void Start()
    {
        coc = gameObject.GetComponent<CombinationObjectContainer>();
        ic = inventoryManager.GetComponent<InventoryController>();
        characterControlComponent = character.GetComponent<CharacterAnimator>();
    }

    public void CombinationDone()
    {
        // RemoveObject indexes the inventory dictionary directly, so the selected name must still
        // be in it.
        ic.RemoveObject(selectedItemName);
        ResetIconCursor();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (cursorIsObject)
            {
                {
                    var mousePositionRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(mousePositionRay, out RaycastHit hit))
                    {
                        // The collider hit may belong to the tagged object, to its child or to its
                        // grandchild, so up to two parent levels are checked.
                        if (hit.transform.gameObject.CompareTag("HotSpottedObject")
                            || ((hit.transform.parent != null) && hit.transform.parent.gameObject.CompareTag("HotSpottedObject"))
                            || ((hit.transform.parent != null) && (hit.transform.parent.parent != null) && hit.transform.parent.parent.gameObject.CompareTag("HotSpottedObject"))
                            )
                        {
                            // The nearest tagged level wins. Example: clicking a grandchild
                            // collider of Cat_001 leaves the first two checks empty and yields
                            // "Cat_001" from the grandparent.
                            string hitObjectName = hit.transform.gameObject.CompareTag("HotSpottedObject") ? hit.transform.gameObject.name : "";
                            if (hitObjectName == "")
                            {
                                hitObjectName = ((hit.transform.parent != null) && hit.transform.parent.gameObject.CompareTag("HotSpottedObject")) ? hit.transform.parent.gameObject.name : "";
                            }
                            if (hitObjectName == "")
                            {
                                hitObjectName = ((hit.transform.parent.parent != null) && hit.transform.parent.parent.gameObject.CompareTag("HotSpottedObject")) ? hit.transform.parent.parent.gameObject.name : "";
                            }

                            if (hitObjectName == "")
                            {
                                return;
                            }

                            // The clicked object's name goes first and the held item second.
                            // GetCombinationAction tries both key orders, so either order matches
                            // a registered pair. A click with no combination does nothing.
                            AdditionalActionInfterface objectCombination = coc.GetCombinationAction(hitObjectName, selectedItemName);
                            if (objectCombination != null)
                            {
                                QueueManager.additionalActionInfterface = objectCombination;
                                QueueManager.itemName = selectedItemName;
                                QueueManager.actionType = QueueManager.ActionTypes.Combine;
                                QueueManager.soc = this;
                                // The character walks to the transform that was hit, not to its
                                // tagged ancestor.
                                characterControlComponent.GoToDestination(hit.transform);
                            }
                        }
                    }
                }
            }
        }
        if (Input.GetMouseButtonDown(1))
        {
            // The held item is dropped only while the inventory's symbolActive flag is set.
            if (cursorIsObject && ic.symbolActive)
            {
                ResetIconCursor();
            }
        }
    }
}
