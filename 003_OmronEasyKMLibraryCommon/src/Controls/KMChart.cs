using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms.DataVisualization.Charting;
using Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM.Library.Common.Controls
{
    /// <summary>
    /// 電力グラフ描画コントロールクラス
    /// </summary>
    /// <remarks>
    /// MainData (bars) and SubData (line) are summary tables as GraphDisplayForm builds them: one row
    /// per slot, columns read by position (colKMIndex for a unit file, MULTI_COL_* for a circuit file).
    /// ReDisplay draws them; the other properties are settings the forms keep on the chart.
    /// </remarks>
    public class KMChart : Chart
    {
        #region フィールド

        /// <summary>ChartArea名「ChartArea」</summary>
        private const string CHART_AREA_NAME = "ChartArea";
        /// <summary>Series名「Bar」（列ごとに番号を付ける）</summary>
        private const string SERIES_BAR = "Bar";
        /// <summary>Series名「Line」</summary>
        private const string SERIES_LINE = "Line";
        /// <summary>Series名「Accumulate」</summary>
        private const string SERIES_ACCUMULATE = "Accumulate";
        /// <summary>Series名「Target」</summary>
        private const string SERIES_TARGET = "Target";

        /// <summary>Resource段落名「IDE30017」表示日時X軸（日）</summary>
        private const string ID_X_AXIS_DAY = "IDE30017";
        /// <summary>Resource段落名「IDE30018」表示日時X軸（月）</summary>
        private const string ID_X_AXIS_MONTH = "IDE30018";
        /// <summary>Resource段落名「IDF30075」積算電力量（SubID 0:積算 1:回生 2:積算＋回生）</summary>
        private const string ID_INTEGRAL_POWER = "IDF30075";
        /// <summary>Resource段落名「IDF30013」3段積算電力量</summary>
        private const string ID_THREESTATE_INTEGRAL_POWER = "IDF30013";
        /// <summary>Resource段落名「IDF30076」料金換算</summary>
        private const string ID_MONEY_CONVERSION = "IDF30076";
        /// <summary>Resource段落名「IDF30108」3段料金換算（SubID 0:全 1:高 2:中 3:低）</summary>
        private const string ID_THREESTATE_MONEY_CONVERSION = "IDF30108";
        /// <summary>Resource段落名「IGZ00093」換算値整数部</summary>
        private const string ID_CONV_INT = "IGZ00093";
        /// <summary>Resource段落名「IGZ00094」換算値小数部</summary>
        private const string ID_CONV_DEC = "IGZ00094";
        /// <summary>Resource段落名「IDF30078」温度</summary>
        private const string ID_TEMPERATURE = "IDF30078";
        /// <summary>Resource段落名「IDF30079」原単位</summary>
        private const string ID_BASIC_UNIT = "IDF30079";
        /// <summary>Resource段落名「IDF30020」パルス入力合計</summary>
        private const string ID_PULSE_INPUT_TOTAL = "IDF30020";
        /// <summary>Resource段落名「IDF30054」パルス入力1</summary>
        private const string ID_PULSE_INPUT_1 = "IDF30054";
        /// <summary>Resource段落名「IDF30055」パルス入力2</summary>
        private const string ID_PULSE_INPUT_2 = "IDF30055";
        /// <summary>Resource段落名「IDF30056」換算値合計</summary>
        private const string ID_CONV_VAL_TOTAL = "IDF30056";
        /// <summary>Resource段落名「IDF30057」換算値1</summary>
        private const string ID_CONV_VAL_1 = "IDF30057";
        /// <summary>Resource段落名「IDF30058」換算値2</summary>
        private const string ID_CONV_VAL_2 = "IDF30058";
        /// <summary>Resource段落名「IDF30114」パルス入力カウント</summary>
        private const string ID_PULSE_INPUT_COUNT = "IDF30114";
        /// <summary>Resource段落名「IDF30115」パルス換算値</summary>
        private const string ID_PULSE_CONV = "IDF30115";

        /// <summary>KMInf 料金単位テーブル名</summary>
        private const string TABLE_CHARGEVAL_UNIT = "CHARGEVAL_UNIT";
        /// <summary>料金単位の表示形式</summary>
        private const string UNIT_FORMAT = "{0}[{1}]";
        /// <summary>原単位の目盛形式</summary>
        private const string BASIC_UNIT_FORMAT = "0.000";

        /// <summary>マルチ回路ファイル列位置：エラーフラグ</summary>
        private const int MULTI_COL_ERR_FLG = 2;
        /// <summary>マルチ回路ファイル列位置：温度</summary>
        private const int MULTI_COL_TEMPERATURE = 12;
        /// <summary>マルチ回路ファイル列位置：積算電力量</summary>
        private const int MULTI_COL_INTEGRAL_POWER = 14;
        /// <summary>マルチ回路ファイル列位置：積算回生電力量</summary>
        private const int MULTI_COL_REGENERATIVE_POWER = 15;
        /// <summary>マルチ回路ファイル列位置：積算電力量(H)、(M)、(L)はその次から</summary>
        private const int MULTI_COL_HIGH_INTEGRAL_POWER = 16;
        /// <summary>マルチ回路ファイル列位置：パルスカウント値</summary>
        private const int MULTI_COL_PULSE_COUNT = 19;
        /// <summary>マルチ回路ファイル列位置：積算換算値整数部、小数部はその次</summary>
        private const int MULTI_COL_INTEGRAL_CONV = 20;
        /// <summary>マルチ回路ファイル列位置：パルス換算値整数部、小数部はその次</summary>
        private const int MULTI_COL_PULSE_CONV = 22;
        /// <summary>マルチ回路ファイル列位置：原単位（GraphDisplayFormが追加する列）</summary>
        private const int MULTI_COL_BASIC_UNIT = 24;

        /// <summary>棒グラフの色</summary>
        private readonly Color COLOR_BAR = Color.SteelBlue;
        /// <summary>異常フラグのある棒の色</summary>
        private readonly Color COLOR_ERR_BAR = Color.Gray;
        /// <summary>目標値を超えた棒の色</summary>
        private readonly Color COLOR_TARGET_OVER_BAR = Color.OrangeRed;
        /// <summary>折れ線グラフの色</summary>
        private readonly Color COLOR_LINE = Color.Indigo;
        /// <summary>累積電力量の色</summary>
        private readonly Color COLOR_ACCUMULATE = Color.DarkOrange;
        /// <summary>目標値の色</summary>
        private readonly Color COLOR_TARGET = Color.Red;
        /// <summary>通信断時の背景色</summary>
        private readonly Color COLOR_COMMUNICATION_FAULT = Color.MistyRose;

        private SystemConfig.ErrFlg _abnormalityFlgData = SystemConfig.ErrFlg.None;
        private float _accumulationIntegralPowerConsumptionBorderWidth = 1;
        private float _pulseInputCountBorderWidth = 1;
        private BarChartType _barChart = BarChartType.IntegralPower;
        private BarChartType _barGraphChartType = BarChartType.Clustered;
        private KMChartType _chartType = KMChartType.Power;
        private bool _communicationFault;
        private bool _dispBasicUnit;
        private bool _pulseUnitNoInputData;
        private bool _targetEmpty = true;
        private bool _targetJudgment;
        private bool _targetOver;
        private DataTable _csvDataTable;
        private DataTable _mainData;
        private DataTable _subData;
        private GraphDataValueType _dispBarGraphDataValueType = GraphDataValueType.IntegralPower;
        private GraphDataValueType _dispLineGraphDataValueType = GraphDataValueType.IntegralPower;
        private string _dispUnitNo;
        private string _dispCirCuitNo;
        private string _lineUnitNo;
        private string _lineEventNo;
        private string _title;
        private HistoricalChartType _historicalChar = HistoricalChartType.Day;
        private DataSet _kmInf;
        private LineChartType _lineChart = LineChartType.LineNo;
        private UnSelectUnitDispKind _lineUnitUnSelectUnitDispKind = UnSelectUnitDispKind.Display;
        private UnitType _mainDataUnitType = UnitType.Unit;
        private UnitType _subDataUnitType = UnitType.Unit;
        private MoneyConversion3StateDispKind _moneyConversion3StateDisp = MoneyConversion3StateDispKind.NotDisp;
        private MonitorType _monitor = MonitorType.No;
        private double _target;
        private DateTime _targetDateTime;
        private TemperatureType _temperatureTypeValue = TemperatureType.SummaryAverage;
        private UnitTimeType _unitTime = UnitTimeType.Hour;
        private ScaleType _scale = ScaleType.Day;

        #endregion

        #region プロパティ

        /// <summary>異常フラグ（ReDisplayが描画したデータのフラグを加える）</summary>
        public SystemConfig.ErrFlg AbnormalityFlgData
        {
            set { this._abnormalityFlgData = value; }
            get { return this._abnormalityFlgData; }
        }

        /// <summary>累積電力量の線幅</summary>
        public float AccumulationIntegralPowerConsumptionBorderWidth
        {
            set { this._accumulationIntegralPowerConsumptionBorderWidth = value; }
            get { return this._accumulationIntegralPowerConsumptionBorderWidth; }
        }

        /// <summary>折れ線グラフ（SubData）の線幅</summary>
        public float PulseInputCountBorderWidth
        {
            set { this._pulseInputCountBorderWidth = value; }
            get { return this._pulseInputCountBorderWidth; }
        }

        /// <summary>棒グラフに描く項目</summary>
        public BarChartType BarChart
        {
            set { this._barChart = value; }
            get { return this._barChart; }
        }

        /// <summary>棒グラフ表示方法（Clusteredのとき複数列を並べ、それ以外は積み上げる）</summary>
        public BarChartType BarGraphChartType
        {
            set { this._barGraphChartType = value; }
            get { return this._barGraphChartType; }
        }

        /// <summary>グラフ種別</summary>
        public KMChartType ChartType
        {
            set { this._chartType = value; }
            get { return this._chartType; }
        }

        /// <summary>通信断（背景色で示す）</summary>
        public bool CommunicationFault
        {
            set
            {
                this._communicationFault = value;
                this.BackColor = value ? COLOR_COMMUNICATION_FAULT : Color.White;
            }
            get { return this._communicationFault; }
        }

        /// <summary>原単位表示（右Y軸の目盛を原単位の形式にする）</summary>
        public bool DispBasicUnit
        {
            set { this._dispBasicUnit = value; }
            get { return this._dispBasicUnit; }
        }

        /// <summary>SubDataに描画するデータがある</summary>
        public bool PulseUnitNoInputData
        {
            set { this._pulseUnitNoInputData = value; }
            get { return this._pulseUnitNoInputData; }
        }

        /// <summary>目標値無し</summary>
        public bool TargetEmpty
        {
            set { this._targetEmpty = value; }
            get { return this._targetEmpty; }
        }

        /// <summary>目標値を超えた棒を強調表示する</summary>
        public bool TargetJudgment
        {
            set { this._targetJudgment = value; }
            get { return this._targetJudgment; }
        }

        /// <summary>目標値超過（ReDisplayが値の目標値超過で立てる）</summary>
        public bool TargetOver
        {
            set { this._targetOver = value; }
            get { return this._targetOver; }
        }

        /// <summary>CSV出力データ</summary>
        public DataTable CsvDataTable
        {
            set { this._csvDataTable = value; }
            get { return this._csvDataTable; }
        }

        /// <summary>棒グラフデータ</summary>
        public DataTable MainData
        {
            set { this._mainData = value; }
            get { return this._mainData; }
        }

        /// <summary>折れ線グラフデータ</summary>
        public DataTable SubData
        {
            set { this._subData = value; }
            get { return this._subData; }
        }

        /// <summary>棒グラフの値の種類</summary>
        public GraphDataValueType DispBarGraphDataValueType
        {
            set { this._dispBarGraphDataValueType = value; }
            get { return this._dispBarGraphDataValueType; }
        }

        /// <summary>折れ線グラフの値の種類（AccumulatePowerのとき棒の累積を描く）</summary>
        public GraphDataValueType DispLineGraphDataValueType
        {
            set { this._dispLineGraphDataValueType = value; }
            get { return this._dispLineGraphDataValueType; }
        }

        /// <summary>表示機器No.（料金単位の列名）</summary>
        public string DispUnitNo
        {
            set { this._dispUnitNo = value; }
            get { return this._dispUnitNo; }
        }

        /// <summary>表示回路No.</summary>
        public string DispCirCuitNo
        {
            set { this._dispCirCuitNo = value; }
            get { return this._dispCirCuitNo; }
        }

        /// <summary>折れ線グラフ機器No.</summary>
        public string LineUnitNo
        {
            set { this._lineUnitNo = value; }
            get { return this._lineUnitNo; }
        }

        /// <summary>折れ線グラフイベントNo.</summary>
        public string LineEventNo
        {
            set { this._lineEventNo = value; }
            get { return this._lineEventNo; }
        }

        /// <summary>グラフタイトル</summary>
        public string Title
        {
            set { this._title = value; }
            get { return this._title; }
        }

        /// <summary>履歴グラフ種別</summary>
        public HistoricalChartType HistoricalChar
        {
            set { this._historicalChar = value; }
            get { return this._historicalChar; }
        }

        /// <summary>
        /// 設定情報Set（有るとき軸タイトルと凡例を言語ファイルから付ける）
        /// </summary>
        public DataSet KMInf
        {
            set { this._kmInf = value; }
        }

        /// <summary>折れ線グラフに描く項目</summary>
        public LineChartType LineChart
        {
            set { this._lineChart = value; }
            get { return this._lineChart; }
        }

        /// <summary>グループ外の折れ線機器の表示</summary>
        public UnSelectUnitDispKind LineUnitUnSelectUnitDispKind
        {
            set { this._lineUnitUnSelectUnitDispKind = value; }
            get { return this._lineUnitUnSelectUnitDispKind; }
        }

        /// <summary>MainDataのファイル種別</summary>
        public UnitType MainDataUnitType
        {
            set { this._mainDataUnitType = value; }
            get { return this._mainDataUnitType; }
        }

        /// <summary>SubDataのファイル種別</summary>
        public UnitType SubDataUnitType
        {
            set { this._subDataUnitType = value; }
            get { return this._subDataUnitType; }
        }

        /// <summary>3段料金換算表示</summary>
        public MoneyConversion3StateDispKind MoneyConversion3StateDisp
        {
            set { this._moneyConversion3StateDisp = value; }
            get { return this._moneyConversion3StateDisp; }
        }

        /// <summary>監視種別（No:機器 Yes:グループ）</summary>
        public MonitorType Monitor
        {
            set { this._monitor = value; }
            get { return this._monitor; }
        }

        /// <summary>目標値</summary>
        public double Target
        {
            set { this._target = value; }
            get { return this._target; }
        }

        /// <summary>表示対象日時</summary>
        public DateTime TargetDateTime
        {
            set { this._targetDateTime = value; }
            get { return this._targetDateTime; }
        }

        /// <summary>温度の種類</summary>
        public TemperatureType TemperatureTypeValue
        {
            set { this._temperatureTypeValue = value; }
            get { return this._temperatureTypeValue; }
        }

        /// <summary>単位時間（1スロットの分数）</summary>
        public UnitTimeType UnitTime
        {
            set { this._unitTime = value; }
            get { return this._unitTime; }
        }

        /// <summary>表示スケール（Control.Scaleを隠す）</summary>
        public new ScaleType Scale
        {
            set { this._scale = value; }
            get { return this._scale; }
        }

        #endregion

        #region 列挙体

        /// <summary>
        /// グラフ種別
        /// </summary>
        public enum KMChartType
        {
            /// <summary>日次一覧</summary>
            Power = 0,
            /// <summary>個別グラフ・月次一覧</summary>
            Individual = 1,
            /// <summary>KM1/KE1 複数料金</summary>
            KM1_KE1 = 2,
            /// <summary>しきい値設定画面の時系列波形</summary>
            BarChartType = 3,
            /// <summary>Individual の別表記</summary>
            INDIVIDUAL = Individual
        }

        /// <summary>
        /// 表示スケール
        /// </summary>
        /// <remarks>
        /// DAY is the scale of the monthly list (GraphDisplayForm.2.cs): one bar per day of a monthly
        /// file with the daily target, which is what DataCorrection's Month branch builds; Typical is the
        /// daily list's scale, a day of hour or 30-minute slots.
        /// </remarks>
        public enum ScaleType
        {
            /// <summary>日（1日分のスロット）</summary>
            Day = 0,
            /// <summary>月（1か月分の日）</summary>
            Month = 1,
            /// <summary>しきい値設定画面の時系列波形</summary>
            Machine_Live_Line = 2,
            /// <summary>Day の別表記</summary>
            Daily = Day,
            /// <summary>Day の別表記（日次一覧）</summary>
            Typical = Day,
            /// <summary>Month の別表記</summary>
            Monthly = Month,
            /// <summary>Month の別表記（月次一覧、日単位の棒）</summary>
            DAY = Month
        }

        /// <summary>
        /// 単位時間（値は1スロットの分数）
        /// </summary>
        public enum UnitTimeType
        {
            /// <summary>1分</summary>
            Min1 = 1,
            /// <summary>5分</summary>
            Min5 = 5,
            /// <summary>10分</summary>
            Min10 = 10,
            /// <summary>30分（時間帯ファイル）</summary>
            Min30 = 30,
            /// <summary>1時間</summary>
            Hour = 60,
            /// <summary>Min1 の別表記（定時1分）</summary>
            UnitTimePeriod1 = Min1,
            /// <summary>Min5 の別表記（定時5分）</summary>
            UnitTimePeriod5 = Min5,
            /// <summary>Min10 の別表記（定時10分）</summary>
            UnitTimePeriod10 = Min10,
            /// <summary>Min30 の別表記</summary>
            Minute = Min30,
            /// <summary>Min30 の別表記</summary>
            MINUTE = Min30,
            /// <summary>Min30 の別表記</summary>
            UnitTimeMinute = Min30,
            /// <summary>Hour の別表記</summary>
            UnitTimeHour = Hour
        }

        /// <summary>
        /// データのファイル種別
        /// </summary>
        public enum UnitType
        {
            /// <summary>機器・グループ（colKMIndexの列）</summary>
            Unit = 0,
            /// <summary>回路・端子（MULTI_COL_*の列）</summary>
            Circuit = 1,
            /// <summary>複数機器（しきい値設定画面）</summary>
            Plural_Units = 2,
            /// <summary>Unit の別表記</summary>
            KM = Unit,
            /// <summary>Unit の別表記（日次一覧）</summary>
            Summary = Unit,
            /// <summary>Circuit の別表記</summary>
            KM1_AIR_EVENT = Circuit,
            /// <summary>Circuit の別表記（日次一覧）</summary>
            Every_1 = Circuit,
            /// <summary>Circuit の別表記（月次一覧）</summary>
            Channel = Circuit
        }

        /// <summary>
        /// 棒グラフ種別
        /// </summary>
        /// <remarks>
        /// GraphDisplayForm fills cmbPower with these numbers and casts the chosen one back. Its
        /// individual-chart switch (GraphDisplayForm.4.cs) has one Bar* case per combo item and treats
        /// BarNo, BarIntegralPower and BarReactivePower as the power items, so the Bar* names are second
        /// spellings of the items, matched in that order.
        /// </remarks>
        public enum BarChartType
        {
            /// <summary>積算電力量</summary>
            IntegralPower = 0,
            /// <summary>回生電力量</summary>
            RegenerativePower = 1,
            /// <summary>積算電力量＋回生電力量</summary>
            IntegralPowerAndRegenerativePower = 2,
            /// <summary>3段積算電力量</summary>
            ThreeStateIntegralPower = 3,
            /// <summary>料金換算</summary>
            MoneyConversion = 4,
            /// <summary>3段料金換算（全）</summary>
            ThreeStateMoneyConversion_All = 5,
            /// <summary>3段料金換算（高）</summary>
            ThreeStateMoneyConversion_High = 6,
            /// <summary>3段料金換算（中）</summary>
            ThreeStateMoneyConversion_Middle = 7,
            /// <summary>3段料金換算（低）</summary>
            ThreeStateMoneyConversion_Low = 8,
            /// <summary>積算換算値整数部</summary>
            IntegralPowerConversion_Int = 9,
            /// <summary>積算換算値小数部</summary>
            IntegralPowerConversion_Dec = 10,
            /// <summary>集合縦棒（表示方法）</summary>
            Clustered = 11,
            /// <summary>しきい値設定画面の時系列波形</summary>
            Periodical_Chart = 12,
            /// <summary>IntegralPower の別表記</summary>
            BarIntegralPower = IntegralPower,
            /// <summary>IntegralPower の別表記（日次一覧）</summary>
            Basic = IntegralPower,
            /// <summary>IntegralPower の別表記（月次一覧）</summary>
            Bar1 = IntegralPower,
            /// <summary>IntegralPower の別表記（選択の初期値）</summary>
            TotalIntegralAmount = IntegralPower,
            /// <summary>RegenerativePower の別表記</summary>
            BarReactivePower = RegenerativePower,
            /// <summary>IntegralPowerAndRegenerativePower の別表記</summary>
            BarNo = IntegralPowerAndRegenerativePower,
            /// <summary>ThreeStateIntegralPower の別表記</summary>
            BarTemperature = ThreeStateIntegralPower,
            /// <summary>MoneyConversion の別表記</summary>
            BarHumidity = MoneyConversion,
            /// <summary>ThreeStateMoneyConversion_All の別表記</summary>
            BarElectron = ThreeStateMoneyConversion_All,
            /// <summary>ThreeStateMoneyConversion_High の別表記</summary>
            BarSwitchingEnergyLoss = ThreeStateMoneyConversion_High,
            /// <summary>ThreeStateMoneyConversion_Middle の別表記</summary>
            BarTransitoryHourPassage = ThreeStateMoneyConversion_Middle,
            /// <summary>ThreeStateMoneyConversion_Low の別表記</summary>
            BarConverterHourPassage = ThreeStateMoneyConversion_Low,
            /// <summary>IntegralPowerConversion_Int の別表記</summary>
            BarRenewalState = IntegralPowerConversion_Int,
            /// <summary>IntegralPowerConversion_Dec の別表記</summary>
            BarPulse = IntegralPowerConversion_Dec
        }

        /// <summary>
        /// 折れ線グラフ種別
        /// </summary>
        /// <remarks>
        /// GraphDisplayForm fills cmbLine with these numbers. It reads the temperature file for item 10
        /// and stores the summary column index 12 for the basic-unit item, so those two are fixed.
        /// </remarks>
        public enum LineChartType
        {
            /// <summary>折れ線無し</summary>
            LineNo = 0,
            /// <summary>パルス入力合計</summary>
            PulseInputTotal = 1,
            /// <summary>パルス入力1</summary>
            PulseInput1 = 2,
            /// <summary>パルス入力2</summary>
            PulseInput2 = 3,
            /// <summary>換算値合計</summary>
            ConversionValTotal = 4,
            /// <summary>換算値1</summary>
            ConversionVal1 = 5,
            /// <summary>換算値2</summary>
            ConversionVal2 = 6,
            /// <summary>パルス入力カウント</summary>
            PulseInputCount = 7,
            /// <summary>パルス換算値整数部</summary>
            PulseConversion_Int = 8,
            /// <summary>パルス換算値小数部</summary>
            PulseConversion_Dec = 9,
            /// <summary>温度</summary>
            Temperature = 10,
            /// <summary>原単位</summary>
            BasicUnit = 12,
            /// <summary>累積電力量（折れ線の選択無し）</summary>
            AccumulatePower = 13,
            /// <summary>しきい値設定画面の時系列波形</summary>
            Periodical_Chart = 14,
            /// <summary>Temperature の別表記</summary>
            LineTemperature = Temperature,
            /// <summary>AccumulatePower の別表記</summary>
            AccumulatedPower = AccumulatePower,
            /// <summary>AccumulatePower の別表記（選択の初期値）</summary>
            Kw = AccumulatePower
        }

        /// <summary>
        /// グラフデータの値の種類
        /// </summary>
        public enum GraphDataValueType
        {
            /// <summary>積算値</summary>
            IntegralPower = 0,
            /// <summary>累積値</summary>
            AccumulatePower = 1,
            /// <summary>推定値</summary>
            InferencePower = 2,
            /// <summary>日時</summary>
            DateTime = 3,
            /// <summary>平均値</summary>
            Mean = 4
        }

        /// <summary>
        /// 履歴グラフ種別
        /// </summary>
        public enum HistoricalChartType
        {
            /// <summary>日</summary>
            Day = 0
        }

        /// <summary>
        /// 3段料金換算表示
        /// </summary>
        public enum MoneyConversion3StateDispKind
        {
            /// <summary>表示しない</summary>
            NotDisp = 0
        }

        /// <summary>
        /// 監視種別
        /// </summary>
        public enum MonitorType
        {
            /// <summary>機器</summary>
            No = 0,
            /// <summary>グループ</summary>
            Yes = 1,
            /// <summary>しきい値設定画面</summary>
            ON_OFF = 2
        }

        /// <summary>
        /// 温度の種類（APP_SETTINGS.TEMPERATURE_TYPE、初期値0）
        /// </summary>
        public enum TemperatureType
        {
            /// <summary>集計平均</summary>
            SummaryAverage = 0
        }

        /// <summary>
        /// グループ外の折れ線機器の表示
        /// </summary>
        public enum UnSelectUnitDispKind
        {
            /// <summary>表示する</summary>
            Display = 0,
            /// <summary>表示しない</summary>
            UnDisplay = 1
        }

        /// <summary>
        /// 機器・グループのサマリファイル Index定義（GraphDisplayFormは全列を用意する）
        /// </summary>
        public enum colKMIndex : int
        {
            /// <summary>[0]日付</summary>
            Date = 0,
            /// <summary>[1]時刻</summary>
            Time,
            /// <summary>[2]電圧1</summary>
            Voltage1,
            /// <summary>[3]電圧2</summary>
            Voltage2,
            /// <summary>[4]電圧3</summary>
            Voltage3,
            /// <summary>[5]電流1</summary>
            Ampere1,
            /// <summary>[6]電流2</summary>
            Ampere2,
            /// <summary>[7]電流3</summary>
            Ampere3,
            /// <summary>[8]有効電力</summary>
            EffectivePower,
            /// <summary>[9]無効電力</summary>
            ReactivePower,
            /// <summary>[10]力率</summary>
            PowerFactor,
            /// <summary>[11]周波数</summary>
            Hertz,
            /// <summary>[12]積算電力量</summary>
            IntegralPower,
            /// <summary>[13]選択積算値</summary>
            OptionalIntegralPower,
            /// <summary>[14]パルスカウント値</summary>
            PulseCount,
            /// <summary>[15]積算電力量(H)</summary>
            HighIntegralPower,
            /// <summary>[16]積算電力量(M)</summary>
            MiddleIntegralPower,
            /// <summary>[17]積算電力量(L)</summary>
            LowIntegralPower,
            /// <summary>[18]エラーフラグ</summary>
            ErrFlg,
            /// <summary>[19]パルス入力値1</summary>
            PulseInput1,
            /// <summary>[20]パルス入力値2</summary>
            PulseInput2,
            /// <summary>[21]換算値1</summary>
            ConvVal1,
            /// <summary>[22]換算値2</summary>
            ConvVal2,
            /// <summary>[23]合算換算値</summary>
            TotalConvVal,
            /// <summary>[24]回生電力量</summary>
            RegenerativePower,
            /// <summary>[25]料金換算値</summary>
            ChargeConvVal,
            /// <summary>[26]料金換算値(H)</summary>
            HighChargeConvVal,
            /// <summary>[27]料金換算値(M)</summary>
            MiddleChargeConvVal,
            /// <summary>[28]料金換算値(L)</summary>
            LowChargeConvVal,
            /// <summary>[29]温度</summary>
            Temperature,
            /// <summary>[30]原単位（折れ線データでGraphDisplayFormが計算する）</summary>
            BasicUnit,
            /// <summary>[31]複数料金 全日（積算電力量の写し）</summary>
            DoubleTariffFull,
            /// <summary>[32]複数料金 半ピーク</summary>
            DoubleTariffHalfPeak
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KMChart()
            : base()
        {
            // Mono's Chart is made without a title collection, whose setter the .NET reference
            // assemblies do not show.
            if (this.Titles == null)
            {
                typeof(Chart).GetProperty("Titles").SetValue(this, Activator.CreateInstance(typeof(TitleCollection), true));
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 日時文字列の変換（アプリの日付形式、月選択＋"/01 00:00:00"、現在のカルチャの順）
        /// </summary>
        /// <param name="value">日時文字列</param>
        /// <returns>日時</returns>
        public static DateTime AppDateParse(string value)
        {
            string[] formats = new string[] { "yyyy/M/d H:mm:ss", "yyyy-M-d H:mm:ss", "M/d/yyyy H:mm:ss"
                                            , "yyyy-M/d H:mm:ss", "M/yyyy/d H:mm:ss" };
            DateTime result;
            if (DateTime.TryParseExact(value, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
            {
                return result;
            }
            return DateTime.Parse(value);
        }

        /// <summary>
        /// グラフ再描画
        /// </summary>
        /// <remarks>
        /// Raises TargetOver and adds the ErrFlg bits of the drawn rows to AbnormalityFlgData; the
        /// callers clear both before calling.
        /// </remarks>
        public void ReDisplay()
        {
            this.SuspendLayout();

            //Title
            this.Titles.Clear();
            AddElement(this.Titles, new Title(this._title));

            //ChartArea設定
            this.ChartAreas.Clear();
            ChartArea area = new ChartArea(CHART_AREA_NAME);
            area.BackColor = Color.White;
            AddElement(this.ChartAreas, area);

            //Series設定
            this.Series.Clear();
            bool mainMulti = (this._mainDataUnitType == UnitType.Circuit);
            int[] barColumns = this.GetBarColumns(mainMulti);
            Series[] bars = new Series[barColumns.Length];
            for (int idx = 0; idx < barColumns.Length; idx++)
            {
                bars[idx] = this.AddSeries(SERIES_BAR + idx.ToString(), SeriesChartType.Column, AxisType.Primary);
                if (barColumns.Length > 1 && this._barGraphChartType != BarChartType.Clustered)
                {
                    bars[idx].ChartType = SeriesChartType.StackedColumn;
                }
            }
            bars[0].Color = COLOR_BAR;
            Series accumulate = null;
            if (this._dispLineGraphDataValueType == GraphDataValueType.AccumulatePower)
            {
                accumulate = this.AddSeries(SERIES_ACCUMULATE, SeriesChartType.Line, AxisType.Secondary);
                accumulate.Color = COLOR_ACCUMULATE;
                accumulate.BorderWidth = (int)this._accumulationIntegralPowerConsumptionBorderWidth;
            }

            //棒グラフ・累積電力量
            int rowCount = (this._mainData == null) ? 0 : this._mainData.Rows.Count;
            int errColumn = mainMulti ? MULTI_COL_ERR_FLG : (int)colKMIndex.ErrFlg;
            double total = 0;
            for (int idx = 0; idx < rowCount; idx++)
            {
                DataRow row = this._mainData.Rows[idx];
                double errValue;
                int errFlg = TryGetValue(row, errColumn, out errValue) ? (int)errValue : 0;
                this._abnormalityFlgData |= (SystemConfig.ErrFlg)errFlg;

                for (int col = 0; col < barColumns.Length; col++)
                {
                    double value;
                    DataPoint point = new DataPoint(idx + 1, 0);
                    point.IsEmpty = !TryGetValue(row, barColumns[col], out value);
                    point.AxisLabel = this.GetAxisLabel(idx);
                    if (!point.IsEmpty)
                    {
                        point.YValues[0] = value;
                        // Only the first column is judged against the target; a flagged row is grey.
                        if (col == 0 && !this._targetEmpty && value > this._target)
                        {
                            this._targetOver = true;
                            if (this._targetJudgment)
                            {
                                point.Color = COLOR_TARGET_OVER_BAR;
                            }
                        }
                        if (errFlg != 0)
                        {
                            point.Color = COLOR_ERR_BAR;
                        }
                    }
                    bars[col].Points.Add(point);

                    if (col == 0 && accumulate != null)
                    {
                        total += point.IsEmpty ? 0 : value;
                        DataPoint accumulatePoint = new DataPoint(idx + 1, total);
                        accumulatePoint.IsEmpty = point.IsEmpty;
                        accumulate.Points.Add(accumulatePoint);
                    }
                }
            }

            //折れ線グラフ
            Series line = null;
            if (this._lineChart != LineChartType.LineNo && this._pulseUnitNoInputData && this._subData != null)
            {
                line = this.AddSeries(SERIES_LINE, SeriesChartType.Line, AxisType.Secondary);
                line.Color = COLOR_LINE;
                line.BorderWidth = (int)this._pulseInputCountBorderWidth;
                int lineColumn = this.GetLineColumn(this._subDataUnitType == UnitType.Circuit);
                for (int idx = 0; idx < this._subData.Rows.Count; idx++)
                {
                    double value;
                    DataPoint point = new DataPoint(idx + 1, 0);
                    point.IsEmpty = !TryGetValue(this._subData.Rows[idx], lineColumn, out value);
                    if (!point.IsEmpty)
                    {
                        point.YValues[0] = value;
                    }
                    line.Points.Add(point);
                }
            }

            //目標値
            if (!this._targetEmpty && rowCount != 0)
            {
                Series target = this.AddSeries(SERIES_TARGET, SeriesChartType.Line, AxisType.Primary);
                target.Color = COLOR_TARGET;
                target.IsVisibleInLegend = false;
                target.Points.Add(new DataPoint(1, this._target));
                target.Points.Add(new DataPoint(rowCount, this._target));
            }

            // Mono's ChartArea is made without axes.
            if (area.AxisX != null)
            {
                this.SetAxes(area, bars[0], accumulate, line);
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Series追加
        /// </summary>
        private Series AddSeries(string name, SeriesChartType chartType, AxisType axisType)
        {
            Series series = new Series(name);
            // Mono's Series is made without a point collection.
            if (series.Points == null)
            {
                typeof(Series).GetProperty("Points").SetValue(series, Activator.CreateInstance(typeof(DataPointCollection), true));
            }
            series.ChartArea = CHART_AREA_NAME;
            series.ChartType = chartType;
            series.YAxisType = axisType;
            AddElement(this.Series, series);
            return series;
        }

        /// <summary>
        /// 要素追加
        /// </summary>
        /// <remarks>
        /// Mono's chart collections throw NotImplementedException from Add (a stub InsertItem); there
        /// the element goes into the collection's own list (Collection.Items).
        /// </remarks>
        private static void AddElement<T>(Collection<T> collection, T element)
        {
            try
            {
                collection.Add(element);
            }
            catch (NotImplementedException)
            {
                ((IList<T>)typeof(Collection<T>).GetProperty("Items", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(collection)).Add(element);
            }
        }

        /// <summary>
        /// セルの数値取得（列が無い・空・数値でないときfalse）
        /// </summary>
        private static bool TryGetValue(DataRow row, int column, out double value)
        {
            value = 0;
            if (column < 0 || row.Table.Columns.Count <= column)
            {
                return false;
            }
            return double.TryParse(row[column].ToString(), out value);
        }

        /// <summary>
        /// X軸ラベル（日:時の区切りに時、月:日）
        /// </summary>
        /// <remarks>
        /// A monthly table from GraphDisplayForm starts with an empty row, so row n is day n. A day of
        /// UnitTime-minute slots ends an hour every 60 / UnitTime rows.
        /// </remarks>
        private string GetAxisLabel(int rowIndex)
        {
            if (this._scale == ScaleType.Month)
            {
                return (rowIndex == 0) ? " " : rowIndex.ToString("D2");
            }
            int slotsPerHour = 60 / (int)this._unitTime;
            if ((rowIndex + 1) % slotsPerHour == 0)
            {
                return ((rowIndex + 1) / slotsPerHour).ToString("D2");
            }
            return string.Empty;
        }

        /// <summary>
        /// 棒グラフ列の取得
        /// </summary>
        /// <param name="multi">回路ファイル</param>
        /// <returns>列位置（棒ごと）</returns>
        private int[] GetBarColumns(bool multi)
        {
            switch (this._barChart)
            {
                case BarChartType.RegenerativePower:
                    return new int[] { multi ? MULTI_COL_REGENERATIVE_POWER : (int)colKMIndex.RegenerativePower };
                case BarChartType.IntegralPowerAndRegenerativePower:
                    return multi ? new int[] { MULTI_COL_INTEGRAL_POWER, MULTI_COL_REGENERATIVE_POWER }
                                 : new int[] { (int)colKMIndex.IntegralPower, (int)colKMIndex.RegenerativePower };
                case BarChartType.ThreeStateIntegralPower:
                    return multi ? new int[] { MULTI_COL_HIGH_INTEGRAL_POWER, MULTI_COL_HIGH_INTEGRAL_POWER + 1, MULTI_COL_HIGH_INTEGRAL_POWER + 2 }
                                 : new int[] { (int)colKMIndex.HighIntegralPower, (int)colKMIndex.MiddleIntegralPower, (int)colKMIndex.LowIntegralPower };
                case BarChartType.MoneyConversion:
                    return new int[] { (int)colKMIndex.ChargeConvVal };
                case BarChartType.ThreeStateMoneyConversion_All:
                    return new int[] { (int)colKMIndex.HighChargeConvVal, (int)colKMIndex.MiddleChargeConvVal, (int)colKMIndex.LowChargeConvVal };
                case BarChartType.ThreeStateMoneyConversion_High:
                    return new int[] { (int)colKMIndex.HighChargeConvVal };
                case BarChartType.ThreeStateMoneyConversion_Middle:
                    return new int[] { (int)colKMIndex.MiddleChargeConvVal };
                case BarChartType.ThreeStateMoneyConversion_Low:
                    return new int[] { (int)colKMIndex.LowChargeConvVal };
                case BarChartType.IntegralPowerConversion_Int:
                    return new int[] { MULTI_COL_INTEGRAL_CONV };
                case BarChartType.IntegralPowerConversion_Dec:
                    return new int[] { MULTI_COL_INTEGRAL_CONV + 1 };
                default:
                    return new int[] { multi ? MULTI_COL_INTEGRAL_POWER : (int)colKMIndex.IntegralPower };
            }
        }

        /// <summary>
        /// 折れ線グラフ列の取得
        /// </summary>
        /// <param name="multi">回路ファイル</param>
        /// <returns>列位置（無いとき-1）</returns>
        private int GetLineColumn(bool multi)
        {
            switch (this._lineChart)
            {
                case LineChartType.PulseInputTotal:
                    return (int)colKMIndex.PulseCount;
                case LineChartType.PulseInput1:
                    return (int)colKMIndex.PulseInput1;
                case LineChartType.PulseInput2:
                    return (int)colKMIndex.PulseInput2;
                case LineChartType.ConversionValTotal:
                    return (int)colKMIndex.TotalConvVal;
                case LineChartType.ConversionVal1:
                    return (int)colKMIndex.ConvVal1;
                case LineChartType.ConversionVal2:
                    return (int)colKMIndex.ConvVal2;
                case LineChartType.PulseInputCount:
                    return MULTI_COL_PULSE_COUNT;
                case LineChartType.PulseConversion_Int:
                    return MULTI_COL_PULSE_CONV;
                case LineChartType.PulseConversion_Dec:
                    return MULTI_COL_PULSE_CONV + 1;
                case LineChartType.Temperature:
                    return multi ? MULTI_COL_TEMPERATURE : (int)colKMIndex.Temperature;
                case LineChartType.BasicUnit:
                    return multi ? MULTI_COL_BASIC_UNIT : (int)colKMIndex.BasicUnit;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// 軸の設定（KMInfが有るとき軸タイトル・凡例を言語ファイルから）
        /// </summary>
        private void SetAxes(ChartArea area, Series bar, Series accumulate, Series line)
        {
            area.AxisX.MajorGrid.LineColor = Color.Gray;
            area.AxisY.MajorGrid.LineColor = Color.Gray;
            area.AxisY2.MajorGrid.Enabled = false;
            //X軸目盛（日:1時間ごと 月:1日ごと）
            area.AxisX.Interval = (this._scale == ScaleType.Month) ? 1 : 60 / (int)this._unitTime;
            if (line != null && this._dispBasicUnit && this._lineChart == LineChartType.BasicUnit)
            {
                area.AxisY2.LabelStyle.Format = BASIC_UNIT_FORMAT;
            }
            if (this._kmInf == null)
            {
                return;
            }

            LanguageDefineStorage langStg = LanguageDefineStorage.GetInstance();      //言語リソース格納部

            area.AxisX.Title = langStg.GetResource((this._scale == ScaleType.Month) ? ID_X_AXIS_MONTH : ID_X_AXIS_DAY).Value;

            string barName = this.GetBarItemName(langStg);
            area.AxisY.Title = barName;
            bar.LegendText = barName;
            if (accumulate != null)
            {
                area.AxisY2.Title = barName;
                accumulate.LegendText = barName;
            }
            if (line != null)
            {
                string lineName = this.GetLineItemName(langStg);
                area.AxisY2.Title = lineName;
                line.LegendText = lineName;
            }
        }

        /// <summary>
        /// 棒グラフ項目名（料金は単位付き）
        /// </summary>
        private string GetBarItemName(LanguageDefineStorage langStg)
        {
            string name;
            switch (this._barChart)
            {
                case BarChartType.RegenerativePower:
                    return langStg.GetResource(ID_INTEGRAL_POWER, "1").Value;
                case BarChartType.IntegralPowerAndRegenerativePower:
                    return langStg.GetResource(ID_INTEGRAL_POWER, "2").Value;
                case BarChartType.ThreeStateIntegralPower:
                    return langStg.GetResource(ID_THREESTATE_INTEGRAL_POWER).Value;
                case BarChartType.IntegralPowerConversion_Int:
                    return langStg.GetResource(ID_CONV_INT).Value;
                case BarChartType.IntegralPowerConversion_Dec:
                    return langStg.GetResource(ID_CONV_DEC).Value;
                case BarChartType.MoneyConversion:
                    name = langStg.GetResource(ID_MONEY_CONVERSION).Value;
                    break;
                case BarChartType.ThreeStateMoneyConversion_All:
                case BarChartType.ThreeStateMoneyConversion_High:
                case BarChartType.ThreeStateMoneyConversion_Middle:
                case BarChartType.ThreeStateMoneyConversion_Low:
                    int subId = this._barChart - BarChartType.ThreeStateMoneyConversion_All;
                    name = langStg.GetResource(ID_THREESTATE_MONEY_CONVERSION, subId.ToString()).Value;
                    break;
                default:
                    return langStg.GetResource(ID_INTEGRAL_POWER, "0").Value;
            }
            // The money unit is the unit's column of CHARGEVAL_UNIT, as GraphDisplayForm's CSV header reads it.
            return string.Format(UNIT_FORMAT, name, this._kmInf.Tables[TABLE_CHARGEVAL_UNIT].Rows[0][this._dispUnitNo]);
        }

        /// <summary>
        /// 折れ線グラフ項目名
        /// </summary>
        private string GetLineItemName(LanguageDefineStorage langStg)
        {
            switch (this._lineChart)
            {
                case LineChartType.PulseInputTotal:
                    return langStg.GetResource(ID_PULSE_INPUT_TOTAL).Value;
                case LineChartType.PulseInput1:
                    return langStg.GetResource(ID_PULSE_INPUT_1).Value;
                case LineChartType.PulseInput2:
                    return langStg.GetResource(ID_PULSE_INPUT_2).Value;
                case LineChartType.ConversionValTotal:
                    return langStg.GetResource(ID_CONV_VAL_TOTAL).Value;
                case LineChartType.ConversionVal1:
                    return langStg.GetResource(ID_CONV_VAL_1).Value;
                case LineChartType.ConversionVal2:
                    return langStg.GetResource(ID_CONV_VAL_2).Value;
                case LineChartType.PulseInputCount:
                    return langStg.GetResource(ID_PULSE_INPUT_COUNT).Value;
                case LineChartType.PulseConversion_Int:
                    return langStg.GetResource(ID_PULSE_CONV).Value + langStg.GetResource(ID_CONV_INT).Value;
                case LineChartType.PulseConversion_Dec:
                    return langStg.GetResource(ID_PULSE_CONV).Value + langStg.GetResource(ID_CONV_DEC).Value;
                case LineChartType.BasicUnit:
                    return langStg.GetResource(ID_BASIC_UNIT).Value;
                default:
                    return langStg.GetResource(ID_TEMPERATURE).Value;
            }
        }

        #endregion
    }
}
