/*
 * Builds and drives a tabbed unit-settings window. The constructor aligns the UI culture, loads
 * the designer controls, links the logging grid to the shared program settings and sets the reset
 * timer. InitForm then adds one parameter tab per GUI group found in the line-up table, fills the
 * unit and judgment-target combos, clears the grid and chart, prepares the time-setting control
 * and the reset tab, and selects the first tab. Helper methods show, hide, enable and disable
 * groups of threshold-tab controls for each measurement or graph-display state. Two more helpers
 * derive whole-minute start and end times for a graph from the date column of a history table.
 */
#region using...

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using Omron.EasyKM.Controls;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;
using System.Globalization;

#endregion

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// ユニット設定画面クラス
    /// </summary>
    public partial class UnitSettingForm : KMFormBase
    {
        #region 定数定義

        /// <summary>
        /// Used in InitForm as the value the line-up rows' Type column must equal for a row to
        /// produce a unit tab.
        /// </summary>
        private const string THREESTATE = "0";

        /// <summary>
        /// Column names of the temporary table that SetComboBoxItem builds for the unit combo.
        /// </summary>
        private const string COL_NAME_TEXT = "text";
        private const string COL_NAME_VALUE = "value";

        /// <summary>
        /// Environment variable names, kept as constants so lookups use one spelling.
        /// </summary>
        private const string ENV_SYSTEM_DRIVE = "SystemDrive";
        private const string ENV_SYSTEM_ROOT = "SystemRoot";

        // 機器情報プロファイル番号
        private const int PROFILE_NO = 1;

        /// <summary>
        /// Upper-case extension string for comparisons against file names.
        /// </summary>
        private const string EXTENSION_CSV = ".CSV";

        // 閾値を超えた割合の文字列
        private const String EQUAL_LBL = "= ";

        // 単位
        private const string UNIT_KW = "kW";
        private const string UNIT_A = "A";
        private const string UNIT_V = "V";

        // グラフ関連
        private const string LEGEND_NAME = "Legend";
        private const string GRAPH_NAME = "Graph";
        private const string START_TIME_SECOND = "00";
        /// <summary>
        /// The colons are quoted so they stay literal colons; an unquoted ':' in a .NET custom
        /// format is replaced by the culture's time separator.
        /// </summary>
        private const string AXIS_X_LABEL_STYLE_FORMAT = "HH':'mm':'ss";
        /// <summary>
        /// Y-axis labels show one decimal place, for example 12.345 becomes "12.3".
        /// </summary>
        private const string AXIS_Y_LABEL_STYLE_FORMAT = "0.0";
        // グラフ開始分
        private const string GRAPH_START_MINUTES_0 = "00";
        /// <summary>
        /// Minute strings in ten-minute steps for the start of a graph window.
        /// </summary>
        private const string GRAPH_START_MINUTES_10 = "10";
        private const string GRAPH_START_MINUTES_20 = "20";
        private const string GRAPH_START_MINUTES_30 = "30";
        private const string GRAPH_START_MINUTES_40 = "40";
        private const string GRAPH_START_MINUTES_50 = "50";
        // グラフ終了時の分
        private const string GRAPH_END_MINUTES_0 = ":00";
        /// <summary>
        /// The same ten-minute steps with a leading colon, so they can be appended directly after
        /// an hour string.
        /// </summary>
        private const string GRAPH_END_MINUTES_10 = ":10";
        private const string GRAPH_END_MINUTES_20 = ":20";
        private const string GRAPH_END_MINUTES_30 = ":30";
        private const string GRAPH_END_MINUTES_40 = ":40";
        private const string GRAPH_END_MINUTES_50 = ":50";
        // ダミータイトル
        private const string DAMMY_TITLE = " ";

        // リセット処理時のタイマー間隔
        private const int RESET_TIMER_INTERVAL = 100;

        // 情報定義参照用列名
        private const string KMSETUP_LINEUP_DATA_COL_INTGUINO = "INTGUINO";

        // リソースID

        // ■閾値設定
        // タブ名
        private const string UNITSETTING_TAB_NAME = "IDC10001";
        // 閾値判定対象
        // 三状態
        private const string THREESTATE_RES_ID_WRITE = "IDC30039";
        /// <summary>
        /// The resource IDs below come in pairs, a plain ID and a _V2 counterpart; the register IDs
        /// further down repeat the same pattern.
        /// </summary>
        private const string THREESTATE_RES_ID_WRITE_V2 = "IDC60039";
        // 上限値
        private const string HIGH_RES_ID_WRITE = "IDC30040";
        private const string HIGH_RES_ID_WRITE_V2 = "IDC60040";
        // 下限値
        private const string LOW_RES_ID_WRITE = "IDC30042";
        private const string LOW_RES_ID_WRITE_V2 = "IDC60042";
        // 閾値判定対象リソース
        private const string THREESTATE_RES_ID = "IDC50017";

        // グラフ用 凡例
        private const string LEGEND_AMPERE1 = "IDC50034";
        /// <summary>
        /// Legend resource IDs, one per graphed series.
        /// </summary>
        private const string LEGEND_AMPERE2 = "IDC50035";
        private const string LEGEND_AMPERE3 = "IDC50036";
        private const string LEGEND_VOLTAGE1 = "IDC50037";
        private const string LEGEND_VOLTAGE2 = "IDC50038";
        private const string LEGEND_VOLTAGE3 = "IDC50039";
        private const string LEGEND_HIGH = "IDC50041";
        private const string LEGEND_LOW = "IDC50042";
        private const string LEGEND_HYSTERESIS = "IDC50040";

        // グラフ用 軸タイトル
        private const string AXIS_X_TITLE_ID = "IDC50043";
        /// <summary>
        /// Y-axis title IDs, one per unit of the plotted values.
        /// </summary>
        private const string AXIS_Y_TITLE_ID_KWH = "IDC50044";
        private const string AXIS_Y_TITLE_ID_A = "IDC50045";
        private const string AXIS_Y_TITLE_ID_V = "IDC50046";
        // グラフ用 電力
        private const string LEGEND_ELECTRIC = "IDC50075";

        // グラフ用 計算処理に使用するレジストリのID
        // ■レジスタ
        // 専有CT種別
        private const string EXCLUSIVEUSE_CT_TYPE_ID = "IDC30017";
        /// <summary>
        /// Register IDs read for graph calculations, again paired with _V2 variants.
        /// </summary>
        private const string EXCLUSIVEUSE_CT_TYPE_ID_V2 = "IDC60017";
        // 単相３線切替
        private const string SIMPLE_MEASUREMENT_ID = "IDC30009";
        private const string SIMPLE_MEASUREMENT_ID_V2 = "IDC60009";
        // 簡易電圧値
        private const string SIMPLICITY_VOLTAGE_ID = "IDC30013";
        private const string SIMPLICITY_VOLTAGE_ID_V2 = "IDC60013";
        // VT電圧値
        private const string VT_VOLTAGE_VALUE_ID = "IDC30002";
        private const string VT_VOLTAGE_VALUE_ID_V2 = "IDC60002";
        // ヒステリシス値
        private const string HYSTERESIS_VALUE_ID = "IDC30044";
        private const string HYSTERESIS_VALUE_ID_V2 = "IDC60044";
        // 定格電流値
        private const string RATINGS_CURRENT_VALUE_ID = "IDC30003";
        private const string RATINGS_CURRENT_VALUE_ID_V2 = "IDC60003";
        // 上限値
        private const string THRESHOLD_VALUE_HIGH_ID = "IDC30040";
        /// <summary>
        /// Holds the same strings as the HIGH_RES_ID_WRITE pair above, so both names point at one
        /// resource.
        /// </summary>
        private const string THRESHOLD_VALUE_HIGH_ID_V2 = "IDC60040";
        // 下限値
        private const string THRESHOLD_VALUE_LOW_ID = "IDC30042";
        /// <summary>
        /// Holds the same strings as the LOW_RES_ID_WRITE pair above.
        /// </summary>
        private const string THRESHOLD_VALUE_LOW_ID_V2 = "IDC60042";
        // 閾値判定対象
        private const string THRESHOLD_CIRCUIT_TARGET_ID = "IDC30001";
        private const string THRESHOLD_CIRCUIT_TARGET_ID_V2 = "IDC60001";

        // ■リセット
        // 積算値リセット
        private const string INTEGRAL_RESET_CHK_ID = "IDC90005";
        // 任意積算値リセット
        private const string ARBITRARY_RESET_CHK_ID = "IDC90006";
        // 計測値ログリセット
        private const string LOG_RESET_CHK_ID = "IDC90007";
        // 最大計測値リセット
        private const string MAX_MEASURE_RESET_CHK_ID = "IDC90008";
        // 最小計測値リセット
        private const string MIN_MEASURE_RESET_CHK_ID = "IDC90009";
        // 計測履歴リセット
        private const string HISTORY_RESET_CHK_ID = "IDC90018";

        // メッセージID
        //
        // データ書込み エラーメッセージ
        //
        // csvファイル未選択
        private const string MSG_CSV_OUTPUT_EMPTY = "MEC10020";
        // 指定ファイル・フォルダが存在しない
        private const string MSG_CSV_OUTPUT_NOT_EXIST_FOLDER = "MEC10021";
        // csvファイル未選択
        private const string MSG_CSV_OUTPUT_NOT_SETTING_DIR = "MEC10022";
        // csvファイル不正時
        private const string MSG_CSV_OUTPUT_NOT_FILENAME = "MEC10023";
        // csvファイル不正時
        private const string MSG_CSV_OUTPUT_EXTENSION_NOT_CSV = "MEC10024";
        // 機器形態不一致
        private const string MSG_EQUIPMENT_FORM_DIFFERENT = "MEC10025";
        // 適用回路取得エラー
        private const string MSG_APPLICATION_CIRCUIT_ACQUISITION_FAILED = "MEC10026";

        //
        // データ読込み エラーメッセージ
        //
        // csv未選択
        private const string MSG_READ_CSV_EMPTY = "MEC10027";
        // 指定ファイル・フォルダが存在しない
        private const string MSG_READ_CSV_EXIST_FILE = "MEC10028";
        // 不正なファイル名かどう
        private const string MSG_READ_CSV_NOT_FILENAME = "MEC10029";
        // 不正なファイル拡張子か
        private const string MSG_READ_CSV_EXTENSION_NOT_CSV = "MEC10030";
        // マネージャが出力した計測データではならない場合
        private const string MSG_NOT_MEASUREMENT_FILE = "MEC10031";
        // 通信タイムアウト時
        private const string MSG_COMMUNICATION_TIMEOUT = "MEC10032";
        // パラメータ取得エラー
        private const string MSG_PARAM_ACQUISITION_FAILED = "MEC10033";
        // データで使用される3状態機器、計測対象機器の取得
        private const string MSG_NOT_3STATE_OR_NOT_MEASUREMENT_OBJECT = "MEC10034";
        // 入力エラー
        // 閾値の判定を選択されない場合
        private const string MSG_3STATE_EMPTY = "MEC10035";
        // 上限値入力がない場合
        private const string MSG_HIGH_EMPTY = "MEC10036";
        // 下限値入力がない場合
        private const string MSG_LOW_EMPTY = "MEC10037";
        // 上限値 ＜ 下限値の場合
        private const string MSG_HIGH_LOW_OVER = "MEC10038";
        // 下限値 ＞ 上限値の場合
        private const string MSG_LOW_HIGH_OVER = "MEC10039";
        // 移動する比較対象値にエラーがある場合
        private const string MSG_NOT_MOVE = "MEC10040";
        // 比較対象値をチェックしてもエラーがない場合
        private const string MSG_NOT_EXECUTION = "MEC10041";
        // 本体属性取得エラー
        private const string MSG_MAIN_BODY_ATTRIBUTE_FAILURE = "MEC10042";
        // CHK7 書込み不可
        private const string MSG_FILE_NOT_WRITE_STATE = "MEC10044";
        //
        // 確認用メッセージ
        //
        // リストファイル存在確認
        private const string MSG_SUPERSCRIPTION_CONFIRMATION = "MQC10005";
        // 測定を開始します
        private const string MSG_MEASUREMENT_BEGINNING = "MQC10006";
        // 測定を終了します
        private const string MSG_MEASUREMENT_END = "MQC10007";
        // 見直しをします
        private const string MSG_THRESHOLD_WRITING = "MQC10008";
        // 通信を再試行するか
        private const string MSG_COMMUNICATION_NEED_CONFIRMATION_MEASURE = "MQC50001";
        /// <summary>
        /// Retry-confirmation IDs, one for each operation that can hit a communication error:
        /// measuring, graph display and threshold writing.
        /// </summary>
        private const string MSG_COMMUNICATION_NEED_CONFIRMATION_GRAPH_DISP = "MQC50002";
        private const string MSG_COMMUNICATION_NEED_CONFIRMATION_THRESHOLD = "MQC50003";
        //
        // 情報用メッセージ
        // 測定が継続中
        private const string MSG_MEASUREMENT_PASSAGE = "MIH10002";
        // 測定を終了しました
        private const string MSG_MEASUREMENT_STOP = "MIC10004";
        // 見直しが終了する
        private const string MSG_THRESHOLD_WRITING_END = "MIC10005";
        // ポーリング対象機器一覧で通信エラーが発生
        private const string MSG_COMMUNICATION_ERROR = "MIC10006";
        //
        // 入力エラー
        // 機器を選択しないする場合
        private const string MSG_UNITNO_EMPTY = "MEC10001";
        // 読み込まれたデータが無い場合
        private const string MSG_EMPTY_DATA = "MEE20003";
        // エラーログ出力メッセージ（通信エラー発生による測定終了）
        private const string MSG_LOGGING_MESSAGE_STOP_MEASURE_BY_COMERROR = "MEH10008";
        // エラーログ出力メッセージ（計測中に測定を終了ボタンをクリック）
        private const string MSG_MESSAGE_STOP_MEASURE_INFO = "MIH10003";
        //グラフページ移動エラー
        private const string LOGGING_MESSAGE_CANT_MOVE = "MIH10001";

        //リセット系メッセージ
        // 正常終了
        private const string MSG_RESET_NORMAL_END = "MIC90001";
        // 最終確認メッセージ
        private const string MSG_RESET_QUESTION_SPECIFICATION_UNIT_RESET = "MQC90001";
        /// <summary>
        /// Final-confirmation IDs, one for each reset scope (single unit, group, all units) and one
        /// asking to stop a running measurement.
        /// </summary>
        private const string MSG_RESET_QUESTION_GROUP_UNIT_RESET = "MQC90002";
        private const string MSG_RESET_QUESTION_ALL_UNIT_RESET = "MQC90003";
        private const string MSG_RESET_QUESTION_MEASURE_STOP = "MQC90004";
        // エラーメッセージ
        private const string MSG_RESET_ERROR_SPECIFICATION_UNIT_UNSELECT = "MEC90001";
        /// <summary>
        /// Reset error IDs for an unselected unit, duplicate units, an unselected group, a mismatch
        /// across all units, differing equipment and a failed reset.
        /// </summary>
        private const string MSG_RESET_ERROR_SPECIFICATION_UNIT_SAME = "MEC90002";
        private const string MSG_RESET_ERROR_GROUP_UNIT_UNSELECT = "MEC90003";
        private const string MSG_RESET_ERROR_ALL_UNIT_DISAGREEMENT = "MEC90004";
        private const string MSG_RESET_DIF_EQUIPMENT = "MEC90005";
        private const string MSG_RESET_ERR0R_EXEC_RESET = "MEC90006";
        // リセット時の機器属性の取得エラー
        private const string MSG_RESET_ERROR_EXEC_ATTRIBUTE_READ = "MEC90007";
        #endregion

        /// <summary>
        /// Two newlines, which leave a blank line between message parts that are joined with it.
        /// </summary>
        private const string CHANGING_LINE = "\n\n";

        #region フィールド

        /// <summary>
        /// Threshold values; only the high limit has a non-zero starting value.
        /// </summary>
        private double ThresholdValueLow;
        /// <summary>
        /// Default high threshold of 0.1 until another value is assigned.
        /// </summary>
        private double ThresholdValueHigh = 0.1;                // デフォルト値は0.1
        private double ThresholdValueHysteresisHigh;
        private double ThresholdValueHysteresisLow;
        /// <summary>
        /// Sub-IDs and values that correspond to the register constants above.
        /// </summary>
        private int subIdExclusiveuseCTType;
        private int subIdSimpleMeasurement;
        private int subIdVtVoltageValue;
        private double hysteresisValue;
        private int ratingsCurrentValue;
        private double Threshold100Value;
        private double simplicityVoltage;
        /// <summary>
        /// Unit number tied to the CSV data, empty until one is set.
        /// </summary>
        private string unitNoCsv = "";

        /// <summary>
        /// 初回起動判定格納用
        /// </summary>
        private bool blnInit = false;
        /// <summary>
        /// 最新グラフ表示中判定格納用
        /// </summary>
        private bool blnDispCalc = false;

        /// <summary>
        /// Default graph settings: an interval of 5 and at most 36 display points.
        /// </summary>
        private int graphInterval = 5;
        private int graphMaxDispCount = 36;

        /// <summary>
        /// Index of the current tab, starting at the first one.
        /// </summary>
        private int currentTabIndex = 0;

        /// <summary>
        /// Unit-number lists for each reset outcome; each trailing note names the outcome. All
        /// start as null.
        /// </summary>
        private List<int> _difEquipmentUnitList   = null;  // 機器属性差異
        private List<int> _errorAttributeReadUnitList = null;  // 機器属性読み取り失敗
        private List<int> _errorIntegralUnitList  = null;  // 積算値リセット失敗
        private List<int> _errorArbitraryUnitList = null;  // 任意積算値リセット失敗
        private List<int> _errorHistoryUnitList   = null;  // 計測履歴リセット失敗
        private List<int> _errorLogUnitList       = null;  // 計測値ログリセット失敗
        private List<int> _errorMaxUnitList       = null;  // 最大計測値リセット失敗
        private List<int> _errorMinUnitList       = null;  // 最小計測値リセット失敗
        /// <summary>
        /// Flag that is true only while a reset is running.
        /// </summary>
        private bool _resetExecuting              = false;
        #endregion

        #region コントロール

        /// <summary>
        /// Control fields that InitializeComponent fills in during the constructor.
        /// </summary>
        private IContainer components;
        private FlowLayoutPanel flowLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel2;
        private TabControl tctrlUnitSetting;
        private TabPage tpgThresholdSetting;
        private Label lblThresholdMeasurement;
        private Label lblThresholdUnitNo;
        private Label lblThresholdUnitName;
        private ComboBox cmbThresholdUnitNo;
        private GroupBox grpThresholdMeasurement;
        private RadioButton rdoThreshold30Second;
        private RadioButton rdoThreshold15Second;
        private RadioButton rdoThreshold10Second;
        private RadioButton rdoThreshold5Second;
        private RadioButton rdoThreshold1Second;
        private Label lblThresholdCsvOutput;
        private ComboBox cmbThresholdJudgmentTarget;
        private GroupBox grpThresholdDisplaySwitch;
        private Label lblThresholdJudgmentTarget;
        private KMButton btnThresholdSetting;
        private KMButton btnThresholdEnd;
        private KMButton btnThresholdStart;
        private KMButton btnThresholdReference;
        private TextBox txtThresholdCsvOutput;
        private NumericUpDown nudHighInput;
        private Label lblLowInput;
        private Label lblHighInput;
        private Label lblLowConversionValue;
        private Label lblHighConversionValue;
        private KMButton btnSetting;
        private KMButton btnDisplay;
        private Label lblThreshold100ValueTarget;
        private Label lblThreshold100Value;
        private Label lblThresholdCircuitTarget;
        private Label lblThresholdCircuit;
        private CheckBox chkHysteresis;
        private CheckBox chkVoltage3;
        private CheckBox chkVoltage2;
        private CheckBox chkCurrent3;
        private CheckBox chkCurrent2;
        private NumericUpDown nudLowInput;
        private Panel pnlDisp;
        private KMButton btnThresholdDisplay;
        private Label lblThresholdReadCsv;
        private KMLoggingDataGridView dgvLoggingData;
        private ToolTip ttipUnitSetting;
        private Label lblGraphPage;
        private ComboBox cmbGraphPage;
        private KMChart crtThreshold4;
        private KMChart crtThreshold3;
        private KMChart crtThreshold2;
        private KMChart crtThreshold1;
        private Label lblGraphYValue;
        private NumericUpDown nudHighValueY;
        private NumericUpDown nudLowValueY;
        private Label lblGraphYRange;
        private TabPage tpgTimeSetting;
        private TimeSettingControl timeSettingControl1;
        private TabPage tpgReset;
        private GroupBox grpResetTargetUnit;
        private KMButton btnReset;
        private KMCombo cmbResetGroup;
        private Label lblResetGroup;
        private Label lblResetUnit;
        private RadioButton rdoAllUnit;
        private RadioButton rdoGroupUnit;
        private RadioButton rdoUnit;
        private GroupBox grpResetTargetItem;
        private Label lblEquipmentForm;
        private KMCombo cmbEquipmentForm;
        private Panel pnlUnitNoCombo;
        private KMCombo cmbResetUnit5;
        private KMCombo cmbResetUnit4;
        private KMCombo cmbResetUnit3;
        private KMCombo cmbResetUnit2;
        private KMCombo cmbResetUnit1;
        private Label lblGroupName;
        private Panel pnlCheckBoxes;
        private CheckBox chkMinMeasureValue;
        private CheckBox chkMaxMeasureValue;
        private CheckBox chkLogData;
        private CheckBox chkArbitraryIntegralPower;
        private CheckBox chkIntegralPower;
        /// <summary>
        /// Fully qualified because System.Threading is also imported and defines its own Timer
        /// type.
        /// </summary>
        private System.Windows.Forms.Timer timReset;
        private CheckBox chkMeasureHistory;

        #endregion

         #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UnitSettingForm()
        {
            // Copies the formatting culture onto the UI culture before the controls are built.
            // Resource lookups that InitializeComponent performs then use the same culture as
            // number and date formatting.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentUICulture = culture;

            // Must run before the following lines, because it creates dgvLoggingData and timReset.
            InitializeComponent();
            // The form and the logging grid both use the KMInf object from the program-wide
            // settings.
            this.KMInf = Program.SettingData.KMInf;

            // The grid columns are created once, here, before InitForm later switches the grid
            // into its initialization state.
            dgvLoggingData.CreateColumns();
            dgvLoggingData.KMInf = Program.SettingData.KMInf;
            dgvLoggingData.KMNet = Program.SettingData.KMNet;

            // WinForms Timer intervals are in milliseconds, so the reset timer ticks every 100 ms.
            timReset.Interval = RESET_TIMER_INTERVAL;
        }
        #endregion

        #region パブリックメソッド

        /// <summary>
        /// ユニット毎ページ初期化
        /// </summary>
        public void InitForm()
        {
            // Any exception during setup goes to ExceptionHandling, and the remaining setup steps
            // are skipped.
            try
            {
                // Counts the designer tabs other than the first. For example, with 3 designer tabs
                // NoRange is 2, so the first insert goes to index 3-2=1 and the next to 4-2=2. New
                // tabs therefore line up after the first tab, and the other designer tabs stay at
                // the end.
                int NoRange = tctrlUnitSetting.TabPages.Count - 1;        // 追加タブの後ろに残す既存タブ数

                DataView view;

                LanguageDefineStorage res = LanguageDefineStorage.GetInstance();

                int tagNo = -1;
                string strTab = "";
                string strBefore = string.Empty;
                string strAfter;
                TabPage tabpg;
                KMMachinePanel kmpParmSets;

                //ユニットページを作成
                view = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
                // Keeps only line-up rows whose Type equals THREESTATE.
                view.RowFilter = string.Format("{0} = '{1}'", "Type", THREESTATE);
                // Sorting by GUINo, with GUIPriority descending, puts all rows of one GUI group
                // next to each other with the highest priority first. The loop builds each tab
                // from that first row.
                view.Sort = string.Format("{0}, {1} DESC", "GUINo", "GUIPriority");

                foreach (DataRowView rowView in view)
                {
                    strAfter = rowView["GUINo"].ToString();
                    // A tab is made only when GUINo changes. For example, rows with GUINo 1, 1, 2
                    // give two tabs, each built from the first row of its group.
                    if (!strBefore.Equals(strAfter))
                    {
                        // The row's No value becomes the panel's tag number. A value outside the
                        // Int16 range, or non-numeric text, throws here and ends up in the catch
                        // block.
                        tagNo = Convert.ToInt16(rowView["No"].ToString());
                        // The tab caption is the localized tab-name template with the group name
                        // filled in as placeholder {0}.
                        strTab = string.Format(res.GetResource(UNITSETTING_TAB_NAME).Value, rowView["GUIName"].ToString());
                        tabpg = new TabPage(strTab);
                        tabpg.Tag = "UnitSetting";
                        kmpParmSets = new KMMachinePanel(tagNo);
                        // Each panel reports value changes and cancelled changes to this form's
                        // handlers.
                        kmpParmSets.ControlValueChengedEvent += new EventHandler(kmpParmSets_ControlValueChanged);
                        kmpParmSets.ControlValueChangeCancelEvent += new EventHandler(kmpParmSets_ControlValueChangeCancel);
                        tabpg.Controls.Add(kmpParmSets);
                        // Inserting at Count minus NoRange keeps the designer tabs after the first
                        // one at the end of the tab list.
                        tctrlUnitSetting.TabPages.Insert(tctrlUnitSetting.TabPages.Count - NoRange, tabpg);

                        // The panel size is taken from the form size minus 15 by 47 pixels.
                        // Anchoring on all four sides then makes it follow later resizes.
                        kmpParmSets.Size = new Size(this.Size.Width - 15, this.Size.Height - 47);
                        kmpParmSets.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                        // Records this group so that its remaining rows are skipped.
                        strBefore = strAfter;

                        ControlMouseWheelEventsSetting(tabpg);
                    }
                }

                // Runs after the tabs exist, filling the threshold tab's unit combo and
                // judgment-target combo.
                SetComboBoxItem();

                //グリッドの初期化
                dgvLoggingData.SetControlState(KMLoggingDataGridView.LoggingGridState.Initialization);
                // The grid and the chart are both reset so that no data from earlier is shown.
                ClearChart();

                // 表示切替の初期化
                timeSettingControl1.InitSetting();

                // 最初のタブページは[閾値設定]
                tctrlUnitSetting.SelectedIndex = 0;

                // The reset tab is prepared last, after the tab selection is set.
                InitResetTab();

            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }
        #endregion

        #region プライベートメソッド

        private void tpg_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// グラフページＣｏｍｂｏの中身を設定する
        /// </summary>
        private void SetComboBoxItem()
        {
            // Builds a two-column string table to use as the unit combo's data source.
            DataTable TargetComboTmpTbl = new DataTable();
            ////テンポラリデータテーブルにカラムを作成
            TargetComboTmpTbl.Columns.Add(UnitSettingForm.COL_NAME_TEXT, typeof(string));
            TargetComboTmpTbl.Columns.Add(UnitSettingForm.COL_NAME_VALUE, typeof(string));

            ////先頭行に'空'を挿入
            DataRow TargetComboTmpNewRow = TargetComboTmpTbl.NewRow();
            // The blank first row means the combo starts with no unit chosen.
            TargetComboTmpNewRow[UnitSettingForm.COL_NAME_TEXT] = "";
            TargetComboTmpNewRow[UnitSettingForm.COL_NAME_VALUE] = "";
            TargetComboTmpTbl.Rows.Add(TargetComboTmpNewRow);

            ////機器名のテーブルを取得する
            DataTable UnitNameTmpTbl1 = Program.SettingData.KMInf.Tables["UNIT_NAME"].Copy();
            ////機器名のテーブルの中でも、''のイメージを削除する
            DataTable UnitNameTmpTbl = UnitNameTmpTbl1.Copy();
            for (int i = 0; i < UnitNameTmpTbl.Columns.Count; i++)
            {
                // Only row 0 is read, so the name table is expected to hold at least one row; with
                // none, Rows[0] throws.
                String compareString = UnitNameTmpTbl.Rows[0][i].ToString();
                String columnName = UnitNameTmpTbl.Columns[i].ColumnName;

                // Units whose name is empty are dropped from the name table.
                if (compareString.Length == 0) UnitNameTmpTbl1.Columns.Remove(columnName);
            }

            ////No と UnitNoをセットで取得する
            DataTable UnitNoTmpTbl = Program.SettingData.KMInf.Tables["UNIT_KIND"];
            ////取得したUnitNoを行ってして
            foreach (DataColumn UnitNo in UnitNoTmpTbl.Columns)
            {
                ////取得したUnitNoが3状態対象機器に含まれるかを判定する
                ////取得したUnitNoを抽出条件として、Noを取得する
                String UnitNoWork = UnitNoTmpTbl.Rows[0][UnitNo].ToString();
                DataTable ThreeStateUnitNoTbl = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
                // A unit qualifies only if some line-up row has ThreeState '1' and a No equal to
                // that unit's value.
                DataRow[] rowsUnitNoTbl = ThreeStateUnitNoTbl.Select(String.Format("{0}='{1}' AND {2}='{3}'", "ThreeState", "1", "No", UnitNoWork));

                //3状態対象機器の場合、行を追加
                if (rowsUnitNoTbl.Length != 0)
                {
                    TargetComboTmpNewRow = TargetComboTmpTbl.NewRow();
                    // The row shows the unit's name and keeps the column name as the unit key.
                    TargetComboTmpNewRow[UnitSettingForm.COL_NAME_TEXT] = UnitNameTmpTbl1.Rows[0][UnitNo.ColumnName].ToString();
                    TargetComboTmpNewRow[UnitSettingForm.COL_NAME_VALUE] = UnitNo.ColumnName;
                    TargetComboTmpTbl.Rows.Add(TargetComboTmpNewRow);
                }
            }

            ////Comboにセットする
            cmbThresholdUnitNo.DataSource = TargetComboTmpTbl;
            cmbThresholdUnitNo.DisplayMember = UnitSettingForm.COL_NAME_VALUE;
            cmbThresholdUnitNo.ValueMember = UnitSettingForm.COL_NAME_TEXT;

            //// 閾値対象
            ResourceData[] resourceData = LanguageDefineStorage.GetInstance().GetResourceAll(UnitSettingForm.THREESTATE_RES_ID);
            // The font family comes from the first resource entry, so at least one entry is
            // needed. The combo keeps its current font size.
            this.cmbThresholdJudgmentTarget.Font = new Font(resourceData[0].Font, cmbThresholdJudgmentTarget.Font.Size);

            // One row is added per resource entry, pairing its SubID with its display text.
            DataTable differentTable = new DataTable();
            differentTable.Columns.Add(new DataColumn("SubID", System.Type.GetType("System.String")));
            differentTable.Columns.Add(new DataColumn("Value", System.Type.GetType("System.String")));
            foreach (ResourceData target in resourceData)
            {
                DataRow dataRow = differentTable.NewRow();
                dataRow["SubID"] = target.SubID;
                dataRow["Value"] = target.Value;
                differentTable.Rows.Add(dataRow);
            }

            // The member names are set before DataSource, so the binding uses them as soon as the
            // list is attached.
            this.cmbThresholdJudgmentTarget.DisplayMember = "Value";
            this.cmbThresholdJudgmentTarget.ValueMember = "SubID";
            this.cmbThresholdJudgmentTarget.DataSource = differentTable;
        }

        /// <summary>
        /// 閾値設定の初期化
        /// </summary>
        private void InitThreshold()
        {
            // Threshold initialization currently consists only of resetting the control
            // visibility.
            this.InitThresholdControls();
        }


        /// <summary>
        /// 閾値設定のコントロールの初期化
        /// </summary>
        private void InitThresholdControls()
        {
            // Hides the judgment-target, graph and paging controls. The unit combo, measurement
            // group and CSV output controls are not changed here.
            this.lblThresholdReadCsv.Visible = false;
            this.lblThresholdJudgmentTarget.Visible = false;
            this.cmbThresholdJudgmentTarget.Visible = false;
            this.grpThresholdDisplaySwitch.Visible = false;
            this.btnThresholdDisplay.Visible = false;
            this.btnThresholdEnd.Visible = false;
            this.btnDisplay.Visible = false;
            this.btnSetting.Visible = false;
            this.lblThresholdCircuit.Visible = false;
            this.lblThresholdCircuitTarget.Visible = false;
            this.lblThreshold100Value.Visible = false;
            this.lblThreshold100ValueTarget.Visible = false;
            this.lblHighInput.Visible = false;
            this.nudHighInput.Visible = false;
            this.lblHighConversionValue.Visible = false;
            this.lblLowInput.Visible = false;
            this.nudLowInput.Visible = false;
            this.lblLowConversionValue.Visible = false;

            this.crtThreshold1.Visible = false;
            this.crtThreshold2.Visible = false;
            this.crtThreshold3.Visible = false;
            this.crtThreshold4.Visible = false;

            this.lblGraphPage.Visible = false;
            this.cmbGraphPage.Visible = false;
            this.lblGraphYValue.Visible = false;
            this.lblGraphYRange.Visible = false;
            this.nudHighValueY.Visible = false;
            this.nudLowValueY.Visible = false;
        }

        /// <summary>
        /// 計測開始前の状態を制御する
        /// </summary>
        /// <param name="state">計測状態</param>
        private void SetMeasurementConrolState(MeasureState state)
        {
            // The three listed states set the controls; any other value leaves them as they are.
            switch (state)
            {
                case MeasureState.Unmeasurement:    // 未計測
                    // Unmeasurement enables all inputs, shows Start and Setting, and hides End.
                    this.btnThresholdEnd.Enabled = true;
                    this.cmbThresholdUnitNo.Enabled = true;
                    this.grpThresholdMeasurement.Enabled = true;
                    this.txtThresholdCsvOutput.Enabled = true;
                    this.btnThresholdReference.Enabled = true;
                    this.btnThresholdStart.Visible = true;
                    this.btnThresholdSetting.Visible = true;
                    this.btnThresholdEnd.Visible = false;
                    break;

                case MeasureState.PrepareMeasurement:     // 計測準備中
                    // During preparation every input is disabled and all three action buttons are
                    // hidden, so nothing can be clicked until measuring starts.
                    this.cmbThresholdUnitNo.Enabled = false;
                    this.grpThresholdMeasurement.Enabled = false;
                    this.txtThresholdCsvOutput.Enabled = false;
                    this.btnThresholdReference.Enabled = false;
                    this.btnThresholdStart.Visible = false;
                    this.btnThresholdSetting.Visible = false;
                    this.btnThresholdEnd.Visible = false;
                    break;

                case MeasureState.Measuring:        // 計測中
                    // While measuring, the inputs stay locked and End is the only action button
                    // shown.
                    this.cmbThresholdUnitNo.Enabled = false;
                    this.grpThresholdMeasurement.Enabled = false;
                    this.txtThresholdCsvOutput.Enabled = false;
                    this.btnThresholdReference.Enabled = false;
                    this.btnThresholdStart.Visible = false;
                    this.btnThresholdSetting.Visible = false;
                    this.btnThresholdEnd.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// グラフ表示前の状態を制御する
        /// </summary>
        /// <param name="state"></param>
        private void SetGraphDispControlState(GraphDispState state)
        {
            switch (state)
            {
                case GraphDispState.PrepareDisp:
                    // Locks every control that could start a new display or change the threshold
                    // inputs while a graph is being built.
                    this.btnThresholdDisplay.Enabled = false;
                    this.btnDisplay.Enabled = false;
                    this.btnSetting.Enabled = false;
                    this.txtThresholdCsvOutput.Enabled = false;
                    this.btnThresholdReference.Enabled = false;
                    this.cmbThresholdJudgmentTarget.Enabled = false;
                    this.grpThresholdDisplaySwitch.Enabled = false;
                    this.nudHighInput.Enabled = false;
                    this.nudLowInput.Enabled = false;
                    // Layout of the tab is suspended during drawing. Every PrepareDisp call needs
                    // a matching DispProcessingEnd call, or the tab's layout stays suspended.
                    tpgThresholdSetting.SuspendLayout();
                    break;
                case GraphDispState.DispProcessingEnd:
                    this.btnThresholdDisplay.Enabled = true;
                    this.btnDisplay.Enabled = true;
                    this.btnSetting.Enabled = true;
                    this.txtThresholdCsvOutput.Enabled = true;
                    this.cmbThresholdJudgmentTarget.Enabled = true;
                    this.btnThresholdReference.Enabled = true;
                    this.grpThresholdDisplaySwitch.Enabled = true;
                    this.nudHighInput.Enabled = true;
                    this.nudLowInput.Enabled = true;
                    // Re-enables the same controls and resumes the layout that PrepareDisp
                    // suspended.
                    tpgThresholdSetting.ResumeLayout();
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// 3状態の履歴から初期値に使用するグラフ下限日付を取得する
        /// 対象がない場合は、最小値を返す
        /// </summary>
        /// <param name="targetTbl">対象テーブル</param>
        private DateTime GetThreeStateInitStartDate(DataTable targetTbl)
        {
            // Stays at DateTime.MinValue when no row holds a date that can be parsed.
            DateTime ret = DateTime.MinValue;

            // Rows are scanned from the top, and column 1 is expected to hold date-time text.
            foreach (DataRow row in targetTbl.Rows)
            {
                DateTime writeDate = DateTime.MinValue;
                if (DateTime.TryParse(row[1].ToString(), out writeDate))
                {
                    // Rebuilds the time with the seconds set to "00", truncating to the minute;
                    // for example 12:34:56 becomes 12:34:00. If this re-parse fails, the loop goes
                    // on to the next row, and the first row that parses wins.
                    if (DateTime.TryParse(string.Format("{0}/{1}/{2} {3}:{4}:{5}", writeDate.Year, writeDate.Month, writeDate.Day, writeDate.Hour, writeDate.Minute, UnitSettingForm.START_TIME_SECOND), out ret))
                    {
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 3状態の履歴から初期値に使用するグラフの上限日付を取得する
        /// 対象がない場合は、最小値を返す
        /// </summary>
        /// <param name="targetTbl">対象テーブル</param>
        private DateTime GetThreeStateInitEndDate(DataTable targetTbl)
        {
            // Stays at DateTime.MinValue when no row yields a usable date.
            DateTime ret = DateTime.MinValue;


            // Scans from the last row backwards, so the latest parsable entry is used.
            for (int i = targetTbl.Rows.Count - 1; 0 <= i; i--)
            {
                DateTime writeDate = DateTime.MinValue;
                if (DateTime.TryParse(targetTbl.Rows[i][1].ToString(), out writeDate))
                {
                    try
                    {
                        // 1分後の時刻を終了日時とする（時・日付の繰り上がりも考慮）
                        DateTime nextDate = writeDate.AddMinutes(1);

                        // Adds one minute and sets the seconds to zero; for example 12:34:56
                        // becomes 12:35:00 and 23:59:30 becomes 00:00:00 of the next day. The end
                        // time is therefore always after the last entry.
                        ret = DateTime.Parse(string.Format("{0}/{1}/{2} {3}:{4}:{5}", nextDate.Year, nextDate.Month, nextDate.Day, nextDate.Hour, nextDate.Minute, START_TIME_SECOND));
                    }
                    catch
                    {
                         // If adding the minute or parsing throws, this row is skipped and the
                         // next earlier row is tried.
                         continue;
                    }
                    // Stops after the first row that produced an end time.
                    break;
                }
            }

            return ret;
        }
        #endregion
    }
}
