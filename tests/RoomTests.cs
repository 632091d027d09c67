/*
 * Plays the room after a won fight by pointing, clicking, right-clicking and waiting, and reads
 * shown and hidden objects, dialogue lines, positions, light intensities and the cursor back from
 * the output. TakeWool at the end points at the wool, clicks its Take icon and waits four seconds,
 * and the inventory and combination tests start from it. Hotspot panels are expected to show while
 * hovered and to hide a while after the pointer leaves. A right-click toggles the inventory, and a
 * used item becomes the cursor until a right-click drops it.
 */
using UnityEngine;
using Xunit;

public class RoomTests
{
    [Fact]
    public void HoveringAHotspotShowsItsPanelAndIconsUntilThePointerLeaves()
    {
        Play play = Play.Room();

        string wool = play.Do("point Wool");
        Assert.Contains("Wool/HotSpot/Panel: shown\n", wool);
        Assert.Contains("Wool/HotSpot/Panel/Take: shown\n", wool);
        Assert.Contains("Wool/HotSpot/Panel/Look: shown\n", wool);
        string pizza = play.Do("point Pizza");
        Assert.Contains("Pizza/HotSpot/Panel/Look: shown\n", pizza);
        // The pizza's panel has a Look icon but no Take icon.
        Assert.DoesNotContain("Pizza/HotSpot/Panel/Take", pizza);
        // Pointing at an icon in the wool's panel moves the pointer off the pizza, whose panel
        // hides within 2.5 seconds, while the wool's panel stays open because the pointer is still
        // inside it.
        string icon = play.Do("point Wool/HotSpot/Panel/Look", "wait 2.5");
        Assert.Contains("Pizza/HotSpot/Panel: hidden\n", icon);
        Assert.DoesNotContain("Wool/HotSpot/Panel: hidden", icon);

        // "point none" leaves the pointer over nothing, so the wool's panel hides as well.
        Assert.Contains("Wool/HotSpot/Panel: hidden\n", play.Do("point none", "wait 2.5"));
    }

    [Fact]
    public void AFloorClickWalksLiamThere()
    {
        Play play = Play.Room();

        // A speedPercent of 1 half a second after the click means Liam is walking; two seconds
        // later he stands at (0, 0, -4) with speedPercent 0.
        Assert.Contains("Liam/Model speedPercent: 1\n", play.Do("click Floor", "wait 0.5"));
        string walked = play.Do("wait 2");
        Assert.Contains("Liam position: (0.00, 0.00, -4.00)\n", walked);
        Assert.Contains("Liam/Model speedPercent: 0\n", walked);
    }

    [Fact]
    public void LookingAtAnObjectSpeaksItsLineOrTheDefaultOne()
    {
        Play play = Play.Room();

        Assert.Contains("Dialogue/Message text: It's an ordinary ball of wool...\n", play.Do("point Wool", "click Wool/HotSpot/Panel/Look", "wait 3"));
        // The first wait lets the wool's line finish; the pizza has no look line of its own and
        // gets the default one.
        Assert.Contains("Dialogue/Message text: So much useless stuff in my room\n", play.Do("wait 2", "point Pizza", "click Pizza/HotSpot/Panel/Look", "wait 3"));
    }

    [Fact]
    public void TakingTheWoolHidesItSpeaksItsTakeLineAndPutsItsIconIntoTheInventory()
    {
        string taken = TakeWool(Play.Room());

        // The leading newline makes the line belong to the Wool object itself and not to a path
        // that ends in Wool.
        Assert.Contains("\nWool: hidden\n", taken);
        Assert.Contains("Dialogue/Message text: I don't know why.. But ok. I'll tear off a thread from the ball.\n", taken);
        Assert.Contains("InventoryManager/Canvas/Inventory_Wool: shown\n", taken);
    }

