/*
 * Shows one row for a unit parameter: an item name label, one input that is a text box, a combo
 * box or a panel of generated radio buttons, and an optional explanation to the right of or below
 * the input. Setting ControlType or Items rebuilds the choices through SetItems and then runs
 * LayoutControls. LayoutControls shows only the active input, wraps the radio buttons, places the
 * explanation and sizes the row to fit. Setting Explanation or ExpPosition reruns only the layout.
 * Value reads and writes whichever input is active. Changes in each input reach ValueChanged; for
 * radio buttons, only the newly checked button reports.
 */
#region using
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.Utility;
#endregion

namespace Omron.EasyKM.Library.Common.Controls
{
    /// <summary>
    /// ユニット設定→パラメータ1項目分の設定行（項目名、入力、説明）
    /// </summary>
    /// <remarks>
    /// 入力は ControlType に応じてテキストボックス、コンボボックス、ラジオボタンのいずれか。
    /// Value はテキストボックスなら入力文字列（Format に従った表示値）、コンボボックスと
    /// ラジオボタンなら選択中の項目の KMListItem.Value（未選択は空文字）。
    /// Format、MaxValue、MinValue、RelationID、RelationCompare は保持するだけで、
    /// 値域と相関のチェックはパネル側が行う。
    /// </remarks>
    public partial class KMMachineSetting : UserControl
    {
        #region 列挙体
        /// <summary>
        /// 入力コントロールの種類
        /// </summary>
        public enum ControlTypeList
        {
            /// <summary>テキストボックス</summary>
            Text,

            /// <summary>コンボボックス</summary>
            Combo,

            /// <summary>ラジオボタン</summary>
            Radio,
        }

        /// <summary>
        /// 説明の表示位置
        /// </summary>
        public enum ExplanationPosition
        {
            /// <summary>入力の右側</summary>
            Right,

            /// <summary>入力の下側</summary>
            Bottom,
        }
        #endregion

        #region 定数定義

        #region 座標
        /// <summary>入力コントロールのX軸開始位置</summary>
        private const int INPUT_X_LOCATION = 200;

        /// <summary>入力コントロールのY軸開始位置</summary>
        private const int INPUT_Y_LOCATION = 3;

        /// <summary>入力と説明の間隔</summary>
        private const int EXPLANATION_MARGIN = 6;
        #endregion

        #region サイズ
        /// <summary>行の幅</summary>
        private const int CONTROL_WIDTH = 460;

        /// <summary>ラベルの最小の高さ</summary>
        private const int LABEL_HEIGHT = 16;
        #endregion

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
            // Nothing is raised without a handler, and handlers receive this row as sender rather
            // than the inner control.
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }
        #endregion

        #region メンバ変数
        /// <summary>入力コントロールの種類</summary>
        private ControlTypeList _controlType = ControlTypeList.Text;

        /// <summary>説明の表示位置</summary>
        private ExplanationPosition _expPosition = ExplanationPosition.Right;

        /// <summary>書式</summary>
        private string _format = string.Empty;

        /// <summary>相関チェックする項目のID</summary>
        private string _relationID = string.Empty;

        /// <summary>相関チェックの比較方法</summary>
        private string _relationCompare = string.Empty;

        /// <summary>最大値</summary>
        private decimal _maxValue;

        /// <summary>最小値</summary>
        private decimal _minValue;

        /// <summary>常に入力不可</summary>
        private bool _perpetuityEnabled;

        /// <summary>選択項目</summary>
        private KMListItem[] _items = new KMListItem[0];

        /// <summary>選択項目ごとのラジオボタン</summary>
        private List<RadioButton> _radioButtons = new List<RadioButton>();
        #endregion

        #region プロパティ
        /// <summary>
        /// 入力コントロールの種類
        /// </summary>
        public ControlTypeList ControlType
        {
            get { return _controlType; }
            set
            {
                // Order matters here. SetItems needs the new type to decide whether _items go into
                // the combo or into new radio buttons. LayoutControls measures those radio
                // buttons, so it must run after them.
                _controlType = value;
                this.SetItems();
                this.LayoutControls();
            }
        }

