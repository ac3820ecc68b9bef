/*
 * Declares plain row classes, all deriving from ScData and holding only public fields. Each field
 * carries a ScTaDataCfg attribute that pairs a number with a ScParamType, and that type always
 * matches the field's C# type: SPT_STR for string, SPT_INT for int, SPT_FLOAT for float and
 * SPT_BOOL for bool. Within each class the numbers are unique, but they often leave gaps and do
 * not always follow declaration order. Several classes also implement IScEntityData through
 * FillAIForAIer, and every one of those bodies is empty. None of the classes has a constructor or
 * logic, and none refers to another.
 */
using UnityEngine;
using System;

namespace Bravetec
{
/// <summary>
/// The three effect groups (ArmyType, AttrType, DefaultValue, GrowValue with suffixes 1, 2 and 3)
/// sit at ScTaDataCfg numbers 10–13, 14–17 and 18–21. Each group advances by four, so the first
/// number after the last group is 22. Numbers 2 and 3 are not used by this class.
/// </summary>
[Serializable]
public class ScPassiveSkillData: ScData
	{
		[ScTaDataCfg(1, ScParamType.SPT_STR)]
		public string SkillName;
		[ScTaDataCfg(4, ScParamType.SPT_STR)]
		public string SkillDes;
		/// <summary>
		/// sign is declared between SkillDes (4) and AttriText (5) but carries number 7. Here, as
		/// elsewhere in the file, the attribute number and not the field's position is what differs
		/// from declaration order.
		/// </summary>
		[ScTaDataCfg(7, ScParamType.SPT_INT)]
		public int sign;
		[ScTaDataCfg(5, ScParamType.SPT_STR)]
		public string AttriText;
		[ScTaDataCfg(6, ScParamType.SPT_STR)]
		public string SkillIcon;
		[ScTaDataCfg(8, ScParamType.SPT_INT)]
		public int ActiveCondition;
		[ScTaDataCfg(9, ScParamType.SPT_INT)]
		public int Coef;
		[ScTaDataCfg(10, ScParamType.SPT_INT)]
		public int ArmyType1;
		[ScTaDataCfg(11, ScParamType.SPT_INT)]
		public int AttrType1;
		/// <summary>
		/// DefaultValue and GrowValue fields are floats tagged SPT_FLOAT, while each group's
		/// ArmyType and AttrType are ints tagged SPT_INT.
		/// </summary>
		[ScTaDataCfg(12, ScParamType.SPT_FLOAT)]
		public float DefaultValue1;
		[ScTaDataCfg(13, ScParamType.SPT_FLOAT)]
		public float GrowValue1;
		[ScTaDataCfg(14, ScParamType.SPT_INT)]
		public int ArmyType2;
		[ScTaDataCfg(15, ScParamType.SPT_INT)]
		public int AttrType2;
		[ScTaDataCfg(16, ScParamType.SPT_FLOAT)]
		public float DefaultValue2;
		[ScTaDataCfg(17, ScParamType.SPT_FLOAT)]
		public float GrowValue2;
		[ScTaDataCfg(18, ScParamType.SPT_INT)]
		public int ArmyType3;
		[ScTaDataCfg(19, ScParamType.SPT_INT)]
		public int AttrType3;
		[ScTaDataCfg(20, ScParamType.SPT_FLOAT)]
		public float DefaultValue3;
		[ScTaDataCfg(21, ScParamType.SPT_FLOAT)]
		public float GrowValue3;
	}

/// <summary>
/// This class implements IScEntityData as well as extending ScData. Its numbers skip 5, 7 and 10,
/// so only eight of the numbers 1–11 have a field.
/// </summary>
public class ScPveMonsterData: ScData , IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_STR)]
		public string name;
		[ScTaDataCfg(2, ScParamType.SPT_STR)]
		public string picture;
		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int attCount;
		/// <summary>
		/// freshTime is stored as a string, so any conversion into a time value happens outside
		/// this class.
		/// </summary>
		[ScTaDataCfg(4, ScParamType.SPT_STR)]
		public string freshTime;
		[ScTaDataCfg(6, ScParamType.SPT_INT)]
		public int countDown;
		[ScTaDataCfg(8, ScParamType.SPT_INT)]
		public int battleId;
		[ScTaDataCfg(9, ScParamType.SPT_INT)]
		public int fight;
		[ScTaDataCfg(11, ScParamType.SPT_INT)]
		public int dropShow;

		/// <summary>
		/// This implements IScEntityData. The body ignores both aier and paras and returns at once,
		/// so calling it on this row changes nothing. The same empty body appears in every
		/// IScEntityData class in this file.
		/// </summary>
		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{

		}
	
	}