    [Fact]
    public void TheInventoryLaysItsIconsOutInARow()
    {
        Play play = Play.Room();
        TakeWool(play);
        // The pizza is added by a call, since its panel has no Take icon.
        GameObject.Find("InventoryManager").GetComponent<InventoryController>().AddToInventory("Pizza");
        play.Do("wait 1", "rightclick");

        // The icons are expected 150 units apart along x, in the order they were added: wool at 0,
        // pizza at 150.
        Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("Inventory_Wool").transform.localPosition);
        Assert.Equal(new Vector3(150, 0, 0), GameObject.Find("Inventory_Pizza").transform.localPosition);
    }

    [Fact]
    public void TheInventoryOpensLooksAtTheWoolAndUsesItAsTheCursorUntilARightClick()
    {
        Play play = Play.Room();
        TakeWool(play);

        Assert.Contains("InventoryManager/Canvas: shown\n", play.Do("wait 2", "rightclick"));
        Assert.Contains("InventoryManager/Canvas: hidden\n", play.Do("rightclick"));
        // The third right-click opens the inventory again for the icon clicks that follow.
        play.Do("rightclick");
        Assert.Contains("Dialogue/Message text: It's an ordinary red thread...\n", play.Do("click Inventory_Wool/Look", "wait 2"));
        string used = play.Do("click Inventory_Wool/Use");
        Assert.Contains("InventoryManager/Canvas: hidden\n", used);
        Assert.Contains("cursor: Wool\n", used);

        // Here the right-click only drops the wool from the cursor; the inventory opens again only
        // on the next right-click.
        string dropped = play.Do("rightclick");
        Assert.Contains("cursor: arrow\n", dropped);
        Assert.DoesNotContain("InventoryManager/Canvas: shown", dropped);
        Assert.Contains("InventoryManager/Canvas: shown\n", play.Do("wait 1", "rightclick"));
    }

    [Fact]
    public void TheWoolDoesNothingOnThePizzaButOnTheCatItLightsTheRoomAndRollsTheCredits()
    {
        Play play = Play.Room();
        TakeWool(play);
        play.Do("rightclick", "click Inventory_Wool/Use");

        // With the wool as the cursor, clicking the pizza shows its panel without the Look icon,
        // moves no one and keeps the cursor, as Wool with Pizza has no combination.
        string pizza = play.Do("point Pizza", "click Pizza", "wait 2");
        Assert.Contains("Pizza/HotSpot/Panel: shown\n", pizza);
        Assert.DoesNotContain("Pizza/HotSpot/Panel/Look", pizza);
        Assert.DoesNotContain("Liam", pizza);
        Assert.DoesNotContain("cursor", pizza);

        // Wool on Cat_001 swaps in Cat_002, uses the wool up and brings the arrow back; an
        // intensity starting with "0." is a fraction, so l4 is part way through changing and the
        // other lights follow within two more seconds.
        string cat = play.Do("click Cat_001", "wait 2");
        Assert.Contains("\nCat_001: hidden\n", cat);
        Assert.Contains("Cat_002 renderer: on\n", cat);
        Assert.Contains("InventoryManager/Canvas/Inventory_Wool: gone\n", cat);
        Assert.Contains("cursor: arrow\n", cat);
        Assert.Contains("l4 intensity: 0.", cat);
        string lit = play.Do("wait 1", "wait 1");
        foreach (string light in new[] { "l1", "l2", "l3", "l4" })
        {
            Assert.Contains(light + " intensity: 0.", lit);
        }

        // Four seconds later the screen is black and the closing text is typing.
        string credits = play.Do("wait 4");
        Assert.Contains("Fader/Black blackScreenActive: True\n", credits);
        Assert.Contains("Dialogue/Message text: This game", credits);
    }

    [Fact]
    public void TheManagerShowsAllHotspotsOrTheNamedOnesForAWhile()
    {
        Play play = Play.Room();
        HotSpotManager hotSpots = GameObject.Find("GameObjectManager").GetComponent<HotSpotManager>();

        // With 0 and 1 as arguments, every panel is expected to show within 2.5 seconds and hide
        // again within one more second.
        hotSpots.ShowAllHotSpots(0, 1);
        string all = play.Do("wait 2.5");
        Assert.Contains("Wool/HotSpot/Panel: shown\n", all);
        Assert.Contains("Cat_001/HotSpot/Panel: shown\n", all);
        Assert.Contains("Pizza/HotSpot/Panel: shown\n", all);
        Assert.Contains("Pizza/HotSpot/Panel: hidden\n", play.Do("wait 1"));

        hotSpots.ShowCertainHotSpots(new[] { "Pizza" }, 0, 1);
        string pizza = play.Do("wait 2.5");
        Assert.Contains("Pizza/HotSpot/Panel: shown\n", pizza);
        // Only the named hotspot shows: the output has no Wool line at all.
        Assert.DoesNotContain("Wool", pizza);
        Assert.Contains("Pizza/HotSpot/Panel: hidden\n", play.Do("wait 1"));
    }

    [Fact]
    public void TheStartAnswersAnUnknownCommandOrObjectAndGoesOn()
    {
        Play play = Play.Room();

        Assert.Equal("unknown command: jump\n", play.Do("jump"));
        Assert.Equal("no object Nowhere\n", play.Do("click Nowhere"));
        // After both errors the room still answers the next command.
        Assert.Contains("Wool/HotSpot/Panel: shown\n", play.Do("point Wool"));
    }

    static string TakeWool(Play play) => play.Do("point Wool", "click Wool/HotSpot/Panel/Take", "wait 4");
}
