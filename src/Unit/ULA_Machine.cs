/*
 * Periodic buffing AI: once every NextShieldFrequency seconds it finds the nearest unit of any
 * team in a box around its own unit and applies a buff chosen by whether that unit has soldier
 * attributes and by its team. After it buffs a soldier it stops searching until that soldier is
 * farther away than SreachRadius.
 */
using System.Globalization;
using UnityEngine;
using Bravetec.QuadSpace;
using Fixedpoint;

namespace Bravetec.Unit
{
    public class ULA_Machine_Data : ScLogicAIData
    {
        #region parse
        public float NextShieldFrequency = 1;
        public float SreachRadius = 3;
        public int RequireCondition = 1;

        #endregion
        /// <summary>
        /// Expects exactly two ';'-separated invariant-culture floats, for example "1.5;3" gives a
        /// period of 1.5 and radius 3; any other count logs an error and keeps the defaults, and
        /// RequireCondition is not read from the text.
        /// </summary>
        public override void Parse(string param)
        {
            base.Parse(param);
            string[] items = param.Split(';');
            if (items.Length != 2)
            {
                DebugUtils.LogError("[Parse ULA_Machine_Data Param is Error]");
            }
            else
            {
                NextShieldFrequency = float.Parse(items[0], CultureInfo.InvariantCulture);
                SreachRadius = float.Parse(items[1], CultureInfo.InvariantCulture);
            }
        }
    }

    public class ULA_Machine : ScAI
    {
        private ScULogic mLogic = null;
        private ScUnit mUnit = null;
        private bool mNeedSreach = false;
        private float mFrequencyTime = 0;
        private bool mNeedWait = false;
        fVector3 mPrePoint;
        ScSoldierAttribute enemySoldier;
        public ScULogic Logic
        {
            get
            {
                if (mLogic == null) mLogic = mAIer.Entity as ScULogic;
                return mLogic;
            }
        }

        public ScUnit Soldier
        {
            get
            {
                if (mUnit == null)
                {
                    mUnit = Logic.BindUnit;
                }
                return mUnit;
            }
        }

        /// <summary>
        /// Accumulates time only while mNeedWait is set and passes once the total exceeds the
        /// period, then zeroes it and drops any excess; a negative frequency means the parsed
        /// NextShieldFrequency, so mAIData must then be a ULA_Machine_Data.
        /// </summary>
        public bool UpdateNextWait(float _dt, float frequency = -1)
        {
            if (!mNeedWait) return true;
            mFrequencyTime += _dt;
            if (mFrequencyTime > (frequency < 0 ? MachineData.NextShieldFrequency : frequency))
            {
                mNeedWait = false;
                mFrequencyTime = 0;
                return true;
            }
            return false;
        }

        private ULA_Machine_Data mMachineData = null;
        public ULA_Machine_Data MachineData
        {
            get
            {
                if (mMachineData == null)
                {
                    mMachineData = mAIData as ULA_Machine_Data;
                }
                return mMachineData;
            }
        }

        ScQuadRect mRect = new ScQuadRect();
        ScUnitFilter.ScUnitFiltParam mFParam = new ScUnitFilter.ScUnitFiltParam();
        public ULA_Machine(ScAIer _aier, ScAIBase data) : base(_aier, data) { mNeedSreach = true; }

        public override void Update(float _dt)
        {
            base.Update(_dt);
            if (Soldier == null) return;
            // Set on every tick, so the body runs once per period: with period 1 and steps of 0.4
            // it passes on the third tick (1.2 > 1).
            mNeedWait = true;
            if (!UpdateNextWait(_dt)) return;

            if (enemySoldier != null)
            {
                // The distance test is a circle of SreachRadius while the search box is square, so
                // a unit taken near a box corner, up to about 4.24 away for radius 3, can already
                // count as outside here.
                if (Mathf.Abs(Vector3.Distance(
                    (Vector3)enemySoldier.Logic.BindUnit.CurPos, (Vector3)Soldier.CurPos)) <= MachineData.SreachRadius)
                { return; }
                mNeedSreach = true;
            }


            // After a soldier has been buffed, searching waits until it has left SreachRadius.
            if (!mNeedSreach)
            {
                return;
            }
            mPrePoint = Logic.BindUnit.CurPos;
            mRect.SetPos(Logic.BindUnit.CurPos.x, Logic.BindUnit.CurPos.z);
            // As in the shield AI, the square side is twice the radius.
            mRect.SetScale(MachineData.SreachRadius * 2, MachineData.SreachRadius * 2);
            mFParam.Reset();
            // AddFP_FiltAllTeam lets units of every team match, and the nearest one found gets the
            // buff.
            var enemy = (Logic.BindUnit.Mgr as Unit.ScUnitMgr).Filter.SearchNearsetUnit(
                ref mRect, mFParam.AddFP_ActiveShield(true).AddFP_FiltAllTeam().AddFP_Source(Logic.BindUnit));
            if (enemy == null) return;
            var es = enemy.SoldierAttribute;
            // Units without soldier attributes get one buff and searching stays on; soldiers get a
            // team-dependent buff and pause the search while they stay within the radius.
            if (es == null) { mUnit.Mgr.GetRoot().SkillMgr.CreateBuff(4107, enemy, 0, 0, 0, 0, -1); mNeedSreach = true; }
            else
            {
                if (es.TeamID == 1)
                { mUnit.Mgr.GetRoot().SkillMgr.CreateBuff(4105, enemy, 0, 0, 0, 0, -1); }
                else
                { mUnit.Mgr.GetRoot().SkillMgr.CreateBuff(4106, enemy, 0, 0, 0, 0, -1); }
                enemySoldier = es;
                mNeedSreach = false;
            }
        }
    }
}
