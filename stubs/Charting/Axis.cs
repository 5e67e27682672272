// Stands in for Axis, Grid, TickMark, LabelStyle, AxisScaleView and AxisScrollBar of
// System.Windows.Forms.DataVisualization.Charting (the Chart control's library). An axis spans its Minimum to Maximum,
// or its data; ChartArea draws its grid, tick marks, labels and title. There is no zoom or scroll: the view always
// spans the whole axis, so ScaleView and ScrollBar only keep their settings.
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// 軸
    /// </summary>
    public class Axis : ChartElement
    {
        #region フィールド

        /// <summary>目盛の上限数</summary>
        private const int MAX_TICKS = 2000;

        private double _interval;
        private double _intervalOffset;
        private DateTimeIntervalType _intervalOffsetType = DateTimeIntervalType.Auto;
        private DateTimeIntervalType _intervalType = DateTimeIntervalType.Auto;
        private bool _isStartedFromZero = true;
        private readonly LabelStyle _labelStyle;
        private readonly Grid _majorGrid;
        private readonly TickMark _majorTickMark;
        private double _maximum = double.NaN;
        private double _minimum = double.NaN;
        private readonly Grid _minorGrid;
        private readonly TickMark _minorTickMark;
        private readonly AxisScaleView _scaleView = new AxisScaleView();
        private readonly AxisScrollBar _scrollBar = new AxisScrollBar();
        private string _title = string.Empty;
        private Font _titleFont = new Font("Microsoft Sans Serif", 8F);

        /// <summary>描画範囲の最小値（描画時に決まる）</summary>
        private double _viewMin;
        /// <summary>描画範囲の最大値（描画時に決まる）</summary>
        private double _viewMax;
        /// <summary>目盛間隔（描画時に決まる）</summary>
        private double _step;

        #endregion

        #region プロパティ

        /// <summary>目盛間隔（0のとき自動）</summary>
        public double Interval
        {
            set { this._interval = value; this.Changed(); }
            get { return this._interval; }
        }

        /// <summary>目盛の開始位置</summary>
        public double IntervalOffset
        {
            set { this._intervalOffset = value; this.Changed(); }
            get { return this._intervalOffset; }
        }

        /// <summary>目盛の開始位置の単位</summary>
        public DateTimeIntervalType IntervalOffsetType
        {
            set { this._intervalOffsetType = value; this.Changed(); }
            get { return this._intervalOffsetType; }
        }

        /// <summary>目盛間隔の単位</summary>
        public DateTimeIntervalType IntervalType
        {
            set { this._intervalType = value; this.Changed(); }
            get { return this._intervalType; }
        }

        /// <summary>Y軸の自動範囲に0を含める</summary>
        public bool IsStartedFromZero
        {
            set { this._isStartedFromZero = value; this.Changed(); }
            get { return this._isStartedFromZero; }
        }

        /// <summary>目盛ラベル</summary>
        public LabelStyle LabelStyle
        {
            get { return this._labelStyle; }
        }

        /// <summary>主グリッド</summary>
        public Grid MajorGrid
        {
            get { return this._majorGrid; }
        }

        /// <summary>主目盛</summary>
        public TickMark MajorTickMark
        {
            get { return this._majorTickMark; }
        }

        /// <summary>最大値（NaNのときデータから）</summary>
        public double Maximum
        {
            set { this._maximum = value; this.Changed(); }
            get { return this._maximum; }
        }

        /// <summary>最小値（NaNのときデータから）</summary>
        public double Minimum
        {
            set { this._minimum = value; this.Changed(); }
            get { return this._minimum; }
        }

        /// <summary>補助グリッド（有効で間隔が有るとき描く）</summary>
        public Grid MinorGrid
        {
            get { return this._minorGrid; }
        }

        /// <summary>補助目盛（描かない）</summary>
        public TickMark MinorTickMark
        {
            get { return this._minorTickMark; }
        }

        /// <summary>表示範囲（設定のみ）</summary>
        public AxisScaleView ScaleView
        {
            get { return this._scaleView; }
        }

        /// <summary>スクロールバー（設定のみ）</summary>
        public AxisScrollBar ScrollBar
        {
            get { return this._scrollBar; }
        }

        /// <summary>軸タイトル</summary>
        public string Title
        {
            set { this._title = value; this.Changed(); }
            get { return this._title; }
        }

        /// <summary>軸タイトルのフォント</summary>
        public Font TitleFont
        {
            set { this._titleFont = value; this.Changed(); }
            get { return this._titleFont; }
        }

        #endregion

        #region コンストラクタ

        internal Axis(ChartArea area)
        {
            this._parent = area;
            this._labelStyle = new LabelStyle(this);
            this._majorGrid = new Grid(this, true);
            this._majorTickMark = new TickMark(this, true);
            this._minorGrid = new Grid(this, false);
            this._minorTickMark = new TickMark(this, false);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 描画範囲の決定（Minimum・Maximumが無い端はデータから、Y軸は目盛に揃える）
        /// </summary>
        /// <param name="dataMin">データの最小値（データ無しのときdataMaxより大）</param>
        /// <param name="dataMax">データの最大値</param>
        /// <param name="isY">Y軸</param>
        internal void Fit(double dataMin, double dataMax, bool isY)
        {
            if (dataMin > dataMax)
            {
                dataMin = 0;
                dataMax = 0;
            }
            if (isY && this._isStartedFromZero)
            {
                dataMin = Math.Min(dataMin, 0);
                dataMax = Math.Max(dataMax, 0);
            }
            double min = double.IsNaN(this._minimum) ? dataMin : this._minimum;
            double max = double.IsNaN(this._maximum) ? dataMax : this._maximum;
            if (!(max > min))
            {
                max = min + 1;
            }
            // On a date axis an automatic step is a 1, 2 or 5 × 10^n count of days, not a calendar
            // unit as the library picks: a 30-day range gives raw 6, magnitude 1, normal 6, so a
            // 5-day step.
            this._step = (this._interval > 0) ? Span(this._interval, this._intervalType) : NiceStep(max - min);
            if (isY && double.IsNaN(this._minimum))
            {
                min = Math.Floor(min / this._step) * this._step;
            }
            if (isY && double.IsNaN(this._maximum))
            {
                max = Math.Ceiling(max / this._step) * this._step;
            }
            this._viewMin = min;
            this._viewMax = max;
        }

        /// <summary>
        /// 値の画素位置（from:最小値の位置 to:最大値の位置）
        /// </summary>
        internal float ToPixel(double value, float from, float to)
        {
            double pixel = from + (value - this._viewMin) / (this._viewMax - this._viewMin) * (to - from);
            return (float)Math.Max(-100000, Math.Min(100000, pixel));
        }

        /// <summary>
        /// 描画範囲内か
        /// </summary>
        internal bool Contains(double value)
        {
            return value >= this._viewMin && value <= this._viewMax;
        }

        /// <summary>
        /// 目盛位置（intervalが無いとき軸の間隔、それも無いとき自動の間隔）
        /// </summary>
        internal List<double> Ticks(double interval, DateTimeIntervalType intervalType, double offset, DateTimeIntervalType offsetType)
        {
            if (!(interval > 0))
            {
                interval = this._interval;
                intervalType = this._intervalType;
                offset = this._intervalOffset;
                offsetType = this._intervalOffsetType;
            }
            double step = (interval > 0) ? Span(interval, intervalType) : this._step;
            double start = Span(offset, offsetType);
            double first = start + Math.Ceiling((this._viewMin - start) / step - 1e-9) * step;
            List<double> ticks = new List<double>();
            for (int idx = 0; idx < MAX_TICKS && first + idx * step <= this._viewMax + step * 1e-9; idx++)
            {
                ticks.Add(first + idx * step);
            }
            return ticks;
        }

        /// <summary>
        /// 目盛ラベルの文字列（日時の軸はOLEオートメーション日付を日時にする）
        /// </summary>
        internal string Format(double value, bool date)
        {
            string format = this._labelStyle.Format;
            if (date)
            {
                // A date axis with no Format always gets the "g" pattern (short date and short
                // time), whatever the interval; the library picks a pattern from the interval.
                return DateTime.FromOADate(value).ToString((format.Length == 0) ? "g" : format);
            }
            return value.ToString(format);
        }

        /// <summary>
        /// 間隔の軸の値への換算（日時の軸は日単位）
        /// </summary>
        private static double Span(double value, DateTimeIntervalType type)
        {
            switch (type)
            {
                case DateTimeIntervalType.Seconds:
                    return value / 86400;
                case DateTimeIntervalType.Minutes:
                    return value / 1440;
                // Hours, Days, Weeks, Months, Years and Milliseconds all land here and are used as
                // raw axis units, which are days on a date axis, so 1 hour steps by a whole day;
                // the library steps by the named unit.
                default:
                    return value;
            }
        }

        /// <summary>
        /// 自動の目盛間隔（範囲をおよそ5等分する1・2・5×10^n）
        /// </summary>
        private static double NiceStep(double range)
        {
            double raw = range / 5;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double normal = raw / magnitude;
            return magnitude * ((normal < 1.5) ? 1 : (normal < 3) ? 2 : (normal < 7) ? 5 : 10);
        }

        #endregion
    }

    /// <summary>
    /// グリッド線
    /// </summary>
    public class Grid : ChartElement
    {
        #region フィールド

        private bool _enabled;
        private double _interval = double.NaN;
        private double _intervalOffset;
        private DateTimeIntervalType _intervalOffsetType = DateTimeIntervalType.Auto;
        private DateTimeIntervalType _intervalType = DateTimeIntervalType.Auto;
        private Color _lineColor = Color.Black;
        private ChartDashStyle _lineDashStyle = ChartDashStyle.Solid;

        #endregion

        #region プロパティ

        /// <summary>描く</summary>
        public bool Enabled
        {
            set { this._enabled = value; this.Changed(); }
            get { return this._enabled; }
        }

        /// <summary>間隔（NaNのとき軸の目盛間隔）</summary>
        public double Interval
        {
            set { this._interval = value; this.Changed(); }
            get { return this._interval; }
        }

        /// <summary>開始位置</summary>
        public double IntervalOffset
        {
            set { this._intervalOffset = value; this.Changed(); }
            get { return this._intervalOffset; }
        }

        /// <summary>開始位置の単位</summary>
        public DateTimeIntervalType IntervalOffsetType
        {
            set { this._intervalOffsetType = value; this.Changed(); }
            get { return this._intervalOffsetType; }
        }

        /// <summary>間隔の単位</summary>
        public DateTimeIntervalType IntervalType
        {
            set { this._intervalType = value; this.Changed(); }
            get { return this._intervalType; }
        }

        /// <summary>線の色</summary>
        public Color LineColor
        {
            set { this._lineColor = value; this.Changed(); }
            get { return this._lineColor; }
        }

        /// <summary>線の種類</summary>
        public ChartDashStyle LineDashStyle
        {
            set { this._lineDashStyle = value; this.Changed(); }
            get { return this._lineDashStyle; }
        }

        #endregion

        #region コンストラクタ

        internal Grid(Axis axis, bool enabled)
        {
            this._parent = axis;
            this._enabled = enabled;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 位置（軸の描画範囲内）
        /// </summary>
        internal List<double> Ticks(Axis axis)
        {
            return axis.Ticks(this._interval, this._intervalType, this._intervalOffset, this._intervalOffsetType);
        }

        /// <summary>
        /// 線のペン
        /// </summary>
        internal Pen CreatePen()
        {
            Pen pen = new Pen(this._lineColor);
            pen.DashStyle = Chart.ToDashStyle(this._lineDashStyle);
            return pen;
        }

        #endregion
    }

    /// <summary>
    /// 目盛（軸の外側に短い線を描く）
    /// </summary>
    public class TickMark : Grid
    {
        internal TickMark(Axis axis, bool enabled)
            : base(axis, enabled)
        { }
    }

    /// <summary>
    /// 目盛ラベル
    /// </summary>
    public class LabelStyle : ChartElement
    {
        #region フィールド

        private string _format = string.Empty;
        private double _interval = double.NaN;
        private double _intervalOffset;
        private DateTimeIntervalType _intervalOffsetType = DateTimeIntervalType.Auto;
        private DateTimeIntervalType _intervalType = DateTimeIntervalType.Auto;

        #endregion

        #region プロパティ

        /// <summary>書式（数値・日時の書式文字列）</summary>
        public string Format
        {
            set { this._format = value; this.Changed(); }
            get { return this._format; }
        }

        /// <summary>間隔（NaNのとき軸の目盛間隔）</summary>
        public double Interval
        {
            set { this._interval = value; this.Changed(); }
            get { return this._interval; }
        }

        /// <summary>開始位置</summary>
        public double IntervalOffset
        {
            set { this._intervalOffset = value; this.Changed(); }
            get { return this._intervalOffset; }
        }

        /// <summary>開始位置の単位</summary>
        public DateTimeIntervalType IntervalOffsetType
        {
            set { this._intervalOffsetType = value; this.Changed(); }
            get { return this._intervalOffsetType; }
        }

        /// <summary>間隔の単位</summary>
        public DateTimeIntervalType IntervalType
        {
            set { this._intervalType = value; this.Changed(); }
            get { return this._intervalType; }
        }

        #endregion

        #region コンストラクタ

        internal LabelStyle(Axis axis)
        {
            this._parent = axis;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 位置（軸の描画範囲内）
        /// </summary>
        internal List<double> Ticks(Axis axis)
        {
            return axis.Ticks(this._interval, this._intervalType, this._intervalOffset, this._intervalOffsetType);
        }

        #endregion
    }

    /// <summary>
    /// 軸の表示範囲（設定のみ、常に軸全体を表示する）
    /// </summary>
    public class AxisScaleView
    {
        #region フィールド

        private double _minSize = double.NaN;
        private DateTimeIntervalType _minSizeType = DateTimeIntervalType.Auto;
        private double _position = double.NaN;
        private double _size = double.NaN;
        private DateTimeIntervalType _sizeType = DateTimeIntervalType.Auto;
        private double _smallScrollMinSize = 1;
        private DateTimeIntervalType _smallScrollMinSizeType = DateTimeIntervalType.Auto;
        private double _smallScrollSize = double.NaN;
        private DateTimeIntervalType _smallScrollSizeType = DateTimeIntervalType.Auto;
        private bool _zoomable = true;

        #endregion

        #region プロパティ

        /// <summary>最小の表示幅</summary>
        public double MinSize
        {
            set { this._minSize = value; }
            get { return this._minSize; }
        }

        /// <summary>最小の表示幅の単位</summary>
        public DateTimeIntervalType MinSizeType
        {
            set { this._minSizeType = value; }
            get { return this._minSizeType; }
        }

        /// <summary>表示開始位置（NaN:未設定）</summary>
        public double Position
        {
            set { this._position = value; }
            get { return this._position; }
        }

        /// <summary>表示幅</summary>
        public double Size
        {
            set { this._size = value; }
            get { return this._size; }
        }

        /// <summary>表示幅の単位</summary>
        public DateTimeIntervalType SizeType
        {
            set { this._sizeType = value; }
            get { return this._sizeType; }
        }

        /// <summary>スクロールの最小量</summary>
        public double SmallScrollMinSize
        {
            set { this._smallScrollMinSize = value; }
            get { return this._smallScrollMinSize; }
        }

        /// <summary>スクロールの最小量の単位</summary>
        public DateTimeIntervalType SmallScrollMinSizeType
        {
            set { this._smallScrollMinSizeType = value; }
            get { return this._smallScrollMinSizeType; }
        }

        /// <summary>スクロール量</summary>
        public double SmallScrollSize
        {
            set { this._smallScrollSize = value; }
            get { return this._smallScrollSize; }
        }

        /// <summary>スクロール量の単位</summary>
        public DateTimeIntervalType SmallScrollSizeType
        {
            set { this._smallScrollSizeType = value; }
            get { return this._smallScrollSizeType; }
        }

        /// <summary>ズーム可能</summary>
        public bool Zoomable
        {
            set { this._zoomable = value; }
            get { return this._zoomable; }
        }

        #endregion
    }

    /// <summary>
    /// 軸のスクロールバー（設定のみ、描かない）
    /// </summary>
    public class AxisScrollBar
    {
        #region フィールド

        private Color _backColor = Color.Empty;
        private Color _buttonColor = Color.Empty;
        private ScrollBarButtonStyles _buttonStyle = ScrollBarButtonStyles.SmallScroll;
        private bool _enabled = true;
        private bool _isPositionedInside = true;
        private Color _lineColor = Color.Empty;

        #endregion

        #region プロパティ

        /// <summary>背景色</summary>
        public Color BackColor
        {
            set { this._backColor = value; }
            get { return this._backColor; }
        }

        /// <summary>ボタンの色</summary>
        public Color ButtonColor
        {
            set { this._buttonColor = value; }
            get { return this._buttonColor; }
        }

        /// <summary>ボタン</summary>
        public ScrollBarButtonStyles ButtonStyle
        {
            set { this._buttonStyle = value; }
            get { return this._buttonStyle; }
        }

        /// <summary>有効</summary>
        public bool Enabled
        {
            set { this._enabled = value; }
            get { return this._enabled; }
        }

        /// <summary>グラフ領域の内側に置く</summary>
        public bool IsPositionedInside
        {
            set { this._isPositionedInside = value; }
            get { return this._isPositionedInside; }
        }

        /// <summary>線の色</summary>
        public Color LineColor
        {
            set { this._lineColor = value; }
            get { return this._lineColor; }
        }

        #endregion
    }
}
