/*
 * Manages the inventory panel. A right click toggles the canvas in the first child. AddToInventory
 * creates an icon object for a named item and gives it the sprite of the matching texture, and
 * RemoveObject destroys that icon. Items are keyed by name, and closing the panel also hides the
 * hovered hotspot's icons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InventoryController : MonoBehaviour
{
    private GameObject canvasObject;

    private HotSpotManager hsm;
    public GameObject gameObjectManager;

    public GameObject itemIconPrefab;


    public int iconsPerRow = 3;
    public int positionYOffset = 150;

    public int positionXOffset = 150;

    public Texture2D[] icons;

    /// <summary>
    /// Keys are item names, so adding the same name twice throws, and RemoveObject needs a name
    /// that is present.
    /// </summary>
    private Dictionary<string, GameObject> inventoryObjects = new Dictionary<string, GameObject>();

    private int activeIconCount = 0;
    private int currentRow = 0;
    private int currentCell = 0;

    /// <summary>
    /// While this is set, OpenInventory refuses to open the panel. SelectedObjectController clears
    /// it 0.3 s after it resets the held item.
    /// </summary>
    public bool symbolActive = false;

    public string currentSelectedIcon;

    private bool inventoryIsOpen = false;
    // Start is called before the first frame update
    void Start()
    {
        canvasObject = transform.GetChild(0).gameObject;
        hsm = gameObjectManager.GetComponent<HotSpotManager>();
    }

    private void ReorderObjects()
    {
        int counter = 0;
        foreach(KeyValuePair<string, GameObject> obj in inventoryObjects)
        {
            obj.Value.transform.localPosition = new Vector3(counter * positionXOffset, currentRow, 0);
            counter++;
        }
    }

    public void AddToInventory(string iconName)
    {


        GameObject goNext = Instantiate(itemIconPrefab, canvasObject.transform);

        goNext.GetComponent<InventoryIconInputController>().currentIconName = iconName;
        goNext.name = "Inventory_" + iconName;

        inventoryObjects.Add(iconName, goNext);
        ReorderObjects();

        Image img = goNext.GetComponent<Image>();
        // Every texture whose name equals the item name becomes a centred sprite at 100 pixels per
        // unit, and a later match replaces an earlier one. With no match, the prefab's own sprite
        // stays.
        foreach (Texture2D t in icons)
        {
            if (t.name == iconName)
            {
                img.sprite = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f), 100f);
            }
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // The right click that drops a held item in SelectedObjectController also reaches here. If
        // the panel is closed, opening it is blocked while symbolActive is still set.
        if (Input.GetMouseButtonDown(1))
        {
            if(inventoryIsOpen) { 
                CloseInventory();
            } else {
                OpenInventory();
            }
        }
    }

    public void CloseInventory()
    {
        hsm.DisableCurrentActiveSingleHotSpot();
        canvasObject.SetActive(false);
        inventoryIsOpen = false;
    }

    public void OpenInventory()
    {
        if (symbolActive)
        {
            return;
        }

        canvasObject.SetActive(true);
        inventoryIsOpen = true;
    }

    public void RemoveObject(string objectName) {
        Destroy(inventoryObjects[objectName]);
        inventoryObjects.Remove(objectName);
        ReorderObjects();
    }
}
