using System;
using System.Windows.Forms;
using System.Drawing;

namespace Omron.EasyKM.Library.Common {
    /// <summary>
    ///システムの保守や改修タイミングで調整を行う前提の定数と計算式クラス
    /// </summary>
    public class SystemConfig {
        /// <summary>コンボボックスコントロール名</summary>
        public const string COMBO_BOX_NAME = "ComboBox";

        /// <summary>拡張コンボボックスコントロール名</summary>
        public const string KMCOMBO_NAME = "KMCombo";

        /// <summary>ユーザーコントロールクラス名</summary>
        public const string USER_CONTROL_CLASS_NAME = "UserControl";

        /// <summary>拡張マシンパネルコントロール名</summary>
        public const string KMMACHINE_PANEL_NAME = "KMMachinePanel";

        /// <summary>連携アプリ終了確認メッセージ画像ファイル名</summary>
        public const string QUAVILOR_CLOSE_FILE_NAME = "CloseMessage_sam.jpg";

        /// <summary>レジストリ取得用プログラムパス名文字列</summary>
        public const string PROGRAM_FILES_X86 = "(x86)";

        /// <summary>システム[タイトル]文言ID</summary>
        public const string SYSTEM_TITLE_ID = "IDZ00000";

        /// <summary>システムデフォルトフォント文言ID</summary>
        public const string SYSTEM_TEXT_FONT_ID = "IDZ00001";

        /// <summary>
        /// システムエラーメッセージ文言ID
        /// </summary>
        public const string SYSTEM_ERR_MSG = "MEZ00001";

        /// <summary>
        /// 優先度区分文言ID
        /// </summary>
        public const string SYSTEM_PRIORITY_KIND = "IDZ10001";

        /// <summary>
        /// 優先度ハード
        /// </summary>
        public const string SYSTEM_PRIORITY_KIND_HARD = "0";

        /// <summary>
        /// 優先度ソフト
        /// </summary>
        public const string SYSTEM_PRIORITY_KIND_SOFT = "1";

        /// <summary>
        /// csv出力カンマ文字定数
        /// </summary>
        public const char CHAR_COMMA = ',';

        /// <summary>
        /// W→kW変換フォーマット
        /// </summary>
        public const string W_TO_KW_FORMAT = "0.0000";

        /// <summary>
        /// var→kvar変換フォーマット
        /// </summary>
        public const string VAR_TO_KVAR_FORMAT = "0.0000";

        /// <summary>
        /// Wh→kWh変換フォーマット
        /// </summary>
        public const string WH_TO_KWH_FORMAT = "0.000";

        /// <summary>
        /// W→kW変換係数
        /// </summary>
        public const decimal W_TO_KW_COEFFICIENT = 0.001m;

        /// <summary>
        /// var→kvar変換係数
        /// </summary>
        public const decimal VAR_TO_KVAR_COEFFICIENT = 0.001m;

        /// <summary>
        /// Wh→kWh変換係数
        /// </summary>
        public const decimal WH_TO_KWH_COEFFICIENT = 0.001m;

        /// <summary>
        /// 月の日数フォーマット 指定文字
        /// </summary>
        public const string DAY_FORMAT_IDENTIFIER = "$DayFormat";

        /// <summary>
        /// 月フォーマット 指定文字
        /// </summary>
        public const string MONTH_FORMAT_IDENTIFIER = "$MonthFormat";

        /// <summary>
        /// ロックパスワード用レジストリパス文字
        /// </summary>
        public const string REGISTRY_PATH_LOCK_PASSWORD = @"SOFTWARE\OMRON Corporation\EasyKM Manager\ConfigLockInfo";

        /// <summary>
        /// ユニット情報 ユニット名
        /// </summary>
        public const string KMINF_UNIT_NAME = "UNIT_NAME";

        /// <summary>
        /// ユニット情報 物理計算対象
        /// </summary>
        public const string KMINF_OBJECT = "OBJECT";

        /// <summary>
        /// ユニット情報 通信必要
        /// </summary>
        public const string KMINF_COMMUNICATION_NEED = "COMMUNICATION_NEED";

        /// <summary>
        /// ユニット情報 表示種類
        /// </summary>
        public const string KMINF_GUI_UNIT_KIND = "GUI_UNIT_KIND";

        /// <summary>
        /// ユニット情報 原単位の種類
        /// </summary>
        public const string KMINF_UNIT_KIND = "UNIT_KIND";

        /// <summary>
        /// ユニット情報 POUG Ethernet ID
        /// </summary>
        public const string KMINF_UNIT_ETHERNET_NO = "UNIT_ETHERNET_NO";

        /// <summary>
        /// 端子情報 端子名
        /// </summary>
        public const string KMINF_TERMINAL_NAME = "TERMINAL_NAME";

        /// <summary>
        /// 端子情報 値 端子使用
        /// </summary>
        public const string KMINF_TERMINAL_USE = "TERMINAL_USE";

        /// <summary>
        /// 端子情報 適用相線
        /// </summary>
        public const string KMINF_APPLICABLE_PHASE_WIRE = "APPLICABLE_PHASE_WIRE";

        /// <summary>
        /// 端子情報 短絡判定値
        /// </summary>
        public const string KMINF_SHORT_JUDGE_VALUE = "SHORT_JUDGE_VALUE";

        /// <summary>
        /// 集計情報 グループ名
        /// </summary>
        public const string KMINF_GROUP_NAME = "GROUP_NAME";

        /// <summary>
        /// 集計情報 集計設定
        /// </summary>
        public const string KMINF_GROUPING = "GROUPING";

        /// <summary>
        /// 集計情報 集計対象
        /// </summary>
        public const string KMINF_TARGET = "TARGET";

        /// <summary>
        /// 集計情報 換算値１名
        /// </summary>
        public const string KMINF_CONVVAL1_NAME = "CONVVAL1_NAME";

        /// <summary>
        /// 集計情報 換算値２名
        /// </summary>
        public const string KMINF_CONVVAL2_NAME = "CONVVAL2_NAME";

        /// <summary>
        /// 集計情報 換算値合計名
        /// </summary>
        public const string KMINF_CONVVAL_TOTAL_NAME = "CONVVAL_TOTAL_NAME";

        /// <summary>
        /// 集計情報 充電値単位
        /// </summary>
        public const string KMINF_CHARGEVAL_UNIT = "CHARGEVAL_UNIT";

        /// <summary>
        /// 集計情報 換算値１単位
        /// </summary>
        public const string KMINF_CONVVAL1_UNIT = "CONVVAL1_UNIT";

        /// <summary>
        /// 集計情報 換算値２単位
        /// </summary>
        public const string KMINF_CONVVAL2_UNIT = "CONVVAL2_UNIT";

        /// <summary>
        /// 集計情報 温度単位
        /// </summary>
        public const string KMINF_TEMPERATURE_UNIT = "TEMPERATURE_UNIT";

        /// <summary>
        /// 集計情報 データ取得レジスタファイル再生成必要
        /// </summary>
        public const string KMINF_REG_FILE_RECREATE_NEED = "REG_FILE_RECREATE_NEED";

        /// <summary>
        /// 原単位ユニット情報 原単位
        /// </summary>
        public const string KMINF_UNIT_REGULAR = "UNIT_REGULAR";

        /// <summary>
        /// 原単位ユニット情報 原単位(分)
        /// </summary>
        public const string KMINF_UNIT_MINUTE = "UNIT_MINUTE";

        /// <summary>
        /// 原単位ユニット情報 原単位(時)
        /// </summary>
        public const string KMINF_UNIT_HOUR = "UNIT_HOUR";

        /// <summary>
        /// 原単位ユニット情報 原単位(日)
        /// </summary>
        public const string KMINF_UNIT_DAY = "UNIT_DAY";

        /// <summary>
        /// 原単位集計情報 原単位
        /// </summary>
        public const string KMINF_GROUP_REGULAR = "GROUP_REGULAR";

        /// <summary>
        /// 原単位集計情報 原単位(分)
        /// </summary>
        public const string KMINF_GROUP_MINUTE = "GROUP_MINUTE";

        /// <summary>
        /// 原単位集計情報 原単位(時)
        /// </summary>
        public const string KMINF_GROUP_HOUR = "GROUP_HOUR";

        /// <summary>
        /// 原単位集計情報 原単位(日)
        /// </summary>
        public const string KMINF_GROUP_DAY = "GROUP_DAY";

        /// <summary>
        /// ユーザファイル情報
        /// </summary>
        public const string KMINF_USER_FILE = "USER_FILE";

        /// <summary>
        /// ユーザーファイル情報 出力
        /// </summary>
        public const string KMINF_USER_FILE_OUTPUT = "OUTPUT";

        /// <summary>
        /// ユーザーファイル情報 出力周期
        /// </summary>
        public const string KMINF_USER_FILE_OUTPUT_CYCLE = "OUTPUT_CYCLE";

        /// <summary>
        /// ユーザーファイル情報 出力先
        /// </summary>
        public const string KMINF_USER_FILE_DIRECTORY = "DIRECTORY";

        /// <summary>
        /// 出力ファイル削除周期
        /// </summary>
        public const string KMINF_FILE_DEL_CYCLE = "FILE_DEL_CYCLE";

        /// <summary>
        /// 出力ファイル削除周期 計測値ファイル
        /// </summary>
        public const string KMINF_FILE_DEL_CYCLE_MEA = "MEA";

        /// <summary>
        /// 出力ファイル削除周期 集計ファイル
        /// </summary>
        public const string KMINF_FILE_DEL_CYCLE_SUM = "SUM";

        /// <summary>
        /// 出力ファイル削除周期 ログファイル
        /// </summary>
        public const string KMINF_FILE_DEL_CYCLE_LOG = "LOG";

        /// <summary>
        /// 警報音ファイル情報
        /// </summary>
        public const string KMINF_ALERT_FILE = "ALERT_FILE";

        /// <summary>
        /// 警報音ファイル情報 警報音ファイル１
        /// </summary>
        public const string KMINF_ALERT_FILE_1 = "1";

        /// <summary>
        /// 警報音ファイル情報 警報音ファイル２
        /// </summary>
        public const string KMINF_ALERT_FILE_2 = "2";

        /// <summary>
        /// 計測区分情報
        /// </summary>
        public const string KMINF_MEASURE_TIME = "MEASURE_TIME";

        /// <summary>
        /// 計測区分情報 ロギング
        /// </summary>
        public const string KMINF_MEASURE_TIME_LOGGING = "LOGGING";

