/*
 * Builds CompoWay/F and Modbus frames from send structures, then feeds hand-made replies to
 * Analyze to check which error state each one maps to. The CompoWay/F frames carry an XOR check
 * byte after ETX, and the Modbus frames carry a CRC, low byte first. The reply helpers compute
 * these checks with the classes' own public routines, so only the parts a test changes on purpose
 * can be wrong.
 */
using System.Linq;
using System.Text;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Communications.Protocol;
using Xunit;

namespace OmronEasyKM.Tests
{
    public class CompoWayFTests
    {
        private static CompoWayF Request(CommunicationConfig.CompoWayFProcessKind kind, string command)
        {
            var c = new CompoWayF();
            // Node "01", sub-address "00" and SID "0" become the header "01000" that follows STX
            // in the built frame.
            c.SendDataStruct = new CompoWayFSendData { NodeNo = "01", SubAddress = "00", SID = "0", CommandText = command, ProcessKind = kind };
            c.Build();
            return c;
        }

        private static string Reply(string body)
        {
            string frame = "\u0002" + body + "\u0003";
            // The check byte covers everything after STX up to and including ETX, the same span
            // that Build covers.
            return frame + (char)CompoWayF.BCCCalculates(frame.Substring(1));
        }

        [Fact]
        public void BuildAppendsBccOverEverythingAfterStx()
        {
            var c = Request(CommunicationConfig.CompoWayFProcessKind.VariableRead, "0101C00000000002");
            Assert.Equal("\u000201000" + "0101C00000000002" + "\u0003", c.SendBuffer.Substring(0, c.SendBuffer.Length - 1));
            // The check byte is recomputed independently as the XOR of every ASCII byte between
            // STX and the check byte itself.
            byte bcc = Encoding.ASCII.GetBytes(c.SendBuffer.Substring(1, c.SendBuffer.Length - 2)).Aggregate((byte)0, (a, b) => (byte)(a ^ b));
            Assert.Equal(bcc, (byte)c.SendBuffer[c.SendBuffer.Length - 1]);
        }

        [Fact]
        public void VariableReadReplyIsParsed()
        {
            var c = Request(CommunicationConfig.CompoWayFProcessKind.VariableRead, "0101C00000000002");
            // Everything in the reply body after the leading fourteen header characters comes back
            // as ReadData.
            c.RecvBuffer = Reply("0100000101000000000012000000AB");
            Assert.Equal(CommunicationConfig.ErrState.None, c.Analyze());
            Assert.Equal("00000012000000AB", c.RecvDataStruct.ReadData);
        }

        [Fact]
        public void BadBccNodeMismatchAndEndCodesAreErrors()
        {
            var c = Request(CommunicationConfig.CompoWayFProcessKind.VariableRead, "0101C00000000002");
            string good = Reply("01000001010000");
            // Flipping the lowest bit of a good check byte makes the frame fail its check.
            c.RecvBuffer = good.Substring(0, good.Length - 1) + (char)(good[good.Length - 1] ^ 1);
            Assert.Equal(CommunicationConfig.ErrState.ResponseErr, c.Analyze());
            // Node "02" does not match the request's "01".
            c.RecvBuffer = Reply("02000001010000");
            Assert.Equal(CommunicationConfig.ErrState.ResponseErr, c.Analyze());
            // The command echoed as "0102" does not match the request's "0101".
            c.RecvBuffer = Reply("01000001020000");
            Assert.Equal(CommunicationConfig.ErrState.ResponseErr, c.Analyze());
            // With end code "0F", the last four characters decide the state: "2203" gives
            // UnitOpeErr and "1001" gives SendCommandErr.
            c.RecvBuffer = Reply("01000F01012203");
            Assert.Equal(CommunicationConfig.ErrState.UnitOpeErr, c.Analyze());
            c.RecvBuffer = Reply("01000F01011001");
            Assert.Equal(CommunicationConfig.ErrState.SendCommandErr, c.Analyze());
            // A reply carrying only end code "10" maps to ParityDisagreement.
            c.RecvBuffer = Reply("010010");
            Assert.Equal(CommunicationConfig.ErrState.ParityDisagreement, c.Analyze());
        }
    }

    public class ModbusTests
    {
        private static Modbus Request(CommunicationConfig.ModbusProcessKind kind, byte function, params byte[] data)
        {
            var m = new Modbus();
            m.SendDataStruct = new ModbusSendData { SlaveAddress = 1, FunctionCode = function, Data = data, ProcessKind = kind };
            m.Build();
            return m;
        }

        private static byte[] WithCrc(params byte[] frame)
        {
            ushort crc = Modbus.CRCCalculates(frame, frame.Length);
            // The CRC is appended low byte first, matching the order Build is expected to use.
            return frame.Concat(new[] { (byte)(crc & 0xFF), (byte)(crc >> 8) }).ToArray();
        }

        [Fact]
        public void BuildAppendsCrcLowByteFirst()
        {
            var m = Request(CommunicationConfig.ModbusProcessKind.VariableRead, 0x03, 0x00, 0x10, 0x00, 0x02);
            // The frame is slave 01, function 03, the four data bytes, then the two CRC bytes.
            Assert.Equal(new byte[] { 0x01, 0x03, 0x00, 0x10, 0x00, 0x02, 0xC5, 0xCE }, m.SendBuffer);
        }

        [Fact]
        public void ReadReplyIsParsedAndFrameEndKnown()
        {
            var m = Request(CommunicationConfig.ModbusProcessKind.VariableRead, 0x03, 0x00, 0x10, 0x00, 0x02);
            // The byte count 0x04 means a complete frame is 3 + 4 + 2 = 9 bytes, so the first 6
            // bytes are not yet a frame end.
            byte[] reply = WithCrc(0x01, 0x03, 0x04, 0x00, 0x00, 0x01, 0x2C);
            Assert.False(m.FrameEndCheck(reply.Take(6).ToArray()));
            Assert.True(m.FrameEndCheck(reply));
            m.RecvBuffer = reply;
            Assert.Equal(CommunicationConfig.ErrState.None, m.Analyze());
            Assert.Equal(new byte[] { 0x00, 0x00, 0x01, 0x2C }, m.RecvDataStruct.ReadData);
        }

        [Fact]
        public void ExceptionReplyAndBadCrcAreErrors()
        {
            var m = Request(CommunicationConfig.ModbusProcessKind.ParamWrite, 0x10, 0x00, 0x10, 0x00, 0x02, 0x04, 0, 0, 0, 1);
            // Function 0x90 is the write function 0x10 with its high bit set, which is a Modbus
            // exception; the next byte, 0x02, becomes ErrCode.
            m.RecvBuffer = WithCrc(0x01, 0x90, 0x02);
            Assert.Equal(CommunicationConfig.ErrState.SendCommandErr, m.Analyze());
            Assert.Equal(0x02, m.RecvDataStruct.ErrCode);
            byte[] ok = WithCrc(0x01, 0x10, 0x00, 0x10, 0x00, 0x02);
            m.RecvBuffer = ok;
            Assert.Equal(CommunicationConfig.ErrState.None, m.Analyze());
            // A write reply echoes the address and count, and the count bytes 00 02 come back as
            // Elements.
            Assert.Equal(new byte[] { 0x00, 0x02 }, m.RecvDataStruct.Elements);
            // Corrupting the high CRC byte of the accepted reply makes Analyze report ResponseErr.
            ok[ok.Length - 1] ^= 0xFF;
            Assert.Equal(CommunicationConfig.ErrState.ResponseErr, m.Analyze());
        }
    }
}
