/*
 * Player side of turn-based combat. It shows the current CombatChoices menu in the Text slots and
 * tracks a yellow highlight index that the arrow keys move. Return either opens a submenu
 * (PickSubChoice) or performs the move through HandleAction. Escape reloads the last menu from a
 * history stack. HandleAction damages the enemy's health bar, applies buffs and debuffs, ends the
 * turn, and refreshes the cooldown labels.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

[System.Serializable]
public class CombatChoicePicker : TurnBasedBehaviour {

    /// <summary>
    /// Outgoing damage multiplier. It only ever rises, to the largest StrengthenSelf of any move
    /// used.
    /// </summary>
    public float Strengthened = 1f;
    public HealthBarScript enemy;
    public List<Text> textObjects;
    /// <summary>
    /// Count of non-empty slots, used as the modulus when the highlight wraps.
    /// </summary>
    public int activeTextElements = 0;
    public CombatChoices startingChoices;
    List<CombatChoices> subchoices;
    public int cur;

    /// <summary>
    /// Stack of menus visited before. LoadCChoice pushes onto it and Escape pops from it.
    /// </summary>
    public List<CombatChoices> previousChoices;
    public CombatChoices CombatChoices;
    void Start () {
        activeTextElements = 0;
        foreach (Text t in textObjects) {
            if (t.text.Length > 0) {
                activeTextElements++;
            }
        }
        LoadCChoice (startingChoices, false);
        textObjects[0].color = Color.yellow;
        base.Start ();
    }

    void Update () {
        
        if (GetTurn ()) {
            
            for (int i = 0; i < textObjects.Count; i++) {
                if (i != cur) {
                    textObjects[i].color = Color.white;
                }
            }
            // The highlight wraps forward. For example, with 3 active slots, moving down from
            // index 2 gives 3 % 3 = 0.
            if (cur >= 0 && subchoices.Count > cur && Input.GetKeyDown (KeyCode.DownArrow) || Input.GetKeyDown (KeyCode.RightArrow)) {
                textObjects[cur].color = Color.white;
                cur++;
                cur %= activeTextElements;
                textObjects[cur].color = Color.yellow;
            }
            if (cur >= 0 && subchoices.Count > cur && Input.GetKeyDown (KeyCode.UpArrow) || Input.GetKeyDown (KeyCode.LeftArrow)) {
                textObjects[cur].color = Color.white;
                cur--;
                // Moving up from 0 gives -1, and adding the entry count wraps it to the last
                // entry, for example 2 when there are 3 entries.
                if (cur < 0) {
                    cur += subchoices.Count;
                }

                cur %= activeTextElements;
                textObjects[cur].color = Color.yellow;
            }
            // The menu is reloaded with log false so that going back does not push onto the
            // history again.
            if (Input.GetKeyDown (KeyCode.Escape) && previousChoices.Count > 0) {
                LoadCChoice (previousChoices[previousChoices.Count - 1], false);
                previousChoices.RemoveAt (previousChoices.Count - 1);
            }
            if (Input.GetKeyDown (KeyCode.Return)) {
                // Entries with their own Texts run their move right away, or open as a submenu
                // when the move is PickSubChoice.
                if (cur >= 0 && subchoices.Count > cur && subchoices[cur] != null && subchoices[cur].Texts.Count > 0) {
                    textObjects[cur].color = Color.white;
                    CombatChoices subchoice = subchoices[cur];
                    TurnManager.message = textObjects[cur].text + " was selected!";
                    if (subchoice.Move.ActionType != ActionTypes.PickSubChoice) {
                        HandleAction (subchoice.Move);
                    } else {
                        LoadCChoice (subchoice);

                    }
                    cur = 0;
                    textObjects[0].color = Color.yellow;
                } else {
                    // Entries without Texts run only once their cooldown has expired. For example,
                    // lastUse 3, CoolDown 2 and turn 5 give 3+2-5 = 0, which is below 1, so the
                    // move runs.
                    if (subchoices[cur].Move.ActionType != ActionTypes.PickSubChoice && (subchoices[cur].Move.lastUse + subchoices[cur].Move.CoolDown - TurnManager.turnNumber) < 1) {
                        TurnManager.message = textObjects[cur].text + " was selected";
                        HandleAction (subchoices[cur].Move);
                    }
                }
            }
        }
    }
    void HandleAction (Action ec) {
        // Sets this actor's own incoming damage multiplier. HealthBarScript.Damage resets it to 1
        // after one hit, so it only covers the next hit taken.
        hbs.dmgMulti = ec.TmpDmgMulti;
        // Unity's int Random.Range excludes its maximum. For example, Min 5, Max 10, a roll of 8
        // and Strengthened 1.5 give 12 damage.
        enemy.Damage ((int) (Strengthened * Random.Range (ec.MinDamage, ec.MaxDamage)));
        ec.lastUse = TurnManager.turnNumber;
        SetTurn (false);
        if (ec.StrengthenSelf > Strengthened) {
            Strengthened = ec.StrengthenSelf;
        }
        // This is set after enemy.Damage because Damage resets dmgMulti to 1. Setting it earlier
        // would be consumed by this same hit instead of the next one.
        enemy.dmgMulti = ec.WeakenEnemyDef;
        LoadCooldowns ();
    }

    void LoadCChoice (CombatChoices cc, bool log = true) { //default value for the log param is true
        if (log) {
            // Pushes the menu being left, not cc, so that Escape returns to it.
            previousChoices.Add (CombatChoices);
            Debug.Log ("Added combat Choice to history");
        }
        
        foreach (Text t in textObjects) {
            t.text = "";
        }

        for (int i = 0; i < cc.Texts.Count; i++) {
            textObjects[i].text = cc.Texts[i];
        }
        activeTextElements = 0;
        foreach (Text t in textObjects) {
            if (t.text.Length > 0) {
                activeTextElements++;
            }
        }

        subchoices = cc.Subchoices;

        this.CombatChoices = cc;
        // Must follow the CombatChoices assignment, because LoadCooldowns reads the base labels
        // from it.
        LoadCooldowns ();
        cur = 0;
        textObjects[0].color = Color.yellow;
    }

    void LoadCooldowns () {
        int x = 0;
        foreach (CombatChoices cc in subchoices) {
            if (cc.Move.ActionType != ActionTypes.PickSubChoice && cc.Move.CoolDown > 0 && (cc.Move.lastUse + cc.Move.CoolDown - TurnManager.turnNumber)>1) {
                // Remaining turns is lastUse + CoolDown - turnNumber, shown minus one. For
                // example, lastUse 3, CoolDown 3 and turn 4 give 2, so the label reads "(1)". The
                // default lastUse of -100 means no move starts on cooldown.
                textObjects[x].text = CombatChoices.Texts[x] + "\n(" + ((cc.Move.lastUse + cc.Move.CoolDown - TurnManager.turnNumber)-1) + ")";

            } else {
                textObjects[x].text = CombatChoices.Texts[x];
            }
            x++;
        }
    }
}
