/*
 * Builds a panel of conversion-value name editors for one unit at run time, using a
 * report-settings DataSet and a terminal availability table, and reads the edited names back out.
 * The constructor picks a layout from the report type. "0" adds three fixed rows (conversion value
 * 1, 2 and total); any other value adds one row for each usable terminal flagged for integrated
 * power or pulse count. Each row's position and control-name suffix come from the shared counter
 * intControlsCount, so the getters and CheckInput can find controls by name or by position in
 * pnlConval.Controls. The text box handlers keep each name within 20 Shift_JIS bytes, set EditFlg
 * and raise ValueChanged, and the ConvVal*Name getters rebuild their strings from the current text
 * on every read.
 */
#region using
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.Utility;
#endregion

namespace Omron.EasyKM.Library.Common.Controls
{
    /// <summary>
    /// 日報,月報の換算値変更→換算値単位パネル
    /// </summary>
    public partial class KMConvValNameSettingUnit : UserControl
    {

        #region 定数定義
        /// <summary> TextBoxコントロール名 </summary>
        private const string TEXTBOX_CONTROLTYPE = "System.Windows.Forms.TextBox";


        #region コントロール名

        /// <summary>回路/イベント番号ラベルコントロール</summary>
        private const string LBLCIRCUITEVENTNO_CONTROLNAME = "lblCircuitEventNo_{0}";

        /// <summary>回路/イベント名ラベルコントロール</summary>
        private const string LBLCIRCUITEVENTNAME_CONTROLNAME = "lblCircuitEventName_{0}";

        /// <summary>換算値ラベルコントロール</summary>
        private const string LBLCONVVAL_CONTROLNAME = "lblConvVal_{0}";

        /// <summary>換算値名テキストボックスコントロール</summary>
        private const string TXTCONVVALNAME_CONTROLNAME = "txtConvValName_{0}";

        #endregion

        #region 座標

        /// <summary>換算値系コントロールのY軸開始位置</summary>
        private const int CONTROL_Y_LOCATION = 6;

        /// <summary>回路/イベント番号ラベルのX軸開始位置</summary>
        private const int LBLCIRCUITEVENTNO_X_LOCATION = 8;

        /// <summary>回路/イベント名ラベルのX軸開始位置</summary>
        private const int LBLCIRCUITEVENTNAME_X_LOCATION = 96;

        /// <summary>換算値のラベルのX軸開始位置</summary>
        private const int LBLCONVVAL_X_LOCATION = 300;

        /// <summary>換算値名テキストボックスのX軸開始位置</summary>
        private const int TXTCONVVALNAME_X_LOCATION = 480;
        #endregion

        #region サイズ
        /// <summary>コントロールの高さ</summary>
        private const int CONTROL_HEIGHT = 23;

        /// <summary>ベース部の高さ</summary>
        private const int BASE_CONTROL_HEIGHT = 29;
        #endregion

        #region リソースID
        /// <summary>換算値1名のリソースID</summary>
        private const String CONVVALNAME_RESOURCEID_CONVVAL1    = "IDB70013";

        /// <summary>換算値2名のリソースID</summary>
        private const String CONVVALNAME_RESOURCEID_CONVVAL2    = "IDB70014";

        /// <summary>換算値合計名のリソースID</summary>
        private const String CONVVALNAME_RESOURCEID_CONVVALTOTAL = "IDB70015";

        /// <summary>積算電力のリソースID</summary>
        private const String CONVVALNAME_RESOURCEID_INTEGRALPOWER = "IDB70016";

        /// <summary>パルス換算値のリソースID</summary>
        private const String CONVVALNAME_RESOURCEID_PULSECONVVAL = "IDB70017";
        #endregion


        #region 入力制限定義

        /// <summary>入力最大バイト</summary>
        private const int INPUT_MAXBYTE = 20;


        /// <summary>カンマ</summary>
        private const char CHAR_COMMA = ',';

        #endregion

        #region テーブル名

