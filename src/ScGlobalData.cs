/*
 * Declares three row types read from tables, with each field tagged by a column index and a value
 * type. Only ScGlobalData is serializable and implements IScEntityData, and its FillAIForAIer is
 * empty.
 */
using System;

namespace Bravetec
{
    [Serializable]
    public class ScGlobalData : ScData, IScEntityData
    {
        /// <summary>
        /// The single configured value is kept as a string whatever it stands for, so any numeric
        /// meaning must be parsed from the text.
        /// </summary>
        [ScTaDataCfg(1, ScParamType.SPT_STR)]
        public string value; // 元素配置值
        #region IScEntityData implements

        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {
        }

        #endregion
    }

    
    public class ScBonusFuncData : ScData
    {
        [ScTaDataCfg(1, ScParamType.SPT_STR)]
        public string Function; // 方法
    }

    public class ScSettingData : ScData
    {
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int ParentID; // 所属目录
        [ScTaDataCfg(2, ScParamType.SPT_STR)]
        public string Des; // 描述
        [ScTaDataCfg(3, ScParamType.SPT_STR)]
        public string Icon; //图标
        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string CMD; // 命令
        [ScTaDataCfg(5, ScParamType.SPT_INT)]
        public int LanguageCode; // 语言码
    }
}
