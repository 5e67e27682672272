/*
 * Builds Modbus RTU request frames and checks the reply to one request. A caller fills
 * SendDataStruct and calls Build for the bytes to send. It then puts the reply into RecvBuffer and
 * calls Analyze, which rebuilds RecvDataStruct according to the request's ProcessKind and returns
 * an ErrState. Build and Analyze must see the same SendDataStruct, because Analyze compares the
 * reply's address and function code with it. FrameEndCheck lets a receive loop tell when a frame
 * is complete, and the static CRC helpers serve both directions.
 */
using System;
using System.Linq;

namespace Omron.EasyKM.Library.Common.Communications.Protocol
{
    /// <summary>
    /// Modbus(RTU)プロトコルクラス
    /// </summary>
    public class Modbus
    {
        /// <summary>異常応答のファンクションコードビット</summary>
        private const byte EXCEPTION_FUNCTION_BIT = 0x80;

        #region プロパティ

        /// <summary>
        /// 送信情報クラス構造体
        /// </summary>
        public ModbusSendData SendDataStruct
        {
            get { return _sendDataStruct; }
            set { _sendDataStruct = value; }
        }
        /// <summary>送信情報クラス構造体</summary>
        private ModbusSendData _sendDataStruct;

        /// <summary>
        /// 送信バッファプロパティ
        /// </summary>
        public byte[] SendBuffer
        {
            get { return _sendBuffer; }
            set { _sendBuffer = value; }
        }
        /// <summary>送信バッファ</summary>
        private byte[] _sendBuffer;

        /// <summary>
        /// 受信情報クラス構造体
        /// </summary>
        public ModbusRecvData RecvDataStruct
        {
            get { return _recvDataStruct; }
            set { _recvDataStruct = value; }
        }
        /// <summary>受信情報クラス構造体</summary>
        private ModbusRecvData _recvDataStruct;

        /// <summary>
        /// 受信バッファプロパティ
        /// </summary>
        public byte[] RecvBuffer
        {
            get { return _recvBuffer; }
            set { _recvBuffer = value; }
        }
        /// <summary>受信バッファ</summary>
        private byte[] _recvBuffer;

        #endregion

        #region メソッド

        /// <summary>
        /// Modbusコマンドフレームを作成（スレーブ＋ファンクション＋データ＋CRC下位＋CRC上位）
        /// </summary>
        public byte[] Build()
        {
            // The CRC is computed over the whole array from GetDataArray.
            byte[] frame = this.SendDataStruct.GetDataArray();
            ushort crc = CRCCalculates(frame, frame.Length);
            // The low byte goes first: a CRC of 0x1234 appends 0x34 and then 0x12, so a 6-byte
            // array becomes an 8-byte frame. The result is also kept in SendBuffer.
            this.SendBuffer = frame.Concat(new byte[] { (byte)(crc & 0xFF), (byte)(crc >> 8) }).ToArray();
            return this.SendBuffer;
        }

        /// <summary>
        /// Modbus応答フレームの規格判定
        /// </summary>
        /// <returns>異常の種別</returns>
        public CommunicationConfig.ErrState Analyze()
        {
            // A new object on every call, so fields from an earlier reply never survive into an
            // error result.
            this.RecvDataStruct = new ModbusRecvData();

            // ブロードキャストは応答なし
            if (this.SendDataStruct.SlaveAddress == 0)
            {
                // Slave address 0 returns None without looking at RecvBuffer at all.
                return CommunicationConfig.ErrState.None;
            }

            byte[] buf = this.RecvBuffer;
            // Five bytes is the shortest reply: address, function, one byte and two CRC bytes. A
            // null buffer, a shorter one or one whose CRC fails all give ResponseErr.
            if (buf == null || buf.Length < 5 || !GetCRC(buf))
            {
                return CommunicationConfig.ErrState.ResponseErr;
            }

            // Address and function are stored before the checks below, so a caller can see what
            // arrived even when the result is ResponseErr.
            this.RecvDataStruct.SlaveAddress = buf[0];
            this.RecvDataStruct.FunctionCode = buf[1];

            if (buf[0] != this.SendDataStruct.SlaveAddress)
            {
                return CommunicationConfig.ErrState.ResponseErr;
            }

            // 異常応答
            if (buf[1] == (this.SendDataStruct.FunctionCode | EXCEPTION_FUNCTION_BIT))
            {
                // An exception reply carries the request's function code with the top bit set,
                // e.g. 0x83 for a 0x03 request. This test has to come before the equality test
                // below, which would reject it. The exception code is kept in ErrCode.
                this.RecvDataStruct.ErrCode = buf[2];
                return AnalyzeExceptionCode(buf[2]);
            }

            if (buf[1] != this.SendDataStruct.FunctionCode)
            {
                return CommunicationConfig.ErrState.ResponseErr;
            }

            switch (this.SendDataStruct.ProcessKind)
            {
                case CommunicationConfig.ModbusProcessKind.VariableRead:
                case CommunicationConfig.ModbusProcessKind.ParamRead:
                case CommunicationConfig.ModbusProcessKind.AttributeRead:
                case CommunicationConfig.ModbusProcessKind.CtrlStateRead:
                case CommunicationConfig.ModbusProcessKind.TimeInfoRead:
                    // 読み出し応答（バイト数＋データ）
                    if (buf.Length != buf[2] + 5)
                    {
                        // A read reply is address, function, byte count, the data and two CRC
                        // bytes. A count of 4 therefore needs exactly 9 bytes, and any other
                        // length is ResponseErr.
                        return CommunicationConfig.ErrState.ResponseErr;
                    }
                    this.RecvDataStruct.ByteCount = buf[2];
                    // The data starts after the byte count; which field receives it depends on
                    // ProcessKind.
                    byte[] data = buf.Skip(3).Take(buf[2]).ToArray();
                    switch (this.SendDataStruct.ProcessKind)
                    {
                        case CommunicationConfig.ModbusProcessKind.AttributeRead:
                            this.RecvDataStruct.Form = data;
                            break;
                        case CommunicationConfig.ModbusProcessKind.CtrlStateRead:
                            this.RecvDataStruct.Status = data;
                            break;
                        case CommunicationConfig.ModbusProcessKind.TimeInfoRead:
                            // 00 yy MM dd 00 00 HH mm
                            if (data.Length < 8)
                            {
                                // A time reply with fewer than eight data bytes fails and leaves
                                // the date fields unset.
                                return CommunicationConfig.ErrState.ResponseErr;
                            }
                            // Bytes 0, 4 and 5 of the layout are skipped.
                            this.RecvDataStruct.Year = data[1];
                            this.RecvDataStruct.Month = data[2];
                            this.RecvDataStruct.Day = data[3];
                            this.RecvDataStruct.Hour = data[6];
                            this.RecvDataStruct.Minute = data[7];
                            break;
                        default:
                            // Variable and parameter reads keep the raw data bytes.
                            this.RecvDataStruct.ReadData = data;
                            break;
                    }
                    break;
                case CommunicationConfig.ModbusProcessKind.EchobackTest:
                    // エコーバック試験
                    this.RecvDataStruct.TestData = buf.Skip(2).Take(buf.Length - 4).ToArray();
                    break;
                default:
                    // 書き込み応答（開始アドレス＋要素数）
                    if (buf.Length < 8)
                    {
                        // Every other ProcessKind is handled as a write, whose reply holds
                        // address, function, start address, count and CRC. Replies longer than 8
                        // bytes pass, and the extra bytes are not read.
                        return CommunicationConfig.ErrState.ResponseErr;
                    }
                    // Both two-byte fields are kept in the order the bytes were received.
                    this.RecvDataStruct.WriteStartAddress = new byte[] { buf[2], buf[3] };
                    this.RecvDataStruct.Elements = new byte[] { buf[4], buf[5] };
                    break;
            }
            return CommunicationConfig.ErrState.None;
        }

