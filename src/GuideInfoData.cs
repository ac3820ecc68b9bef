/*
 * Holds one row of guide configuration as public fields. Each field is tagged with ScTaDataCfg,
 * which carries a column number and a value kind. ScDefineTableDataType registers this type under
 * the path "tGuide".
 */
using System;

namespace Bravetec
{
    /// <summary>
    /// 新手引导提示
    /// </summary>
    [Serializable]
    public class GuideInfoData : ScData , IScEntityData
    {
        #region Fields
        /// <summary>
        /// Each field's C# type matches its ScParamType: int with SPT_INT, string with SPT_STR and
        /// float with SPT_FLOAT. Keep that pairing when adding columns.
        /// </summary>
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int _guide_type;

        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int _guide_step;

        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int _guide_restype;

        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string _guide_resparam;

        [ScTaDataCfg(5, ScParamType.SPT_INT)]
        public int _guide_start;

        [ScTaDataCfg(6, ScParamType.SPT_STR)] //开始检测条件
        public string _guide_startparam1;

        [ScTaDataCfg(7, ScParamType.SPT_INT)] //刷新时间 1普通  2定时
        public int _guide_update;

        [ScTaDataCfg(8, ScParamType.SPT_FLOAT)] //刷新步长 跟_guide_update 配合
        public float _guide_updateparam1;

        [ScTaDataCfg(9, ScParamType.SPT_STR)] //更新条件
        public string _guide_updateobj;

        [ScTaDataCfg(10, ScParamType.SPT_STR)]
        public string _guide_prefab;

        [ScTaDataCfg(11, ScParamType.SPT_STR)]
        public string _guide_display;

        /// <summary>
        /// The numbers are not in declaration order: this field carries 14 but comes before the
        /// fields tagged 12 and 13. When adding a field, check the numbers rather than the
        /// position.
        /// </summary>
        [ScTaDataCfg(14, ScParamType.SPT_STR)]
        public string _guide_text;

        [ScTaDataCfg(12, ScParamType.SPT_INT)]
        public int _guide_ispause;

        [ScTaDataCfg(13, ScParamType.SPT_INT)]
        public int _guide_issave;

        [ScTaDataCfg(15, ScParamType.SPT_STR)]
        public string _guide_paramstr;
        
        [ScTaDataCfg(16, ScParamType.SPT_STR)]
        public string _guide_fadeinout;

        [ScTaDataCfg(17, ScParamType.SPT_INT)]
        public int _guide_chapter;

        #endregion

        #region IScEntityData interface
        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {

        }
        #endregion

    }
}
