/*
 * Holds the state kept for one connected unit: a live memory DataSet, a logging DataSet, a DataSet
 * for extracted data, several timestamps, and connection and display settings held as strings.
 * Only the constructor does any work. It builds the unit and logging memories from the KMMemory
 * factory and then drops the previous-value table from the logging copy. Every other member is a
 * plain field behind a get/set property, so callers decide when values change and in what order.
 * DataExtractionMemory is not created here and stays null until a caller assigns it.
 */
using System;
using System.Data;
using System.Collections.Generic;


using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Data.Tables;

namespace Omron.EasyKM.Library.Common.Communications.Unit
{
    public class KMUnit
    {
        #region *** Field ***

        /// <summary>
        /// _unitKind starts at 0 and _limitedUnitKind at -1. Nothing in this class interprets
        /// either value; that is left to the code that reads UnitKind and LimitedUnitKind.
        /// </summary>
        private int _unitKind = 0;
        private int _limitedUnitKind = -1;

        /// <summary>
        /// Filled by the constructor, so a new KMUnit has a UnitMemory unless a caller later
        /// assigns null.
        /// </summary>
        private DataSet _unitMemory;

        /// <summary>
        /// CurrentTime and PreviousTime are independent fields. No code here copies one into the
        /// other, so code that tracks successive reads must move CurrentTime into PreviousTime
        /// itself before it sets a new CurrentTime.
        /// </summary>
        private DateTime _currentTime;

        private DateTime _previousTime;

        // データ抽出用メモリ（ＵＭ米が上書きする通信用テーブル集合）
        private DataSet _dataExtractionMemory;

        // ロギング用メモリ（ＦＷが保持していたユニットメモリを保持する領域）
        private DataSet _loggingMemory;
        
        // ロギングデータ生成日時
        private DateTime _loggingTime;
        
        /// <summary>
        /// 最終時刻情報取得日時（システムが計算時刻を保持する時に使用）
        /// </summary>
        private DateTime _timeInfoReadTime;
        
        /// <summary>
        /// Starts at DateTime.MinValue, the value set by the constructor, until a caller assigns a
        /// calculated time.
        /// </summary>
        private DateTime _operationSystemTime;
        
        /// <summary>
        /// These string settings start as null, except UnitName, which the constructor sets to an
        /// empty string. Code that reads them must allow for null.
        /// </summary>
        private string _unitName;
        private string _ethernetUnitName;
        private string _ethernetIPAddr;
        /// <summary>
        /// Stays 0 until it is assigned.
        /// </summary>
        private int _ethernetPortNo;
        private string _regFileRecreateNeed;
        private string _commNeed;
        private string _convVal1Name;
        private string _convVal2Name;
        private string _convValTotalName;
        private string _chargeValUnit;
        private string _convVal1Unit;
        private string _convVal2Unit;
        private string _tempratureUnit;
        private string _terminalName;
        private string _terminalUse;
        private string _appPhaseWire;

        /// <summary>
        /// Holds the default value of AbnormalStateStruct until a caller assigns one.
        /// </summary>
        private CommunicationConfig.AbnormalStateStruct _abnormalState;

        #endregion

        #region *** プロパティ ***

        /// <summary>
        /// ユニットメモリ<br/>
        /// ユニットからリアルタイムで更新されるメモリ情報
        /// </summary>
        public DataSet UnitMemory
        {
            get { return _unitMemory; }
            set { this._unitMemory = value; }
        }

        /// <summary>
        /// データ抽出用メモリ<br/>
        /// ＵＭ米が上書きする通信用テーブル集合
        /// </summary>
        public DataSet DataExtractionMemory
        {
            // The constructor never creates this set, so it returns null on a new instance.
            get { return _dataExtractionMemory; }
            set { this._dataExtractionMemory = value; }
        }

        /// <summary>
        /// ロギングメモリ<br/>
        /// ＦＷが保持していたユニットメモリを保持する領域
        /// </summary>
        public DataSet LoggingMemory
        {
            // This set lacks the table named KMMemory.PREVIOUS_TABLE_NAME, so
            // Tables[PREVIOUS_TABLE_NAME] on it returns null.
            get { return _loggingMemory; }
            set { this._loggingMemory = value; }
        }

        /// <summary>
        /// ロギングデータ最終読込日時
        /// </summary>
        public DateTime LoggingTime
        {
            get { return _loggingTime; }
            set { this._loggingTime = value; }
        }

        /// <summary>
        /// 今回のユニットメモリの読込日時を取得
        /// </summary>
        public DateTime CurrentTime
        {
            get { return this._currentTime; }
            set { this._currentTime = value; }
        }

