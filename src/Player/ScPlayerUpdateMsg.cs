/*
 * Three small IScMsgBase messages carry partial player updates. One carries ammunition alone. One
 * carries ammunition, energy and population cap. One carries a skill cast with the resulting
 * energy and a list of per-skill cooldowns. Each allows overwriting, reports its own dispose type,
 * and returns a constant entity UID (11, 12 or 13) that SetEntityUID leaves unchanged.
 */
using System.Collections.Generic;

namespace Bravetec.Player
{ 
  public class ScPlayerUpdateMsg : IScMsgBase
  {
    public int currentBullet;

    public bool EnableOverwirte()
    {
      return true;
    }

    public ScDefineDisMsgEnum GetDisposeType()
    {
      return ScDefineDisMsgEnum.SDDM_PLAYER_UPDATE_MSG;
    }

    public int GetEntityUID()
    {
      return 11;
    }

    public void SetEntityUID(int uid)
    {
    }
  }
  
  public class ScDropUpdateMsg : IScMsgBase
  {
    public int currentBullet;
    public int currentEnergy;
    public int maxPopulation;

    public bool EnableOverwirte()
    {
      return true;
    }

    public ScDefineDisMsgEnum GetDisposeType()
    {
      return ScDefineDisMsgEnum.SDDM_DROP_UPDATE_MSG;
    }

    public int GetEntityUID()
    {
      return 12;
    }

    public void SetEntityUID(int uid)
    {
    }
  }

  public class ScCastSkillMsg : IScMsgBase
  {
    /// <summary>
    /// The cast skill's index. Each update entry names its own skill through skillIndex, so one
    /// message can refresh several cooldowns.
    /// </summary>
    public int castIndex;
    public int currentEnergy;
    public List<SkillUpdateInfo> updateInfoList;

    public class SkillUpdateInfo
    {
      public int skillIndex;
      public float cooldown;
      public float totalCooldown;
    }

    public bool EnableOverwirte()
    {
      return true;
    }

    public ScDefineDisMsgEnum GetDisposeType()
    {
      return ScDefineDisMsgEnum.SDDM_CAST_SKILL_MSG;
    }

    public int GetEntityUID()
    {
      return 13;
    }

    public void SetEntityUID(int uid)
    {
    }
  }
}
