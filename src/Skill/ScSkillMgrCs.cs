/*
 * Manages the pooled skill entities of a simulation root and reports their creation and removal to
 * the client through one shared ScCreateSkillMsg. Explosions and buffs fill a pooled skillParam
 * and call CreateSkill, which claims a pooled skill, initialises it, starts its AI and queues an
 * add command. CreateEntity does the same from a positional argument array. Every RLateUpdate
 * destroys invalid skills, renumbers the rest by list index, patches pending add commands with
 * those ids, updates each skill and hands the message to the root's collector. Destroying a skill
 * whose add is still pending cancels the add instead of queuing a remove.
 */
using System;
using System.Collections.Generic;
using Bravetec.Unit;
using Bravetec.Util;
using Fixedpoint;
using UnityEngine;

namespace Bravetec.Skill
{
    /// <summary>
    /// Maps an integer index to a skill class. mTypes holds only ScSkillWeapon, so index 0 is the
    /// only one that resolves; every other index returns null.
    /// </summary>
    public class ScDefineSkillTypes: IScAITypeSearcher
    {
        public enum BuffAffectType
        {
            BAT_UNIT_HURT = 0,			    //影响生命
            BAT_UNIT_POINT_FIRE_TARGET,	    //影响点杀状态
            BAT_UNIT_POINT_FIRE_STATE,	    //影响点火状态
            BAT_UNIT_VISION,			    //影响可见性
            BAT_UNIT_HURT_FACTOR,		    //影响受伤百分比
            BAT_UNIT_HP_SHIELD,			    //生命护盾
            BAT_UNIT_STUN_STATE,		    //震惊状态
            BAT_UNIT_BAIT_STATE,		    //诱惑状态
            BAT_UNIT_FORCE_MOVE,		    //强制移动目标
            BAT_UNIT_MOVE_SPEED,		    //影响移动速度
            BAT_UNIT_ADDITION_ATTACK_PERCENT, //附加攻击
            BAT_UNIT_TEAM,					//改变阵营和目标
            BAT_UNIT_ENABLE_ATTACK,			//控制是否可攻击
            BAT_UNIT_LANDING,				//落地 -> 暂时表现不会用
            BAT_UNIT_ACTIVE_AI,				//主动AI -> 适用于所有类型的技能
            BAT_UNIT_IGNORE_HURT,			//无视伤害
            BAT_UNIT_IN_FIRE,			    //处于火焰中
            /// <summary>
            /// Set to 100 explicitly; the members above take 0 through 16 in declaration order.
            /// </summary>
            BAT_UNIT_ATTACK_RADIUS = 100,
        }

        public enum SKillType
        {
            ST_Weapon = 0,			    //武器技能
            ST_Explode,			        //爆炸技能
            ST_Buff,                    //BUFF技能
        }

        public Type GetTypeFromEnum(int index)
        {
            if (mTypes.Length <= 0
                || index < 0
                || index >= mTypes.Length)
            {
                return null;
            }
            return mTypes[index];
        }

        private Type[] mTypes = new Type[]{
            typeof(ScSkillWeapon)
        };
    }

    /// <summary>
    /// Batches the add commands and remove commands for one frame together with the total skill
    /// count. Its entity uid is fixed at 2, and it reports that it may be overwritten.
    /// </summary>
    public class ScCreateSkillMsg : IScMsgBase
    {
        public int SkillCount;
        /// <summary>
        /// One add or remove entry. Remove commands set only InsID, so their other fields keep
        /// whatever the command held when it was claimed.
        /// </summary>
        public class Command : IAstarPooledObject
        {
            public int InsID;
            public int TeamID;
            public Vector3 pos;
            public Vector3 dir;
            public float SubjoinTime;
            public string assetName;

            /// <summary>
            /// Sets every field back to -1, zero or empty.
            /// </summary>
            public void OnEnterPool()
            {
                InsID = -1;
                TeamID = -1;
                pos = Vector3.zero;
                dir = Vector3.zero;
                SubjoinTime = 0f;
                assetName = string.Empty;
            }
        }
        public List<Command> AddCommands = new List<Command>();
        public List<Command> SubCommands = new List<Command>();

