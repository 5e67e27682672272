using System;
using System.Text;
using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Library.Common.Utility
{
    /// <summary>
    /// 文字列ユーティリティクラス
    /// </summary>
    public static class StringUtility
    {
        /// <summary>
        /// コンバート前文字列
        /// </summary>
        private const string SEPARATOR_STRING = ",";

        /// <summary>
        /// コンバート後文字列
        /// </summary>
        private const string SEPARATOR_CONV = "&sbquo";

        /// <summary>
        /// コンバート前文字列
        /// </summary>
        private const string AMPERSAND_STRING = "&";

        /// <summary>
        /// コンバート後文字列
        /// </summary>
        private const string AMPERSAND_CONV = "&amp";

        /// <summary>
        /// バイト数取得
        /// </summary>
        /// <param name="str">入力文字列</param>
        /// <returns>バイト数</returns>
        public static int GetByteLength(string str)
        {
            // Shift_JIS gives one byte for ASCII and half-width kana and two bytes for full-width
            // characters, so "AB漢" counts as 4.
            Encoding encoding = Encoding.GetEncoding("Shift_JIS");

            // 全角文字を2文字分として加算
            int count = encoding.GetByteCount(str);
            return count;
        }

        /// <summary>
        /// 区切り文字を正規表現<セパレータ>文字列に変換する
        /// </summary>
        /// <param name="originalName">一覧の表記名</param>
        /// <returns>キーワード文字列</returns>
        public static string ConvertNameToKeyword(string originalName)
        {
            // 置換順は重要
            originalName = originalName.Replace(AMPERSAND_STRING, AMPERSAND_CONV);
            // Ampersands are escaped before commas so the "&" that starts "&sbquo" is not escaped
            // again; "a,&b" becomes "a&sbquo&ampb".
            return originalName.Replace(SEPARATOR_STRING, SEPARATOR_CONV);
        }

        /// <summary>
        /// 区切り文字へ変換する
        /// </summary>
        /// <param name="originalName">正規表記</param>
        /// <returns>区切り文字</returns>
        public static string ConvertNameToSeparator(string originalName)
        {
            // 置換順は重要
            originalName = originalName.Replace(SEPARATOR_CONV, SEPARATOR_STRING);
            // This undoes ConvertNameToKeyword in reverse order: "&sbquo" is turned back first,
            // and "&amp" last, so an escaped "&amp" can never be turned into a separator.
            return originalName.Replace(AMPERSAND_CONV, AMPERSAND_STRING);
        }
    }
}
