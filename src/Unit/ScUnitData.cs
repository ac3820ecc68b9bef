/*
 * Defines table-row data classes whose public fields carry ScTaDataCfg column indices and value
 * types, plus ScUnitBonus, which builds modified copies of unit and weapon rows.
 * ScUnitData.FillAIForAIer parses the break-HP and size strings into cached fields and adds a move
 * AI for units with positive speed. ScUnitData.Clone copies the table fields, and ToProtoMsg packs
 * a subset into a protobuf message. The other row classes have empty FillAIForAIer methods, so
 * they add no AI. ScUnitBonus starts from a clone and replaces selected stats with its own values.
 */
using System;
using System.Globalization;
using FMath = Fixedpoint.FMath;

namespace Bravetec.Unit
{
	[Serializable]
    public class ScUnitData : ScData, IScEntityData
    {
        /// <summary>
        /// Each ScTaDataCfg gives a column index and a parameter type. In this class the indices
        /// run from 0 to 37 in declaration order with none skipped.
        /// </summary>
        [ScTaDataCfg(0, ScParamType.SPT_INT)]
        public int _unitTableId;// int	训练衍生英雄//编号	:
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int _unitArmyType;// int	单位类型	:兵种类型
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int _unitArmyLevel;// int	单位兵种等级	:
        [ScTaDataCfg(3, ScParamType.SPT_STR)]
        public string _unitName;// string	单位名称	:
        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string _unitNameLabel;// string	单位名称	:
        [ScTaDataCfg(5, ScParamType.SPT_STR)]
        public string _unitDesLabel;
        [ScTaDataCfg(6, ScParamType.SPT_INT)]
        public int _unitBattleId;// int	单位编号	:单位编号
        [ScTaDataCfg(7, ScParamType.SPT_INT)]
        public int _unitType;//int	单位类型	:W载具 R步行 H飞机 I步战 F飞机
        [ScTaDataCfg(8, ScParamType.SPT_BOOL)]
        public bool _unitCreateFire;// bool	生产火力	:是否生产火力
        [ScTaDataCfg(9, ScParamType.SPT_FLOAT)]
        public float _unitMaxHp;// int	hpMax	:生命上线
        [ScTaDataCfg(10, ScParamType.SPT_FLOAT)]
        public float _unitDefense;
        [ScTaDataCfg(11, ScParamType.SPT_INT)]
        public int _unitDefenseType;// int	Def	:单位防御值
        [ScTaDataCfg(12, ScParamType.SPT_STR)]
        public string _unitWeapons;// int	unitWeapons	:
        [ScTaDataCfg(13, ScParamType.SPT_FLOAT)]
        public float _unitWeaponCoef1;// float	unitWeaponCof	:
        [ScTaDataCfg(14, ScParamType.SPT_INT)]
        public int _unitWeapon2;// int	unitWeapon2	:
        [ScTaDataCfg(15, ScParamType.SPT_FLOAT)]
        public float _unitWeaponCoef2;// e_float	unitWeaponCof2	:
        [ScTaDataCfg(16, ScParamType.SPT_INT)]
        public int _unitSpecialSkill;// int	unitSkillEff	:
        [ScTaDataCfg(17, ScParamType.SPT_FLOAT)]
        public float _unitSpeed;// float	Speed	:移动速度
        [ScTaDataCfg(18, ScParamType.SPT_FLOAT)]
        public float _unitVisionRadius;// int	VisionRadius	:视野显示范围
        [ScTaDataCfg(19, ScParamType.SPT_INT)]
        public int _unitAIType;// int	AI类型	:单位AIID
        [ScTaDataCfg(20, ScParamType.SPT_STR)]
        public string _unitSize = "1";// string	Size	:大小
        [ScTaDataCfg(21, ScParamType.SPT_FLOAT)]
        public float _unitHeight;// foat	height	:高度
        [ScTaDataCfg(22, ScParamType.SPT_STR)]
        public string _unitBreakHp;// string	unitBreakHp	:

