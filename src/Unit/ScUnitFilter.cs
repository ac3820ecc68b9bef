/*
 * Finds units inside a quad-tree rectangle and picks among them by weight. Callers build a
 * ScUnitFiltParam through chained AddFP_ calls, then call one of the Search methods, which sets
 * the sort direction and passes a per-collider predicate object to SearchUnits. SearchUnits asks
 * the ScSpaceList for colliders in the rectangle, lets the predicate reject candidates and write
 * each survivor's Weight, then sorts the survivors by Weight. The scratch lists mTmpCollidables
 * and mTmpObj, the current mParam and the _isNearest flag are shared by every search on one filter
 * instance, so each search overwrites the previous one's results.
 */
using System;
using System.Collections.Generic;

using Fixedpoint;
using Bravetec.QuadSpace;

using Random = UnityEngine.Random;

namespace Bravetec.Unit
{
    public class ScUnitFilter
    {
        /// <summary>
        /// With ERM_SOURCE, SearchUnits returns whether any collider survived; with any other mode
        /// it returns true once the non-empty checks have passed.
        /// </summary>
        public enum ExprotResultMode
        {
            ERM_SOURCE = 0,
            ERM_SINGLY,
            ERM_ALL
        }

        public delegate bool SearchResultHandle(ScUnit unit);

        /// <summary>
        /// Attack-type values that SearchFiltUnitFunc rejects before any other test, keeping such
        /// units out of every search that uses SfUnitFunc.
        /// </summary>
        public static readonly int IgnoreFilt_shield = 201;
        public static readonly int IgnoreFilt_barrier = 202;
        public static readonly int IgnoreFilt_mine = 300;

        /// <summary>
        /// Static, so shared by all filters; the unit and healer searches pass it to the space list
        /// as maxCount.
        /// </summary>
        public static int MaxSreachCount = -1;
        
        /// <summary>
        /// Search criteria read by the predicate objects. Each AddFP_ setter returns the same
        /// instance so calls can be chained, and Reset lets one instance be reused between
        /// searches.
        /// </summary>
        public class ScUnitFiltParam
        {
            private  ScUnitType mSearchType = ScUnitType.SUT_NIL;
            private  bool mIgnoreShield = true;
            private  ScUnit mSource = null;
            private   int mTargetTeamID = -1;
            private   bool mFiltEnemy = true;
            private  bool mAllUnit = false;
            /// <summary>
            /// Default height floor; SearchFiltBaseFuncEx drops colliders whose Hight is below this
            /// value.
            /// </summary>
            private  fInt mHight = -100;
            private  bool mActiceFiltRange = false;
            private  fInt mFiltAngle = 360;
            private List<int> mUnitFiltTypes = null;
            public List<int> mUnitFiltIgnoreTypes = null;
            private string mUnitFiltTag = string.Empty;
            /// <summary>
            /// Stored squared so it can be compared with squared distances or weights without a
            /// square root; zero turns the minimum-range test off.
            /// </summary>
            private fInt mSqrMixRange = 0;

            public ScUnitType SearchType
            {
                get { return mSearchType;}
            }

            public bool IgnoreShield
            {
                get { return mIgnoreShield; }
            }

            public  ScUnit Source
            {
                get { return mSource; }
            }

            public  int TargetTeamID
            {
                get { return mTargetTeamID; }
            }

            public  bool FiltEnemy
            {
                get { return mFiltEnemy; }
            }

            public bool AllUnit
            {
                get { return mAllUnit;}
            }

            public fInt Hight
            {
                get { return mHight;}
            }

            public bool ActiceFiltRange
            {
                get { return mActiceFiltRange;}
            }

            public fInt FiltAngle
            {
                get { return mFiltAngle;}
            }

            public List<int> UnitFiltTypes
            {
                get { return mUnitFiltTypes;}
            }

            public List<int> UnitFiltIgnoreTypes
            {
                get { return mUnitFiltIgnoreTypes; }
            }

            public string UnitFiltTag
            {
                get { return mUnitFiltTag;}
            }

