/*
 * Carries only a battle status as a message. EnableOverwirte returns true and the dispose type is
 * the status type. GetEntityUID always returns 8, while SetEntityUID stores nothing.
 */
using UnityEngine;

using Bravetec;

namespace Bravetec.Battle
{
    public class ScBattleStatusMsg : IScMsgBase
    {
        //战斗状态
        public ScBattleStatus status;

        #region 通信层管理

        public bool EnableOverwirte()
        {
            return true;
        }

        public ScDefineDisMsgEnum GetDisposeType()
        {
            return ScDefineDisMsgEnum.SDDM_BATTLE_STATUS_MSG;
        }

        public int GetEntityUID()
        {
            return 8;
        }
        public void SetEntityUID(int uid)
        {
        }
        #endregion
    }
}