        /// <summary>
        /// 前回のユニットメモリ読込日時
        /// </summary>
        public DateTime PreviousTime
        {
            get { return this._previousTime; }
            set { this._previousTime = value; }
        }

        /// <summary>
        /// ユニットの種類
        /// </summary>
        public int UnitKind
        {
            get { return this._unitKind; }
            set { this._unitKind = value; }
        }

        public int LimitedUnitKind
        {
            get { return this._limitedUnitKind; }
            set { this._limitedUnitKind = value; }
        }

        /// <summary>
        /// 最終時刻読込日時
        /// </summary>
        public DateTime TimeInfoReadTime
        {
            get { return _timeInfoReadTime; }
            set { this._timeInfoReadTime = value; }
        }

        /// <summary>
        /// システム計算時刻
        /// </summary>
        public DateTime OperationSystemTime
        {
            get { return _operationSystemTime; }
            set { this._operationSystemTime = value; }
        }

        /// <summary>
        /// ユニット名
        /// </summary>
        public string UnitName
        {
            get { return _unitName; }
            set { this._unitName = value; }
        }
        public string EtherUnitName
        {
            get { return _ethernetUnitName; }
            set { this._ethernetUnitName = value; }
        }
        public string EthernetIPAddr
        {
            get { return _ethernetIPAddr; }
            set { this._ethernetIPAddr = value; }
        }
        public int EthernetPortNo
        {
            get { return _ethernetPortNo; }
            set { this._ethernetPortNo = value; }
        }
        public string RegFileRecreateNeed
        {
            get { return _regFileRecreateNeed; }
            set { this._regFileRecreateNeed = value; }
        }
        public string CommNeed
        {
            get { return _commNeed; }
            set { this._commNeed = value; }
        }
        public string ConvVal1Name
        {
            get { return _convVal1Name; }
            set { this._convVal1Name = value; }
        }
        public string ConvVal2Name
        {
            get { return _convVal2Name; }
            set { this._convVal2Name = value; }
        }
        public string ConvValTotalName
        {
            get { return _convValTotalName; }
            set { this._convValTotalName = value; }
        }
        public string ChargeValUnit
        {
            get { return _chargeValUnit; }
            set { this._chargeValUnit = value; }
        }
        public string ConvVal1Unit
        {
            get { return _convVal1Unit; }
            set { this._convVal1Unit = value; }
        }
        public string ConvVal2Unit
        {
            get { return _convVal2Unit; }
            set { this._convVal2Unit = value; }
        }
        public string TempratureUnit
        {
            get { return _tempratureUnit; }
            set { this._tempratureUnit = value; }
        }
        public string TerminalName
        {
            get { return _terminalName; }
            set { this._terminalName = value; }
        }
        public string TerminalUse
        {
            get { return _terminalUse; }
            set { this._terminalUse = value; }
        }
        public string AppPhaseWire
        {
            get { return _appPhaseWire; }
            set { this._appPhaseWire = value; }
        }

        /// <summary>
        /// 通信異常状態
        /// </summary>
        public CommunicationConfig.AbnormalStateStruct AbnormalState
        {
            get { return this._abnormalState; }
            set { this._abnormalState = value; }
        }

        #endregion

        #region *** コンストラクタ ***

        /// <summary>
        /// Only UnitMemory keeps the full table set from CreateDataSet. LoggingMemory gets the same
        /// layout minus the previous-value table.
        /// </summary>
        public KMUnit()
        {
            // ユニットメモリが保持されるDataSetの作成
            UnitMemory = KMMemory.CreateDataSet();

            // ログ用ユニットメモリ作成
            LoggingMemory = KMMemory.CreateDataSet();

            // ログ用ユニットメモリからTable削除
            LoggingMemory.Tables.Remove(KMMemory.PREVIOUS_TABLE_NAME);

            // 最終時刻情報取得日時（システムが計算時刻を保持する時に使用）
            TimeInfoReadTime = new DateTime();
            OperationSystemTime = new DateTime();

            // An empty string rather than null, so UnitName can be compared or concatenated on a
            // fresh instance.
            UnitName = string.Empty;
        }
        #endregion

        #region *** privateメソッド ***

        /// <summary>
        /// Replaces UnitMemory with a new set from the factory and discards its current contents.
        /// LoggingMemory and the timestamps are left unchanged.
        /// </summary>
        private void CreateTestData()
        {
            this.UnitMemory = KMMemory.CreateDataSet();
        }

        #endregion
    }
}
