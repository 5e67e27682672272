/*
 * Writes timestamped rows to three kinds of CSV log (communication, operation and error) through
 * one static instance. Each public method first refreshes the file writer for its kind with
 * createInstance, then fills the four columns of the single row held in logData, and appends that
 * row through the matching CsvFileReadWriter. Communication writers are replaced when the day or
 * the TimeUtility.GetTimeQuarter value changes, and operation and error writers when the month
 * number changes. All exceptions are swallowed, so a logging failure never reaches the caller.
 */
using System;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;

using Omron.EasyKM.Library.Common.Utility;


namespace Omron.EasyKM.Library.Common.FileIO
{
    /// <summary>
    /// ログ出力クラス。<br />
    /// </summary>
    public class LogOutput
    {
        /// <summary>通信方向</summary>
        public enum ComDirection
        {
            Send,
            Receive
        }

        /// <summary>通信設定・通信測定</summary>
        public enum ComKind
        {
            Measure,
            Setting
        }

        # region メンバ変数

        private const string COL_DATE       = "Date";
        private const string COL_TIME       = "Time";
        private const string COL_DIVISION   = "Division";
        private const string COL_CONTENT    = "Content";

        /// <summary>
        /// The quoted separators stay literal instead of following the culture's separators. The
        /// time format gives values such as 13:05:09.042.
        /// </summary>
        private const string DATE_FORMAT    = "yyyy'/'MM'/'dd";
        private const string TIME_FORMAT    = "HH':'mm':'ss'.'fff";
        /// <summary>
        /// Division column layout: the first code in brackets and the second after it, for example
        /// "[S]SD" for a setting send or "[E]ER" for an error.
        /// </summary>
        private const string DIV_FORMAT     = "[{0}]{1}";

        private const string COM_0_MEASURE  = "M";
        private const string COM_0_SETTING  = "S";

        private const string COM_1_SEND     = "SD";
        private const string COM_1_RECEIVE  = "RD";

        /// <summary>
        /// Replaces the first division code when the logged method name ends in FormClosed.
        /// </summary>
        private const string OPE_0_UNLOAD   = "U";

        private const string OPE_1_DIV      = "EV";

        private const string ERR_0_DIV      = "E";

        private const string ERR_1_DIV      = "ER";

        /// <summary>
        /// Created when the class is first used. Its constructor builds the row and gets the file
        /// controller before any static method can run.
        /// </summary>
        private static LogOutput    instance = new LogOutput();
        /// <summary>
        /// Static, so a SetDateFormat call changes the date column of every log kind from then on.
        /// </summary>
        private static string       _dateFormat = DATE_FORMAT;

        /// <summary>
        /// File writers cached per log kind. createInstance replaces each one when its period ends.
        /// </summary>
        private CsvFileReadWriter   comInstance;
        private CsvFileReadWriter   opeInstance;
        private CsvFileReadWriter   errInstance;

        private FileController      controllerInstance;

        /// <summary>
        /// The time each writer was obtained, compared with the current time to decide whether to
        /// rotate.
        /// </summary>
        private DateTime            createTimeCom;
        private DateTime            createTimeOpe;
        private DateTime            createTimeErr;

        /// <summary>
        /// One table with one row. Every call overwrites all four columns of that row before
        /// writing it, so a row never carries values from an earlier call.
        /// </summary>
        private DataSet             logData;

        # endregion

        # region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private LogOutput()
        {
            createLogData();
            controllerInstance      = FileController.GetInstance(1);
        }

        # endregion

        # region 通信ログ出力

        /// <summary>
        /// 通信ログ出力メソッド
        /// </summary>
        /// <param name="kind">通信種別(通信設定・通信測定)</param>
        /// <param name="direction">送受信種別(送信・受信)</param>
        /// <param name="data">通信データ(バイト配列)</param>
        public static void Com(ComKind kind, ComDirection direction, Byte[] data)
        {
            // Hex-encodes each byte as two uppercase digits with no separator, so {0x0A, 0xFF} is
            // logged as "0AFF".
            StringBuilder sb = new StringBuilder("");

            foreach (byte b in data)
            {
                sb.Append(b.ToString("X2"));
            }

            Com(kind, direction, sb.ToString());
        }

        /// <summary>
        /// 通信ログ出力メソッド
        /// </summary>
        /// <param name="kind">通信種別(通信設定・通信測定)</param>
        /// <param name="direction">送受信種別(送信・受信)</param>
        /// <param name="data">通信データ(文字列)</param>
        public static void Com(ComKind kind, ComDirection direction, String data)
        {
            try
            {
                // Rotation happens before the row is filled, so the row goes into the file for the
                // current period.
                instance.createInstance(FileController.LogKind.Com);

                instance.logData.Tables[0].Rows[0][COL_DATE]    = DateTime.Now.ToString(_dateFormat);
                instance.logData.Tables[0].Rows[0][COL_TIME]    = DateTime.Now.ToString(TIME_FORMAT);

                instance.setCommunicationInfo(kind, direction, data);
                instance.comInstance.WriteAll(instance.logData, CsvFileReadWriter.WriteMode.Add);
            }
            catch { }
        }

