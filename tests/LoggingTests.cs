/*
 * Runs the logging screen end to end. MainForm opens LoggingForm, the test picks unit 01 and an
 * output folder, presses Start through reflection, and pumps the message loop until MainForm's
 * InterruptMsgId is empty or 30 seconds pass. A WinForms timer closes each MessageBoxForm as it
 * appears and keeps its text, so the run never waits on a dialog. The shared ExportFixture
 * supplies the folder and Program's CommunicationManager, which is attached to each new MainForm.
 * The tests compare the last message shown with the lines of the UL01 CSV the run wrote.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using KMDevice;
using Omron.EasyKM.Communications;
using Omron.EasyKM.Forms;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.Utility;
using Xunit;
using static Omron.EasyKM.Library.Common.SystemConfig;

namespace OmronEasyKM.Tests
{
    /// <summary>
    /// The logging screen opened from MainForm, with the shipped settings and unit 01 (EKMS1) on the
    /// in-process device stand-in (ExportFixture).
    /// </summary>
    [Collection(TestSettings.COLLECTION)]
    public class LoggingTests : IClassFixture<ExportFixture>
    {
        private const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        private readonly string _dir;
        private readonly CommunicationManager _manager;

        public LoggingTests(ExportFixture fixture)
        {
            _dir = fixture.Dir;
            // CommManager is a static field of the Program type, so it is read with a null target.
            _manager = (CommunicationManager)ExportFixture.Program().GetField("CommManager").GetValue(null);
        }

        private static T Member<T>(object target, string field)
        {
            // GetField searches the runtime type. A private field declared on a base class would
            // not be found and would give a null reference.
            return (T)target.GetType().GetField(field, ANY).GetValue(target);
        }

        /// <summary>
        /// With the given logging time (hours), chooses unit 01 and a new folder on the logging screen, presses Start
        /// and closes each message box until the run has ended; whileRunning runs once the first row shows.
        /// Returns the message texts; csv gets the lines of the file written.
        /// </summary>
        private List<string> Run(string hours, Action whileRunning, out string[] csv)
        {
            ((DataSet)ExportFixture.Setting("KMInf")).Tables["MEASURE_TIME"].Rows[0]["LOGGING"] = hours;
            // Each run gets a new folder, so the single UL01*.CSV read at the end can only come
            // from this run.
            string folder = Directory.CreateDirectory(Path.Combine(_dir, Guid.NewGuid().ToString("N"))).FullName;
            var texts = new List<string>();
            using (var main = new MainForm())
            using (var closer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                // The timer ticks through the UI thread's message loop, both during DoEvents and
                // inside a modal box's own loop, so modal boxes are closed too.
                closer.Tick += delegate
                {
                    // ToArray copies the matches first, because closing a form changes
                    // Application.OpenForms while it is being enumerated.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                    {
                        texts.Add(Member<string>(box, "msgbox_text"));
                        box.Close();
                    }
                };
                closer.Start();
                // The shared manager is pointed at this MainForm and its ChangeDispMeasureType
                // before the screen is opened.
                _manager.MainForm = main;
                _manager.MainDelegate = new DelegateChangeMeasureDisp(main.ChangeDispMeasureType);
                main.Show();
                typeof(MainForm).GetMethod("btnLogging_Click", ANY).Invoke(main, new object[] { null, EventArgs.Empty });
                var form = Member<LoggingForm>(main, "_childForm");
                // Index 1 of the unit combo selects unit 01, which the CSV's first column later
                // confirms.
                Member<ComboBox>(form, "cmbUnitNo1").SelectedIndex = 1;
                Member<TextBox>(form, "txtCsvOutputDest").Text = folder;
                var grid = Member<KMLoggingDataGridView>(form, "dgvLoggingData");

                typeof(LoggingForm).GetMethod("btnMeasureStart_Click", ANY).Invoke(form, new object[] { null, EventArgs.Empty });
                // Start sets InterruptMsgId to MIH10001, and the loop below waits until it is
                // empty again, meaning the run has ended.
                Assert.Equal("MIH10001", main.InterruptMsgId);
                Stopwatch wait = Stopwatch.StartNew();
                while (main.InterruptMsgId != "" && wait.Elapsed.TotalSeconds < 30)
                {
                    // whileRunning fires only once, after the grid shows its first row, and is
                    // then cleared.
                    if (whileRunning != null && grid.Rows.Count > 0)
                    {
                        whileRunning();
                        whileRunning = null;
                    }
                    // DoEvents keeps the form, the grid and the closing timer working on this
                    // thread while the test waits.
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                form.Close();
            }
            // Single fails the test unless exactly one UL01 file was written.
            csv = File.ReadAllLines(Directory.GetFiles(folder, "UL01*.CSV").Single());
            return texts;
        }

        [Fact]
        public void RunEndsByItsTimeWithTheUnitsRowInTheCsv()
        {
            // a logging time of 0 h has passed by the end of the first round
            string[] csv;
            List<string> texts = Run("0", null, out csv);

            // The last message is MIH10002, filled with the logging time "0".
            Assert.Equal(LanguageDefineStorage.GetInstance().GetMessage("MIH10002", "0"), texts.Last());
            // The file holds a header and exactly one data row. That row has as many fields as the
            // header, and none of them is empty.
            Assert.Equal(2, csv.Length);
            Assert.StartsWith("Unit No.,Time,Voltage 1 (V),", csv[0]);
            string[] row = csv[1].Split(',');
            Assert.Equal("01", row[0]);
            Assert.Equal(csv[0].Split(',').Length, row.Length);
            Assert.DoesNotContain("", row);
        }

        [Fact]
        public void StandInStoppedMidRunEndsTheRunAsACommunicationError()
        {
            // Index 1 of Program's KMUnit array is unit 01. It is moved to a server of its own,
            // and Start(0) hands back the port that server listens on. The old port is put back in
            // finally, so later tests reach the fixture's server again.
            KMUnit unit = ((KMUnit[])ExportFixture.Program().GetField("KMUnit").GetValue(null))[1];
            int port = unit.EthernetPortNo;
            var device = new KMDeviceServer();
            device.SetModel(1, "EKMS1");
            unit.EthernetPortNo = device.Start(0);
            string[] csv;
            List<string> texts;
            try
            {
                // Twelve hours keeps the run from ending by time. Stopping this server after the
                // first row is what ends it.
                texts = Run("12", device.Stop, out csv);
            }
            finally
            {
                unit.EthernetPortNo = port;
            }

            // The run ends with MEH10008 as the last message shown.
            Assert.Equal(LanguageDefineStorage.GetInstance().GetMessage("MEH10008"), texts.Last());
            // the rows after the stop carry the unit and time only, five in a row end the run
            Assert.NotEqual("", csv[1].Split(',')[2]);
            Assert.All(csv.Skip(csv.Length - 5), line => Assert.Equal(",,", line.Substring(line.Length - 2)));
        }
    }
}
