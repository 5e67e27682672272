/*
 * Edits one remote device row: a name, four IP address parts and a port, with each text box
 * checked on every TextChanged. A valid text is stored as the new Before value and raised as
 * ValueChanged. An invalid one is rolled back to the stored Before value, which passes the check
 * because it equals that value. The property setters store the Before value before writing the
 * box, so values set in code are accepted as given. The IP address Before value is kept as one
 * dot-joined string and split per box when checked.
 */
#region using
using System;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.Utility;
#endregion

namespace Omron.EasyKM.Library.Common.Controls
{
    /// <summary>
    /// 環境設定（ネットワーク設定）→相手機器情報1行分
    /// </summary>
    /// <remarks>
    /// 入力制限（機器名称20バイト、IPアドレス各桁0～255の数字、ポート番号0～65535の数字）を
    /// 超えた入力は、変更前の値（Before～）に戻す。
    /// </remarks>
    public partial class KMEtherInfomation : UserControl
    {
        #region 定数定義
        /// <summary>機器名称の入力最大バイト</summary>
        private const int INPUT_MAXBYTE = 20;

        /// <summary>IPアドレス1桁の最大値</summary>
        private const int OCTET_MAX = 255;

        /// <summary>ポート番号の最大値</summary>
        private const int PORT_MAX = 65535;

        /// <summary>IPアドレスの区切り文字</summary>
        private const char CHAR_DOT = '.';
        #endregion

        #region イベント定義
        /// <summary>値が変更された</summary>
        public event EventHandler ValueChanged;
        #endregion

        #region イベントメソッド
        /// <summary>
        /// 値が変更されたイベントの発行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null)
            {
                // Raised with this control as sender, not the inner text box passed in, so
                // handlers see the whole row.
                ValueChanged(this, e);
            }
        }
        #endregion

        #region メンバ変数
        /// <summary>機器番号</summary>
        private int _etherNo;

        /// <summary>変更前の機器名称</summary>
        private string _beforeEtherName;

        /// <summary>変更前のIPアドレス（"1.2.3.4"形式）</summary>
        private string _beforeIPAddress;

        /// <summary>変更前のポート番号</summary>
        private string _beforePortNo;

        /// <summary>IPアドレス各桁のテキストボックス（上位から）</summary>
        private TextBox[] _octetBoxes;
        #endregion

        #region プロパティ
        /// <summary>
        /// 機器番号（2桁で表示する）
        /// </summary>
        public int EtherNo
        {
            get { return _etherNo; }
            set
            {
                _etherNo = value;
                // For example, 7 shows as "07".
                this.lblEtherNo.Text = value.ToString("D2");
            }
        }

        /// <summary>
        /// 機器名称
        /// </summary>
        public string EtherName
        {
            get { return this.txtEtherName.Text; }
            set
            {
                // Stored first so the TextChanged raised by the next line compares equal to it and
                // is accepted, even above 20 bytes.
                _beforeEtherName = value;
                this.txtEtherName.Text = value;
            }
        }

        /// <summary>
        /// IPアドレス上位1桁目
        /// </summary>
        public string IPOctet1
        {
            get { return this.txtIPOctet1.Text; }
            set { this.SetOctet(0, value); }
        }

        /// <summary>
        /// IPアドレス上位2桁目
        /// </summary>
        public string IPOctet2
        {
            get { return this.txtIPOctet2.Text; }
            set { this.SetOctet(1, value); }
        }

        /// <summary>
        /// IPアドレス下位3桁目
        /// </summary>
        public string IPOctet3
        {
            get { return this.txtIPOctet3.Text; }
            set { this.SetOctet(2, value); }
        }

        /// <summary>
        /// IPアドレス下位4桁目
        /// </summary>
        public string IPOctet4
        {
            get { return this.txtIPOctet4.Text; }
            set { this.SetOctet(3, value); }
        }

        /// <summary>
        /// ポート番号
        /// </summary>
        public string PortNo
        {
            get { return this.txtPortNo.Text; }
            set
            {
                // Same order as EtherName: the Before value is set first, so the following
                // TextChanged accepts the value.
                _beforePortNo = value;
                this.txtPortNo.Text = value;
            }
        }

        /// <summary>
        /// 変更前の機器名称
        /// </summary>
        public string BeforeEtherName
        {
            get { return _beforeEtherName; }
            // Changes only the rollback baseline and leaves the text box as it is.
            set { _beforeEtherName = value; }
        }

        /// <summary>
        /// 変更前のIPアドレス（"1.2.3.4"形式）
        /// </summary>
        public string BeforeIPAddress
        {
            get { return _beforeIPAddress; }
            // Parts missing from this string, or a null string, are treated as empty when an octet
            // is checked.
            set { _beforeIPAddress = value; }
        }