        /// <summary>
        /// 計測区分情報 3State
        /// </summary>
        public const string KMINF_MEASURE_TIME_3STATE = "3STATE";

        /// <summary>
        /// アプリケーション設定情報 月間日数形式
        /// </summary>
        public const string KMINF_DAY_FORMAT_KIND = "DAY_FORMAT_KIND";

        /// <summary>
        /// アプリケーション設定情報 月間月数形式
        /// </summary>
        public const string KMINF_MONTH_FORMAT_KIND = "MONTH_FORMAT_KIND";

        /// <summary>
        /// アプリケーション設定情報
        /// </summary>
        public const string KMINF_APP_SETTINGS = "APP_SETTINGS";

        /// <summary>
        /// アプリケーション設定情報 言語
        /// </summary>
        public const string KMINF_APP_SETTINGS_LANGUAGE = "LANGUAGE";

        /// <summary>
        /// アプリケーション設定情報 日数形式
        /// </summary>
        public const string KMINF_APP_SETTINGS_DAY_FORMAT = "DAY_FORMAT";

        /// <summary>
        /// アプリケーション設定情報 月数形式
        /// </summary>
        public const string KMINF_APP_SETTINGS_MONTH_FORMAT = "MONTH_FORMAT";

        /// <summary>
        /// アプリケーション設定情報 終了確認メッセージ
        /// </summary>
        public const string KMINF_APP_SETTINGS_CLOSE_INFO_IMAGE = "CLOSE_INFO_IMAGE";

        /// <summary>
        /// アプリケーション設定情報 温度表示単位
        /// </summary>
        public const string KMINF_APP_SETTINGS_TEMPERATURE_TYPE = "TEMPERATURE_TYPE";

        /// <summary>
        /// パルス情報
        /// </summary>
        public const string KMINF_PULSE_COUNT = "PULSE_COUNT";

        /// <summary>
        /// パルス情報 換算対象有無
        /// </summary>
        public const string KMINF_PULSE_COUNT_CONV_PERCENT = "CONV_PERCENT";

        /// <summary>
        /// リセット対象項目情報
        /// </summary>
        public const string KMINF_RESET_TARGET_ITEM = "RESET_TARGET_ITEM";

        /// <summary>
        /// リセット対象項目情報 積算対象
        /// </summary>
        public const string KMINF_RESET_TARGET_ITEM_TOTAL_INTEGRAL_POWER = "TOTAL_INTEGRAL_POWER";

        /// <summary>
        /// リセット対象項目情報 任意積算対象
        /// </summary>
        public const string KMINF_RESET_TARGET_ITEM_ARBITRARY_INTEGRAL_POWER = "ARBITRARY_INTEGRAL_POWER";

        /// <summary>
        /// リセット対象項目情報 高電力量対象
        /// </summary>
        public const string KMINF_RESET_TARGET_ITEM_HIGH_STATE_POWER = "HIGH_STATE_POWER";

        /// <summary>
        /// リセット対象項目情報 中電力量対象
        /// </summary>
        public const string KMINF_RESET_TARGET_ITEM_MIDDLE_STATE_POWER = "MIDDLE_STATE_POWER";

        /// <summary>
        /// リセット対象項目情報 低電力量対象
        /// </summary>
        public const string KMINF_RESET_TARGET_ITEM_LOW_STATE_POWER = "LOW_STATE_POWER";

        /// <summary>
        /// リセット対象項目情報 回復電力量対象
        /// </summary>
        public const string KMINF_RESET_TARGET_ITEM_RESURRECTION_ELECTRIC_POWER = "RESURRECTION_ELECTRIC_POWER";

        /// <summary>
        /// リセット対象項目情報 充電値換算対象
        /// </summary>
        public const string KMINF_RESET_TARGET_ITEM_CHARGE_CONV_VAL = "CHARGE_CONV_VAL";

        /// <summary>
        /// リセット対象項目情報 高充電値換算対象
        /// </summary>
        public const string KMINF_RESET_TARGET_ITEM_HIGH_CHARGE_CONV_VAL = "HIGH_CHARGE_CONV_VAL";

        /// <summary>
        /// リセット対象項目情報 中充電値換算対象
        /// </summary>
        public const string KMINF_RESET_TARGET_ITEM_MIDDLE_CHARGE_CONV_VAL = "MIDDLE_CHARGE_CONV_VAL";

        /// <summary>
        /// リセット対象項目情報 低充電値換算対象
        /// </summary>
        public const string KMINF_RESET_TARGET_ITEM_LOW_CHARGE_CONV_VAL = "LOW_CHARGE_CONV_VAL";

        /// <summary>
        /// リセット対象項目情報 積算値換算対象
        /// </summary>
        public const string KMINF_RESET_TARGET_ITEM_INTEGRAL_CONV_VAL = "INTEGRAL_CONV_VAL";

        /// <summary>
        /// リセット対象項目情報 換算値換算対象
        /// </summary>
        public const string KMINF_RESET_TARGET_ITEM_PULSE_CONV_VAL = "PULSE_CONV_VAL";

        /// <summary>
        /// 時限情報
        /// </summary>
        public const string KMINF_SETTING_TIME = "SETTING_TIME";

        /// <summary>
        /// 時限情報 許可時間
        /// </summary>
        public const string KMINF_SETTING_TIME_PERMISSIBLE_TIME = "PERMISSIBLE_TIME";

        /// <summary>
        /// 計算対象 ON
        /// </summary>
        public const string KMINF_OBJECT_ON = "1";

        /// <summary>
        /// 計算対象 OFF
        /// </summary>
        public const string KMINF_OBJECT_OFF = "0";

        /// <summary>
        /// 通信必要 ON
        /// </summary>
        public const string KMINF_COMMUNICATION_NEED_ON = "1";

        /// <summary>
        /// 通信必要 OFF
        /// </summary>
        public const string KMINF_COMMUNICATION_NEED_OFF = "0";

        /// <summary>
        /// 端子使用 ON
        /// </summary>
        public const string KMINF_TERMINAL_USE_ON = "1";

        /// <summary>
        /// 端子使用 OFF
        /// </summary>
        public const string KMINF_TERMINAL_USE_OFF = "0";

        /// <summary>
        /// データ取得レジスタファイル再生成 ON
        /// </summary>
        public const string KMINF_REG_FILE_RECREATE_NEED_ON = "1";

        /// <summary>
        /// データ取得レジスタファイル再生成 OFF
        /// </summary>
        public const string KMINF_REG_FILE_RECREATE_NEED_OFF = "0";

        /// <summary>
        /// 適用相線　単相2線
        /// </summary>
        public const string KMINF_APP_PHASE_WIRE_SINGLE_PHASE_2_LINE = "0";

        /// <summary>
        /// 適用相線　単相3線
        /// </summary>
        public const string KMINF_APP_PHASE_WIRE_SINGLE_PHASE_3_LINE = "1";

        /// <summary>
        /// 適用相線　三相3線
        /// </summary>
        public const string KMINF_APP_PHASE_WIRE_THREE_PHASE_3_LINE = "2";

        /// <summary>
        /// 適用相線　三相4線
        /// </summary>
        public const string KMINF_APP_PHASE_WIRE_THREE_PHASE_4_LINE = "3";

        /// <summary>
        /// 短絡判定値初期値 30
        /// </summary>
        public const string KMINF_SHORT_JUDGE_VALUE_DEFAULT = "30";

        /// <summary>
        /// 閾値初期値 50
        /// </summary>
        public const string KMINF_THRESHOLD_DEFAULT_VALUE = "50";

        /// <summary>
        /// ネットワーク情報
        /// </summary>
        public const string KMNET_BASE = "BASE";

        /// <summary>
        /// ネットワーク情報 ネットワーク種別
        /// </summary>
        public const string KMNET_BASE_NET_TYPE = "NET_TYPE";

        /// <summary>
        /// ネットワーク情報 プロトコル
        /// </summary>
        public const string KMNET_BASE_PROTOCOL = "PROTOCOL";

        /// <summary>
        /// ネットワーク情報 モニタリング周期
        /// </summary>
        public const string KMNET_BASE_MONI_CYCLE = "MONI_CYCLE";

        /// <summary>
        /// ネットワーク情報 応答待ち時間
        /// </summary>
        public const string KMNET_BASE_TIME_OUT = "TIME_OUT";

        /// <summary>
        /// ネットワーク情報 通信ブロック間撮り込み待ち時間
        /// </summary>
        public const string KMNET_BASE_RES_VARIABLE_READ_WAIT = "RES_VARIABLE_READ_WAIT";

        /// <summary>
        /// ネットワーク情報 デバイス登録情報パラメータ読み込み待ち時間
        /// </summary>
        public const string KMNET_BASE_RES_PARAM_READ_WAIT = "RES_PARAM_READ_WAIT";

        /// <summary>
        /// ネットワーク情報 デバイス登録情報パラメータ書き込み待ち時間
        /// </summary>
        public const string KMNET_BASE_RES_PARAM_WRITE_WAIT = "RES_PARAM_WRITE_WAIT";

        /// <summary>
        /// ネットワーク情報 再起動処理待ち時間
        /// </summary>
        public const string KMNET_BASE_REBOOT_WAIT = "REBOOT_WAIT";

        /// <summary>
        /// ネットワーク情報 COMPOWAYF ブロック取り込みカウント
        /// </summary>
        public const string KMNET_BASE_COMPOWAYF_BLOCK_READ_COUNT = "COMPOWAYF_BLOCK_READ_COUNT";

        /// <summary>
        /// ネットワーク情報 MOBUS ブロック取り込みカウント
        /// </summary>
        public const string KMNET_BASE_MODBUS_BLOCK_READ_COUNT = "MODBUS_BLOCK_READ_COUNT";

        /// <summary>
        /// ネットワーク 警報
        /// </summary>
        public const string KMNET_ALERT = "ALERT";

        /// <summary>
        /// ネットワーク 警報 音関係
        /// </summary>
        public const string KMNET_ALERT_SOUND = "SOUND";

        /// <summary>
        /// ネットワーク 警報 値監視周期
        /// </summary>
        public const string KMNET_ALERT_WATCH_CYCLE = "WATCH_CYCLE";

        /// <summary>
        /// ネットワーク情報 RS232C
        /// </summary>
        public const string KMNET_RS232C = "RS232C";

        /// <summary>
        /// ネットワーク情報 RS232C ポート番号
        /// </summary>
        public const string KMNET_RS232C_PORT = "PORT";