        public void SetEntityUID(int uid)
        {
        }

        public int GetEntityUID()
        {
            return 2;
        }

        public ScDefineDisMsgEnum GetDisposeType()
        {
            return ScDefineDisMsgEnum.SDDM_CREATE_SKILL_MSG;
        }

        public bool EnableOverwirte()
        {
            return true;
        }

        /// <summary>
        /// Returns every command to the pool before emptying the lists. SkillCount stays at -1
        /// until RLateUpdate collects a new count.
        /// </summary>
        public void Clear()
        {
            SkillCount = -1;
            for (int i = 0, count = AddCommands.Count; i < count; i++)
            {
                ObjectPool<Command>.Release(AddCommands[i]);
            }
            AddCommands.Clear();

            for (int i = 0, count = SubCommands.Count; i < count; i++)
            {
                ObjectPool<Command>.Release(SubCommands[i]);
            }
            SubCommands.Clear();
        }
    }

    /// <summary>
    /// 技能管理器
    /// </summary>
    public class ScSkillMgr : IScRootRegister, IScEntityMgr
    {
        private ScRoot mRoot;
        /// <summary>
        /// Live skills. Each skill's UID is renumbered to its index here on every RLateUpdate.
        /// </summary>
        private List<ScSkill> mSkills = new List<ScSkill>();
        private List<ScSkill> mDeleteSkills = new List<ScSkill>();
        private List<ScSkill> mTmpAddUnits = new List<ScSkill>();

        private ScDefineSkillTypes mDefineTypes = new ScDefineSkillTypes();

        /// <summary>
        /// Shared outgoing message. Commands pile up across frames until ClearMsg or Clear empties
        /// it.
        /// </summary>
        private ScCreateSkillMsg mSer2CliMsg = new ScCreateSkillMsg();

        /// <summary>
        /// Holds the skill the RLateUpdate loop is working on.
        /// </summary>
        private ScSkill _tmp_skill;

        //cache datas
        private ScTableData<ScSkillExplodeData> mExplodeDatas = null;
        private ScTableData<ScSkillBuffData> mBuffDatas = null;
        /// <summary>
        /// Built on first GetCoef call and never rebuilt.
        /// </summary>
        private Dictionary<string, Fixedpoint.fInt> mCoefMaps = null;


        private ScCollectorMgr mCollectorMgr;
        /// <summary>
        /// Fetched from the root on first access. It is null before Initialize, and every caller
        /// checks for that.
        /// </summary>
        public ScCollectorMgr CollectorMgr { get 
            {
                if (mRoot == null)
                    return null;

                if (mCollectorMgr == null)
                    mCollectorMgr = mRoot.GetMgr<ScCollectorMgr>();

                return mCollectorMgr;
            } 
        }

        #region implements IScRootRegister
        public void Initialize(ScRoot root)
        {
            mRoot = root;
        }

        public void Start()
        {
        }

        public void Pause(float _dt)
        {
        }

        /// <summary>
        /// Walks backwards because DestroyEntity removes each skill from mSkills. Setting
        /// mDefineTypes to null makes GetSearcher return null afterwards.
        /// </summary>
        public void Clear()
        {
            for (int i = mSkills.Count - 1; i >= 0; i--)
            {
                DestroyEntity(mSkills[i]);
            }

            mSer2CliMsg.Clear();
            mDeleteSkills.Clear();
            mTmpAddUnits.Clear();
            mDefineTypes = null;
        }
        #endregion

        public ScRoot GetRoot()
        {
            return mRoot;
        }

        public IScAITypeSearcher GetSearcher()
        {
            return mDefineTypes;
        }

