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
    /// Commands: 0101 variable read (C0 live, C1-C6 record areas, C8 0000 version), 0201/0202
    /// parameter read/write, 0503 attribute, 0711/0712 clock read/write, 0721 log read, 3005
    /// operation command (mode shift, measured-value reset).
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

        /// <summary>Variable areas: C0 live values, C1 to C6 record areas 1 to 6, C8 version</summary>
        private const int AREA_LIVE = 0xC0;
        private const int AREA_VERSION = 0xC8;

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
        /// (broadcast, a unit not on the line, a node field that is not a number).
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
                case "0711":
                    // Clock read: YYMMDDhhmm
                    if (data.Length != 0)
                    {
                        return Error(RES_TOO_LONG);
                    }
                    return Ok(unit.Clock.ToString("yyMMddHHmm", CultureInfo.InvariantCulture));
                case "0712":
                    return TimeWrite(unit, data);
                case "0721":
                    // Log read: instruction code "00" + next record, or the code alone once all were read
                    if (data.Length != 0)
                    {
                        return Error(RES_TOO_LONG);
                    }
                    uint[] record = unit.NextLogRecord();
                    return Ok("00" + ((record == null) ? string.Empty : Values(record)));
                case "3005":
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
                    if (!Hex(data.Substring(0, 2), out instruction) || !Hex(data.Substring(2, 2), out related) ||
                        !unit.Operate(instruction, related))
                    {
                        return Error(RES_PARAMETER_ERR);
                    }
                    return Ok(string.Empty);
            }
            return Error(RES_UNSUPPORTED);
        }

        /// <summary>0101: area(2) address(4) bit position "00" count(4) -> count values of 8 hex digits</summary>
        private static Answer VariableRead(DeviceNode unit, string data)
        {
            if (data.Length < 12)
            {
                return Error(RES_TOO_SHORT);
            }
            if (data.Length > 12)
            {
                return Error(RES_TOO_LONG);
            }
            int area;
            int addr;
            int count;
            if (!Hex(data.Substring(0, 2), out area) || !Hex(data.Substring(2, 4), out addr) || data.Substring(6, 2) != "00" ||
                !Hex(data.Substring(8, 4), out count) || count == 0)
            {
                return Error(RES_PARAMETER_ERR);
            }
            int size;
            if (area == AREA_LIVE)
            {
                size = DeviceNode.LIVE_SIZE;
            }
            else if (area > AREA_LIVE && area <= AREA_LIVE + DeviceNode.RECORD_AREAS)
            {
                size = DeviceNode.RecordSize(area - AREA_LIVE);
            }
            else if (area == AREA_VERSION)
            {
                size = 1;
            }
            else
            {
                return Error(RES_AREA_ERR);
            }
            if (addr + count > size)
            {
                return Error(RES_ADDRESS_ERR);
            }
            if (count > (DeviceNode.BUFFER_SIZE - 17) / 8)
            {
                return Error(RES_RESPONSE_TOO_LONG);
            }
            if (area == AREA_LIVE && unit.SettingMode)
            {
                return Error(RES_OPERATION_ERR);
            }
            uint[] values = new uint[count];
            for (int i = 0; i < count; i++)
            {
                if (area == AREA_LIVE)
                {
                    values[i] = unit.ReadLive(addr + i);
                }
                else if (area == AREA_VERSION)
                {
                    values[i] = DeviceNode.VERSION;
                }
                else
                {
                    values[i] = unit.ReadRecord(area - AREA_LIVE, addr + i);
                }
            }
            return Ok(Values(values));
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

        /// <summary>0202: kind(4) address(4) count(4, bit 15 set) values(up to count x 8)</summary>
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
            // The program appends only the values it holds, so fewer values than the count may come
            string text = data.Substring(12);
            uint[] values;
            if (text.Length > count * 8 || !ParseValues(text, text.Length / 8, out values))
            {
                return Error(RES_COUNT_MISMATCH);
            }
            for (int i = 0; i < values.Length; i++)
            {
                if (!unit.ParamAllowed(kind, addr + i, values[i]))
                {
                    return Error(RES_PARAMETER_ERR);
                }
            }
            for (int i = 0; i < values.Length; i++)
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
            if (kind < DeviceNode.PARAM_KIND_FIRST)
            {
                return Error(RES_AREA_ERR);
            }
            if (addr + count > DeviceNode.LIVE_SIZE)
            {
                return Error(RES_ADDRESS_ERR);
            }
            return null;
        }

        /// <summary>0712: yyMMddHHmm; the clock runs on from there</summary>
        private static Answer TimeWrite(DeviceNode unit, string data)
        {
            DateTime time;
            if (!DateTime.TryParseExact(data, "yyMMddHHmm", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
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
