/*
 * Holds one logic table row: a list of AI type ids and a string of per-type parameters, both
 * parsed on first use. The first FillAIForAIer call parses them with the searcher reached through
 * the aier's ScULogic manager. That call and every later one then build each listed type with
 * CreateAI and add it to the aier, reusing the parsed results.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Bravetec.Unit
{
    public class ScLogicData : ScData, IScEntityData
    {
        /// <summary>
        /// Semicolon-separated type ids, e.g. "0;4" for move-to-point then auto-buff.
        /// </summary>
        [ScTaDataCfg(1, ScParamType.SPT_STR)]
        public string AITypes = string.Empty;

        /// <summary>
        /// Entries separated by '|', each "typeId?fields", with fields handed to that type's Parse.
        /// </summary>
        [ScTaDataCfg(2, ScParamType.SPT_STR)]
        public string Param = string.Empty;

        List<int> mAITypes = null;
        Dictionary<int, ScLogicAIData> mParams = new Dictionary<int, ScLogicAIData>();

        /// <summary>
        /// Cleared after the first parse, so later changes to AITypes or Param are not parsed
        /// again.
        /// </summary>
        bool mNeedParse = true;

        private List<int> ToAITypes(string types)
        {
            if (string.IsNullOrEmpty(types)) return null;

            string[] _sts = types.Split(';');
            if (_sts.Length <= 0) return null;

            List<int> _tmp = new List<int>();

            for (int i = 0, c = _sts.Length; i < c; ++i)
            {
                // A non-numeric entry makes int.Parse throw; out-of-range ids are skipped, so
                // "0;9;4" gives [0, 4] and a string of only invalid ids gives null.
                int _itp = int.Parse(_sts[i]);
                if (_itp < 0 || _itp >= (int)ScDefineLogicAITypes.SUAType.SUAT_COUNT)
                    continue;
                _tmp.Add(_itp);
            }

            if (_tmp.Count <= 0)
                return null;

            return _tmp;
        }

        private Dictionary<int, ScLogicAIData> ToParam(string param, ScDefineLogicAITypes defines)
        {
            if (string.IsNullOrEmpty(param)) return null;

            string[] _sts = param.Split('|');
            if (_sts.Length <= 0) return null;

            Dictionary<int, ScLogicAIData> _tmp = new Dictionary<int, ScLogicAIData>();

            for (int i = 0, c = _sts.Length; i < c; ++i)
            {
                string[] _these = _sts[i].Split('?');
                // Entries without exactly one '?' are dropped; a repeated type id makes
                // Dictionary.Add throw.
                if (_these.Length != 2) continue;
                int _iType = int.Parse(_these[0]);
                if (_iType < 0 || _iType >= (int)ScDefineLogicAITypes.SUAType.SUAT_COUNT) continue;
                // The parameter class comes from the searcher's table, so type 0 yields a
                // ULA_MoveToPoint_Data.
                ScLogicAIData _data = Activator.CreateInstance(defines.GetParamTypeFromEnum(_iType)) as ScLogicAIData;
                if (_data == null) continue;
                _data.Parse(_these[1]);
                _tmp.Add(_iType, _data);
            }

            if (_tmp.Count <= 0)
                return null;

            return _tmp;
        }

        private void InitParam(ScDefineLogicAITypes defines)
        {
            if (mAITypes != null)
                return;

            // Either result may be null; FillAIForAIer treats a null type list as nothing to build
            // and null params as no data for any type.
            mAITypes = ToAITypes(AITypes);

            mParams = ToParam(Param, defines);
        }

        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {
            if (string.IsNullOrEmpty(AITypes)) return;

            ScULogic logic = aier.Entity as ScULogic;
            ScDefineLogicAITypes defines = logic.Mgr.GetRoot().ULogicMgr.GetSearcher() as ScDefineLogicAITypes;

            if (mNeedParse)
            {
                InitParam(defines);
                mNeedParse = false;
            }

            if (mAITypes == null) return;

            ScLogicAIData _data = null;
            ScAI _ai = null;
            for (int i = 0, c = mAITypes.Count; i < c; ++i)
            {
                _data = null;
                if (mParams != null)
                    mParams.TryGetValue(mAITypes[i], out _data);
                _ai = defines.CreateAI(mAITypes[i], aier, _data);
                if (_ai != null)
                {
                    aier.AddAI(_ai);
                }
            }

        }


    }


}
