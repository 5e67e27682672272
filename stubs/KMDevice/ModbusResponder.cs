// Stand-in for a power meter's Modbus RTU side: reads a request frame and computes the
// response frame from the unit's memory (DeviceNode).
using System;
using System.Collections.Generic;
using System.Text;

namespace KMDevice
{
    /// <summary>
    /// Modbus RTU of the meter: slave, function, body, CRC-16 (low byte first), 16-bit
    /// registers, a 32-bit value in two registers (high word at the even address).
    /// Registers: 0000-1FFF live values (value a at 2a), 2000-3FFF records (2000 + 2a),
    /// 4000-7FFF parameters (4000 + 2a), F000-F003 clock (00 yy MM dd 00 00 HH mm),
    /// F010-F017 model name (ASCII, NUL padded, read only), F020-F021 version (read only),
    /// F022 operation status / F023 related information (read only), FF00 instruction code /
    /// FF01 related information of an operation command. Slave 0 = broadcast: no reply.
    /// Functions 03/04 read, 06 write one, 16 write several, 08 sub-function 0000 echo.
    /// Exceptions: 01 function, 02 address, 03 quantity or value, 04 live area while stopped.
    /// </summary>
    internal static class ModbusResponder
    {
        #region 定数

        private const int RECORD_START = 0x2000;
        private const int PARAM_START = 0x4000;
        private const int PARAM_END = 0x8000;
        private const int CLOCK_START = 0xF000;
        private const int CLOCK_END = 0xF004;
        private const int MODEL_START = 0xF010;
        private const int MODEL_END = 0xF018;
        private const int VERSION_START = 0xF020;
        private const int STATUS_START = 0xF022;
        private const int STATUS_END = 0xF024;
        private const int OPERATION_START = 0xFF00;
        private const int OPERATION_END = 0xFF02;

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
            if (body == null)
            {
                return null;
            }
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
            byte function = request[1];
            switch (function)
            {
                case 0x03:
                case 0x04:
                    if (request.Length != 6)
                    {
                        return ExceptionReply(request, EX_VALUE);
                    }
                    return Read(unit, request, Word(request, 2), Word(request, 4));
                case 0x06:
                    if (request.Length != 6)
                    {
                        return ExceptionReply(request, EX_VALUE);
                    }
                    return Write(unit, request, Word(request, 2), new int[] { Word(request, 4) }, request);
                case 0x10:
                    int quantity = (request.Length >= 7) ? Word(request, 4) : 0;
                    if (quantity < 1 || quantity > 123 || request[6] != quantity * 2 || request.Length != 7 + quantity * 2)
                    {
                        return ExceptionReply(request, EX_VALUE);
                    }
                    int[] values = new int[quantity];
                    for (int i = 0; i < quantity; i++)
                    {
                        values[i] = Word(request, 7 + i * 2);
                    }
                    byte[] head = new byte[6];
                    Array.Copy(request, head, 6);
                    return Write(unit, request, Word(request, 2), values, head);
                case 0x08:
                    // Diagnostics, sub-function 0000: the request comes back as it is
                    if (request.Length < 4 || Word(request, 2) != 0)
                    {
                        return ExceptionReply(request, EX_FUNCTION);
                    }
                    return request;
            }
            return ExceptionReply(request, EX_FUNCTION);
        }

        /// <summary>03/04: byte count + 2 bytes per register</summary>
        private static byte[] Read(DeviceNode unit, byte[] request, int start, int quantity)
        {
            if (quantity < 1 || quantity > 125)
            {
                return ExceptionReply(request, EX_VALUE);
            }
            byte[] reply = new byte[3 + quantity * 2];
            reply[0] = request[0];
            reply[1] = request[1];
            reply[2] = (byte)(quantity * 2);
            for (int i = 0; i < quantity; i++)
            {
                int reg = start + i;
                int value = ReadRegister(unit, reg);
                if (value < 0)
                {
                    return ExceptionReply(request, EX_ADDRESS);
                }
                if (reg < RECORD_START && unit.Stopped)
                {
                    return ExceptionReply(request, EX_DEVICE);
                }
                reply[3 + i * 2] = (byte)(value >> 8);
                reply[4 + i * 2] = (byte)value;
            }
            return reply;
        }

