/*
 * Describes one badge: its id, name, icon, quality and unlock level, then one attribute bonus
 * given as an army type, an attribute type and a float value. After that come a cap, six item and
 * count pairs, and a hero grade. Slots run from 1 to 22 in declaration order, and value is the
 * only float.
 */
using System;

namespace Bravetec
{
    [Serializable]
    public class ScBadgeData : ScData
    {
        [ScTaDataCfg(1, ScParamType.SPT_INT)]
        public int badgeId;
        [ScTaDataCfg(2, ScParamType.SPT_STR)]
        public string name;
        [ScTaDataCfg(3, ScParamType.SPT_STR)]
        public string icon;
        [ScTaDataCfg(4, ScParamType.SPT_INT)]
        public int quality;
        [ScTaDataCfg(5, ScParamType.SPT_INT)]
        public int unlockLevel;
        [ScTaDataCfg(6, ScParamType.SPT_INT)]
        public int armyType;
        [ScTaDataCfg(7, ScParamType.SPT_INT)]
        public int attrType;
        [ScTaDataCfg(8, ScParamType.SPT_FLOAT)]
        public float value;
        [ScTaDataCfg(9, ScParamType.SPT_INT)]
        public int armyMax;
        /// <summary>
        /// Each item id and its count sit in consecutive slots, from 10 to 21. When adding or
        /// reordering pairs, keep every itemIdN directly before its itemCountN.
        /// </summary>
        [ScTaDataCfg(10, ScParamType.SPT_INT)]
        public int itemId1;
        [ScTaDataCfg(11, ScParamType.SPT_INT)]
        public int itemCount1;
        [ScTaDataCfg(12, ScParamType.SPT_INT)]
        public int itemId2;
        [ScTaDataCfg(13, ScParamType.SPT_INT)]
        public int itemCount2;
        [ScTaDataCfg(14, ScParamType.SPT_INT)]
        public int itemId3;
        [ScTaDataCfg(15, ScParamType.SPT_INT)]
        public int itemCount3;
        [ScTaDataCfg(16, ScParamType.SPT_INT)]
        public int itemId4;
        [ScTaDataCfg(17, ScParamType.SPT_INT)]
        public int itemCount4;
        [ScTaDataCfg(18, ScParamType.SPT_INT)]
        public int itemId5;
        [ScTaDataCfg(19, ScParamType.SPT_INT)]
        public int itemCount5;
        [ScTaDataCfg(20, ScParamType.SPT_INT)]
        public int itemId6;
        [ScTaDataCfg(21, ScParamType.SPT_INT)]
        public int itemCount6;
        [ScTaDataCfg(22, ScParamType.SPT_INT)]
        public int heroGrade;
    }
}
