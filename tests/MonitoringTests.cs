using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using KMDevice;
using Omron.EasyKM.Forms;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.FileIO;
using Xunit;

namespace OmronEasyKM.Tests
{
    [Collection(TestSettings.COLLECTION)]
    public class MonitoringTests
    {
        private static object Call(object target, string method, params object[] args)
        {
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
            return table.Rows[table.Rows.Count - 1];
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
                measure.GetType().GetMethod("Execute").Invoke(measure, new object[] { now });

                using (var form = new MonitoringForm())
                {
                    Call(form, "InitdtMomentWorkTable");
                    Call(form, "PlacementMomentValueCtrl");
                    Call(form, "UpdateMomentValue", true);
                    KMMomentValueDisplay[] shown = Get<FlowLayoutPanel>(form, "pnlFrame").Controls.Cast<KMMomentValueDisplay>().ToArray();

                    // unit 01 as read (kW); the circuits of unit 02 from W to kW
                    FileController files = FileController.GetInstance(1);
                    Assert.Equal(new[] { "01-00", "02-01", "02-02" }, shown.Select(m => m.UnitNo.ToString("00") + "-" + m.CircuitNo.ToString("00")).ToArray());
                    Assert.Equal(decimal.Parse((string)LastRow(files.GetMeasureFileInstance(1, now))["Active power (kW)"]), shown[0].MomentValue);
                    Assert.Equal(decimal.Parse((string)LastRow(files.GetMeasureFileInstance(2, 1, now))["CH1 Active power (W)"]) / 1000, shown[1].MomentValue);
                    Assert.Equal(decimal.Parse((string)LastRow(files.GetMeasureFileInstance(2, 2, now))["CH2 Active power (W)"]) / 1000, shown[2].MomentValue);
                    Assert.True(shown[0].MomentValue > 0 && !shown.Any(m => m.Error));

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

                Call(form, "btnDatePrev_Click", null, EventArgs.Empty);
                Assert.Equal(day, Get<DateTimePicker>(form, "dtpDate").Value);
                // one minute cycle: the missing 10:02 is an empty point, so the line breaks there
                Assert.Equal(new[] { 1.5, 2.5, double.NaN, 3.5 }, chart.Series["Flash-0"].Points.Select(p => p.YValues[0]).ToArray());
                Assert.True(Get<Button>(form, "btnPrint").Enabled);

                Call(form, "btnDatePrev_Click", null, EventArgs.Empty);
                Assert.Empty(chart.Series);
                Assert.False(Get<Button>(form, "btnPrint").Enabled);
            }
        }
    }
}