        /// <summary>06/16: writes the registers, then answers with the given head</summary>
        private static byte[] Write(DeviceNode unit, byte[] request, int start, int[] values, byte[] answer)
        {
            byte[] clock = ClockImage(unit);
            bool clockWritten = false;
            bool operationWritten = false;
            for (int i = 0; i < values.Length; i++)
            {
                int reg = start + i;
                if (reg >= PARAM_END && !(reg >= CLOCK_START && reg < CLOCK_END) && !(reg >= OPERATION_START && reg < OPERATION_END))
                {
                    return ExceptionReply(request, EX_ADDRESS);
                }
                if (reg < RECORD_START && unit.Stopped)
                {
                    return ExceptionReply(request, EX_DEVICE);
                }
                if (reg >= CLOCK_START && reg < CLOCK_END)
                {
                    clock[(reg - CLOCK_START) * 2] = (byte)(values[i] >> 8);
                    clock[(reg - CLOCK_START) * 2 + 1] = (byte)values[i];
                    clockWritten = true;
                }
            }
            DateTime time = DateTime.MinValue;
            if (clockWritten)
            {
                try
                {
                    time = new DateTime(2000 + clock[1], clock[2], clock[3], clock[6], clock[7], 0);
                }
                catch (ArgumentOutOfRangeException)
                {
                    return ExceptionReply(request, EX_VALUE);
                }
                unit.Clock = time;
            }

            int instruction = unit.LastInstruction;
            int related = unit.LastRelated;
            for (int i = 0; i < values.Length; i++)
            {
                int reg = start + i;
                if (reg < PARAM_END)
                {
                    uint item = Item(unit, reg);
                    item = ((reg & 1) == 0) ? ((item & 0xFFFF) | ((uint)values[i] << 16)) : ((item & 0xFFFF0000) | (uint)values[i]);
                    int index = (reg & 0x1FFF) / 2;
                    if (reg < RECORD_START)
                    {
                        unit.WriteLive(index, item);
                    }
                    else if (reg < PARAM_START)
                    {
                        unit.WriteRecord(1, index, item);
                    }
                    else
                    {
                        unit.WriteParam(0, (reg - PARAM_START) / 2, item);
                    }
                }
                else if (reg == OPERATION_START)
                {
                    instruction = values[i];
                    operationWritten = true;
                }
                else if (reg == OPERATION_START + 1)
                {
                    related = values[i];
                    operationWritten = true;
                }
            }
            if (operationWritten && !unit.Operate(instruction, related))
            {
                return null;
            }
            return answer;
        }

        /// <summary>Register content, or -1 for an address the unit does not have</summary>
        private static int ReadRegister(DeviceNode unit, int reg)
        {
            if (reg < PARAM_END)
            {
                uint item = Item(unit, reg);
                return (int)(((reg & 1) == 0) ? (item >> 16) : (item & 0xFFFF));
            }
            if (reg >= CLOCK_START && reg < CLOCK_END)
            {
                byte[] clock = ClockImage(unit);
                return (clock[(reg - CLOCK_START) * 2] << 8) | clock[(reg - CLOCK_START) * 2 + 1];
            }
            if (reg >= MODEL_START && reg < MODEL_END)
            {
                byte[] name = new byte[(MODEL_END - MODEL_START) * 2];
                byte[] model = Encoding.ASCII.GetBytes(unit.Model);
                Array.Copy(model, name, Math.Min(model.Length, name.Length));
                return (name[(reg - MODEL_START) * 2] << 8) | name[(reg - MODEL_START) * 2 + 1];
            }
            if (reg >= VERSION_START && reg < STATUS_START)
            {
                return (int)((reg == VERSION_START) ? (DeviceNode.VERSION >> 16) : (DeviceNode.VERSION & 0xFFFF));
            }
            if (reg >= STATUS_START && reg < STATUS_END)
            {
                return (reg == STATUS_START && unit.Stopped) ? 1 : 0;
            }
            if (reg >= OPERATION_START && reg < OPERATION_END)
            {
                return (reg == OPERATION_START) ? unit.LastInstruction : unit.LastRelated;
            }
            return -1;
        }

        /// <summary>The 32-bit value a register below 8000 belongs to</summary>
        private static uint Item(DeviceNode unit, int reg)
        {
            if (reg < RECORD_START)
            {
                return unit.ReadLive(reg / 2);
            }
            if (reg < PARAM_START)
            {
                return unit.ReadRecord(1, (reg - RECORD_START) / 2);
            }
            return unit.ReadParam(0, (reg - PARAM_START) / 2);
        }

        /// <summary>Clock as 00 yy MM dd 00 00 HH mm</summary>
        private static byte[] ClockImage(DeviceNode unit)
        {
            DateTime now = unit.Clock;
            return new byte[] { 0, (byte)(now.Year % 100), (byte)now.Month, (byte)now.Day, 0, 0, (byte)now.Hour, (byte)now.Minute };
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
