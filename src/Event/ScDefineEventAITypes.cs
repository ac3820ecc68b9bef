/*
 * Holds the lookup tables that turn numeric IDs in saved event data into concrete types. DType
 * covers event nodes, AType and CAType cover actions and conditions, and sGOETypeValue covers
 * game-over goals, each with a parallel name array where one exists. The static arrays are read by
 * the dataset deserializer, while GetTypeFromEnum resolves runtime event classes from a separate
 * private table that follows the same node order.
 */
using System;
using UnityEngine;
using OurMiniJSON;
using Bravetec.Unit;
namespace Bravetec.Event
{
    public class ScDefineEventAITypes: IScAITypeSearcher
    {
        //按照ID排序，对应
        public static Type[] DType = {typeof(ScEDNatureProduction),typeof(ScGameOverEvent),typeof(ScCreatBuildEvent),typeof(ScEConAcData)
        ,typeof(ScEDCreateUnit),typeof(ScCreatExplodeEvent),typeof(ScAddBuffEvent),typeof(ScAddPlayerInfoEvent),typeof(ScScreenLockEvent)};

        /// <summary>
        /// Indexed by the ActionID of an action entry, and kept in the same order as ANameTypes, so
        /// index 1 pairs ScEA_UnitEvent_Collection with its collection label.
        /// </summary>
        public static Type[] AType = {typeof(ScEA_ActiveOrInactiveEvent), typeof(ScEA_UnitEvent_Collection), typeof(ScEA_UpdateBattleSceneRegion), typeof(ScEA_ActiveGuide) };

        /// <summary>
        /// 域安数据类型
        /// </summary>
        public enum SEAType
        {
            /// <summary>
            /// Member order matches DType and mTypes, so an ordinal indexes both the node type and
            /// the runtime type at that position, e.g. SEAT_CreateUnit = 4 gives ScEDCreateUnit and
            /// ELA_Creat_Unit.
            /// </summary>
            SEAT_Nature_Production,
            SEAT_GameOver,
            SEAT_CreateBuild,
            SEAT_ConditionAction,
            SEAT_CreateUnit,
            SEAT_CreateExplode,
            SEAT_AddBuff,
            SEAT_AddPlayerInfo,
            SEAT_ScreenLock,
        }

        public static string[] ANameTypes = { "激活和关闭指定事件", "指定单位行为(采集)", "更新区域Tag", "触发引导" };

        /// <summary>
        /// Indexed by the ActionID of condition entries, in the same order as CANameTypes.
        /// </summary>
        public static Type[] CAType = { typeof(ScEACond_CheckEventDone), typeof(ScEACond_MonitorUnitIsLiving), typeof(ScEACond_Time), typeof(ScEACond_UnitIsArrived),typeof(ScEACond_HaveSpecialArmy) };

        public static string[] CANameTypes = { "检测事件是否结束", "判断指定单位是否存活", "时间是否达到", "位置是否达到", "是否带有指定的部队" };

        //胜利目标类型，排序与下方字符对应
        public static Type[] sGOETypeValue = { typeof(ScGOEKIll), typeof(ScGOETime) };
        public static string[] sGOEType = { "消灭单位","计时"};

        #region 类型解析
        public Type GetTypeFromEnum(int index)
        {
            // A negative or too-large index yields null instead of throwing; with nine entries,
            // index 9 returns null.
            if (mTypes.Length == 0 || index < 0 || index >= mTypes.Length) return null;
            return mTypes[index];
        }
        //按照action的类型对应上方type
        Type[] mTypes = { typeof(ELA_NatureProduction),typeof(ELA_GameOver),typeof(ELA_CreatBuild) ,typeof(ELA_ConditionAction)
                    ,typeof(ELA_Creat_Unit),typeof(ELA_CreateExplode),typeof(ELA_AddBuff),typeof(ELA_AddPlayerInfo),typeof(ELA_ScreenLock)};
        #endregion
    }
}