        /// <summary>
        /// Has no column. It is null until FillAIForAIer fills it and stays null when _unitBreakHp
        /// has no pieces, so readers must allow for null.
        /// </summary>
        public Int32[] _unitBreakHPpercent; // 溃逃的血量触发点

        [ScTaDataCfg(23, ScParamType.SPT_FLOAT)]
        public float _unitBreakTime = 1;// float	stun	:眩晕时间
        [ScTaDataCfg(24, ScParamType.SPT_INT)]
        public int _unitPopulation;// int	CommandPoint	:人口消耗
        [ScTaDataCfg(25, ScParamType.SPT_INT)]
        public int _unitNeedBullet;// int	needBullet	:一次补充的弹药
        [ScTaDataCfg(26, ScParamType.SPT_INT)]
        public int _unitDrop;// int	Drop()	:
        [ScTaDataCfg(27, ScParamType.SPT_STR)]
        public string _unitHpPath;// string	unitHpPath	:
        [ScTaDataCfg(28, ScParamType.SPT_STR)]
        public string _unitHpSize;// string	unitHpSize	:
        [ScTaDataCfg(29, ScParamType.SPT_INT)]
        public int _unitAttackRotateType = 2; //int	unitAttackRotateType	:
        [ScTaDataCfg(30, ScParamType.SPT_FLOAT)]
        public float _unitAttackAngle;// float	AttackAngle	:
        [ScTaDataCfg(31, ScParamType.SPT_FLOAT)]
        public float _unitAttackMinRange = 0; //float	unitAttackMinRange	:
        [ScTaDataCfg(32, ScParamType.SPT_STR)]
        public string _unitPrefab;// string	unitPrefab	:
        [ScTaDataCfg(33, ScParamType.SPT_STR)]
        public string _unitIcon;// string	unitIcon	:
        [ScTaDataCfg(34, ScParamType.SPT_STR)]
        public string _unitSoldierIcon;// string	unitSoldierIcon	:
        [ScTaDataCfg(35, ScParamType.SPT_STR)]
        public string _unitTravelableTags;// string	Travelablellist	:
        [ScTaDataCfg(36, ScParamType.SPT_INT)]
        public int _unit_attack_weight = 0;// 载具攻击加权
        [ScTaDataCfg(37, ScParamType.SPT_INT)]
        public int _unit_eliteParam = 0;// 精英参数

        /// <summary>
        /// LogicAIID, MoveSpeed and maxHp have no ScTaDataCfg column and are neither copied by
        /// Clone nor written by ToProtoMsg.
        /// </summary>
        public Int32 LogicAIID; //单位AIID	

        public float MoveSpeed;

        public Int32 maxHp;

        /// <summary>
        /// Parsed from _unitSize by FillAIForAIer; null until then, and left null when _unitSize is
        /// null or empty.
        /// </summary>
        public System.Collections.Generic.List<UnitSize> Sizes = null;

