/*
 * Passes only when the assigned SkillManager reports having RequiredSkill.
 */
using UnityEngine;

public class SkillRestrictor : Restrictor
{
    public string RequiredSkill;

    public SkillManager SkillManager;

    public override bool CouldActivate() => this.SkillManager.HasSkill(RequiredSkill);
}
