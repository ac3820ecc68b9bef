/*
 * Drives a buff skill as an AI behavior attached to the skill entity. OnEnable allots one
 * buff-affect attribute on the originator for each configured modify parameter, and applies the
 * two set-value modes once. Each Update then pins the skill to the originator's position plus its
 * height, copies the originator's direction, and advances duration and interval timers. Each tick
 * of those timers runs UpdateAtts, which adds or percent-adds values through the attributes.
 * BuffDestroy marks the skill invalid and disables the behavior, and OnDisable hands the
 * attributes back to the originator. The data and skill references are cached lazily and dropped
 * on pool entry.
 */
using Fixedpoint;
using Bravetec.Skill;
using Bravetec.Unit;
using UnityEngine;

namespace Bravetec.Skill
{
    public class ScSkillBuff : ScAI
    {
        #region 技能配置
        /// <summary>
        /// Filled on first access from the skill's data. It stays null if that data is not buff
        /// data, so later accesses retry the cast.
        /// </summary>
        ScSkillBuffData mData = null;
        public ScSkillBuffData Data
        {
            get
            {
                if (mData == null)
                {
                    mData = SkillIns.Data as ScSkillBuffData;
                }
                return mData;
            }
        }
        #endregion

        #region 技能实体
        ScSkill mSkill = null;
        public ScSkill SkillIns
        {
            get
            {
                if (mSkill == null)
                {
                    // Cached on first use; the AI holder's entity has to be a ScSkill for any of
                    // the buff logic to work.
                    mSkill = mAIer.Entity as ScSkill; ;
                }
                return mSkill;
            }
        }
        #endregion

        public ScSkillBuff(ScAIer _aier, ScAIBase data) : base(_aier, data) { }

        public ScSkillBuff() { }

        /// <summary>
        /// Time since enable or the last ResetBuffTime, compared against the configured duration.
        /// </summary>
        private fInt mDuration;                 // 已存活时长
        /// <summary>
        /// A value below zero means the next UpdateTime call should tick. OnEnable sets it to -1 so
        /// the first update applies the effect at once.
        /// </summary>
        private fInt mFrequency;               // 上次调用剩余的时间

        /// <summary>
        /// Parallel to mValidParams: entries are added to both in the same step, so index i in one
        /// matches index i in the other.
        /// </summary>
        System.Collections.Generic.List<ScBuffAffectAttribute> mAffectAtts = new System.Collections.Generic.List<ScBuffAffectAttribute>();
        System.Collections.Generic.List<ScSkillBuffData.ModifyParam> mValidParams = new System.Collections.Generic.List<ScSkillBuffData.ModifyParam>();

        /// <summary>
        /// Scales a value by the inherited buff level as A*L*L + B*L + C + default. A negative
        /// level returns the default untouched. Example: A=1, B=2, C=3, level 2 and default 10 give
        /// 4 + 4 + 3 + 10 = 21.
        /// </summary>
        fInt GetBuffFValue(fInt default_value)
        {
            if (SkillIns._InheritBuffLevel < 0)
                return default_value;
            else
                return Data.levelFuncParam.AParam * SkillIns._InheritBuffLevel * SkillIns._InheritBuffLevel + Data.levelFuncParam.BParam * SkillIns._InheritBuffLevel + Data.levelFuncParam.CParam + default_value;
        }

