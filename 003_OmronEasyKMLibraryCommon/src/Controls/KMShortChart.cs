/*
 * A chart control that plots short-circuit current readings from summary files as one line series,
 * with a second two-point series drawing the judge value as a horizontal line. Callers set
 * MeasureInterval and GraphInfo, call InitialControl to create the legend, chart area and both
 * series, and then call ShowGraph. ShowGraph sets the title and X-axis caption and hands off to
 * the day, month or year builder chosen by GraphInfo.ShortType. Each builder looks up rows in a
 * DataView by time or date string, leaves slots without a value as empty points so the line breaks
 * there, and records in DataExists whether any matching row was found.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using Omron.EasyKM.Library.Common.Utility;
using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Library.Common.Controls
{
    /// <summary>
    /// 短絡回路電流描画コントロールクラス
    /// </summary>
    public class KMShortChart : Chart
    {
        #region フィールド

        /// <summary>Legend名「Legends」</summary>
        private const string LEGEND_NAME = "Legends";
        /// <summary>ChartArea名「ChartArea」</summary>
        private const string CHART_AREA_NAME = "ChartArea";
        /// <summary>Series名「ShortValue」</summary>
        private const string SERIES_SHORT_VALUE = "ShortValue";
        /// <summary>Series名「ShortJudgeValue」</summary>
        private const string SERIES_SHORT_JUDGE_VALUE = "ShortJudgeValue";

        /// <summary>Resource段落名「IDE30015」短絡回路電流の値</summary>
        private const string ID_LEGEND_SHORT_VALUE = "IDE30015";
        /// <summary>Resource段落名「IDE30016」短絡回路電流の判断値</summary>
        private const string ID_LEGEND_SHORT_JUDGE_VALUE = "IDE30016";
        /// <summary>Resource段落名「IDE30017」表示日時X軸（日）</summary>
        private const string ID_X_AXIS_DAY = "IDE30017";
        /// <summary>Resource段落名「IDE30018」表示日時X軸（月）</summary>
        private const string ID_X_AXIS_MONTH = "IDE30018";
        /// <summary>Resource段落名「IDE30019」表示日時X軸（年）</summary>
        private const string ID_X_AXIS_YEAR = "IDE30019";
        /// <summary>Resource段落名「IDE30020」短絡回路電流Y軸左</summary>
        private const string ID_Y_AXIS_LEFT = "IDE30020";

        /// <summary>表示グラフタイトル</summary>
        private const string TITLE_FORMAT = "{0} {1}";

        /// <summary>短絡回路電流の色</summary>
        private readonly Color COLOR_SHORT_VALUE = Color.Indigo;
        /// <summary>短絡回路判断値の色</summary>
        private readonly Color COLOR_SHORT_JUDGE_VALUE = Color.Red;

        /// <summary>測定インターバル</summary>
        private int _measureInterval;

        /// <summary>Graph情報</summary>
        private ShortGraphInfo _graphInfo;

        /// <summary>データ存在</summary>
        private bool _dataExists;

        #endregion

        #region プロパティ

        /// <summary>
        /// 測定インターバルSet
        /// </summary>
        public int MeasureInterval
        {
            // Minutes between measurements, read only by the day view, which divides 60 and 1440
            // by it; zero makes that view throw DivideByZeroException, and 10 gives 144 daily
            // slots, 6 per hour.
            set { this._measureInterval = value; }
        }

        /// <summary>
        /// グラフ描画情報Set
        /// </summary>
        public ShortGraphInfo GraphInfo
        {
            // ShortGraphInfo is a struct, so the value is copied here; later changes to the
            // caller's variable have no effect until it is set again.
            set { this._graphInfo = value; }
        }

        /// <summary>
        /// データ存在
        /// </summary>
        public bool DataExists
        {
            // False after a builder runs unless at least one row matched a slot, even a row whose
            // current value is blank; it also stays false when the day or month summary file does
            // not exist.
            get { return this._dataExists; }
        }

        #endregion

        #region 列挙体

        /// <summary>
        /// 電流表示種別
        /// </summary>
        public enum ShortGprahType
        {
            /// <summary>日</summary>
            Day = 0,
            /// <summary>月</summary>
            Month = 1,
            /// <summary>年</summary>
            Year = 2
        }

        /// <summary>
        /// サマリファイル Index定義
        /// </summary>
        public enum SumFileIndex : int
        {
            /// <summary>[0]日付</summary>
            Date,
            /// <summary>[1]時刻</summary>
            Time,
            /// <summary>[2]異常フラグ</summary>
            ErrFlag,
            /// <summary>[13]短絡回路電流の値</summary>
            ShortCircuit = 13,
        }

        #endregion

        #region 構造体

        /// <summary>
        /// 短絡回路電流描画情報
        /// </summary>
        public struct ShortGraphInfo
        {
            #region フィールド

            /// <summary>機器機番号</summary>
            private int _unitNo;
            /// <summary>ZCTファイル番号</summary>
            private int _zctFileNo;
            /// <summary>短絡回路電流判断値</summary>
            private int _shortJugdeValue;
            /// <summary>機器名</summary>
            private string _unitName;
            /// <summary>ZCT名称</summary>
            private string _zctName;
            /// <summary>グラフ表示種別</summary>
            private ShortGprahType _shortType;
            /// <summary>グラフ表示対象日付</summary>
            private DateTime _targetDate;

            #endregion

            #region プロパティ

            #region　public

            /// <summary>
            /// 機器機番号
            /// </summary>
            public int UnitNo
            {
                set { this._unitNo = value; }
                get { return this._unitNo; }
            }

            /// <summary>
            /// ZCTファイル番号
            /// </summary>
            public int ZctFileNo
            {
                set { this._zctFileNo = value; }
                get { return this._zctFileNo; }
            }

            /// <summary>
            /// 短絡回路電流判断値
            /// </summary>
            public int ShortJudgeValue
            {
                // Every builder draws this as a two-point line from X = 1 to the last slot.
                set { this._shortJugdeValue = value; }
                get { return this._shortJugdeValue; }
            }

            /// <summary>
            /// 機器名
            /// </summary>
            public string UnitName
            {
                set { this._unitName = value; }
                get { return this._unitName; }
            }

            /// <summary>
            /// ZCT名称
            /// </summary>
            public string ZctName
            {
                set { this._zctName = value; }
                get { return this._zctName; }
            }

            /// <summary>
            /// グラフ表示種別
            /// </summary>
            public ShortGprahType ShortType
            {
                set { this._shortType = value; }
                get { return this._shortType; }
            }

            /// <summary>
            /// グラフ表示対象日付
            /// </summary>
            public DateTime TargetDate
            {
                // In the day view this is the day shown, in the month view hours are counted from
                // its midnight, and in the year view it is the last of the twelve months shown.
                set { this._targetDate = value; }
                get { return this._targetDate; }
            }
            #endregion

            #endregion
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KMShortChart()
            : base()
        { }

        #endregion

        #region メソッド

        /// <summary>
        /// Chartコントロール初期設定
        /// </summary>
        public void InitialControl()
        {
            // Every collection is cleared first, so calling this again rebuilds the chart instead
            // of adding a second item with the same name.
            LanguageDefineStorage langStg = LanguageDefineStorage.GetInstance();      //言語リソース格納部

            //Title
            this.Titles.Clear();
            //ChartArea設定
            this.ChartAreas.Clear();
            //Series設定
            this.Series.Clear();
            //Legend設定
            this.Legends.Clear();
            // Legend entries are custom items because both series hide themselves from the legend;
            // their colours use the same constants as the series below, so they match.
            this.Legends.Add(LEGEND_NAME);
            this.Legends[LEGEND_NAME].Docking = Docking.Top;
            LegendItem tmpItem = new LegendItem();
            tmpItem.Name = langStg.GetResource(ID_LEGEND_SHORT_VALUE).Value;      //[短絡回路電流の値]
            tmpItem.ImageStyle = LegendImageStyle.Line;
            tmpItem.Color = COLOR_SHORT_VALUE;
            tmpItem.BorderColor = Color.Empty;
            this.Legends[LEGEND_NAME].CustomItems.Add(tmpItem);
            tmpItem = new LegendItem();
            tmpItem.Name = langStg.GetResource(ID_LEGEND_SHORT_JUDGE_VALUE).Value;  //[短絡回路電流の判断値]
            tmpItem.ImageStyle = LegendImageStyle.Line;
            tmpItem.Color = COLOR_SHORT_JUDGE_VALUE;
            tmpItem.BorderColor = Color.Empty;
            this.Legends[LEGEND_NAME].CustomItems.Add(tmpItem);

            ////y軸左設定
            this.ChartAreas.Add(CHART_AREA_NAME);
            this.ChartAreas[CHART_AREA_NAME].BackColor = Color.White;
            this.ChartAreas[CHART_AREA_NAME].AxisX.MajorGrid.LineColor = Color.Gray;
            this.ChartAreas[CHART_AREA_NAME].AxisY.MajorGrid.LineColor = Color.Gray;
            this.ChartAreas[CHART_AREA_NAME].AxisX2.MajorGrid.LineColor = Color.Gray;
            this.ChartAreas[CHART_AREA_NAME].AxisY2.MajorGrid.LineColor = Color.Gray;
            //x,y軸ラベル文字の大きさ調整
            Font tmpFont = new Font(this.ChartAreas[CHART_AREA_NAME].AxisX.TitleFont.FontFamily, this.ChartAreas[CHART_AREA_NAME].AxisX.TitleFont.Size - 0.5f);
            // One font, half a point smaller than the default title font, is shared by the X and Y
            // axis titles.
            this.ChartAreas[CHART_AREA_NAME].AxisX.TitleFont = tmpFont;
            this.ChartAreas[CHART_AREA_NAME].AxisY.TitleFont = tmpFont;
            //Y軸左設定
            this.ChartAreas[CHART_AREA_NAME].AxisY.Title = langStg.GetResource(ID_Y_AXIS_LEFT).Value;   //[短絡回路電流]
            this.ChartAreas[CHART_AREA_NAME].AxisY.IntervalType = DateTimeIntervalType.Auto;
            this.ChartAreas[CHART_AREA_NAME].AxisY.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
            //Y軸左グラフ表示設定[短絡回路電流]
            this.Series.Add(SERIES_SHORT_VALUE);
            this.Series[SERIES_SHORT_VALUE].ChartType = SeriesChartType.Line;
            this.Series[SERIES_SHORT_VALUE].IsVisibleInLegend = false;
            this.Series[SERIES_SHORT_VALUE].Color = COLOR_SHORT_VALUE;
            this.Series[SERIES_SHORT_VALUE].AxisLabel = "D2";
            //Y軸左グラフ表示設定[短絡回路判断値]
            this.Series.Add(SERIES_SHORT_JUDGE_VALUE);
            this.Series[SERIES_SHORT_JUDGE_VALUE].ChartType = SeriesChartType.Line;
            this.Series[SERIES_SHORT_JUDGE_VALUE].IsVisibleInLegend = false;
            this.Series[SERIES_SHORT_JUDGE_VALUE].Color = COLOR_SHORT_JUDGE_VALUE;
            this.Series[SERIES_SHORT_JUDGE_VALUE].AxisLabel = "D2";
        }

        /// <summary>
        /// グラフ描画
        /// </summary>
        public void ShowGraph()
        {
            // Layout is suspended while the title, axis caption and all points are rebuilt; the
            // chart area and both series are looked up by name, so InitialControl must have run
            // first.
            this.SuspendLayout();
            LanguageDefineStorage langStg = LanguageDefineStorage.GetInstance();
            FileController fileController = FileController.GetInstance(1);
            string tmpElement = string.Empty;

            //タイトル
            this.Titles.Clear();
            // The title is the unit name and the ZCT name separated by a space.
            this.Titles.Add(string.Format(TITLE_FORMAT, this._graphInfo.UnitName, this._graphInfo.ZctName));

            // An undefined ShortType leaves the X-axis caption empty, and the second switch then
            // draws no points.
            switch (this._graphInfo.ShortType)
            {
                case ShortGprahType.Day:
                    tmpElement = langStg.GetResource(ID_X_AXIS_DAY).Value;      //日
                    break;
                case ShortGprahType.Month:
                    tmpElement = langStg.GetResource(ID_X_AXIS_MONTH).Value;    //月
                    break;
                case ShortGprahType.Year:
                    tmpElement = langStg.GetResource(ID_X_AXIS_YEAR).Value;     //年
                    break;
            }
            this.ChartAreas[CHART_AREA_NAME].AxisX.Title = tmpElement;

            //Graph描画データ作成
            this.Series[SERIES_SHORT_VALUE].Points.Clear();
            // Both series are emptied so each call replaces the previous graph instead of
            // appending to it.
            this.Series[SERIES_SHORT_JUDGE_VALUE].Points.Clear();

            switch (this._graphInfo.ShortType)
            {
                case ShortGprahType.Day:     //日
                    this.CreateDayGraphData();
                    break;
                case ShortGprahType.Month:   //月
                    this.CreateMonthGraphData();
                    break;
                case ShortGprahType.Year:    //年
                    this.CreateYearGraphData();
                    break;
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// 描画用データ作成（日）
        /// </summary>
        private void CreateDayGraphData()
        {
            this._dataExists = false;

            // One major interval per hour in slot units; with a 10-minute interval that is 6
            // slots.
            this.ChartAreas[CHART_AREA_NAME].AxisX.Interval = 60 / this._measureInterval;

            FileController fileController = FileController.GetInstance(1);

            // Reads the regular-cycle summary file for TargetDate; if it does not exist, no points
            // are added and DataExists stays false.
            AbstractFileReadWriter tmpFile = fileController.GetSumFileInstance(this._graphInfo.UnitNo
                                                            , this._graphInfo.ZctFileNo
                                                            , FileController.CycleKind.Regular
                                                            , this._graphInfo.TargetDate);
            if (File.Exists(tmpFile.FilePath))
            {
                try
                {
                    DataSet ds = tmpFile.ReadAll();
                    DataView dataView = new DataView(ds.Tables[0]);
                    // FindRows needs a sort key, and sorting on the Time column lets each slot be
                    // found by its HH:mm:ss string.
                    dataView.Sort = ds.Tables[0].Columns[(int)SumFileIndex.Time].ColumnName;
                    // tmpOldTime holds the time of the last row found and starts at midnight, so a
                    // row at the first slot gives a gap equal to the interval.
                    DateTime tmpDateTime = this._graphInfo.TargetDate.Date;
                    DateTime tmpOldTime = tmpDateTime;
                    // With a 10-minute interval there are 144 slots, the first at 00:10:00 and the
                    // last at 00:00:00 of the next day; that last one matches a 00:00:00 row
                    // because only the time string is compared.
                    int tmpLoopCnt = 1440 / this._measureInterval;
                    int tmpMontoCnt = 1;
                    int tmpInterval = this._measureInterval;
                    DataPoint tmpPoint = null;
                    for (int idx = 1; idx <= tmpLoopCnt; idx++)
                    {
                        // X is the 1-based slot number, so this point's list index is idx - 1; it
                        // stays empty, breaking the line, unless a value is found.
                        tmpPoint = new DataPoint(idx, 0);
                        tmpPoint.IsEmpty = true;
                        tmpDateTime = tmpDateTime.AddMinutes(this._measureInterval);
                        DataRowView[] tmpRowViews = dataView.FindRows(tmpDateTime.ToString("HH':'mm':'ss"));
                        if (tmpRowViews.Length != 0)
                        {
                            // Only the first row with this time is used.
                            string tmpString = tmpRowViews[0][(int)SumFileIndex.ShortCircuit].ToString();
                            if (tmpString.Length != 0)
                            {
                                tmpPoint.SetValueY(tmpString);  //短絡回路電流の値
                                tmpPoint.IsEmpty = false;
                                //異常でない場合
                                if (tmpRowViews[0][(int)SumFileIndex.ErrFlag].ToString().Length == 0)
                                {
                                    // Rows with a blank error flag are plotted. tmpInterval is the
                                    // gap between found rows that is currently expected; when the
                                    // present gap equals it and it is wider than the measurement
                                    // interval, the slots in between are back-filled.
                                    if ((int)tmpDateTime.Subtract(tmpOldTime).TotalMinutes == tmpInterval)
                                    {
                                        //未測定時間が無くなったら、補間処理
                                        if (this._measureInterval != tmpInterval)
                                        {
                                            // Example with a 10-minute interval and rows at 00:10,
                                            // 00:40 and 01:10: at 00:40 the 30-minute gap sets
                                            // tmpInterval to 30, and at 01:10 (idx 7) the gap
                                            // matches, so list indices 4 and 5 (00:50 and 01:00)
                                            // take the 01:10 value, while the slots before 00:40
                                            // stay empty.
                                            for (int newVal = idx - tmpInterval / this._measureInterval; newVal < idx - 1; newVal++)
                                            {
                                                this.Series[SERIES_SHORT_VALUE].Points[newVal].YValues[0] = tmpPoint.YValues[0];
                                                this.Series[SERIES_SHORT_VALUE].Points[newVal].IsEmpty = false;
                                            }
                                        }
                                    }
                                    else if ((int)tmpDateTime.Subtract(tmpOldTime).TotalMinutes > 0)
                                    {
                                        // nowDate minus tmpDateTime equals the gap itself, so
                                        // tmpInterval becomes the current gap in whole minutes.
                                        DateTime nowDate = tmpDateTime.AddMinutes(tmpDateTime.Subtract(tmpOldTime).TotalMinutes);
                                        tmpInterval = (int)nowDate.Subtract(tmpDateTime).TotalMinutes;
                                    }
                                }
                                else
                                {
                                    // A flagged row is not drawn, but it still moves tmpOldTime
                                    // and sets DataExists below.
                                    tmpPoint.IsEmpty = true;
                                }
                            }
                            // Updated for any row found, even one with a blank value, so the next
                            // gap is measured from here.
                            tmpOldTime = tmpDateTime;
                            this._dataExists = true;
                        }

                        //表示時刻設定
                        if (idx % (60 / this._measureInterval) == 0)
                        {
                            // Each hour's last slot is labelled with the hour number, 01 to 23,
                            // and the final slot with 00; with 10-minute slots, idx 6 gets 01 and
                            // idx 144 gets 00.
                            if (idx != tmpLoopCnt)
                            {
                                tmpPoint.AxisLabel = tmpMontoCnt.ToString("D2");
                            }
                            else
                            {
                                tmpPoint.AxisLabel = "00";
                            }
                            tmpMontoCnt++;
                        }
                        this.Series[SERIES_SHORT_VALUE].Points.Add(tmpPoint);
                    }
                    // The judge line spans slot 1 to the last slot.
                    tmpPoint = new DataPoint(1, this._graphInfo.ShortJudgeValue);
                    tmpPoint.IsEmpty = false;
                    this.Series[SERIES_SHORT_JUDGE_VALUE].Points.Add(tmpPoint);
                    tmpPoint = new DataPoint(tmpLoopCnt, this._graphInfo.ShortJudgeValue);
                    tmpPoint.IsEmpty = false;
                    this.Series[SERIES_SHORT_JUDGE_VALUE].Points.Add(tmpPoint);
                }
                catch (Exception ex)
                {
                    // Points added before the exception stay in the series.
                    LogOutput.Err(ex);
                }
            }
        }

        /// <summary>
        /// 描画用データ作成（月）
        /// </summary>
        private void CreateMonthGraphData()
        {
            this._dataExists = false;

            // There are 24 hourly slots per day, so one major interval is one day.
            this.ChartAreas[CHART_AREA_NAME].AxisX.Interval = 24;

            FileController fileController = FileController.GetInstance(1);

            // Uses the hourly summary file that GetSumFileInstance returns for TargetDate; if it
            // does not exist, nothing is drawn.
            AbstractFileReadWriter tmpFile = fileController.GetSumFileInstance(this._graphInfo.UnitNo
                                                            , this._graphInfo.ZctFileNo
                                                            , FileController.CycleKind.Hour1
                                                            , this._graphInfo.TargetDate);
            if (File.Exists(tmpFile.FilePath))
            {
                try
                {
                    DataSet ds = tmpFile.ReadAll();
                    //FileのDatetimeタイプのデータを、Stringタイプのデータに変更（yyyy'/'MM'/'dd）
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Dates are rewritten as yyyy/MM/dd strings so they compare equal to the
                        // lookup keys built in the loop, whatever form they were read in.
                        string tmpDate = dr[(int)SumFileIndex.Date].ToString();
                        dr[(int)SumFileIndex.Date] = DateTime.Parse(tmpDate).ToString("yyyy'/'MM'/'dd");
                    }

                    DataView dataView = new DataView(ds.Tables[0]);
                    // Two-column sort, so each key array passed to FindRows must give the date
                    // first and the time second.
                    dataView.Sort = string.Format("{0},{1}"
                                        , ds.Tables[0].Columns[(int)SumFileIndex.Date].ColumnName
                                        , ds.Tables[0].Columns[(int)SumFileIndex.Time].ColumnName);
                    DateTime tmpDateTime = this._graphInfo.TargetDate.Date;
                    // Hours are counted from midnight of TargetDate for as many days as its month
                    // has; 30 days gives 720 slots, the first looking up 01:00 and the last 00:00
                    // of the day after the thirtieth.
                    int tmpLoopCnt = 24 * DateTime.DaysInMonth(this._graphInfo.TargetDate.Year, this._graphInfo.TargetDate.Month);
                    int tmpMontoCnt = 1;

                    DataPoint tmpPoint = null;

                    //終了値　初期化
                    tmpPoint = new DataPoint(24, 0);
                    // A leading empty point at X = 24 carries the first label, 01, so the hourly
                    // slots start at X = 25 and each midnight falls on a multiple of 24.
                    tmpPoint.IsEmpty = true;
                    tmpPoint.AxisLabel = tmpMontoCnt.ToString("D2");
                    this.Series[SERIES_SHORT_VALUE].Points.Add(tmpPoint);
                    tmpMontoCnt++;

                    for (int idx = 1; idx <= tmpLoopCnt; idx++)
                    {
                        tmpPoint = new DataPoint(idx + 24, 0);
                        tmpPoint.IsEmpty = true;
                        tmpDateTime = tmpDateTime.AddHours(1);
                        string[] tmpKeyValue = new string[] { tmpDateTime.ToString("yyyy'/'MM'/'dd")
                                                            , tmpDateTime.ToString("HH':'mm':'ss")};
                        DataRowView[] tmpRowViews = dataView.FindRows(tmpKeyValue);

                        // Unlike the day view, rows are plotted whatever their error flag says,
                        // and gaps are not back-filled.
                        if (tmpRowViews.Length != 0)
                        {
                            string tmpString = tmpRowViews[0][(int)SumFileIndex.ShortCircuit].ToString();
                            if (tmpString.Length != 0)
                            {
                                tmpPoint.SetValueY(tmpString);  //短絡回路電流の値
                                tmpPoint.IsEmpty = false;
                            }
                            // Set for any matching row, even one with a blank value.
                            this._dataExists = true;
                        }

                        //表示時刻設定
                        if (idx % 24 == 0)
                        {
                            // Each midnight slot gets the next day number; in a 30-day month X =
                            // 48 reads 02 and X = 720 reads 30, and the final slot at X = 744 gets
                            // a blank label.
                            if (idx != tmpLoopCnt)
                            {
                                tmpPoint.AxisLabel = tmpMontoCnt.ToString("D2");
                                tmpMontoCnt++;
                            }
                            else
                            {
                                tmpPoint.AxisLabel = " ";
                            }
                        }
                        this.Series[SERIES_SHORT_VALUE].Points.Add(tmpPoint);
                    }
                    tmpPoint = new DataPoint(1, this._graphInfo.ShortJudgeValue);
                    tmpPoint.IsEmpty = false;
                    this.Series[SERIES_SHORT_JUDGE_VALUE].Points.Add(tmpPoint);
                    // The judge line ends at the last slot, tmpLoopCnt + 24 because of the leading
                    // offset.
                    tmpPoint = new DataPoint(tmpLoopCnt + 24, this._graphInfo.ShortJudgeValue);
                    tmpPoint.IsEmpty = false;
                    this.Series[SERIES_SHORT_JUDGE_VALUE].Points.Add(tmpPoint);
                }
                catch (Exception ex)
                {
                    LogOutput.Err(ex);
                }
            }
        }

        /// <summary>
        /// 描画用データ作成（年）
        /// </summary>
        private void CreateYearGraphData()
        {
            this._dataExists = false;

            // Every month gets 31 slots regardless of its length, so one major interval is one
            // month.
            this.ChartAreas[CHART_AREA_NAME].AxisX.Interval = 31;

            // Covers twelve months ending with TargetDate's month; AddMonths keeps TargetDate's
            // day of month where that month has it.
            DateTime startDate = this._graphInfo.TargetDate.AddMonths(-11);

            FileController fileController = FileController.GetInstance(1);

            DataPoint tmpPoint = null;

            int baseCount = 0;

            //始業初期代入・時間単位は31（日）に対して一回だけ
            tmpPoint = new DataPoint(31, 0);
            // A leading empty point at X = 31 carries the first month's number; baseCount then
            // shifts each month's slots by 31.
            tmpPoint.IsEmpty = true;
            tmpPoint.AxisLabel = startDate.ToString("MM");
            this.Series[SERIES_SHORT_VALUE].Points.Add(tmpPoint);
            baseCount += 31;

            for (int monthCnt = 0; monthCnt < 12; monthCnt++)
            {
                DateTime tmpMonth = startDate.AddMonths(monthCnt);

                // Each month reads its own daily summary file; if it does not exist or fails to
                // load, dataView stays null and all 31 slots of that month are empty.
                AbstractFileReadWriter tmpFile = fileController.GetSumFileInstance(this._graphInfo.UnitNo
                                                                , this._graphInfo.ZctFileNo
                                                                , FileController.CycleKind.Day1
                                                                , tmpMonth);
                DataSet ds = null;
                DataView dataView = null;

                if (File.Exists(tmpFile.FilePath))
                {
                    try
                    {
                        ds = tmpFile.ReadAll();

                        //FileのDatetimeタイプのデータを、Stringタイプのデータに変更（yyyy'/'MM'/'dd）
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            string tmpDate = dr[(int)SumFileIndex.Date].ToString();
                            // Same date normalisation as the month view, so the yyyy/MM/dd lookup
                            // keys match.
                            dr[(int)SumFileIndex.Date] = DateTime.Parse(tmpDate).ToString("yyyy'/'MM'/'dd");
                        }

                        dataView = new DataView(ds.Tables[0]);
                        dataView.Sort = ds.Tables[0].Columns[(int)SumFileIndex.Date].ColumnName;
                    }
                    catch (Exception ex)
                    {
                        LogOutput.Err(ex);
                    }
                }

                // Lookups start at tmpMonth's own date and advance one day per slot.
                DateTime tmpDateTime = tmpMonth;
                int tmpDaysOfMonth = DateTime.DaysInMonth(tmpMonth.Year, tmpMonth.Month);
                DataPoint dataPointEnd = null;
                for (int idx = 1; idx <= 31; idx++)
                {
                    tmpPoint = new DataPoint(idx + baseCount, 0);
                    tmpPoint.IsEmpty = true;
                    if (dataView != null)
                    {
                        // Slots up to the month's length are looked up; the rest, up to 31, repeat
                        // the last day's point so the line runs flat to the month boundary, and in
                        // a 30-day month slot 31 copies slot 30.
                        if (idx <= tmpDaysOfMonth)
                        {
                            DataRowView[] tmpRowViews = dataView.FindRows(tmpDateTime.ToString("yyyy'/'MM'/'dd"));
                            if (tmpRowViews.Length != 0)
                            {
                                string tmpString = tmpRowViews[0][(int)SumFileIndex.ShortCircuit].ToString();
                                if (tmpString.Length != 0)
                                {
                                    tmpPoint.SetValueY(tmpString);  //短絡回路電流の値
                                    tmpPoint.IsEmpty = false;
                                }
                                this._dataExists = true;

                                //各月の最終日だったら
                                if (idx == tmpDaysOfMonth)
                                {
                                    // Kept only when the last day's row exists; otherwise the
                                    // slots after it stay empty.
                                    dataPointEnd = tmpPoint;
                                }
                            }
                        }
                        else if (dataPointEnd != null)
                        {
                            //最終日以降の日付部分
                            tmpPoint.SetValueY(dataPointEnd.YValues[0]);
                            tmpPoint.IsEmpty = dataPointEnd.IsEmpty;
                        }
                    }

                    //表示時刻設定
                    if (idx == 31)
                    {
                        // Slot 31 carries the following month's number, marking where that month
                        // begins, while the twelfth month's end gets a blank label.
                        if (monthCnt != 11)
                        {
                            tmpPoint.AxisLabel = tmpMonth.AddMonths(1).ToString("MM");
                        }
                        else
                        {
                            tmpPoint.AxisLabel = " ";
                        }
                    }
                    this.Series[SERIES_SHORT_VALUE].Points.Add(tmpPoint);
                    tmpDateTime = tmpDateTime.AddDays(1);
                }
                // After twelve months baseCount is 31 × 13 = 403, the X of the final slot.
                baseCount += 31;
            }
            tmpPoint = new DataPoint(1, this._graphInfo.ShortJudgeValue);
            tmpPoint.IsEmpty = false;
            this.Series[SERIES_SHORT_JUDGE_VALUE].Points.Add(tmpPoint);
            // The judge line runs from X = 1 to that final X of 403.
            tmpPoint = new DataPoint(baseCount, this._graphInfo.ShortJudgeValue);
            tmpPoint.IsEmpty = false;
            this.Series[SERIES_SHORT_JUDGE_VALUE].Points.Add(tmpPoint);
        }

        #endregion
    }
}
