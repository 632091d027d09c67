using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the start's commands, as a player would, from a fresh start of the room.
public class Play
{
    readonly Host host;

    // After a won fight the room plays CatPlay and fades clear; before one, it plays the intro.
    public Play(bool won)
    {
        TurnManager.playerWon = won;
        QueueManager.actionType = QueueManager.ActionTypes.None;
        Input.pointerOver = null;
        host = new Host();
    }

    // The room after a won fight, once CatPlay has ended.
    public static Play Room()
    {
        Play play = new Play(true);
        play.Do("wait 12");
        return play;
    }

    // The fight, loaded as the intro's command loads it.
    public static Play Fight()
    {
        Play play = new Play(false);
        SceneManager.LoadScene(1);
        Assert.Contains("scene 1 loaded", play.Do("wait 0.1"));
        return play;
    }

    public string Do(params string[] commands) => string.Concat(commands.Select(host.Run));

    // Waits a second at a time, so that what shows for a moment is seen too.
    public string Seconds(int count) => Do(Enumerable.Repeat("wait 1", count).ToArray());
}
