/*
 * Reads and writes delimited text as DataSets. ReadAll parses the whole file with ReadRecord into
 * one DataTable, optionally taking column names from the first record and widening the table when
 * a later record has more fields. WriteAll writes each table of a DataSet as CR LF-ended rows,
 * joining fields with the configured delimiter and quoting them through CheckField. It adds a
 * header row according to ExistTitle, UseTitleList, the write mode, the file size and WriteColumn.
 * One StreamWriter field is shared across WriteAll calls; with KeepStreamWriter set it stays open
 * until StreamWriterClose is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;

namespace Omron.EasyKM.Library.Common.FileIO
{
    /// <summary>
    /// カンマ区切りテキストファイル(CSV)の読み書きを行うクラスです。
    /// </summary>
    public class CsvFileReadWriter : AbstractFileReadWriter 
    {
        /// <summary>
        /// 項目区切り記号として使用する記号の固定値
        /// </summary>
        public enum DelimiterType: int
        {
            /// <summary>カンマ</summary>
            Camma       = 0,
            /// <summary>スペース</summary>
            Space       = 1,
            /// <summary>タブ</summary>
            Tab         = 2,
        }

        /// <summary>
        /// データ出力書式の固定値
        /// </summary>
        public enum WriteMode: int
        {
            /// <summary>ファイル末尾に追記</summary>
            Add             = 0,
            /// <summary>すべてのデータ上書き</summary>
            OverWrite       = 1,
        }

        #region メンバ変数
        
        /// <summary>項目区切り記号</summary>
        private DelimiterType _delimiter;
        /// <summary>項目タイトル行の有無</summary>
        private bool _existTitle;
        /// <summary>WriteMode.Add書き込み時、項目ヘッダー行出力可否</summary>
        private bool _writeColumn;
        /// <summary>項目ヘッダーをリストで設定するか否か</summary>
        private bool _useTitleList;
        /// <summary>項目ヘッダーリスト</summary>
        private List<string> _titleList;

        #endregion

        // StreamWriter関係のメンバー
        private StreamWriter sw;
        /// <summary>Streamを開きっぱなしにするか否か</summary>
        private bool _keepStreamWriter;
 
        #region プロパティ定義

        /// <summary>
        /// 項目区切り記号を取得、または設定します。
        /// </summary>
        public DelimiterType Delimiter
        {
            // Used only when writing, through GetDelimiterString; ReadRecord always splits on
            // commas.
            get { return _delimiter; }
            set { _delimiter = value; }
        }

        /// <summary>
        /// 項目タイトル行の有無を取得、または設定します。
        /// </summary>
        public bool ExistTitle
        {
            // When reading, true makes the first record the column names. When writing, false
            // suppresses every header row whatever the other settings.
            get { return _existTitle; }
            set { _existTitle = value; }
        }

        /// <summary>
        /// WriteMode.Add書き込み時、項目ヘッダー行出力可否を取得、または設定します。
        /// </summary>
        public bool WriteColumn
        {
            // Consulted only in Add mode on a non-empty file, where true writes the header again
            // before the newly appended rows.
            get { return _writeColumn; }
            set { _writeColumn = value; }
        }

        /// <summary>
        /// Streamを開きっぱなしにするか否かを取得、または設定します。
        /// </summary>
        public bool KeepStreamWriter
        {
            // Checked at the end of each WriteAll. When true, the writer is left open for the next
            // call and must later be closed with StreamWriterClose.
            get { return _keepStreamWriter; }
            set { _keepStreamWriter = value; }
        }

        /// <summary>
        /// 項目ヘッダーをリストで設定するか否かを取得、または設定します。
        /// </summary>
        public bool UseTitleList
        {
            // When true and ExistTitle is set, header text comes from TitleList instead of column
            // captions. TitleList must then hold exactly one entry per column, or WriteAll throws
            // IOException.
            get { return _useTitleList; }
            set { _useTitleList = value; }
        }

        /// <summary>
        /// 項目ヘッダーリストを取得、または設定します。
        /// </summary>
        public List<string> TitleList
        {
            // Null unless set here or through the six-argument constructor. With UseTitleList and
            // ExistTitle on, a null list makes WriteAll throw NullReferenceException at its Count
            // check.
            get { return _titleList; }
            set { _titleList = value; }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// CsvFileReadWriterクラスのインスタンスを初期化します。
        /// </summary>
        public CsvFileReadWriter()
        {
            // All constructors share these defaults: comma delimiter, no header row, no repeated
            // header and captions as header text. KeepStreamWriter stays false, so each WriteAll
            // closes its writer.
            this.Delimiter = DelimiterType.Camma;
            this.ExistTitle = false;
            this.WriteColumn = false;
            this.UseTitleList = false;
        }

        /// <summary>
        /// 指定のファイルを対象としてインスタンスを初期化します。
        /// </summary>
        /// <param name="filePath">ファイル相対パス</param>
        public CsvFileReadWriter(string filePath)
            : base(filePath)
        {
            this.Delimiter = DelimiterType.Camma;
            this.ExistTitle = false;
            this.WriteColumn = false;
            this.UseTitleList = false;
        }

        /// <summary>
        /// 指定のファイルを対象としてインスタンスを初期化します。
        /// </summary>
        /// <param name="filePath">ファイル相対パス</param>
        /// <param name="code">文字コード</param>
        public CsvFileReadWriter(string filePath, Encoding code)
            : base(filePath, code)
        {
            this.Delimiter = DelimiterType.Camma;
            this.ExistTitle = false;
            this.WriteColumn = false;
            this.UseTitleList = false;
        }

        /// <summary>
        /// 指定のファイルを対象としてインスタンスを初期化します。
        /// </summary>
        /// <param name="filePath">ファイル相対パス</param>
        /// <param name="code">文字コード</param>
        /// <param name="delimiter">区切り記号</param>
        public CsvFileReadWriter(string filePath, Encoding code, DelimiterType delimiter)
            : base(filePath, code)
        {
            this.Delimiter = delimiter;
            this.ExistTitle = false;
            this.WriteColumn = false;
            this.UseTitleList = false;
        }

        /// <summary>
        /// 指定のファイルを対象としてインスタンスを初期化します。
        /// </summary>
        /// <param name="filePath">ファイル相対パス</param>
        /// <param name="code">文字コード</param>
        /// <param name="delimiter">区切り記号</param>
        /// <param name="existTitle">ヘッダー項目名含有の有無</param>
        public CsvFileReadWriter(string filePath, Encoding code, DelimiterType delimiter, bool existTitle)
            : base(filePath, code)
        {
            this.Delimiter = delimiter;
            this.ExistTitle = existTitle;
            this.WriteColumn = false;
            this.UseTitleList = false;
        }

        /// <summary>
        /// 指定のファイルを対象としてインスタンスを初期化します。
        /// </summary>
        /// <param name="filePath">ファイル相対パス</param>
        /// <param name="code">文字コード</param>
        /// <param name="delimiter">区切り記号</param>
        /// <param name="existTitle">ヘッダー項目名含有の有無</param>
        /// <param name="useTitleList">ヘッダー項目名をリストで渡すか否か</param>
        /// <param name="titleList">ヘッダー項目名リスト</param>
        public CsvFileReadWriter(string filePath, Encoding code, DelimiterType delimiter, bool existTitle, bool useTitleList, List<string> titleList)
            : base(filePath, code)
        {
            // Only this constructor sets TitleList; it stores the caller's list reference.
            this.Delimiter = delimiter;
            this.ExistTitle = existTitle;
            this.WriteColumn = false;
            this.UseTitleList = useTitleList;
            this.TitleList = titleList;
        }

        #endregion
 
        #region 読込み処理を行うメソッド

        /// <summary>
        /// ファイルから全てのデータの読込みを行います
        /// </summary>
        /// <returns>読み込んだデータ</returns>
        public override DataSet ReadAll()
        {
            //DataSetインスタンスを作成する
            DataSet dataSet = new DataSet();

            //ファイルを読み込み、StreamReaderを作成
            using (FileStream fs = new FileStream(this.FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(fs))
            {
                //一時格納用変数
                string line = string.Empty;
                // Records are split on commas outside double quotes. A quoted field keeps its
                // commas and line breaks, and doubled quotes inside it become one quote.
                string[] values = null;

                //テーブルを追加する
                DataTable dataTable = dataSet.Tables.Add();
                // The file is opened with FileMode.Open, so a missing file throws
                // FileNotFoundException. FileShare.ReadWrite lets it be read while a writer such
                // as a kept-open sw holds it. An empty file yields one table with no columns and
                // no rows.
                if (!reader.EndOfStream)
                {
                    if (ExistTitle)
                    {
                        values = ReadRecord(reader);
                        //項目名行を生成する
                        foreach (string item in values)
                        {
                            // Each field of the first record becomes a column name; a repeated
                            // name makes Columns.Add throw DuplicateNameException.
                            dataTable.Columns.Add(item);
                        }
                    }
                }
                // EndOfStream is tested before each record, so the line break after the last
                // record does not add an empty row.
                while (!reader.EndOfStream)
                {
                    //コンマ文区切りで分割して配列に格納する
                    values = ReadRecord(reader);
                    //配列の要素数を調整する
                    if (dataTable.Columns.Count < values.Length)
                    {
                        // This widens the table to the longest record so far. With 3 columns and a
                        // 5-field record, ct is 3 and two unnamed columns are added; earlier rows
                        // hold DBNull in them.
                        int ct = dataTable.Columns.Count;
                        for (int i = 0; i < (values.Length - ct) ; i++)
                        {
                            dataTable.Columns.Add(new DataColumn());
                        }
                    }
                    
                    //行を追加する
                    DataRow row = dataTable.NewRow();
                    int j = 0;
                    // Fields are copied by position over every column, so each record needs at
                    // least as many fields as the table has columns. A shorter record, such as a
                    // blank line in a multi-column file, makes values[j] throw
                    // IndexOutOfRangeException.
                    foreach (DataColumn column in dataTable.Columns)
                    {
                        row[j] = values[j];
                        j++;
                    }
                    dataTable.Rows.Add(row);
                }
            }
            // The result always holds exactly one table.
            return dataSet;
        }

        /// <summary>
        /// 想定データファイルから指定データへの参照を行います
        /// </summary>
        /// <param name="key1">条件キー1</param>
        /// <param name="key2">条件キー2</param>
        public override string ReadAppoint(string key1, string key2)
        {
            // Keyed lookup is not offered by this reader; every call throws NotSupportedException.
            throw new NotSupportedException();
        }

        #endregion

        #region 書込み処理を行うメソッド

        /// <summary>
        /// ファイルへの書込みを行います。デフォルトではAdd(追加)モード
        /// </summary>
        /// <param name="data">書込みを行うデータ</param>
        public override void WriteAll(DataSet data)
        {
            // Defaults to appending; header and writer rules are those of the two-argument
            // overload.
            WriteAll(data, WriteMode.Add);
        }

        /// <summary>
        /// ファイルへの書込みを行います。
        /// </summary>
        /// <param name="data">書込みを行うデータ</param>
        /// <param name="type">書込みモード</param>
        public void WriteAll(DataSet data, WriteMode type)
        {
            bool append = true;

            // Any mode value other than the two listed keeps append true.
            switch (type)
            {
                case WriteMode.Add:
                    append = true;
                    break;
                case WriteMode.OverWrite:
                    append = false;
                    break;
            }

            // フォルダが存在しない場合
            if (!Directory.Exists(Path.GetDirectoryName(FilePath)))
            {
                // The parent folder of FilePath is created if absent, and a failure reaches the
                // caller before any writer is opened.
                try
                {
                    // 新規にフォルダを作成する
                    Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                }
                catch (Exception e)
                {
                    throw e;
                }
            }

            // StreamWriterインスタンスを作成する
            if (sw == null)
            {
                // A writer kept open from an earlier call is reused as is, so the mode passed now
                // neither truncates nor reopens the file. Only the first call after a close
                // chooses between appending and overwriting.
                sw = new StreamWriter(this.FilePath, append, System.Text.Encoding.GetEncoding(GetCharacterCodeString()));
            }

            // Tables are written one after another into the same file, and each gets its own
            // header decision.
            for (int i = 0; i < data.Tables.Count; ++i)
            {
                DataTable dataTable = data.Tables[i];
                int columnCount = dataTable.Columns.Count;
                int columnMaxIndex = columnCount - 1;
                string sepString = GetDelimiterString();
                FileInfo inf = new FileInfo(this.FilePath);
                // The size is read from disk for each table, so text already handed to sw but not
                // yet flushed is not counted.
                long fileSize = inf.Length;     //ファイルのByte数
                
                if (this.ExistTitle)
                {
                    if (_useTitleList)
                    {
                        // On a mismatch, the writer is closed even when KeepStreamWriter is set,
                        // which flushes tables already written in this call. IOException is then
                        // thrown before any of this table's output.
                        if (_titleList.Count != columnCount)
                        {
                            //StreamWriterのインスタンスを破棄する
                            if (sw != null)
                            {
                                sw.Close();
                                sw.Dispose();
                                sw = null;
                            }

                            throw new IOException();
                        }
                    }
                    // With ExistTitle on, the header choice is as follows. Appending to an empty
                    // file writes it. Appending to a non-empty file writes it only when
                    // WriteColumn is true. Overwriting always writes it.
                    if (append)
                    {
                        // ファイルが空の場合
                        if (fileSize == 0)
                        {
                            // ヘッダーを出力する
                            for (int j = 0; j < columnCount; j++)
                            {
                                string head = string.Empty;
                                if(UseTitleList)
                                {
                                    head = TitleList[j];
                                }
                                else
                                {
                                    // Caption returns the column name when no caption was set, so
                                    // names read by ReadAll come back as headers.
                                    head = dataTable.Columns[j].Caption;
                                }
                                // Header text gets the same quoting as data fields.
                                head = this.CheckField(head);

                                sw.Write(head);

                                // The separator goes between fields and CR LF after the last one,
                                // so a table with no columns writes no header line at all.
                                if (j < columnMaxIndex)
                                {
                                    sw.Write(sepString);
                                }
                                else
                                {
                                    sw.Write("\r\n");
                                }
                            }
                        }
                        else if(WriteColumn)
                        {
                            // 加えて、項目行も出力する
                            for (int j = 0; j < columnCount; j++)
                            {
                                string head = string.Empty;
                                if (UseTitleList)
                                {
                                    head = TitleList[j];
                                }
                                else
                                {
                                    head = dataTable.Columns[j].Caption;
                                }
                                head = this.CheckField(head);

                                sw.Write(head);

                                if (j < columnMaxIndex)
                                {
                                    sw.Write(sepString);
                                }
                                else
                                {
                                    sw.Write("\r\n");
                                }
                            }
                        }
                    }
                    else
                    {
                        // ヘッダーを出力する
                        for (int j = 0; j < columnCount; j++)
                        {
                            string head = string.Empty;
                            if (UseTitleList)
                            {
                                head = TitleList[j];
                            }
                            else
                            {
                                head = dataTable.Columns[j].Caption;
                            }
                            head = this.CheckField(head);
                            sw.Write(head);

                            if (j < columnMaxIndex)
                            {
                                sw.Write(sepString);
                            }
                            else
                            {
                                sw.Write("\r\n");
                            }
                        }
                    }
                }


                // データを出力する
                foreach (DataRow row in dataTable.Rows)
                {
                    for (int j = 0; j < columnCount; j++)
                    {
                        // DBNull values become empty text, since DBNull.ToString returns an empty
                        // string.
                        string field = row[j].ToString();
                        field = this.CheckField(field);
                        sw.Write(field);

                        if (j < columnMaxIndex)
                        {
                            sw.Write(sepString);
                        }
                    }
                    // Unlike the header, every row gets a line break, so each row of a zero-column
                    // table is written as an empty line.
                    sw.Write("\r\n");
                }
            }

            // The flush puts this call's output into the file even when the writer stays open.
            sw.Flush();

            //StreamWriterのインスタンスを破棄する
            if(!_keepStreamWriter && sw != null)
            {
                // Once closed, the next WriteAll opens a new writer with the mode it is given.
                sw.Close();
                sw.Dispose();
                sw = null;
            }
        }

        /// <summary>
        /// 過去データファイルへの指定データの書込みを行います
        /// </summary>
        /// <param name="key1">条件キー1</param>
        /// <param name="key2">条件キー2</param>
        /// <param name="value">書込みを行うデータ</param>
        public override void WriteAppoint(string key1, string key2, string value)
        {
            // Keyed writing is not offered; every call throws NotSupportedException.
            throw new NotSupportedException();
        }
        #endregion

        #region 共通関数定義

        /// <summary>
        /// 1レコード分を読み込み、項目に分割します
        /// </summary>
        private static string[] ReadRecord(StreamReader reader)
        {
            // Reads one record character by character, so quoted fields may span lines. For the
            // input a,"b,""c""",d it returns a, b,"c" and d.
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool inQuotes = false;
            int c;
            while ((c = reader.Read()) != -1)
            {
                char ch = (char)c;
                // A quote starts quoting only as the first character of a field; elsewhere, as in
                // ab"c, it is kept as text.
                if (inQuotes)
                {
                    if (ch == '"')
                    {
                        // Inside quotes, a doubled quote yields one quote and a single quote ends
                        // quoting. Text after the closing quote is still appended, so "ab"cd gives
                        // abcd.
                        if (reader.Peek() == '"') { field.Append('"'); reader.Read(); }
                        else inQuotes = false;
                    }
                    else field.Append(ch);
                }
                else if (ch == '"' && field.Length == 0) inQuotes = true;
                else if (ch == ',') { fields.Add(field.ToString()); field.Length = 0; }
                else if (ch == '\r' || ch == '\n')
                {
                    // CR LF counts as one break; a lone CR or LF also ends the record.
                    if (ch == '\r' && reader.Peek() == '\n') reader.Read();
                    break;
                }
                else field.Append(ch);
            }
            // The last field is always added, so an empty line gives one empty field and a line
            // with n commas gives n+1 fields. End of stream ends the record the same way a line
            // break does.
            fields.Add(field.ToString());
            return fields.ToArray();
        }

        /// <summary>
        ///  文字列のフィールドに「”(二重引用符)」,「,(コンマ)」,「\r」,「\n」が含まれる場合、または前後に空白・タブがある場合は「"」(二重引用符)で囲む
        /// </summary>
        /// <param name="field">書込みを行う文字列データ</param>
        /// <returns>書込み用に変換した文字列</returns>
        private string CheckField(string field)
        {
            // A null field throws NullReferenceException at the first IndexOf; data fields come
            // from ToString, and headers from captions or TitleList entries.
            string tempField = field;

            // Text holding a quote, comma, CR or LF, or starting or ending with a space or tab, is
            // quoted. Other text, including the empty string, is returned unchanged.
            if (tempField.IndexOf('"') != -1 ||
                tempField.IndexOf(',') != -1 ||
                tempField.IndexOf('\r') != -1 ||
                tempField.IndexOf('\n') != -1 ||
                tempField.StartsWith(" ") ||
                tempField.StartsWith("\t") ||
                tempField.EndsWith(" ") ||
                tempField.EndsWith("\t"))
            {
                // Inner quotes are doubled before wrapping, so say "hi" becomes "say ""hi""".
                if (tempField.IndexOf('"') != -1)
                {
                    //二重引用符を二重引用符２つにエスケープ
                    tempField = tempField.Replace("\"", "\"\"");
                }
                //フィールドを二重引用符で囲む
                tempField = "\"" + tempField + "\"";
            }

            return tempField;
        }
        
        /// <summary>
        /// 区切り文字列取得を行います
        /// </summary>
        private string GetDelimiterString()
        {
            string strDelimiter = ",";
            // Any DelimiterType value outside the three cases keeps the comma set above.
            switch (this.Delimiter)
            {
                case DelimiterType.Camma:
                    strDelimiter = ",";
                    break;
                case DelimiterType.Space:
                    strDelimiter = " ";
                    break;
                case DelimiterType.Tab:
                    strDelimiter = "\t";
                    break;
            }
            
            return strDelimiter;
        }

        /// <summary>
        /// 開いたままのStreamWriterを閉じます
        /// </summary>
        public void StreamWriterClose()
        {
            // This does nothing when no writer is open, so it may follow a WriteAll that already
            // closed its writer.
            if(sw != null)
            {
                //StreamWriterのインスタンスを破棄する
                sw.Close();
                sw.Dispose();
                sw = null;
            }
        }
        #endregion
    }
}