        /// <summary>
        /// ネットワーク情報 RS232C ボーレート
        /// </summary>
        public const string KMNET_RS232C_BAUD_RATE = "BAUD_RATE";

        /// <summary>
        /// ネットワーク情報 RS232C データビット長
        /// </summary>
        public const string KMNET_RS232C_DATA_BITS = "DATA_BITS";

        /// <summary>
        /// ネットワーク情報 RS232C ストップビット
        /// </summary>
        public const string KMNET_RS232C_STOP_BITS = "STOP_BITS";

        /// <summary>
        /// ネットワーク情報 RS232C 奇偶性
        /// </summary>
        public const string KMNET_RS232C_PARITY = "PARITY";

        /// <summary>
        /// ネットワーク情報 Ethernet
        /// </summary>
        public const string KMNET_ETHERNET_NAME = "ETHERNET_NAME";

        /// <summary>
        /// ネットワーク情報 Ethernet IP アドレス
        /// </summary>
        public const string KMNET_ETHERNET_IP= "ETHERNET_IP";

        /// <summary>
        /// ネットワーク情報 Ethernet ポート番号
        /// </summary>
        public const string KMNET_ETHERNET_PORT = "ETHERNET_PORT";

        /// <summary>
        /// 計測種類
        /// </summary>
        public const string KMNET_MEASURE_KIND = "MEASURE_KIND";

        /// <summary>
        /// 計測種類 定期計測
        /// </summary>
        public const string KMNET_MEASURE_KIND_REGULAR_MEASURE = "REGULAR_MEASURE";

        /// <summary>
        /// 計測種類 ロギング
        /// </summary>
        public const string KMNET_MEASURE_KIND_LOGGING = "LOGGING";

        /// <summary>
        /// 計測種類 3STATE
        /// </summary>
        public const string KMNET_MEASURE_KIND_3STATE = "3STATE";

        /// <summary>
        /// ネットワーク情報　計測種類 RS232C
        /// </summary>
        public const string KMNET_BASE_NET_TYPE_RS232C = "0";

        /// <summary>
        /// ネットワーク情報　計測種類 Ethernet
        /// </summary>
        public const string KMNET_BASE_NET_TYPE_ETHERNET = "1";

        /// <summary>
        /// ネットワーク情報　プロトコル COMPOWAYF
        /// </summary>
        public const string KMNET_BASE_PROTOCOL_COMPOWAYF = "0";

        /// <summary>
        /// ネットワーク情報　プロトコル MODBUS
        /// </summary>
        public const string KMNET_BASE_PROTOCOL_MODBUS = "1";

        /// <summary>
        /// ネットワーク情報　計測種類 全画面
        /// </summary>
        public const string KMNET_MEASURE_KIND_VAL_ALL = "0";

        /// <summary>
        /// ネットワーク情報　計測種類 グラフ対象項目のみ
        /// </summary>
        public const string KMNET_MEASURE_KIND_VAL_GRAPH = "1";

        /// <summary>
        /// ネットワーク情報 COMPOWAYF ブロック取り込みカウント規定値
        /// </summary>
        public const int KMNET_BASE_COMPOWAYF_BLOCK_READ_COUNT_DEFAULT_VALUE = 25;

        /// <summary>
        /// ネットワーク情報 MODBUS ブロック取り込みカウント規定値
        /// </summary>
        public const int KMNET_BASE_MODBUS_BLOCK_READ_COUNT_DEFAULT_VALUE = 50;

        /// <summary>
        /// デバイス登録情報 データテーブル名 
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_TBL = "Data";

        /// <summary>
        /// デバイス登録情報 データテーブル 番号
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_NO = "No";

        /// <summary>
        /// デバイス登録情報 データテーブル GUI表示番号
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_GUINO = "GUINo";

        /// <summary>
        /// デバイス登録情報 データテーブル 優先度
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_GUIPRIORITY = "GUIPriority";

        /// <summary>
        /// デバイス登録情報 データテーブル 関連ユニット
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_RELATIONALUNIT = "RelationalUnit";

        /// <summary>
        /// デバイス登録情報 データテーブル 管理名
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_NAME = "Name";

        /// <summary>
        /// デバイス登録情報 データテーブル GUI表示名
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_GUINAME = "GUIName";

        /// <summary>
        /// デバイス登録情報 データテーブル フルネーム
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_FULLNAME = "FullName";

        /// <summary>
        /// デバイス登録情報 データテーブル 短縮名
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_SHORTNAME = "ShortName";

        /// <summary>
        /// デバイス登録情報 データテーブル リセットグループ
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_RESETGROUPING = "ResetGrouping";

        /// <summary>
        /// デバイス登録情報 データテーブル リセット項目
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_RESETITEMS = "ResetItems";

        /// <summary>
        /// デバイス登録情報 データテーブル リセット項目 積算
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_RESETITEMS_VAL_INTEGRAL = "Integral";

        /// <summary>
        /// デバイス登録情報 データテーブル リセット項目 任意積算
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_RESETITEMS_VAL_ARBITRARY = "Arbitrary";

        /// <summary>
        /// デバイス登録情報 データテーブル リセット項目 履歴
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_RESETITEMS_VAL_HISTORY = "History";

        /// <summary>
        /// デバイス登録情報 データテーブル リセット項目 ログ
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_RESETITEMS_VAL_LOG = "Log";

        /// <summary>
        /// デバイス登録情報 データテーブル リセット項目 Max
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_RESETITEMS_VAL_MAX = "Max";

        /// <summary>
        /// デバイス登録情報 データテーブル リセット項目 Min
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_RESETITEMS_VAL_MIN = "Min";

        /// <summary>
        /// デバイス登録情報 データテーブル モード切替
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_MODESWITCH = "ModeSwitch";

        /// <summary>
        /// デバイス登録情報 データテーブル 時間設定
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_TIMESETTING = "TimeSetting";

        /// <summary>
        /// デバイス登録情報 データテーブル 3状態
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_THREESTATE = "ThreeState";

        /// <summary>
        /// デバイス登録情報 データテーブル パルス
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_PULSECOUNT = "PulseCount";

        /// <summary>
        /// デバイス登録情報 データテーブル パルス集計対象
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_PULSECONVTARGET = "PulseConvTarget";

        /// <summary>
        /// デバイス登録情報 データテーブル 充電値換算
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_CHARGECONV = "ChargeConv";

        /// <summary>
        /// デバイス登録情報 データテーブル 積算回生電力量
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_REGENERATIVEPOWER = "RegenerativePower";

        /// <summary>
        /// デバイス登録情報 データテーブル データ収集対象
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_EXTRACTDATA = "ExtractData";

        /// <summary>
        /// デバイス登録情報 データテーブル ログ収集対象
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_EXTRACTLOG = "ExtractLog";

        /// <summary>
        /// デバイス登録情報 データテーブル ユニット除外対象
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_UNITACQUISITION = "UnitAcquisition";

        /// <summary>
        /// デバイス登録情報 データテーブル UNIT表示色
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_DISPCOLOR = "DispColor";

        /// <summary>
        /// デバイス登録情報 データテーブル モードバスRIU
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_MODBUSRTU = "ModbusRTU";

        /// <summary>
        /// デバイス登録情報 データテーブル MMODBUS 区分
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_MODBUSKIND = "ModbusKind";

        /// <summary>
        /// デバイス登録情報 データテーブル 可変Read可能数
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_READCOUNTVARIABLE = "ReadCountVariable";

        /// <summary>
        /// デバイス登録情報 データテーブル ユニット種別
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_TYPE = "Type";

        /// <summary>
        /// デバイス登録情報 データテーブル データ管理ID
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_DATA_ID = "Data_Id";

        /// <summary>
        /// デバイス登録情報 データテーブル 計測ブロック同期選択
        /// </summary>
        public const string KMSETUP_LINEUP_DATA_COL_MEASURE_BLOCK_SYN_SELECT = "MeasureBlockSynSelect";

        /// <summary>
        /// デバイス登録情報 端子情報テーブル名
        /// </summary>
        public const string KMSETUP_LINEUP_TERMINAL_INFO_TBL = "TerminalInfo";

        /// <summary>
        /// デバイス登録情報 データテーブル 端子番号
        /// </summary>
        public const string KMSETUP_LINEUP_TERMINAL_INFO_COL_NO = "No";

        /// <summary>
        /// デバイス登録情報 端子情報テーブル ORDER
        /// </summary>
        public const string KMSETUP_LINEUP_TERMINAL_INFO_COL_ORDER = "Order";

        /// <summary>
        /// デバイス登録情報 端子情報テーブル ファイルNO
        /// </summary>
        public const string KMSETUP_LINEUP_TERMINAL_INFO_COL_FILE_NO = "FileNo";

        /// <summary>
        /// デバイス登録情報 端子情報テーブル 系統
        /// </summary>
        public const string KMSETUP_LINEUP_TERMINAL_INFO_COL_SYSTEM = "System";

        /// <summary>
        /// デバイス登録情報 端子情報テーブル 番号ID
        /// </summary>
        public const string KMSETUP_LINEUP_TERMINAL_INFO_COL_NO_ID = "NoId";

        /// <summary>
        /// 端子情報テーブル 電力量
        /// </summary>
        public const string KMSETUP_LINEUP_TERMINAL_INFO_COL_ELECTRIC_POWER = "ElectricPower";

        /// <summary>
        /// デバイス登録情報 端子情報テーブル 3状態
        /// </summary>
        public const string KMSETUP_LINEUP_TERMINAL_INFO_COL_THREE_STATE = "ThreeState";

        /// <summary>
        /// デバイス登録情報 端子情報テーブル パルス
        /// </summary>
        public const string KMSETUP_LINEUP_TERMINAL_INFO_COL_PULSE_COUNT = "PulseCount";

        /// <summary>
        /// デバイス登録情報 端子情報テーブル 温度
        /// </summary>
        public const string KMSETUP_LINEUP_TERMINAL_INFO_COL_TEMPERATURE = "Temperature";

        /// <summary>
        /// デバイス登録情報 端子情報テーブル 短絡
        /// </summary>
        public const string KMSETUP_LINEUP_TERMINAL_INFO_COL_SHORTCIRCUIT = "ShortCircuit";

        /// <summary>
        /// デバイス登録情報 端子情報テーブル データ管理ID
        /// </summary>
        public const string KMSETUP_LINEUP_TERMINAL_INFO_COL_DATA_ID = "Data_Id";

