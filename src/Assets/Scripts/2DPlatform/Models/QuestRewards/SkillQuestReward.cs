/*
 * Reward whose text is "Learn how to: " followed by Skill.
 */
using UnityEngine;

public class SkillQuestReward : QuestReward
{
    public string Skill;

    public override string GetReward() => "Learn how to: "+Skill;
}
