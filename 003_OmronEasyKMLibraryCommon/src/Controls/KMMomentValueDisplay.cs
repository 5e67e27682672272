/*
 * Shows one unit or circuit as a small panel: a numbered name line, an optional circuit line, the
 * instantaneous value in large type and an optional target line. Each setter stores its field and
 * then re-runs the Show methods whose output depends on it, so the labels follow the fields in
 * whatever order the caller sets them. ShowTerminalName ends by calling ShowName, because the
 * tooltip built there copies the terminal label's text. The owner-drawn tooltip is sized in Popup
 * and painted in Draw, both with the separately settable tooltip font.
 */
#region using
using System;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace Omron.EasyKM.Library.Common.Controls
{
    /// <summary>
    /// モニタリング画面 瞬時値タブの瞬時値表示パネル（1ユニットまたは1回路分）
    /// </summary>
    /// <remarks>
    /// 名称（ユニット、回路）、瞬時値、ターゲット値を表示する。
    /// 通信異常時は瞬時値の代わりに異常文字列を赤地で表示し、
    /// ターゲット値超過時は瞬時値を赤字で表示する。
    /// </remarks>
    public partial class KMMomentValueDisplay : UserControl
    {
        #region 定数定義

        /// <summary>番号の書式（2桁）</summary>
        private const string NO_FORMAT = "00";

        /// <summary>番号と名称の区切り</summary>
        private const string NAME_SEPARATOR = ":";

        /// <summary>ツールチップの余白</summary>
        private const int TOOLTIP_MARGIN = 4;

        #endregion

        #region フィールド

        /// <summary>ユニットNo</summary>
        private int nUnitNo;

        /// <summary>回路No（0:回路なしのユニット）</summary>
        private int nCircuitNo;

        /// <summary>ユニット名</summary>
        private String szUnitName;

        /// <summary>ユニット名の前に付ける文字</summary>
        private String szNamePrefix;

        /// <summary>回路（端子）名</summary>
        private String szTerminalName;

        /// <summary>回路（端子）名の前に付ける文字</summary>
        private String szTerminalNamePrefix;

        /// <summary>ターゲット値の見出し</summary>
        private String szTargetTitle;

        /// <summary>通信異常時の表示文字列</summary>
        private String szErrorString;

        /// <summary>ツールチップの前に付ける文字</summary>
        private String szToolTipPrefix;

        /// <summary>ツールチップのフォント</summary>
        private Font fntToolTip;

        /// <summary>計測対象</summary>
        private bool bMeasurement;

        /// <summary>ターゲット値検知有効</summary>
        private bool bTarget;

        /// <summary>通信異常</summary>
        private bool bError;

        /// <summary>ターゲット値</summary>
        private decimal dTargetValue;

        /// <summary>瞬時値</summary>
        private decimal dMomentValue;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KMMomentValueDisplay()
        {
            InitializeComponent();

            this.nUnitNo = 0;
            this.nCircuitNo = 0;
            this.szUnitName = String.Empty;
            this.szNamePrefix = String.Empty;
            this.szTerminalName = String.Empty;
            this.szTerminalNamePrefix = String.Empty;
            this.szTargetTitle = String.Empty;
            this.szErrorString = String.Empty;
            this.szToolTipPrefix = String.Empty;
            // The tooltip starts with the control's own font; ToolTipFontName later replaces it,
            // taking size and style from this.Font rather than from the previous tooltip font.
            this.fntToolTip = this.Font;
            this.bMeasurement = true;
            this.bTarget = false;
            this.bError = false;
            this.dTargetValue = 0;
            this.dMomentValue = 0;

            // The designer leaves sample text such as "01:WWWW..." and "0" in the labels; these
            // calls overwrite it from the defaults above, and with circuit number 0 the terminal
            // line is hidden.
            ShowName();
            ShowTerminalName();
            ShowMomentValue();
            ShowTarget();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// ユニットNo
        /// </summary>
        public int UnitNo
        {
            get { return this.nUnitNo; }
            set
            {
                this.nUnitNo = value;
                ShowName();
            }
        }

        /// <summary>
        /// 回路No（0:回路なしのユニット。1以上で回路名の行を表示する）
        /// </summary>
        public int CircuitNo
        {
            get { return this.nCircuitNo; }
            set
            {
                this.nCircuitNo = value;
                // ShowTerminalName also re-runs ShowName, so the tooltip gains or loses its
                // terminal line when the number crosses 0.
                ShowTerminalName();
            }
        }

        /// <summary>
        /// ユニット名
        /// </summary>
        public String UnitName
        {
            set
            {
                this.szUnitName = value;
                ShowName();
            }
        }

        /// <summary>
        /// ユニット名の前に付ける文字
        /// </summary>
        public String NamePrefix
        {
            set
            {
                this.szNamePrefix = value;
                ShowName();
            }
        }

        /// <summary>
        /// ユニット名のフォント名
        /// </summary>
        public String NameFontName
        {
            // Only the face name changes; size and style are copied from the label's current font.
            set { this.lblName.Font = new Font(value, this.lblName.Font.Size, this.lblName.Font.Style); }
        }

        /// <summary>
        /// 回路（端子）名
        /// </summary>
        public String TerminalName
        {
            set
            {
                this.szTerminalName = value;
                ShowTerminalName();
            }
        }

        /// <summary>
        /// 回路（端子）名の前に付ける文字
        /// </summary>
        public String TerminalNamePrefix
        {
            set
            {
                this.szTerminalNamePrefix = value;
                ShowTerminalName();
            }
        }

        /// <summary>
        /// 回路（端子）名のフォント名
        /// </summary>
        public String TerminalNameFontName
        {
            set { this.lblTerminalName.Font = new Font(value, this.lblTerminalName.Font.Size, this.lblTerminalName.Font.Style); }
        }

        /// <summary>
        /// 計測対象（falseの場合は灰色で表示する）
        /// </summary>
        public bool Measurement
        {
            get { return this.bMeasurement; }
            set
            {
                // Both the name colour and the value colour depend on this flag, so both lines are
                // redrawn.
                this.bMeasurement = value;
                ShowName();
                ShowMomentValue();
            }
        }

        /// <summary>
        /// ターゲット値検知有効（trueの場合ターゲット値を表示し、超過を赤字で示す）
        /// </summary>
        public bool Target
        {
            get { return this.bTarget; }
            set
            {
                this.bTarget = value;
                // The red-over-target colour depends on the flag and on the target value, so the
                // value line is recoloured as well.
                ShowTarget();
                ShowMomentValue();
            }
        }

        /// <summary>
        /// ターゲット値
        /// </summary>
        public decimal TargetValue
        {
            get { return this.dTargetValue; }
            set
            {
                this.dTargetValue = value;
                // Example: with Target on and a value of 95, lowering the target from 100 to 90
                // turns the value red without a new MomentValue.
                ShowTarget();
                ShowMomentValue();
            }
        }

        /// <summary>
        /// ターゲット値の見出し
        /// </summary>
        public String TargetTitle
        {
            set
            {
                this.szTargetTitle = value;
                ShowTarget();
            }
        }

        /// <summary>
        /// ターゲット値のフォント名
        /// </summary>
        public String TargetFontName
        {
            set { this.lblTarget.Font = new Font(value, this.lblTarget.Font.Size, this.lblTarget.Font.Style); }
        }

        /// <summary>
        /// 通信異常時に瞬時値の代わりに表示する文字列
        /// </summary>
        public String ErrorString
        {
            set
            {
                this.szErrorString = value;
                ShowMomentValue();
            }
        }

        /// <summary>
        /// 瞬時値（異常文字列）のフォント名
        /// </summary>
        public String MomentFontName
        {
            // Size and style are kept, so the bold 15.75 pt value font stays bold after the face
            // changes.
            set { this.lblMomentValue.Font = new Font(value, this.lblMomentValue.Font.Size, this.lblMomentValue.Font.Style); }
        }

        /// <summary>
        /// ツールチップの前に付ける文字
        /// </summary>
        public String ToolTipPrefix
        {
            set
            {
                this.szToolTipPrefix = value;
                // The tooltip text is built in ShowName, so the new prefix appears only after this
                // rebuild.
                ShowName();
            }
        }

        /// <summary>
        /// ツールチップのフォント名
        /// </summary>
        public String ToolTipFontName
        {
            // Nothing is redrawn here: Popup and Draw read fntToolTip each time the tooltip opens,
            // so the next tooltip uses the new font.
            set { this.fntToolTip = new Font(value, this.Font.Size, this.Font.Style); }
        }

        /// <summary>
        /// 通信異常（trueの場合、瞬時値の代わりに異常文字列を赤地で表示する）
        /// </summary>
        public bool Error
        {
            get { return this.bError; }
            set
            {
                this.bError = value;
                ShowMomentValue();
            }
        }

        /// <summary>
        /// 瞬時値
        /// </summary>
        public decimal MomentValue
        {
            get { return this.dMomentValue; }
            set
            {
                this.dMomentValue = value;
                ShowMomentValue();
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// ユニット名とツールチップの表示
        /// </summary>
        private void ShowName()
        {
            // "ユニット名の前置き" + "01" + ":" + "ユニット名"
            this.lblName.Text = this.szNamePrefix + this.nUnitNo.ToString(NO_FORMAT) + NAME_SEPARATOR + this.szUnitName;
            // Unmeasured items are grayed, matching the value colour chosen in ShowMomentValue.
            // Example: prefix "U", unit 1 and name "Main" give "U01:Main"; "00" pads to at least
            // two digits, so 123 stays "123".
            this.lblName.ForeColor = this.bMeasurement ? Color.Black : Color.DarkGray;

            // The tooltip shows the whole name, which the labels cut with an ellipsis when it is
            // long; a circuit row adds its terminal line.
            String toolTip = this.szToolTipPrefix + this.nUnitNo.ToString(NO_FORMAT) + NAME_SEPARATOR + this.szUnitName;
            // Circuit number 0 marks a unit without circuits, so only a positive number adds the
            // terminal label's text, which ShowTerminalName must already have refreshed.
            if (this.nCircuitNo > 0)
            {
                toolTip = toolTip + Environment.NewLine + this.lblTerminalName.Text;
            }
            // A tooltip is registered per control, so it is set on the panel and on every label
            // inside it; otherwise hovering a label would show nothing.
            this.ttipMomentValue.SetToolTip(this.pnlBack, toolTip);
            foreach (Control ctrl in this.pnlBack.Controls)
            {
                this.ttipMomentValue.SetToolTip(ctrl, toolTip);
            }
        }

        /// <summary>
        /// 回路（端子）名の表示（回路Noが1以上の場合のみ）
        /// </summary>
        private void ShowTerminalName()
        {
            // The text is built even while the line is hidden, so it is ready when the circuit
            // number becomes positive; e.g. prefix "C", circuit 2 and name "L1" give "C02:L1".
            this.lblTerminalName.Text = this.szTerminalNamePrefix + this.nCircuitNo.ToString(NO_FORMAT) + NAME_SEPARATOR + this.szTerminalName;
            this.lblTerminalName.Visible = (this.nCircuitNo > 0);
            // Must come after the text update, because ShowName copies lblTerminalName.Text into
            // the tooltip.
            ShowName();
        }

        /// <summary>
        /// ターゲット値の表示（ターゲット値検知有効の場合のみ）
        /// </summary>
        private void ShowTarget()
        {
            // Example: title "Target" and value 50 give "Target 50"; the text is kept current even
            // while the label is hidden.
            this.lblTarget.Text = this.szTargetTitle + " " + this.dTargetValue.ToString();
            this.lblTarget.Visible = this.bTarget;
        }

        /// <summary>
        /// 瞬時値の表示
        /// </summary>
        private void ShowMomentValue()
        {
            // The error state overrides measurement and target colouring: the message is shown in
            // black on a red panel.
            if (this.bError)
            {
                // 通信異常：異常文字列を赤地で表示
                this.lblMomentValue.Text = this.szErrorString;
                this.lblMomentValue.ForeColor = Color.Black;
                this.pnlBack.BackColor = Color.Red;
            }
            else
            {
                this.lblMomentValue.Text = this.dMomentValue.ToString();
                // Resetting the background here undoes the red panel left by an earlier error
                // state.
                this.pnlBack.BackColor = SystemColors.Menu;
                // The value turns red only when it is strictly above the target, the same test the
                // monitoring form uses to raise the target-value alarm.
                if (!this.bMeasurement)
                {
                    // An unmeasured item is grayed even when it is above the target, because this
                    // test comes first.
                    this.lblMomentValue.ForeColor = Color.DarkGray;
                }
                else if (this.bTarget && (this.dMomentValue > this.dTargetValue))
                {
                    // Strictly greater: with a target of 100, a value of 100 stays black and 100.5
                    // turns red.
                    this.lblMomentValue.ForeColor = Color.Red;
                }
                else
                {
                    this.lblMomentValue.ForeColor = Color.Black;
                }
            }
        }

        #endregion

        #region イベント

        /// <summary>
        /// ツールチップ表示前（ツールチップのフォントで大きさを決める）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ttipMomentValue_Popup(object sender, PopupEventArgs e)
        {
            // GetToolTip returns the text ShowName registered for the hovered control, and it is
            // measured with the tooltip font rather than the system tooltip font.
            Size sz = TextRenderer.MeasureText(this.ttipMomentValue.GetToolTip(e.AssociatedControl), this.fntToolTip);
            // The margin is added on each side: text measuring 120×12 gives a 128×20 tooltip.
            e.ToolTipSize = new Size(sz.Width + TOOLTIP_MARGIN * 2, sz.Height + TOOLTIP_MARGIN * 2);
        }

        /// <summary>
        /// ツールチップ描画（ツールチップのフォントで描く）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ttipMomentValue_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            // Drawing with the same font that Popup measured with keeps the text inside the size
            // set there; it is centred in both directions.
            TextRenderer.DrawText(e.Graphics, e.ToolTipText, this.fntToolTip, e.Bounds, SystemColors.InfoText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }

        #endregion
    }
}
