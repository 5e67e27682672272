/*
 * Collects the fields of a received Modbus reply and flattens them back into one byte array. The
 * constructor gives each array field an empty array and each date-time byte zero, so GetDataArray
 * can concatenate every part, and a part the caller never sets adds no bytes. Single-byte fields
 * are written only when they are nonzero.
 */
using System.Linq;

namespace Omron.EasyKM.Library.Common.Communications.Protocol
{
    public class ModbusRecvData : ModbusBaseStruct
    {

        #region 変数
        private byte _errCode;
        private byte _byteCount;
        /// <summary>
        /// Each array property starts as an empty array; a null assigned later would make the
        /// matching Concat call in GetDataArray throw.
        /// </summary>
        private byte[] _readStartAddress;
        private byte[] _writeStartAddress;
        private byte[] _readData;
        private byte[] _elements;
        private byte _year;
        private byte _month;
        private byte _day;
        private byte _hour;
        private byte _minute;
        private byte[] _form;
        private byte[] _status;
        private byte[] _testData;
        #endregion

        #region プロパティ
        public byte ErrCode
        {
            get { return _errCode; }
            set { _errCode = value; }
        }
        public byte ByteCount
        {
            get { return _byteCount; }
            set { _byteCount = value; }
        }
        public byte[] ReadStartAddress
        {
            get { return _readStartAddress; }
            set { _readStartAddress = value; }
        }
        public byte[] WriteStartAddress
        {
            get { return _writeStartAddress; }
            set { _writeStartAddress = value; }
        }
        public byte[] ReadData
        {
            get { return _readData; }
            set { _readData = value; }
        }
        public byte[] Elements
        {
            get { return _elements; }
            set { _elements = value; }
        }
        public byte[] TestData
        {
            get { return _testData; }
            set { _testData = value; }
        }
        public byte Year
        {
            get { return _year; }
            set { _year = value; }
        }
        public byte Month
        {
            get { return _month; }
            set { _month = value; }
        }
        public byte Day
        {
            get { return _day; }
            set { _day = value; }
        }
        public byte Hour
        {
            get { return _hour; }
            set { _hour = value; }
        }
        public byte Minute
        {
            get { return _minute; }
            set { _minute = value; }
        }
        public byte[] Form
        {
            get { return _form; }
            set { _form = value; }
        }
        public byte[] Status
        {
            get { return _status; }
            set { _status = value; }
        }
        #endregion


        #region コンストラクタ
        /// <summary>
        /// ErrCode is not assigned here and keeps the field default of zero, so it is left out of
        /// GetDataArray output until it is set.
        /// </summary>
        public ModbusRecvData() : base()
        {
            this.ByteCount = 0x00;
            this.ByteCount = 0x00;
            this.ReadStartAddress = (byte[])new byte[0];
            this.WriteStartAddress = (byte[])new byte[0];
            this.ReadData = (byte[])new byte[0];
            this.Elements = (byte[])new byte[0];
            this.TestData = (byte[])new byte[0];
            this.Year = 0x00;
            this.Month = 0x00;
            this.Day = 0x00;
            this.Hour = 0x00;
            this.Minute = 0x00;
            this.Status = (byte[])new byte[0];
            this.Form = (byte[])new byte[0];
        }
        #endregion



        #region functions

        /// <summary>
        /// 受信データの配列に変換して通常通り出力する
        /// </summary>
        /// <returns></returns>
        public byte[] GetDataArray()
        {
            // The frame always starts with the two inherited header bytes; everything after them
            // is appended in a fixed order, and each Concat produces a new array.
            byte[] data = new byte[2];
            data[0] = this.SlaveAddress;
            data[1] = this.FunctionCode;
            // A zero error code or byte count is treated as absent, and no byte is written for it.
            // For example SlaveAddress 1, FunctionCode 3, ByteCount 4 and four ReadData bytes give
            // a seven-byte array: 1, 3, 4, then the four data bytes.
            if (this.ErrCode != 0)
            {
                byte[] errData = new byte[1];
                errData[0] = this.ErrCode; 
                data = data.Concat(errData).ToArray();
            }
            if (this.ByteCount != 0)
            {
                byte[] byteCountData = new byte[1];
                byteCountData[0] = this.ByteCount; 
                data = data.Concat(byteCountData).ToArray();
            }

            // The array parts follow in this order whichever of them are filled; empty ones add
            // nothing, so where a part lands depends on which parts before it hold data.
            data = data.Concat(this.ReadStartAddress).ToArray();
            data = data.Concat(this.WriteStartAddress).ToArray();
            data = data.Concat(this.ReadData).ToArray();
            data = data.Concat(this.Elements).ToArray();
            data = data.Concat(this.TestData).ToArray();
            // The five date-time bytes are written together or not at all; one nonzero value, such
            // as Minute 5 with the rest zero, brings in all five, zeros included.
            byte[] ymdhm = { this.Year, this.Month, this.Day, this.Hour, this.Minute };
            if (ymdhm.Any(b => b != 0)) // コマンドNo.0401以降対応
            {
                data = data.Concat(ymdhm ).ToArray();
            }
            // Form and Status always come last, after the optional date-time block.
            data = data.Concat(this.Form).ToArray();
            data = data.Concat(this.Status).ToArray();
            return data;
        }

        #endregion

    }
}