            public fInt SqrMixRange
            {
                get { return mSqrMixRange;}
            }

            /// <summary>
            /// ORs the type into the mask, so repeated calls widen it. While the mask stays SUT_NIL
            /// the type test lets every unit type through; otherwise a unit passes only if all of
            /// its type bits are in the mask.
            /// </summary>
            public ScUnitFiltParam AddFP_SearchType(ScUnitType type)
            {
                mSearchType |= type;
                return this;
            }

            /// <summary>
            /// Passing true clears IgnoreShield; with a Source also set, the single and multi unit
            /// searches then route their sorted list through the source's FiltUnit4Barrier or
            /// FiltUnit4Barriers instead of taking the front entries.
            /// </summary>
            public ScUnitFiltParam AddFP_ActiveShield(bool isShield = true)
            {
                mIgnoreShield = !isShield;
                return this;
            }

            public ScUnitFiltParam AddFP_Source(ScUnit unit)
            {
                mSource = unit;
                return this;
            }

            public ScUnitFiltParam AddFP_FiltEnemy(int target_team_id, bool filt_enemy = true)
            {
                mTargetTeamID = target_team_id;
                mFiltEnemy = filt_enemy;
                return this;
            }

            public ScUnitFiltParam AddFP_Hight(fInt hight)
            {
                mHight = hight;
                return this;
            }

            /// <summary>
            /// An angle of 360 or more turns the cone test off and leaves the stored angle
            /// untouched; anything smaller is stored and turns it on. For example 90 enables the
            /// cone, while 400 disables it.
            /// </summary>
            public ScUnitFiltParam AddFP_FiltAngle(fInt angle)
            {
                if (angle >= 360)
                {
                    mActiceFiltRange = false;
                    return this;
                }

                mFiltAngle = angle;
                mActiceFiltRange = true;
                return this;
            }

            public ScUnitFiltParam AddFP_UnitFiltTypes(List<int> filtTypes)
            {
                mUnitFiltTypes = filtTypes;
                return this;
            }

            public ScUnitFiltParam AddFP_UnitFiltIgnoreTypes(List<int> filtTypes)
            {
                mUnitFiltIgnoreTypes = filtTypes;
                return this;
            }

            public ScUnitFiltParam AddFP_UnitFiltTag(string unitTag)
            {
                mUnitFiltTag = unitTag;
                return this;
            }

            public ScUnitFiltParam AddFP_FiltAllTeam()
            {
                mAllUnit = true;
                return this;
            }

            /// <summary>
            /// Squares the range on the way in: a range of 3 stores 9.
            /// </summary>
            public ScUnitFiltParam AddFP_MinRange(fInt range)
            {
                mSqrMixRange = range*range;
                return this;
            }

            /// <summary>
            /// Puts these fields back to the values their initialisers give, so a reused instance
            /// does not carry the previous search's criteria.
            /// </summary>
            public void Reset()
            {
                mSqrMixRange = 0;
                mSearchType = ScUnitType.SUT_NIL;
                mIgnoreShield = true;
                mSource = null;
                mTargetTeamID = -1;
                mFiltEnemy = true;
                mHight = -100;
                mActiceFiltRange = false;
                mFiltAngle = 360;
                mUnitFiltTypes = null;
                mUnitFiltIgnoreTypes = null;
                mAllUnit = false;
            }
        }

        /// <summary>
        /// Orders colliders by ascending Weight, so after sorting the lowest weight sits at index
        /// 0.
        /// </summary>
        public class NearestComparer : IComparer<ScCollider>
        {
            public int Compare(ScCollider x, ScCollider y)
            {
                // A null on either side compares as equal rather than throwing.
                if (null == x || null == y) return 0;
                if (x.Weight > y.Weight) return 1;
                if (x.Weight == y.Weight) return 0;
                return -1;
            }
        }

        private fVector3 tmp_v;

