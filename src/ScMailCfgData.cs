/*
 * Holds one mail configuration row: each ScTaDataCfg attribute binds a field to an index and a
 * parameter type, and index 5 is not used. The AI fill hook has an empty body.
 */
using System;
using UnityEngine;
using Bravetec;

namespace Bravetec
{
	[System.Serializable]
	public class ScMailCfgData : ScData,IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int type;
		
		[ScTaDataCfg(2,ScParamType.SPT_INT)]
		public int stype;
		
		[ScTaDataCfg(3,ScParamType.SPT_STR)]
		public string title;
		
		[ScTaDataCfg(4,ScParamType.SPT_STR)]
		public string content;
		
		[ScTaDataCfg(6,ScParamType.SPT_STR)]
		public string contentParam;
		
		[ScTaDataCfg(7,ScParamType.SPT_STR)]
		public string icon;
		
		public void FillAIForAIer (ScAIer aier, params object[] paras)
		{
		}
	}
}
