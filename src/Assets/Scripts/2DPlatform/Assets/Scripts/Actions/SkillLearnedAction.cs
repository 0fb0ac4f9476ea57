/*
 * Grants SkillName through the assigned SkillManager. The executed action's data is unused.
 */
using UnityEngine;

public class SkillLearnedAction : BaseAction
{
    public string SkillName;
    public SkillManager SkillManager;

    public override void Execute(ExecuteGameAction executeGameAction)
    {
        this.SkillManager.AddSkill(this.SkillName);
    }
}