        /// <summary>
        /// Survivors of the current search; the list-returning methods hand back this same
        /// instance, so callers must read or copy it before the next search on this filter clears
        /// it.
        /// </summary>
        private List<ScCollider> mTmpCollidables = new List<ScCollider>();
        /// <summary>
        /// UIDs of units the predicates have already seen in the current search, so a unit reached
        /// through several colliders or several team lists is judged only once.
        /// </summary>
        private List<int> mTmpObj = new List<int>();
        /// <summary>
        /// Used when a search receives no param; nothing in this class calls its setters, so it
        /// carries the initial criteria: no type restriction, enemy filtering against team -1, no
        /// cone and no minimum range.
        /// </summary>
        private ScUnitFiltParam mDefaultParam = new ScUnitFiltParam();
        private ScUnitFiltParam mParam = null;

        private ScSpaceList mSpaceList = null;
        private ScUnit _tmp_unit = null;

        private SearchFiltBaseFunc mSfBaseFunc = null;
        private SearchFiltHealerFunc mSfHealerFunc = null;
        private SearchFiltBaseFuncEx mSfBaseFuncEx = null;
        private SearchFiltBlindageFunc mSfBlindageFunc = null;
        private SearchFiltUnitFunc mSfUnitFunc = null;

        public void ClearTmpObj()
        {
            if (null != mTmpObj) mTmpObj.Clear();
        }

        /// <summary>
        /// Drops all scratch state for disposal; afterwards the lists are null and any further
        /// search on this filter throws NullReferenceException at its first Clear call.
        /// </summary>
        public void Clear()
        {
            if (null != mTmpCollidables) mTmpCollidables.Clear();
            mTmpCollidables = null;
            ClearTmpObj();
            mTmpObj = null;
            mDefaultParam = null;
            mParam = null;
            mSpaceList = null;
            _tmp_unit = null;
        }

        /// <summary>
        /// Called by the predicates; together with _HadTmpObjUID this gives duplicate detection for
        /// one search, since SearchUnits empties the list at its start and end.
        /// </summary>
        public void _AddTmpObjUID(int uid)
        {
            mTmpObj.Add(uid);
        }

        public bool _HadTmpObjUID(int uid)
        {
            return mTmpObj.Contains(uid);
        }

        public ScUnitFilter(ScSpaceList space_list)
        {
            mSpaceList = space_list;
        }

        public ScSpaceList SpaceList
        {
            get { return mSpaceList; }
        }

        /// <summary>
        /// Each predicate object is created on first access, bound to this filter and then reused
        /// by every later search.
        /// </summary>
        public SearchFiltBaseFunc SfBaseFunc
        {
            get
            {
                if (null == mSfBaseFunc)
                {
                    mSfBaseFunc = new SearchFiltBaseFunc(this);
                }
                return mSfBaseFunc;
            }
        }

        public SearchFiltHealerFunc SfHealerFunc
        {
            get
            {
                if (null == mSfHealerFunc)
                {
                    mSfHealerFunc = new SearchFiltHealerFunc(this);
                }
                return mSfHealerFunc;
            }
        }
		public SearchFiltBaseFuncEx SfBaseFuncEx
        {
            get
            {
                if (null == mSfBaseFuncEx)
                {
                    mSfBaseFuncEx = new SearchFiltBaseFuncEx(this);
                }
                return mSfBaseFuncEx;
            }
        }

        public SearchFiltBlindageFunc SfBlindageFunc
        {
            get
            {
                if (null == mSfBlindageFunc)
                {
                    mSfBlindageFunc = new SearchFiltBlindageFunc(this);
                }
                return mSfBlindageFunc;
            }
        }

        public SearchFiltUnitFunc SfUnitFunc
        {
            get
            {
                if (null == mSfUnitFunc)
                {
                    mSfUnitFunc = new SearchFiltUnitFunc(this);
                }
                return mSfUnitFunc;
            }
        }

        private NearestComparer _nearestComparer = new NearestComparer();

        public NearestComparer nearestComparer
        {
            get { return _nearestComparer; }
        }

        /// <summary>
        /// Set by each public search just before it calls SearchUnits; false makes SearchUnits
        /// reverse the sorted list so the highest weight comes first.
        /// </summary>
        private bool _isNearest = true;

