/*
 * Converts between the ScUnitAnimState enum and fixed integer codes from -1 to 12. Both directions
 * list the same fourteen states, so Value2State(State2Value(s)) gives s back for each of them. Any
 * other input falls back to -1 or SUAS_None, so unknown values collapse into the None state in
 * both directions.
 */
namespace Bravetec.Unit
{
    public static class ScUAnimStateValue
    {
        /// <summary>
        /// These codes are static readonly rather than const, so C# cannot use them as case labels.
        /// Value2State repeats them as literals, and a change here must be mirrored there.
        /// </summary>
        public static readonly int SUAS_None = -1;
        public static readonly int SUAS_IDLE = 0;
        public static readonly int SUAS_RUN = 1;
        public static readonly int SUAS_ATTACK = 2;
        public static readonly int SUAS_STANDBY = 3;
        public static readonly int SUAS_DEAD = 4;
        public static readonly int SUAS_DEAD_FLY = 5;
        public static readonly int SUAS_RELOAD = 6;
        public static readonly int SUAS_HURT = 7;
        public static readonly int SUAS_STUN = 8;
        public static readonly int SUAS_BORN = 9;
        public static readonly int SUAS_CELLECTION = 10;
        public static readonly int SUAS_LANDING = 11;
        public static readonly int SUAS_SHOW = 12;

        /// <summary>
        /// The mapping is spelled out case by case, so the codes do not depend on the enum's own
        /// underlying numbers. An enum value with no case returns -1, the same code as SUAS_None.
        /// </summary>
        public static int State2Value(ScUnitAnimState state)
        {
            switch (state)
            {
                case ScUnitAnimState.SUAS_None:
                    return SUAS_None;
                case ScUnitAnimState.SUAS_IDLE:
                    return SUAS_IDLE;
                case ScUnitAnimState.SUAS_RUN:
                    return SUAS_RUN;
                case ScUnitAnimState.SUAS_ATTACK:
                    return SUAS_ATTACK;
                case ScUnitAnimState.SUAS_STANDBY:
                    return SUAS_STANDBY;
                case ScUnitAnimState.SUAS_DEAD:
                    return SUAS_DEAD;
                case ScUnitAnimState.SUAS_DEAD_FLY:
                    return SUAS_DEAD_FLY;
                case ScUnitAnimState.SUAS_RELOAD:
                    return SUAS_RELOAD;
                case ScUnitAnimState.SUAS_HURT:
                    return SUAS_HURT;
                case ScUnitAnimState.SUAS_STUN:
                    return SUAS_STUN;
                case ScUnitAnimState.SUAS_BORN:
                    return SUAS_BORN;
                case ScUnitAnimState.SUAS_CELLECTION:
                    return SUAS_CELLECTION;
                case ScUnitAnimState.SUAS_LANDING:
                    return SUAS_LANDING;
                case ScUnitAnimState.SUAS_SHOW:
                    return SUAS_SHOW;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Inverse of State2Value. An unknown code becomes SUAS_None, so 13 and -1 both come back
        /// as SUAS_None.
        /// </summary>
        public static ScUnitAnimState Value2State(int value)
        {
            switch (value)
            {
                case -1:
                    return ScUnitAnimState.SUAS_None;
                case 0:
                    return ScUnitAnimState.SUAS_IDLE;
                case 1:
                    return ScUnitAnimState.SUAS_RUN;
                case 2:
                    return ScUnitAnimState.SUAS_ATTACK;
                case 3:
                    return ScUnitAnimState.SUAS_STANDBY;
                case 4:
                    return ScUnitAnimState.SUAS_DEAD;
                case 5:
                    return ScUnitAnimState.SUAS_DEAD_FLY;
                case 6:
                    return ScUnitAnimState.SUAS_RELOAD;
                case 7:
                    return ScUnitAnimState.SUAS_HURT;
                case 8:
                    return ScUnitAnimState.SUAS_STUN;
                case 9:
                    return ScUnitAnimState.SUAS_BORN;
                case 10:
                    return ScUnitAnimState.SUAS_CELLECTION;
                case 11:
                    return ScUnitAnimState.SUAS_LANDING;
                case 12:
                    return ScUnitAnimState.SUAS_SHOW;
                default:
                    return ScUnitAnimState.SUAS_None;
            }
        }
    }
}
