/*
 * Enemy combat actor. On its turn it waits 0.8 seconds, then either attacks a random opponent, or
 * charges up so that its next turn deals six times the normal damage range. It always ends the
 * turn when it has opponents.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyAI : TurnBasedBehaviour
{
    public List<TurnBasedBehaviour> enemies;
    public int minDamage;
    public int maxDamage;
    private bool readyToAttack = true;

    void Start()
    {
        base.Start();
    }

    public bool heavyAttackCharged;
    void Update()
    {
        if (GetTurn() && readyToAttack)
        {
            // Attack runs 0.8 seconds later. readyToAttack keeps Update from scheduling more calls
            // while the turn is held.
            Invoke("Attack", .8f);
            readyToAttack = false;
        }
    }

    void Attack()
    {
        if (enemies.Count > 0)
        {
            if (heavyAttackCharged)
            {
                enemies[Random.Range(0, enemies.Count)].hbs.Damage(Random.Range(minDamage*6, maxDamage*6));
                heavyAttackCharged = false;
            }
            else
            {
                // Rolls of 71 to 99, 29 out of 100, charge the heavy attack instead of dealing
                // damage this turn.
                if (Random.Range(0, 100) > 70)
                {
                    TurnManager.message = "Charging stronger attack!";
                    heavyAttackCharged = true;
                }
                else
                {
                    TurnManager.message = "Attacking!";
                    enemies[Random.Range(0, enemies.Count)].hbs.Damage(Random.Range(minDamage, maxDamage));
                }
            }
            
            SetTurn(false);
        }
        // This is reset even when there are no opponents, so Update schedules another attempt
        // while the turn is still held.
        readyToAttack = true;
    }
}
