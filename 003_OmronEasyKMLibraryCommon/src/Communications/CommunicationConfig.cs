using System;
using System.Net.Sockets;
using System.Text;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM.Library.Common.Communications
{
    /// <summary>
    /// PG-KMの動作設定読込クラス
    /// </summary>
    public class CommunicationConfig
    {
        #region プロパティ
        #region 通信設定
        #region 通信設定列挙型

        /// <summary>
        /// 使用通信機器の定義
        /// </summary>
        public enum TransferDevice
        {
            /// <summary>
            /// シリアル通信
            /// </summary>
            Serial = 0,

            /// <summary>
            /// Ethernet通信
            /// </summary>
            Socket = 1
        }

        /// <summary>
        /// 使用通信プロトコルの定義
        /// </summary>
        public enum TransferProtocol
        {
            /// <summary>
            /// KM用CompoWay/F
            /// </summary>
            CompoWayF = 0,

            /// <summary>
            /// Modbus
            /// </summary>
            Modbus = 1,

            /// <summary>
            /// 省エネナビ（MCプロトコル）
            /// </summary>
            SmartEnergyNaviEtherNetMC = 2
        }

        /// <summary>
        /// 使用通信プロトコルの定義(修正)
        /// </summary>
        public enum TransferMode
        {
            /// <summary>
            /// アスキーモード
            /// </summary>
            Ascii = 0,

            /// <summary>
            /// バイナリモード
            /// </summary>
            Binary = 1
        }

        /// <summary>
        /// 通信設定構造体
        /// </summary>
        public struct SetupData
        {
            /// <summary>
            /// Chooses the link; only one of SocketSetupData or SerialSetupData is used for a given
            /// device.
            /// </summary>
            public TransferDevice TransferDevice;

            /// <summary>
            /// 使用通信プロトコル
            /// </summary>
            public TransferProtocol TransferProtocol;

            /// <summary>
            /// 通信方式(バイナリ or アスキー)
            /// </summary>
            public TransferMode TransferMode;

            /// <summary>
            /// Used when TransferDevice is Socket.
            /// </summary>
            public SocketConfig.SocketSetupData SocketSetupData;

            /// <summary>
            /// Used when TransferDevice is Serial; its fields hold plain ints, not System.IO.Ports
            /// enums.
            /// </summary>
            public SerialConfig.PortSettings SerialSetupData;    

            /// <summary>
            /// タイムアウト時間
            /// </summary>
            public int timeOut; //通信タイムアウト時間(通信APIで使用)CompoWay/F,Modbus共通

            /// <summary>
            /// レスポンス待ち時間
            /// </summary>
            public int resVariableReadWait; //レスポンス待ち時間CompoWay/F専用

            /// <summary>
            /// レスポンス待ち時間
            /// </summary>
            public int resParamReadWait; //レスポンス待ち時間CompoWay/F専用

            /// <summary>
            /// レスポンス待ち時間
            /// </summary>
            public int resParamWriteWait; //レスポンス待ち時間CompoWay/F専用
        }

        #endregion

        #region AbnormalStateStructConverter
        /// <summary>
        /// Pairs an error state with the exception behind it, which can be null when the state
        /// alone says enough.
        /// </summary>
        public struct AbnormalStateStruct
        {
            public CommunicationConfig.ErrState errState;
            public System.Exception exception;
        }
        #endregion

        #region ProcessStateStructConverter
        /// <summary>
        /// Holds the state of measurement, summary and interrupt processing at one time.
        /// </summary>
        public struct ProcessStateStruct
        {
            public CommunicationConfig.ProcessState measureState;
            public CommunicationConfig.ProcessState summaryState;
            public CommunicationConfig.ProcessState InterruptState;
        }
        #endregion

        #region ErrorState
        /// <summary>
        /// エラー状態
        /// </summary>
        public enum ErrState
        {
            /// <summary>
            /// 正常
            /// </summary>
            None,
            /// <summary>
            /// 中断指令発行
            /// </summary>
            ExecCancel,
            /// <summary>
            /// ポート設定異常（オープンエラー）
            /// </summary>
            PortOpenErr,
            /// <summary>
            /// 定義ファイル異常（パスエラー、読み込みエラー、フォーマットエラー）
            /// </summary>
            DefineFileErr,
            /// <summary>
            /// レスポンスタイムアウト
            /// </summary>
            ResponseTimeOut,
            /// <summary>
            /// レスポンス異常
            /// </summary>
            ResponseErr,
            /// <summary>
            /// パリティ不一致
            /// </summary>
            ParityDisagreement,
            /// <summary>
            /// 送信発行エラー
            /// </summary>
            SendCommandErr,
            /// <summary>
            /// 装置動作異常
            /// </summary>
            UnitOpeErr,
            /// <summary>
            /// OverrunErr
            /// </summary>
            OverrunErr,
            /// <summary>
            /// Modbus用 FlamingErr
            /// </summary>
            FlamingErr,
            /// <summary>
            /// Modbus用 DeviceError
            /// </summary>
            DeviceError,
            /// <summary>
            /// OtherError
            /// </summary>
            OtherError,
            /// <summary>
            /// ファイル書き込み異常
            /// </summary>
            Writing,
            /// <summary>
            /// 未完了（未取得）
            /// </summary>
            NotComplete,
            /// <summary>
            /// 機種違い推定
            /// </summary>
            DiffTypeAssumable,
            /// <summary>
            /// トランザクションIDエラー
            /// </summary>
            TransactionId,
            /// <summary>
            /// 業務エラー（パラメータ番号）
            /// </summary>
            BusinessERR_ParamNo,
        }
        #endregion

        #region 送りIBコマンドのパラメータ
        /// <summary>
        /// 送りIBコマンドのパラメータ
        /// </summary>
        public enum CommandKind
        {
            /// <summary>
            /// The three CompoWay/F request kinds that each have their own response wait field in
            /// SetupData.
            /// </summary>
            VariableReadCommand,
            ParamReadCommand,
            ParamWriteCommand
        }
        #endregion

        #region KM用CompoWay/Fプロセス定義
        /// <summary>
        /// KM用CompoWay/Fプロセス
        /// </summary>
        public enum CompoWayFProcessKind
        {
            /// <summary>
            /// 測定変数読み出し
            /// </summary>
            VariableRead = 0x1,
            /// <summary>
            /// パラメータ読み出し
            /// </summary>
            ParamRead = 0x2,
            /// <summary>
            /// パラメータ設定
            /// </summary>
            ParamWrite = 0x3,
            /// <summary>
            /// スペック属性読み出し
            /// </summary>
            AttributeRead = 0x4,
            /// <summary>
            /// ステータス読み出し
            /// </summary>
            CtrlStateRead = 0x5,
            /// <summary>
            /// 日時設定(読み出し)
            /// </summary>
            TimeInfoRead = 0x6,
            /// <summary>
            /// 日時設定(書き込み)
            /// </summary>
            TimeInfoWrite = 0x7,
            /// <summary>
            /// エコーバックテスト
            /// </summary>
            EchobackTest = 0x8,
            /// <summary>
            /// 装置動作制御
            /// </summary>
            OpeInstraction = 0x9,
            /// <summary>
            /// 装置動作制御(レスポンスなし)
            /// </summary>
            OpeInstractionNoRes = 21,
            /// <summary>
            /// ログデータ抽出
            /// </summary>
            LogDataExtract = 22,
            /// <summary>
            /// パラメータ設定(再立上り設定あり)
            /// </summary>
            ParamWriteReset = 23

        }
        #endregion

        #region Modbusプロセス定義
        /// <summary>
        /// Modbusプロセス
        /// </summary>
        public enum ModbusProcessKind
        {
            /// <summary>
            /// (準備)測定変数読み出し
            /// </summary>
            VariableRead = 0x33,
            /// <summary>
            /// (準備)測定変数書き込み
            ///　※現状では、(準備)動作中の測定値 条件の設定に使用
            /// </summary>
            VariableWrite = 0x34,
            /// <summary>
            /// 装置動作制御
            /// </summary>
            OpeInstracution = 0x35,
            /// <summary>
            /// エコーバックテスト
            /// </summary>
            EchobackTest = 0x36,
            /// <summary>
            /// スペック属性読み出し
            /// </summary>
            AttributeRead = 0x37,
            /// <summary>
            /// ステータス読み出し
            /// </summary>
            CtrlStateRead = 0x38,
            /// <summary>
            /// 日時設定(読み出し)
            /// </summary>
            TimeInfoRead = 0x39,
            /// <summary>
            /// パラメータ読み出し
            /// </summary>
            ParamRead = 0x3A,
            /// <summary>
            /// パラメータ設定
            /// </summary>
            ParamWrite = 0x3B,
            /// <summary>
            /// パラメータ設定(再立上り設定設定あり)
            /// </summary>
            ParamWriteReset = 0x3C
        }
        #endregion
        #endregion

        #region 動作管理状態定義
        /// <summary>
        /// プロセス状態
        /// </summary>
        public enum ProcessState
        {
            /// <summary>
            /// 未動作
            /// </summary>
            UnProcessing,
            /// <summary>
            /// 動作中
            /// </summary>
            Processing,
            /// <summary>
            /// 動作中（待機中）
            /// </summary>
            Standby,
            /// <summary>
            /// 異常
            /// </summary>
            NG
        }
        #endregion

        #region プロセス定義
        /// <summary>
        /// プロセス定義
        /// </summary>
        public enum ProcessNo
        {
            /// <summary>
            /// 定期データ収集処理
            /// </summary>
            Regular01 = 1,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt01 = 11,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt02 = 12,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt03 = 13,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt04 = 14,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt05 = 15,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt06 = 16,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt11 = 21,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt12 = 22,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt13 = 23,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt14 = 24,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt15 = 25,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt16 = 26,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt17 = 27,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt18 = 28,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt19 = 29,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt20 = 30,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt21 = 31,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt22 = 32,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt23 = 33,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt24 = 34,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt25 = 35,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt26 = 36,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt27 = 37,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt28 = 38,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt29 = 39,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt30 = 40,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt31 = 41,
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt32 = 42,//ODAC用
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt33 = 43,//ODAC用
            /// <summary>
            /// 割込み処理
            /// </summary>
            Interrupt34 = 44,
        }

        /// <summary>
        /// Tracks where a log extraction is: which frame, which cell it writes to next, and its
        /// record frequency and date.
        /// </summary>
        public struct ExtractInfo
        {
            /// <summary>
            /// フレーム情報テーブルへのインデックス値
            /// </summary>
            public int FrameNo;
            /// <summary>
            /// 記録頻度
            /// </summary>
            public string RecordFrequency;
            /// <summary>
            /// 記録日時
            /// </summary>
            public DateTime RecordDate;
            /// <summary>
            /// 行インデックス値。
            /// </summary>
            public int RowIndex;
            /// <summary>
            /// 列インデックス値。
            /// 再読み込みすると1に戻る。
            /// </summary>
            public int ColumnIndex;
            /// <summary>
            /// 列数
            /// </summary>
            public int ColumnCount;
            /// <summary>
            /// 記録頻度アドレスオフセット
            /// </summary>
            public string RecFreqAddrOffset;
            /// <summary>
            /// フレームの依存関係
            /// </summary>
            public string LastDepend;
        }
        #endregion
        #endregion

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public CommunicationConfig()
        {
        }
    }
}