/// <summary>
/// MaxLevel is declared after AddFight but uses number 3, which falls between Level (2) and
/// CategoryId (4). Every number from 1 to 16 is used exactly once.
/// </summary>
[Serializable]
public class ScTalentData: ScData 
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int TechId;
		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int Level;
		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int CategoryId;
		/// <summary>
		/// Coordinate, UnlockCondition and ArmyType are plain strings here, so any structure inside
		/// them is interpreted by callers.
		/// </summary>
		[ScTaDataCfg(5, ScParamType.SPT_STR)]
		public string Coordinate;
		[ScTaDataCfg(6, ScParamType.SPT_STR)]
		public string Icon;
		[ScTaDataCfg(7, ScParamType.SPT_STR)]
		public string Name;
		[ScTaDataCfg(8, ScParamType.SPT_STR)]
		public string Dese;
		[ScTaDataCfg(9, ScParamType.SPT_STR)]
		public string UnlockCondition;
		[ScTaDataCfg(10, ScParamType.SPT_STR)]
		public string ArmyType;
		/// <summary>
		/// AttrType is an int, while ArmyType just above is a string. In ScPassiveSkillData, the
		/// ArmyType fields are ints.
		/// </summary>
		[ScTaDataCfg(11, ScParamType.SPT_INT)]
		public int AttrType;
		[ScTaDataCfg(12, ScParamType.SPT_FLOAT)]
		public float Value;
		[ScTaDataCfg(13, ScParamType.SPT_INT)]
		public int AddFight;
		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int MaxLevel;
		[ScTaDataCfg(14, ScParamType.SPT_INT)]
		public int Sign;
		[ScTaDataCfg(15, ScParamType.SPT_INT)]
		public int Global;
		[ScTaDataCfg(16, ScParamType.SPT_STR)]
		public string info;
	}

/// <summary>
/// All three fields are strings at numbers 1–3, so this class declares no numeric field at all.
/// </summary>
[Serializable]
public class ScTalentCategoryData: ScData 
	{
		[ScTaDataCfg(1, ScParamType.SPT_STR)]
		public string UnlockCondition;
		[ScTaDataCfg(2, ScParamType.SPT_STR)]
		public string Icon;
		[ScTaDataCfg(3, ScParamType.SPT_STR)]
		public string Name;
	}

/// <summary>
/// labId, buildLevel and addPower at numbers 1, 2 and 3 form the same leading layout in
/// ScCallUpData, ScClinicData, ScParadeGroundData and ScRadarData. Those five classes differ only
/// from number 4 onward.
/// </summary>
[Serializable]
public class ScTradingPostData: ScData , IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int labId;
		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int buildLevel;
		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int addPower;
		/// <summary>
		/// rate and speedUp are floats, while the remaining fields of this class are ints.
		/// </summary>
		[ScTaDataCfg(4, ScParamType.SPT_FLOAT)]
		public float rate;
		[ScTaDataCfg(5, ScParamType.SPT_INT)]
		public int resNum;
		[ScTaDataCfg(6, ScParamType.SPT_FLOAT)]
		public float speedUp;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{

		}
	
	}


/// <summary>
/// Both color and color2 are stored as strings, so nothing in this class turns them into a Unity
/// Color.
/// </summary>
[Serializable]
public class ScUnionBadgeColorData: ScData 
	{
		[ScTaDataCfg(1, ScParamType.SPT_STR)]
		public string color;
		[ScTaDataCfg(2, ScParamType.SPT_STR)]
		public string color2;
	}

[Serializable]
public class ScUnionBadgeBorderData: ScData 
	{
		[ScTaDataCfg(1, ScParamType.SPT_STR)]
		public string icon;
	}
[Serializable]
public class ScUnionBadgeTotemData: ScData 
	{
		[ScTaDataCfg(1, ScParamType.SPT_STR)]
		public string icon;
	}
[Serializable]
public class ScUnionNumData: ScData 
	{
		/// <summary>
		/// type is a string here, unlike the int type fields of ScUnionBuildingData,
		/// ScResourceRuleData, ScBasicSurfaceData, ScUnionOfficialData and ScMissionData.
		/// </summary>
		[ScTaDataCfg(1, ScParamType.SPT_STR)]
		public string type;
		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int num;
	}
