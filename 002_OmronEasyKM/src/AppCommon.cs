/*
 * Builds terminal lists for a KM unit from the lineup DataSet in Program.SettingData, counts a
 * unit's terminals, stores and reads one registry value under the current user, turns a password
 * into a reordered hex string and back, fills a date control from the FILE_DEL_CYCLE and
 * APP_SETTINGS tables, and converts mouse wheel deltas into a panel scroll position. Both terminal
 * methods look up the unit's UnitKind in the lineup's Data table to get a Data_Id, then read the
 * TerminalInfo rows carrying that Data_Id. WriteRegistry and ReadRegistry share one value-name
 * rule, and PasswordEncryption and PasswordDecryption undo each other over Shift-JIS bytes. All
 * members are static and the constructor is private, so the class is never instantiated.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data;
using System.Drawing.Printing;

using static Omron.EasyKM.Library.Common.SystemConfig;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM
{
    /// <summary>
    /// アプリケーション全体で使用する定数定義を行うクラスです。
    /// </summary>
    public class AppCommon
    {
        #region 定数

        /// <summary>
        /// 端子情報リスト列名（順）
        /// </summary>
        public const string TERMINAL_LIST_COL_ORDER = "Order";

        /// <summary>
        /// 端子情報リスト列名（系統）
        /// </summary>
        public const string TERMINAL_LIST_COL_SYSTEM = "System";

        /// <summary>
        /// 端子情報リスト列名（使用）
        /// </summary>
        public const string TERMINAL_LIST_COL_USE = "Use";

        /// <summary>
        /// 端子情報リスト列名（名称）
        /// </summary>
        public const string TERMINAL_LIST_COL_NAME = "Name";

        /// <summary>
        /// 端子情報リスト列名（No）
        /// </summary>
        public const string TERMINAL_LIST_COL_NO = "No";

        /// <summary>
        /// 端子情報リスト列名（No）
        /// </summary>
        public const string TERMINAL_LIST_COL_NO_ID = "NoId";

        /// <summary>
        /// 端子情報リスト列名（番号）
        /// </summary>
        public const string TERMINAL_LIST_COL_FILE_NO = "FileNo";

        /// <summary>
        /// 端子情報リスト列名（電力量）
        /// </summary>
        public const string TERMINAL_LIST_COL_ELECTRIC_POWER = "ElectricPower";

        /// <summary>
        /// 端子情報リスト列名（三相差分）
        /// </summary>
        public const string TERMINAL_LIST_COL_THREE_STATE = "ThreeState";

        /// <summary>
        /// 端子情報リスト列名（パルスカウント）
        /// </summary>
        public const string TERMINAL_LIST_COL_PULSE_COUNT = "PulseCount";

        /// <summary>
        /// 端子情報リスト列名（温度センサ）
        /// </summary>
        public const string TERMINAL_LIST_COL_TEMPERATURE = "Temperature";

        /// <summary>
        /// 端子情報リスト列名（地絡測定）
        /// </summary>
        public const string TERMINAL_LIST_COL_SHORT_CIRCUIT = "ShortCircuit";

        /// <summary>
        /// 書式（数値2桁）
        /// </summary>
        public const string FORMAT_NUMCHAR2 = "{0:D2}";

        /// <summary>
        /// メッセージ（該当レジストリが存在しません）
        /// </summary>
        private const string MSG_REGISTRY_UNEXISTS = "Registry does not exist.";

        /// <summary>
        /// レジストリ値名（パスワード）
        /// </summary>
        /// <remarks>
        /// アプリケーションのエラーログ記載に際し、"Password"値名推奨とのことで"Password"で登録。
        /// 暗号化するのにPASSWORDでは都合が良くないので(使用箇所が他にもあるので)、
        /// ここで文字列定義しこれを使用する。2010.08.12
        /// </remarks>
        private const string REGISTRY_VALUE_NAME_PASSWORD = "Password";

        //生産から工事設定時にパスワードを送る際に、
        //この文字コードで、この暗号を使用しているので
        //めったなことで変えないように。20110831
        /// <summary>
        /// パスワード文字コード
        /// </summary>
        private const string PASSWORD_CHAR_CODE = "Shift-JIS";

        /// <summary>
        /// マウスホイール操作初期値
        /// </summary>
        public const int MOUSE_WHEEL_VALUE_NONE = -1;

        /// <summary>
        /// マウスホイール1クリック回転時に移動する値初期値
        /// </summary>
        public const int MOUSE_WHEEL_ONE_CLICK_DEFAULT_VALUE = 20;

        /// <summary>
        /// マウスホイール1クリック回転時の操作量
        /// </summary>
        public const int MOUSE_WHEEL_MOVING_AMOUNT_DEFAULT_VALUE = 120;

        #endregion

        #region 列挙型
        /// <summary>
        /// 端子情報取得条件
        /// </summary>
        public enum TerminalKind
        {
            /// <summary>
            /// All applies no kind filter in GetTerminalList; each other member selects one flag
            /// column whose value must be "1": CT uses ElectricPower, Event uses PulseCount,
            /// Thermistor uses Temperature and ZCT uses ShortCircuit.
            /// </summary>
            All,
            CT,
            Event,
            ZCT,
            Thermistor
        }

        /// <summary>
        /// 端子情報取得条件
        /// </summary>
        public enum TerminalExtractKind
        {
            /// <summary>
            /// All keeps every TerminalInfo row for the unit; Effective keeps only rows that have a
            /// matching AppPhaseWireInfo row for the unit's current wiring.
            /// </summary>
            All,
            Effective
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private AppCommon()
        {

        }

        #endregion

        //--- クラスメソッド ---

        /// <summary>
        /// 機器の端子情報リストを取得する。
        /// </summary>
        /// <param name="unitNo">機器 No</param>
        /// <param name="kind">端子種類指定</param>
        /// <param name="ext">端子抽出条件</param>
        /// <returns>端子情報リスト</returns>
        public static DataTable GetTerminalList( int unitNo, TerminalKind kind, TerminalExtractKind ext )
        {
            // 言語情報取得
            LanguageDefineStorage LangStorage = LanguageDefineStorage.GetInstance();

            // KM機器情報取得
            KMUnit UnitInfo = Program.KMUnit[ unitNo ];

            // 端子情報リスト定義
            DataTable terminalList = new DataTable();
            #region リスト列定義

            // The column names are the same as the TerminalInfo column names, so the copy loop and
            // the later kind filter address both tables with the same constants; columns added by
            // name alone hold strings.
            terminalList.Columns.Add( TERMINAL_LIST_COL_ORDER );
            terminalList.Columns.Add( TERMINAL_LIST_COL_SYSTEM );
            terminalList.Columns.Add( TERMINAL_LIST_COL_USE );
            terminalList.Columns.Add( TERMINAL_LIST_COL_NAME );
            terminalList.Columns.Add( TERMINAL_LIST_COL_NO );
            terminalList.Columns.Add( TERMINAL_LIST_COL_NO_ID );
            terminalList.Columns.Add( TERMINAL_LIST_COL_FILE_NO );
            terminalList.Columns.Add( TERMINAL_LIST_COL_ELECTRIC_POWER );
            terminalList.Columns.Add( TERMINAL_LIST_COL_THREE_STATE );
            terminalList.Columns.Add( TERMINAL_LIST_COL_PULSE_COUNT );
            terminalList.Columns.Add( TERMINAL_LIST_COL_TEMPERATURE );
            terminalList.Columns.Add( TERMINAL_LIST_COL_SHORT_CIRCUIT );

            #endregion

            // KMシリーズラインアップ情報取得
            DataTable kmLineup = Program.SettingData.KMSeries.KMLineUp.Tables[ "Data" ];

            // Finds the lineup entry whose No equals the unit's UnitKind. Only the first match is
            // read, so the unit kind must have a row here or the rows[0] access fails.
            DataRow[] rows = kmLineup.Select( string.Format(
                "{0}='{1}'", TERMINAL_LIST_COL_NO, UnitInfo.UnitKind ) );
            string dataId = rows[ 0 ][ "Data_Id" ].ToString();

            // 端子一覧情報
            DataView terInfView = new DataView( Program.SettingData.KMSeries.KMLineUp.Tables[ "TerminalInfo" ] );
            // Sorting by Order fixes the sequence in which terminals are visited, and that
            // sequence pairs each TerminalInfo row with the same position in the unit's
            // comma-separated name and use strings.
            terInfView.Sort = TERMINAL_LIST_COL_ORDER;
            terInfView.RowFilter = string.Format(
                "{0}='{1}'", "Data_Id", dataId );

            // KM機器情報定義
            string[] names = UnitInfo.TerminalName.Split( ',' );
            // names and uses are indexed by terminal position, so each needs at least as many
            // entries as there are TerminalInfo rows for this Data_Id. apps holds the single-phase
            // wiring at index 0 and the three-phase wiring at index 1.
            string[] uses = UnitInfo.TerminalUse.Split( ',' );
            string[] apps = UnitInfo.AppPhaseWire.Split( ',' );

            // 明細情報
            DataView appInfView = new DataView( Program.SettingData.KMSeries.KMLineUp.Tables[
                "AppPhaseWireInfo" ] );
            // The view is reused for every terminal; in the Effective case its RowFilter is
            // replaced on each pass rather than building a new view per row.
            appInfView.Sort = "TerminalInfo_Id";

            //端子情報ループ用カウンタ
            int num = 0;

            foreach ( DataRowView drv in terInfView )
            {
                // Starts true so that with TerminalExtractKind.All every terminal is copied; only
                // the Effective check can clear it.
                bool isInsUpdTerInf = true;

                #region 端子情報リスト出力可否チェック

                switch ( ext )
                {
                    case TerminalExtractKind.Effective:
                        {
                            string terminalInfoId = drv[ "TerminalInfo_Id" ].ToString();
                            string system = drv[ TERMINAL_LIST_COL_SYSTEM ].ToString();

                            string appPhaseWire = string.Empty;
                            // System "0" picks the single-phase wiring and "1" the three-phase
                            // wiring. Any other value leaves appPhaseWire empty, so the filter
                            // below then matches only AppPhaseWireInfo rows whose AppPhaseWire is
                            // empty.
                            switch ( system )
                            {
                                // 単相
                                case "0":
                                    appPhaseWire = apps[ 0 ];
                                    break;
                                // 三相
                                case "1":
                                    appPhaseWire = apps[ 1 ];
                                    break;
                            }

                            appInfView.RowFilter = string.Format(
                                "{0}='{1}' AND {2}='{3}'",
                                    "TerminalInfo_Id", terminalInfoId,
                                    "AppPhaseWire", appPhaseWire );

                            // No AppPhaseWireInfo row for this terminal and wiring means the
                            // terminal is left out of the list.
                            if ( appInfView.Count == 0 ) isInsUpdTerInf = false;

                            break;
                        }
                }

                #endregion

                #region 端子情報リスト列設定

                if ( isInsUpdTerInf )
                {
                    DataRow row = terminalList.NewRow();
                    row[ TERMINAL_LIST_COL_ORDER ] = drv[ TERMINAL_LIST_COL_ORDER ].ToString();
                    row[ TERMINAL_LIST_COL_SYSTEM ] = drv[ TERMINAL_LIST_COL_SYSTEM ].ToString();
                    // num counts every visited terminal, skipped or not, so uses and names are
                    // read at the terminal's own position; for example, if the second terminal is
                    // skipped, the third still reads index 2.
                    row[ TERMINAL_LIST_COL_USE ] = uses[ num ];

                    // A name set on the unit wins; when the converted name is empty, the language
                    // resource keyed by the terminal's NoId supplies the default name.
                    string name = StringUtility.ConvertNameToSeparator( names[ num ] );
                    if ( name.Length == 0 )
                        name = LangStorage.GetResource(
                            drv[ TERMINAL_LIST_COL_NO_ID ].ToString() ).Value;

                    row[ TERMINAL_LIST_COL_NAME ] = name;
                    row[ TERMINAL_LIST_COL_NO ] = drv[ TERMINAL_LIST_COL_NO ].ToString();
                    row[ TERMINAL_LIST_COL_NO_ID ] = drv[ TERMINAL_LIST_COL_NO_ID ].ToString();
                    row[ TERMINAL_LIST_COL_FILE_NO ] = drv[ TERMINAL_LIST_COL_FILE_NO ].ToString();
                    row[ TERMINAL_LIST_COL_ELECTRIC_POWER ] = drv[ TERMINAL_LIST_COL_ELECTRIC_POWER ].ToString();
                    row[ TERMINAL_LIST_COL_THREE_STATE ] = drv[ TERMINAL_LIST_COL_THREE_STATE ].ToString();
                    row[ TERMINAL_LIST_COL_PULSE_COUNT ] = drv[ TERMINAL_LIST_COL_PULSE_COUNT ].ToString();
                    row[ TERMINAL_LIST_COL_TEMPERATURE ] = drv[ TERMINAL_LIST_COL_TEMPERATURE ].ToString();
                    row[ TERMINAL_LIST_COL_SHORT_CIRCUIT ] = drv[ TERMINAL_LIST_COL_SHORT_CIRCUIT ].ToString();

                    terminalList.Rows.Add( row );
                }

                #endregion

                // Incremented outside the if, keeping the index in step with the TerminalInfo
                // order even when a row was filtered out.
                num++;
            }

            string column = string.Empty;
            // TerminalKind.All matches no case, leaving column empty so the list is returned
            // without a kind filter.
            switch ( kind )
            {
                // CT
                case TerminalKind.CT:
                    column = TERMINAL_LIST_COL_ELECTRIC_POWER;
                    break;
                // パルス
                case TerminalKind.Event:
                    column = TERMINAL_LIST_COL_PULSE_COUNT;
                    break;
                // 温度センサ
                case TerminalKind.Thermistor:
                    column = TERMINAL_LIST_COL_TEMPERATURE;
                    break;
                // 地絡測定
                case TerminalKind.ZCT:
                    column = TERMINAL_LIST_COL_SHORT_CIRCUIT;
                    break;
            }

            if ( column.Length != 0 )
            {
                DataView view = terminalList.DefaultView;
                // Keeps only rows whose flag column for the requested kind is the string "1";
                // ToTable copies those rows into a new DataTable, which replaces the working list.
                view.RowFilter = string.Format( "{0}='{1}'", column, "1" );
                terminalList = view.ToTable();
            }

            return terminalList;
        }


        /// <summary>
        /// 対象機器の端子数を取得する。
        /// </summary>
        /// <param name="unitNo">機器No.</param>
        /// <returns>端子数</returns>
        public static int GetTerminalCount( int unitNo )
        {
            //機器端子数
            int cnt = 0;

            // KM機器
            KMUnit km = Program.KMUnit[ unitNo ];

            // KMシリーズ
            DataTable kmLineup =
                Program.SettingData.KMSeries.KMLineUp.Tables[
                    "Data" ];

            // Same UnitKind to Data_Id lookup as GetTerminalList, so the unit kind must exist in
            // the Data table or rows[0] fails.
            DataRow[] rows =
                kmLineup.Select( string.Format( 
                    "{0}='{1}'", TERMINAL_LIST_COL_NO, km.UnitKind ) );
            string dataId = 
                rows[ 0 ][ "Data_Id" ].ToString();

            // ラインアップ機器
            DataTable terminalInf =
                Program.SettingData.KMSeries.KMLineUp.Tables[
                    "TerminalInfo" ];

            DataRow[] terminalRows =
                terminalInf.Select( string.Format(
                    "{0}='{1}'", "Data_Id", dataId ) );

            // Counts every TerminalInfo row for the Data_Id with no Effective or kind filtering,
            // so the result can exceed the row count of a filtered GetTerminalList result.
            cnt = terminalRows.Length;

            return cnt;
        }

        /// <summary>
        /// レジストリ保存
        /// </summary>
        /// <param name="baseDir">基準ディレクトリ</param>
        /// <param name="kind">レジストリ値の型</param>
        /// <param name="key">保存先のレジストリサブキー名</param>
        /// <param name="value">保存するレジストリ値</param>
        public static void WriteRegistry( RegistryBaseDir baseDir, RegistryValueKind kind, string key, object value )
        {
            // Only RegistryBaseDir.CurrentUser opens a key; for any other base directory registKey
            // stays null and the method throws. CreateSubKey opens the subkey if it exists or
            // creates it, with write access.
            RegistryKey registKey = null;

            // 基準ディレクトリに応じて編集
            switch ( baseDir )
            {
                // ユーザレジストリ
                case RegistryBaseDir.CurrentUser:
                    registKey = Registry.CurrentUser.CreateSubKey( key, RegistryKeyPermissionCheck.ReadWriteSubTree );
                    break;
            }

            if ( registKey != null )
            {
                // レジストリ値
                string valueName = string.Empty;

                // 型に応じて編集
                switch ( kind )
                {
                    // 文字列
                    case RegistryValueKind.String:
                        // A string value is stored under the fixed name Password; for any other
                        // kind valueName stays empty, which addresses the key's default value.
                        valueName = REGISTRY_VALUE_NAME_PASSWORD;
                        break;
                }

                // レジストリ保存
                registKey.SetValue( valueName, value, kind );
            }
            else
            {
                throw new Exception( MSG_REGISTRY_UNEXISTS );
            }
        }

        /// <summary>
        /// レジストリ読込
        /// </summary>
        /// <param name="baseDir">基準ディレクトリ</param>
        /// <param name="kind">レジストリ値の型</param>
        /// <param name="key">読込元のレジストリサブキー名</param>
        /// <returns>レジストリ値</returns>
        public static object ReadRegistry( RegistryBaseDir baseDir, RegistryValueKind kind, string key )
        {
            // The initial empty string is never returned: either GetValue overwrites it or the
            // method throws.
            object registValue = string.Empty;
            RegistryKey registKey = null;

            // 基準ディレクトリに応じて編集
            switch ( baseDir )
            {
                // ユーザレジストリ
                case RegistryBaseDir.CurrentUser:
                    // Opened read-only; OpenSubKey returns null when the subkey does not exist,
                    // which leads to the exception below.
                    registKey = Registry.CurrentUser.OpenSubKey( key, false );
                    break;
            }

            if ( registKey != null )
            {
                // レジストリ値
                string valueName = string.Empty;

                // 型に応じて編集
                switch ( kind )
                {
                    // 文字列
                    case RegistryValueKind.String:
                        // Same name rule as WriteRegistry, so a string written there is read back
                        // here.
                        valueName = REGISTRY_VALUE_NAME_PASSWORD;
                        break;
                }

                // レジストリ値読込
                registValue = registKey.GetValue( valueName );
            }
            else
            {
                throw new Exception( MSG_REGISTRY_UNEXISTS );
            }

            // GetValue gives null when the key exists but has no value under that name, so callers
            // can receive null rather than an exception.
            return registValue;
        }

        /// <summary>
        /// パスワード暗号化
        /// </summary>
        /// <param name="value">暗号するパスワード</param>
        /// <returns>暗号済みパスワード</returns>
        public static string PasswordEncryption( string value )
        {
            // Each Shift-JIS byte becomes its two hex digits in swapped order; for example byte
            // 0x4A formats as "4A" and is appended as "A4", giving two output characters per byte.
            StringBuilder passwordEncry = new StringBuilder();

            byte[] passwordPlan = System.Text.Encoding.GetEncoding( PASSWORD_CHAR_CODE ).GetBytes( value );
            foreach ( byte b in passwordPlan )
            {
                string passwordEncryTemp = b.ToString( "X" );

                // The second digit of the hex pair is appended first, then the first digit.
                passwordEncry.Append( passwordEncryTemp.Substring( 1, 1 ) );
                passwordEncry.Append( passwordEncryTemp.Substring( 0, 1 ) );
            }

            return passwordEncry.ToString();
        }

        /// <summary>
        /// パスワード復号化
        /// </summary>
        /// <param name="value">復号するパスワード</param>
        /// <returns>復号済みパスワード</returns>
        public static string PasswordDecryption( string value )
        {
            string passwordPlan = string.Empty;

            // Two input characters make one byte, so the input is expected to have an even length.
            byte[] passwordByte = new byte[ value.Length / 2 ];
            int cnt = 0;
            for ( int i = 0; i < value.Length; i += 2 )
            {
                StringBuilder hex = new StringBuilder();
                // Swaps each pair back before parsing: "A4" becomes "4A" and parses as hex to
                // 0x4A, undoing PasswordEncryption.
                hex.Append( value[ i + 1 ] );
                hex.Append( value[ i ] );
                passwordByte[ cnt ] = Convert.ToByte( int.Parse( hex.ToString(), System.Globalization.NumberStyles.AllowHexSpecifier ) );
                cnt++;
            }

            // Decodes with the same Shift-JIS encoding PasswordEncryption used, so the original
            // text comes back.
            passwordPlan = System.Text.Encoding.GetEncoding( PASSWORD_CHAR_CODE ).GetString( passwordByte );

            return passwordPlan;
        }

        /// <summary>
        /// コンボボックスに当日から設定APP_SETTINGS.SUMで指定された月数（30日計算）分で月フォーマットで表示
        /// 入力テキストボックスに現在月フォーマットで表示
        /// もしくはコンボボックスに当日から設定APP_SETTINGS.SUMで指定された日数分で日フォーマットで表示
        /// 入力テキストボックスに現在日フォーマットで表示
        /// 表示期間範囲が限定されているコンボボックスに列挙したい場合に使用する。
        /// 引数：コンボボックス
        /// </summary>
        public static void SetFileSavePeriod( Control c )
        {
            // INIデータ：ファイル保存用
            // 月
            // 当月[月形式]から（INI:SUM/30)+1件格納
            // 日
            // 当日[日形式]からINI:SUM件格納
            DataTable _table;
            // Any failure reading the settings, such as a missing table, row or column, falls
            // through to the catch block, which offers only today.
            try
            {
                _table = Program.SettingData.KMInf.Tables[ "FILE_DEL_CYCLE" ];
                DateTime _now = DateTime.Now;
                DateTime _nowDay = _now.Date;
                // Only ComboBox and DateTimePicker are handled; any other control is left
                // unchanged.
                if ( c is ComboBox )
                {
                    // 月
                    string _nowMonthFormat = Program.SettingData.KMInf.Tables[ "APP_SETTINGS" ].Rows[ 0 ][ "MONTH_FORMAT" ].ToString();
                    int _ini = 0;
                    // A SUM that does not parse leaves _ini at 0.
                    int.TryParse( _table.Rows[ 0 ][ "SUM" ].ToString(), out _ini );
                    // Converts days to whole months by integer division; SUM 90 gives 3, and the
                    // loop then adds 4 entries, this month and the three before it. SUM below 30
                    // gives a single entry.
                    _ini = _ini / 30;
                    ( ( ComboBox )c ).Items.Clear();
                    for ( int monthes = 0; monthes < _ini  + 1 ; monthes++ )
                    {
                        ( ( ComboBox )c ).Items.Add( _nowDay.AddMonths( -monthes ).ToString( _nowMonthFormat ) );
                    }
                    ( ( ComboBox )c ).SelectedIndex = 0;
                }
                else if ( c is DateTimePicker )
                {
                    // 日
                    // INI日形式
                    string _nowDayFormat = Program.SettingData.KMInf.Tables[ "APP_SETTINGS" ].Rows[ 0 ][ "DAY_FORMAT" ].ToString();

                    // 日
                    int _ini = 0;
                    // Here SUM is used directly as days. MaxDate is the last second of today so
                    // the whole current day stays selectable, and MinDate is SUM days before
                    // today's midnight; SUM 90 allows today and the 90 days before it.
                    int.TryParse( _table.Rows[ 0 ][ "SUM" ].ToString(), out _ini );
                    ( ( DateTimePicker )c ).MaxDate = new DateTime( _nowDay.Year, _nowDay.Month, _nowDay.Day, 23, 59, 59 );
                    ( ( DateTimePicker )c ).MinDate = _nowDay.AddDays( -_ini );
                    ( ( DateTimePicker )c ).CustomFormat = _nowDayFormat;
                    ( ( DateTimePicker )c ).Value = _nowDay;
                }
            }
            catch ( Exception )
            {
                // INIデータ取得失敗した場合は当日月日形式を列挙、選択する。
                DateTime _now = DateTime.Now.Date;
                // The fallback fills the combo box with today's date in a fixed day format instead
                // of the configured month format.
                if ( c is ComboBox )
                {
                    ( ( ComboBox )c ).Items.Clear();
                    ( ( ComboBox )c ).Items.Add( _now.ToString( "yyyy/MM/dd" ) );
                    ( ( ComboBox )c ).SelectedIndex = 0;
                }
                else if ( c is DateTimePicker )
                {
                    ( ( DateTimePicker )c ).Value = _now;
                }
            }
        }
        /// <summary>
        /// マウスホイール操作量に応じて、スクロール量を決定し
        /// ターゲットとなるスクロール可能なコントロール（ここではパネル）のスクロール位置
        /// を返却する。
        /// 
        /// ベースポイントは、VScrollPropertiesクラスのMaximumプロパティから、
        /// Maximum - LargeChangeを算出する。
        /// 単純にベースポイントはビューの全体画面から現在の
        /// 表示画面を除いたサイズとなる。
        /// 
        /// なお、パネルのスクロール位置が最大値、かつベースポイントと等しい状態から、
        /// ホイールを手前に回転させた場合、移動量に応じた移動位置
        /// （変曲点）に揃うよう、ベースポイントと移動量との余りを求め、
        /// 移動位置を補正する処理を実行する。
        /// 
        /// 引数changeValueに、移動量を渡す。
        /// </summary>
        /// <param name="targetCtrl">ターゲットとなるコントロール</param>
        /// <param name="ctrlDelta">マウスホイールの操作量</param>
        /// <param name="changeValue">変曲点の移動量</param>
        /// <returns>ターゲットとなるコントロールのスクロール位置</returns>
        public static int CalcScrollOffset( Control targetCtrl, int ctrlDelta, int changeValue )
        {
            /////
            // 取得したホイールの移動量からスクロール量を算出する処理
            /////

            // ホイール値初期化
            int resultChangeValue = changeValue;

            // 引数のマウスホイール量が【－１】の
            // 指定値の場合は、アプリ側で定められ
            // たマウスホイールの移動量（初期値）に変更し
            // 移動量を算出する。
            if ( changeValue == MOUSE_WHEEL_VALUE_NONE )
            {
                // changeValue -1 requests the default step of 20 per wheel notch.
                resultChangeValue = MOUSE_WHEEL_ONE_CLICK_DEFAULT_VALUE;
            }

            // ベースポイント量を算出する
            // ベースポイント量はコントロールの総描画エリアから、
            // スクロールするコントロールのエリアを除いた領域量
            ScrollableControl ctrlScrollable = ( ScrollableControl )targetCtrl;
            // targetCtrl must be a ScrollableControl, otherwise the cast above throws.
            VScrollProperties vScrollProp = ctrlScrollable.VerticalScroll;
            
            // マウスホイール回転量を「スクロール量」に変換する処理
            int scrollStep =
                -( ctrlDelta / MOUSE_WHEEL_MOVING_AMOUNT_DEFAULT_VALUE ) * resultChangeValue;
            
            // scrollStep counts whole notches of 120 by integer division, so a delta smaller than
            // 120 moves nothing; +120 gives -20 with the default step (up), -120 gives +20 (down).
            // infSampMax is the highest value reachable by scrolling: Maximum 549 with LargeChange
            // 100 gives 450. The offset is then clamped between Minimum and infSampMax.
            int infSampMax = 1 + vScrollProp.Maximum - vScrollProp.LargeChange;
            
            // 実際の移動後コントロール値（ここではパネル値）候補
            // そのままの値や、場合によっては補正した値を後で返却
            int scrollingOffset = Math.Min(
                Math.Max(
                    vScrollProp.Value + scrollStep, // 現在のスクロールバー位置値に、ホイール移動量の変換値を合算する
                    vScrollProp.Minimum), // パネルのスクロールバー移動量の最小値
                        infSampMax );   // マウスホイールで移動可能なスクロールバー値

            // 最大値表示中で、かつ、上に回転している処理で、
            // 移動位置が移動量の区切りになるように補正する処理
            if ( changeValue != MOUSE_WHEEL_ONE_CLICK_DEFAULT_VALUE )
            {
                // スクロール位置が最大値に等しい場合
                if ( vScrollProp.Value == infSampMax &&
                    0 <= ctrlDelta )
                {
                    // 現時点の移動位置から、キリの良い数値になるように変換する
                    scrollingOffset -= infSampMax % resultChangeValue;
                }
            }

            // Correction example: changeValue 40, Value 450 equal to infSampMax, delta +120; the
            // clamped offset is 410, and 450 % 40 = 10 is subtracted to give 400, a multiple of
            // 40. The correction is skipped only when the caller passes exactly 20, so it also
            // runs for -1; a delta of 0 at the bottom also qualifies.
            return scrollingOffset;
        }
    }
}
