/*
 * Steps a coroutine by hand, one step per _Update call, keeping nested IEnumerators in mRoutines
 * with the innermost at index 0. A yielded IEnumerator is pushed and runs before its parent
 * continues. Any other yielded value becomes Result, and yielding this object itself triggers an
 * extra step in the same call.
 */
using System.Collections;
using System.Collections.Generic;

namespace Bravetec {

    #region Co-Shell
    /// <summary>
    /// 协程
    /// </summary>
    public class ScCoroutine {
        public object Result {
            get { return mReturn; }
        }

        /// <summary>
        /// 清除
        /// </summary>
        public void Clear() {
            mRoutines.Clear();
            mIsValid = false;
            mReturn = null;
        }

        public void InternalRoutine(IEnumerator coroutine) {
            // Clear runs first, so any earlier routine is dropped; a null coroutine leaves the
            // object invalid.
            Clear();
            if (coroutine == null) return;

            mRoutines.Add(coroutine);
            mIsValid = true;
        }

        /// <summary>
        /// 移动到下一个
        /// </summary>
        private void MoveNext() {
            if (mRoutines.Count == 0) {
                mIsValid = false;
            } else if (!mRoutines[0].MoveNext()) {
                if (mRoutines.Count == 0) {
                    mIsValid = false;
                } else {
                    // A finished routine is popped, and the recursion advances its parent in the
                    // same call, so the parent resumes without losing a step.
                    mRoutines.RemoveAt(0);
                    MoveNext();
                }
            }
        }

        /// <summary>
        /// 更新协程
        /// </summary>
        public void _Update() {
            if (!mIsValid) return;
            MoveNext();
            if (mIsValid) {
                mReturn = mRoutines[0].Current;
                IEnumerator routine = mReturn as IEnumerator;
                ScCoroutine outer = mReturn as ScCoroutine;
                if (routine != null) {
                    mRoutines.Insert(0, routine);
                    mReturn = null;
                } else if (outer == this) {
                    mReturn = null;
                    _Update();
                }
            }
        }

        List<IEnumerator> mRoutines = new List<IEnumerator>();
        bool mIsValid = false;
        object mReturn = null;
    }
    #endregion
}
