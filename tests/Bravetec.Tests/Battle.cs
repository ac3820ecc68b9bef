using System;
using System.Collections.Generic;
using System.IO;
using Bravetec.Battle;
using Bravetec.Unit;
using UnityEngine;

namespace Bravetec.Tests
{
    /// <summary>
    /// A root over the shipped tables in data/, as the example's host makes it, recording every
    /// message the disposer is handed.
    /// </summary>
    public class Battle : IScMsgDispose
    {
        public static readonly string DataDir = FindData();
        public readonly ScRoot Root;
        public readonly List<IScMsgBase> Messages = new List<IScMsgBase>();
        public Action<IScMsgBase> OnMessage;
        /// <summary>
        /// When set, each frame's message stream is added to it before the messages are handed on.
        /// </summary>
        public MsgDataList Saved;
        readonly ScDisDaCenter mCenter = new ScDisDaCenter();

        static string FindData()
        {
            string dir = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "data", "dat"))) dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "data");
        }

        public static ScTableMgr Tables()
        {
            Resources.RootPath = DataDir;
            ScTableMgr tables = new ScTableMgr();
            tables.Init();
            return tables;
        }

        public Battle(ScBattleStartInfo info = null, Action<ScRoot> setup = null, float x = 0, float y = 0, float width = 100, float length = 100)
        {
            // Movers step on even frames, so each battle starts from the same frame count.
            Time.frameCount = 0;
            foreach (ScDefineDisMsgEnum kind in Enum.GetValues(typeof(ScDefineDisMsgEnum)))
                mCenter.AddDisposeHandle(kind, (k, msg) => { Messages.Add(msg); if (OnMessage != null) OnMessage(msg); });
            Root = new ScRoot(this, Tables(), x, y, width, length);
            Root.Astar = new math.sqt.Extensions.mod.pathfinding.NiceAstarPath();
            if (info != null) Root.Battle.startInfo = info;
            if (setup != null) setup(Root);
            Root.Initialize();
        }

        /// <summary>
        /// The shipped level, handed to the root as the example's pve start does.
        /// </summary>
        public static Battle OfLevel(string level, ScBattleStartInfo info = null, Action<ScRoot> setup = null)
        {
            var data = new Level.ScLevelData();
            Tables();
            data.LoadLevelData(level, level);
            var rect = data.RootSpace.RootRect;
            return new Battle(info ?? new ScBattleStartInfo { battleDataId = 1 }, root =>
            {
                root.LevelData = data;
                root.EventDataset = data.mLevelEventDataset;
                root.Astar = data.mLevelAstar;
                if (setup != null) setup(root);
            }, (float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height);
        }

        /// <summary>
        /// A root running the given event graph (MiniJSON text, as a level's events file holds).
        /// </summary>
        public static Battle OfEvents(string json)
        {
            return new Battle(null, root => root.EventDataset = Event.ScEventDataset.Deserialize(json));
        }

        public void DisposeMsg(ScMsgSteam stream)
        {
            if (Saved != null)
            {
                var set = new List<List<IScMsgBase>>();
                foreach (Stack<IScMsgBase> kind in stream.MsgPack) set.Add(new List<IScMsgBase>(kind));
                Saved.AddMsg((uint)Time.frameCount, set);
            }
            mCenter.DisposeMsg(stream);
        }

        public ScUnit Spawn(int id, float x, float z, int team)
        {
            ScUnit unit = Root.UnitMgr.CreateUnitParam().UnitData(id).Pos(new Vector3(x, 0, z))
                .Dir(new Vector3(team == 1 ? 1 : -1, 0, 0)).Teamid(team).GenerateUnit();
            unit.Active();
            return unit;
        }

        public void Run(float seconds, Func<bool> until = null, float dt = 0.05f)
        {
            for (float t = 0; t < seconds && (until == null || !until()); t += dt)
            {
                Time.frameCount++;
                Root.Update(dt);
            }
        }
    }
}
