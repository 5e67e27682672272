// Stands in for ChartArea of System.Windows.Forms.DataVisualization.Charting (the Chart control's library): the plot
// box of its series, scaled to the axes' Minimum/Maximum or to the data, with grid lines, tick marks, labels and axis
// titles; columns side by side (Column) or stacked (StackedColumn), lines with optional circle markers. An area that
// holds no series draws nothing (the program uses such areas as room for a legend).
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// グラフ領域
    /// </summary>
    public class ChartArea : ChartNamedElement
    {
        #region フィールド

        /// <summary>Y軸の目盛ラベル・タイトルの幅</summary>
        private const int MARGIN_Y = 70;
        /// <summary>X軸の目盛ラベル・タイトルの高さ</summary>
        private const int MARGIN_X = 40;
        /// <summary>棒の幅（X値の間隔に対する割合）</summary>
        private const float COLUMN_WIDTH = 0.8f;

        private readonly Axis _axisX;
        private readonly Axis _axisX2;
        private readonly Axis _axisY;
        private readonly Axis _axisY2;
        private Color _backColor = Color.Empty;
        private readonly ElementPosition _position;

        #endregion

        #region プロパティ

        /// <summary>X軸</summary>
        public Axis AxisX
        {
            get { return this._axisX; }
        }

        /// <summary>第2X軸（描かない）</summary>
        public Axis AxisX2
        {
            get { return this._axisX2; }
        }

        /// <summary>Y軸</summary>
        public Axis AxisY
        {
            get { return this._axisY; }
        }

        /// <summary>第2Y軸（右側、Secondaryの系列が有るとき描く）</summary>
        public Axis AxisY2
        {
            get { return this._axisY2; }
        }

        /// <summary>プロット領域の背景色</summary>
        public Color BackColor
        {
            set { this._backColor = value; this.Changed(); }
            get { return this._backColor; }
        }

        /// <summary>位置（設定が無いとき空いた範囲を自動配置の領域で分ける）</summary>
        public ElementPosition Position
        {
            get { return this._position; }
        }

        #endregion

        #region コンストラクタ

        public ChartArea()
            : this(string.Empty)
        { }

        public ChartArea(string name)
        {
            this.Name = name;
            this._axisX = new Axis(this);
            this._axisX2 = new Axis(this);
            this._axisY = new Axis(this);
            this._axisY2 = new Axis(this);
            this._position = new ElementPosition(this);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="rect">領域の範囲</param>
        /// <param name="series">この領域の表示する系列</param>
        internal void Paint(Graphics g, Rectangle rect, List<Series> series, Font font)
        {
            if (series.Count == 0)
            {
                return;
            }
            bool secondary = series.Exists(s => s.YAxisType == AxisType.Secondary);
            // The margins are fixed pixel counts, unlike the library, which sizes the inner plot
            // from the actual label and title sizes, so long labels can overrun the area's left
            // edge.
            Rectangle plot = Rectangle.FromLTRB(rect.Left + MARGIN_Y, rect.Top + 10, rect.Right - (secondary ? MARGIN_Y : 15), rect.Bottom - MARGIN_X);
            if (plot.Width < 10 || plot.Height < 10)
            {
                return;
            }

            //範囲（X:全点、棒は両端に1間隔 Y:空でない点、積み上げは合計）
            double[][] xs = new double[series.Count][];
            int[] groupOf = new int[series.Count];
            int groups = 0;
            int stackedGroup = -1;
            bool date = false;
            double xMin = double.MaxValue;
            double xMax = double.MinValue;
            double slot = double.MaxValue;
            double[] yMin = new double[] { double.MaxValue, double.MaxValue };
            double[] yMax = new double[] { double.MinValue, double.MinValue };
            Dictionary<double, double>[] stacks = new Dictionary<double, double>[] { new Dictionary<double, double>(), new Dictionary<double, double>() };
            for (int idx = 0; idx < series.Count; idx++)
            {
                Series s = series[idx];
                xs[idx] = s.XPositions();
                date |= (s.XValueType == ChartValueType.DateTime || s.XValueType == ChartValueType.Time);
                // Every chart type other than Line, such as Bar, Area, Point or Pie, is scaled and
                // drawn here as plain columns, unlike the library, which draws each type in its
                // own shape.
                bool column = (s.ChartType != SeriesChartType.Line);
                if (s.ChartType == SeriesChartType.StackedColumn)
                {
                    stackedGroup = (stackedGroup < 0) ? groups++ : stackedGroup;
                    groupOf[idx] = stackedGroup;
                }
                else if (column)
                {
                    groupOf[idx] = groups++;
                }
                int axis = (int)s.YAxisType;
                for (int pos = 0; pos < xs[idx].Length; pos++)
                {
                    double x = xs[idx][pos];
                    xMin = Math.Min(xMin, x);
                    xMax = Math.Max(xMax, x);
                    if (column && pos > 0 && x != xs[idx][pos - 1])
                    {
                        slot = Math.Min(slot, Math.Abs(x - xs[idx][pos - 1]));
                    }
                    if (IsEmpty(s.Points[pos]))
                    {
                        continue;
                    }
                    double y = s.Points[pos].YValues[0];
                    if (s.ChartType == SeriesChartType.StackedColumn)
                    {
                        double below;
                        stacks[axis].TryGetValue(x, out below);
                        y += below;
                        stacks[axis][x] = y;
                    }
                    yMin[axis] = Math.Min(yMin[axis], y);
                    yMax[axis] = Math.Max(yMax[axis], y);
                }
            }
            if (slot == double.MaxValue)
            {
                slot = 1;
            }
            if (groups > 0 && xMin <= xMax)
            {
                xMin -= slot;
                xMax += slot;
            }
            this._axisX.Fit(xMin, xMax, false);
            this._axisY.Fit(yMin[0], yMax[0], true);
            this._axisY2.Fit(yMin[1], yMax[1], true);

            //背景・グリッド
            if (!this._backColor.IsEmpty)
            {
                using (Brush brush = new SolidBrush(this._backColor))
                {
                    g.FillRectangle(brush, plot);
                }
            }
            DrawLines(g, this._axisX, this._axisX.MinorGrid, plot, true, 0);
            DrawLines(g, this._axisX, this._axisX.MajorGrid, plot, true, 0);
            DrawLines(g, this._axisY, this._axisY.MinorGrid, plot, false, 0);
            DrawLines(g, this._axisY, this._axisY.MajorGrid, plot, false, 0);
            // Tick marks are always 4 pixels long and outside the plot, unlike the library, where
            // the tick mark's size and style set their length and side; minor tick marks are never
            // drawn here.
            DrawLines(g, this._axisX, this._axisX.MajorTickMark, plot, true, 4);
            DrawLines(g, this._axisY, this._axisY.MajorTickMark, plot, false, 4);

            //系列（プロット領域で切り取る）
            GraphicsState state = g.Save();
            g.SetClip(plot, CombineMode.Intersect);
            stacks = new Dictionary<double, double>[] { new Dictionary<double, double>(), new Dictionary<double, double>() };
            for (int idx = 0; idx < series.Count; idx++)
            {
                Axis yAxis = (series[idx].YAxisType == AxisType.Secondary) ? this._axisY2 : this._axisY;
                if (series[idx].ChartType == SeriesChartType.Line)
                {
                    this.DrawLine(g, series[idx], xs[idx], yAxis, plot);
                }
                else
                {
                    this.DrawColumns(g, series[idx], xs[idx], yAxis, plot, slot, groupOf[idx], groups, stacks[(int)series[idx].YAxisType]);
                }
            }
            g.Restore(state);
            g.DrawRectangle(Pens.Black, plot);

            //目盛ラベル（X:点のAxisLabel、無いとき目盛の値　重なるものは省く）
            SortedList<double, string> labels = new SortedList<double, string>();
            for (int idx = 0; idx < series.Count; idx++)
            {
                for (int pos = 0; pos < xs[idx].Length; pos++)
                {
                    string label = series[idx].Points[pos].AxisLabel;
                    if (label.Length != 0 && this._axisX.Contains(xs[idx][pos]) && !labels.ContainsKey(xs[idx][pos]))
                    {
                        labels.Add(xs[idx][pos], label);
                    }
                }
            }
            if (labels.Count == 0)
            {
                foreach (double value in this._axisX.LabelStyle.Ticks(this._axisX))
                {
                    labels[value] = this._axisX.Format(value, date);
                }
            }
            float lastRight = float.MinValue;
            foreach (KeyValuePair<double, string> label in labels)
            {
                float width = g.MeasureString(label.Value, font).Width;
                float left = this._axisX.ToPixel(label.Key, plot.Left, plot.Right) - width / 2;
                // A label that would come within 2 pixels of the previous one is dropped, unlike
                // the library's auto-fit, which staggers, angles or wraps labels to keep them.
                if (left > lastRight + 2)
                {
                    Chart.DrawText(g, label.Value, font, new RectangleF(left, plot.Bottom + 5, width + 1, font.Height), StringAlignment.Near, false);
                    lastRight = left + width;
                }
            }
            DrawYLabels(g, this._axisY, font, new RectangleF(rect.Left, 0, MARGIN_Y - 5, font.Height), plot, StringAlignment.Far);

            //軸タイトル
            Chart.DrawText(g, this._axisX.Title, this._axisX.TitleFont, new Rectangle(plot.Left, rect.Bottom - this._axisX.TitleFont.Height - 2, plot.Width, this._axisX.TitleFont.Height + 2), StringAlignment.Center, false);
            Chart.DrawText(g, this._axisY.Title, this._axisY.TitleFont, new Rectangle(rect.Left, plot.Top, this._axisY.TitleFont.Height + 2, plot.Height), StringAlignment.Center, true);
            if (secondary)
            {
                DrawYLabels(g, this._axisY2, font, new RectangleF(plot.Right + 5, 0, MARGIN_Y - 5, font.Height), plot, StringAlignment.Near);
                Chart.DrawText(g, this._axisY2.Title, this._axisY2.TitleFont, new Rectangle(rect.Right - this._axisY2.TitleFont.Height - 2, plot.Top, this._axisY2.TitleFont.Height + 2, plot.Height), StringAlignment.Center, true);
            }
        }

        /// <summary>
        /// 折れ線描画（空の点で途切れる、空の点の属性に色と幅が有り空の点の幅が0でないときは結ぶ）
        /// </summary>
        private void DrawLine(Graphics g, Series series, double[] xs, Axis yAxis, Rectangle plot)
        {
            Color color = series.DrawColor();
            PointF last = PointF.Empty;
            int lastIndex = -1;
            bool bridge = true;
            for (int idx = 0; idx < xs.Length; idx++)
            {
                DataPoint point = series.Points[idx];
                if (IsEmpty(point))
                {
                    bridge &= (point.BorderWidth != 0);
                    continue;
                }
                PointF current = new PointF(this._axisX.ToPixel(xs[idx], plot.Left, plot.Right), yAxis.ToPixel(point.YValues[0], plot.Bottom, plot.Top));
                if (lastIndex == idx - 1 && lastIndex >= 0)
                {
                    DrawSegment(g, last, current, point.Color.IsEmpty ? color : point.Color
                              , (point.BorderWidth < 0) ? series.BorderWidth : point.BorderWidth, series.BorderDashStyle);
                }
                else if (lastIndex >= 0 && bridge)
                {
                    DrawSegment(g, last, current, series.EmptyPointStyle.Color, series.EmptyPointStyle.BorderWidth, series.BorderDashStyle);
                }
                // Only the circle marker style is drawn, as a fixed 6-pixel dot in the series
                // colour; every other marker style draws nothing here, unlike the library.
                if (series.MarkerStyle == MarkerStyle.Circle)
                {
                    using (Brush brush = new SolidBrush(color))
                    {
                        g.FillEllipse(brush, current.X - 3, current.Y - 3, 6, 6);
                    }
                }
                last = current;
                lastIndex = idx;
                bridge = true;
            }
        }

        /// <summary>
        /// 棒描画（groupの位置に並べる、積み上げはstackの上に重ねる、幅は1ピクセル以上）
        /// </summary>
        private void DrawColumns(Graphics g, Series series, double[] xs, Axis yAxis, Rectangle plot, double slot, int group, int groups, Dictionary<double, double> stack)
        {
            Color color = series.DrawColor();
            for (int idx = 0; idx < xs.Length; idx++)
            {
                DataPoint point = series.Points[idx];
                if (IsEmpty(point))
                {
                    continue;
                }
                double bottom = 0;
                if (series.ChartType == SeriesChartType.StackedColumn)
                {
                    stack.TryGetValue(xs[idx], out bottom);
                    stack[xs[idx]] = bottom + point.YValues[0];
                }
                float center = this._axisX.ToPixel(xs[idx], plot.Left, plot.Right);
                float width = Math.Max(1f, Math.Abs(this._axisX.ToPixel(xs[idx] + slot, plot.Left, plot.Right) - center) * COLUMN_WIDTH / groups);
                float y0 = yAxis.ToPixel(bottom, plot.Bottom, plot.Top);
                float y1 = yAxis.ToPixel(bottom + point.YValues[0], plot.Bottom, plot.Top);
                using (Brush brush = new SolidBrush(point.Color.IsEmpty ? color : point.Color))
                {
                    g.FillRectangle(brush, center - width * groups / 2 + width * group, Math.Min(y0, y1), width, Math.Abs(y1 - y0));
                }
            }
        }

        /// <summary>
        /// 空の点（IsEmptyまたはY値がNaN）
        /// </summary>
        private static bool IsEmpty(DataPoint point)
        {
            return point.IsEmpty || double.IsNaN(point.YValues[0]);
        }

        /// <summary>
        /// 線分描画（色が無いか幅が0以下のとき描かない）
        /// </summary>
        private static void DrawSegment(Graphics g, PointF from, PointF to, Color color, int width, ChartDashStyle dashStyle)
        {
            if (color.IsEmpty || width <= 0)
            {
                return;
            }
            using (Pen pen = new Pen(color, width))
            {
                pen.DashStyle = Chart.ToDashStyle(dashStyle);
                g.DrawLine(pen, from, to);
            }
        }

        /// <summary>
        /// グリッド線・目盛描画（tick:0のときプロット領域を横切る線、それ以外は軸の外側の長さ）
        /// </summary>
        private static void DrawLines(Graphics g, Axis axis, Grid grid, Rectangle plot, bool isX, int tick)
        {
            if (!grid.Enabled)
            {
                return;
            }
            using (Pen pen = grid.CreatePen())
            {
                foreach (double value in grid.Ticks(axis))
                {
                    if (isX)
                    {
                        float x = axis.ToPixel(value, plot.Left, plot.Right);
                        g.DrawLine(pen, x, (tick > 0) ? plot.Bottom : plot.Top, x, plot.Bottom + tick);
                    }
                    else
                    {
                        float y = axis.ToPixel(value, plot.Bottom, plot.Top);
                        g.DrawLine(pen, plot.Left - tick, y, (tick > 0) ? plot.Left : plot.Right, y);
                    }
                }
            }
        }

        /// <summary>
        /// Y軸の目盛ラベル描画（cellのX・幅・高さで、各目盛の高さに）
        /// </summary>
        private static void DrawYLabels(Graphics g, Axis axis, Font font, RectangleF cell, Rectangle plot, StringAlignment alignment)
        {
            foreach (double value in axis.LabelStyle.Ticks(axis))
            {
                cell.Y = axis.ToPixel(value, plot.Bottom, plot.Top) - cell.Height / 2;
                // Y labels are always formatted as numbers, so date values on a Y axis show as OLE
                // date doubles, unlike the library, which shows them as dates.
                Chart.DrawText(g, axis.Format(value, false), font, cell, alignment, false);
            }
        }

        #endregion
    }
}
