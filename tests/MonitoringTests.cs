/*
 * Covers three parts of MonitoringForm by driving its private members through reflection: moment
 * values from a real measurement pass, the historical trend read from one day's per-cycle summary,
 * and the leakage-current tab with its judge value. Measurement runs by invoking Execute on the
 * CommunicationManager's private measure and summary objects at chosen times, so nothing waits on
 * a timer. Tests that open the form from MainForm install a new AlertManager and stop the regular
 * measurement that MainForm starts. They also close message boxes with a timer while recording
 * their texts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using KMDevice;
using Omron.EasyKM.Alert;
using Omron.EasyKM.Forms;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Utility;
using Xunit;
using static Omron.EasyKM.Library.Common.SystemConfig;

namespace OmronEasyKM.Tests
{
    [Collection(TestSettings.COLLECTION)]
    public class MonitoringTests
    {
        private static object Call(object target, string method, params object[] args)
        {
            // Searches only the non-public instance members of the runtime type. A name that is
            // not found leads to a null reference.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static DataRow LastRow(AbstractFileReadWriter csv)
        {
            ((CsvFileReadWriter)csv).ExistTitle = true;
            DataTable table = csv.ReadAll().Tables[0];
            // The last row of the file is the latest pass written.
            return table.Rows[table.Rows.Count - 1];
        }

        /// <summary>
        /// The monitoring screen as MainForm's Monitoring button opens it (with Program's alert manager), on its Leakage
        /// current tab; the regular measurement MainForm starts when shown is stopped again.
        /// </summary>
        private static MonitoringForm OpenLeakageTab(MainForm main)
        {
            // Puts a new AlertManager into Program's static field before the form is shown.
            TestSettings.PROGRAM.GetField("AlertManager").SetValue(null, new AlertManager());
            main.Show();
            // DoEvents lets the show finish, including the start of measurement, before that
            // measurement is stopped.
            Application.DoEvents();
            TestSettings.CommManager.ExecRegularMeasure(InstructionType.Stop);
            Call(main, "btnMonitoring_Click", null, EventArgs.Empty);
            var form = Get<MonitoringForm>(main, "_childForm");
            Get<TabControl>(form, "tabMonitoring").SelectedIndex = 2;
            return form;
        }

        [Fact]
        public void MomentValuesShowWhatTheMeasurementReadAndACommErrorForASilentUnit()
        {
            var server = new KMDeviceServer();
            server.SetModel(1, "EKMS1");
            server.SetModel(2, "EKMM2");
            TestSettings.Load(server);
            try
            {
                object measure = Get<object>(TestSettings.CommManager, "_commRegularMeasure");
                DateTime now = DateTime.Now;
                // One pass at the given time fills unit memory and writes the measurement files
                // that the assertions read back.
                measure.GetType().GetMethod("Execute").Invoke(measure, new object[] { now });

                using (var form = new MonitoringForm())
                {
                    // These calls build the work table, place one display per unit or circuit, and
                    // then fill the displays with values.
                    Call(form, "InitdtMomentWorkTable");
                    Call(form, "PlacementMomentValueCtrl");
                    Call(form, "UpdateMomentValue", true);
                    KMMomentValueDisplay[] shown = Get<FlowLayoutPanel>(form, "pnlFrame").Controls.Cast<KMMomentValueDisplay>().ToArray();

                    // unit 01 as read (kW); the circuits of unit 02 from W to kW
                    FileController files = FileController.GetInstance(1);
                    // Unit 01 shows as circuit 00, and unit 02 shows its circuits 01 and 02.
                    Assert.Equal(new[] { "01-00", "02-01", "02-02" }, shown.Select(m => m.UnitNo.ToString("00") + "-" + m.CircuitNo.ToString("00")).ToArray());
                    Assert.Equal(decimal.Parse((string)LastRow(files.GetMeasureFileInstance(1, now))["Active power (kW)"]), shown[0].MomentValue);
                    Assert.Equal(decimal.Parse((string)LastRow(files.GetMeasureFileInstance(2, 1, now))["CH1 Active power (W)"]) / 1000, shown[1].MomentValue);
                    Assert.Equal(decimal.Parse((string)LastRow(files.GetMeasureFileInstance(2, 2, now))["CH2 Active power (W)"]) / 1000, shown[2].MomentValue);
                    Assert.True(shown[0].MomentValue > 0 && !shown.Any(m => m.Error));

                    // After node 2 goes silent, a new pass is expected to flag both of unit 02's
                    // displays, while unit 01's display stays without error.
                    server.SetSilent(2);
                    measure.GetType().GetMethod("Execute").Invoke(measure, new object[] { DateTime.Now });
                    Call(form, "UpdateMomentValue", true);
                    Assert.Equal(new[] { false, true, true }, shown.Select(m => m.Error).ToArray());
                }
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void TrendShowsTheMeasurementFileOfTheChosenDayWithGapsAndNothingForADayWithoutFile()
        {
            string dir = Path.Combine(TestSettings.Load(null), "SUM", "U01");
            DateTime day = DateTime.Today.AddDays(-1);
            Directory.CreateDirectory(dir);
            // date, time, voltages 2-4, currents 5-7, power 8, reactive 9, power factor 10 ... abnormal flag 18
            string row = "{0:yyyy/MM/dd},{1},,,,,,,{2},,,,,,,,,,\r\n";
            File.WriteAllText(Path.Combine(dir, string.Format("UR01{0:yyMMdd}.CSV", day)),
                string.Format(row, day, "10:00:00", "1.5") + string.Format(row, day, "10:01:00", "2.5") + string.Format(row, day, "10:03:00", "3.5"));

            using (var form = new MonitoringForm())
            {
                Call(form, "InitForm");
                form.GetType().GetField("bInitActiveHistrical", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, false);
                Chart chart = Get<Chart>(form, "crHistricalTrend");

                // Starting from today, the Prev button moves the picker back one day, to the file
                // written for yesterday.
                Call(form, "btnDatePrev_Click", null, EventArgs.Empty);
                Assert.Equal(day, Get<DateTimePicker>(form, "dtpDate").Value);
                // one minute cycle: the missing 10:02 is an empty point, so the line breaks there
                Assert.Equal(new[] { 1.5, 2.5, double.NaN, 3.5 }, chart.Series["Flash-0"].Points.Select(p => p.YValues[0]).ToArray());
                Assert.True(Get<Button>(form, "btnPrint").Enabled);

                // Two days back there is no file, so the chart loses every series and printing is
                // disabled.
                Call(form, "btnDatePrev_Click", null, EventArgs.Empty);
                Assert.Empty(chart.Series);
                Assert.False(Get<Button>(form, "btnPrint").Enabled);
            }
        }

        [Fact]
        public void LeakageTabDrawsTheDayOfTheZctFromTheSummaryTheMeasurementWrote()
        {
            var server = new KMDeviceServer();
            server.SetModel(1, "EKMS1");
            server.SetModel(2, "EKMM2");
            TestSettings.Load(server);
            try
            {
                // two one-minute cycles; the first has no cycle before it, so its summary row is flagged
                object measure = Get<object>(TestSettings.CommManager, "_commRegularMeasure");
                object summary = Get<object>(TestSettings.CommManager, "_commRegularSummary");
                // The two passes run at 10:01 and 10:02 today, one minute apart.
                DateTime first = DateTime.Today.AddHours(10).AddMinutes(1);
                foreach (DateTime at in new[] { first, first.AddMinutes(1) })
                {
                    measure.GetType().GetMethod("Execute").Invoke(measure, new object[] { at });
                    summary.GetType().GetMethod("Execute").Invoke(summary, new object[] { at });
                }
                // The ZCT is file 3 of unit 02. The last row of that day's file is the 10:02 pass,
                // and its value is the one expected at point 601.
                string leakage = (string)LastRow(FileController.GetInstance(1).GetMeasureFileInstance(2, 3, first))["ZCT1 Leakage current (mA)"];

                using (var main = new MainForm())
                {
                    MonitoringForm form = OpenLeakageTab(main);
                    Assert.Equal("02", Get<ComboBox>(form, "cmbShortUnitNo").Text);
                    Assert.Equal("03", Get<ComboBox>(form, "cmbShortZctNo").Text);
                    Assert.Equal("ZCT1", Get<Label>(form, "lblShortInputTerminalName").Text);

                    // one point a minute from 00:01: 10:01 flagged (not drawn), 10:02 the measured leakage current
                    Chart chart = Get<Chart>(form, "crtShort");
                    DataPoint[] points = chart.Series["ShortValue"].Points.ToArray();
                    // There is one point per minute, and point i stands for 00:01 plus i minutes.
                    // That puts 10:01 at point 600 and 10:02 at point 601.
                    Assert.Equal(1440, points.Length);
                    Assert.True(points[600].IsEmpty);
                    Assert.Equal(double.Parse(leakage), points[601].YValues[0]);
                    Assert.Single(points, p => !p.IsEmpty);
                    // The judge line is drawn at 30, the value stored for unit 02's ZCT in the
                    // shipped settings.
                    Assert.Equal(new[] { 30.0, 30.0 }, chart.Series["ShortJudgeValue"].Points.Select(p => p.YValues[0]).ToArray());
                    Assert.True(Get<Button>(form, "btnShortCopy").Enabled);

                    // The previous day has no summary, so the series empties and Copy is disabled.
                    Call(form, "btnShortDatePrev_Click", null, EventArgs.Empty);
                    Assert.Empty(chart.Series["ShortValue"].Points);
                    Assert.False(Get<Button>(form, "btnShortCopy").Enabled);
                }
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void LeakageJudgeValueEmptyOrBelowZeroIsRefusedAndAGoodOneIsSavedForItsZct()
        {
            string folder = TestSettings.Load(null);
            // a row of today for the ZCT (file number 3), its leakage current in column 13, so the graph is drawn
            string dir = Directory.CreateDirectory(Path.Combine(folder, "SUM", "U02")).FullName;
            File.WriteAllText(Path.Combine(dir, string.Format("UR0203-{0:yyMMdd}.CSV", DateTime.Today)),
                string.Format("{0:yyyy/MM/dd},10:00:00,,,,,,,,,,,,12.5,,,,,,,,,,\r\n", DateTime.Today));
            var texts = new List<string>();
            using (var main = new MainForm())
            using (var closer = new Timer { Interval = 100 })
            {
                closer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        texts.Add(Get<string>(box, "msgbox_text"));
                        box.Close();
                    }
                };
                closer.Start();
                MonitoringForm form = OpenLeakageTab(main);
                TextBox judge = Get<TextBox>(form, "txtShortJudgeBaseValue");
                // An empty value and -1 each bring up MEE30001, and neither one changes the saved
                // values.
                foreach (string bad in new[] { "", "-1" })
                {
                    judge.Text = bad;
                    Call(form, "btnShortSetting_Click", null, EventArgs.Empty);
                }
                judge.Text = "45";
                // 45 is accepted, MIZ00001 is shown, and the judge line moves to 45.
                Call(form, "btnShortSetting_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { 45.0, 45.0 }, Get<Chart>(form, "crtShort").Series["ShortJudgeValue"].Points.Select(p => p.YValues[0]).ToArray());
            }

            LanguageDefineStorage lang = LanguageDefineStorage.GetInstance();
            string refused = lang.GetMessage("MEE30001");
            Assert.Equal(new[] { refused, refused, lang.GetMessage("MIZ00001") }, texts.ToArray());
            // the ZCT is the third terminal of unit 02: the third entry
            Assert.Equal("30,30,45", new IniFileReadWriter(Path.Combine(folder, "EasyKMInf.INI")).ReadAll().Tables["SHORT_JUDGE_VALUE"].Rows[0]["02"]);
        }
    }
}
