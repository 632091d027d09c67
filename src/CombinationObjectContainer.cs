/*
 * Keeps a registry of item combinations. Start registers pairs of names, each pair joined by a
 * separator into one dictionary key. GetCombinationAction looks a pair up in both orders, so
 * callers need not know which name was registered first.
 */
using System.Collections.Generic;
using UnityEngine;

public class CombinationObjectContainer : MonoBehaviour
{
    private void Start()
    {
        AddItemCombination("Wool", "Cat_001", new CatAction());
    }

    private void AddItemCombination(string firstItemName, string secondItemName, AdditionalActionInfterface additionalAction)
    {
        // Dictionary.Add throws on a duplicate key, so the same ordered pair can be registered
        // only once.
        itemCombinationActions.Add(firstItemName + "@@@" + secondItemName, additionalAction);
    }

    public AdditionalActionInfterface GetCombinationAction(string inventoryItemName, string hitItemName)
    {
        AdditionalActionInfterface retVal = null;

        // Example: with "Wool@@@Cat_001" registered, the call ("Cat_001", "Wool") finds it here.
        // The call ("Wool", "Cat_001") misses here but finds it in the reverse lookup. An unknown
        // pair returns null.
        if (!itemCombinationActions.TryGetValue(hitItemName + "@@@" + inventoryItemName, out retVal))
        {
            itemCombinationActions.TryGetValue(inventoryItemName + "@@@" + hitItemName, out retVal);
        }

        return retVal;
    }

    public Dictionary<string, AdditionalActionInfterface> itemCombinationActions = new Dictionary<string, AdditionalActionInfterface>();

    // Update is called once per frame
    void Update()
    {
        
    }
}