        /// <summary>
        /// 説明の表示位置
        /// </summary>
        public ExplanationPosition ExpPosition
        {
            get { return _expPosition; }
            set
            {
                _expPosition = value;
                this.LayoutControls();
            }
        }

        /// <summary>
        /// 項目名
        /// </summary>
        public string ItemName
        {
            get { return this.lblItemName.Text; }
            set { this.lblItemName.Text = value; }
        }

        /// <summary>
        /// 説明
        /// </summary>
        public string Explanation
        {
            get { return this.lblExplanation.Text; }
            set
            {
                // The layout is rerun because null or empty text hides the explanation, and any
                // other text can change the row height when it wraps.
                this.lblExplanation.Text = value;
                this.LayoutControls();
            }
        }

        /// <summary>
        /// 値（テキストボックスは入力文字列、コンボボックスとラジオボタンは選択中の項目の値）
        /// </summary>
        public string Value
        {
            get
            {
                switch (_controlType)
                {
                    case ControlTypeList.Combo:
                        // A null selection is returned as the empty string, so the Combo case
                        // never yields null.
                        object selected = this.cmbValue.KMSelectedValue;
                        return (selected == null) ? string.Empty : selected.ToString();
                    case ControlTypeList.Radio:
                        // Buttons in one panel are mutually exclusive, so the first checked one is
                        // the selection; its Tag holds the KMListItem set in SetItems.
                        foreach (RadioButton rdo in _radioButtons)
                        {
                            if (rdo.Checked)
                            {
                                return ((KMListItem)rdo.Tag).Value;
                            }
                        }
                        // No checked button, including the case of an empty item list, gives the
                        // empty string.
                        return string.Empty;
                    default:
                        // The text box is also the answer for any type other than Combo and Radio.
                        return this.txtValue.Text;
                }
            }
            set
            {
                switch (_controlType)
                {
                    case ControlTypeList.Combo:
                        // Matching the string to an entry is left to the KMSelectedValue setter of
                        // KMCombo.
                        this.cmbValue.KMSelectedValue = value;
                        break;
                    case ControlTypeList.Radio:
                        // 一致する項目がなければどれも選択しない
                        foreach (RadioButton rdo in _radioButtons)
                        {
                            // Every button is assigned, so a null or unmatched value unchecks them
                            // all. Example: with item values "0" and "1", the value "1" checks the
                            // second button and unchecks the first. Only the newly checked button
                            // raises ValueChanged.
                            rdo.Checked = (value != null && ((KMListItem)rdo.Tag).Value == value);
                        }
                        break;
                    default:
                        this.txtValue.Text = value;
                        break;
                }
            }
        }

