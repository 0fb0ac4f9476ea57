// The scene, built in code: the GameObjects with the project's components, their fields set and their
// UnityEvents wired as the Inspector would. The game and the tests play this one world.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class World
{
    static PlayerController player;

    public static PlayerController Build()
    {
        // Reset comes before any GameObject is made, because every new GameObject registers itself
        // as a root with Engine when its Transform gets its parent.
        Engine.Reset();

        // The HUD: indicators and the conversation box, hidden at first.
        var hud = new GameObject("PlayCanvas");
        var playCanvas = hud.AddComponent<Canvas>();
        // Hidden disables only the component; the GameObject stays active, so the indicators and
        // the box can be switched on later by setting enabled without reparenting anything.
        var npcIndicator = Hidden(Part<Text>("NpcIndicator", hud));
        var portalIndicator = Hidden(Part<Text>("PortalIndicator", hud));
        var mapItemIndicator = Hidden(Part<Text>("MapItemIndicator", hud));
        var box = Hidden(Part<Image>("ConversationBox", hud));
        box.sprite = new Sprite("conversation-box");
        var boxText = Hidden(Part<Text>("ConversationText", hud));

        var game = new GameObject("GameManager");
        var conversation = game.AddComponent<ConversationManager>();
        var npcs = game.AddComponent<NpcManager>();
        var portals = game.AddComponent<PortalManager>();
        var mapItems = game.AddComponent<MapItemsManager>();
        var skills = game.AddComponent<SkillManager>();
        var dialogues = new GameObject("Dialogues").AddComponent<DialogueManager>();

        // The player is a root body at x 0 with a collider of size 0.5, while every other body
        // made through Body here gets size 1; it must be assigned before Lists runs, since Lists
        // reads this static field.
        player = Body<PlayerController>("Player", 0, 0.5f);
        player.cameraToFollow = new GameObject("Main Camera").AddComponent<Camera>();
        // The camera starts at z -10 and x 0, lined up with the player at x 0.
        player.cameraToFollow.transform.position = new Vector3(0, 0, -10);
        player.PlayCanvas = playCanvas;

        // The inventory, its items and its own canvas.
        var inventory = new GameObject("Inventory").AddComponent<InventoryManager>();
        // The map starts with a count of 1, while the herb and the amulet start at 0, with room
        // for 5 herbs and 1 amulet.
        Item(inventory, "Old Map", "map", 1, 1, "A map of the valley and the river.");
        var herb = Item(inventory, "Herb", "herb", 0, 5, "A healing herb from the valley.");
        var amulet = Item(inventory, "Amulet", "amulet", 0, 1, "The Elder's amulet: the guard knows it.");
        var inventoryCanvas = Lists(inventory, "Inventory");
        inventory.MaxItems = Part<Text>("MaxItems", inventoryCanvas);
        inventory.ItemName = Part<Text>("ItemName", inventoryCanvas);
        inventory.Description = Part<Text>("Description", inventoryCanvas);
        inventory.ItemRender = Part<Image>("ItemRender", inventoryCanvas);

        // The quest log; its Start reads the SelectedItem that OpenQuest sets, so it waits to be opened.
        var quests = new GameObject("Quests").AddComponent<QuestManager>();
        quests.enabled = false;
        var questCanvas = Lists(quests, "Quest");
        quests.Name = Part<Text>("Name", questCanvas);
        quests.Description = Part<Text>("Description", questCanvas);
        quests.TasksPanel = new GameObject("Tasks", questCanvas.transform);
        quests.RewardsPanel = new GameObject("Rewards", questCanvas.transform);
        // Rows are built on the prefab once; Instantiate remaps references that point inside the
        // prefab, so each copied row's Phase, Target and Completed point at that copy's own Text
        // and Image, not at the prefab's.
        quests.TaskPrefab = Engine.Prefab("TaskRow");
        var taskRow = quests.TaskPrefab.AddComponent<QuestTaskHandler>();
        taskRow.Phase = Part<Text>("Phase", quests.TaskPrefab);
        taskRow.Target = Part<Text>("Target", quests.TaskPrefab);
        taskRow.Completed = Part<Image>("Completed", quests.TaskPrefab);
        taskRow.Completed.sprite = new Sprite("completed-mark");
        quests.RewardPrefab = Engine.Prefab("RewardRow");
        quests.RewardPrefab.AddComponent<QuestRewardListItem>().Target = Part<Text>("Target", quests.RewardPrefab);

        // The main quest: two herbs, the hermit, then the riddle.
        var trial = Quest(quests, "The Elder's Trial", "trial", "Prove yourself to the Elder of the valley.");
        // Each task and reward is a child GameObject of its quest's object, created through Part,
        // so the quest's hierarchy holds all of them.
        var collect = Part<CollectItems>("CollectHerbs", trial.gameObject);
        collect.Phase = 1;
        collect.RequiredItem = herb;
        collect.Count = 2;
        var visit = Part<TalkWithSomeone>("VisitHermit", trial.gameObject);
        visit.Phase = 2;
        visit.NpcId = "hermit";
        visit.NpcName = "Hermit";
        var riddle = Part<AnswerRiddleQuestTask>("Riddle", trial.gameObject);
        riddle.Phase = 3;
        riddle.RequiredAnswer = "echo";
        riddle.Phrase = Phrase(riddle.gameObject, "I answer every call but never speak first. What am I?", true);
        // The list runs in phase order, 1 for the herbs, 2 for the hermit and 3 for the riddle;
        // the herbs on the map have codes herb1 and herb2, while the task's RequiredItem is the
        // inventory's herb item.
        trial.Tasks = new List<QuestTask> { collect, visit, riddle };
        var swimming = Part<SkillQuestReward>("Swimming", trial.gameObject);
        swimming.Skill = "swim";
        var amuletReward = Part<GiveInventoryQuestReward>("AmuletReward", trial.gameObject);
        amuletReward.Item = amulet;
        amuletReward.Count = 1;
        trial.QuestRewards = new List<QuestReward> { swimming, amuletReward };

        // The second quest, one phase: meet the guard.
        var passage = Quest(quests, "The Guarded Road", "passage", "A guard keeps the road beyond the river.");
        var meetGuard = Part<TalkWithSomeone>("MeetGuard", passage.gameObject);
        meetGuard.Phase = 1;
        meetGuard.NpcId = "guard";
        meetGuard.NpcName = "Guard";
        passage.Tasks = new List<QuestTask> { meetGuard };
        quests.AllQuests = new List<QuestScript> { trial, passage };

        // The Elder starts the trial; once it is done, the Elder's thanks hand out the rewards.
        Npc("Elder", "elder", 3);
        var elder = Dialogue(dialogues, "elder", quests);
        var thanks = Part<QuestPhaseRestrictedDialogue>("Thanks", elder.gameObject);
        thanks.QuestManager = quests;
        thanks.QuestName = "trial";
        // Phase 4 is one past the riddle's phase 3, the last of the trial's tasks.
        thanks.Phase = 4;
        thanks.Phrase = "An echo, well found! Take my amulet, and I will teach you to swim.";
        var welcome = Part<OneTimePhrase>("Welcome", elder.gameObject);
        welcome.Phrase = "Welcome, traveller. Bring me two herbs, visit the hermit, then solve my riddle.";
        welcome.Next = Phrase(elder.gameObject, "Two herbs, the hermit, then the riddle.", true);
        // The Elder's chain starts at thanks, whose NextDialogueSystem is welcome, and welcome in
        // turn points at the short reminder phrase.
        thanks.NextDialogueSystem = welcome;
        elder.DialogueSystem = thanks;
        var teach = elder.gameObject.AddComponent<SkillLearnedAction>();
        teach.SkillName = "swim";
        teach.SkillManager = skills;
        // Both listeners sit on the thanks phrase, so the skill and the amulet are handed out when
        // that phrase is presented; UnityEvent calls them in the order added: teach first, then
        // the amulet.
        thanks.OnDialoguePresented.AddListener(teach.Execute);
        thanks.OnDialoguePresented.AddListener(Give(elder.gameObject, "amulet").Execute);
        // Give and StartQuest add their actions straight to the Elder's own GameObject, so it
        // holds several action components side by side.
        elder.OnConversationStarted.AddListener(StartQuest(elder.gameObject, "trial", quests).Execute);

        // The hermit says one of his phrases at random, never the inactive one.
        Npc("Hermit", "hermit", 12);
        var hermit = Dialogue(dialogues, "hermit", quests);
        var chatter = Part<RandomDialogueSystem>("Chatter", hermit.gameObject);
        chatter.AvailablePhrases = new DynamicDialogueSystem[]
        {
            Phrase(hermit.gameObject, "The river is wide; only a swimmer crosses it.", true),
            Phrase(hermit.gameObject, "A guard keeps the road past the river.", true),
            Phrase(hermit.gameObject, "(the hermit never says this)", false)
        };
        // Of the three phrases in AvailablePhrases, only the last is made with ActivePhrases
        // false.
        hermit.DialogueSystem = chatter;
        hermit.OnConversationStarted.AddListener(StartQuest(hermit.gameObject, "passage", quests).Execute);
        // In this scene only the hermit's dialogue has NotifyConversation on its completion event;
        // the Elder's and the guard's do not.
        hermit.OnConversationCompleted.AddListener(hermit.NotifyConversation);

        // Map items: two herbs that vanish once taken, and the well that answers the riddle.
        foreach (var (code, x) in new[] { ("herb1", 6f), ("herb2", 9f) })
        {
            // The herbs stand at x 6 and x 9, between the Elder at 3 and the hermit at 12.
            var found = MapItem("Herb", code, x, mapItems);
            // The list is in order: the herb is given before the two disappearing actions run.
            found.ActionToInvoke = new List<BaseAction>
            {
                Give(found.gameObject, "herb"),
                found.gameObject.AddComponent<CharacterDisapear>(),
                found.gameObject.AddComponent<CharacterDissapearFinally>()
            };
        }
        // The well at x 15 holds a single AnswerRiddle action, whose RiddlePhrase matches the
        // riddle task's RequiredAnswer, "echo".
        var well = MapItem("Echoing Well", "well", 15, mapItems);
        var answer = well.gameObject.AddComponent<AnswerRiddle>();
        answer.QuestManager = quests;
        answer.RiddlePhrase = "echo";
        well.ActionToInvoke = new List<BaseAction> { answer };

        // The river crossing needs the skill; the guard across it needs the amulet.
        var shore = Portal("River crossing", "shore", "island", 18, portals);
        var needSwim = shore.gameObject.AddComponent<SkillRestrictor>();
        needSwim.RequiredSkill = "swim";
        needSwim.SkillManager = skills;
        needSwim.Message = "The river is too wide: you need to learn how to swim.";
        // Only the outbound portal gets a restrictor; the return portal at x 30 is built with none
        // assigned.
        shore.Restrictors = new List<Restrictor> { needSwim };
        portals.Portals = new List<PortalScript> { shore, Portal("River crossing back", "island", "shore", 30, portals) };

        // The guard stands at x 33, past the return portal at 30 and before the ending at 36.
        var guardNpc = Npc("Guard", "guard", 33);
        var needAmulet = guardNpc.gameObject.AddComponent<ItemRestrictor>();
        needAmulet.RequiredItem = amulet;
        needAmulet.RequiredCount = 1;
        needAmulet.Message = "The guard won't let you pass without the Elder's amulet.";
        guardNpc.Restrictors = new List<Restrictor> { needAmulet };
        var guard = Dialogue(dialogues, "guard", quests);
        // This overrides the true that Dialogue sets, so the guard speaks the fixed content text
        // instead of a phrase chain.
        guard.IsDynamicDialogue = false;
        guard.content = "The Elder's amulet! I will keep it. The road is yours.";
        var takeAmulet = guard.gameObject.AddComponent<RemoveFromInventory>();
        takeAmulet.code = "amulet";
        takeAmulet.count = 1;
        // When the guard's conversation starts, the amulet is taken and the guard begins to
        // disappear, in that order; the final disappearance waits for the conversation to
        // complete.
        guard.OnConversationStarted.AddListener(takeAmulet.Execute);
        guard.OnConversationStarted.AddListener(guard.gameObject.AddComponent<CharacterDisapear>().Execute);
        guard.OnConversationCompleted.AddListener(guard.gameObject.AddComponent<CharacterDissapearFinally>().Execute);

        // The ending, past the guard.
        var end = Body<Congratulations>("Congratulations", 36, 1);
        end.enabled = false;
        end.Controller = player;
        end.PlayCanvas = playCanvas;
        end.CanvasToShow = new GameObject("EndCanvas").AddComponent<Canvas>();
        Part<Text>("Message", end.CanvasToShow.gameObject).text = "Congratulations! You have reached the end of the road.";
        end.CanvasToShow.gameObject.SetActive(false);

        // The Inspector's wiring.
        conversation.renderer = box;
        conversation.textControl = boxText;
        conversation.dialogueManager = dialogues;
        conversation._conversationStarted.AddListener(conversation.StartConversation);
        conversation._conversationEnded.AddListener(conversation.EndConversation);
        npcs.NpcInRangeIndicator = npcIndicator;
        npcs.ConversationManager = conversation;
        npcs.QuestManager = quests;
        npcs._npcInRangeEvent.AddListener(npcs.SetNpcInRange);
        portals.PortalInRangeIndicator = portalIndicator;
        portals.Player = player;
        portals.OnPortalInRangeEvent.AddListener(portals.SetNpcInRange);
        mapItems._mapItemIndicator = mapItemIndicator;
        mapItems._mapItemInRange.AddListener(mapItems.SetMapItemInRange);
        inventory.QuestManager = quests;
        player.ConversationManager = conversation;
        player.InventoryManager = inventory;
        player.QuestManager = quests;
        // Every basic action from the player goes to the conversation, NPC, portal and map-item
        // managers in turn, in the order the listeners are added here.
        player.InvokedBasicAction.AddListener(conversation.InvokeAction);
        player.InvokedBasicAction.AddListener(npcs.InvokeAction);
        player.InvokedBasicAction.AddListener(portals.InvokeAction);
        player.InvokedBasicAction.AddListener(mapItems.InvokeAction);
        return player;
    }

    // One typed line is the keys of one frame; a frame with no key follows, so that rows made in it are drawn.
    public static string Play(string line)
    {
        // Each word becomes a key: "esc" maps to Escape and matching ignores case, so "a D" gives
        // A and D, while a word such as "x" parses to nothing and is dropped.
        var keys = new List<KeyCode>();
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            if (Enum.TryParse(word == "esc" ? "Escape" : word, true, out KeyCode key))
                keys.Add(key);
        Engine.Frame(keys.ToArray());
        Engine.Frame();
        // The status line shows both positions through Vector3's invariant-culture format,
        // followed by one indented line per entry from Engine.Screen.
        return string.Format("player {0}  camera {1}\n", player.transform.position, player.cameraToFollow.transform.position)
            + string.Concat(Engine.Screen().Select(shown => "  " + shown + "\n"));
    }

    /// <summary>
    /// Part makes a new child GameObject of parent and returns the component added to it, so every
    /// call yields a separate object even when two calls use the same name.
    /// </summary>
    static T Part<T>(string name, GameObject parent) where T : Component, new() => new GameObject(name, parent.transform).AddComponent<T>();

    static T Hidden<T>(T part) where T : Behaviour
    {
        part.enabled = false;
        return part;
    }

    // A GameObject on the way, with a collider that the player can touch.
    static T Body<T>(string name, float x, float size) where T : Component, new()
    {
        // Body makes a root GameObject on the x axis at y 0, with a Collider2D of the given size
        // next to the requested component.
        var body = new GameObject(name);
        body.transform.position = new Vector3(x, 0, 0);
        body.AddComponent<Collider2D>().size = size;
        return body.AddComponent<T>();
    }

    static ItemScript Item(InventoryManager inventory, string name, string code, int count, int max, string description)
    {
        // Each item is a child of the inventory's object, and its sprite is named after its code.
        var item = Part<ItemScript>(name, inventory.gameObject);
        item.Name = name;
        item.Code = code;
        item.Count = count;
        item.MaxCount = max;
        item.Description = description;
        item.SpriteToRender = new Sprite(code);
        return item;
    }

    // A list's hidden canvas, its presenter and its row prefab.
    static GameObject Lists<TListItem, TWrapped>(ListSelector<TListItem, TWrapped> list, string name) where TListItem : ListSelectorItem<TWrapped>, new()
    {
        // The list is hidden behind an inactive canvas, with a List object for its rows and a
        // prefab named after it with "Row" added, such as InventoryRow; the canvas GameObject is
        // returned so the caller can add its own parts.
        list.PlayerController = player;
        list.ComponentCanvas = new GameObject(name + "Canvas").AddComponent<Canvas>();
        list.ComponentCanvas.gameObject.SetActive(false);
        list.ListPresenter = new GameObject("List", list.ComponentCanvas.transform);
        list.Prefab = Engine.Prefab(name + "Row");
        var row = list.Prefab.AddComponent<TListItem>();
        row.TextContent = Part<Text>("Label", list.Prefab);
        row.Content = Part<Image>("Highlight", list.Prefab);
        row.Content.sprite = new Sprite("highlight");
        return list.ComponentCanvas.gameObject;
    }

    static QuestScript Quest(QuestManager quests, string name, string code, string description)
    {
        // The quest's GameObject is named by its code, such as trial, and its tasks and rewards
        // are added under it by the caller.
        var quest = Part<QuestScript>(code, quests.gameObject);
        quest.QuestName = name;
        quest.Code = code;
        quest.Description = description;
        return quest;
    }

    static NpcScript Npc(string name, string id, float x)
    {
        // NpcId and DialogueId both take the id, which Dialogue also uses for dialogueName and
        // NpcId, so an NPC and its dialogue are paired through that one string, such as "elder".
        var npc = Body<NpcScript>(name, x, 1);
        npc.Name = name;
        npc.NpcId = id;
        npc.DialogueId = id;
        return npc;
    }

    static DialogueScript Dialogue(DialogueManager dialogues, string id, QuestManager quests)
    {
        var dialogue = Part<DialogueScript>(id, dialogues.gameObject);
        dialogue.dialogueName = id;
        dialogue.NpcId = id;
        dialogue.QuestManager = quests;
        // Every dialogue starts out dynamic; the guard's is the only one switched back to false.
        dialogue.IsDynamicDialogue = true;
        return dialogue;
    }

    static StaticPhrase Phrase(GameObject holder, string text, bool active)
    {
        // Each phrase is its own child named "Phrase" under holder, so several can share one
        // holder.
        var phrase = Part<StaticPhrase>("Phrase", holder);
        phrase.Phrase = text;
        phrase.ActivePhrases = active;
        return phrase;
    }

    static AddToInventoryAction Give(GameObject holder, string code)
    {
        // The action goes straight onto holder, not onto a child, and always gives a count of 1.
        var give = holder.AddComponent<AddToInventoryAction>();
        give.code = code;
        give.count = 1;
        return give;
    }

    static StartQuestAction StartQuest(GameObject holder, string code, QuestManager quests)
    {
        var start = holder.AddComponent<StartQuestAction>();
        start.QuestName = code;
        start.QuestManager = quests;
        return start;
    }

    static MapItemAction MapItem(string name, string code, float x, MapItemsManager manager)
    {
        var item = Body<MapItemAction>(name, x, 1);
        item.Name = name;
        item.Code = code;
        item._MapItemsManager = manager;
        return item;
    }

    static PortalScript Portal(string name, string code, string target, float x, PortalManager manager)
    {
        var portal = Body<PortalScript>(name, x, 1);
        portal.Name = name;
        portal.PortalCode = code;
        portal.TargetPortal = target;
        portal.PortalManager = manager;
        return portal;
    }
}
