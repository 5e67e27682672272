// Stand-in for a power meter's Modbus RTU side: reads a request frame and computes the
// response frame from the unit's memory (DeviceNode).
using System;
using System.Text;

namespace KMDevice
{
    /// <summary>
    /// Modbus RTU of the meter: slave, function, body, CRC-16 (low byte first). One address per
    /// 32-bit value: a read of n registers at a gives 2n bytes, the values of a, a+1, ... four
    /// big-endian bytes each; a write carries four bytes per value the same way.
    /// Addresses: 0000-0FFF live values, 1000-1FFF parameters (kind 1000, address - 1000),
    /// 2000-2FFF record areas 1 to 6 (at 2000, 2800, 2900, 2C00, 2D00, 2E00), 3000-3002 model name (ASCII,
    /// four characters per address, read only), 3010 version (read only), 3020 clock date
    /// 00yyMMdd, 3021 clock time 0000HHmm, 3030 log records held (read only), 3040 operation
    /// command (06 only: instruction code high byte, related information low byte).
    /// Functions 03 read, 06 write one register, 16 write several. Slave 0 = broadcast: no reply.
    /// Exceptions: 01 function, 02 address, 03 quantity or value, 04 live area in setting mode.
    /// </summary>
    internal static class ModbusResponder
    {
        #region 定数

        private const int PARAM_START = 0x1000;
        private const int RECORD_START = 0x2000;
        private static readonly int[] RECORD_STARTS = { 0x2000, 0x2800, 0x2900, 0x2C00, 0x2D00, 0x2E00 };
        private const int RECORD_END = 0x3000;
        private const int MODEL_START = 0x3000;
        private const int MODEL_END = 0x3003;
        private const int VERSION_ADDR = 0x3010;
        private const int CLOCK_DATE = 0x3020;
        private const int CLOCK_TIME = 0x3021;
        private const int LOG_STATUS = 0x3030;
        private const int OPERATION_ADDR = 0x3040;

        private const byte EX_FUNCTION = 0x01;
        private const byte EX_ADDRESS = 0x02;
        private const byte EX_VALUE = 0x03;
        private const byte EX_DEVICE = 0x04;

        #endregion

        #region メソッド

        /// <summary>Computes the response to one frame whose CRC is correct; null when nothing is sent back</summary>
        public static byte[] Respond(KMDeviceServer server, byte[] frame)
        {
            byte[] request = new byte[frame.Length - 2];
            Array.Copy(frame, request, request.Length);
            if (request[0] == 0)
            {
                foreach (DeviceNode each in server.ServedNodes())
                {
                    Execute(each, request);
                }
                return null;
            }
            DeviceNode unit = server.FindNode(request[0]);
            if (unit == null)
            {
                return null;
            }
            byte[] body = Execute(unit, request);
            ushort crc = Crc(body);
            byte[] reply = new byte[body.Length + 2];
            Array.Copy(body, reply, body.Length);
            reply[body.Length] = (byte)(crc & 0xFF);
            reply[body.Length + 1] = (byte)(crc >> 8);
            return reply;
        }

