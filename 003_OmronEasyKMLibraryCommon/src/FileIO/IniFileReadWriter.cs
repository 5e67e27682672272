/*
 * Reads and writes INI files through the kernel32 private-profile functions, mapping the file onto
 * a DataSet. Each section becomes a DataTable named after it, each key in the section becomes a
 * column, and a single row holds the values. ReadAll builds that DataSet from the section and key
 * lists, and WriteAll writes the first row of each table back, key by key. ReadAppoint and
 * WriteAppoint read or write one section and key. The target path is the base class's FilePath,
 * set through the constructors.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Runtime.InteropServices;

namespace Omron.EasyKM.Library.Common.FileIO
{
    /// <summary>
    /// iniファイルのリーダライタクラス
    /// </summary>
    public class IniFileReadWriter : AbstractFileReadWriter
    {
        #region 定数
        /// <summary>
        /// バッファサイズ
        /// </summary>
        public const int BUFFER_SIZE = 4096;
        #endregion

        #region DLL使用メソッド

        /// <summary>
        /// Iniファイルの読み込み用メソッド(Win32Api)
        /// </summary>
        /// <param name="lpAppName">セクション</param>
        /// <param name="lpKeyName">キー</param>
        /// <param name="lpDefault">読み込み失敗時の戻り値</param>
        /// <param name="lpReturnedString">データ読み込みバッファ</param>
        /// <param name="nSize">バッファサイズ</param>
        /// <param name="lpFileName">iniファイル名</param>
        /// <returns>バッファ数</returns>
        [DllImport("kernel32.dll")]
        private static extern uint GetPrivateProfileString(
           string lpAppName,
           string lpKeyName,
           string lpDefault,
           StringBuilder lpReturnedString,
           uint nSize,
           string lpFileName);

            /// <summary>
            /// Iniファイルの読み込み用メソッド
            /// </summary>
            /// <param name="lpAppName">セクション</param>
            /// <param name="lpKeyName">キー</param>
            /// <param name="lpDefault">読み込み失敗時の戻り値</param>
            /// <param name="lpReturnedString">データ読み込みバッファ</param>
            /// <param name="nSize">バッファサイズ</param>
            /// <param name="lpFileName">iniファイル名</param>
            /// <returns>バッファ数</returns>
            [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringA")]
            public static extern uint GetPrivateProfileStringByByteArray(
                string lpAppName,
                string lpKeyName,
                string lpDefault,
                byte[] lpReturnedString,
                uint nSize,
                string lpFileName
                );


        /// <summary>
        /// Iniファイルの書き込み用メソッド(Win32Api)
        /// </summary>
        /// <param name="lpAppName">セクション</param>
        /// <param name="lpKeyName">キー</param>
        /// <param name="lpString">書き込む値</param>
        /// <param name="lpFileName">iniファイル</param>
        /// <returns>戻り値</returns>
        [DllImport("kernel32.dll")]
        private static extern uint WritePrivateProfileString(
           string lpAppName,
           string lpKeyName,
           string lpString,
           string lpFileName
        );

        #endregion

        #region 初期化

        /// <summary>
        /// 初期化
        /// </summary>
        public IniFileReadWriter()
            : base()
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="filePath">操作対象のフルパス</param>
        public IniFileReadWriter(string filePath) 
            : base(filePath) 
        {
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="filePath">操作対象のフルパス</param>
        /// <param name="code">文字コード</param>
        public IniFileReadWriter(string filePath, AbstractFileReadWriter.Encoding code)
            : base(filePath, code)
        {
        }
         #endregion

        #region 読込み処理

        /// <summary>
        /// 設定された情報を全て取得する
        /// </summary>
        /// <returns>ファイル内情報</returns>
        public override DataSet ReadAll()
        {
            // パスチェック
            if (!Directory.Exists(Path.GetDirectoryName(FilePath)))
            {
                // The directory and the file are checked before any API call, because the profile
                // functions return the default value rather than an error when the file is
                // missing.
                throw new DirectoryNotFoundException();
            }

            // ファイルチェック
            if (!File.Exists(FilePath))
            {
                throw new FileNotFoundException();
            }
             

            // カラム取得用バッファ
            DataSet dataSet = new DataSet();
            // Each list must fit in 4096 bytes; when it does not, the API returns it cut short.
            byte[] mainbuf = new byte[BUFFER_SIZE];
            byte[] subbuf = new byte[BUFFER_SIZE];

            // テーブル一覧取得
            uint length = GetPrivateProfileStringByByteArray(null, null, "", mainbuf, (uint)mainbuf.Length, FilePath);
            // With null section and key the API returns every section name, each ending in a NUL,
            // and the list ends in a second NUL; length - 1 drops the last separator. For a file
            // with no sections length is 0 and no table names are read.
            string value = length == 0 ? "" : System.Text.Encoding.Default.GetString(mainbuf, 0, (int)length - 1);
            string[] tableNames = length == 0 ? new string[0] : value.Split('\0');

            // テーブル単位カラム一覧取得
            foreach (string tablename in tableNames)
            {
                // データセット作成
                if (dataSet == null)
                {
                    dataSet = new DataSet();
                }
                // Each section name becomes a table named after it, in the order the API lists the
                // sections.
                DataTable dataTable = new DataTable(tablename);

                // Passing the section name with a null key returns that section's key names in the
                // same NUL-separated form. A section with no keys gives length 0 and a table with
                // no columns.
                length = GetPrivateProfileStringByByteArray(tablename, null, "", subbuf, (uint)subbuf.Length, FilePath);
                string colvalue = length == 0 ? "" : System.Text.Encoding.Default.GetString(subbuf, 0, (int)length - 1);
                string[] colNames = length == 0 ? new string[0] : colvalue.Split('\0');

                // カラム追加
                foreach (string colname in colNames)
                {
                    DataColumn column = new DataColumn(colname);
                    dataTable.Columns.Add(column);
                }

                dataSet.Tables.Add(dataTable);
            }

            // カラム値取得用バッファ
            Int32 bufSize = IniFileReadWriter.BUFFER_SIZE;
            // One StringBuilder is reused for every key and cleared before each call. A value
            // longer than the buffer comes back cut short.
            StringBuilder getDataBuf = new StringBuilder(bufSize);

            // データを取得する
            for (int tableIndex = 0; tableIndex < dataSet.Tables.Count; tableIndex++)
            {
                // テーブル取得
                DataTable table = dataSet.Tables[tableIndex];
                // Each table gets exactly one row, including a table with no columns; WriteAll
                // reads back this same Rows[0].
                DataRow row = table.NewRow();

                for (int colIndex = 0; colIndex < table.Columns.Count; colIndex++)
                {
                    getDataBuf.Remove(0, getDataBuf.Length);
                    // A key that has no value yields the default "" passed here.
                    GetPrivateProfileString(table.TableName, table.Columns[colIndex].ColumnName, "", getDataBuf, (uint)bufSize, FilePath);
                    row[colIndex] = getDataBuf.ToString();
                }

                // dataSet has no tables if the section list was empty, so this loop does not run.
                table.Rows.Add(row);
            }

            // 設定一覧取得
            return dataSet;
        }

        /// <summary>
        /// 指定したセクション・キーの情報を取得する
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <returns>ファイル内情報</returns>
        public override string ReadAppoint(string section, string key)
        {
            // パスチェック
            if (!Directory.Exists(Path.GetDirectoryName(FilePath)))
            {
                throw new DirectoryNotFoundException();
            }

            // ファイルチェック
            if (!File.Exists(FilePath))
            {
                throw new FileNotFoundException();
            }

            // カラム値取得用バッファ
            Int32 bufSize = IniFileReadWriter.BUFFER_SIZE;
            StringBuilder getDataBuf = new StringBuilder(bufSize);

            // A missing section or key returns the default "", which the caller cannot tell apart
            // from a key stored with an empty value.
            GetPrivateProfileString(section, key, "", getDataBuf, (uint)bufSize, FilePath);

            return getDataBuf.ToString();
        }
        #endregion
     
        #region 書込み処理
        /// <summary>
        /// iniファイルに全ての情報を設定する
        /// </summary>
        /// <param name="data">書込データ</param>
        public override void WriteAll(DataSet data)
        {
            // パスチェック
            if (!Directory.Exists(Path.GetDirectoryName(FilePath)))
            {
                try
                {
                    // The directory is created if needed; the file itself is created by
                    // WritePrivateProfileString on the first write.
                    Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }

            // データを取得する
            for (int tableIndex = 0; tableIndex < data.Tables.Count; tableIndex++)
            {
                // テーブル取得
                DataTable table = data.Tables[tableIndex];
                // Only Rows[0] of each table is written, and a table with no rows makes Rows[0]
                // throw. Keys are written one call at a time, so a failure partway leaves the
                // earlier keys already in the file.
                for (int colIndex = 0; colIndex < table.Columns.Count; colIndex++)
                {
                    uint resWritePrivateProfileString =
                        WritePrivateProfileString(
                            table.TableName,
                            table.Columns[colIndex].ColumnName,
                            table.Rows[0][colIndex].ToString(),
                            FilePath
                        );

                    // The API returns 0 on failure; writing stops at the first failing key with an
                    // IOException.
                    if (resWritePrivateProfileString == 0)
                    {
                        throw new IOException();
                    }
                }
            }
        }

        /// <summary>
        /// 設定された情報を指定したセクション・キーに設定する
        /// </summary>
        /// <param name="section">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="value">値</param>
        public override void WriteAppoint(string section, string key, string value)
        {

            // パスチェック
            if (!Directory.Exists(Path.GetDirectoryName(FilePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            }

            // Same rule as WriteAll: a 0 result from the API becomes an IOException. The file is
            // not checked for existence because the write creates it.
            if (WritePrivateProfileString(section, key, value, FilePath) == 0)
            {
                throw new IOException();
            }
        }
        #endregion
    }
}