        /// <summary>端子使用可否情報テーブルの「名称」カラム名</summary>
        private const string TERMINAL_LIST_COL_NAME = "Name";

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
            // Raises ValueChanged with this unit control as sender rather than the text box passed
            // in, so listeners see the panel itself; with no subscribers nothing happens.
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// ユニット番号取得プロパティ
        /// </summary>
        public String UnitNo
        {
            // Returns the label text set in the constructor, which is also the column key used for
            // this unit in every DataSet table it reads.
            get { return this.lblUnitNo.Text; }
        }

        /// <summary>
        /// ユニット名取得プロパティ
        /// </summary>
        public String UnitName
        {
            get { return this.lblUnitName.Text; }
        }

        /// <summary>
        /// 計測点数取得プロパティ
        /// </summary>
        public int MeasurePoint
        {
            // Stays 1 for the "0" layout; for other types it equals the number of usable terminals
            // that got a row.
            get { return _measurePoint; }
        }

        /// <summary>
        /// 換算値1名を取得
        /// </summary>
        public string ConvVal1Name
        {
            // Computed from the current text boxes on every read rather than cached, so it
            // reflects edits made since construction.
            get { return CreateConvValName(ConvValNameKind.ConvVal1Name); }
        }

        /// <summary>
        /// 換算値2名を取得
        /// </summary>
        public string ConvVal2Name
        {
            get { return CreateConvValName(ConvValNameKind.ConvVal2Name); }
        }

        /// <summary>
        /// 換算値合計名を取得
        /// </summary>
        public string ConvValTotalName
        {
            get { return CreateConvValName(ConvValNameKind.ConvValTotalName); }
        }

        /// <summary>
        /// 入力値変更フラグ
        /// </summary>
        public bool EditFlg
        {
            // Set to true by each accepted text change; the setter lets callers clear it, for
            // example after the values are stored.
            get { return _editFlg; }
            set { _editFlg = value; }
        }

        /// <summary>
        /// 月報/日報区分を取得
        /// </summary>
        public String Type
        {
            // Holds the type passed to the constructor: "0" selects the three fixed rows, and any
            // other value selects the per-terminal rows, here and in CreateConvValName and
            // CheckInput.
            get { return _type; }
        }

        /// <summary>
        /// フォーカスのあるコントロールを設定、取得
        /// </summary>
        public Control FocusControl
        {
            // CheckInput sets this to the first text box that exceeds the byte limit, so the
            // caller can move focus there.
            get { return _focusControl; }
            set { _focusControl = value; }
        }

        #endregion

        #region メンバ変数

        /// <summary>入力値変更フラグ</summary>
        private bool _editFlg;

        /// <summary>コントロールの数</summary>
        private int intControlsCount = 1;

        /// <summary>換算値の計測点数</summary>
        private int _measurePoint;

        /// <summary> フォーカスのあるコントロール </summary>
        private Control _focusControl;

        #region 換算値
        /// <summary>月報/日報区分</summary>
        private String _type = string.Empty;

        /// <summary>換算値1名</summary>
        private String _convVal1Name = string.Empty;

        /// <summary>換算値2名</summary>
        private String _convVal2Name = string.Empty;

        /// <summary>換算値合計名</summary>
        private String _convValTotalName = string.Empty;
        #endregion

        /// <summary>変更前の値を格納する変数</summary>
        private string strInputConvValName = string.Empty;
        #endregion

        #region 定数

        /// <summary>換算値テキストボックスの初期サイズ</summary>
        private Size TXTCONVVALNAME_SIZE = new Size(200, 19);


        #endregion