        # endregion

        # region 操作ログ出力

        /// <summary>
        /// 操作ログ出力メソッド
        /// </summary>
        public static void Ope()
        {
            try
            {
                instance.createInstance(FileController.LogKind.Ope);

                // setOperationInfo reads two frames up the stack, which from here is the method
                // that called Ope. This overload must therefore be called directly by the method
                // being logged.
                instance.setOperationInfo("");
                ope();
            }
            catch { }
        }

        /// <summary>
        /// 操作ログ出力メソッド
        /// </summary>
        /// <param name="remarks">備考</param>
        public static void Ope(String remarks)
        {
            try
            {
                instance.createInstance(FileController.LogKind.Ope);

                instance.setOperationInfo(remarks);
                ope();
            }
            catch { }
        }

        /// <summary>
        /// 操作ログ出力メソッド(自動収集ログ用)
        /// </summary>
        /// <param name="className">クラス名</param>
        /// <param name="methodName">メソッド名</param>
        protected internal static void Ope(String className, String methodName)
        {
            Ope(className, methodName, "");
        }

        /// <summary>
        /// 操作ログ出力メソッド(自動収集ログ用)
        /// </summary>
        /// <param name="className">クラス名</param>
        /// <param name="methodName">メソッド名</param>
        /// <param name="remarks">備考</param>
        protected internal static void Ope(String className, String methodName, String remarks)
        {
            try
            {
                instance.createInstance(FileController.LogKind.Ope);

                // Uses the given names instead of the stack. The text after the last underscore,
                // with its first letter uppercased, becomes the code, so "button1_Click" gives
                // "[C]EV". Unlike setOperationInfo, FormClosed is not mapped to U. An empty suffix
                // makes Substring throw, and the row is then not written.
                String tmpMethodName    = methodName.Substring(methodName.LastIndexOf("_") + 1);

                instance.logData.Tables[0].Rows[0][COL_DIVISION]    = String.Format(DIV_FORMAT, tmpMethodName.Substring(0,1).ToUpper(), OPE_1_DIV);
                instance.logData.Tables[0].Rows[0][COL_CONTENT]     = String.Format("{0}:{1}:{2}", className, methodName, remarks);
                ope();
            }
            catch { }
        }

        /// <summary>
        /// 操作ログ出力メソッド
        /// </summary>
        private static void ope()
        {
            // Stamps the row with the current time and appends it to the operation log, so callers
            // must fill Division and Content first.
            instance.logData.Tables[0].Rows[0][COL_DATE]    = DateTime.Now.ToString(_dateFormat);
            instance.logData.Tables[0].Rows[0][COL_TIME]    = DateTime.Now.ToString(TIME_FORMAT);
            instance.opeInstance.WriteAll(instance.logData, CsvFileReadWriter.WriteMode.Add);
        }

        # endregion

        # region 異常ログ出力

        /// <summary>
        /// 異常ログ出力メソッド
        /// </summary>
        /// <param name="ex">発生した例外</param>
        public static void Err(Exception ex)
        {
            try
            {
                instance.createInstance(FileController.LogKind.Err);

                instance.logData.Tables[0].Rows[0][COL_DATE]        = DateTime.Now.ToString(_dateFormat);
                instance.logData.Tables[0].Rows[0][COL_TIME]        = DateTime.Now.ToString(TIME_FORMAT);
                instance.logData.Tables[0].Rows[0][COL_DIVISION]    = String.Format(DIV_FORMAT, ERR_0_DIV, ERR_1_DIV);
                // The content is the exception message, a tab, then the stack trace.
                instance.logData.Tables[0].Rows[0][COL_CONTENT]     = String.Format("{0}{2}{1}", ex.Message, ex.StackTrace, '\t');

                instance.errInstance.WriteAll(instance.logData, CsvFileReadWriter.WriteMode.Add);
            }
            catch { }
        }

        # endregion

        # region 以下プライベートメソッド

