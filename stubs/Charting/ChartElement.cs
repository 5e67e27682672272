// Stands in for the element base classes and element collections of System.Windows.Forms.DataVisualization.Charting
// (the Chart control's library), and for ElementPosition. A change to an element or a collection repaints the chart
// that holds it, as the real control does.
using System.Collections.ObjectModel;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// グラフ要素
    /// </summary>
    public abstract class ChartElement
    {
        #region フィールド

        /// <summary>要素を持つChartまたは要素（未追加のときnull）</summary>
        internal object _parent;

        #endregion

        #region メソッド

        /// <summary>
        /// 変更通知（要素を持つChartを再描画する）
        /// </summary>
        internal void Changed()
        {
            Changed(this._parent);
        }

        /// <summary>
        /// 変更通知（ownerから辿ったChartを再描画する）
        /// </summary>
        internal static void Changed(object owner)
        {
            while (owner is ChartElement)
            {
                owner = ((ChartElement)owner)._parent;
            }
            Chart chart = owner as Chart;
            if (chart != null)
            {
                chart.Invalidate();
            }
        }

        #endregion
    }

    /// <summary>
    /// 名前付きグラフ要素
    /// </summary>
    public abstract class ChartNamedElement : ChartElement
    {
        private string _name = string.Empty;

        /// <summary>名前</summary>
        public string Name
        {
            set { this._name = value; this.Changed(); }
            get { return this._name; }
        }
    }

    /// <summary>
    /// グラフ要素コレクション（追加した要素の親を持ち主にする）
    /// </summary>
    public class ChartElementCollection<T> : Collection<T> where T : ChartElement
    {
        private readonly object _owner;

        internal ChartElementCollection(object owner)
        {
            this._owner = owner;
        }

        /// <summary>
        /// Item names are not checked, so a duplicate or empty name is accepted; the library's
        /// named collections throw ArgumentException on a duplicate name and give an empty name a
        /// generated one.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            item._parent = this._owner;
            base.InsertItem(index, item);
            ChartElement.Changed(this._owner);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            ChartElement.Changed(this._owner);
        }
    }

    /// <summary>
    /// 名前付きグラフ要素コレクション
    /// </summary>
    public class ChartNamedElementCollection<T> : ChartElementCollection<T> where T : ChartNamedElement
    {
        internal ChartNamedElementCollection(object owner)
            : base(owner)
        { }

        /// <summary>名前による要素（無いときArgumentException）</summary>
        public T this[string name]
        {
            get
            {
                foreach (T element in this)
                {
                    if (element.Name == name)
                    {
                        return element;
                    }
                }
                throw new ArgumentException(string.Format("Chart element '{0}' not found.", name));
            }
        }
    }

    /// <summary>ChartAreaコレクション</summary>
    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart chart)
            : base(chart)
        { }

        /// <summary>名前を付けたChartAreaを追加</summary>
        public ChartArea Add(string name)
        {
            ChartArea area = new ChartArea(name);
            this.Add(area);
            return area;
        }
    }

    /// <summary>Seriesコレクション</summary>
    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart chart)
            : base(chart)
        { }

        /// <summary>名前を付けたSeriesを追加</summary>
        public Series Add(string name)
        {
            Series series = new Series(name);
            this.Add(series);
            return series;
        }
    }

    /// <summary>Legendコレクション</summary>
    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(Chart chart)
            : base(chart)
        { }

        /// <summary>名前を付けたLegendを追加</summary>
        public Legend Add(string name)
        {
            Legend legend = new Legend(name);
            this.Add(legend);
            return legend;
        }
    }

    /// <summary>Titleコレクション</summary>
    public class TitleCollection : ChartNamedElementCollection<Title>
    {
        internal TitleCollection(Chart chart)
            : base(chart)
        { }

        /// <summary>文字列のTitleを追加</summary>
        public Title Add(string text)
        {
            // The string goes to the Title(string) constructor; in the library,
            // TitleCollection.Add(string) takes the new title's name instead.
            Title title = new Title(text);
            this.Add(title);
            return title;
        }
    }

    /// <summary>凡例の独自項目コレクション</summary>
    public class LegendItemsCollection : ChartElementCollection<LegendItem>
    {
        internal LegendItemsCollection(Legend legend)
            : base(legend)
        { }
    }

    /// <summary>
    /// 要素の位置（Chartに対する百分率、幅と高さが0のとき自動配置）
    /// </summary>
    public class ElementPosition : ChartElement
    {
        private float _x;
        private float _y;
        private float _width;
        private float _height;

        internal ElementPosition(ChartElement element)
        {
            this._parent = element;
        }

        /// <summary>左端（%）</summary>
        public float X
        {
            // No 0 to 100 range check here, and there is no Auto flag (a zero size means
            // automatic); the library throws ArgumentOutOfRangeException out of range and turns
            // Auto off on any set.
            set { this._x = value; this.Changed(); }
            get { return this._x; }
        }

        /// <summary>上端（%）</summary>
        public float Y
        {
            set { this._y = value; this.Changed(); }
            get { return this._y; }
        }

        /// <summary>幅（%）</summary>
        public float Width
        {
            set { this._width = value; this.Changed(); }
            get { return this._width; }
        }

        /// <summary>高さ（%）</summary>
        public float Height
        {
            set { this._height = value; this.Changed(); }
            get { return this._height; }
        }

        /// <summary>
        /// 描画範囲（設定が有るときChart内の百分率の範囲、無いときEmpty）
        /// </summary>
        internal Rectangle ToRectangle(Rectangle chartRect)
        {
            if (this._width <= 0 || this._height <= 0)
            {
                return Rectangle.Empty;
            }
            Rectangle rect = Rectangle.Round(new RectangleF(chartRect.Width * this._x / 100, chartRect.Height * this._y / 100
                                                          , chartRect.Width * this._width / 100, chartRect.Height * this._height / 100));
            return Rectangle.Intersect(rect, chartRect);
        }
    }
}
