/*
 * Represents one battlefield unit: it stores position and facing, creates and owns a soldier or
 * building attribute object, and answers friend-or-foe questions by team id. InitEntity builds a
 * pooled UnitParam from positional arguments, then calls InitUnit for ScUnitData or InitBuild
 * otherwise. Both end the same way: they initialise AI, fill it from data, register colliders and
 * sync immediately. Each tick, Update checks living state, runs the attribute update, may run a
 * half-step base update, and then refreshes colliders. Hits go to the attribute first and then to
 * any subscribed callbacks.
 */
using Fixedpoint;
using Bravetec;
using Bravetec.QuadSpace;

namespace Bravetec.Unit
{
    /// <summary>
    /// 单位实体
    /// </summary>
    public class ScUnit : ScEntity
    {
        /// <summary>
        /// A data unit type within this inclusive range makes InitUnit create a carrier; any other
        /// value makes a soldier.
        /// </summary>
        public const int MinCarrierType = 100;
        public const int MaxCarrierType = 199;
        private ScUnitMgr _UnitMgr;

        public string Tag = string.Empty;
        public ScCreateUnitMsg.Command RefCmd = null;//战术指令

        public bool isGuideTarget = false;//是否是引路目标
        public ScUnit BaitTarget = null;//诱饵持有者
        private fInt delaytime;

        public bool usePopulation = false;
        public int unitPopulationCount = 0;   // 单位对应的人口数量
        public bool unitCreateFire = false;   // 单位是否可以释放火焰
        /// <summary>
        /// Read by ScSoldierAttribute at the moment force move switches on.
        /// </summary>
        public fVector3 ForceMovePoint = fVector3.zero;//强制追踪点

        /// <summary>
        /// 当前方向
        /// </summary>
        public fVector3 CurDir
        {
            get
            {
                return mCurDir;
            }
        }
        /// <summary>
        /// Normalisation goes through UnityEngine.Vector3. The left direction is recomputed as
        /// Cross(dir, up) on every set, so the two stay consistent.
        /// </summary>
        public void SetCurDir(fVector3 dir, bool need_normalize = true)
        {
            if (need_normalize)
            {
                mCurDir = (fVector3)((UnityEngine.Vector3)dir).normalized;
            }
            else mCurDir = dir;
            mCurLeftDir = fVector3.Cross(mCurDir, fVector3.up);
        }
        /// <summary>
        /// 当前左方向
        /// </summary>
        public fVector3 CurLeftDir
        {
            get { return mCurLeftDir; }
        }

        /// <summary>
        /// 目标方向
        /// </summary>
        public fVector3 TargetDir
        {
            get
            {
                return mTargetDir;
            }
        }
        public void SetTargetDir(fVector3 dir, bool need_normalize = true)
        {
            if (need_normalize)
            {
                mTargetDir = dir.normalized;
            }
            else mTargetDir = dir;
            // Same pairing as SetCurDir, but normalisation uses fVector3 directly.
            mTargetLeftDir = fVector3.Cross(mTargetDir, fVector3.up);
        }
        /// <summary>
        /// 目标左方向
        /// </summary>
        public fVector3 TargetLeftDir
        {
            get { return mTargetLeftDir; }
        }

        public ScUnitType UnitType
        {
            get
            {
                return mUnitType;
            }
        }
        /// <summary>
        /// 兼容表现层的变量
        /// </summary>
        public UnityEngine.Vector3 CurPosV3
        {
            get { return CurPos; }
        }

        public bool IsDestroy { get { return mIsDestroy; } }

        public ScUnitMgr UnitMgr
        {
            get
            {
                if (_UnitMgr == null)
                {
                    // Cached cast of the manager; it is tried again while the cast yields null.
                    _UnitMgr = mMgr as ScUnitMgr;
                }
                return _UnitMgr;
            }
        }

        public IScEntityData Data
        {
            get { return mEData; }
        }

