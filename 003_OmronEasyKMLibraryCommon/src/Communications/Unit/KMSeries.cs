/*
 * Holds the definition lists for the KM device series in six DataSets. LoadKMSetup fills them in a
 * fixed order from configuration files obtained through FileController, and callers may also read
 * or replace them through properties. The constants describe those lists: sheet names, zero-based
 * integer column positions for each sheet, placeholder tokens such as %F and %C for communication
 * address strings, record-interval and inspection-period flags, and the last-address dependency
 * flags "1" and "0". Several sheet-name constants share the same text; for example, every Data
 * sheet name is "Data".
 */
using System.Data;
using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Library.Common.Communications.Unit
{
    /// <summary>
    /// 通信対象となるKMシリーズデバイスのシリーズ情報を管理するクラス。
    /// </summary>
    public class KMSeries
    {
        #region 定数定義

        #region 共通シート名
        /// <summary>ラインナップリストデータシート名</summary>
        public const string LINEUP_TABLE_DATA = "Data";
        /// <summary>パラメータ定義リストデータシート名</summary>
        public const string PARAM_TABLE_DATA = "Data";
        /// <summary>パラメータ定義リストパラメータ定義シート名</summary>
        public const string PARAM_TABLE_PARAMS = "Params";
        /// <summary>パラメータ定義リストドロップダウンリスト選択肢シート名</summary>
        public const string PARAM_TABLE_SELLIST = "SelList";
        /// <summary>定型フレーム定義リストデータシート名</summary>
        public const string DFRAME_STD_TABLE_DATA = "Data";
        /// <summary>定型フレーム定義リストプロトコル設定シート名</summary>
        public const string DFRAME_STD_TABLE_PROTOCOL = "Protocol";
        /// <summary>定型フレーム定義リストフレームデータ設定シート名</summary>
        public const string DFRAME_STD_TABLE_FRAMEDATA = "FrameData";
        /// <summary>定型フレーム定義リストフレーム定義シート名</summary>
        public const string DFRAME_STD_TABLE_FRAMES = "Frames";
        /// <summary>拡張フレーム定義リストデータシート名</summary>
        public const string DFRAME_EXT_TABLE_DATA = "Data";
        /// <summary>拡張フレーム定義リストプロトコル設定シート名</summary>
        public const string DFRAME_EXT_TABLE_PROTOCOL = "Protocol";
        /// <summary>拡張フレーム定義リストフレームデータ設定シート名</summary>
        public const string DFRAME_EXT_TABLE_FRAMEDATA = "FrameData";
        /// <summary>拡張フレーム定義リストフレーム定義シート名</summary>
        public const string DFRAME_EXT_TABLE_FRAMES = "Frames";
        /// <summary>拡張フレーム定義リストフォーマット定義シート名</summary>
        public const string DFRAME_EXT_TABLE_ITEMS = "Items";
        /// <summary>内部プロセスメモリアドレスマップリストデータシート名</summary>
        public const string ADDRMAP_TABLE_DATA = "Data";
        /// <summary>内部プロセスメモリアドレスマップリストメモリアドレスマップ定義シート名</summary>
        public const string ADDRMAP_TABLE_ADDRMAPS = "AddrMaps";
        #endregion

        #region ラインナップリストデータシート定数
        /// <summary>ラインナップリストデータシートデバイス番号列ヘッダー名</summary>
        public const int LINEUP_DATA_COL_NO = 0;
        /// <summary>ラインナップリストデータシートシリーズ型番列ヘッダー名</summary>
        public const int LINEUP_DATA_COL_NAME = 1;
        /// <summary>ラインナップリストデータシートシリーズ名称列ヘッダー名</summary>
        public const int LINEUP_DATA_COL_FULLNAME = 2;
        /// <summary>ラインナップリストデータシートシリーズ略称列ヘッダー名</summary>
        public const int LINEUP_DATA_COL_SHORTNAME = 3;
        /// <summary>ラインナップリストデータシートKMモード切替切替可否フラグ列ヘッダー名</summary>
        public const int LINEUP_DATA_COL_MODESWITCH = 4;
        #endregion

        #region パラメータ定義リストデータシート定数
        /// <summary>パラメータ定義リストデータシートデータID列ヘッダー名</summary>
        public const int PARAM_DATA_COL_DATA_ID = 0;
        #endregion

        #region パラメータ定義リストパラメータ定義シート定数
        /// <summary>パラメータ定義リストパラメータ定義シートNo.列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_NO = 0;
        /// <summary>パラメータ定義リストパラメータ定義シート名称ID列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_NAME_ID = 1;
        /// <summary>パラメータ定義リストパラメータ定義シートCTYPE列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_CTYPE = 2;
        /// <summary>パラメータ定義リストパラメータ定義シートCTYPEアドレス列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_CADDRESS = 3;
        /// <summary>パラメータ定義リストパラメータ定義シートMアドレス列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_MADDRESS = 4;
        /// <summary>パラメータ定義リストパラメータ定義シート入力可否列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_INPUT_ENABLE = 5;
        /// <summary>パラメータ定義リストパラメータ定義シート入力種別列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_INPUT_TYPE = 6;
        /// <summary>パラメータ定義リストパラメータ定義シート入力書式列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_INPUT_FORMAT = 7;
        /// <summary>パラメータ定義リストパラメータ定義シートコメントID列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_COMMENT_ID = 8;
        /// <summary>パラメータ定義リストパラメータ定義シートコメント位置列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_COMMENT_POS = 9;
        /// <summary>パラメータ定義リストパラメータ定義シート入力上限列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_INPUT_LIMIT_UP = 10;
        /// <summary>パラメータ定義リストパラメータ定義シート入力下限列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_INPUT_LIMIT_LW = 11;
        /// <summary>パラメータ定義リストパラメータ定義シートリセット要否列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_RESET_NECESSARY = 12;
        /// <summary>パラメータ定義リストパラメータ定義シートリセット値列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_RESET_VALUE = 13;
        /// <summary>パラメータ定義リストパラメータ定義シート関連ID列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_RELATION_ID = 14;
        /// <summary>パラメータ定義リストパラメータ定義シート比較演算子列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_RELATION_COMPARE = 15;
        /// <summary>パラメータ定義リストパラメータ定義シートパラメータID列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_PARAMS_ID = 16;
        /// <summary>パラメータ定義リストパラメータ定義シートデータID列ヘッダー名</summary>
        public const int PARAM_PARAMS_COL_DATA_ID = 17;
        #endregion

        #region パラメータ定義リストドロップダウンリスト選択肢シート定数
        /// <summary>パラメータ定義リストドロップダウンリスト選択肢シート項目ID列ヘッダー名</summary>
        public const int PARAM_SELLIST_COL_ITEM_ID = 0;
        /// <summary>パラメータ定義リストドロップダウンリスト選択肢シート選択肢値列ヘッダー名</summary>
        public const int PARAM_SELLIST_COL_VALUE = 1;
        /// <summary>パラメータ定義リストドロップダウンリスト選択肢シート所属パラメータID列ヘッダー名</summary>
        public const int PARAM_SELLIST_COL_PARAMS_ID = 2;
        #endregion

        #region 定型フレーム定義リストデータシート定数
        /// <summary>定型フレーム定義リストデータシートデータID列ヘッダー名</summary>
        public const int DFRAME_STD_DATA_COL_DATA_ID = 0;
        #endregion

        #region 定型フレーム定義リストプロトコル設定シート定数
        /// <summary>定型フレーム定義リストプロトコル設定シートプロトコル種別列ヘッダー名</summary>
        public const int DFRAME_STD_PROTOCOL_COL_PROTOCOL_KIND = 0;
        /// <summary>定型フレーム定義リストプロトコル設定シートプロトコルID列ヘッダー名</summary>
        public const int DFRAME_STD_PROTOCOL_COL_PROTOCOL_ID = 1;
        /// <summary>定型フレーム定義リストプロトコル設定シートデータID列ヘッダー名</summary>
        public const int DFRAME_STD_PROTOCOL_COL_DATA_ID = 2;
        #endregion

        #region 定型フレーム定義リストフレームデータ設定シート定数
        /// <summary>定型フレーム定義リストフレームデータ設定シートフレーム種別列ヘッダー名</summary>
        public const int DFRAME_STD_FRAMEDATA_COL_FRAME_KIND = 0;
        /// <summary>定型フレーム定義リストフレームデータ設定シートフレームデータID列ヘッダー名</summary>
        public const int DFRAME_STD_FRAMEDATA_COL_FRAME_DATA_ID = 1;
        /// <summary>定型フレーム定義リストフレームデータ設定シートプロトコルID列ヘッダー名</summary>
        public const int DFRAME_STD_FRAMEDATA_COL_PROTOCOL_ID = 2;
        #endregion

        #region 定型フレーム定義リストフレーム定義シート定数
        /// <summary>定型フレーム定義リストフレーム定義シートNo.列ヘッダー名</summary>
        public const int DFRAME_STD_FRAMES_COL_FRAME_NO = 0;
        /// <summary>定型フレーム定義リストフレーム定義シートフレームID列ヘッダー名</summary>
        public const int DFRAME_STD_FRAMES_COL_FRAME_ID = 1;
        /// <summary>定型フレーム定義リストフレーム定義シートフレームデータ列ヘッダー名</summary>
        public const int DFRAME_STD_FRAMES_COL_FRAME_DATA = 2;
        /// <summary>定型フレーム定義リストフレーム定義シートアドレスFR列ヘッダー名</summary>
        public const int DFRAME_STD_FRAMES_COL_ADDR_FR = 3;
        /// <summary>定型フレーム定義リストフレーム定義シートアドレスTO列ヘッダー名</summary>
        public const int DFRAME_STD_FRAMES_COL_ADDR_TO = 4;
        /// <summary>定型フレーム定義リストフレーム定義シートフレームデータID列ヘッダー名</summary>
        public const int DFRAME_STD_FRAMES_COL_FRAME_DATA_ID = 5;
        #endregion

        #region 拡張フレーム定義リストデータシート定数
        /// <summary>拡張フレーム定義リストデータシートデータID列ヘッダー名</summary>
        public const int DFRAME_EXT_DATA_COL_DATA_ID = 0;
        #endregion

        #region 拡張フレーム定義リストプロトコル設定シート定数
        /// <summary>拡張フレーム定義リストプロトコル設定シートプロトコル種別列ヘッダー名</summary>
        public const int DFRAME_EXT_PROTOCOL_COL_PROTOCOL_KIND = 0;
        /// <summary>拡張フレーム定義リストプロトコル設定シートプロトコルID列ヘッダー名</summary>
        public const int DFRAME_EXT_PROTOCOL_COL_PROTOCOL_ID = 1;
        /// <summary>拡張フレーム定義リストプロトコル設定シートデータID列ヘッダー名</summary>
        public const int DFRAME_EXT_PROTOCOL_COL_DATA_ID = 2;
        #endregion

        #region 拡張フレーム定義リストフレームデータ設定シート定数
        /// <summary>拡張フレーム定義リストフレームデータ設定シートフレーム種別列ヘッダー名</summary>
        public const int DFRAME_EXT_FRAMEDATA_COL_FRAME_KIND = 0;
        /// <summary>拡張フレーム定義リストフレームデータ設定シートフレームデータID列ヘッダー名</summary>
        public const int DFRAME_EXT_FRAMEDATA_COL_FRAME_DATA_ID = 1;
        /// <summary>拡張フレーム定義リストフレームデータ設定シートプロトコルID列ヘッダー名</summary>
        public const int DFRAME_EXT_FRAMEDATA_COL_PROTOCOL_ID = 2;
        #endregion

        #region 拡張フレーム定義リストフレーム定義シート定数
        /// <summary>拡張フレーム定義リストフレーム定義シートNo.列ヘッダー名</summary>
        public const int DFRAME_EXT_FRAMES_COL_FRAME_NO = 0;
        /// <summary>拡張フレーム定義リストフレーム定義シートフレームID列ヘッダー名</summary>
        public const int DFRAME_EXT_FRAMES_COL_FRAME_ID = 1;
        /// <summary>拡張フレーム定義リストフレーム定義シートフレームデータ列ヘッダー名</summary>
        public const int DFRAME_EXT_FRAMES_COL_FRAME_DATA = 2;
        /// <summary>拡張フレーム定義リストフレーム定義シートアドレスFR列ヘッダー名</summary>
        public const int DFRAME_EXT_FRAMES_COL_ADDR_FR = 3;

        /// <summary>拡張フレーム定義リストフレーム定義シートアドレスTO列ヘッダー名</summary>
        public const int DFRAME_EXT_FRAMES_COL_ADDR_TO = 4;
        /// <summary>拡張フレーム定義リストフレーム定義シートアイテム総数列ヘッダー名</summary>
        public const int DFRAME_EXT_FRAMES_COL_ITEM_COUNT = 5;
        /// <summary>拡張フレーム定義リストフレーム定義シート更新周期列ヘッダー名</summary>
        public const int DFRAME_EXT_FRAMES_COL_REQ_FREQ = 6;
        /// <summary>拡張フレーム定義リストフレーム定義シート点検周期列ヘッダー名</summary>
        public const int DFRAME_EXT_FRAMES_COL_PERIOD = 7;
        /// <summary>拡張フレーム定義リストフレーム定義シートレコード周期起源アドレスオフセット列ヘッダー名</summary>
        public const int DFRAME_EXT_FRAMES_COL_REC_FREQ_ADDR_OFFSET = 8;
        /// <summary>拡張フレーム定義リストフレーム定義シート最終アドレス依存フラグ列ヘッダー名</summary>
        public const int DFRAME_EXT_FRAMES_COL_LAST_DEPEND = 9;

        /// <summary>拡張フレーム定義リストフレーム定義シートフレームID列ヘッダー名</summary>
        public const int DFRAME_EXT_FRAMES_COL_FRAMES_ID = 10;

        /// <summary>拡張フレーム定義リストフレーム定義シートフレームデータID列ヘッダー名</summary>
        public const int DFRAME_EXT_FRAMES_COL_FRAME_DATA_ID = 11;


        #endregion

        #region 拡張フレーム定義リストフォーマット定義シート定数
        /// <summary>拡張フレーム定義リストフォーマット定義シートアイテムID列ヘッダー名</summary>
        public const int DFRAME_EXT_ITEMS_COL_ITEM_ID = 0;
        /// <summary>拡張フレーム定義リストフォーマット定義シートフォーマット列ヘッダー名</summary>
        public const int DFRAME_EXT_ITEMS_COL_FORMAT = 1;
        /// <summary>拡張フレーム定義リストフォーマット定義シートフレームID列ヘッダー名</summary>
        public const int DFRAME_EXT_ITEMS_FRAMES_ID = 2;
        #endregion

        #region 内部プロセスメモリアドレスマップリストデータシート定数
        /// <summary>内部プロセスメモリアドレスマップリストデータシートデータID列ヘッダー名</summary>
        public const int ADDR_MAP_DATA_COL_DATA_ID = 0;
        #endregion

        #region 内部プロセスメモリアドレスマップリストメモリアドレスマップ定義シート定数
        /// <summary>内部プロセスメモリアドレスマップリストメモリアドレスマップ定義シートアイテムID列ヘッダー名</summary>
        public const int ADDR_MAP_ADDRMAPS_COL_ITEM_ID = 0;
        /// <summary>内部プロセスメモリアドレスマップリストメモリアドレスマップ定義シートCTYPE列ヘッダー名</summary>
        public const int ADDR_MAP_ADDRMAPS_COL_CTYPE = 1;
        /// <summary>内部プロセスメモリアドレスマップリストメモリアドレスマップ定義シートCTYPEアドレス列ヘッダー名</summary>
        public const int ADDR_MAP_ADDRMAPS_COL_CADDRESS = 2;
        /// <summary>内部プロセスメモリアドレスマップリストメモリアドレスマップ定義シートMアドレス列ヘッダー名</summary>
        public const int ADDR_MAP_ADDRMAPS_COL_MADDRESS = 3;
        /// <summary>内部プロセスメモリアドレスマップリストメモリアドレスマップ定義シートデータID列ヘッダー名</summary>
        public const int ADDR_MAP_ADDRMAPS_COL_DATA_ID = 4;
        #endregion

        #region 通信アドレス文字列置き換え文字列
        /// <summary>開始アドレス置き換え文字列</summary>
        public const string REPLACE_START_ADDRESS = "%F";
        /// <summary>アイテム数置き換え文字列</summary>
        public const string REPLACE_ELEMENTS = "%C";
        /// <summary>バイト数置き換え文字列</summary>
        public const string REPLACE_BYTECOUNT = "%B";
        /// <summary>日時差分パラメータ置き換え文字列</summary>
        public const string REPLACE_DATETIME = "%T";
        #endregion

        #region レコード取得周期
        /// <summary>レコード期間系フラグ 5分</summary>
        public const string RECORD_FREQUENCY_5MINUTE = "5m";
        /// <summary>レコード期間系フラグ 1時間</summary>
        public const string RECORD_FREQUENCY_1HOUR = "1H";
        /// <summary>レコード期間系フラグ 1日</summary>
        public const string RECORD_FREQUENCY_1DAY = "1D";
        /// <summary>レコード期間系フラグ 1ヶ月</summary>
        public const string RECORD_FREQUENCY_1MONTH = "1M";
        #endregion

        #region 点検期間
        /// <summary>点検期間系フラグ 2日</summary>
        public const string MAINTENANCE_PERIOD_2DAY = "2D";
        /// <summary>点検期間系フラグ 8日</summary>
        public const string MAINTENANCE_PERIOD_8DAY = "8D";
        /// <summary>点検期間系フラグ 13ヶ月</summary>
        public const string MAINTENANCE_PERIOD_13MONTH = "13M";
        #endregion

        /// <summary>最終アドレス依存フラグ</summary>
        public const string LAST_DEPEND_ON = "1";
        /// <summary>最終アドレス独立フラグ</summary>
        public const string LAST_DEPEND_OFF = "0";

        #endregion

        #region メンバ変数

        /// <summary>ラインナップ定義リストメモリ格納用</summary>
        private DataSet _kmLineUp;
        /// <summary>パラメータ定義リストメモリ格納用</summary>
        private DataSet _kmParam;
        /// <summary>内部プロセスメモリリストメモリ格納用</summary>
        private DataSet _kmAddrMap;
        /// <summary>状態パラメータ定義リストメモリ格納用</summary>
        private DataSet _kmStsMap;
        /// <summary>定型フレーム定義リストメモリ格納用</summary>
        private DataSet _kmDFrameStd;
        /// <summary>拡張フレーム定義リストメモリ格納用</summary>
        private DataSet _kmDFrameExt;

        #endregion

        #region プロパティ

        /// <summary>
        /// ラインナップ定義リストメモリ格納用プロパティを取得、または設定します。
        /// </summary>
        public DataSet KMLineUp
        {
            // The lineup list is read first by LoadKMSetup, so it is updated by any load that gets
            // past its first read. It is null on a new instance.
            get { return _kmLineUp; }
            // Assigning only swaps the reference; no file is read, and the next LoadKMSetup
            // overwrites it.
            set { _kmLineUp = value; }
        }

        /// <summary>
        /// パラメータ定義リストメモリ格納用プロパティを取得、または設定します。
        /// </summary>
        public DataSet KMParam
        {
            // The parameter list is read second, so a failure while reading the lineup list leaves
            // this value untouched.
            get { return _kmParam; }
            // A value set here lasts until a later LoadKMSetup reaches the parameter read.
            set { _kmParam = value; }
        }

        /// <summary>
        /// 内部プロセスメモリリストメモリ格納用プロパティを取得、または設定します。
        /// </summary>
        public DataSet KMAddrMap
        {
            // The address-map list is read third; it changes only if the lineup and parameter
            // reads both returned.
            get { return _kmAddrMap; }
            // Replacing this reference does not touch the other five lists.
            set { _kmAddrMap = value; }
        }
        /// <summary>
        /// 状態パラメータ定義リストメモリ格納用プロパティを取得、または設定します。
        /// </summary>
        public DataSet KMStsMap
        {
            // The status-map list is read fourth. No column-position constants are declared for it
            // in this class.
            get { return _kmStsMap; }
            // Setting null here puts the property back into its state before any load.
            set { _kmStsMap = value; }
        }

        /// <summary>
        /// 定型フレーム定義リストメモリ格納用プロパティを取得、または設定します。
        /// </summary>
        public DataSet KMDFrameStd
        {
            // The standard frame list is read fifth, after the status map; the DFRAME_STD_
            // constants give its sheet names and column positions.
            get { return _kmDFrameStd; }
            // Assigning only swaps the reference; the DFRAME_STD_ constants are not checked
            // against the assigned data.
            set { _kmDFrameStd = value; }
        }

        /// <summary>
        /// 拡張フレーム定義リストメモリ格納用プロパティを取得、または設定します。
        /// </summary>
        public DataSet KMDFrameExt
        {
            // The extended frame list is read last, so it is updated only when all five earlier
            // reads succeeded.
            get { return _kmDFrameExt; }
            // A value set here is replaced only by a LoadKMSetup in which all six reads run.
            set { _kmDFrameExt = value; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// KMSeriesクラスのインスタンスを初期化します。
        /// </summary>
        public KMSeries()
        {
            // Every list starts as null, so the instance holds no data until LoadKMSetup or a
            // setter supplies it, and readers must handle null before loading.
            _kmLineUp = null;
            _kmParam = null;
            _kmAddrMap = null;
            _kmStsMap = null;
            _kmDFrameStd = null;
            _kmDFrameExt = null;
        }
        #endregion

        #region Publicメソッド

        /// <summary>
        /// 通信対象設備のシリーズ情報をカンマ区切りファイル(CSV)から読み込みます。
        /// </summary>
        /// <returns>成功時は0、読み込み失敗時は1</returns>
        public int LoadKMSetup()
        {
            FileController cntr = FileController.GetInstance(1);

            // All six readers are fetched before any file is read. These calls lie outside the
            // try, so an exception from them reaches the caller instead of producing 1.
            AbstractFileReadWriter fileLineUp = cntr.GetConfigFileInstance(FileController.ConfigKind.KMSetup_LineUp);
            AbstractFileReadWriter fileParam = cntr.GetConfigFileInstance(FileController.ConfigKind.KMSetup_Param);
            AbstractFileReadWriter fileAddrMap = cntr.GetConfigFileInstance(FileController.ConfigKind.KMSetup_AddrMap);
            AbstractFileReadWriter fileStsMap = cntr.GetConfigFileInstance(FileController.ConfigKind.KMSetup_StsMap);
            AbstractFileReadWriter fileDFrameStd = cntr.GetConfigFileInstance(FileController.ConfigKind.KMSetup_DFrameStd);
            AbstractFileReadWriter fileDFrameExt = cntr.GetConfigFileInstance(FileController.ConfigKind.KMSetup_DFrameExt);

            // Each field is assigned as soon as its own read returns, so a failure part way leaves
            // a mix. If the status-map read throws, the lineup, parameter and address-map fields
            // hold the new data, while the status-map and both frame fields keep their previous
            // values.
            try
            {
                // Each ReadAll result replaces the previous reference held in the field.
                _kmLineUp = fileLineUp.ReadAll();
                _kmParam = fileParam.ReadAll();
                _kmAddrMap = fileAddrMap.ReadAll();
                _kmStsMap = fileStsMap.ReadAll();
                _kmDFrameStd = fileDFrameStd.ReadAll();
                // When this last read returns, all six fields reflect the files as read in this
                // call.
                _kmDFrameExt = fileDFrameExt.ReadAll();
            }
            catch
            {
                // Any exception from a ReadAll, whatever its type, becomes 1 and its details are
                // dropped, so callers learn only that loading stopped.
                return 1;
            }
            // 0 means all six reads returned; the content of the DataSets is not checked here.
            return 0;
        }

        #endregion
    }
}
