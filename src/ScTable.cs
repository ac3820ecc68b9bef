/*
 * Defines the column tag, the base row that carries the id, and a table base class. The table's
 * GetData turns a ScParamType into the matching typed read of a RawTable cell. InitTable is
 * virtual and returns false here, so loading only happens in subclasses that override it.
 */
using System;
using Bravetec;

namespace Bravetec
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public sealed class ScTaDataCfg : Attribute
    {
        public int ParamIndex;
        public ScParamType ParamType;
        public ScTaDataCfg(int index, ScParamType type)
        {
            ParamIndex = index;
            ParamType = type;
        }
    }

    public class ScData
    {
        /// <summary>
        /// NonSerialized keeps id out of binary serialization of a row, even though id is still
        /// tagged as column 0.
        /// </summary>
        [NonSerialized]
        [ScTaDataCfg(0, ScParamType.SPT_INT)]
        public long id;
    }
    
    public class ScTable
    {
        protected RawTable mTableData;

        protected object GetData(int i, int j, ScParamType type)
        {
            switch (type)
            {
                case ScParamType.SPT_BOOL:
                    return mTableData.GetBool(i, j);
                case ScParamType.SPT_INT:
                    return mTableData.GetInt(i, j);
                case ScParamType.SPT_SBYTE:
                    return mTableData.GetSByte(i, j);
                case ScParamType.SPT_SHORT:
                    return mTableData.GetShort(i, j);
                case ScParamType.SPT_STR:
                    return mTableData.GetStr(i, j);
                case ScParamType.SPT_FLOAT:
                    return mTableData.GetFloat(i, j);
                case ScParamType.SPT_UINT:
                    return mTableData.GetUInt(i, j);
            }
            // Any ScParamType value without a case above yields null instead of throwing.
            return null;
        }

        public virtual bool InitTable(string path)
        {
            return false;
        }
    }
}
