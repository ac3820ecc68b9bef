/*
 * Computes skill damage against a unit. The buff, explode and weapon entry points fill a SkillArgs
 * from the target's defense and the skill's anti-defense, damage type and weapon coefficient. Each
 * then calls CalculateHurt with a damage-type versus defense-type coefficient from the skill
 * manager and the unit manager's defense constant. They differ in where the base damage comes
 * from. Each scales the result by the originator's additional attack percent when an originator is
 * set.
 */
using Fixedpoint;
using UnityEngine;
using Bravetec.Unit;

namespace Bravetec.Skill
{
  class SkillResult
  {
    public static fInt CalculateSkillBuffHurt(ScUnit target, ScSkill ins, ScSkillMgr skill_mgr, fInt damage)
    {
      var skillarg = new SkillArgs();
      // For unit types other than soldier, carrier or building, neither branch sets targetDef or
      // targetDefType.
      if (target.UnitType == ScUnitType.SUT_SOLDIER || target.UnitType == ScUnitType.SUT_CARRIER)
      {
        skillarg.targetDef = target.SoldierAttribute.UnitAttributeDefense;
        skillarg.targetDefType = target.SoldierAttribute.UnitData._unitDefenseType;
      }
      else if (target.UnitType == ScUnitType.SUT_BUILD)
      {
        skillarg.targetDef = target.BuildAttribulte.UnitAttributeDefense;
        skillarg.targetDefType = (int)target.BuildAttribulte.DefenseData._unitDefenseArmType;
      }
      // Negative skill values are clamped: anti-defense and damage type go to 0, and the weapon
      // coefficient goes to 1, so a negative coefficient means no scaling.
      skillarg.weaponAntiDefense = ins.WeaponAntiDefense < 0 ? 0 : ins.WeaponAntiDefense;
      skillarg.weaponDamage = damage;
      skillarg.weaponDamageType = ins.DamageType < 0 ? 0 : ins.DamageType;
      skillarg.attackWeaponCoef1 = ins.AttackWeaponCoef < 0 ? 1 : ins.AttackWeaponCoef;
      // Coefficient from the two team IDs, applied as the last multiplier in CalculateHurt.
      skillarg.defenseCoef = ((ScUnitMgr)target.Mgr).CalCoef(ins.TeamID, target.UnitAttribute.TeamID);

      fInt defenseConst = ((ScUnitMgr)target.Mgr).DefenseFactor;

      fInt hurt = CalculateHurt(skillarg, skill_mgr.GetCoef(skillarg.weaponDamageType, skillarg.targetDefType), defenseConst);

      if(ins.Originator != null){
        // For example, an additional attack of 0.2 turns 50 hurt into 60.
        hurt=(1+ins.Originator.UnitAttribute.AdditionAttackPercent.FCurValue)*hurt;
      }
      return hurt;
    }
    public static fInt CalculateSkillExplodeHurt(ScUnit target, ScSkill ins, ScSkillMgr skill_mgr)
    {
      // Buff-type damage returns 0 before any arguments are built.
      if (ins.DamageType == (int)DAMAGE_TYPE.BUFF)
        return 0;

      var skillarg = new SkillArgs();
      if (target.UnitType == ScUnitType.SUT_SOLDIER || target.UnitType == ScUnitType.SUT_CARRIER)
      {
        skillarg.targetDef = target.SoldierAttribute.UnitAttributeDefense;
        skillarg.targetDefType = target.SoldierAttribute.UnitData._unitDefenseType;
      }
      else if (target.UnitType == ScUnitType.SUT_BUILD)
      {
        skillarg.targetDef = target.BuildAttribulte.UnitAttributeDefense;
        skillarg.targetDefType = (int)target.BuildAttribulte.DefenseData._unitDefenseArmType;
      }
      skillarg.weaponAntiDefense = ins.WeaponAntiDefense < 0 ? 0 : ins.WeaponAntiDefense;
      // Inherited damage takes precedence. Only a value of exactly zero falls back to the explode
      // data's own _wDamage.
      skillarg.weaponDamage = ins._InheritDamage == 0 ? (ins.Data as ScSkillExplodeData)._wDamage : ins._InheritDamage;
      skillarg.weaponDamageType = ins.DamageType < 0 ? 0 : ins.DamageType;
      skillarg.attackWeaponCoef1 = ins.AttackWeaponCoef < 0 ? 1 : ins.AttackWeaponCoef;
      skillarg.defenseCoef = ((ScUnitMgr)target.Mgr).CalCoef(ins.TeamID, target.UnitAttribute.TeamID);

      fInt defenseConst = ((ScUnitMgr)target.Mgr).DefenseFactor;

      fInt hurt = CalculateHurt(skillarg, skill_mgr.GetCoef(skillarg.weaponDamageType, skillarg.targetDefType), defenseConst);

      if (ins.Originator != null)
      {
        hurt = (1 + ins.Originator.UnitAttribute.AdditionAttackPercent.FCurValue) * hurt;
      }
      return hurt;
    }

