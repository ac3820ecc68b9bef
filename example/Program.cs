using System;
using System.Collections;
using Bravetec;

namespace Example
{
    /// <summary>
    /// The host's part, as Unity would do it: point the resources at the data folder, load the
    /// tables, then run what the command names.
    ///   tables DATA            one line per registered table with its row count
    ///   pve DATA [LEVEL] [SECONDS]
    ///   msgs DATA FILE         the messages a pve run saved to FILE
    ///   slg DATA PLAYERS [SEED]
    ///   slgshow DATA PLAYERS [SEED]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: Example tables|pve|msgs|slg|slgshow DATA [...]");
                return 2;
            }
            UnityEngine.Resources.RootPath = args[1];
            ScTableMgr tables = new ScTableMgr();
            tables.Init();
            switch (args[0])
            {
                case "tables":
                    PrintTables(tables);
                    return 0;
                case "pve":
                    PveStart.Run(tables, args);
                    return 0;
                case "msgs":
                    PveStart.Show(args);
                    return 0;
                case "slg":
                    SlgStart.Run(tables, args);
                    return 0;
                case "slgshow":
                    SlgStart.Show(tables, args);
                    return 0;
            }
            Console.WriteLine("unknown command " + args[0]);
            return 2;
        }

        static void PrintTables(ScTableMgr tables)
        {
            foreach (ScDCfg cfg in ScDefineTableDataType.TypesCfg)
            {
                object table = typeof(ScTableMgr).GetMethod("GetTable").MakeGenericMethod(cfg.SDType).Invoke(tables, null);
                ICollection rows = (ICollection)table.GetType().GetProperty("Data").GetValue(table);
                Console.WriteLine(cfg.SDPath + " " + rows.Count);
            }
        }
    }
}
