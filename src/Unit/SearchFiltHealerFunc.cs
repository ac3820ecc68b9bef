/*
 * Per-collider predicates that ScUnitFilter hands to the space list; each returns true to keep a
 * collider and, when the param has a Source, writes the Weight the filter later sorts on. Every
 * predicate first records the held object's UID in the filter, so a unit seen again in the same
 * search is skipped, then drops units in born state and dead units. They differ in their other
 * tests: the healer variant drops good units and has no team test, the Ex and unit variants add
 * cone, minimum-range, team and type tests, and the blindage variant keeps only buildings inside a
 * fixed cone.
 */
using System;

using Fixedpoint;
using Bravetec.QuadSpace;
using Debug = UnityEngine.Debug;

namespace Bravetec.Unit
{
    /// <summary>
    /// Predicate behind the healer searches.
    /// </summary>
    public class SearchFiltHealerFunc : SearchFiltFunc
    {
        public SearchFiltHealerFunc(ScUnitFilter filter)
            : base(filter)
        {
        }

        public override bool SearchFiltCollider(ScCollider collidable)
        {
            // The UID is recorded before any other test, so a unit rejected here stays rejected
            // for the rest of the search even if another collider brings it back.
            if (null != collidable.HoldObj)
            {
                if (mFilter._HadTmpObjUID(collidable.HoldObj.UID))
                {
                    return false;
                }

                mFilter._AddTmpObjUID(collidable.HoldObj.UID);
            }

            // A direct cast: a HoldObj that is not a ScUnit throws InvalidCastException, while a
            // null one gives null and is dropped.
            _tmp_unit = (ScUnit) collidable.HoldObj;
            if (null == _tmp_unit)
            {
                return false;
            }

            if (_tmp_unit.UnitAttribute.isBornState) return false;

            // Units on the manager's IgnoreFilterTeamID, units that cannot be attacked and units
            // flagged IsGood are dropped; no enemy or friend test follows in this predicate.
            if ((_tmp_unit.UnitAttribute.TeamID == _tmp_unit.UnitMgr.IgnoreFilterTeamID) || _tmp_unit.CanntBeAttacked() || _tmp_unit.UnitAttribute.IsGood)
                return false;
            // ignore not alive unit
            if (_tmp_unit.UnitAttribute.IsDead) return false;
            if (null != mParam.Source)
            {
                if (mParam.Source == _tmp_unit)
                {
                    return false;
                }

                tmp_v = (_tmp_unit.CurPos - mParam.Source.CurPos);
                tmp_v.y = 0;
                // Weight combines the ground-plane squared distance with the source's attack
                // weight and the target's attack type; a non-positive result drops the candidate.
                collidable.Weight =
                    ScAttackWeight.CalAttWeight(tmp_v.sqrMagnitude, mParam.Source.UnitAttribute.GetAttackWeight(),
                        _tmp_unit.UnitAttribute.GetAttType());

                if (collidable.Weight <= 0) return false;

                // Here the minimum range is compared with Weight rather than with the raw squared
                // distance that SearchFiltUnitFunc uses.
                if (mParam.SqrMixRange != 0)
                {
                    if (collidable.Weight < mParam.SqrMixRange)
                    {
                        return false;
                    }
                }
            }

            // Type test: a unit with type bits A|B passes a mask A|B|C but not a mask A alone,
            // since (A|B)&A is A, not A|B; an SUT_NIL mask passes every type.
            return (_tmp_unit.UnitType & mParam.SearchType) == _tmp_unit.UnitType ||
                   mParam.SearchType == ScUnitType.SUT_NIL;
        }
    }

    /// <summary>
    /// Predicate behind SearchCollidersEx.
    /// </summary>
    public class SearchFiltBaseFuncEx : SearchFiltFunc
    {
        public SearchFiltBaseFuncEx(ScUnitFilter filter)
            : base(filter)
        {
        }

