/// <summary>
/// Serializable data for one combat move: its damage range, its damage and defence multipliers, its
/// cooldown, and the turn it was last used.
/// </summary>
[System.Serializable]
public class Action {

  public ActionTypes ActionType;

  public int MinDamage;
  public int MaxDamage;
  public float TmpDmgMulti;
  public int CoolDown = 1;
  public int lastUse = -100;
  public float StrengthenSelf = 1;
  public float WeakenEnemyDef = 1;
}
