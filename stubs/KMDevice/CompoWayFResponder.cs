// Stand-in for a power meter's CompoWay/F side: reads a command frame and computes the
// response frame from the unit's memory (DeviceNode).
using System;
using System.Globalization;
using System.Text;

namespace KMDevice
{
    /// <summary>
    /// CompoWay/F of the meter.
    /// Command:  STX node(2) sub-address "00" SID(1) MRC(2) SRC(2) data ETX BCC
    /// Response: STX node(2) "00" end code(2) MRC(2) SRC(2) response code(4) data ETX BCC;
    /// a command that cannot run gets end code 0F and its reason as response code, no data
    /// BCC = XOR of every byte after STX up to and including ETX. Node "XX" = broadcast: every
    /// unit runs the command, none answers.
    /// </summary>
    internal static class CompoWayFResponder
    {
        #region 定数

        private const byte STX = 0x02;
        private const byte ETX = 0x03;

        /// <summary>End codes</summary>
        private const string END_NORMAL = "00";
        private const string END_FINS_ERR = "0F";
        private const string END_BCC_ERR = "13";
        private const string END_FORMAT_ERR = "14";
        private const string END_SUBADDRESS_ERR = "16";

        /// <summary>Response codes</summary>
        private const string RES_NORMAL = "0000";
        private const string RES_UNSUPPORTED = "0401";
        private const string RES_TOO_LONG = "1001";
        private const string RES_TOO_SHORT = "1002";
        private const string RES_COUNT_MISMATCH = "1003";
        private const string RES_PARAMETER_ERR = "1100";
        private const string RES_AREA_ERR = "1101";
        private const string RES_ADDRESS_ERR = "1104";
        private const string RES_RESPONSE_TOO_LONG = "110B";
        private const string RES_OPERATION_ERR = "2203";

        /// <summary>Variable areas: C0 live values, C1 records, C2 unit information</summary>
        private const int AREA_LIVE = 0;
        private const int AREA_RECORD = 1;
        private const int AREA_INFO = 2;

        /// <summary>Unit information addresses in area C2: version, operation status, unit number, buffer size</summary>
        private const int INFO_SIZE = 4;

        #endregion

        #region 応答結果

        /// <summary>End code, response code and data of one response</summary>
        private class Answer
        {
            public readonly string EndCode;
            public readonly string ResponseCode;
            public readonly string Data;