        public override bool SearchFiltCollider(ScCollider collidable)
        {
            if (null != collidable.HoldObj)
            {
                if (mFilter._HadTmpObjUID(collidable.HoldObj.UID))
                {
                    return false;
                }

                mFilter._AddTmpObjUID(collidable.HoldObj.UID);
            }

            // Height floor taken from AddFP_Hight; with the default of -100 only colliders below
            // that are dropped.
            if (collidable.Hight < mParam.Hight)
            {
                return false;
            }

            int type = -1;
            _tmp_unit = (ScUnit) collidable.HoldObj;
            if (null == _tmp_unit)
            {
                return false;
            }

            if (_tmp_unit.UnitAttribute.isBornState) return false;

            // The attack type is read here so the ignore and allowed type lists at the end can
            // test it.
            type = _tmp_unit.UnitAttribute.GetAttType();
            if ((_tmp_unit.UnitAttribute.TeamID == _tmp_unit.UnitMgr.IgnoreFilterTeamID) ||
                _tmp_unit.CanntBeAttacked())
                return false;
            if (null != mParam.Source)
            {
                if (mParam.Source == _tmp_unit)
                {
                    return false;
                }

                tmp_v = (_tmp_unit.CurPos - mParam.Source.CurPos);
                tmp_v.y = 0;
                collidable.Weight =
                    ScAttackWeight.CalAttWeight(tmp_v.sqrMagnitude, mParam.Source.UnitAttribute.GetAttackWeight(),
                        _tmp_unit.UnitAttribute.GetAttType());

                if (collidable.Weight <= 0) return false;

                // Cone test around the Source's facing, active only when AddFP_FiltAngle was given
                // an angle below 360; the direction is the normalised ground-plane offset.
                if (mParam.ActiceFiltRange)
                {
                    if (!fVector3.InAngle(mParam.Source.CurDir, tmp_v.normalized, mParam.FiltAngle)) return false;
                }

                if (mParam.SqrMixRange != 0)
                {
                    if (collidable.Weight < mParam.SqrMixRange)
                    {
                        return false;
                    }
                }
            }

            // ignore not alive unit
            if (_tmp_unit.UnitAttribute.IsDead) return false;
            // Team test unless AddFP_FiltAllTeam was called: with FiltEnemy the unit must be an
            // enemy of TargetTeamID, otherwise a friend of it.
            if (!mParam.AllUnit)
            {
                if (mParam.FiltEnemy)
                {
                    if (!_tmp_unit.isEnemy(mParam.TargetTeamID)) return false;
                }
                else
                {
                    if (!_tmp_unit.isFriend(mParam.TargetTeamID)) return false;
                }
            }

            bool b = (_tmp_unit.UnitType & mParam.SearchType) == _tmp_unit.UnitType ||
                     mParam.SearchType == ScUnitType.SUT_NIL;
            if (b)
            {
                // The ignore list is checked before the allowed list, so a type in both is
                // rejected; when an allowed list is set, only its types pass.
                if (null != mParam.UnitFiltIgnoreTypes)
                {
                    if (mParam.UnitFiltIgnoreTypes.Contains(type))
                    {
                        return false;
                    }
                }
                if (null != mParam.UnitFiltTypes)
                {
                    if (mParam.UnitFiltTypes.Contains(type))
                    {
                        return true;
                    }
                    return false;
                }
            }
            return b;
        }
    }

    /// <summary>
    /// Predicate behind the nearest, farthest and list unit searches.
    /// </summary>
    public class SearchFiltUnitFunc : SearchFiltFunc
    {
        public SearchFiltUnitFunc(ScUnitFilter filter)
            : base(filter)
        {
        }

