using UnityEngine;

public class TalkWithSomeone : QuestTask
{
    public string NpcId;
    public string NpcName;

    public override string GetTask() => "Talk to "+this.NpcName;

    public override void UpdateStatus(string action, string pass)
    {
        if(this.Status == QuestStatus.Started && pass == this.NpcId)
        {
            this.Status = QuestStatus.Completed;
        }
    }
}