        public fVector3 CurPos = fVector3.zero;
        private fVector3 mCurDir = fVector3.zero;//当前方向
        private fVector3 mCurLeftDir = fVector3.zero;//当前左方向
        private fVector3 mTargetDir = fVector3.zero;//目标方向
        private fVector3 mTargetLeftDir = fVector3.zero;//目标左方向
        public int uTeamId { get { return UnitAttribute.TeamID; } }//单位界队伍ID

        /// <summary>
        /// 目标组是否与已有人物属于同阵营或敌对(mTargetTeam 阵营判断基础规则为 队伍编号的十位数相同，则为同阵营)
        /// </summary>
        public static bool _isFriend(int self_team, int target_team)
        {
            // A team id is read as a tens digit (group) and a units digit. Teams in group 0 or 2
            // compare a final team: the full id for group 0 and the units digit for group 2. For
            // example, 23 and 3 are friends.
            int r1 = self_team / 10;
            int r2 = target_team / 10;
            if ((r1 == 2 || r1 == 0) && (r2 == 2 || r2 == 0))
            {
                r1 = r1 == 0 ? self_team : self_team % 10;
                r2 = r2 == 0 ? target_team : target_team % 10;
                if (r1 == r2) return true;//策划专用(组不同，但最终队伍判断为同组)
            }
            // A group-1 team is friendly with the group-0 team equal to its units digit, so 13
            // treats 3 as a friend.
            r1 = self_team / 10;
            r2 = target_team / 10;
            if (r1 == 1 && r2 == 0)
            {
                if (self_team % 10 == target_team)
                    return true;
            }
            // A group-0 team treats a group-1 team as friendly when that team's units digit
            // differs from it, so 3 treats 14 as a friend but not 13. Apart from these cases, only
            // identical ids are friends.
            if (r1 == 0 && r2 == 1)
            {
                if (target_team % 10 != self_team)
                    return true;
            }
            if (self_team == target_team) return true;
            return false;
        }

        /// <summary>
        /// 判断目标单位对此单位是否敌对
        /// <returns></returns>
        public bool isEnemy(ScUnit unit)
        {
            // Checked in order: a unit of team 200 is never hostile, a target of team 0 is never
            // an enemy, a unit of team 100 is hostile to everyone else, the same team is never an
            // enemy, and otherwise the result is the negation of _isFriend.
            if (UnitAttribute.TeamID == DontBeAttackedTeamTag) return false;
            if (unit.UnitAttribute.TeamID == 0) return false;
            if (UnitAttribute.TeamID == CommonEnemyTeamTag) return true;
            if (UnitAttribute.TeamID == unit.UnitAttribute.TeamID) return false;
            int tid = unit.UnitAttribute.TeamID;
            return !_isFriend(UnitAttribute.TeamID, tid);
        }

        /// <summary>
        /// 判断是否为友方
        /// </summary>
        /// <param name="collideobj"></param>
        /// <returns></returns>
        public bool isFriend(ScCollider collideobj)
        {
            // A unit of team 100 has no friends, a collider with no holder is not friendly, and a
            // holder in team 0 always is.
            if (UnitAttribute.TeamID == CommonEnemyTeamTag) return false;
            ScUnit unitobj = collideobj.HoldObj;
            if (unitobj == null) return false;
            if (unitobj.UnitAttribute.TeamID == 0) return true;
            if (this.UnitAttribute.TeamID == unitobj.UnitAttribute.TeamID) return true;
            int tid = unitobj.UnitAttribute.TeamID;
            return _isFriend(UnitAttribute.TeamID, tid);
        }

        /// <summary>
        /// 判断是否为友方
        /// </summary>
        /// <param name="teamid"></param>
        /// <returns></returns>
        public bool isFriend(int teamid)
        {
            if (UnitAttribute.TeamID == CommonEnemyTeamTag) return false;
            // Team 0 on either side counts as friendly here, whereas the collider overload looks
            // only at the holder's team.
            if (teamid == 0 || UnitAttribute.TeamID == 0)
                return true;
            if (UnitAttribute.TeamID == teamid) return true;
            return _isFriend(UnitAttribute.TeamID, teamid);
        }