        /// <summary>
        /// Each cache is built only while it is null, so a non-empty result is parsed once per
        /// instance. An empty break-HP list stays null and is checked again on every call. A clone
        /// starts with both caches empty and parses its own strings.
        /// </summary>
        public virtual void FillAIForAIer(ScAIer aier, params object[] paras)
        {
            if (_unitBreakHPpercent == null)
            {
                // _unitBreakHp is split on ';', and each piece must parse as an int or int.Parse
                // throws. A null or empty string and empty pieces are skipped.
                string[] hpStr = string.IsNullOrEmpty(_unitBreakHp) ? new string[0] : _unitBreakHp.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (hpStr.Length != 0)
                {
                    _unitBreakHPpercent = new int[ hpStr.Length];
                    for (int i = 0, n = hpStr.Length; i < n; i++)
                    {
                        _unitBreakHPpercent[i] = int.Parse(hpStr[i]);
                    }
                }
            }

            if (Sizes == null)
            {
                if (!string.IsNullOrEmpty(_unitSize))
                {
                    Sizes = new System.Collections.Generic.List<UnitSize>();
                    // Pieces are split on '|': one part is a size with offset 0, two parts are
                    // offset then size, and three or more are skipped. "0.5|2;3" gives (0.5, 2)
                    // and (0, 3). Unlike the break-HP parse, empty pieces are kept, so a trailing
                    // ';' sends an empty string to float.Parse, which throws FormatException.
                    // InvariantCulture makes '.' the decimal mark on any locale.
                    string[] size_array = _unitSize.Split(';');
                    for (int i = 0, n = size_array.Length; i < n; i++)
                    {
                        string[] size = size_array[i].Split('|');
                        if (size.Length == 1)
                        {
                            Sizes.Add(new UnitSize(float.Parse(size[0], CultureInfo.InvariantCulture)));
                        }
                        else if (size.Length == 2)
                        {
                            Sizes.Add(new UnitSize(float.Parse(size[0], CultureInfo.InvariantCulture), float.Parse(size[1], CultureInfo.InvariantCulture)));
                        }
                    }
                }
            }

            // Only a speed above 0 adds a ScUnitMove AI; 0 or a negative speed leaves the unit
            // without one.
            if (_unitSpeed > 0) aier.AddAI(aier.CreateAI(typeof(ScUnitMove), (ScAIBase)null));
        }

        /// <summary>
        /// Field-by-field copy. Parsed arrays, Sizes and the runtime fields are not copied, so a
        /// clone reparses its strings.
        /// </summary>
        public ScUnitData Clone()
        {
            // Only fields declared in this class are copied; the inherited id is not assigned
            // here.
            ScUnitData copyUnitdata = new ScUnitData();
            copyUnitdata._unitTableId = _unitTableId;
            copyUnitdata._unitArmyType = _unitArmyType;
            copyUnitdata._unitArmyLevel = _unitArmyLevel;
            copyUnitdata._unitName = _unitName;
            copyUnitdata._unitNameLabel = _unitNameLabel;
            copyUnitdata._unitDesLabel = _unitDesLabel;
            copyUnitdata._unitBattleId = _unitBattleId;
            copyUnitdata._unitType = _unitType;
            copyUnitdata._unitCreateFire = _unitCreateFire;
            copyUnitdata._unitMaxHp = _unitMaxHp;
            copyUnitdata._unitDefense = _unitDefense;
            copyUnitdata._unitDefenseType = _unitDefenseType;
            copyUnitdata._unitWeapons = _unitWeapons;
            copyUnitdata._unitWeaponCoef1 = _unitWeaponCoef1;
            copyUnitdata._unitWeapon2 = _unitWeapon2;
            copyUnitdata._unitWeaponCoef2 = _unitWeaponCoef2;
            copyUnitdata._unitSpecialSkill = _unitSpecialSkill;
            copyUnitdata._unitSpeed = _unitSpeed;
            copyUnitdata._unitVisionRadius = _unitVisionRadius;
            copyUnitdata._unitAIType = _unitAIType;
            copyUnitdata._unitBreakHp = _unitBreakHp;
            copyUnitdata._unitBreakTime = _unitBreakTime;
            copyUnitdata._unitPopulation = _unitPopulation;
            copyUnitdata._unitNeedBullet = _unitNeedBullet;
            copyUnitdata._unitDrop = _unitDrop;
            copyUnitdata._unitPrefab = _unitPrefab;
            copyUnitdata._unitSoldierIcon = _unitSoldierIcon;
            copyUnitdata._unitIcon = _unitIcon;
            copyUnitdata._unitHpPath = _unitHpPath;
            copyUnitdata._unitHpSize = _unitHpSize;
            copyUnitdata._unitTravelableTags = _unitTravelableTags;
            copyUnitdata._unitSize = _unitSize;
            copyUnitdata._unitHeight = _unitHeight;
            copyUnitdata._unitAttackRotateType = _unitAttackRotateType;
            copyUnitdata._unitAttackMinRange = _unitAttackMinRange;
            copyUnitdata._unitAttackAngle = _unitAttackAngle;
            copyUnitdata._unit_eliteParam = _unit_eliteParam;
            copyUnitdata._unit_attack_weight = _unit_attack_weight;
            return copyUnitdata;
        }

