/*
 * Tests the data export end to end. Extractions through DataExportForm write CSV files into a new
 * folder under the fixture's directory, and ExportedDataGraph then loads those files by kind.
 * Extract drives the form's private DataExtract by reflection, after filling its unit combo and
 * its folder dialog. Before that, it has the shared communication manager read unit 1's interrupt
 * time. The class is in the TestSettings collection, so xUnit does not run it in parallel with
 * other tests that share TestSettings.CommManager.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using KMDevice;
using Omron.EasyKM.Controls;
using Omron.EasyKM.Forms;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.FileIO;
using Xunit;

namespace OmronEasyKM.Tests
{
    [Collection(TestSettings.COLLECTION)]
    public class ExportTests : IClassFixture<ExportFixture>
    {
        /// <summary>
        /// Shared across the class's tests; its Dir is the folder every test writes into.
        /// </summary>
        private readonly ExportFixture _fixture;

        public ExportTests(ExportFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void IvExtractionWritesTheUnitsFiveMinuteRecordsToItsFile()
        {
            // At 23:59 the test waits a minute, so that start and DateTime.Today fall on the same
            // day. Otherwise midnight could pass between them, and the file name and the ended
            // count would refer to different days.
            if (DateTime.Now.Hour == 23 && DateTime.Now.Minute == 59)
            {
                System.Threading.Thread.Sleep(60000);
            }
            DateTime start = DateTime.Now;
            string folder;
            Assert.True(Extract(CommunicationConfig.ProcessNo.Interrupt12, out folder));

            DateTime day = DateTime.Today;
            string[] lines = File.ReadAllLines(Path.Combine(folder, string.Format("KM50M_01{0:yyMMdd}.CSV", day)));
            Assert.Equal("Read date and time,Response date and time,Integrated reactive energy (kvarh),Integrated regenerative energy (kWh)," +
                "State L integrated energy (kWh),State M integrated energy (kWh),State H integrated energy (kWh),IV integrated energy (kWh),IV integrated energy (Wh)", lines[0]);
            // One title row plus 288 data rows, one per five minutes of a 24-hour day (24 * 60 /
            // 5).
            Assert.Equal(1 + 288, lines.Length);
            // The five minutes that had ended when the extraction began hold the unit's records (the last item in Wh, the others in kWh).
            var unit = new DeviceNode(1, "EKMS1");
            // The cast truncates TotalMinutes before the integer division. Example: a start at
            // 10:07 gives 607 / 5 = 121 rows, and the last row is stamped 10:05.
            int ended = (int)(start - day).TotalMinutes / 5;
            // Row r is stamped at the end of its period (r * 5 + 5 minutes). It takes seven
            // consecutive values, ReadRecord(1, r * 7 + 0..6). The first six are divided by 1000
            // and printed with three decimals.
            Assert.Equal(Enumerable.Range(0, ended).Select(row => string.Format(CultureInfo.InvariantCulture, "{0:yyyy/MM/dd,HH:mm:ss},{1},{2}",
                day.AddMinutes(row * 5 + 5), string.Join(",", Enumerable.Range(0, 6).Select(item => (unit.ReadRecord(1, row * 7 + item) / 1000m).ToString("0.000", CultureInfo.InvariantCulture))),
                unit.ReadRecord(1, row * 7 + 6))), lines.Skip(1).Take(ended));
        }

        [Fact]
        public void EachExtractedFileOpensInTheGraphAsItsKind()
        {
            // 5-minute, hourly, daily and monthly data, as the graph tab's file types 1 to 4 read them.
            var files = new[] { "KM50M_01{0:yyMMdd}.CSV", "KM50H_01{0:yyMMdd}.CSV", "KM50D_01{0:yyMMdd}.CSV", "KM50T_01{0:yyMM}.CSV" };
            ExportedDataGraph.DataFileInfo[] kinds = ExportedDataGraph.GetDataFileInfo();
            for (int i = 0; i < files.Length; i++)
            {
                string folder;
                // ProcessNo values are taken in enum order from Interrupt12, so i picks the
                // extraction that writes files[i]. Each call extracts into its own new folder.
                Assert.True(Extract(CommunicationConfig.ProcessNo.Interrupt12 + i, out folder));
                using (var graph = new ExportedDataGraph(kinds[1 + i]))
                {
                    // The monthly pattern uses only yyMM, so the same DateTime.Today fills each
                    // name.
                    Assert.Equal(ExportedDataGraph.FileErrKind.None, graph.LoadData(Path.Combine(folder, string.Format(files[i], DateTime.Today))));
                }
            }
        }

        [Fact]
        public void Km100ExtractionNamesTheUnitsSettingsInItsSearchCondition()
        {
            // UnitNo and UnitName are set before ExecLogExtract runs. The dialog is disposed when
            // the block ends.
            using (var dialog = new Km100Dialog { UnitNo = "02", UnitName = "Meter2" })
            {
                Assert.True((bool)Invoke(dialog, "ExecLogExtract"));
                // The row the CSV gets under its title: unit 02's parameters 0005 to 000B (1, 0, 1, 0, 1, 0, 1 on the stand-in)
                DataRow condition = ((DataSet)Invoke(dialog, "GetSeaechCondition")).Tables[0].Rows[0];
                Assert.Equal(new object[] { DBNull.Value, "Single-phase 3-wire", "Range 1", "Range 2", "Not used", "1", "1 min", "On" }, condition.ItemArray);
            }
        }

        [Fact]
        public void GraphReadsExportedFilesAndRefusesOneOfAnotherKind()
        {
            // An hourly file as the export writes it: title row, date, time and two values.
            string path = Path.Combine(_fixture.Dir, "hourly.csv");
            var table = new DataTable();
            foreach (string column in new[] { "Read date and time", "Response date and time", "Active power (kW)", "Reactive power (kvar)" })
            {
                table.Columns.Add(column);
            }
            for (int hour = 1; hour <= 24; hour++)
            {
                // hour % 24 turns the 24th row into 00:00:00, so the file runs from 01:00 through
                // midnight under the single date 2026/12/13. That date is the TargetDate checked
                // below.
                table.Rows.Add("2026/12/13", string.Format("{0:00}:00:00", hour % 24), (hour * 10).ToString(), hour.ToString());
            }
            var writer = new CsvFileReadWriter(path);
            writer.ExistTitle = true;
            // With ExistTitle set, the column names are written as the first row.
            writer.WriteAll(new DataSet { Tables = { table } });
            ExportedDataGraph.DataFileInfo[] kinds = ExportedDataGraph.GetDataFileInfo();

            using (var graph = new ExportedDataGraph(kinds[2]))
            {
                Assert.Equal(ExportedDataGraph.FileErrKind.None, graph.LoadData(path));
                Assert.Equal(new DateTime(2026, 12, 13), graph.TargetDate);
            }
            using (var graph = new ExportedDataGraph(kinds[1]))
            {
                // The same hourly file, opened as kinds[1], must be rejected with FormatErr rather
                // than loaded.
                Assert.Equal(ExportedDataGraph.FileErrKind.FormatErr, graph.LoadData(path));
            }

            // A 5-minute file of the unit's memory: four header lines, a title row, date, time and 16 values, the
            // integral power (column 14) empty in the 00:10 row.
            string memoryPath = Path.Combine(_fixture.Dir, "memory.csv");
            // Eighteen titles, c0 to c17, match date, time and the 16 value columns.
            var lines = new List<string> { "h1", "h2", "h3", "h4", string.Join(",", Enumerable.Range(0, 18).Select(column => "c" + column)) };
            for (int row = 1; row <= 4; row++)
            {
                // Rows are stamped 00:05 to 00:20. Each value is row * 10 + column; for example,
                // row 1, column 2 holds 12. Only row 2 (00:10) leaves column 14 empty.
                lines.Add(string.Format("2026/12/13,00:{0:00}:00,", row * 5) +
                    string.Join(",", Enumerable.Range(2, 16).Select(column => column == 14 && row == 2 ? "" : (row * 10 + column).ToString())));
            }
            File.WriteAllLines(memoryPath, lines);
            using (var form = new DataExportForm())
            using (var graph = new ExportedDataGraph(kinds[0]))
            {
                // The export form's language pass fills the graph's cycle combo before the load.
                typeof(DataExportForm).GetMethod("ControlLangageSetting", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { graph });
                Assert.Equal(ExportedDataGraph.FileErrKind.None, graph.LoadData(memoryPath));
            }
        }

        /// <summary>One extraction of unit 01 through DataExportForm as its Load leaves it (an alarm-capable unit), into a new folder</summary>
        private bool Extract(CommunicationConfig.ProcessNo processNo, out string folder)
        {
            var manager = TestSettings.CommManager;
            // The interrupt-time read for unit 1 runs before the form is created.
            manager.ExecInterruptTimeRead(new[] { 1 });
            // The "N" GUID format gives 32 hex digits without hyphens. A fresh folder per call
            // keeps extractions from overwriting each other's files.
            folder = Path.Combine(_fixture.Dir, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var form = new DataExportForm();
            Type infoType = typeof(DataExportForm).GetNestedType("ExtractUnitInfo", BindingFlags.NonPublic);
            Type kindType = typeof(DataExportForm).GetNestedType("DataExtractType", BindingFlags.NonPublic);
            // The nested types are non-public, so the unit info "Meter1" and its ExtractDataAlert
            // kind are built through reflection and Enum.Parse.
            object info = Activator.CreateInstance(infoType, "Meter1", Enum.Parse(kindType, "ExtractDataAlert"));
            // A one-element KeyValuePair<string, ExtractUnitInfo> array becomes the combo's
            // DataSource. Key "01" is displayed and info is the Value.
            Type pairType = typeof(KeyValuePair<,>).MakeGenericType(typeof(string), infoType);
            Array units = Array.CreateInstance(pairType, 1);
            units.SetValue(Activator.CreateInstance(pairType, "01", info), 0);
            var unitCombo = (System.Windows.Forms.ComboBox)Field(form, "cmbUnitNo");
            unitCombo.ValueMember = "Value";
            unitCombo.DisplayMember = "Key";
            unitCombo.DataSource = units;
            ((System.Windows.Forms.FolderBrowserDialog)Field(form, "fbdExtractPath")).SelectedPath = folder;
            // Returns DataExtract's own bool. Any exception it throws arrives wrapped in a
            // TargetInvocationException.
            return (bool)typeof(DataExportForm).GetMethod("DataExtract", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { processNo });
        }

        private static object Invoke(object owner, string name)
        {
            // Only non-public instance methods are found, and they are called with no arguments. A
            // missing name makes GetMethod return null, and the call then throws a
            // NullReferenceException.
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, null);
        }

        private static object Field(object owner, string name)
        {
            // Reads a non-public instance field by name. GetField returns null for a missing name,
            // and GetValue then throws.
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
