/*
 * Holds one buff skill's configuration, filled into fields tagged with ScTaDataCfg. On the first
 * FillAIForAIer call it parses the modify-parameter string into ModifyParam entries and the
 * level-function string into three coefficients. It then attaches a pooled ScSkillBuff to the
 * given AI holder. ToProtoMsg packs the raw fields, unparsed strings included, into a PBBuffData
 * message.
 */
using System.Collections.Generic;
using Fixedpoint;
using Bravetec.Skill;
using Bravetec.Util;
using ProtoMsg;
using System;
using System.Globalization;
namespace Bravetec.Skill
{
    public class ScSkillBuffData : ScData, IScEntityData
    {
        public enum SuperPoisitionMode
        {
            SPM_Apply_Plurality = 0,        // 可重复应用
            SPM_Single_Reset,               // 刷新持续时长
            SPM_Single,                     // 单例
            SPM_Single_Replace,             // 替换式单例
        }
        /// <summary>
        /// The numeric values matter, because ModifyParam.Mode holds the int from config and is
        /// compared and cast against these members.
        /// </summary>
        public enum ModifyMode
        {
            MM_Value = 0,
            MM_Add,
            MM_Add_Percent,
            MM_Value_Hurt,                  // 扣血
            MM_Add_Hurt,                    // 扣血
            MM_Add_Percent_Hurt,            // 扣血
        }
        /// <summary>
        /// Param keeps the raw config text, while _Param holds the value parsed by the matching
        /// buff-affect attribute.
        /// </summary>
        public class ModifyParam
        {
            public int Tag;
            public string Param;
            public int Mode;
            public ScBuffValue _Param;
            public bool NeedParse;
            /// <summary>
            /// The text is parsed at most once. A null attribute leaves NeedParse set, so a later
            /// call can still parse it.
            /// </summary>
            public void ParseParam(ScBuffAffectAttribute baa)
            {
                if (baa == null)
                    return;
                if (!this.NeedParse)
                    return;
                this.NeedParse = false;
                this._Param = baa.Parse(Param);
            }
        }
        [ScTaDataCfg(6, ScParamType.SPT_INT)]
        public int _wMaxPlurality;                          // 最大叠加次数
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int _wBuffType;
        [ScTaDataCfg(2, ScParamType.SPT_FLOAT)]
        public float _wDuration;                              // 持续时间 -1:无限持续
        [ScTaDataCfg(3, ScParamType.SPT_FLOAT)]
        public float _wFrequency;                             // 施加效果的间隔时间
        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int _wSuperimposedMode;
        [ScTaDataCfg(5, ScParamType.SPT_STR)]
        public string _wModifyParams;
        [ScTaDataCfg(7, ScParamType.SPT_STR)]
        public string _wPrefabName;
        [ScTaDataCfg(8, ScParamType.SPT_STR)]
        public string _wLevelFuncParam;

        public struct LevelFuncParam
        {
            public fInt AParam;
            public fInt BParam;
            public fInt CParam;
        }
        public List<ModifyParam> ModifyParams;
        public LevelFuncParam levelFuncParam;

        /// <summary>
        /// The parsing runs only while ModifyParams is null, so it happens once when the string is
        /// non-empty. Entries are split on '|' and fields on ';' as Tag;Param;Mode. Example:
        /// "3;0.5;1" gives Tag 3, Param "0.5" and Mode 1 (MM_Add). A missing mode stays 0
        /// (MM_Value), and extra fields are ignored.
        /// </summary>
        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {
            if (ModifyParams == null)
            {
                if (!string.IsNullOrEmpty(_wModifyParams))
                {
                    string[] sl = _wModifyParams.Split('|');
                    string[] details = null;
                    for (int i = 0, l = sl.Length; i < l; i++)
                    {
                        details = sl[i].Split(';');
                        ModifyParam new_m = new ModifyParam();
                        for (int j = 0, k = details.Length; j < k; j++)
                        {
                            switch (j)
                            {
                                case 0:
                                    // Throws a FormatException on non-numeric text, which ends the
                                    // whole call.
                                    new_m.Tag = int.Parse(details[0]);
                                    break;
                                case 1:
                                    new_m.Param = details[1];
                                    break;
                                case 2:
                                    new_m.Mode = int.Parse(details[2]);
                                    break;
                            }
                        }
                        new_m.NeedParse = true;
                        if (ModifyParams == null)
                            ModifyParams = new List<ModifyParam>();
                        ModifyParams.Add(new_m);
                    }
                }
                // Exactly three values are needed; any other count leaves all three coefficients
                // at zero.
                if (!System.String.IsNullOrEmpty(_wLevelFuncParam))
                {
                    string[] vl = _wLevelFuncParam.Split(';');
                    if (vl.Length == 3)
                    {
                        // Invariant culture makes "0.5" parse with a dot regardless of the
                        // machine's locale.
                        levelFuncParam.AParam = (fInt)(float.Parse(vl[0], CultureInfo.InvariantCulture));
                        levelFuncParam.BParam = (fInt)(float.Parse(vl[1], CultureInfo.InvariantCulture));
                        levelFuncParam.CParam = (fInt)(float.Parse(vl[2], CultureInfo.InvariantCulture));
                    }
                }
            }
            // A pooled behavior is claimed and initialized with no AI data; it reads its
            // configuration through the skill entity instead.
            var buff = ObjectPool<ScSkillBuff>.Claim();
            buff.InitAI(aier, null);
            aier.AddAI(buff);
        }

        public PBBuffData ToProtoMsg()
        {
            var b = new PBBuffData();
            b.buffType = (uint)this._wBuffType;
            // Float fields are converted to unsigned integers, so fractional parts are not sent.
            b.duration = (uint)this._wDuration;
            b.frequency = (uint)this._wFrequency;
            b.id = (uint)this.id;
            b.levelFuncParam = this._wLevelFuncParam;
            b.maxPlurality = (uint)this._wMaxPlurality;
            b.modifyParams = this._wModifyParams;
            b.superimposedMode = (uint)this._wSuperimposedMode;
            return b;
        }
    }
}