        /// <summary>
        /// Packs 17 fields into PBUnitData, with floats passed as-is and ints cast to uint. Unless
        /// compiled as checked, a negative int wraps, e.g. -1 becomes 4294967295. Names, prefab,
        /// icon, size and break-HP strings are not sent.
        /// </summary>
        public ProtoMsg.PBUnitData ToProtoMsg()
        {
            ProtoMsg.PBUnitData data = new ProtoMsg.PBUnitData();
            data.attackAngle = _unitAttackAngle;
            data.attackMinRange = _unitAttackMinRange;
            data.attackRotateType = (uint)_unitAttackRotateType;
            data.defense = _unitDefense;
            data.defenseType = (uint)_unitDefenseType;
            data.drop = (uint)_unitDrop;
            data.id = (uint)id;
            data.maxHp = _unitMaxHp;
            data.needBullet = (uint)_unitNeedBullet;
            data.population = (uint)_unitPopulation;
            data.specialSkill = (uint)_unitSpecialSkill;
            data.speed = _unitSpeed;
            data.visionRadius = _unitVisionRadius;
            data.weapon2 = (uint)_unitWeapon2;
            data.weaponCoef1 = _unitWeaponCoef1;
            data.weaponCoef2 = _unitWeaponCoef2;
            data.weapons = _unitWeapons;
            return data;
        }

        /// <summary>
        /// One entry of the size list. Offset is 0 when the config piece gives only a size.
        /// </summary>
        public class UnitSize
        {
            public float Offset;
            public float Size;

            public UnitSize(float size)
            {
                Offset = 0;
                Size = size;
            }

            /// <summary>
            /// Argument order follows the config piece: offset first, then size.
            /// </summary>
            public UnitSize(float offset, float size)
            {
                Offset = offset;
                Size = size;
            }
        }
    }

    /// <summary>
    /// Construction row mapped to columns 0 to 10. Its FillAIForAIer is empty, so no AI is added.
    /// </summary>
    public class ScUnitConstructionData : ScData, IScEntityData
    {
        [ScTaDataCfg(0, ScParamType.SPT_INT)]
        public int _unitConstrctionTableId;// int	训练衍生英雄//编号	:
        [ScTaDataCfg(1, ScParamType.SPT_STR)]
        public string _unitConstructionName;
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int _unitConstructionBattleId;// int	单位编号	:单位编号
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int _unitConstructionType;//int	单位类型	:W载具 R步行 H飞机 I步战 F飞机
        [ScTaDataCfg(4, ScParamType.SPT_FLOAT)]
        public float _unitConstructionMaxHp;// int	hpMax	:生命上线
        [ScTaDataCfg(5, ScParamType.SPT_FLOAT)]
        public float _unitConstructionDefense;
        [ScTaDataCfg(6, ScParamType.SPT_INT)]
        public int _unitConstructionDefenseType;// int	Def	:单位防御值
        [ScTaDataCfg(7, ScParamType.SPT_INT)]
        public int _unitConstructionAI;// int	AI类型	:单位AIID
        [ScTaDataCfg(8, ScParamType.SPT_INT)]
        public int _unitConstrucionLevel;// int	单位建筑等级	:单位建筑等级
        [ScTaDataCfg(9, ScParamType.SPT_INT)]
        public int _unitConstructionBouns;// int	弹药燃油获得量	:弹药燃油获得量
        [ScTaDataCfg(10, ScParamType.SPT_STR)]
        public string _unitConstuctionPrefab;// string	unitPrefab	:

        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {
        }
    }