    public static fInt CalculateSkillWeaponHurt(ScUnit target, ScSkill ins, ScSkillMgr skill_mgr){
      var skillarg = new SkillArgs();
      if (target.UnitType == ScUnitType.SUT_SOLDIER || target.UnitType == ScUnitType.SUT_CARRIER)
      {
        skillarg.targetDef = target.SoldierAttribute.UnitAttributeDefense;
        skillarg.targetDefType = target.SoldierAttribute.UnitData._unitDefenseType;
      }
      else if (target.UnitType == ScUnitType.SUT_BUILD)
      {
        skillarg.targetDef = target.BuildAttribulte.UnitAttributeDefense;
        skillarg.targetDefType = (int)target.BuildAttribulte.DefenseData._unitDefenseArmType;
      }
      skillarg.weaponAntiDefense = ins.WeaponAntiDefense < 0 ? 0 : ins.WeaponAntiDefense;
      // Base damage always comes from the weapon data, with no inherited-damage path as in the
      // explode case.
      skillarg.weaponDamage = (ins.Data as ScSkillWeaponData)._wDamage;
      skillarg.weaponDamageType = ins.DamageType < 0 ? 0 : ins.DamageType;
      skillarg.attackWeaponCoef1 = ins.AttackWeaponCoef < 0 ? 1 : ins.AttackWeaponCoef;
      skillarg.defenseCoef = ((ScUnitMgr)target.Mgr).CalCoef(ins.TeamID, target.UnitAttribute.TeamID);

      fInt defenseConst = ((ScUnitMgr)target.Mgr).DefenseFactor;

      fInt hurt = CalculateHurt(skillarg, skill_mgr.GetCoef(skillarg.weaponDamageType, skillarg.targetDefType), defenseConst);

      if (ins.Originator != null)
      {
        hurt = (1 + ins.Originator.UnitAttribute.AdditionAttackPercent.FCurValue) * hurt;
      }

      return hurt;
    }

    public static fInt CalculateHurt(SkillArgs skillarg, fInt coef, fInt defenseConst)
    {
      fInt hurt = 0;
      fInt weaponDmgMinusTargetDef = 0;
      int targetDefType;

      // Negative damage skips defense and both coefficients and returns damage times the weapon
      // coefficient, e.g. -20 × 1.5 = -30.
      if (skillarg.weaponDamage < 0)
      {
        return skillarg.weaponDamage * skillarg.attackWeaponCoef1;
      }

      // Effective defense is target defense minus the skill's anti-defense, and it can go
      // negative.
      weaponDmgMinusTargetDef = skillarg.targetDef - skillarg.weaponAntiDefense;
      targetDefType = skillarg.targetDefType;
      hurt = skillarg.weaponDamage * skillarg.attackWeaponCoef1;

      // With effective defense d and constant K, damage is multiplied by K/(K+d) when d+K exceeds
      // 1, and by K alone otherwise. Example: damage 100, K 10, d 10 gives 100 × 0.5 = 50 before
      // coef and defenseCoef. With d 0 the factor is exactly 1.
      fInt hurt3 = hurt * (weaponDmgMinusTargetDef + defenseConst > 1 ? defenseConst / (defenseConst + weaponDmgMinusTargetDef) : defenseConst) * coef * skillarg.defenseCoef;//damageR
      return hurt3;
    }
  }
}