        /// <summary>
        /// Loads the explode table from the root on first use. Both explode overloads call this.
        /// </summary>
        public ScSkillExplodeData GetExplodeData(int id)
        {
            if (mExplodeDatas == null)
            {
                mExplodeDatas = GetRoot().TableMgr.GetTable<ScSkillExplodeData>();
            }
            return mExplodeDatas.GetData(id);
        }

        public ScSkillBuffData GetBuffData(int id)
        {
            if (mBuffDatas == null)
            {
                mBuffDatas = GetRoot().TableMgr.GetTable<ScSkillBuffData>();
            }
            return mBuffDatas.GetData(id);
        }

        /// <summary>
        /// Fills the map once, keyed by each row's _defenseType string; rows must not repeat that
        /// key, because Dictionary.Add throws on a duplicate. A lookup joins the two ids with an
        /// underscore: weapontype 3 and defensetype 5 look up "3_5". A missing key gives a
        /// coefficient of 1.
        /// </summary>
        public Fixedpoint.fInt GetCoef(int weapontype, int defensetype)
        {
            if (mCoefMaps == null)
            {
                mCoefMaps = new Dictionary<string, fInt>();
                ScTableData<ScUnitTypeCoefData> table = GetRoot().TableMgr.GetTable<ScUnitTypeCoefData>();
                foreach (ScUnitTypeCoefData value in table.Data.Values)
                {
                    mCoefMaps.Add(value._defenseType, (Fixedpoint.fInt)value._damageCoef);
                }
            }
           
            Fixedpoint.fInt result_value = (Fixedpoint.fInt)1;
            if (mCoefMaps.TryGetValue(weapontype + "_" + defensetype, out result_value))
                return result_value;
            return (Fixedpoint.fInt)1;
        }