            public Answer(string endCode, string responseCode, string data)
            {
                EndCode = endCode;
                ResponseCode = responseCode;
                Data = data;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// Computes the response to one frame (STX ... ETX BCC); null when nothing is sent back
        /// (broadcast, a unit not on the line, a node field that is not a number, software reset).
        /// </summary>
        public static byte[] Respond(KMDeviceServer server, byte[] frame)
        {
            int etx = Array.IndexOf(frame, ETX, 1);
            if (etx < 3)
            {
                return null;
            }
            string text = Encoding.ASCII.GetString(frame, 0, etx);
            string node = text.Substring(1, 2);
            bool broadcast = (node == "XX");
            int nodeNo = 0;
            if (!broadcast && !int.TryParse(node, NumberStyles.None, CultureInfo.InvariantCulture, out nodeNo))
            {
                return null;
            }
            DeviceNode unit = broadcast ? null : server.FindNode(nodeNo);
            if (!broadcast && unit == null)
            {
                return null;
            }

            byte bcc = 0;
            for (int i = 1; i <= etx; i++)
            {
                bcc ^= frame[i];
            }

            string sub = (text.Length >= 5) ? text.Substring(3, 2) : string.Empty;
            string endCode = END_NORMAL;
            if (bcc != frame[etx + 1])
            {
                endCode = END_BCC_ERR;
            }
            else if (text.Length < 10)
            {
                endCode = END_FORMAT_ERR;
            }
            else if (sub != "00")
            {
                endCode = END_SUBADDRESS_ERR;
            }

            if (broadcast)
            {
                if (endCode == END_NORMAL)
                {
                    foreach (DeviceNode each in server.ServedNodes())
                    {
                        Execute(each, text.Substring(6, 4), text.Substring(10));
                    }
                }
                return null;
            }

            if (endCode != END_NORMAL)
            {
                return Frame(node + (sub.Length == 2 ? sub : "00") + endCode);
            }

            string command = text.Substring(6, 4);
            Answer answer = Execute(unit, command, text.Substring(10));
            if (answer == null)
            {
                return null;
            }
            return Frame(node + sub + answer.EndCode + command + answer.ResponseCode + answer.Data);
        }

        /// <summary>STX + body + ETX + BCC</summary>
        private static byte[] Frame(string body)
        {
            byte[] bytes = Encoding.ASCII.GetBytes((char)STX + body + (char)ETX + " ");
            byte bcc = 0;
            for (int i = 1; i < bytes.Length - 1; i++)
            {
                bcc ^= bytes[i];
            }
            bytes[bytes.Length - 1] = bcc;
            return bytes;
        }

        /// <summary>Runs one command (MRC+SRC, data) on a unit</summary>
        private static Answer Execute(DeviceNode unit, string command, string data)
        {
            switch (command)
            {
                case "0101":
                    return VariableRead(unit, data);
                case "0102":
                    return VariableWrite(unit, data);
                case "0201":
                    return ParameterRead(unit, data);
                case "0202":
                    return ParameterWrite(unit, data);
                case "0503":
                    // Attribute: model name (10 characters) + buffer size (4 hex digits)
                    if (data.Length != 0)
                    {
                        return Error(RES_TOO_LONG);
                    }
                    string model = (unit.Model + new string(' ', 10)).Substring(0, 10);
                    return Ok(model + DeviceNode.BUFFER_SIZE.ToString("X4"));
                case "0601":
                    // Controller status: operation status (00 running, 01 stopped) + related information
                    if (data.Length != 0)
                    {
                        return Error(RES_TOO_LONG);
                    }
                    return Ok((unit.Stopped ? "01" : "00") + "00");
                case "0701":
                    // Clock read: YYMMDDhhmm
                    if (data.Length != 0)
                    {
                        return Error(RES_TOO_LONG);
                    }
                    return Ok(unit.Clock.ToString("yyMMddHHmm", CultureInfo.InvariantCulture));
                case "0702":
                    return TimeWrite(unit, data);
                case "0801":
                    // Echo-back test
                    if (data.Length > DeviceNode.BUFFER_SIZE - 17)
                    {
                        return Error(RES_TOO_LONG);
                    }
                    return Ok(data);
                case "2101":
                    // Log read: instruction code (2) + next record, or the code alone once all were read
                    string code = (data.Length >= 2) ? data.Substring(0, 2) : "00";
                    uint[] record = unit.NextLogRecord();
                    return Ok(code + ((record == null) ? string.Empty : Values(record)));
                case "2102":
                    unit.ClearLog();
                    return Ok(string.Empty);
            }

            if (command.StartsWith("30", StringComparison.Ordinal))
            {
                // Operation command: instruction code (2) + related information (2)
                if (data.Length < 4)
                {
                    return Error(RES_TOO_SHORT);
                }
                if (data.Length > 4)
                {
                    return Error(RES_TOO_LONG);
                }
                int instruction;
                int related;
                if (!Hex(data.Substring(0, 2), out instruction) || !Hex(data.Substring(2, 2), out related))
                {
                    return Error(RES_PARAMETER_ERR);
                }
                return unit.Operate(instruction, related) ? Ok(string.Empty) : null;
            }
            return Error(RES_UNSUPPORTED);
        }

        /// <summary>0101: area(2) address(4) bit position "00" count(4) -> count values of 8 hex digits</summary>
        private static Answer VariableRead(DeviceNode unit, string data)
        {
            int area;
            int addr;
            int count;
            Answer error = VariableHeader(unit, data, out area, out addr, out count);
            if (error != null)
            {
                return error;
            }
            if (data.Length > 12)
            {
                return Error(RES_TOO_LONG);
            }
            if (count > (DeviceNode.BUFFER_SIZE - 17) / 8)
            {
                return Error(RES_RESPONSE_TOO_LONG);
            }
            uint[] values = new uint[count];
            for (int i = 0; i < count; i++)
            {
                switch (area)
                {
                    case AREA_LIVE:
                        values[i] = unit.ReadLive(addr + i);
                        break;
                    case AREA_RECORD:
                        values[i] = unit.ReadRecord(1, addr + i);
                        break;
                    default:
                        values[i] = Info(unit, addr + i);
                        break;
                }
            }
            return Ok(Values(values));
        }

        /// <summary>0102: area(2) address(4) bit position "00" count(4) values(count x 8)</summary>
        private static Answer VariableWrite(DeviceNode unit, string data)
        {
            int area;
            int addr;
            int count;
            Answer error = VariableHeader(unit, data, out area, out addr, out count);
            if (error != null)
            {
                return error;
            }
            if (area == AREA_INFO)
            {
                return Error(RES_AREA_ERR);
            }
            uint[] values;
            if (!ParseValues(data.Substring(12), count, out values))
            {
                return Error(RES_COUNT_MISMATCH);
            }
            for (int i = 0; i < count; i++)
            {
                if (area == AREA_LIVE)
                {
                    unit.WriteLive(addr + i, values[i]);
                }
                else
                {
                    unit.WriteRecord(1, addr + i, values[i]);
                }
            }
            return Ok(string.Empty);
        }

        /// <summary>Checks the 12-character head of a variable area command</summary>
        private static Answer VariableHeader(DeviceNode unit, string data, out int area, out int addr, out int count)
        {
            area = -1;
            addr = 0;
            count = 0;
            if (data.Length < 12)
            {
                return Error(RES_TOO_SHORT);
            }
            switch (data.Substring(0, 2))
            {
                case "C0":
                    area = AREA_LIVE;
                    break;
                case "C1":
                    area = AREA_RECORD;
                    break;
                case "C2":
                    area = AREA_INFO;
                    break;
                default:
                    return Error(RES_AREA_ERR);
            }
            if (!Hex(data.Substring(2, 4), out addr) || data.Substring(6, 2) != "00" ||
                !Hex(data.Substring(8, 4), out count) || count == 0)
            {
                return Error(RES_PARAMETER_ERR);
            }
            if (addr + count > ((area == AREA_INFO) ? INFO_SIZE : 0x10000))
            {
                return Error(RES_ADDRESS_ERR);
            }
            if (area == AREA_LIVE && unit.Stopped)
            {
                return Error(RES_OPERATION_ERR);
            }
            return null;
        }

        /// <summary>Area C2: version, operation status, unit number, buffer size</summary>
        private static uint Info(DeviceNode unit, int addr)
        {
            switch (addr)
            {
                case 0:
                    return DeviceNode.VERSION;
                case 1:
                    return unit.Stopped ? 1u : 0u;
                case 2:
                    return (uint)unit.NodeNo;
                default:
                    return DeviceNode.BUFFER_SIZE;
            }
        }

        /// <summary>0201: kind(4) address(4) count(4, bit 15 set) -> the same 12 characters + values</summary>
        private static Answer ParameterRead(DeviceNode unit, string data)
        {
            int kind;
            int addr;
            int count;
            Answer error = ParameterHeader(data, out kind, out addr, out count);
            if (error != null)
            {
                return error;
            }
            if (data.Length > 12)
            {
                return Error(RES_TOO_LONG);
            }
            if (count > (DeviceNode.BUFFER_SIZE - 29) / 8)
            {
                return Error(RES_RESPONSE_TOO_LONG);
            }
            uint[] values = new uint[count];
            for (int i = 0; i < count; i++)
            {
                values[i] = unit.ReadParam(kind, addr + i);
            }
            return Ok(data.Substring(0, 12) + Values(values));
        }

        /// <summary>0202: kind(4) address(4) count(4, bit 15 set) values(count x 8)</summary>
        private static Answer ParameterWrite(DeviceNode unit, string data)
        {
            int kind;
            int addr;
            int count;
            Answer error = ParameterHeader(data, out kind, out addr, out count);
            if (error != null)
            {
                return error;
            }
            uint[] values;
            if (!ParseValues(data.Substring(12), count, out values))
            {
                return Error(RES_COUNT_MISMATCH);
            }
            for (int i = 0; i < count; i++)
            {
                unit.WriteParam(kind, addr + i, values[i]);
            }
            return Ok(string.Empty);
        }

        /// <summary>Checks the 12-character head of a parameter area command</summary>
        private static Answer ParameterHeader(string data, out int kind, out int addr, out int count)
        {
            kind = 0;
            addr = 0;
            count = 0;
            if (data.Length < 12)
            {
                return Error(RES_TOO_SHORT);
            }
            if (!Hex(data.Substring(0, 4), out kind) || !Hex(data.Substring(4, 4), out addr) ||
                !Hex(data.Substring(8, 4), out count) || (count & 0x7FFF) == 0)
            {
                return Error(RES_PARAMETER_ERR);
            }
            count &= 0x7FFF;
            if (addr + count > 0x10000)
            {
                return Error(RES_ADDRESS_ERR);
            }
            return null;
        }

        /// <summary>0702: yyMMddHHmm (or yyMMddHHmmss); the clock runs on from there</summary>
        private static Answer TimeWrite(DeviceNode unit, string data)
        {
            DateTime time;
            string format = (data.Length == 12) ? "yyMMddHHmmss" : "yyMMddHHmm";
            if (!DateTime.TryParseExact(data, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                return Error(RES_PARAMETER_ERR);
            }
            unit.Clock = time;
            return Ok(string.Empty);
        }

        private static Answer Ok(string data)
        {
            return new Answer(END_NORMAL, RES_NORMAL, data);
        }

        /// <summary>A command that could not run: end code 0F and the reason as response code</summary>
        private static Answer Error(string responseCode)
        {
            return new Answer(END_FINS_ERR, responseCode, string.Empty);
        }

        private static string Values(uint[] values)
        {
            StringBuilder builder = new StringBuilder();
            foreach (uint value in values)
            {
                builder.Append(value.ToString("X8"));
            }
            return builder.ToString();
        }

        private static bool ParseValues(string text, int count, out uint[] values)
        {
            values = new uint[count];
            if (text.Length != count * 8)
            {
                return false;
            }
            for (int i = 0; i < count; i++)
            {
                if (!uint.TryParse(text.Substring(i * 8, 8), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out values[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool Hex(string text, out int value)
        {
            return int.TryParse(text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value);
        }

        #endregion
    }
}
