/*
 * Maps the integer AI type ids of a logic row to concrete ScAI classes and their parameter
 * classes, and builds ScAI instances for an ScAIer. ScLogicData uses GetParamTypeFromEnum to
 * create parameter objects through Activator and CreateAI to build each AI, with the SUAType
 * values as the shared ids.
 */
using UnityEngine;
using System;

namespace Bravetec.Unit
{
    internal class ScDefineLogicAITypes : IScAITypeSearcher
    {

        /// <summary>
        /// Values run 0 to 6 and are the ids stored in logic rows; SUAT_COUNT (7) is the exclusive
        /// upper bound callers check before indexing.
        /// </summary>
        public enum SUAType
        {
            SUAT_MOVE2POINT,
            SUAT_NORMAL_ATTACK,
            SUAT_TEM_SHIELD,
            SUAT_TRACK_MOVE,
            SUAT_AUTOBUFF,
            SUAT_HEALER_ATTACK,
            SUAT_ULA_Machine,
            SUAT_COUNT,
        }

        /// <summary>
        /// Ordered to match SUAType, so mTypes[2] is ULA_S_TemShield for SUAT_TEM_SHIELD.
        /// </summary>
        private Type[] mTypes = new Type[]{
            typeof(ULA_MoveToPoint),
            typeof(ULA_NormalAttack),
            typeof(ULA_S_TemShield),
            typeof(ULA_TrackMove),
            typeof(ULA_AutoBuff),
            typeof(ULA_HealerAttack),
            typeof(ULA_Machine),
        };

        /// <summary>
        /// Same order as SUAType, plus an eighth entry at index 7 (SUAT_COUNT) that yields the
        /// plain ScLogicAIData base.
        /// </summary>
        private Type[] mParamTypes = new Type[]{
            typeof(ULA_MoveToPoint_Data),
            typeof(ULA_NormalAttack_Data),
            typeof(ULA_S_TemShield_Data),
            typeof(ULA_TrackMove_Data),
            typeof(ULA_AutoBuff_Data),
            typeof(ULA_HealerAttack_Data),
            typeof(ULA_Machine_Data),
            typeof(ScLogicAIData),
        };

        public Type GetParamTypeFromEnum(int index)
        {
            // Any index outside the array, such as -1 or 8, gives null, while 7 still resolves to
            // ScLogicAIData.
            if (mParamTypes.Length <= 0 || index < 0 || index >= mParamTypes.Length) return null;

            return mParamTypes[index];
        }

        public Type GetTypeFromEnum(int index)
        {
            if (mTypes.Length <= 0 || index < 0 || index >= mTypes.Length) return null;

            return mTypes[index];
        }

        /// <summary>
        /// Ids with no case, including SUAT_COUNT, give null; data goes to the constructor
        /// unchanged and may be null when a row has no parameters for that type.
        /// </summary>
        public ScAI CreateAI(int index, ScAIer aier, ScAIBase data)
        {
            switch (index)
            {
                case (int)SUAType.SUAT_MOVE2POINT:
                    return new ULA_MoveToPoint(aier, data);
                case (int)SUAType.SUAT_NORMAL_ATTACK:
                    return new ULA_NormalAttack(aier, data);
                case (int)SUAType.SUAT_TEM_SHIELD:
                    return new ULA_S_TemShield(aier, data);
                case (int)SUAType.SUAT_TRACK_MOVE:
                    return new ULA_TrackMove(aier, data);
                case (int)SUAType.SUAT_AUTOBUFF:
                    return new ULA_AutoBuff(aier, data);
                case (int)SUAType.SUAT_HEALER_ATTACK:
                    return new ULA_HealerAttack(aier, data);
                case (int)SUAType.SUAT_ULA_Machine:
                    return new ULA_Machine(aier, data);
            }

            return null;
        }

    }
}
