/*
 * These tests exchange parameters, the clock and the model attributes between CommunicationManager
 * and unit 01, and check what the unit gives back. Values are written by putting them into the
 * unit memory's "CurrentTable" in hex form and calling the write, then clearing them and reading
 * them back. One test sets the clock with a raw CompoWay/F frame over TCP before the manager's own
 * read and write. Tests that change shared device state put it back afterwards.
 */
using System;
using System.Data;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using Omron.EasyKM.Communications;
using Omron.EasyKM.Controls;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.Utility;
using Xunit;

namespace OmronEasyKM.Tests
{
    /// <summary>Unit settings screen: parameters and clock of unit 01 (EKMS1) on the in-process device stand-in.</summary>
    [Collection(TestSettings.COLLECTION)]
    public class UnitParamTests : IClassFixture<ExportFixture>
    {
        private readonly ExportFixture _fixture;
        private readonly CommunicationManager _manager;
        private readonly KMUnit _unit;

        public UnitParamTests(ExportFixture fixture)
        {
            _fixture = fixture;
            _manager = TestSettings.CommManager;
            _unit = TestSettings.Units[1];
        }

        private DataRow Param(string nameId)
        {
            // Returns the first row whose ItemID matches. An unknown ID gives no rows, and the
            // `[0]` index throws.
            return _unit.UnitMemory.Tables["CurrentTable"].Select(string.Format("ItemID='{0}'", nameId))[0];
        }

        [Fact]
        public void WrittenParametersAreReadBackFromTheUnit()
        {
            _manager.ExecInterruptParamRead(1);
            Assert.Equal("00000001", Param("IDC60003")["Value"]);

            // As KMMachinePanel.WriteParam puts the entries into the unit memory before the write.
            Param("IDC60003")["Value"] = ValueConvUtility.GetKMValue("250", "0");
            Param("IDC60040")["Value"] = ValueConvUtility.GetKMValue("55.5", "0.0");
            _manager.ExecInterruptParamWrite(new[] { 1 });
            Assert.Equal(CommunicationConfig.ErrState.None, _unit.AbnormalState.errState);

            // Cleared before the read, so the assertions prove the values came back from the unit
            // and were not left over from the write.
            Param("IDC60003")["Value"] = "";
            Param("IDC60040")["Value"] = "";
            _manager.ExecInterruptParamRead(1);
            Assert.Equal("000000FA", Param("IDC60003")["Value"]);
            Assert.Equal("0000022B", Param("IDC60040")["Value"]);
        }

        [Fact]
        public void PanelRowRefusesAnUpperLimitOutOfItsRange()
        {
            using (var panel = new KMMachinePanel(0))
            {
                var rows = (KMMachineSetting[])typeof(KMMachinePanel)
                    .GetField("kmsParams", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
                KMMachineSetting upper = rows.Single(row => (string)row.Tag == "IDC60040");
                bool outOfRange;

                upper.Value = "150.0";
                // 150.0 is outside the row's MaxValue and MinValue, so the conversion returns null
                // and sets `outOfRange`. 100.0 is inside and becomes 1000, which is 0x3E8.
                Assert.Null(ValueConvUtility.GetKMValue(upper.Value, upper.Format, upper.MaxValue, upper.MinValue, out outOfRange));
                Assert.True(outOfRange);
                upper.Value = "100.0";
                Assert.Equal("000003E8", ValueConvUtility.GetKMValue(upper.Value, upper.Format, upper.MaxValue, upper.MinValue, out outOfRange));
                Assert.False(outOfRange);
            }
        }

        [Fact]
        public void TimeWriteSetsTheUnitClockThatTheTimeReadGives()
        {
            // Another client sets the unit's clock to 2001/01/01 00:00 first (0712, CompoWay/F).
            byte[] body = Encoding.ASCII.GetBytes("010000712" + "0101010000" + "\x03");
            // The frame is STX, then the body ending in ETX, then a check byte that XORs every
            // body byte, ETX included.
            byte[] frame = new[] { (byte)2 }.Concat(body).Concat(new[] { body.Aggregate((byte)0, (bcc, b) => (byte)(bcc ^ b)) }).ToArray();
            using (var client = new TcpClient("127.0.0.1", _unit.EthernetPortNo))
            {
                client.GetStream().Write(frame, 0, frame.Length);
                // Reading the reply waits for the device to handle the write before the manager
                // reads the clock.
                client.GetStream().Read(new byte[64], 0, 64);
            }
            _manager.ExecInterruptTimeRead(new[] { 1 });
            Assert.Equal(new DateTime(2001, 1, 1), _unit.TimeInfoReadTime);

            DateTime before = DateTime.Now;
            _manager.ExecInterruptTimeWrite(1);
            _manager.ExecInterruptTimeRead(new[] { 1 });
            Assert.Equal(CommunicationConfig.ErrState.None, _unit.AbnormalState.errState);
            // The lower bound is just under a second before the start of the minute that `before`
            // falls in, so a read time without its seconds still passes.
            Assert.InRange(_unit.TimeInfoReadTime, before.AddSeconds(-before.Second - 1), DateTime.Now);
        }

        [Fact]
        public void AttributeReadGivesTheLineupNameOfTheConnectedModel()
        {
            DataTable lineUp = ((KMSeries)TestSettings.Setting("KMSeries")).KMLineUp.Tables["Data"];
            _manager.ExecInterruptAttributeRead(new[] { 1 });
            Assert.Equal(CommunicationConfig.ErrState.None, _unit.AbnormalState.errState);
            // `UnitKind` is used as the row index into the lineup table.
            Assert.Equal(lineUp.Rows[_unit.UnitKind]["Name"], _unit.UnitName);

            _fixture.Device.SetModel(1, "EKMM2");
            // The finally block sets the model back to EKMS1 even if the check fails, so other
            // tests still see the same unit.
            try
            {
                _manager.ExecInterruptAttributeRead(new[] { 1 });
                Assert.Equal("EKMM2", _unit.UnitName);
            }
            finally
            {
                _fixture.Device.SetModel(1, "EKMS1");
            }
        }
    }
}
