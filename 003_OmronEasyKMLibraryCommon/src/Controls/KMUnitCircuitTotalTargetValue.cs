/*
 * Builds one unit's block of rows for editing its four targets, which are stored in DataSet tables
 * keyed by the unit number. A single unit gets one row over the stored string. A multi-circuit
 * unit gets one row for each power terminal marked in use, and each row is bound to a position in
 * the comma-separated lists. The target properties rebuild each list by writing the edited boxes
 * back over the loaded values, so positions without a row pass through. CheckInput reports the
 * first invalid box. Any edit sets EditFlg and raises ValueChanged.
 */
#region using
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.Utility;
#endregion

namespace Omron.EasyKM.Library.Common.Controls
{
    /// <summary>
    /// 目標値設定（積算電力量・ユニット/回路）→ユニット1台分の目標値
    /// </summary>
    /// <remarks>
    /// 単体ユニットは UNIT_REGULAR/MINUTE/HOUR/DAY の値をそのまま1行で、複数回路ユニットは
    /// 端子の Order 位置ごとのカンマ区切り一覧から、使用中の電力端子の分だけ行を表示する。
    /// </remarks>
    public partial class KMUnitCircuitTotalTargetValue : UserControl
    {
        #region 定数定義
        /// <summary>単体ユニットの機種種別</summary>
        private const string TYPE_SINGLE = "0";

        /// <summary>区切り文字</summary>
        private const char CHAR_COMMA = ',';

        /// <summary>目標値のセクション（定期計測、30分、1時間、1日の順）</summary>
        private static readonly string[] TARGET_SECTIONS = new string[] { "UNIT_REGULAR", "UNIT_MINUTE", "UNIT_HOUR", "UNIT_DAY" };

        /// <summary>目標値テキストボックスのコントロール名（セクションの順、{0}は行番号）</summary>
        private static readonly string[] TXTTARGET_CONTROLNAMES = new string[] { "txtRegularTarget_{0}", "txtMinutesTarget_{0}", "txtHourTarget_{0}", "txtDayTarget_{0}" };

        #region 入力制限定義
        /// <summary>目標値の整数部の最大桁数</summary>
        private const int INTEGER_PART_MAX = 7;

        /// <summary>積算目標値の小数部の最大桁数</summary>
        private const int FRACTION_PART_INTEGRAL_MAX = 1;

        /// <summary>目標値の下限</summary>
        private const decimal TARGET_MIN = 0.0m;

        /// <summary>積算目標値の上限</summary>
        private const decimal TARGET_INTEGRAL_MAX = 9999999.9m;
        #endregion

        #region 座標
        /// <summary>行のY軸開始位置</summary>
        private const int CONTROL_Y_LOCATION = 8;

        /// <summary>1行の高さ</summary>
        private const int CONTROL_HEIGHT = 23;

        /// <summary>回路番号ラベルのX軸開始位置</summary>
        private const int LBLCIRCUITNO_X_LOCATION = 4;

        /// <summary>回路名称ラベルのX軸開始位置</summary>
        private const int LBLCIRCUITNAME_X_LOCATION = 99;

        /// <summary>目標値テキストボックスのX軸開始位置（定期計測、30分、1時間、1日の順）</summary>
        private static readonly int[] TXTTARGET_X_LOCATIONS = new int[] { 292, 371, 452, 531 };

        /// <summary>目標値テキストボックスのサイズ</summary>
        private static readonly Size TXTTARGET_SIZE = new Size(70, 19);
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
            // Handlers receive this control, not the text box that changed.
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }
        #endregion

        #region メンバ変数
        /// <summary>ユニット番号</summary>
        private string _unitNo;

        /// <summary>機種種別</summary>
        private string _type;

        /// <summary>計測点数（行数）</summary>
        private int _measurePoint;

        /// <summary>入力値変更フラグ</summary>
        private bool _editFlg;

        /// <summary>入力エラーのコントロール</summary>
        private Control _focusControl;

        /// <summary>読込んだ目標値（セクションごと。複数回路は端子位置ごとの一覧）</summary>
        private string[][] _targets = new string[TARGET_SECTIONS.Length][];

        /// <summary>行ごとの目標値テキストボックス</summary>
        private List<TextBox[]> _rowBoxes = new List<TextBox[]>();