[Serializable]
public class ScUnionGiftExpData: ScData 
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int exp;
		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int reward;
	}

/// <summary>
/// Numbers 1–7 are contiguous. name and serverName are separate string fields, and quality, dropid
/// and exp are ints.
/// </summary>
[Serializable]
public class ScUnionItemData: ScData 
	{
		[ScTaDataCfg(1, ScParamType.SPT_STR)]
		public string name;
		[ScTaDataCfg(2, ScParamType.SPT_STR)]
		public string serverName;
		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int quality;
		[ScTaDataCfg(4, ScParamType.SPT_STR)]
		public string icon;
		[ScTaDataCfg(5, ScParamType.SPT_STR)]
		public string description;
		[ScTaDataCfg(6, ScParamType.SPT_INT)]
		public int dropid;
		[ScTaDataCfg(7, ScParamType.SPT_INT)]
		public int exp;
	}
/// <summary>
/// Numbers 1–20 are used except 15, and icon then jumps to 25, leaving 21–24 unused. needBuild and
/// canMove are two of the three bool fields in the file; the third is ScMissionData.chest.
/// </summary>
[Serializable]
public class ScUnionBuildingData: ScData 
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int type;
		[ScTaDataCfg(2, ScParamType.SPT_BOOL)]
		public bool needBuild;
		[ScTaDataCfg(3, ScParamType.SPT_STR)]
		public string typeIcon;
		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int unlockTime;
		[ScTaDataCfg(5, ScParamType.SPT_INT)]
		public int maxNumber;
		[ScTaDataCfg(6, ScParamType.SPT_STR)]
		public string typeName;
		[ScTaDataCfg(7, ScParamType.SPT_STR)]
		public string name;
		/// <summary>
		/// size is an int, as is the size field of ScWorldCityData, ScEliteMonsterRuleData and
		/// ScMapBuildingData.
		/// </summary>
		[ScTaDataCfg(8, ScParamType.SPT_INT)]
		public int size;
		[ScTaDataCfg(9, ScParamType.SPT_STR)]
		public string picture;
		[ScTaDataCfg(10, ScParamType.SPT_STR)]
		public string resource;
		[ScTaDataCfg(11, ScParamType.SPT_INT)]
		public int buildType;
		[ScTaDataCfg(12, ScParamType.SPT_INT)]
		public int progressBar;
		[ScTaDataCfg(13, ScParamType.SPT_INT)]
		public int maxEnergyPerSec;
		[ScTaDataCfg(14, ScParamType.SPT_INT)]
		public int energyPerPlayer;
		[ScTaDataCfg(16, ScParamType.SPT_INT)]
		public int lastTime;
		[ScTaDataCfg(17, ScParamType.SPT_BOOL)]
		public bool canMove;
		[ScTaDataCfg(18, ScParamType.SPT_STR)]
		public string tip;
		[ScTaDataCfg(19, ScParamType.SPT_INT)]
		public int enableEnergyPerSec;
		[ScTaDataCfg(20, ScParamType.SPT_INT)]
		public int resourceType;
		[ScTaDataCfg(25, ScParamType.SPT_STR)]
		public string icon;
	}
/// <summary>
/// The first three numbers match ScTalentData: TechId 1, Level 2 and MaxLevel 3. The rest do not
/// line up. Coordinate is 4 here against 5 in ScTalentData, and Value is 13 here against 12. A
/// field copied between the two classes therefore needs its attribute number changed as well.
/// </summary>
[Serializable]
public class ScUnionTechData: ScData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int TechId;
		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int Level;
		[ScTaDataCfg(4, ScParamType.SPT_STR)]
		public string Coordinate;
		[ScTaDataCfg(5, ScParamType.SPT_STR)]
		public string Icon;
		[ScTaDataCfg(6, ScParamType.SPT_STR)]
		public string Name;
		[ScTaDataCfg(7, ScParamType.SPT_STR)]
		public string Dese;
		[ScTaDataCfg(8, ScParamType.SPT_STR)]
		public string UnlockCondition;
		[ScTaDataCfg(10, ScParamType.SPT_INT)]
		public int CostTime;
		[ScTaDataCfg(11, ScParamType.SPT_STR)]
		public string ArmyType;
		[ScTaDataCfg(12, ScParamType.SPT_INT)]
		public int AttrType;
		[ScTaDataCfg(13, ScParamType.SPT_FLOAT)]
		public float Value;
		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int MaxLevel;
		[ScTaDataCfg(14, ScParamType.SPT_STR)]
		public string NumberShow;
		/// <summary>
		/// Energy is declared last but carries number 9. That places it between UnlockCondition (8)
		/// and CostTime (10) in number order.
		/// </summary>
		[ScTaDataCfg(9, ScParamType.SPT_INT)]
		public int Energy;
}