        float mOHeight = -1f;
        Vector3 mHeightOffset = Vector3.zero;
        /// <summary>
        /// The height offset and the attributes are set up only when the data has modify
        /// parameters.
        /// </summary>
        protected override void OnEnable()
        {
            ResetBuffTime();
            mFrequency = (fInt)(-1);
            base.OnEnable();
            if (Data.ModifyParams == null)
                return;
            // Only soldiers and buildings supply a height; any other unit type keeps mOHeight's
            // current value.
            if (SkillIns.Originator.UnitType == ScUnitType.SUT_SOLDIER)
            {
                mOHeight = SkillIns.Originator.SoldierAttribute.UnitData._unitHeight;
            }
            else if (SkillIns.Originator.UnitType == ScUnitType.SUT_BUILD)
            {
                mOHeight = SkillIns.Originator.BuildAttribulte.DefenseData._unitDefenseHeight;
            }
            mHeightOffset = new Vector3(0f,mOHeight,0f);
            ScBuffAffectAttribute baa = null;
            for (int i = 0, l = Data.ModifyParams.Count; i < l; i++)
            {
                // The originator may hand back no attribute for a tag. Such parameters are skipped
                // entirely and never enter either list.
                baa = SkillIns.Originator.UnitAttribute.AllotBuffAffectAtt(Data.ModifyParams[i].Tag);
                if (baa != null)
                {
                    // Parsing is cached on the shared data object through NeedParse, so only the
                    // first buff to enable parses the string.
                    Data.ModifyParams[i].ParseParam(baa);
                    mValidParams.Add(Data.ModifyParams[i]);
                    // The set-value modes are applied once here; on later ticks UpdateAtts only
                    // checks them for an end condition.
                    if (Data.ModifyParams[i].Mode == (int)ScSkillBuffData.ModifyMode.MM_Value)
                    {
                        if (baa.IsType<fInt>())
                            baa.Set(GetBuffFValue(Data.ModifyParams[i]._Param.FValue));
                        else
                            baa.Set(Data.ModifyParams[i]._Param);
                    }
                    else if (Data.ModifyParams[i].Mode == (int)ScSkillBuffData.ModifyMode.MM_Value_Hurt)
                    {
                        if (baa.IsType<fInt>())
                            baa.Set(CalculateSkillBuffHurt(GetBuffFValue(Data.ModifyParams[i]._Param.FValue)));
                        else
                            baa.Set(Data.ModifyParams[i]._Param);
                    }
                    mAffectAtts.Add(baa);
                }
            }
        }
        /// <summary>
        /// Every allotted attribute goes back to the originator. The lists themselves are emptied
        /// only in OnEnterPool.
        /// </summary>
        protected override void OnDisable()
        {
            base.OnDisable();
            for (int i = 0, l = mAffectAtts.Count; i < l; i++)
            {
                SkillIns.Originator.UnitAttribute.RecycleBuffAffectAtt(mAffectAtts[i]);
            }
        }

        private void UpdateAtts()
        {
            for (int i = 0, l = mAffectAtts.Count; i < l; i++)
            {
                // Uses mValidParams rather than Data.ModifyParams, so the indexes line up with the
                // allotted attributes.
                switch ((ScSkillBuffData.ModifyMode)mValidParams[i].Mode)
                {
                    case ScSkillBuffData.ModifyMode.MM_Value:
                        // When EqualSource reports true, the buff ends at once and the remaining
                        // parameters are not processed this tick.
                        if (mAffectAtts[i].EqualSource())
                        {
                            this.BuffDestroy();
                            return;
                        }
                        break;
                    // The additive modes stack again on every tick, so an effect grows with the
                    // number of intervals elapsed.
                    case ScSkillBuffData.ModifyMode.MM_Add:
                        if (mAffectAtts[i].IsType<fInt>())
                            mAffectAtts[i].Add(GetBuffFValue(mValidParams[i]._Param.FValue));
                        else
                            mAffectAtts[i].Add(mValidParams[i]._Param);
                        break;
                    case ScSkillBuffData.ModifyMode.MM_Add_Percent:
                        if (mAffectAtts[i].IsType<fInt>())
                            mAffectAtts[i].AddPercent(GetBuffFValue(mValidParams[i]._Param.FValue));
                        else
                            mAffectAtts[i].AddPercent(mValidParams[i]._Param);
                        break;
                    case ScSkillBuffData.ModifyMode.MM_Value_Hurt:
                        if (mAffectAtts[i].EqualSource())
                        {
                            this.BuffDestroy();
                            return;
                        }
                        break;
                    case ScSkillBuffData.ModifyMode.MM_Add_Hurt:
                        if (mAffectAtts[i].IsType<fInt>())
                        { 
                            mAffectAtts[i].Add(CalculateSkillBuffHurt(GetBuffFValue(mValidParams[i]._Param.FValue)));
                        }
                        else
                        {
                            mAffectAtts[i].Add(mValidParams[i]._Param);
                        }
                        break;
                    case ScSkillBuffData.ModifyMode.MM_Add_Percent_Hurt:
                        if (mAffectAtts[i].IsType<fInt>())
                            mAffectAtts[i].AddPercent(CalculateSkillBuffHurt(GetBuffFValue(mValidParams[i]._Param.FValue)));
                        else
                        {
                            mAffectAtts[i].AddPercent(mValidParams[i]._Param);
                        }
                        break;
                }
            }
        }

