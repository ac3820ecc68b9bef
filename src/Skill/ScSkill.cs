/*
 * Holds the runtime state of one skill instance: bullet position, target and direction, team,
 * damage inputs and validity. InitSkill takes a pooled skillParam and InitEntity takes a
 * positional object array; both follow the same steps. They flatten the direction to the ground
 * plane, take the team from the originator and then from an explicit team id, and switch the team
 * to 100 while the originator's bait target is alive. Both finish with base.InitEntity. CollectMsg
 * writes the current state into one reused ScSKillMsg for the root's Sc2Cs collector, and
 * OnEnterPool clears everything so a pooled instance can be initialized again.
 */
using UnityEngine;
using Fixedpoint;
using Bravetec.Unit;
using Bravetec.Util;

namespace Bravetec.Skill
{
    public class ScSkill : ScEntity
    {
        /// <summary>
        /// Copied into every outgoing message by CollectMsg and set back to false on pool entry.
        /// </summary>
        public bool Hitting = false;
        /// <summary>
        /// Starts at -1 and is set back to -1 in OnEnterPool.
        /// </summary>
        public fInt ExtraMaxWeaponDis = (fInt)(-1);
        // 子弹当前坐标
        public fVector3 CurPos = fVector3.zero;
        // 子弹目标坐标
        public fVector3 TargetPos = fVector3.zero;
        // 子弹的运动方向
        private fVector3 mCurDir = fVector3.zero;
        /// <summary>
        /// Read-only so that the direction can only change through SetCurDir, which keeps
        /// mCurLeftDir in step with it.
        /// </summary>
        public fVector3 CurDir { get { return mCurDir; } }
        /// <summary>
        /// Normalizes the direction unless the caller says it is already usable, as ScSkillBuff
        /// does when it copies the originator's direction. It then recomputes the left vector as
        /// Cross(dir, up). For dir (0,0,1) and up (0,1,0) that gives (-1,0,0).
        /// </summary>
        public void SetCurDir(fVector3 dir, bool need_normalize = true)
        {
            if (need_normalize)
                mCurDir = dir.normalized;
            else
                mCurDir = dir;
            mCurLeftDir = fVector3.Cross(mCurDir,fVector3.up);
        }
        /// <summary>
        /// Written only by SetCurDir, so it always matches the last direction set.
        /// </summary>
        private fVector3 mCurLeftDir = fVector3.zero;
        public fVector3 CurLeftDir { get { return mCurLeftDir; } }

        // 子弹体积
        public fInt Size;
        // 子弹的释放者
        public ScUnit Originator = null;
        /// <summary>
        /// Taken as-is from the init arguments and cleared on pool entry.
        /// </summary>
        public ScUnit Target = null;
        // 所属队伍ID
        public int TeamID;
        public float WeaponAntiDefense;
        public float AttackWeaponCoef;
        // 伤害类型
        public int DamageType;
        // 继承的伤害值
        public float _InheritDamage = 0f;
        // 延迟时间
        public float SubjoinTime = 0f;
        // 继承的Buff等级
        public int _InheritBuffLevel = -1;
        // 技能是否有效
        public bool IsValid = true;
        // 技能的效果标记
        public int EffectID;

        /// <summary>
        /// A poolable bundle of everything InitSkill needs. Its Reset values are sentinels: teamid
        /// -1 means no team override, because InitSkill only applies teamid &gt;= 0, and
        /// subjoinTime -1 becomes 0 through InitSkill's clamp.
        /// </summary>
        public class skillParam : IAstarPooledObject
        {
            public int uid;
            public IScEntityData data;
            public IScEntityMgr mgr;
            public fVector3 curPos;
            public fVector3 targetPos;
            public ScUnit originator;
            public ScUnit target;
            public int teamid;
            public float weaponAntiDefense;
            public float attackWeaponCoef;
            public int damageType;
            public float inheritDamage;
            public float subjoinTime;
            public int inheritBuffLevel = -1;