[Serializable]
public class ScUnionLanguageData: ScData 
	{
		[ScTaDataCfg(1, ScParamType.SPT_STR)]
		public string language;
	}

/// <summary>
/// This class implements IScEntityData with only two fields: an int at number 1 and a string at
/// number 2.
/// </summary>
[Serializable]
public class ScShowRule: ScData , IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int num;
		[ScTaDataCfg(2, ScParamType.SPT_STR)]
		public string prefab;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{

		}
	
	}

[Serializable]
public class ScCallUpData: ScData , IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int labId;
		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int buildLevel;
		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int addPower;
		/// <summary>
		/// number is an int and speed a float. They follow the shared labId, buildLevel and
		/// addPower layout at numbers 4 and 5.
		/// </summary>
		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int number;
		[ScTaDataCfg(5, ScParamType.SPT_FLOAT)]
		public float speed;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{

		}
	
	}

[Serializable]
public class ScClinicData: ScData , IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int labId;
		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int buildLevel;
		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int addPower;
		/// <summary>
		/// hurt is the only field this class adds beyond the shared leading three.
		/// </summary>
		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int hurt;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{

		}
	
	}

/// <summary>
/// Only numbers 4 and 10 are declared. promptText (10) appears before needChapter (4) in the
/// source.
/// </summary>
[Serializable]
public class ScFunctionData: ScData , IScEntityData
	{
		[ScTaDataCfg(10, ScParamType.SPT_STR)]
		public string promptText;
		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int needChapter;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{

		}
	
	}

/// <summary>
/// Unlike the five classes with labId at number 1, this class starts at number 2, and it leaves 6
/// unused. resShowNumber1 to resShowNumber4 occupy 7–10 in order.
/// </summary>
[Serializable]
public class ScBuildingCoreData: ScData , IScEntityData
	{
		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int buildLevel;
		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int addPower;
		[ScTaDataCfg(4, ScParamType.SPT_FLOAT)]
		public float accelerateMarch;
		[ScTaDataCfg(5, ScParamType.SPT_STR)]
		public string unlockInfo;
		[ScTaDataCfg(7, ScParamType.SPT_INT)]
		public int resShowNumber1;
		[ScTaDataCfg(8, ScParamType.SPT_INT)]
		public int resShowNumber2;
		[ScTaDataCfg(9, ScParamType.SPT_INT)]
		public int resShowNumber3;
		[ScTaDataCfg(10, ScParamType.SPT_INT)]
		public int resShowNumber4;
		[ScTaDataCfg(11, ScParamType.SPT_INT)]
		public int armyNumber;
		/// <summary>
		/// picture is an int here. ScPveMonsterData.picture, ScUnionBuildingData.picture and
		/// ScMapBuildingData.picture are strings, so a value cannot be copied between them without
		/// conversion.
		/// </summary>
		[ScTaDataCfg(12, ScParamType.SPT_INT)]
		public int picture;
		[ScTaDataCfg(13, ScParamType.SPT_INT)]
		public int consulPicture;
		[ScTaDataCfg(14, ScParamType.SPT_INT)]
		public int helpTime;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{

		}
	
	}

/// <summary>
/// size is declared near the end but carries number 5, which falls between backCity (4) and posx
/// (6).
/// </summary>
[Serializable]
public class ScWorldCityData: ScData , IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_STR)]
		public string name;
		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int militaryRank;
		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int frontCity;
		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int backCity;
		[ScTaDataCfg(6, ScParamType.SPT_INT)]
		public int posx;
		[ScTaDataCfg(7, ScParamType.SPT_INT)]
		public int posy;
		[ScTaDataCfg(8, ScParamType.SPT_INT)]
		public int art;
		[ScTaDataCfg(9, ScParamType.SPT_STR)]
		public string icon;
		/// <summary>
		/// battleid, reward and buff are strings. By contrast, ScPveMonsterData.battleId is an int.
		/// </summary>
		[ScTaDataCfg(10, ScParamType.SPT_STR)]
		public string battleid;
		[ScTaDataCfg(11, ScParamType.SPT_STR)]
		public string reward;
		[ScTaDataCfg(12, ScParamType.SPT_STR)]
		public string buff;
		[ScTaDataCfg(13, ScParamType.SPT_INT)]
		public int horYield;
		[ScTaDataCfg(5, ScParamType.SPT_INT)]
		public int size;
		[ScTaDataCfg(14, ScParamType.SPT_INT)]
		public int capacity;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{

		}
	
	}

