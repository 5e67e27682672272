namespace Omron.EasyKM.Library.Common.Utility
{
    /// <summary>
    /// リスト項目クラス（表示文字列と値の組）
    /// </summary>
    public class KMListItem
    {
        #region プロパティ

        /// <summary>
        /// 表示文字列
        /// </summary>
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        /// <summary>表示文字列</summary>
        private string _text;

        /// <summary>
        /// 値
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
        /// <summary>値</summary>
        private string _value;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KMListItem()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="text">表示文字列</param>
        /// <param name="value">値</param>
        public KMListItem(string text, string value)
        {
            this.Text = text;
            this.Value = value;
        }

        #endregion

        /// <summary>
        /// 表示文字列を返す
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }
    }
}
