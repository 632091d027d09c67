/*
 * The two scenes, built in code as Unity would load them: the names, tags, children and inspector
 * values that the scripts look up. Art is a blank placeholder (an empty texture, empty renderers).
 */
using System.Linq;
using DialogSystem;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Host registers Room and Fight as scene builders. Engine.Load runs one with its loading flag set,
/// so no Awake fires while these methods wire fields together. Every active object wakes only after
/// the whole scene exists, in the order Make created it.
/// </summary>
public static class Scenes
{
    // Scene 0: the room.
    public static void Room()
    {
        GameObject camera = Make("Main Camera");
        // Camera.main finds its camera by this tag, and only among active objects.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        SimpleDialogue dialogue = Make("Dialogue").AddComponent<SimpleDialogue>();
        dialogue.dpc = 0.02f;
        // The command handler lives on the camera object, not on Dialogue, and is reached through
        // this field.
        dialogue.commandHandler = camera.AddComponent<CommandHandler>();
        // These texts are made under Dialogue, so the output names them by path, as
        // Dialogue/Message text.
        dialogue.message = MakeText("Message", dialogue.transform);
        dialogue.choiceA = MakeText("ChoiceA", dialogue.transform);
        dialogue.choiceB = MakeText("ChoiceB", dialogue.transform);
        // Only ChoiceA sets left, and ChoiceB keeps false. Engine.Frame calls OnPointerClick on
        // the pointed object only while it is active in the hierarchy.
        ChoiceButton left = dialogue.choiceA.gameObject.AddComponent<ChoiceButton>();
        left.dialogue = dialogue;
        left.left = true;
        dialogue.choiceB.gameObject.AddComponent<ChoiceButton>().dialogue = dialogue;

        GameObject liam = Make("Liam");
        liam.AddComponent<NavMeshAgent>();
        liam.AddComponent<CharacterAnimator>();
        // The Animator sits on the child Model, not on Liam, so its parameters print under
        // Liam/Model.
        Make("Model", liam.transform).AddComponent<Animator>();

        // The intro plays on black: the room fades clear only after a won fight.
        GameObject fader = Make("Fader");
        Image black = Make("Black", fader.transform).AddComponent<Image>();
        // This is set before FadeController is added, so blackScreenActive already holds true when
        // any script first wakes. It prints as Fader/Black blackScreenActive: True.
        black.gameObject.AddComponent<Animator>().SetBool("blackScreenActive", true);
        fader.AddComponent<FadeController>().blackImage = black;

        // The managers start disabled, so that ManagedObjectsCollection starts them.
        GameObject manager = Make("GameObjectManager");
        // These strings match the tags set below on the four lights, on each HotSpot child and on
        // each _Target object.
        manager.AddComponent<ManagedObjectsCollection>().objectsToManage = new[] { "Light", "HotSpot", "TargetPoint" };
        // A disabled behaviour still gets Awake when its object wakes, but Engine.Frame gives it
        // no Start or Update until enabled is set true.
        manager.AddComponent<LightSourcesManager>().enabled = false;
        HotSpotManager hotSpots = manager.AddComponent<HotSpotManager>();
        hotSpots.enabled = false;
        SceneFadeManager fades = manager.AddComponent<SceneFadeManager>();
        fades.enabled = false;
        fades.Fader = fader;
        manager.AddComponent<TargetPointManager>().enabled = false;

        GameObject flow = Make("GameFlowLogic");
        hotSpots.gameFlowLogic = flow;
        flow.AddComponent<FlowControl>().gom = manager;
        flow.AddComponent<LookAtAndTakeTextsAndActions>();
        SelectedObjectController selection = flow.AddComponent<SelectedObjectController>();
        selection.character = liam;
        flow.AddComponent<CombinationObjectContainer>();
        // The same name is given to the Wool hotspot item below and to the inventory icon texture.
        flow.AddComponent<TakeIconVisibleContainer>().TakeIconVisibleList.Add("Wool");
        HotSpotChecker checker = flow.AddComponent<HotSpotChecker>();
        checker.gom = manager;
        checker.character = liam;

        GameObject inventory = Make("InventoryManager");
        selection.inventoryManager = inventory;
        InventoryController items = inventory.AddComponent<InventoryController>();
        items.gameObjectManager = manager;
        // Snapshot prints this name for the cursor once a script sets this texture as the cursor;
        // with none set, it prints arrow.
        items.icons = new[] { new Texture2D(64, 64) { name = "Wool" } };
        Make("Canvas", inventory.transform).SetActive(false);
        // The icon prefab: a hidden object that is never started itself, only cloned.
        GameObject prefabs = Make("Prefabs");
        // Prefabs is hidden before its child is made, so ItemIcon is never active in the hierarchy
        // and its behaviours get no Awake, Start or Update. Its own activeSelf stays true, so an
        // Instantiate clone under an active parent comes out active and wakes at once.
        prefabs.SetActive(false);
        GameObject icon = Make("ItemIcon", prefabs.transform);
        icon.AddComponent<Image>();
        icon.AddComponent<InventoryIconInputController>();
        Make("Look", icon.transform).AddComponent<InventoryLookAt>();
        Make("Use", icon.transform).AddComponent<InventoryUse>();
        items.itemIconPrefab = icon;

        // Floor and each hotspot item carry a Collider, so Physics.Raycast reports them when the
        // pointer rests on them; Fan and the lights have none.
        Make("Floor", null, 0, -4).AddComponent<Collider>();
        // The renderer starts off, so the first snapshot records Cat_002 renderer as off, and a
        // later switch prints on.
        Make("Cat_002", null, 3, 2).AddComponent<SkinnedMeshRenderer>().enabled = false;
        float[] brightest = { 0.4f, 0.5f, 0.6f, 0.9f };
        for (int i = 0; i < brightest.Length; i++)
        {
            // The lights are named l1 to l4 and all tagged Light. Each starts dark, with lightMax
            // taken from brightest, so l1 gets 0.4 and l4 gets 0.9. Intensity prints with two
            // decimals, as 0.00.
            GameObject light = Make("l" + (i + 1));
            light.tag = "Light";
            light.AddComponent<Light>().intensity = 0;
            light.AddComponent<LightFlickering>().lightMax = brightest[i];
        }
        Make("Fan", null, 0, 3).AddComponent<Rotate>();
        // Wool stands at (-3, 0, 2), so its target point ends at (-3, 0, 0.5).
        HotSpot("Wool", -3, 2);
        HotSpot("Cat_001", 3, 2);
        HotSpot("Pizza", 0, 4);
    }