/// <summary>
/// All seven fields share the resource_B prefix and use numbers 1–7 contiguously. Only
/// resource_BAccelItem and resource_BAInfo are strings.
/// </summary>
[Serializable]
public class ScBuildingResourceData: ScData , IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int resource_BId;
		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int resource_BLevel;
		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int resource_BAddFight;
		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int resource_BYield;
		[ScTaDataCfg(5, ScParamType.SPT_INT)]
		public int resource_BCapacity;
		[ScTaDataCfg(6, ScParamType.SPT_STR)]
		public string resource_BAccelItem;
		[ScTaDataCfg(7, ScParamType.SPT_STR)]
		public string resource_BAInfo;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{

		}
	
	}

[Serializable]
public class ScBuildingReviewData: ScData , IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int revtype;
		[ScTaDataCfg(2, ScParamType.SPT_STR)]
		public string revtext;
		/// <summary>
		/// value1 and value2 are strings, while valueShow at number 5 is an int.
		/// </summary>
		[ScTaDataCfg(3, ScParamType.SPT_STR)]
		public string value1;
		[ScTaDataCfg(4, ScParamType.SPT_STR)]
		public string value2;
		[ScTaDataCfg(5, ScParamType.SPT_INT)]
		public int valueShow;
		[ScTaDataCfg(6, ScParamType.SPT_STR)]
		public string otherInfo;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{

		}
	
	}

[Serializable]
public class ScLoginData: ScData , IScEntityData
	{
		/// <summary>
		/// platformId and loginType are ints at numbers 1 and 2, followed by two strings.
		/// </summary>
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int platformId;
		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int loginType;
		[ScTaDataCfg(3, ScParamType.SPT_STR)]
		public string text;
		[ScTaDataCfg(4, ScParamType.SPT_STR)]
		public string icon;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{

		}
	
	}

[Serializable]
public class ScSpyPriceData: ScData , IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int target;
		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int param;
		/// <summary>
		/// price is a string, so any numeric use of it needs parsing by the caller.
		/// </summary>
		[ScTaDataCfg(3, ScParamType.SPT_STR)]
		public string price;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{

		}
	
	}

[Serializable]
public class ScSurNameData: ScData , IScEntityData
	{
		/// <summary>
		/// name is the only field.
		/// </summary>
		[ScTaDataCfg(1, ScParamType.SPT_STR)]
		public string name;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{

		}
	
	}

[Serializable]
public class ScParadeGroundData: ScData , IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int labId;
		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int buildLevel;
		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int addPower;
		/// <summary>
		/// addlimit is the one int this class adds after the shared leading three.
		/// </summary>
		[ScTaDataCfg(4, ScParamType.SPT_INT)]
		public int addlimit;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{

		}
	
	}

[Serializable]
public class ScRadarData: ScData , IScEntityData
	{
		[ScTaDataCfg(1, ScParamType.SPT_INT)]
		public int labId;
		[ScTaDataCfg(2, ScParamType.SPT_INT)]
		public int buildLevel;
		[ScTaDataCfg(3, ScParamType.SPT_INT)]
		public int addPower;
		/// <summary>
		/// effect is a string here. In the sibling classes, the field at number 4 is an int.
		/// </summary>
		[ScTaDataCfg(4, ScParamType.SPT_STR)]
		public string effect;

		public void FillAIForAIer(ScAIer aier, params object[] paras)
		{

		}
	
	}
	//资源点规则表
	[Serializable]
	public class ScResourceRuleData : ScData
{
	/// <summary>
	/// Numbers 1–8 are contiguous, and every field is an int except name.
	/// </summary>
	[ScTaDataCfg(1, ScParamType.SPT_INT)]
	public int type;
	[ScTaDataCfg(2, ScParamType.SPT_STR)]
	public string name;
	[ScTaDataCfg(3, ScParamType.SPT_INT)]
	public int level;
	[ScTaDataCfg(4, ScParamType.SPT_INT)]
	public int capacity;
	[ScTaDataCfg(5, ScParamType.SPT_INT)]
	public int speedIncrease;
	[ScTaDataCfg(6, ScParamType.SPT_INT)]
	public int baseLevel;
	[ScTaDataCfg(7, ScParamType.SPT_INT)]
	public int duration;
	[ScTaDataCfg(8, ScParamType.SPT_INT)]
	public int picture;
}