        #region コンストラクタ
        /// <summary>
        /// 換算値単位　コンストラクタ
        /// </summary>
        /// <param name="strUnitNo">選択ユニットNo</param>
        /// <param name="dsKMInf">日報月報情報のデータセット</param>
        /// <param name="strType">月報/日報区分</param>
        /// <param name="dtTerminalInfo">端子使用可否情報のテーブル</param>
        public KMConvValNameSettingUnit(String strUnitNo, ref DataSet dsKMInf, String strType, ref DataTable dtTerminalInfo)
        {
            // The designer panels and labels must exist before the code below fills them and adds
            // rows to pnlConval.
            this.InitializeComponent();

            // ユニットNO、ユニット名を反映
            lblUnitNo.Text = strUnitNo;
            // Each lookup reads row 0 of the named table, in the column named by the unit number;
            // for unit "3" it reads column "3".
            lblUnitName.Text = dsKMInf.Tables["UNIT_NAME"].Rows[0][strUnitNo].ToString();

            // インスタンス変数の初期化
            this._type = strType;                         // 日報/月報区分
            // In the per-terminal layout this value is a comma-separated list with one name per
            // terminal, indexed by the terminal's Order.
            this._convVal1Name = dsKMInf.Tables["CONVVAL1_NAME"].Rows[0][strUnitNo].ToString();       // 換算値1名
            this._convVal2Name = dsKMInf.Tables["CONVVAL2_NAME"].Rows[0][strUnitNo].ToString();       // 換算値2名
            this._convValTotalName = dsKMInf.Tables["CONVVAL_TOTAL_NAME"].Rows[0][strUnitNo].ToString();  // 換算値合計名

            // 日報/月報区分
            switch (strType)
            {
                #region 月報
                // The rows are added in the order of the enum values 1, 2 and 3, because
                // CreateConvValName finds each text box by the name txtConvValName_ plus that
                // value; reordering these calls would swap the names returned.
                case "0":
                    // 換算値1 
                    CreateUnitControls(CONVVALNAME_RESOURCEID_CONVVAL1, this._convVal1Name, ConvValNameKind.ConvVal1Name);
                    // 換算値2 
                    CreateUnitControls(CONVVALNAME_RESOURCEID_CONVVAL2, this._convVal2Name, ConvValNameKind.ConvVal2Name);
                    // 換算値合計 
                    CreateUnitControls(CONVVALNAME_RESOURCEID_CONVVALTOTAL, this._convValTotalName, ConvValNameKind.ConvValTotalName);

                    // 計測点数
                    this._measurePoint = this._measurePoint + 1;

                    break;
                #endregion

                #region 日報
                // Any type other than "0" gets one row per terminal that the filtered terminal
                // table marks for integrated power or pulse count and that the unit's usage list
                // marks "1".
                default:
                    // 端子リストの内容を取得
                    string[] strTerminalList = dsKMInf.Tables["TERMINAL_USE"].Rows[0][this.UnitNo].ToString().Split(CHAR_COMMA);

                    // 日報の場合は積算電力、パルスのみ出力
                    string[] strConvValName = this._convVal1Name.Split(CHAR_COMMA);
                    int listOrder = 0;

                    // 端子使用可否情報を積算電力 or パルスカウントの端子に絞り込み、「換算値の名称」を更新
                    DataView dvTerminalInfo = new DataView(dtTerminalInfo);
                    // 積算電力またはパルスカウントの端子のみ抽出
                    dvTerminalInfo.RowFilter = string.Format("{0} = {1} OR {2} = {3}", "ElectricPower", "1", "PulseCount", "1");


                    // 端子使用可否情報内容を処理する
                    foreach (DataRowView dvTerminalInfoCurrentRow in dvTerminalInfo)
                    {
                        // Order is the index into both comma-separated lists: Order 2 checks the
                        // third entry of the usage list and takes the third entry of the name
                        // list.
                        listOrder = System.Convert.ToInt32(dvTerminalInfoCurrentRow["Order"].ToString());

                        // 端子が使用可能の場合
                        if (strTerminalList[listOrder] == "1")
                        {

                            // 積算電力
                            if (string.Equals(dvTerminalInfoCurrentRow["ElectricPower"].ToString(), "1"))
                            {
                                // A terminal flagged for both integrated power and pulse count
                                // gets a single row with the integrated power label, because the
                                // pulse branch is only an else.
                                CreateUnitControls(
                                    dvTerminalInfoCurrentRow["No"].ToString(),
                                    dvTerminalInfoCurrentRow["NoId"].ToString(),
                                    dvTerminalInfoCurrentRow[TERMINAL_LIST_COL_NAME].ToString(),
                                    CONVVALNAME_RESOURCEID_INTEGRALPOWER,
                                    strConvValName[listOrder].ToString(),
                                    dvTerminalInfoCurrentRow["Order"].ToString()
                                    );
                            }
                            // パルス
                            else if (string.Equals(dvTerminalInfoCurrentRow["PulseCount"].ToString(), "1"))
                            {
                                // Pulse rows differ from integrated power rows only in the
                                // resource used for the conversion-type label.
                                CreateUnitControls(
                                    dvTerminalInfoCurrentRow["No"].ToString(),
                                    dvTerminalInfoCurrentRow["NoId"].ToString(),
                                    dvTerminalInfoCurrentRow[TERMINAL_LIST_COL_NAME].ToString(),
                                    CONVVALNAME_RESOURCEID_PULSECONVVAL,
                                    strConvValName[listOrder].ToString(),
                                    dvTerminalInfoCurrentRow["Order"].ToString()
                                    );
                            }      
                            // 計測点数
                            this._measurePoint = this._measurePoint + 1;
                        }
                    }
                    break;
                #endregion
            }

            // ユニット部＋換算値部分の高さを変更
            this.pnlConval.Height = (BASE_CONTROL_HEIGHT + (intControlsCount - 2) * CONTROL_HEIGHT) - 4;
            // pnlConval's height comes from intControlsCount, which is one past the last row.
            // Three rows leave the count at 4, giving 29 + (4 - 2) * 23 - 4 = 71; two terminal
            // rows give 48; no rows give 29 - 23 - 4 = 2.
            this.pnlUnit.Height = this.pnlConval.Size.Height;
            // The outer control is 2 pixels taller than the panels, which sit 1 pixel in from its
            // top in the designer layout.
            this.Height = this.pnlConval.Size.Height + 2;
        }
        #endregion