        /// <summary>
        /// 判断目标单位对此单位是否敌对
        /// <returns></returns>
        public bool isEnemy(int teamid)
        {
            if (UnitAttribute.TeamID == DontBeAttackedTeamTag) return false;
            if (teamid == 0) return false;
            // Unlike the ScUnit overload, this one also makes a unit of team 0 non-hostile.
            if (UnitAttribute.TeamID == 0) return false;
            if (UnitAttribute.TeamID == CommonEnemyTeamTag) return true;
            if (UnitAttribute.TeamID == teamid) return false;
            return !_isFriend(UnitAttribute.TeamID, teamid);
        }

        /// <summary>
        /// 判断目标是否免疫，不可攻击
        /// </summary>
        public bool CanntBeAttacked()
        {
            if (UnitAttribute.TeamID == DontBeAttackedTeamTag) return true;
            return false;
        }

        /// <summary>
        /// 使目标单位激活
        /// </summary>
        public void Active()
        {
            AIer.ActiveAI();
            UnitAttribute.Active();
        }

        /// <summary>
        /// 使目标单位禁用
        /// </summary>
        public void Inavtice()
        {
            AIer.InactiveAI();
            UnitAttribute.Inavtice();
        }

        /// <summary>
        /// 刷新消息过期数据，此方法应在下次刷新消息之前执行
        /// </summary>
        public void RefreshMsg()
        {
            UnitAttribute.ResetMsg();
        }

        public override bool isDestroy()
        {
            return IsDestroy;
        }

        public override void Destroy()
        {
            // Repeated calls do nothing. Each OnHitHandle subscriber is detached, the flag is set,
            // and then the base entity is destroyed before the attribute.
            if (mIsDestroy) return;
            RefCmd = null;
            if (this.OnHitHandle != null)
            {
                System.Delegate[] del = this.OnHitHandle.GetInvocationList();
                for (int index = 0, count = del.Length; index < count; index++)
                {
                    this.OnHitHandle -= del[index] as OnHitCallBack;
                }
                this.OnHitHandle = null;
            }

            mIsDestroy = true;
            base.Destroy();
            UnitAttribute.Destroy();
        }

        /// <summary>
        /// 初始化单位
        /// </summary>
        public void InitUnit(int uid, ScUnitData data, ScUnitMgr mgr, UnitParam param)
        {
            mUID = uid;
            mEData = data;
            mMgr = mgr;
            unitPopulationCount = data._unitPopulation;
            unitCreateFire = data._unitCreateFire;
            int unittype = data._unitType;
            // Only the data unit type decides between carrier and soldier.
            if (unittype >= MinCarrierType && unittype <= MaxCarrierType)
            {
                mUnitType = ScUnitType.SUT_CARRIER;
            }
            else mUnitType = ScUnitType.SUT_SOLDIER;
            switch (mUnitType)
            {
                case ScUnitType.SUT_NIL:
                    UnitAttribute = new ScUnitAttribute(this, param);
                    break;
                case ScUnitType.SUT_SOLDIER:
                    // Soldiers and carriers share ScSoldierAttribute; keeping it in
                    // mSoldierAttribute as well gives typed access through SoldierAttribute.
                    mSoldierAttribute = new ScSoldierAttribute(this, param);
                    UnitAttribute = mSoldierAttribute;
                    break;
                case ScUnitType.SUT_CARRIER:
					mSoldierAttribute = new ScSoldierAttribute(this, param);
                    UnitAttribute = mSoldierAttribute;
                    break;
                default:
                    break;
            }
            // AI initialisation, data filling, collider registration and the immediate sync run
            // after the attribute object exists, since each goes through AIer or UnitAttribute.
            AIer.InitAI(this, mMgr.GetSearcher());
            mEData.FillAIForAIer(AIer, null);
            UnitAttribute.RegisterQuadSpace();
            UnitAttribute.ImmediatelySync();
        }

        public ScBulidAttribute BuildAttribulte
        {
            get
            {
                return mBuildAttribute;
            }
        }

        public ScSoldierAttribute SoldierAttribute
        {
            get
            {
                return mSoldierAttribute;
            }
        }

