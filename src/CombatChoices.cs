/*
 * A menu node holding the move it triggers, its labels, and its child entries.
 */
using System.Collections.Generic;

[System.Serializable]
public class CombatChoices {

  public Action Move;
  public List<string> Texts;
  public List<CombatChoices> Subchoices;
}
