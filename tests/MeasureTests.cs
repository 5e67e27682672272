/*
 * Runs regular measurement through CommunicationManager against a KMDeviceServer that serves units
 * 01 and 02, then checks unit memory and the CSV files under the settings folder. StartMeasuring
 * loads the settings bound to the server, sets a 5 s monitor cycle and optional user-file options,
 * and starts measuring. It then polls until unit 02 has either a time or an error and the manager
 * is back in Standby, and every test stops both the manager and the server in finally.
 * AssertServed tells integral values from instantaneous ones by the formula the server's values
 * follow. The summary test uses no server and fills unit memory and CSV rows by hand before one
 * CommRegularSummary pass.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using KMDevice;
using Omron.EasyKM.Communications;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.Utility;
using Xunit;
using static Omron.EasyKM.Library.Common.Communications.CommunicationConfig;
using static Omron.EasyKM.Library.Common.SystemConfig;

namespace OmronEasyKM.Tests
{
    [Collection(TestSettings.COLLECTION)]
    public class MeasureTests
    {
        /// <summary>
        /// Starts regular measurement on the shipped settings (units 01 EKMS1, 02 EKMM2) against the stand-in on a
        /// 5 s cycle and returns when the first pass over the units is done (Stop would empty unit memory).
        /// userFile: [USER_FILE] OUTPUT, OUTPUT_CYCLE and DIRECTORY, as the environment screen sets them.
        /// </summary>
        private static CommunicationManager StartMeasuring(KMDeviceServer device, out string folder, params string[] userFile)
        {
            device.SetModel(1, "EKMS1");
            device.SetModel(2, "EKMM2");
            // Load binds the settings to this server and returns the folder that RCV and SUM files
            // are written under.
            folder = TestSettings.Load(device);
            ((DataSet)TestSettings.Setting("KMNet")).Tables["BASE"].Rows[0]["MONI_CYCLE"] = "5";
            // ItemArray replaces the row's cells in column order, so the values must come in that
            // order.
            if (userFile.Length > 0)
            {
                ((DataSet)TestSettings.Setting("KMInf")).Tables[KMINF_USER_FILE].Rows[0].ItemArray = userFile;
            }
            var manager = new CommunicationManager();
            manager.SetCommParam();
            manager.ExecRegularMeasure(InstructionType.Start);
            Stopwatch watch = Stopwatch.StartNew();
            // Unit 02 counts as done once it has a set CurrentTime or any error state, so a pass
            // in which it fails still ends the wait. Waiting for Standby as well makes sure the
            // pass has finished before the files are read.
            while (!(TestSettings.Units[2].CurrentTime != DateTime.MinValue || TestSettings.Units[2].AbnormalState.errState != ErrState.None)
                || manager.MeasureState != ProcessState.Standby)
            {
                Assert.True(watch.Elapsed.TotalSeconds < 30, "no measurement pass");
                Thread.Sleep(50);
            }
            return manager;
        }

        /// <summary>
        /// Checks every live value of the unit against the stand-in: an integral value is base + rate x tenths of a
        /// second since midnight, an instantaneous one lies inside the range of its item in KMSetup_AddrMap.XML
        /// </summary>
        private static void AssertServed(KMUnit unit, int node)
        {
            // The seconds are truncated before scaling, so tenths is a whole multiple of ten. The
            // window below allows from 30 s before now to 1 s after.
            long tenths = (long)(DateTime.Now - DateTime.Today).TotalSeconds * 10;
            DataTable items = ((KMSeries)TestSettings.Setting("KMSeries")).KMAddrMap.Tables["AddrMaps"];
            int integral = 0;
            int instant = 0;
            foreach (DataRow row in unit.UnitMemory.Tables["CurrentTable"].Select("CKind='C0'"))
            {
                int address = Convert.ToInt32(row["CAddress"].ToString(), 16);
                // Subtracts a base that depends on the address and the node. For example, address
                // 0x10 on node 1 has a base of (16 × 1009 + 97) mod 10000 = 6241 and a rate of 16
                // mod 5 + 1 = 2.
                long value = Convert.ToUInt32(row["Value"].ToString(), 16) - (address * 1009 + node * 97) % 10000;
                // What remains counts as integral when it divides evenly by the rate and the
                // quotient falls inside the tenths window. Anything else is treated as an
                // instantaneous reading and must lie between the MinValue and MaxValue of its item
                // in the address map.
                if (value % (address % 5 + 1) == 0 && value / (address % 5 + 1) >= tenths - 300 && value / (address % 5 + 1) <= tenths + 10)
                {
                    integral++;
                    continue;
                }
                // Finds the item's row in the address map by ItemID. An item that is missing from
                // the map throws at [0].
                DataRow item = items.Select("ItemID='" + row["ItemID"] + "'")[0];
                Assert.InRange(double.Parse(ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString()), CultureInfo.InvariantCulture),
                    double.Parse(item["MinValue"].ToString(), CultureInfo.InvariantCulture), double.Parse(item["MaxValue"].ToString(), CultureInfo.InvariantCulture));
                instant++;
            }
            // Both kinds must appear in numbers, more than 15 integral and more than 10
            // instantaneous, so a unit whose values matched neither test cannot pass with an empty
            // count.
            Assert.True(integral > 15 && instant > 10);
        }

        private static string Scaled(KMUnit unit, string itemId)
        {
            DataRow row = unit.UnitMemory.Tables["CurrentTable"].Select("ItemID='" + itemId + "'")[0];
            // GetUIValue turns the raw hex Value into the displayed string by its Format. The CSV
            // rows are compared against that string.
            return ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
        }

        [Fact]
        public void OneCyclePutsTheServedValuesInUnitMemoryAndWritesEachUnitsMeasurementFile()
        {
            var device = new KMDeviceServer();
            string folder;
            CommunicationManager manager = StartMeasuring(device, out folder);
            try
            {
                KMUnit single = TestSettings.Units[1];
                KMUnit multi = TestSettings.Units[2];
                Assert.Equal(ErrState.None, single.AbnormalState.errState);
                Assert.Equal(ErrState.None, multi.AbnormalState.errState);
                AssertServed(single, 1);
                AssertServed(multi, 2);

                LanguageDefineStorage lang = LanguageDefineStorage.GetInstance();
                string day = single.CurrentTime.ToString("yyMMdd");
                // Unit 01's measurement file is named UI, then the unit number, then the cycle's
                // yyMMdd, and it lives under RCV/U01.
                string[] lines = File.ReadAllLines(Path.Combine(folder, "RCV", "U01", "UI01" + day + ".CSV"));
                // The file holds a header and one row, because only the first pass has run.
                Assert.Equal(2, lines.Length);
                Assert.Equal(lang.GetResource("IGZ00003").Value, lines[0].Split(',')[2]);
                // The row starts with the cycle's date and time, followed by the IGZ00003 value as
                // the screen shows it, so the two values are joined for a single comparison.
                Assert.Equal(single.CurrentTime.ToString("yyyy'/'MM'/'dd,HH':'mm':'ss,") + Scaled(single, "IGZ00003"),
                    string.Join(",", lines[1].Split(','), 0, 3));
                // Unit 02 writes one file per used circuit, its columns named after the circuit.
                for (int circuit = 1; circuit <= 2; circuit++)
                {
                    // A per-circuit name puts the two-digit circuit number and a dash before the
                    // date, as in UI0201-.
                    lines = File.ReadAllLines(Path.Combine(folder, "RCV", "U02", string.Format("UI02{0:D2}-{1}.CSV", circuit, day)));
                    Assert.Equal(2, lines.Length);
                    Assert.Equal("CH" + circuit + " " + lang.GetResource("IGZ00073").Value, lines[0].Split(',')[2]);
                    // Circuit items carry the circuit number as an _N suffix on the ItemID.
                    Assert.Equal(Scaled(multi, "IGZ00073_" + circuit), lines[1].Split(',')[2]);
                }
            }
            finally
            {
                manager.ExecRegularMeasure(InstructionType.Stop);
                device.Stop();
            }
        }

        [Fact]
        public void WithFileOutputOnEachCycleCopiesTheMeasurementFilesToTheFolderAndWithItOffNone()
        {
            var device = new KMDeviceServer();
            string folder;
            string copy = Directory.CreateDirectory(Path.Combine(TestSettings.HOME, "copy")).FullName;
            // Output is on, the output cycle is "0", and the copy folder is the destination. With
            // these values the test expects a copy on every pass.
            CommunicationManager manager = StartMeasuring(device, out folder, "1", "0", copy);
            try
            {
                string rcv = Path.Combine(folder, "RCV");
                string[] files = Directory.GetFiles(rcv, "*.CSV", SearchOption.AllDirectories);
                // There is one file for unit 01 and three for unit 02, which is the same count the
                // silent-unit test finds in RCV/U02.
                Assert.Equal(4, files.Length);
                foreach (string file in files)
                {
                    // Each copy sits at the same relative path under the copy folder as the
                    // original does under RCV, and its text is identical.
                    Assert.Equal(File.ReadAllText(file), File.ReadAllText(copy + file.Substring(rcv.Length)));
                }
                // The copy folder is emptied and output is switched off in the live settings table
                // before the next pass reads them.
                Directory.Delete(copy, true);
                Directory.CreateDirectory(copy);
                ((DataSet)TestSettings.Setting("KMInf")).Tables[KMINF_USER_FILE].Rows[0][KMINF_USER_FILE_OUTPUT] = "0";
                // The next pass adds a row to each measurement file (its time stays the minute's).
                long length = new FileInfo(files[0]).Length;
                Stopwatch watch = Stopwatch.StartNew();
                // Waits until the first file grows, which shows that the next pass wrote to it,
                // and until Standby, so that the pass has finished before the copy folder is
                // checked.
                while (new FileInfo(files[0]).Length == length || manager.MeasureState != ProcessState.Standby)
                {
                    Assert.True(watch.Elapsed.TotalSeconds < 30, "no second measurement pass");
                    Thread.Sleep(50);
                }
                Assert.Empty(Directory.GetFileSystemEntries(copy));
            }
            finally
            {
                manager.ExecRegularMeasure(InstructionType.Stop);
                device.Stop();
            }
        }

        [Fact]
        public void AUnitThatDoesNotAnswerGetsTheCommunicationErrorAndTheNextIsStillMeasured()
        {
            var device = new KMDeviceServer();
            // Node 1 gives no answers, so unit 01 times out.
            device.SetSilent(1);
            string folder;
            CommunicationManager manager = StartMeasuring(device, out folder);
            try
            {
                Assert.Equal(ErrState.ResponseTimeOut, TestSettings.Units[1].AbnormalState.errState);
                // A unit with no answer keeps CurrentTime at MinValue, and no RCV/U01 folder is
                // created for it.
                Assert.Equal(DateTime.MinValue, TestSettings.Units[1].CurrentTime);
                Assert.False(Directory.Exists(Path.Combine(folder, "RCV", "U01")));
                Assert.Equal(ErrState.None, TestSettings.Units[2].AbnormalState.errState);
                AssertServed(TestSettings.Units[2], 2);
                // Unit 02 still writes its three files in the same pass.
                Assert.Equal(3, Directory.GetFiles(Path.Combine(folder, "RCV", "U02")).Length);
            }
            finally
            {
                manager.ExecRegularMeasure(InstructionType.Stop);
                device.Stop();
            }
        }

        private static void SetValue(DataTable table, string itemId, string hex)
        {
            table.Select("ItemID='" + itemId + "'")[0]["Value"] = hex;
        }

        [Fact]
        public void SummaryAddsTheCyclesIntoHalfHourAndHourRowsAndFlagsErrors()
        {
            string folder = TestSettings.Load(null);
            ((DataSet)TestSettings.Setting("KMInf")).Tables["OBJECT"].Rows[0]["02"] = "0";
            DateTime at = new DateTime(2026, 1, 5, 18, 0, 0);
            string sum = Path.Combine(folder, "SUM", "U01");
            Directory.CreateDirectory(sum);
            // Per-cycle rows 17:32 to 17:59 (17:31 missing): voltage 1 at 100.0 V, 15 kWh each.
            using (StreamWriter regular = new StreamWriter(Path.Combine(sum, "UR01260105.CSV")))
            {
                for (DateTime time = at.AddMinutes(-28); time < at; time = time.AddMinutes(1))
                {
                    regular.Write("2026/01/05," + time.ToString("HH:mm:ss") + ",100.0,,,,,,,,,,15" + new string(',', 18) + "\r\n");
                }
            }
            // The monthly half-hour file already holds the 17:30 row, with 99.0 V and 400.0 kWh.
            // The hour row later combines that row with the new 18:00 row.
            File.WriteAllText(Path.Combine(sum, "UM012601.CSV"), "2026/01/05,17:30:00,99.0,,,,,,,,,,400.0" + new string(',', 18) + "\r\n");
            // The 18:00 cycle, two minutes after the one before: 103.0 V and 100 - 80 = 20 kWh.
            KMUnit unit = TestSettings.Units[1];
            DataTable current = unit.UnitMemory.Tables["CurrentTable"];
            SetValue(current, "IGZ00016", "00000050");
            // PreviousTable is replaced by a copy of the current table taken while IGZ00016 is
            // 0x50, which is 80. Setting 0x64 afterwards makes the current value 100, and 0x406
            // gives the 103.0 V.
            unit.UnitMemory.Tables.Remove("PreviousTable");
            DataTable previous = current.Copy();
            previous.TableName = "PreviousTable";
            unit.UnitMemory.Tables.Add(previous);
            SetValue(current, "IGZ00016", "00000064");
            SetValue(current, "IGZ00003", "00000406");
            // The previous time is two minutes back, while the rows are one minute apart, and the
            // 18:00 row is expected to carry CommError for it.
            unit.PreviousTime = at.AddMinutes(-2);
            unit.CurrentTime = at;

            new CommRegularSummary().Execute(at);

            int all = 0;
            // ORs every ErrFlg value together to get the mask of a row that has every flag set.
            foreach (ErrFlg flag in Enum.GetValues(typeof(ErrFlg)))
            {
                all |= (int)flag;
            }
            // Columns: date, time, voltage 1, ..., integrated energy (12), ..., error flags (18).
            string[] row = File.ReadAllLines(Path.Combine(sum, "UR01260105.CSV"))[28].Split(',');
            Assert.Equal(new[] { "18:00:00", "103.0", "20", ((int)ErrFlg.CommError).ToString() }, new[] { row[1], row[2], row[12], row[18] });
            // 28 + 1 cycles: average 100.1 V, 440 kWh; a half hour short of its first cycle has every error flag.
            row = File.ReadAllLines(Path.Combine(sum, "UM012601.CSV"))[1].Split(',');
            // The average voltage is (28 × 100.0 + 103.0) / 29 = 100.10…, shown as 100.1. The
            // energy is 28 × 15 + 20 = 440. This is the second line, after the 17:30 row that was
            // already there.
            Assert.Equal(new[] { "18:00:00", "100.1", "440.0", all.ToString() }, new[] { row[1], row[2], row[12], row[18] });
            // The hour: 17:30 and 18:00 half hours, average 99.6 V, 840 kWh, the flags of both.
            row = File.ReadAllLines(Path.Combine(sum, "UH012601.CSV"))[0].Split(',');
            // The hour averages the two half hours, (99.0 + 100.1) / 2 = 99.55, shown as 99.6, and
            // adds 400.0 + 440.0 = 840.0.
            Assert.Equal(new[] { "18:00:00", "99.6", "840.0", all.ToString() }, new[] { row[1], row[2], row[12], row[18] });
        }
    }
}
