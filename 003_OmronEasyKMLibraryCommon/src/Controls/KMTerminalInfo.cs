/*
 * Builds the settings row for one unit: unit number, name and kind, one phase-wire combo per
 * system that has terminals, and one line per terminal with a use check box and a name box. The
 * constructor reads the unit's column from the single-row UNIT_NAME, TERMINAL_USE and
 * TERMINAL_NAME tables and creates the terminal rows before the combos, which are filled from the
 * terminals' systems and IDs. SetWire selects the stored wires, after which UpdateTerminalState
 * disables and unchecks terminals the selected wire cannot measure. The properties turn the
 * controls back into comma-separated strings, CheckInput validates them, and every edit sets
 * EditFlg and raises ValueChanged.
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
    /// 環境設定（端子台名）→ユニット1台分の適用相線と端子の使用/名称
    /// </summary>
    /// <remarks>
    /// 適用相線は系統ごと（System "0"→1つ目、"1"→2つ目）にカンマ区切りで持つ。端子の並びは
    /// 端子情報の Order 順で、TERMINAL_USE / TERMINAL_NAME の一覧の位置と一致する。
    /// 選択中の相線で計測できない端子（適用相線情報に行がない端子）は使用できない。
    /// </remarks>
    public partial class KMTerminalInfo : UserControl
    {
        #region 定数定義
        /// <summary>区切り文字</summary>
        private const char CHAR_COMMA = ',';

        /// <summary>系統（適用相線の並び順）</summary>
        private static readonly string[] SYSTEMS = new string[] { "0", "1" };

        /// <summary>計測ブロック同期選択ありの値</summary>
        private const string MEASURE_BLOCK_SYN_SELECT_ON = "1";

        /// <summary>端子名称の入力最大バイト</summary>
        private const int INPUT_MAXBYTE = 20;

        #region リソースID
        /// <summary>相線1のリソースID</summary>
        private const string RES_ID_APP_PHASE_WIRE_1 = "IDB50027";

        /// <summary>相線2のリソースID</summary>
        private const string RES_ID_APP_PHASE_WIRE_2 = "IDB50028";

        /// <summary>測定用結線1のリソースID</summary>
        private const string RES_ID_MEASURE_SYN_BLOCK_1 = "IDB50029";

        /// <summary>測定用結線2のリソースID</summary>
        private const string RES_ID_MEASURE_SYN_BLOCK_2 = "IDB50030";

        /// <summary>相線種類（SubIDが相線の値）のリソースID</summary>
        private const string RES_ID_APP_PHASE_WIRE_TYPE = "IDB50031";
        #endregion

        #region メッセージID
        /// <summary>適用相線が未選択（引数：ユニット番号）</summary>
        private const string MSG_ID_PHASE_WIRE_UNSELECT = "MEB80001";

        /// <summary>端子名称が20バイト超（引数：ユニット番号、端子番号）</summary>
        private const string MSG_ID_TERMINAL_NAME_OVER = "MEB80002";
        #endregion

        #region 座標
        /// <summary>行のY軸開始位置</summary>
        private const int CONTROL_Y_LOCATION = 8;

        /// <summary>1行の高さ</summary>
        private const int CONTROL_HEIGHT = 23;

        /// <summary>相線ラベルのX軸開始位置</summary>
        private const int LBLWIRE_X_LOCATION = 343;

        /// <summary>相線コンボのX軸開始位置</summary>
        private const int CMBWIRE_X_LOCATION = 425;

        /// <summary>端子番号ラベルのX軸開始位置</summary>
        private const int LBLTERMINALNO_X_LOCATION = 4;

        /// <summary>使用チェックのX軸開始位置</summary>
        private const int CHKUSE_X_LOCATION = 109;

        /// <summary>端子名称テキストボックスのX軸開始位置</summary>
        private const int TXTNAME_X_LOCATION = 148;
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
            // The event is sent with this control as sender, not with the check box, text box or
            // combo that changed.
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

        /// <summary>SetWireで相線を設定中</summary>
        private bool _wireLoading;

        /// <summary>適用相線情報のテーブル</summary>
        private DataTable _wireInfo;

        /// <summary>系統ごとの相線コンボ（端子のない系統はnull）</summary>
        private KMCombo[] _wireCombos = new KMCombo[SYSTEMS.Length];

        /// <summary>端子ごとの端子情報管理ID</summary>
        private List<string> _terminalIds = new List<string>();

        /// <summary>端子ごとの系統</summary>
        private List<string> _terminalSystems = new List<string>();

        /// <summary>端子ごとの端子番号の表示文字列</summary>
        private List<string> _terminalNoTexts = new List<string>();

        /// <summary>端子ごとの使用チェック</summary>
        private List<CheckBox> _useChecks = new List<CheckBox>();

        /// <summary>端子ごとの名称テキストボックス</summary>
        private List<TextBox> _nameBoxes = new List<TextBox>();
        #endregion

        #region プロパティ
        /// <summary>
        /// ユニット番号
        /// </summary>
        public int UnitNo
        {
            get { return _unitNo; }
        }

        /// <summary>
        /// 入力値変更フラグ
        /// </summary>
        public bool EditFlg
        {
            get { return _editFlg; }
            // Value_Changed only ever sets the flag; clearing it, for example after saving, is
            // left to the caller through this setter.
            set { _editFlg = value; }
        }

        /// <summary>
        /// 端子の使用（"1"/"0"のカンマ区切り、端子の並び順）
        /// </summary>
        public string TerminalUse
        {
            get
            {
                // The per-terminal lists share one index, so position i here matches position i in
                // TerminalName and in the stored TERMINAL_USE value; e.g. checked, unchecked,
                // checked gives "1,0,1", and no terminals gives an empty string.
                string[] uses = new string[_useChecks.Count];
                for (int i = 0; i < _useChecks.Count; i++)
                {
                    uses[i] = _useChecks[i].Checked ? "1" : "0";
                }
                return string.Join(CHAR_COMMA.ToString(), uses);
            }
        }

        /// <summary>
        /// 端子名称（カンマ区切り、端子の並び順。名称中の区切り文字は置換する）
        /// </summary>
        public string TerminalName
        {
            get
            {
                string[] names = new string[_nameBoxes.Count];
                for (int i = 0; i < _nameBoxes.Count; i++)
                {
                    // Each name goes through ConvertNameToKeyword, the counterpart of the
                    // ConvertNameToSeparator call the constructor applies when it reads
                    // TERMINAL_NAME.
                    names[i] = StringUtility.ConvertNameToKeyword(_nameBoxes[i].Text);
                }
                return string.Join(CHAR_COMMA.ToString(), names);
            }
        }

        /// <summary>
        /// 適用相線（系統ごとのカンマ区切り）
        /// </summary>
        public string AppPhaseWire
        {
            get
            {
                string[] wires = this.CurrentWires();
                // count becomes one more than the highest system index that has a combo, so
                // trailing systems without terminals are dropped while an earlier one without a
                // combo keeps its empty place.
                int count = 0;
                for (int s = 0; s < _wireCombos.Length; s++)
                {
                    if (_wireCombos[s] != null)
                    {
                        count = s + 1;
                    }
                }
                string[] parts = new string[count];
                // Example: a combo only for system "1" with "3" selected gives ",3"; a combo only
                // for system "0" with "2" gives "2"; no combos give an empty string. An unselected
                // combo contributes an empty part.
                Array.Copy(wires, parts, count);
                return string.Join(CHAR_COMMA.ToString(), parts);
            }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 端子台名行　コンストラクタ
        /// </summary>
        /// <param name="unitNo">ユニット番号</param>
        /// <param name="dsKMInf">計測設定情報のデータセット</param>
        /// <param name="guiName">機種の表示名</param>
        /// <param name="measureBlockSynSelect">計測ブロック同期選択（"1":あり）</param>
        /// <param name="dataId">機種のデータ管理ID</param>
        /// <param name="dtTerminalInfo">端子情報のテーブル</param>
        /// <param name="dtWireInfo">適用相線情報のテーブル</param>
        public KMTerminalInfo(int unitNo, ref DataSet dsKMInf, string guiName, string measureBlockSynSelect, string dataId, ref DataTable dtTerminalInfo, ref DataTable dtWireInfo)
        {
            this.InitializeComponent();

            // Unit 3 becomes the column key "03"; each of the three settings tables is read from
            // its first row under that column.
            string key = unitNo.ToString("D2");
            this._unitNo = unitNo;
            this._wireInfo = dtWireInfo;
            this.lblUnitNo.Text = key;
            this.lblUnitName.Text = dsKMInf.Tables["UNIT_NAME"].Rows[0][key].ToString();
            this.lblUnitKind.Text = guiName;

            // 端子（Order順）
            DataView dvTerminal = new DataView(dtTerminalInfo);
            // Only this model's terminals are kept, ordered by Order so that index i lines up with
            // the i-th entry of the stored use and name lists.
            dvTerminal.RowFilter = string.Format("{0} = '{1}'", "Data_Id", dataId);
            dvTerminal.Sort = "Order";
            string[] uses = dsKMInf.Tables["TERMINAL_USE"].Rows[0][key].ToString().Split(CHAR_COMMA);
            string[] names = dsKMInf.Tables["TERMINAL_NAME"].Rows[0][key].ToString().Split(CHAR_COMMA);
            // Stored lists shorter than the terminal count leave the extra terminals unchecked
            // with an empty name; surplus stored entries are ignored.
            for (int i = 0; i < dvTerminal.Count; i++)
            {
                this.CreateTerminalRow(
                    dvTerminal[i],
                    i < uses.Length && uses[i] == "1",
                    (i < names.Length) ? StringUtility.ConvertNameToSeparator(names[i]) : string.Empty);
            }

            // 端子のある系統ごとに相線コンボを作成
            string[] wireLabelIds = (measureBlockSynSelect == MEASURE_BLOCK_SYN_SELECT_ON)
                ? new string[] { RES_ID_MEASURE_SYN_BLOCK_1, RES_ID_MEASURE_SYN_BLOCK_2 }
                : new string[] { RES_ID_APP_PHASE_WIRE_1, RES_ID_APP_PHASE_WIRE_2 };
            // Combos take consecutive rows from the top, so if only system "1" has terminals its
            // combo sits on the first row. The label pair depends on whether measurement-block
            // sync selection is on.
            int wireRows = 0;
            for (int s = 0; s < SYSTEMS.Length; s++)
            {
                // This must run after the terminal rows exist, because both this test and
                // CreateWireCombo read _terminalSystems and _terminalIds.
                if (_terminalSystems.Contains(SYSTEMS[s]))
                {
                    this._wireCombos[s] = this.CreateWireCombo(SYSTEMS[s], wireLabelIds[s], wireRows);
                    wireRows++;
                }
            }

            // 行数に合わせて高さを変更
            int rows = Math.Max(Math.Max(_useChecks.Count, wireRows), 1);
            // The height follows the taller column, with at least one row: 4 terminals give 4 × 23
            // + 6 = 98 for both panels and 100 for the control; none give the designer's 29 and
            // 31.
            this.pnlTerminal.Height = (rows * CONTROL_HEIGHT) + 6;
            this.pnlUnit.Height = this.pnlTerminal.Height;
            this.Height = this.pnlTerminal.Height + 2;
        }
        #endregion

        #region メソッド

        #region コントロールの生成
        /// <summary>
        /// 端子の行を生成する
        /// </summary>
        /// <param name="drvTerminal">端子情報</param>
        /// <param name="use">使用</param>
        /// <param name="name">端子名称</param>
        private void CreateTerminalRow(DataRowView drvTerminal, bool use, string name)
        {
            // The row index is the number of terminals already added, so the first row sits at y 8
            // and the second at y 31.
            int locationY = (_useChecks.Count * CONTROL_HEIGHT) + CONTROL_Y_LOCATION;
            // The terminal number text comes from the language resources under the row's NoId and
            // is kept for CheckInput's error message.
            string noText = LanguageDefineStorage.GetInstance().GetResource(drvTerminal["NoId"].ToString()).Value;

            Label lblTerminalNo = new Label();
            lblTerminalNo.AutoSize = true;
            lblTerminalNo.Text = noText;
            lblTerminalNo.Location = new Point(LBLTERMINALNO_X_LOCATION, locationY);
            this.pnlTerminal.Controls.Add(lblTerminalNo);

            CheckBox chkUse = new CheckBox();
            chkUse.Size = new Size(15, 14);
            chkUse.Checked = use;
            chkUse.Location = new Point(CHKUSE_X_LOCATION, locationY - 1);
            // The handler is attached after Checked is set, so loading the stored value does not
            // mark the row as edited; the text box below follows the same order.
            chkUse.CheckedChanged += new EventHandler(Value_Changed);
            this.pnlTerminal.Controls.Add(chkUse);

            TextBox txtName = new TextBox();
            txtName.Size = new Size(200, 19);
            txtName.Text = name;
            txtName.Location = new Point(TXTNAME_X_LOCATION, locationY - 4);
            txtName.TextChanged += new EventHandler(Value_Changed);
            this.pnlTerminal.Controls.Add(txtName);

            // These five lists grow together and are appended only here, so one index addresses
            // the same terminal in each of them.
            _terminalIds.Add(drvTerminal["TerminalInfo_Id"].ToString());
            _terminalSystems.Add(drvTerminal["System"].ToString());
            _terminalNoTexts.Add(noText);
            _useChecks.Add(chkUse);
            _nameBoxes.Add(txtName);
        }

        /// <summary>
        /// 系統の相線コンボを生成する（項目は系統の端子が対応する相線）
        /// </summary>
        /// <param name="system">系統</param>
        /// <param name="labelId">ラベルのリソースID</param>
        /// <param name="row">表示行</param>
        /// <returns>相線コンボ</returns>
        private KMCombo CreateWireCombo(string system, string labelId, int row)
        {
            int locationY = (row * CONTROL_HEIGHT) + CONTROL_Y_LOCATION;
            LanguageDefineStorage resStore = LanguageDefineStorage.GetInstance();

            Label lblWire = new Label();
            lblWire.AutoEllipsis = true;
            // The label fills the gap up to the combo less 4 pixels: 425 − 343 − 4 = 78 wide.
            lblWire.Size = new Size(CMBWIRE_X_LOCATION - LBLWIRE_X_LOCATION - 4, 16);
            lblWire.Text = resStore.GetResource(labelId).Value;
            lblWire.Location = new Point(LBLWIRE_X_LOCATION, locationY - 2);
            this.pnlUnit.Controls.Add(lblWire);

            // The items are the distinct AppPhaseWire values for which any terminal of this system
            // has a row in the wire table.
            List<string> wires = new List<string>();
            for (int i = 0; i < _terminalIds.Count; i++)
            {
                if (_terminalSystems[i] != system)
                {
                    continue;
                }
                foreach (DataRow drWire in _wireInfo.Select(string.Format("{0} = '{1}'", "TerminalInfo_Id", _terminalIds[i])))
                {
                    string wire = drWire["AppPhaseWire"].ToString();
                    if (!wires.Contains(wire))
                    {
                        wires.Add(wire);
                    }
                }
            }
            // Sorted as strings, so a value "10" would come before "2".
            wires.Sort();

            KMCombo cmbWire = new KMCombo();
            cmbWire.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbWire.Size = new Size(135, 20);
            cmbWire.Location = new Point(CMBWIRE_X_LOCATION, locationY - 4);
            foreach (string wire in wires)
            {
                // Each item shows the wire-type resource text, looked up with the wire value as
                // sub ID, and carries the raw wire value that KMSelectedValue and AppPhaseWire
                // use.
                cmbWire.Items.Add(new KMListItem(resStore.GetResource(RES_ID_APP_PHASE_WIRE_TYPE, wire).Value, wire));
            }
            // No item is selected here; until SetWire or a user selection triggers
            // UpdateTerminalState, every terminal stays enabled.
            cmbWire.SelectedIndexChanged += new EventHandler(cmbWire_SelectedIndexChanged);
            this.pnlUnit.Controls.Add(cmbWire);
            return cmbWire;
        }
        #endregion

        #region 相線
        /// <summary>
        /// 適用相線を設定する（系統ごとのカンマ区切り）
        /// </summary>
        /// <param name="wire">適用相線</param>
        public void SetWire(string wire)
        {
            // Part s of the value goes to system s's combo; a system without a combo skips its
            // part, and a missing part passes null.
            string[] parts = wire.Split(CHAR_COMMA);
            // 全系統を選択し終えてから端子の使用可否を決める
            _wireLoading = true;
            // UpdateTerminalState unchecks terminals and never re-checks them, so running it
            // between selections, with one system still on its old wire, could clear use flags
            // that the final wires allow.
            for (int s = 0; s < _wireCombos.Length; s++)
            {
                if (_wireCombos[s] != null)
                {
                    _wireCombos[s].KMSelectedValue = (s < parts.Length) ? parts[s] : null;
                }
            }
            _wireLoading = false;
            // One pass with the final selections of all systems.
            this.UpdateTerminalState();
        }

        /// <summary>
        /// 選択中の系統ごとの相線（未選択は空文字）
        /// </summary>
        /// <returns>相線</returns>
        private string[] CurrentWires()
        {
            // The array always has one slot per system; a system without a combo or without a
            // selection gives an empty string.
            string[] wires = new string[_wireCombos.Length];
            for (int s = 0; s < _wireCombos.Length; s++)
            {
                object value = (_wireCombos[s] == null) ? null : _wireCombos[s].KMSelectedValue;
                wires[s] = (value == null) ? string.Empty : value.ToString();
            }
            return wires;
        }

        /// <summary>
        /// 選択中の相線で計測できない端子を使用不可にする
        /// </summary>
        private void UpdateTerminalState()
        {
            string[] wires = this.CurrentWires();
            for (int i = 0; i < _terminalIds.Count; i++)
            {
                // A system value other than "0" or "1" gives index -1 and is checked against an
                // empty wire.
                int s = Array.IndexOf(SYSTEMS, _terminalSystems[i]);
                string wire = (s < 0) ? string.Empty : wires[s];
                // A terminal is usable only if the wire table pairs its ID with its system's
                // selected wire; e.g. with "3" chosen for system "0", a system-"0" terminal needs
                // a row with its ID and AppPhaseWire '3'.
                bool effective = _wireInfo.Select(string.Format("{0} = '{1}' AND {2} = '{3}'",
                    "TerminalInfo_Id", _terminalIds[i], "AppPhaseWire", wire)).Length != 0;
                if (!effective)
                {
                    // Unchecking fires CheckedChanged and so marks the row edited if the box was
                    // checked; enabling it again later does not restore the check.
                    _useChecks[i].Checked = false;
                }
                _useChecks[i].Enabled = effective;
                _nameBoxes[i].Enabled = effective;
            }
        }

        /// <summary>
        /// 相線コンボの変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbWire_SelectedIndexChanged(object sender, EventArgs e)
        {
            // During SetWire the flag defers the update to one pass at the end; the edit
            // notification below is not gated by it.
            if (!_wireLoading)
            {
                this.UpdateTerminalState();
            }
            this.Value_Changed(sender, e);
        }
        #endregion

        #region 入力チェック
        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <param name="ctrlName">エラー時のメッセージID</param>
        /// <param name="args">エラー時のメッセージ引数</param>
        /// <returns>true:正常　false:エラー（エラー箇所にフォーカスを移す）</returns>
        public bool CheckInput(ref string ctrlName, ref string[] args)
        {
            // 適用相線の選択
            foreach (KMCombo cmbWire in _wireCombos)
            {
                // Combos are checked first, in system order, and the first one without a selection
                // stops the check; systems without terminals have no combo and are skipped.
                if (cmbWire != null && cmbWire.SelectedIndex < 0)
                {
                    // ctrlName receives the message ID to show, and args holds that message's
                    // arguments.
                    ctrlName = MSG_ID_PHASE_WIRE_UNSELECT;
                    args = new string[] { _unitNo.ToString("D2") };
                    cmbWire.Focus();
                    return false;
                }
            }

            // 端子名称のバイト数
            for (int i = 0; i < _nameBoxes.Count; i++)
            {
                // The limit applies to the value from StringUtility.GetByteLength, not to
                // Text.Length; the first name over 20 gets focus and is reported with the unit
                // number and terminal number text.
                if (StringUtility.GetByteLength(_nameBoxes[i].Text) > INPUT_MAXBYTE)
                {
                    ctrlName = MSG_ID_TERMINAL_NAME_OVER;
                    args = new string[] { _unitNo.ToString("D2"), _terminalNoTexts[i] };
                    _nameBoxes[i].Focus();
                    return false;
                }
            }
            // On success ctrlName and args are left as the caller passed them.
            return true;
        }
        #endregion

        /// <summary>
        /// 各入力項目の変更時に編集フラグをセットして通知する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Value_Changed(object sender, EventArgs e)
        {
            // The flag is set before the event is raised, so handlers already see EditFlg as true.
            this._editFlg = true;
            this.OnValueChanged(sender, e);
        }

        #endregion
    }
}
