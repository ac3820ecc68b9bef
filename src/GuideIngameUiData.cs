/*
 * Serializable config record of four integers, each bound through ScTaDataCfg to slot 1 to 4 as
 * SPT_INT; its AI fill hook is empty.
 */
using UnityEngine;

namespace Bravetec
{
    [System.Serializable]
    public class GuideIngameUiData : ScData, IScEntityData
    {
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int _button;

        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int _select;

        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int _battle;

        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int _guide;

        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {
        }
    }
}
