/*
 * Base class for combat actors. It holds a turn flag that TurnManager sets and the actor clears,
 * plus the actor's HealthBarScript, which Start fetches; subclasses call base.Start.
 */
using UnityEngine;

public class TurnBasedBehaviour : MonoBehaviour
{
    private bool myTurn;
    public HealthBarScript hbs;
    public void Start()
    {
        hbs = GetComponent<HealthBarScript>();

    }

    public void SetTurn(bool turn)
    {
        myTurn = turn;

    }

    public bool GetTurn()
    {
        return myTurn;
    }
}
