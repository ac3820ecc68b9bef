/*
 * Carries only a battle's remaining seconds as a message. EnableOverwirte returns true and the
 * dispose type is the update type. GetEntityUID always returns 9, while SetEntityUID stores
 * nothing.
 */
using UnityEngine;

using Bravetec;

namespace Bravetec.Battle
{
    public class ScBattleUpdateMsg : IScMsgBase
    {
        //剩余时间数
        public int leftSecond;

        #region 通信层管理

        public bool EnableOverwirte()
        {
            return true;
        }

        public ScDefineDisMsgEnum GetDisposeType()
        {
            return ScDefineDisMsgEnum.SDDM_BATTLE_UPDATE_MSG;
        }

        public int GetEntityUID()
        {
            return 9;
        }
        public void SetEntityUID(int uid)
        {
        }
        #endregion
    }
}
