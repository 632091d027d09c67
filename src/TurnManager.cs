/*
 * Runs combat turns in a round-robin queue. Each frame it shows the static message. It passes the
 * turn to the next actor once the current one has cleared its flag and its health bar has finished
 * animating. turnNumber advances once per full cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TurnManager : MonoBehaviour
{
    public static int turnNumber;
    int cnt=0;
    public List<TurnBasedBehaviour> actors;
    public Queue<TurnBasedBehaviour> actorLoop;
    public static string message;
    public Text text;
    
    public static bool playerWon;
    void Start()
    {
        actorLoop = new Queue<TurnBasedBehaviour>(actors);
        actorLoop.Peek().SetTurn(true);
    }
    void Update()
    {
        Debug.Log(playerWon);
        text.text = message;
        // Destroyed actors compare equal to null in Unity, so they are dropped and the next actor
        // gets the turn.
        if (actorLoop.Peek() == null)
        {
            actorLoop.Dequeue();
            actorLoop.Peek().SetTurn(true);
        }
        if (!actorLoop.Peek().GetTurn() && actorLoop.Peek().hbs.isDone)
        {
            actorLoop.Enqueue(actorLoop.Dequeue());
            actorLoop.Peek().SetTurn(true);
            cnt++;
            // For example, with 2 actors, cnt reaching 2 and then 4 advances turnNumber, which is
            // the basis for the cooldown arithmetic.
            if ((cnt%actorLoop.Count)==0)
            {
                turnNumber++;
            }
        }
        
    }
}