        /// <summary>行ごとの端子位置（Order）</summary>
        private List<int> _rowOrders = new List<int>();

        /// <summary>行ごとの端子番号</summary>
        private List<string> _rowTerminalNos = new List<string>();
        #endregion

        #region プロパティ
        /// <summary>
        /// ユニット番号（"01"形式）
        /// </summary>
        public string UnitNo
        {
            get { return _unitNo; }
        }

        /// <summary>
        /// 機種種別（"0":単体）
        /// </summary>
        public string Type
        {
            get { return _type; }
        }

        /// <summary>
        /// 計測点数（目標値の行数）
        /// </summary>
        public int MeasurePoint
        {
            get { return _measurePoint; }
        }

        /// <summary>
        /// 入力値変更フラグ
        /// </summary>
        public bool EditFlg
        {
            get { return _editFlg; }
            // The constructor sets this from tabSwitched, and any later text change sets it to
            // true.
            set { _editFlg = value; }
        }

        /// <summary>
        /// 入力エラーのあったコントロール（CheckInputで設定）
        /// </summary>
        public Control FocusControl
        {
            get { return _focusControl; }
            set { _focusControl = value; }
        }

        /// <summary>
        /// 定期計測の目標値
        /// </summary>
        public string RegularTarget
        {
            // The indexes 0 to 3 follow TARGET_SECTIONS: regular, 30 minutes, 1 hour, 1 day.
            get { return this.CreateTarget(0); }
        }

        /// <summary>
        /// 30分の目標値
        /// </summary>
        public string MinutesTarget
        {
            get { return this.CreateTarget(1); }
        }

        /// <summary>
        /// 1時間の目標値
        /// </summary>
        public string HourTarget
        {
            get { return this.CreateTarget(2); }
        }

