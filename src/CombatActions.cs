/*
 * Declares a one-method action interface and an enum listing combat action kinds.
 */
using UnityEngine;

public interface AdditionalActionInfterface
{
	void ExecuteAction();
}
//List of possible actions
[System.Serializable]
public enum ActionTypes
{
	None,
	Attack,
	Defend,
	Throw,
	Pass,
	PickSubChoice
}