        /// <summary>
        /// 初始化建筑
        /// </summary>
        public void InitBuild(int uid, ScUnitDefenseData data, ScUnitMgr mgr, UnitParam param)
        {
            mUID = uid;
            mEData = data;
            mMgr = mgr;
            mUnitType = ScUnitType.SUT_BUILD;
            mBuildAttribute = new ScBulidAttribute(this, param);
            UnitAttribute = mBuildAttribute;
            AIer.InitAI(this, mMgr.GetSearcher());
            mEData.FillAIForAIer(AIer, null);
            UnitAttribute.RegisterQuadSpace();
            UnitAttribute.ImmediatelySync();
        }

        /// <summary>
        /// 通过ScEntityData初始化实体
        /// </summary>
        /// <param name="uid"></param>
        /// <param name="data"></param>
        /// <param name="mgr"></param>
        /// <param name="paras"></param>
        public override void InitEntity(int uid, IScEntityData data, IScEntityMgr mgr, params object[] paras)
        {
            ScUnitMgr unitMgr = (ScUnitMgr)mgr;
            // paras must hold the position at index 0, the direction at 1, the team id at 2 and
            // the bonus at 4; index 3 is not read.
            UnitParam param = unitMgr.CreateUnitParam().Pos((UnityEngine.Vector3)paras[0]).Dir((UnityEngine.Vector3)paras[1])
                .Teamid((int)paras[2]).Bonus((ScUnitBonus)paras[4]);
            ScUnitData unitData = data as ScUnitData;
            if (unitData == null)
            {
                // Any data that is not ScUnitData is cast to ScUnitDefenseData and built as a
                // building.
                InitBuild(uid, (ScUnitDefenseData)data, unitMgr, param);
            }
            else
            {
                // The unit is built from the data returned by Apply2UnitData, so the bonus is
                // already part of its base values.
                if (param.bonus != null) unitData = param.bonus.Apply2UnitData(unitData);
                InitUnit(uid, unitData, unitMgr, param);
            }
            // The parameter object goes back to ObjectPool once initialisation returns.
            Bravetec.Util.ObjectPool<UnitParam>.Release(param);
        }

        public override void Update(float _dt)
        {
            if (!UnitAttribute.UpdateLiving(_dt))
            {
                UnitAttribute.CollectMsg();//死亡或复活锁定，为节约性能，只进行消息广播
                return;
            }
            if (UnitAttribute.Update(_dt))
            {
                // The base entity update runs only when the attribute update returns true and half
                // updates are enabled, using the manager's half delta time.
                if (UnitMgr.EnableHalfUpdate) base.Update((float)UnitMgr.HalfDeltaTime);//半帧更新EnableHalfUpdate
            }
            // Colliders are refreshed even when the attribute update returned false.
            UnitAttribute.UpdateQuadSpace();
        }

        public ScUnitAttribute UnitAttribute = null;

        private ScSoldierAttribute mSoldierAttribute = null;
        
        private ScBulidAttribute mBuildAttribute = null;

        public override void UpdateUID(int uid)
        {
            base.UpdateUID(uid);
            // Keeps the attribute's id in step with the entity's.
            UnitAttribute.UpdateUID(uid);
        }

        public float _InheritDamage = 0.0f;//传承伤害

        private ScUnitType mUnitType = ScUnitType.SUT_NIL;

        private bool mIsDestroy = false;

        public delegate void OnHitCallBack(ScUnit originator, ScHitInfo hitinfo);
        public OnHitCallBack OnHitHandle = null;
        public void OnHit(ScUnit originator, ScHitInfo hitinfo)
        {
            // The attribute records the hit before any subscriber is called.
            UnitAttribute.UpdateHitinfoMsg(originator, hitinfo);
            if (this.OnHitHandle != null)
            {
                this.OnHitHandle(originator, hitinfo);
            }
        }

        /// <summary>
        /// 战场外队伍ID
        /// </summary>
        public static readonly int DontBeAttackedTeamTag = 200;
        /// <summary>
        /// A unit of team 100 has no friends and treats every team except 0 as hostile. A unit of
        /// team 200 is never hostile and cannot be attacked.
        /// </summary>
        public static readonly int CommonEnemyTeamTag = 100;
    }
}
