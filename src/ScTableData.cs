/*
 * Loads a binary table file into a dictionary of typed records keyed by integer id. InitTable
 * reads the file into a RawTable, then builds one record per row and fills each field marked with
 * ScTaDataCfg from the base class GetData, using the attribute's column index and type.
 * ScSLGSkillData rows take their own path, which also builds a combined key and splits
 * comma-separated strings into float fields. The raw table is dropped after parsing, so later
 * lookups go only through the dictionary.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using Bravetec.SLGPVP;

namespace Bravetec
{
    public class ScTableData<T> : ScTable where T : ScData
    {
        /// <summary>
        /// Replaced with a new dictionary on each InitTable call and null before the first one.
        /// </summary>
        protected Dictionary<int, T> mData;
        public Dictionary<int, T> Data
        {
            get { return mData; }
        }
        /// <summary>
        /// Always returns true, because field errors and duplicate keys are only logged.
        /// </summary>
        public override bool InitTable(string path)
        {
            if (mTableData == null)
                mTableData = new RawTable();
            mTableData.readBinary(path);
            // Exact type comparison, so a subclass of ScSLGSkillData goes through the generic
            // ParseData path instead.
            if (typeof(T) == typeof(ScSLGSkillData))
            {
                ParseSLGSkillData(path);
            }
            else
                ParseData(path);
            // Row reads through base.GetData depend on mTableData, so they only work again after
            // another InitTable call.
            mTableData = null;
            return true;
        }
        /// <summary>
        /// Yields default(T), which is null for class types, when nothing is loaded, when id is
        /// negative or when id is absent.
        /// </summary>
        public T GetData(int id)
        {
            if (this.mData == null || id < 0)
            {
                return default(T);
            }            
            T t = default(T);
            this.mData.TryGetValue(id, out t);
            return t;
        }
        /// <summary>
        /// Same lookup as GetData, but typed as ScData so callers can use it without knowing T.
        /// </summary>
        public ScData GetDataByType(int id)
        {
            if (this.mData == null || id < 0)
            {
                return null;
            }
            T t = default(T);
            this.mData.TryGetValue(id, out t);
            return t;
        }
        private void ParseData(string path)
        {
            this.mData = new Dictionary<int, T>();
            ScTaDataCfg scTaDataCfg = null;
            // Row index i is zero-based, and the error message adds 1 to make it one-based.
            for (int i = 0; i < this.mTableData._nRows; i++)
            {
                T t = Activator.CreateInstance<T>();
                FieldInfo[] fields = t.GetType().GetFields();
                for (int j = 0; j < fields.Length; j++)
                {
                    object[] customAttributes = fields[j].GetCustomAttributes(false);
                    if (customAttributes != null && customAttributes.Length > 0)
                    {
                        object[] array = customAttributes;
                        for (int k = 0; k < array.Length; k++)
                        {
                            // Only the first ScTaDataCfg attribute on a field is used, because the
                            // break below leaves the attribute loop.
                            scTaDataCfg = (array[k] as ScTaDataCfg);
                            if (scTaDataCfg != null)
                            {
                                try
                                {
                                    // If the value from the table can't be assigned to the field,
                                    // the exception is caught and the field keeps its default
                                    // value.
                                    fields[j].SetValue(t, base.GetData(i, scTaDataCfg.ParamIndex, scTaDataCfg.ParamType));
                                }
                                catch (Exception)
                                {
                                    DebugUtils.LogError(string.Format("解析{0}表,第{1}行,第{2}列,字段{3}错误,实际类型不是类型:{4}", new object[]
                                    {
                                        path,
                                        i + 1,
                                        scTaDataCfg.ParamIndex + 1,
                                        fields[j].Name,
                                        scTaDataCfg.ParamType,
                                    }));
                                }
                                break;
                            }
                        }
                    }
                }
                // The key comes from the record's own id field, cast to int, and a repeated key
                // keeps the row that came first.
                if (this.mData.ContainsKey((int)t.id))
                {
                    DebugUtils.LogError("Excel File Error : " + path + " Duplicate ai infomation : " + t.id + ".");
                }
                else
                {
                    this.mData.Add((int)t.id, t);
                }
            }
        }
        private void ParseSLGSkillData(string path)
        {
            this.mData = new Dictionary<int, T>();
            ScTaDataCfg scTaDataCfg = null;
            ScSLGSkillData skillData = null;
            string[] temps = null;
            for (int i = 0; i < this.mTableData._nRows; i++)
            {
                skillData = new ScSLGSkillData();
                FieldInfo[] fields = skillData.GetType().GetFields();
                for (int j = 0; j < fields.Length; j++)
                {
                    object[] customAttributes = fields[j].GetCustomAttributes(false);
                    if (customAttributes != null && customAttributes.Length > 0)
                    {
                        object[] array = customAttributes;
                        for (int k = 0; k < array.Length; k++)
                        {
                            scTaDataCfg = (array[k] as ScTaDataCfg);
                            if (scTaDataCfg != null)
                            {
                                try
                                {
                                    fields[j].SetValue(skillData, base.GetData(i, scTaDataCfg.ParamIndex, scTaDataCfg.ParamType));
                                }
                                catch (Exception)
                                {
                                    DebugUtils.LogError(string.Format("解析{0}表,第{1}行,第{2}列,字段{3}错误,实际类型不是类型:{4}", new object[]
                                    {
                                        path,
                                        i + 1,
                                        scTaDataCfg.ParamIndex + 1,
                                        fields[j].Name,
                                        scTaDataCfg.ParamType,
                                    }));
                                }
                                break;
                            }
                        }
                    }
                }
                // For example, slg_skill_Id 12 with level 3 gives key 1203, and keys stay distinct
                // only while level is within 0 to 99.
                int skillId = skillData.slg_skill_Id * 100 + skillData.level;
                skillData.skill_id = skillId;
                // Exactly three parts are parsed with the invariant culture, so "1.5,2,0.3" gives
                // 1.5, 2 and 0.3. Any other count sets all three values to 0. A malformed number
                // throws from float.Parse, and this method does not catch it.
                temps = skillData.skill_value.Split(',');
                if (temps.Length != 3)
                {
                    skillData.skill_value_x1 = 0;
                    skillData.skill_value_x2 = 0;
                    skillData.skill_value_x3 = 0;
                }
                else
                {
                    skillData.skill_value_x1 = float.Parse(temps[0], CultureInfo.InvariantCulture);
                    skillData.skill_value_x2 = float.Parse(temps[1], CultureInfo.InvariantCulture);
                    skillData.skill_value_x3 = float.Parse(temps[2], CultureInfo.InvariantCulture);
                }

                // Follows the same three-part rule as skill_value, with 0 for every value when the
                // count differs.
                temps = skillData.spurting_value.Split(',');
                if (temps.Length != 3)
                {
                    skillData.spurting_value_x1 = 0;
                    skillData.spurting_value_x2 = 0;
                    skillData.spurting_value_x3 = 0;
                }
                else
                {
                    skillData.spurting_value_x1 = float.Parse(temps[0], CultureInfo.InvariantCulture);
                    skillData.spurting_value_x2 = float.Parse(temps[1], CultureInfo.InvariantCulture);
                    skillData.spurting_value_x3 = float.Parse(temps[2], CultureInfo.InvariantCulture);
                }

                temps = skillData.resistance.Split(',');
                // A new six-element array is made for each row. Exactly six parts are parsed, as
                // in "0.5,1,1,1,1,1", and any other count fills all six with 1.
                skillData.resistances = new float[6];
                if (temps.Length != 6)
                {
                    for (int n = 0; n < 6; n++)
                    {
                        skillData.resistances[n] = 1;
                    }                    
                }
                else
                {
                    for (int n = 0; n < 6; n++)
                    {
                        skillData.resistances[n] = float.Parse(temps[n], CultureInfo.InvariantCulture);
                    }
                }

                // Duplicates are checked against the computed skillId rather than against the id
                // field.
                if (this.mData.ContainsKey(skillId))
                {
                    DebugUtils.LogError("Excel File Error : " + path + " Duplicate ai infomation : " + skillId + ".");
                }
                else
                {
                    // T is cast through object because a generic T can't be converted directly,
                    // and on this path T is ScSLGSkillData, so the conversion succeeds.
                    this.mData.Add(skillId, (object)skillData as T);
                }
            }
        }
        
    }
}
