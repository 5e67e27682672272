// Stands in for Series, DataPoint, DataPointCollection and DataPointCustomProperties of
// System.Windows.Forms.DataVisualization.Charting (the Chart control's library): the points a series holds, added one
// by one or bound from a list, with the style ChartArea draws them in.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// 点・系列の描画属性
    /// </summary>
    public class DataPointCustomProperties : ChartNamedElement
    {
        #region フィールド

        private string _axisLabel = string.Empty;
        private ChartDashStyle _borderDashStyle = ChartDashStyle.Solid;
        private int _borderWidth = 1;
        private Color _color = Color.Empty;
        private string _customProperties = string.Empty;
        private bool _isVisibleInLegend = true;
        private string _legendText = string.Empty;
        private MarkerStyle _markerStyle = MarkerStyle.None;

        #endregion

        #region プロパティ

        /// <summary>X軸ラベル（点に付けたものを点のX位置に描く）</summary>
        public string AxisLabel
        {
            set { this._axisLabel = value; this.Changed(); }
            get { return this._axisLabel; }
        }

        /// <summary>線の種類</summary>
        public ChartDashStyle BorderDashStyle
        {
            set { this._borderDashStyle = value; this.Changed(); }
            get { return this._borderDashStyle; }
        }

        /// <summary>線の幅（点では-1のとき系列の幅、0のとき点までの線を描かない）</summary>
        public int BorderWidth
        {
            set { this._borderWidth = value; this.Changed(); }
            get { return this._borderWidth; }
        }

        /// <summary>色（Emptyのとき点は系列の色、系列は既定の色）</summary>
        public Color Color
        {
            set { this._color = value; this.Changed(); }
            get { return this._color; }
        }

        /// <summary>独自属性（"名前=値, ..."、描画には使わない）</summary>
        public string CustomProperties
        {
            // Stored only, with no repaint, and nothing reads these pairs when drawing; the
            // library applies many custom properties, such as PointWidth of columns, to the
            // drawing.
            set { this._customProperties = value; }
            get { return this._customProperties; }
        }

        /// <summary>凡例に表示</summary>
        public bool IsVisibleInLegend
        {
            set { this._isVisibleInLegend = value; this.Changed(); }
            get { return this._isVisibleInLegend; }
        }

        /// <summary>凡例の文字（空のとき名前）</summary>
        public string LegendText
        {
            set { this._legendText = value; this.Changed(); }
            get { return this._legendText; }
        }

        /// <summary>折れ線の点の印</summary>
        public MarkerStyle MarkerStyle
        {
            set { this._markerStyle = value; this.Changed(); }
            get { return this._markerStyle; }
        }

        /// <summary>独自属性の設定（CustomPropertiesに加える）</summary>
        public string this[string name]
        {
            // Appends name=value without looking for the name, so setting one name twice leaves
            // both pairs; the library's indexer replaces the earlier value and also has a getter.
            set { this.CustomProperties = (this._customProperties.Length == 0 ? string.Empty : this._customProperties + ", ") + name + "=" + value; }
        }

        #endregion

        #region コンストラクタ

        internal DataPointCustomProperties()
        { }

        #endregion
    }

    /// <summary>
    /// データ点（Y値は1つ）
    /// </summary>
    public class DataPoint : DataPointCustomProperties
    {
        #region フィールド

        private bool _isEmpty;
        private double _xValue;
        private readonly double[] _yValues;

        #endregion

        #region プロパティ

        /// <summary>空の点（描かない、折れ線は途切れる）</summary>
        public bool IsEmpty
        {
            set { this._isEmpty = value; this.Changed(); }
            get { return this._isEmpty; }
        }

        /// <summary>X値（系列の全点が0のとき点の順番で描く）</summary>
        public double XValue
        {
            set { this._xValue = value; this.Changed(); }
            get { return this._xValue; }
        }

        /// <summary>Y値</summary>
        public double[] YValues
        {
            get { return this._yValues; }
        }

        #endregion

        #region コンストラクタ

        public DataPoint()
            : this(0, 0)
        { }

        public DataPoint(double xValue, double yValue)
        {
            this._xValue = xValue;
            this._yValues = new double[] { yValue };
            // A point's BorderWidth reads -1 until it is set; the library's DataPoint reports the
            // series' width for a property the point has not set.
            this.BorderWidth = -1;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// X値・Y値設定
        /// </summary>
        public void SetValueXY(object xValue, params object[] yValue)
        {
            this.SetX(xValue);
            // Only the first Y value is used, and an empty yValue array throws
            // IndexOutOfRangeException; the library stores one Y value per argument, up to the
            // series' YValuesPerPoint.
            this.SetY(yValue[0]);
        }

        /// <summary>
        /// Y値設定
        /// </summary>
        public void SetValueY(params object[] yValue)
        {
            this.SetY(yValue[0]);
        }

        /// <summary>
        /// X値設定（日時はOLEオートメーション日付、文字列はX軸ラベル、nullは設定しない）
        /// </summary>
        internal void SetX(object value)
        {
            if (value is string)
            {
                this.AxisLabel = (string)value;
            }
            else if (value != null && !(value is DBNull))
            {
                this.XValue = ToDouble(value);
            }
        }

        /// <summary>
        /// Y値設定（nullとDBNullは空の点）
        /// </summary>
        internal void SetY(object value)
        {
            if (value == null || value is DBNull)
            {
                this.IsEmpty = true;
            }
            else
            {
                this._yValues[0] = ToDouble(value);
            }
        }

        /// <summary>
        /// 値の数値変換（日時はOLEオートメーション日付、文字列は現在のカルチャ）
        /// </summary>
        private static double ToDouble(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToOADate();
            }
            return Convert.ToDouble(value, CultureInfo.CurrentCulture);
        }

        #endregion
    }

    /// <summary>
    /// データ点コレクション
    /// </summary>
    public class DataPointCollection : ChartElementCollection<DataPoint>
    {
        private readonly Series _series;

        internal DataPointCollection(Series series)
            : base(series)
        {
            this._series = series;
        }

        /// <summary>
        /// 点追加
        /// </summary>
        /// <returns>追加した点の位置</returns>
        public int AddXY(double xValue, double yValue)
        {
            this.Add(new DataPoint(xValue, yValue));
            return this.Count - 1;
        }

        /// <summary>
        /// 点追加（日時のX値は系列のX値の型をDateTimeにする、XValueTypeがStringのときX値はラベル）
        /// </summary>
        /// <returns>追加した点の位置</returns>
        public int AddXY(object xValue, params object[] yValue)
        {
            DataPoint point = new DataPoint();
            if (xValue is DateTime && this._series.XValueType == ChartValueType.Auto)
            {
                this._series.XValueType = ChartValueType.DateTime;
            }
            point.SetX((this._series.XValueType == ChartValueType.String && xValue != null) ? xValue.ToString() : xValue);
            point.SetY(yValue[0]);
            this.Add(point);
            return this.Count - 1;
        }

        /// <summary>
        /// データ結合（各項目のxField・yFields（最初の1つ）の値を点にする）
        /// </summary>
        public void DataBind(IEnumerable dataSource, string xField, string yFields, string otherFields)
        {
            this.Clear();
            // Only the first name in yFields is bound, and otherFields is ignored; the library
            // binds one Y value per listed field and applies otherFields to the points'
            // properties.
            string yField = yFields.Split(',')[0].Trim();
            foreach (object item in dataSource)
            {
                this.AddXY(GetField(item, xField), GetField(item, yField));
            }
        }

        /// <summary>
        /// 項目の値（フィールド名が空のときnull）
        /// </summary>
        private static object GetField(object item, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            return TypeDescriptor.GetProperties(item).Find(name, true).GetValue(item);
        }
    }

    /// <summary>
    /// 系列
    /// </summary>
    public class Series : DataPointCustomProperties
    {
        #region フィールド

        /// <summary>色の無い系列の色（系列の順）</summary>
        private static readonly Color[] PALETTE = new Color[] { Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65)
                                                              , Color.FromArgb(224, 64, 10), Color.FromArgb(5, 100, 146)
                                                              , Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105) };

        private string _chartArea = string.Empty;
        private SeriesChartType _chartType = SeriesChartType.Column;
        private readonly DataPointCustomProperties _emptyPointStyle;
        private bool _enabled = true;
        private bool _isXValueIndexed;
        private string _legend = string.Empty;
        private readonly DataPointCollection _points;
        private string _xValueMember = string.Empty;
        private ChartValueType _xValueType = ChartValueType.Auto;
        private AxisType _yAxisType = AxisType.Primary;
        private string _yValueMembers = string.Empty;
        private ChartValueType _yValueType = ChartValueType.Auto;

        #endregion

        #region プロパティ

        /// <summary>描くChartArea名（空のとき最初のChartArea）</summary>
        public string ChartArea
        {
            set { this._chartArea = value; this.Changed(); }
            get { return this._chartArea; }
        }

        /// <summary>グラフ種別</summary>
        public SeriesChartType ChartType
        {
            set { this._chartType = value; this.Changed(); }
            get { return this._chartType; }
        }

        /// <summary>空の点の属性（色が有り線の幅が0でないとき、空の点を挟む点を結ぶ）</summary>
        public DataPointCustomProperties EmptyPointStyle
        {
            get { return this._emptyPointStyle; }
        }

        /// <summary>表示する</summary>
        public bool Enabled
        {
            set { this._enabled = value; this.Changed(); }
            get { return this._enabled; }
        }

        /// <summary>点の順番で描く</summary>
        public bool IsXValueIndexed
        {
            set { this._isXValueIndexed = value; this.Changed(); }
            get { return this._isXValueIndexed; }
        }

        /// <summary>表示する凡例名（空のとき最初のLegend）</summary>
        public string Legend
        {
            set { this._legend = value; this.Changed(); }
            get { return this._legend; }
        }

        /// <summary>点</summary>
        public DataPointCollection Points
        {
            get { return this._points; }
        }

        /// <summary>ChartのDataSourceから結合するX値の列名</summary>
        public string XValueMember
        {
            set { this._xValueMember = value; this.MembersChanged(); }
            get { return this._xValueMember; }
        }

        /// <summary>X値の型</summary>
        public ChartValueType XValueType
        {
            set { this._xValueType = value; this.Changed(); }
            get { return this._xValueType; }
        }

        /// <summary>Y軸</summary>
        public AxisType YAxisType
        {
            set { this._yAxisType = value; this.Changed(); }
            get { return this._yAxisType; }
        }

        /// <summary>ChartのDataSourceから結合するY値の列名（有るとき結合する）</summary>
        public string YValueMembers
        {
            set { this._yValueMembers = value; this.MembersChanged(); }
            get { return this._yValueMembers; }
        }

        /// <summary>Y値の型（値は数値に変換する）</summary>
        public ChartValueType YValueType
        {
            set { this._yValueType = value; }
            get { return this._yValueType; }
        }

        #endregion

        #region コンストラクタ

        public Series()
            : this(string.Empty)
        { }

        public Series(string name)
        {
            this.Name = name;
            this._points = new DataPointCollection(this);
            this._emptyPointStyle = new DataPointCustomProperties();
            this._emptyPointStyle._parent = this;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 描く色（Colorが無いときChart内の順番で決まる色）
        /// </summary>
        internal Color DrawColor()
        {
            if (!this.Color.IsEmpty)
            {
                return this.Color;
            }
            Chart chart = this._parent as Chart;
            int index = (chart == null) ? 0 : chart.Series.IndexOf(this);
            return PALETTE[index % PALETTE.Length];
        }

        /// <summary>
        /// 結合列の変更通知（持つChartが次の描画で結合し直す）
        /// </summary>
        private void MembersChanged()
        {
            Chart chart = this._parent as Chart;
            if (chart != null)
            {
                chart.Rebind();
            }
        }

        /// <summary>
        /// 点のX位置（IsXValueIndexedまたは全点のX値が0のとき1からの順番）
        /// </summary>
        internal double[] XPositions()
        {
            double[] positions = new double[this._points.Count];
            bool indexed = true;
            for (int idx = 0; idx < positions.Length; idx++)
            {
                positions[idx] = this._points[idx].XValue;
                indexed &= (positions[idx] == 0);
            }
            if (indexed || this._isXValueIndexed)
            {
                for (int idx = 0; idx < positions.Length; idx++)
                {
                    positions[idx] = idx + 1;
                }
            }
            return positions;
        }

        #endregion
    }
}
