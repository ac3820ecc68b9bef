using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Bravetec;
using Bravetec.Battle;
using Bravetec.Level;
using Bravetec.QuadSpace;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// A PVE level, as the client runs it:
    ///   pve DATA [LEVEL] [SECONDS] [OPTION...]   loads the level, prints every message of each
    ///       frame, then the battle result once the game is over or the time is up. Options:
    ///   record FILE / play FILE   record the player's commands to FILE, or play them from it
    ///   save FILE                 save the run's message stream (MsgDataList) to FILE; msgs DATA FILE prints it
    ///   summon T GROUP X Z        at T seconds the player summons GROUP around (X, 0, Z)
    ///   skill T EXPLODE X Z       at T seconds the player casts the god skill EXPLODE at (X, 0, Z)
    /// </summary>
    static class PveStart
    {
        public const float FrameTime = 0.05f;
        static readonly Vector3[] Formation = { new Vector3(0, 0, 0), new Vector3(0, 0, 1.5f), new Vector3(0, 0, -1.5f), new Vector3(-1.5f, 0, 0), new Vector3(-1.5f, 0, 1.5f) };

        /// <summary>
        /// Hands the disposer's stream to a MsgDataList, one set of lists per frame, before the
        /// disposer empties it.
        /// </summary>
        class StreamSaver : IScMsgDispose
        {
            public IScMsgDispose Disposer;
            public MsgDataList Saved = new MsgDataList();

            public void DisposeMsg(ScMsgSteam stream)
            {
                List<List<IScMsgBase>> set = new List<List<IScMsgBase>>();
                foreach (Stack<IScMsgBase> kind in stream.MsgPack) set.Add(new List<IScMsgBase>(kind));
                Saved.AddMsg((uint)Time.frameCount, set);
                Disposer.DisposeMsg(stream);
            }
        }

        public static ScRoot CreateRoot(ScTableMgr tables, string level, IScMsgDispose disposer, ScRecordMgr.RecordState record = ScRecordMgr.RecordState.RS_NIL, string recordFile = "")
        {
            ScLevelData data = new ScLevelData();
            data.LoadLevelData(level, level);
            ScQuadRect rect = data.RootSpace.RootRect;
            ScRoot root = new ScRoot(disposer, tables, (float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height);
            root.LevelData = data;
            root.EventDataset = data.mLevelEventDataset;
            root.Astar = data.mLevelAstar;
            root.Battle.startInfo = new ScBattleStartInfo { battleDataId = 1 };
            root.RecordMgr.Setup(record, recordFile);
            root.Initialize();
            return root;
        }

        public static void Run(ScTableMgr tables, string[] args)
        {
            float limit = args.Length > 3 ? float.Parse(args[3]) : 120f;
            bool over = false;
            float time = 0f;
            ScDisDaCenter disposer = new ScDisDaCenter();
            foreach (ScDefineDisMsgEnum kind in Enum.GetValues(typeof(ScDefineDisMsgEnum)))
            {
                disposer.AddDisposeHandle(kind, (k, msg) =>
                {
                    Console.WriteLine(time.ToString("0.00") + " " + Describe(msg));
                    over |= k == ScDefineDisMsgEnum.SDDM_GAMEOVER_MSG;
                });
            }
            ScRecordMgr.RecordState record = ScRecordMgr.RecordState.RS_NIL;
            string recordFile = "", saveFile = null;
            List<string[]> orders = new List<string[]>();
            for (int i = 4; i < args.Length; i++)
            {
                if (args[i] == "record" || args[i] == "play")
                {
                    record = args[i] == "record" ? ScRecordMgr.RecordState.RS_RECORD : ScRecordMgr.RecordState.RS_PLAY;
                    recordFile = Path.GetFullPath(args[++i]);
                }
                else if (args[i] == "save") saveFile = args[++i];
                else orders.Add(new[] { args[i], args[++i], args[++i], args[++i], args[++i] });
            }
            StreamSaver saver = new StreamSaver { Disposer = disposer };
            ScRoot root = CreateRoot(tables, args.Length > 2 ? args[2] : "level1", saveFile == null ? (IScMsgDispose)disposer : saver, record, recordFile);
            for (; !over && time < limit; time += FrameTime)
            {
                foreach (string[] order in orders.FindAll(o => float.Parse(o[1]) <= time + FrameTime / 2 && float.Parse(o[1]) > time - FrameTime / 2))
                    Order(root, order[0], int.Parse(order[2]), new Vector3(float.Parse(order[3]), 0, float.Parse(order[4])));
                Time.frameCount++;
                root.Update(FrameTime);
            }
            if (!over) root.RecordMgr.EndRecord();
            Console.WriteLine("result " + Describe(root.GetMgr<ScCollectorMgr>().ToProtoMsg()));
            if (saveFile != null) saver.Saved.Save(saver.Saved.mAllMsg, saveFile);
        }

        /// <summary>
        /// The player's two commands: a group summon, and a god skill cast toward +x.
        /// </summary>
        public static void Order(ScRoot root, string order, int id, Vector3 pos)
        {
            if (order == "summon")
                root.UnitMgr.CreateGroupUnit(root.TableMgr.GetGroupData(id)._UnitGroupUnitId, id, pos, Formation);
            else if (order == "skill")
                root.SkillMgr.CreateExplode(id, pos, new Vector3(1, 0, 0), 1);
        }

        /// <summary>
        /// msgs DATA FILE: the message stream that save wrote to FILE, loaded with MsgDataList.Load
        /// and printed message by message, each behind the number of its set (one frame's messages
        /// of one kind).
        /// </summary>
        public static void Show(string[] args)
        {
            List<List<List<IScMsgBase>>> sets = null;
            try { sets = new MsgDataList().Load(args[2]); }
            catch (Exception e) { Console.WriteLine(args[2] + " does not load: " + e.Message); return; }
            if (sets == null) { Console.WriteLine(args[2] + " does not load: no such file"); return; }
            for (int i = 0; i < sets.Count; i++)
                foreach (List<IScMsgBase> kind in sets[i])
                    foreach (IScMsgBase msg in kind) Console.WriteLine(i + " " + Describe(msg));
        }

        /// <summary>
        /// The object's type and public fields; lists and nested objects in brackets.
        /// </summary>
        public static string Describe(object value)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum || value is Vector3)
                return value == null ? "null" : value.ToString();
            StringBuilder text = new StringBuilder();
            if (value is IEnumerable list)
            {
                text.Append('[');
                foreach (object item in list) text.Append(Describe(item)).Append(' ');
                return text.Append(']').ToString();
            }
            text.Append(value.GetType().Name).Append('{');
            foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                text.Append(field.Name).Append('=').Append(Describe(field.GetValue(value))).Append(' ');
            return text.Append('}').ToString();
        }
    }
}