        private fVector3 _tempos = fVector3.zero;

        /// <summary>
        /// Runs one search with the given predicate. Holder searches go to the shield area only;
        /// otherwise the predicate's own team is searched, or each id in its enemy team list, and
        /// then the all-enemy area, all appending to mTmpCollidables. The predicate's Clear runs on
        /// every exit path.
        /// </summary>
        public bool SearchUnits(ref ScQuadRect quad, SearchFiltFunc filthanle, ExprotResultMode resultMode, ScUnitFiltParam param = null,
            bool isHolder = false, int maxCount = -1)
        {
            // Both scratch lists start empty, so results and seen UIDs from an earlier search
            // cannot leak into this one.
            mTmpObj.Clear();
            mTmpCollidables.Clear();
            if (null == param) mParam = mDefaultParam;
            else mParam = param;

            // The predicate receives mParam before the space list starts calling it.
            filthanle.Init(mParam);
            if (isHolder)
            {
                if (!mSpaceList.SearchShieldArea(ref quad, ref mTmpCollidables, filthanle, maxCount))
                {
                    filthanle.Clear();
                    return false;
                }
            }
            else
            {
                // With no enemy-id list the predicate's TeamID is searched, the only call here
                // passing true as the last argument.
                if (null == filthanle.EnemyTeamIDs)
                {
                    mSpaceList.SearchTeamArea(filthanle.TeamID, ref quad, null, ref mTmpCollidables, filthanle,
                        maxCount, true);
                    mSpaceList.SearchAllEnemTeamArea(ref quad, null, ref mTmpCollidables, filthanle,
                        maxCount, false);

                    // An empty result ends the search early with false, whatever the result mode.
                    if (0 == mTmpCollidables.Count)
                    {
                        filthanle.Clear();
                        return false;
                    }
                }
                else
                {
                    for (int i = 0; i < filthanle.EnemyTeamIDs.Count; ++i)
                    {
                        mSpaceList.SearchTeamArea(filthanle.EnemyTeamIDs[i], ref quad, null, ref mTmpCollidables, filthanle,
                            maxCount, false);
                    }
                    mSpaceList.SearchAllEnemTeamArea(ref quad, null, ref mTmpCollidables, filthanle,
                        maxCount, false);
 
                    if (0 == mTmpCollidables.Count)
                    {
                        filthanle.Clear();
                        return false;
                    }
                }
            }

            filthanle.Clear();
            // Ascending Weight; without a Source the predicates do not write Weight, so the order
            // then follows whatever weights the colliders already carry.
            mTmpCollidables.Sort(_nearestComparer);
            if (!_isNearest)
            {
                mTmpCollidables.Reverse();
            }
            // mTmpObj is emptied on both paths, so seen UIDs last only for this one search.
            if (resultMode == ExprotResultMode.ERM_SOURCE)
            {
                mTmpObj.Clear();
                return 0 != mTmpCollidables.Count;
            }
            else
            {
                mTmpObj.Clear();
                return true;
            }
        }

        /// <summary>
        /// Lowest-weight match using the general unit predicate. With the shield option active and
        /// a Source set, the choice is handed to the source's FiltUnit4Barrier over the whole
        /// sorted list.
        /// </summary>
        public ScUnit SearchNearsetUnit(ref ScQuadRect quad, ScUnitFiltParam param = null)
        {
            _isNearest = true;
            if (!SearchUnits(ref quad, SfUnitFunc, ExprotResultMode.ERM_SINGLY, param, false, MaxSreachCount)) return null;
            // 优先返回盾的主人
            // 大盾优先攻击小盾的主人
            if (null != param && !param.IgnoreShield && null != param.Source)
                return param.Source.UnitAttribute.FiltUnit4Barrier(mTmpCollidables);
            if (null == mTmpCollidables || 0 == mTmpCollidables.Count) return null;
            return mTmpCollidables[0].HoldObj as ScUnit;
        }
		/// <summary>
		/// Same flow as SearchNearsetUnit but with the healer predicate, which uses its own
		/// rejection rules and applies no team test.
		/// </summary>
		public ScUnit SearchNearsetUnit4Healer(ref ScQuadRect quad, ScUnitFiltParam param = null)
        {
            _isNearest = true;
            if (!SearchUnits(ref quad, SfHealerFunc, ExprotResultMode.ERM_SINGLY, param, false, MaxSreachCount)) return null;
            // 优先返回盾的主人
            // 大盾优先攻击小盾的主人
            if (null != param && !param.IgnoreShield && null != param.Source)
                return param.Source.UnitAttribute.FiltUnit4Barrier(mTmpCollidables);
            if (null == mTmpCollidables || 0 == mTmpCollidables.Count) return null;
            return mTmpCollidables[0].HoldObj as ScUnit;
        }