[Serializable]
public class ScEliteMonsterRuleData : ScData
{
    /// <summary>
    /// name carries number 3 although it is declared second, and level carries 2 although it is
    /// declared third. Field order and number order swap here.
    /// </summary>
    [ScTaDataCfg(1, ScParamType.SPT_INT)]
    public int tpye;
    [ScTaDataCfg(3, ScParamType.SPT_STR)]
    public string name;
    [ScTaDataCfg(2, ScParamType.SPT_INT)]
    public int level;
    [ScTaDataCfg(4, ScParamType.SPT_STR)]
    public string soilder;
    [ScTaDataCfg(5, ScParamType.SPT_INT)]
    public int size;
    [ScTaDataCfg(6, ScParamType.SPT_INT)]
    public int picture;
    [ScTaDataCfg(7, ScParamType.SPT_STR)]
    public string formation;
    [ScTaDataCfg(8, ScParamType.SPT_INT)]
    public int baselevel;
    /// <summary>
    /// damagepercent and damagedrop are strings, while uniquedrop at number 11 is an int.
    /// </summary>
    [ScTaDataCfg(9, ScParamType.SPT_STR)]
    public string damagepercent;
    [ScTaDataCfg(10, ScParamType.SPT_STR)]
    public string damagedrop;
    [ScTaDataCfg(11, ScParamType.SPT_INT)]
    public int uniquedrop;
}

[Serializable]
public class ScMonsterRuleData : ScData
{
    [ScTaDataCfg(1, ScParamType.SPT_STR)]
    public string name;
    /// <summary>
    /// soilder and formation are strings, just as the same-named fields in ScEliteMonsterRuleData.
    /// </summary>
    [ScTaDataCfg(2, ScParamType.SPT_STR)]
    public string soilder;
    [ScTaDataCfg(3, ScParamType.SPT_STR)]
    public string formation;
    /// <summary>
    /// The remaining fields from number 4 to number 11 are all ints.
    /// </summary>
    [ScTaDataCfg(4, ScParamType.SPT_INT)]
    public int firstKill;
    [ScTaDataCfg(5, ScParamType.SPT_INT)]
    public int joinAward;
    [ScTaDataCfg(6, ScParamType.SPT_INT)]
    public int killAward;
    [ScTaDataCfg(7, ScParamType.SPT_INT)]
    public int picture;
    [ScTaDataCfg(8, ScParamType.SPT_INT)]
    public int generalExp;
    [ScTaDataCfg(9, ScParamType.SPT_INT)]
    public int referenceFight;
    [ScTaDataCfg(10, ScParamType.SPT_INT)]
    public int firstKillShow;
    [ScTaDataCfg(11, ScParamType.SPT_INT)]
    public int killAwardShow;
}

[Serializable]
public class ScBasicSurfaceData : ScData
{
    /// <summary>
    /// All five fields are ints at numbers 1–5.
    /// </summary>
    [ScTaDataCfg(1, ScParamType.SPT_INT)]
    public int coordX;
    [ScTaDataCfg(2, ScParamType.SPT_INT)]
    public int coordY;
    [ScTaDataCfg(3, ScParamType.SPT_INT)]
    public int width;
    [ScTaDataCfg(4, ScParamType.SPT_INT)]
    public int height;
    [ScTaDataCfg(5, ScParamType.SPT_INT)]
    public int type;
}

[Serializable]
public class ScArtSettingData : ScData
{
    [ScTaDataCfg(1, ScParamType.SPT_STR)]
    public string name;
    [ScTaDataCfg(2, ScParamType.SPT_STR)]
    public string icon;
    [ScTaDataCfg(3, ScParamType.SPT_STR)]
    public string animation;
}

[Serializable]
public class ScObjectShapeData : ScData
{
    /// <summary>
    /// Nothing in this class requires xMin to be no greater than xMax, or yMin to be no greater
    /// than yMax. The four ints are stored as read.
    /// </summary>
    [ScTaDataCfg(1, ScParamType.SPT_INT)]
    public int xMin;
    [ScTaDataCfg(2, ScParamType.SPT_INT)]
    public int xMax;
    [ScTaDataCfg(3, ScParamType.SPT_INT)]
    public int yMin;
    [ScTaDataCfg(4, ScParamType.SPT_INT)]
    public int yMax;
}

