using UnityEngine;

public partial class GiveInventoryQuestReward : QuestReward
{
}
