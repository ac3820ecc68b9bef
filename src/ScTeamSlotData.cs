/*
 * Holds one slot entry: the slot type, the slot index and the battle that unlocks it, all int.
 */
using System;

namespace Bravetec
{
    [Serializable]
    public class ScTeamSlotData : ScData
    {
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int slotType;
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int slot;
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int unlockBattle;
    }
}