        /// <summary>
        /// デバイス登録情報 端子情報テーブル 端子情報管理ID
        /// </summary>
        public const string KMSETUP_LINEUP_TERMINAL_INFO_COL_TERMINAL_INFO_ID = "TerminalInfo_Id";

        /// <summary>
        /// デバイス登録情報 端子情報テーブル 適用相線テーブル名
        /// </summary>
        public const string KMSETUP_LINEUP_APP_PHASE_WIRE_INFO_TBL = "AppPhaseWireInfo";

        /// <summary>
        /// デバイス登録情報 適用相線テーブル 適用相線
        /// </summary>
        public const string KMSETUP_LINEUP_APP_PHASE_WIRE_INFO_COL_APP_PHASE_WIRE = "AppPhaseWire";

        /// <summary>
        /// デバイス登録情報 端子情報テーブル 端子情報管理ID
        /// </summary>
        public const string KMSETUP_LINEUP_APP_PHASE_WIRE_INFO_COL_TERMINAL_INFO_ID = "TerminalInfo_Id";

        /// <summary>
        /// デバイス登録情報 端子情報テーブル 適用相線管理ID
        /// </summary>
        public const string KMSETUP_LINEUP_APP_PHASE_WIRE_INFO_COL_APP_PHASE_WIRE_INFO_ID = "AppPhaseWireInfo_Id";

        /// <summary>
        /// デバイス登録情報 計測アイテムリストテーブル名
        /// </summary>
        public const string KMSETUP_LINEUP_MEASURE_ITEM_LIST_TBL = "MeasureItemList";

        /// <summary>
        /// デバイス登録情報 計測アイテムリストテーブル 計測アイテムID
        /// </summary>
        public const string KMSETUP_LINEUP_MEASURE_ITEM_LIST_COL_MEASURE_ITEM_ID = "MeasureItemID";

        /// <summary>
        /// デバイス登録情報 計測アイテムリストテーブル エイリアス名ID
        /// </summary>
        public const string KMSETUP_LINEUP_MEASURE_ITEM_LIST_COL_ADDR_NAME_ID = "AddrNameID";

        /// <summary>
        /// デバイス登録情報 計測アイテムリストテーブル 集計対象番
        /// </summary>
        public const string KMSETUP_LINEUP_MEASURE_ITEM_LIST_COL_SUM_FILE_INDEX = "SumFileIndex";

        /// <summary>
        /// デバイス登録情報 端子情報テーブル 適用相線管理ID
        /// </summary>
        public const string KMSETUP_LINEUP_MEASURE_ITEM_LIST_COL_APP_PHASE_WIRE_INFO_ID = "AppPhaseWireInfo_Id";    

        /// <summary>
        /// デバイス登録情報 データテーブル パルス OFF
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_PULSECOUNT_OFF = "0";

        /// <summary>
        /// デバイス登録情報 データテーブル パルス ON
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_PULSECOUNT_ON = "1";

        /// <summary>
        /// デバイス登録情報 データテーブル パルス集計対象 OFF
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_PULSECONVTARGET_OFF = "0";

        /// <summary>
        /// デバイス登録情報 データテーブル パルス集計対象 ON
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_PULSECONVTARGET_ON = "1";

        /// <summary>
        /// デバイス登録情報 データテーブル 時間設定 OFF
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_TIMESETTING_OFF = "0";

        /// <summary>
        /// デバイス登録情報 データテーブル 時間設定 ON　シフトなし
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_TIMESETTING_ON_NO_SHIFT = "1";

        /// <summary>
        /// デバイス登録情報 データテーブル 時間設定 ON シフトあり
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_TIMESETTING_ON_SHIFT = "2";

        /// <summary>
        /// デバイス登録情報 データテーブル データ収集対象 OFF
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_UNITACQUISITION_OFF = "0";

        /// <summary>
        /// デバイス登録情報 データテーブル データ収集対象 ON
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_UNITACQUISITION_ON = "1";

        /// <summary>
        /// デバイス登録情報 データテーブル 優先度 優先ハード
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_PRIORITY_TOP_PRIORITY = "0";

        /// <summary>
        /// デバイス登録情報 データテーブル リセット項目 積算
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_RESET_ITEMS_INTEGRAL = "Integral";

        /// <summary>
        /// デバイス登録情報 データテーブル リセット項目 任意積算
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_RESET_ITEMS_ARBITRARY = "Arbitrary";

        /// <summary>
        /// デバイス登録情報 データテーブル リセット項目 履歴
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_RESET_ITEMS_HISTORY = "History";

        /// <summary>
        /// デバイス登録情報 データテーブル リセット項目 ログ
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_RESET_ITEMS_LOG = "Log";

        /// <summary>
        /// デバイス登録情報 データテーブル リセット項目 Max
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_RESET_ITEMS_MAX = "Max";

        /// <summary>
        /// デバイス登録情報 データテーブル リセット項目 Min
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_RESET_ITEMS_MIN = "Min";

        /// <summary>
        /// デバイス登録情報 データテーブル 3ステートOFF
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_THREESTATE_OFF = "0";

        /// <summary>
        /// デバイス登録情報 データテーブル 3ステートON
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_THREESTATE_ON = "1";

        /// <summary>
        /// デバイス登録情報 データテーブル ユニット種別 スタンドアロン
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_TYPE_STAND_ALONE = "0";

        /// <summary>
        /// デバイス登録情報 データテーブル ユニット種別 拡張マスタ
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_TYPE_MASTER = "1";

        /// <summary>
        /// デバイス登録情報 データテーブル ユニット種別 拡張子機
        /// </summary>
        public const string KMSETUP_LINEUP_VAL_TYPE_SLAVE = "2";

        ///<summary>
        /// デバイス登録情報 読み込み可能数可変なし
        ///</summary>
        public const string KMSETUP_LINEUP_VAL_READ_COUNT_VARIABLE_OFF = "0";

        ///<summary>
        /// デバイス登録情報 読み込み可能数可変あり
        ///</summary>
        public const string KMSETUP_LINEUP_VAL_READ_COUNT_VARIABLE_ON = "1";

        /// <summary>
        /// デバイス登録情報 端子情報 端子情報系統 １系
        /// </summary>
        public const string KMSETUP_LINEUP_TERMINAL_INFO_SYSTEM_1 = "0";

        /// <summary>
        /// デバイス登録情報 端子情報 端子情報系統 ２系
        /// </summary>
        public const string KMSETUP_LINEUP_TERMINAL_INFO_SYSTEM_2 = "1";

        /// <summary>
        /// デバイス登録情報 端子情報 端子情報系統 なし
        /// </summary>
        public const string KMSETUP_LINEUP_TERMINAL_INFO_NONE = "N";

        /// <summary>
        /// デバイス登録情報 計測アイテムリスト 計測不要
        /// </summary> 
        public const string KMSETUP_LINEUP_TERMINAL_INFO_UN_MEASUREMENT = "0";

        /// <summary>
        /// デバイス登録情報 計測アイテムリスト 計測必要
        /// </summary>
        public const string KMSETUP_LINEUP_TERMINAL_INFO_MEASUREMENT = "1";

        /// <summary>
        /// デバイス詳細情報 基本情報テーブル名
        /// </summary>
        public const string KMSETUP_PARAM_DATA_TBL = "Data";

        /// <summary>
        /// デバイス詳細情報 データ管理ID
        /// </summary>
        public const string KMSETUP_PARAM_DATA_COL_DATA_ID = "Data_Id";


        /// <summary>
        /// デバイス詳細情報 項目情報テーブル名
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_TBL = "Params";

        /// <summary>
        /// デバイス詳細情報 項目情報 登録番号
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_NO = "No";

        /// <summary>
        /// デバイス詳細情報 項目情報 項目名称ID
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_NAMEID = "NameID";

        /// <summary>
        /// デバイス詳細情報 項目情報 メモリCTYPE
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_CTYPE = "CType";

        /// <summary>
        /// デバイス詳細情報 項目情報 メモリCアドレス
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_CADDRESS = "CAddress";

        /// <summary>
        /// デバイス詳細情報 項目情報 メモリMアドレス
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_MADDRESS = "MAddress";

        /// <summary>
        /// デバイス詳細情報 項目情報 項目位置
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_HOMAGE = "Homage";

        /// <summary>
        /// デバイス詳細情報 項目情報 従属項目ID
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_SUBORDINATIONID = "SubordinationID";

        /// <summary>
        /// デバイス詳細情報 項目情報 入力設定
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_INPUTENABLE = "InputEnable";

        /// <summary>
        /// デバイス詳細情報 項目情報 入力形式
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_INPUTTYPE = "InputType";

        /// <summary>
        /// デバイス詳細情報 項目情報 入力フォーマット
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_INPUTFORMAT = "InputFormat";

        /// <summary>
        /// デバイス詳細情報 項目情報 説明文ID
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_COMMENTID = "CommentID";

        /// <summary>
        /// デバイス詳細情報 項目情報 説明文位置
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_COMMENTPOS = "CommentPos";

        /// <summary>
        /// デバイス詳細情報 項目情報 入力範囲上限
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_INPUTLIMITUP = "InputLimitUp";

        /// <summary>
        /// デバイス詳細情報 項目情報 入力範囲下限
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_INPUTLIMITLW = "InputLimitLw";

        /// <summary>
        /// デバイス詳細情報 項目情報 リセット必要
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_RESETNECESSARY = "ResetNecessary";

        /// <summary>
        /// デバイス詳細情報 項目情報 リセット値
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_RESETVALUE = "ResetValue";

        /// <summary>
        /// デバイス詳細情報 項目情報 相関項目ID
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_RELATIONID = "RelationID";

        /// <summary>
        /// デバイス詳細情報 項目情報 相関判定
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_RELATIONCOMPARE = "RelationCompare";

        /// <summary>
        /// デバイス詳細情報 項目情報 項目情報管理ID
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_PARAMS_ID = "Params_Id";

        /// <summary>
        /// デバイス詳細情報 項目情報 データ管理ID
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_COL_DATA_ID = "Data_Id";

        /// <summary>
        /// デバイス詳細情報 項目情報 項目位置 非該当
        /// </summary>
        public const int KMSETUP_PARAM_PARAMS_VAL_HOMAGE_NONE = 0;

        /// <summary>
        /// デバイス詳細情報 項目情報 項目位置 親
        /// </summary>
        public const int KMSETUP_PARAM_PARAMS_VAL_HOMAGE_PARENT = 1;

