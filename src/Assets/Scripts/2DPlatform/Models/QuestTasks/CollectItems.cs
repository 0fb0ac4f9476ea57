/*
 * Task that completes once the tracked item's Count reaches the required Count.
 */
using System;
using UnityEngine;

public class CollectItems: QuestTask
{
    public ItemScript RequiredItem;

    public int Count;
    public override string GetTask() => string.Format("Collect {0} of {1}", this.Count, this.RequiredItem.Name);

    public override void UpdateStatus(string action, string parameter)
    {
        // Action and parameter are ignored, so every update rechecks the count. For example, with
        // Count 5 the task completes when RequiredItem.Count is 5 or more.
        if(this.Status == QuestStatus.Started)
        {
            if(this.RequiredItem.Count >= this.Count)
            {
                this.Status = QuestStatus.Completed;
            }
        }
    }
}
