/*
 * Describes an item reward as text. For example, Count 3 yields "Receive 3 of " followed by the
 * item's Name.
 */
using UnityEngine;

public class GiveInventoryQuestReward : QuestReward
{
    public ItemScript Item;
    public int Count;

    public override string GetReward() => string.Format("Receive {0} of {1}", this.Count, this.Item.Name);
}