        private fInt CalculateSkillBuffHurt(fInt base_damage)
        {
            // A non-zero inherited damage replaces the configured base value before the shared
            // hurt calculation runs.
            var base_d = SkillIns._InheritDamage == 0f ? base_damage : (fInt)SkillIns._InheritDamage;
            return SkillResult.CalculateSkillBuffHurt(SkillIns.Originator, SkillIns, (ScSkillMgr)SkillIns.Mgr, base_d);
        }

        /// <summary>
        /// 更新时间系
        /// </summary>
        /// <param name="_dt">间隔时间</param>
        /// <returns>返回持续Buff是否到了更新时间</returns>
        private bool UpdateTime(fInt _dt)
        {
            if (!SkillIns.IsValid)
                return false;
            // A negative configured duration never expires. With duration 3 and dt 1, the third
            // call reaches 3 and destroys the buff.
            if (Data._wDuration >= 0f)
            {
                mDuration += _dt;
                if (mDuration >= (fInt)Data._wDuration)
                {
                    this.BuffDestroy();
                    return false;
                }
            }

            // An interval of 0 ticks exactly once, on the first call after enable, and never
            // again.
            if (Data._wFrequency == 0f)
            {
                if (mFrequency < (fInt)0f)
                {
                    mFrequency = (fInt)0f;
                    return true;
                }
                else
                    return false;
            }
            // The first call ticks and loads the interval; later calls count it down and tick
            // again only after it drops below zero. Example: interval 1 and dt 0.5 tick on calls 1
            // and 5.
            if (mFrequency < (fInt)0f)
            {
                mFrequency = (fInt)Data._wFrequency;
                return true;
            }
            else
            {
                mFrequency -= _dt;
                return false;
            }
        }

        /// <summary>
        /// 刷新持续时长
        /// </summary>
        public void ResetBuffTime()
        {
            mDuration = (fInt)0f;
        }
        /// <summary>
        /// Following the originator comes before the timers, so the attributes are always modified
        /// with the skill at its current position.
        /// </summary>
        public override void Update(float _dt)
        {
            if (!SkillIns.IsValid)
                return;
            //跟随目标
            SkillIns.CurPos = (fVector3)((UnityEngine.Vector3)SkillIns.Originator.CurPos + mHeightOffset);
            // The originator's direction is copied without normalizing it again.
            SkillIns.SetCurDir(SkillIns.Originator.CurDir, false);
            // 更新时间系
            if (UpdateTime((fInt)_dt))
            {
                this.UpdateAtts();
            }
        }

        /// <summary>
        /// 销毁
        /// </summary>
        public void BuffDestroy()
        {
            // IsValid is cleared first, so both this Update and the skill entity's Update stop
            // immediately.
            SkillIns.IsValid = false;
            this.Disable();
        }
        public override void OnEnterPool()
        {
            // mFrequency is set to 0 here, but OnEnable sets it to -1 again before the next use.
            base.OnEnterPool();
            mSkill = null;
            mAffectAtts.Clear();
            mValidParams.Clear();
            mOHeight = -1f;
            mHeightOffset = Vector3.zero;
            mData = null;
            mDuration = (fInt)0f;
            mFrequency = (fInt)0f;
        }
        public override void OnRelease()
        {
            base.OnRelease();
            // After the base release, the behavior returns itself to its own pool.
            Bravetec.Util.ObjectPool<ScSkillBuff>.Release(this);
        }
    }
}