        /// <summary>
        /// 创建爆炸特效
        /// </summary>
        /// <param name="id">爆炸参数的外表id</param>
        /// <param name="pos">爆炸点</param>
        /// <param name="originator">发射单位</param>
        /// <param name="weaponAntiDefense">武器穿甲力-百分比</param>
        /// <param name="attackWeaponCoef">武器基础伤害系数-百分比,与技能外表附带的系数相乘|爆炸系数默认为1</param>
        /// <param name="damageType">武器类型中的伤害类型ID</param>
        /// <param name="inheritDamage">继承爆炸伤害-GodSkill使用,百分比</param>
        /// <param name="inheritBuffLevel">继承Buff等级,如果等级小于0，则不继承</param>
        /// <returns>爆炸AI，需要设置子弹时间，只影响表现，不建议改变伤害特性</returns>
        public ScSkillExplode CreateExplode(int id, UnityEngine.Vector3 pos, ScUnit originator, float weaponAntiDefense, float attackWeaponCoef, int damageType, float inheritDamage = 0f, int inheritBuffLevel = -1)
        {
            //由技能所属的队伍判断敌我
            ScSkill.skillParam p = ObjectPool<ScSkill.skillParam>.Claim();
            // The explosion aims back at the originator's current position. teamid -1 makes
            // CreateSkill take the team from the originator, and subjoinTime -1 is passed through
            // as given.
            p.curPos = (Fixedpoint.fVector3)pos;
            p.targetPos = originator.CurPos;
            p.data = GetExplodeData(id);
            p.originator = originator;
            p.teamid = -1;
            p.weaponAntiDefense = weaponAntiDefense;
            p.attackWeaponCoef = attackWeaponCoef;
            p.damageType = damageType;
            p.inheritDamage = inheritDamage;
            p.subjoinTime = -1f;
            p.inheritBuffLevel = inheritBuffLevel;

            ScSkill skill = CreateSkill(id, p);
            // The parameter object goes back to the pool as soon as CreateSkill returns, so it is
            // reused for the next claim.
            ObjectPool<ScSkill.skillParam>.Release(p);
            p = null;
            if (skill != null)
            {
                // Only AI slot 0 is checked. If that slot is not an explode AI, the method returns
                // null, but the skill stays registered and will still be updated.
                ScSkillExplode ai = skill.AIer.GetAI(0)  as ScSkillExplode;
                if (ai != null)
                {
                    if(CollectorMgr != null)
                    {
                        CollectorMgr.AddSkillExplodeData(ai.Data);
                    }
                    
                    return ai;
                }
            }
            return null;  
        }
        /// <summary>
        /// 创建爆炸特效
        /// </summary>
        /// <param name="id">爆炸参数的外表id</param>
        /// <param name="pos">爆炸点</param>
        /// <param name="dir">爆炸方向是爆炸点到单位之间的方向</param>
        /// <param name="team_id">发射单位所属的队伍ID</param>
        /// <param name="weaponAntiDefense">武器穿甲力-百分比</param>
        /// <param name="attackWeaponCoef">武器基础伤害系数-百分比,与技能外表附带的系数相乘|爆炸系数默认为1</param>
        /// <param name="damageType">武器类型中的伤害类型ID</param>
        /// <param name="inheritDamage">继承爆炸伤害-GodSkill使用,百分比</param>
        /// <param name="subjoinTime">子弹时间</param>
        /// <param name="inheritBuffLevel">继承Buff等级,如果等级小于0，则不继承</param>
        /// <returns>爆炸AI，需要设置子弹时间，只影响表现，不建议改变伤害特性</returns>
        public ScSkillExplode CreateExplode(int id, UnityEngine.Vector3 pos, UnityEngine.Vector3 dir, int team_id, 
            float weaponAntiDefense = -1f, float attackWeaponCoef = -1f, int damageType = -1, float inheritDamage = 0f, float subjoinTime = -1f, int inheritBuffLevel = -1)
        {
            // Records the explosion with the record manager, passing -1 as the cast skill, before
            // anything is created.
            mRoot.RecordMgr.RecordGodSkill(-1, id, pos, dir, team_id, weaponAntiDefense, attackWeaponCoef, damageType, inheritDamage, subjoinTime);

            ScSkill.skillParam p = ObjectPool<ScSkill.skillParam>.Claim();
            p.curPos = (Fixedpoint.fVector3)pos;
            // Here the direction takes the target position slot. originator is null, so the team
            // always comes from team_id.
            p.targetPos = (Fixedpoint.fVector3)dir;
            p.data = GetExplodeData(id);
            p.originator = null;
            p.teamid = team_id;
            p.weaponAntiDefense = weaponAntiDefense;
            p.attackWeaponCoef = attackWeaponCoef;
            p.damageType = damageType;
            p.inheritDamage = inheritDamage;
            p.subjoinTime = subjoinTime;
            p.inheritBuffLevel = inheritBuffLevel;

            ScSkill skill = CreateSkill(id, p);
            ObjectPool<ScSkill.skillParam>.Release(p);
            p = null;
            if (skill != null)
            {
                ScSkillExplode ai = skill.AIer.GetAI(0)  as ScSkillExplode;
                if (ai != null)
                {
                    if (CollectorMgr != null)
                    {
                        CollectorMgr.AddSkillExplodeData(ai.Data);
                    }
                    return ai;
                }
            }
            return null;
        }

        /// <summary>
        /// Only builds a record command through the record manager; no skill is created and nothing
        /// is queued for the client.
        /// </summary>
        public ScRecordMgr.RedCommand CreateExplode2RedCmd(int castSkill, int id, UnityEngine.Vector3 pos, UnityEngine.Vector3 dir, int team_id, float weaponAntiDefense = -1f, float attackWeaponCoef = -1f, int damageType = -1, float inheritDamage = 0f, float subjoinTime = -1f)
        {
            return mRoot.RecordMgr.CreateRecordGodSkill(castSkill, id, pos, dir, team_id, weaponAntiDefense, attackWeaponCoef, damageType, inheritDamage, subjoinTime);
        }

