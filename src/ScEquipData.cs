/*
 * Describes one craftable piece of equipment: material and equipment costs as strings, a crafting
 * time, up to six bonus groups, a fight value and a recycling string. Each bonus group takes four
 * consecutive slots, in the order army string, attribute int, float value and int coefficient.
 * Slots begin at 3, and no field here uses slot 1 or 2.
 */
using System;

namespace Bravetec
{
    /// <summary>
    /// Because every bonus group repeats one pattern, group N uses slots 4N+2 to 4N+5. For example,
    /// group 3 is AdditionArmy3 in 14, AdditionAttr3 in 15, Value3 in 16 and Global3 in 17. Fight
    /// follows in slot 30 and Recycling in slot 31.
    /// </summary>
    [Serializable]
    public class ScEquipData : ScData
    {
        // 184 打造消耗
        [ScTaDataCfg(3, ScParamType.SPT_STR)]
        public string NeedMaterial;
        // 185 打造材料
        [ScTaDataCfg(4, ScParamType.SPT_STR)]
        public string NeedEquip;
        // 186 打造时间
        [ScTaDataCfg(5, ScParamType.SPT_INT)]
        public int Time;
        // 187 属性兵种1
        [ScTaDataCfg(6, ScParamType.SPT_STR)]
        public string AdditionArmy1;
        // 188 属性1
        [ScTaDataCfg(7, ScParamType.SPT_INT)]
        public int AdditionAttr1;
        // 189 值1
        [ScTaDataCfg(8, ScParamType.SPT_FLOAT)]
        public float Value1;
        // 190 系数1
        [ScTaDataCfg(9, ScParamType.SPT_INT)]
        public int Global1;
        // 191 属性兵种2
        [ScTaDataCfg(10, ScParamType.SPT_STR)]
        public string AdditionArmy2;
        // 192 属性2
        [ScTaDataCfg(11, ScParamType.SPT_INT)]
        public int AdditionAttr2;
        // 193 值2
        [ScTaDataCfg(12, ScParamType.SPT_FLOAT)]
        public float Value2;
        // 194 系数2
        [ScTaDataCfg(13, ScParamType.SPT_INT)]
        public int Global2;
        // 195 属性兵种3
        [ScTaDataCfg(14, ScParamType.SPT_STR)]
        public string AdditionArmy3;
        // 196 属性3
        [ScTaDataCfg(15, ScParamType.SPT_INT)]
        public int AdditionAttr3;
        // 197 值3
        [ScTaDataCfg(16, ScParamType.SPT_FLOAT)]
        public float Value3;
        // 198 系数3
        [ScTaDataCfg(17, ScParamType.SPT_INT)]
        public int Global3;
        // 199 属性兵种4
        [ScTaDataCfg(18, ScParamType.SPT_STR)]
        public string AdditionArmy4;
        // 200 属性4
        [ScTaDataCfg(19, ScParamType.SPT_INT)]
        public int AdditionAttr4;
        // 201 值4
        [ScTaDataCfg(20, ScParamType.SPT_FLOAT)]
        public float Value4;
        // 202 系数4
        [ScTaDataCfg(21, ScParamType.SPT_INT)]
        public int Global4;
        // 203 属性兵种5
        [ScTaDataCfg(22, ScParamType.SPT_STR)]
        public string AdditionArmy5;
        // 204 属性5
        [ScTaDataCfg(23, ScParamType.SPT_INT)]
        public int AdditionAttr5;
        // 205 值5
        [ScTaDataCfg(24, ScParamType.SPT_FLOAT)]
        public float Value5;
        // 206 系数5
        [ScTaDataCfg(25, ScParamType.SPT_INT)]
        public int Global5;
        // 207 属性兵种6
        [ScTaDataCfg(26, ScParamType.SPT_STR)]
        public string AdditionArmy6;
        // 208 属性6
        [ScTaDataCfg(27, ScParamType.SPT_INT)]
        public int AdditionAttr6;
        // 209 值6
        [ScTaDataCfg(28, ScParamType.SPT_FLOAT)]
        public float Value6;
        // 210 系数6
        [ScTaDataCfg(29, ScParamType.SPT_INT)]
        public int Global6;
        // 211 战力
        [ScTaDataCfg(30, ScParamType.SPT_INT)]
        public int Fight;
        // 212 分解
        [ScTaDataCfg(31, ScParamType.SPT_STR)]
        public string Recycling;
    }
}
