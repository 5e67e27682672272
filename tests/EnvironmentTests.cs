using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using KMDevice;
using Omron.EasyKM.Forms;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Utility;
using Xunit;

namespace OmronEasyKM.Tests
{
    /// <summary>
    /// The environment settings screen on the shipped settings (installed in a temp XDG_CONFIG_HOME by the
    /// fixture, unit 01 on an in-process device stand-in), its tabs filled and saved as its Set buttons do.
    /// </summary>
    [Collection(TestSettings.COLLECTION)]
    public class EnvironmentTests : IClassFixture<ExportFixture>
    {
        /// <summary>
        /// Only non-public instance members; Call and Field cannot reach public ones.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private readonly ExportFixture _fixture;

        public EnvironmentTests(ExportFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void UnitOnANewEthernetEntryIsSavedAndReadBackByAppInit()
        {
            // Taken before the form opens, so unit 03 points at a port with no listener.
            int port = ClosedPort();
            using (EnvironmentSettingForm form = Open(1))
            {
                Fill((KMEtherInfomation)Field(form, "kmePartner_02"), "Stand2", port.ToString());
                Assert.True((bool)Call(form, "EntryCk_NetWorkSetup"));
                // The settings are written and reloaded before the unit tab is filled, so the new
                // entry 02 already exists when unit 03 is linked to it.
                Call(form, "WriteNetWorkSetup");
                Call(form, "SetReload");

                Call(form, "InitControls", Tab(2));
                var unit = (KMUnitInfomation)Field(form, "kmuUnitInfo_03");
                unit.UnitName = "Meter3";
                unit.TargetFlg = true;
                unit.MachineType = "0";
                // Links unit 03 to the Ethernet entry "02" saved above; the asserts below check
                // that its name, address and port come through.
                unit.EtherUnit = "02";
                Assert.True((bool)Call(form, "EntryCk_Unit"));
                Call(form, "WriteUnit");
                Call(form, "SetReload");
            }

            // Units is indexed by unit number: index 3 is unit 03, named Meter3 above.
            KMUnit meter3 = TestSettings.Units[3];
            Assert.Equal("Stand2", meter3.EtherUnitName);
            Assert.Equal("127.0.0.1", meter3.EthernetIPAddr);
            Assert.Equal(port, meter3.EthernetPortNo);
            Assert.Equal(0, meter3.UnitKind);
            // The unit name is also checked in the INI file itself, under the fixture's directory.
            string inf = Path.Combine(_fixture.Dir, "EasyKM Manager", "01", "EasyKMInf.INI");
            Assert.Equal("Meter3", new IniFileReadWriter(inf).ReadAppoint("UNIT_NAME", "03"));
        }

        [Fact]
        public void EthernetCheckRefusesAPartAddressAndAnEntryRepeatingAnother()
        {
            using (EnvironmentSettingForm form = Open(1))
            {
                var entry = (KMEtherInfomation)Field(form, "kmePartner_02");
                Fill(entry, "Stand2", ClosedPort().ToString());
                // An empty fourth octet makes the address partial, so message MEB10012 names entry
                // 2.
                entry.IPOctet4 = string.Empty;
                Assert.Contains(Message("MEB10012", "2"), Assert.Single(Messages(form, "EntryCk_NetWorkSetup")));

                // Same address and port as entry 01, so message MEB10014 names entries 1 and 2.
                Fill(entry, "Stand2", ((KMEtherInfomation)Field(form, "kmePartner_01")).PortNo);
                Assert.Contains(Message("MEB10014", "1", "2"), Assert.Single(Messages(form, "EntryCk_NetWorkSetup")));
            }
        }

        [Fact]
        public void CommunicationTestShowsTheAnsweringUnitOkAndTheUnitOnAClosedPortFailed()
        {
            KMUnit[] units = TestSettings.Units;
            // Index 2 is unit 02 (see Units[3] above), whose row is states[1].
            units[2].EthernetPortNo = ClosedPort();

            // what the test tab's timer does: run the test, wait for it, show each unit's state
            var manager = TestSettings.CommManager;
            // Polls every 100 ms with no time limit until the test is over; a test that never
            // finishes hangs here.
            manager.ExecInterruptTest();
            while (manager.InterruptState != CommunicationConfig.ProcessState.UnProcessing)
            {
                Thread.Sleep(100);
            }
            using (EnvironmentSettingForm form = Open(6))
            {
                Call(form, "DisplayInterruptTestResult");

                var states = (KMComStateDisplay[])Field(form, "kmComStateList");
                Assert.Equal(KMComStateDisplay.ComState.State0, states[0].State);
                Assert.Equal(KMComStateDisplay.ComState.State1, states[1].State);
            }
        }

        /// <summary>The screen as Load leaves it, with one tab filled.</summary>
        private static EnvironmentSettingForm Open(int tab)
        {
            var form = new EnvironmentSettingForm();
            form.Show();
            // Tab 1 also needs the PC-side address, so the combo gets an empty item and the
            // loopback address, and the loopback one is selected.
            if (tab == 1)
            {
                Call(form, "InitControls", Tab(1));
                // the PC-side address chosen from the list SetComboItems gives
                var pcSide = (KMCombo)Field(form, "cmbPCSideIP");
                pcSide.DataSource = new[] { string.Empty, "127.0.0.1" };
                pcSide.SelectedIndex = 1;
            }
            else
            {
                Call(form, "InitControls", Tab(tab));
            }
            return form;
        }

        private static void Fill(KMEtherInfomation entry, string name, string port)
        {
            entry.EtherName = name;
            entry.IPOctet1 = "127";
            entry.IPOctet2 = "0";
            entry.IPOctet3 = "0";
            entry.IPOctet4 = "1";
            entry.PortNo = port;
        }

        /// <summary>A port nothing listens on: the stand-in's, once stopped.</summary>
        private static int ClosedPort()
        {
            var device = new KMDeviceServer();
            // Starting on port 0 and keeping the port that Start returns gives a port that nothing
            // listens on once the server is stopped.
            int port = device.Start(0);
            device.Stop();
            return port;
        }

        /// <summary>Runs a check that refuses, closing its message boxes as the user would; returns their texts.</summary>
        private static string[] Messages(EnvironmentSettingForm form, string check)
        {
            var texts = new List<string>();
            // A WinForms timer runs on the UI thread, so its ticks still fire inside the modal
            // message loop that the check opens, and they close each box.
            using (var closer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                closer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        // The box's text is taken from all of its private string fields, joined by
                        // newlines, so callers test with Contains and not with equality.
                        texts.Add(string.Join("\n", box.GetType().GetFields(Private).Where(f => f.FieldType == typeof(string))
                            .Select(f => (string)f.GetValue(box))));
                        box.Close();
                    }
                };
                closer.Start();
                // The check must refuse; true here fails the test.
                Assert.False((bool)Call(form, check));
            }
            return texts.ToArray();
        }

        private static string Message(string id, params string[] args)
        {
            return LanguageDefineStorage.GetInstance().GetMessage(id, args);
        }

        private static object Tab(int index)
        {
            // CurrentTabIndex is a non-public nested enum, so the value is built from its number.
            return Enum.ToObject(typeof(EnvironmentSettingForm).GetNestedType("CurrentTabIndex", BindingFlags.NonPublic), index);
        }

        private static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, Private).Invoke(owner, args);
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, Private).GetValue(owner);
        }
    }
}
