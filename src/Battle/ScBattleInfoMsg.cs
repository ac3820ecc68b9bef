/*
 * Carries a battle's remaining seconds, battle map id and status as a message. EnableOverwirte
 * returns true, and the dispose type is the battle-info type. GetEntityUID always returns 5, and
 * SetEntityUID discards its argument.
 */
using UnityEngine;

using Bravetec;

namespace Bravetec.Battle
{
    public class ScBattleInfoMsg : IScMsgBase
    {
        //剩余时间数
        public int leftSecond;
        //战斗地图id
        public int battleDataId;
        //战斗状态
        public ScBattleStatus status;
    
        #region 通信层管理

        public bool EnableOverwirte()
        {
            return true;
        }

        public ScDefineDisMsgEnum GetDisposeType()
        {
            return ScDefineDisMsgEnum.SDDM_BATTLE_INFO_MSG;
        }

        public int GetEntityUID()
        {
            return 5;
        }
        public void SetEntityUID(int uid)
        {
        }

        #endregion
    }
}
