/*
 * Holds one unit's editable row on the unit settings screen: delete and target checkboxes, a name
 * box, and machine-type and Ether-unit combos. The designer wires all five inputs to
 * Value_Changed, which sets EditFlg and raises ValueChanged. As a result, property setters that
 * change an input's value mark the row as edited just as user input does. Combo values go in and
 * out as strings through KMCombo.KMSelectedValue, and an unselected combo reads as an empty
 * string. Blank hides the inputs while the row keeps its place and size.
 */
#region using
using System;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.Utility;
#endregion

namespace Omron.EasyKM.Library.Common.Controls
{
    /// <summary>
    /// 環境設定（ユニット設定）→ユニット1台分の行
    /// </summary>
    /// <remarks>
    /// 値が変わると（画面操作でもプロパティ設定でも）編集フラグを立てて ValueChanged を通知する。
    /// 読込み直後の編集フラグは呼び出し側で落とす。
    /// </remarks>
    public partial class KMUnitInfomation : UserControl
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
            // Listeners get this row as the sender rather than the input that changed, so they can
            // read every property from it.
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }
        #endregion

        #region メンバ変数
        /// <summary>ユニット番号</summary>
        private int _unitNo;

        /// <summary>入力値変更フラグ</summary>
        private bool _editFlg;

        /// <summary>空白行フラグ</summary>
        private bool _blank;

        /// <summary>機種リスト</summary>
        private KMListItem[] _machineTypeItems;

        /// <summary>Ether機器リスト</summary>
        private KMListItem[] _etherUnitItems;
        #endregion

        #region プロパティ
        /// <summary>
        /// ユニット番号（2桁で表示する）
        /// </summary>
        public int UnitNo
        {
            get { return _unitNo; }
            set
            {
                _unitNo = value;
                // D2 pads to at least two digits: 5 shows as "05", while 123 stays "123". The
                // stored number itself is not padded.
                this.lblUnitNo.Text = value.ToString("D2");
            }
        }

        /// <summary>
        /// ユニット名称
        /// </summary>
        public string UnitName
        {
            get { return this.txtUnitName.Text; }
            set { this.txtUnitName.Text = value; }
        }

        /// <summary>
        /// 計測対象フラグ
        /// </summary>
        public bool TargetFlg
        {
            get { return this.chkTarget.Checked; }
            set { this.chkTarget.Checked = value; }
        }

        /// <summary>
        /// 削除フラグ
        /// </summary>
        public bool DeleteFlg
        {
            get { return this.chkDelete.Checked; }
            set { this.chkDelete.Checked = value; }
        }

        /// <summary>
        /// 機種（選択項目の値、未選択は空文字）
        /// </summary>
        public string MachineType
        {
            // A null selection is returned as an empty string, so callers never get null from this
            // property.
            get { return SelectedValue(this.cmbMachineType); }
            set { this.cmbMachineType.KMSelectedValue = value; }
        }

        /// <summary>
        /// Ether機器番号（選択項目の値、未選択は空文字）
        /// </summary>
        public string EtherUnit
        {
            get { return SelectedValue(this.cmbEtherUnit); }
            set { this.cmbEtherUnit.KMSelectedValue = value; }
        }

        /// <summary>
        /// 機種コンボの項目
        /// </summary>
        public KMListItem[] MachineTypeItems
        {
            get { return _machineTypeItems; }
            set
            {
                // The array is kept as given, so the getter returns the same instance. SetItems
                // then refills the combo while keeping its current value.
                _machineTypeItems = value;
                SetItems(this.cmbMachineType, value);
            }
        }

        /// <summary>
        /// Ether機器コンボの項目
        /// </summary>
        public KMListItem[] EtherUnitItems
        {
            get { return _etherUnitItems; }
            set
            {
                _etherUnitItems = value;
                SetItems(this.cmbEtherUnit, value);
            }
        }

        /// <summary>
        /// 入力値変更フラグ
        /// </summary>
        public bool EditFlg
        {
            get { return _editFlg; }
            // Value_Changed sets this to true on any input change, and it stays true until a
            // caller writes false.
            set { _editFlg = value; }
        }

        /// <summary>
        /// 空白行（入力項目を表示しない）
        /// </summary>
        public bool Blank
        {
            get { return _blank; }
            set
            {
                _blank = value;
                // Only the inner panel is hidden. The control keeps its size and light gray
                // background, and the hidden inputs keep their values.
                this.pnlBack.Visible = !value;
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// ユニット情報行　コンストラクタ
        /// </summary>
        public KMUnitInfomation()
        {
            this.InitializeComponent();
        }
        #endregion

        #region メソッド
        /// <summary>
        /// ユニット名称にフォーカスを設定する
        /// </summary>
        public void SetForcus_UnitName()
        {
            // While the row is Blank, the name box sits on a hidden panel, so Focus cannot move
            // focus to it.
            this.txtUnitName.Focus();
        }

        /// <summary>
        /// 機種にフォーカスを設定する
        /// </summary>
        public void SetForcus_MachineType()
        {
            this.cmbMachineType.Focus();
        }

        /// <summary>
        /// コンボの選択値を取得する（未選択は空文字）
        /// </summary>
        /// <param name="combo">コンボ</param>
        /// <returns>選択値</returns>
        private static string SelectedValue(KMCombo combo)
        {
            object value = combo.KMSelectedValue;
            return (value == null) ? string.Empty : value.ToString();
        }

        /// <summary>
        /// コンボの項目を入れ替える（選択中の値は残す）
        /// </summary>
        /// <param name="combo">コンボ</param>
        /// <param name="items">項目</param>
        private static void SetItems(KMCombo combo, KMListItem[] items)
        {
            // The value is read before Clear, because clearing the items drops the selection. It
            // is then restored by value rather than by index, so the new list may order its items
            // differently.
            object value = combo.KMSelectedValue;
            combo.Items.Clear();
            if (items != null)
            {
                combo.Items.AddRange(items);
            }
            combo.KMSelectedValue = value;
        }

        /// <summary>
        /// 各入力項目の変更時に編集フラグをセットして通知する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Value_Changed(object sender, EventArgs e)
        {
            // The flag is set before listeners run, so a ValueChanged handler already sees EditFlg
            // as true.
            this._editFlg = true;
            this.OnValueChanged(sender, e);
        }
        #endregion
    }
}
