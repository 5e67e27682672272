// Stands in for Title of System.Windows.Forms.DataVisualization.Charting (the Chart control's library): text (lines
// parted by \n) docked at the top (or, turned, at the left) of the chart, or placed at its Position.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// グラフタイトル
    /// </summary>
    public class Title : ChartNamedElement
    {
        #region フィールド

        private ContentAlignment _alignment = ContentAlignment.MiddleCenter;
        private Docking _docking = Docking.Top;
        private readonly ElementPosition _position;
        private string _text;
        private TextOrientation _textOrientation = TextOrientation.Auto;

        #endregion

        #region プロパティ

        /// <summary>文字の配置（タイトルは常に中央に描く）</summary>
        public ContentAlignment Alignment
        {
            set { this._alignment = value; }
            get { return this._alignment; }
        }

        /// <summary>配置する辺（Left:左に縦書き それ以外:上）</summary>
        public Docking Docking
        {
            set { this._docking = value; this.Changed(); }
            get { return this._docking; }
        }

        /// <summary>位置（設定が有るときその範囲に描く）</summary>
        public ElementPosition Position
        {
            get { return this._position; }
        }

        /// <summary>文字列</summary>
        public string Text
        {
            set { this._text = value; this.Changed(); }
            get { return this._text; }
        }

        /// <summary>文字の向き（縦書きはDockingで決まる）</summary>
        public TextOrientation TextOrientation
        {
            // Paint never reads this value, unlike the library's Title, which turns its text as
            // set here.
            set { this._textOrientation = value; }
            get { return this._textOrientation; }
        }

        #endregion

        #region コンストラクタ

        public Title()
            : this(string.Empty)
        { }

        public Title(string text)
        {
            this._text = text;
            this._position = new ElementPosition(this);
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="space">まだ空いている範囲</param>
        /// <returns>タイトルを除いた空き範囲</returns>
        internal Rectangle Paint(Graphics g, Rectangle chartRect, Rectangle space, Font font)
        {
            int size = font.Height * this._text.Split('\n').Length + 4;
            Rectangle rect = this._position.ToRectangle(chartRect);
            if (!rect.IsEmpty)
            {
                //位置の有る上のタイトルより下に凡例・領域を置く
                Chart.DrawText(g, this._text, font, rect, StringAlignment.Center, false);
                if (this._docking == Docking.Top)
                {
                    space = Rectangle.FromLTRB(space.Left, Math.Max(space.Top, rect.Bottom), space.Right, space.Bottom);
                }
            }
            else if (this._docking == Docking.Left)
            {
                Chart.DrawText(g, this._text, font, new Rectangle(space.X, space.Y, size, space.Height), StringAlignment.Center, true);
                space.X += size;
                space.Width -= size;
            }
            else
            {
                // Every docking but Left, Bottom and Right included, is drawn here at the top,
                // unlike the library's Title, which docks Bottom and Right titles at those edges.
                Chart.DrawText(g, this._text, font, new Rectangle(space.X, space.Y, space.Width, size), StringAlignment.Center, false);
                space.Y += size;
                space.Height -= size;
            }
            return space;
        }

        #endregion
    }
}