    /// <summary>
    /// Defense row whose first ScTaDataCfg argument does not follow declaration order: columns 13,
    /// 5, 15, 9, 18, 19 and 16 are declared after 22, and column 21 has no field. Keep each index
    /// unique when adding fields.
    /// </summary>
    public class ScUnitDefenseData : ScData, IScEntityData
    {
        [ScTaDataCfg(0, ScParamType.SPT_INT)]
        public int _unitDefenseTableId;// int	单位编号	:单位编号
        [ScTaDataCfg(1, ScParamType.SPT_STR)]
        public string _unitCfgName;
        [ScTaDataCfg(2, ScParamType.SPT_STR)]
        public string _unitDefenseName;// string	单位名称	:

        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int _unitDefenseBattleId;// int	单位编号	:单位编号
        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int _unitDefenseType;//int	单位类型	:W载具 R步行 H飞机 I步战 F飞机
        [ScTaDataCfg(6, ScParamType.SPT_FLOAT)]
        public float _unitDefenseMaxHp;// int	hpMax	:生命上线
        [ScTaDataCfg(7, ScParamType.SPT_FLOAT)]
        public float _unitDefenseDefV;// int	Def	:单位防御值
        [ScTaDataCfg(8, ScParamType.SPT_INT)]
        public int _unitDefenseArmType;
        [ScTaDataCfg(10, ScParamType.SPT_INT)]
        public int _unitDefenseSpecialSkill;// int	unitSkillEff	:
        [ScTaDataCfg(11, ScParamType.SPT_INT)]
        public int _unitDefenseSoltNum;
        [ScTaDataCfg(12, ScParamType.SPT_STR)]
        public string _unitDefenseSoltContent;
        [ScTaDataCfg(14, ScParamType.SPT_FLOAT)]
        public float _unitDefenseAttackAngle;
        [ScTaDataCfg(17, ScParamType.SPT_INT)]
        public int _unitDefenseBuffId;
        [ScTaDataCfg(20, ScParamType.SPT_STR)]
        public string _unitDefensePrefab;
        [ScTaDataCfg(22, ScParamType.SPT_INT)]
        public int _unitDefenseLevelTag;


        [ScTaDataCfg(13, ScParamType.SPT_FLOAT)]
        public float _unitDefenseWeaponCof1;// float	unitWeaponCof	:
        /// <summary>
        /// Defaults to 0 and is sent as visionBlind through a uint cast.
        /// </summary>
        [ScTaDataCfg(5, ScParamType.SPT_INT)]
        public int _unitVisionBlind = 0;
        [ScTaDataCfg(15, ScParamType.SPT_FLOAT)]
        public float _unitDefenseVision;
        [ScTaDataCfg(9, ScParamType.SPT_INT)]
        public int _unitDefenseAI;
        [ScTaDataCfg(18, ScParamType.SPT_STR)]
        public string _unitDefenseHpPath;
        [ScTaDataCfg(19, ScParamType.SPT_STR)]
        public string _unitDefenseHpSize;
        [ScTaDataCfg(16, ScParamType.SPT_FLOAT)]
        public float _unitDefenseHeight;// foat	height	:高度
        [ScTaDataCfg(23, ScParamType.SPT_FLOAT)]
        public float _unitDefenseBorn;
        [ScTaDataCfg(24, ScParamType.SPT_INT)]
        public int _unit_attack_weight = 0;// 载具攻击加权
        [ScTaDataCfg(25, ScParamType.SPT_INT)]
        public int _unit_eliteParam = 0;// 精英参数

        /// <summary>
        /// Sends ten fields, with int values cast to uint as in ScUnitData.ToProtoMsg. Prefab,
        /// HP-bar, height, attack-weight and elite fields are not included.
        /// </summary>
        public ProtoMsg.PBDefenseData ToProtoMsg()
        {
            ProtoMsg.PBDefenseData data = new ProtoMsg.PBDefenseData();
            data.attackAngle = _unitDefenseAttackAngle;
            data.buffId = (uint)_unitDefenseBuffId;
            data.defV = _unitDefenseDefV;
            data.id = (uint)id;
            data.maxHp = _unitDefenseMaxHp;
            data.soltNum = (uint)_unitDefenseSoltNum;
            data.specialSkill = (uint)_unitDefenseSpecialSkill;
            data.vision = _unitDefenseVision;
            data.visionBlind = (uint)_unitVisionBlind;
            data.weaponCof = _unitDefenseWeaponCof1;
            return data;
        }

        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {
        }
    }