        /// <summary>
        /// Fills output with up to maxcount units in ascending weight order, or delegates to
        /// FiltUnit4Barriers when the shield option and a Source are set. On a failed search a
        /// supplied output list is left empty.
        /// </summary>
        public void SearchNearsetUnits( List<ScUnit> output, int maxcount, ref ScQuadRect quad, ScUnitFiltParam param = null)
        {
            if (null == output) output =  new List<ScUnit>();
            else output.Clear();

            _isNearest = true;
            if (!SearchUnits(ref quad, SfUnitFunc, ExprotResultMode.ERM_SINGLY, param, false, MaxSreachCount))
            {
            }
            else
            {
                // 优先返回盾的主人
                // 大盾优先攻击小盾的主人
                if (null == mTmpCollidables || 0 == mTmpCollidables.Count) return;
                if (null != param && !param.IgnoreShield && null != param.Source)
                {
                    param.Source.UnitAttribute.FiltUnit4Barriers(output, mTmpCollidables, maxcount);
                }
                else
                {
                    // Copies the front of the sorted list: with maxcount 3 and two survivors, both
                    // are added and the method returns at i = 2.
                    int usedMax = mTmpCollidables.Count;
                    for (int i = 0; i < maxcount; ++i)
                    {
                        if (i >= usedMax) return;
                        output.Add(mTmpCollidables[i].HoldObj as ScUnit);
                    }
                }
            }
        }
        /// <summary>
        /// With _isNearest false the sorted list is reversed, so index 0 holds the highest weight.
        /// </summary>
        public ScUnit SearchFarthestUnit(ref ScQuadRect quad, ScUnitFiltParam param = null)
        {
            _isNearest = false;
            if (!SearchUnits(ref quad, SfUnitFunc, ExprotResultMode.ERM_SINGLY, param, false, MaxSreachCount)) return null;
            // 优先返回盾的主人
            // 大盾优先攻击小盾的主人
            if (null != param && !param.IgnoreShield && null != param.Source)
                return param.Source.UnitAttribute.FiltUnit4Barrier(mTmpCollidables);
            if (null == mTmpCollidables || 0 == mTmpCollidables.Count) return null;
            return mTmpCollidables[0].HoldObj as ScUnit;
        }
		public ScUnit SearchFarthestUnit4Healer(ref ScQuadRect quad, ScUnitFiltParam param = null)
        {
            _isNearest = false;
            if (!SearchUnits(ref quad, SfHealerFunc, ExprotResultMode.ERM_SINGLY, param, false, MaxSreachCount)) return null;
            // 优先返回盾的主人
            // 大盾优先攻击小盾的主人
            if (null != param && !param.IgnoreShield && null != param.Source)
                return param.Source.UnitAttribute.FiltUnit4Barrier(mTmpCollidables);
            if (null == mTmpCollidables || 0 == mTmpCollidables.Count) return null;
            return mTmpCollidables[0].HoldObj as ScUnit;
        }
		
        /// <summary>
        /// Squared distance on the ground plane from mParam.Source: source (0,5,0) and target
        /// (3,0,4) give (3,-5,4), y is zeroed, and 9 + 16 = 25. Requires mParam and its Source to
        /// be set.
        /// </summary>
        private fInt SortWeight_scUnit(ScUnit target)
        {
            tmp_v = target.CurPos - mParam.Source.CurPos;
            tmp_v.y = 0;
            return tmp_v.sqrMagnitude;
        }

