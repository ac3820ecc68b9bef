/*
 * Holds one god skill row, with every field tagged by its column index and read type. The id
 * inherited from ScData fills index 0. FillAIForAIer is empty, so the class only carries data.
 */
using System;
using UnityEngine;
using Bravetec;

namespace Bravetec
{
    [Serializable]
    public class ScGodSkillData : ScData, IScEntityData
    {
       	[ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int skillId; // 技能编号

        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int level; // 技能等级

        [ScTaDataCfg(3, ScParamType.SPT_STR)]
        public string name; // 技能名称

        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string description; // 技能描述

        [ScTaDataCfg(5, ScParamType.SPT_STR)]
        public string longDescription; // 技能长描述

        [ScTaDataCfg(6, ScParamType.SPT_STR)]
        public string levelDescription; // 技能等级描述

        [ScTaDataCfg(7, ScParamType.SPT_FLOAT)]
        public float delay; // 施法时间

        /// <summary>
        /// growValue is read as a string, not a number, so a growth figure must be parsed from its
        /// text before it can be used.
        /// </summary>
        [ScTaDataCfg(8, ScParamType.SPT_STR)]
        public string growValue; // 技能增长值

        /// <summary>
        /// cost and costIncrease are separate integer columns, and how the increase is applied is
        /// left to the code that reads them.
        /// </summary>
        [ScTaDataCfg(9, ScParamType.SPT_INT)]
        public int cost; // 技能气力

        [ScTaDataCfg(10, ScParamType.SPT_INT)]
        public int costIncrease; // 技能气力递增

        [ScTaDataCfg(11, ScParamType.SPT_STR)]
        public string iconId; // 技能图片

        [ScTaDataCfg(12, ScParamType.SPT_STR)]
        public string explodeId; // 技能特效

        [ScTaDataCfg(13, ScParamType.SPT_FLOAT)]
        public float radius; // 技能影响范围

        [ScTaDataCfg(14, ScParamType.SPT_FLOAT)]
        public float duration; // 技能持续时间

        [ScTaDataCfg(15, ScParamType.SPT_STR)]
        public string prefab; // 技能组件

        [ScTaDataCfg(16, ScParamType.SPT_FLOAT)]
        public float cooldown; // 技能CD

        [ScTaDataCfg(17, ScParamType.SPT_FLOAT)]
        public float weapon1Coef; // 武器折损系数

        [ScTaDataCfg(18, ScParamType.SPT_FLOAT)]
        public float antiDef; // 技能抗防BUFF值

        [ScTaDataCfg(19, ScParamType.SPT_INT)]
        public int type; // 技能类型

        /// <summary>
        /// maskType starts as string.Empty, so a row that never has it set holds an empty string
        /// rather than null. It has no note describing its meaning.
        /// </summary>
        [ScTaDataCfg(20, ScParamType.SPT_STR)]
        public string maskType = string.Empty;

        #region IScEntityData implements

        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {
        }

        #endregion
    }
}