        public override bool SearchFiltCollider(ScCollider collidable)
        {
            if (null != collidable.HoldObj)
            {
                if (mFilter._HadTmpObjUID(collidable.HoldObj.UID))
                {
                    return false;
                }

                mFilter._AddTmpObjUID(collidable.HoldObj.UID);
            }

            _tmp_unit = (ScUnit) collidable.HoldObj;
            if (null == _tmp_unit)
            {
                return false;
            }

            if (_tmp_unit.UnitAttribute.isBornState) return false;

            int type = -1;
            {
                type = _tmp_unit.UnitAttribute.GetAttType();
                // Units whose attack type equals one of the three IgnoreFilt_ values, and units
                // that cannot be attacked, are rejected before any distance work.
                if (type == ScUnitFilter.IgnoreFilt_shield ||
                    type == ScUnitFilter.IgnoreFilt_barrier ||
                    type == ScUnitFilter.IgnoreFilt_mine
                    || _tmp_unit.CanntBeAttacked())
                {
                    return false;
                }
                else
                {
                    if (null != mParam.Source)
                    {
                        if (mParam.Source == _tmp_unit)
                        {
                            return false;
                        }

                        tmp_v = (_tmp_unit.CurPos - mParam.Source.CurPos);
                        tmp_v.y = 0;
                        if (mParam.ActiceFiltRange)
                        {
                            if (!fVector3.InAngle(mParam.Source.CurDir, tmp_v.normalized, mParam.FiltAngle))
                                return false;
                        }

                        // min range
                        fInt sqr = tmp_v.sqrMagnitude;
                        // The minimum range uses the raw squared distance: with AddFP_MinRange(3)
                        // the floor is 9, so a target at offset (2,0,2), squared distance 8, is
                        // dropped.
                        if (mParam.SqrMixRange != 0)
                        {
                            if (sqr < mParam.SqrMixRange)
                            {
                                return false;
                            }
                        }
                        // Weight is computed only after the cone and range tests pass, reusing the
                        // squared distance already taken.
                        collidable.Weight =
                            ScAttackWeight
                                .CalAttWeight(sqr,
                                    mParam.Source.UnitAttribute.GetAttackWeight(),
                                    _tmp_unit.UnitAttribute.GetAttType());

                        if (collidable.Weight <= 0) return false;
                    }
                }
            }


            // ignore not alive unit
            if (_tmp_unit.UnitAttribute.IsDead) return false;

            if (!mParam.AllUnit)
            {
                if (mParam.FiltEnemy)
                {
                    if (!_tmp_unit.isEnemy(mParam.TargetTeamID)) return false;
                }
                else
                {
                    if (!_tmp_unit.isFriend(mParam.TargetTeamID)) return false;
                }
            }

            // A non-empty tag decides on its own: tag equality returns true or false, and the type
            // mask and type lists are skipped.
            if (null != mParam.UnitFiltTag && mParam.UnitFiltTag != string.Empty)
            {
                if (_tmp_unit.Tag.Equals(mParam.UnitFiltTag)) return true;
                else return false;
            }
            else
            {
                bool b = (_tmp_unit.UnitType & mParam.SearchType) == _tmp_unit.UnitType ||
                         mParam.SearchType == ScUnitType.SUT_NIL;
                if (b)
                {
                    if (null != mParam.UnitFiltIgnoreTypes)
                    {
                        if (mParam.UnitFiltIgnoreTypes.Contains(type))
                        {
                            return false;
                        }
                    }
                    if (null != mParam.UnitFiltTypes)
                    {
                        if (mParam.UnitFiltTypes.Contains(type))
                        {
                            return true;
                        }
                        return false;
                    }
                }
                return b;
            }
        }
    }

    /// <summary>
    /// Predicate behind SearchNearsetBlindage; only units whose type is exactly SUT_BUILD can pass.
    /// </summary>
    public class SearchFiltBlindageFunc : SearchFiltFunc
    {
        public SearchFiltBlindageFunc(ScUnitFilter filter)
            : base(filter)
        {
        }

        public override bool SearchFiltCollider(ScCollider collidable)
        {
            if (null != collidable.HoldObj)
            {
                if (mFilter._HadTmpObjUID(collidable.HoldObj.UID)) return false;
                mFilter._AddTmpObjUID(collidable.HoldObj.UID);
            }

            _tmp_unit = (ScUnit) collidable.HoldObj;
            if (null == _tmp_unit)
            {
                return false;
            }

            if (_tmp_unit.UnitAttribute.isBornState) return false;

            // filt not belong unit type
            if (!(_tmp_unit.UnitType == ScUnitType.SUT_BUILD))
            {
                return false;
            }

            // ignore not alive unit
            if (_tmp_unit.UnitAttribute.IsDead) return false;

            if (!mParam.AllUnit)
            {
                if (mParam.FiltEnemy)
                {
                    if (!_tmp_unit.isEnemy(mParam.TargetTeamID)) return false;
                }
                else
                {
                    if (!_tmp_unit.isFriend(mParam.TargetTeamID)) return false;
                }
            }

            if (null != mParam.Source)
            {
                // A Source that is itself a building gets no result at all.
                if (mParam.Source.UnitType == ScUnitType.SUT_BUILD) return false;
                if (mParam.Source == _tmp_unit)
                {
                    return false;
                }
            }

            // With a Source, the building must lie within a fixed cone of 60 around the source's
            // facing; without one, every building that passed the checks above is kept and no
            // Weight is written.
            if (null != mParam.Source)
            {
                tmp_v = (_tmp_unit.CurPos - mParam.Source.CurPos);
                tmp_v.y = 0;
                if (!fVector3.InAngle(mParam.Source.CurDir, tmp_v.normalized, (Fixedpoint.fInt) 60)) return false;
                else return true;
            }
            else return true;
        }
    }
}
