/*
 * Provides a two-tab window inside the main form. The first tab writes a selected unit's
 * extraction memory to CSV files, and the second loads such a CSV back as a graph that can be
 * copied or printed. On load, the unit list is built from the unit-kind, unit-name and lineup
 * tables, and each combo entry carries the extraction kind that decides which controls are
 * enabled. An extraction runs through btnAbstract_Click and ExecDataExtract, which requests the
 * unit time, asks for a folder and then calls DataExtract once or AllDataExtract; each DataExtract
 * takes converted rows from GetUIExtractData and hands them to a CSV writer. These methods pass
 * almost nothing as parameters and instead read cmbUnitNo, cmbDataType and fbdExtractPath
 * directly, which is why the click handler locks those controls for the whole run. Graph
 * selections are written back to the main form's SelectingInfo after every change, so that
 * InitExportedDataGraphTab can reload the file and reapply them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using Omron.EasyKM.Controls;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Forms;
using Utility = Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// データ抽出クラス
    /// </summary>
    [PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    public partial class DataExportForm : KMFormBase
    {
        #region 共通定数
        /// <summary>データ抽出対象の区分(ロギング入力)</summary>
        private const string EXTRACT_LOG_TARGET_VALUE = "1";
        /// <summary>データ抽出対象の区分（データ抽出（時系列））</summary>
        private const string EXTRACT_DATA_TARGET_VALUE_1 = "1";
        /// <summary>データ抽出対象の区分（データ抽出（警報発生対応））</summary>
        private const string EXTRACT_DATA_TARGET_VALUE_2 = "2";
        #endregion

        #region Resourceデータ ID
        /// <summary>データ抽出画面 TabPage： データ抽出</summary>
        private const string DATAEXPORT_TPG_DATAEXPORT_RES_ID = "IDG10001";
        /// <summary>データ抽出画面 Label： UnitNo.</summary>
        private const string DATAEXPORT_LBL_UNITNO_RES_ID = "IDG10002";
        /// <summary>データ抽出画面 Label： ※機器再スキャンを行うと初期化され解除されます</summary>
        private const string DATAEXPORT_LBL_EXPLANATION_RES_ID = "IDG10003";
        /// <summary>データ抽出画面 GroupBox： KM50-CE</summary>
        private const string DATAEXPORT_GRP_KM50CE_RES_ID = "IDG10004";
        /// <summary>データ抽出(KM50-CE) Label： データ種類</summary>
        private const string DATAEXPORT_LBL_DATATYPE_RES_ID = "IDG10005";
        /// <summary>
        /// データ抽出(KM50-CE) ComboBox： アイテム名称
        /// ※ 5分毎データ
        /// </summary>
        private const string DATAEXPORT_CMB_DATATYPE_RES_ID = "IDG10006";
        /// <summary>データ抽出画面 Button： データ抽出</summary>
        private const string DATAEXPORT_BTN_ABSTRACT_RES_ID = "IDG10007";
        /// <summary>データ抽出画面 FolderBrowser： データ抽出</summary>
        private const string DATAEXPORT_FBD_EXTRACTPATH_RES_ID = "IDG10010";
        /// <summary>データ抽出画面： ComboBox（警時発生対応）</summary>
        private const string DATAEXPORT_CMB_DATATYPE_ALERT_RES_ID = "IDG10011";


        #endregion
        #region メッセージ ID
        /// <summary>データ抽出画面 Message： 現在のユニット時刻の確認</summary>
        private const string DATAEXPORT_MSG_KM50_CONFIRMATION_MSG_ID = "MQG10001";
        /// <summary>データ抽出画面 Message： データ抽出時の注意点の確認</summary>
        private const string DATAEXPORT_MSG_CONFIRM_READ_TIMEINFO_MSG_ID = "MQG10002";
        /// <summary>データ抽出画面 Message： 通信異常が発生しているのでデータ抽出を終了します。</summary>
        private const string DATAEXPORT_MSG_ERROR_READ_TIMEINFO_MSG_ID = "MEG10001";
        /// <summary>データ抽出画面 Message： ファイル書き込みでエラーが発生しました。</summary>
        private const string DATAEXPORT_MSG_ERROR_WRITE_FILE_MSG_ID = "MEG10002";
        /// <summary>データ抽出画面 Message： 通信処理中の為、移動できません。</summary>
        private const string DATAEXPORT_MSG_ERROR_MOVE_MSG_ID = "MEG10003";
        /// <summary>データ抽出画面 Message： データ抽出終了</summary>
        private const string DATAEXPORT_MSG_END_EXTRACT_DATA_MSG_ID = "MIG10001";
        /// <summary>データ抽出画面 Message： データ抽出失敗</summary>
        private const string DATAEXPORT_MSG_END_FAILED_DATA_MSG_ID = "MEG10004";

        /// <summary>データ抽出画面 Message： アラーム発生対応データを取得するためにIV積算選択状態の読み出しに失敗しました。</summary>
        private const string DATAEXPORT_MSG_ERROR_READ_IVSEL_MSG_ID = "MEG10005";

        #endregion

        #region グリッド列定義
        //IV:Z データ取得対応ヘッダ
        /// <summary>積算選択の値が「8：IV積算電力量（kWh単位）」の項目を表すリソースID</summary>
        private const string GRID_COLUMN_IV_KW = "ING10008";
        /// <summary>積算選択の値が「9：IV積算電力量（kWt単位）」の項目を表すリソースID</summary>
        private const string GRID_COLUMN_IV_KWT = "ING10009";
        /// <summary>積算選択の値が「8：IV積算電力量（W単位）」の項目を表すリソースID</summary>
        private const string GRID_COLUMN_IV_W = "ING10010";
        /// <summary>積算選択の値が「9：IV積算電力量（Wt単位）」の項目を表すリソースID</summary>
        private const string GRID_COLUMN_IV_WT = "ING10011";
        /// <summary>積算電力量（kWh）のヘッダ名称</summary>
        private const string GRID_COLUMN_INTEGRATED_VAL_SEL_KW = "IDZ10201";
        /// <summary>積算電力量（kWt）のヘッダ名称</summary>
        private const string GRID_COLUMN_INTEGRATED_VAL_SEL_KWT = "IDZ10202";
        /// <summary>積算電力量（W）のヘッダ名称</summary>
        private const string GRID_COLUMN_INTEGRATED_VAL_SEL_W = "IDZ10203";
        /// <summary>積算電力量（Wt）のヘッダ名称</summary>
        private const string GRID_COLUMN_INTEGRATED_VAL_SEL_WT = "IDZ10204";
        #endregion

        /// <summary>
        /// Message asked when the selected unit's CommNeed is "1"; answering No ends the click
        /// handler before any measurement is stopped or any data is read.
        /// </summary>
        private const string DATAEXPORT_MSG_COMMUNICATION_NEED_ON = "MQG10004";

        /// <summary>
        /// Value half of each unit-combo entry: the unit's display name and how it is extracted.
        /// Every handler gets it back by casting cmbUnitNo.SelectedValue, which works because Load
        /// sets ValueMember to the pair's Value.
        /// </summary>
        private struct ExtractUnitInfo
        {
            public string unitName;
            public DataExtractType dataExtType;

            public ExtractUnitInfo(string unitName, DataExtractType extType)
            {
                this.unitName = unitName;
                this.dataExtType = extType;
            }
        }

        /// <summary>
        /// Chooses the extraction path and the enabled controls. Other marks the blank leading
        /// entry and disables both the data-type group and the extract button; ExtractDataAlert
        /// also adds the alarm-history extraction to the all-data run.
        /// </summary>
        private enum DataExtractType
        {
            ExtractLog,
            ExtractData,
            ExtractDataAlert,
            Other,
        }

        /// <summary>
        /// Data source of cmbUnitNo, rebuilt by Load. Entry zero is always a blank key with kind
        /// Other; the rest follow in unit-slot order with keys such as "01" or "12". The extraction
        /// code gets the unit number back by parsing the displayed key.
        /// </summary>
        private KeyValuePair<string, ExtractUnitInfo>[] kvpExtUnitInfo;

        /// <summary>表示中の本体メモリグラフ</summary>
        private ExportedDataGraph exportedDataGraph;

        /// <summary>印刷中のページ番号</summary>
        private int ptrPage;

        /// <summary>印刷するページの画像</summary>
        private List<Bitmap> ptrQueue = new List<Bitmap>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataExportForm()
        {
			// 各リソースで使用している文化情報で、スレッドのカレントカルチャとカレントUIカルチャを設定する
			CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
			System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            InitializeComponent();
            KMInf = Program.SettingData.KMInf;
        }

        /// <summary>
        /// ユニット値取得
        /// </summary>
        /// <param name="processNo">処理番号</param>
        /// <returns></returns>
        private DataSet GetUIExtractData(CommunicationConfig.ProcessNo processNo)
        {
            // The displayed key is the unit number, so "03" parses to 3 and indexes
            // Program.KMUnit.
            int unitNo = int.Parse(this.cmbUnitNo.Text);

            // 現在のマウスポインタを砂時計にする
            this.Cursor = Cursors.WaitCursor;

            // 割り込み抽出
            Program.CommManager.ExecInterruptExtract(unitNo, processNo);

            // Format情報取得
            String[] format = this.GetFormatString(unitNo, (int)processNo);    // フォーマット情報

            // Checked after both the extract request and the format lookup. Returning null is the
            // signal that DataExtract turns into a failure, and the cursor is reset here because
            // this path skips the reset at the end.
            if (Program.KMUnit[unitNo].AbnormalState.errState != CommunicationConfig.ErrState.None)
            {
                // カーソルを標準に戻します
                this.Cursor = Cursors.Default;
                return null;
            }

            // データ抽出メモリ
            DataSet displayTable = Program.KMUnit[unitNo].DataExtractionMemory.Copy();

            // ヘッダ変換
            foreach (DataColumn column in displayTable.Tables[0].Columns)
            {
                // The stored column names are resource IDs. The ID is kept in headerID before the
                // rename, so the IV header lookup below can still match on it.
                string headerID = column.ColumnName;
                column.ColumnName = Utility.LanguageDefineStorage.GetInstance().GetResource(headerID).Value;

                switch (processNo)
                {
                    // For this process number, the header of the four IV integrated-energy columns
                    // also depends on the unit's integrated selection setting, read from the
                    // unit's CurrentTable.
                    case CommunicationConfig.ProcessNo.Interrupt12: // データ抽出（警報発生対応）

                        // A new view is filtered for either of the two item IDs on every column
                        // pass; only its first matching row supplies the selection value.
                        DataView dataview = new DataView(Program.KMUnit[unitNo].UnitMemory.Tables["CurrentTable"]);
                        dataview.RowFilter = string.Format("{0}='{1}' OR {0}='{2}'", "ItemID", "IDC60056", "IDC70056");
                        // With no matching row, the localized header from the resource lookup
                        // stays.
                        if (dataview.Count != 0)
                        {
                            // Returns an empty string for any header that is not one of the four
                            // IV IDs, or that has no entry for this selection value, so those
                            // columns keep their localized name.
                            string defColumnName = GetIntegratedValSelColumnName(headerID, dataview[0]["Value"].ToString());
                            if (!string.IsNullOrEmpty(defColumnName))
                            {
                                column.ColumnName = defColumnName;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            int i;

            // 単位参照
            for (i = 0; i < displayTable.Tables[0].Rows.Count; i++)
            {
                // Turns raw stored values into display values using the per-item format strings.
                // The leading columns of some tables have no format entry, which is why the index
                // into format is shifted per process number.
                switch (processNo)
                {
                    // 3チャネル伝搬
                    case CommunicationConfig.ProcessNo.Interrupt12:
                    case CommunicationConfig.ProcessNo.Interrupt13:
                        // The first two columns are skipped and column j uses format[j - 2]. A
                        // five-column table therefore needs at least three format strings; with
                        // fewer, format[j - 2] throws IndexOutOfRangeException.
                        for (int j = 2; j < displayTable.Tables[0].Columns.Count; j++)
                        {
                            displayTable.Tables[0].Rows[i][j] =
                                Utility.ValueConvUtility.GetUIValue(displayTable.Tables[0].Rows[i][j].ToString(), format[j - 2]);
                        }
                        break;
                    // ロギング入力
                    case CommunicationConfig.ProcessNo.Interrupt14:
                    case CommunicationConfig.ProcessNo.Interrupt15:
                    case CommunicationConfig.ProcessNo.Interrupt16:
                        // Only the first column is skipped for the logging tables; column j uses
                        // format[j - 1].
                        for (int j = 1; j < displayTable.Tables[0].Columns.Count; j++)
                        {
                            displayTable.Tables[0].Rows[i][j] =
                                Utility.ValueConvUtility.GetUIValue(displayTable.Tables[0].Rows[i][j].ToString(), format[j - 1]);
                        }
                        break;
                    // 警報
                    case CommunicationConfig.ProcessNo.Interrupt23:
                        // Every column of the alarm table has a format entry, so column j uses
                        // format[j] directly.
                        for (int j = 0; j < displayTable.Tables[0].Columns.Count; j++)
                        {
                            displayTable.Tables[0].Rows[i][j] =
                                Utility.ValueConvUtility.GetUIValue(displayTable.Tables[0].Rows[i][j].ToString(), format[j]);
                        }
                        break;
                    default:
                        // Any other process number leaves the row's raw values unconverted and
                        // moves on to the next row.
                        continue;
                }
            }

            // カーソルを標準に戻します
            this.Cursor = Cursors.Default;
            // Returns the converted copy. The unit's DataExtractionMemory keeps its raw values,
            // since Copy duplicated both structure and data.
            return displayTable;
        }

        /// <summary>
        /// Format情報取得
        /// </summary>
        /// <param name="unitNo">機種番号</param>
        /// <param name="processNo">処理番号</param>
        /// <returns></returns>
        private string[] GetFormatString(int unitNo, int processNo)
        {
            List<string> formatStrList = new List<string>();
            // The protocol kind comes from the first row of the BASE table, so every unit is
            // looked up with the same protocol kind.
            string protocolKind = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["PROTOCOL"].ToString();
            
            // プロトコルを取得する
            DataView dView = new DataView(Program.SettingData.KMSeries.KMDFrameStd.Tables["Protocol"]);
            // Resolves the chain protocol → frame data → frames → items. Each step filters one
            // table of the series definition by the key found in the step before.
            dView.RowFilter = string.Format("{0}='{1}' AND {2}='{3}'",
                "ProtocolKind", protocolKind, "Data_Id", Program.KMUnit[unitNo].UnitKind);

            // Takes the first match. If no protocol row fits this protocol kind and unit kind, the
            // DataView indexer throws.
            string protocolId = dView[0]["Protocol_Id"].ToString();

            dView = new DataView(Program.SettingData.KMSeries.KMDFrameExt.Tables["FrameData"]);
            // FrameKind is matched against the process number rendered as an integer into the
            // filter text.
            dView.RowFilter = string.Format("{0}='{1}' AND {2}='{3}'",
                "Protocol_Id", protocolId, "FrameKind", processNo);

            string frameDataId = dView[0]["FrameData_Id"].ToString();

            dView = new DataView(Program.SettingData.KMSeries.KMDFrameExt.Tables["Frames"]);
            dView.RowFilter = string.Format("{0}='{1}'",
                 "FrameData_Id", frameDataId);

            // Walks the frames in view order. Only frames whose LastDepend is "0" contribute, and
            // their items are appended in item order; GetUIExtractData relies on this order when
            // it pairs formats with columns.
            foreach (DataRowView rowView in dView)
            {
                if (rowView["LastDepend"].ToString() == "0")
                {
                    string framesId = rowView["Frames_Id"].ToString();
                    DataView dataView = new DataView(Program.SettingData.KMSeries.KMDFrameExt.Tables["Items"]);
                    dataView.RowFilter = string.Format("{0}='{1}'",
                        "Frames_Id", framesId);
                    foreach (DataRowView rView in dataView)
                    {
                        formatStrList.Add(rView["Format"].ToString());
                    }
                }
            }

            // Copies the list into an array of the same length and order. With no qualifying
            // frames or items, the result is a zero-length array.
            string[] formatStr = new string[formatStrList.Count];
            int i = 0;
            foreach (string str in formatStrList)
            {
                formatStr[i] = str;
                i++;
            }

            return formatStr;
        }

        /// <summary>
        /// グリッドの積算値選択に対応した列名を返す
        /// </summary>
        /// <param name="defColID">グリッドの列名定義</param>
        /// <param name="integratedValSel">積算選択の値</param>
        /// <returns></returns>
        private string GetIntegratedValSelColumnName(string defColID, string integratedValSel)
        {
            // Stays null for any column ID other than the four IV headers, which leads to the
            // empty-string result.
            Utility.ResourceData[] headerDatas = null;
            // Each IV column ID is paired with the resource ID whose entries hold one header text
            // per integrated selection value.
            switch (defColID)
            {
                case GRID_COLUMN_IV_KW:
                    headerDatas = Utility.LanguageDefineStorage.GetInstance().GetResourceAll(GRID_COLUMN_INTEGRATED_VAL_SEL_KW);
                    break;

                case GRID_COLUMN_IV_KWT:
                    headerDatas = Utility.LanguageDefineStorage.GetInstance().GetResourceAll(GRID_COLUMN_INTEGRATED_VAL_SEL_KWT);
                    break;

                case GRID_COLUMN_IV_W:
                    headerDatas = Utility.LanguageDefineStorage.GetInstance().GetResourceAll(GRID_COLUMN_INTEGRATED_VAL_SEL_W);
                    break;

                case GRID_COLUMN_IV_WT:
                    headerDatas = Utility.LanguageDefineStorage.GetInstance().GetResourceAll(GRID_COLUMN_INTEGRATED_VAL_SEL_WT);
                    break;

                default:
                    break;
            }
            if (headerDatas != null)
            {
                foreach (var data in headerDatas)
                {
                    // SubID and selection value are compared as integers, so "08" and "8" match. A
                    // non-numeric value on either side throws FormatException, which DataExtract
                    // catches and reports as a write error.
                    if (int.Parse(data.SubID) == int.Parse(integratedValSel))
                    {
                        // The first matching entry wins.
                        return data.Value;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// すべてのデータをUIで抽出します
        /// </summary>
        private bool AllDataExtract()
        {
            // Runs the five time-series and logging extractions in fixed order and stops at the
            // first failure. Each call writes its own file, so files already written stay on disk
            // when a later step fails.
            try
            {
                if (!DataExtract(CommunicationConfig.ProcessNo.Interrupt12))
                {
                    return false;
                }
                if (!DataExtract(CommunicationConfig.ProcessNo.Interrupt13))
                {
                    return false;
                }
                if (!DataExtract(CommunicationConfig.ProcessNo.Interrupt14))
                {
                    return false;
                }
                if (!DataExtract(CommunicationConfig.ProcessNo.Interrupt15))
                {
                    return false;
                }
                if (!DataExtract(CommunicationConfig.ProcessNo.Interrupt16))
                {
                    return false;
                }
                // Only alarm-capable units also get the alarm-history file. A full run therefore
                // writes six files for them and five for plain data units.
                if (((ExtractUnitInfo)cmbUnitNo.SelectedValue).dataExtType == DataExtractType.ExtractDataAlert)
                {
                    if (!DataExtract(CommunicationConfig.ProcessNo.Interrupt23))
                    {
                        return false;
                    }
                }
             }
            catch
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// データ抽出UI処理
        /// </summary>
        /// <param name="processNo">処理番号</param>
        /// <returns></returns>
        private bool DataExtract(CommunicationConfig.ProcessNo processNo)
        {
            bool isSucceeded = true;
            // Unit number and target folder are read from the controls on every call, so both must
            // remain as ExecDataExtract left them.
            int unitNo = int.Parse(this.cmbUnitNo.Text);
            string folderPath = fbdExtractPath.SelectedPath;

            // Chooses the output file kind from the process number; a process number outside the
            // listed cases keeps the initial KM50Min.
            FileController.OccasionKind occasionKind = FileController.OccasionKind.KM50Min;

            switch (processNo)
            {
                case CommunicationConfig.ProcessNo.Interrupt12: // データ抽出（警報発生対応）
                    occasionKind = FileController.OccasionKind.KM50Min;
                    break;
                case CommunicationConfig.ProcessNo.Interrupt13: //３ｃｈ伝搬
                    occasionKind = FileController.OccasionKind.KM50Hour1;
                    break;
                case CommunicationConfig.ProcessNo.Interrupt14: //ロギング入力:IDLE
                    occasionKind = FileController.OccasionKind.KM50Day1;
                    break;
                case CommunicationConfig.ProcessNo.Interrupt15: //ロギング入力:全て
                    occasionKind = FileController.OccasionKind.KM50Mon1;
                    break;
                case CommunicationConfig.ProcessNo.Interrupt16: //ロギング入力:24H
                    occasionKind = FileController.OccasionKind.KM50MaxMin;
                    break;
                case CommunicationConfig.ProcessNo.Interrupt23:
                    occasionKind = FileController.OccasionKind.KM50WrnHis;
                    break;
                default:
                    break;
            }
            FileController fileController = FileController.GetInstance(1);
            // The writer is created before the try block, so an exception while creating it goes
            // to the caller instead of to the write-error message below. It receives the unit time
            // from the most recent time read, together with the unit number and folder.
            AbstractFileReadWriter reWriter = fileController.GetOccasionFileInstance(occasionKind, Program.KMUnit[unitNo].TimeInfoReadTime, unitNo, folderPath);

            try
            {
                // Null here means the unit reported an error state after the extraction request.
                DataSet displayTable = GetUIExtractData(processNo);

                if (displayTable != null)
                {
                    // 処理番号：警報データ以外は日時フォーマットを変更する
                    if (((ExtractUnitInfo)this.cmbUnitNo.SelectedValue).dataExtType != DataExtractType.ExtractDataAlert)
                    {
                        // Column zero holds the timestamp. It is parsed with the thread's current
                        // culture and rewritten in the DAY_FORMAT setting, and a value
                        // DateTime.Parse cannot read throws into the catch below. Units of kind
                        // ExtractDataAlert keep column zero as converted, for every process
                        // number.
                        foreach (DataRow datarow in displayTable.Tables[0].Rows)
                        {
                            DateTime dateTime = DateTime.Parse(datarow[0].ToString());
                            datarow[0] = dateTime.ToString(Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString());
                        }
                    }

                    //csv出力
                    ((Library.Common.FileIO.CsvFileReadWriter)reWriter).ExistTitle = true;
                    // The cast above throws InvalidCastException if the factory returned a writer
                    // other than CsvFileReadWriter; like any failure while writing, it is caught
                    // below.
                    reWriter.WriteAll(displayTable);

                    isSucceeded = true;
                }
                else
                {
                    // No message is shown here; ExecDataExtract shows its failure message for a
                    // false result.
                    isSucceeded = false;
                }
            }
            catch(Exception ex)
            {
                // Logs and reports the write error, then returns false, so the caller still shows
                // its general failure message after this one.
                LogOutput.Err(ex);
                DispMsg(DATAEXPORT_MSG_ERROR_WRITE_FILE_MSG_ID);
                isSucceeded = false;
            }

            return isSucceeded;
        }

        /// <summary>
        /// Form Load イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataExportForm_Load(object sender, EventArgs e)
        {
            try
            {
                // The three views feed the unit list: UNIT_KIND gives each slot's lineup key,
                // UNIT_NAME gives its name, and the lineup table gives the extraction flags for
                // that key.
                var kmInf = new DataView(Program.SettingData.KMInf.Tables["UNIT_KIND"]);
                var kmInfName = new DataView(Program.SettingData.KMInf.Tables["UNIT_NAME"]);
                var kmseries = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);

                // 割り込みメッセージIDを保存
                ((MainForm)this.MdiParent).InterruptMsgId = DATAEXPORT_MSG_ERROR_MOVE_MSG_ID;
                // Starts with the blank entry, so the combo opens on no unit; the loop appends to
                // this array.
                kvpExtUnitInfo = new KeyValuePair<string, ExtractUnitInfo>[] {new KeyValuePair<string, ExtractUnitInfo>(string.Empty, new ExtractUnitInfo(string.Empty, DataExtractType.Other))};

                // Each column of UNIT_KIND is a unit slot, and the same column index is read from
                // UNIT_NAME, so both tables must list slots in the same column order. Slots with
                // an empty name are left out.
                for (int i = 0; i < kmInf.Table.Columns.Count; i++)
                {
                    if (!kmInfName[0][i].ToString().Equals(string.Empty))
                    {
                        // Only the first lineup row with this No is consulted. If no row matches,
                        // the indexer throws and the load ends in ExceptionHandling.
                        kmseries.RowFilter = string.Format("{0}='{1}'", "No", kmInf[0][i].ToString());

                        // ExtractLog takes priority: a lineup entry with ExtractLog "1" becomes a
                        // logging unit whatever its ExtractData value is.
                        if (kmseries[0]["ExtractLog"].Equals(EXTRACT_LOG_TARGET_VALUE))//KM50	
                        {
                            var info = new ExtractUnitInfo();
                            // The key is the one-based slot number in two digits, so slot index 0
                            // gives "01" and index 11 gives "12".
                            string no = (i + 1).ToString("D2");
                            info.unitName = kmInfName[0][i].ToString();
                            info.dataExtType = DataExtractType.ExtractLog;
                            var kvp = new KeyValuePair<string, ExtractUnitInfo>[] { new KeyValuePair<string, ExtractUnitInfo>(no, info) };
                            // Concat with ToArray builds a new array each time and keeps slot
                            // order.
                            kvpExtUnitInfo = kvpExtUnitInfo.Concat(kvp).ToArray();
                        }
                        else if (kmseries[0]["ExtractData"].Equals(EXTRACT_DATA_TARGET_VALUE_1)
                            || kmseries[0]["ExtractData"].Equals(EXTRACT_DATA_TARGET_VALUE_2))//KM50-CE
                        {
                            var info = new ExtractUnitInfo();
                            string no = (i + 1).ToString("D2");
                            info.unitName = kmInfName[0][i].ToString();
                            // ExtractData "1" gives kind ExtractData and "2" gives
                            // ExtractDataAlert. Values other than these and ExtractLog "1" add no
                            // entry for the slot.
                            if (kmseries[0]["ExtractData"].Equals(EXTRACT_DATA_TARGET_VALUE_1))
                            {
                                info.dataExtType = DataExtractType.ExtractData;
                            }
                            else if (kmseries[0]["ExtractData"].Equals(EXTRACT_DATA_TARGET_VALUE_2))
                            {
                                info.dataExtType = DataExtractType.ExtractDataAlert;
                            }
                            var kvp = new KeyValuePair<string, ExtractUnitInfo>[] { new KeyValuePair<string, ExtractUnitInfo>(no, info) };
                            kvpExtUnitInfo = kvpExtUnitInfo.Concat(kvp).ToArray();
                        }
                    }
                }
                // ValueMember and DisplayMember are set before DataSource, so the binding shows
                // the keys and SelectedValue yields the ExtractUnitInfo.
                this.cmbUnitNo.ValueMember = "Value";
                this.cmbUnitNo.DisplayMember = "Key";
                this.cmbUnitNo.DataSource = kvpExtUnitInfo;

                // Each control takes its text and font family from its resource while keeping the
                // designer's font size.
                var resrouce = Utility.LanguageDefineStorage.GetInstance().GetResource(DATAEXPORT_TPG_DATAEXPORT_RES_ID);
                tpgDataExport.Font = new Font(resrouce.Font, tpgDataExport.Font.Size);
                tpgDataExport.Text = resrouce.Value;

                resrouce = Utility.LanguageDefineStorage.GetInstance().GetResource(DATAEXPORT_LBL_UNITNO_RES_ID);
                lblUnitNo.Font = new Font(resrouce.Font, lblUnitNo.Font.Size);
                lblUnitNo.Text = resrouce.Value;

                resrouce = Utility.LanguageDefineStorage.GetInstance().GetResource(DATAEXPORT_LBL_EXPLANATION_RES_ID);
                lblExplanation.Font = new Font(resrouce.Font, lblExplanation.Font.Size);
                lblExplanation.Text = resrouce.Value;

                resrouce = Utility.LanguageDefineStorage.GetInstance().GetResource(DATAEXPORT_GRP_KM50CE_RES_ID);
                grpKM50CE.Font = new Font(resrouce.Font, grpKM50CE.Font.Size);
                grpKM50CE.Text = resrouce.Value;

                resrouce = Utility.LanguageDefineStorage.GetInstance().GetResource(DATAEXPORT_LBL_DATATYPE_RES_ID);
                lblDataType.Font = new Font(resrouce.Font, lblDataType.Font.Size);
                lblDataType.Text = resrouce.Value;

                // Until a unit is chosen, the data-type list is the alarm-unit list;
                // cmbUnitNo_SelectedIndexChanged rebinds it to match the unit's kind. The first
                // resource entry supplies the font, so the resource set must not be empty.
                var resourceDatas = Utility.LanguageDefineStorage.GetInstance().GetResourceAll(DATAEXPORT_CMB_DATATYPE_ALERT_RES_ID);
                cmbDataType.Font = new Font(resourceDatas[0].Font, this.cmbDataType.Font.Size);

                // SubID becomes the selected value, which ExecDataExtract reads as either "Z" or
                // the integer value of a process number.
                DataTable table = new DataTable();
                table.Columns.Add(new DataColumn("SubID", Type.GetType("System.String")));
                table.Columns.Add(new DataColumn("Value", Type.GetType("System.String")));
                foreach (var data in resourceDatas)
                {
                    DataRow row = table.NewRow();
                    row["SubID"] = data.SubID;
                    row["Value"] = data.Value;
                    table.Rows.Add(row);
                }
                cmbDataType.DisplayMember = "Value";
                cmbDataType.ValueMember = "SubID";
                cmbDataType.DataSource = table;

                resrouce = Utility.LanguageDefineStorage.GetInstance().GetResource(DATAEXPORT_BTN_ABSTRACT_RES_ID);
                btnAbstract.Font = new Font(resrouce.Font, this.btnAbstract.Font.Size);
                btnAbstract.Text = resrouce.Value;

                resrouce = Utility.LanguageDefineStorage.GetInstance().GetResource(DATAEXPORT_FBD_EXTRACTPATH_RES_ID);
                fbdExtractPath.Description = resrouce.Value;

                // Runs last, after the combos are bound, and may rebuild the graph from the main
                // form's saved selection.
                InitExportedDataGraphTab();
            }
            catch(Exception ex)
            {
                this.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// フォームをクローズしたときのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataExportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Undoes the message ID that Load placed on the main form, so that form stops using
            // this window's message once the window is closed.
            try
            {
            }
            finally
            {
                // 割り込みメッセージIDを初期化
                ((MainForm)this.MdiParent).InterruptMsgId = string.Empty;
            }
        }

        /// <summary>
        /// 機種番号のComboBoxの選択値が変更となった時に発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbUnitNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Unboxes the entry's value; the blank first entry yields kind Other.
                var extUnitInfo = (ExtractUnitInfo)this.cmbUnitNo.SelectedValue;
                this.lblUnitName.Text = extUnitInfo.unitName;
                this.ttipDataExport.SetToolTip(this.lblUnitName, extUnitInfo.unitName);

                // The kind decides what can be used: logging units get only the extract button,
                // data units also get the data-type group, and the blank entry gets neither.
                switch (extUnitInfo.dataExtType)
                {
                    case DataExtractType.ExtractLog:
                        this.grpKM50CE.Enabled = false;
                        this.btnAbstract.Enabled = true;
                        break;
                    case DataExtractType.ExtractData:
                        this.grpKM50CE.Enabled = true;
                        this.btnAbstract.Enabled = true;

                        // Plain data units bind the list from DATAEXPORT_CMB_DATATYPE_RES_ID and
                        // alarm units bind the alarm list. A new DataSource each time resets the
                        // selection to the list's first entry.
                        var resourceDatas = Utility.LanguageDefineStorage.GetInstance().GetResourceAll(DATAEXPORT_CMB_DATATYPE_RES_ID);
                        this.cmbDataType.Font = new Font(resourceDatas[0].Font, cmbDataType.Font.Size);

                        DataTable table = new DataTable();
                        table.Columns.Add(new DataColumn("SubID", Type.GetType("System.String")));
                        table.Columns.Add(new DataColumn("Value", Type.GetType("System.String")));

                        foreach (var data in resourceDatas)
                        {
                            DataRow row = table.NewRow();
                            row["SubID"] = data.SubID;
                            row["Value"] = data.Value;
                            table.Rows.Add(row);
                        }
                        this.cmbDataType.DisplayMember = "Value";
                        this.cmbDataType.ValueMember = "SubID";
                        this.cmbDataType.DataSource = table;
                        break;
                    case DataExtractType.ExtractDataAlert:
                        this.grpKM50CE.Enabled = true;
                        this.btnAbstract.Enabled = true;

                        resourceDatas = Utility.LanguageDefineStorage.GetInstance().GetResourceAll(DATAEXPORT_CMB_DATATYPE_ALERT_RES_ID);
                        cmbDataType.Font = new Font(resourceDatas[0].Font, cmbDataType.Font.Size);

                        table = new DataTable();
                        table.Columns.Add(new DataColumn("SubID", Type.GetType("System.String")));
                        table.Columns.Add(new DataColumn("Value", Type.GetType("System.String")));
                        foreach (var data in resourceDatas)
                        {
                            DataRow row = table.NewRow();
                            row["SubID"] = data.SubID;
                            row["Value"] = data.Value;
                            table.Rows.Add(row);
                        }
                        this.cmbDataType.DisplayMember = "Value";
                        this.cmbDataType.ValueMember = "SubID";
                        this.cmbDataType.DataSource = table;
                        break;
                    // The blank entry, or any kind not listed, locks extraction.
                    default:
                        this.grpKM50CE.Enabled = false;
                        this.btnAbstract.Enabled = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// Click handler for the extract button. It checks the unit's communication flag and any
        /// running measurement, then opens the logging dialog or runs ExecDataExtract, and always
        /// restores the controls afterwards.
        /// </summary>
        private void btnAbstract_Click(object sender, EventArgs e)
        {
            // Disabled at once, so a second click cannot start another run while dialogs are open;
            // the finally block re-enables it on every exit.
            this.btnAbstract.Enabled = false;
            // Read before the try, so the finally block knows which controls to unlock even if the
            // parse below throws.
            var extUnitInfo = (ExtractUnitInfo)this.cmbUnitNo.SelectedValue;
            try
            {
                // パラメータを取得
                int unitNo = int.Parse(this.cmbUnitNo.Text);
                // データ通信が「1」の場合
                if (Program.KMUnit[unitNo].CommNeed == "1")
                {
                    if (DispMsg(DATAEXPORT_MSG_COMMUNICATION_NEED_ON) == DialogResult.No)
                    {
                        //「いいえ」が選択された場合は、データ抽出を行わずに処理を抜ける。
                        return;
                    }
                }


                // ParentForm is cast directly here, so a non-MainForm parent throws into
                // ExceptionHandling. MeasureWaitStop runs only after the user agrees to go on.
                if (((MainForm)this.ParentForm).MeasureCheck())
                {
                    if (DispMsg("MQG10003") == DialogResult.No)
                    {
                        return;
                    }
                    ((MainForm)this.ParentForm).MeasureWaitStop();
                }

                switch (extUnitInfo.dataExtType)
                {
                    case DataExtractType.ExtractLog:
                        // The using block disposes the dialog whether it closes with OK or Cancel.
                        // The unit combo stays locked while the dialog is open.
                        using (Km100Dialog dialog = new Km100Dialog())
                        {

                            // 選択した機種番号の値を設定
                            cmbUnitNo.Enabled = false;
                            dialog.UnitNo = cmbUnitNo.Text;
                            dialog.UnitName = ((ExtractUnitInfo)cmbUnitNo.SelectedValue).unitName;

                            // キャンセルの場合は終了
                            if (dialog.ShowDialog() == DialogResult.Cancel)
                            {
                                // Returning inside the try still runs the finally block, which
                                // unlocks the controls.
                                return;
                            }
                        }

                        break;
                    case DataExtractType.ExtractData:
                    case DataExtractType.ExtractDataAlert:
                        // Both combos are locked because the extraction steps read them again and
                        // again during the run.
                        cmbUnitNo.Enabled = false;
                        cmbDataType.Enabled = false;

                        ExecDataExtract();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
            finally
            {
                // Runs after every return, success or exception. The button and unit combo always
                // come back, and the data-type combo only for the kinds where it was locked.
                this.btnAbstract.Enabled = true;
                this.cmbUnitNo.Enabled = true;

                switch (extUnitInfo.dataExtType)
                {
                    case DataExtractType.ExtractData:
                    case DataExtractType.ExtractDataAlert:
                        cmbDataType.Enabled = true;
                        break;
                }
            }

		}

        /// <summary>
        /// データ抽出UI処理
        /// </summary>
        private void ExecDataExtract()
        {
            // 機種番号
            int unitNo = int.Parse(this.cmbUnitNo.Text);

            // The steps must stay in this order: confirmation, time read, time confirmation,
            // folder choice, second time read, IV selection read for alarm units, then extraction.
            // Any No answer, a cancelled folder dialog, or an error state after a read ends the
            // run without writing a file.
            if (DispMsg(DATAEXPORT_MSG_CONFIRM_READ_TIMEINFO_MSG_ID) == DialogResult.No)
            {
                return; // 「いいえ」が押下されたら戻る
            }

            // 現在のマウスポインタを砂時計にする
            this.Cursor = Cursors.WaitCursor;

            // 割り込みタイムリード
            Program.CommManager.ExecInterruptTimeRead(new int[] { unitNo });

            // カーソルを標準に戻します
            this.Cursor = Cursors.Default;

            // The error state is read from the unit after the request returns; any value other
            // than None stops here.
            if (Program.KMUnit[unitNo].AbnormalState.errState != CommunicationConfig.ErrState.None)
            {
                DispMsg(DATAEXPORT_MSG_ERROR_READ_TIMEINFO_MSG_ID);
                // 通信異常が発生しているのでデータ抽出を終了します。
                return;
            }

            // 現在のユニット時刻確認(タイムゾーンで調整した時刻を使用する)
            if (DispMsg(DATAEXPORT_MSG_KM50_CONFIRMATION_MSG_ID, Program.KMUnit[unitNo].TimeInfoReadTime.ToString(
                string.Format("{0} HH':'mm"
                ,Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString()))
                ) == DialogResult.No)
            {
                // The time shown above is formatted as DAY_FORMAT followed by " HH':'mm". The
                // quoted colon is written literally instead of the culture's time separator, so a
                // DAY_FORMAT of "yyyy/MM/dd" gives the pattern "yyyy/MM/dd HH':'mm".
                return; // 「いいえ」が押下されたら戻る
            }

            // 抽出先フォルダを求める
            if (fbdExtractPath.ShowDialog() != DialogResult.OK)
            {
                // Only OK continues. Every later DataExtract call reads SelectedPath from this
                // dialog.
                return;
            }

            //タイムゾーンの差分を求めるため、念のため時刻の取得を行っておく
            // 現在のマウスポインタを砂時計にする
            this.Cursor = Cursors.WaitCursor;

            // 割り込みタイムリード
            Program.CommManager.ExecInterruptTimeRead(new int[] { unitNo });

            // カーソルを標準に戻します
            this.Cursor = Cursors.Default;

            // Same check after the repeated read, which refreshes the TimeInfoReadTime that
            // DataExtract passes to the file writer.
            if (Program.KMUnit[unitNo].AbnormalState.errState != CommunicationConfig.ErrState.None)
            {
                DispMsg(DATAEXPORT_MSG_ERROR_READ_TIMEINFO_MSG_ID);

                // 通信異常が発生しているのでデータ抽出を終了します。
                return;
            }

            string folderPath = fbdExtractPath.SelectedPath;
            // SelectedValue comes from the SubID column of the bound table, so it is a string such
            // as "Z".
            string selectDataTypeStr = (string)this.cmbDataType.SelectedValue;
            ExtractUnitInfo extUnitInfo = (ExtractUnitInfo)this.cmbUnitNo.SelectedValue;
            // 警報発生対応
            if(extUnitInfo.dataExtType == DataExtractType.ExtractDataAlert)
            {
                // Only the all-data run and the Interrupt12 extraction rename IV headers from the
                // integrated selection, so only they need this extra read.
                if(selectDataTypeStr.Equals("Z") || selectDataTypeStr.Equals(((int)CommunicationConfig.ProcessNo.Interrupt12).ToString()))
                {
                    // 現在のマウスポインタを砂時計にする
                    this.Cursor = Cursors.WaitCursor;

                    // 割り込みIV積算選択リード
                    Program.CommManager.ExecInterruptIVSelRead(unitNo);

                    // カーソルを標準に戻します
                    this.Cursor = Cursors.Default;

                    if (Program.KMUnit[unitNo].AbnormalState.errState != CommunicationConfig.ErrState.None)
                    {
                        DispMsg(DATAEXPORT_MSG_ERROR_READ_IVSEL_MSG_ID);

                        // アラーム発生対応データを取得するためにIV積算選択状態の読み出しに失敗しました。
                        return;
                    }
                }
            }

            // "Z" selects every extraction through AllDataExtract. Any other SubID is parsed as a
            // process number, and a non-numeric one throws FormatException into
            // btnAbstract_Click's handler.
            if (selectDataTypeStr.Equals("Z"))
            {
                // すべてのデータ
                if (AllDataExtract())
                {
                    // データ抽出終了
                    DispMsg(DATAEXPORT_MSG_END_EXTRACT_DATA_MSG_ID);
                }
                else
                {
                    // データ抽出失敗
                    DispMsg(DATAEXPORT_MSG_END_FAILED_DATA_MSG_ID);
                }
            }
            else
            {
                // 選択した処理だけ
                var processNo = (CommunicationConfig.ProcessNo)int.Parse(selectDataTypeStr);
                if (DataExtract(processNo))
                {
                    // データ抽出終了
                    DispMsg(DATAEXPORT_MSG_END_EXTRACT_DATA_MSG_ID);
                }
                else
                {
                    // データ抽出失敗
                    DispMsg(DATAEXPORT_MSG_END_FAILED_DATA_MSG_ID);
                }
            }
        }

        /// <summary>
        /// タブの選択が変更される前に発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tctrlDataExport_Selecting(object sender, TabControlCancelEventArgs e)
        {
            try
            {
                // While the communication manager is in any interrupt state other than
                // UnProcessing, switching tabs is refused with a message.
                if (Program.CommManager.InterruptState != CommunicationConfig.ProcessState.UnProcessing)
                {
                    DispMsg(DATAEXPORT_MSG_ERROR_MOVE_MSG_ID);
                    e.Cancel = true; // 移動不可
                    return;
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 本体メモリグラフ表示タブの初期化
        /// </summary>
        private void InitExportedDataGraphTab()
        {
            // Copy and print stay disabled until a graph loads successfully.
            btnGraphCopy.Enabled = false;
            btnGraphPrint.Enabled = false;

            // グラフ表示の選択情報設定
            MainForm mf = this.ParentForm as MainForm;
            // Without a MainForm parent, nothing is restored and the tab starts empty.
            if (mf != null)
            {
                // メインフォーム選択情報取得
                SelectCondition sel = mf.SelectingInfo;

                // 抽出データファイルの設定
                this.txtExportedDataFile.Text = sel.ExportedDataGraph.DataPath;
                // ファイル種別の設定
                this.cmbExportedDataFileType.SelectedIndex = sel.ExportedDataGraph.DataKind;

                // グラフが表示済みであれば、グラフの情報を設定する
                if (sel.ExportedDataGraph.GraphVisible && !string.IsNullOrEmpty(sel.ExportedDataGraph.DataPath))
                {
                    // Rebuilds the graph through the same path as a button click. That handler
                    // first clears the saved selection and, on success, stores the new graph's own
                    // selection.
                    this.btnViewExportedDataGraph_Click(this.btnViewExportedDataGraph, new EventArgs());

                    // Maps the saved kinds to the control's types; any kind not listed stays None.
                    ExportedDataGraph.ColumnType columnType = ExportedDataGraph.ColumnType.None;
                    switch (sel.ExportedDataGraph.ColumnKind)
                    {
                        case SelectCondition.ExportedDataGraphColumnKind.IntegralPowerConsumption:
                            columnType = ExportedDataGraph.ColumnType.IntegralPowerConsumption;
                            break;
                        case SelectCondition.ExportedDataGraphColumnKind.ThreeStates:
                            columnType = ExportedDataGraph.ColumnType.ThreeStates;
                            break;
                    }

                    ExportedDataGraph.LineType lineType = ExportedDataGraph.LineType.None;
                    switch (sel.ExportedDataGraph.LineKind)
                    {
                        case SelectCondition.ExportedDataGraphLineKind.AccumulationIntegralPowerConsumption:
                            lineType = ExportedDataGraph.LineType.AccumulationIntegralPowerConsumption;
                            break;
                        case SelectCondition.ExportedDataGraphLineKind.Voltage:
                            lineType = ExportedDataGraph.LineType.Voltage;
                            break;
                        case SelectCondition.ExportedDataGraphLineKind.Current:
                            lineType = ExportedDataGraph.LineType.Current;
                            break;
                        case SelectCondition.ExportedDataGraphLineKind.Electricity:
                            lineType = ExportedDataGraph.LineType.Electricity;
                            break;
                        case SelectCondition.ExportedDataGraphLineKind.InvalidPower:
                            lineType = ExportedDataGraph.LineType.InvalidPower;
                            break;
                        case SelectCondition.ExportedDataGraphLineKind.PowerFactor:
                            lineType = ExportedDataGraph.LineType.PowerFactor;
                            break;
                    }

                    // exportedDataGraph is set only when the file loaded without error, so a
                    // failed reload skips restoring the selection.
                    if (exportedDataGraph != null)
                    {
                        // 選択中のグラフ表示対象を設定する
                        exportedDataGraph.SetGraphSelector(columnType, lineType);
                        exportedDataGraph.CycleMinutes = sel.ExportedDataGraph.CycleMinutes;
                        exportedDataGraph.TargetDate = sel.ExportedDataGraph.TargetDate;
                    }
                }
            }
        }

        /// <summary>
        /// 本体メモリグラフ表示で扱う列種別に変換
        /// </summary>
        /// <param name="kind">グラフ表示コントロールの列種別</param>
        /// <returns>メインフォームで扱う列種別</returns>
        private SelectCondition.ExportedDataGraphLineKind ConvFromExportedDataGraphLineType(ExportedDataGraph.LineType kind)
        {
            // Maps each graph line type to the main-form kind of the same name; a type outside the
            // listed cases gives None.
            SelectCondition.ExportedDataGraphLineKind kind2 = SelectCondition.ExportedDataGraphLineKind.None;
            switch (kind)
            {
                case ExportedDataGraph.LineType.None:
                    kind2 = SelectCondition.ExportedDataGraphLineKind.None;
                    break;
                case ExportedDataGraph.LineType.AccumulationIntegralPowerConsumption:
                    kind2 = SelectCondition.ExportedDataGraphLineKind.AccumulationIntegralPowerConsumption;
                    break;
                case ExportedDataGraph.LineType.Voltage:
                    kind2 = SelectCondition.ExportedDataGraphLineKind.Voltage;
                    break;
                case ExportedDataGraph.LineType.Current:
                    kind2 = SelectCondition.ExportedDataGraphLineKind.Current;
                    break;
                case ExportedDataGraph.LineType.Electricity:
                    kind2 = SelectCondition.ExportedDataGraphLineKind.Electricity;
                    break;
                case ExportedDataGraph.LineType.InvalidPower:
                    kind2 = SelectCondition.ExportedDataGraphLineKind.InvalidPower;
                    break;
                case ExportedDataGraph.LineType.PowerFactor:
                    kind2 = SelectCondition.ExportedDataGraphLineKind.PowerFactor;
                    break;
            }
            return kind2;
        }

        /// <summary>
        /// 本体メモリグラフ表示で扱う行種別に変換
        /// </summary>
        /// <param name="kind">グラフ表示コントロールの行種別</param>
        /// <returns>メインフォームで扱う列種別</returns>
        private SelectCondition.ExportedDataGraphColumnKind ConvFromExportedDataGraphColumnType(ExportedDataGraph.ColumnType kind)
        {
            // Maps each graph column type to the main-form kind of the same name; a type outside
            // the listed cases gives None.
            SelectCondition.ExportedDataGraphColumnKind kind2 = SelectCondition.ExportedDataGraphColumnKind.None;
            switch (kind)
            {
                case ExportedDataGraph.ColumnType.None:
                    kind2 = SelectCondition.ExportedDataGraphColumnKind.None;
                    break;
                case ExportedDataGraph.ColumnType.IntegralPowerConsumption:
                    kind2 = SelectCondition.ExportedDataGraphColumnKind.IntegralPowerConsumption;
                    break;
                case ExportedDataGraph.ColumnType.ThreeStates:
                    kind2 = SelectCondition.ExportedDataGraphColumnKind.ThreeStates;
                    break;
            }
            return kind2;
        }

        /// <summary>
        /// 区間をビットマップに切り離します
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="sz"></param>
        /// <returns></returns>
        private Bitmap CutScreen(Point pt, Size sz)
        {
            // The bitmap takes the requested size; the caller receives it and is responsible for
            // disposing it.
            Bitmap bm = new Bitmap(sz.Width, sz.Height);

            Graphics gr = Graphics.FromImage(bm);
            // Copies whatever is on screen at that spot, so a window or dialog lying over the form
            // ends up in the image.
            gr.CopyFromScreen(pt, new Point(0, 0), bm.Size);
            gr.Dispose();

            return bm;
        }

        /// <summary>
        /// 抽出データファイル指定でボタンを押したときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectExportedDataFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "CSV file (*.csv)|*.csv";
            dialog.DefaultExt = ".csv";
            // Only OK replaces the path. The caret is moved to the end so that the file name, not
            // the folder, is in view when the path is longer than the box.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtExportedDataFile.Text = dialog.FileName;
                txtExportedDataFile.SelectionStart = txtExportedDataFile.Text.Length;
                txtExportedDataFile.SelectionLength = 0;
            }
        }

        /// <summary>
        /// グラフ表示ボタンを押したときの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnViewExportedDataGraph_Click(object sender, EventArgs e)
        {
            // Checks run in this order: empty path, then extension, then existence, which is
            // checked after the old graph is cleared. The first two checks return before anything
            // changes.
            if (string.IsNullOrEmpty(this.txtExportedDataFile.Text.Trim()))
            {
                DispMsg("MEG30001");
                return;
            }

            // The extension is compared lower-cased, so "DATA.CSV" passes.
            string extentionStr = Path.GetExtension(txtExportedDataFile.Text.Trim()).ToLower();
            if (!extentionStr.Equals(".csv"))
            {
                DispMsg("MEG30002");
                return;
            }

            // 選択中の抽出ファイル情報をクリアする
            MainForm mf = this.ParentForm as MainForm;
            if (mf != null)
            {
                // The saved selection is reset before loading: no graph, no column or line, a
                // 5-minute cycle, and DateTime.MinValue as the target date.
                SelectCondition sel = mf.SelectingInfo;
                sel.ExportedDataGraph.GraphVisible = false;
                sel.ExportedDataGraph.ColumnKind = SelectCondition.ExportedDataGraphColumnKind.None;
                sel.ExportedDataGraph.LineKind = SelectCondition.ExportedDataGraphLineKind.None;
                sel.ExportedDataGraph.CycleMinutes = 5;
                sel.ExportedDataGraph.TargetDate = DateTime.MinValue;
                mf.SelectingInfo = sel;
            }

            // すでに表示済みだったら、消去する
            this.pnlExportedDataGraph.Controls.Clear();
            // The old graph is removed and disposed even if the new file turns out to be missing
            // or invalid. The tab is then left empty, with copy and print off.
            if (this.exportedDataGraph != null)
            {
                this.exportedDataGraph.Dispose();
                this.exportedDataGraph = null;
                this.btnGraphCopy.Enabled = false;
                this.btnGraphPrint.Enabled = false;
            }

            // 指定ファイルの存在チェック
            if (!File.Exists(txtExportedDataFile.Text.Trim()))
            {
                DispMsg("MEG30003");
                return;
            }

            // アプリケーションのカーソルをビジーにする
            this.ParentForm.Cursor = Cursors.WaitCursor;

            // 本体メモリのデータを表示する。
            ExportedDataGraph exportedDataGraph = null;
            // The local variable shadows the field; the field is assigned only once LoadData
            // reports no error.
            ExportedDataGraph.DataFileInfo[] fileInfo = ExportedDataGraph.GetDataFileInfo();
            // File type index 0 to 4 picks the matching file description. Indexes 5 and 6 have no
            // graph, leave the local null, and end in the MEG30001 message.
            switch (this.cmbExportedDataFileType.SelectedIndex)
            {
                case 0: // 5分毎データ
                    exportedDataGraph = new ExportedDataGraph(fileInfo[0]);
                    break;
                case 1: // 1時間毎データ
                    exportedDataGraph = new ExportedDataGraph(fileInfo[1]);
                    break;
                case 2: // 1日毎データ
                    exportedDataGraph = new ExportedDataGraph(fileInfo[2]);
                    break;
                case 3: // 1ヶ月毎データ
                    exportedDataGraph = new ExportedDataGraph(fileInfo[3]);
                    break;
                case 4: // 計測最大値・最小値
                    exportedDataGraph = new ExportedDataGraph(fileInfo[4]);
                    break;
                case 5: // 警報履歴
                    break;
                case 6: // 全データ出力
                    break;
            }
            if (exportedDataGraph != null)
            {
                // Language settings are applied to the new control before it loads data.
                this.ControlLangageSetting(exportedDataGraph);
                // Only None, FormatErr and OpenErr are handled; any other result shows no message
                // and leaves the tab without a graph.
                switch (exportedDataGraph.LoadData(txtExportedDataFile.Text.Trim()))
                {
                    // On success, the control is docked into the panel and its selection-change
                    // events are hooked so each change is saved. The current selection is stored
                    // in the main form with GraphVisible set to true.
                    case ExportedDataGraph.FileErrKind.None:
                        this.exportedDataGraph = exportedDataGraph;
                        this.pnlExportedDataGraph.Controls.Add(this.exportedDataGraph);
                        this.exportedDataGraph.Dock = DockStyle.Fill;
                        this.exportedDataGraph.Refresh();

                        this.exportedDataGraph.ColumnTypeSelectedChanged += new ExportedDataGraph.ColumnTypeChangedEventHandler(exportedDataGraph_ColumnTypeSelectedChanged);
                        this.exportedDataGraph.LineTypeSelectedChanged += new ExportedDataGraph.LineTypeChangedEventHandler(exportedDataGraph_LineTypeSelectedChanged);
                        this.exportedDataGraph.CycleMinutesSelectedChanged += new ExportedDataGraph.CycleMinutesChangedEventHandler(exportedDataGraph_CycleMinutesSelectedChanged);
                        this.exportedDataGraph.TargetDateSelectedChanged += new ExportedDataGraph.TargetDateChangedEventHandler(exportedDataGraph_TargetDateSelectedChanged);
                        if (mf != null)
                        {
                            SelectCondition sel = mf.SelectingInfo;
                            sel.ExportedDataGraph.DataKind = this.cmbExportedDataFileType.SelectedIndex;
                            sel.ExportedDataGraph.DataPath = txtExportedDataFile.Text.Trim();
                            sel.ExportedDataGraph.GraphVisible = true;
                            sel.ExportedDataGraph.LineKind = this.ConvFromExportedDataGraphLineType(this.exportedDataGraph.SelectedLine);
                            sel.ExportedDataGraph.ColumnKind = this.ConvFromExportedDataGraphColumnType(this.exportedDataGraph.SelectedColumn);
                            sel.ExportedDataGraph.CycleMinutes = this.exportedDataGraph.CycleMinutes;
                            sel.ExportedDataGraph.TargetDate = this.exportedDataGraph.TargetDate;
                            mf.SelectingInfo = sel;
                        }

                        this.btnGraphCopy.Enabled = true;
                        this.btnGraphPrint.Enabled = true;
                        break;
                    case ExportedDataGraph.FileErrKind.FormatErr:
                        DispMsg("MEG30004");
                        break;
                    case ExportedDataGraph.FileErrKind.OpenErr:
                        DispMsg("MEG30007");
                        break;
                }
            }
            else
            {
                DispMsg("MEG30001");
            }

            // アプリケーションのカーソルを標準に戻す
            this.ParentForm.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 抽出データファイルテキストボックスが変更された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtExportedDataFile_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// ファイル種別の選択値が変更された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbExportedDataFileType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// グラフ表示対象の行が変更された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exportedDataGraph_LineTypeSelectedChanged(object sender, ExportedDataGraph.LineTypeChangedEventArgs e)
        {
            // Each of these four handlers reads SelectingInfo, changes one member and assigns it
            // back, so InitExportedDataGraphTab can restore the view later. Without a MainForm
            // parent, the change is not saved.
            MainForm mf = this.ParentForm as MainForm;
            if (mf != null)
            {
                SelectCondition sel = mf.SelectingInfo;
                sel.ExportedDataGraph.LineKind = this.ConvFromExportedDataGraphLineType(e.Type);
                mf.SelectingInfo = sel;
            }
        }

        /// <summary>
        /// グラフ表示対象の列が変更された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exportedDataGraph_ColumnTypeSelectedChanged(object sender, ExportedDataGraph.ColumnTypeChangedEventArgs e)
        {
            // Same write-back for the column kind, translated into the main form's enum.
            MainForm mf = this.ParentForm as MainForm;
            if (mf != null)
            {
                SelectCondition sel = mf.SelectingInfo;
                sel.ExportedDataGraph.ColumnKind = this.ConvFromExportedDataGraphColumnType(e.Type);
                mf.SelectingInfo = sel;
            }
        }

        /// <summary>
        /// グラフ表示周期が変更された
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exportedDataGraph_CycleMinutesSelectedChanged(object sender, ExportedDataGraph.CycleMinutesChangedEventArgs e)
        {
            // Cycle minutes are stored exactly as the control reports them.
            MainForm mf = this.ParentForm as MainForm;
            if (mf != null)
            {
                SelectCondition sel = mf.SelectingInfo;
                sel.ExportedDataGraph.CycleMinutes = e.CycleMinutes;
                mf.SelectingInfo = sel;
            }
        }

        // グラフ表示対象日が変更された
        private void exportedDataGraph_TargetDateSelectedChanged(object sender, ExportedDataGraph.TargetDateChangedEventArgs e)
        {
            // The target date is stored unchanged.
            MainForm mf = this.ParentForm as MainForm;
            if (mf != null)
            {
                SelectCondition sel = mf.SelectingInfo;
                sel.ExportedDataGraph.TargetDate = e.TargetDate;
                mf.SelectingInfo = sel;
            }
        }

        /// <summary>
        /// 画面コピーボタンを押したとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGraphCopy_Click(object sender, EventArgs e)
        {
            // Copying needs a loaded graph; otherwise the MEG30006 message is shown.
            if (exportedDataGraph != null)
            {
                // クリップボードにグラフ表示部分の画像を登録する
                Point pt = this.tpgExportedDataGraph.Parent.PointToScreen(this.tpgExportedDataGraph.Location);
                // pt is the tab page's top-left corner in screen coordinates, converted by its
                // parent tab control. The width is the whole tab page.
                Size sz = this.tpgExportedDataGraph.Size;
                // Size is a struct, so changing sz.Height leaves the tab page alone. With the
                // designer sizes, 60 + 467 + 8 = 535, so the capture takes the file row and the
                // graph and stops where the buttons begin, 8 pixels into the 31-pixel footer.
                sz.Height = this.pnlExportedDataGraph.Location.Y + this.pnlExportedDataGraph.Height + 8;
                Clipboard.SetData(DataFormats.Bitmap, this.CutScreen(pt, sz));
            }
            else
            {
                DispMsg("MEG30006");
            }
        }

        /// <summary>
        /// 印刷ボタンを押したとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGraphPrint_Click(object sender, EventArgs e)
        {
            try
            {
                if (exportedDataGraph != null)
                {
                    // Captures the same region as the copy button.
                    Point pt = this.tpgExportedDataGraph.Parent.PointToScreen(this.tpgExportedDataGraph.Location);
                    Size sz = this.tpgExportedDataGraph.Size;
                    sz.Height = this.pnlExportedDataGraph.Location.Y + this.pnlExportedDataGraph.Height + 8;
                    Bitmap map = this.CutScreen(pt, sz);

                    // The queue holds one image per page to print; here it always holds exactly
                    // one.
                    this.ptrQueue.Clear();
                    this.ptrQueue.Add(map);

                    // Printing to file and printing a selection are turned off in the printer
                    // dialog.
                    PrintDialog dlg = new PrintDialog();
                    dlg.UseEXDialog = true;
                    dlg.AllowPrintToFile = false;
                    dlg.AllowCurrentPage = true;
                    dlg.AllowSomePages = true;
                    dlg.AllowSelection = false;

                    DialogResult result = dlg.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // 印刷ドキュメント設定
                        PrintDocument pd = new PrintDocument();
                        // The printer chosen in the dialog is used by both the preview and any
                        // print started from it.
                        pd.PrinterSettings = dlg.PrinterSettings;
                        pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(pd_PrintPage); ;

                        // 印刷プレビュー画面
                        PrintPreviewDialog ppd = new PrintPreviewDialog();
                        ppd.Document = pd;

                        // ptrPage is reset before the preview renders, because pd_PrintPage picks
                        // its bitmap by this index.
                        this.ptrPage = 0;
                        ppd.ShowDialog();
                    }

                    // The bitmaps are disposed only after the modal preview has closed, since the
                    // preview and any print started from it draw from the queue. They are disposed
                    // on Cancel as well.
                    foreach (var item in ptrQueue)
                    {
                        item.Dispose();
                    }
                    this.ptrQueue.Clear();
                }
                else
                {
                    DispMsg("MEG30005");
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// PrintPreviewDialog にページを描画するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // すべてのページを印刷した場合はreturn
            if (this.ptrQueue.Count == 0)
            {
                // With nothing queued, the page is left blank and no further page is requested.
                e.HasMorePages = false;
                return;
            }

            // Takes the next bitmap in queue order. ptrPage must stay below the queue count, which
            // the reset in btnGraphPrint_Click and the reset at the end of this method keep true.
            Bitmap map = this.ptrQueue[this.ptrPage];
            this.ptrPage++;

            Rectangle r;
            // Scales the image to fit the side with less spare room and keeps its aspect ratio.
            // With margins of 650 × 900 and a 982 × 535 capture, spare width −332 is below spare
            // height 365, so this branch runs: a = 650 / 982 and the height becomes (int)(535 ×
            // 650 / 982) = 354.
            if (e.MarginBounds.Width - map.Width < e.MarginBounds.Height - map.Height)
            {
                Rectangle margin = e.MarginBounds;
                r = new Rectangle(margin.Top, e.MarginBounds.Left, e.MarginBounds.Width, e.MarginBounds.Height);

                double a = (double)r.Width / (double)map.Width;
                r.Height = (int)(map.Height * a);
            }
            else
            {
                // Otherwise the height fills the margins and the width is scaled by the same
                // ratio. For a 900 × 1200 image in 650 × 900 margins, −250 is not below −300, so a
                // = 900 / 1200 = 0.75 and the width becomes 675.
                Rectangle margin = e.MarginBounds;
                r = new Rectangle(margin.Top, e.MarginBounds.Left, e.MarginBounds.Width, e.MarginBounds.Height);

                double a = (double)r.Height / (double)map.Height;
                r.Width = (int)(map.Width * a);
            }

            // Draws the whole source bitmap, measured in pixels, into r.
            e.Graphics.DrawImage(map, r, 0, 0, map.Width, map.Height, GraphicsUnit.Pixel);

            // 全部のページを印刷した場合はtrue
            if (this.ptrQueue.Count == this.ptrPage)
            {
                // After the last bitmap, ptrPage returns to 0, so a later print run of the same
                // document starts again at the first image.
                e.HasMorePages = false;
                this.ptrPage = 0;
            }
            else
            {
                e.HasMorePages = true;
            }
        }

        /// <summary>
        /// 本体メモリグラフ画面の再描画時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tpgExportedDataGraph_Paint(object sender, PaintEventArgs e)
        {
        }

        private void pnkExportedDataSelect_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
