/*
 * Defines the event node data classes and ScEventDataset, which parses a JSON array of node
 * records into typed objects by reflection and later turns each node into an AI. Deserialize reads
 * each record's TypeID to pick the node type, and DeserializeObj fills public fields, recursing
 * into nested objects and lists. Action, condition and goal entries take their concrete type from
 * ActionID or GoeType. FillAIForAIer then creates one AI per node in mSet order and indexes events
 * whose name contains "@E". GeneratePreload, called separately with a root, gathers unit prefab
 * and skill asset names from nature-production nodes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using OurMiniJSON;
using Bravetec.Unit;
using Fixedpoint;
namespace Bravetec.Event
{
    //用于替代UnityEngine.Vector3结构体在编辑器序列化Windows库的bug
    public class ScVector3
    {
        public ScVector3()
        {

        }

        public ScVector3(float _x, float _y, float _z)
        {
            this.x = _x;
            this.y = _y;
            this.z = _z;
        }

        public ScVector3(Vector3 v)
        {
            this.x = v.x;
            this.y = v.y;
            this.z = v.z;
        }

        public Vector3 ToUVe3()
        {
            // Narrows the double fields back to float, so precision beyond float does not survive
            // the round trip.
            return new Vector3((float)x, (float)y, (float)z);
        }

        /// <summary>
        /// Stored as double; the float-based constructors widen into these fields.
        /// </summary>
        public double x;
        public double y;
        public double z; 
    }

    //由于EditorNode的层级关系变化，特地增加一个基类
    public class ScENode : ScAIBase
    {
        /// <summary>
        /// DeserializeObj assigns every public field found by name and does not look at this
        /// attribute, so a record with Enabled or Name keys still sets these fields when loaded.
        /// </summary>
        [NonSerialized]
        public bool Enabled = true;
        [NonSerialized]
        public string Name = string.Empty;
    }

    //编辑器类
    public class ScEData : ScENode
    {
        [NonSerialized]
        public ScVector3 Pos;
        [NonSerialized]
        public ScVector3 Dir;
    }

    //需要序列化保存的，enable，name要设置为[NonSerialized],否则会保存两份

    public class ScEventDataset : IScEntityData,IScAITableData
    {
        /// <summary>
        /// Node order matters: a node's index is its AI id in GetAIData and FillAIForAIer, and the
        /// event UIDs used by ScEventMgr index into this list.
        /// </summary>
        public List<ScENode> mSet = new List<ScENode>();
        public List<string> mPreloadNames = new List<string>();
        public List<string> mPreloadSkillNames = new List<string>();
        /// <summary>
        /// Unit IDs already visited by CollectPreload, so each unit's skills and prefab are looked
        /// up only once per dataset.
        /// </summary>
        private List<int> mPreloadUnitIDs = new List<int>();
        public ScAIBase GetAIData(int ai_id)
        {
            // ai_id is the node's position in mSet; out-of-range ids give null.
            if (ai_id < 0 || ai_id >= mSet.Count) return null;
            return mSet[ai_id];
        }
        //在此函数内创建AI是因为EntityMgr需要等到此函数之后才得以初始化
        //AIData可以在此Populate，也可以在Aier:CreateAI时Populate
        //考虑到Flowchart与UnitSystem都使用子类继承的方式创建的AI，为了编辑器的一致性，这里也做此处理
        public void FillAIForAIer(ScAIer aier, params object[] paras)
        {
            ScAI ai = null;
            for (int i = 0, imax = mSet.Count; i < imax; i++)
            {
                // The AI for node i is created from index i and this dataset and added
                // immediately, so AIs end up in mSet order.
                ai = aier.CreateAI(i, this);
                aier.AddAI(ai);
                ScEventBase eb = ai as ScEventBase;
                if (eb != null) {
                    // Events whose Name contains "@E" are registered under their full name for
                    // GetTagEvent; Dictionary.Add throws if a second event carries the same name.
                    if (eb.Name.Contains("@E")) {
                        if (mTagEvents == null) mTagEvents = new Dictionary<string, ScEventBase>();
                        mTagEvents.Add(eb.Name, eb);


                    }
                }
                
            }
        }

        public ScEventBase GetTagEvent(string tag)
        {
            // Null until FillAIForAIer has registered at least one tagged event; the lookup
            // matches the full name exactly.
            if (mTagEvents == null) return null;
            ScEventBase eventB = null;
            mTagEvents.TryGetValue(tag, out eventB);
            return eventB;
        }


        #region 序列化/反序列化,OurMiniJSON
        /// <summary>
        /// Returns null only when the text is not a JSON array. Entries that are not objects, or
        /// whose node cannot be built, are skipped, so mSet indices can shift relative to the array
        /// positions.
        /// </summary>
        public static ScEventDataset Deserialize(string data,ScRoot root = null)
        {
            ScEventDataset result = new  ScEventDataset();
            List<object> set = Json.Deserialize(data) as List<object>;
            if (set == null)
            {
                return null;
            }
            Dictionary<string, object> compData = null;
            
            ScENode node = null;
            for (int i = 0, imax = set.Count; i < imax; i++)
            {
                compData = set[i] as Dictionary<string, object>;
                if (compData == null){
                    continue;
                }
               
                //-1为ENode
                //0以上为子ENode
                int typeid = -100;
                // A record without TypeID keeps -100, which InsNode rejects, so that record is
                // dropped.
                if (compData.ContainsKey("TypeID"))
                {
                    // The boxed number must be a long for this unbox to succeed, which is why it
                    // is cast through long first.
                    typeid = (int)(long)compData["TypeID"];
                }
                node = InsNode(compData, typeid);
                if (node != null)
                {
                    result.mSet.Add(node);
                }
            }
            return result;
        }

        /// <summary>
        /// Only nature-production nodes contribute. For each production id, it walks every wave and
        /// unit, and for each unit ID not seen before it appends that unit's skill asset names and
        /// prefab name, skipping duplicates. Example: two waves that both contain unit 7 query unit
        /// 7 once.
        /// </summary>
        private void CollectPreload(ScENode node, ScRoot root)
        {
            if (root == null) return;
            ScEDNatureProduction sedc = node as ScEDNatureProduction;
            if (sedc == null) return;
            ScUnitData udata = null;
            // One buffer is reused for every unit's skill names; duplicates are filtered before
            // names are copied into mPreloadSkillNames.
            List<string> preNames = new List<string>();
            for (int i = 0, imax = sedc.Productions.Count; i < imax; i++)
            {
                // Production ids are cast to int, and an id with no recorded point is skipped.
                var pp = root.TableMgr.ProductionSet.GetPoint((int)sedc.Productions[i]);
                if (pp != null)
                {
                    for (int pi = 0, pmax = pp.Waves.Count; pi < pmax; pi++)
                    {
                        for (int pj = 0, pjmax = pp.Waves[pi].Units.Count; pj < pjmax; pj++)
                        {
                            int uid = pp.Waves[pi].Units[pj].UnitID;
                            if (!mPreloadUnitIDs.Contains(uid))
                            {
                                mPreloadUnitIDs.Add(uid);
                                root.UnitMgr.GetSkillAssetNames(uid, preNames);
                                if (preNames.Count != 0)
                                {
                                    for (int pn = 0, pnmax = preNames.Count; pn < pnmax; pn++)
                                    {
                                        if (!mPreloadSkillNames.Contains(preNames[pn]))
                                            mPreloadSkillNames.Add(preNames[pn]);
                                    }
                                }

                                udata = root.TableMgr.GetUnitData(uid);
                                if (udata != null)
                                {
                                    if (!mPreloadNames.Contains(udata._unitPrefab))
                                    {
                                        mPreloadNames.Add(udata._unitPrefab);
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Needs mSet already filled by Deserialize; repeated calls add nothing new because every
        /// list is checked before adding.
        /// </summary>
        public void GeneratePreload(ScRoot root)
        {
            if (root == null) return;
            for (int i = 0, imax = mSet.Count; i < imax; i++)
            {
                CollectPreload(mSet[i],root);
            }
        }

        /// <summary>
        /// Finds the element type by looking for an indexer named Item with a single int parameter,
        /// so List&lt;ScEActionBase&gt; yields ScEActionBase. It then creates the list type with
        /// its parameterless constructor and fills it entry by entry.
        /// </summary>
        private static object DeserializeList(Type type, List<object> data)
        {
            if (data == null) return null;
            //这部分只针对EditorNode子类，NodeEditor的数据源
            //反射获取IList的item类型
            //我们要求IList必须是数组类型
            System.Collections.IList elist;
            Type itemType = null;
            foreach (var p in type.GetProperties())
            {
                if (p.Name != "Item")
                {
                    continue;
                }
                var parameters = p.GetIndexParameters();
                if (parameters.Length != 1)
                {
                    continue;
                }

                if (parameters[0].ParameterType == typeof(int)) itemType = p.PropertyType;
            }

            // Without an int indexer this returns null, and DeserializeObj then leaves the list
            // field unset.
            if (itemType == null) return null;

            //创建IList对象
            elist = (System.Collections.IList)Activator.CreateInstance(type);

            for (int i = 0, imax = data.Count; i < imax; i++)
            {
                // Base action, condition and goal element types go to the ID-based factories so
                // each entry gets its concrete subclass; other class elements are built field by
                // field, and non-class elements are added as the parser returned them.
                if (itemType.IsClass)
                {
                    //下方为了处理条件和行为
                    if (itemType == typeof(ScEActionBase))
                    {
                        // A null from the factory, caused by a missing or negative id, is still
                        // added as a list entry.
                        elist.Add(InsAction((Dictionary<string, object>)data[i]));
                    }
                    else if (itemType == typeof(ScEAConditionBase))
                    {
                        elist.Add(InsCondition((Dictionary<string, object>)data[i]));
                    }
                    else if (itemType == typeof(ScGOEBase))
                    {
                        elist.Add(InsGoE((Dictionary<string, object>)data[i]));
                    }
                    else
                        elist.Add(DeserializeObj(itemType, (Dictionary<string, object>)(data[i])));
                }
                else
                    elist.Add(data[i]);
            }

            return elist;
        }

        /// <summary>
        /// Creates the type through its public parameterless constructor, then assigns each public
        /// field whose name appears as a key with a non-null value; fields without a key keep their
        /// initializer.
        /// </summary>
        private static object DeserializeObj(Type type, Dictionary<string, object> data)
        {
            if (data == null) return null;
            object result = Activator.CreateInstance(type);
            System.Reflection.FieldInfo[] fields = type.GetFields();
            object value = null;
            System.Reflection.FieldInfo fieldInfo = null;
            Type validType = null;
            for (int i = 0, imax = fields.Length; i < imax; i++)
            {
                fieldInfo = fields[i];
                if (!fieldInfo.IsPublic) continue;//只考虑序列化public的情况，保证框架实现的一致性
                if (!data.ContainsKey(fieldInfo.Name)) continue;
                value = data[fieldInfo.Name];
                if (value == null) continue;

                validType = fieldInfo.FieldType;
                //首先排除结构体和非class类型（必须是引用类型class,List,interface,string）
                if (validType.IsClass && validType != typeof(string))
                {
                    // Non-generic class fields are treated as nested objects and generic ones as
                    // lists; action and condition fields are recognised only by their immediate
                    // base type.
                    if (!validType.IsGenericType)
                    {
                        //下方为了处理条件和行为
                        if (validType.BaseType == typeof(ScEActionBase))
                        {
                            value = InsAction((Dictionary<string, object>)value);
                        }
                        else if (validType.BaseType == typeof(ScEAConditionBase))
                        {
                            value = InsCondition((Dictionary<string, object>)value);
                        }
                        else
                        {
                            value = DeserializeObj(validType, (Dictionary<string, object>)value);
                        }
                    }
                    else 
                        value = DeserializeList(validType, (List<object>)value);
                }
                // If a nested value could not be built, the field keeps its existing value instead
                // of being set to null.
                if (value == null) continue;
                fieldInfo.SetValue(result, value);
            }
            return result;
        }

        /// <summary>
        /// -1 builds a plain ScENode, 0 and above index DType, and anything below -1 is dropped;
        /// e.g. TypeID 4 builds an ScEDCreateUnit, so saved IDs depend on DType's order.
        /// </summary>
        private static ScENode InsNode(Dictionary<string, object> data, int id)
        {
            if (id < -1)
            {
                return null;
            }
            Type type = null;
            if (id == -1)
            {
                type = typeof(ScENode);
            }
            else
                type = ScDefineEventAITypes.DType[id];
            object result = DeserializeObj(type, data);
            return (ScENode)result;
            
        }

        /// <summary>
        /// Action entries carry an ActionID that indexes AType, e.g. 1 builds
        /// ScEA_UnitEvent_Collection; an absent or negative id gives null.
        /// </summary>
        private static ScEActionBase InsAction(Dictionary<string,object> data)
        {
            if (!data.ContainsKey("ActionID"))
            {
                return null;
            }
            int id = (int)(long)data["ActionID"];
            if (id < 0)
            {
                return null;
            }
            Type type = null;
            
            type = ScDefineEventAITypes.AType[id];

            object result = DeserializeObj(type, data);
            return (ScEActionBase)result;
        }

        /// <summary>
        /// Conditions use the same ActionID key, but it indexes CAType instead, e.g. 2 builds
        /// ScEACond_Time.
        /// </summary>
        private static ScEActionBase InsCondition(Dictionary<string, object> data)
        {
            if (!data.ContainsKey("ActionID"))
            {
                return null;
            }
            int id = (int)(long)data["ActionID"];
            if (id < 0)
            {
                return null;
            }
            Type type = null;

            type = ScDefineEventAITypes.CAType[id];

            object result = DeserializeObj(type, data);
            return (ScEActionBase)result;
        }

        /// <summary>
        /// Goal entries use the GoeType key into sGOETypeValue: 0 builds ScGOEKIll and 1 builds
        /// ScGOETime.
        /// </summary>
        private static ScGOEBase InsGoE(Dictionary<string, object> data)
        {
            if (!data.ContainsKey("GoeType"))
            {
                return null;
            }
            int id = (int)(long)data["GoeType"];
            if (id < 0)
            {
                return null;
            }
            Type type = null;

            type = ScDefineEventAITypes.sGOETypeValue[id];

            object result = DeserializeObj(type, data);
            return (ScGOEBase)result;
        }
        #endregion

        /// <summary>
        /// Name-to-event index filled by FillAIForAIer; it stays null until a tagged event is seen.
        /// </summary>
        private Dictionary<string, ScEventBase> mTagEvents = null;
    }

}
