/*
 * An empty battle-init message. EnableOverwirte returns true, GetDisposeType reports the init
 * type, and GetEntityUID always returns 7, while SetEntityUID discards its argument.
 */
using UnityEngine;

using Bravetec;

namespace Bravetec.Battle
{
    public class ScBattleInitMsg : IScMsgBase
    {
        #region 通信层管理

        public bool EnableOverwirte()
        {
            return true;
        }

        public ScDefineDisMsgEnum GetDisposeType()
        {
            return ScDefineDisMsgEnum.SDDM_BATTLE_INIT_MSG;
        }

        public int GetEntityUID()
        {
            return 7;
        }
        public void SetEntityUID(int uid)
        {
        }
        #endregion
    }
}
