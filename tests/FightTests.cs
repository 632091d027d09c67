/*
 * Starts in the fight scene and plays it with arrow keys, Return, Escape and waits, reading menu,
 * message and health-bar lines back from the output. The selected option is marked [yellow], and a
 * bracketed number under a used option is its cooldown. The enemy's turn is expected to go one of
 * two ways, so whole fights run in bounded loops until scene 0 loads, which happens on a win and
 * on a loss.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FightTests
{
    [Fact]
    public void TheMenuDamageCooldownsAndEnemyTurnsLeadToAWinThatBringsTheRoomBack()
    {
        Play play = Play.Fight();

        Assert.Contains("Menu/Option2 text: Defend [yellow]\n", play.Do("key DownArrow"));
        string submenu = play.Do("key UpArrow", "key Return");
        Assert.Contains("TurnManager/Message text: Attack was selected!\n", submenu);
        Assert.Contains("Menu/Option1 text: Slash [yellow]\n", submenu);
        Assert.Contains("Menu/Option1 text: Attack [yellow]\n", play.Do("key Escape"));

        // Kept to check that the enemy's turn raises the turn count by exactly one.
        int turn = TurnManager.turnNumber;
        string heavy = play.Do("key Return", "key DownArrow", "key Return");
        Assert.Contains("TurnManager/Message text: Heavy blow was selected\n", heavy);
        Assert.Contains("Menu/Option2 text: Heavy blow\n(2) [yellow]\n", heavy);
        // An Enemy/Bar line means the heavy blow changed the enemy's health bar.
        Assert.Contains("Enemy/Bar line: ", heavy);

        string enemyTurn = play.Do("wait 3");
        Assert.Matches("TurnManager/Message text: (Attacking|Charging stronger attack)!\n", enemyTurn);
        Assert.Equal(turn + 1, TurnManager.turnNumber);
        // The mark is still on Heavy blow, which is cooling down, so Return is expected to select
        // nothing.
        Assert.DoesNotContain("was selected", play.Do("key Return"));

        // UpArrow moves from Heavy blow to Slash; the loop then uses Slash at most four times,
        // each followed by the enemy's turn, and stops as soon as the win loads scene 0.
        string fight = play.Do("key UpArrow");
        for (int i = 0; i < 4 && !fight.Contains("scene 0 loaded"); i++)
        {
            fight += play.Do("key Return", "wait 3");
        }
        Assert.Contains("TurnManager/Message text: Slash was selected\n", fight);
        Assert.Contains("scene 0 loaded", fight);

        // The fight output is kept in the string because scene 0 has already loaded inside it, and
        // the room's lines follow over the next seven seconds.
        string room = fight + play.Seconds(7);
        Assert.Contains("Dialogue/Message text: Alex: Also playing with my beloved Evelyn\n", room);
        Assert.Contains("Fader/Black blackScreenActive: False\n", room);
    }

    [Fact]
    public void EscapeGoesBackOneMenuAtATime()
    {
        Play play = Play.Fight();
        // The first starting choice is Attack; its second subchoice is Heavy blow.
        CombatChoices attack = GameObject.Find("Player").GetComponent<CombatChoicePicker>().startingChoices.Subchoices[0];
        // Heavy blow is moved under a new entry, Overhead, that only opens a submenu, so the menu
        // gets three levels for Escape to step back through.
        attack.Subchoices[1] = new CombatChoices
        {
            Texts = new List<string> { "Overhead" },
            Move = new Action { ActionType = ActionTypes.PickSubChoice },
            Subchoices = new List<CombatChoices> { attack.Subchoices[1] }
        };

        Assert.Contains("Menu/Option1 text: Overhead [yellow]\n", play.Do("key Return", "key DownArrow", "key Return"));
        // Each Escape goes up one level and puts the mark back on that level's first option.
        Assert.Contains("Menu/Option1 text: Slash [yellow]\n", play.Do("key Escape"));
        Assert.Contains("Menu/Option1 text: Attack [yellow]\n", play.Do("key Escape"));
    }

    [Fact]
    public void TheEnemyAttacksEachOfItsTargets()
    {
        Play play = Play.Fight();
        EnemyAI enemy = GameObject.Find("Enemy").GetComponent<EnemyAI>();
        // The enemy itself as the second and last target.
        enemy.enemies.Add(enemy);

        string attacks = "";
        // Attack is sent up to forty times, 0.1 seconds apart, because an Enemy/Bar line appears
        // only once an attack reaches the added target.
        for (int i = 0; i < 40 && !attacks.Contains("Enemy/Bar line: "); i++)
        {
            enemy.SendMessage("Attack");
            attacks += play.Do("wait 0.1");
        }
        Assert.Contains("Enemy/Bar line: ", attacks);
    }

    [Fact]
    public void ALossBringsTheIntroBack()
    {
        Play play = Play.Fight();
        // Three DownArrows move the mark to Focus; the loop picks it every turn for at most a
        // hundred rounds, until the loss loads scene 0.
        string fight = play.Do("key DownArrow", "key DownArrow", "key DownArrow");
        for (int i = 0; i < 100 && !fight.Contains("scene 0 loaded"); i++)
        {
            fight += play.Do("key Return", "wait 2");
        }
        Assert.Contains("TurnManager/Message text: Focus was selected\n", fight);
        // A Player/Bar line shows that the enemy's attacks changed the player's health bar.
        Assert.Contains("Player/Bar line: ", fight);
        Assert.Contains("scene 0 loaded", fight);

        // Twelve seconds after the loss the room's intro choice is shown again, as on a start with
        // no fight won.
        Assert.Contains("Dialogue/ChoiceA text: Let's give it a  try\n", play.Do("wait 12"));
    }
}