        #region メソッド

        #region Enterイベント
        /// <summary>
        /// 換算値名テキストボックスのEnterイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtConvValName_Enter(object sender, EventArgs e)
        {
            // 変更前の値を格納
            strInputConvValName = ((TextBox)sender).Text;
        }
        #endregion

        #region TextChangedイベント
        /// <summary>
        /// 入力値制限発生時と編集フラグをセットする、換算値名テキストボックスのTextChangedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtConvValName_TextChanged(object sender, EventArgs e)
        {
                // TextChanged runs for typing, pasting and code changes alike. It catches input
                // that KeyPress lets through, such as a two-byte character typed at 19 bytes.
                TextBox inputBox = (TextBox)sender;
                int curSelectionStart = inputBox.SelectionStart;
                // Length is counted in Shift_JIS bytes, where many Japanese characters take two
                // bytes, so 20 bytes can hold as few as 10 such characters.
                int textLength = Encoding.GetEncoding("Shift_JIS").GetByteCount(((TextBox)sender).Text);

                // 20バイトを超える入力はできない
                if (INPUT_MAXBYTE < textLength)
            {
                // Restores the last accepted text, recorded on Enter or on the previous accepted
                // change; assigning Text raises TextChanged again, and that nested call then runs
                // with the restored value.
                inputBox.Text = strInputConvValName;
                // Puts the caret back at the index it had before the text was replaced.
                inputBox.SelectionStart = curSelectionStart;
            }
            else
            {
                // 入力前の値を更新
                strInputConvValName = ((TextBox)sender).Text;

                // 編集フラグをセット
                this._editFlg = true;
            }

            // 値変更の通知
            this.OnValueChanged(sender, e);
        }
        #endregion

        #region KeyPressイベント
        /// <summary>
        /// 20バイトを超える入力を防止する、換算値名テキストボックスのKeyPressイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtConvValName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // BSは処理しない
            if (e.KeyChar == '\b')
            {
                // Backspace is always allowed, even at the limit, so a full name can still be
                // shortened.
                return;
            }

            // 入力された文字列のバイト数を取得
            int textLength = Encoding.GetEncoding("Shift_JIS").GetByteCount(((TextBox)sender).Text);

            // 20バイトに達していれば入力できない
            if (INPUT_MAXBYTE <= textLength)
            {
                // Setting KeyChar to '\0' cancels the key. Only the text before the key is
                // measured, so at 19 bytes a two-byte character still gets in and is then undone
                // by TextChanged.
                e.KeyChar = '\0';
            }
        }
        #endregion