        /// <summary>
        /// デバイス詳細情報 項目情報 項目位置 子１
        /// </summary>
        public const int KMSETUP_PARAM_PARAMS_VAL_HOMAGE_CHILD1 = 2;

        /// <summary>
        /// デバイス詳細情報 項目情報 入力フォーマット 時間指定
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_VAL_FORMATTIME = "HH:MM";

        /// <summary>
        /// デバイス詳細情報 項目情報 リセット必要　必要
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_VAL_RESETNECESSARY_NEED = "1";

        /// <summary>
        /// デバイス詳細情報 項目情報 リセット必要　不要
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_VAL_RESETNECESSARY_UNNEED = "0";

        /// <summary>
        /// デバイス詳細情報 項目情報 相関判定 なし
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_VAL_RELATIONCOMPARE_0 = "0";

        /// <summary>
        /// デバイス詳細情報 項目情報 相関判定 と以下
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_VAL_RELATIONCOMPARE_1 = "1";

        /// <summary>
        /// デバイス詳細情報 項目情報 相関判定 と以上
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_VAL_RELATIONCOMPARE_2 = "2";

        /// <summary>
        /// デバイス詳細情報 項目情報 相関判定 と未満
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_VAL_RELATIONCOMPARE_3 = "3";

        /// <summary>
        /// デバイス詳細情報 項目情報 相関判定 と超過
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_VAL_RELATIONCOMPARE_4 = "4";

        /// <summary>
        /// デバイス詳細情報 項目情報 相関判定 と等しい
        /// </summary>
        public const string KMSETUP_PARAM_PARAMS_VAL_RELATIONCOMPARE_5 = "5";

        /// <summary>
        /// デバイス詳細情報 リストテーブル名
        /// </summary>
        public const string KMSETUP_PARAM_SELLIST_TBL = "SelList";

        /// <summary>
        /// デバイス詳細情報 リスト情報 項目ID
        /// </summary>
        public const string KMSETUP_PARAM_SELLIST_COL_ITEMID = "ItemID";

        /// <summary>
        /// デバイス詳細情報 リスト情報 値
        /// </summary>
        public const string KMSETUP_PARAM_SELLIST_COL_VALUE = "Value";

        /// <summary>
        /// デバイス詳細情報 リスト情報 項目情報管理ID
        /// </summary>
        public const string KMSETUP_PARAM_SELLIST_COL_PARAMS_ID = "Params_Id";

        /// <summary>
        /// デバイス詳細情報 サブリスト 表示フォーマットテーブル名
        /// </summary>
        public const string KMSETUP_PARAM_SUBLIST_TBL = "SubList";

        /// <summary>
        /// デバイス詳細情報 表示フォーマット フォーマット値
        /// </summary>
        public const string KMSETUP_PARAM_SUBLIST_COL_FORMERVAL = "FormerVal";

        /// <summary>
        /// デバイス詳細情報 表示フォーマット 換算値
        /// </summary>
        public const string KMSETUP_PARAM_SUBLIST_COL_CONVVAL = "ConvVal";

        /// <summary>
        /// デバイス詳細情報 表示フォーマット 項目情報管理ID
        /// </summary>
        public const string KMSETUP_PARAM_SUBLIST_COL_PARAMS_ID = "Params_Id";

        /// <summary>
        /// デバイスアドレス情報 データテーブル名
        /// </summary>
        public const string KMSETUP_ADDRMAP_DATA_TBL = "Data";

        /// <summary>
        /// デバイスアドレス情報 データ管理ID
        /// </summary>
        public const string KMSETUP_ADDRMAP_DATA_COL_DATA_ID = "Data_Id";


        /// <summary>
        /// デバイスアドレス情報 デバイスアドレステーブル名
        /// </summary>
        public const string KMSETUP_ADDRMAP_ADDRMAPS_TBL = "AddrMaps";

        /// <summary>
        /// デバイスアドレス情報 デバイスアドレス 項目ID
        /// </summary>
        public const string KMSETUP_ADDRMAP_ADDRMAPS_COL_ITEMID = "ItemID";

        /// <summary>
        /// デバイスアドレス情報 デバイスアドレス 旧仕様メモリCTYPE
        /// </summary>
        public const string KMSETUP_ADDRMAP_ADDRMAPS_COL_OLD_CTYPE = "OldCType";

        /// <summary>
        /// デバイスアドレス情報 デバイスアドレス 旧仕様メモリCアドレス
        /// </summary>
        public const string KMSETUP_ADDRMAP_ADDRMAPS_COL_OLD_CADDRESS = "OldCAddress";

        /// <summary>
        /// デバイスアドレス情報 デバイスアドレス メモリCTYPE
        /// </summary>
        public const string KMSETUP_ADDRMAP_ADDRMAPS_COL_CTYPE = "CType";

        /// <summary>
        /// デバイスアドレス情報 デバイスアドレス メモリCアドレス
        /// </summary>
        public const string KMSETUP_ADDRMAP_ADDRMAPS_COL_CADDRESS = "CAddress";

        /// <summary>
        /// デバイスアドレス情報 デバイスアドレス メモリMアドレス
        /// </summary>
        public const string KMSETUP_ADDRMAP_ADDRMAPS_COL_MADDRESS = "MAddress";

        /// <summary>
        /// デバイスアドレス情報 デバイスアドレス フォーマット
        /// </summary>
        public const string KMSETUP_ADDRMAP_ADDRMAPS_COL_FORMAT = "Format";

        /// <summary>
        /// デバイスアドレス情報 デバイスアドレス 旧仕様フォーマット
        /// </summary>
        public const string KMSETUP_ADDRMAP_ADDRMAPS_COL_OLD_FORMAT = "OldFormat";

        /// <summary>
        /// デバイスアドレス情報 デバイスアドレス 入力値上限
        /// </summary>
        public const string KMSETUP_ADDRMAP_ADDRMAPS_COL_MAXVALUE = "MaxValue";

        /// <summary>
        /// デバイスアドレス情報 デバイスアドレス 入力値下限
        /// </summary>
        public const string KMSETUP_ADDRMAP_ADDRMAPS_COL_MINVALUE = "MinValue";

        /// <summary>
        /// デバイスアドレス情報 デバイスアドレス データ管理ID
        /// </summary>
        public const string KMSETUP_ADDRMAP_ADDRMAPS_COL_DATA_ID = "Data_Id";

        /// <summary>
        /// データフレームCDデータ情報 データテーブル
        /// </summary>
        public const string KMSETUP_DFRAMESTD_DATA_TBL = "Data";

        /// <summary>
        /// データフレームCDデータ情報 データテーブル データ管理ID
        /// </summary>
        public const string KMSETUP_DFRAMESTD_DATA_COL_DATA_ID = "Data_Id";

        /// <summary>
        /// データフレームCDデータ情報 プロトコルテーブル名
        /// </summary>
        public const string KMSETUP_DFRAMESTD_PROTOCOL_TBL = "Protocol";

        /// <summary>
        /// データフレームCDデータ情報 プロトコル情報 プロトコル識別
        /// </summary>
        public const string KMSETUP_DFRAMESTD_PROTOCOL_COL_PROTOCOLKIND = "ProtocolKind";

        /// <summary>
        /// データフレームCDデータ情報 プロトコル情報 プロトコル情報管理ID
        /// </summary>
        public const string KMSETUP_DFRAMESTD_PROTOCOL_COL_PROTOCOL_ID = "Protocol_Id";

        /// <summary>
        /// データフレームCDデータ情報 プロトコル情報 データ管理ID
        /// </summary>
        public const string KMSETUP_DFRAMESTD_PROTOCOL_COL_DATA_ID = "Data_Id";

        /// <summary>
        /// データフレームCDデータ情報 フレームデータテーブル名
        /// </summary>
        public const string KMSETUP_DFRAMESTD_FRAMEDATA_TBL = "FrameData";

        /// <summary>
        /// データフレームCDデータ情報 フレームデータテーブル フレーム区分
        /// </summary>
        public const string KMSETUP_DFRAMESTD_FRAMEDATA_COL_FRAMEKIND = "FrameKind";

        /// <summary>
        /// データフレームCDデータ情報 フレームデータテーブル 計測項目データ
        /// </summary>
        public const string KMSETUP_DFRAMESTD_FRAMEDATA_COL_MEASUREKIND = "MeasureKind";

        /// <summary>
        /// データフレームCDデータ情報 フレームデータテーブル フレームデータ情報管理ID
        /// </summary>
        public const string KMSETUP_DFRAMESTD_FRAMEDATA_COL_FRAMEDATA_ID = "FrameData_Id";

        /// <summary>
        /// データフレームCDデータ情報 フレームデータテーブル プロトコル情報管理ID
        /// </summary>
        public const string KMSETUP_DFRAMESTD_FRAMEDATA_COL_PROTOCOL_ID = "Protocol_Id";

        /// <summary>
        /// データフレームCDデータ情報 フレーム情報テーブル名
        /// </summary>
        public const string KMSETUP_DFRAMESTD_FRAMES_TBL = "Frames";

        /// <summary>
        /// データフレームCDデータ情報 フレーム情報 フレーム番号
        /// </summary>
        public const string KMSETUP_DFRAMESTD_FRAMES_COL_FRAMENO = "FrameNo";


        /// <summary>
        /// データフレームCDデータ情報 フレーム情報 フレームID
        /// </summary>
        public const string KMSETUP_DFRAMESTD_FRAMES_COL_FRAMEID = "FrameID";

        /// <summary>
        /// データフレームCDデータ情報 フレーム情報 ファレームデータ
        /// </summary>
        public const string KMSETUP_DFRAMESTD_FRAMES_COL_FRAMEDATA = "FrameData";

        /// <summary>
        /// データフレームCDデータ情報 フレーム情報 取得開始アドレス
        /// </summary>
        public const string KMSETUP_DFRAMESTD_FRAMES_COL_ADDRFR = "AddrFr";

        /// <summary>
        /// データフレームCDデータ情報 フレーム情報 取得終了アドレス
        /// </summary>
        public const string KMSETUP_DFRAMESTD_FRAMES_COL_ADDTO = "AddTo";


        /// <summary>
        /// データフレームCDデータ情報 フレーム情報 ファレームデータ情報管理ID
        /// </summary>
        public const string KMSETUP_DFRAMESTD_FRAMES_COL_FRAMEDATA_ID = "FrameData_Id";

