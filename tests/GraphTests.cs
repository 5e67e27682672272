/*
 * Drives GraphDisplayForm's private chart methods through reflection, using summary files written
 * by the program's own file writer, and then inspects the KMChart controls that result. The
 * constructor raises unit 01's hourly and daily targets in the loaded settings before
 * SetComboItems reads them, and stores the chart list in the field that the tests later read unit
 * rows from. Each test writes unit 01's rows, sets the form's date controls, calls one chart
 * method and checks row positions, error flags, the target and the target-over state.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Omron.EasyKM.Forms;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.FileIO;
using Xunit;

namespace OmronEasyKM.Tests
{
    /// <summary>Graph display: summary files as CommRegularSummary writes them, read by GraphDisplayForm into its charts.</summary>
    [Collection(TestSettings.COLLECTION)]
    public class GraphTests : IDisposable
    {
        /// <summary>
        /// These are the flags for the form's private instance members. If a name is not found,
        /// GetMethod or GetField returns null, and Call or Field then fails with a null reference.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly GraphDisplayForm _form;

        /// <summary>Loads the shipped settings as Program.Main does, opens the form.</summary>
        public GraphTests()
        {
            TestSettings.Load(null);
            DataSet inf = (DataSet)TestSettings.Setting("KMInf");
            // Unit 01's hourly target of 200 is below the 250 in the daily test's second hour, so
            // that hour goes over. The daily target of 2500 is below the 2600 of the monthly
            // test's second day.
            inf.Tables["UNIT_HOUR"].Rows[0]["01"] = "200";
            inf.Tables["UNIT_DAY"].Rows[0]["01"] = "2500";
            _form = new GraphDisplayForm();
            Call("SetComboItems", inf);
            // The table from GetChartList is put into dtGraphListInfo, where the monthly test
            // looks up unit 01's row.
            typeof(GraphDisplayForm).GetField("dtGraphListInfo", Private).SetValue(_form, Call("GetChartList"));
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        private object Call(string method, params object[] args)
        {
            return typeof(GraphDisplayForm).GetMethod(method, Private).Invoke(_form, args);
        }

        private T Field<T>(string name)
        {
            return (T)typeof(GraphDisplayForm).GetField(name, Private).GetValue(_form);
        }

        /// <summary>Writes unit 01's summary rows (date, time, integrated energy, error flag) with the program's writer.</summary>
        private static void WriteUnit01(FileController.CycleKind cycle, DateTime month, params string[][] rows)
        {
            var ds = new DataSet();
            DataTable t = ds.Tables.Add();
            // Adds 31 unnamed columns, indexed 0 to 30. The positional colKMIndex values used
            // below must fall inside this range, and every other cell stays null.
            for (int col = 0; col <= 30; col++)
            {
                t.Columns.Add();
            }
            foreach (string[] r in rows)
            {
                DataRow row = t.NewRow();
                row[0] = r[0];
                row[1] = r[1];
                row[(int)KMChart.colKMIndex.IntegralPower] = r[2];
                row[(int)KMChart.colKMIndex.ErrFlg] = r[3];
                t.Rows.Add(row);
            }
            // GetSumFileInstance picks unit 01's summary file for this cycle and month, and
            // WriteAll puts the whole table into it.
            FileController.GetInstance(1).GetSumFileInstance(FileController.UnitKind.Unit, cycle, 1, month).WriteAll(ds);
        }

        private static string Cell(KMChart chart, int row, KMChart.colKMIndex col)
        {
            return chart.MainData.Rows[row][(int)col].ToString();
        }

        [Fact]
        public void DailyChartTakesTheDaysHourlySumsWithTheirErrorFlagsAndMarksTheHourOverTarget()
        {
            // the 00:00 row of the 10th closes the 9th, the 00:00 row of the 11th closes the 10th's last hour
            WriteUnit01(FileController.CycleKind.Hour1, new DateTime(2026, 11, 1),
                new[] { "2026/11/10", "00:00:00", "999.0", "" },
                new[] { "2026/11/10", "01:00:00", "100.0", "" },
                new[] { "2026/11/10", "02:00:00", "250.0", "2" },
                new[] { "2026/11/11", "00:00:00", "50.0", "" });
            // With rdoHour checked, SetChartDaily builds from the Hour1 summary written above.
            Field<RadioButton>("rdoHour").Checked = true;
            DateTimePicker date = Field<DateTimePicker>("dtpDailyDate");
            date.Value = new DateTime(2026, 11, 10);
            // the form parses the picker's Text, which Mono leaves empty until the picker has a handle
            IntPtr handle = date.Handle;

            // SetChartDaily returns true when it has built the charts, one per unit, into
            // pnlChartDaily. The chart for unit 01 is titled Meter1.
            Assert.True((bool)Call("SetChartDaily"));

            KMChart chart = Field<FlowLayoutPanel>("pnlChartDaily").Controls.OfType<KMChart>().Single(c => c.Title == "Meter1");
            // There are 24 rows, and each row r holds the hour ending at r + 1. The 01:00 row goes
            // to row 0 and the 02:00 row to row 1. The next day's 00:00 row closes hour 24 and
            // goes to row 23. Row 2 has no source row, so it stays empty.
            Assert.Equal(24, chart.MainData.Rows.Count);
            Assert.Equal(new[] { "100.0", "250.0", "", "50.0" }, new[] { 0, 1, 2, 23 }.Select(r => Cell(chart, r, KMChart.colKMIndex.IntegralPower)));
            Assert.Equal("2", Cell(chart, 1, KMChart.colKMIndex.ErrFlg));
            // The flag string "2" on the 02:00 row is expected to come through as CommError in the
            // chart's collected flags.
            Assert.Equal(SystemConfig.ErrFlg.CommError, chart.AbnormalityFlgData);
            Assert.Equal(200, chart.Target);
            Assert.True(chart.TargetOver);
            Assert.True(Field<bool>("TargetOver"));
        }

        [Fact]
        public void MonthlyChartTakesOneDaySumPerDayWithItsErrorFlagAndTheDailyTarget()
        {
            // a day's row is stamped 00:00 of the next day
            WriteUnit01(FileController.CycleKind.Day1, new DateTime(2026, 11, 1),
                new[] { "2026/11/02", "00:00:00", "2400.0", "" },
                new[] { "2026/11/03", "00:00:00", "2600.0", "8" },
                new[] { "2026/12/01", "00:00:00", "1000.0", "" });
            ComboBox month = Field<ComboBox>("cmbMonthly");
            // The month list is replaced with a single entry, so that index 0 picks the month the
            // Day1 rows were written for.
            month.Items.Clear();
            month.Items.Add("2026/11");
            month.SelectedIndex = 0;
            DataRow unit01 = Field<DataTable>("dtGraphListInfo").Select("UnitNo = '01'").Single();
            var chart = new KMChart();
            // The third parameter is written by the method. Invoke copies a ref or out parameter's
            // final value back into the args array, which is why args[2] is read after the call.
            object[] args = { chart, unit01, false };

            // as SetChartMonthly does for each chart of the list
            Assert.True((bool)Call("SetChartMonthlySub", args));
            // SetChartMonthlySub fills the chart, and ReDisplay is what compares the values
            // against the target and sets TargetOver.
            chart.ReDisplay();

            Assert.True((bool)args[2]);
            // There are 31 rows, and the row index is the stamp's day minus one, with the next
            // month's first day counting as day 31. So the stamps of the 2nd, the 3rd and the next
            // month's 1st go to rows 1, 2 and 30, and row 3 stays empty.
            Assert.Equal(31, chart.MainData.Rows.Count);
            Assert.Equal(new[] { "2400.0", "2600.0", "", "1000.0" }, new[] { 1, 2, 3, 30 }.Select(r => Cell(chart, r, KMChart.colKMIndex.IntegralPower)));
            Assert.Equal("8", Cell(chart, 2, KMChart.colKMIndex.ErrFlg));
            Assert.Equal(SystemConfig.ErrFlg.StopMachine, chart.AbnormalityFlgData);
            // Target is the daily 2500 set in the constructor, and row 2's 2600 exceeds it.
            Assert.Equal(2500, chart.Target);
            Assert.True(chart.TargetOver);
        }
    }
}
