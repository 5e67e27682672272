/*
 * Edits targets on each tab of the target settings screen and checks what reaches the profile's
 * INI file and what a new form shows afterward. Private fields, lists and click handlers are
 * reached by reflection. Every message box is answered Yes by a timer, and the number of boxes
 * tells a successful save (two boxes) from a refused one (one box).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Omron.EasyKM.Forms;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.FileIO;
using Xunit;

namespace OmronEasyKM.Tests
{
    /// <summary>The target settings screen on the shipped settings (units 01 EKMS1, 02 EKMM2, group 01).</summary>
    [Collection(TestSettings.COLLECTION)]
    public class TargetTests : IClassFixture<ExportFixture>
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string _ini;

        public TargetTests(ExportFixture fixture)
        {
            // This is the INI file of profile 01 in the data folder the fixture installed.
            _ini = Path.Combine(fixture.Dir, "EasyKM Manager", "01", "EasyKMInf.INI");
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, Private).GetValue(owner);
        }

        private static TextBox Box(Control row, string name)
        {
            return (TextBox)row.Controls.Find(name, true)[0];
        }

        /// <summary>The unit's row on the form's current page lists (momentValList, accUnitList).</summary>
        private static T Row<T>(TargetSettingForm form, string list, string unitNo) where T : Control
        {
            // The list field maps a page number to the rows on that page, so all pages are
            // searched for the one row with a matching UnitNo.
            var pages = (Dictionary<int, List<T>>)Field(form, list);
            return pages.SelectMany(p => p.Value).Single(r => (string)r.GetType().GetProperty("UnitNo").GetValue(r) == unitNo);
        }

        /// <summary>Presses the form's Set button, answering Yes to every message box; returns how many boxes came up.</summary>
        private static int Set(TargetSettingForm form, string handler)
        {
            int boxes = 0;
            using (var answer = new Timer { Interval = 200 })
            {
                answer.Tick += (s, e) =>
                {
                    // Any open form other than the settings form is a message box; setting its
                    // DialogResult to Yes answers it.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToArray())
                    {
                        boxes++;
                        box.DialogResult = DialogResult.Yes;
                    }
                };
                answer.Start();
                // The handler runs modally until every box it raises is answered, so the count is
                // complete once it returns.
                typeof(TargetSettingForm).GetMethod(handler, Private).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            return boxes;
        }

        [Fact]
        public void TargetsSetOnEachTabAreSavedToTheIniAndShownByANewForm()
        {
            using (var form = new TargetSettingForm())
            {
                form.Show();
                Box(Row<KMMomentTargetValue>(form, "momentValList", "01"), "txtMomentTarget_01").Text = "150.5";
                Box(Row<KMMomentTargetValue>(form, "momentValList", "02"), "txtMomentTarget_02").Text = "200";
                // A successful save raises two boxes.
                Assert.Equal(2, Set(form, "btnSetFlash_Click"));

                ((TabControl)Field(form, "tctrlTargetSetting")).SelectedIndex = 1;
                Box(Row<KMUnitCircuitTotalTargetValue>(form, "accUnitList", "01"), "txtDayTarget_01").Text = "5000";
                Assert.Equal(2, Set(form, "btnSetAccUnit_Click"));

                ((TabControl)Field(form, "tctrlTargetSetting")).SelectedIndex = 2;
                ((KMTotalTargetValue)Field(form, "kmtGroupTarget_01")).DayTarget = "12000.5";
                Assert.Equal(2, Set(form, "btnSetAccGroup_Click"));
            }

            var ini = new IniFileReadWriter(_ini).ReadAll();
            Assert.Equal("150.5", ini.Tables["TARGET"].Rows[0]["01"]);
            // Unit 02's entry is stored as ",200,", with the value in the middle of three
            // comma-separated slots.
            Assert.Equal(",200,", ini.Tables["TARGET"].Rows[0]["02"]);
            Assert.Equal("5000", ini.Tables["UNIT_DAY"].Rows[0]["01"]);
            Assert.Equal("12000.5", ini.Tables["GROUP_DAY"].Rows[0]["01"]);

            // the graph screen's Target button opens the form on the unit tab (1) or the group tab (2)
            using (var form = new TargetSettingForm(2))
            {
                // The constructor argument selects the starting tab, here the group tab.
                form.Show();
                Assert.Equal("12000.5", ((KMTotalTargetValue)Field(form, "kmtGroupTarget_01")).DayTarget);
                ((TabControl)Field(form, "tctrlTargetSetting")).SelectedIndex = 0;
                Assert.Equal("150.5", Box(Row<KMMomentTargetValue>(form, "momentValList", "01"), "txtMomentTarget_01").Text);
                ((TabControl)Field(form, "tctrlTargetSetting")).SelectedIndex = 1;
                Assert.Equal("5000", Box(Row<KMUnitCircuitTotalTargetValue>(form, "accUnitList", "01"), "txtDayTarget_01").Text);
            }
        }

        [Fact]
        public void GroupTargetWithTwoDecimalsIsRefusedWithAMessageAndNothingSaved()
        {
            // The INI text is captured before the edit so the test can show that the refused save
            // wrote nothing.
            string before = File.ReadAllText(_ini);
            using (var form = new TargetSettingForm(2))
            {
                form.Show();
                ((KMTotalTargetValue)Field(form, "kmtGroupTarget_01")).DayTarget = "1.25";

                // the error message only: no confirmation, no "saved"
                Assert.Equal(1, Set(form, "btnSetAccGroup_Click"));
            }
            // The file is byte-for-byte unchanged.
            Assert.Equal(before, File.ReadAllText(_ini));
        }
    }
}