    /// <summary>
    /// Maps columns 1 and 2 only; no field carries column 0.
    /// </summary>
    public class ScUnitTypeCoefData : ScData, IScEntityData
    {
        [ScTaDataCfg(1, ScParamType.SPT_STR)]
        public string _defenseType;
        [ScTaDataCfg(2, ScParamType.SPT_FLOAT)]
        public float _damageCoef;

        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {

        }
    }

    public class ScUnitGroupData : ScData, IScEntityData
    {
        [ScTaDataCfg(1, ScParamType.SPT_STR)]
        public string _UnitGroupName;// string	单位组名字	:
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int _UnitGroupUnitId;// int	单位组里的单位类型	:如1001
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int _UnitGroupNum;
        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int _UnitGroupCD;// int	生成单位的CD	:
        [ScTaDataCfg(5, ScParamType.SPT_BOOL)]
        public bool _UnitGroupCrossFire;// bool	损毁后是否可交叉火力
        [ScTaDataCfg(6, ScParamType.SPT_FLOAT)]
        public float _UnitBornTime;

        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {

        }
    }

    public class ScUnitSfxData : ScData, IScEntityData
    {
        [ScTaDataCfg(1, ScParamType.SPT_STR)]
        public string _UnitSfxIdle;
        [ScTaDataCfg(2, ScParamType.SPT_STR)]
        public string _UnitSfxRun;
        [ScTaDataCfg(3, ScParamType.SPT_STR)]
        public string _UnitSfxAttack;
        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string _UnitSfxStandby;
        [ScTaDataCfg(5, ScParamType.SPT_STR)]
        public string _UnitSfxDie01;

        [ScTaDataCfg(7, ScParamType.SPT_STR)]
        public string _UnitSfxReload;
        [ScTaDataCfg(8, ScParamType.SPT_STR)]
        public string _UnitSfxHurt;
        [ScTaDataCfg(9, ScParamType.SPT_STR)]
        public string _UnitSfxStun;
        [ScTaDataCfg(10, ScParamType.SPT_STR)]
        public string _UnitSfxBorn;
        [ScTaDataCfg(11, ScParamType.SPT_STR)]
        public string _UnitSfxCollection;

        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {

        }

        /// <summary>
        /// Returns the configured string for ten states. SUAS_None, SUAS_DEAD_FLY, SUAS_LANDING and
        /// SUAS_SHOW have no case and return string.Empty. A listed state whose field was never set
        /// returns null, so an empty result can be either.
        /// </summary>
        public string GetStateSfx(ScUnitAnimState animstate)
        {
            string handle = string.Empty;
            switch (animstate)
            {
                case ScUnitAnimState.SUAS_IDLE: handle = _UnitSfxIdle; break;
                case ScUnitAnimState.SUAS_RUN: handle = _UnitSfxRun; break;
                case ScUnitAnimState.SUAS_ATTACK: handle = _UnitSfxAttack; break;
                case ScUnitAnimState.SUAS_STANDBY: handle = _UnitSfxStandby; break;
                case ScUnitAnimState.SUAS_DEAD: handle = _UnitSfxDie01; break;
                case ScUnitAnimState.SUAS_RELOAD: handle = _UnitSfxReload; break;
                case ScUnitAnimState.SUAS_HURT: handle = _UnitSfxHurt; break;
                case ScUnitAnimState.SUAS_STUN: handle = _UnitSfxStun; break;
                case ScUnitAnimState.SUAS_BORN: handle = _UnitSfxBorn; break;
                case ScUnitAnimState.SUAS_CELLECTION: handle = _UnitSfxCollection; break;
            }
            return handle;
        }
    }

    public class ScUnitSfxCountData : ScData, IScEntityData
    {
        [ScTaDataCfg(1, ScParamType.SPT_STR)]
        public string _UnitSfxFile;
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int _UnitSfxActiveCount;
        [ScTaDataCfg(3, ScParamType.SPT_FLOAT)]
        public float _UnitSfxVol;

        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {

        }
    }

