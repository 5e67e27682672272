/*
 * Shows one group's row of four target values (regular, 30 minutes, 1 hour, 1 day) next to its
 * two-digit number and name, and passes every edit on to the screen. The designer wires each text
 * box's TextChanged to Value_Changed, which goes through OnValueChanged and raises ValueChanged
 * with the row itself as sender. The target properties read and write the box text directly, with
 * no parsing. ErrorString puts one message on the tooltip of all four boxes.
 */
#region using
using System;
using System.Windows.Forms;
#endregion

namespace Omron.EasyKM.Library.Common.Controls
{
    /// <summary>
    /// 目標値設定（積算電力量・グループ）→グループ1行分の目標値
    /// </summary>
    /// <remarks>
    /// 入力値の書式チェックは画面側で行う。
    /// </remarks>
    public partial class KMTotalTargetValue : UserControl
    {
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
            // The sender argument is dropped, and this is passed instead, so handlers get the row
            // control rather than the text box that changed.
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }
        #endregion

        #region メンバ変数
        /// <summary>グループ番号</summary>
        private short _no;

        /// <summary>入力エラー時の表示文字列</summary>
        private string _errorString = string.Empty;
        #endregion

        #region プロパティ
        /// <summary>
        /// グループ番号（2桁で表示する）
        /// </summary>
        public short No
        {
            get { return _no; }
            set
            {
                _no = value;
                // "D2" pads to at least two digits: 3 shows as "03", and 123 stays "123".
                this.lblNo.Text = value.ToString("D2");
            }
        }

        /// <summary>
        /// グループ名称
        /// </summary>
        public string UnitGroupName
        {
            get { return this.lblUnitGroupName.Text; }
            set { this.lblUnitGroupName.Text = value; }
        }

        /// <summary>
        /// 定期計測の目標値
        /// </summary>
        public string RegularTarget
        {
            get { return this.txtRegularTarget.Text; }
            // Setting Text from code also fires the box's TextChanged, so loading a value raises
            // ValueChanged just as typing does.
            set { this.txtRegularTarget.Text = value; }
        }

        /// <summary>
        /// 30分の目標値
        /// </summary>
        public string MinutesTarget
        {
            get { return this.txtMinutesTarget.Text; }
            set { this.txtMinutesTarget.Text = value; }
        }

        /// <summary>
        /// 1時間の目標値
        /// </summary>
        public string HourTarget
        {
            get { return this.txtHourTarget.Text; }
            set { this.txtHourTarget.Text = value; }
        }

        /// <summary>
        /// 1日の目標値
        /// </summary>
        public string DayTarget
        {
            get { return this.txtDayTarget.Text; }
            set { this.txtDayTarget.Text = value; }
        }

        /// <summary>
        /// 入力エラー時の表示文字列（目標値入力欄のツールチップに表示する）
        /// </summary>
        public string ErrorString
        {
            get { return _errorString; }
            set
            {
                _errorString = value;
                // The same message is set on all four boxes, so hovering any of them shows it.
                this.ttpError.SetToolTip(this.txtRegularTarget, value);
                this.ttpError.SetToolTip(this.txtMinutesTarget, value);
                this.ttpError.SetToolTip(this.txtHourTarget, value);
                this.ttpError.SetToolTip(this.txtDayTarget, value);
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// グループ目標値行　コンストラクタ
        /// </summary>
        public KMTotalTargetValue()
        {
            // This creates the labels, text boxes and tooltip and wires their events, so no
            // property may be used before it runs.
            this.InitializeComponent();
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 目標値の変更通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Value_Changed(object sender, EventArgs e)
        {
            // This goes through the virtual OnValueChanged so that a derived class can change how
            // the event is raised.
            this.OnValueChanged(sender, e);
        }
        #endregion
    }
}