        /// <summary>
        /// 異常コードの規格判定
        /// </summary>
        private static CommunicationConfig.ErrState AnalyzeExceptionCode(byte errCode)
        {
            // Codes 1 to 3 point at the request and 4 at the device; any other code falls back to
            // ResponseErr.
            switch (errCode)
            {
                case 0x01:
                case 0x02:
                case 0x03:
                    // 不正ファンクション・アドレス・データ
                    return CommunicationConfig.ErrState.SendCommandErr;
                case 0x04:
                    // スレーブ装置異常
                    return CommunicationConfig.ErrState.UnitOpeErr;
                default:
                    return CommunicationConfig.ErrState.ResponseErr;
            }
        }

        /// <summary>
        /// CRCの値の判定（末尾2バイトが下位・上位の順のCRC-16）
        /// </summary>
        public static bool GetCRC(byte[] frame)
        {
            // At least one byte besides the two CRC bytes is required.
            if (frame.Length < 3)
            {
                return false;
            }
            // The CRC is computed over all but the last two bytes and compared with them, low byte
            // first.
            ushort crc = CRCCalculates(frame, frame.Length - 2);
            return frame[frame.Length - 2] == (byte)(crc & 0xFF) && frame[frame.Length - 1] == (byte)(crc >> 8);
        }

        /// <summary>
        /// CRC-16の値の計算（多項式0xA001、初期値0xFFFF）
        /// </summary>
        public static ushort CRCCalculates(byte[] value, int length)
        {
            // Only the first length bytes are read, so a length of 0 returns the start value
            // 0xFFFF.
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= value[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    // Each of the eight steps per byte shifts right one bit and XORs in 0xA001
                    // when the bit shifted out was 1.
                    crc = (ushort)(((crc & 0x0001) != 0) ? ((crc >> 1) ^ 0xA001) : (crc >> 1));
                }
            }
            return crc;
        }

        /// <summary>
        /// フレーム終端チェック
        /// </summary>
        /// <param name="frame"></param>
        /// <returns></returns>
        public bool FrameEndCheck(byte[] frame)
        {
            // Fewer than 5 bytes is never a complete frame, whatever the function code.
            if (frame == null || frame.Length < 5)
            {
                return false;
            }
            // 異常応答は5バイト固定
            if ((frame[1] & EXCEPTION_FUNCTION_BIT) != 0)
            {
                // An exception reply counts as complete at 5 bytes; its CRC is left to Analyze.
                return frame.Length >= 5;
            }
            // 読み出し応答はバイト数から長さが決まる
            if (frame[1] == 0x03 || frame[1] == 0x04)
            {
                // For function codes 0x03 and 0x04 the frame is complete once it holds the byte
                // count plus 5, e.g. 7 bytes when the count is 2. Extra bytes do not make it
                // incomplete.
                return frame.Length >= frame[2] + 5;
            }
            // Other replies have no length field, so a matching CRC over the bytes so far is taken
            // as the end of the frame.
            return GetCRC(frame);
        }

        #endregion
    }
}