        /// <summary>
        /// 创建BUFF
        /// </summary>
        /// <param name="data">BUFF的外表数据</param>
        /// <param name="unit">BUFF目标范围的bestready,附加在单位身上</param>
        /// <param name="weaponAntiDefense">武器穿甲力-百分比，BUFF不需要穿甲力</param>
        /// <param name="attackWeaponCoef">武器基础伤害系数-百分比，与技能外表附带的系数相乘</param>
        /// <param name="damageType">武器类型中的伤害类型ID</param>
        /// <param name="inheritDamage">继承爆炸伤害-Buff伤害会继承来自技能的伤害，GodSkill使用,百分比</param>
        /// <returns></returns>
        public ScSkillBuff CreateBuff(ScSkillBuffData data, ScUnit unit, float weaponAntiDefense, float attackWeaponCoef, int damageType, 
            float inheritDamage = 0f, int inheritBuffLevel = -1)
        {
            // The buff is placed at the unit's current position and aimed there as well. The unit
            // counts as originator, and teamid -1 makes the client team the unit's team.
            ScSkill.skillParam p = ObjectPool<ScSkill.skillParam>.Claim();
            p.curPos = unit.CurPos;
            p.targetPos = unit.CurPos;
            p.data = data;
            p.originator = unit;
            p.teamid = -1;
            p.weaponAntiDefense = weaponAntiDefense;
            p.attackWeaponCoef = attackWeaponCoef;
            p.damageType = damageType;
            p.inheritDamage = inheritDamage;
            p.subjoinTime = -1f;
            p.inheritBuffLevel = inheritBuffLevel;

            ScSkill skill = CreateSkill(0, p);
            ObjectPool<ScSkill.skillParam>.Release(p);
            p = null;
            ScSkillBuff ai = skill.AIer.GetAI(0)  as ScSkillBuff;
            if (ai != null)
            {
                if (CollectorMgr != null)
                {
                    CollectorMgr.AddSkillBuffData(ai.Data);
                }
                return ai;
            }
            return null;
        }

        /// <summary>
        /// 创建BUFF
        /// </summary>
        /// <param name="target">BUFF要附加的目标</param>
        /// <param name="weaponAntiDefense">武器穿甲力-百分比，BUFF不需要穿甲力</param>
        /// <param name="attackWeaponCoef">武器基础伤害系数-百分比，与技能外表附带的系数相乘</param>
        /// <param name="damageType">武器类型中的伤害类型ID</param>
        /// <param name="inheritDamage">继承爆炸伤害-Buff伤害会继承来自技能的伤害，GodSkill使用,百分比</param>
        /// <returns></returns>
        public int CreateBuff(int id, ScUnit target, float weaponAntiDefense, float attackWeaponCoef, int damageType = 0, 
            float inheritDamage = 0f, int inheritBuffLevel = -1)
        {
            // Creates no skill entity. The buff is added to the target's attributes, and the
            // method returns the buff's _wBuffType when AddBuff succeeds, otherwise -1.
            ScSkillBuffData data = GetBuffData(id);
            if (target.UnitAttribute.AddBuff(data, weaponAntiDefense, attackWeaponCoef, damageType, inheritDamage, inheritBuffLevel))
            {
                return data._wBuffType;
            }
            return -1;
        }

        /// <summary>
        /// The skill joins mSkills before InitSkill runs, and param.mgr is set so the skill can
        /// reach this manager. Team choice: with teamid -1 and an originator on team 2, the add
        /// command gets TeamID 2; a non-negative teamid is used as is. subjoinTime goes through
        /// fInt before CollectAddMsg stores it as a float.
        /// </summary>
        public ScSkill CreateSkill(int en_id, ScSkill.skillParam param)
        {
            ScSkill skill = ObjectPool<ScSkill>.Claim();
            mSkills.Add(skill);

            param.mgr = this;
            skill.InitSkill(param);
            skill.AIer.ActiveAI();
            if (string.IsNullOrEmpty(skill.GetPrefabName()))
            {
                Debug.LogError("MISS: Skill Asset " + skill.Name);
            }
            if (param.teamid < 0 && param.originator != null)
                skill.RefCmd = CollectAddMsg(skill.UID, skill.GetPrefabName(), param.originator.UnitAttribute.TeamID, (Vector3)param.curPos, (Vector3)param.targetPos, (fInt)param.subjoinTime);
            else
                skill.RefCmd = CollectAddMsg(skill.UID, skill.GetPrefabName(), param.teamid, (Vector3)param.curPos, (Vector3)param.targetPos, (fInt)param.subjoinTime);

            return skill;
        }