        /// <summary>
        /// データフレームCDデータ情報 デバイス登録情報 MODBUS区分 32bit
        /// </summary>
        public const string MODBUS_KIND_32BIT = "0";

        /// <summary>
        /// データフレームCDデータ情報 デバイス登録情報 MODBUS区分 16bit
        /// </summary>
        public const string MODBUS_KIND_16BIT = "1";

        /// <summary>
        /// データフレーム拡張データ情報 データテーブル
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_DATA_TBL = "Data";

        /// <summary>
        /// データフレーム拡張データ情報 データテーブル データ管理ID
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_DATA_COL_DATA_ID = "Data_Id";

        /// <summary>
        /// データフレーム拡張データ情報 プロトコルテーブル名
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_PROTOCOL_TBL = "Protocol";

        /// <summary>
        /// データフレーム拡張データ情報 プロトコル情報 プロトコル識別
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_PROTOCOL_COL_PROTOCOLKIND = "ProtocolKind";

        /// <summary>
        /// データフレーム拡張データ情報 プロトコル情報 プロトコル情報管理ID
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_PROTOCOL_COL_PROTOCOL_ID = "Protocol_Id";

        /// <summary>
        /// データフレーム拡張データ情報 プロトコル情報 データ管理ID
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_PROTOCOL_COL_DATA_ID = "Data_Id";

        /// <summary>
        /// データフレーム拡張データ情報 フレームデータテーブル名
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_FRAMEDATA_TBL = "FrameData";

        /// <summary>
        /// データフレーム拡張データ情報 フレームデータ情報 フレーム区分
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_FRAMEDATA_COL_FRAMEKIND = "FrameKind";

        /// <summary>
        /// データフレーム拡張データ情報 フレームデータ情報 フレームデータ情報管理ID
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_FRAMEDATA_COL_FRAMEDATA_ID = "FrameData_Id";

        /// <summary>
        /// データフレーム拡張データ情報 フレームデータ情報 プロトコル管理ID
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_FRAMEDATA_COL_PROTOCOL_ID = "Protocol_Id";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報テーブル名
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_FRAMES_TBL = "Frames";


        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 フレーム番号
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_FRAMES_COL_FRAMENO = "FrameNo";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 フレームID
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_FRAMES_COL_FRAMEID = "FrameID";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 フレームデータ
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_FRAMES_COL_FRAMEDATA = "FrameData";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 取得開始アドレス
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_FRAMES_COL_ADDRFR = "AddrFr";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 取得終了アドレス
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_FRAMES_COL_ADDTO = "AddTo";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 項目数
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_FRAMES_COL_ITEMCOUNT = "ItemCount";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 取得周期
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_FRAMES_COL_RECFREQ = "RecFreq";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 実行周期
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_FRAMES_COL_PERIOD = "Period";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 取得周期オフセットアドレス
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_FRAMES_COL_RECFREQADDROFFSET = "RecFreqAddrOffset";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 最終フレーム連結
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_FRAMES_COL_LASTDEPEND = "LastDepend";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 項目情報管理ID
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_FRAMES_COL_FRAMES_ID = "Frames_Id";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 フレームデータ情報管理ID
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_FRAMES_COL_FRAMEDATA_ID = "FrameData_Id";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 最終フレーム連結 連結あり
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_VAL_LASTDEPEND_ON = "1";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 最終フレーム連結 連結なし
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_VAL_LASTDEPEND_OFF = "0";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 項目情報テーブル名
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_ITEMS_TBL = "Items";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 項目情報 項目ID
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_ITEMS_COL_ITEMID = "ItemID";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 項目情報 フォーマット
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_ITEMS_COL_FORMAT = "Format";

        /// <summary>
        /// データフレーム拡張データ情報 フレーム情報 項目情報 項目情報管理ID
        /// </summary>
        public const string KMSETUP_DFRAMEEXT_ITEMS_COL_FRAMES_ID = "Frames_Id";

        /// <summary>
        /// 温度単位情報 温度単位 文言ID KM50-C-V2
        /// </summary>
        public const string UNIT_ITEM_TEMPRATURE_UNIT_ID_KM50_C_V2 = "IDC70162";

        /// <summary>
        /// 温度単位情報 温度単位 文言ID KM50-E-V2
        /// </summary>
        public const string UNIT_ITEM_TEMPRATURE_UNIT_ID_KM50_E_V2 = "IDC60162";

        /// <summary>
        /// 集計情報 充電値合計単位 文言ID KM50-C-V2
        /// </summary>
        public const string UNIT_ITEM_CHARGEVAL_UNIT_ID_KM50_C_V2 = "IDC70168";

        /// <summary>
        /// 集計情報 充電値合計単位 文言ID KM50-E-V2
        /// </summary>
        public const string UNIT_ITEM_CHARGEVAL_UNIT_ID_KM50_E_V2 = "IDC60168";

        /// <summary>
        /// 集計情報 換算値１ 単位 文言ID KM50-C-V2
        /// </summary>
        public const string UNIT_ITEM_CONVVAL1_UNIT_ID_KM50_C_V2 = "IDC70178";

        /// <summary>
        /// 集計情報 換算値１ 単位 文言ID KM50-E-V2
        /// </summary>
        public const string UNIT_ITEM_CONVVAL1_UNIT_ID_KM50_E_V2 = "IDC60178";

        /// <summary>
        /// 集計情報 換算値２単位 文言ID　KM50-C-V2
        /// </summary>
        public const string UNIT_ITEM_CONVVAL2_UNIT_ID_KM50_C_V2 = "IDC70180";

        /// <summary>
        /// 集計情報 換算値２単位 文言ID　KM50-E-V2
        /// </summary>
        public const string UNIT_ITEM_CONVVAL2_UNIT_ID_KM50_E_V2 = "IDC60180";

        /// <summary>
        /// 取得項目情報　温度 文言ID
        /// </summary>
        public const string UNIT_ITEM_TEMPERATURE_ID = "IDC90005";

        /// <summary>
        /// 取得項目情報　適用相線1 文言ID
        /// </summary>
        public const string UNIT_ITEM_APP_PHASE_WIRE_1_ID = "IDC90001";

        /// <summary>
        /// 取得項目情報　適用相線2 文言ID
        /// </summary>
        public const string UNIT_ITEM_APP_PHASE_WIRE_2_ID = "IDC90002";

        /// <summary>
        ///取得項目情報　計測ブロック同期選択１文言ID
        /// </summary>
        public const string UNIT_ITEM_MEASUREMENT_SYN_BLOCK_1_ID = "IDC90003";

        /// <summary>
        ///取得項目情報　計測ブロック同期選択2文言ID
        /// </summary>
        public const string UNIT_ITEM_MEASUREMENT_SYN_BLOCK_2_ID = "IDC90004";

        /// <summary>
        /// 温度単位 設定値 ℃
        /// </summary>
        public const string TEMPRATURE_UNIT_VAL_C = "0";

        /// <summary>
        /// 温度単位　設定値　°F
        /// </summary>
        public const string TEMPRATURE_UNIT_VAL_F = "1";
        
        /// <summary>
        /// 温度単位　GUI表示値　℃
        /// </summary>
        public const string TEMPRATURE_UNIT_GUI_VAL_C = "C";

        /// <summary>
        /// 温度単位　GUI表示値　°F
        /// </summary>
        public const string TEMPRATURE_UNIT_GUI_VAL_F = "F";

        /// <summary>
        /// エラーメッセージJOINID
        /// </summary>
        public const string ERR_MSG_JOIN_ID = "MEZ99901";

        /// <summary>
        /// 結線確認用ファイルリネーム接尾語
        /// </summary>
        public const string MEASURE_RENAME_SUFFIX = "_bak{0}";

        /// <summary>
        /// 計測アイテム 実電力量 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_001 = "IGZ00001";

        /// <summary>
        /// 計測アイテム 高 実電力量 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_002 = "IGZ00002";

        /// <summary>
        /// 計測アイテム 中 実電力量 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_003 = "IGZ00003";

        /// <summary>
        /// 計測アイテム 低 実電力量 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_004 = "IGZ00004";

        /// <summary>
        /// 計測アイテム 任意 実電力量 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_005 = "IGZ00005";

        /// <summary>
        /// 計測アイテム 回変 実電力量 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_006 = "IGZ00006";

        /// <summary>
        /// 計測アイテム 電圧 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_007 = "IGZ00007";

        /// <summary>
        /// 計測アイテム 電圧＆テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_008 = "IGZ00008";

        /// <summary>
        /// 計測アイテム 電流 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_009 = "IGZ00009";

        /// <summary>
        /// 計測アイテム 皮相電重 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_010 = "IGZ00010";

        /// <summary>
        /// 計測アイテム 有効電重 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_011 = "IGZ00011";

        /// <summary>
        /// 計測アイテム 無効電重 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_012 = "IGZ00012";

        /// <summary>
        /// 計測アイテム 位相 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_013 = "IGZ00013";

        /// <summary>
        /// 計測アイテム 皮相電重＆ベクトル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_014 = "IGZ00014";

        /// <summary>
        /// 計測アイテム 有効電力＆ベクトル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_015 = "IGZ00015";

        /// <summary>
        /// 計測アイテム 無効電力＆ベクトル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_016 = "IGZ00016";

        /// <summary>
        /// 計測アイテム 位相＆ベクトル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_017 = "IGZ00017";

        /// <summary>
        /// 計測アイテム 力率 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_018 = "IGZ00018";

        /// <summary>
        /// 計測アイテム 力率＆ベクトル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_019 = "IGZ00019";

        /// <summary>
        /// 計測アイテム 皮相電力高 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_020 = "IGZ00020";

        /// <summary>
        /// 計測アイテム 皮相電力中 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_021 = "IGZ00021";

        /// <summary>
        /// 計測アイテム 皮相電力低 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_022 = "IGZ00022";

        /// <summary>
        /// 計測アイテム 皮相電力&テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_023 = "IGZ00023";

        /// <summary>
        /// 計測アイテム 有効電力高 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_024 = "IGZ00024";

        /// <summary>
        /// 計測アイテム 有効電力中 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_025 = "IGZ00025";

        /// <summary>
        /// 計測アイテム 有効電力低 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_026 = "IGZ00026";

        /// <summary>
        /// 計測アイテム 有効電力＆テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_027 = "IGZ00027";

        /// <summary>
        /// 計測アイテム 無効電力高 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_028 = "IGZ00028";

