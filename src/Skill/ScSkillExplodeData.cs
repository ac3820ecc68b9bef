/*
 * Holds one explosion's configuration from table data, turns it into a running ScSkillExplode, and
 * converts it to a protobuf message. On first use, FillAIForAIer parses the semicolon-separated
 * special-param and target-type strings into lists. It keeps those lists on this object so later
 * calls reuse them. It then claims a pooled ScSkillExplode and attaches it to the given AIer.
 * ToProtoMsg copies the configured fields into a PBExplodeData.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using UnityEngine;
using ProtoMsg;
using Bravetec.Util;

namespace Bravetec.Skill
{
	[Serializable]
	public class ScSkillExplodeData : ScData, IScEntityData
	{
		public int _wExplodeId;

		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int _wFriendDamage;

		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int _wDamage;

		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int _wDamageType;

		[ScTaDataCfg(6, ScParamType.SPT_FLOAT)]
		public float _wDamageRadius;

		[ScTaDataCfg(7, ScParamType.SPT_INT)]
		public int _wDebuff;

		[ScTaDataCfg(8, ScParamType.SPT_INT)]
		public int _wAreaAura;

		[ScTaDataCfg(11, ScParamType.SPT_FLOAT)]
		public float _wTotalTime;

		[ScTaDataCfg(10, ScParamType.SPT_FLOAT)]
		public float _wIntervalTime;

		[ScTaDataCfg(5, ScParamType.SPT_INT)]
		public int _wShowType;

		[ScTaDataCfg(13, ScParamType.SPT_INT)]
		public int _wSpecialType = 0;

		[ScTaDataCfg(12, ScParamType.SPT_FLOAT)]
		public float _wDelayTime;

		[ScTaDataCfg(9, ScParamType.SPT_STR)]
		public string _wExplodePrefab;

		[ScTaDataCfg(14, ScParamType.SPT_STR)]
		public string _wSpecialParam;

        [ScTaDataCfg(2, ScParamType.SPT_STR)]
        public string _SelectedTargetType;

        /// <summary>
        /// Target type ids from _SelectedTargetType entries without a '!' prefix; CheckHurt uses
        /// them to choose targets.
        /// </summary>
        public List<int> SelectTargetTypes = null;

        /// <summary>
        /// Target type ids from entries prefixed with '!'; CheckHurt passes them as types to
        /// ignore.
        /// </summary>
        public List<int> IgnoreTargetTypes = null;

        /// <summary>
        /// Parsed form of _wSpecialParam; it stays null for special types that are not parsed
        /// below.
        /// </summary>
        public List<ExplodeSpecialData> SpecialParams = null;

        public void FillAIForAIer(ScAIer aier,params object[] paras)
		{
			// Parsing happens only once per data object: a non-null SpecialParams means it was
			// already parsed.
			if (SpecialParams == null && _wSpecialType != 0)
			{
				string[] split;
				string[] specialParams = _wSpecialParam.Split(';');
                ExplodeSpecialData specialData;
				switch ((ScSpeciallyExplodeType)_wSpecialType)
				{
					// For these types, each ';' entry becomes one scalar value, so "5;1.5" gives 5
					// and 1.5. An entry containing '.' is parsed as a float with invariant
					// culture, otherwise as an int.
					case ScSpeciallyExplodeType.SET_PointFire:
					case ScSpeciallyExplodeType.SET_CreateBait:
					case ScSpeciallyExplodeType.SET_Debuff_InheritDamage:
					case ScSpeciallyExplodeType.SET_TeamBetray:
					case ScSpeciallyExplodeType.SET_CreateExplode:
						SpecialParams = new List<ExplodeSpecialData>();
						for (int i = 0, endi = specialParams.Length; i < endi; i++)
                        {
                            specialData = new ExplodeSpecialData();
                            if (specialParams[i].Contains("."))
                            {
                                specialData.value = (Fixedpoint.fInt)float.Parse(specialParams[i], CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                specialData.value = (Fixedpoint.fInt)int.Parse(specialParams[i]);
                            }
                            SpecialParams.Add(specialData);
                        }
						break;
					// Each ';' group holds a '|' list: "1001|1002;2001" gives values {1001,1002}
					// then {2001}. The explode reads unit ids from the first group and buff ids
					// from the second.
					case ScSpeciallyExplodeType.SET_CreateUnit:
						SpecialParams = new List<ExplodeSpecialData>();
						for (int j = 0, endj = specialParams.Length; j < endj; j++)
						{
							split = specialParams[j].Split('|');
                            specialData = new ExplodeSpecialData();
                            specialData.values = new Fixedpoint.fInt[split.Length];

                            for (int k = 0, endk = split.Length; k < endk; k++)
                            {
                                if (split[k].Contains("."))
                                {
                                    specialData.values[k] = (Fixedpoint.fInt)float.Parse(split[k], CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    specialData.values[k] = (Fixedpoint.fInt)int.Parse(split[k]);
                                }
                            }
                            SpecialParams.Add(specialData);
						}
						break;
				}
			}
            //这里在一开始就处理索取目标的类型了，不需要每次都处理
            if (SelectTargetTypes == null && IgnoreTargetTypes == null)
            {
                // Target types are parsed only while both lists are still null, so once per data
                // object.
                if (!string.IsNullOrEmpty(_SelectedTargetType))
                {
                    string[] singleType = _SelectedTargetType.Split(';');
                    string selectType = "";
                    if (singleType.Length > 0)
                    {
                        // SelectTargetTypes is created for any non-empty string, so an all-'!'
                        // string leaves it empty, and CheckHurt skips empty lists; "3;!5" yields
                        // select [3] and ignore [5].
                        SelectTargetTypes = new List<int>();
                        for (int i = 0, endi = singleType.Length; i < endi; i++)
                        {
                            selectType = singleType[i];
                            if (singleType[i].Contains("!"))
                            {
                                selectType = selectType.Replace("!", "");
                                if (IgnoreTargetTypes == null)
                                    IgnoreTargetTypes = new List<int>();
                                IgnoreTargetTypes.Add(int.Parse(selectType));
                            }
                            else
                            {
                                if (SelectTargetTypes == null)
                                    SelectTargetTypes = new List<int>();
                                SelectTargetTypes.Add(int.Parse(selectType));
                            }
                        }
                    }
                }
            }
            // The explode AI comes from the pool with null data and reads this config through its
            // skill's Data instead.
            ScSkillExplode explode = ObjectPool<ScSkillExplode>.Claim();
			explode.InitAI(aier, null);
			aier.AddAI(explode);
		}

        /// <summary>
        /// Copies the config fields into the message, casting ids and types to uint; the message id
        /// comes from the inherited id field.
        /// </summary>
        public ProtoMsg.PBExplodeData ToProtoMsg()
        {
            ProtoMsg.PBExplodeData msgData = new ProtoMsg.PBExplodeData();
            msgData.areaAura = (uint)_wAreaAura;
            msgData.damage = _wDamage;
            msgData.damageRadius = _wDamageRadius;
            msgData.damageType = (uint)_wDamageType;
            msgData.debuff = (uint)_wDebuff;
            msgData.delayTime = _wDelayTime;
            msgData.friendDamage = _wFriendDamage;
            msgData.id = (uint)id;
            msgData.intervalTime = _wIntervalTime;
            msgData.selectedTargetType = _SelectedTargetType;
            msgData.specialParam = _wSpecialParam;
            msgData.specialType = (uint)_wSpecialType;
            msgData.totalTime = _wTotalTime;
			return msgData;
        }


    }
}
