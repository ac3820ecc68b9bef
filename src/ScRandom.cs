/*
 * Seeded Mersenne Twister wrapper that gives integer and float ranges with the bounds in either
 * order; integer results are logged in mRecord, float results are not.
 */
using UnityEngine;
using System.Collections.Generic;
using NPack;

namespace Bravetec
{
    public class ScRandom
    {
        private MersenneTwister mt;
        public List<int> mRecord = new List<int>();

        public ScRandom(int seed = 4357)
        {
            mt = new MersenneTwister(seed);
        }

        /// <summary>
        /// Inclusive at both ends: Range(2, 5) takes Next() % 4 + 2, which gives 2 to 5 for a
        /// non-negative Next(); equal bounds return early without drawing or recording.
        /// </summary>
        public int Range(int min, int max)
        {
            if (min == max) return min;
            int value = 0;
            if (min > max)
            {
                value = mt.Next() % (min - max + 1) + max;
            }
            else
                value = mt.Next() % (max - min + 1) + min;
            mRecord.Add(value);
            return value;
        }
        public float Range(float min, float max)
        {
            if (min == max) return min;
            else if (min > max)
            {
                return mt.NextSingle() * (min - max) + max;
            }
            else
                return mt.NextSingle() * (max - min) + min;
        }
    }
}
