using System;
using System.Collections;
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
    ///   pve DATA [LEVEL] [SECONDS]   loads the level, prints every message of each frame, then the
    ///                                battle result once the game is over or the time is up
    /// </summary>
    static class PveStart
    {
        public const float FrameTime = 0.05f;

        public static ScRoot CreateRoot(ScTableMgr tables, string level, ScDisDaCenter disposer)
        {
            ScLevelData data = new ScLevelData();
            data.LoadLevelData(level, level);
            ScQuadRect rect = data.RootSpace.RootRect;
            ScRoot root = new ScRoot(disposer, tables, (float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height);
            root.LevelData = data;
            root.EventDataset = data.mLevelEventDataset;
            root.Astar = data.mLevelAstar;
            root.Battle.startInfo = new ScBattleStartInfo { battleDataId = 1 };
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
            ScRoot root = CreateRoot(tables, args.Length > 2 ? args[2] : "level1", disposer);
            for (; !over && time < limit; time += FrameTime)
            {
                Time.frameCount++;
                root.Update(FrameTime);
            }
            Console.WriteLine("result " + Describe(root.GetMgr<ScCollectorMgr>().ToProtoMsg()));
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
