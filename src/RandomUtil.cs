/*
 * Wraps one System.Random behind a lazily created shared instance and returns floats or ints in a
 * range. When random is set to false, both methods return min instead.
 */
using System;
using UnityEngine;

namespace Bravetec
{
    public class RandomUtil
    {
        #region Fields
        //system random
        private System.Random mSystemRandom = null;
        private static RandomUtil sInstance;
        private bool _random = true;
        #endregion

        #region Class methods

        public static RandomUtil instance
        {
            get
            {
                // The instance is created on first access. The constructor is public, so
                // separately built instances have their own System.Random and their own switch.
                if (sInstance == null)
                {
                    sInstance = new RandomUtil();
                }
                return sInstance;
            }
        }
        #endregion

        #region Instance methods

        /// <summary>
        /// 构造函数
        /// </summary>
        public RandomUtil()
        {
            mSystemRandom = new System.Random();
        }

        public bool random
        {
            set
            {
                _random = value;
            }
        }



        /// <summary>
        /// 返回区间[min,max)内的double数
        /// </summary>
        public float Float(float min, float max)
        {
            if (_random)
            {
                double r = mSystemRandom.NextDouble();
                // Scales NextDouble's [0, 1) onto the range; min 2, max 4 and r 0.5 give 3.
                return (float)((max - min) * r + min);
            }
            else
            {
                return min;
            }
        }

        /// <summary>
        /// 返回区间[min,max-1]内的int
        /// </summary>
        public int Int(int min, int max)
        {
            if (_random)
            {
                // System.Random.Next throws ArgumentOutOfRangeException when min exceeds max, and
                // returns min when they are equal.
                return mSystemRandom.Next(min, max);
            }
            else
            {
                return min;
            }
        }


        #endregion
    }
}
