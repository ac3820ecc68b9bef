/*
 * Parses the normal-attack AI settings from one ';'-separated string: a '<'-separated priority
 * list, a time value and a close-enemy type, in that order.
 */
using UnityEngine;
using Bravetec.Skill;
using Bravetec.QuadSpace;
using System.Collections.Generic;
using System.Globalization;
using math.sqt.Extensions.mod.pathfinding;
using Fixedpoint;
using Bravetec.Util;

namespace Bravetec.Unit
{
    public class ULA_NormalAttack_Data : ScLogicAIData
    {
        public List<int> Prioritys = null;
        public float AdjustTotalTime = 0;
        public int CloseEnemyType = 1;

        public override void Parse(string param)
        {
            base.Parse(param);
            string[] items = param.Split(';');
            if (items.Length == 0)
            {
                return;
            }
            // Fields are matched by position; missing ones keep their defaults and any past the
            // third are ignored, so "3<1<2;0.5;2" gives Prioritys 3, 1, 2, AdjustTotalTime 0.5 and
            // CloseEnemyType 2.
            for (int i = 0, len = items.Length; i < len; ++i)
            {
                switch (i)
                {
                    case 0:
                        string[] ss = items[0].Split('<');
                        // An empty first field leaves Prioritys null; a bad number makes int.Parse
                        // throw.
                        if (ss.Length > 0 && !string.IsNullOrEmpty(items[0]))
                        {
                            Prioritys = new List<int>();
                            for (int j = 0, k = ss.Length; j < k; ++j)
                            {
                                Prioritys.Add(int.Parse(ss[j]));
                            }
                        }
                        break;
                    case 1:
                        AdjustTotalTime = float.Parse(items[1], CultureInfo.InvariantCulture);
                        break;
                    case 2:
                        CloseEnemyType = int.Parse(items[2]);
                        break;
                }
            }
        }
    }
}
