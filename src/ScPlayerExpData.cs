/*
 * Holds per-level player values: experience, energy and its cap, the hero level cap and total
 * talent points. All of them are int, and no field uses slot 5.
 */
using System;
using UnityEngine;

namespace Bravetec
{
    [Serializable]
    public class ScPlayerExpData : ScData, IScEntityData
    {
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int playerExp;
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int energy;
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int energyMax;
        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int heroMaxLevel;
        [ScTaDataCfg(6, ScParamType.SPT_INT)]
        public int totalTalentPoint;

        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {

        }
    }
}
