/*
 * Holds the two header bytes, slave address and function code, that the send and receive message
 * classes inherit and write first when they build a frame.
 */
namespace Omron.EasyKM.Library.Common.Communications.Protocol
{
    /// <summary>
    /// Modbus通信用のベース構造体のクラスです。
    /// </summary>
    public class ModbusBaseStruct
    {
        #region 変数
        private byte _slaveAddress;
        private byte _functionCode;
        #endregion

        #region プロパティ
        public byte SlaveAddress
        {
            get { return _slaveAddress; }
            set { _slaveAddress = value; }
        }

        public byte FunctionCode
        {
            get { return _functionCode; }
            set { _functionCode = value; }
        }
        #endregion


        #region コンストラクタ
        /// <summary>
        /// Both header bytes start at zero until the caller sets them.
        /// </summary>
        public ModbusBaseStruct()
        {
            SlaveAddress = 0;
            FunctionCode = 0;
        }
        #endregion

    }
}
