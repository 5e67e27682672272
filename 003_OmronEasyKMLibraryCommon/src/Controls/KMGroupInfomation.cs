/*
 * Provides one row of the group settings: a two-digit group number, an editable group name and a
 * delete check box, with changes reported through ValueChanged. The name is held to 20 bytes as
 * counted by StringUtility.GetByteLength. _beforeGroupName keeps the last accepted text. It is
 * refreshed when the box gains focus, when GroupName is set and after each accepted edit. Any edit
 * past the limit is reverted to it. Value_Changed forwards a change notification to the same
 * event.
 */
#region using
using System;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.Utility;
#endregion

namespace Omron.EasyKM.Library.Common.Controls
{
    /// <summary>
    /// 環境設定（グループ設定）→グループ名称1行分
    /// </summary>
    public partial class KMGroupInfomation : UserControl
    {
        #region 定数定義
        /// <summary>グループ名称の入力最大バイト</summary>
        private const int INPUT_MAXBYTE = 20;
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
            // Nothing is raised when no handler is attached. Handlers receive this row as sender,
            // not the inner text box or check box that changed.
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }
        #endregion

        #region メンバ変数
        /// <summary>グループ番号</summary>
        private int _groupNo;

        /// <summary>入力前のグループ名称（入力制限を超えたときに戻す値）</summary>
        private string _beforeGroupName;
        #endregion

        #region プロパティ
        /// <summary>
        /// グループ番号（2桁で表示する）
        /// </summary>
        public int GroupNo
        {
            get { return _groupNo; }
            set
            {
                _groupNo = value;
                // D2 pads to two digits, so 3 shows as "03" and 12 as "12"; 100 or more shows
                // every digit.
                this.lblGroupNo.Text = value.ToString("D2");
            }
        }

        /// <summary>
        /// グループ名称
        /// </summary>
        public string GroupName
        {
            get { return this.txtGroupName.Text; }
            set
            {
                // The baseline is set before Text, so the TextChanged fired by this assignment
                // sees text equal to _beforeGroupName. It therefore does not revert the value,
                // even one over 20 bytes, and it still raises ValueChanged.
                _beforeGroupName = value;
                this.txtGroupName.Text = value;
            }
        }

        /// <summary>
        /// 入力前のグループ名称
        /// </summary>
        public string BeforeGroupName
        {
            get { return _beforeGroupName; }
            set { _beforeGroupName = value; }
        }

        /// <summary>
        /// 削除フラグ
        /// </summary>
        public bool DeleteFlg
        {
            get { return this.chkDelete.Checked; }
            set { this.chkDelete.Checked = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// グループ名称行　コンストラクタ
        /// </summary>
        public KMGroupInfomation()
        {
            this.InitializeComponent();
        }
        #endregion

        #region メソッド
        /// <summary>
        /// グループ名称にフォーカスを設定する
        /// </summary>
        public void SetForcus_GroupName()
        {
            this.txtGroupName.Focus();
        }

        /// <summary>
        /// グループ名称テキストボックスのEnterイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtGroupName_Enter(object sender, EventArgs e)
        {
            // 変更前の値を格納
            _beforeGroupName = this.txtGroupName.Text;
        }

        /// <summary>
        /// 20バイトを超える入力を変更前の値に戻す、グループ名称テキストボックスのTextChangedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtGroupName_TextChanged(object sender, EventArgs e)
        {
            // A revert needs both an over-limit length and text that differs from the baseline, so
            // a baseline that is itself over the limit is kept. Example: with baseline "abc", an
            // edit reaching 21 bytes restores "abc". That assignment raises TextChanged again with
            // text equal to the baseline, so the second pass falls through and reports the
            // restored value.
            if (StringUtility.GetByteLength(this.txtGroupName.Text) > INPUT_MAXBYTE
                && this.txtGroupName.Text != _beforeGroupName)
            {
                // Assigning Text moves the caret, so its index is saved and put back. If the
                // restored text is shorter, the TextBox clamps the position to the text length.
                int curSelectionStart = this.txtGroupName.SelectionStart;
                // 再度TextChangedが発生し、戻した値で通知される
                this.txtGroupName.Text = (_beforeGroupName == null) ? string.Empty : _beforeGroupName;
                this.txtGroupName.SelectionStart = curSelectionStart;
                return;
            }
            // Accepted text becomes the new baseline, so the next over-limit edit returns to this
            // value.
            _beforeGroupName = this.txtGroupName.Text;
            this.OnValueChanged(sender, e);
        }

        /// <summary>
        /// 削除チェックの変更通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Value_Changed(object sender, EventArgs e)
        {
            this.OnValueChanged(sender, e);
        }
        #endregion
    }
}
