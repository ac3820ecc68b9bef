/*
 * Describes one condition: an int type, plus four strings for two arguments, a trace and a
 * description, in slots 1 to 5.
 */
using System;
using UnityEngine;

namespace Bravetec
{
    [Serializable]
    public class ScStarConditionData : ScData, IScEntityData
    {
        // 145 BId
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int type;
        // 无用类型
        [ScTaDataCfg(2, ScParamType.SPT_STR)]
        public string arg1;
        //  无用类型
        [ScTaDataCfg(3, ScParamType.SPT_STR)]
        public string arg2;
        //  无用类型
        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string trace;
        //  无用类型
        [ScTaDataCfg(5, ScParamType.SPT_STR)]
        public string description;
        /// <summary>
        /// The body is empty, so neither argument is read.
        /// </summary>
        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {
        }
    }
}