    // 临时修改参数类
    public class ScUnitBonus
    {
        /// <summary>
        /// Each field is written as-is over the matching stat by Apply2WeaponData, Apply2UnitData
        /// or ToProtoMsg, not added to it, so a 0 here produces 0.
        /// </summary>
        public float WeaponDamageBonus;
        public float WeaponCDBonus;
        public float WeaponAntiDefBonus;
        public float WeaponReloadBonus;
        public float WeaponRangeBonus;
        public float WeaponMaxRangeBonus;
        public int WeaponClipBonus;

        /// <summary>
        /// UnitDodgeBonus and UnitCriticalBonus reach only ToProtoMsg; Apply2UnitData writes the
        /// other five unit fields.
        /// </summary>
        public float UnitHPBonus;
        public float UnitDefBonus;
        public float UnitDodgeBonus;
        public float UnitCriticalBonus;
        public float UnitVisionBonus;
        public float UnitSpeedBonus;
        public int UnitGroupNeedBulletBonus;

        /// <summary>
        /// Works on a Clone, so the source row is untouched and the copy rebuilds its parsed
        /// caches. _unitMaxHp takes UnitHPBonus directly: a source of 500 with a bonus of 600 gives
        /// 600.
        /// </summary>
        public ScUnitData Apply2UnitData(ScUnitData source)
        {
            ScUnitData copyUnitdata = source.Clone();
            copyUnitdata._unitMaxHp = UnitHPBonus;
            copyUnitdata._unitDefense = UnitDefBonus;
            copyUnitdata._unitVisionRadius = UnitVisionBonus;
            copyUnitdata._unitSpeed = UnitSpeedBonus;
            copyUnitdata._unitNeedBullet = UnitGroupNeedBulletBonus;

            return copyUnitdata;
        }

        /// <summary>
        /// Same pattern for a weapon row: seven fields are replaced on the copy returned by
        /// ScSkillWeaponData.Clone.
        /// </summary>
        public Skill.ScSkillWeaponData Apply2WeaponData(Skill.ScSkillWeaponData source)
        {
            Skill.ScSkillWeaponData copyWeapondata = source.Clone();
            copyWeapondata._wDamage = WeaponDamageBonus;
            copyWeapondata._wShootCD = WeaponCDBonus;
            copyWeapondata._wAntiDefense = WeaponAntiDefBonus;
            copyWeapondata._wReload = WeaponReloadBonus;
            copyWeapondata._wAttackRange = WeaponRangeBonus;
            copyWeapondata._wMaxDistance = WeaponMaxRangeBonus;
            copyWeapondata._wClip = WeaponClipBonus;
            return copyWeapondata;
        }

        /// <summary>
        /// The caller supplies unit_table_id for unitID because ScUnitBonus holds no id of its own.
        /// The two int bonuses wrap when negative on the cast to uint.
        /// </summary>
        public ProtoMsg.PBUnitBonus ToProtoMsg(int unit_table_id)
        {
            ProtoMsg.PBUnitBonus data = new ProtoMsg.PBUnitBonus();
            data.unitCritical = UnitCriticalBonus;
            data.unitDef = UnitDefBonus;
            data.unitDodge = UnitDodgeBonus;
            data.unitGroupNeedBullet = (uint)UnitGroupNeedBulletBonus;
            data.unitHP = UnitHPBonus;
            data.unitID = (uint)unit_table_id;
            data.unitSpeed = UnitSpeedBonus;
            data.unitVision = UnitVisionBonus;
            data.weaponAntiDef = WeaponAntiDefBonus;
            data.weaponCD = WeaponCDBonus;
            data.weaponClip = (uint)WeaponClipBonus;
            data.weaponDamage = WeaponDamageBonus;
            data.weaponMaxRange = WeaponMaxRangeBonus;
            data.weaponRange = WeaponRangeBonus;
            data.weaponReload = WeaponReloadBonus;
            return data;
        }
    }
}
