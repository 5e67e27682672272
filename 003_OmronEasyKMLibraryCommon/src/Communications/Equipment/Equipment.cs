/*
 * Builds the CompoWayF and Modbus request messages that read or write measuring units, using frame
 * templates held in DataSets. Callers first assign the DataSets and the KMUnit array. Setting
 * KMDFrameStd derives the broadcast and general-purpose data IDs that CommunicationBasic filters
 * on, and PriorityDataId copies one of those IDs, so it must be set after KMDFrameStd.
 * CommunicationBasic and CommunicationExtract each reset the send arrays, walk the Protocol,
 * FrameData and Frames tables to the template rows for one unit and process number, and pass each
 * row to BuildBasicService or BuildExtractService. Those split the addressed items into commands,
 * fill each template through CompoWayFSendDataBuild or ModbusBuildSendData, and append the results
 * to the public send arrays. The Modbus kind of the last resolved unit and the row index reached
 * by the last extract call stay in fields and carry over into later calls.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Globalization;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.Communications.Protocol;

namespace Omron.EasyKM.Library.Common.Communications.Equipment
{
    /// <summary>
    /// 機器クラス
    /// </summary>
    public class Equipment
    {
        /// <summary>
        /// 汎用データID設定値(優先設定値無し)
        /// </summary>
        private const int PRITORITY_DATA_ID_VALUE_NOTHING = -1;

        /// <summary>
        /// 優先汎用データIDの別の設定で使用するインデックス
        /// </summary>
        public enum PriorityDataIdKind
        {
            /// <summary>
            /// 16ビット
            /// </summary>
            Common16 = 0,

            /// <summary>
            /// 32ビット
            /// </summary>
            Common32 = 1,

            /// <summary>
            /// 無し
            /// </summary>
            Nothing,
        }

        /// <summary>
        /// CompoWayF命令送信データ
        /// </summary>
        private CompoWayFSendData[] _compoWayFSendDataArray;

        /// <summary>
        /// CompoWayF命令受信データ
        /// </summary>
        private CompoWayFRecvData[] _compoWayFRecvDataArray;

        /// <summary>
        /// Modbus命令送信データ
        /// </summary>
        private ModbusSendData[] _modbusSendDataArray;

        /// <summary>
        /// Modbus命令受信データ
        /// </summary>
        private ModbusRecvData[] _modbusRecvDataArray;

        /// <summary>
        /// KMNet
        /// </summary>
        private DataSet _kmNet;

        /// <summary>
        /// KMLineUp
        /// </summary>
        private DataSet _kmLineUp;

        /// <summary>
        /// KMParam
        /// </summary>
        private DataSet _kmParam;

        /// <summary>
        /// 標準DFrame
        /// </summary>
        private DataSet _kmDFrameStd;

        /// <summary>
        /// 拡張DFrame
        /// </summary>
        private DataSet _kmDFrameExt;

        /// <summary>
        /// KMUnit
        /// </summary>
        private KMUnit[] _kmUnit;

        #region Property processing

        /// <summary>
        /// CompoWayF命令送信データの取得、設定
        /// </summary>
        public CompoWayFSendData[] CompoWayFSendDataArray
        {
            // Read this after a build call: CommunicationBasic and CommunicationExtract replace
            // the array with an empty one, and each Frames row processed appends its commands in
            // order.
            get
            {
                return _compoWayFSendDataArray;
            }
            set
            {
                _compoWayFSendDataArray = value;
            }
        }

        /// <summary>
        /// CompoWayF命令受信データの取得、設定
        /// </summary>
        public CompoWayFRecvData[] CompoWayFRecvDataArray
        {
            get
            {
                return _compoWayFRecvDataArray;
            }
            set
            {
                _compoWayFRecvDataArray = value;
            }
        }

        /// <summary>
        /// Modbus命令送信データの取得、設定
        /// </summary>
        public ModbusSendData[] ModbusSendDataArray
        {
            // Filled the same way as the CompoWayF array, but only when the transfer protocol is
            // Modbus; a CompoWayF build leaves it empty.
            get
            {
                return _modbusSendDataArray;
            }
            set
            {
                _modbusSendDataArray = value;
            }
        }

        /// <summary>
        /// Modbus命令受信データの取得、設定
        /// </summary>
        public ModbusRecvData[] ModbusRecvDataArray
        {
            get
            {
                return _modbusRecvDataArray;
            }
            set
            {
                _modbusRecvDataArray = value;
            }
        }
        
        /// <summary>
        /// KMNetの取得、設定
        /// </summary>
        public DataSet KMNet
        {
            // Must contain a BASE table, whose first row gives the configured block read counts,
            // and a MEASURE_KIND table, whose first row gives the measure kinds used to narrow
            // frame lookups.
            get
            {
                return _kmNet;
            }
            set
            {
                _kmNet = value;
            }
        }

        /// <summary>
        /// KMLineUpの取得、設定
        /// </summary>
        public DataSet KMLineUp
        {
            // Its Data table is searched for the row whose No equals a unit's UnitKind, to read
            // ModbusKind and ReadCountVariable. A unit kind with no row makes those lookups throw
            // at index 0.
            get
            {
                return _kmLineUp;
            }
            set
            {
                _kmLineUp = value;
            }
        }

        /// <summary>
        /// KMParamの取得、設定
        /// </summary>
        public DataSet KMParam
        {
            // Its Params table supplies ResetNecessary and ResetValue for the ParamWriteReset
            // commands of both protocols.
            get
            {
                return _kmParam;
            }
            set
            {
                _kmParam = value;
            }
        }

        /// <summary>
        /// 標準DFrameの取得、設定
        /// </summary>
        public DataSet KMDFrameStd
        {
            get
            {
                return _kmDFrameStd;
            }
            set
            {
                _kmDFrameStd = value;
                // Only a non-null DataSet triggers the ID derivation, so assigning null, as the
                // constructor does, leaves any previously derived IDs in place.
                if (_kmDFrameStd != null)
                {
                    // Derives the three reserved IDs from the row count of the standard Data
                    // table: with 40 rows, broadcast is 37, 16-bit general-purpose is 38 and
                    // 32-bit is 39. A DataSet without a Data table makes this throw
                    // NullReferenceException.
                    GetDFrameStdDataId();
                }
            }
        }

        /// <summary>
        /// 拡張DFrameの取得、設定
        /// </summary>
        public DataSet KMDFrameExt
        {
            // Supplies the templates for process Interrupt11 in CommunicationBasic and for every
            // CommunicationExtract call.
            get
            {
                return _kmDFrameExt;
            }
            set
            {
                _kmDFrameExt = value;
            }
        }

        /// <summary>
        /// KMUnitの取得、設定
        /// </summary>
        public KMUnit[] KMUnit
        {
            // Indexed directly by unit number in the build methods, so a unit number must be a
            // valid index, except where -1 is handled as the broadcast case.
            get
            {
                return _kmUnit;
            }
            set
            {
                _kmUnit = value;
            }
        }

        /// <summary>
        /// Holds the ModbusKind text of the unit last resolved by CommunicationBasic and is never
        /// cleared here, so a broadcast call with unit -1 reuses the previous unit's value. "1"
        /// means two address steps per item and "0" one step.
        /// </summary>
        private string modbusKind = string.Empty;              // Modbus種別

        /// <summary>
        /// プライオリティデータIDの別の取得、設定
        /// </summary>
        public PriorityDataIdKind PriorityDataId
        {
            // Write-only. It converts the chosen kind into a concrete Data_Id by copying
            // common16DataId or common32DataId at the moment of assignment, so KMDFrameStd must be
            // set first, or the copied value is the field default 0.
            set
            {
                // Nothing, or any value outside the two cases, keeps the sentinel -1, which makes
                // CommunicationBasic fall back to choosing the ID by Modbus kind.
                int id = PRITORITY_DATA_ID_VALUE_NOTHING;                  // 取得したデータID

                switch (value)
                {
                    // 優先汎用データID(16ビット)を取得
                    case PriorityDataIdKind.Common16:
                        // With 40 rows in the standard Data table, this copies 38.
                        id = common16DataId;
                        break;

                    // 優先汎用データID(32ビット)を取得
                    case PriorityDataIdKind.Common32:
                        id = common32DataId;
                        break;
                }

                // プライオリティデータ IDを更新
                _priorityDataId = id;
            }
        }

        #endregion

        #region Constructor · Destructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Equipment()
        {
            // Each assignment goes through its property. The KMDFrameStd setter skips ID
            // derivation for null, and KMNet and KMLineUp are not assigned, so they keep their
            // default null.
            CompoWayFSendDataArray = null;
            CompoWayFRecvDataArray = null;
            ModbusSendDataArray = null;
            ModbusRecvDataArray = null;
            KMParam = null;
            KMUnit = null;
            KMDFrameStd = null;
            KMDFrameExt = null;
        }

        #endregion

        #region Methodo processing

        /// <summary>
        /// 標準DFrame情報の汎用データIDを取得
        /// </summary>
        private void GetDFrameStdDataId()
        {
            // 標準DFrame DataTable
            DataTable kmDFrameStdDataTable = _kmDFrameStd.Tables["Data"];
            
            // 標準DFrame情報最後部のDataTableのインデックスを取得
            int lastindex = kmDFrameStdDataTable.Rows.Count;

            // 放送のDataId
            broadCastDataId = lastindex - 3;

            // 標準DFrame 16ビット汎用データIDインデックスを取得
            common16DataId = lastindex - 2;

            // 標準DFrame 32ビット汎用データIDインデックスを取得
            common32DataId = lastindex - 1;
        }


        /// <summary>
        /// 直前の行番号を格納するインデックス
        /// </summary>
        private int lastDependRowIndex; 

        /// <summary>
        /// 放送のDataId
        /// </summary>
        private int broadCastDataId;

        /// <summary>
        /// 16ビット汎用データID
        /// </summary>
        private int common16DataId;


        /// <summary>
        /// 32ビット汎用データID
        /// </summary>
        private int common32DataId;

        /// <summary>
        /// プライオリティデータID
        /// </summary>
        private int _priorityDataId = PRITORITY_DATA_ID_VALUE_NOTHING; 

        /// <summary>
        /// 通信基礎データの作成処理[圧縮波形読み出し処理だけ別メソッド参照)
        /// </summary>
        /// <param name="unitNo">ユニット番号</param>
        /// <param name="setupData">通信情報</param>
        /// <param name="processNo">処理番号</param>
        /// <returns>成功/失敗</returns>
        public bool CommunicationBasic(int unitNo, CommunicationConfig.SetupData setupData, CommunicationConfig.ProcessNo processNo)
        {
            // 作成したCompoWayF送信データ
            CompoWayFSendDataArray = new CompoWayFSendData[0];

            // 作成したModbus送信データ
            ModbusSendDataArray = new ModbusSendData[0];

            // Ends up as the Frames view whose rows become commands; the same variable is reused
            // for the Protocol and FrameData lookups before that.
            DataView frameDataView = null;

            // ユニット情報
            if (unitNo != -1)
            {
                // Modbus種別を取得
                DataTable kmLineUpDataTable = _kmLineUp.Tables["Data"];
                // Finds the line-up row whose No equals the unit's kind. If none matches, the
                // index 0 on the next line throws IndexOutOfRangeException.
                DataRow[] kmLineUpDataRow = kmLineUpDataTable.Select(string.Format("{0}='{1}'", "No", KMUnit[unitNo].UnitKind));
                modbusKind = kmLineUpDataRow[0]["ModbusKind"].ToString();
            }

            // Interrupt11 takes all three tables from the extended DFrame and uses the unit's own
            // kind as Data_Id. This branch indexes KMUnit[unitNo] directly, so it needs a real
            // unit number.
            if (processNo == CommunicationConfig.ProcessNo.Interrupt11)
            {
                // 拡張DFrame プロトコルDataView
                frameDataView = new DataView(KMDFrameExt.Tables["Protocol"]);

                // フィルター処理
                frameDataView.RowFilter = string.Format("{0}='{1}' AND {2}='{3}'",
                                                        "Data_Id",
                                                        KMUnit[unitNo].UnitKind,
                                                        "ProtocolKind",
                                                        (int)setupData.TransferProtocol);

                // 合致するレコード
                if (frameDataView.Count == 0) return false;

                // プロトコルID
                string protocolId = frameDataView[0]["Protocol_Id"].ToString();

                // 拡張DFrame フレームデータDataView
                frameDataView = new DataView(KMDFrameExt.Tables["FrameData"]);

                // フィルター処理
                frameDataView.RowFilter = string.Format("{0}='{1}' AND {2}='{3}'",
                                                        "Protocol_Id",
                                                        protocolId,
                                                        "FrameKind",
                                                        (int)processNo);

                // 合致するレコード
                if (frameDataView.Count == 0) return false;

                // フレームID
                string frameDataId = frameDataView[0]["FrameData_Id"].ToString();

                // 拡張DFrame 電文DataView
                frameDataView = new DataView(KMDFrameExt.Tables["Frames"]);

                // フィルター処理
                frameDataView.RowFilter = string.Format("{0}='{1}'", "FrameData_Id", frameDataId);

                // Each lookup level returns false when nothing matches, leaving the send arrays
                // empty as they were reset at the top.
                if (frameDataView.Count == 0) return false;
            }
            else
            {
                // 標準DFrame プロトコルDataView
                if (unitNo != -1)
                {
                    //限定機能の場合
                    if (processNo == CommunicationConfig.ProcessNo.Interrupt03 &&
                        KMUnit[unitNo].LimitedUnitKind != -1)
                    {
                        // filter処理
                        frameDataView = new DataView(KMDFrameStd.Tables["Protocol"]);

                        // フィルター処理
                        frameDataView.RowFilter = string.Format("{0}='{1}' AND {2}='{3}'",
                                                                "Data_Id",
                                                                KMUnit[unitNo].LimitedUnitKind,
                                                                "ProtocolKind",
                                                                (int)setupData.TransferProtocol);
                    }
                    //限定機能以外でモードが「実行モード」以外の場合
                    else if (processNo == CommunicationConfig.ProcessNo.Interrupt06)
                    {
                        // For Interrupt06, the Data_Id comes from the derived general-purpose IDs
                        // rather than from the unit kind.
                        int dataid = 0;
                        
                        //プライオリティデータIDの設定がない場合
                        if (_priorityDataId == PRITORITY_DATA_ID_VALUE_NOTHING)
                        {

                            //Modbus種別を取得
                            if (modbusKind == "1")
                            {
                                // Modbus kind "1" selects the 16-bit general-purpose ID. Any other
                                // kind, including the empty default, selects the 32-bit one.
                                dataid = common16DataId;
                            }
                            else
                            {
                                dataid = common32DataId;
                            }
                        }
                        //プライオリティデータIDの設定がある場合
                        else
                        {
                            // A priority set through PriorityDataId overrides the choice by Modbus
                            // kind.
                            dataid = _priorityDataId;
                        }


                        // filter処理
                        frameDataView = new DataView(KMDFrameStd.Tables["Protocol"]);

                        // フィルター処理
                        frameDataView.RowFilter = string.Format("{0}='{1}' AND {2}='{3}'",
                                                                "Data_Id",
                                                                dataid,
                                                                "ProtocolKind",
                                                                (int)setupData.TransferProtocol);
                    }
                    else
                    {
                        // filter処理
                        frameDataView = new DataView(KMDFrameStd.Tables["Protocol"]);

                        // フィルター処理
                        frameDataView.RowFilter = string.Format("{0}='{1}' AND {2}='{3}'",
                                                                "Data_Id",
                                                                KMUnit[unitNo].UnitKind,
                                                                "ProtocolKind",
                                                                (int)setupData.TransferProtocol);
                    }
                }
                else
                {
                    // filter処理
                    frameDataView = new DataView(KMDFrameStd.Tables["Protocol"]);

                    // フィルター処理
                    frameDataView.RowFilter = string.Format("{0}='{1}' AND {2}='{3}'",
                                                            "Data_Id",
                                                            broadCastDataId,
                                                            "ProtocolKind",
                                                            (int)setupData.TransferProtocol);
                }
                
                // 合致するレコード
                if (frameDataView.Count == 0) return false;

                // プロトコルID
                string protocolId = frameDataView[0]["Protocol_Id"].ToString();

                // 標準DFrame フレームデータDataView
                frameDataView = new DataView(KMDFrameStd.Tables["FrameData"]);

                // フィルター処理
                frameDataView.RowFilter = string.Format("{0}='{1}' AND {2}='{3}'",
                                                        "Protocol_Id",
                                                        protocolId,
                                                        "FrameKind",
                                                        (int)processNo);

                // "1:計測実行処理" 又は、"17:定期収録処理"の場合
                if (processNo == CommunicationConfig.ProcessNo.Regular01 || 
                    processNo == CommunicationConfig.ProcessNo.Interrupt17)
                {
                    // 計測種別
                    string measureKind = string.Empty;

                    // Regular01 and Interrupt17 narrow the FrameData match further by a
                    // MeasureKind value read from the first row of KMNet's MEASURE_KIND table.
                    switch (processNo)
                    {
                        // "1:計測実行処理"の場合
                        case CommunicationConfig.ProcessNo.Regular01:

                            // 定周期計測を設定
                            measureKind = _kmNet.Tables["MEASURE_KIND"].Rows[0]["REGULAR_MEASURE"].ToString();
                            break;

                        // "17:定期収録処理"の場合
                        case CommunicationConfig.ProcessNo.Interrupt17:
                            // 連続計測を設定
                            measureKind = _kmNet.Tables["MEASURE_KIND"].Rows[0]["LOGGING"].ToString();
                            break;
                    }

                    // 命令期間の追加処理
                    frameDataView.RowFilter += string.Format("AND {0}='{1}'",
                                                             "MeasureKind",
                                                             measureKind);
                }

                // 合致するレコード
                if (frameDataView.Count == 0) return false;

                // フレームID
                string frameDataId = frameDataView[0]["FrameData_Id"].ToString();

                // 標準DFrame 電文DataView
                frameDataView = new DataView(KMDFrameStd.Tables["Frames"]);

                // フィルター処理
                frameDataView.RowFilter = string.Format("{0}='{1}'", "FrameData_Id", frameDataId);

                // From here on, both the standard and the extended path hand over the Frames rows
                // of one FrameData_Id.
                if (frameDataView.Count == 0) return false;
            }

            // Services Create
            for (int i = 0, rowcount = frameDataView.Count; i < rowcount; i++)
            {
                // 電文
                string frameData = frameDataView[i].Row[2].ToString();
                // Frames rows are read by position. Column 1 is the frame ID, later parsed as the
                // protocol-specific process kind. Column 2 is the template text, and columns 3 and
                // 4 are the hex start and end addresses; if either address is empty, a single
                // command results.
                string frameId = frameDataView[i].Row[1].ToString();
                string startAddress = frameDataView[i].Row[3].ToString();
                string endAddress = frameDataView[i].Row[4].ToString();

                // コマンド作成処理
                BuildBasicService(unitNo, setupData, frameData, startAddress, endAddress, processNo, frameId);
            }

            // True means the frame rows were found; the commands themselves are left in the send
            // arrays.
            return true;
        }


        /// <summary>
        /// 通信抽出データの作成処理
        /// </summary>
        /// <param name="unitNo">ユニット番号</param>
        /// <param name="setupData">通信情報</param>
        /// <param name="processNo">処理番号</param>
        /// <returns>成功/失敗</returns>
        public bool CommunicationExtract(int unitNo, CommunicationConfig.SetupData setupData, CommunicationConfig.ProcessNo processNo)
        {
            // 作成したCompoWayF送信データ
            CompoWayFSendDataArray = new CompoWayFSendData[0];

            // 作成したModbus送信データ
            ModbusSendDataArray = new ModbusSendData[0];

            // プロトコルDataView
            DataView frameDataView = new DataView(KMDFrameExt.Tables["Protocol"]);

            // フィルター処理
            frameDataView.RowFilter = string.Format("{0}='{1}' AND {2}='{3}'",
                                                    frameDataView.Table.Columns[2].ColumnName,             
                                                    KMUnit[unitNo].UnitKind,
                                                    frameDataView.Table.Columns[0].ColumnName,
                                                    (int)setupData.TransferProtocol);

            // 合致するレコード
            if (frameDataView.Count == 0) return false;

            // プロトコルID
            string protocolId = frameDataView[0][1].ToString();

            // フレームDataView
            frameDataView = new DataView(KMDFrameExt.Tables["FrameData"]);

            // フィルター処理
            frameDataView.RowFilter = string.Format("{0}='{1}' AND {2}='{3}'",
                                                    frameDataView.Table.Columns[2].ColumnName,
                                                    protocolId,
                                                    frameDataView.Table.Columns[0].ColumnName,
                                                    (int)processNo);

            // 合致するレコード
            if (frameDataView.Count == 0) return false;

            // フレームID
            string frameDataId = frameDataView[0][1].ToString();

            // 電文DataView
            frameDataView = new DataView(KMDFrameExt.Tables["Frames"]);
            
            // フィルター処理
            frameDataView.RowFilter = string.Format("{0}='{1}'", frameDataView.Table.Columns[11].ColumnName, frameDataId);   

            // 合致するレコード
            if (frameDataView.Count == 0) return false;

            // Services Create
            for (int i = 0, rowcount = frameDataView.Count; i < rowcount; i++)
            {
                // Lets the Windows Forms message loop process pending messages between rows, so
                // queued UI events run in the middle of this build.
                Application.DoEvents();
                // 電文
                string frameData = frameDataView[i].Row[2].ToString();
                // Extended Frames rows are read by position: 0 frame number, 1 frame ID, 2
                // template, 3 start address, 5 column count, 6 record frequency, 7 continuous
                // period, 8 per-record address offset, 9 the flag that continues row counting from
                // the previous call.
                string frameId = frameDataView[i].Row[1].ToString();
                string startAddress = string.Empty;
                string recordFrequency = string.Empty;
                string maintenancePeriod = string.Empty;
                string lastDepend = frameDataView[i].Row[9].ToString();
                int column = 1;

                // DBNull and empty cells both convert to an empty string, so these checks keep the
                // defaults of empty strings and a column count of 1.
                if (!string.IsNullOrEmpty(frameDataView[i].Row[3].ToString()))
                {
                    startAddress = frameDataView[i].Row[3].ToString();
                }

                if (!string.IsNullOrEmpty(frameDataView[i].Row[6].ToString()))
                {
                    recordFrequency = frameDataView[i].Row[6].ToString();
                }

                if (!string.IsNullOrEmpty(frameDataView[i].Row[7].ToString()))
                {
                    maintenancePeriod = frameDataView[i].Row[7].ToString();
                }
                
                if (!string.IsNullOrEmpty(frameDataView[i].Row[5].ToString()))
                {
                    // Parsed as decimal; text that is not an integer throws FormatException, as
                    // does a non-numeric frame number below.
                    column = System.Convert.ToInt32(frameDataView[i].Row[5].ToString(), 10);
                }

                // フレームNo
                int frameNo = System.Convert.ToInt32(frameDataView[i].Row[0].ToString(), 10);


                // A non-empty offset selects the compressed-waveform layout in
                // BuildExtractService, where each record starts this many hex addresses after the
                // previous one.
                string recFreqAddrOffset = frameDataView[i].Row[8].ToString();

                // A new ExtractInfo per frame row carries the row's frame number, layout and
                // dependency flag to BuildExtractService, which fills in the row, column and date
                // for each command.
                CommunicationConfig.ExtractInfo extractInfo = new CommunicationConfig.ExtractInfo();
                extractInfo.FrameNo = frameNo;
                extractInfo.ColumnCount = column;
                extractInfo.RecordFrequency = recordFrequency;
                extractInfo.RecFreqAddrOffset = recFreqAddrOffset;
                extractInfo.LastDepend = lastDepend;

                // コマンド作成処理
                BuildExtractService(unitNo, setupData, frameData, startAddress, recordFrequency, maintenancePeriod, extractInfo, processNo, frameId);
            }

            return true;
        }


        /// <summary>
        /// 機器状態コマンド作成処理
        /// </summary>
        /// <param name="unitNo">ユニット番号</param>
        /// <param name="frameData">電文</param>
        /// <param name="startAddress">開始アドレス</param>
        /// <param name="endAddress">終了アドレス</param>
        private void BuildBasicService(int unitNo, CommunicationConfig.SetupData setupData, string frameData, string startAddress, string endAddress, CommunicationConfig.ProcessNo processNo, string frameID)
        {
            // アドレスの総数
            int elements = 1;
            // 合計インデックス
            int sum = 0;
            // ブロック読み出し件数
            int blocks = 0;

            // ユニット情報
            if (unitNo != -1)
            { 
                // DataTableが保持するDataRowの配列取得
                int kmLineUpDataTableNo = KMUnit[unitNo].UnitKind;

                // ブロック読み出し件数・ブロック書き込み件数取得
                DataTable kmLineUpDataTable = _kmLineUp.Tables["Data"];
                // The line-up row for the unit kind decides whether the block size comes from
                // configuration (ReadCountVariable "1") or is fixed at 10.
                DataRow[] kmLineUpDataRow = kmLineUpDataTable.Select(string.Format("{0}='{1}'", "No", kmLineUpDataTableNo));

                // 可変件数チェック
                string readCountVariable = kmLineUpDataRow[0]["ReadCountVariable"].ToString();

                // 可変件数有り
                if (readCountVariable == "1")
                {
                    // 基本情報情報取得
                    string weiteBlockReadCout = string.Empty;
                    // Fallback block size used when the configured count is empty or not an
                    // integer: 25 for CompoWayF, 50 for Modbus.
                    int initialSetValue = 0;

                    DataTable baseDataTable = _kmNet.Tables["BASE"];

                    switch (setupData.TransferProtocol)
                    {

                        // CompoWayFの場合
                        case CommunicationConfig.TransferProtocol.CompoWayF:

                            weiteBlockReadCout = baseDataTable.Rows[0]["COMPOWAYF_BLOCK_READ_COUNT"].ToString();
                            initialSetValue = 25;
                            break;

                        // Modbusの場合
                        case CommunicationConfig.TransferProtocol.Modbus:

                            weiteBlockReadCout = baseDataTable.Rows[0]["MODBUS_BLOCK_READ_COUNT"].ToString();
                            initialSetValue = 50;
                            break;
                    }

                    // TryParse sets blocks to 0 on failure, and then the fallback replaces it. A
                    // configured value of 0 is accepted and makes the block division below throw
                    // DivideByZeroException.
                    if (!int.TryParse(weiteBlockReadCout, out blocks))
                    {
                        blocks = initialSetValue;
                    }
                }

                // 稼働情報あるいは圧縮前波形の場合
                else
                {
                    // Units whose line-up row does not mark a variable count use blocks of 10
                    // items.
                    blocks = 10;
                }
            }
            // ユニットNo無し
            else
            {
                // Broadcast with unit -1 also uses blocks of 10, and no line-up row is read.
                blocks = 10;
            }

            // 開始アドレスと終了アドレスが入力されている場合
            if (!startAddress.Equals(string.Empty) && 
                !endAddress.Equals(string.Empty))
            {
                // Modbusと16ビット指定の場合
                if (setupData.TransferProtocol == CommunicationConfig.TransferProtocol.Modbus && 
                    modbusKind == "1")
                {
                    // For Modbus kind "1", each item spans two addresses, so the range is halved:
                    // start 0x0000 and end 0x0026 give 38 / 2 + 1 = 20 items.
                    elements = ((System.Convert.ToInt32(endAddress, 16) - 
                                 System.Convert.ToInt32(startAddress, 16)) / 2) + 1;
                }
                else
                {
                    // Otherwise each address is one item: start 0x000100 and end 0x000113 give
                    // 0x13 + 1 = 20 items. Both addresses are parsed as hex, and non-hex text
                    // throws FormatException.
                    elements = System.Convert.ToInt32(endAddress, 16) -
                               System.Convert.ToInt32(startAddress, 16) + 1;
                }
            }

            // ブロック転送回数
            int count = elements / blocks;

            // 余りブロック数
            int sum1 = 0;
            // Rounds the command count up: 25 items in blocks of 10 give 2 full blocks plus 1 for
            // the remainder, so 3 commands. Without a range, 1 item gives 0 + 1 = 1 command.
            if (elements % blocks == 0)
            {
                sum1 = 0;
            }
            else
            {
                sum1 = 1;
            }

            // 合計
            sum = count + sum1;

            // CompoWayF送信データ
            CompoWayFSendData[] compoWayFSendDataArray = null;

            // Modbus送信データ
            ModbusSendData[] modbusSendDataArray = null;

            // Only the array for the selected protocol is created; the other stays null.
            switch (setupData.TransferProtocol)
            {
                // CompoWayFの場合
                case CommunicationConfig.TransferProtocol.CompoWayF:
                    compoWayFSendDataArray = new CompoWayFSendData[sum];
                    break;

                // Modbusの場合
                case CommunicationConfig.TransferProtocol.Modbus:
                    modbusSendDataArray = new ModbusSendData[sum];
                    break;
            }

            // Each pass builds one command of at most one block. With 25 items in blocks of 10,
            // the item counts are 10, 10 and then the remaining 5.
            for (int i = 0; i < sum; i++)
            {
                Application.DoEvents();
                // 台数
                int num = ((elements - (blocks * (i + 1))) < 0) ? 
                            (elements - (blocks * i)) : blocks;

                // 開始アドレスと終了アドレスが入力されている場合
                string stAdd = string.Empty;

                switch (setupData.TransferProtocol)
                {
                    // CompoWayFの場合
                    case CommunicationConfig.TransferProtocol.CompoWayF:
                        // Without both addresses, the start stays empty and %F is replaced by
                        // nothing.
                        if (!startAddress.Equals(string.Empty) && !endAddress.Equals(string.Empty))
                        {
                            // 開始アドレス取得
                            int st = System.Convert.ToInt32(startAddress, 16) + (blocks * i);

                            // CompoWayF addresses advance one per item and are written as six hex
                            // digits: start 0x000100, block 10 and i = 1 give "00010A".
                            stAdd = st.ToString("X6");
                        }

                        // 命令作成処理
                        compoWayFSendDataArray[i] = CompoWayFSendDataBuild(unitNo, frameData, stAdd, num, new CommunicationConfig.ExtractInfo(), processNo, (CommunicationConfig.CompoWayFProcessKind)int.Parse(frameID));
                        // The frame ID text must be an integer; it is cast to the CompoWayF
                        // process kind that decides how %C and any write payload are built. Basic
                        // commands get an empty ExtractInfo.
                        break;

                    // Modbusの場合
                    case CommunicationConfig.TransferProtocol.Modbus:
                        // Modbus種別によるアドレス間隔
                        int modbusKindInt = modbusKind == "0" ? 1 : 2;

                        // Modbus addresses advance by block × step per command, where the step is
                        // 2 unless the kind is "0": start 0x0100, block 10, i = 1 and step 2 give
                        // "0114" in four hex digits.
                        if (!startAddress.Equals(string.Empty) && !endAddress.Equals(string.Empty))
                        {
                            // 開始アドレス取得
                            stAdd = (Convert.ToInt32(startAddress, 16) +
                                    (blocks * i * modbusKindInt)).ToString("X4");
                        }

                        // 命令作成処理
                        modbusSendDataArray[i] = ModbusBuildSendData(unitNo, frameData, stAdd, num, new CommunicationConfig.ExtractInfo(), processNo, (CommunicationConfig.ModbusProcessKind)int.Parse(frameID));
                        break;
                }
            }

            // Appends this frame row's commands after those of earlier rows, so the final array
            // lists commands in Frames-row order.
            switch (setupData.TransferProtocol)
            {
                // CompoWayFの場合
                case CommunicationConfig.TransferProtocol.CompoWayF:

                    // 作成データ累積
                    CompoWayFSendDataArray = CompoWayFSendDataArray.Concat(compoWayFSendDataArray).ToArray<CompoWayFSendData>();

                    break;

                // Modbusの場合
                case CommunicationConfig.TransferProtocol.Modbus:

                    // 作成データ累積
                    ModbusSendDataArray = ModbusSendDataArray.Concat(modbusSendDataArray).ToArray<ModbusSendData>();

                    break;
            }
        }

         
        /// <summary>
        /// 計測値作成処理
        /// </summary>
        /// <param name="unitNo">ユニット番号</param>
        /// <param name="setupData">通信情報</param>
        /// <param name="frameData">電文</param>
        /// <param name="startAddress">開始アドレス</param>
        /// <param name="recordFrequency">収録周期(計算後)</param>
        /// <param name="maintenancePeriod">連続収録期間(計算後)</param>
        /// <param name="extractInfo">抽出用付加情報</param>
        private void BuildExtractService(int unitNo, CommunicationConfig.SetupData setupData, string frameData, string startAddress, string recordFrequency, string maintenancePeriod, CommunicationConfig.ExtractInfo extractInfo, CommunicationConfig.ProcessNo processNo, string frameID)
        {
            // アドレスの総数
            int elements = 1;
            //　要素の総数
            int sum = 1;
            // 項目数
            int column = 1;
            // 台数（ここでは項目数）
            int addnum = 1;

            // 開始アドレスと終了アドレスが入力されている場合
            if (!recordFrequency.Equals(string.Empty) && !maintenancePeriod.Equals(string.Empty))
            {
                // 要素数取得
                elements = GetExtractElements(recordFrequency, maintenancePeriod);
            }

            // The column count is the number of items per record. The record count, elements,
            // comes from GetExtractElements, or is 1 when either time string is empty.
            column = extractInfo.ColumnCount;

            // 項目数有り
            if (extractInfo.RecFreqAddrOffset.Equals(string.Empty))
            {
                // Flat layout: all records' items are contiguous and are read ten per command, so
                // 96 records of 3 items make 288 items and 29 commands.
                sum = elements * column;
                addnum = sum / 10 + (sum % 10 == 0 ? 0 : 1);
            }

            // 圧縮波形の場合
            else
            {
                // Compressed-waveform layout: each record gets its own commands, ceil(column / 10)
                // of them, so 25 items per record over 4 records give 3 × 4 = 12 commands.
                int addSum = column/10+(column%10==0?0:1);
                addnum = addSum*elements;
            }


            // CompoWayF送信データ
            CompoWayFSendData[] compoWayFSendDataArray = null;

            // Modbus送信データ
            ModbusSendData[] modbusSendDataArray = null;

            switch (setupData.TransferProtocol)
            {
                // CompoWayFの場合
                case CommunicationConfig.TransferProtocol.CompoWayF:
                    compoWayFSendDataArray = new CompoWayFSendData[addnum];
                    break;

                // Modbusの場合
                case CommunicationConfig.TransferProtocol.Modbus:
                    modbusSendDataArray = new ModbusSendData[addnum];
                    break;
            }

            // 現在時刻の作成
            DateTime currentTime = KMUnit[unitNo].TimeInfoReadTime;
            // Record dates are counted from midnight of the day in the unit's TimeInfoReadTime.
            DateTime currentStartTime = new DateTime(currentTime.Year, KMUnit[unitNo].TimeInfoReadTime.Month, KMUnit[unitNo].TimeInfoReadTime.Day, 0, 0, 0);

            // 対象行番号
            int currentRowIndex = 0;
            
            // 項目数
            int counter = 0;
            // サム
            int sum1 = 0;
            // 台数
            int num = 0;

            // For each command, the inner loop replays the first 10 × i item positions to find
            // where that command starts: its column within a record, its record index and its
            // address offset.
            for (int i = 0; i < addnum; i++)
            {
                Application.DoEvents();
                // counter, sum1 and sum2 restart for every command because the replay starts again
                // from the first item.
                counter = 0;
                sum1 = 0;
                int sum2 = 0;

                // 前回処理分を考慮する形にした
                if ("1" == extractInfo.LastDepend)
                {
                    // With the dependency flag "1", record counting continues from the index
                    // stored by the previous extract call; otherwise it starts at 0.
                    currentRowIndex = this.lastDependRowIndex;
                }
                else
                {
                    currentRowIndex = 0;
                }
                // counter is the column within the current record. sum2 counts items since the
                // record start in the waveform layout, or since the first item in the flat layout.
                // Flat example with 3 columns and i = 2: 20 items give 6 full records, counter 2
                // and an address offset of 20.
                for (int j = 0; j < 10 * i; j++ )
                {
                    Application.DoEvents();
                    counter++;
                    sum2++;

                    if (column <= counter)
                    {
                        counter = 0;
                        // A record is complete, so the record index advances and the column
                        // restarts.
                        currentRowIndex++;

                        //圧縮波形の場合skip加算をする
                        if (!(extractInfo.RecFreqAddrOffset.Equals(string.Empty)))
                        {
                            // In the waveform layout, the rest of the record's last ten-item block
                            // is skipped and the address jumps by the hex offset. With 25 columns,
                            // offset 0x100 and i = 3, the record ends at j = 24, j becomes 29 and
                            // the loop stops, so the command starts at base + 0x100, column 0,
                            // record 1.
                            sum2 = 0;
                            j += 10 - column % 10;
                            sum1 += System.Convert.ToInt32(extractInfo.RecFreqAddrOffset, 16);
                        }
                    }
                }

                // These three values describe where this command starts; they are set on the
                // shared ExtractInfo before each send data is built.
                extractInfo.ColumnIndex = counter;
                extractInfo.RowIndex = currentRowIndex;
                // Without a record frequency, every command gets midnight. Otherwise the time
                // comes from the record index: "15m" and record 6 give 01:30.
                extractInfo.RecordDate = recordFrequency.Equals(string.Empty) ? currentStartTime : UpdateStartTime(currentStartTime, recordFrequency, currentRowIndex);

                num = 0;
                // 項目数有り
                if (extractInfo.RecFreqAddrOffset.Equals(string.Empty))
                {
                    // Flat layout: ten items per command, and the last command takes what remains,
                    // so 288 items give 28 commands of 10 and then 8.
                    num = (sum - 10 * (i + 1)) < 0 ? 
                        sum - 10 * i : 10;
                }
                else
                {
                    // Waveform layout: ten items unless fewer remain in the record. With 25
                    // columns, the starting columns 0, 10 and 20 give 10, 10 and 5 items.
                    num = (extractInfo.ColumnCount-(extractInfo.ColumnIndex + 1)) < 10 ?
                        extractInfo.ColumnCount - extractInfo.ColumnIndex : 10;
                }

                string stAdd = string.Empty;
                switch (setupData.TransferProtocol)
                {
                    // CompoWayFの場合
                    case CommunicationConfig.TransferProtocol.CompoWayF:
                        // 開始アドレスと終了アドレスが入力されている場合
                        if (!startAddress.Equals(string.Empty))
                        {
                            // 開始アドレス取得
                            int st = System.Convert.ToInt32(startAddress, 16) + sum1 + sum2;

                            // The CompoWayF start is base + record offsets (sum1) + items into the
                            // record or run (sum2), written as six hex digits, with one address
                            // per item.
                            stAdd = st.ToString("X6");
                        }

                        compoWayFSendDataArray[i] = CompoWayFSendDataBuild(unitNo, frameData, stAdd, num, extractInfo, processNo, (CommunicationConfig.CompoWayFProcessKind)int.Parse(frameID));

                        break;

                    // Modbusの場合
                    case CommunicationConfig.TransferProtocol.Modbus:

                        // 開始アドレスと終了アドレスが入力されている場合
                        if (!startAddress.Equals(string.Empty))
                        {
                            // 開始アドレス取得
                            stAdd = (Convert.ToInt32(startAddress, 16) +
                                sum1 + sum2).ToString("X4");
                        }

                        // The Modbus start uses the same item offsets as CompoWayF, written as
                        // four hex digits.
                        modbusSendDataArray[i] = ModbusBuildSendData(unitNo, frameData, stAdd, num, extractInfo, processNo, (CommunicationConfig.ModbusProcessKind)int.Parse(frameID));

                        break;
                }
            }

            switch (setupData.TransferProtocol)
            {
                // CompoWayFの場合
                case CommunicationConfig.TransferProtocol.CompoWayF:

                    // 作成データ累積
                    CompoWayFSendDataArray = CompoWayFSendDataArray.Concat(compoWayFSendDataArray).ToArray<CompoWayFSendData>();

                    break;

                // Modbusの場合
                case CommunicationConfig.TransferProtocol.Modbus:

                    // 作成データ累積
                    ModbusSendDataArray = ModbusSendDataArray.Concat(modbusSendDataArray).ToArray<ModbusSendData>();

                    break;
            }

            // Advances counter and the record index past the items of the final command, so the
            // next extract call with the dependency flag starts from the following record. num and
            // counter are the values left by that final command.
            for (int i = 0; i < num; i++)
            {
                counter++;

                if (column <= counter)
                {
                    currentRowIndex++;
                    counter = 0;
                }
            }

            //次の収録の開始行番号を保持
            this.lastDependRowIndex = currentRowIndex;
        }

        /// <summary>
        /// 要素数取得処理
        /// </summary>
        /// <param name="recordFrequency">収録時間間隔</param>
        /// <param name="maintenancePeriod">収録連続期間</param>
        /// <returns>要素数</returns>
        private int GetExtractElements(string recordFrequency, string maintenancePeriod)
        {
            // 計測間隔(分)
            int span = System.Convert.ToInt32(recordFrequency.Substring(0, recordFrequency.Length - 1), 10);

            // 単位記号
            switch (recordFrequency.Substring(recordFrequency.Length - 1))
            {
                // 単位記号が"m"
                case "m":
                    // 計測間隔「ｍ」そのまま
                    break;

                // 単位記号が"H"
                case "H":
                    // Both strings are a decimal count followed by a unit letter, and everything
                    // is converted to minutes: H × 60, D × 1440, M × 44640 (a 31-day month). An
                    // unknown letter leaves the count as minutes, and an empty string throws from
                    // Substring.
                    span = span * 60;
                    break;

                // 単位記号が"D"
                case "D":
                    span = span * 60 * 24;
                    break;

                // 単位記号が"M"
                case "M":
                    span = span * 60 * 24 * 31;
                    break;
            }

            // 連続収録期間(分)
            int period = System.Convert.ToInt32(maintenancePeriod.Substring(0, maintenancePeriod.Length - 1), 10);

            // 単位記号
            switch (maintenancePeriod.Substring(maintenancePeriod.Length - 1))
            {
                // 単位記号が"m"
                case "m":
                    // 連続収録期間「ｍ」そのまま
                    break;

                // 単位記号が"H"
                case "H":
                    // The same conversion is applied to the period. "15m" and "1D" give 1440 / 15
                    // = 96 records, truncated toward zero; a zero interval throws
                    // DivideByZeroException.
                    period = period * 60;
                    break;

                // 単位記号が"D"
                case "D":
                    period = period * 60 * 24;
                    break;

                // 単位記号が"M"
                case "M":
                    period = period * 60 * 24 * 31;
                    break;
            }

            // 要素数
            return period / span;
        }


        /// <summary>
        /// 収録時刻取得処理
        /// </summary>
        /// <param name="currentTime">現在時刻</param>
        /// <param name="recordFrequency">収録時間間隔</param>
        /// <param name="currentRowIndex">行番号</param>
        /// <returns>収録時刻</returns>
        private DateTime UpdateStartTime(DateTime currentTime, string recordFrequency, int currentRowIndex)
        {
            // 収録時刻
            DateTime extractDateTime = new DateTime();

            // 計測間隔(分)
            int span = System.Convert.ToInt32(recordFrequency.Substring(0, recordFrequency.Length - 1), 10);

            // 単位記号
            switch (recordFrequency.Substring(recordFrequency.Length - 1))
            {    
                // 単位記号が"m"
                case "m":
                    // Minute, hour and day units move forward from midnight by count × record
                    // index.
                    extractDateTime = currentTime.AddMinutes(span * currentRowIndex);
                    break;

                // 単位記号が"H"
                case "H":
                    extractDateTime = currentTime.AddHours(span * currentRowIndex);
                    break;

                // 単位記号が"D"
                case "D":
                    extractDateTime = currentTime.AddDays(span * currentRowIndex);
                    break;

                // 単位記号が"M"
                case "M":
                    // Month units move backward by count × record index months, and the result is
                    // returned unchanged by the switch below.
                    extractDateTime = currentTime.AddMonths(-(span * currentRowIndex));
                    break;
            }

            // 収録時間帯
            DateTime recordDate = DateTime.MinValue;
            
            switch(recordFrequency.Substring(recordFrequency.Length - 1))
            {
                case "M":
                    recordDate = extractDateTime;
                    break;
                default:
                    {
                    // 抽出のタイムスパンとを作る
                    TimeSpan ts1 = new TimeSpan(extractDateTime.Ticks);
                    TimeSpan ts2 = new TimeSpan(currentTime.Ticks);
                    
                    // Compares whole-day counts since year 1. If the computed time falls on a
                    // later day than the start, it is moved back by twice that gap, to the same
                    // time that many days before the start: from midnight, "1H" with record 25
                    // gives next day 01:00, interval -1, and a result of the previous day at
                    // 01:00.
                    int interval = (int)ts2.TotalDays - (int)ts1.TotalDays;
                    
                    if (interval < 0)
                    { 
                        // 時間帯
                        recordDate = extractDateTime.AddDays(interval*2);
                    }
                    else
                    {
                        // 時間帯
                        recordDate = extractDateTime;
                    }
                        break;
                    }
            }

            // An unknown unit letter returns the default DateTime of year 1, because no case
            // assigns extractDateTime and the day gap is then non-negative.
            return recordDate;
        }

        
        /// <summary>
        /// CompoWayF送信データ作成処理
        /// </summary>
        /// <param name="unitNo">ユニット番号</param>
        /// <param name="frameData">電文</param>
        /// <param name="startAddress">開始アドレス</param>
        /// <param name="elements">台数</param>
        /// <param name="extractInfo">抽出用付加情報</param>
        /// <param name="processNo">処理区分</param>
        /// <param name="processKind">処理種別</param>
        /// <returns>CompoWayF送信データ</returns>
        private CompoWayFSendData CompoWayFSendDataBuild(int unitNo, string frameData, string startAddress, int elements, CommunicationConfig.ExtractInfo extractInfo, CommunicationConfig.ProcessNo processNo, CommunicationConfig.CompoWayFProcessKind processKind)
        {
            // 送信データStringBuilder
            StringBuilder sendData = new StringBuilder(frameData);
            
            // 送信データ
            CompoWayFSendData compowayfData = new CompoWayFSendData();

            // STX
            compowayfData.STX = 2;

                    // 送信ノード番号
                    if (unitNo == -1)
                    {
                        // Broadcast uses the literal node text "XX". A unit number is written as
                        // two decimal digits, so 5 becomes "05".
                        compowayfData.NodeNo = "XX";
                    }
                    else 
                    {
                        // ユニットNoを送信ノード番号とする
                        compowayfData.NodeNo = unitNo.ToString("D2");
                    }

            // 副アドレス
            compowayfData.SubAddress = Encoding.ASCII.GetString(new byte[] { 48, 48 });

            // 送信元ノードアドレス
            compowayfData.SID = Encoding.ASCII.GetString(new byte[] { 48 });


            // StringBuilderを置換
            // 開始アドレス(%F)置換
            if (sendData.ToString().IndexOf("%F") != -1)
            {
                // 開始アドレスを置換
                sendData = sendData.Replace("%F", startAddress);
            }
            
            // 要素の総数(%C)置換
            if (sendData.ToString().IndexOf("%C") != -1)
            {
                // パラメータの場合
                if (processKind == CommunicationConfig.CompoWayFProcessKind.ParamRead ||
                    processKind == CommunicationConfig.CompoWayFProcessKind.ParamWrite ||
                    processKind == CommunicationConfig.CompoWayFProcessKind.ParamWriteReset)
                {
                    // 要素の総数32768(0x8000)を足して置換
                    sendData = sendData.Replace("%C",
                                         (elements + 32768).ToString("X4"));
                }
                
                // 変数の場合
                if (processKind == CommunicationConfig.CompoWayFProcessKind.VariableRead)
                {
                    // 要素の総数
                    sendData = sendData.Replace("%C",
                                         elements.ToString("X4"));
                }
            }

            // 時刻(%T)置換
            if (sendData.ToString().IndexOf("%T") != -1)
            {
                // %T becomes the local time as yyMMddHHmm at the moment the command is built.
                sendData = sendData.Replace("%T",
                    DateTime.Now.ToString("yyMMddHHmm"));
            }


            // ブロック一括のライト時のみな処理
            if (processKind == CommunicationConfig.CompoWayFProcessKind.ParamWrite)
            {
                // カレントテーブルDataView
                DataView currentView = new DataView(KMUnit[unitNo].UnitMemory.Tables["CurrentTable"]);

                // ParamWrite appends the current value of each item. startAddress needs at least
                // eight characters: the first four are matched against CKind, and the next four,
                // plus i, against CAddress in the unit's CurrentTable.
                for (int i = 0; i < elements; i++)
                {
                    Application.DoEvents();
                    // 開始アドレスを数字に変換
                    int numAdress = Convert.ToInt32(startAddress.Substring(4, 4), 16) + i;

                    // 数値16進4桁に変換
                    string cAddress = numAdress.ToString("X4");

                    // フィルター処理
                    currentView.RowFilter = string.Format("{0}='{1}' AND {2}='{3}'",
                                                          "CKind",
                                                          startAddress.ToString().Substring(0, 4),
                                                          "CAddress",
                                                          cAddress);

                    // Params DataRow
                    DataRow row = null;

                    // 合致行が存在する場合
                    if (currentView.Count != 0)
                    {
                        // DataRow
                        row = currentView[0].Row;
                        // Values are appended as stored text in address order. Addresses without a
                        // row are skipped, so the payload can hold fewer than elements values.
                        sendData.Append(row["Value"].ToString());
                    }
                }
            }

            // パラメータの場合、ブロック一括リセットの場合は、単独のパラメータリセットの場合
            if (processKind == CommunicationConfig.CompoWayFProcessKind.ParamWriteReset)
            {
                // Paramsテーブル
                DataView paramsView = new DataView(_kmParam.Tables["Params"]);
                
                // 台数分（項目数分）を回す
                Application.DoEvents();
                // Reset payload: each address whose Params row has ResetNecessary "1" appends its
                // ResetValue, or "FFFFFFFF" when that is empty, and other addresses add nothing.
                // Here the first four characters are matched against CType.
                for (int i = 0; i < elements; i++)
                {
                    // 開始アドレスを数字に変換
                    int numAdress = Convert.ToInt32(startAddress.Substring(4, 4), 16) + i;

                    // 数値16進4桁に変換
                    string cAddress = numAdress.ToString("X4");
                    
                    // フィルター処理
                    paramsView.RowFilter = string.Format("{0}='{1}' AND {2}='{3}'",
                                                         "CType",
                                                         startAddress.Substring(0, 4),
                                                         "CAddress",
                                                         cAddress);

                    // 合致行が存在する場合
                    if (paramsView.Count != 0 &&
                        paramsView[0]["ResetNecessary"].ToString().Length != 0 &&
                        paramsView[0]["ResetNecessary"].ToString() == "1")
                    {
                        if (paramsView[0]["ResetValue"].ToString().Length != 0)
                        {
                            sendData.Append(paramsView[0]["ResetValue"].ToString());
                        }
                        else
                        {
                            sendData.Append("FFFFFFFF");
                        }
                    }
                }
            }

                    // Stores the substituted template. For parameter kinds, %C became elements +
                    // 0x8000 (10 items give "800A"); for VariableRead it became the plain count
                    // ("000A"). Other kinds leave %C in the text.
                    compowayfData.CommandText = sendData.ToString();

            // ETX
            compowayfData.ETX = 3;

            compowayfData.ExtractInfo = extractInfo;
            compowayfData.ProcessNo = processNo;
            compowayfData.ProcessKind = processKind;

            return compowayfData;
        }


        /// <summary>
        /// Modbus送信データ作成処理
        /// </summary>
        /// <param name="unitNo">ユニット番号</param>
        /// <param name="frameData">電文</param>
        /// <param name="startAddress">開始アドレス</param>
        /// <param name="elements">台数</param>
        /// <returns>Modbus送信データ</returns>
        private ModbusSendData ModbusBuildSendData(int unitNo, string frameData, string startAddress, int elements, CommunicationConfig.ExtractInfo extractInfo, CommunicationConfig.ProcessNo processNo, CommunicationConfig.ModbusProcessKind processKind)
        {
            // 送信データStringBuilder
            StringBuilder sendData = new StringBuilder(frameData.Substring(2));

            // 送信データ
            ModbusSendData modbusData = new ModbusSendData();

            // スレーブアドレス
            if (unitNo == -1)
            {
                // Broadcast goes to slave address 0, and a unit number is cast to byte. The
                // template's first two characters are the function code, parsed as decimal rather
                // than hex, and the remainder is the hex header template.
                modbusData.SlaveAddress = 0;
            }
            else
            {
                modbusData.SlaveAddress = (byte)unitNo;
            }

            // ファンクションコード
            modbusData.FunctionCode = (byte)int.Parse(frameData.Substring(0, 2));


            // StringBuilderを置換
            // 開始アドレス(%F)置換
            if (sendData.ToString().IndexOf("%F") != -1)
            {
                // 開始アドレスを置換
                sendData = sendData.Replace("%F", startAddress);
            }

            // 要素の総数(%C)置換
            if (sendData.ToString().IndexOf("%C") != -1)
            {
                // %C holds twice the item count in four hex digits, so 10 items give "0014".
                sendData = sendData.Replace("%C", (elements * 2).ToString("X4"));
            }

            // Collects the binary payload that follows the hex header; it stays empty for kinds
            // that write nothing.
            byte[] convertData = new byte[0];

            // %Bに対する値を作成
            if (processKind == CommunicationConfig.ModbusProcessKind.VariableWrite ||
                processKind == CommunicationConfig.ModbusProcessKind.ParamWrite)
            {

                // 収録実行の場合
                if (processNo == CommunicationConfig.ProcessNo.Interrupt05)
                {
                    // A recording start (Interrupt05) writes the current date and time as eight
                    // bytes: 0, yy, MM, dd, then 0, 0, hour, minute. For 14:05, the second group
                    // is 00 00 0E 05.
                    DateTime extractTime = DateTime.Now;

                    byte[] convert = new byte[4];

                    convert[0] = 0;
                    convert[1] = (byte.Parse(extractTime.ToString("yy")));
                    convert[2] = (byte.Parse(extractTime.ToString("MM")));
                    convert[3] = (byte.Parse(extractTime.ToString("dd")));

                    convertData = convert;

                    convert = new byte[4];
                    convert[0] = 0;
                    convert[1] = 0;
                    convert[2] = (byte)extractTime.Hour;
                    convert[3]= (byte)extractTime.Minute;

                    convertData = convertData.Concat(convert).ToArray();
                }

                else
                {

                    // カレントテーブルDataView
                    DataView currentView = new DataView(KMUnit[unitNo].UnitMemory.Tables["CurrentTable"]);

                    // 台数（項目数）を回す
                    for (int i = 0; i < elements; i++)
                    {
                        Application.DoEvents();
                        // 開始アドレスを10進数にして16ビット汎用データがあれば2倍の数値にする
                        string cAddress = string.Empty;
                        
                        // The item address steps by 1 for kind "0" and by 2 for kind "1". Any
                        // other kind leaves it empty, and the filter then looks for an empty
                        // MAddress.
                        switch (modbusKind)
                        {
                            case "0":
                                int Add = Convert.ToInt32(startAddress, 16) + i;

                                //数値16進4桁に変換
                                cAddress = Add.ToString("X4");

                                break;

                            case "1":

                                // 開始アドレスを変換
                                int Add1 = Convert.ToInt32(startAddress, 16) + i * 2;

                                cAddress = Add1.ToString("X4");
                                
                                break;
                        }


                        //フィールドから探す
                        currentView.RowFilter = string.Format("{0}='{1}'",
                                                              "MAddress",
                                                              cAddress);

                        //DataRow
                        DataRow row = null;

                        //合致行が存在する場合
                        if (currentView.Count != 0)
                        {

                            //DataRow
                            row = currentView[0].Row;

                            //Value取得(カレントNPから得る)
                            uint CarrnetNodeValue = uint.Parse(row["Value"].ToString(), System.Globalization.NumberStyles.HexNumber);

                            //リトルエンディアン変換済み
                            byte[] convert = System.BitConverter.GetBytes(CarrnetNodeValue);
                            // Each CurrentTable Value is hex text parsed as a 32-bit unsigned
                            // value. On a little-endian host, GetBytes yields the low byte first
                            // and Reverse puts the high byte first, so 0x00000064 becomes 00 00 00
                            // 64.
                            System.Array.Reverse(convert);

                            //Modbusフレームに追加
                            convertData = convertData.Concat(convert).ToArray();
                        }
                    }
                }

                // %B becomes the payload length in bytes as two hex digits: 10 values give 40
                // bytes, "28". The byte cast keeps only the low 8 bits of longer payloads.
                if (sendData.ToString().IndexOf("%B") != -1)
                {
                    //件数によって、（%B）に入る値を変更
                    byte convert = (byte)convertData.Length;

                    // 長さを置換
                    sendData = sendData.Replace("%B", convert.ToString("X2"));
                }
            }

            // パラメータの場合、ブロック一括リセットの場合は、単独のパラメータリセットの場合
            if (processKind == CommunicationConfig.ModbusProcessKind.ParamWriteReset)
            {
                // Paramsテーブル
                DataView paramsView = new DataView(_kmParam.Tables["Params"]);
                
                // 台数（項目数）を回す
                Application.DoEvents();
                // Reset payload: addresses whose Params row has ResetNecessary "1" add their
                // ResetValue, or 0xFFFFFFFF when it is empty, each as four bytes in the same order
                // as the write payload; other addresses add nothing.
                for (int i = 0; i < elements; i++)
                {
                    // 開始アドレスを10進数にして16ビット汎用データがあれば2倍の数値にする
                    string cAddress = string.Empty;
                    switch (modbusKind)
                    {
                        case "0":
                            
                            int Add = Convert.ToInt32(startAddress, 16) + i;

                            // 数値16進4桁に変換
                            cAddress = Add.ToString("X4");

                            break;

                        case "1":
                            // 開始アドレスを変換
                            cAddress = (Convert.ToInt32(startAddress, 16) + i * 2).ToString("X4");
                            break;

                    }
                   
                    // フィルター処理
                    paramsView.RowFilter = string.Format("{0}='{1}'",
                                                         "MAddress",
                                                         cAddress);

                    // 合致行が存在する場合
                    if (paramsView.Count != 0 &&
                        paramsView[0]["ResetNecessary"].ToString().Length != 0 &&
                        paramsView[0]["ResetNecessary"].ToString() == "1")
                    {

                        // リセット値がある場合
                        if (paramsView[0]["ResetValue"].ToString().Length != 0)
                        {
                            //リセット値を取得
                            uint resetVal = uint.Parse(paramsView[0]["ResetValue"].ToString(), System.Globalization.NumberStyles.HexNumber);

                            //リトルエンディアンに変換
                            byte[] convert = System.BitConverter.GetBytes(resetVal);

                            System.Array.Reverse(convert);
                            //Modbus送信データに追加
                            convertData = convertData.Concat(convert).ToArray();
                        }

                        // リセット値がない場合
                        else
                        {
                            //リセット値を取得
                            uint resetVal = uint.Parse("FFFFFFFF", System.Globalization.NumberStyles.HexNumber);

                            //リトルエンディアンに変換
                            byte[] convert = System.BitConverter.GetBytes(resetVal);

                            System.Array.Reverse(convert);

                            //Modbus送信データに追加

                            convertData = convertData.Concat(convert).ToArray();
                        }
                    }
                }

                // As for writes, %B is set to the reset payload length in bytes.
                if (sendData.ToString().IndexOf("%B") != -1)
                {
                    //件数によって、（%B）に入る値を変更
                    byte convert = (byte)convertData.Length;

                    // 長さを置換
                    sendData = sendData.Replace("%B", convert.ToString("X2"));
                }
            }

            // Converts the substituted template, read as pairs of hex digits, into bytes. An odd
            // trailing character is dropped, and any placeholder still in the text makes int.Parse
            // throw FormatException.
            byte[] sendings = new byte[sendData.ToString().Length / 2];

            for (int i = 0; i < sendings.Length; i++)
            {
                sendings[i] = (byte)int.Parse(sendData.ToString().Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
            }

            //%Bの後に続けてデータを追加
            if (sendings.Length != 0)
            {
                // The binary payload follows the header; with an empty header, no payload is
                // attached. The header "0100001428" gives bytes 01 00 00 14 28, followed by the 40
                // payload bytes.
                sendings = sendings.Concat(convertData).ToArray();
            }

            modbusData.Data = sendings;

            modbusData.ExtractInfo = extractInfo;
            modbusData.ProcessNo = processNo;
            modbusData.ProcessKind = processKind;
            // Stores the current modbusKind with the command, because the field itself changes on
            // each CommunicationBasic call for a unit.
            modbusData.ModbusKind = modbusKind;
            
            return modbusData;
        }
       
        
        /// <summary>
        /// Basic作成処理
        /// </summary>
        private void CreateBasic()
        {

        }

        /// <summary>
        /// 抽出作成処理
        /// </summary>
        private void CreateExtract()
        {

        }
        #endregion
    }
}
