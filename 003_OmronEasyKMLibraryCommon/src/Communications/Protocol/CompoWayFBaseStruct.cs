/*
 * Holds the framing fields shared by CompoWayF frames: start byte, node number, sub address and
 * end byte. The constructor gives each field a defined starting value, and the property setters
 * simply replace them.
 */
namespace Omron.EasyKM.Library.Common.Communications.Protocol
{
    /// <summary>
    /// コンポウェイFコマンドのベースクラス
    /// </summary>
    public class CompoWayFBaseStruct
    {
        #region プロパティ

        /// <summary>
        /// ヘッダプロパティ
        /// </summary>
        public byte STX
        {
            get { return _stx; }
            set { _stx = value; }
        }
        /// <summary>ヘッダ　固定値</summary>
        private byte _stx;

        /// <summary>
        /// 機番プロパティ
        /// </summary>
        public string NodeNo
        {
            get { return _nodeNo; }
            set { _nodeNo = value; }
        }
        /// <summary>機番</summary>
        private string _nodeNo;

        /// <summary>
        /// 下位アドレスプロパティ
        /// </summary>
        public string SubAddress
        {
            get { return _subAddress; }
            set { _subAddress = value; }
        }
        /// <summary>下位アドレス</summary>
        private string _subAddress;

        /// <summary>
        /// フッタプロパティ
        /// </summary>
        public byte ETX
        {
            get { return _etx; }
            set { _etx = value; }
        }
        /// <summary>フッタ　固定値</summary>
        private byte _etx;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CompoWayFBaseStruct()
        {
            // The start and end bytes begin as the control codes 0x02 and 0x03.
            this.STX = 0x02;
            // Empty rather than null, so instance calls on NodeNo and SubAddress work before they
            // are assigned.
            this.NodeNo = string.Empty;
            this.SubAddress = string.Empty;
            // 0x03 is also the byte CompoWayF.FrameEndCheck searches for to find the end of a
            // frame.
            this.ETX = 0x03;
        }

        #endregion
    }
}
