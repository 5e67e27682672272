// Stands in for Chart of System.Windows.Forms.DataVisualization.Charting (the Chart control's library; Mono's is an
// empty shell). A control that paints what it holds, plainly: titles at the top or left, legends on their side or
// inside the area they are docked to, then each chart area at its Position, or sharing the room left (stacked), with
// its series. Series with YValueMembers are bound from DataSource when the chart is next painted after DataSource or
// a series' value members were set. Any change to what it holds repaints it; DrawToBitmap and screen copies show the
// same picture.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// グラフコントロール
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        #region フィールド

        private Color _borderlineColor = Color.Black;
        private ChartDashStyle _borderlineDashStyle = ChartDashStyle.NotSet;
        private readonly ChartAreaCollection _chartAreas;
        private object _dataSource;
        private readonly LegendCollection _legends;
        private readonly SeriesCollection _series;
        private readonly TitleCollection _titles;

        /// <summary>DataSourceを結合済み</summary>
        private bool _bound;

        #endregion

        #region プロパティ

        /// <summary>外枠の色</summary>
        public Color BorderlineColor
        {
            set { this._borderlineColor = value; this.Invalidate(); }
            get { return this._borderlineColor; }
        }

        /// <summary>外枠の線の種類（NotSetのとき描かない）</summary>
        public ChartDashStyle BorderlineDashStyle
        {
            set { this._borderlineDashStyle = value; this.Invalidate(); }
            get { return this._borderlineDashStyle; }
        }

        /// <summary>グラフ領域</summary>
        public ChartAreaCollection ChartAreas
        {
            get { return this._chartAreas; }
        }

        /// <summary>データソース（DataTable・リスト、YValueMembersの有る系列を次の描画で結合する）</summary>
        public object DataSource
        {
            set { this._dataSource = value; this._bound = false; this.Invalidate(); }
            get { return this._dataSource; }
        }

        /// <summary>凡例</summary>
        public LegendCollection Legends
        {
            get { return this._legends; }
        }

        /// <summary>系列</summary>
        public SeriesCollection Series
        {
            get { return this._series; }
        }

        /// <summary>タイトル</summary>
        public TitleCollection Titles
        {
            get { return this._titles; }
        }

        #endregion

        #region コンストラクタ

        public Chart()
        {
            this._chartAreas = new ChartAreaCollection(this);
            this._legends = new LegendCollection(this);
            this._series = new SeriesCollection(this);
            this._titles = new TitleCollection(this);
            this.BackColor = Color.White;
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        #endregion

        #region メソッド

        /// <summary>初期化開始（描画は常にその時の内容による）</summary>
        void ISupportInitialize.BeginInit()
        { }

        /// <summary>初期化終了</summary>
        void ISupportInitialize.EndInit()
        { }

        /// <summary>
        /// 描画
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this._dataSource != null && !this._bound)
            {
                this._bound = true;
                this.BindDataSource();
            }
            Graphics g = e.Graphics;
            Rectangle chartRect = this.ClientRectangle;
            Rectangle space = Rectangle.Inflate(chartRect, -4, -4);
            foreach (Title title in this._titles)
            {
                space = title.Paint(g, chartRect, space, this.Font);
            }
            foreach (Legend legend in this._legends)
            {
                if (this.DockedArea(legend) == null)
                {
                    space = legend.Paint(g, space, this.LegendItems(legend));
                }
            }

            //位置の無い領域は空き範囲を縦に等分する
            int autoCount = 0;
            foreach (ChartArea area in this._chartAreas)
            {
                autoCount += (area.Position.ToRectangle(chartRect).IsEmpty) ? 1 : 0;
            }
            int autoIndex = 0;
            foreach (ChartArea area in this._chartAreas)
            {
                Rectangle rect = area.Position.ToRectangle(chartRect);
                if (rect.IsEmpty)
                {
                    rect = new Rectangle(space.X, space.Y + space.Height * autoIndex / autoCount, space.Width, space.Height / autoCount);
                    autoIndex++;
                }
                area.Paint(g, rect, this.AreaSeries(area), this.Font);
                foreach (Legend legend in this._legends)
                {
                    if (this.DockedArea(legend) == area)
                    {
                        legend.Paint(g, rect, this.LegendItems(legend));
                    }
                }
            }

            if (this._borderlineDashStyle != ChartDashStyle.NotSet)
            {
                using (Pen pen = new Pen(this._borderlineColor))
                {
                    pen.DashStyle = ToDashStyle(this._borderlineDashStyle);
                    g.DrawRectangle(pen, 0, 0, chartRect.Width - 1, chartRect.Height - 1);
                }
            }
        }

        /// <summary>
        /// DataSourceの結合（YValueMembersの有る系列の点を行から作り直す）
        /// </summary>
        private void BindDataSource()
        {
            IListSource listSource = this._dataSource as IListSource;
            IEnumerable rows = (listSource != null) ? listSource.GetList() : (IEnumerable)this._dataSource;
            foreach (Series series in this._series)
            {
                if (series.YValueMembers.Length != 0)
                {
                    series.Points.DataBind(rows, series.XValueMember, series.YValueMembers, null);
                }
            }
        }

        /// <summary>
        /// 結合のやり直し（系列の結合列が変わったとき、次の描画で結合する）
        /// </summary>
        internal void Rebind()
        {
            this._bound = false;
            this.Invalidate();
        }

        /// <summary>
        /// 領域に描く系列（表示する、ChartArea名が一致、名前が空のとき最初の領域）
        /// </summary>
        private List<Series> AreaSeries(ChartArea area)
        {
            List<Series> list = new List<Series>();
            foreach (Series series in this._series)
            {
                if (series.Enabled && (series.ChartArea == area.Name || (series.ChartArea.Length == 0 && this._chartAreas[0] == area)))
                {
                    list.Add(series);
                }
            }
            return list;
        }

        /// <summary>
        /// 凡例の項目（表示する系列で凡例名が一致、名前が空のとき最初の凡例　と独自項目）
        /// </summary>
        private List<LegendItem> LegendItems(Legend legend)
        {
            List<LegendItem> items = new List<LegendItem>();
            foreach (Series series in this._series)
            {
                if (series.Enabled && series.IsVisibleInLegend && (series.Legend == legend.Name || (series.Legend.Length == 0 && this._legends[0] == legend)))
                {
                    LegendItem item = new LegendItem();
                    item.Name = (series.LegendText.Length != 0) ? series.LegendText : series.Name;
                    item.Color = series.DrawColor();
                    item.ImageStyle = (series.ChartType == SeriesChartType.Line) ? LegendImageStyle.Line : LegendImageStyle.Rectangle;
                    items.Add(item);
                }
            }
            items.AddRange(legend.CustomItems);
            return items;
        }

        /// <summary>
        /// 凡例を配置するChartArea（無いときnull）
        /// </summary>
        private ChartArea DockedArea(Legend legend)
        {
            foreach (ChartArea area in this._chartAreas)
            {
                if (legend.DockedToChartArea.Length != 0 && area.Name == legend.DockedToChartArea)
                {
                    return area;
                }
            }
            return null;
        }

        /// <summary>
        /// 文字列描画（1行、縦方向の中央、vertical:下から上へ）
        /// </summary>
        internal static void DrawText(Graphics g, string text, Font font, RectangleF rect, StringAlignment alignment, bool vertical)
        {
            using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
            {
                format.Alignment = alignment;
                format.LineAlignment = StringAlignment.Center;
                if (!vertical)
                {
                    g.DrawString(text, font, Brushes.Black, rect, format);
                    return;
                }
                GraphicsState state = g.Save();
                g.TranslateTransform(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
                g.RotateTransform(-90);
                g.DrawString(text, font, Brushes.Black, new RectangleF(-rect.Height / 2, -rect.Width / 2, rect.Height, rect.Width), format);
                g.Restore(state);
            }
        }

        /// <summary>
        /// 線の種類の変換
        /// </summary>
        internal static DashStyle ToDashStyle(ChartDashStyle style)
        {
            switch (style)
            {
                case ChartDashStyle.Dash:
                    return DashStyle.Dash;
                case ChartDashStyle.Dot:
                    return DashStyle.Dot;
                // DashDot and DashDotDot also fall through to a solid line in this stub, unlike
                // the library, which draws them as dash-dot and dash-dot-dot lines.
                default:
                    return DashStyle.Solid;
            }
        }

        #endregion
    }
}