        #region 換算値単位パネルのコントロールの生成メソッド
        /// <summary>
        /// 換算値単位パネル初期処理
        /// </summary>
        /// <param name="strConvValID">換算値1、換算値2、換算値合計の文字列ＩＤ</param>
        /// <param name="strConvValName">換算値名の名称</param>
        /// <param name="enumConvValNameKind">換算値名の種別</param>
        private void CreateUnitControls(String strConvValID, string strConvValName, ConvValNameKind enumConvValNameKind)
        {
            // コントロールのY座標
            int locationY = ((this.intControlsCount - 1) * CONTROL_HEIGHT) + CONTROL_Y_LOCATION;

            #region 換算値の生成
            // Rows are 23 pixels apart: locationY is (intControlsCount - 1) * 23 + 6, so rows 1, 2
            // and 3 sit at 6, 29 and 52.
            Label lblConvVal = new Label();
            // The D2 suffix yields names such as lblConvVal_01, matching the suffix of the text
            // box in the same row.
            lblConvVal.Name = String.Format(LBLCONVVAL_CONTROLNAME, this.intControlsCount.ToString("D2"));
            lblConvVal.AutoSize = true;
            // The label shows the localized resource text for the given ID, taken from the
            // LanguageDefineStorage instance.
            lblConvVal.Text = Utility.LanguageDefineStorage.GetInstance().GetResource(strConvValID).Value;
            lblConvVal.Location = new Point(LBLCONVVAL_X_LOCATION, locationY);
            this.pnlConval.Controls.Add(lblConvVal);
            #endregion

            #region 換算値名に設定するテキストボックスの生成
            TextBox txtInputConvValName = new TextBox();
            // CreateConvValName rebuilds this name from the enum value for the "0" layout, so this
            // row's counter must equal that value.
            txtInputConvValName.Name = String.Format(TXTCONVVALNAME_CONTROLNAME, this.intControlsCount.ToString("D2"));
            // Size is a struct, so each text box gets its own copy of the shared field.
            txtInputConvValName.Size = TXTCONVVALNAME_SIZE;
            // Text is assigned before TextChanged is subscribed, so loading the stored name
            // neither sets EditFlg nor raises ValueChanged.
            txtInputConvValName.Text = strConvValName;
            // In this layout Tag holds the ConvValNameKind; the per-terminal overload stores the
            // Order string there instead.
            txtInputConvValName.Tag = enumConvValNameKind;
            // The text box sits 3 pixels above the row's labels.
            txtInputConvValName.Location = new Point(TXTCONVVALNAME_X_LOCATION, locationY - 3);
            txtInputConvValName.TextChanged += new EventHandler(txtConvValName_TextChanged);
            txtInputConvValName.KeyPress += new KeyPressEventHandler(txtConvValName_KeyPress);
            // Enter records the current text as the value to restore if a later change goes over
            // the limit.
            txtInputConvValName.Enter += new EventHandler(txtConvValName_Enter);
            this.pnlConval.Controls.Add(txtInputConvValName);
            #endregion

            // コントロールのカウンターに１加算
            this.intControlsCount++;
        }

