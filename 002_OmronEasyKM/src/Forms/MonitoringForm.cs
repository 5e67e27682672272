/*
 * Declares the constants, control fields, state fields, enums, nested data holder and Dispose
 * override for a tabbed Windows Forms monitoring screen. The constants fall into groups: column
 * names for a monitoring data source, resource IDs for labels and messages, axis unit suffixes,
 * zero-based column positions for two layouts of historical data rows, and name templates for
 * chart series and areas. The controls cover three tab pages. One has a group selector and a flow
 * panel. One has unit, group, circuit, item and date selectors with a standard Chart. One has
 * unit, ZCT, date and judge-value inputs with a KMShortChart. Two Timer fields and a shared
 * ToolTip sit beside them, and the only executable code is the Dispose override at the end.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Omron.EasyKM.Library;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.Forms;

namespace Omron.EasyKM.Forms
{
    public partial class MonitoringForm : KMFormBase
    {
        #region 定数

        /// <summary>
        /// Column names are kept as constants so every lookup into the monitoring data source uses
        /// one spelling. A mistyped literal elsewhere would address a column that does not exist.
        /// </summary>
        private const string MONITORING_DATASOURCE_COLUMN_NAME_KEY = "Key";
        private const string MONITORING_DATASOURCE_COLUMN_NAME_NAME = "Name";
        private const string MONITORING_DATASOURCE_COLUMN_NAME_NO = "No";
        private const string MONITORING_DATASOURCE_COLUMN_NAME_CONTROL = "Control";
        private const string MONITORING_DATASOURCE_COLUMN_NAME_MOMENTVALUE = "MomentValue";
        private const string MONITORING_DATASOURCE_COLUMN_NAME_STATUS = "Status";
        private const string MONITORING_DATASOURCE_COLUMN_NAME_VISIBLE = "Visible";
        private const string MONITORING_DATASOURCE_COLUMN_NAME_COLUMN = "Column";
        private const string MONITORING_DATASOURCE_COLUMN_NAME_COLOR = "Color";
        private const string MONITORING_DATASOURCE_COLUMN_NAME_RESOURCE = "Resource";

        /// <summary>
        /// These values are identifiers, not visible text. Changing one selects a different
        /// resource entry rather than editing the wording that appears on screen.
        /// </summary>
        private const string MONITORING_RESOURCEID_FLASH_TABTITLE = "IDE10001";
        private const string MONITORING_RESOURCEID_FLASH_LABEL_GROUPNO = "IDE10002";
        private const string MONITORING_RESOURCEID_FLASH_LABEL_TARGET = "IDE10003";
        private const string MONITORING_RESOURCEID_FLASH_LABEL_ALARM = "IDE10004";
        private const string MONITORING_RESOURCEID_FLASH_VALUE_UNREGISTERED = "IDE10005";
        private const string MONITORING_RESOURCEID_FLASH_VALUE_TOOLTIPPREFIX = "IDE10007";
        private const string MONITORING_RESOURCEID_FLASH_LABEL_NAMEPREFIX = "IDE10008";
        private const string MONITORING_RESOURCEID_FLASH_LABEL_TERMINAL_NAMEPREFIX = "IDE10010";
        private const string MONITORING_RESOURCEID_FLASH_VALUE_COMMABNORMAL = "IDE10009";

        /// <summary>
        /// Resource IDs for the historical trend tab cover the selector labels, measurement item
        /// names, checkbox and button captions, legend entries and axis titles.
        /// </summary>
        private const string MONITORING_RESOURCEID_HISTRICAL_DATE = "IDE20001";
        private const string MONITORING_RESOURCEID_HISTRICAL_UNITNO = "IDE20002";
        private const string MONITORING_RESOURCEID_HISTRICAL_UNITNANE = "IDE20003";
        private const string MONITORING_RESOURCEID_HISTRICAL_GROUPNO = "IDE20004";
        private const string MONITORING_RESOURCEID_HISTRICAL_GROUPNAME = "IDE20005";
        private const string MONITORING_RESOURCEID_HISTRICAL_MEASITEM = "IDE20006";
        private const string MONITORING_RESOURCEID_HISTRICAL_FLASH = "IDE20007";
        private const string MONITORING_RESOURCEID_HISTRICAL_VOLTAGE = "IDE20008";
        private const string MONITORING_RESOURCEID_HISTRICAL_ELECTRICITY = "IDE20009";
        private const string MONITORING_RESOURCEID_HISTRICAL_INVALIDPOWER = "IDE20010";
        private const string MONITORING_RESOURCEID_HISTRICAL_POWERFACTOR = "IDE20011";
        private const string MONITORING_RESOURCEID_HISTRICAL_SHOW = "IDE20012";
        private const string MONITORING_RESOURCEID_HISTRICAL_AUTOREFLESH = "IDE20013";
        private const string MONITORING_RESOURCEID_HISTRICAL_PRINT = "IDE20014";
        private const string MONITORING_RESOURCEID_HISTRICAL_TABTITLE = "IDE20015";
        private const string MONITORING_RESOURCEID_HISTRICAL_LEGEND_FLASH = "";
        private const string MONITORING_RESOURCEID_HISTRICAL_LEGEND_VOLTAGE1 = "IDE20016";
        private const string MONITORING_RESOURCEID_HISTRICAL_LEGEND_VOLTAGE2 = "IDE20017";
        private const string MONITORING_RESOURCEID_HISTRICAL_LEGEND_VOLTAGE3 = "IDE20018";
        private const string MONITORING_RESOURCEID_HISTRICAL_LEGEND_ELECTRICITY1 = "IDE20019";
        private const string MONITORING_RESOURCEID_HISTRICAL_LEGEND_ELECTRICITY2 = "IDE20020";
        private const string MONITORING_RESOURCEID_HISTRICAL_LEGEND_ELECTRICITY3 = "IDE20021";
        private const string MONITORING_RESOURCEID_HISTRICAL_LEGEND_INVALIDPOWER = "";
        private const string MONITORING_RESOURCEID_HISTRICAL_LEGEND_POWERFACTOR = "";
        private const string MONITORING_RESOURCEID_HISTRICAL_AXIS_X_LABEL = "IDE20022";
        private const string MONITORING_RESOURCEID_HISTRICAL_AXIS_Y_LABEL_FLASH = "IDE20023";
        private const string MONITORING_RESOURCEID_HISTRICAL_AXIS_Y_LABEL_VOLTAGE = "IDE20024";
        private const string MONITORING_RESOURCEID_HISTRICAL_AXIS_Y_LABEL_ELECTRICITY = "IDE20025";
        private const string MONITORING_RESOURCEID_HISTRICAL_AXIS_Y_LABEL_INVALIDPOWER = "IDE20026";
        private const string MONITORING_RESOURCEID_HISTRICAL_AXIS_Y_LABEL_POWERFACTOR = "IDE20027";
        /// <summary>
        /// The MSG-prefixed IDs name message resources, kept in the same string key format as the
        /// display-text IDs above them.
        /// </summary>
        private const string MONITORING_RESOURCEID_HISTRICAL_MSG_UNIT_OR_GROUP = "MEE20001";
        private const string MONITORING_RESOURCEID_HISTRICAL_MSG_MEASITEM = "MEE20002";
        private const string MONITORING_RESOURCEID_HISTRICAL_MSG_NOPRINT = "MEE20004";
        private const string MONITORING_RESOURCEID_HISTRICAL_COPY = "IDE20027";
        private const string MONITORING_RESOURCEID_HISTRICAL_MSG_NOCOPY = "MEE20005";

        /// <summary>
        /// These are the unit suffixes for each plotted quantity's axis: kilowatts for
        /// instantaneous power, volts, amperes, and kilovolt-amperes reactive for reactive power.
        /// </summary>
        private const string MONITORING_HISTRICAL_AXIS_UNIT_FLASH = "kW";
        private const string MONITORING_HISTRICAL_AXIS_UNIT_VOLTAGE = "V";
        private const string MONITORING_HISTRICAL_AXIS_UNIT_ELECTRICITY = "A";
        private const string MONITORING_HISTRICAL_AXIS_UNIT_INVALIDPOWER = "kvar";
        private const string MONITORING_HISTRICAL_AXIS_UNIT_POWERFACTOR = "";

        /// <summary>
        /// These are zero-based field positions in a historical row for the single layout. Date and
        /// time come first, then three voltages (2-4), three currents (5-7), instantaneous power
        /// (8), reactive power (9) and power factor (10). The abnormal flag sits at 18, so a row
        /// must hold at least 19 fields for all of these to be read.
        /// </summary>
        private const int MONITORING_HISTRICAL_COLUMN_DATE = 0;
        private const int MONITORING_HISTRICAL_COLUMN_TIME = 1;
        private const int MONITORING_HISTRICAL_COLUMN_VOLTAGE1 = 2;
        private const int MONITORING_HISTRICAL_COLUMN_VOLTAGE2 = 3;
        private const int MONITORING_HISTRICAL_COLUMN_VOLTAGE3 = 4;
        private const int MONITORING_HISTRICAL_COLUMN_ELECTRICITY1 = 5;
        private const int MONITORING_HISTRICAL_COLUMN_ELECTRICITY2 = 6;
        private const int MONITORING_HISTRICAL_COLUMN_ELECTRICITY3 = 7;
        private const int MONITORING_HISTRICAL_COLUMN_FLASH = 8;
        private const int MONITORING_HISTRICAL_COLUMN_INVALIDPOWER = 9;
        private const int MONITORING_HISTRICAL_COLUMN_POWERFACTOR = 10;
        private const int MONITORING_HISTRICAL_COLUMN_ABNORMALFLG = 18;

        /// <summary>
        /// In the multi layout, the abnormal flag moves up to position 2. This shifts the voltages
        /// to 3-5 and the currents to 6-8, and the tail order changes to power factor 9,
        /// instantaneous power 10, reactive power 11. Mixing the two sets reads the wrong field.
        /// For example, the single-layout VOLTAGE1 index 2 lands on the multi-layout abnormal flag.
        /// </summary>
        private const int MONITORING_HISTRICAL_COLUMN_MULTI_DATE = 0;
        private const int MONITORING_HISTRICAL_COLUMN_MULTI_TIME = 1;
        private const int MONITORING_HISTRICAL_COLUMN_MULTI_VOLTAGE1 = 3;
        private const int MONITORING_HISTRICAL_COLUMN_MULTI_VOLTAGE2 = 4;
        private const int MONITORING_HISTRICAL_COLUMN_MULTI_VOLTAGE3 = 5;
        private const int MONITORING_HISTRICAL_COLUMN_MULTI_ELECTRICITY1 = 6;
        private const int MONITORING_HISTRICAL_COLUMN_MULTI_ELECTRICITY2 = 7;
        private const int MONITORING_HISTRICAL_COLUMN_MULTI_ELECTRICITY3 = 8;
        private const int MONITORING_HISTRICAL_COLUMN_MULTI_FLASH = 10;
        private const int MONITORING_HISTRICAL_COLUMN_MULTI_INVALIDPOWER = 11;
        private const int MONITORING_HISTRICAL_COLUMN_MULTI_POWERFACTOR = 9;
        private const int MONITORING_HISTRICAL_COLUMN_MULTI_ABNORMALFLG = 2;

        /// <summary>
        /// These are String.Format templates: formatting the VOLTAGE1 template with 3 gives
        /// "Voltage1-3". Series names in a chart's Series collection must be unique, so the
        /// inserted value is what lets several series of the same quantity exist side by side.
        /// </summary>
        private const string MONITORING_HISTRICAL_SERIES_NAME_FLASH = "Flash-{0}";
        private const string MONITORING_HISTRICAL_SERIES_NAME_VOLTAGE1 = "Voltage1-{0}";
        private const string MONITORING_HISTRICAL_SERIES_NAME_VOLTAGE2 = "Voltage2-{0}";
        private const string MONITORING_HISTRICAL_SERIES_NAME_VOLTAGE3 = "Voltage3-{0}";
        private const string MONITORING_HISTRICAL_SERIES_NAME_ELECTRICITY1 = "Electricity1-{0}";
        private const string MONITORING_HISTRICAL_SERIES_NAME_ELECTRICITY2 = "Electricity2-{0}";
        private const string MONITORING_HISTRICAL_SERIES_NAME_ELECTRICITY3 = "Electricity3-{0}";
        private const string MONITORING_HISTRICAL_SERIES_NAME_INVALIDPOWER = "InvalidPower-{0}";
        private const string MONITORING_HISTRICAL_SERIES_NAME_POWERFACTOR = "PowerFactor-{0}";
        /// <summary>
        /// These are names for two chart areas, one for the legend and one for the plotted data. A
        /// lookup by name fails if the spelling drifts from these constants.
        /// </summary>
        private const string MONITORING_HISTRICAL_AREA_NAME_LEGEND = "Legend";
        private const string MONITORING_HISTRICAL_AREA_NAME_GRAPH = "Graph";

        #region 波形グラフ用
        /// <summary>
        /// ﾁｬｰﾄ対象日付
        /// </summary>
        private const string ID_SHORT_GRAPH_TARGET_DATE = "IDE30006";

        /// <summary>
        /// 地絡ｸﾞﾗﾌ判定基準値入力なし・値異常
        /// </summary>
        private const string MSG_SHORT_GRAPH_SHORT_JUDGE_VALUE_ERR = "MEE30001";

        /// <summary>
        /// ﾌｧｲﾙ出力完了メッセージ
        /// </summary>
        private const string MSG_SHORT_GRAPH_WRITE_NORMAL_END = "MIZ00001";

        /// <summary>
        /// ﾁｬｰﾄ対象日付_日
        /// </summary>
        private const int SUB_ID_SHORT_GRAPH_TARGET_DATE_DAY = 0;

        /// <summary>
        /// ﾁｬｰﾄ対象日付_月
        /// </summary>
        private const int SUB_ID_SHORT_GRAPH_TARGET_DATE_MONTH = 1;

        /// <summary>
        /// 区間DTﾌｧｲﾙ.No
        /// </summary>
        private const string ZCT_TERMINAL_INFO_COL_NO = "No";

        /// <summary>
        /// 区間DTﾌｧｲﾙ.名前
        /// </summary>
        private const string ZCT_TERMINAL_INFO_COL_NAME = "Name";

        /// <summary>
        /// 区間DTﾌｧｲﾙ.地絡判定基準値(A)
        /// </summary>
        private const string ZCT_TERMINAL_INFO_COL_SHORT_JUDGE_VALUE = "ShortJudeValue";

        /// <summary>
        /// 区間DTﾌｧｲﾙ.ｺﾝﾎﾞﾎﾞｯｸｽ表示NO
        /// </summary>
        private const string ZCT_TERMINAL_INFO_COL_ORDER = "Order";

        /// <summary>
        /// 区間DTﾌｧｲﾙ.出力先ﾌｧｲﾙNO
        /// </summary>
        private const string ZCT_TERMINAL_INFO_COL_FILE_NO = "FileNo";

        /// <summary>
        /// ｺﾝﾎﾞﾎﾞｯｸｽのDisplayMemberﾌﾟﾛﾊﾟﾃｨ名
        /// </summary>
        private const string CMB_SHORT_UNIT_NO_DISPLAY_MEMBER = "UnitNo";
        #endregion

        #endregion
        #region コントロール

        /// <summary>
        /// This is the container released in Dispose. Anything registered in it is disposed
        /// together with the form.
        /// </summary>
        private IContainer components;
        private TabControl tabMonitoring;
        /// <summary>
        /// tpgFlash, tpgHistricalTrend and tpgShort are the three pages. Their controls are
        /// declared in that order below, each block starting at its TabPage field.
        /// </summary>
        private TabPage tpgFlash;
        private CheckBox chkAlarm;
        private Label lblGroupNoFlash;
        private Label lblGroupNameFlash;
        /// <summary>
        /// pnlFrame is a FlowLayoutPanel, so the controls placed into it are positioned by flow
        /// order rather than by explicit coordinates.
        /// </summary>
        private FlowLayoutPanel pnlFrame;
        private ComboBox cmbGroupNoFlash;
        private TabPage tpgHistricalTrend;
        private KMButton btnPrint;
        private CheckBox chkAutoReflesh;
        private Panel pnlHeaderHT;
        private Label lblGroupNoHistrical;
        private ComboBox cmbGroupNoHistrical;
        private Label lblGroupNameHistrical;
        private Label lblUnitNo;
        private ComboBox cmbUnitNo;
        private Label lblUnitName;
        private DateTimePicker dtpDate;
        private Label lblDate;
        private Label lblItem;
        /// <summary>
        /// Each auto-updating tab has its own Timer. Each also has a matching next-update DateTime
        /// field and TimerUpdateState field declared below.
        /// </summary>
        private Timer timFlashInterval;
        private Timer timHistricalTrendInterval;
        private ToolTip ttipMonitoring;
        private Panel pnlFrameBase;
        /// <summary>
        /// crHistricalTrend is a standard DataVisualization Chart. The series templates and area
        /// names above follow that library's naming rules.
        /// </summary>
        private Chart crHistricalTrend;
        private KMButton btnCopy;
        private KMButton btnDatePrev;
        private KMButton btnDateNext;
        private GroupBox grpMonitorType;
        /// <summary>
        /// rdoUnit and rdoGroup are declared with grpMonitorType. WinForms radio buttons with
        /// AutoCheck only clear each other when they share a parent container.
        /// </summary>
        private RadioButton rdoUnit;
        private RadioButton rdoGroup;
        private Label lblCircuitNo;
        private ComboBox cmbCircuitNo;
        private Label lblInputTerminalName;
        private ComboBox cmbItem;
        private KMButton btnLatest;
        private TabPage tpgShort;
        private GroupBox grpShortGrphType;
        private Label lblShortGraphType;
        private KMButton btnShortDateNext;
        private KMButton btnShortDatePrev;
        /// <summary>
        /// The short tab offers two date inputs, a KMCombo and a DateTimePicker. The three radio
        /// buttons for year, month and day sit alongside them, and the day and month sub-IDs
        /// declared above cover two of those three.
        /// </summary>
        private KMCombo cmbShortDate;
        private DateTimePicker dtpShortDate;
        private Label lblShortDate;
        private RadioButton rdoShortYear;
        private RadioButton rdoShortMonth;
        private RadioButton rdoShortDay;
        private Label lblShortJudgeBaseValueUnit;
        private TextBox txtShortJudgeBaseValue;
        private Label lblShortJudgeBaseValue;
        private Label lblShortInputTerminalName;
        private KMCombo cmbShortZctNo;
        private Label lblShortZctNo;
        private Label lblShortUnitName;
        private KMCombo cmbShortUnitNo;
        private Label lblShortUnitNo;
        private KMButton btnShortLatest;
        private KMButton btnShortPrint;
        private KMButton btnShortCopy;
        private KMButton btnShortSetting;
        /// <summary>
        /// crtShort is a KMShortChart rather than the standard Chart, and its nested ShortGprahType
        /// enum is the type of the shortType field.
        /// </summary>
        private KMShortChart crtShort;

        #endregion
        #region フィールド

        /// <summary>
        /// グループNO(フラッシュメータータブ)
        /// </summary>
        private int nCurrentFlashGroup;

        /// <summary>
        /// 機器NO（履歴トレンドタブ）
        /// </summary>
        private int nCurrentHistricalUnit;

        /// <summary>
        /// グループNO（履歴トレンドタブ）
        /// </summary>
        private int nCurrentHistricalGroup;

        /// <summary>
        /// 測定項目（履歴トレンドタブ）
        /// </summary>
        private MeasItem CurrentHistricalMeasItem;

        /// <summary>
        /// 印刷用DataTable
        /// </summary>
        private DataTable dtMomentWork;

        /// <summary>
        /// 前回ユニットNO格納用
        /// </summary>
        private int nChartUnitNo;

        /// <summary>
        /// 前回回路NO格納用
        /// </summary>
        private int nChartCircuitNo;

        /// <summary>
        /// 前回グループNO格納用
        /// </summary>
        private int nChartGroupNo;

        /// <summary>
        /// Form起動時表示データ取得終了フラグ
        /// </summary>
        private bool blnInit;

        /// <summary>
        /// フラッシュメータータブ自動更新時刻
        /// </summary>
        private DateTime flashNextTime;

        /// <summary>
        /// 履歴トレンドタブ自動更新時刻
        /// </summary>
        private DateTime histricalNextTime;

        /// <summary>
        /// フラッシュメータータブ自動更新状態
        /// </summary>
        private TimerUpdateState flashState;

        /// <summary>
        /// 履歴トレンドタブ自動更新状態
        /// </summary>
        private TimerUpdateState histricalState;

        /// <summary>
        /// 選択ページ
        /// </summary>
        private int ptrPage;

        /// <summary>
        /// 日付カレンダーから選択
        /// </summary>
        private bool _dateChgStartFlg;

        /// <summary>
        /// 回路NO
        /// </summary>
        private int nCurrentHistricalCircuit;

        /// <summary>
        /// 履歴DT測定項目フィルタ
        /// </summary>
        private DataView histricalMeasItem;

        #region 波形グラフ用

        /// <summary>
        /// 例外制御Flg
        /// </summary>
        private bool bInitShortGraph;

        /// <summary>
        /// 波形ｸﾞﾗﾌﾀｲﾌﾟ
        /// </summary>
        private KMShortChart.ShortGprahType shortType;

        /// <summary>
        /// ｶﾚﾝﾀﾞｰ使用ﾌﾗｸﾞ
        /// </summary>
        private bool shortCalendarUse;

        #endregion

        #endregion

        #region 列挙型

        /// <summary>
        /// 測定項目（値は履歴トレンドの項目コンボの行番号）
        /// </summary>
        private enum MeasItem
        {
            /// <summary>
            /// Values double as row indexes of the item combo. NotSelect = -1 matches
            /// ComboBox.SelectedIndex when nothing is chosen, so casting that index yields
            /// NotSelect with no separate check. Flash and MomentPower share 0, so they compare
            /// equal, and Enum.ToString on 0 may return either name. A new combo row needs a member
            /// with the matching index.
            /// </summary>
            NotSelect = -1,     //未選択
            Flash = 0,          //瞬時電力
            MomentPower = 0,    //瞬時電力
            Voltage = 1,        //電圧
            Electricity = 2,    //電流
            InvalidPower = 3,   //無効電力
            PowerFactor = 4     //力率
        }

        /// <summary>
        /// 自動更新タイマーの状態
        /// </summary>
        private enum TimerUpdateState
        {
            /// <summary>
            /// A tab holds exactly one of these states at a time in flashState or histricalState.
            /// An enum field defaults to its 0 member, so both start as CheckNextInterval until
            /// assigned.
            /// </summary>
            CheckNextInterval,  //次回更新時刻待ち
            WaitRegComm,        //定期通信終了待ち
            Execute             //更新実行
        }

        /// <summary>
        /// 波形グラフ対象ユニット情報
        /// </summary>
        private class ShortUnitInfo
        {
            /// <summary>ユニットNO(2桁)</summary>
            private string _unitNo;
            /// <summary>ユニット名称</summary>
            private string _unitName;
            /// <summary>漏電測定(ZCT)端子情報</summary>
            private DataTable _zctInfo;

            /// <summary>
            /// ユニットNO(2桁)
            /// </summary>
            public string UnitNo
            {
                // UnitNo stays a string, so a two-digit value such as "03" keeps its leading zero,
                // which an int would drop. Neither accessor validates, so null or any length is
                // accepted.
                get { return _unitNo; }
                set { _unitNo = value; }
            }

            /// <summary>
            /// ユニット名称
            /// </summary>
            public string UnitName
            {
                // UnitName is a plain pass-through with no check. It is null until assigned.
                get { return _unitName; }
                set { _unitName = value; }
            }

            /// <summary>
            /// 漏電測定(ZCT)端子情報
            /// </summary>
            public DataTable ZctInfo
            {
                // The getter returns the stored DataTable reference, not a copy. Rows edited
                // through it change what every holder of the same table sees.
                get { return _zctInfo; }
                set { _zctInfo = value; }
            }
        }

        #endregion

        #region デストラクタ
        /// <summary>
        /// 使用しているリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call, not from a finalizer, so managed
            // objects such as the container are released only then. The null check covers a form
            // whose designer never created a container.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base call runs in both cases, so Form still releases its own handle and
            // resources even when the container block is skipped.
            base.Dispose(disposing);
        }
        #endregion 
    }
}