        /// <summary>CRC-16 (polynomial 0xA001, initial value 0xFFFF)</summary>
        public static ushort Crc(byte[] bytes)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in bytes)
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (ushort)(((crc & 1) != 0) ? ((crc >> 1) ^ 0xA001) : (crc >> 1));
                }
            }
            return crc;
        }

        /// <summary>Runs one request (without CRC) on a unit</summary>
        private static byte[] Execute(DeviceNode unit, byte[] request)
        {
            switch (request[1])
            {
                case 0x03:
                    if (request.Length != 6)
                    {
                        return ExceptionReply(request, EX_VALUE);
                    }
                    return Read(unit, request, Word(request, 2), Word(request, 4));
                case 0x06:
                    // Operation command: instruction code and related information in one register
                    if (request.Length != 6)
                    {
                        return ExceptionReply(request, EX_VALUE);
                    }
                    if (Word(request, 2) != OPERATION_ADDR)
                    {
                        return ExceptionReply(request, EX_ADDRESS);
                    }
                    if (!unit.Operate(request[4], request[5]))
                    {
                        return ExceptionReply(request, EX_VALUE);
                    }
                    return request;
                case 0x10:
                    return Write(unit, request);
            }
            return ExceptionReply(request, EX_FUNCTION);
        }

        /// <summary>03: byte count + 2 bytes per register, taken from the values of start, start+1, ...</summary>
        private static byte[] Read(DeviceNode unit, byte[] request, int start, int quantity)
        {
            if (quantity < 1 || quantity > 125)
            {
                return ExceptionReply(request, EX_VALUE);
            }
            byte[] reply = new byte[3 + ((quantity * 2 + 3) / 4) * 4];
            reply[0] = request[0];
            reply[1] = request[1];
            reply[2] = (byte)(quantity * 2);
            for (int i = 0; 3 + i * 4 < reply.Length; i++)
            {
                uint value;
                byte error = ReadValue(unit, start + i, out value);
                if (error != 0)
                {
                    return ExceptionReply(request, error);
                }
                reply[3 + i * 4] = (byte)(value >> 24);
                reply[4 + i * 4] = (byte)(value >> 16);
                reply[5 + i * 4] = (byte)(value >> 8);
                reply[6 + i * 4] = (byte)value;
            }
            Array.Resize(ref reply, 3 + quantity * 2);
            return reply;
        }

        /// <summary>Value of an address, or the exception code for an address it can't read</summary>
        private static byte ReadValue(DeviceNode unit, int addr, out uint value)
        {
            value = 0;
            if (addr < PARAM_START)
            {
                if (unit.SettingMode)
                {
                    return EX_DEVICE;
                }
                value = unit.ReadLive(addr);
            }
            else if (addr < RECORD_START)
            {
                value = unit.ReadParam(DeviceNode.PARAM_KIND_FIRST, addr - PARAM_START);
            }
            else if (addr < RECORD_END)
            {
                int area = DeviceNode.RECORD_AREAS;
                while (addr < RECORD_STARTS[area - 1])
                {
                    area--;
                }
                if (addr - RECORD_STARTS[area - 1] >= DeviceNode.RecordSize(area))
                {
                    return EX_ADDRESS;
                }
                value = unit.ReadRecord(area, addr - RECORD_STARTS[area - 1]);
            }
            else if (addr >= MODEL_START && addr < MODEL_END)
            {
                byte[] name = Encoding.ASCII.GetBytes((unit.Model + new string(' ', 12)).Substring(0, 12));
                int i = (addr - MODEL_START) * 4;
                value = (uint)((name[i] << 24) | (name[i + 1] << 16) | (name[i + 2] << 8) | name[i + 3]);
            }
            else if (addr == VERSION_ADDR)
            {
                value = DeviceNode.VERSION;
            }
            else if (addr == CLOCK_DATE || addr == CLOCK_TIME)
            {
                value = unit.ReadClock(addr - CLOCK_DATE);
            }
            else if (addr == LOG_STATUS)
            {
                value = (uint)unit.LogRecords;
            }
            else
            {
                return EX_ADDRESS;
            }
            return 0;
        }

        /// <summary>
        /// 16: start, quantity, byte count, four bytes per value. The program sends only the
        /// values it holds, so the byte count may be below twice the quantity. Writable:
        /// parameters and the clock; nothing is written when any value is refused.
        /// </summary>
        private static byte[] Write(DeviceNode unit, byte[] request)
        {
            int quantity = (request.Length >= 7) ? Word(request, 4) : 0;
            if (quantity < 1 || quantity > 123 || request[6] == 0 || request[6] % 4 != 0 || request[6] > quantity * 2 ||
                request.Length != 7 + request[6])
            {
                return ExceptionReply(request, EX_VALUE);
            }
            int start = Word(request, 2);
            uint[] values = new uint[request[6] / 4];
            uint[] clock = { unit.ReadClock(0), unit.ReadClock(1) };
            bool clockWritten = false;
            for (int i = 0; i < values.Length; i++)
            {
                int addr = start + i;
                values[i] = (uint)((request[7 + i * 4] << 24) | (request[8 + i * 4] << 16) | (request[9 + i * 4] << 8) | request[10 + i * 4]);
                if (addr == CLOCK_DATE || addr == CLOCK_TIME)
                {
                    clock[addr - CLOCK_DATE] = values[i];
                    clockWritten = true;
                }
                else if (addr < PARAM_START || addr >= RECORD_START)
                {
                    return ExceptionReply(request, EX_ADDRESS);
                }
                else if (!unit.ParamAllowed(DeviceNode.PARAM_KIND_FIRST, addr - PARAM_START, values[i]))
                {
                    return ExceptionReply(request, EX_VALUE);
                }
            }
            if (clockWritten && !unit.SetClock(clock[0], clock[1]))
            {
                return ExceptionReply(request, EX_VALUE);
            }
            for (int i = 0; i < values.Length; i++)
            {
                if (start + i >= PARAM_START && start + i < RECORD_START)
                {
                    unit.WriteParam(DeviceNode.PARAM_KIND_FIRST, start + i - PARAM_START, values[i]);
                }
            }
            byte[] head = new byte[6];
            Array.Copy(request, head, 6);
            return head;
        }

        private static byte[] ExceptionReply(byte[] request, byte code)
        {
            return new byte[] { request[0], (byte)(request[1] | 0x80), code };
        }

        private static int Word(byte[] bytes, int offset)
        {
            return (bytes[offset] << 8) | bytes[offset + 1];
        }

        #endregion
    }
}
