/*
 * Drives the dialogue from a fresh start with no fight won, using Play's text commands, and reads
 * the shown texts back from the returned output. The first test types out the intro and follows
 * its only answer, which loads scene 1 about a second after the answer's message. The second loads
 * a named dialogue over the still open intro, follows its continue to a second decision and
 * expects that answer to load scene 1 too.
 */
using DialogSystem;
using Xunit;

public class DialogueTests
{
    [Fact]
    public void TheIntroTypesOutAndItsChoiceLoadsTheFight()
    {
        Play play = new Play(false);

        // Fifteen seconds let every intro message type out before the choice texts are read.
        string intro = play.Do("wait 15");
        Assert.Contains("Dialogue/Message text: Hint: (use arrows and enter)\n", intro);
        Assert.Contains("Dialogue/ChoiceA text: Let's give it a  try\n", intro);

        // The intro has one answer: the empty right button leaves it open.
        Assert.DoesNotContain("ChoiceA", play.Do("click ChoiceB"));
        string answer = play.Do("click ChoiceA", "wait 2.5");
        Assert.Contains("Dialogue/Message text: Alex: Yet I will give it a try\n", answer);
        // The scene loads after the answer's message: not within the first 2.5 seconds after the
        // click, but within one more second.
        Assert.DoesNotContain("scene 1 loaded", answer);
        Assert.Contains("scene 1 loaded", play.Do("wait 1"));
    }

    [Fact]
    public void ADialogueByNameFollowsItsContinueAndRunsItsCommand()
    {
        Play play = new Play(false);
        play.Do("wait 15");
        SimpleDialogue.Instance.LoadOne("MomBreakfast1");
        // The intro's decision is still open, but no answer counts while messages type.
        Assert.DoesNotContain("Dialogue/ChoiceA text: \n", play.Do("click ChoiceA"));

        // Seven seconds type out the named dialogue's messages up to its decision; the click
        // before it came while they were still typing and is expected to change no choice text.
        string decision = play.Do("wait 7");
        Assert.Contains("Dialogue/Message text: Mom: Will you join me for breakfast today?\n", decision);
        Assert.Contains("Dialogue/ChoiceA text: Hi mom, sorry I'm busy today. Maybe next week.\n", decision);
        Assert.Contains("Dialogue/ChoiceB text: Oh hi! I didnt expect you to call.", decision);

        // Twenty-eight seconds let the first answer's continue type out all its messages up to the
        // next decision.
        string next = play.Do("click ChoiceA", "wait 28");
        Assert.Contains("Dialogue/Message text: Mum: Do you want your pancakes with gummybears?\n", next);
        Assert.Contains("Dialogue/ChoiceB text: You know me too well.\n", next);

        Assert.Contains("scene 1 loaded", play.Do("click ChoiceB", "wait 8"));
    }
}
