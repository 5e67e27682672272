/*
 * Drives a form with three graph tabs: daily, monthly and individual. The constructor reads
 * display settings from `Program.SettingData`. `InitForm` resets the per-tab "initialized" flags
 * and builds only the Daily tab. `InitControls` then builds one tab at a time. On a tab's first
 * visit it runs one-time setup: clearing combos, setting date limits and default radio choices. On
 * every visit it refills the combos with `SetComboItems`, restores the group selection saved in
 * the MDI parent's `SelectingInfo`, and draws that tab's chart. The chart list in
 * `dtGraphListInfo` is shared by all tabs and is loaded once, when it is missing or empty.
 * `GetUnitBelongsGroup` turns a comma-separated unit list stored for a group into a text/value
 * table that starts with a blank row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using System.Globalization;
using System.Data;
using System.Threading;

using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.Utility;
using static Omron.EasyKM.Library.Common.Controls.KMChart;
using Omron.EasyKM.Library.Common;
using System.IO;

namespace Omron.EasyKM.Forms
{
    public partial class GraphDisplayForm : KMFormBase
    {
        #region Constants

        /// <summary>
        /// Collection index of abnormal page list ,normal page list and page combobox.
        /// </summary>
        private const string MeasurementObject = "1";
        /// <summary>
        /// Column names of the two-column text/value tables such as the one `GetUnitBelongsGroup`
        /// returns; the text column carries the display name and the value column the number.
        /// </summary>
        private const string COL_NAME_TEXT = "text";
        private const string COL_NAME_VALUE = "value";
        private const string COL_NAME_TYPE = "type";
        /// <summary>
        /// Verbatim date pattern with slashes, giving four-digit year, two-digit month and
        /// two-digit day.
        /// </summary>
        private const string FORMAT_YYYYMMDD = @"yyyy/MM/dd";

        /// <summary>
        /// Profile No. surely is 1.
        /// </summary>
        private const int PROFILE_NO = 1;

        /// <summary>
        /// Refine unit time. fix value 00.
        /// </summary>

        private const string ONE_DAY = "/01";
        /// <summary>
        /// Suffix appended to a year/month string to make a first-of-month midnight timestamp, e.g.
        /// "yyyy/MM" plus this gives "yyyy/MM/01 00:00:00".
        /// </summary>
        private const string FORMAT_MONTH_TO_DATE = "/01 00:00:00";
        private const string DAY_SEPARATOR = "/";
        private const string HYPHEN = "-";
        private const string SPACE_VALUE = " ";
        private const string FORMAT_TIME_TO_STRING = "HH:mm:ss";
        private const string ROW_FILTER_TIME = "00:00:00";
        private const string TIME_FORMAT = @":00:00";

        /// <summary>
        /// Resource ID whose entries are searched in the Individual tab; the entry whose SubID
        /// equals the monitoring cycle supplies the text of `rdoRegularIndividual`.
        /// </summary>
        private const string SET_RADIO_TEXT_INTERVAL = "IDF30010";

        /// <summary>
        /// Message id.
        /// </summary>
        private const string MSG_MONTHLY_UNIT_BUTTON = "MEF20001";
        /// <summary>
        /// Message resource IDs, grouped by the tab they belong to (monthly, daily, individual)
        /// plus one question-type ID.
        /// </summary>
        private const string MSG_MONTHLY_GROUP_BUTTON = "MEF20002";
        private const string MSG_MONTHLY_CHART_DISP = "MEF20003";
        private const string MSG_DAILY_UNIT_BUTTON = "MEF10001";
        private const string MSG_DAILY_GROUP_BUTTON = "MEF10002";
        private const string MSG_DAILY_CHART_DISP = "MEF10003";
        private const string MSG_INDIVIDUAL_CHART_DISP = "MEF30001";
        private const string MSG_UNSELECT_UNIT_DIFFERENT = "MQF30001";

        /// <summary>
        /// To set in the label of chart.
        /// </summary>
        private const string SET_LABLE_TITLE_YMD = "IDF30015";
        /// <summary>
        /// Year/month counterpart of the year/month/day chart title ID above.
        /// </summary>
        private const string SET_LABLE_TITLE_YM = "IDF30046";

        /// <summary>
        /// For integral power label of chart.
        /// </summary>
        private const string ThreeState = "0";

        /// <summary>
        /// For pulse input value label of chart.
        /// </summary>
        private const string PulseCount = "0";

        /// <summary>
        /// For money conversion label of chart.
        /// </summary>
        private const string ChargeConv = "0";

        /// <summary>
        /// For coversion value label of chart.
        /// </summary>
        private const string PulseConvTarget = "0";

        /// <summary>
        /// For regenerative power label of chart.
        /// </summary>
        private const string RegenerativePower = "0";

        /// <summary>
        /// For Temperature File No of chart.
        /// </summary>
        private const string TemperatureFileNo = "08";

        /// <summary>
        /// File save period list count.
        /// </summary>
        private const int TWO_YEARS_COUNT = 25;

        /// <summary>
        /// Chart name
        /// </summary>
        private const string KM_CHART_NAME = "crtDailyReportGraph";
        /// <summary>
        /// Control name of the chart on the individual tab, kept apart from the daily/monthly chart
        /// name above.
        /// </summary>
        private const string KM_CHART_NAME_INDIVIDUAL = "crtIndividual";

        /// <summary>
        /// Data table column name of chart list
        /// </summary>
        private const string CHART_LIST_COL_UNIT_NO = "UnitNo";
        /// <summary>
        /// Column names of the chart list table; any code that reads a row by name must use these
        /// exact strings, including the target-regular column's string as written.
        /// </summary>
        private const string CHART_LIST_COL_UNIT_NAME = "UnitName";
        private const string CHART_LIST_COL_TERMINAL_NO = "TerminalNo";
        private const string CHART_LIST_COL_TERMINAL_NAME = "TerminalName";
        private const string CHART_LIST_COL_TARGET_REGULAR = "TargetRegualr";
        private const string CHART_LIST_COL_TARGET_MINUTE = "TargetMinute";
        private const string CHART_LIST_COL_TARGET_HOUR = "TargetHour";
        private const string CHART_LIST_COL_TARGET_DAY = "TargetDay";
        private const string CHART_LIST_COL_GROUP_NO = "GroupNo";

        //For Page No Combo Item filiter
        private const string ABNORMAL_PAGE_NO_VALUE_ABNORMAL = "1";
        /// <summary>
        /// Filter value for pages without an abnormal state, paired with "1" for abnormal pages.
        /// </summary>
        private const string ABNORMAL_PAGE_NO_VALUE_NORMAL = "0";
        /// <summary>
        /// Page label resources: `InitControls` loads `PAGE_NO_ID` into `PageNoFormat` and
        /// `PAGE_NO_ERR_ID` into `PageAbnormalString` each time the Daily tab is initialized.
        /// </summary>
        private const string PAGE_NO_ID = "IDF10019";
        private const string PAGE_NO_ERR_ID = "IDF10020";

        /// <summary>
        /// Numeric format with exactly three decimals, e.g. 1.5 becomes "1.500" and 2 becomes
        /// "2.000".
        /// </summary>
        private const string UNIT_BASIC_UNIT = "0.000";
        /// <summary>
        /// Resource IDs of the integer and decimal parts of a conversion value.
        /// </summary>
        private const string CONV_INT = "IGZ00093";
        private const string CONV_DEC = "IGZ00094";

        //For period/year combobox item filiter
        private const string CMB_BAR_NAME_INTEGRALPOWER = "IDF30075";
        /// <summary>
        /// Bar combobox item IDs; the threestate and plain variants are separate entries for the
        /// same kind of value.
        /// </summary>
        private const string CMB_BAR_NAME_THREESTATE_INTEGRALPOWER = "IDF30013";
        private const string CMB_BAR_NAME_MONEY_CONVERSION = "IDF30076";
        private const string CMB_BAR_NAME_THREESTATE_MONEY_CONVERSION = "IDF30108";
        private const string CMB_BAR_NAME_INTEGRAL_CONVERSION = "IDF30110";

        //For time / hour combobox item filiter
        private const string CMB_LINE_NAME_TEMPERATURE = "IDF30078";
        /// <summary>
        /// Line combobox item IDs covering basic unit, pulse inputs, conversion values and the
        /// pulse count/conversion pair.
        /// </summary>
        private const string CMB_LINE_NAME_BASIC_UNIT = "IDF30079";
        private const string CMB_LINE_NAME_PULSE_INPUT_TOTAL = "IDF30020";
        private const string CMB_LINE_NAME_PULSE_INPUT_1 = "IDF30054";
        private const string CMB_LINE_NAME_PULSE_INPUT_2 = "IDF30055";
        private const string CMB_LINE_NAME_CONV_VAL_TOTAL = "IDF30056";
        private const string CMB_LINE_NAME_CONV_VAL_1 = "IDF30057";
        private const string CMB_LINE_NAME_CONV_VAL_2 = "IDF30058";
        private const string CMB_LINE_NAME_PULSE_INPUT_COUNT = "IDF30114";
        private const string CMB_LINE_NAME_PULSE_CONV = "IDF30115";

        //For Accumulate Power
        private const string RDO_ACCUMULATE_POWER_FORAMT_ID = "IDF30112";
        /// <summary>
        /// Sub IDs of the accumulate-power radio resource: "0" for unit display and "1" for group
        /// display.
        /// </summary>
        private const string RDO_ACCUMULATE_POWER_FORAMT_UNIT_SUB = "0";
        private const string RDO_ACCUMULATE_POWER_FORAMT_GROUP_SUB = "1";

        //Status Display Combobox
        private const string PULSE_INPUT_COUNT_ID = "IDF30041";

        //Status Display Combobox
        private const string PULSE_INPUT_1 = "IDF30069";
        /// <summary>
        /// Status display items for the two pulse inputs and the conversion values, both single and
        /// total.
        /// </summary>
        private const string PULSE_INPUT_2 = "IDF30070";
        private const string CONV_VAL_1 = "IDF30071";
        private const string CONV_VAL_2 = "IDF30072";
        private const string CONV_VAL_TOTAL = "IDF30073";

        //Status Display Combobox - Common related to Power-SPK
        private const string REGENERATIVE_ELECTRIC_POWER = "IDF30098";
        /// <summary>
        /// Status display items for regenerative power and money conversion, the latter split into
        /// high, middle and low parts.
        /// </summary>
        private const string ACCUMULATION_REGENERATIVE_ELECTRIC_POWER = "IDF30099";
        private const string MONEY_CONVERSION = "IDF30100";
        private const string HIGH_INTEGRAL_POWER_CONSUMPTION_BILL_CONVERSION = "IDF30101";
        private const string MIDDLE_INTEGRAL_POWER_CONSUMPTION_BILL_CONVERSION = "IDF30102";
        private const string LOW_INTEGRAL_POWER_CONSUMPTION_BILL_CONVERSION = "IDF30103";

        //Status Display Combobox - Common - Termo
        private const string TEMPERATURE1 = "IDF30104";
        /// <summary>
        /// Status display items for the temperatures and the basic unit.
        /// </summary>
        private const string TEMPERATURE2 = "IDF30105";
        private const string BASIC_UNIT = "IDF30106";

        //Status Display Combobox - New KM - Termo
        private const string PULSE_INPUT_COUNT = "IDF30134";
        /// <summary>
        /// Status display items for pulse count, its integer and decimal conversion parts, and
        /// thermistor.
        /// </summary>
        private const string PULSE_CONV_INT = "IDF30132";
        private const string PULSE_CONV_DEC = "IDF30133";
        private const string THERMISTOR = "IDF30135";

        //Status Display Combobox - For E3/4
        private const string INTEGRAL_CONV_INT = "IDF30130";
        /// <summary>
        /// Integer and decimal parts of an integral conversion value.
        /// </summary>
        private const string INTEGRAL_CONV_DEC = "IDF30131";

        //Excel File Name Part
        private const string UNIT_NO_ID = "IDF30049";
        /// <summary>
        /// Pieces used to build export file names and the individual graph title.
        /// </summary>
        private const string EVENT_NO_ID = "IDF30113";
        private const string HALF_ANGLE_SPACE = @" ";
        private const string INDIVIDUAL_GRAPH_TITLE_ID = "IDF30136";
        /// <summary>
        /// Composite format that joins two parts with " - ", e.g. ("A", "B") gives "A - B".
        /// </summary>
        private const string INDIVIDUAL_GRAPH_SUB_TITLE_STR = "{0} - {1}";
        /// <summary>
        /// Fallback column name for graph data tables.
        /// </summary>
        private const string GRAPH_DATA_DEF_COLUMN_NAME = "Column";

        //KGX
        private const int SUM_COMMON_COL_INDEX_DATE = 0;
        /// <summary>
        /// Fixed column positions in summary data rows: date at 0 and time at 1 in both layouts;
        /// integral power sits at 12 in the single layout and at 14 in the multi layout.
        /// </summary>
        private const int SUM_COMMON_COL_INDEX_TIME = 1;
        private const int SUM_SINGLE_COL_INDEX_INTEGRAL_POWER = 12;
        private const int SUM_MULTI_COL_INDEX_INTEGRAL_POWER = 14;

        #endregion

        #region Private member

        /// <summary>Tells display the graph immediately after date specified.</summary>
        /// <remarks>If date get changed via pressing "<" or ">", also display the graph immediately.</remarks>
        private DateTime DateDtpDailyDate;
        /// <summary>
        /// Date and flag pair kept for the daily picker, with a matching pair for the target picker
        /// below.
        /// </summary>
        private bool blnDtpDailyDate = false;
        private DateTime DateDtpTarget;
        private bool blnDtpTarget = false;

        //This flag decide if the init already finished or not
        private bool blnTabMonthly;
        /// <summary>
        /// False until a tab's `InitControls` case has run once; while false, that case performs
        /// its one-time setup on entry.
        /// </summary>
        private bool blnTabDaily;
        private bool blnTabIndividual;

        //Flag for TAB changed event
        private bool blnIsProcessing;

        private string[] strGroupUnitNo;
        private List<string> GroupUnitList;
        private string comboItemsUnregistration = "";

        /// <summary>
        /// Resource IDs of the bar-graph header titles, one per bar data kind, in the order given.
        /// </summary>
        private string[] hederBarTitle = 
        {
            "IDF30037",  //Integral Measured
            "IDF30038",  //Integral Measured5 Minute
            "IDF30045",  //Flow Amount
            "IDF30039",  //Integral Calculation1
            "IDF30040",  //Integral Calculation2
            "IDF30042",  //Original Power Unit
            "IDF30043",  //Integral Measured6
            "IDF30044",  //Flow Amount Base time
            "IDF30098",  //Regenerative Electric Power
            "IDF30099",  //Accumulation Regenerative Electric Power
            "IDF30100",  //Money Conversion
            "IDF30101",  //hight integral power cuonsumption bill
            "IDF30102",  //middle integral power cuonsumption bill
            "IDF30103",  //low integral power cuonsumption bill
            "IDF30130",  //Intergral Conversion Integer Part
            "IDF30131"   //Intergral Conversion Decimal Part

        };

        /// <summary>
        /// Eight resource IDs of the line-graph header titles.
        /// </summary>
        private string[] hederKMLineTitle = 
        {   
            "IDF30041",           //pulse input count
            "IDF30069",           //pulse input 1           
            "IDF30070",           //pulse input 2           
            "IDF30071",           //conversion value 1           
            "IDF30072",           //conversion value 2           
            "IDF30073",           //conversion value total
            "IDF30104",           //Temperature
            "IDF30106"            //Basic Unit
        };
        /// <summary>
        /// Five-entry alternative set of line-graph header titles.
        /// </summary>
        private string[] hederKM1_KE1LineTitle = 
        {
            "IDF30134",           //Pulse input 1
            "IDF30132",           //Pulse conv
            "IDF30133",           //Pulse conv
            "IDF30135",           //Temperature
            "IDF30106"            //Basic Unit
        };

        /// <summary>
        /// For control refresh cycle
        /// </summary>
        private int cycleInterVal = 0;
        /// <summary>
        /// For changing color in case of alarm.
        /// </summary>
        private bool ChartData = false;

        /// <summary>
        /// Flag that sits alongside the chart state fields.
        /// </summary>
        private bool transitionSettingFlg;

        /// <summary>
        /// True in case of threshold value warning, False is cis ra.
        /// </summary>
        private bool TargetJudgment = false;

        /// <summary>
        /// Whether value is over target point.
        /// </summary>
        private bool TargetOver = false;

        private SelectCondition.LineUnitUnSelectUnitDispKind _unSelectUnitDispKind;

        /// <summary>
        /// For alert status of chart
        /// </summary>
        private AlertState GraphAlertState;

        /// <summary>
        /// For page upper or lower limit judgment
        /// </summary>
        private int ptrPage = 0;

        /// <summary>Temp var of Temperature Type.</summary>
        private TemperatureType _TemperatureType;

        //data table list for circiut terminal name for combo box
        private DataTable dtCircuitTerminalList;

        /// <summary>
        /// Terminal lists for the event combo, alongside `dtCircuitTerminalList` for circuits.
        /// </summary>
        private DataTable dtEventTerminalList;

        /// <summary>
        /// Chart list shared by every tab. It is reloaded only when null or empty, and its row
        /// count decides whether a tab's header controls stay enabled.
        /// </summary>
        private DataTable dtGraphListInfo;

        /// <summary>Define string which will be differ by graph.</summary>
        private string PageAbnormalString;

        /// <summary>Define string which will be differ by graph.</summary>
        private string PageNoFormat;

        /// <summary>CSV File Header.</summary>
        private List<string> CSVHeader;

        /// <summary>
        /// Bitmaps collected in a list owned by the form.
        /// </summary>
        List<Bitmap> ptrQueue = new List<Bitmap>();

        #endregion

        #region Controls

        /// <summary>
        /// Controls of the three tab pages. `InitializeComponent` must run before the constructor
        /// touches `dtpDailyDate` and `dtpTarget`.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabPage tpgDaily;
        private TabPage tpgMonthly;
        private TabPage tpgIndividualGraph;
        private FlowLayoutPanel pnlChartMonthly;
        private Panel pnlHeaderMonthly;
        private ComboBox cmbMonthly;
        private Label lblGroupNoChartMonthly;
        private Label lblGroupNameChartMonthly;
        private ComboBox cmbGroupNoChartMonthly;
        private Panel pnlGroupNoMonthly;
        private Label lblGroupNoMonthly;
        private Label lblGroupNameMonthly;
        private ComboBox cmbGroupNoMonthly;
        private Panel pnlUnitNoMonthly;
        private Label lblUnitNoMonthly;
        private Label lblUnitNameMonthly;
        private ComboBox cmbUnitNoMonthly;
        private Label lblMonthly;
        private TabControl tcrlChart;
        private KMButton btnMonthlyReportGroup;
        private KMButton btnMonthlyReportUnit;
        private FlowLayoutPanel pnlChartDaily;
        private Panel pnlHeaderDaily;
        private Label lblGroupNoChartDaily;
        private Label lblGroupNameChartDaily;
        private ComboBox cmbGroupNoChartDaily;
        private Panel pnlGroupNoDaily;
        private KMButton btnDailyReportGroup;
        private Label lblGroupNoDaily;
        private Label lblGroupNameDaily;
        private ComboBox cmbGroupNoDaily;
        private Panel pnlUnitNoDaily;
        private KMButton btnDailyReportUnit;
        private Label lblUnitNoDaily;
        private Label lblUnitNameDaily;
        private ComboBox cmbUnitNoDaily;
        private Label lblDailyDate;
        private GroupBox grpUnitTime;
        private RadioButton rdoMinute;
        private RadioButton rdoHour;
        private DateTimePicker dtpDailyDate;
        private CheckBox chkAlarm;
        private Panel pnlChartIndividual;
        private Panel HeaderMonthlyIndividual;
        private GroupBox grpLineGraphChange;
        private Label lblUnitNameIndividual;
        private ComboBox cmbUnitNameIndividual;
        private RadioButton rdoAccumulatePower;
        private GroupBox grpGrphType;
        private RadioButton rdoMonthly;
        private RadioButton rdoDaily;
        private GroupBox grpMoniType;
        private RadioButton rdoGroup;
        private RadioButton rdoUnit;
        private GroupBox grpUnitTimeIndividual;
        private RadioButton rdoRegularIndividual;
        private RadioButton rdoMinuteIndividual;
        private RadioButton rdoHourIndividual;
        private Label lblUnitName;
        private GroupBox grpBarGraphChange;
        private ComboBox cmbPlaceUnit;
        private Label lblTarget;
        private DateTimePicker dtpTarget;
        private KMButton btnTaregetSet;
        private KMButton btnCSVOutput;
        private KMButton btnPrint;
        private ComboBox cmbTarget;
        private Label lblGroupName;
        private ComboBox cmbPlaceGroup;
        /// <summary>
        /// Timer of the form, kept with the other controls.
        /// </summary>
        private System.Windows.Forms.Timer timRegularMeasurement;
        private Label lblExplanationGrayBarDaily;
        private Label lblExplanationGrayBarMonthly;
        private Label lblExplanationGrayBarIndividual;
        private Label lblIndividualGroupNo;
        private Label lblIndividualUnitNo;
        private ToolTip ttipGraphDisplay;
        private Panel pnlChartDailyBase;
        private Panel pnlChartMonthlyBase;
        private KMButton btnMonthlyReportReflesh;
        private KMButton btnReflesh;
        private KMButton btnCopyDaily;
        private KMButton btnCopyMonthly;
        private KMButton btnCopyIndividual;
        private KMButton btnDateDailyNext;
        private KMButton btnDateDailyPrev;
        private KMButton btnDateMonthlyNext;
        private KMButton btnDateMonthlyPrev;
        private KMButton btnDateIndividualNext;
        private KMButton btnDateIndividualPrev;
        private ComboBox cmbPower;
        private RadioButton rdoLineUnit;
        private ComboBox cmbLine;
        private Label lblLineEventNo;
        private Label lblEventName;
        private ComboBox cmbEventNo;
        private Label lblBarCircuitNo;
        private Label lblBarCircuitName;
        private ComboBox cmbBarCircuit;
        private ComboBox cmbPageNoMonthly;
        private ComboBox cmbPageNoDaily;
        private Label lblAlarmCombo;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public GraphDisplayForm()
        {
            // Copies the thread's current culture into the UI culture before
            // `InitializeComponent`, so controls and resource lookups created there see the same
            // culture as formatting.
            CultureInfo c1 = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = c1;
            InitializeComponent();

            // Hands the shared KMInf settings data set to the base form.
            base.KMInf = Program.SettingData.KMInf;

            // Both date pickers take their custom format from the `DAY_FORMAT` column of the first
            // `APP_SETTINGS` row, so the daily and target dates always display alike.
            dtpDailyDate.CustomFormat = Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString();
            dtpTarget.CustomFormat = Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString();

            // The `TEMPERATURE_TYPE` setting must be an integer string: `int.Parse` throws on
            // anything else. The parsed number is cast to the enum without a range check.
            _TemperatureType = (TemperatureType)int.Parse(Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["TEMPERATURE_TYPE"].ToString());

        }

        #endregion

        /// <summary>
        /// Initialize form.
        /// </summary>
        private void InitForm()
        {
            // Clears all three flags so every tab repeats its first-visit setup. Only the Daily
            // tab is then built; the Monthly and Individual tabs wait until `InitControls` is
            // called for them.
            blnTabDaily = false;
            blnTabMonthly = false;
            blnTabIndividual = false;
            this.InitControls(CurrentTabIndex.Daily, true);
            blnTabDaily = true;
        }

        /// <summary>
        /// Form Load
        /// </summary>
        /// <param name="ti"></param>
        /// <param name="flg"></param>
        private void InitControls(CurrentTabIndex ti, bool flg)
        {
            //namespace in SelectCondition
            SelectCondition tempInf = (((MainForm)this.MdiParent).SelectingInfo);
            // Each case reads the saved selection for its tab from `tempInf`, which comes from the
            // MDI parent. The form must therefore be an MDI child of `MainForm`, or the cast
            // fails.
            switch (ti)
            {
                #region Daily

                case CurrentTabIndex.Daily:
                    // These strings are refreshed on every Daily visit, before `SetPageNoCombo`
                    // uses them.
                    PageAbnormalString = LanguageDefineStorage.GetInstance().GetResource(PAGE_NO_ERR_ID).Value;//Abnormal page
                    PageNoFormat = LanguageDefineStorage.GetInstance().GetResource(PAGE_NO_ID).Value;//Page No.{0}

                    // First Daily visit only: the earliest selectable date is today's date minus
                    // 24 months. Both combos are emptied, the save period is applied to the
                    // picker, and the hour scale is the default.
                    if (!blnTabDaily)
                    {
                        dtpDailyDate.MinDate = System.DateTime.Now.AddMonths(-24).Date;
                        this.cmbUnitNoDaily.Items.Clear();
                        this.cmbGroupNoDaily.Items.Clear();

                        //All data file save period set to combo
                        AppCommon.SetFileSavePeriod(this.dtpDailyDate);
                        this.rdoHour.Checked = true;
                    }

                    // Combos are refilled from KMInf on every visit, so changes made elsewhere in
                    // the settings show up when the tab is revisited.
                    SetComboItems(Program.SettingData.KMInf);

                    // Setting `Text` selects the matching item. A saved group number must match an
                    // item, because the label lines below call `ToString` on `SelectedValue`.
                    this.cmbGroupNoChartDaily.Text = tempInf.DailyGraph.GroupNo;
                    if (tempInf.DailyGraph.GroupNo != null)
                    {
                        // Both name labels take the chart combo's selected value, and the
                        // average-display combo is set to the same group number.
                        this.lblGroupNameChartDaily.Text = cmbGroupNoChartDaily.SelectedValue.ToString();
                        //For average display
                        cmbGroupNoDaily.Text = tempInf.DailyGraph.GroupNo;
                        this.lblGroupNameDaily.Text = cmbGroupNoChartDaily.SelectedValue.ToString();

                        // Builds the unit list for the restored group before the chart is drawn.
                        SetGroupUnitNo(this.cmbGroupNoChartDaily.Text);
                    }
                    // The chart list is fetched only when absent or empty, so a list with rows
                    // loaded on one tab is reused by the others.
                    if (dtGraphListInfo == null || dtGraphListInfo.Rows.Count == 0)
                    {
                        dtGraphListInfo = GetChartList();
                    }
                    // With no chart rows the header, copy button and alarm box are disabled. The
                    // tab is marked initialized and nothing is drawn.
                    if (dtGraphListInfo.Rows.Count == 0)
                    {
                        pnlHeaderDaily.Enabled = false;
                        btnCopyDaily.Enabled = false;
                        this.chkAlarm.Enabled = false;
                        blnTabDaily = true;
                        return;
                    }

                    // A combo with at most one item leaves no real group choice, so its panel is
                    // disabled.
                    if (this.cmbGroupNoDaily.Items.Count <= 1)
                    {
                        this.pnlGroupNoDaily.Enabled = false;
                    }

                    //Page No To Combobox
                    SetPageNoCombo();

                    // Only the Hour1 and Min30 scales change the radio buttons; any other scale
                    // leaves the previous choice.
                    if ((int)tempInf.DailyGraph.Scale == (int)SelectCondition.Scalekind.Hour1)
                    {
                        //default
                        this.rdoHour.Checked = true;
                    }
                    else if (tempInf.DailyGraph.Scale == SelectCondition.Scalekind.Min30)
                    {
                        // Any saved scale other than `Hour1` or `Min30` leaves the radio buttons
                        // as they were.
                        this.rdoMinute.Checked = true;
                    }

                    // Drawn last, after the group, page and scale controls hold their final
                    // values.
                    SetChartDaily();

                    blnTabDaily = true;
                    break;

                #endregion

                #region Monthly

                // First Monthly visit only: the month, unit and group combos are emptied before
                // being refilled below.
                case CurrentTabIndex.Monthly:
                    if (!blnTabMonthly)
                    {
                        this.cmbMonthly.Items.Clear();
                        this.cmbUnitNoMonthly.Items.Clear();
                        this.cmbGroupNoMonthly.Items.Clear();
                    }

                    SetComboItems(Program.SettingData.KMInf);

                    // Restores the saved monthly group the same way as the Daily case, with the
                    // same need for the number to match a combo item.
                    this.cmbGroupNoChartMonthly.Text = tempInf.MonthlyGraph.GroupNo;
                    if (tempInf.MonthlyGraph.GroupNo != null)
                    {
                        this.lblGroupNameChartMonthly.Text = cmbGroupNoChartMonthly.SelectedValue.ToString();
                        //For average display
                        cmbGroupNoMonthly.Text = tempInf.MonthlyGraph.GroupNo;
                        this.lblGroupNameMonthly.Text = cmbGroupNoChartMonthly.SelectedValue.ToString();

                        SetGroupUnitNo(this.cmbGroupNoChartMonthly.Text);
                    }
                    // Reuses the shared chart list when it already has rows.
                    if (dtGraphListInfo == null || dtGraphListInfo.Rows.Count == 0)
                    {
                        dtGraphListInfo = GetChartList();
                    }
                    // Empty chart list: the header, copy and refresh buttons are disabled and the
                    // tab is marked initialized without drawing.
                    if (dtGraphListInfo.Rows.Count == 0)
                    {
                        pnlHeaderMonthly.Enabled = false;
                        btnCopyMonthly.Enabled = false;
                        btnMonthlyReportReflesh.Enabled = false;
                        blnTabMonthly = true;
                        return;
                    }

                    if (this.cmbGroupNoDaily.Items.Count <= 1)
                    {
                        this.pnlGroupNoMonthly.Enabled = false;
                    }

                    // The page combo is filled before `SetChartMonthly` draws the chart.
                    SetPageNoCombo();

                    SetChartMonthly();
                    blnTabMonthly = true;
                    break;

                #endregion

                #region Individual

                // First Individual visit: the daily graph, unit monitoring, hour scale and
                // accumulate power become defaults. The earliest target date is today minus 24
                // months, and the group-only controls are hidden.
                case CurrentTabIndex.Individual:
                    if (!blnTabIndividual)
                    {
                        dtpTarget.MinDate = System.DateTime.Now.AddMonths(-24).Date;
                        this.rdoDaily.Checked = true;
                        this.rdoUnit.Checked = true;
                        this.lblIndividualUnitNo.Visible = true;
                        this.lblIndividualGroupNo.Visible = false;
                        this.rdoHourIndividual.Checked = true;
                        this.rdoAccumulatePower.Checked = true;

                        //All data file save period set to combo 
                        AppCommon.SetFileSavePeriod(this.dtpTarget);

                        cmbTarget.Visible = false;
                        cmbPlaceGroup.Visible = false;
                        lblGroupName.Visible = false;

                        // `MONI_CYCLE` is matched as a string against each resource SubID. On a
                        // match it is divided by 60 with integer division, e.g. "300" gives 5 and
                        // "90" gives 1. With no match, `cycleInterVal` keeps its value and the
                        // radio text is unchanged.
                        string cycle = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["MONI_CYCLE"].ToString();
                        Omron.EasyKM.Library.Common.Utility.ResourceData[] strResource = Omron.EasyKM.Library.Common.Utility.LanguageDefineStorage.GetInstance().GetResourceAll(SET_RADIO_TEXT_INTERVAL);

                        foreach (Omron.EasyKM.Library.Common.Utility.ResourceData res in strResource)
                        {
                            if (res.SubID == cycle)
                            {
                                cycleInterVal = int.Parse(cycle) / 60;
                                rdoRegularIndividual.Text = res.Value;
                                break;
                            }
                        }
                    }

                    SetComboItems(Program.SettingData.KMInf);

                    // The target-set button follows the MDI parent's setup lock on each visit.
                    // `LockStateChange` applies the same rule when the lock changes later.
                    if (((MainForm)this.MdiParent).IsSetupLock == true)
                    {
                        this.btnTaregetSet.Enabled = false;
                    }
                    else
                    {
                        this.btnTaregetSet.Enabled = true;
                    }

                    // Empty chart list: the header and the copy, refresh, print and CSV buttons
                    // are disabled, then the method returns.
                    if (dtGraphListInfo.Rows.Count == 0)
                    {
                        HeaderMonthlyIndividual.Enabled = false;
                        btnCopyIndividual.Enabled = false;
                        btnReflesh.Enabled = false;
                        btnPrint.Enabled = false;
                        btnCSVOutput.Enabled = false;
                        blnTabIndividual = true;
                        return;
                    }

                    // Group monitoring is offered only when there is at least one group, and
                    // line-unit display only when the unit name combo has items.
                    if (cmbPlaceGroup.Items.Count == 0)
                    {
                        this.rdoGroup.Enabled = false;
                    }

                    if (this.cmbUnitNameIndividual.Items.Count == 0)
                    {
                        this.rdoLineUnit.Enabled = false;
                    }

                    // Set group unit code
                    SetGroupUnitNo(cmbPlaceGroup.Text);

                    // Set transition data 
                    SetTransitionInfo();

                    //Set Control
                    this.SetControlVisible();

                    // Set tool tip information
                    // unit
                    if (cmbPlaceUnit.SelectedValue != null)
                    {
                        // Each name label shows the selected item's value and carries the same
                        // text as its tooltip. When a combo has no selection, its label keeps its
                        // earlier text.
                        lblUnitName.Text = cmbPlaceUnit.SelectedValue.ToString();
                        this.ttipGraphDisplay.SetToolTip(lblUnitName, cmbPlaceUnit.SelectedValue.ToString());
                    }
                    // bar circuit
                    if (cmbBarCircuit.SelectedValue != null)
                    {
                        // Circuit name for the bar graph, set the same way.
                        lblBarCircuitName.Text = cmbBarCircuit.SelectedValue.ToString();
                        this.ttipGraphDisplay.SetToolTip(lblBarCircuitName, cmbBarCircuit.SelectedValue.ToString());
                    }
                    // group
                    if (cmbPlaceGroup.SelectedValue != null)
                    {
                        // Group name, set the same way; the group label itself is hidden on first
                        // visit.
                        lblGroupName.Text = cmbPlaceGroup.SelectedValue.ToString();
                        this.ttipGraphDisplay.SetToolTip(lblGroupName, cmbPlaceGroup.SelectedValue.ToString());
                    }
                    // unit/group name
                    if (cmbUnitNameIndividual.SelectedValue != null)
                    {
                        // The unit/group name label is the only one cleared, together with its
                        // tooltip, when nothing is selected.
                        lblUnitNameIndividual.Text = cmbUnitNameIndividual.SelectedValue.ToString();
                        this.ttipGraphDisplay.SetToolTip(lblUnitNameIndividual, cmbUnitNameIndividual.SelectedValue.ToString());
                    }
                    else
                    {
                        lblUnitNameIndividual.Text = "";
                        this.ttipGraphDisplay.SetToolTip(lblUnitNameIndividual, "");
                    }
                    // event
                    if (cmbEventNo.SelectedValue != null)
                    {
                        // Event name for the line graph, set the same way.
                        lblEventName.Text = cmbEventNo.SelectedValue.ToString();
                        this.ttipGraphDisplay.SetToolTip(lblEventName, cmbEventNo.SelectedValue.ToString());
                    }
                    // Set Chart data
                    ChartData = SetChartIndividual();

                    // The result of drawing the individual chart decides which controls are
                    // enabled, and it is also kept in `ChartData`.
                    SetEnableControl(ChartData);

                    // Marked only after a full build; the empty-list path sets the flag before
                    // returning.
                    blnTabIndividual = true;
                    break;

                #endregion
            }
        }

        /// <summary>
        /// Lock state change.
        /// </summary>
        public override void LockStateChange()
        {
            // Called when the lock state changes. It applies the same setup-lock rule as the
            // Individual tab's initialization.
            if (((MainForm)this.MdiParent).IsSetupLock == true)
            {
                this.btnTaregetSet.Enabled = false;
            }
            else
            {
                this.btnTaregetSet.Enabled = true;
            }
        }

        /// <summary>
        /// Get unit data table in group.
        /// </summary>
        /// <param name="groupNo"></param>
        /// <returns></returns>
        private DataTable GetUnitBelongsGroup(string groupNo)
        {
            // The result always begins with a row whose text and value are both empty, so a combo
            // bound to it offers a blank choice first.
            DataTable dt = new DataTable();
            dt.Columns.Add(GraphDisplayForm.COL_NAME_TEXT, typeof(string));
            dt.Columns.Add(GraphDisplayForm.COL_NAME_VALUE, typeof(string));
            DataRow row = dt.NewRow();
            row[GraphDisplayForm.COL_NAME_TEXT] = string.Empty;
            row[GraphDisplayForm.COL_NAME_VALUE] = string.Empty;
            dt.Rows.Add(row);
            // An empty group number returns only the blank row. The argument must not be null,
            // since its `Length` is read.
            if (groupNo.Length > 0)
            {
                // Group membership is stored as one column per group in the first `GROUPING` row.
                // The value is a comma-separated list of unit numbers.
                DataTable dtGroup = Program.SettingData.KMInf.Tables["GROUPING"];
                string groupUnitNo = dtGroup.Rows[0][cmbPlaceGroup.Text].ToString();
                if (groupUnitNo.Length > 0)
                {
                    // Split on commas without trimming: "1,3,4" gives three units. Each piece must
                    // exactly match a column name of the first `UNIT_NAME` row, or the lookup
                    // throws. A repeated number produces a repeated row.
                    string[] buff = groupUnitNo.Split(new char[] { ',' });
                    DataTable dtUnit = Program.SettingData.KMInf.Tables["UNIT_NAME"];
                    foreach (string unitNo in buff)
                    {
                        row = dt.NewRow();
                        // The text is the unit's name from `UNIT_NAME` and the value is the unit
                        // number itself, e.g. unit "3" becomes text = name of unit 3, value = "3".
                        row[GraphDisplayForm.COL_NAME_TEXT] = dtUnit.Rows[0][unitNo].ToString();
                        row[GraphDisplayForm.COL_NAME_VALUE] = unitNo;
                        dt.Rows.Add(row);
                    }
                }
            }
            // Returned as a new table, in the order the units appear in the group list, after the
            // blank row.
            return dt;
        }

    }
}
