/*
 * Declares row classes that derive from ScData, with each public field carrying a ScTaDataCfg
 * attribute that pairs it with a number and a ScParamType tag. Four tags appear: SPT_STR, SPT_INT,
 * SPT_FLOAT and SPT_UINT, and every field's C# type matches its tag (string, int, float, uint).
 * Within a class the numbers need not be contiguous or follow declaration order, so field position
 * says nothing about the number. Classes that also implement IScEntityData supply FillAIForAIer
 * with an empty body.
 */
using System;

namespace Bravetec
{
	/// <summary>
	/// Numbers 5, 6 and 15 go to no field here; the fields alternate between SPT_STR strings and
	/// SPT_INT ints.
	/// </summary>
	[Serializable]
	public class ScActivityConditionData : ScData, IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_STR)]
		public string name;

		[ScTaDataCfg(2, ScParamType.SPT_STR)]
		public string icon;

		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int vip;

		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int type;

		[ScTaDataCfg(7, ScParamType.SPT_STR)]
		public string reward;

		[ScTaDataCfg(8, ScParamType.SPT_STR)]
		public string condition;

		/// <summary>
		/// sBegin and sEnd are tagged as strings, while beginTime at 16 is an int.
		/// </summary>
		[ScTaDataCfg(9, ScParamType.SPT_STR)]
		public string sBegin;

		[ScTaDataCfg(10, ScParamType.SPT_STR)]
		public string sEnd;

		[ScTaDataCfg(11, ScParamType.SPT_STR)]
		public string week;

		[ScTaDataCfg(12, ScParamType.SPT_STR)]
		public string actSkip;

		[ScTaDataCfg(13, ScParamType.SPT_INT)]
		public int rewardId;

		[ScTaDataCfg(14, ScParamType.SPT_INT)]
		public int param;

		[ScTaDataCfg(16, ScParamType.SPT_INT)]
		public int beginTime;

		/// <summary>
		/// The empty body ignores both aier and any paras.
		/// </summary>
		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{
		}
	}

	/// <summary>
	/// Plain ScData with fields numbered 1 to 4, without IScEntityData.
	/// </summary>
	[Serializable]
	public class ScActivityNoticeData : ScData
	{
		[ScTaDataCfg(1, ScParamType.SPT_STR)]
		public string name;

		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int type;

		[ScTaDataCfg(3, ScParamType.SPT_STR)]
		public string texture;

		[ScTaDataCfg(4, ScParamType.SPT_STR)]
		public string context;
	}

	/// <summary>
	/// Has no tagged fields at all, only the empty FillAIForAIer.
	/// </summary>
	[Serializable]
	public class ScActivityStaticsData : ScData, IScEntityData
	{
		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{
		}
	}

	/// <summary>
	/// Three contiguous fields numbered 1 to 3.
	/// </summary>
	[Serializable]
	public class ScActivityStaticsRuleData : ScData, IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int type;

		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int point;

		[ScTaDataCfg(3, ScParamType.SPT_STR)]
		public string text;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{
		}
	}

	/// <summary>
	/// week is tagged 3 but declared before type, which is tagged 2.
	/// </summary>
	[Serializable]
	public class ScActivityStaticsListData : ScData, IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_STR)]
		public string name;

		[ScTaDataCfg(3, ScParamType.SPT_STR)]
		public string week;

		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int type;

		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int prepare;

		[ScTaDataCfg(5, ScParamType.SPT_INT)]
		public int begin;

		[ScTaDataCfg(6, ScParamType.SPT_INT)]
		public int end;

		[ScTaDataCfg(7, ScParamType.SPT_STR)]
		public string rules;

		[ScTaDataCfg(8, ScParamType.SPT_INT)]
		public int personal;

		/// <summary>
		/// no1 to no6 take numbers 9 to 14, and show1 to show6 take 15 to 20, one per field in
		/// sequence.
		/// </summary>
		[ScTaDataCfg(9, ScParamType.SPT_INT)]
		public int no1;

		[ScTaDataCfg(10, ScParamType.SPT_INT)]
		public int no2;

		[ScTaDataCfg(11, ScParamType.SPT_INT)]
		public int no3;

		[ScTaDataCfg(12, ScParamType.SPT_INT)]
		public int no4;

		[ScTaDataCfg(13, ScParamType.SPT_INT)]
		public int no5;

		[ScTaDataCfg(14, ScParamType.SPT_INT)]
		public int no6;

		[ScTaDataCfg(15, ScParamType.SPT_INT)]
		public int show1;

		[ScTaDataCfg(16, ScParamType.SPT_INT)]
		public int show2;

		[ScTaDataCfg(17, ScParamType.SPT_INT)]
		public int show3;

		[ScTaDataCfg(18, ScParamType.SPT_INT)]
		public int show4;

		[ScTaDataCfg(19, ScParamType.SPT_INT)]
		public int show5;

		[ScTaDataCfg(20, ScParamType.SPT_INT)]
		public int show6;

		[ScTaDataCfg(21, ScParamType.SPT_INT)]
		public int completeType;

		[ScTaDataCfg(22, ScParamType.SPT_STR)]
		public string speParam;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{
		}
	}

	[Serializable]
	public class ScActivityStaticsRewardData : ScData, IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int rewardId;

		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int minFight;

		/// <summary>
		/// maxFight is the only SPT_UINT field in these classes; minFight beside it is an int.
		/// </summary>
		[ScTaDataCfg(3, ScParamType.SPT_UINT)]
		public uint maxFight;

		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int needFight1;

		[ScTaDataCfg(5, ScParamType.SPT_INT)]
		public int needFight2;

		[ScTaDataCfg(6, ScParamType.SPT_INT)]
		public int needFight3;

		/// <summary>
		/// Numbers 7, 8, 12 and 13 are skipped between the fight and reward groups.
		/// </summary>
		[ScTaDataCfg(9, ScParamType.SPT_INT)]
		public int reward1;

		[ScTaDataCfg(10, ScParamType.SPT_INT)]
		public int reward2;

		[ScTaDataCfg(11, ScParamType.SPT_INT)]
		public int reward3;

		[ScTaDataCfg(14, ScParamType.SPT_INT)]
		public int show1;

		[ScTaDataCfg(15, ScParamType.SPT_INT)]
		public int show2;

		[ScTaDataCfg(16, ScParamType.SPT_INT)]
		public int show3;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{
		}
	}

	/// <summary>
	/// This class and the two after it carry no [Serializable] attribute; number 3 is unassigned
	/// here.
	/// </summary>
	public class ScActivitySiegeMonsterReward : ScData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int personalScore;

		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int unionScore;

		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int awardShow;
	}

	public class ScActivitySiegeMonsterNumberList : ScData
	{
		[ScTaDataCfg(1, ScParamType.SPT_STR)]
		public string activeReward;

		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int maxWave;
	}

	/// <summary>
	/// Number 3 is unassigned, as in ScActivitySiegeMonsterReward.
	/// </summary>
	public class ScActivitySiegeMonsterRankReward : ScData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int rewardType;

		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int order;

		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int awardShow;
	}

	/// <summary>
	/// Number 5 is skipped; all five fields are ints.
	/// </summary>
	[Serializable]
	public class ScBarrackBuildData : ScData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int BuildID;

		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int BuildLevel;

		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int BattlePoint;

		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int MaxNum;

		[ScTaDataCfg(6, ScParamType.SPT_INT)]
		public int IncreaseValue;
	}

	/// <summary>
	/// The largest class here. It has int, float and string fields numbered 1 to 41, with 37
	/// unassigned.
	/// </summary>
	[Serializable]
	public class ScBarrackData : ScData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int SoldierId;

		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int UnitID;

		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int Grade;

		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int BarrackId;

		[ScTaDataCfg(5, ScParamType.SPT_INT)]
		public int BarrackLevel;

		/// <summary>
		/// TabName is tagged 7 but declared ahead of SoldierIcon at 6.
		/// </summary>
		[ScTaDataCfg(7, ScParamType.SPT_STR)]
		public string TabName;

		[ScTaDataCfg(6, ScParamType.SPT_STR)]
		public string SoldierIcon;

		[ScTaDataCfg(8, ScParamType.SPT_STR)]
		public string SoldierName;

		[ScTaDataCfg(9, ScParamType.SPT_STR)]
		public string SoldierDes;

		[ScTaDataCfg(10, ScParamType.SPT_INT)]
		public int SoldierTab;

		[ScTaDataCfg(11, ScParamType.SPT_STR)]
		public string Science;

		[ScTaDataCfg(12, ScParamType.SPT_INT)]
		public int ScienceLevel;

		[ScTaDataCfg(13, ScParamType.SPT_INT)]
		public int UnlockPlayerLevel;

		[ScTaDataCfg(14, ScParamType.SPT_STR)]
		public string NeedItem;

		[ScTaDataCfg(15, ScParamType.SPT_FLOAT)]
		public float TrainTime;

		[ScTaDataCfg(16, ScParamType.SPT_INT)]
		public int TrainCost;

		[ScTaDataCfg(17, ScParamType.SPT_INT)]
		public int TeamCount;

		[ScTaDataCfg(18, ScParamType.SPT_FLOAT)]
		public float Food;

		[ScTaDataCfg(19, ScParamType.SPT_FLOAT)]
		public float Weight;

		[ScTaDataCfg(20, ScParamType.SPT_INT)]
		public int Attack;

		[ScTaDataCfg(21, ScParamType.SPT_INT)]
		public int Hp;

		[ScTaDataCfg(22, ScParamType.SPT_INT)]
		public int Defend;

		[ScTaDataCfg(23, ScParamType.SPT_INT)]
		public int Penetration;

		[ScTaDataCfg(24, ScParamType.SPT_INT)]
		public int AttackSpeed;

		[ScTaDataCfg(25, ScParamType.SPT_INT)]
		public int DissolveCost;

		[ScTaDataCfg(26, ScParamType.SPT_STR)]
		public string Features;

		[ScTaDataCfg(27, ScParamType.SPT_INT)]
		public int BattleId;

		[ScTaDataCfg(28, ScParamType.SPT_STR)]
		public string CureCost;

		[ScTaDataCfg(29, ScParamType.SPT_FLOAT)]
		public float CureTime;

		/// <summary>
		/// Speed (31) is declared before Defence (30).
		/// </summary>
		[ScTaDataCfg(31, ScParamType.SPT_INT)]
		public int Speed;

		[ScTaDataCfg(30, ScParamType.SPT_INT)]
		public int Defence;

		[ScTaDataCfg(32, ScParamType.SPT_FLOAT)]
		public float fight;

		[ScTaDataCfg(33, ScParamType.SPT_FLOAT)]
		public float coefATK;

		[ScTaDataCfg(34, ScParamType.SPT_FLOAT)]
		public float coefHP;

		[ScTaDataCfg(35, ScParamType.SPT_FLOAT)]
		public float exp;

		[ScTaDataCfg(36, ScParamType.SPT_INT)]
		public int fakeArmo;

		[ScTaDataCfg(38, ScParamType.SPT_INT)]
		public int barrackAdd;

		[ScTaDataCfg(39, ScParamType.SPT_INT)]
		public int armyType;

		[ScTaDataCfg(40, ScParamType.SPT_STR)]
		public string Restrain;

		[ScTaDataCfg(41, ScParamType.SPT_STR)]
		public string Restrained;
	}

	/// <summary>
	/// Two float fields, with no [Serializable] attribute.
	/// </summary>
	public class ScPVEAddcoef : ScData
	{
		[ScTaDataCfg(1, ScParamType.SPT_FLOAT)]
		public float MoraleBonusFactor;

		[ScTaDataCfg(2, ScParamType.SPT_FLOAT)]
		public float PhysiqueBonusFactor;
	}

	/// <summary>
	/// A single int field; it implements IScEntityData with an empty FillAIForAIer.
	/// </summary>
	[Serializable]
	public class ScActMonster : ScData, IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int value;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{
		}
	}

	/// <summary>
	/// Unlike ScActMonster, it has no [Serializable] attribute; its numbers run 1 to 7 without
	/// gaps.
	/// </summary>
	public class ScActMonsterRule : ScData, IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_STR)]
		public string name;

		[ScTaDataCfg(2, ScParamType.SPT_STR)]
		public string soilder;

		[ScTaDataCfg(3, ScParamType.SPT_STR)]
		public string formation;

		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int findAward;

		[ScTaDataCfg(5, ScParamType.SPT_INT)]
		public int joinAward;

		[ScTaDataCfg(6, ScParamType.SPT_INT)]
		public int killAward;

		[ScTaDataCfg(7, ScParamType.SPT_INT)]
		public int picture;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{
		}
	}

	/// <summary>
	/// Numbers 8 to 17 are unassigned; idle_art is tagged 18 and held as an int.
	/// </summary>
	[Serializable]
	public class ScMobaBuildingRule : ScData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int sceneEntryType;

		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int camp;

		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int size;

		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int x_coord;

		[ScTaDataCfg(5, ScParamType.SPT_INT)]
		public int y_coord;

		[ScTaDataCfg(6, ScParamType.SPT_STR)]
		public string name;

		[ScTaDataCfg(7, ScParamType.SPT_INT)]
		public int art;

		[ScTaDataCfg(18, ScParamType.SPT_INT)]
		public int idle_art;
	}

	/// <summary>
	/// Matches ScMobaBuildingRule without camp, so its numbers shift down by one. Here idle_art is
	/// a string tagged 17, and icon (7) is declared last.
	/// </summary>
	[Serializable]
	public class ScGuildWarBuildingRule : ScData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int sceneEntryType;

		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int size;

		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int x_coord;

		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int y_coord;

		[ScTaDataCfg(5, ScParamType.SPT_STR)]
		public string name;

		[ScTaDataCfg(6, ScParamType.SPT_INT)]
		public int art;

		[ScTaDataCfg(17, ScParamType.SPT_STR)]
		public string idle_art;

		[ScTaDataCfg(7, ScParamType.SPT_STR)]
		public string icon;
	}
}