    // An object the player can hover: its hotspot with the hidden panel of take and look icons,
    // and the point the character walks to, set apart from it.
    static void HotSpot(string name, float x, float z)
    {
        GameObject item = Make(name, null, x, z);
        // The item's collider takes pointer clicks and raycasts. Take and Look get their own, so
        // each icon can be hit apart from the item.
        item.AddComponent<Collider>();
        GameObject spot = Make("HotSpot", item.transform);
        spot.tag = "HotSpot";
        spot.AddComponent<HotSpotCreator>();
        GameObject panel = Make("Panel", spot.transform);
        Make("Frame", panel.transform);
        GameObject take = Make("Take", panel.transform);
        take.AddComponent<Collider>();
        take.AddComponent<GrabLogic>();
        GameObject look = Make("Look", panel.transform);
        look.AddComponent<Collider>();
        look.AddComponent<LookAtLogic>();
        // Take and Look are hidden on their own as well as by the panel, so showing Panel alone
        // leaves both icons hidden until each is set active.
        take.SetActive(false);
        look.SetActive(false);
        panel.SetActive(false);
        // The local offset puts the point 1.5 units lower on z than the item. As a child, its
        // world position follows the item's.
        GameObject target = Make(name + "_Target", item.transform, 0, -1.5f);
        target.tag = "TargetPoint";
        target.AddComponent<TargetPointController>();
        // A plain Renderer, so Snapshot reports a line such as Wool/Wool_Target renderer: on.
        target.AddComponent<Renderer>();
    }

