/*
 * Subclasses that read and write a structured file inherit a target path and an encoding choice
 * from this class. The encoding is one of three members of its own nested Encoding enum. Each
 * subclass must supply four operations: a whole-file read and write through a DataSet, and a
 * single-value read and write addressed by a parent key and an optional direct-child key.
 * Subclasses call GetCharacterCodeString to turn the enum into the encoding name they use for
 * writing.
 */
using System;
using System.Text;
using System.Data;
using System.Xml.XPath;
using System.Windows.Forms;

namespace Omron.EasyKM.Library.Common.FileIO
{
    /// <summary>
    /// ファイルを読み書きする機能を提供する抽象クラス。
    /// </summary>
    public abstract class AbstractFileReadWriter
    {
        #region フィールド

        /// <summary>
        /// ファイルリード・ライトの対象となるファイルパス
        /// </summary>
        private string _filePath;

        /// <summary>
        /// ファイルのエンコーディングコード
        /// </summary>
        public enum Encoding
        {
            /// <summary>
            /// UTF-8
            /// </summary>
            UTF8,
            /// <summary>
            /// SHIFT-JIS
            /// </summary>
            ShiftJis,
            /// <summary>
            /// EUC
            /// </summary>
            EUC,
        }
        
        /// <summary>
        /// ファイルのエンコーディング
        /// </summary>
        private Encoding _charcterCode;

        #endregion

        #region プロパティ

        /// <summary>
        /// ファイルリード・ライトの対象となるファイルパス
        /// </summary>
        public string FilePath
        {
            get
            {
                return _filePath;
            }
            set
            {
                _filePath = value;
            }
        }


        /// <summary>
        /// ファイルのエンコーディング
        /// </summary>
        public Encoding CharcterCode
        {
            get
            {
                return _charcterCode;
            }
            set
            {
                _charcterCode = value;
            }
        }
        #endregion

        #region メソッド
        protected AbstractFileReadWriter()
        {
            // The path starts out empty, so FilePath must be assigned before any read or write
            // that opens the file.
            FilePath = "";
            // UTF8 is the default whenever no encoding is passed in, here and in the
            // single-argument constructor.
            CharcterCode = Encoding.UTF8;
        }

        protected AbstractFileReadWriter(string filePath)
        {
            FilePath = filePath;
            CharcterCode = Encoding.UTF8;
        }

        /// <summary>
        /// No check is made on either argument, so a null or empty path is only detected when a
        /// subclass opens the file.
        /// </summary>
        protected AbstractFileReadWriter(string filePath, Encoding code)
        {
            FilePath = filePath;
            CharcterCode = code;
        }

        /// <summary>
        /// ファイル全読込み
        /// </summary>
        /// <returns>読込んだファイルデータ</returns>
        public abstract DataSet ReadAll();

        /// <summary>
        /// ファイル指定部読込み
        /// </summary>
        /// <param name="key1">
        /// 最上位親ノード
        /// </param>
        /// <param name="key2">
        /// 最上位親Nodeの直下子ノード(指定しない場合は親ノードの値を返す)
        /// </param>
        /// <returns>読み込んだファイルデータ</returns>
        public abstract string ReadAppoint(string key1, String key2);

        /// <summary>
        /// ファイル全書き込み
        /// </summary>
        /// <param name="data">書込みデータ</param>
        public abstract void WriteAll(DataSet data);

        /// <summary>
        /// ファイル指定部書込み
        /// </summary>
        /// <param name="key1">
        /// 最上位親ノード
        /// </param>
        /// <param name="key2">
        /// 最上位親Nodeの直下子ノード(指定しない場合は親ノードの値を上書きする)
        /// </param>
        /// <param name="value">書き込む値</param>
        public abstract void WriteAppoint(string key1, string key2, string value);

        /// <summary>
        /// CharaclerCode列挙型からEcodingに指定する文字コードを生成する。
        /// </summary>
        /// <returns>CharaclerCode列挙型の要素と同等の文字コード文字列</returns>
        protected string GetCharacterCodeString()
        {
            // This initial value is the fallback for an enum value outside the three named
            // members, such as one cast from an int, so the method never returns null.
            string retStr = "UTF-8";
            // Each resulting string is used both as the name for System.Text.Encoding.GetEncoding
            // and verbatim in a written XML declaration, so it has to be a name that both accept.
            switch (CharcterCode)
            {
                case Encoding.UTF8:
                    retStr = "UTF-8";
                    break;
                case Encoding.ShiftJis:
                    retStr = "Shift-JIS";
                    break;
                case Encoding.EUC:
                    retStr = "EUC-JP";
                    break;
            }
            return retStr;
        }
        #endregion
    }
}
