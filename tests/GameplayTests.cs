// One short test for each thing the player does, played on the world that the start builds, through frames of keys and what the screen shows.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameplayTests
{
    // What the scripts throw, as the console shows it.
    readonly StringWriter errors = new StringWriter();

    public GameplayTests()
    {
        Console.SetError(errors);
        World.Build();
        World.Play("");
    }

    // Plays the same line several times and returns the last screen.
    internal static string Play(string line, int times = 1)
    {
        var screen = "";
        for (int i = 0; i < times; i++)
            screen = World.Play(line);
        return screen;
    }

    static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    [Fact]
    public void Walk_moves_the_player_and_the_camera_follows()
    {
        Play("d", 2);
        Assert.StartsWith("player (2, 1, 0)  camera (2, 1, -10)", Play("w"));
    }

    [Fact]
    public void Talk_opens_the_conversation_in_range_and_walking_away_ends_it()
    {
        Assert.Contains("Click E to talk with: Elder", Play("d", 2));
        var talking = Play("e");
        Assert.Contains("[conversation-box RGBA(1, 1, 1, 1)]", talking);
        Assert.Contains("Welcome, traveller.", talking);
        var away = Play("a", 2);
        Assert.DoesNotContain("Elder", away);
        Assert.DoesNotContain("conversation-box", away);

        var completed = 0;
        Find<DialogueManager>().GetDialogueById("elder").OnConversationCompleted.AddListener(_ => completed++);
        Play("d", 2);
        Play("e");
        Play("a");
        Find<ConversationManager>()._conversationEnded.Invoke(new ConversationEnded());
        Assert.Equal(1, completed);
    }

    [Fact]
    public void Dynamic_dialogues_one_time_then_next_quest_phase_and_random()
    {
        Play("d", 2);
        Assert.Contains("Welcome, traveller.", Play("e"));
        Assert.Contains("Two herbs, the hermit, then the riddle.", Play("e"));
        Find<QuestManager>().GetQuest("trial").ActivePhase = 4;
        Assert.Contains("An echo, well found!", Play("e"));

        Play("d", 9);
        var said = Enumerable.Range(0, 30).Select(_ => Play("e")).ToList();
        Assert.Contains(said, s => s.Contains("The river is wide"));
        Assert.Contains(said, s => s.Contains("A guard keeps the road"));
        Assert.DoesNotContain(said, s => s.Contains("never says this"));

        foreach (var phrase in Find<RandomDialogueSystem>().AvailablePhrases)
            phrase.ActivePhrases = false;
        Assert.DoesNotContain("The river is wide", Play("e"));
        Assert.Empty(errors.ToString());
    }

    [Fact]
    public void Map_item_gives_its_item_then_vanishes_and_clears_its_indicator()
    {
        Assert.Contains("Click E to talk interact with: Herb", Play("d", 5));
        Assert.DoesNotContain("Herb", Play("e"));
        Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<MapItemAction>(), m => m.Code == "herb1");
        Assert.Equal(1, Find<InventoryManager>().AllItems.Single(i => i.Code == "herb").Count);
    }

    [Fact]
    public void Main_quest_advances_phase_by_phase_to_completed()
    {
        var trial = Find<QuestManager>().GetQuest("trial");
        Play("d", 2);
        Play("e");
        Assert.Equal((QuestStatus.Started, 1), (trial.Status, trial.ActivePhase));
        Play("d", 3);
        Play("e");
        Play("d", 3);
        Play("e");
        Assert.Equal(2, trial.ActivePhase);
        Play("d", 3);
        Play("e");
        Assert.Equal(3, trial.ActivePhase);
        Play("d", 3);
        Play("e");
        Assert.Equal((QuestStatus.Completed, 4), (trial.Status, trial.ActivePhase));
    }

    [Fact]
    public void Quest_log_lists_started_quests_with_tasks_and_rewards()
    {
        Play("q");
        Play("s");
        Assert.DoesNotContain("Elder's Trial", Play("q"));
        Assert.Empty(errors.ToString());
        Play("d", 2);
        Play("e");
        Play("d", 3);
        Play("e");
        Play("d", 3);
        Play("e");
        Play("d", 3);
        Play("e");
        var log = Play("q").Split('\n').Skip(1).Select(l => l.Trim()).ToArray();
        Assert.Equal(new[]
        {
            "The Elder's Trial", "[highlight RGBA(1, 0, 0, 0.1)]", "The Guarded Road", "[highlight RGBA(1, 1, 1, 0)]",
            "The Elder's Trial", "Prove yourself to the Elder of the valley.",
            "1", "Collect 2 of Herb", "[completed-mark RGBA(1, 1, 1, 1)]",
            "2", "Talk to Hermit", "[completed-mark RGBA(1, 1, 1, 1)]",
            "3", "Find riddle answer: I answer every call but never speak first. What am I?",
            "Learn how to: swim", "Receive 1 of Amulet", ""
        }, log);
        var next = Play("s");
        Assert.Contains("[highlight RGBA(1, 1, 1, 0)]\n  The Guarded Road\n  [highlight RGBA(1, 0, 0, 0.1)]\n  The Guarded Road\n  A guard keeps the road beyond the river.\n  1\n  Talk to Guard\n", next);
        Assert.DoesNotContain("Collect", next);
        Assert.DoesNotContain("Guarded Road", Play("q"));
        Assert.StartsWith("player (12, 0, 0)", Play("d"));
    }

    [Fact]
    public void Inventory_shows_held_items_and_the_selected_one()
    {
        Play("d", 5);
        Play("e");
        var inventory = Play("i");
        Assert.Contains("Old Map\n  [highlight RGBA(1, 0, 0, 0.1)]\n  Herb\n  [highlight RGBA(1, 1, 1, 0)]\n  1 / 1\n  Old Map\n  A map of the valley and the river.\n  [map RGBA(1, 1, 1, 1)]", inventory);
        Assert.DoesNotContain("Amulet", inventory);
        Assert.Contains("1 / 5\n  Herb\n  A healing herb from the valley.\n  [herb RGBA(1, 1, 1, 1)]", Play("s"));
        Assert.Contains("1 / 1\n  Old Map", Play("w"));
        Assert.DoesNotContain("Old Map", Play("esc"));
        Assert.StartsWith("player (6, 0, 0)", Play("d"));
    }

    [Fact]
    public void Restrictions_hold_the_portal_and_the_guard_until_the_skill_and_the_item()
    {
        Assert.Contains("The river is too wide: you need to learn how to swim.", Play("d", 17));
        Assert.StartsWith("player (17, 0, 0)", Play("e"));
        Find<SkillManager>().AddSkill("swim");
        Play("a");
        Assert.Contains("Click E to enter: River crossing", Play("d"));
        Assert.StartsWith("player (30, 0, 0)", Play("e"));

        Assert.Contains("The guard won't let you pass without the Elder's amulet.", Play("d", 2));
        Assert.DoesNotContain("conversation-box", Play("e"));
        Find<InventoryManager>().TryAddItem("amulet", 1);
        Play("a");
        Assert.Contains("Click E to talk with: Guard", Play("d"));
        Assert.Contains("The Elder's amulet! I will keep it.", Play("e"));
        Assert.Equal("player (33, 0, 0)  camera (33, 0, -10)\n", Play("d"));
        Assert.Equal(0, Find<InventoryManager>().AllItems.Single(i => i.Code == "amulet").Count);
        Assert.DoesNotContain(UnityEngine.Object.FindObjectsOfType<NpcScript>(), n => n.NpcId == "guard");
    }

    [Fact]
    public void Ending_shows_its_canvas_and_stops_the_player()
    {
        Assert.Equal("player (35, 0, 0)  camera (35, 0, -10)\n  Congratulations! You have reached the end of the road.\n", Play("d", 35));
        Assert.StartsWith("player (35, 0, 0)", Play("d"));
    }

    [Fact]
    public void Esc_closes_a_list_and_quits_while_walking()
    {
        Play("i");
        Play("esc");
        Assert.False(Engine.QuitRequested);
        Play("esc");
        Assert.True(Engine.QuitRequested);
    }
}