        /// <summary>
        /// 変更前のポート番号
        /// </summary>
        public string BeforePortNo
        {
            get { return _beforePortNo; }
            set { _beforePortNo = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 相手機器情報行　コンストラクタ
        /// </summary>
        public KMEtherInfomation()
        {
            this.InitializeComponent();
            // Built after InitializeComponent, because the boxes exist only then. The order here
            // gives each box its index, with 0 for the upper part.
            _octetBoxes = new TextBox[] { this.txtIPOctet1, this.txtIPOctet2, this.txtIPOctet3, this.txtIPOctet4 };
        }
        #endregion

        #region メソッド
        /// <summary>
        /// IPアドレスの1桁を設定する（設定値を変更前の値とする）
        /// </summary>
        /// <param name="index">桁（0始まり）</param>
        /// <param name="value">設定値</param>
        private void SetOctet(int index, string value)
        {
            // Substitutes the new part into what is shown now. With boxes "192","168","","" and
            // SetOctet(2, "1"), the Before value becomes "192.168.1.". The Text write then raises
            // TextChanged, which finds the box equal to its Before part.
            string[] octets = this.CurrentOctets();
            octets[index] = value;
            _beforeIPAddress = string.Join(CHAR_DOT.ToString(), octets);
            _octetBoxes[index].Text = value;
        }

        /// <summary>
        /// 表示中のIPアドレス各桁を取得する
        /// </summary>
        /// <returns>各桁の文字列</returns>
        private string[] CurrentOctets()
        {
            string[] octets = new string[_octetBoxes.Length];
            for (int i = 0; i < _octetBoxes.Length; i++)
            {
                octets[i] = _octetBoxes[i].Text;
            }
            return octets;
        }

        /// <summary>
        /// 空、または最大値以下の数字だけの文字列かを判定する
        /// </summary>
        /// <param name="text">判定する文字列</param>
        /// <param name="max">最大値</param>
        /// <returns>true:入力可</returns>
        private static bool IsNumberInRange(string text, int max)
        {
            // Only '0' to '9' pass, so signs, spaces and full-width digits are refused. With max
            // 255, "300" fails on range, "1a" fails on characters, and an empty text passes.
            foreach (char c in text)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            // 桁数はMaxLengthで制限しているためint変換で桁あふれしない
            return text.Length == 0 || int.Parse(text) <= max;
        }

        /// <summary>
        /// 入力不可の値を変更前の値に戻す
        /// </summary>
        /// <param name="box">対象テキストボックス</param>
        /// <param name="before">変更前の値</param>
        private static void RollBack(TextBox box, string before)
        {
            // Writing Text moves the caret, so its position is saved and put back afterwards. A
            // null Before value, as when nothing was ever set, restores an empty box.
            int curSelectionStart = box.SelectionStart;
            // 再度TextChangedが発生し、戻した値で通知される
            box.Text = (before == null) ? string.Empty : before;
            box.SelectionStart = curSelectionStart;
        }

        #region TextChangedイベント
        /// <summary>
        /// 機器名称テキストボックスのTextChangedイベント（20バイト超は戻す）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtEtherName_TextChanged(object sender, EventArgs e)
        {
            // A text over 20 bytes, as counted by StringUtility.GetByteLength, is kept only if it
            // equals the stored Before name.
            if (StringUtility.GetByteLength(this.txtEtherName.Text) > INPUT_MAXBYTE
                && this.txtEtherName.Text != _beforeEtherName)
            {
                RollBack(this.txtEtherName, _beforeEtherName);
                return;
            }
            // The accepted text becomes the baseline for the next rollback.
            _beforeEtherName = this.txtEtherName.Text;
            this.OnValueChanged(sender, e);
        }

        /// <summary>
        /// IPアドレステキストボックスのTextChangedイベント（数字以外、255超は戻す）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtIPOctet_TextChanged(object sender, EventArgs e)
        {
            TextBox box = (TextBox)sender;
            // Finds which part changed from the sender's place in _octetBoxes, so all four boxes
            // share this one handler.
            int index = Array.IndexOf(_octetBoxes, box);
            string[] before = (_beforeIPAddress == null) ? new string[0] : _beforeIPAddress.Split(CHAR_DOT);
            string beforeOctet = (index < before.Length) ? before[index] : string.Empty;

            // An invalid text equal to its Before part is accepted, so values set in code and
            // rolled-back values pass.
            if (!IsNumberInRange(box.Text, OCTET_MAX) && box.Text != beforeOctet)
            {
                RollBack(box, beforeOctet);
                return;
            }
            // Rebuilt from all four boxes rather than patched per part, so the baseline matches
            // what is shown.
            _beforeIPAddress = string.Join(CHAR_DOT.ToString(), this.CurrentOctets());
            this.OnValueChanged(sender, e);
        }

        /// <summary>
        /// ポート番号テキストボックスのTextChangedイベント（数字以外、65535超は戻す）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPortNo_TextChanged(object sender, EventArgs e)
        {
            // Same rule as the IP parts, with a limit of 65535. For example, "70000" is refused
            // and the Before port is restored.
            if (!IsNumberInRange(this.txtPortNo.Text, PORT_MAX) && this.txtPortNo.Text != _beforePortNo)
            {
                RollBack(this.txtPortNo, _beforePortNo);
                return;
            }
            _beforePortNo = this.txtPortNo.Text;
            this.OnValueChanged(sender, e);
        }
        #endregion

        #endregion
    }
}
