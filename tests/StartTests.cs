/*
 * Runs start-up against the shipped settings: the four loaders, the password scrambling, the
 * password release dialog, and Main when a settings file is missing. Message boxes open modally
 * inside the call under test, so a Windows Forms timer, whose ticks still run inside the modal
 * loop, closes them. The tests share Program's static state through the settings collection.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Omron.EasyKM;
using Omron.EasyKM.Forms;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Xunit;

namespace OmronEasyKM.Tests
{
    /// <summary>Start-up: the shipped settings as start.sh installs them, read the way Program.Main reads them.</summary>
    [Collection(TestSettings.COLLECTION)]
    public class StartTests
    {
        [Fact]
        public void ShippedSettingsGiveTheUnitsTheirAddressPortAndMemory()
        {
            TestSettings.Install(null);

            // Each loader returns true on success, and they run in the same order as at start-up.
            Assert.True(AppInit.AppSettingLoad());
            Assert.True(AppInit.NetSettingLoad());
            Assert.True(AppInit.KMSettingLoad());
            Assert.True(AppInit.KMUnitLoad());

            KMUnit[] units = TestSettings.Units;
            // The array is indexed by unit number, and unit 3 has no settings, so only units 1 and
            // 2 are filled.
            Assert.Null(units[3]);
            foreach (int no in new[] { 1, 2 })
            {
                Assert.Equal("127.0.0.1", units[no].EthernetIPAddr);
                Assert.Equal(9600, units[no].EthernetPortNo);
                // Unit 1 gets kind 0 and unit 2 gets kind 1.
                Assert.Equal(no - 1, units[no].UnitKind);
            }
            Func<DataTable, string[]> items = t => t.Rows.Cast<DataRow>().Select(r => r["ItemID"].ToString()).ToArray();
            // single-circuit unit: its parameters and measured values, the two-circuit model's values not
            Assert.Contains("IDC60001", items(units[1].UnitMemory.Tables["CurrentTable"]));
            Assert.Contains("IGZ00003", items(units[1].LoggingMemory.Tables[0]));
            Assert.DoesNotContain("IGZ00073_1", items(units[1].UnitMemory.Tables["CurrentTable"]));
            Assert.Contains("IGZ00073_1", items(units[2].UnitMemory.Tables["CurrentTable"]));
        }

        [Fact]
        public void PasswordIsStoredScrambledAndReadBack()
        {
            string stored = AppCommon.PasswordEncryption("Ab3~");

            // The stored form differs from the plain text and decrypts back to the original.
            Assert.Equal("142633E7", stored);
            Assert.Equal("Ab3~", AppCommon.PasswordDecryption(stored));
        }

        [Fact]
        public void ReleaseDialogRefusesAWrongPasswordAndAcceptsTheRightOne()
        {
            TestSettings.Install(null);
            int refusals = 0;
            using (var dialog = new PasswordReleaseDialog("abcd", true))
            using (var closer = new Timer { Interval = 300 })
            {
                // the refusal is a message box: close it as the user would
                closer.Tick += (s, e) =>
                {
                    // Every open form other than the dialog is a refusal box, so each one closed
                    // counts as one refusal.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != dialog).ToArray())
                    {
                        refusals++;
                        box.Close();
                    }
                };
                closer.Start();
                var password = (TextBox)typeof(PasswordReleaseDialog).GetField("txtPassword", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                // The Next handler is private, so it is called by reflection with a null sender.
                MethodInfo next = typeof(PasswordReleaseDialog).GetMethod("btnNext_Click", BindingFlags.NonPublic | BindingFlags.Instance);

                // "abcD" differs from the expected "abcd" only in case, so the comparison is
                // case-sensitive.
                password.Text = "abcD";
                next.Invoke(dialog, new object[] { null, EventArgs.Empty });
                Assert.Equal(1, refusals);
                Assert.Equal(DialogResult.None, dialog.DialogResult);
                // A refusal leaves DialogResult at None and clears the entry.
                Assert.Equal(string.Empty, password.Text);

                password.Text = "abcd";
                next.Invoke(dialog, new object[] { null, EventArgs.Empty });
                Assert.Equal(1, refusals);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
        }

        [Fact]
        public void MainStopsBeforeLoadingWhenASettingsFileIsMissing()
        {
            // The parameter XML is left out of the install, so Main hits a missing file.
            string data = TestSettings.Install("KMSetup_Param.XML");
            FieldInfo settingData = TestSettings.PROGRAM.GetField("SettingData");
            // A fresh SettingData means KMInf can only be non-null if Main loaded something.
            settingData.SetValue(null, Activator.CreateInstance(settingData.FieldType));
            using (var closer = new Timer { Interval = 300 })
            {
                closer.Tick += (s, e) =>
                {
                    // Only the error box, titled "ERROR", is closed, so any other form that opened
                    // would stay and block Main.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Text == "ERROR").ToArray())
                    {
                        box.Close();
                    }
                };
                closer.Start();
                TestSettings.PROGRAM.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] { "/Minimum" } });
            }

            object loaded = settingData.GetValue(null);
            Assert.Null(loaded.GetType().GetField("KMInf").GetValue(loaded));
            // Exactly one operation log must exist under profile 01, and it names the missing
            // file's full path.
            string log = File.ReadAllText(Directory.GetFiles(Path.Combine(data, "01", "LOG"), "Operation_*.LOG").Single());
            Assert.Contains("FileNotFound[" + Path.Combine(data, "KMSetup_Param.XML") + "]", log);
        }
    }
}
