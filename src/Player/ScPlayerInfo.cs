/*
 * Holds a player's simulation-side state: ammunition kept as a float so fractions can build up,
 * energy, population, and army and skill entries that pair cooldown timers with their
 * configuration data.
 */
using System.Collections.Generic;
using Bravetec.Unit;
using ProtoMsg;

namespace Bravetec.Player
{

  public class ScArmyInfo
  {
    public float totalCooldown;
    public float cooldown;
    public ScUnitGroupData groupData;
    public ScUnitData unitData;
  }

  public class ScSkillInfo
  {
    public HeroInfo heroInfo;

    public float totalCooldown;
    public float cooldown;
    public float maxCooldown;

    public float damage;

    public ScGodSkillData skillData;
  }

  public class ScPlayerInfo
  {
    public float currentBullet;
    public int currentEnergy;

    public int currentPopulation;
    public int maxPopulation;

    public List<ScArmyInfo> armyInfoList;

    //skill
    public List<ScSkillInfo> skillInfoList;

    public int CurrentBulletCount
    {
      get
      {
        // The cast truncates toward zero, so 3.9 bullets reports as 3. Partial ammunition stays
        // hidden until it reaches a whole number.
        return (int)currentBullet;
      }
    }

    public int CurrentPopulationCount
    {
      get { return currentPopulation; }
    }

    public void FillAIForAIer(ScAIer aier, params object[] paras)
    {
    }
  }
}