/// <summary>
/// picture (2) is declared before size (1).
/// </summary>
public class ScMapBuildingData : ScData
{
    [ScTaDataCfg(2, ScParamType.SPT_STR)]
    public string picture;
    [ScTaDataCfg(1, ScParamType.SPT_INT)]
    public int size;
}

/// <summary>
/// BuildId at 1, SurfaceType at 4 and name at 5 use the same numbers as in ScFortressData. This
/// class simply omits numbers 2, 3 and 6–8.
/// </summary>
public class ScStrongholdRuleData : ScData
{
    [ScTaDataCfg(1, ScParamType.SPT_INT)]
    public int BuildId;
    [ScTaDataCfg(5, ScParamType.SPT_STR)]
    public string name;
    [ScTaDataCfg(4, ScParamType.SPT_INT)]
    public int SurfaceType;
}
public class ScFortressData : ScData
{
    [ScTaDataCfg(1, ScParamType.SPT_INT)]
    public int BuildId;
    [ScTaDataCfg(5, ScParamType.SPT_STR)]
    public string name;
    [ScTaDataCfg(4, ScParamType.SPT_INT)]
    public int SurfaceType;
    /// <summary>
    /// Xcoord and Ycoord fill numbers 2 and 3, which ScStrongholdRuleData leaves unused.
    /// </summary>
    [ScTaDataCfg(2, ScParamType.SPT_INT)]
    public int Xcoord;
    [ScTaDataCfg(3, ScParamType.SPT_INT)]
    public int Ycoord;
    [ScTaDataCfg(6, ScParamType.SPT_INT)]
    public int LockType;
    [ScTaDataCfg(7, ScParamType.SPT_INT)]
    public int SurfaceId;
    [ScTaDataCfg(8, ScParamType.SPT_INT)]
    public int UnionBuff;
}
public class ScUnionOfficialData : ScData
{
    [ScTaDataCfg(1, ScParamType.SPT_INT)]
    public int cityid;
    [ScTaDataCfg(2, ScParamType.SPT_STR)]
    public string name;
    [ScTaDataCfg(3, ScParamType.SPT_INT)]
    public int type;
    /// <summary>
    /// isLord is an int, not a bool.
    /// </summary>
    [ScTaDataCfg(4, ScParamType.SPT_INT)]
    public int isLord;
    [ScTaDataCfg(5, ScParamType.SPT_INT)]
    public int buffid;
    [ScTaDataCfg(6, ScParamType.SPT_STR)]
    public string icon;
    /// <summary>
    /// CdTime is an int at number 7, the last number used in this class.
    /// </summary>
    [ScTaDataCfg(7, ScParamType.SPT_INT)]
    public int CdTime;
}

/// <summary>
/// 击杀世界怪的官职信息表
/// </summary>
public class ScOfficialData : ScData
{
    [ScTaDataCfg(1, ScParamType.SPT_STR)]
    public string name;
    [ScTaDataCfg(2, ScParamType.SPT_INT)]
    public int grade;
    [ScTaDataCfg(3, ScParamType.SPT_INT)]
    public int buffid;
    /// <summary>
    /// appointGrade is a string, while grade at number 2 is an int.
    /// </summary>
    [ScTaDataCfg(4, ScParamType.SPT_STR)]
    public string appointGrade;
    [ScTaDataCfg(5, ScParamType.SPT_INT)]
    public int privilega;
    [ScTaDataCfg(6, ScParamType.SPT_STR)]
    public string icon;
}

/// <summary>
/// 军衔规则表
/// </summary>
public class ScMilitaryRankData : ScData
{
    /// <summary>
    /// Number 9 is unused. condition1 to condition3 sit at 3–5.
    /// </summary>
    [ScTaDataCfg(1, ScParamType.SPT_INT)]
    public int rankLevel;
    [ScTaDataCfg(2, ScParamType.SPT_INT)]
    public int rankGrade;
    [ScTaDataCfg(3, ScParamType.SPT_INT)]
    public int condition1;
    [ScTaDataCfg(4, ScParamType.SPT_INT)]
    public int condition2;
    [ScTaDataCfg(5, ScParamType.SPT_INT)]
    public int condition3;
    /// <summary>
    /// levelupConsume and rankEffect are strings, while levelupRate and rankPKvalue are ints.
    /// </summary>
    [ScTaDataCfg(6, ScParamType.SPT_STR)]
    public string levelupConsume;
    [ScTaDataCfg(7, ScParamType.SPT_INT)]
    public int levelupRate;
    [ScTaDataCfg(8, ScParamType.SPT_STR)]
    public string rankEffect;
    [ScTaDataCfg(10, ScParamType.SPT_INT)]
    public int rankPKvalue;
    [ScTaDataCfg(11, ScParamType.SPT_STR)]
    public string icon;
    [ScTaDataCfg(12, ScParamType.SPT_STR)]
    public string name;
}

