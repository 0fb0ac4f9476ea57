// The rules that the gameplay rests on: quest phases and inventory counts.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
    readonly QuestManager quests;
    readonly InventoryManager inventory;

    public RuleTests()
    {
        World.Build();
        World.Play("");
        quests = UnityEngine.Object.FindObjectOfType<QuestManager>();
        inventory = UnityEngine.Object.FindObjectOfType<InventoryManager>();
    }

    void Act(string action, string parameter) => quests.HandleAction(new GameActionHandledEvent { Action = action, Parameter = parameter });

    [Fact]
    public void A_phase_starts_only_once_the_one_before_completes_and_the_last_completes_the_quest()
    {
        var phases = new List<int>();
        quests.QuestUpdatedEvent.AddListener(e => phases.Add(e.Phase));
        quests.TryStartQuest("trial");
        var trial = quests.GetQuest("trial");

        Act("talk", "hermit");
        Act("riddle", "echo");
        inventory.TryAddItem("herb", 1);
        Assert.Equal(1, trial.ActivePhase);
        Assert.All(trial.Tasks, t => Assert.Equal(t.Phase == 1 ? QuestStatus.Started : QuestStatus.NotVisible, t.Status));
        Assert.Empty(phases);

        inventory.TryAddItem("herb", 1);
        Assert.Equal(new[] { QuestStatus.Completed, QuestStatus.Started, QuestStatus.NotVisible }, trial.Tasks.Select(t => t.Status));
        Act("riddle", "echo");
        Assert.Equal(QuestStatus.NotVisible, trial.Tasks[2].Status);
        Act("talk", "hermit");
        Act("riddle", "wind");
        Assert.Equal(QuestStatus.Started, trial.Status);
        Act("riddle", "echo");
        Assert.Equal(QuestStatus.Completed, trial.Status);
        Assert.Equal(new[] { 2, 2, 3, 3, 4 }, phases);
    }

    [Fact]
    public void Phases_run_in_their_order_whatever_their_numbers_and_the_order_they_are_listed_in()
    {
        var trial = quests.GetQuest("trial");
        var (collect, visit, riddle) = (trial.Tasks[0], trial.Tasks[1], trial.Tasks[2]);
        (collect.Phase, visit.Phase, riddle.Phase) = (0, 2, 5);
        trial.Tasks.Reverse();
        quests.TryStartQuest("trial");

        inventory.TryAddItem("herb", 2);
        Act("riddle", "echo");
        Assert.Equal((QuestStatus.Started, QuestStatus.NotVisible), (visit.Status, riddle.Status));
        Act("talk", "hermit");
        Assert.Equal((QuestStatus.Started, QuestStatus.Started), (trial.Status, riddle.Status));
        Act("riddle", "echo");
        Assert.Equal((QuestStatus.Completed, 6), (trial.Status, trial.ActivePhase));
    }

    [Fact]
    public void Inventory_counts_stop_at_max_and_never_go_below_what_is_held()
    {
        var herb = inventory.AllItems.Single(i => i.Code == "herb");
        inventory.TryAddItem("herb", 4);
        inventory.TryAddItem("herb", 4);
        Assert.Equal(5, herb.Count);
        inventory.TryRemove("herb", 6);
        Assert.Equal(5, herb.Count);
        inventory.TryRemove("herb", 5);
        Assert.Equal(0, herb.Count);
    }
}
