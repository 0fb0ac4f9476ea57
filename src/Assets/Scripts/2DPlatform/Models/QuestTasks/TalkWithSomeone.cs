/*
 * Shows NpcName. A Started task completes when the reported parameter equals NpcId, whatever the
 * action name.
 */
using UnityEngine;

public class TalkWithSomeone : QuestTask
{
    public string NpcId;
    public string NpcName;

    public override string GetTask() => "Talk to "+this.NpcName;

    public override void UpdateStatus(string action, string parameter)
    {
        if(this.Status == QuestStatus.Started && parameter == this.NpcId)
        {
            this.Status = QuestStatus.Completed;
        }
    }
}