        /// <summary>
        /// 計測アイテム 無効電力中 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_029 = "IGZ00029";

        /// <summary>
        /// 計測アイテム 無効電力低 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_030 = "IGZ00030";

        /// <summary>
        /// 計測アイテム 無効電力＆テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_031 = "IGZ00031";

        /// <summary>
        /// 計測アイテム 皮相電力率高 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_032 = "IGZ00032";

        /// <summary>
        /// 計測アイテム 皮相電力率中 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_033 = "IGZ00033";

        /// <summary>
        /// 計測アイテム 皮相電力率低 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_034 = "IGZ00034";

        /// <summary>
        /// 計測アイテム 皮相電力率＆テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_035 = "IGZ00035";

        /// <summary>
        /// 計測アイテム 有効電力率高 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_036 = "IGZ00036";

        /// <summary>
        /// 計測アイテム 有効電力率中 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_037 = "IGZ00037";

        /// <summary>
        /// 計測アイテム 有効電力率低 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_038 = "IGZ00038";

        /// <summary>
        /// 計測アイテム 有効電力率＆テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_039 = "IGZ00039";

        /// <summary>
        /// 計測アイテム 無効電力率高 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_040 = "IGZ00040";

        /// <summary>
        /// 計測アイテム 無効電力率中 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_041 = "IGZ00041";

        /// <summary>
        /// 計測アイテム 無効電力率低 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_042 = "IGZ00042";

        /// <summary>
        /// 計測アイテム 無効電力率＆テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_043 = "IGZ00043";

        /// <summary>
        /// 計測アイテム 回生電力量 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_044 = "IGZ00044";

        /// <summary>
        /// 計測アイテム 回生電力&テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_045 = "IGZ00045";

        /// <summary>
        /// 計測アイテム 充電値換算 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_046 = "IGZ00046";

        /// <summary>
        /// 計測アイテム 充電値換算＆テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_047 = "IGZ00047";

        /// <summary>
        /// 計測アイテム 回生電力量×充電値換算 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_048 = "IGZ00048";

        /// <summary>
        /// 計測アイテム 回生電力量×充電値換算&テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_049 = "IGZ00049";

        /// <summary>
        /// 計測アイテム 任意積算値 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_050 = "IGZ00050";

        /// <summary>
        /// 計測アイテム 任意積算値＆テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_051 = "IGZ00051";

        /// <summary>
        /// 計測アイテム 任意積算時間 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_052 = "IGZ00052";

        /// <summary>
        /// 計測アイテム 任意積算CT積算値 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_053 = "IGZ00053";

        /// <summary>
        /// 計測アイテム 任意積算CT積算時間 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_054 = "IGZ00054";

        /// <summary>
        /// 計測アイテム 積算換算値 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_055 = "IGZ00055";

        /// <summary>
        /// 計測アイテム 積算換算値＆テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_056 = "IGZ00056";

        /// <summary>
        /// 計測アイテム 積算時間CT積算値 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_057 = "IGZ00057";

        /// <summary>
        /// 計測アイテム 積算時間CT積算値 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_058 = "IGZ00058";

        /// <summary>
        /// 計測アイテム 積算時間CT積算値＆テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_059 = "IGZ00059";

        /// <summary>
        /// 計測アイテム 積算時間（場内時間） 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_060 = "IGZ00060";

        /// <summary>
        /// 計測アイテム 積算値換算 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_061 = "IGZ00061";

        /// <summary>
        /// 計測アイテム 積算値換算＆テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_062 = "IGZ00062";

        /// <summary>
        /// 計測アイテム 積算時間換算値 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_063 = "IGZ00063";

        /// <summary>
        /// 計測アイテム 積算時間換算値＆テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_064 = "IGZ00064";

        /// <summary>
        /// 計測アイテム 任意積算値 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_065 = "IGZ00065";

        /// <summary>
        /// 計測アイテム 任意積算値＆テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_066 = "IGZ00066";

        /// <summary>
        /// 計測アイテム 任意積算時間換算値 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_067 = "IGZ00067";

        /// <summary>
        /// 計測アイテム 任意積算時間換算値＆テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_068 = "IGZ00068";

        /// <summary>
        /// 計測アイテム 任意積算時間（場内時間） 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_069 = "IGZ00069";

        /// <summary>
        /// 計測アイテム 積算時間 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_070 = "IGZ00070";

        /// <summary>
        /// 計測アイテム 積算時間&テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_071 = "IGZ00071";

        /// <summary>
        /// 計測アイテム 任意積算時間 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_072 = "IGZ00072";

        /// <summary>
        /// 計測アイテム 任意積算時間&テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_073 = "IGZ00073";

        /// <summary>
        /// 計測アイテム 電力周波数 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_074 = "IGZ00074";

        /// <summary>
        /// 計測アイテム 周波数&テーブル　文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_075 = "IGZ00075";

        /// <summary>
        /// 計測アイテム パルス 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_076 = "IGZ00076";

        /// <summary>
        /// 計測アイテム パルス積算値 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_077 = "IGZ00077";

        /// <summary>
        /// 計測アイテム パルス&パルス積算値&テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_078 = "IGZ00078";

        /// <summary>
        /// 計測アイテム パルス換算値 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_079 = "IGZ00079";

        /// <summary>
        /// 計測アイテム パルス換算値&テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_080 = "IGZ00080";

        /// <summary>
        /// 計測アイテム 三状態 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_081 = "IGZ00081";

        /// <summary>
        /// 計測アイテム 三状態&テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_082 = "IGZ00082";

        /// <summary>
        /// 計測アイテム 三状態（時間） 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_083 = "IGZ00083";

        /// <summary>
        /// 計測アイテム 三状態（時間）&テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_084 = "IGZ00084";

        /// <summary>
        /// 計測アイテム 三状態 ON 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_085 = "IGZ00085";

        /// <summary>
        /// 計測アイテム 三状態 ON&テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_086 = "IGZ00086";

        /// <summary>
        /// 計測アイテム 三状態（時間） ON 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_087 = "IGZ00087";

        /// <summary>
        /// 計測アイテム 三状態（時間）ON&テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_088 = "IGZ00088";

        /// <summary>
        /// 計測アイテム 三状態（時間） 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_089 = "IGZ00089";

        /// <summary>
        /// 計測アイテム 三状態（時間）&テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_090 = "IGZ00090";

        /// <summary>
        /// 計測アイテム 回転数 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_091 = "IGZ00091";

        /// <summary>
        /// 計測アイテム 回転数&テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_092 = "IGZ00092";

        /// <summary>
        /// 共通アイテム 整数値 文言ID
        /// </summary>
        public const string COMMON_ITEM_INTEGRAL_VALUE = "IGZ00093";

        /// <summary>
        /// 共通アイテム 小数値 文言ID
        /// </summary>
        public const string COMMON_ITEM_FRACTIONAL_VALUE = "IGZ00094";

        /// <summary>
        /// 計測アイテム 電圧 時間編集なし文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_H01 = "INZ00001";

        /// <summary>
        /// 計測アイテム 電圧 時間編集なし＆テーブル 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_H02 = "INZ00002";

        /// <summary>
        /// 計測アイテム 日数 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_H03 = "INZ00006";

        /// <summary>
        /// 計測アイテム 月数 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_H04 = "INZ00007";

        /// <summary>
        /// 計測アイテム パルス積算 日数 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_H05 = "INZ00008";

        /// <summary>
        /// 計測アイテム パルス積算 月数 文言ID
        /// </summary>
        public const string MEASURE_ITEM_ID_H06 = "INZ00009";

        /// <summary>
        /// サマリー アイテム 電力量 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_001 = "IGZ00001";

        /// <summary>
        /// サマリー アイテム 高 電重量 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_002 = "IGZ00002";

        /// <summary>
        /// サマリー アイテム 中 電重量 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_003 = "IGZ00003";

        /// <summary>
        /// サマリー アイテム 低 電重量 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_004 = "IGZ00004";

        /// <summary>
        /// サマリー アイテム 任意 電重量 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_005 = "IGZ00005";

        /// <summary>
        /// サマリー アイテム 回生 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_006 = "IGZ00006";

        /// <summary>
        /// サマリー アイテム 電圧 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_007 = "IGZ00007";

        /// <summary>
        /// サマリー アイテム 電圧＆テーブル 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_008 = "IGZ00008";

        /// <summary>
        /// サマリー アイテム 電流 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_009 = "IGZ00012";

        /// <summary>
        /// サマリー アイテム 無効電力 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_010 = "IGZ00014";

        /// <summary>
        /// サマリー アイテム 力率 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_011 = "IGZ00009";

        /// <summary>
        /// サマリー アイテム 高 力率 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_012 = "IGZ00010";

        /// <summary>
        /// サマリー アイテム 皮相電力率 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_013 = "IGZ00016";

        /// <summary>
        /// サマリー アイテム 皮相電力率＆テーブル 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_014 = "IGZ00017";

        /// <summary>
        /// サマリー アイテム 有効電力率 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_015 = "IGZ00057";

        /// <summary>
        /// サマリー アイテム 有効電力率 Ver1 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_015_V1 = "IGZ00019";

        /// <summary>
        /// サマリー アイテム 無効電力率 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_016 = "IGZ00022";

        /// <summary>
        /// サマリー アイテム 周波数 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_017 = "IGZ00026";

        /// <summary>
        /// サマリー アイテム ERR CD 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_018 = "IGZ00030";

        /// <summary>
        /// サマリー アイテム ERR フラグ 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_019 = "errorFlg";

        /// <summary>
        /// サマリー アイテム パルス 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_020 = "IGZ00055";

        /// <summary>
        /// サマリー アイテム パルス積算値 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_021 = "IGZ00056";

        /// <summary>
        /// サマリー アイテム 三状態 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_022 = "IGZ00069";

        /// <summary>
        /// サマリー アイテム 三状態 OFF 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_023 = "IGZ00070";

        /// <summary>
        /// サマリー アイテム 三状態 ON 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_024 = "IGZ00071";

        /// <summary>
        /// サマリー アイテム 三状態カウントアップ 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_025 = "IGZ00072";

        /// <summary>
        /// サマリー アイテム 充電値換算 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_026 = "IGZ00039";

        /// <summary>
        /// サマリー アイテム 積算値 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_027 = "IGZ00061";

        /// <summary>
        /// サマリー アイテム 積算時間 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_028 = "IGZ00062";

