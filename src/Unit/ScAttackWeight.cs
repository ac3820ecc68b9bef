/*
 * Scales a search weight by a multiplier picked from the decimal digits of a unit's attack weight.
 * Attack weights under 10000000 and target types of 300 or more return the weight unchanged, and
 * SearchFiltBaseFunc rejects any result of 0 or less.
 */
using Fixedpoint;

namespace Bravetec.Unit
{
    public static class ScAttackWeight
    {
        public static int[] UnitAttackWeights = { 26451378, 36451278, 14563278, 87125463, 12645378, 81254637 };
        public static fInt[] AttackWeights =  { (fInt)0.08f, (fInt)0.3f, (fInt)0.5f, (fInt)0.6f, (fInt)0.9f, (fInt)2, (fInt)6f, (fInt)8f, (fInt)10 };

        public static fInt CalAttWeight(fInt normal_weight, int unit_attack_weight, int target_type)
        {
            if(unit_attack_weight / 10000000 <= 0)
            {
                return normal_weight;
            }

            if(target_type >= 300)
            {
                return normal_weight;
            }

            // Type 0, negative types and 7 to 99 all fall through to WT_Rifleman.
            ScWeightType cur_targe_type = ScWeightType.WT_Rifleman;
            if (target_type >= 200 && target_type < 300) cur_targe_type = ScWeightType.WT_Build;
            if (target_type >= 100 && target_type < 200) cur_targe_type = ScWeightType.WT_Vehicle;
            if (target_type >= 1 && target_type <= 6) cur_targe_type = (ScWeightType)target_type;

            int t = 10000000;
            int u = unit_attack_weight;
            int cur_weight_index = 0;
            // Reads digits from the left, and the index of the first digit equal to the target's
            // ScWeightType picks the multiplier. With 26451378 and a type value of 4, digit 4 sits
            // at index 2, giving normal_weight * 0.5. No matching digit returns 0.
            for (int i = 0; i < 8; i++)
            {
                cur_weight_index = u / t;
                u = u % t;
                t = t / 10;
                if(cur_weight_index == (int)cur_targe_type)
                {
                    return normal_weight * AttackWeights[i];
                }
            }
            return (fInt)0;
        }
    }
}
