/*
 * Drives the Ethernet-address row and the per-unit accumulated-target row through their text boxes
 * and checks which entries each one refuses. Boxes are looked up by name through the whole control
 * tree.
 */
using System.Data;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.Controls;
using Xunit;

namespace OmronEasyKM.Tests
{
    public class RowControlsTests
    {
        private static TextBox Box(Control owner, string name)
        {
            return (TextBox)owner.Controls.Find(name, true)[0];
        }

        [Fact]
        public void EtherRowRefusesIpOctetOutOf0To255()
        {
            var row = new KMEtherInfomation();
            row.IPOctet1 = "192";
            // A valid octet typed into the box passes through to IPOctet1, but 300 is outside 0 to
            // 255 and leaves the last accepted value.
            Box(row, "txtIPOctet1").Text = "10";
            Assert.Equal("10", row.IPOctet1);
            Box(row, "txtIPOctet1").Text = "300";
            Assert.Equal("10", row.IPOctet1);
            // The address joins the four octets with dots, and the three unset octets stay empty.
            Assert.Equal("10...", row.BeforeIPAddress);
        }

        [Fact]
        public void UnitTargetRowRefusesNonNumberAndOutOfRangeIntegral()
        {
            // Each settings section is a one-row table with a column for unit "01". The name
            // section holds a label, and every target section holds "12.5".
            var ds = new DataSet();
            foreach (string section in new[] { "UNIT_NAME", "UNIT_REGULAR", "UNIT_MINUTE", "UNIT_HOUR", "UNIT_DAY" })
            {
                DataTable t = ds.Tables.Add(section);
                t.Columns.Add("01");
                t.Rows.Add(section == "UNIT_NAME" ? "Line 1" : "12.5");
            }
            var terminals = new DataTable();
            var row = new KMUnitCircuitTotalTargetValue("01", ref ds, "0", ref terminals, false);
            Assert.Equal("12.5", row.DayTarget);
            string[] args = new string[0];
            // CheckInput returns false when every entry is valid.
            Assert.False(row.CheckInput(ref args));

            Box(row, "txtDayTarget_01").Text = "abc";
            // On bad input it returns true, puts the unit number in args, and points FocusControl
            // at the offending box.
            Assert.True(row.CheckInput(ref args));
            Assert.Equal(new[] { "01" }, args);
            Assert.Same(Box(row, "txtDayTarget_01"), row.FocusControl);
            Box(row, "txtDayTarget_01").Text = "-1";
            // A negative number is refused, while 1234567.8 is within range and accepted.
            Assert.True(row.CheckInput(ref args));
            Box(row, "txtDayTarget_01").Text = "1234567.8";
            Assert.False(row.CheckInput(ref args));
            Assert.True(row.EditFlg);
        }
    }
}
