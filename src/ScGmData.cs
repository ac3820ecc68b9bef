/*
 * Describes one button entry: a parent id, a name, a local-execution flag, a description and a
 * command string.
 */
using System;
using UnityEngine;

namespace Bravetec
{
    [Serializable]
    public class ScGmData : ScData, IScEntityData
    {

        // 1 上级ID
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int parentId;
        // 2 按钮名字
        [ScTaDataCfg(2, ScParamType.SPT_STR)]
        public string name;
        // 3 是否仅在本地执行（如果关掉本地执行，那么就发包到服务器执行）
        [ScTaDataCfg(3, ScParamType.SPT_BOOL)]
        public bool localExecute;
        // 4 备注
        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string description;
        // 5 参数Json
        [ScTaDataCfg(5, ScParamType.SPT_STR)]
        public string command;
        /// <summary>
        /// The body is empty, so the AI object and the extra arguments are unused.
        /// </summary>
        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {

        }
    }
}
