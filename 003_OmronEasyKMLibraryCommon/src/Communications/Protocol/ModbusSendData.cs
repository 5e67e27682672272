/*
 * Carries an outgoing Modbus request, made of the inherited header bytes and a payload array. The
 * process number, process kind, extraction info and kind string describe the request but are not
 * written into the frame that GetDataArray builds.
 */
using System.Linq;

namespace Omron.EasyKM.Library.Common.Communications.Protocol
{
    public class ModbusSendData : ModbusBaseStruct
    {

        #region 変数
        private byte[] _data;
        private CommunicationConfig.ProcessNo _processNo;
        private CommunicationConfig.ModbusProcessKind _processKind;
        private CommunicationConfig.ExtractInfo _extractInfo;
        private string _modbusKind;
        #endregion

        #region プロパティ
        public byte[] Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public CommunicationConfig.ProcessNo ProcessNo
        {
            get { return _processNo; }
            set { _processNo = value; }
        }

        public CommunicationConfig.ModbusProcessKind ProcessKind
        {
            get { return _processKind; }
            set { _processKind = value; }
        }

        public CommunicationConfig.ExtractInfo ExtractInfo
        {
            get { return _extractInfo; }
            set { _extractInfo = value; }
        }

        public string ModbusKind
        {
            get { return _modbusKind; }
            set { _modbusKind = value; }
        }

        #endregion


        #region コンストラクタ
        public ModbusSendData() : base()
        {
            // Only Data gets a starting value; it has to stay non-null because GetDataArray
            // concatenates it.
            this.Data = (byte[])new byte[0];
        }
        #endregion



        #region functions

        public byte[] GetDataArray()
        {
            // The local array has the same name as the field and hides it, so the payload is read
            // through the Data property. For example SlaveAddress 1, FunctionCode 6 and four Data
            // bytes give a six-byte frame.
            byte[] _data = new byte[2];
            _data[0] = this.SlaveAddress;
            _data[1] = this.FunctionCode;
            _data = _data.Concat(this.Data).ToArray();
            return _data;
        }

        #endregion

    }
}
