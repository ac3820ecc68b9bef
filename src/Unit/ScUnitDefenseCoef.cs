/*
 * Holds four float coefficients, two named as damage bonuses and two as damage reductions, all
 * starting at zero.
 */
using Debug = UnityEngine.Debug;

namespace Bravetec.Unit
{
    public class ScUnitDefenseCoef
    {
        public float DamageBonuses1013   = 0;
        public float DamageBonuses1022   = 0;
        public float DamageReduction1021 = 0;
        public float DamageReduction1023 = 0;
    }
}