        /// <summary>
        /// 1日の目標値
        /// </summary>
        public string DayTarget
        {
            get { return this.CreateTarget(3); }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// ユニット/回路積算目標値　コンストラクタ
        /// </summary>
        /// <param name="strUnitNo">ユニット番号（"01"形式）</param>
        /// <param name="dsKMInf">計測設定情報のデータセット</param>
        /// <param name="strType">機種種別（"0":単体）</param>
        /// <param name="dtTerminalInfo">端子情報のテーブル（複数回路ユニットのみ参照）</param>
        /// <param name="tabSwitched">タブ切替え後の再表示（作業用の値を表示するため、入力チェックの対象とする）</param>
        public KMUnitCircuitTotalTargetValue(string strUnitNo, ref DataSet dsKMInf, string strType, ref DataTable dtTerminalInfo, bool tabSwitched)
        {
            // This must run first, because the lines below write to lblUnitNo, lblUnitName and the
            // panels it creates.
            this.InitializeComponent();

            this._unitNo = strUnitNo;
            this._type = strType;
            this.lblUnitNo.Text = strUnitNo;
            // Each table is read at row 0, with the unit number as the column name.
            this.lblUnitName.Text = dsKMInf.Tables["UNIT_NAME"].Rows[0][strUnitNo].ToString();

            for (int k = 0; k < TARGET_SECTIONS.Length; k++)
            {
                // This is wrapped as a one-element array, so a single unit can be indexed at order
                // 0 in the same way as a per-terminal list.
                this._targets[k] = new string[] { dsKMInf.Tables[TARGET_SECTIONS[k]].Rows[0][strUnitNo].ToString() };
            }

            if (strType == TYPE_SINGLE)
            {
                // Order 0 binds the one row to the whole stored string, so an unedited value comes
                // back unchanged from CreateTarget.
                this.CreateRow(string.Empty, string.Empty, string.Empty, 0);
            }
            else
            {
                // Entry n is "1" when the terminal at Order n is in use.
                string[] terminalUse = dsKMInf.Tables["TERMINAL_USE"].Rows[0][strUnitNo].ToString().Split(CHAR_COMMA);
                // 一覧は端子ごとに1項目（TERMINAL_USEと同じ並び）
                for (int k = 0; k < TARGET_SECTIONS.Length; k++)
                {
                    // For example, "10,,5" splits into {"10","","5"}. If TERMINAL_USE has four
                    // entries, it is padded to four, and an unedited join gives "10,,5,". A longer
                    // list is kept whole, so its extra entries survive in the output.
                    this._targets[k] = this._targets[k][0].Split(CHAR_COMMA);
                    if (this._targets[k].Length < terminalUse.Length)
                    {
                        // The padding entries are null, so their boxes start empty and they join
                        // as empty text.
                        Array.Resize(ref this._targets[k], terminalUse.Length);
                    }
                }

                // 使用中の電力端子のみ
                foreach (DataRow drTerminal in dtTerminalInfo.Rows)
                {
                    // Order indexes both terminalUse and the target lists, so it must be below the
                    // length of TERMINAL_USE.
                    int order = System.Convert.ToInt32(drTerminal["Order"].ToString());
                    // Terminals that are not power, or not in use, get no row, and their values
                    // stay in _targets untouched.
                    if (drTerminal["ElectricPower"].ToString() == "1" && terminalUse[order] == "1")
                    {
                        // Rows appear in the order of dtTerminalInfo's rows, not sorted by Order.
                        // The circuit number text is a language resource looked up by NoId.
                        this.CreateRow(
                            drTerminal["No"].ToString(),
                            LanguageDefineStorage.GetInstance().GetResource(drTerminal["NoId"].ToString()).Value,
                            drTerminal["Name"].ToString(),
                            order);
                    }
                }
            }
            // This can be 0 for a multi-circuit unit with no power terminal in use.
            this._measurePoint = this._rowBoxes.Count;
            // A redisplay after a tab switch counts as edited from the start, so its working
            // values get checked.
            this._editFlg = tabSwitched;

            // 行数に合わせて高さを変更
            this.pnlTarget.Height = (Math.Max(this._measurePoint, 1) * CONTROL_HEIGHT) + 6;
            // The line above keeps at least one row of height even with no rows. For example, 3
            // rows give 3*23+6 = 75, and the control is 77 so that both panels sit at y=1 with a
            // 1px border.
            this.pnlUnit.Height = this.pnlTarget.Height;
            this.Height = this.pnlTarget.Height + 2;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 目標値の行を生成する
        /// </summary>
        /// <param name="terminalNo">端子番号</param>
        /// <param name="circuitNoText">回路番号の表示文字列</param>
        /// <param name="circuitName">回路名称</param>
        /// <param name="order">端子位置（単体は0）</param>
        private void CreateRow(string terminalNo, string circuitNoText, string circuitName, int order)
        {
            // This uses the row count before this row is added, so row 0 sits at y 8 and row 2 at
            // y 54.
            int locationY = (this._rowBoxes.Count * CONTROL_HEIGHT) + CONTROL_Y_LOCATION;

            Label lblCircuitNo = new Label();
            lblCircuitNo.AutoSize = true;
            lblCircuitNo.Text = circuitNoText;
            lblCircuitNo.Location = new Point(LBLCIRCUITNO_X_LOCATION, locationY);
            this.pnlTarget.Controls.Add(lblCircuitNo);

            Label lblCircuitName = new Label();
            lblCircuitName.AutoEllipsis = true;
            // The width is 292-99-4 = 189, so the name stops before the first text box, and
            // AutoEllipsis cuts longer names.
            lblCircuitName.Size = new Size(TXTTARGET_X_LOCATIONS[0] - LBLCIRCUITNAME_X_LOCATION - 4, 16);
            lblCircuitName.Text = circuitName;
            lblCircuitName.Location = new Point(LBLCIRCUITNAME_X_LOCATION, locationY - 2);
            this.pnlTarget.Controls.Add(lblCircuitName);

            TextBox[] boxes = new TextBox[TARGET_SECTIONS.Length];
            for (int k = 0; k < TARGET_SECTIONS.Length; k++)
            {
                TextBox txtTarget = new TextBox();
                // Names are 1-based with two digits, so the second row's day box is
                // "txtDayTarget_02".
                txtTarget.Name = string.Format(TXTTARGET_CONTROLNAMES[k], (this._rowBoxes.Count + 1).ToString("D2"));
                txtTarget.Size = TXTTARGET_SIZE;
                txtTarget.MaxLength = 9;
                txtTarget.TextAlign = HorizontalAlignment.Right;
                // Order selects this row's entry in each section's list, and a single unit always
                // uses 0.
                txtTarget.Text = this._targets[k][order];
                // The -3 offset lines the box up with the labels placed at locationY.
                txtTarget.Location = new Point(TXTTARGET_X_LOCATIONS[k], locationY - 3);
                // 初期値の設定後に登録するので、読込みでは編集フラグが立たない
                txtTarget.TextChanged += new EventHandler(txtTarget_TextChanged);
                this.pnlTarget.Controls.Add(txtTarget);
                boxes[k] = txtTarget;
            }

            // These three lists are kept in step, with one index per row. CreateTarget and
            // CheckInput pair them by that index.
            this._rowBoxes.Add(boxes);
            this._rowOrders.Add(order);
            this._rowTerminalNos.Add(terminalNo);
        }

        /// <summary>
        /// セクションの目標値を組み立てる（複数回路は表示していない端子の値をそのまま残す）
        /// </summary>
        /// <param name="section">セクションの位置</param>
        /// <returns>目標値</returns>
        private string CreateTarget(int section)
        {
            // Cloning leaves the loaded values in _targets intact, so each call builds from the
            // originals.
            string[] targets = (string[])this._targets[section].Clone();
            for (int i = 0; i < this._rowBoxes.Count; i++)
            {
                // For example, loaded {"10","","5"} and one row at order 2 with text "7" give
                // "10,,7".
                targets[this._rowOrders[i]] = this._rowBoxes[i][section].Text;
            }
            return string.Join(CHAR_COMMA.ToString(), targets);
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <param name="strErrTarget">エラー時のメッセージ引数（ユニット番号[, 端子番号]）</param>
        /// <returns>true:入力エラーあり</returns>
        public bool CheckInput(ref string[] strErrTarget)
        {
            // Rows are checked in display order and boxes in section order, and the check stops at
            // the first failure. strErrTarget is only assigned when an error is found. A true
            // result means an error.
            for (int i = 0; i < this._rowBoxes.Count; i++)
            {
                foreach (TextBox txtTarget in this._rowBoxes[i])
                {
                    // The integral limits allow one fraction digit and a maximum of 9999999.9.
                    if (!CheckTargetFormat(txtTarget.Text, FRACTION_PART_INTEGRAL_MAX, TARGET_INTEGRAL_MAX))
                    {
                        this._focusControl = txtTarget;
                        if (this._type == TYPE_SINGLE)
                        {
                            // A single unit's row has no terminal number, so the message gets only
                            // the unit number.
                            strErrTarget = new string[] { this._unitNo };
                        }
                        else
                        {
                            strErrTarget = new string[] { this._unitNo, this._rowTerminalNos[i] };
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 目標値の書式チェック（空は目標値なしとして正常）
        /// </summary>
        /// <param name="strValue">目標値</param>
        /// <param name="fractionMax">小数部の最大桁数</param>
        /// <param name="maxValue">上限値</param>
        /// <returns>true:正常</returns>
        internal static bool CheckTargetFormat(string strValue, int fractionMax, decimal maxValue)
        {
            if (strValue.Length == 0)
            {
                // An empty box means no target and is accepted.
                return true;
            }

            decimal targetValue;
            // The text is parsed with the current culture. A negative value may parse, but the
            // range check at the end rejects it.
            if (!decimal.TryParse(strValue, out targetValue))
            {
                return false;
            }

            // 整数部7桁、小数部は指定桁数まで
            int point = strValue.IndexOf(".");
            // Without a point the whole length is the integer part: "1234567" passes and
            // "12345678" fails.
            if (point < 0)
            {
                if (strValue.Length > INTEGER_PART_MAX)
                {
                    return false;
                }
            }
            else if (point > INTEGER_PART_MAX || strValue.Length - point - 1 > fractionMax)
            {
                // With a point, its index is the integer-digit count: "1234567.8" passes, and
                // "123.45" fails when fractionMax is 1. Text that passes the format check must
                // then fall between TARGET_MIN and maxValue.
                return false;
            }

            // 範囲チェック
            return TARGET_MIN <= targetValue && targetValue <= maxValue;
        }

        /// <summary>
        /// 目標値の変更時に編集フラグをセットして通知する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTarget_TextChanged(object sender, EventArgs e)
        {
            // The flag is set before the event, so handlers already see EditFlg as true.
            this._editFlg = true;
            this.OnValueChanged(sender, e);
        }
        #endregion
    }
}