        /// <summary>
        /// 換算値単位パネル初期処理の積算電力、パルス出力
        /// </summary>
        /// <param name="strConvValID">積算電力、パルス換算値の文字列ＩＤ</param>
        /// <param name="strConvValName">換算値名の名称</param>
        private void CreateUnitControls(string strCircuitEventNo, string strCircuitEventNoID, String strCircuitEventName, String strConvValID, string strConvValName, string strOrderNo)
        {
            // コントロールのY座標
            int locationY = ((this.intControlsCount - 1) * CONTROL_HEIGHT) + CONTROL_Y_LOCATION;

            #region ユニット回路番号を設定するラベルコントロール生成
            // Used for per-terminal rows. Each row adds four controls: the terminal number label,
            // the circuit or event name label, the conversion-type label and the name text box,
            // all with the same two-digit row suffix.
            Label lblCircuitEventNo = new Label();
            lblCircuitEventNo.Name = String.Format(LBLCIRCUITEVENTNO_CONTROLNAME, this.intControlsCount.ToString("D2"));
            lblCircuitEventNo.AutoSize = true;
            // The visible text is the localized resource for NoId, while Tag keeps the raw No
            // value that CheckInput reports for an over-long name.
            lblCircuitEventNo.Text = Utility.LanguageDefineStorage.GetInstance().GetResource(strCircuitEventNoID).Value;
            lblCircuitEventNo.Tag = strCircuitEventNo;
            lblCircuitEventNo.Location = new Point(LBLCIRCUITEVENTNO_X_LOCATION, locationY);
            this.pnlConval.Controls.Add(lblCircuitEventNo);
            #endregion

            #region 回路にセットされている「回路名」もしくは「イベント名」を表示するラベルコントロール生成
            Label lblCircuitEventName = new Label();
            lblCircuitEventName.Name = String.Format(LBLCIRCUITEVENTNAME_CONTROLNAME, this.intControlsCount.ToString("D2"));
            lblCircuitEventName.AutoSize = true;
            // The circuit or event name is shown as given in the terminal table, without a
            // resource lookup.
            lblCircuitEventName.Text = strCircuitEventName;
            lblCircuitEventName.Location = new Point(LBLCIRCUITEVENTNAME_X_LOCATION, locationY);
            this.pnlConval.Controls.Add(lblCircuitEventName);
            #endregion

            #region 換算値を設定するラベルコントール生成
            Label lblConvVal = new Label();
            lblConvVal.Name = String.Format(LBLCONVVAL_CONTROLNAME, this.intControlsCount.ToString("D2"));
            lblConvVal.AutoSize = true;
            lblConvVal.Text = Utility.LanguageDefineStorage.GetInstance().GetResource(strConvValID).Value;
            lblConvVal.Location = new Point(LBLCONVVAL_X_LOCATION, locationY);
            this.pnlConval.Controls.Add(lblConvVal);
            #endregion

            #region 換算値名に設定するテキストボックスを生成
            TextBox txtConvValName = new TextBox();
            txtConvValName.Name = String.Format(TXTCONVVALNAME_CONTROLNAME, this.intControlsCount.ToString("D2"));
            txtConvValName.Size = TXTCONVVALNAME_SIZE;
            // The stored name is shown after ConvertNameToSeparator; CreateConvValName applies
            // ConvertNameToKeyword when reading it back.
            txtConvValName.Text = StringUtility.ConvertNameToSeparator(strConvValName);
            // Tag holds the terminal's Order as a string, which CreateConvValName converts to an
            // int index into the comma-separated name list.
            txtConvValName.Tag = strOrderNo;
            txtConvValName.Location = new Point(TXTCONVVALNAME_X_LOCATION, locationY - 3);
            // As in the other overload, the text is assigned before the handlers are attached, so
            // initial values do not mark the unit as edited.
            txtConvValName.TextChanged += new EventHandler(txtConvValName_TextChanged);
            txtConvValName.KeyPress += new KeyPressEventHandler(txtConvValName_KeyPress);
            txtConvValName.Enter += new EventHandler(txtConvValName_Enter);
            this.pnlConval.Controls.Add(txtConvValName);
            #endregion

            // コントロールのカウンターに１加算
            this.intControlsCount++;
        }
        #endregion