        /// <summary>
        /// Measures from the param's Source. With no source, the first list entry is returned.
        /// </summary>
        public ScUnit SearchNearsetUnit( List<ScUnit> units, ScUnitFiltParam param = null)
        {
            // Linear scan over a caller-supplied list, independent of the space list and the
            // predicates; a null or empty list gives null. A later unit replaces the best only
            // when strictly closer, so with squared distances 25, 9, 9 the second unit wins.
            _tmp_unit = null;
            if (null == units || 0 == units.Count) return null;
            if (null == param) mParam = mDefaultParam;
            else mParam = param;
            if (null == mParam.Source) return units[0];
            fInt distance = 0;
            // -1 marks that no candidate has been taken yet, since real squared distances are
            // never negative.
            fInt cha = -1;
            for (int i = 0, cnt = units.Count; i < cnt; ++i)
            {
                tmp_v = units[i].CurPos - mParam.Source.CurPos;
                tmp_v.y = 0;
                distance = tmp_v.sqrMagnitude;
                if (cha < 0 || cha > distance)
                {
                    _tmp_unit = units[i];
                    cha = distance;
                }
            }

            return _tmp_unit;
        }
        /// <summary>
        /// Building-only search through the shield area with the blindage predicate; no maxCount is
        /// passed, so the default of -1 applies.
        /// </summary>
        public ScUnit SearchNearsetBlindage(ref ScQuadRect quad, ScUnitFiltParam param = null)
        {
            _isNearest = true;
            if (!SearchUnits(ref quad, SfBlindageFunc, ExprotResultMode.ERM_SINGLY, param, true)) return null;
            if (null == mTmpCollidables || 0 == mTmpCollidables.Count) return null;
            return mTmpCollidables[0].HoldObj as ScUnit;
        }

        /// <summary>
        /// Fills the caller's list from the barrier area with the base predicate and does not sort
        /// it; an empty list is the only sign that nothing matched.
        /// </summary>
        public void SearchBarrier(ref ScQuadRect quad, List<ScCollider> collidables, ScUnitFiltParam param = null)
        {
            _isNearest = true;
            mTmpObj.Clear();
            if (null == collidables) collidables = new List<ScCollider>();
            collidables.Clear();
            if (null == param) mParam = mDefaultParam;
            else mParam = param;
            SfBaseFunc.Init(mParam);
            if (!mSpaceList.SearchBarrierArea(ref quad, ref collidables, SfBaseFunc, -1))
            {
            }
        }

        /// <summary>
        /// Returns the shared scratch list sorted by ascending weight, or null when nothing
        /// matched.
        /// </summary>
        public List<ScCollider> SearchUnits(ref ScQuadRect quad, ScUnitFiltParam param = null, int count = -1)
        {
            _isNearest = true;
            if (!SearchUnits(ref quad, SfUnitFunc, ExprotResultMode.ERM_SOURCE, param, false, MaxSreachCount)) return null;
            return mTmpCollidables;
        }

        /// <summary>
        /// Like the list overload of SearchUnits but with the base predicate and the default
        /// maxCount of -1 instead of MaxSreachCount.
        /// </summary>
        public List<ScCollider> SearchColliders(ref ScQuadRect quad, ScUnitFiltParam param = null)
        {
            _isNearest = true;
            if (!SearchUnits(ref quad, SfBaseFunc, ExprotResultMode.ERM_SOURCE, param)) return null;
            return mTmpCollidables;
        }
		
        /// <summary>
        /// Same as SearchColliders but with SearchFiltBaseFuncEx, whose rules include a height
        /// floor, the cone test and the type lists.
        /// </summary>
        public List<ScCollider> SearchCollidersEx(ref ScQuadRect quad, ScUnitFiltParam param = null)
        {
            _isNearest = true;
            if (!SearchUnits(ref quad, SfBaseFuncEx, ExprotResultMode.ERM_SOURCE, param)) return null;
            return mTmpCollidables;
        }
    }
}
