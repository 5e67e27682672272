// Stands in for Legend and LegendItem of System.Windows.Forms.DataVisualization.Charting (the Chart control's
// library): a row (docked at the top) or column (left or right) of symbols with text, for the series shown in the
// legend and the custom items, outside the chart areas or inside the area it is docked to.
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// 凡例
    /// </summary>
    public class Legend : ChartNamedElement
    {
        #region フィールド

        private StringAlignment _alignment = StringAlignment.Near;
        private Color _backColor = Color.Empty;
        private readonly LegendItemsCollection _customItems;
        private string _dockedToChartArea = string.Empty;
        private Docking _docking = Docking.Right;
        private Font _font = new Font("Microsoft Sans Serif", 8F);
        private bool _isDockedInsideChartArea = true;

        #endregion

        #region プロパティ

        /// <summary>辺に沿った配置（上:中央 左右:上寄せで描く）</summary>
        public StringAlignment Alignment
        {
            // Stored only, with no repaint: Paint centres a top legend and starts a side legend at
            // the top whatever this value is, while the library's Legend is placed along its
            // docked side by Alignment.
            set { this._alignment = value; }
            get { return this._alignment; }
        }

        /// <summary>背景色</summary>
        public Color BackColor
        {
            set { this._backColor = value; this.Changed(); }
            get { return this._backColor; }
        }

        /// <summary>独自項目</summary>
        public LegendItemsCollection CustomItems
        {
            get { return this._customItems; }
        }

        /// <summary>配置するChartArea名（空のときグラフ領域の外）</summary>
        public string DockedToChartArea
        {
            set { this._dockedToChartArea = value; this.Changed(); }
            get { return this._dockedToChartArea; }
        }

        /// <summary>配置する辺</summary>
        public Docking Docking
        {
            set { this._docking = value; this.Changed(); }
            get { return this._docking; }
        }

        /// <summary>文字のフォント</summary>
        public Font Font
        {
            set { this._font = value; this.Changed(); }
            get { return this._font; }
        }

        /// <summary>ChartAreaの内側に配置（DockedToChartAreaが有るとき常に内側に描く）</summary>
        public bool IsDockedInsideChartArea
        {
            // Stored only and never read when drawing, with no repaint; the library's Legend is
            // drawn outside the docked chart area when this is false.
            set { this._isDockedInsideChartArea = value; }
            get { return this._isDockedInsideChartArea; }
        }

        #endregion

        #region コンストラクタ

        public Legend()
            : this(string.Empty)
        { }

        public Legend(string name)
        {
            this.Name = name;
            this._customItems = new LegendItemsCollection(this);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="space">配置する範囲</param>
        /// <param name="items">系列の項目と独自項目</param>
        /// <returns>凡例を除いた範囲</returns>
        internal Rectangle Paint(Graphics g, Rectangle space, List<LegendItem> items)
        {
            if (items.Count == 0)
            {
                return space;
            }
            int rowHeight = this._font.Height + 4;
            int[] widths = new int[items.Count];
            int total = 0;
            int widest = 0;
            for (int idx = 0; idx < items.Count; idx++)
            {
                widths[idx] = LegendItem.SYMBOL_WIDTH + 14 + (int)Math.Ceiling(g.MeasureString(items[idx].Name, this._font).Width);
                total += widths[idx];
                widest = Math.Max(widest, widths[idx]);
            }

            Rectangle rect;
            if (this._docking == Docking.Top)
            {
                rect = new Rectangle(space.X + Math.Max(0, (space.Width - total) / 2), space.Y, Math.Min(total, space.Width), rowHeight + 4);
                space.Y += rect.Height;
                space.Height -= rect.Height;
            }
            else
            {
                rect = new Rectangle((this._docking == Docking.Left) ? space.X : space.Right - widest, space.Y, widest, rowHeight * items.Count + 4);
                space.Width -= widest;
                if (this._docking == Docking.Left)
                {
                    space.X += widest;
                }
            }
            if (!this._backColor.IsEmpty)
            {
                using (Brush brush = new SolidBrush(this._backColor))
                {
                    g.FillRectangle(brush, rect);
                }
            }

            int x = rect.X;
            int y = rect.Y + 2;
            for (int idx = 0; idx < items.Count; idx++)
            {
                items[idx].Paint(g, new Rectangle(x, y, widths[idx], rowHeight), this._font);
                if (this._docking == Docking.Top)
                {
                    x += widths[idx];
                }
                else
                {
                    y += rowHeight;
                }
            }
            return space;
        }

        #endregion
    }

    /// <summary>
    /// 凡例項目（Nameが表示する文字）
    /// </summary>
    public class LegendItem : ChartNamedElement
    {
        #region フィールド

        /// <summary>記号の幅</summary>
        internal const int SYMBOL_WIDTH = 20;

        private Color _borderColor = Color.Black;
        private Color _color = Color.Empty;
        private LegendImageStyle _imageStyle = LegendImageStyle.Rectangle;

        #endregion

        #region プロパティ

        /// <summary>記号の枠の色（Rectangleのとき）</summary>
        public Color BorderColor
        {
            set { this._borderColor = value; this.Changed(); }
            get { return this._borderColor; }
        }

        /// <summary>記号の色</summary>
        public Color Color
        {
            set { this._color = value; this.Changed(); }
            get { return this._color; }
        }

        /// <summary>記号の形</summary>
        public LegendImageStyle ImageStyle
        {
            set { this._imageStyle = value; this.Changed(); }
            get { return this._imageStyle; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 描画（記号と文字）
        /// </summary>
        internal void Paint(Graphics g, Rectangle cell, Font font)
        {
            Rectangle symbol = new Rectangle(cell.X + 4, cell.Y + 3, SYMBOL_WIDTH, cell.Height - 6);
            if (this._imageStyle == LegendImageStyle.Line)
            {
                using (Pen pen = new Pen(this._color, 2))
                {
                    g.DrawLine(pen, symbol.Left, symbol.Top + symbol.Height / 2, symbol.Right, symbol.Top + symbol.Height / 2);
                }
            }
            else
            {
                using (Brush brush = new SolidBrush(this._color))
                {
                    g.FillRectangle(brush, symbol);
                }
                if (!this._borderColor.IsEmpty)
                {
                    using (Pen pen = new Pen(this._borderColor))
                    {
                        g.DrawRectangle(pen, symbol);
                    }
                }
            }
            Chart.DrawText(g, this.Name, font, Rectangle.FromLTRB(symbol.Right + 4, cell.Top, cell.Right, cell.Bottom), StringAlignment.Near, false);
        }

        #endregion
    }
}