        /// <summary>
        /// 書式（KMSetup_Param の InputFormat）
        /// </summary>
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }

        /// <summary>
        /// 相関チェックする項目のID
        /// </summary>
        public string RelationID
        {
            get { return _relationID; }
            set { _relationID = value; }
        }

        /// <summary>
        /// 相関チェックの比較方法
        /// </summary>
        public string RelationCompare
        {
            get { return _relationCompare; }
            set { _relationCompare = value; }
        }

        /// <summary>
        /// 最大値
        /// </summary>
        public decimal MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        /// <summary>
        /// 最小値
        /// </summary>
        public decimal MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        /// <summary>
        /// 常に入力不可（true:設定ファイルで入力不可の項目）
        /// </summary>
        public bool PerpetuityEnabled
        {
            get { return _perpetuityEnabled; }
            set { _perpetuityEnabled = value; }
        }

        /// <summary>
        /// 選択項目（コンボボックス、ラジオボタン）
        /// </summary>
        public KMListItem[] Items
        {
            get { return _items; }
            set
            {
                // Assigning Items discards the previous combo entries and radio buttons, so any
                // earlier selection is lost. A null array only works while ControlType is Text,
                // because the Combo and Radio branches of SetItems iterate it.
                _items = value;
                this.SetItems();
                this.LayoutControls();
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KMMachineSetting()
        {
            this.InitializeComponent();
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 値を初期化（未入力、未選択）する
        /// </summary>
        public void InitializeValue()
        {
            // All three inputs are reset whatever ControlType is, so hidden inputs are cleared
            // too. The text box and combo raise ValueChanged if they held a value. Unchecking
            // radio buttons does not, because rdoValue_CheckedChanged reports only a checked
            // button.
            this.txtValue.Text = string.Empty;
            this.cmbValue.SelectedIndex = -1;
            foreach (RadioButton rdo in _radioButtons)
            {
                rdo.Checked = false;
            }
        }

        /// <summary>
        /// 選択項目を入力コントロールの種類に応じてコンボボックスかラジオボタンに設定する
        /// </summary>
        private void SetItems()
        {
            // Old choices are removed from both inputs first, so switching type leaves nothing in
            // the inactive one. Removed buttons are disposed here because the panel no longer
            // holds them and would not dispose them later.
            this.cmbValue.Items.Clear();
            foreach (RadioButton rdo in _radioButtons)
            {
                this.pnlRadio.Controls.Remove(rdo);
                rdo.Dispose();
            }
            _radioButtons.Clear();

            // In Text mode no choices are built, but _items is kept so a later switch to Combo or
            // Radio uses it.
            if (_controlType == ControlTypeList.Combo)
            {
                this.cmbValue.Items.AddRange(_items);
            }
            else if (_controlType == ControlTypeList.Radio)
            {
                foreach (KMListItem item in _items)
                {
                    RadioButton rdo = new RadioButton();
                    rdo.AutoSize = true;
                    rdo.Text = item.Text;
                    // Mono は表示前の AutoSize を反映しないので、大きさを明示する
                    rdo.Size = rdo.PreferredSize;
                    // The Tag lets Value read back KMListItem.Value from the checked button.
                    rdo.Tag = item;
                    // New buttons start unchecked, so building them raises no ValueChanged.
                    rdo.CheckedChanged += new EventHandler(rdoValue_CheckedChanged);
                    _radioButtons.Add(rdo);
                    this.pnlRadio.Controls.Add(rdo);
                }
            }
        }

        /// <summary>
        /// 入力コントロールと説明を配置し、行の高さを合わせる
        /// </summary>
        private void LayoutControls()
        {
            Control input;
            switch (_controlType)
            {
                case ControlTypeList.Combo:
                    input = this.cmbValue;
                    break;
                case ControlTypeList.Radio:
                    input = this.pnlRadio;
                    break;
                default:
                    input = this.txtValue;
                    break;
            }
            // Exactly one input is visible afterwards. The other two keep whatever they hold, but
            // Value ignores them.
            this.txtValue.Visible = (input == this.txtValue);
            this.cmbValue.Visible = (input == this.cmbValue);
            this.pnlRadio.Visible = (input == this.pnlRadio);

            // A null or empty explanation counts as none: its label is hidden and takes no space.
            bool hasExplanation = !string.IsNullOrEmpty(this.lblExplanation.Text);
            bool expRight = hasExplanation && _expPosition == ExplanationPosition.Right;

            // ラジオボタンは横に並べ、入らなければ次の行に折り返す（説明が右側なら説明の幅を残す）
            if (input == this.pnlRadio)
            {
                // Worked width: 460 - 200 = 260 pixels for the buttons. With a right-side
                // explanation measuring 80 pixels, this drops to 260 - 6 - 80 = 174.
                int maxWidth = CONTROL_WIDTH - INPUT_X_LOCATION;
                if (expRight)
                {
                    maxWidth -= EXPLANATION_MARGIN + TextRenderer.MeasureText(this.lblExplanation.Text, this.lblExplanation.Font).Width;
                }
                int x = 0;
                int y = 0;
                int lineHeight = 0;
                int width = 0;
                foreach (RadioButton rdo in _radioButtons)
                {
                    Size size = rdo.Size;
                    // A button wraps only if it would pass maxWidth and is not the first on its
                    // line, so a button wider than maxWidth is still placed at x 0 on a line of
                    // its own. Example: with maxWidth 174 and 70-pixel buttons, the first two sit
                    // at x 0 and 76. The third would end at 152 + 70 = 222, which exceeds 174, so
                    // it wraps.
                    if (x != 0 && x + size.Width > maxWidth)
                    {
                        x = 0;
                        y += lineHeight;
                        lineHeight = 0;
                    }
                    rdo.Location = new Point(x, y);
                    // EXPLANATION_MARGIN doubles as the gap between buttons. The width calculation
                    // below subtracts it again so that the gap after the last button is not
                    // counted.
                    x += size.Width + EXPLANATION_MARGIN;
                    lineHeight = Math.Max(lineHeight, size.Height);
                    width = Math.Max(width, x - EXPLANATION_MARGIN);
                }
                // With the explanation on the right, the panel shrinks to the buttons' real width
                // so the explanation follows them directly; otherwise it takes the full width. The
                // height is the bottom of the last line, with a floor of 16, so an empty item list
                // still gives a 16-pixel panel.
                this.pnlRadio.Size = new Size(expRight ? width : maxWidth, Math.Max(y + lineHeight, LABEL_HEIGHT));
            }

            // The row height starts at the visible input's bottom plus 3 pixels; the explanation
            // may extend it.
            int height = input.Bottom + INPUT_Y_LOCATION;
            this.lblExplanation.Visible = hasExplanation;
            if (hasExplanation)
            {
                Rectangle bounds;
                if (expRight)
                {
                    int x = input.Right + EXPLANATION_MARGIN;
                    // A right-side explanation starts 6 pixels after the input, aligns with the
                    // item name's top and takes the rest of the 460-pixel row. Example: a text box
                    // ending at 300 gives x 306 and width 154.
                    bounds = new Rectangle(x, this.lblItemName.Top, CONTROL_WIDTH - x, 0);
                }
                else
                {
                    // Below the input, the explanation starts at x 200 and may use 260 pixels of
                    // width.
                    bounds = new Rectangle(INPUT_X_LOCATION, input.Bottom + INPUT_Y_LOCATION, CONTROL_WIDTH - INPUT_X_LOCATION, 0);
                }
                // 説明は幅に合わせて折り返す
                Size textSize = TextRenderer.MeasureText(this.lblExplanation.Text, this.lblExplanation.Font,
                    new Size(bounds.Width, 0), TextFormatFlags.WordBreak);
                // The height comes from the word-wrapped measurement at the chosen width, with a
                // floor of 16, so a long explanation makes the label and the row taller.
                bounds.Height = Math.Max(textSize.Height, LABEL_HEIGHT);
                this.lblExplanation.Bounds = bounds;
                height = Math.Max(height, bounds.Bottom + INPUT_Y_LOCATION);
            }
            // The width stays at 460; only the height follows the content.
            this.Size = new Size(CONTROL_WIDTH, height);
        }
        #endregion

        #region イベント
        /// <summary>
        /// 値テキストボックスのTextChangedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            this.OnValueChanged(sender, e);
        }

        /// <summary>
        /// 値コンボボックスのSelectedIndexChangedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnValueChanged(sender, e);
        }

        /// <summary>
        /// ラジオボタンのCheckedChangedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoValue_CheckedChanged(object sender, EventArgs e)
        {
            // 選択が移るとき、外れた側と選ばれた側の両方で発生するので選ばれた側だけ通知する
            if (((RadioButton)sender).Checked)
            {
                this.OnValueChanged(sender, e);
            }
        }
        #endregion
    }
}
