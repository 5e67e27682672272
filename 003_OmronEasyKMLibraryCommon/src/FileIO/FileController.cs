/*
 * Builds the file paths the program reads and writes, and returns each one wrapped in a
 * reader/writer: XML and INI settings, received measurement CSVs, summary CSVs, report and
 * occasion CSVs, logging CSVs and space-delimited logs. Most paths sit under the user's
 * application-data folder, in a two-digit profile subfolder such as "01". Callers obtain the
 * shared instance through GetInstance; the first call loads the profile's KMInf and KMNet INI
 * files, adds any missing tables, columns and defaults, writes them back, then sets the locale
 * from APP_SETTINGS. Each path getter picks a format constant by kind and cycle and fills in the
 * unit, terminal or circuit number and the date. FileDelete removes files whose names carry a date
 * older than a retention day count, and RcvFileCopy copies the day's received files to another
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Data;
using System.Globalization;
using Omron.EasyKM.Library.Common.Utility;


namespace Omron.EasyKM.Library.Common.FileIO
{
    /// <summary>
    /// ファイル操作クラス
    /// </summary>
    /// <remarks>取り扱うファイルの内容やフォーマットは、下記による。
    /// 　正会員機器マニュアル 7. ファイル形式、R7．CSV形式ファイルの内容
    /// </remarks>
    public class FileController
    {
        #region 定数・列挙型

        #region フォルダ
        /// <summary>アプリケーションフォルダ</summary>
        private const string APP_FOLDER = "EasyKM Manager";
        /// <summary>受信データ用フォルダ</summary>
        private const string RCV_FOLDER = "RCV";
        /// <summary>集計データ用フォルダ</summary>
        private const string SUM_FOLDER = "SUM";
        /// <summary>ログデータ用フォルダ</summary>
        private const string LOG_FOLDER = "LOG";
        #endregion

        #region 設定ファイル
        /// <summary>各国語ファイル</summary>
        private const string LANG_FILE = "LanguageSetting_{0}.XML";
        /// <summary>各国語ファイル</summary>
        private const string DEFAULT_LANG = "en";
        /// <summary>設定ファイル：回線設定</summary>
        private const string KM_SET_FILE_LINEUP = "KMSetup_LineUp.XML";
        /// <summary>設定ファイル：動作パラメータ設定</summary>
        private const string KM_SET_FILE_PARAM = "KMSetup_Param.XML";
        /// <summary>設定ファイル：アドレスマップ</summary>
        private const string KM_SET_FILE_ADDRMAP = "KMSetup_AddrMap.XML";
        /// <summary>設定ファイル：ステータスマップ</summary>
        private const string KM_SET_FILE_STSMAP = "KMSetup_StsMap.XML";
        /// <summary>設定ファイル：Dフレーム標準パラメータ</summary>
        private const string KM_SET_FILE_DFRAMESTD = "KMSetup_DFrameStd.XML";
        /// <summary>設定ファイル：Dフレーム拡張パラメータ</summary>
        private const string KM_SET_FILE_DFRAMEEXT = "KMSetup_DFrameExt.XML";

		/// <summary>詳細設定ファイル</summary>
		private const string APP_INF_FILE = "EasyKMInf.INI";
		/// <summary>設定ファイル：通信設定</summary>
		private const string NET_INF_FILE = "EasyKMNet.INI";
        #endregion

        #region 受信データファイル
        /// <summary>受信データファイル（単位・単サーキット）</summary>
        private const string SINGLE_UNIT_RCV_FILE = "UI{0:D2}{1:yyMMdd}.CSV";
        /// <summary>受信データファイル（単位・マルチサーキット）</summary>
        private const string MULTI_UNIT_RCV_FILE = "UI{0:D2}{1:D2}-{2:yyMMdd}.CSV";
        #endregion

        #region 単位集計ファイル
        /// <summary>集計データファイル（単位・単サーキット・１日）</summary>
        private const string SINGLE_UNIT_R_FILE = "UR{0:D2}{1:yyMMdd}.CSV";
        /// <summary>集計データファイル（単位・マルチサーキット・１日）</summary>
        private const string MULTI_UNIT_R_FILE = "UR{0:D2}{1:D2}-{2:yyMMdd}.CSV";
        /// <summary>集計データファイル（単位・単サーキット・30分）</summary>
        private const string SINGLE_UNIT_M_FILE = "UM{0:D2}{1:yyMM}.CSV";
        /// <summary>集計データファイル（単位・マルチサーキット・30分）</summary>
        private const string MULTI_UNIT_M_FILE = "UM{0:D2}{1:D2}-{2:yyMM}.CSV";
        /// <summary>集計データファイル（単位・単サーキット・1時間）</summary>
        private const string SINGLE_UNIT_H_FILE = "UH{0:D2}{1:yyMM}.CSV";
        /// <summary>集計データファイル（単位・マルチサーキット・1時間）</summary>
        private const string MULTI_UNIT_H_FILE = "UH{0:D2}{1:D2}-{2:yyMM}.CSV";
        /// <summary>集計データファイル（単位・単サーキット・1日）</summary>
        private const string SINGLE_UNIT_D_FILE = "UD{0:D2}{1:yyMM}.CSV";
        /// <summary>集計データファイル（単位・マルチサーキット・1日）</summary>
        private const string MULTI_UNIT_D_FILE = "UD{0:D2}{1:D2}-{2:yyMM}.CSV";
        #endregion

        #region グループ集計ファイル
        /// <summary>集計データファイル（グループ・１日）</summary>
        private const string GRP_R_FILE = "GR{0:D2}{1:yyMMdd}.CSV";

        /// <summary>集計データファイル（グループ・30分）</summary>
        private const string GRP_M_FILE = "GM{0:D2}{1:yyMM}.CSV";

        /// <summary>集計データファイル（グループ・1時間）</summary>
        private const string GRP_H_FILE = "GH{0:D2}{1:yyMM}.CSV";

        /// <summary>集計データファイル（グループ・１日）</summary>
        private const string GRP_D_FILE = "GD{0:D2}{1:yyMM}.CSV";
        #endregion

        #region 都度出力データファイル
        /// <summary>都度出力データ（KM100）ファイル</summary>
        private const string KM100_RCV_FILE = "KM100_{0:D2}{1:yyMMdd}.CSV";
        /// <summary>都度出力データ（KM50だが引数がある）分ファイル</summary>
        private const string KM50_SOME_5M_FILE = "KM50M_{0:D2}{1:yyMMdd}.CSV";
        /// <summary>都度出力データ（KM50だが引数がある）時ファイル</summary>
        private const string KM50_SOME_1H_FILE = "KM50H_{0:D2}{1:yyMMdd}.CSV";
        /// <summary>都度出力データ（KM50だが引数がある）日ファイル</summary>
        private const string KM50_SOME_1D_FILE = "KM50D_{0:D2}{1:yyMMdd}.CSV";
        /// <summary>都度出力データ（KM50だが引数がある）月ファイル</summary>
        private const string KM50_SOME_1T_FILE = "KM50T_{0:D2}{1:yyMM}.CSV";
        /// <summary>都度出力データ（KM50だが引数がある）最大値分ファイル</summary>
        private const string KM50_SOME_Z_FILE = "KM50Z_{0:D2}{1:yyMMdd}.CSV";
        /// <summary>都度出力データ（KM50だが引数がある）警告履歴ファイル</summary>
        private const string KM50_SOME_W_FILE = "KM50W_{0:D2}{1:yyMMdd}.CSV";
        #endregion

        #region 出力データファイル
        /// <summary>単位１日レポートファイル</summary>
        private const string PER_DAY_REGULAR_FILE = "DRU{0:D2}{2:yyMMdd}.CSV";
        /// <summary>単位30分レポートファイル</summary>
        private const string PER_DAY_30M_FILE = "DMU{0:D2}{2:yyMMdd}.CSV";
        /// <summary>単位１時間レポートファイル</summary>
        private const string PER_DAY_1H_FILE = "DHU{0:D2}{2:yyMMdd}.CSV";

        /// <summary>単位(KM1KE1)１日レポートファイル</summary>
        private const string PER_KM1KE1_DAY_REGULAR_FILE = "DRU{0:D2}{1:D2}_{2:yyMMdd}.CSV";
        /// <summary>単位(KM1KE1)30分レポートファイル</summary>
        private const string PER_KM1KE1_DAY_30M_FILE = "DMU{0:D2}{1:D2}_{2:yyMMdd}.CSV";
        /// <summary>単位(KM1KE1)１時間レポートファイル</summary>
        private const string PER_KM1KE1_DAY_1H_FILE = "DHU{0:D2}{1:D2}_{2:yyMMdd}.CSV";

        /// <summary>グループ１日レポートファイル</summary>
        private const string GRP_DAY_REGULAR_FILE = "DRG{0:D2}{2:yyMMdd}.CSV";
        /// <summary>グループ30分レポートファイル</summary>
        private const string GRP_DAY_30M_FILE = "DMG{0:D2}{2:yyMMdd}.CSV";
        /// <summary>グループ１時間レポートファイル</summary>
        private const string GRP_DAY_1H_FILE = "DHG{0:D2}{2:yyMMdd}.CSV";

        /// <summary>単位レポートファイル</summary>
        private const string PER_MON_REPORT = "MU{0:D2}{2:yyMM}.CSV";
        /// <summary>単位(KM1KE1)レポートファイル</summary>
        private const string PER_KM1KE1_MON_REPORT = "MU{0:D2}{1:D2}_{2:yyMMdd}.CSV";
        /// <summary>グループレポートファイル</summary>
        private const string GRP_MON_REPORT = "MG{0:D2}{2:yyMM}.CSV";

        /// <summary>ロギングデータファイル</summary>
        private const string LOGGING_FILE = "UL{0:D2}{1:yyMMddHHmmss}.CSV";
        #endregion

        #region ログファイル
        /// <summary>通信ログファイル</summary>
        private const string LOG_COM_FILE = "Communication_{0:yyMMdd}Q{1}.LOG";
        /// <summary>操作ログファイル</summary>
        private const string LOG_OPE_FILE = "Operation_{0:yyMM}.LOG";
        /// <summary>データログファイル</summary>
        private const string LOG_ERR_FILE = "Error_{0:yyMM}.LOG";
        #endregion

        #region 特定ファイル判別用
        /// <summary>受信データファイル（単位・単サーキット）システム日付</summary>
        private const string UNIT_RCV_SYSDATE_FILE = "UI.*{0:yyMMdd}";
        /// <summary>システム日付比較用フォーマット</summary>
        private const string SYSDATE_FORMAT = "{0:yyMMdd}";
        /// <summary>受信データファイル（単位・単サーキット）指定日付より古い</summary>
        private const string UNIT_RCV_BEFORE_SYSDATE_FILE = "UI..{0}";
		#endregion

        #region 列挙型
        /// <summary>設定ファイルの種類</summary>
        public enum ConfigKind : int
        {
            /// <summary>
            /// Only Lang resolves its file name through Locale, with a fallback chain; the XML
            /// kinds below map to fixed file names in the base folder.
            /// </summary>
            Lang = 0,
            KMSetup_LineUp = 1,
            KMSetup_Param = 2,
            KMSetup_AddrMap = 3,
            KMSetup_StsMap = 4,
            KMSetup_DFrameStd = 5,
            KMSetup_DFrameExt = 6,
            /// <summary>
            /// KMInf and KMNet are the only kinds stored inside the profile subfolder, so their
            /// path changes whenever _profileNo changes.
            /// </summary>
            KMInf = 7,
            KMNet = 8,
        }

        /// <summary>周期区分</summary>
        public enum CycleKind : int
        {
            /// <summary>
            /// Regular selects the day-named files (R prefix, yyMMdd), while Min30, Hour1 and Day1
            /// select month-named summary files (M, H, D prefixes, yyMM); the report getter maps
            /// them differently.
            /// </summary>
            Regular = 0,
            Min30 = 1,
            Hour1 = 2,
            Day1 = 3,
        }

        /// <summary>削除対象ファイルの種類</summary>
        public enum FileKind : int
        {
            /// <summary>
            /// Each kind picks both the folder that FileDelete scans and the FILE_DEL_CYCLE entry
            /// it reads the retention day count from.
            /// </summary>
            Mea = 0,
            Sum = 1,
            Log = 2,
        }

        /// <summary>ログファイルの種類</summary>
        public enum LogKind : int
        {
            /// <summary>
            /// Com logs are split per day and per quarter value, while Ope and Err logs share one
            /// file per month.
            /// </summary>
            Com = 0,
            Ope = 1,
            Err = 2,
        }

        /// <summary>ロギングファイルの種類</summary>
        public enum LoggingKind : int
        {
            /// <summary>
            /// ThresholdSetting uses the caller's path as the complete file path; Logging treats
            /// the path as a folder and adds a time-stamped name.
            /// </summary>
            ThresholdSetting = 0,
            Logging = 1,
        }

        /// <summary>都度出力データファイルの種類</summary>
        public enum OccasionKind : int
        {
            /// <summary>
            /// Every value maps to one KM100_ or KM50x_ name pattern; only KM50Mon1 names its file
            /// by month rather than by day.
            /// </summary>
            KM100 = 0,
            KM50Min = 1,
            KM50Hour1 = 2,
            KM50Day1 = 3,
            KM50Mon1 = 4,
            KM50MaxMin = 5,
            KM50WrnHis = 6,
        }

        /// <summary>単位・グループ区分</summary>
        public enum UnitKind : int
        {
            /// <summary>
            /// Unit or Group changes both the file-name prefix and the subfolder letter ("U" or
            /// "G") in the summary and report paths.
            /// </summary>
            Unit = 0,
            Group = 1,
        }
        #endregion
		#endregion

		#region インスタンス変数
		/// <summary>プロファイルNo.</summary>
		private int _profileNo;
        /// <summary>ロケール</summary>
        private string _locale;
		#endregion

		#region プロパティ
		/// <summary>プロファイルNo.</summary>
		private int ProfileNo
        {
            // Every per-profile path formats this value as two digits, so profile 3 becomes the
            // folder "03" and profile 12 the folder "12".
            get { return _profileNo; }
        }

        /// <summary>ロケール</summary>
        public string Locale
        {
            get { return _locale; }
            set {
                // "auto" is matched case-insensitively, so "Auto" and "AUTO" also switch to the
                // current culture's name, such as "ja-JP"; a null value throws at ToLower.
                if (value.ToLower().Equals("auto"))
                {
                    // An invariant current culture has a name shorter than two characters, which
                    // the Lang lookup in GetConfigFileInstance cannot shorten with Substring.
                    _locale = CultureInfo.CurrentCulture.Name;
                }
                else
                {
                    _locale = value;
                }
            }
        }
        #endregion

        /// <summary>アプリケーションデータフォルダパス</summary>
        private readonly string BaseFolder =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), APP_FOLDER);

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="no">プロファイルNo.</param>
		/// <param name="cal">ロケール</param>
		public FileController(int no, string cal)
        {
            // The fields are set directly, bypassing the Locale setter, so a "auto" passed here is
            // stored literally until Locale is assigned through the property.
            this._profileNo = no;
            this._locale = cal;
        }
		#endregion

		#region 共有インスタンス
		/// <summary>
		/// ファイルコントローラのインスタンスを提供する変数
		/// </summary>
		private static FileController _Instance;

		/// <summary>
		/// ファイルコントローラのインスタンス取得メソッド
		/// </summary>
		public static FileController GetInstance(int no)
        {
            // Only the first call loads and upgrades the INI files; later calls skip this block
            // even when they ask for a different profile, so those profiles' files are not
            // upgraded here.
            if (_Instance == null)
            {
                _Instance = new FileController(no, "auto");
                // Order matters: the KMInf upgrade runs on the same DataSet read here, so the
                // APP_SETTINGS table and LANGUAGE column read below exist even in a file that
                // lacked them.
                AbstractFileReadWriter rwInfAccess = _Instance.GetConfigFileInstance(FileController.ConfigKind.KMInf);
                DataSet ds = rwInfAccess.ReadAll();
                // The DataSet is changed in place and written back only if something was added, so
                // ds below already holds the defaults.
                _Instance.AppendNewVersionEasyKMInfItems(rwInfAccess, ds);

                // The KMNet file is upgraded the same way as KMInf, but its contents are not used
                // by this method after the upgrade.
                AbstractFileReadWriter rwNetAccess = _Instance.GetConfigFileInstance(FileController.ConfigKind.KMNet);
                DataSet dsNet = rwNetAccess.ReadAll();
                _Instance.AppendNewVersionEasyKMNetItems(rwNetAccess, dsNet);

                // Row 0 is either the one already in the file or the one the upgrade created when
                // it added the LANGUAGE column; the value goes through the setter, so "auto" is
                // turned into a culture name.
                DataTable t = ds.Tables["APP_SETTINGS"];
                _Instance.Locale = t.Rows[0]["LANGUAGE"].ToString();
            }


            // The single shared instance takes the last requested profile number, so every holder
            // of it builds paths for whichever profile was asked for most recently.
            _Instance._profileNo = no;
            return _Instance;
        }

        /// <summary>
        /// アプリケーション機能追加に伴う、追加パラメータの不足を補う
        /// </summary>
        private void AppendNewVersionEasyKMInfItems(AbstractFileReadWriter rwInf, DataSet KMInf)
        {
            DataTable t;
            // IsModified is set when a table is created and when an APP_SETTINGS, PULSE_COUNT,
            // RESET_TARGET_ITEM, SETTING_TIME or similar named column is added; the per-number
            // loops add columns to an existing table without setting it.
            bool IsModified = false;
            //回線設定を読み込む
            DataSet ds = GetConfigFileInstance(FileController.ConfigKind.KMSetup_LineUp).ReadAll();

            // Korean culture names select dash-separated default date formats for DAY_FORMAT and
            // MONTH_FORMAT below; every other culture gets slash-separated ones.
            bool IsKo = CultureInfo.CurrentCulture.Name.Equals("ko-KR") || CultureInfo.CurrentCulture.Name.Equals("ko");

            // Each upgrade block follows the same pattern: create the table if absent, add each
            // missing column, create the single row on first need, then put a default into row 0.
            t = KMInf.Tables["COMMUNICATION_NEED"];
            if (t == null)
            {
                t = KMInf.Tables.Add("COMMUNICATION_NEED");
                IsModified=true;
            }
            // One column is added per column of UNIT_KIND, so UNIT_KIND and OBJECT must already
            // exist in the file; a missing one makes this loop throw before anything is written.
            foreach (DataColumn column in KMInf.Tables["UNIT_KIND"].Columns)
            {
                string name = column.ColumnName;
                if (!t.Columns.Contains(name))
                {
                    t.Columns.Add(name);
                    if (t.Rows.Count == 0)
                    {
                        DataRow r = t.NewRow();
                        t.Rows.Add(r);
                    }
                    // A column gets "1" only when OBJECT holds "1" at the same column position and
                    // the LineUp Data row whose No equals the UNIT_KIND value has UnitAcquisition
                    // "1". Example: UNIT_KIND column "01" holds 5, OBJECT[0][0] is "1", Data row
                    // No='5' has UnitAcquisition "1", so the result is "1".
                    if (KMInf.Tables["OBJECT"].Rows[0][column.Ordinal].ToString() == "1")
                    {
                        // The UNIT_KIND value is placed between single quotes in a
                        // DataTable.Select filter, giving an expression like No='5'; only the
                        // first matching row is used.
                        DataRow[] search = ds.Tables["Data"].Select(string.Format("{0}='{1}'", "No", KMInf.Tables["UNIT_KIND"].Rows[0][column]));
                        if (search.Length > 0)
                        {
                            if (search[0]["UnitAcquisition"].ToString() == "1")
                            {
                                t.Rows[0][name] = "1";
                            }
                            else
                            {
                                t.Rows[0][name] = "0";
                            }
                        }
                        else
                        {
                            t.Rows[0][name] = "0";
                        }

                    }
                    else
                    {
                        t.Rows[0][name] = "0";
                    }
                }
            }

            // GUI_UNIT_KIND mirrors the UNIT_KIND columns but copies the matching LineUp row's
            // GUINo instead of a 0/1 flag.
            t = KMInf.Tables["GUI_UNIT_KIND"];
            if (t == null)
            {
                t = KMInf.Tables.Add("GUI_UNIT_KIND");
                IsModified = true;
            }
            foreach (DataColumn column in KMInf.Tables["UNIT_KIND"].Columns)
            {
                string name = column.ColumnName;
                if (!t.Columns.Contains(name))
                {
                    t.Columns.Add(name);
                    if (t.Rows.Count == 0)
                    {
                        DataRow r = t.NewRow();
                        t.Rows.Add(r);
                    }
                    DataRow[] search = ds.Tables["Data"].Select(string.Format("{0}='{1}'", "No", KMInf.Tables["UNIT_KIND"].Rows[0][column]));
                    if (search.Length > 0)
                    {
                        // When no LineUp row matches, the new cell is left unset (DBNull) rather
                        // than filled with an empty string.
                        t.Rows[0][name] = search[0]["GUINo"].ToString();
                    }
                }
            }

            t = KMInf.Tables["TERMINAL_NAME"];
            if (t == null)
            {
                t = KMInf.Tables.Add("TERMINAL_NAME");
                IsModified = true;
            }
            // The terminal tables get fixed columns "01" to "99" holding empty strings,
            // independent of how many units UNIT_KIND lists.
            for (int i = 1; i <= 99; i++)
            {
                string name = i.ToString("D2");
                if (!t.Columns.Contains(name))
                {
                    t.Columns.Add(name);
                    if (t.Rows.Count == 0)
                    {
                        DataRow r = t.NewRow();
                        t.Rows.Add(r);
                    }
                    t.Rows[0][name] = string.Empty;
                }
            }

            t = KMInf.Tables["TERMINAL_USE"];
            if (t == null)
            {
                t = KMInf.Tables.Add("TERMINAL_USE");
                IsModified = true;
            }
            for (int i = 1; i <= 99; i++)
            {
                string name = i.ToString("D2");
                if (!t.Columns.Contains(name))
                {
                    t.Columns.Add(name);
                    if (t.Rows.Count == 0)
                    {
                        DataRow r = t.NewRow();
                        t.Rows.Add(r);
                    }
                    t.Rows[0][name] = string.Empty;
                }
            }

            t = KMInf.Tables["APPLICABLE_PHASE_WIRE"];
            if (t == null)
            {
                t = KMInf.Tables.Add("APPLICABLE_PHASE_WIRE");
                IsModified = true;
            }
            for (int i = 1; i <= 99; i++)
            {
                string name = i.ToString("D2");
                if (!t.Columns.Contains(name))
                {
                    t.Columns.Add(name);
                    if (t.Rows.Count == 0)
                    {
                        DataRow r = t.NewRow();
                        t.Rows.Add(r);
                    }
                    t.Rows[0][name] = string.Empty;
                }
            }

            t = KMInf.Tables["SHORT_JUDGE_VALUE"];
            if (t == null)
            {
                t = KMInf.Tables.Add("SHORT_JUDGE_VALUE");
                IsModified = true;
            }
            for (int i = 1; i <= 99; i++)
            {
                string name = i.ToString("D2");
                if (!t.Columns.Contains(name))
                {
                    t.Columns.Add(name);
                    if (t.Rows.Count == 0)
                    {
                        DataRow r = t.NewRow();
                        t.Rows.Add(r);
                    }
                    t.Rows[0][name] = string.Empty;
                }
            }


            t = KMInf.Tables["CONVVAL1_NAME"];
            if (t == null)
            {
                t = KMInf.Tables.Add("CONVVAL1_NAME");
                IsModified = true;
            }
            for (int i = 1; i <= 99; i++)
            {
                // For 1 to 99, the "00" format gives the same two-digit names as "D2" above, such
                // as "07" and "42".
                string name =  i.ToString("00");
                if (!t.Columns.Contains(name))
                {
                    t.Columns.Add(name);
                    if (t.Rows.Count == 0)
                    {
                        DataRow r = t.NewRow();
                        t.Rows.Add(r);
                    }
                    t.Rows[0][name] = "";
                }
            }

            t = KMInf.Tables["CONVVAL2_NAME"];
            if (t == null)
            {
                t = KMInf.Tables.Add("CONVVAL2_NAME");
                IsModified = true;
            }
            for (int i = 1; i <= 99; i++)
            {
                string name =  i.ToString("00");
                if (!t.Columns.Contains(name))
                {
                    t.Columns.Add(name);
                    if (t.Rows.Count == 0)
                    {
                        DataRow r = t.NewRow();
                        t.Rows.Add(r);
                    }
                    t.Rows[0][name] = "";
                }
            }

            t = KMInf.Tables["CONVVAL_TOTAL_NAME"];
            if (t == null)
            {
                t = KMInf.Tables.Add("CONVVAL_TOTAL_NAME");
                IsModified = true;
            }
            for (int i = 1; i <= 99; i++)
            {
                string name =  i.ToString("00");
                if (!t.Columns.Contains(name))
                {
                    t.Columns.Add(name);
                    if (t.Rows.Count == 0)
                    {
                        DataRow r = t.NewRow();
                        t.Rows.Add(r);
                    }
                    t.Rows[0][name] = "";
                }
            }


            t = KMInf.Tables["CHARGEVAL_UNIT"];
            if (t == null)
            {
                t = KMInf.Tables.Add("CHARGEVAL_UNIT");
                IsModified = true;
            }
            for (int i = 1; i <= 99; i++)
            {
                string name = i.ToString("00");
                if (!t.Columns.Contains(name))
                {
                    t.Columns.Add(name);
                    if (t.Rows.Count == 0)
                    {
                        DataRow r = t.NewRow();
                        t.Rows.Add(r);
                    }
                    t.Rows[0][name] = "";
                }
            }

            t = KMInf.Tables["CONVVAL1_UNIT"];
            if (t == null)
            {
                t = KMInf.Tables.Add("CONVVAL1_UNIT");
                IsModified = true;
            }
            for (int i = 1; i <= 99; i++)
            {
                string name = i.ToString("00");
                if (!t.Columns.Contains(name))
                {
                    t.Columns.Add(name);
                    if (t.Rows.Count == 0)
                    {
                        DataRow r = t.NewRow();
                        t.Rows.Add(r);
                    }
                    t.Rows[0][name] = "";
                }
            }

            t = KMInf.Tables["CONVVAL2_UNIT"];
            if (t == null)
            {
                t = KMInf.Tables.Add("CONVVAL2_UNIT");
                IsModified = true;
            }
            for (int i = 1; i <= 99; i++)
            {
                string name =  i.ToString("00");
                if (!t.Columns.Contains(name))
                {
                    t.Columns.Add(name);
                    if (t.Rows.Count == 0)
                    {
                        DataRow r = t.NewRow();
                        t.Rows.Add(r);
                    }
                    t.Rows[0][name] = "";
                }
            }

            t = KMInf.Tables["TEMPERATURE_UNIT"];
            if (t == null)
            {
                t = KMInf.Tables.Add("TEMPERATURE_UNIT");
                IsModified = true;
            }
            for (int i = 1; i <= 99; i++)
            {
                string name = i.ToString("00");
                if (!t.Columns.Contains(name))
                {
                    t.Columns.Add(name);
                    if (t.Rows.Count == 0)
                    {
                        DataRow r = t.NewRow();
                        t.Rows.Add(r);
                    }
                    t.Rows[0][name] = "";
                }
            }

            // REG_FILE_RECREATE_NEED uses the same 0/1 rule as COMMUNICATION_NEED, from OBJECT and
            // the LineUp UnitAcquisition flag.
            t = KMInf.Tables["REG_FILE_RECREATE_NEED"];
            if (t == null)
            {
                t = KMInf.Tables.Add("REG_FILE_RECREATE_NEED");
                IsModified = true;
            }
            foreach (DataColumn column in KMInf.Tables["UNIT_KIND"].Columns)
            {
                string name = column.ColumnName;
                if (!t.Columns.Contains(name))
                {
                    t.Columns.Add(name);
                    if (t.Rows.Count == 0)
                    {
                        DataRow r = t.NewRow();
                        t.Rows.Add(r);
                    }
                    if (KMInf.Tables["OBJECT"].Rows[0][column.Ordinal].ToString() == "1")
                    {
                        DataRow[] search = ds.Tables["Data"].Select(string.Format("{0}='{1}'", "No", KMInf.Tables["UNIT_KIND"].Rows[0][column]));
                        if (search.Length > 0)
                        {
                            if (search[0]["UnitAcquisition"].ToString() == "1")
                            {
                                t.Rows[0][name] = "1";
                            }
                            else
                            {
                                t.Rows[0][name] = "0";
                            }
                        }
                        else
                        {
                            t.Rows[0][name] = "0";
                        }

                    }
                    else
                    {
                        t.Rows[0][name] = "0";
                    }
                }
            }

            // APP_SETTINGS holds single named settings rather than numbered columns; GetInstance
            // reads its LANGUAGE value right after this upgrade.
            t = KMInf.Tables["APP_SETTINGS"];
            if (t == null)
            {
                t = KMInf.Tables.Add("APP_SETTINGS");
                IsModified = true;
            }
            if (!t.Columns.Contains("LANGUAGE"))
            {
                t.Columns.Add("LANGUAGE");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                // "auto" makes the Locale setter follow the current culture, so an old file
                // without a language keeps the system's language.
                t.Rows[0]["LANGUAGE"] = "auto";
                IsModified = true;
            }

            if (!t.Columns.Contains("DAY_FORMAT"))
            {
                t.Columns.Add("DAY_FORMAT");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                if (IsKo)
                {
                    // The quoted separators make "-" and "/" literal in .NET date formatting, so
                    // the output does not switch to the culture's own date separator.
                    t.Rows[0]["DAY_FORMAT"] = "yyyy'-'MM'-'dd";
                }
                else
                {
                    t.Rows[0]["DAY_FORMAT"] = "yyyy'/'MM'/'dd";
                }
                IsModified = true;
            }

            if (!t.Columns.Contains("MONTH_FORMAT"))
            {
                t.Columns.Add("MONTH_FORMAT");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                if (IsKo)
                {
                    t.Rows[0]["MONTH_FORMAT"] = "yyyy'-'MM";
                }
                else
                {
                    t.Rows[0]["MONTH_FORMAT"] = "yyyy'/'MM";
                }
                IsModified = true;
            }


            if (!t.Columns.Contains("CLOSE_INFO_IMAGE"))
            {
                t.Columns.Add("CLOSE_INFO_IMAGE");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                // The image is looked up in the process's current working directory, not in the
                // application-data folder; when it is absent the setting is stored as an empty
                // string.
                if (Directory.GetFiles(Directory.GetCurrentDirectory(), "CloseMessage_sam.jpg").Length> 0)
                {
                    t.Rows[0]["CLOSE_INFO_IMAGE"] = "CloseMessage_sam.jpg";
                }
                else
                {
                    t.Rows[0]["CLOSE_INFO_IMAGE"] = "";
                }
                IsModified = true;
            }

            if (!t.Columns.Contains("TEMPERATURE_TYPE"))
            {
                t.Columns.Add("TEMPERATURE_TYPE");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["TEMPERATURE_TYPE"] = "0";
                IsModified = true;
            }


            // DAY_FORMAT_KIND gets ten slots "01" to "10"; slots 01 to 03 receive preset patterns
            // and 04 to 10 stay empty.
            t = KMInf.Tables["DAY_FORMAT_KIND"];
            if (t == null)
            {
                t = KMInf.Tables.Add("DAY_FORMAT_KIND");
                IsModified = true;
            }
            for (int i = 1; i <= 10; i++)
            {
                string name =  i.ToString("00");
                if (!t.Columns.Contains(name))
                {
                    t.Columns.Add(name);
                    if (t.Rows.Count == 0)
                    {
                        DataRow r = t.NewRow();
                        t.Rows.Add(r);
                    }
                    if (i == 1)
                    {
                        // Unlike the quoted APP_SETTINGS defaults, these patterns leave "/" and
                        // "-" unquoted, so "/" becomes the culture's date separator when passed to
                        // DateTime.ToString.
                        t.Rows[0][name] = "yyyy/MM/dd";
                    }
                    else if (i == 2)
                    {
                        t.Rows[0][name] = "yyyy-MM-dd";
                    }
                    else if (i == 3)
                    {
                        t.Rows[0][name] = "M/d/yyyy";
                    }
                    else
                    {
                        t.Rows[0][name] = "";
                    }
                }
            }

            // MONTH_FORMAT_KIND follows the same slot layout as DAY_FORMAT_KIND, with month-only
            // patterns in slots 01 to 03.
            t = KMInf.Tables["MONTH_FORMAT_KIND"];
            if (t == null)
            {
                t = KMInf.Tables.Add("MONTH_FORMAT_KIND");
                IsModified = true;
            }
            for (int i = 1; i <= 10; i++)
            {
                string name =  i.ToString("00");
                if (!t.Columns.Contains(name))
                {
                    t.Columns.Add(name);
                    if (t.Rows.Count == 0)
                    {
                        DataRow r = t.NewRow();
                        t.Rows.Add(r);
                    }
                    if (i == 1)
                    {
                        t.Rows[0][name] = "yyyy/MM";
                    }
                    else if (i == 2)
                    {
                        t.Rows[0][name] = "yyyy-MM";
                    }
                    else if (i == 3)
                    {
                        t.Rows[0][name] = "M/yyyy";
                    }
                    else
                    {
                        t.Rows[0][name] = "";
                    }
                }
            }

            // PULSE_COUNT gets a single CONV_PERCENT setting, defaulting to "50" when absent.
            t = KMInf.Tables["PULSE_COUNT"];
            if (t == null)
            {
                t = KMInf.Tables.Add("PULSE_COUNT");
                IsModified = true;
            }
            if (!t.Columns.Contains("CONV_PERCENT"))
            {
                t.Columns.Add("CONV_PERCENT");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["CONV_PERCENT"] = "50";
                IsModified = true;
            }

            // Each RESET_TARGET_ITEM setting below is added only if missing and then defaults to
            // "50", so values already stored in the file are never overwritten.
            t = KMInf.Tables["RESET_TARGET_ITEM"];
            if (t == null)
            {
                t = KMInf.Tables.Add("RESET_TARGET_ITEM");
                IsModified = true;
            }
            if (!t.Columns.Contains("TOTAL_INTEGRAL_POWER"))
            {
                t.Columns.Add("TOTAL_INTEGRAL_POWER");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["TOTAL_INTEGRAL_POWER"] = "50";
                IsModified = true;
            }

            if (!t.Columns.Contains("ARBITRARY_INTEGRAL_POWER"))
            {
                t.Columns.Add("ARBITRARY_INTEGRAL_POWER");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["ARBITRARY_INTEGRAL_POWER"] = "50";
                IsModified = true;
            }

            if (!t.Columns.Contains("HIGH_STATE_POWER"))
            {
                t.Columns.Add("HIGH_STATE_POWER");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["HIGH_STATE_POWER"] = "50";
                IsModified = true;
            }

            if (!t.Columns.Contains("MIDDLE_STATE_POWER"))
            {
                t.Columns.Add("MIDDLE_STATE_POWER");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["MIDDLE_STATE_POWER"] = "50";
                IsModified = true;
            }

            if (!t.Columns.Contains("LOW_STATE_POWER"))
            {
                t.Columns.Add("LOW_STATE_POWER");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["LOW_STATE_POWER"] = "50";
                IsModified = true;
            }

            if (!t.Columns.Contains("RESURRECTION_ELECTRIC_POWER"))
            {
                t.Columns.Add("RESURRECTION_ELECTRIC_POWER");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["RESURRECTION_ELECTRIC_POWER"] = "50";
                IsModified = true;
            }

            if (!t.Columns.Contains("CHARGE_CONV_VAL"))
            {
                t.Columns.Add("CHARGE_CONV_VAL");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["CHARGE_CONV_VAL"] = "50";
                IsModified = true;
            }
            if (!t.Columns.Contains("HIGH_CHARGE_CONV_VAL"))
            {
                t.Columns.Add("HIGH_CHARGE_CONV_VAL");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["HIGH_CHARGE_CONV_VAL"] = "50";
                IsModified = true;
            }
            if (!t.Columns.Contains("MIDDLE_CHARGE_CONV_VAL"))
            {
                t.Columns.Add("MIDDLE_CHARGE_CONV_VAL");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["MIDDLE_CHARGE_CONV_VAL"] = "50";
                IsModified = true;
            }
            if (!t.Columns.Contains("LOW_CHARGE_CONV_VAL"))
            {
                t.Columns.Add("LOW_CHARGE_CONV_VAL");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["LOW_CHARGE_CONV_VAL"] = "50";
                IsModified = true;
            }
            if (!t.Columns.Contains("INTEGRAL_CONV_VAL"))
            {
                t.Columns.Add("INTEGRAL_CONV_VAL");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["INTEGRAL_CONV_VAL"] = "50";
                IsModified = true;
            }

            if (!t.Columns.Contains("PULSE_CONV_VAL"))
            {
                t.Columns.Add("PULSE_CONV_VAL");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["PULSE_CONV_VAL"] = "50";
                IsModified = true;
            }

            // SETTING_TIME receives PERMISSIBLE_TIME with a default of "10" when the file lacks
            // it.
            t = KMInf.Tables["SETTING_TIME"];
            if (t == null)
            {
                t = KMInf.Tables.Add("SETTING_TIME");
                IsModified = true;
            }
            if (!t.Columns.Contains("PERMISSIBLE_TIME"))
            {
                t.Columns.Add("PERMISSIBLE_TIME");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["PERMISSIBLE_TIME"] = "10";
                IsModified = true;
			}
			// The file is rewritten only when the flag is set, so an already complete file keeps
			// its timestamp and formatting.
			if (IsModified)
			{
				rwInf.WriteAll(KMInf);
			}
        }

        /// <summary>
        /// アプリケーション機能追加に伴う、追加パラメータの不足を補う
        /// </summary>
        private void AppendNewVersionEasyKMNetItems(AbstractFileReadWriter rwNet, DataSet KMNet)
        {
            DataTable t;
            bool IsModified = false;

            //Base.INIの差分追加-----------------------------
            t = KMNet.Tables["BASE"];
            // BASE is used without a null or row check, so the KMNet file must already contain a
            // BASE table with at least one row; the two block-read counts default to 25 and 50.
            if (!t.Columns.Contains("COMPOWAYF_BLOCK_READ_COUNT"))
            {
                t.Columns.Add("COMPOWAYF_BLOCK_READ_COUNT");
                t.Rows[0]["COMPOWAYF_BLOCK_READ_COUNT"] = 25;
                IsModified = true;
            }
            if (!t.Columns.Contains("MODBUS_BLOCK_READ_COUNT"))
            {
                t.Columns.Add("MODBUS_BLOCK_READ_COUNT");
                t.Rows[0]["MODBUS_BLOCK_READ_COUNT"] = 50;
                IsModified = true;
            }
            //-----------------------------Base.INIの差分追加

            //MesureKind.INIの差分追加-----------------------------
            t = KMNet.Tables["MEASURE_KIND"];
            // MEASURE_KIND and its three flags REGULAR_MEASURE, LOGGING and 3STATE are created on
            // demand, each defaulting to "0".
            if (t == null)
            {
                t = KMNet.Tables.Add("MEASURE_KIND");
                IsModified = true;
            }
            if (!t.Columns.Contains("REGULAR_MEASURE"))
            {
                t.Columns.Add("REGULAR_MEASURE");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["REGULAR_MEASURE"] = "0";
                IsModified = true;
            }
            if (!t.Columns.Contains("LOGGING"))
            {
                t.Columns.Add("LOGGING");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["LOGGING"] = "0";
                IsModified = true;
            }
            if (!t.Columns.Contains("3STATE"))
            {
                t.Columns.Add("3STATE");
                if (t.Rows.Count == 0)
                {
                    DataRow r = t.NewRow();
                    t.Rows.Add(r);
                }
                t.Rows[0]["3STATE"] = "0";
				IsModified = true;
			}
			// As with KMInf, the KMNet file is written back only when a table or column was added.
			if (IsModified)
			{
				rwNet.WriteAll(KMNet);
			}
        }
		#endregion

		#region 設定ファイル操作メソッド
		#region 設定ファイル操作オブジェクト取得メソッド
		/// <summary>
		/// 設定ファイルリーダライタのインスタンスを取得する
		/// </summary>
		/// <param name="type">設定ファイルの種類</param>
		/// <returns>設定ファイルのリーダライタインスタンス</returns>
		public AbstractFileReadWriter GetConfigFileInstance(ConfigKind type)
        {
            AbstractFileReadWriter rw = null;
            switch (type)
            {
                case ConfigKind.Lang:
                    // Lang tries three names in turn: the full locale such as
                    // LanguageSetting_ja-JP.XML, then its first two letters
                    // (LanguageSetting_ja.XML), then DEFAULT_LANG.
                    if (!File.Exists(Path.Combine(BaseFolder, string.Format(LANG_FILE, Locale))))
                    {
                        // This writes the field directly, so Locale stays shortened for later
                        // callers; a locale shorter than two characters makes Substring throw.
                        _locale = Locale.Substring(0, 2);
                        if (!File.Exists(Path.Combine(BaseFolder, string.Format(LANG_FILE, Locale))))
                        {
                            //Defaultで渡されたDEFAULT_LANGを探しに行く
                            _locale = DEFAULT_LANG;
                        }
                    }
                    // The DEFAULT_LANG file is not checked for existence, so when no file matches
                    // the reader points at the English name whether or not it exists.
                    rw = new XmlFileReadWriter(Path.Combine(BaseFolder, string.Format(LANG_FILE, Locale)));
                    break;
                case ConfigKind.KMSetup_LineUp:
                    rw = new XmlFileReadWriter(Path.Combine(BaseFolder, KM_SET_FILE_LINEUP));
                    break;
                case ConfigKind.KMSetup_Param:
                    rw = new XmlFileReadWriter(Path.Combine(BaseFolder, KM_SET_FILE_PARAM));
                    break;
                case ConfigKind.KMSetup_AddrMap:
                    rw = new XmlFileReadWriter(Path.Combine(BaseFolder, KM_SET_FILE_ADDRMAP));
                    break;
                case ConfigKind.KMSetup_StsMap:
                    rw = new XmlFileReadWriter(Path.Combine(BaseFolder, KM_SET_FILE_STSMAP));
                    break;
                case ConfigKind.KMSetup_DFrameStd:
                    rw = new XmlFileReadWriter(Path.Combine(BaseFolder, KM_SET_FILE_DFRAMESTD));
                    break;
                case ConfigKind.KMSetup_DFrameExt:
                    rw = new XmlFileReadWriter(Path.Combine(BaseFolder, KM_SET_FILE_DFRAMEEXT));
                    break;
				// The INI kinds are resolved against the current ProfileNo, e.g.
				// BaseFolder\02\EasyKMNet.INI for profile 2.
				case ConfigKind.KMNet:
					rw = new IniFileReadWriter(Path.Combine(Path.Combine(BaseFolder, ProfileNo.ToString("D2")), NET_INF_FILE));
					break;
				case ConfigKind.KMInf:
					rw = new IniFileReadWriter(Path.Combine(Path.Combine(BaseFolder, ProfileNo.ToString("D2")), APP_INF_FILE));
					break;
			}
            // A ConfigKind value outside the cases leaves rw null, which is returned to the
            // caller.
            return rw;
        }
		#endregion
		#endregion

		#region 受信データファイル操作メソッド
		#region 受信データファイル操作オブジェクト取得メソッド
		/// <summary>
		/// 受信データファイルリーダライタのインスタンスを取得する（ユニット単位・単サーキット用）
		/// </summary>
		/// <param name="unitNo">ユニットNo.</param>
		/// <param name="date">操作対象日</param>
		/// <returns>受信データファイルのリーダライタインスタンスを返却する</returns>
		public AbstractFileReadWriter
            GetMeasureFileInstance(int unitNo, DateTime date)
		{
			// Unit 7 under profile 1 gives BaseFolder\01\RCV\U07\UI07 followed by the date as
			// yyMMdd and ".CSV"; the time of day does not affect the name.
			string path = Path.Combine( Path.Combine( Path.Combine( Path.Combine( BaseFolder,
				ProfileNo.ToString("D2")), RCV_FOLDER), string.Format("{0}{1}", "U", unitNo.ToString("D2"))),
				string.Format( SINGLE_UNIT_RCV_FILE, unitNo, date.Date ) );
			// string.Format with only a format string returns it unchanged, except that a brace in
			// the path makes it throw a FormatException.
			return new CsvFileReadWriter( string.Format( path ) );
		}

		/// <summary>
		/// 受信データファイルリーダライタのインスタンスを取得する（ユニット単位・マルチサーキット用）
		/// </summary>
		/// <param name="unitNo">ユニットNo.</param>
		/// <param name="terminalNo">ターミナルNo.</param>
		/// <param name="date">操作対象日</param>
		/// <returns>受信データファイルのリーダライタインスタンスを返却する</returns>
		public AbstractFileReadWriter
            GetMeasureFileInstance(int unitNo, int terminalNo, DateTime date)
        {
            //格納先パスの構築
            string path = Path.Combine(BaseFolder, ProfileNo.ToString("D2"));
            path = Path.Combine(path, RCV_FOLDER);
            path = Path.Combine(path, string.Format("{0}{1}", "U", unitNo.ToString("D2")));
            // The multi-circuit file lies in the same unit folder as the single-circuit one; unit
            // 5, terminal 2 gives UI0502- followed by yyMMdd and ".CSV".
            path = Path.Combine(path, string.Format(MULTI_UNIT_RCV_FILE, unitNo, terminalNo, date.Date));
            return new CsvFileReadWriter(path);
        }
        #endregion
        #endregion
        #region 集計データファイル操作メソッド
        #region 集計データファイル操作オブジェクト取得メソッド
        /// <summary>
        /// 集計データファイルリーダライタのインスタンスを取得する（ユニット単位・単サーキット、グループ用）
        /// </summary>
        /// <param name="type">単位・グループ区分</param>
        /// <param name="cycle">周期区分</param>
        /// <param name="no">ユニットNo(単位) or グループNo(グループ)</param>
        /// <param name="date">日付</param>
        /// <returns>集計データファイルのリーダライタインスタンスを返却する</returns>
        public AbstractFileReadWriter
            GetSumFileInstance(UnitKind type, CycleKind cycle, int no, DateTime date)
        {
            string file = "";
            // Regular picks a per-day file (yyMMdd) and the other cycles pick a per-month file
            // (yyMM), so one Min30 file collects a whole month.
            switch (cycle)
            {
                case CycleKind.Regular:
                    // Group 3 with Regular gives GR03 plus yyMMdd, in a folder named G03; a unit
                    // gives the UR prefix in a U folder.
                    file = (type == UnitKind.Unit) ? SINGLE_UNIT_R_FILE : GRP_R_FILE;
                    break;
                case CycleKind.Min30:
                    file = (type == UnitKind.Unit) ? SINGLE_UNIT_M_FILE : GRP_M_FILE;
                    break;
                case CycleKind.Hour1:
                    file = (type == UnitKind.Unit) ? SINGLE_UNIT_H_FILE : GRP_H_FILE;
                    break;
                case CycleKind.Day1:
                    file = (type == UnitKind.Unit) ? SINGLE_UNIT_D_FILE : GRP_D_FILE;
                    break;
            }

			// A cycle outside the cases leaves file empty, so the path ends at the unit or group
			// folder itself.
			string path = Path.Combine( Path.Combine( Path.Combine( Path.Combine( BaseFolder,
				ProfileNo.ToString("D2")), SUM_FOLDER), string.Format("{0}{1}", (type == UnitKind.Unit) ? "U" : "G", no.ToString("D2"))),
				string.Format( file, no, date.Date ));
			return new CsvFileReadWriter( string.Format( path ) );
        }
		/// <summary>
		/// 集計データファイルリーダライタのインスタンスを取得する（ユニット単位・マルチサーキット用）
		/// </summary>
		/// <param name="unitNo">ユニットNo.</param>
		/// <param name="terminalNo">ターミナルNo.</param>
		/// <param name="cycle">周期区分</param>
		/// <param name="date">操作対象日</param>
		/// <returns>集計データファイルのリーダライタインスタンスを返却する</returns>
		public AbstractFileReadWriter
            GetSumFileInstance(int unitNo, int terminalNo, CycleKind cycle, DateTime date)
        {
            string file = string.Empty;
            // The multi-circuit names add the terminal number and a "-" before the date, such as
            // UM0502- followed by yyMM for unit 5, terminal 2, Min30.
            switch (cycle)
            {
                case CycleKind.Regular:
                    file = MULTI_UNIT_R_FILE;
                    break;
                case CycleKind.Min30:
                    file = MULTI_UNIT_M_FILE;
                    break;
                case CycleKind.Hour1:
                    file = MULTI_UNIT_H_FILE;
                    break;
                case CycleKind.Day1:
                    file = MULTI_UNIT_D_FILE;
                    break;
            }
            string path = Path.Combine(BaseFolder, ProfileNo.ToString("D2"));
            path = Path.Combine(path, SUM_FOLDER);
            // Multi-circuit summaries are stored in the unit's own folder, next to its
            // single-circuit files.
            path = Path.Combine(path, string.Format("U{0:D2}", unitNo));
            path = Path.Combine(path, string.Format(file, unitNo, terminalNo, date.Date));
            return new CsvFileReadWriter(path);
        }

        #endregion
        #endregion

        #region 都度出力データファイル操作メソッド
        #region 都度出力データファイル操作オブジェクト取得メソッド
        /// <summary>
        /// 都度出力データファイルリーダライタのインスタンスを取得する
        /// </summary>
        /// <param name="type">都度出力データの種類</param>
        /// <param name="date">日付</param>
        /// <param name="no">ユニットNo.</param>
		/// <param name="path">格納先のルートパス</param>
		/// <returns>都度出力データファイルのリーダライタインスタンスを返却する</returns>
        public AbstractFileReadWriter
            GetOccasionFileInstance(OccasionKind type, DateTime date, int no,string path)
        {
            string file = "";
            // These files go directly into the caller's path, without the profile or unit
            // subfolders used for received and summary data.
            switch (type)
            {
                case OccasionKind.KM100: file = KM100_RCV_FILE; break;
                case OccasionKind.KM50Min: file = KM50_SOME_5M_FILE; break;
                case OccasionKind.KM50Hour1: file = KM50_SOME_1H_FILE; break;
                case OccasionKind.KM50Day1: file = KM50_SOME_1D_FILE; break;
                case OccasionKind.KM50Mon1: file = KM50_SOME_1T_FILE; break;
                case OccasionKind.KM50MaxMin: file = KM50_SOME_Z_FILE; break;
                case OccasionKind.KM50WrnHis: file = KM50_SOME_W_FILE; break;
            }

			// Unit 4 with KM50Hour1 gives KM50H_04 followed by yyMMdd; with KM50Mon1 only yyMM
			// follows, one file per month.
			return new CsvFileReadWriter(
				Path.Combine(path, string.Format(file, no, date.Date)));
        }
        #endregion
        #region 出力データファイル操作オブジェクト取得メソッド
        /// <summary>
        /// 出力ファイルの取得処理
        /// </summary>
        /// <remarks>周期出力に伴う出力</remarks>
        /// <param name="type">ユニット or グループ区分</param>
        /// <param name="cycle">周期区分（30分 or １時間 or １日）</param>
        /// <param name="no">ユニットNo.（type=Unitのとき） or グループNo.（type=Groupのとき）</param>
        /// <param name="circuitNo">サーキットNo.</param>
        /// <param name="date">出力年月日</param>
        /// <param name="path">格納先のルートパス</param>
        /// <returns>リーダライタを返却</returns>
        public AbstractFileReadWriter
            GetOutDataFileInstance(UnitKind type, CycleKind cycle, int no, int circuitNo, DateTime date, string path)
        {
            string file = "";
            // A circuitNo of 0 selects the single-circuit names, which skip argument {1} and take
            // the date from {2}; any other value inserts the circuit number.
            switch (cycle)
            {
                case CycleKind.Min30:
                case CycleKind.Hour1:
                    // Example: unit 3, circuit 0, Min30 gives DMU03 plus yyMMdd; circuit 2 gives
                    // DMU0302_ plus yyMMdd; a group uses the DMG prefix.
                    if (type == UnitKind.Unit)
                    {
                        //単位
                        if (circuitNo != 0)
                        {
                            //マルチサーキット
                            file = cycle == CycleKind.Min30 ? PER_KM1KE1_DAY_30M_FILE : PER_KM1KE1_DAY_1H_FILE;
                        }
                        else
                        {
                            //単サーキット
                            file = cycle == CycleKind.Min30 ? PER_DAY_30M_FILE : PER_DAY_1H_FILE;
                        }
                    }
                    else
                    {
                        //グループ
                        file = cycle == CycleKind.Min30 ? GRP_DAY_30M_FILE : GRP_DAY_1H_FILE;
                    }
                    break;
                case CycleKind.Day1:
                    if (type == UnitKind.Unit)
                    {
                        //単位
                        if (circuitNo != 0)
                        {
                            // With a circuit the Day1 name is MU, unit, circuit and "_" followed
                            // by yyMMdd; without a circuit it is MU plus yyMM.
                            file = PER_KM1KE1_MON_REPORT;
                        }
                        else
                        {
                            file = PER_MON_REPORT;
                        }
                    }
                    else
                    {
                        //グループ
                        file = GRP_MON_REPORT;
                    }
                    break;
                case CycleKind.Regular:
                    if (type == UnitKind.Unit)
                    {
                        //単位
                        if (circuitNo != 0)
                        {
                            // Regular gives one DRU report per day; group reports use the DRG
                            // prefix and ignore circuitNo.
                            file = PER_KM1KE1_DAY_REGULAR_FILE;
                        }
                        else
                        {
                            file = PER_DAY_REGULAR_FILE;
                        }
                    }
                    else
                    {
                        //グループ
                        file = GRP_DAY_REGULAR_FILE;
                    }
                    break;
            }
			// The full date with time is passed, but every format uses only date parts, so the
			// time of day does not change the name.
			return new CsvFileReadWriter(Path.Combine(path, string.Format(file, no, circuitNo, date)));
        }
        #endregion
        #endregion
        #region ログファイル操作メソッド
        #region 各種ログファイル操作オブジェクト取得メソッド
        /// <summary>
        /// ログファイルのインスタンスを返却する
        /// </summary>
        /// <remarks>通信ログ、操作ログ、エラーログのインスタンスを生成し返却する</remarks>
        /// <param name="type">ログファイルの種類</param>
        /// <param name="date">操作日付（操作日単位）</param>
        /// <returns>リーダライタを返却する</returns>
        public AbstractFileReadWriter
            GetLogFileInstance(LogKind type, DateTime date)
        {
            string file = "";
            switch (type)
            {
                case LogKind.Com:
                    // The Com name carries the day and the value TimeUtility.GetTimeQuarter
                    // returns for the date, so one day spreads over several files.
                    file = string.Format(LOG_COM_FILE, date.Date, TimeUtility.GetTimeQuarter(date).ToString());
                    break;
                case LogKind.Ope:
                    // Operation and Error logs are named by yyMM only, so every write in the same
                    // month goes to the same file.
                    file = string.Format(LOG_OPE_FILE, date.Date);
                    break;
                case LogKind.Err:
                    file = string.Format(LOG_ERR_FILE, date.Date);
                    break;
            }

            // All logs sit in the profile's LOG folder and are opened as UTF-8 with a space as
            // delimiter, unlike the comma CSV files built elsewhere.
            return new CsvFileReadWriter(
                Path.Combine(Path.Combine(Path.Combine(BaseFolder, ProfileNo.ToString("D2")), LOG_FOLDER), file), AbstractFileReadWriter.Encoding.UTF8,
                CsvFileReadWriter.DelimiterType.Space);
        }
		/// <summary>
		/// ロギングファイルリーダライタのインスタンスを取得する
		/// </summary>
		/// <param name="type">ロギングファイルの種類</param>
		/// <param name="date">日付（新規取得の場合は必要なし）</param>
		/// <param name="no">ユニットNo.</param>
		/// <param name="path">格納先のルートパス</param>
		/// <returns>ロギングファイルのリーダライタインスタンスを返却する</returns>
		public AbstractFileReadWriter GetLoggingFileInstance(LoggingKind type, DateTime date, int no, string path)
		{
			string p = "";
			// A LoggingKind outside the cases leaves p empty, and the reader/writer is built on an
			// empty path.
			switch (type)
			{
				// The threshold-settings file is given by the caller as a full path, so date and
				// no are ignored in this case.
				case LoggingKind.ThresholdSetting:
					p = path;
					break;
				case LoggingKind.Logging:			
					// Unlike the other getters, the name uses the time down to seconds
					// (yyMMddHHmmss), so two calls in different seconds produce different files
					// for the same unit.
					p = Path.Combine(path, 
						string.Format(LOGGING_FILE, no, date));
					break;
			}
			return new CsvFileReadWriter(p);
		}
		#endregion
		#endregion
		#region ファイル削除
		/// <summary>
		/// 指定された種類のファイルを削除する
		/// </summary>
		/// <param name="type">ファイルの種類</param>
		/// <returns>true:成功/false:失敗</returns>
		public bool FileDelete(FileKind type)
        {
            // The whole pass runs in one try: any exception, including a Substring on a name too
            // short for the expected layout, is logged and turns the result into false.
            try
            {
                string path = "";
                bool deleteTarget = false;
                bool isGet = false;
                int deleteCycle = 0;
                DateTime deleteDate = DateTime.Now;

                // The retention day counts come from the profile's KMInf INI file, read with the
                // FILE_DEL_CYCLE section name and one key per kind.
                AbstractFileReadWriter rw = GetConfigFileInstance(ConfigKind.KMInf);
                switch (type)
                {
                    case FileKind.Mea:
                        // The received-data key is "MEA", while the summary and log keys reuse the
                        // folder names "SUM" and "LOG".
                        if (int.TryParse(rw.ReadAppoint("FILE_DEL_CYCLE", "MEA"), out deleteCycle))
                        {
                            isGet = true;
                        }
                        break;
                    case FileKind.Sum:
                        if (int.TryParse(rw.ReadAppoint("FILE_DEL_CYCLE", SUM_FOLDER), out deleteCycle))
                        {
                            isGet = true;
                        }
                        break;
                    case FileKind.Log:
                        if (int.TryParse(rw.ReadAppoint("FILE_DEL_CYCLE", LOG_FOLDER), out deleteCycle))
                        {
                            isGet = true;
                        }
                        break;
                }

                // A missing or non-numeric day count is not an error: nothing is deleted and the
                // method reports success.
                if (!isGet)
                {
                    return true;
                }

                switch (type)
                {
                    case FileKind.Mea:
                        // Example: a count of 30 sets the cutoff 30 days before now; files are
                        // compared against its yyMMdd or yyMM number, so the time of day is
                        // dropped.
                        deleteDate = DateTime.Now.AddDays(deleteCycle * -1);
                        path = Path.Combine(Path.Combine(BaseFolder, ProfileNo.ToString("D2")), RCV_FOLDER);
                        break;
                    case FileKind.Sum:
                        deleteDate = DateTime.Now.AddDays(deleteCycle * -1);
                        path = Path.Combine(Path.Combine(BaseFolder, ProfileNo.ToString("D2")), SUM_FOLDER);
                        break;
                    case FileKind.Log:
                        deleteDate = DateTime.Now.AddDays(deleteCycle * -1);
                        path = Path.Combine(Path.Combine(BaseFolder, ProfileNo.ToString("D2")), LOG_FOLDER);
                        break;
                }

                // A profile that never created this folder has nothing to delete, which counts as
                // success.
                if (!Directory.Exists(path))
                {
                    return true;
                }

                switch (type)
                {
                    case FileKind.Log:
                        // Log files are scanned directly in the LOG folder, without looking into
                        // subfolders.
                        string[] files = Directory.GetFiles(path);
                        int fileDate;
                        foreach (string filePath in files)
                        {
                            deleteTarget = false;
                            if (type == FileKind.Log)
                            {
                                // The first character after the last separator is the first letter
                                // of the file name; "C" marks the Communication logs, whose day
                                // digits lie between the last "_" and the last "Q".
                                if (filePath.Substring(filePath.LastIndexOf(Path.DirectorySeparatorChar) + 1, 1) == "C" &&
                                    int.TryParse(filePath.Substring(filePath.LastIndexOf("_") + 1, filePath.LastIndexOf("Q") - filePath.LastIndexOf("_") - 1), out fileDate) &&
                                    fileDate < int.Parse(deleteDate.ToString("yyMMdd")))
                                {
                                    deleteTarget = true;
                                }
                                else if (int.TryParse(filePath.Substring(filePath.LastIndexOf("_") + 1, filePath.LastIndexOf(".") - filePath.LastIndexOf("_") - 1), out fileDate) &&
                                    fileDate < int.Parse(deleteDate.ToString("yyMM")))
                                {
                                    // Monthly logs carry yyMM between the last "_" and the
                                    // extension. A Communication log that is still too new falls
                                    // through here too, but its text "yyMMddQn" fails TryParse, so
                                    // it is kept.
                                    deleteTarget = true;
                                }
                            }

                            if (deleteTarget)
                            {
                                try
                                {
                                    File.Delete(filePath);
                                }
                                catch (Exception ex)
                                {
                                    LogOutput.Ope(filePath);
                                    LogOutput.Err(ex);
                                    // The first file that cannot be deleted stops the whole pass;
                                    // files removed before it stay removed.
                                    return false;
                                }
                            }
                        }
                        break;
                    case FileKind.Mea:
                    case FileKind.Sum:
                        // Only the unit and group subfolders (such as U05 or G01) are scanned;
                        // files lying directly in RCV or SUM, and deeper folders, are not
                        // examined.
                        string[] paths = Directory.GetDirectories(path);
                        foreach (string allPath in paths)
                        {
                            files = Directory.GetFiles(allPath);
                            foreach (string filePath in files)
                            {
                                // The name starts after the last separator; a circuit file ("UI0502-121106.CSV")
                                // carries its date 3 characters further on, after the "-".
                                int nameTop = filePath.LastIndexOf(Path.DirectorySeparatorChar);
                                // The "-" is searched from the start of the file name, so a dash
                                // in a folder name does not move the position; for "UR05" plus
                                // yyMMdd the date starts 4 characters into the name.
                                int datePos = nameTop + 4 + 1 + (filePath.IndexOf('-', nameTop + 1) >= 0 ? 3 : 0);
                                deleteTarget = false;
                                switch (type)
                                {
                                    case FileKind.Mea:
                                        // The name is read as a fixed layout: 6 date digits at
                                        // datePos. A name shorter than that makes Substring throw,
                                        // and the outer catch then returns false.
                                        if (int.TryParse(filePath.Substring(datePos, 6), out fileDate) && fileDate < int.Parse(deleteDate.ToString("yyMMdd")))
                                        {
                                            deleteTarget = true;
                                        }
                                        break;
                                    case FileKind.Sum:
                                        // The character 2 places past the separator is the name's
                                        // second letter; "R" marks the per-day summary files (UR,
                                        // GR), whose date has six digits.
                                        if (filePath.Substring(nameTop + 2, 1) == "R" &&
                                            int.TryParse(filePath.Substring(datePos, 6), out fileDate) && fileDate < int.Parse(deleteDate.ToString("yyMMdd")))
                                        {
                                            deleteTarget = true;
                                        }
                                        else if (int.TryParse(filePath.Substring(datePos, 4), out fileDate) && fileDate < int.Parse(deleteDate.ToString("yyMM")))
                                        {
                                            // Month-named summaries (M, H, D) are kept through the
                                            // cutoff month and deleted once their yyMM is below
                                            // it, so a file is removed only after its whole month
                                            // has passed the cutoff.
                                            deleteTarget = true;
                                        }
                                        break;
                                }

                                if (deleteTarget)
                                {
                                    try
                                    {
                                        File.Delete(filePath);
                                    }
                                    catch (Exception ex)
                                    {
                                        LogOutput.Ope(filePath);
                                        LogOutput.Err(ex);
                                        // As in the log branch, one failed delete ends the pass
                                        // with false after logging the file path and the
                                        // exception.
                                        return false;
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogOutput.Err(ex);
                return false;
            }
            // True is reached when every file meeting the cutoff was deleted or when no file met
            // it.
            return true;
        }
        #endregion

        /// <summary>
        /// 受信データファイルコピー
        /// </summary>
        /// <remarks>収集された受信データを指定されたパスへコピーします</remarks>
        /// <param name="path">コピー先パス</param>
        /// <param name="execDate">実行日時</param>
        /// <returns>常にtrue</returns>
        public bool RcvFileCopy(string path, DateTime execDate)
        {
            // Only the current profile's RCV folder is copied; the destination receives the same U
            // subfolder layout through DirectoryCopy's recursion.
            string sourcePath = Path.Combine(Path.Combine(BaseFolder, ProfileNo.ToString("D2")), RCV_FOLDER);

            // コピーの実施
            DirectoryCopy(sourcePath, path, execDate);

            // Exceptions from DirectoryCopy are not caught here and reach the caller, so true is
            // returned only after a copy that did not throw.
            return true;
        }

        /// <summary>
        /// フォルダコピー
        /// </summary>
        /// <remarks>指定したフォルダ配下の実行日付の受信データファイルを、コピー先のフォルダに上書きコピーします</remarks>
        /// <param name="sourcePath">コピー元フォルダ</param>
        /// <param name="destinationPath">コピー先フォルダ</param>
        /// <param name="execDate">実行日時</param>
        private static void DirectoryCopy(string sourcePath, string destinationPath, DateTime execDate)
        {
            // Copies one folder level, then calls itself for each subfolder, so RCV\U05 is copied
            // to destination\U05.
            DirectoryInfo sourceDirectory = new DirectoryInfo(sourcePath);
            DirectoryInfo destinationDirectory = new DirectoryInfo(destinationPath);
            bool newDir = false;
            bool isRcv = false;

            //コピー先のディレクトリがなければ作成する
            if (destinationDirectory.Exists == false)
            {
                // DirectoryInfo.Create also creates missing parent folders, which the recursive
                // calls rely on.
                destinationDirectory.Create();
                // The new destination folder takes the source folder's attributes. Mono keeps the
                // "missing" state read by Exists until Refresh, and its Attributes setter throws on it.
                destinationDirectory.Refresh();
                destinationDirectory.Attributes = sourceDirectory.Attributes;
                newDir = true;
            }

            // The pattern is "UI", any text, then the day as yyMMdd, and it is not anchored, so it
            // matches both single-circuit names (UI05 plus date) and multi-circuit names (UI0502-
            // plus date).
            string baseTargetPattern = string.Format(UNIT_RCV_SYSDATE_FILE, execDate);
            Regex r = new Regex(baseTargetPattern);
            Match m = null;

            //ファイルのコピー
            foreach (FileInfo fileInfo in sourceDirectory.GetFiles())
            {
                // A matching file overwrites any file of the same name in the destination, so
                // repeated runs on the same day refresh the copies.
                m = r.Match(fileInfo.Name);
                if (m.Success)
                {
                    //同じファイルが存在していたら、常に上書きする
                    fileInfo.CopyTo(destinationDirectory.FullName + @"\" + fileInfo.Name, true);
                    isRcv = true;
                }

                // At exactly 00:00 the previous day's files are copied too, so data written late
                // in the finished day reaches the destination; at any other minute only the
                // execDate day is copied.
                if (execDate.Hour == 00 && execDate.Minute == 00)
                {
                    DateTime pre = execDate.AddDays(-1);
                    string preTargetPattern = string.Format(UNIT_RCV_SYSDATE_FILE, pre);
                    Regex preReg = new Regex(preTargetPattern);
                    m = preReg.Match(fileInfo.Name);
                    if (m.Success)
                    {
                        fileInfo.CopyTo(destinationDirectory.FullName + @"\" + fileInfo.Name, true);
                        isRcv = true;
                    }
                }
            }

            // A folder created in this call is removed again if no file was copied into it; this
            // runs before the recursion, so the folder is still empty and Delete without recursion
            // can succeed.
            if (newDir && !isRcv)
            {
                destinationDirectory.Delete();
            }

            //ディレクトリのコピー（再帰を使用）
            foreach (DirectoryInfo directoryInfo in sourceDirectory.GetDirectories())
            {
                // Each subfolder uses the same date rule; a subfolder call can create the
                // destination folder again through Create even after it was removed just above.
                DirectoryCopy(directoryInfo.FullName, destinationDirectory.FullName + @"\" + directoryInfo.Name, execDate);
            }
        }
    }
}