        /// <summary>
        /// サマリー アイテム 積算時間（場内時間） 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_029 = "IGZ00063";

        /// <summary>
        /// サマリー アイテム 積算時間場内時間 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_030 = "IGZ00064";

        /// <summary>
        /// サマリー アイテム 任意積算値 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_031 = "IGZ00065";

        /// <summary>
        /// サマリー アイテム 任意積算時間 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_032 = "IGZ00066";

        /// <summary>
        /// サマリー アイテム 任意積算時間場内時間 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_033 = "IGZ00067";

        /// <summary>
        /// サマリー アイテム 任意積算時間場内時間 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_034 = "IGZ00068";

        /// <summary>
        /// サマリー アイテム 積算時間（場内時間） 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_035 = "IGZ00060";

        /// <summary>
        /// サマリー アイテム 周波数 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_036 = "IGZ00047";

        /// <summary>
        /// サマリー アイテム パルス 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_037 = "IGZ00050";

        /// <summary>
        /// サマリー アイテム 回転数 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_038 = "IGZ00053";

        /// <summary>
        /// サマリー アイテム 日数 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_H01 = "INZ00003";

        /// <summary>
        /// サマリー アイテム 月数 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_H02 = "INZ00004";

        /// <summary>
        /// サマリー アイテム パルス積算  日数 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_H03 = "INZ00005";

        /// <summary>
        /// サマリー アイテム パルス積算  月数 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_H04 = "INZ00010";

        /// <summary>
        /// サマリー アイテム 積算時間 日数 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_H05 = "INZ00006";

        /// <summary>
        /// サマリー アイテム 積算時間 月数 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_H06 = "INZ00007";

         /// <summary>
        /// サマリー アイテム 任意積算時間換算値 日数 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_H07 = "INZ00008";

        /// <summary>
        /// サマリー アイテム 任意積算時間換算値 月数 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_H08 = "INZ00009";

        /// <summary>
        /// サマリー アイテム 積算時間（場内時間） 日数 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_H09 = "IGZ00060";

        /// <summary>
        /// サマリー アイテム 任意積算時間 日数 文言ID
        /// </summary>
        public const string SUMMARY_ITEM_ID_H10 = "INZ00011";

        /// <summary>
        /// エラーフラグ列No
        /// </summary>
        public const int SUMMARY_ITEM_INDEX_ERRORFLG = 18;

        /// <summary>
        /// ロギング計測項目 計測 文言ID
        /// </summary>
        public const string LOGGING_MEASURE_ITEM_ID_001 = "IDZ10107";

        /// <summary>
        /// ロギング計測項目 空き 文言ID
        /// </summary>
        public const string LOGGING_MEASURE_ITEM_ID_002 = "IDZ10108";

        /// <summary>
        /// 日付けフォーマット 年月日固定
        /// </summary>
        public const string DATETIME_FORMAT_YMD_FIXED = "yyyy'/'MM'/'dd";

        /// <summary>
        /// 日付けフォーマット 年月日
        /// </summary>
        public const string DATETIME_FORMAT_YMD = "yyyy/MM/dd";

        /// <summary>
        /// 日付けフォーマット 時分秒
        /// </summary>
        public const string DATETIME_FORMAT_HMS = "HH':'mm':'ss";

        /// <summary>
        /// 日付けフォーマット 時分
        /// </summary>
        public const string DATETIME_FORMAT_HM = "HH':'mm";

        /// <summary>
        /// データ収集全取得サブID
        /// </summary>
        public const string DATAEXTRACT_ALLREAD_SUB_ID = "Z";

        /// <summary>
        /// 商品名　KM50
        /// </summary>
        public const string EQUIPMENT_NAME_KM50 = "KM50";

        /// <summary>
        /// デバイス登録情報 アプリケーション回路 KM50-C V1.1.0
        /// </summary>
        public const string APPLICATION_CIRCUIT_ID_KM50_C = "IDC40001";

        /// <summary>
        /// デバイス登録情報 アプリケーション回路 KM50-E V1.1.0
        /// </summary>
        public const string APPLICATION_CIRCUIT_ID_KM50_E = "IDC30001";

        /// <summary>
        /// デバイス登録情報 アプリケーション回路 KM50-C
        /// </summary>
        public const string APPLICATION_CIRCUIT_ID_KM50_C_V2 = "IDC70001";

        /// <summary>
        /// デバイス登録情報 アプリケーション回路 KM50-E
        /// </summary>
        public const string APPLICATION_CIRCUIT_ID_KM50_E_V2 = "IDC60001";

        /// <summary>
        /// デバイス登録情報 データテーブル 系統 電力量CT加算値(Wh)
        /// </summary>
        public const string INTEGRATED_VAL_SEL_ID_KM50_C = "IDC70056";

        /// <summary>
        /// デバイス登録情報 データテーブル 系統 電力量CT加算値(Wh)
        /// </summary>
        public const string INTEGRATED_VAL_SEL_ID_KM50_E = "IDC60056";

        /// <summary>
        /// デバイスがKM50-V1であることを示す文字列
        /// </summary>
        public const string KM50_V1_VAL = "-V1";

        /// <summary>
        /// デバイスがKM50-V2であることを示す文字列
        /// </summary>
        public const string KM50_V2_VAL = "-V2";

        /// <summary>
        /// 計測ブロック計測モードALL
        /// </summary>
        public const string MEASURE_MODE_ALL = "0";

        /// <summary>
        /// 計測ブロック計測モードLight
        /// </summary>
        public const string MEASURE_MODE_LIGHT = "1";

        /// <summary>
        /// ロギング画面フォーム名称
        /// </summary>
        public const string LOGGING_FORM_NAME_LOGGING = "LoggingForm";

        /// <summary>
        /// ユニット設定のタブ識別文字
        /// </summary>
        public const string TAB_TAG_UNIT_SETTING = "UnitSetting";

        /// <summary>
        /// ブロードキャストのノードNo.固定値
        /// </summary>
        public const string BROAD_CAST_NODE_NO = "XX";

        /// <summary>
        /// ブロードキャストのユニットNo.固定値
        /// </summary>
        public const int BROAD_CAST_UNIT_NO = -1;

        /// <summary>
        /// 制限ユニット種別未設定時の値
        /// </summary>
        public const int UNSETTING_LIMITED_UNIT_KIND = -1;

        /// <summary>
        /// 読み込み最大数の永久属性値
        /// </summary>
        public const int READ_MAX_COUNT_ETERNAL_VALUE = 10; 

        /// <summary>
        /// 単位表示フォーマット
        /// </summary>
        public const string UNIT_DISP_FORMAT = "[{0}]";

        /// <summary>
        /// インスタンス生成禁止
        /// </summary>
        private SystemConfig() {
        }

        /// <summary>
        /// 棒グラフの表示色
        /// </summary>
        public static readonly Color COLOR_COLUMN_BAR
            = Color.FromArgb(65, 140, 240);

        /// <summary>
        /// 画面表示状態変更デリゲート
        /// </summary>
        /// <param name="type">表示状態</param>
        public delegate void DelegateChangeMeasureDisp(MeasureDispType type);

        /// <summary>
        /// 画面作成要求デリゲート
        /// </summary>
        /// <param name="execKind">実行区分</param>
        public delegate void DelegateFormRequest(LoggingExecKind execKind);

        /// <summary>
        /// 実行区分
        /// </summary>
        public enum InstructionType
        {
            /// <summary>
            /// 開始命令
            /// </summary>
            Start,

            /// <summary>
            /// 停止命令
            /// </summary>
            Stop
        }

        /// <summary>
        /// 表示切がえ計測ステータスの取得
        /// </summary>
        public enum MeasureDispType
        {
            /// <summary>
            /// 計測中
            /// </summary>
            Executing,

            /// <summary>
            /// 一時停止
            /// </summary>
            TemporaryStop
        }

        /// <summary>
        /// 計測値エラー値の取得システム許容
        /// </summary>
        public enum ErrFlg
        {
            /// <summary>
            /// 正常値
            /// </summary>
            None = 0x0000,

            /// <summary>
            /// 積算値過大
            /// </summary>
            IntegralPowerErr = 0x0001,

            /// <summary>
            /// 通信異常
            /// </summary>
            CommError = 0x0002,

            /// <summary>
            /// 積算回生エラー
            /// </summary>
            IntegralRegeneratedPower = 0x0004,

            /// <summary>
            /// 機器停止
            /// </summary>
            StopMachine = 0x0008,

            /// <summary>
            /// 未接続
            /// </summary>
            UnConnect = 0x0010,

            /// <summary>
            /// 不都合データ
            /// </summary>
            INCONVINIENCE_DATA = 0x0020
        }

        /// <summary>
        /// 計測値リセット値の取得
        /// </summary>
        public enum MeasureValResetKind: int
        {
            /// <summary>
            /// 積算
            /// </summary>
            Integral,

            /// <summary>
            /// 任意積算
            /// </summary>
            Arbitrary,

            /// <summary>
            /// 履歴
            /// </summary>
            History,

            /// <summary>
            /// ログ
            /// </summary>
            Log,
            
            /// <summary>
            /// Max
            /// </summary>
            Max,
            
            /// <summary>
            /// Min
            /// </summary>
            Min
        }

        /// <summary>
        /// レジストリパス基本キー値取得
        /// </summary>
        public enum RegistryBaseDir
        {
            /// <summary>
            /// カレントユーザー
            /// </summary>
            CurrentUser
        }

        /// <summary>
        /// ロギングDataGridView表示種別
        /// </summary>
        public enum LoggingDataGridViewDispKind
        {
            /// <summary>
            /// 閾値設定編集画面
            /// </summary>
            ThresholdSetting,

            /// <summary>
            /// ロギングデータ表示
            /// </summary>
            Logging,
        }

        /// <summary>
        /// 計測種別
        /// </summary>
        public enum MeasureModeCommKind
        {
            /// <summary>
            /// ロギング
            /// </summary>
            Logging
        }

        /// <summary>
        /// ロギング実行区分
        /// </summary>
        public enum LoggingExecKind
        {
            /// <summary>
            /// 実施完了
            /// </summary>
            ExecutionCompletion,

            /// <summary>
            /// 実行終了
            /// </summary>
            ExecuteEnd,

            /// <summary>
            /// 計測経過中終了
            /// </summary>
            ExecuteMeasurementPassageEnd,

            /// <summary>
            /// 実行失敗終了
            /// </summary>
            ExecuteFailedEnd
        }
    }
}