            public void Reset()
            {
                uid = -1;
                data = null;
                mgr = null;
                curPos = fVector3.zero;
                targetPos = fVector3.zero;
                originator = null;
                target = null;
                teamid = -1;
                weaponAntiDefense = 0f;
                attackWeaponCoef = 0f;
                damageType = 0;
                inheritDamage = 0f;
                subjoinTime = -1f;
                inheritBuffLevel = -1;
            }
            public void OnEnterPool()
            {
                Reset();
            }
        }
        /// <summary>
        /// The order matters. The direction needs both positions, the explicit team id must
        /// overwrite the originator's team, and the bait check runs last so team 100 wins over
        /// both. Example: curPos (0,5,0) and targetPos (3,0,4) give a raw dir of (3,-5,4).
        /// Flattened to (3,0,4), it normalizes to (0.6,0,0.8).
        /// </summary>
        public void InitSkill(skillParam param)
        {
            this.CurPos = param.curPos;
            this.TargetPos = param.targetPos;
            var dir = this.TargetPos - this.CurPos;
            // Dropping the vertical part keeps the bullet moving parallel to the ground, whatever
            // the height difference between its start and its target.
            dir.y = (fInt)0f;
            this.SetCurDir(dir);
            this.Originator = param.originator;
            if (Originator != null)
                TeamID = Originator.UnitAttribute.TeamID;
            Target = param.target;
            int teamid = param.teamid; 
            // With an explicit team id, the flattened TargetPos itself becomes the direction
            // instead of TargetPos minus CurPos, and TargetPos keeps y = 0 from then on.
            if (teamid >= 0)
            {
                TeamID = teamid;
                this.TargetPos.y = (fInt)0f;
                this.SetCurDir(this.TargetPos);
            }
            WeaponAntiDefense = param.weaponAntiDefense;
            AttackWeaponCoef = param.attackWeaponCoef;
            DamageType = param.damageType;
            _InheritDamage = param.inheritDamage;
            _InheritBuffLevel = param.inheritBuffLevel;
            // Negative delays are clamped to 0, so the pooled default of -1 ends up as no delay.
            SubjoinTime = Mathf.Max(0f, param.subjoinTime);

            if (Originator != null)
            {
                // A live, undestroyed bait target on a baiting originator moves the skill to team
                // 100. Because this runs after every other team assignment, it overrides both the
                // originator's team and an explicit team id.
                if (Originator.UnitAttribute.BaitState.BCurValue && Originator.BaitTarget != null && !Originator.BaitTarget.UnitAttribute.IsDead && !Originator.BaitTarget.IsDestroy)
                {
                    TeamID = 100;
                }
            }
            IsValid = true;
            // The base entity is initialized only after all skill fields are in place.
            base.InitEntity(param.uid, param.data, param.mgr);
        }
        /// <summary>
        /// The array index decides what each argument means: 0 current position, 1 target position,
        /// 2 originator, 3 team id, then defense, coefficient, damage type, inherited damage and
        /// delay. Indexes above 8 are ignored, and a shorter array leaves the later fields as they
        /// were. _InheritBuffLevel is never set here, so it keeps its pool default of -1. Index 1
        /// needs index 0 already applied, which the ascending loop guarantees.
        /// </summary>
        public override void InitEntity(int uid, IScEntityData data, IScEntityMgr mgr, params object[] paras)
        {
            for (int i = 0, l = paras.Length; i < l; i++)
            {
                switch (i)
                {
                    case 0:
                        // The value must be a boxed Vector3; any other boxed type throws on the
                        // unboxing cast.
                        this.CurPos = (fVector3)((Vector3)paras[i]);
                        break;
                    case 1:
                        this.TargetPos = (fVector3)((Vector3)paras[i]);
                        var dir = this.TargetPos - this.CurPos;
                        dir.y = (fInt)0f;
                        this.SetCurDir(dir);
                        break;
                    case 2:
                        this.Originator = paras[i] as ScUnit;
                        if (Originator != null)
                            TeamID = Originator.UnitAttribute.TeamID;
                        break;
                    case 3:
                        // The unbox needs an exact boxed int; a boxed long or float throws.
                        int teamid = (int)paras[i];
                        if (teamid >= 0)
                        {
                            TeamID = teamid;
                            this.TargetPos.y = (fInt)0f;
                            this.SetCurDir(this.TargetPos);
                        }
                        break;
                    case 4:
                        WeaponAntiDefense = (float)paras[i];
                        break;
                    case 5:
                        AttackWeaponCoef = (float)paras[i];
                        break;
                    case 6:
                        DamageType = (int)paras[i];
                        break;
                    case 7:
                        _InheritDamage = (float)paras[i];
                        break;
                    case 8:
                        SubjoinTime = Mathf.Max(0f, (float)paras[i]);
                        break;
                }
            }
            if (Originator != null)
            {
                if (Originator.UnitAttribute.BaitState.BCurValue && Originator.BaitTarget != null && !Originator.BaitTarget.UnitAttribute.IsDead && !Originator.BaitTarget.IsDestroy)
                {
                    TeamID = 100;
                }
            }
            IsValid = true;
            base.InitEntity(uid, data, mgr);
        }


