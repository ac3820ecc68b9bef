/*
 * Loads a level's description from an XML resource and answers route queries for units.
 * LoadLevelData parses the Map section into element data, per-team routes, battle lines, track
 * paths, slot nodes, an event dataset, A* data and a quad-space layout, all kept in public fields.
 * The path queries find a team key either from a unit tag, through a lookup built on first use
 * from mLevelPathDatas, or from the team id. They then pick a group of that team's route and a
 * point inside it. The remaining classes are data holders and message types with a Command
 * payload.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;
using Pathfinding;
using math.sqt.Extensions.mod.pathfinding;
using Bravetec.Unit;
using Bravetec.Battle;
using Bravetec.Event;
using Bravetec.QuadSpace;
#endregion

namespace Bravetec.Level
{
    //关卡数据类===================================
    public class ScLevelData
    {
        public int mLeveId = 0;
        public string mCurFolder = string.Empty;
        public string mLevelName = string.Empty;
        public ScEventDataset mLevelEventDataset = new ScEventDataset();
        public NiceAstarPath mLevelAstar = new NiceAstarPath();
		public ScLevelSpace RootSpace;
        /// <summary>
        /// Holds sub-spaces grouped by UID; several spaces may share one UID, see AddSpace.
        /// </summary>
        public Dictionary<int, List<ScLevelSpace>> SpaceMap = new Dictionary<int, List<ScLevelSpace>>();
		/// <summary>
		/// Holds slot nodes keyed by uniqueId; one id can hold many slots, in load order.
		/// </summary>
		public Dictionary<int, List<ScSlotNode>> SlotNode = new Dictionary<int, List<ScSlotNode>>();    
		public Dictionary<int, ScElementData>   mLevelElementsData = new Dictionary<int, ScElementData>();  //关卡中需要逻辑处理的对象
        /// <summary>
        /// Holds route data per team id, filled by LoadLevelData; all the path queries below read
        /// from here.
        /// </summary>
        public Dictionary<int, ScPathTeamData> mLevelPathDatas = new Dictionary<int, ScPathTeamData>();    //路径战术据点               
        public Dictionary<int, Vector3> mLevelBattleLines = new Dictionary<int, Vector3>();                //战地上控制线
        public List<ScTrackPath> TarckPaths = new List<ScTrackPath>();        
		/// <summary>
		/// Camera bounds per axis. LoadLevelData does not set them, so they stay 0 unless assigned
		/// through the properties below.
		/// </summary>
		private float minCameraX;
		private float maxCameraX;
		private float minCameraZ;
		private float maxCameraZ;
		private float minCameraY;
		private float maxCameraY;
		/// <summary>
		/// Lazily built tag-to-team cache, which stays null until DicLevelPathTagToKey is first
		/// read.
		/// </summary>
		private Dictionary<string, int> dicTagKey;

        public float MinCameraX
        {
            get { return minCameraX; }
            set { minCameraX = value; }
        }
           
        public float MaxCameraX
        {
            get { return maxCameraX; }
            set { maxCameraX = value; }
        }

        public float MinCameraZ
        {
            get { return minCameraZ; }
            set { minCameraZ = value; }
        }

        public float MaxCameraZ
        {
            get { return maxCameraZ; }
            set { maxCameraZ = value; }
        }
		public float MinCameraY
        {
            get { return minCameraY; }
            set { minCameraY = value; }
        }

        public float MaxCameraY
        {
            get { return maxCameraY; }
            set { maxCameraY = value; }
        }
        //////////////////////////////通过TAG查找路径tamId
        public Dictionary<string, int>  DicLevelPathTagToKey
        {
            get                                    
            {                                                     
                // The map is built once and never rebuilt. Reading it before LoadLevelData caches
                // an empty map, and teams loaded later are not added. Teams with an empty unitTag
                // are left out, so "" never resolves. Two teams with the same non-empty tag would
                // make Add throw.
                if( dicTagKey == null)
                {
                    dicTagKey = new Dictionary<string, int>();
                    List<int> keys = new List<int>(mLevelPathDatas.Keys);
                    for (int i = 0; i < keys.Count; i++)
                    {
                        string TagInfo = string.Empty;
                        TagInfo = mLevelPathDatas[keys[i]].unitTag;
                        if (TagInfo != "")
                        {
                            dicTagKey.Add(TagInfo, mLevelPathDatas[keys[i]].teamId);
                        }
                    }
                }
                return dicTagKey;
            }
        }

		public ScElementData GetElementDataByUId(int uniqid)
		{
			// Returns null for an unknown id instead of throwing.
			if(mLevelElementsData.ContainsKey(uniqid))
			{
				return mLevelElementsData[uniqid];
			}

			return null;
		}
        //获取随机路径点
        public ScPathData GetNearestPathTarget(int team, int group, ScRandom random, string tag = "")
        {
            // A tag picks the team key only when it is non-empty and known to the tag cache;
            // otherwise the team id is the key. Example: if tag "Red" maps to team 3, team 3's
            // route is read even when team is 1.
            int key = -1;
            if (tag != "" && DicLevelPathTagToKey.ContainsKey(tag))
            {
                key = DicLevelPathTagToKey[tag];
            }
            else
            {
                key = team;
            }
            if (!mLevelPathDatas.ContainsKey(key))
            {
                return null;
            }
            List<ScPathGroupData> grouplist = mLevelPathDatas[key].pathgroups;
            List<int> groupIds = mLevelPathDatas[key].groupids;
            // group is a position in the route, not a group id. It is mapped through groupids, and
            // that id is then used as an index into pathgroups, which works only while ids equal
            // their list positions. An out-of-range group throws.
            int tergetGroupId = groupIds[group];
            if (!groupIds.Contains(tergetGroupId))
            {
                return null;
            }

            // Picks a point of the chosen group with the caller's ScRandom, so the result follows
            // that generator.
            int index = random.Range(0, grouplist[tergetGroupId].points.Count - 1);

            return grouplist[tergetGroupId].points[index];
        }

        public int GetGroupCount(int team, string tag = "")
        {
            int key = -1;
            // Here the guard is a null check, so the default "" still reaches the lookup; empty
            // tags are never cached, so it misses and team is used.
            if (tag != null && DicLevelPathTagToKey.ContainsKey(tag))
            {
                key = DicLevelPathTagToKey[tag];
            }
            else
            {
                key = team;
            }
            if (!mLevelPathDatas.ContainsKey(key))
            {
                return 0;
            }

            // An unknown key gives a count of 0 instead of throwing, so a caller's loop over
            // groups simply does not run.
            return mLevelPathDatas[key].pathgroups.Count;
        }
        //////////获取出兵最后一个路点/////////////////////////////
        public ScPathData GetLastPathTarget(int team, string tag, out int TargetGourpInx)
        {
            TargetGourpInx = -1;
            int key = -1;
            if (tag != string.Empty && DicLevelPathTagToKey.ContainsKey(tag))
            {
                key = DicLevelPathTagToKey[tag];
            }
            else
            {
                key = team;
            }
            if (!mLevelPathDatas.ContainsKey(key))
            {
                return null;
            }

            int group = -1;
            List<ScPathGroupData> grouplist = mLevelPathDatas[key].pathgroups;
            List<int> groupIds = mLevelPathDatas[key].groupids;
            // Targets the last group of the route, and TargetGourpInx reports its position, for
            // example 4 for a route with groups 0 to 4.
            group = groupIds[groupIds.Count - 1];
            TargetGourpInx = groupIds.Count - 1;
            if (group < 0)
                return null;
            if (!groupIds.Contains(group))
            {
                return null;
            }
            // Uses the shared RandomUtil instance here, not a caller-supplied ScRandom as the
            // other target queries do.
            int index = RandomUtil.instance.Int(0, grouplist[group].points.Count);

            return grouplist[group].points[index];
        }
        /// <param name="team">兵的TEAMID</param>
        /// <param name="pos">兵的位置</param>
        /// <param name="tag">兵所属阵营的TAG</param>
        public ScPathData GetNearestPathTarget(int team, Vector3 pos,    string tag , out int TargetGourpInx ,ScRandom random)
        {
            TargetGourpInx = -1;
            int key = -1;
            if (tag != string.Empty&&DicLevelPathTagToKey.ContainsKey(tag))
            {
                key = DicLevelPathTagToKey[tag];
            }
            else
            {
                key = team;
            }
            if (!mLevelPathDatas.ContainsKey(key))
            {
                return null;
            }

            int group = -1;

            List<ScPathGroupData> grouplist = mLevelPathDatas[key].pathgroups;
            List<int> groupIds = mLevelPathDatas[key].groupids;
            // Walks the route in order and stops at the first group the unit has not yet passed.
            // For each group except the last, it compares the direction from the group to the unit
            // with the direction from the group to the next group. A positive dot product means
            // the unit lies beyond this group, so the walk continues. A negative one picks this
            // group, and exactly zero picks the next group. Reaching the last index picks the last
            // group.
            for (int g = 0; g < groupIds.Count; g++)
            {
                if (g < groupIds.Count - 1)
                {
                    int groupId = groupIds[g];
                    // Unity's Vector3.Normalize returns a zero vector for a near-zero input, so a
                    // unit standing on the group position gives dot 0 and is sent to the next
                    // group.
                    Vector3 unitToGroup = Vector3.Normalize(pos - grouplist[groupId].groupPosition);
                    Vector3 groupToNext = Vector3.Normalize(grouplist[groupId + 1].groupPosition - grouplist[groupId].groupPosition);

                    float dotY = Vector3.Dot(unitToGroup, groupToNext);
                    if (dotY > 0.0f)
                    {

                    }
                    else if (dotY == 0.0f)
                    {
                        group = groupId + 1;
                    }
                    else
                    {
                        group = groupId;
                    }
                    if (group >= 0)
                    {

                        // Example with groups at x = 0, 10 and 20. A unit at x = 5 gets dot 1 at
                        // group 0, which is skipped, and dot -1 at group 1, which is chosen, so
                        // TargetGourpInx is 1. A unit at x = 25 passes both and lands on the last
                        // group, with index 2.
                        TargetGourpInx = g;
                        break;
                    }
                }
                else
                {
                    group = groupIds[groupIds.Count - 1];
                    TargetGourpInx = groupIds.Count - 1;
                }
            }

            // With non-negative group ids, group stays -1 only when the route has no groups, and
            // then no point is returned.
            if (group < 0)
                return null;
            if (!groupIds.Contains(group))
            {
                return null;
            }
            int index = random.Range(0, grouplist[group].points.Count - 1);

            return grouplist[group].points[index];
        }
        public int GetNearestGroup(int team, Vector3 pos, string tag)
        {
            int group = -1;
            // Unlike the point queries, this checks the team id first, so an unknown team returns
            // -1 even when the tag would name a known route.
            if (!mLevelPathDatas.ContainsKey(team))
            {
                return group;
            }
            int key = -1;
            List<ScPathGroupData> grouplist;
            List<int> groupIds;
            // The tag is matched by scanning every route's unitTag, not the cached map. The first
            // match's teamId becomes the key, and no match falls back to team.
            if (tag != string.Empty)
            {
                List<int> keys = new List<int>(mLevelPathDatas.Keys);
                for (int i = 0; i < keys.Count; i++)
                {
                    if (mLevelPathDatas[keys[i]].unitTag == tag)
                    {
                        key = mLevelPathDatas[keys[i]].teamId;
                        break;
                    }
                }
            }
            if (key < 0) key = team;
            grouplist = mLevelPathDatas[key].pathgroups;
            groupIds = mLevelPathDatas[key].groupids;
            // Same walk as GetNearestPathTarget, but this returns the group id itself instead of a
            // point, and -1 when the route is empty.
            for (int g = 0; g < groupIds.Count; g++)
            {
                if (g < groupIds.Count - 1)
                {
                    int groupId = groupIds[g];
                    Vector3 unitToGroup = Vector3.Normalize(pos - grouplist[groupId].groupPosition);
                    Vector3 groupToNext = Vector3.Normalize(grouplist[groupId + 1].groupPosition - grouplist[groupId].groupPosition);

                    float dotY = Vector3.Dot(unitToGroup, groupToNext);
                    if (dotY > 0.0f)
                    {

                    }
                    else if (dotY == 0.0f)
                    {
                        group = groupId + 1;
                    }
                    else
                    {
                        group = groupId;
                    }
                    if (group >= 0)
                        return group;
                }
                else
                {
                    return groupIds[groupIds.Count - 1];
                }
            }

            return group;
        }

        public ScPathData GetPathDataByUId(int team, int CsUid)
        {
            return null;
        }

        public List<ScPathData> GetPathsDataByGroup(int team, int groupid)
        {
            return null;
        }

        public Vector3 GetTargetPoint(Vector3 unitPos, int team)
        {
            return Vector3.zero;
        }

        public bool LoadLevelData(string folder, string xmlFile)
        {
            mCurFolder = folder;
            mLevelName = xmlFile;
            XmlDocument xml = new XmlDocument();
            // With the resolver cleared, the parser does not fetch external DTDs or entities
            // referenced by the level file.
            xml.XmlResolver = null;
            // Resources.Load takes a path relative to a Resources folder without a file extension,
            // so xmlFile must be given without one. A missing asset leaves xmlStream null, and the
            // next line throws.
            var path = folder + "/dat/" + xmlFile;
            TextAsset xmlStream = Resources.Load(path) as TextAsset;

            xml.LoadXml(xmlStream.text);

            for (int i = 0; i < xml.DocumentElement.ChildNodes.Count; i++)
            {
                XmlNode node = xml.DocumentElement.ChildNodes[i];
                // Only children named Map are read; any other top-level element is ignored.
                if (node.Name == "Map")
                {
                    for (int j = 0; j < node.ChildNodes.Count; j++)
                    {
                        var child = node.ChildNodes[j] as XmlElement;
                        if (child.Name == "LevelElements")
                        {
                            var levelElements = child as XmlElement;
                            // The count attribute, not the number of child nodes, decides how many
                            // elements are read; they are taken by position, starting from the
                            // first child.
                            int count = int.Parse(levelElements.GetAttribute("count"));

                            for (int k = 0; k < count; k++)
                            {
                                XmlElement element = levelElements.ChildNodes[k] as XmlElement;
                                ScElementData elementData = new ScElementData();
                                elementData.tableId = int.Parse(element.GetAttribute("tableId"));
                                elementData.uniqueId = int.Parse(element.GetAttribute("uniqueId"));
                                // The integer attribute is cast straight to the enum, so values
                                // outside 1 to 3 still load, as unnamed enum values.
                                elementData.elementType = (ScElementData.ElementType)int.Parse(element.GetAttribute("elementType"));
                                elementData.name = element.GetAttribute("name");
                                elementData.teamId = int.Parse(element.GetAttribute("teamId"));
                                elementData.position = RawTable.ParseVector3(element.GetAttribute("position"));
                                // The rotation attribute is stored in forward; the rotation and
                                // scale fields keep their defaults for loaded elements.
                                elementData.forward = RawTable.ParseVector3(element.GetAttribute("rotation"));

                                for (int child_idx = 0; child_idx < element.ChildNodes.Count; child_idx++)
                                {
                                    XmlElement child_element = element.ChildNodes[child_idx] as XmlElement;
                                    if (child_element.Name == "Collide")
                                    {
                                        ScElementData.CollideInfo collideInfo = new ScElementData.CollideInfo();

                                        collideInfo.typeName = child_element.GetAttribute("Type");
                                        collideInfo.centerPosition = RawTable.ParseVector3(child_element.GetAttribute("center"));
                                        collideInfo.size = RawTable.ParseVector3(child_element.GetAttribute("size"));

                                        elementData.mCollideInfo.Add(collideInfo);
                                    }
                                }

                                // Indexer assignment, so a repeated uniqueId replaces the earlier
                                // element.
                                mLevelElementsData[elementData.uniqueId] = elementData;
                            }
                        }
                        else if (child.Name == "PathPoints")
                        {
                            // Three passes over the same children: teams first, then groups, then
                            // points. Each group finds its team and each point finds its group,
                            // whatever order the XML lists them in.
                            for (int child_idx = 0; child_idx < child.ChildNodes.Count; child_idx++)
                            {
                                XmlElement child_element = child.ChildNodes[child_idx] as XmlElement;
                                if (child_element.Name == "PathTeam")
                                {
                                    ScPathTeamData teamData = new ScPathTeamData();
                                    // A repeated team id replaces the earlier team; nothing is
                                    // lost yet, because groups are only added in the next pass.
                                    teamData.teamId = int.Parse(child_element.GetAttribute("team"));
                                    teamData.unitTag = child_element.GetAttribute("unitTag");
                                    mLevelPathDatas[teamData.teamId] = teamData;
                                }
                            }
                            for (int child_idx = 0; child_idx < child.ChildNodes.Count; child_idx++)
                            {
                                XmlElement child_element = child.ChildNodes[child_idx] as XmlElement;
                                if (child_element.Name == "PathGroup")
                                {

                                    ScPathGroupData groupData = new ScPathGroupData();
                                    groupData.teamId = int.Parse(child_element.GetAttribute("team"));
                                    groupData.groupId = int.Parse(child_element.GetAttribute("group"));
                                    groupData.groupPosition = RawTable.ParseVector3(child_element.GetAttribute("position"));
                                    // Groups are listed in route order and numbered from 0, so a
                                    // group's number is its slot in groupids and pathgroups.
                                    mLevelPathDatas[groupData.teamId].groupids.Add(groupData.groupId);
                                    mLevelPathDatas[groupData.teamId].pathgroups.Add(groupData);
                                }
                            }
                            for (int child_idx = 0; child_idx < child.ChildNodes.Count; child_idx++)
                            {
                                XmlElement child_element = child.ChildNodes[child_idx] as XmlElement;
                                if (child_element.Name == "PathPoint")
                                {
                                    ScPathData data = new ScPathData();
                                    data.team = int.Parse(child_element.GetAttribute("team"));
                                    data.pathGroup = int.Parse(child_element.GetAttribute("group"));
                                    data.worldPosition = RawTable.ParseVector3(child_element.GetAttribute("position"));
                                    data.uniqueId = int.Parse(child_element.GetAttribute("uniqueId"));
                                    // A point's group attribute is read as a route position and
                                    // mapped twice, through groupids and then pathgroups; with ids
                                    // equal to positions, group 2 lands in pathgroups[2]. A team
                                    // or group that was not declared earlier makes the lookup
                                    // throw.
                                    int key = mLevelPathDatas[data.team].groupids[data.pathGroup];
                                    mLevelPathDatas[data.team].pathgroups[key].points.Add(data);
                                }
                            }
                        }
                        else if (child.Name == "BattleLines")
                        {
                            foreach (XmlElement line in child.ChildNodes)
                            {
                                // A repeated line id overwrites the earlier position.
                                mLevelBattleLines[int.Parse(line.GetAttribute("id"))] = RawTable.ParseVector3(line.GetAttribute("position"));
                            }
                        }
                        else if (child.Name == "TarckPaths")
                        {
                            foreach (XmlElement track in child.ChildNodes)
                            {
                                ScTrackPath trackPath = new ScTrackPath();
                                trackPath.Path = new List<Vector3>();
                                // Parsing with the invariant culture lets a '.' decimal separator
                                // work under any device locale.
                                trackPath.TotalDis = float.Parse(track.GetAttribute("TotalDis"), CultureInfo.InvariantCulture);
                                foreach (XmlElement point in track.ChildNodes)
                                {
                                    // Points are kept in document order.
                                    trackPath.Path.Add(RawTable.ParseVector3(point.GetAttribute("position")));
                                }
                                TarckPaths.Add(trackPath);
                            }
                        }
                        else if (child.Name == "SlotNode")
                        {
                            // Each SlotNode element directly under Map adds one slot to the list
                            // for its uniqueId.
                            ScSlotNode slot = new ScSlotNode();
                            slot.Pos = RawTable.ParseVector3(child.GetAttribute("Pos"));
                            slot.Forward = RawTable.ParseVector3(child.GetAttribute("Forward"));
                            int uid = int.Parse(child.GetAttribute("uniqueId"));
                            if (!SlotNode.ContainsKey(uid)) SlotNode[uid] = new List<ScSlotNode>();
                            SlotNode[uid].Add(slot);
                        }
                        else if (child.Name == "Events")
                        {
                            string strEventFile = child.GetAttribute("file");
                            string strEventPath = mCurFolder + "/dat/" + strEventFile;
                            TextAsset eventXmlStream = null;
                            eventXmlStream = Resources.Load(strEventPath) as TextAsset;

                            // The event file is looked up in the same dat folder and replaces the
                            // empty dataset created with the object; a second Events element would
                            // replace it again.
                            mLevelEventDataset = ScEventDataset.Deserialize(eventXmlStream.text);
                        }
                        else if (child.Name == "Scene")
                        {
                            string sceneName = child.GetAttribute("name");
                            string strACFile = child.GetAttribute("AStar");
                            string strACPath = mCurFolder + "/scene/" + strACFile;
                            TextAsset acXmlStream = null;

                            acXmlStream = Resources.Load(strACPath) as TextAsset;
                            // A* data lives under the scene folder and is passed on as raw bytes.
                            mLevelAstar.Awake(acXmlStream.bytes );
                        }
                        else if (child.Name == "LevelQuadSpace")
                        {
                            XmlElement spacelement = child as XmlElement;
                            // RootSpace is recreated for each LevelQuadSpace element, while
                            // sub-spaces accumulate in SpaceMap across them.
                            RootSpace = new ScLevelSpace();
                            ScLevelSpace subSpace;
                            foreach (XmlNode n1 in spacelement.ChildNodes)
                            {
                                if (n1.Name == "RootSpace")
                                {
                                    string ss = ((XmlElement)n1).GetAttribute("RootRect");
                                    string[] ssarg = ss.Split(',');
                                    // RootRect is four comma-separated floats.
                                    RootSpace.RootRect = new ScQuadRect(float.Parse(ssarg[0], CultureInfo.InvariantCulture), float.Parse(ssarg[1], CultureInfo.InvariantCulture), float.Parse(ssarg[2], CultureInfo.InvariantCulture), float.Parse(ssarg[3], CultureInfo.InvariantCulture));
                                    RootSpace.Height = float.Parse(((XmlElement)n1).GetAttribute("Height"), CultureInfo.InvariantCulture);
                                    RootSpace.UID = int.Parse(((XmlElement)n1).GetAttribute("UID"));
                                }
                                else if (n1.Name == "SubSpaces")
                                {
                                    foreach (XmlNode n2 in ((XmlElement)n1).ChildNodes)
                                    {
                                        subSpace = new ScLevelSpace();
                                        string ss = ((XmlElement)n2).GetAttribute("RootRect");
                                        string[] ssarg = ss.Split(',');
                                        subSpace.RootRect = new ScQuadRect(float.Parse(ssarg[0], CultureInfo.InvariantCulture), float.Parse(ssarg[1], CultureInfo.InvariantCulture), float.Parse(ssarg[2], CultureInfo.InvariantCulture), float.Parse(ssarg[3], CultureInfo.InvariantCulture));
                                        subSpace.Height = float.Parse(((XmlElement)n2).GetAttribute("Height"), CultureInfo.InvariantCulture);
                                        subSpace.UID = int.Parse(((XmlElement)n2).GetAttribute("UID"));
                                        AddSpace(subSpace.UID, subSpace);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The only return is true; a missing resource, a missing attribute or a malformed
            // number surfaces as an exception instead.
            return true;
        }

        void AddSpace(int uid, ScLevelSpace space)
        {
            List<ScLevelSpace> pTmp = null;
            // TryGetValue sets pTmp to null on a miss, so the else branch creates the list before
            // storing it. A second space with UID 5 is appended to the first one's list.
            if (SpaceMap.TryGetValue(uid, out pTmp))
            {
                pTmp.Add(space);
            }
            else
            {
				if( pTmp == null )
					pTmp = new List<ScLevelSpace>();
                pTmp.Add(space);
                SpaceMap.Add(uid, pTmp);
            }
        }
		
    }

	[System.Serializable]
    public class ScElementData
    {
        public enum ElementType
        {
            SimpleObject = 1,
			Defense		 = 2,
			LevelUnit	 = 3,
        }

        public int uniqueId;
		public ElementType elementType;
		public string name;
        public int tableId;
		public Vector3 position;
        public int teamId;
        public Quaternion rotation;
		public Vector3 forward;
		public Vector3 scale;

		public List<CollideInfo> mCollideInfo =new List<CollideInfo>();

        /// <summary>
        /// Holds either capsule data (height, radius, direction) or box data (size), depending on
        /// which AddCollideInfo filled it; the other fields keep their defaults. Entries loaded
        /// from XML set typeName, centerPosition and size only.
        /// </summary>
        public struct CollideInfo
        {
            public string typeName;
            public Vector3 centerPosition;
            public float height;
            public float radius;
            public int direction;
            public Vector3 size;
        }

        public void ClearCollideInfo()
        {
            if (mCollideInfo != null)
            {
                mCollideInfo.Clear();
            }
        }

		
		
		public void AddCollideInfo(CapsuleCollider capCollide)
        {
            CollideInfo info = new CollideInfo();
			// typeName gets the full type name, for example "UnityEngine.CapsuleCollider"; entries
			// loaded from XML keep the Type attribute as written.
			info.typeName = typeof(CapsuleCollider).ToString();
            info.centerPosition = capCollide.center;
            info.height = capCollide.height;
            info.radius = capCollide.radius;
            info.direction = capCollide.direction;
            mCollideInfo.Add(info);
        }
        

        public void AddCollideInfo(BoxCollider boxCollide)
        {
            CollideInfo info = new CollideInfo();
            info.typeName = typeof(BoxCollider).ToString();
            info.centerPosition = boxCollide.center;
            info.size = boxCollide.size;
            mCollideInfo.Add(info);
        }
    }

    /// <summary>
    /// The message types here share one pattern: the constructor creates mCommand, SetEntityUID and
    /// Clear do nothing, and GetEntityUID and GetDisposeType return fixed enum values.
    /// </summary>
    public class ScProductionStartMsg : IScMsgBase
    {
        /// <summary>
        /// Payload of the message, created empty by the constructor.
        /// </summary>
        public ScProductionStartMsg.Command mCommand;

        public ScProductionStartMsg()
        {
            if( mCommand == null )
            {
                mCommand = new Command();
            }
        }

        public void SetEntityUID(int uid)
        {

        }

        public int GetEntityUID()
        {
            // Returns a message-type constant instead of an entity id, and SetEntityUID ignores
            // its argument, so every instance reports the same id.
            return (int)ScDefineBattleMsgType.SDDM_BATTLE_PRODUCTION_START;
        }

        public ScDefineDisMsgEnum GetDisposeType()
        {
            return ScDefineDisMsgEnum.SDDM_PRODUCTION_START_MSG;
        }

        public bool EnableOverwirte()
        {
            return true;
        }

        public void Clear()
        {

        }

        public class Command
        {
            public float tartPosX;
            public float tartPosY;
            public float tartPosZ;
            public float timeSpan;

            public long teamId;                     //创建军队
            public long id;
            public bool active;
        }
    }

    public class ScLevelHintMsg : IScMsgBase
    {
        /// <summary>
        /// battleHint is the only payload; the event actions set it and pass the message to
        /// Sc2Cs.Collect.
        /// </summary>
        public ScLevelHintMsg.Command mCommand;


        public ScLevelHintMsg()
        {
            if (mCommand == null)
            {
                mCommand = new Command();
            }
        }



        public void SetEntityUID(int uid)
        {

        }

        public int GetEntityUID()
        {
            return (int)ScDefineEvntMsgType.SDEM_EVENT_HINT;
        }

        public ScDefineDisMsgEnum GetDisposeType()
        {
            return ScDefineDisMsgEnum.SDDM_ACTIVE_BATTLEHINT_MSG;
        }

        public bool EnableOverwirte()
        {
            // Overwriting is allowed here, as in the other message types in this file.
            return true;
        }

        public void Clear()
        {

        }

        public class Command
        {
            public string battleHint;
        }
    }

    public class ScRagionUpdateMsg : IScMsgBase
    {
        public class Command
        {
            public string RagionUpdateName;
            public bool RagionUpdateFlag;
        }

        public ScRagionUpdateMsg.Command mCommand;


        public ScRagionUpdateMsg()
        {
            if (mCommand == null)
            {
                mCommand = new Command();
            }
        }



        public void SetEntityUID(int uid)
        {

        }

        public int GetEntityUID()
        {
            // Like the hint message, its id comes from the event message types, while production
            // start uses the battle message types.
            return (int)ScDefineEvntMsgType.SDEM_EVENT_ACTIVE_RAGIONUPDATE;
        }

        public ScDefineDisMsgEnum GetDisposeType()
        {
            return ScDefineDisMsgEnum.SDDM_RAGION_UPDATE_MSG;
        }

        public bool EnableOverwirte()
        {
            return true;
        }

        public void Clear()
        {

        }

        
    }

    public class ScLevelGuideMsg : IScMsgBase
    {
        public class Command
        {
            public int guideGroupId;
            public float tartPosX;
            public float tartPosY;
            public float tartPosZ;
        }

        public ScLevelGuideMsg.Command mCommand;


        public ScLevelGuideMsg()
        {
            if( mCommand == null )
            {
                mCommand = new Command();
            }
        }



        public void SetEntityUID(int uid)
        {

        }

        public int GetEntityUID()
        {
            return (int)ScDefineEvntMsgType.SDEM_EVENT_GUIDE;
        }

        public ScDefineDisMsgEnum GetDisposeType()
        {
            return ScDefineDisMsgEnum.SDDM_ACTIVE_GUIDE_MSG;
        }

        public bool EnableOverwirte()
        {
            return true;
        }

        public void Clear()
        {
            
        }

        
    }

	public class ScPathData
	{
		public enum PathType
		{
			eXPath = 0,
		}

        public int uniqueId;
		public PathType pathType;
		public Vector3 worldPosition;
		public int pathGroup;
		public int team;

		/// <summary>
		/// Each point starts with the single path type and group 0 until the loader sets its group.
		/// </summary>
		public ScPathData()
		{
			pathType = PathType.eXPath;
			pathGroup = 0;
		}	
	}
    public class ScPathGroupData
    {
        public int groupId;
        public int teamId;
        public Vector3 groupPosition;
        /// <summary>
        /// Filled by LoadLevelData from PathPoint elements whose group maps to this entry.
        /// </summary>
        public List<ScPathData> points;

        public ScPathGroupData()
        {
            groupId = 0;
            groupPosition = Vector3.zero;
            points = new List<ScPathData>();
        }
    }
    public class ScPathTeamData
    {
        public int teamId;
        public string unitTag;
        public Dictionary<int, ScPathGroupData> groups;
        /// <summary>
        /// pathgroups and groupids are appended in step during loading, so entry i of one matches
        /// entry i of the other.
        /// </summary>
        public List<ScPathGroupData> pathgroups;
        public List<int> groupids;

        public ScPathTeamData()
        {
            // Defaults to team 1, and the loader overwrites it from the team attribute.
            teamId = 1;
            groups = new Dictionary<int, ScPathGroupData>();
            pathgroups = new List<ScPathGroupData>();
            groupids = new List<int>();
        }

    }
}