        /// <summary>
        /// Reads arguments by position: 0 pos, 1 dir, 2 data, 3 unit, 4 teamid, 5
        /// weaponAntiDefense, 6 attackWeaponCoef, 7 damageType, 8 inheritDamage, 9 subjoinTime.
        /// Missing trailing arguments keep the defaults above. A value-type slot of the wrong type
        /// throws InvalidCastException, while data and unit become null when they don't match.
        /// </summary>
        public ScEntity CreateEntity(int en_id, params object[] paras)
        {
            ScSkill skill = ObjectPool<ScSkill>.Claim();
            Vector3 pos = Vector3.zero;
            Vector3 dir = Vector3.zero;
            IScEntityData data = null;
            ScUnit unit = null;
            int teamid = -1;
            float weaponAntiDefense = 0f;
            float attackWeaponCoef = 0f;
            int damageType = 0;
            float inheritDamage = 0f;
            float subjoinTime = -1f;

            for (int i = 0, length = paras.Length; i < length; ++i)
            {
                switch (i)
                {
                    case 0:
                        pos = (Vector3)paras[i];
                        break;
                    case 1:
                        dir = (Vector3)paras[i];
                        break;
                    case 2:
                        data = paras[i] as IScEntityData;
                        break;
                    case 3:
                        unit = paras[i] as ScUnit;
                        break;
                    case 4:
                        teamid = (int)paras[i];
                        break;
                    case 5:
                        weaponAntiDefense = (float)paras[i];
                        break;
                    case 6:
                        attackWeaponCoef = (float)paras[i];
                        break;
                    case 7:
                        damageType = (int)paras[i];
                        break;
                    case 8:
                        inheritDamage = (float)paras[i];
                        break;
                    case 9:
                        subjoinTime = (float)paras[i];
                        break;

                }
            }
            // Added before GetValidUID is called, so the uid is this skill's own index: with 3
            // skills already present, the list grows to 4 and the uid is 3.
            mSkills.Add(skill);
            // data is passed separately and left out of the array, so the array order differs from
            // paras.
            skill.InitEntity(GetValidUID(), data, this, new object[] { pos, dir, unit, teamid, weaponAntiDefense, attackWeaponCoef, damageType, inheritDamage, subjoinTime});
            skill.AIer.ActiveAI();
            if (string.IsNullOrEmpty(skill.GetPrefabName()))
            {
                Debug.LogError("MISS: Skill Asset " + skill.Name);
            }
            if (teamid < 0 && unit != null)
                skill.RefCmd = CollectAddMsg(skill.UID, skill.GetPrefabName(), unit.UnitAttribute.TeamID, pos, dir, (fInt)subjoinTime);
            else
                skill.RefCmd = CollectAddMsg(skill.UID, skill.GetPrefabName(), teamid, pos, dir, (fInt)subjoinTime);

            return skill;
        }

        /// <summary>
        /// The returned command is kept as the skill's RefCmd, so RLateUpdate can correct its InsID
        /// after renumbering, or DestroyEntity can cancel it.
        /// </summary>
        private ScCreateSkillMsg.Command CollectAddMsg(int uid, string assetName, int teamID, UnityEngine.Vector3 pos, UnityEngine.Vector3 dir, Fixedpoint.fInt subjoinTime)
        {
            ScCreateSkillMsg.Command addMsg = ObjectPool<ScCreateSkillMsg.Command>.Claim();
            addMsg.InsID = uid;
            addMsg.pos = pos;
            addMsg.TeamID = teamID;
            addMsg.dir = dir;
            addMsg.assetName = assetName;
            addMsg.SubjoinTime = (float)subjoinTime;
            mSer2CliMsg.AddCommands.Add(addMsg);
            return addMsg;
        }