    // Scene 1: the fight, the player against one enemy.
    public static void Fight()
    {
        // The two fighters stand six units apart on x, and each carries its own health bar.
        GameObject player = Make("Player", null, -3, 0);
        GameObject enemy = Make("Enemy", null, 3, 0);
        TurnManager turns = Make("TurnManager").AddComponent<TurnManager>();
        turns.text = MakeText("Message", turns.transform);

        CombatChoicePicker picker = player.AddComponent<CombatChoicePicker>();
        // Only the enemy's bar, 100 hp, is handed to the picker. The player's 150 hp bar is made
        // but not stored in a field here.
        picker.enemy = HealthBar(enemy, 100, false);
        HealthBar(player, 150, true);
        GameObject menu = Make("Menu");
        // Option1 to Option4 are made under Menu, one Text for each of the four starting texts.
        picker.textObjects = Enumerable.Range(1, 4).Select(i => MakeText("Option" + i, menu.transform)).ToList();
        picker.previousChoices = new System.Collections.Generic.List<CombatChoices>();
        // Moves take type, minDamage, maxDamage and coolDown in that order. The top level lists
        // Attack, Defend, Weaken and Focus, with four subchoices in the same order. Attack opens
        // Slash (25 to 31, cool-down 1) and Heavy blow (40 to 46, cool-down 3). Defend passes a
        // 0.5 damage multiplier, Weaken a Throw of 5 to 11 with weakenEnemyDef 1.5, and Focus a
        // Pass with strengthenSelf 1.5. Leaves have no texts and no subchoices.
        picker.startingChoices = Choice(new[] { "Attack", "Defend", "Weaken", "Focus" }, Move(ActionTypes.None, 0, 0, 0),
            Choice(new[] { "Slash", "Heavy blow" }, Move(ActionTypes.PickSubChoice, 0, 0, 0),
                Choice(new string[0], Move(ActionTypes.Attack, 25, 31, 1)),
                Choice(new string[0], Move(ActionTypes.Attack, 40, 46, 3))),
            Choice(new string[0], Move(ActionTypes.Defend, 0, 0, 2, tmpDmgMulti: 0.5f)),
            Choice(new string[0], Move(ActionTypes.Throw, 5, 11, 2, weakenEnemyDef: 1.5f)),
            Choice(new string[0], Move(ActionTypes.Pass, 0, 0, 1, strengthenSelf: 1.5f)));

        EnemyAI ai = enemy.AddComponent<EnemyAI>();
        // The enemy's side lists the player's picker as its only opponent.
        ai.enemies = new System.Collections.Generic.List<TurnBasedBehaviour> { picker };
        ai.minDamage = 5;
        ai.maxDamage = 11;
        // The picker comes first in the actors, then the AI.
        turns.actors = new System.Collections.Generic.List<TurnBasedBehaviour> { picker, ai };
    }

    static HealthBarScript HealthBar(GameObject owner, int maxhp, bool isPlayer)
    {
        HealthBarScript bar = owner.AddComponent<HealthBarScript>();
        bar.maxhp = maxhp;
        bar.isPlayer = isPlayer;
        // The gradient runs red at 0, yellow at 0.5 and green at 1.
        bar.progress = new Gradient
        {
            colorKeys = new[] { new GradientColorKey(Color.red, 0), new GradientColorKey(Color.yellow, 0.5f), new GradientColorKey(Color.green, 1) }
        };
        // 100 % is two units long: the bar loses 1/50 of a unit a percent.
        Make("Bar", owner.transform).AddComponent<LineRenderer>().SetPosition(1, new Vector3(2, 0, 0));
        return bar;
    }

    /// <summary>
    /// When no subchoices are given, params yields an empty array, so Subchoices is an empty list
    /// and never null.
    /// </summary>
    static CombatChoices Choice(string[] texts, Action move, params CombatChoices[] subchoices) =>
        new CombatChoices { Texts = texts.ToList(), Move = move, Subchoices = subchoices.ToList() };

    /// <summary>
    /// Each multiplier that is left out defaults to 1.
    /// </summary>
    static Action Move(ActionTypes type, int minDamage, int maxDamage, int coolDown,
        float tmpDmgMulti = 1, float weakenEnemyDef = 1, float strengthenSelf = 1) =>
        new Action
        {
            ActionType = type, MinDamage = minDamage, MaxDamage = maxDamage, CoolDown = coolDown,
            TmpDmgMulti = tmpDmgMulti, WeakenEnemyDef = weakenEnemyDef, StrengthenSelf = strengthenSelf
        };

    static GameObject Make(string name, Transform parent = null, float x = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        // The parent is set first, while the object still stands at the origin, and the parent
        // setter keeps that world position. Only the next line places the object at (x, 0, z)
        // relative to the parent.
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, 0, z);
        return go;
    }

    static Text MakeText(string name, Transform parent) => Make(name, parent).AddComponent<Text>();
}

// The dialogue's two choice buttons: a click answers the open decision, ChoiceA on the left.
public class ChoiceButton : MonoBehaviour, IPointerClickHandler
{
    public SimpleDialogue dialogue;
    /// <summary>
    /// ChoiceB leaves this unset, so its clicks call Press(false).
    /// </summary>
    public bool left;

    public void OnPointerClick(PointerEventData eventData) => dialogue.Press(left);
}
