/*
 * Message form of a player's state, with ammunition as an int and army and skill entries given by
 * data IDs rather than object references. As an IScMsgBase it allows overwriting, reports the
 * player-info dispose type, and returns entity UID 6, which SetEntityUID does not change.
 */
using System.Collections.Generic;

namespace Bravetec.Player
{ 
  public class ScPlayerInfoMsg : IScMsgBase
  {
    /// <summary>
    /// An integer, unlike the float in ScPlayerInfo, so fractional ammunition is not carried in
    /// this message.
    /// </summary>
    public int currentBullet;
    public int currentEnergy;

    public int currentPopulation;
    public int maxPopulation;

    public List<ArmyInfo> armyInfoList;

    //skill
    public List<SkillInfo> skillInfoList;

    public bool EnableOverwirte()
    {
      return true;
    }

    public ScDefineDisMsgEnum GetDisposeType()
    {
      return ScDefineDisMsgEnum.SDDM_PLAYER_INFO_MSG;
    }

    public int GetEntityUID()
    {
      return 6;
    }

    public void SetEntityUID(int uid)
    {
    }

    public class ArmyInfo
    {
      public float totalCooldown;
      public float cooldown;
      public int groupDataId;
      public int unitDataId; // 之前groupdata里的数据
    }

    public class SkillInfo
    {
      public int heroId;
      public int heroStar;
      public float totalCooldown;
      public float cooldown;
      public int skillDataId;
      public int skillLevel;
    }

  }
}
