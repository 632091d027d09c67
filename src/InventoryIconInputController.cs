/*
 * Holds the item name of one inventory icon; InventoryController sets it when it creates the icon.
 */
using UnityEngine;

public class InventoryIconInputController : MonoBehaviour
{

    public string currentIconName = "";
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