        /// <summary>
        /// CSVファイル読込み/書込みクラスのインスタンス作成
        /// </summary>
        /// <param name="type">出力先ファイルの種類</param>
        private void createInstance(FileController.LogKind type)
        {
            // Each case keeps the cached writer while its period is unchanged. Otherwise it asks
            // the controller for a writer for the current time. A null writer always triggers the
            // request.
            FileController ctrInstance  = controllerInstance;

            switch (type)
            {
                // 通信ログ
                case FileController.LogKind.Com:
                    {
                        if (comInstance != null)
                        {
                            DateTime cre    = DateTime.Now;

                            // 日付が替わっていない場合
                            if (cre.Date == createTimeCom.Date)
                            {
                                // 時刻が同一時間の15分単位範囲内の場合
                                if (TimeUtility.GetTimeQuarter(DateTime.Now) == TimeUtility.GetTimeQuarter(createTimeCom))
                                {
                                    break;
                                }
                            }
                        }

                        createTimeCom   = DateTime.Now;
                        comInstance     = (CsvFileReadWriter)ctrInstance.GetLogFileInstance(FileController.LogKind.Com, createTimeCom);

                        break;
                    }

                // 操作ログ
                case FileController.LogKind.Ope:
                    {
                        if (opeInstance != null)
                        {
                            DateTime cre    = DateTime.Now;

                            // 年月が替わっていない場合
                            if (cre.Month == createTimeOpe.Month)
                            {
                                // Only the month number is compared; the year is not part of the
                                // check.
                                break;
                            }
                        }

                        createTimeOpe   = DateTime.Now;
                        opeInstance     = (CsvFileReadWriter)ctrInstance.GetLogFileInstance(FileController.LogKind.Ope, createTimeOpe);
                        
                        break;
                    }

                // 異常ログ
                case FileController.LogKind.Err:
                    {
                        if (errInstance != null)
                        {
                            // 年月が替わっていない場合
                            if (DateTime.Now.Month == createTimeErr.Month)
                            {
                                break;
                            }
                        }

                        createTimeErr   = DateTime.Now;
                        errInstance     = (CsvFileReadWriter)ctrInstance.GetLogFileInstance(FileController.LogKind.Err, createTimeErr);
                        
                        break;
                    }
            }
        }

        /// <summary>
        /// 操作情報セットメソッド
        /// </summary>
        /// <param name="remarks">備考</param>
        private void setOperationInfo(String remarks)
        {
            // Frame 0 is this method and frame 1 is the public Ope overload, so frame 2 is the
            // method that called Ope.
            StackFrame  stackFrame      = new StackFrame(2);
            String      className       = stackFrame.GetMethod().DeclaringType.Name;
            String      methodName      = stackFrame.GetMethod().Name;

            // Takes the text after the last underscore. A name with no underscore is used whole,
            // because LastIndexOf returns -1.
            String      tmpMethodName   = methodName.Substring(methodName.LastIndexOf("_") + 1);

            // A FormClosed handler is logged as U and any other method as its first letter
            // uppercased. For example, "Form1_FormClosed" gives "[U]EV" and "btnOk_Click" gives
            // "[C]EV".
            if (tmpMethodName == "FormClosed")
            {
                tmpMethodName = OPE_0_UNLOAD;
            }
            else
            {
                tmpMethodName   = tmpMethodName.Substring(0, 1).ToUpper();
            }

            instance.logData.Tables[0].Rows[0][COL_DIVISION]    = string.Format(DIV_FORMAT, tmpMethodName, OPE_1_DIV);
            instance.logData.Tables[0].Rows[0][COL_CONTENT]     = String.Format("{0}:{1}:{2}", className, methodName, remarks);
        }

        /// <summary>
        /// 通信情報セットメソッド
        /// </summary>
        /// <param name="kind">通信種別(通信設定・通信測定)</param>
        /// <param name="direction">送受区分(送信・受信)</param>
        /// <param name="data">通信データ(文字列)</param>
        private void setCommunicationInfo(ComKind kind, ComDirection direction, String data)
        {
            // These stay empty for an undefined enum value, which produces "[]" in the division.
            String div0     = "";
            String div1     = "";

            switch (kind)
            {
                case ComKind.Measure:
                    {
                        div0    = COM_0_MEASURE;

                        break;
                    }

                case ComKind.Setting:
                    {
                        div0    = COM_0_SETTING;

                        break;
                    }
            }

            switch (direction)
            {
                case ComDirection.Send:
                    {
                        div1    = COM_1_SEND;

                        break;
                    }

                case ComDirection.Receive:
                    {
                        div1    = COM_1_RECEIVE;

                        break;
                    }
            }

            instance.logData.Tables[0].Rows[0][COL_DIVISION]    = String.Format(DIV_FORMAT, div0, div1);
            instance.logData.Tables[0].Rows[0][COL_CONTENT]     = data;
        }

        /// <summary>
        /// ログ情報を格納するデータセットの生成
        /// </summary>
        private void createLogData()
        {
            DataSet     logData     = new DataSet();
            DataTable   logTable    = new DataTable("logData");

            logTable.Columns.Add(COL_DATE);
            logTable.Columns.Add(COL_TIME);
            logTable.Columns.Add(COL_DIVISION);
            logTable.Columns.Add(COL_CONTENT);

            // The single row that every log call overwrites and writes.
            logTable.Rows.Add(logTable.NewRow());

            logData.Tables.Add(logTable);
            this.logData    = logData;
        }

        /// <summary>
        /// Null or empty restores the default, and any other string is used as given. A format that
        /// ToString rejects makes every later log call throw inside its try, so no rows are
        /// written.
        /// </summary>
        public static void SetDateFormat(String dateFormat)
        {
            if (String.IsNullOrEmpty(dateFormat))
            {
                _dateFormat = DATE_FORMAT;
            }
            else
            {
                _dateFormat = dateFormat;
            }
        }

        # endregion
    }
}
