/*
 * Asks the assigned QuestManager to start the quest named QuestName. The action argument is
 * unused.
 */
using UnityEngine;

public class StartQuestAction : BaseAction
{
    public string QuestName;
    public QuestManager QuestManager;

    public override void Execute(ExecuteGameAction executeGameAction)
    {
        this.QuestManager.TryStartQuest(this.QuestName);
    }
}