        /// <summary>
        /// Removes and pools only the first add command whose InsID matches.
        /// </summary>
        private void RemoveAddMsg(int uid)
        {
            for (int i = 0; i < mSer2CliMsg.AddCommands.Count; i++)
            {
                if (mSer2CliMsg.AddCommands[i].InsID == uid)
                {
                    ObjectPool<ScCreateSkillMsg.Command>.Release(mSer2CliMsg.AddCommands[i]);
                    mSer2CliMsg.AddCommands.RemoveAt(i);
                    return;
                }
            }
        }

        private void CollectMsgSkillCount()
        {
            mSer2CliMsg.SkillCount = mSkills.Count;
        }

        /// <summary>
        /// Queues a removal that carries only the uid.
        /// </summary>
        private void CollectDestroyMsg(int uid)
        {
            ScCreateSkillMsg.Command destroy = ObjectPool<ScCreateSkillMsg.Command>.Claim();
            destroy.InsID = uid;
            mSer2CliMsg.SubCommands.Add(destroy);
        }

        /// <summary>
        /// A pending add command means the client never saw the skill, so the add is cancelled
        /// instead of queuing a remove. Either way the skill is destroyed, taken out of mSkills and
        /// returned to the pool.
        /// </summary>
        private void DestroyEntity(ScSkill skill)
        {
            if (skill == null)
            {
                return;
            }

            if (skill.RefCmd != null)
            {
                RemoveAddMsg(skill.UID);
                skill.RefCmd = null;
            }
            else
            {
                CollectDestroyMsg(skill.UID);
            }
            skill.Destroy();
            mSkills.Remove(skill);
            ObjectPool<ScSkill>.Release(skill);
            skill = null;
        }

        #region implements IScEntityMgr
        /// <summary>
        /// Returns the last list index, so a caller must add the skill before asking for its uid.
        /// </summary>
        public int GetValidUID()
        {
            return mSkills.Count - 1;
        }
        #endregion

        #region implements IScRootRegister
        public bool EnableRootUpdate()
        {
            return true;
        }

        public void RUpdate(float _dt)
        {
        }

        /// <summary>
        /// Runs each skill's update and message collection once per frame, then publishes the
        /// batch.
        /// </summary>
        public void RLateUpdate(float _dt)
        {
            //处理更新
            for (int i = 0; i < mSkills.Count; )
            {
                _tmp_skill = mSkills[i];
                if (_tmp_skill != null)
                {
                    if (!_tmp_skill.IsValid)
                    {
                        // Destroying removes the skill at i, so continue without ++i lets the next
                        // skill, now in slot i, be handled.
                        DestroyEntity(_tmp_skill);
                        continue;
                    }

                    // The UID becomes the list index. When an earlier skill is removed, later
                    // skills move down and get new UIDs in the same pass.
                    _tmp_skill.UpdateUID(i);
                    if (_tmp_skill.RefCmd != null)
                    {
                        // The pending add command gets the renumbered id and is released from the
                        // skill, so a later destruction queues a remove command instead.
                        _tmp_skill.RefCmd.InsID = _tmp_skill.UID;
                        _tmp_skill.RefCmd = null;
                    }
                    _tmp_skill.Update(_dt);
                    _tmp_skill.CollectMsg();
                    ++i;
                }
                else
                    mSkills.RemoveAt(i);
            }

            // Counted after pruning, so the count matches the skills that are still alive.
            CollectMsgSkillCount();
            GetRoot().Sc2Cs.Collect(mSer2CliMsg);
        }
        #endregion

        /// <summary>
        /// Returns all queued commands to the pool and sets SkillCount to -1 after the message has
        /// been handed off.
        /// </summary>
        public void ClearMsg()
        {
            mSer2CliMsg.Clear();
        }
    }
}
