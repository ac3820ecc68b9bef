using Bravetec.Level;
using Bravetec.QuadSpace;
using Bravetec.Skill;
using UnityEngine;
using Fixedpoint;


namespace Bravetec.Unit
{
    public enum ScWeightType
    {
        /// <summary>
        /// Starts at 1, so a default 0 matches no weight type.
        /// </summary>
        WT_Rifleman = 1, // 步枪兵
        WT_Assault = 2, // 突击兵
        WT_Sniper = 3, // 狙击手
        WT_RPG = 4, // 火箭兵
        WT_MG = 5, // 机枪兵
        WT_Fireman = 6, // 纵火兵
        WT_Vehicle = 7, // 载具
        WT_Build = 8 // 建筑
    }
}