        // 获取武器的命名字
        public string Name
        {
            get
            {
                // Weapon data is checked before explode data. Any other data type, or no data,
                // gives an empty string.
                if (this.Data != null)
                {
                    var weapondata = this.Data as ScSkillWeaponData;
                    if (weapondata != null)
                    {
                        return "Weapon name: " + weapondata._wName;
                    }
                    var explodedata = this.Data as ScSkillExplodeData;
                    if (explodedata != null)
                    {
                        return "Explode id: " + explodedata.id.ToString();
                    }
                }
                return string.Empty;
            }
        }

        // 获取预制体名称
        public string GetPrefabName()
        {
            // The data is checked as weapon, then explode, then buff, and the first match's prefab
            // field is returned.
            if (this.Data != null)
            {
                var weapondata = this.Data as ScSkillWeaponData;
                if (weapondata != null)
                {
                    return weapondata._wBulletPrefab;
                }
                var explodedata = this.Data as ScSkillExplodeData;
                if (explodedata != null)
                {
                    return explodedata._wExplodePrefab;
                }
                var buffdata = this.Data as ScSkillBuffData;
                if (buffdata != null)
                {
                    return buffdata._wPrefabName;
                }
            }
            return string.Empty;
        }

        public override void Update(float _dt)
        {
            // An invalidated skill, for example one whose buff called BuffDestroy, stops all base
            // updating from this point on.
            if (!IsValid)
                return;
            base.Update(_dt);
        }

        public override void UpdateUID(int uid)
        {
            base.UpdateUID(uid);
            // Keeps the reused outgoing message tagged with the entity's current UID.
            mSer2CliMsg.SetEntityUID(this.UID);
        }

        /// <summary>
        /// A single instance reused for every collection; each CollectMsg call overwrites all of
        /// its fields.
        /// </summary>
        private ScSKillMsg mSer2CliMsg = new ScSKillMsg();
        /// <summary>
        /// A one-shot flag: CollectMsg copies it into the message and then clears it, so it affects
        /// only the next collected message.
        /// </summary>
        private bool mImmediatelySync = false;

        public ScCreateSkillMsg.Command RefCmd = null;

        public void CollectMsg()
        {
            mSer2CliMsg.isImmediately = mImmediatelySync;
            if (mImmediatelySync)
                mImmediatelySync = false;
            mSer2CliMsg.SetEntityUID(UID);
            mSer2CliMsg.Pos = (Vector3)this.CurPos;
            mSer2CliMsg.Dir = (Vector3)this.CurDir;
            mSer2CliMsg.size = (float)this.Size;
            mSer2CliMsg.Hitting = Hitting;
            // Only weapon data carries a speed; explosions and buffs send 0.
            var d = this.Data as ScSkillWeaponData;
            if (d != null)
            {
                mSer2CliMsg.Speed = d._wSpeed;
            }
            else
                mSer2CliMsg.Speed = 0f;
            mSer2CliMsg.TargetPos = (Vector3)this.TargetPos;
            // -1 marks a skill with no originator.
            mSer2CliMsg.BindUnitID = this.Originator == null ? -1 : this.Originator.UID;
            mSer2CliMsg.EffectID = EffectID;
            // The root of the manager supplies the collector that receives this message.
            mMgr.GetRoot().Sc2Cs.Collect(mSer2CliMsg);
        }
        /// <summary>
        /// Restores the same defaults a fresh instance has so a reused entity carries nothing over;
        /// _InheritBuffLevel returns to -1 here and is set again by InitSkill.
        /// </summary>
        public override void OnEnterPool()
        {
            base.OnEnterPool();
            Hitting = false;
            ExtraMaxWeaponDis = (fInt)(-1);
            CurPos = fVector3.zero;
            TargetPos = fVector3.zero;
            // Goes through SetCurDir so that the left direction is recomputed along with the
            // cleared direction.
            this.SetCurDir(fVector3.zero);
            Size = (fInt)0;
            Originator = null;
            Target = null;
            TeamID = 0;
            WeaponAntiDefense = 0f;
            AttackWeaponCoef = 0f;
            DamageType = 0;
            _InheritDamage = 0f;
            _InheritBuffLevel = -1;
            SubjoinTime = 0f;
            EffectID = -1;
            IsValid = true;
            mImmediatelySync = false;
            RefCmd = null;
        }

        public override void OnRelease()
        {
            base.OnRelease();
            // The attached AI holder goes back to its pool when one exists.
            if (mAIer != null)
            {
                ObjectPool<ScAIer>.Release(mAIer);
            }
        }

    }
}