[Serializable]
public class ScMissionData : ScData
{
    [ScTaDataCfg(1, ScParamType.SPT_INT)]
    public int type;
    [ScTaDataCfg(2, ScParamType.SPT_INT)]
    public int type2;
    [ScTaDataCfg(3, ScParamType.SPT_INT)]
    public int recommend;
    [ScTaDataCfg(4, ScParamType.SPT_STR)]
    public string title;
    [ScTaDataCfg(5, ScParamType.SPT_STR)]
    public string description;
    [ScTaDataCfg(6, ScParamType.SPT_STR)]
    public string icon;
    [ScTaDataCfg(7, ScParamType.SPT_STR)]
    public string openCondition;
    [ScTaDataCfg(8, ScParamType.SPT_STR)]
    public string closeCondition;
    [ScTaDataCfg(9, ScParamType.SPT_INT)]
    public int playerLevel;
    /// <summary>
    /// level and pid are strings, while playerLevel at number 9 is an int.
    /// </summary>
    [ScTaDataCfg(10, ScParamType.SPT_STR)]
    public string level;
    [ScTaDataCfg(11, ScParamType.SPT_STR)]
    public string pid;
    [ScTaDataCfg(12, ScParamType.SPT_INT)]
    public int conditionType;
    [ScTaDataCfg(13, ScParamType.SPT_INT)]
    public int number;
    [ScTaDataCfg(14, ScParamType.SPT_STR)]
    public string param;
    [ScTaDataCfg(15, ScParamType.SPT_STR)]
    public string item;
    [ScTaDataCfg(16, ScParamType.SPT_STR)]
    public string money;
    /// <summary>
    /// startTime and endTime are kept as strings.
    /// </summary>
    [ScTaDataCfg(17, ScParamType.SPT_STR)]
    public string startTime;
    [ScTaDataCfg(18, ScParamType.SPT_STR)]
    public string endTime;
    [ScTaDataCfg(19, ScParamType.SPT_INT)]
    public int tab;
    /// <summary>
    /// chest is a bool. Number 21 is unused between chest (20) and guideStartId (22).
    /// </summary>
    [ScTaDataCfg(20, ScParamType.SPT_BOOL)]
    public bool chest;
    [ScTaDataCfg(22, ScParamType.SPT_INT)]
    public int guideStartId;
    [ScTaDataCfg(23, ScParamType.SPT_INT)]
    public int guideType;
    [ScTaDataCfg(24, ScParamType.SPT_INT)]
    public int worldMap;
    [ScTaDataCfg(25, ScParamType.SPT_INT)]
    public int activePoint;
}

[Serializable]
public class ScMilitarytActionData : ScData
{
    [ScTaDataCfg(1, ScParamType.SPT_STR)]
    public string missionName;
    [ScTaDataCfg(2, ScParamType.SPT_INT)]
    public int missionType;
    [ScTaDataCfg(3, ScParamType.SPT_INT)]
    public int missionQty;
    [ScTaDataCfg(4, ScParamType.SPT_STR)]
    public string missionIcon;
    /// <summary>
    /// Numbers 5–7 are unused. item and money are strings, just as the same-named ScMissionData
    /// fields, which use numbers 15 and 16.
    /// </summary>
    [ScTaDataCfg(8, ScParamType.SPT_STR)]
    public string item;
    [ScTaDataCfg(9, ScParamType.SPT_STR)]
    public string money;
}

/// <summary>
/// 军事行动新手引导数据
/// </summary>
[Serializable]
public class ScMissionTutorialData : ScData
{
    [ScTaDataCfg(1, ScParamType.SPT_STR)]
    public string command;
    /// <summary>
    /// Both command and param are strings at numbers 1 and 2.
    /// </summary>
    [ScTaDataCfg(2, ScParamType.SPT_STR)]
    public string param;
}

/// <summary>
/// 交易所道具兑换数据
/// </summary>
[Serializable]
public class ScItemExchangeListData : ScData
{
    /// <summary>
    /// itemID is a string, not an int.
    /// </summary>
    [ScTaDataCfg(1, ScParamType.SPT_STR)]
    public string itemID;
}
}
