/*
 * These tests drive the unit settings screen's threshold and reset features, and the parameter,
 * clock and attribute exchanges, for unit 01 through the shared CommunicationManager. They reach
 * the form's private methods, fields and controls by reflection with the `ANY` flags. `Messages`
 * runs each screen action while a timer closes any message box it opens, so the tests never block
 * on a modal dialog. `Logged` builds CSV lines in the logging layout, and the threshold tests read
 * those lines back through CsvFileReadWriter. The reset test changes the shared protocol setting
 * and sets it back to CompoWay/F at the end, so later tests in the collection keep that protocol.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Omron.EasyKM.Communications;
using Omron.EasyKM.Forms;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Utility;
using Xunit;

namespace OmronEasyKM.Tests
{
    /// <summary>
    /// The unit settings screen's threshold and reset tabs, with the shipped settings and unit 01
    /// (EKMS1) on the in-process device stand-in (ExportFixture).
    /// </summary>
    [Collection(TestSettings.COLLECTION)]
    public class ThresholdTests : IClassFixture<ExportFixture>
    {
        /// <summary>
        /// Covers instance and static members of any visibility, so `Call`, `Member` and `Messages`
        /// can reach the form's and communication objects' private members.
        /// </summary>
        private const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        private readonly string _dir;
        private readonly CommunicationManager _manager;

        public ThresholdTests(ExportFixture fixture)
        {
            _dir = fixture.Dir;
            _manager = TestSettings.CommManager;
        }

        /// <summary>
        /// Looks up the method by name alone, so an overloaded name makes the lookup ambiguous and
        /// throws. A missing name leaves a null MethodInfo, and the call then fails.
        /// </summary>
        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, ANY).Invoke(target, args);
        }

        /// <summary>
        /// The cast is unchecked until run time, so asking for the wrong control type throws
        /// InvalidCastException rather than returning null.
        /// </summary>
        private static T Member<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, ANY).GetValue(target);
        }

        /// <summary>Runs an action, closing each message box it shows; returns the boxes' texts.</summary>
        private static List<string> Messages(Action action)
        {
            var texts = new List<string>();
            // This is a WinForms timer, which ticks on the UI thread. A modal message box runs its
            // own message loop, so the timer still ticks while the box blocks `action`. The
            // `using` block stops and disposes the timer once `action` returns.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // The open forms are copied with ToArray before any box is closed, because
                    // closing a box changes Application.OpenForms while it is being enumerated.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        // Gathers every non-null string field of the box except its caption
                        // (`box.Text`), which keeps the message body for comparison with the
                        // language table.
                        texts.AddRange(box.GetType().GetFields(ANY).Where(f => f.FieldType == typeof(string))
                            .Select(f => (string)f.GetValue(box)).Where(s => s != null && s != box.Text));
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        /// <summary>A threshold measurement file as the logging grid writes it: unit, time, then 32 values.</summary>
        private static string[] Logged(params string[] timeAndVoltage1)
        {
            // The header names 34 columns. Each data row below also has 34 values: "01", the time,
            // voltage 1, and 31 copies of "1.0".
            var lines = new List<string> { string.Join(",", Enumerable.Range(0, 34).Select(i => "Column" + i)) };
            // Arguments are taken in time and value pairs, so an odd count makes the last `i + 1`
            // index throw.
            for (int i = 0; i < timeAndVoltage1.Length; i += 2)
            {
                lines.Add(string.Join(",", new[] { "01", timeAndVoltage1[i], timeAndVoltage1[i + 1] }.Concat(Enumerable.Repeat("1.0", 31))));
            }
            return lines.ToArray();
        }

        [Fact]
        public void ThresholdsAreTheInputPercentOfTheUnitsFullScaleDrawnOverTheLoggedSpan()
        {
            string csv = Path.Combine(_dir, "measured.csv");
            File.WriteAllLines(csv, Logged("2024/05/01 10:00:05", "200.5", "2024/05/01 10:00:10", "210.0", "2024/05/01 10:01:15", "190.0"));
            // ExistTitle makes the reader treat the first line as column titles, so the DataTable
            // holds only the logged rows.
            DataTable logged = new CsvFileReadWriter(csv) { ExistTitle = true }.ReadAll().Tables[0];

            // the stand-in's parameters: hysteresis 0.1 %, no VT or simple voltage (full scale 480 V)
            _manager.ExecInterruptThreeStateCalcRead(1);
            _manager.ExecInterruptThresholdRead(1);
            List<string> shown;
            using (var form = new UnitSettingForm())
            {
                shown = Messages(delegate
                {
                    Call(form, "SetComboBoxItem");
                    form.GetType().GetField("unitNoCsv", ANY).SetValue(form, "1");
                    // Only the index matters here. The comboboxes must already be filled by
                    // `SetComboBoxItem` for index 3 to exist.
                    Member<ComboBox>(form, "cmbThresholdJudgmentTarget").SelectedIndex = 3;   // voltage
                    Call(form, "SetChart", logged);
                    // The calls run in this order because the threshold lines and cursor are
                    // computed on the chart that `SetChart` has just filled from `logged`.
                    Call(form, "CalcThreshold", true, true);
                    Call(form, "SetCursor", logged);
                    Member<NumericUpDown>(form, "nudHighInput").Value = 80;
                    Member<NumericUpDown>(form, "nudLowInput").Value = 20;
                });

                Assert.Equal("= 480V", Member<Label>(form, "lblThreshold100ValueTarget").Text);
                // 80 % of the 480 V full scale is 384 V, and 20 % is 96 V.
                Assert.Equal("= 384V", Member<Label>(form, "lblHighConversionValue").Text);
                Assert.Equal("= 96V", Member<Label>(form, "lblLowConversionValue").Text);
                KMChart chart = Member<KMChart>(form, "crtThreshold1");
                // Series 4 holds the logged voltage, and its first point is the first row's 200.5.
                Assert.Equal(200.5, chart.Series[4].Points[0].YValues[0]);
                // upper, lower and the hysteresis lines (0.1 % of 480 V = 0.5 V inside), from the
                // logged start's minute to the end of the next five-minute step
                Assert.Equal(new[] { 384, 96, 383.5, 96.5 }, new[] { 7, 8, 9, 10 }.Select(s => chart.Series[s].Points[1].YValues[0]));
                // The last row, at 10:01:15, is still inside the first five-minute step. So the
                // lines run from 10:00 to 10:05.
                Assert.Equal(new DateTime(2024, 5, 1, 10, 0, 0), DateTime.FromOADate(chart.Series[7].Points[0].XValue));
                Assert.Equal(new DateTime(2024, 5, 1, 10, 5, 0), DateTime.FromOADate(chart.Series[7].Points[1].XValue));

                // Write puts the chosen target (voltage) into the unit memory and writes it; the unit gives back 2,
                // which Display shows as voltage.
                DataRow target = TestSettings.Units[1].UnitMemory.Tables["CurrentTable"].Select("ItemID='IDC60039'")[0];
                // Converts the combobox's selected value into the unit memory's hex form, the same
                // conversion the parameter test uses.
                target["Value"] = ValueConvUtility.GetKMValue(Member<ComboBox>(form, "cmbThresholdJudgmentTarget").SelectedValue.ToString(), "0");
                _manager.ExecInterruptThresholdWrite(1);
                // The value is cleared before the read, so the "00000002" that follows can only
                // have come back from the unit.
                target["Value"] = "";
                _manager.ExecInterruptThresholdRead(1);
                Assert.Equal("00000002", target["Value"]);
            }
            Assert.Empty(shown);
        }

        [Fact]
        public void ALogWithAGapOfHoursIsDrawnOnTheLaterPageWithTheEmptyPageBetween()
        {
            string csv = Path.Combine(_dir, "gap.csv");
            // the fourth row is the first drawn six hours on, on page 3, while page 2 stays empty
            File.WriteAllLines(csv, Logged("2024/05/01 10:00:05", "200.5", "2024/05/01 10:01:15", "210.0", "2024/05/01 16:00:05", "195.0", "2024/05/01 16:01:05", "190.0"));
            DataTable logged = new CsvFileReadWriter(csv) { ExistTitle = true }.ReadAll().Tables[0];
            using (var form = new UnitSettingForm())
            {
                Call(form, "SetComboBoxItem");
                form.GetType().GetField("unitNoCsv", ANY).SetValue(form, "1");
                Member<ComboBox>(form, "cmbThresholdJudgmentTarget").SelectedIndex = 3;   // voltage
                // Only `SetChart` is needed here, since the test checks where points are placed,
                // not thresholds or cursors.
                Call(form, "SetChart", logged);

                // Series 4 on the second chart stays empty because no logged time falls in that
                // page's span.
                Assert.Empty(Member<KMChart>(form, "crtThreshold2").Series[4].Points);
                Assert.Equal(190.0, Member<KMChart>(form, "crtThreshold3").Series[4].Points[0].YValues[0]);
            }
        }

        [Fact]
        public void ThresholdCsvImportRefusesAnEmptyFileAndAWrongExtension()
        {
            string empty = Path.Combine(_dir, "empty.csv");
            File.WriteAllText(empty, string.Empty);
            string text = Path.Combine(_dir, "logged.txt");
            File.WriteAllLines(text, Logged("2024/05/01 10:00:05", "200.5"));
            string csv = Path.ChangeExtension(text, ".csv");
            // The copy has the same content as the .txt file, so the only difference between the
            // second and third checks is the extension.
            File.Copy(text, csv);

            using (var form = new UnitSettingForm())
            {
                Call(form, "SetComboBoxItem");
                TextBox path = Member<TextBox>(form, "txtThresholdCsvOutput");
                var refused = new List<bool>();
                List<string> shown = Messages(delegate
                {
                    foreach (string file in new[] { empty, text, csv })
                    {
                        path.Text = file;
                        // `DisplayInputChk` returns true when it refuses the path. Each refusal
                        // shows one message, which `Messages` captures in order.
                        refused.Add((bool)Call(form, "DisplayInputChk"));
                    }
                });

                // The empty file and the .txt file are refused. The .csv copy passes and shows
                // nothing, so only two messages are expected.
                Assert.Equal(new[] { true, true, false }, refused);
                Assert.Equal(new[] { "MEC10031", "MEC10030" }.Select(id => LanguageDefineStorage.GetInstance().GetMessage(id)), shown);
            }
        }

        [Fact]
        public void EachResetKindSendsItsOwnOperationFrame()
        {
            KMUnit[] units = TestSettings.Units;
            // Reaches the private communication base, whose `compoWayF` and `modbus` senders keep
            // the last frame sent in `SendBuffer`.
            object commBase = typeof(CommunicationManager).GetField("_commBase", ANY).GetValue(_manager);
            DataSet net = (DataSet)TestSettings.Setting("KMNet");
            var compoWayF = new List<string>();
            var modbus = new List<string>();

            foreach (string protocol in new[] { "0", "1" })
            {
                // Protocol "0" selects CompoWay/F and "1" selects Modbus. `SetCommParam` must run
                // after each change for the manager to pick it up.
                net.Tables["BASE"].Rows[0]["PROTOCOL"] = protocol;
                _manager.SetCommParam();
                // Enum.GetValues returns the kinds in ascending value order, which is the order
                // the expected frames below are listed in.
                foreach (SystemConfig.MeasureValResetKind kind in Enum.GetValues(typeof(SystemConfig.MeasureValResetKind)))
                {
                    _manager.ExecInterruptMeasureValReset(new[] { 1 }, kind);
                    // A frame is only captured after the unit has answered without error, so a
                    // refused reset fails here, not in the comparison.
                    Assert.Equal(CommunicationConfig.ErrState.None, units[1].AbnormalState.errState);
                    object sender = Member<object>(commBase, (protocol == "0") ? "compoWayF" : "modbus");
                    object sent = sender.GetType().GetProperty("SendBuffer").GetValue(sender);
                    if (protocol == "0")
                    {
                        compoWayF.Add(((string)sent).Substring(6, 8));      // after STX, node, sub-address and SID
                    }
                    else
                    {
                        // Skips the frame's first byte and hex-encodes the next five, for example
                        // "0630401000" for the first kind.
                        modbus.Add(BitConverter.ToString((byte[])sent, 1, 5).Replace("-", ""));
                    }
                }
            }
            net.Tables["BASE"].Rows[0]["PROTOCOL"] = "0";
            _manager.SetCommParam();

            // operation command 10 (reset) with the kind: integral, arbitrary, history, log, max, min
            Assert.Equal(new[] { "30051000", "30051001", "30051002", "30051003", "30051004", "30051005" }, compoWayF);
            Assert.Equal(new[] { "0630401000", "0630401001", "0630401002", "0630401003", "0630401004", "0630401005" }, modbus);
        }
    }
}
