/*
 * Shield-seeking AI. While its unit is attacking, or whenever RequireCondition is non-zero, it
 * looks for the nearest blindage within SreachRadius and registers the unit as a holder. When
 * RequireCondition is 0 and the unit is not attacking, it waits NextShieldFrequency seconds and
 * then exits the shield.
 */
using System.Globalization;
using UnityEngine;
using Bravetec.QuadSpace;
using Fixedpoint;

namespace Bravetec.Unit
{
    public class ULA_S_TemShield_Data : ScLogicAIData
    {
        #region parse
        public float NextShieldFrequency = 1;
        public float SreachRadius = 3;
        public int RequireCondition = 1;

        #endregion
        /// <summary>
        /// Needs exactly three fields, period;radius;condition, for example "1;3;0"; any other
        /// count logs an error and leaves the defaults.
        /// </summary>
        public override void Parse(string param)
        {
            base.Parse(param);
            string[] items = param.Split(';');
            if (items.Length != 3)
            {
                DebugUtils.LogError("[Parse ULA_S_TemShield_Data Param is Error]");
            }
            else
            {
                NextShieldFrequency = float.Parse(items[0], CultureInfo.InvariantCulture);
                SreachRadius = float.Parse(items[1], CultureInfo.InvariantCulture);
                RequireCondition = int.Parse(items[2]);
            }
        }
    }

    public class ULA_S_TemShield : ScAI
    {
        private ScULogic mLogic = null;
        private ScSoldierAttribute mSoldier = null;
        private bool mNeedSreach = false;
        private float mFrequencyTime = 0;
        private bool mNeedWait = false;
        fVector3 mPrePoint;
        public ScULogic Logic
        {
            get
            {
                if (mLogic == null) mLogic = mAIer.Entity as ScULogic;
                return mLogic;
            }
        }

        public ScSoldierAttribute Soldier
        {
            get
            {
                if (mSoldier == null)
                {
                    mSoldier = Logic.BindUnit.SoldierAttribute;
                }
                return mSoldier;
            }
        }

        /// <summary>
        /// Accumulates time while mNeedWait is set and passes once it exceeds the period, then
        /// zeroes the total; a frequency below 0 selects the parsed NextShieldFrequency.
        /// </summary>
        public bool UpdateNextWait(float _dt, float frequency = -1)
        {
            if (!mNeedWait) return true;
            mFrequencyTime += _dt;
            if (mFrequencyTime > (frequency < 0 ? ShieldData.NextShieldFrequency : frequency))
            {
                mNeedWait = false;
                mFrequencyTime = 0;
                return true;
            }
            return false;
        }

        private ULA_S_TemShield_Data mShieldData = null;

        public ULA_S_TemShield_Data ShieldData
        {
            get
            {
                if (mShieldData == null)
                {
                    mShieldData = mAIData as ULA_S_TemShield_Data;
                }
                return mShieldData;
            }
        }

        ScQuadRect mRect = new ScQuadRect();
        ScUnitFilter.ScUnitFiltParam mFParam = new ScUnitFilter.ScUnitFiltParam();
        public ULA_S_TemShield(ScAIer _aier, ScAIBase data) : base(_aier, data) { mNeedSreach = true; }

        public override void Update(float _dt)
        {
            base.Update(_dt);
            if (Soldier == null) return;
            if (ShieldData.RequireCondition == 0 && !Soldier.AttackState)
            {
                // The idle wait counts from when the unit stopped attacking; leaving the shield
                // marks a new search for the next attack.
                mNeedWait = true;
                if (!UpdateNextWait(_dt)) return;
                if (Soldier.isShieldState)
                {
                    Soldier.ExitShield();
                    mNeedSreach = true;
                }
            }
            else
            {
                if (mNeedWait)
                {
                    // Resetting here makes each idle stretch wait a full period.
                    mNeedWait = false;
                    mFrequencyTime = 0;
                }
                // find blindage to fix shield
                if (Soldier.isShieldState)
                {
                    return;
                }
                if (ShieldData.RequireCondition == 0 && !Soldier.AttackState) return;

                // find nearest blindage
                if (!mNeedSreach)
                {
                    // need sreach?
                    if ((mPrePoint - Logic.BindUnit.CurPos).sqrMagnitude <= 1) return;
                }
                // A search runs when one is pending or the unit has moved more than 1 unit from
                // the last search point; that point and the flag are updated before searching, so
                // after a failed search the next one waits for further movement.
                mPrePoint = Logic.BindUnit.CurPos;
                mNeedSreach = false;
                mRect.SetPos(Logic.BindUnit.CurPos.x, Logic.BindUnit.CurPos.z);
                mRect.SetScale(ShieldData.SreachRadius * 2, ShieldData.SreachRadius * 2);
                mFParam.Reset();
                var blindage = (Logic.BindUnit.Mgr as Unit.ScUnitMgr).Filter.SearchNearsetBlindage(
                   ref mRect, mFParam.AddFP_ActiveShield(true).AddFP_Source(Logic.BindUnit));
                if (blindage == null) return;
                var ba = blindage.BuildAttribulte;
                if (ba == null) return;
                // The unit becomes a holder only when the found blindage has building attributes.
                ba.AddHolder2Node(Logic.BindUnit);
            }
        }
    }
}