        #region CreateConvValName
        /// <summary>
        /// 換算値単位のテキストボックスの名称を返す
        /// </summary>
        /// <param name="enumConvValNameKind"></param>
        /// <returns></returns>
        private String CreateConvValName(ConvValNameKind enumConvValNameKind)
        {
            String strConvValName = string.Empty;
            int j = 0;

            StringBuilder mySB = new StringBuilder();
            // Split on each call; only the per-terminal ConvVal1Name case uses it, as a template
            // that keeps the stored names for terminals without a text box.
            string[] convValNameSplit = this._convVal1Name.Split(CHAR_COMMA);

            switch (this._type)
            {
                #region 月報
                case "0":
                    // The enum value selects the text box: GetHashCode on an int-backed enum
                    // returns the underlying value, so ConvVal2Name (2) reads txtConvValName_02.
                    // The text is returned as typed, with no conversion.
                    strConvValName = this.pnlConval.Controls[string.Format(TXTCONVVALNAME_CONTROLNAME, enumConvValNameKind.GetHashCode().ToString("D2"))].Text;
                    break;
                #endregion

                #region 日報
                default:
                    switch (enumConvValNameKind)
                    {
                        // Rebuilds the whole comma-separated list so that the entries for
                        // terminals without a row keep their stored names.
                        case ConvValNameKind.ConvVal1Name:
                            // 各テキストボックスの換算値名を端子順の配列に格納する
                            foreach (Control conChangeContoroler in this.pnlConval.Controls)
                            {
                                // Comparing the full type name selects only exact TextBox
                                // instances among the panel's labels and text boxes.
                                if (conChangeContoroler.GetType().ToString() == TEXTBOX_CONTROLTYPE)
                                {
                                    // Each text box overwrites the slot given by its Tag. With
                                    // stored names "A,B,C" and a box tagged "1", slot 1 becomes
                                    // the converted text of that box, while A and C stay.
                                    convValNameSplit[System.Convert.ToInt32(((TextBox)conChangeContoroler).Tag)] = StringUtility.ConvertNameToKeyword(((TextBox)conChangeContoroler).Text);

                                    j = j + 1;
                                }
                            }
                            // 配列から順次文字列にして行く
                            foreach (string strAdapterBuffer in convValNameSplit)
                            {
                                mySB.Append(strAdapterBuffer);
                                mySB.Append(CHAR_COMMA);
                            }

                            // Removes the trailing comma left by the loop; Split always returns at
                            // least one element, so the builder holds at least one comma here.
                            mySB.Remove(mySB.Length - 1, 1);
                            strConvValName = System.Convert.ToString(mySB);
                            break;
                        // The per-terminal layout has no text boxes for conversion value 2 or the
                        // total, so these return the DataSet values loaded in the constructor,
                        // unchanged.
                        case ConvValNameKind.ConvVal2Name:
                            // 文字列
                            strConvValName = this._convVal2Name;
                            break;
                        case ConvValNameKind.ConvValTotalName:
                            // 文字列
                            strConvValName = this._convValTotalName;
                            break;
                    }

                    break;
                #endregion
            }
            return strConvValName;
        }
        #endregion

        #region CheckInput
        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <param name="strErrTarget"></param>
        /// <returns></returns>
        public bool CheckInput(ref String[] strErrTarget)
        {
            // i counts the text boxes seen so far, starting at 1. Each row adds exactly one text
            // box, in order, so i matches the row suffix in the control names.
            int i = 1;

            // 換算値入力部のテキストボックスをチェックする
            foreach (Control vCurrentControl in this.pnlConval.Controls)
            {
                // テキストボックスの場合
                if (vCurrentControl.GetType().ToString() == TEXTBOX_CONTROLTYPE)
                {
                    // 20バイト超
                    if (StringUtility.GetByteLength(((TextBox)vCurrentControl).Text) > INPUT_MAXBYTE)
                    {
                        // フォーカスコントロールをセット
                        _focusControl = vCurrentControl;

                        // The method returns at the first over-long text box, so only that one is
                        // reported and given focus.
                        switch (this._type)
                        {
                            case "0":
                                // For the "0" layout the error names only the unit number.
                                strErrTarget = new String[1] { this.lblUnitNo.Text };
                                break;
                            default:
                                // The per-terminal layout also reports the Tag of the terminal
                                // number label in the same row, found by name from i.
                                strErrTarget = new String[2] { this.lblUnitNo.Text, ((Label)this.pnlConval.Controls[string.Format(LBLCIRCUITEVENTNO_CONTROLNAME, i.ToString("D2"))]).Tag.ToString() };
                                break;
                        }
                        // true means an over-long name was found.
                        return true;
                    }
                    i = i + 1;
                }
            }
            // false means every text box is within 20 bytes as counted by GetByteLength.
            return false;
        }
        #endregion

        #endregion

        #region enum
        /// <summary>
        /// 換算値名の種別
        /// </summary>
        enum ConvValNameKind
        {
            /// <summary>換算値1</summary>
            ConvVal1Name = 1,

            /// <summary>換算値2</summary>
            ConvVal2Name = 2,

            /// <summary>換算値合計</summary>
            ConvValTotalName = 3,
        }
        #endregion
    }
}
