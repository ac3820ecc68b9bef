/*
 * Checks the table loader three ways: against the shipped battle tables, under a culture whose
 * decimal separator is a comma, and against a typed binary file written into a temporary resource
 * root. The last test sets the static Resources.RootPath, so these tests rely on the assembly
 * running tests one at a time.
 */
using System.Globalization;
using System.IO;
using System.Text;
using Bravetec.Unit;
using UnityEngine;
using Xunit;

namespace Bravetec.Tests
{
    public class TableTests
    {
        [Fact]
        public void ShippedTablesGiveUnitRowsAndGlobalValues()
        {
            ScTableMgr tables = Battle.Tables();
            ScUnitData rifle = tables.GetUnitData(1001);
            Assert.Equal("rifleman", rifle._unitName);
            Assert.Equal(100f, rifle._unitMaxHp);
            Assert.Equal("1", rifle._unitWeapons);
            Assert.Equal(1, rifle._unitAIType);
            Assert.Equal("100", tables.GetGlobalData(ScGlobalDataId.DefenseFactor).value);
            Assert.Equal(1001, tables.GetGroupData(1)._UnitGroupUnitId);
            Assert.Equal("103", tables.GetHeroData(2).skillId);
            Assert.True(tables.GetHeroData(2).autoDevour);
        }

        [Fact]
        public void TablesReadDecimalPointsUnderACommaCulture()
        {
            CultureInfo before = CultureInfo.CurrentCulture;
            // German culture writes 0.6 as "0,6", so a loader that parsed with the current culture
            // would misread the tables. The finally block restores the culture for later tests.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                ScTableMgr tables = Battle.Tables();
                Assert.Equal(0.6f, tables.GetWeaponData(1)._wLaunchPercent, 3);
                Assert.Equal(0.5f, tables.GetWeaponData(1)._wShootCD, 3);
            }
            finally { CultureInfo.CurrentCulture = before; }
        }

        [Fact]
        public void TypedFileFillsStringAndNumericColumnsAndAMissingFileGivesAnEmptyTable()
        {
            string root = Path.Combine(Path.GetTempPath(), "bravetec-tables-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "dat"));
            // With Encoding.Unicode, each string is written as a length-prefixed UTF-16 run, so
            // the Chinese name survives the round trip.
            using (var w = new BinaryWriter(File.Create(Path.Combine(root, "dat", "groups.bytes")), Encoding.Unicode))
            {
                // The header is a leading bool, then 2 rows and 7 columns. The 7 type names
                // follow, then each column's values for both rows in turn.
                w.Write(true);
                w.Write(2);
                w.Write(7);
                foreach (string type in new[] { "Num32", "String", "Num16", "Num8", "Num32", "Bool", "Float" }) w.Write(type);
                // The first Num32 column is the key, so rows are found by 5 and 9 rather than by
                // position.
                w.Write(5); w.Write(9);
                w.Write("alpha"); w.Write("贝塔");
                w.Write((short)1001); w.Write((short)2001);
                w.Write((sbyte)3); w.Write((sbyte)4);
                w.Write(6); w.Write(7);
                // The Bool column takes one signed byte per row: 1 for true, 0 for false.
                w.Write((sbyte)1); w.Write((sbyte)0);
                w.Write(0.5f); w.Write(1.25f);
            }
            Resources.RootPath = root;

            var table = new ScTableData<ScUnitGroupData>();
            table.InitTable("groups");
            Assert.Equal(2, table.Data.Count);
            ScUnitGroupData row = table.GetData(9);
            Assert.Equal("贝塔", row._UnitGroupName);
            Assert.Equal(2001, row._UnitGroupUnitId);
            Assert.Equal(4, row._UnitGroupNum);
            Assert.Equal(7, row._UnitGroupCD);
            Assert.False(row._UnitGroupCrossFire);
            Assert.True(table.GetData(5)._UnitGroupCrossFire);
            Assert.Equal(1.25f, row._UnitBornTime);

            var missing = new ScTableData<ScUnitGroupData>();
            // A missing file leaves an empty table rather than throwing, and lookups on it return
            // null.
            missing.InitTable("absent");
            Assert.Empty(missing.Data);
            Assert.Null(missing.GetData(5));
            Directory.Delete(root, true);
        }
    }
}
