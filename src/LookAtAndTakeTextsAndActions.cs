/*
 * Holds the lines spoken when looking at a scene object, taking it, or looking at it in the
 * inventory, each keyed by object name. Optional extra actions are kept under the same keys. Start
 * fills the tables once. Each Add helper stores the text, and it stores the action only when one
 * is given.
 */
using System.Collections.Generic;
using UnityEngine;

public class LookAtAndTakeTextsAndActions : MonoBehaviour
{
    /// <summary>
    /// Start gives each text table a "Default" entry next to the per-object lines.
    /// </summary>
    public Dictionary<string, string> LookAtTextList = new Dictionary<string, string>();
    public Dictionary<string, string> TakeTextList = new Dictionary<string, string>();
    public Dictionary<string, string> LookAtTextInventoryList = new Dictionary<string, string>();

    /// <summary>
    /// The helpers skip null actions, so an action table can hold fewer keys than its text table.
    /// Start passes no actions, so all three action tables stay empty.
    /// </summary>
    public Dictionary<string, AdditionalActionInfterface> LookAtAddiontalActions = new Dictionary<string, AdditionalActionInfterface>();
    public Dictionary<string, AdditionalActionInfterface> TakeAdditionalActions = new Dictionary<string, AdditionalActionInfterface>();
    public Dictionary<string, AdditionalActionInfterface> LookAtInventoryAddiontalActions = new Dictionary<string, AdditionalActionInfterface>();

// Start is called before the first frame update
void Start()
    {
        AddLookAtDefinition("Default", "So much useless stuff in my room");
        AddLookAtDefinition("Wool", "It's an ordinary ball of wool...");
        AddLookAtDefinition("Cat_001", "Sweet Evelyn!");

        AddTakeDefinition("Default", "Ok..");
        AddTakeDefinition("Wool", "I don't know why.. But ok. I'll tear off a thread from the ball.");

        AddLookAtInventoryDefinition("Default", "So much useless stuff in my pockets");
        AddLookAtInventoryDefinition("Wool", "It's an ordinary red thread...");
    }

    private void AddLookAtDefinition(string itemName, string itemText, AdditionalActionInfterface additionalAction = null)
    {
        // Dictionary.Add throws on a repeated name, so each item name can be defined only once per
        // table.
        LookAtTextList.Add(itemName, itemText);
        if (additionalAction != null)
        {
            LookAtAddiontalActions.Add(itemName, additionalAction);
        }
    }

    private void AddTakeDefinition(string itemName, string itemText, AdditionalActionInfterface additionalAction = null)
    {
        TakeTextList.Add(itemName, itemText);
        if (additionalAction != null)
        {
            TakeAdditionalActions.Add(itemName, additionalAction);
        }
    }

    private void AddLookAtInventoryDefinition(string itemName, string itemText, AdditionalActionInfterface additionalAction = null)
    {
        LookAtTextInventoryList.Add(itemName, itemText);
        if (additionalAction != null)
        {
            LookAtInventoryAddiontalActions.Add(itemName, additionalAction);
        }
    }
}
