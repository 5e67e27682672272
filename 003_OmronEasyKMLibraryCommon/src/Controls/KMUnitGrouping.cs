/*
 * Builds one unit's row for the group-assignment screen: a fixed unit header on the left and, on
 * the right, one line per circuit, each with its own group combo. A unit of type "0" gets a single
 * line with no circuit text. Any other type gets one line for each row of the terminal view.
 * CreateRow appends lines in order and stores each line's combo and terminal number at the same
 * index, so GroupNo and TerminalNo always list lines in the same order. Each combo's selection
 * change is raised as ValueChanged with this control as the sender.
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
    /// 環境設定（グループ設定）→ユニット1台分のグループ割付
    /// </summary>
    /// <remarks>
    /// 単体ユニットは1行、複数回路ユニットは回路ごとに1行のグループ選択を持つ。
    /// GroupNo と TerminalNo は行の順に並んだカンマ区切りの一覧。
    /// </remarks>
    public partial class KMUnitGrouping : UserControl
    {
        #region 定数定義
        /// <summary>単体ユニットの機種種別</summary>
        private const string TYPE_SINGLE = "0";

        /// <summary>区切り文字</summary>
        private const char CHAR_COMMA = ',';

        /// <summary>1行の高さ</summary>
        private const int CONTROL_HEIGHT = 23;

        /// <summary>行のY軸開始位置</summary>
        private const int CONTROL_Y_LOCATION = 6;

        /// <summary>回路番号ラベルのX軸開始位置</summary>
        private const int LBLCIRCUITNO_X_LOCATION = 4;

        /// <summary>回路名称ラベルのX軸開始位置</summary>
        private const int LBLCIRCUITNAME_X_LOCATION = 93;

        /// <summary>グループコンボのX軸開始位置</summary>
        private const int CMBGROUP_X_LOCATION = 292;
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
            // The sender argument is not forwarded; listeners always receive this control, so they
            // read UnitNo, GroupNo and TerminalNo from it rather than from the combo that changed.
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }
        #endregion

        #region メンバ変数
        /// <summary>ユニット番号</summary>
        private int _unitNo;

        /// <summary>行ごとのグループ選択コンボ</summary>
        private List<KMCombo> _groupCombos = new List<KMCombo>();

        /// <summary>行ごとの端子番号（単体ユニットは空文字）</summary>
        private List<string> _terminalNos = new List<string>();
        #endregion

        #region プロパティ
        /// <summary>
        /// ユニット番号
        /// </summary>
        public int UnitNo
        {
            // Read-only: the number is fixed by the constructor and only shown as a two-digit
            // label.
            get { return _unitNo; }
        }

        /// <summary>
        /// 行ごとのグループ番号（カンマ区切り、未選択は空）
        /// </summary>
        public string GroupNo
        {
            get
            {
                // Produces one entry per combo in line order, and a combo with no selected value
                // contributes an empty string. With three lines and the middle one unselected, the
                // result looks like "1,,3", so the position of each entry still identifies its
                // line.
                string[] groupNos = new string[_groupCombos.Count];
                for (int i = 0; i < _groupCombos.Count; i++)
                {
                    object value = _groupCombos[i].KMSelectedValue;
                    groupNos[i] = (value == null) ? string.Empty : value.ToString();
                }
                return string.Join(CHAR_COMMA.ToString(), groupNos);
            }
            // Setting goes through SelectGroups, which splits on the same comma, so a string read
            // from the getter can be written back unchanged.
            set { this.SelectGroups(value); }
        }

        /// <summary>
        /// 行ごとの端子番号（カンマ区切り、単体ユニットは空）
        /// </summary>
        public string TerminalNo
        {
            // A single unit holds one empty terminal number, so this returns an empty string.
            // Three circuits whose No values are 1, 2 and 3 give "1,2,3".
            get { return string.Join(CHAR_COMMA.ToString(), _terminalNos.ToArray()); }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// グループ割付行　コンストラクタ
        /// </summary>
        /// <param name="unitNo">ユニット番号</param>
        /// <param name="unitName">ユニット名称</param>
        /// <param name="type">機種種別（"0":単体）</param>
        /// <param name="dvTerminal">使用中の端子一覧（単体ユニットでは参照しない）</param>
        /// <param name="groups">グループ選択肢</param>
        /// <param name="groupNos">行ごとの割付済みグループ番号（カンマ区切り）</param>
        public KMUnitGrouping(int unitNo, string unitName, string type, ref DataView dvTerminal, KMListItem[] groups, string groupNos)
        {
            this.InitializeComponent();

            this._unitNo = unitNo;
            this.lblUnitNo.Text = unitNo.ToString("D2");
            this.lblUnitName.Text = unitName;

            // Only the exact string "0" takes the single layout. Every other type builds lines
            // from dvTerminal, whose rows must provide the No, NoId and Name columns. NoId is
            // turned into display text through LanguageDefineStorage.
            if (type == TYPE_SINGLE)
            {
                this.CreateRow(string.Empty, string.Empty, string.Empty, groups);
            }
            else
            {
                foreach (DataRowView drvTerminal in dvTerminal)
                {
                    this.CreateRow(
                        drvTerminal["No"].ToString(),
                        LanguageDefineStorage.GetInstance().GetResource(drvTerminal["NoId"].ToString()).Value,
                        drvTerminal["Name"].ToString(),
                        groups);
                }
            }

            // 割付済みのグループを選択してから変更通知を受け付ける
            this.SelectGroups(groupNos);
            foreach (KMCombo cmbGroup in _groupCombos)
            {
                cmbGroup.SelectedIndexChanged += new EventHandler(cmbGroup_SelectedIndexChanged);
            }

            // 行数に合わせて高さを変更
            int rows = Math.Max(_groupCombos.Count, 1);
            // Each line takes 23 px plus 4 px of padding. With three circuits, both panels become
            // 3*23+4 = 73 px and the control 75 px, leaving a 1 px light gray edge above and
            // below. With no lines, rows is clamped to 1, which gives the designer's own 27 and 29
            // px.
            this.pnlTerminal.Height = (rows * CONTROL_HEIGHT) + 4;
            this.pnlUnit.Height = this.pnlTerminal.Height;
            this.Height = this.pnlTerminal.Height + 2;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// グループ選択行を生成する
        /// </summary>
        /// <param name="terminalNo">端子番号</param>
        /// <param name="circuitNoText">回路番号の表示文字列</param>
        /// <param name="circuitName">回路名称</param>
        /// <param name="groups">グループ選択肢</param>
        private void CreateRow(string terminalNo, string circuitNoText, string circuitName, KMListItem[] groups)
        {
            // Lines stack by the number of combos already added: the first at y=6, the second at
            // 29 and the third at 52. This works only because the combo is appended at the end of
            // each call.
            int locationY = (_groupCombos.Count * CONTROL_HEIGHT) + CONTROL_Y_LOCATION;

            Label lblCircuitNo = new Label();
            lblCircuitNo.AutoSize = true;
            lblCircuitNo.Text = circuitNoText;
            lblCircuitNo.Location = new Point(LBLCIRCUITNO_X_LOCATION, locationY);
            this.pnlTerminal.Controls.Add(lblCircuitNo);

            Label lblCircuitName = new Label();
            lblCircuitName.AutoEllipsis = true;
            // The name label runs from its own x to 4 px short of the combo, 292 - 93 - 4 = 195 px
            // wide. AutoEllipsis trims longer names instead of letting them run under the combo.
            lblCircuitName.Size = new Size(CMBGROUP_X_LOCATION - LBLCIRCUITNAME_X_LOCATION - 4, 16);
            lblCircuitName.Text = circuitName;
            lblCircuitName.Location = new Point(LBLCIRCUITNAME_X_LOCATION, locationY - 2);
            this.pnlTerminal.Controls.Add(lblCircuitName);

            KMCombo cmbGroup = new KMCombo();
            cmbGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbGroup.Size = new Size(80, 20);
            cmbGroup.Location = new Point(CMBGROUP_X_LOCATION, locationY - 3);
            // A null groups array leaves this line's combo without items. Otherwise the same
            // array's items are added to every line's combo.
            if (groups != null)
            {
                cmbGroup.Items.AddRange(groups);
            }
            this.pnlTerminal.Controls.Add(cmbGroup);

            // The two lists grow together, so index i in each refers to the same line; GroupNo,
            // TerminalNo and SelectGroups all depend on that pairing.
            _groupCombos.Add(cmbGroup);
            _terminalNos.Add(terminalNo);
        }

        /// <summary>
        /// 行ごとのグループを選択する
        /// </summary>
        /// <param name="groupNos">グループ番号（カンマ区切り、行の順）</param>
        private void SelectGroups(string groupNos)
        {
            // groupNos must not be null, since Split is called on it directly. Entries are matched
            // to lines by position: extra entries are ignored and missing ones become empty. For
            // example, "1,,3" on four lines sets "1", "", "3", "". An empty string splits into one
            // empty entry, so every line gets an empty value.
            string[] groupNoList = groupNos.Split(CHAR_COMMA);
            for (int i = 0; i < _groupCombos.Count; i++)
            {
                _groupCombos[i].KMSelectedValue = (i < groupNoList.Length) ? groupNoList[i] : string.Empty;
            }
        }

        /// <summary>
        /// グループ選択の変更通知
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every line's combo shares this handler, so a change on any line ends up as the same
            // ValueChanged event.
            this.OnValueChanged(sender, e);
        }
        #endregion
    }
}
