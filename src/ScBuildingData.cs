/*
 * Describes one building type: names and text, logic and display kinds, and flags for upgrading,
 * demolishing and gathering. It also holds unlock requirements, UI offsets, appointment data and
 * up to three army, attribute and value bonuses. Slots 1 to 36 are used except 7, and several
 * fields are declared out of slot order. It implements IScEntityData, but FillAIForAIer has an
 * empty body here.
 */
using System;
using UnityEngine;

namespace Bravetec
{
    [Serializable]
    public class ScBuildingData : ScData, IScEntityData
    {
        [ScTaDataCfg(1, ScParamType.SPT_STR)]
        public string name;
        [ScTaDataCfg(2, ScParamType.SPT_INT)]
        public int logicType;
        [ScTaDataCfg(3, ScParamType.SPT_INT)]
        public int showType;
        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string description;
        /// <summary>
        /// icon is declared between slots 4 and 5 but takes slot 8. No field in this class uses
        /// slot 7, so take new slot numbers from the attributes, not from the declaration position.
        /// </summary>
        [ScTaDataCfg(8, ScParamType.SPT_STR)]
        public string icon;
        [ScTaDataCfg(5, ScParamType.SPT_BOOL)]
        public bool upgradable;
        [ScTaDataCfg(6, ScParamType.SPT_BOOL)]
        public bool demolish;
        [ScTaDataCfg(9, ScParamType.SPT_BOOL)]
        public bool gather;
        [ScTaDataCfg(10, ScParamType.SPT_STR)]
        public string buildAmount;
        [ScTaDataCfg(11, ScParamType.SPT_INT)]
        public int needPlayerLevel;
        [ScTaDataCfg(12, ScParamType.SPT_STR)]
        public string unlockCondition;
        [ScTaDataCfg(13, ScParamType.SPT_STR)]
        public string land;
        [ScTaDataCfg(14, ScParamType.SPT_STR)]
        public string BtnIcon;
        [ScTaDataCfg(15, ScParamType.SPT_INT)]
        public int levelMax;
        [ScTaDataCfg(16, ScParamType.SPT_FLOAT)]
        public float offsetTop;
        [ScTaDataCfg(17, ScParamType.SPT_FLOAT)]
        public float offsetLevel;
        [ScTaDataCfg(18, ScParamType.SPT_FLOAT)]
        public float offsetBubble;
        [ScTaDataCfg(19, ScParamType.SPT_STR)]
        public string bubbleIcon;
        [ScTaDataCfg(20, ScParamType.SPT_FLOAT)]
        public float offsetbottom;
        /// <summary>
        /// appointType takes slot 24, yet it is declared before the appointment fields that use
        /// slots 21 to 23.
        /// </summary>
        [ScTaDataCfg(24, ScParamType.SPT_INT)]
        public int appointType;
        [ScTaDataCfg(21, ScParamType.SPT_STR)]
        public string appointName;
        [ScTaDataCfg(22, ScParamType.SPT_STR)]
        public string appointIcon;
        [ScTaDataCfg(23, ScParamType.SPT_INT)]
        public int appointOrder;
        [ScTaDataCfg(25, ScParamType.SPT_STR)]
        public string appointUnlock;
        /// <summary>
        /// The bonus triples fill slots 26 to 34 in groups of three, army type, attribute type and
        /// float value. For example, the third triple is armyType3 in 32, attrType3 in 33 and
        /// value3 in 34.
        /// </summary>
        [ScTaDataCfg(26, ScParamType.SPT_INT)]
        public int armyType1;
        [ScTaDataCfg(27, ScParamType.SPT_INT)]
        public int attrType1;
        [ScTaDataCfg(28, ScParamType.SPT_FLOAT)]
        public float value1;
        [ScTaDataCfg(29, ScParamType.SPT_INT)]
        public int armyType2;
        [ScTaDataCfg(30, ScParamType.SPT_INT)]
        public int attrType2;
        [ScTaDataCfg(31, ScParamType.SPT_FLOAT)]
        public float value2;
        [ScTaDataCfg(32, ScParamType.SPT_INT)]
        public int armyType3;
        [ScTaDataCfg(33, ScParamType.SPT_INT)]
        public int attrType3;
        [ScTaDataCfg(34, ScParamType.SPT_FLOAT)]
        public float value3;
        [ScTaDataCfg(35, ScParamType.SPT_STR)]
        public string attrText;
        [ScTaDataCfg(36, ScParamType.SPT_STR)]
        public string appointText;

        /// <summary>
        /// The body is empty, so any ScAIer and any number of extra arguments are accepted and
        /// ignored.
        /// </summary>
        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {

        }
    }
}
