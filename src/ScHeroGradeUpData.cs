/*
 * Holds the values for one hero at one grade. Hero id and grade take the first two int slots, five
 * float values fill slots 3 to 7, and the badge grade sits in slot 8.
 */
using System;

namespace Bravetec
{
    [Serializable]
    public class ScHeroGradeUpData : ScData
    {
        // 184 英雄Id
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int heroId;
        // 186 英雄阶级
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int grade;
        // 187 值1
        [ScTaDataCfg(3, ScParamType.SPT_FLOAT)]
        public float value1;
        // 188 值2
        [ScTaDataCfg(4, ScParamType.SPT_FLOAT)]
        public float value2;
        // 189 值3
        [ScTaDataCfg(5, ScParamType.SPT_FLOAT)]
        public float value3;
        // 190 值4
        [ScTaDataCfg(6, ScParamType.SPT_FLOAT)]
        public float value4;
        // 191 值5
        [ScTaDataCfg(7, ScParamType.SPT_FLOAT)]
        public float value5;
        // 240 英雄进阶后对应徽章的等级
        [ScTaDataCfg(8, ScParamType.SPT_INT)]
        public int badgeGrade;
    }
}
