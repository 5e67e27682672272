#pragma warning disable 1591

using System;
using System.Data;
using System.Windows.Forms;

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// This dialog reads log data from one unit and offers the available date range. It writes the
    /// chosen range with its search conditions to a CSV file in a selected folder. UnitNo must be
    /// set before the dialog is shown.
    /// </summary>
    public class Km100Dialog : Library.Common.Forms.KMFormBase
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Km100Dialog));
            this.btnAbstract = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnCancel = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.grpKM100 = new System.Windows.Forms.GroupBox();
            this.lblKara = new System.Windows.Forms.Label();
            this.lblPeriod = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.lblAbstract = new System.Windows.Forms.Label();
            this.fbdExtractPath = new System.Windows.Forms.FolderBrowserDialog();
            this.grpKM100.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAbstract
            // 
            this.btnAbstract.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbstract.Location = new System.Drawing.Point(176, 199);
            this.btnAbstract.Name = "btnAbstract";
            this.btnAbstract.Size = new System.Drawing.Size(130, 23);
            this.btnAbstract.TabIndex = 5;
            this.btnAbstract.UseVisualStyleBackColor = true;
            this.btnAbstract.Click += new System.EventHandler(this.btnAbstract_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(312, 199);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(130, 23);
            this.btnCancel.TabIndex = 51;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpKM100
            // 
            this.grpKM100.Controls.Add(this.lblKara);
            this.grpKM100.Controls.Add(this.lblPeriod);
            this.grpKM100.Controls.Add(this.dtpEnd);
            this.grpKM100.Controls.Add(this.dtpStart);
            this.grpKM100.Controls.Add(this.lblAbstract);
            this.grpKM100.Location = new System.Drawing.Point(14, 12);
            this.grpKM100.Name = "grpKM100";
            this.grpKM100.Size = new System.Drawing.Size(428, 135);
            this.grpKM100.TabIndex = 55;
            this.grpKM100.TabStop = false;
            // 
            // lblKara
            // 
            this.lblKara.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblKara.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblKara.Location = new System.Drawing.Point(158, 54);
            this.lblKara.Name = "lblKara";
            this.lblKara.Size = new System.Drawing.Size(27, 19);
            this.lblKara.TabIndex = 50;
            this.lblKara.Text = "～";
            this.lblKara.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblPeriod
            // 
            this.lblPeriod.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPeriod.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPeriod.Location = new System.Drawing.Point(41, 88);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Size = new System.Drawing.Size(355, 35);
            this.lblPeriod.TabIndex = 49;
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "";
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(191, 54);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(90, 19);
            this.dtpEnd.TabIndex = 48;
            this.dtpEnd.Value = new System.DateTime(2010, 5, 8, 0, 0, 0, 0);
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "";
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(62, 54);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(90, 19);
            this.dtpStart.TabIndex = 47;
            this.dtpStart.Value = new System.DateTime(2010, 5, 8, 0, 0, 0, 0);
            // 
            // lblAbstract
            // 
            this.lblAbstract.AutoSize = true;
            this.lblAbstract.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAbstract.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAbstract.Location = new System.Drawing.Point(41, 15);
            this.lblAbstract.Name = "lblAbstract";
            this.lblAbstract.Size = new System.Drawing.Size(0, 12);
            this.lblAbstract.TabIndex = 10;
            // 
            // fbdExtractPath
            // 
            this.fbdExtractPath.Description = "データ抽出";
            // 
            // Km100Dialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(454, 234);
            this.Controls.Add(this.grpKM100);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAbstract);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Km100Dialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "形KM100用電力モニタ";
            this.Load += new System.EventHandler(this.Km100Dialog_Load);
            this.grpKM100.ResumeLayout(false);
            this.grpKM100.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Library.Common.Controls.KMButton btnAbstract;
        private Library.Common.Controls.KMButton btnCancel;
        private System.Windows.Forms.GroupBox grpKM100;
        private System.Windows.Forms.Label lblKara;
        private System.Windows.Forms.Label lblPeriod;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.Label lblAbstract;
        private System.Windows.Forms.FolderBrowserDialog fbdExtractPath;

        #region fields

        private const string KM100DLG_TITLE_RES_ID = "IDG20001";

        //－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－
        // リソースキー名
        //－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－－
        private const string KM100DLG_GRP_KM100_RES_ID = "IDG20002";       // 形KM100用電力モニタ
        private const string KM100DLG_LBL_ABSTRACT_RES_ID = "IDG20003";    // 計n台の抽出可能データ有無ラベル
        private const string KM100DLG_LBL_PERIOD_RES_ID = "IDG20004";      // 抽出期間ラベル
        private const string KM100DLG_BTN_ABSTRACT_RES_ID = "IDG20005";      // 抽出ボタン
        private const string KM100DLG_BTN_CANCEL_RES_ID = "IDG20006";      // キャンセルボタン
        private const string KM100DLG_FBD_EXTRACTPATH_RES_ID = "IDG20010"; // 抽出先選択ダイアログ

        private const string KM100DLG_MSG_PERIOD_SET_ERR_MSG_ID = "MEG20001"; // 抽出期間設定誤りメッセージ
        private const string KM100DLG_MSG_PERIOD_OUT_ERR_MSG_ID = "MEG20002"; // 抽出期間外設定誤りメッセージ
        private const string KM100DLG_MSG_EXTRACT_DATA_ERR_MSG_ID = "MEG20003"; // データ抽出失敗メッセージ
        private const string KM100DLG_MSG_EXTRACT_LOGDATA_ERR_MSG_ID = "MEG20004"; // データ抽出失敗メッセージ

        private const string KM100DGL_MSG_END_EXTRACT_DATA_MSG_ID = "MIG20001"; // 抽出完了メッセージID
        private const string KM100DGL_MSG_NO_EXISTS_EXTRACT_DATA_MSG_ID = "MIG20003"; // 抽出完了メッセージID
        private const string KM100DGL_MSG_LOG_MSG_ID = "MQG20001";       // ログ実行メッセージID

        private const string SEARCH_CONDITION_TITLE = "ING20101";
        private const string SEARCH_CONDITION_VAL_APP_CIRCUIT = "ING20102";
        private const string SEARCH_CONDITION_VAL_V_RANGE = "ING20103";
        private const string SEARCH_CONDITION_VAL_A_RANGE = "ING20104";
        private const string SEARCH_CONDITION_VAL_FIRST_VT_VOLTAGE = "ING20105";
        private const string SEARCH_CONDITION_VAL_DATA_PRESERVATION_CYCLE = "ING20106";
        private const string SEARCH_CONDITION_VAL_SIMPLE_MEASUREMENT = "ING20107";
        private const string SEARCH_CONDITION_COLUMN_IDC10021 = "IDC10021";
        private const string SEARCH_CONDITION_COLUMN_IDC10022 = "IDC10022";
        private const string SEARCH_CONDITION_COLUMN_IDC10023 = "IDC10023";
        private const string SEARCH_CONDITION_COLUMN_IDC10024 = "IDC10024";
        private const string SEARCH_CONDITION_COLUMN_IDC10025 = "IDC10025";
        private const string SEARCH_CONDITION_COLUMN_IDC10039 = "IDC10039";
        private const string SEARCH_CONDITION_COLUMN_IDC10041 = "IDC10041";

        private string _unitNo;
        private string _unitName;
        /// <summary>
        /// minDate and maxDate are valid only after ExecLogExtract has succeeded.
        /// </summary>
        private DateTime minDate;
        private DateTime maxDate;
        /// <summary>
        /// This holds display-formatted strings, built once in ExecLogExtract and filtered on each
        /// export.
        /// </summary>
        private System.Data.DataSet uiKMLogData;

        #endregion // #region fields

        #region コンストラクタ

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public Km100Dialog()
        {
            // UI culture is copied from the current culture before InitializeComponent, so
            // ComponentResourceManager loads resources for that culture. The change applies to the
            // whole UI thread and persists after this dialog closes.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            InitializeComponent();
            this.KMInf = Program.SettingData.KMInf;
            this.dtpStart.CustomFormat = Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString();
            this.dtpEnd.CustomFormat = Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString();
            // The dialog stays hidden until Load finishes a successful extraction. If the user
            // declines or extraction fails, it closes without ever being shown.
            this.Visible = false;
        }

        #endregion // コンストラクタ

        #region プロパティ

        /// <summary>
        /// ユニットNoを設定します。
        /// </summary>
        public string UnitNo
        {
            get
            {
                return this._unitNo;
            }
            set
            {
                this._unitNo = value;
            }
        }

        /// <summary>
        /// ユニット名を設定します。
        /// </summary>
        public string UnitName
        {
            get
            {
                return this._unitName;
            }
            set
            {
                this._unitName = value;
            }
        }

        #endregion // プロパティ

        #region メソッド

        /// <summary>
        /// CSVに出力する検索条件情報を取得する。
        /// </summary>
        /// <returns>検索条件テーブル</returns>
        private System.Data.DataSet GetSeaechCondition()
        {
            int intUnitIndex = 0;
            // A non-numeric UnitNo yields null. UnitNo is also used directly as the index into
            // Program.KMUnit.
            if (!int.TryParse(this.UnitNo, out intUnitIndex))
            {
                return null;
            }

            //出力テーブルを作成する。
            System.Data.DataTable outTable = new System.Data.DataTable();
            string strTitle = Library.Common.Utility.LanguageDefineStorage.GetInstance().GetResource(
                                        Km100Dialog.SEARCH_CONDITION_TITLE).Value;
            outTable.Columns.Add(strTitle, System.Type.GetType("System.String"));
            outTable.Columns.Add(Km100Dialog.SEARCH_CONDITION_COLUMN_IDC10021, System.Type.GetType("System.String"));
            outTable.Columns.Add(Km100Dialog.SEARCH_CONDITION_COLUMN_IDC10022, System.Type.GetType("System.String"));
            outTable.Columns.Add(Km100Dialog.SEARCH_CONDITION_COLUMN_IDC10023, System.Type.GetType("System.String"));
            outTable.Columns.Add(Km100Dialog.SEARCH_CONDITION_COLUMN_IDC10024, System.Type.GetType("System.String"));
            outTable.Columns.Add(Km100Dialog.SEARCH_CONDITION_COLUMN_IDC10025, System.Type.GetType("System.String"));
            outTable.Columns.Add(Km100Dialog.SEARCH_CONDITION_COLUMN_IDC10039, System.Type.GetType("System.String"));
            outTable.Columns.Add(Km100Dialog.SEARCH_CONDITION_COLUMN_IDC10041, System.Type.GetType("System.String"));

            System.Data.DataRow outRow = outTable.NewRow();
            outTable.Rows.Add(outRow);

            System.Data.DataView conditionView = new System.Data.DataView(
                    Program.KMUnit[intUnitIndex].UnitMemory.Tables["CurrentTable"]);
            // Column 0 is the localized title column and has no item ID, so the loop starts at 1.
            // Each header's ID is read before the header is replaced with its localized name.
            for (int loop = 1; loop < outTable.Columns.Count; loop++)
            {
                string colID = outTable.Columns[loop].ColumnName;
                outTable.Columns[loop].ColumnName =
                    Library.Common.Utility.LanguageDefineStorage.GetInstance().GetResource(colID).Value;
                conditionView.RowFilter = string.Format("{0}='{1}'",
                    "ItemID", colID);
                // If CurrentTable has no row for the ID, the cell stays empty.
                if (conditionView.Count > 0)
                {
                    string strValue = conditionView[0]["Value"].ToString();
                    string strFormat = conditionView[0]["Format"].ToString();
                    string uiValue = Library.Common.Utility.ValueConvUtility.GetUIValue(strValue, strFormat);

                    string valueID = this.GetSearchConditionValue(colID);
                    // An empty key means the item has no value table, as for IDC10025, so the
                    // converted value is written directly.
                    if (valueID.Length > 0)
                    {
                        Library.Common.Utility.ResourceData[] resData = Library.Common.Utility.LanguageDefineStorage.GetInstance().GetResourceAll(valueID);
                        for (int loop2 = 0; loop2 < resData.Length; loop2++)
                        {
                            // The lookup matches SubID against the UI value string exactly. If
                            // nothing matches, the cell stays empty.
                            if (resData[loop2].SubID == uiValue)
                            {
                                outTable.Rows[0][loop] = resData[loop2].Value;
                                break;
                            }
                        }
                    }
                    else
                    {
                        outTable.Rows[0][loop] = uiValue;
                    }
                }
            }


            // The table is wrapped in a DataSet because WriteAll takes a DataSet.
            return new System.Data.DataSet()
            {
                Tables = { outTable }
            };
        }

        /// <summary>
        /// お客様が設定した値のリソースキーを返します。
        /// </summary>
        /// <param name="colID">カラムID</param>
        /// <returns>お客様が設定した値のリソースキー</returns>
        private string GetSearchConditionValue(string colID)
        {
            // An empty string is returned for IDs without a value table; the caller checks Length
            // for this.
            string valueID = "";
            switch (colID)
            {
                case Km100Dialog.SEARCH_CONDITION_COLUMN_IDC10021: // アプリケーション回路
                    valueID = Km100Dialog.SEARCH_CONDITION_VAL_APP_CIRCUIT;
                    break;

                case Km100Dialog.SEARCH_CONDITION_COLUMN_IDC10022:
                    valueID = Km100Dialog.SEARCH_CONDITION_VAL_V_RANGE;
                    break;

                case Km100Dialog.SEARCH_CONDITION_COLUMN_IDC10023: // Aレンジ
                    valueID = Km100Dialog.SEARCH_CONDITION_VAL_A_RANGE;
                    break;

                case Km100Dialog.SEARCH_CONDITION_COLUMN_IDC10024:
                    valueID = Km100Dialog.SEARCH_CONDITION_VAL_FIRST_VT_VOLTAGE;
                    break;

                case Km100Dialog.SEARCH_CONDITION_COLUMN_IDC10039: // データ保持周期
                    valueID = Km100Dialog.SEARCH_CONDITION_VAL_DATA_PRESERVATION_CYCLE;
                    break;

                case Km100Dialog.SEARCH_CONDITION_COLUMN_IDC10041: // 簡易計測設定
                    valueID = Km100Dialog.SEARCH_CONDITION_VAL_SIMPLE_MEASUREMENT;
                    break;
            }
            return valueID;
        }

        /// <summary>
        /// CSVに出力する抽出データテーブルを取得する。
        /// </summary>
        /// <returns>CSVに出力する抽出データテーブル</returns>
        private System.Data.DataSet GetUIKMLogData()
        {
            int intUnitIndex = 0;
            if (!int.TryParse(this.UnitNo, out intUnitIndex))
            {
                return null;
            }

            //変換した値をビュー（フォーマット）に書き出します。
            string[] strFormat = this.GetFormatString(intUnitIndex);
            // Copy keeps the unit's DataExtractionMemory unchanged. Only the copy receives the
            // display strings.
            System.Data.DataTable dtConvData = Program.KMUnit[intUnitIndex].DataExtractionMemory.Tables[0].Copy();
            for (int strRow = 0; strRow < dtConvData.Rows.Count; strRow++)
            {
                for (int strCol = 0; strCol < dtConvData.Columns.Count; strCol++)
                {
                    //日付は年の下2桁・月・日が連なった形式なので、先頭から２桁ずつ取り出し、
                    //年の前に２０を付けることで日付の形式にします。
                    if (strCol == 0)
                    {
                        string setDate = dtConvData.Rows[strRow][strCol].ToString();
                        // Column 0 must hold at least eight characters. The first two are skipped,
                        // and characters 2–7 are read as two-digit year, month and day. "20" is
                        // prefixed, so years always fall in 2000–2099. For example "xx100508"
                        // becomes "2010/05/08". D2 has no effect on string arguments, so each
                        // piece is used exactly as cut.
                        setDate = string.Format("20{0:D2}/{1:D2}/{2:D2}", setDate.Substring(2, 2), setDate.Substring(4, 2), setDate.Substring(6, 2));
                        DateTime setDateTime = DateTime.Parse(setDate);
                        dtConvData.Rows[strRow][strCol] = setDateTime.ToString(Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString());
                    }
                    else if (strCol == 1)
                    {
                        string setTime = dtConvData.Rows[strRow][strCol].ToString();
                        // Column 1 is handled the same way: characters 4–7 become hours and
                        // minutes, so "xxxx1430" becomes "14:30". A shorter value throws
                        // ArgumentOutOfRangeException.
                        setTime = string.Format("{0:D2}:{1:D2}", setTime.Substring(4, 2), setTime.Substring(6, 2));
                        dtConvData.Rows[strRow][strCol] = setTime;
                    }
                    else
                    {
                        // strFormat is indexed by column position, so GetFormatString must return
                        // at least one entry per column, in column order. Entries 0 and 1 are read
                        // but never used.
                        string strNum = strFormat[strCol];
                        //小数点位置取得
                        int intPotision = strFormat[strCol].IndexOf('.');
                        if (intPotision != -1)
                        {
                            // This pads the integer part of the format to eight characters. With
                            // format "0.00" the dot is at 1, so seven zeros are prefixed and the
                            // result is "00000000.00". A dot at position 8 or later adds nothing.
                            // A format without a dot is used unchanged.
                            int intFormatLength = 8 - intPotision;
                            //0を作る
                            strNum = "";
                            for (int intZeroCount = 0; intZeroCount < intFormatLength; intZeroCount++)
                            {
                                strNum += "0";
                            }
                            strNum += strFormat[strCol];
                        }
                        // The same format string is passed raw to GetUIValue and then, padded,
                        // used as a .NET custom numeric format. double.Parse follows the current
                        // culture.
                        dtConvData.Rows[strRow][strCol] = string.Format("{0:" + strNum + "}",
                                                                        double.Parse(Library.Common.Utility.ValueConvUtility.GetUIValue(
                                                          dtConvData.Rows[strRow][strCol].ToString(), strFormat[strCol])));
                    }
                }
            }

            //列名を日本語に変換する
            for (int loop = 0; loop < dtConvData.Columns.Count; loop++)
            {
                // Columns with no resource text keep their ID as their name.
                Library.Common.Utility.ResourceData resource = Library.Common.Utility.LanguageDefineStorage.GetInstance().GetResource(dtConvData.Columns[loop].ColumnName.ToString());
                if (!string.IsNullOrEmpty(resource.Value))
                {
                    dtConvData.Columns[loop].ColumnName = resource.Value;
                }
            }
            return new System.Data.DataSet()
            {
                Tables = { dtConvData }
            };
        }

        /// <summary>
        /// 指定したユニットのフォーマット文字列配列を返します。
        /// </summary>
        /// <param name="unitNo">フォーマット文字列配列を取得するユニット番号</param>
        /// <returns>フォーマット文字列配列</returns>
        private string[] GetFormatString(int unitNo)
        {
            System.Collections.Generic.List<string> listNumString = new System.Collections.Generic.List<string>();
            //プロトコル別データID取得
            string strProKind = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["PROTOCOL"].ToString();
            System.Data.DataView viewProtocol =
                    new System.Data.DataView(Program.SettingData.KMSeries.KMDFrameStd.Tables["Protocol"]);
            viewProtocol.RowFilter =
                string.Format("{0}='{1}' AND {2}='{3}'",
                "ProtocolKind", strProKind, "Data_Id", Program.KMUnit[unitNo].UnitKind);
            //プロトコルID取得
            string strDataID =
                viewProtocol[0]["Protocol_Id"].ToString();

            System.Data.DataView viewFrameData =
                new System.Data.DataView(Program.SettingData.KMSeries.KMDFrameExt.Tables["FrameData"]);
            viewFrameData.RowFilter =
                string.Format("{0}='{1}' AND {2}='{3}'",
                "Protocol_Id", strDataID, "FrameKind", 21);
            string strRequestFrameDataID =
                viewFrameData[0]["FrameData_Id"].ToString();

            System.Data.DataView viewFrames =
               new System.Data.DataView(Program.SettingData.KMSeries.KMDFrameExt.Tables["Frames"]);
            viewFrames.RowFilter =
                string.Format("{0}='{1}'",
                "FrameData_Id", strRequestFrameDataID);
            viewFrames.Sort = "FrameNo";

            foreach (System.Data.DataRowView rowResFrames in viewFrames)
            {
                string strFrameID = rowResFrames["Frames_Id"].ToString();
                System.Data.DataView viewresItems =
                    new System.Data.DataView(Program.SettingData.KMSeries.KMDFrameExt.Tables["Items"]);
                viewresItems.RowFilter =
                     string.Format("{0}='{1}'",
                     "Frames_Id", strFrameID);
                // No Sort is set on the items view, so items keep table row order within a frame.
                // Together with the FrameNo sort, this fixes the order of the returned formats.
                foreach (System.Data.DataRowView rowItem in viewresItems)
                {
                    listNumString.Add(rowItem["Format"].ToString());
                }
            }
            //項目数を配列に代入する
            string[] strNumString = new string[listNumString.Count];
            for (int loop = 0; loop < listNumString.Count; loop++)
            {
                strNumString[loop] = listNumString[loop];
            }
            return strNumString;
        }
        #endregion // メソッド

        #region イベントハンドラ
        /// <summary>
        /// ダイアログのロードイベントです。
        /// </summary>
        /// <param name="sender">ハンドラを登録したオブジェクト</param>
        /// <param name="e">イベントに特有の情報</param>
        private void Km100Dialog_Load(object sender, EventArgs e)
        {
            try
            {
                // Only an explicit "No" stops the extraction. Any other result continues.
                if (this.DispMsg(KM100DGL_MSG_LOG_MSG_ID) == System.Windows.Forms.DialogResult.No)
                {
                    //「いいえ」が選択された場合はフローを抜ける
                    this.Close();
                    return;
                }

                // Parsing here makes a non-numeric UnitNo fail into ExceptionHandling before any
                // resource or communication work.
                int unitNo = int.Parse(this.UnitNo);

                //画面初期設定
                Library.Common.Utility.ResourceData resource = Library.Common.Utility.LanguageDefineStorage.GetInstance().GetResource(KM100DLG_TITLE_RES_ID);
                // Only the font family comes from the resource. The designer's size is kept.
                this.Font = new System.Drawing.Font(resource.Font, this.Font.Size);
                this.Text = resource.Value;

                resource = Library.Common.Utility.LanguageDefineStorage.GetInstance().GetResource(KM100DLG_GRP_KM100_RES_ID);
                this.grpKM100.Font = new System.Drawing.Font(resource.Font, this.grpKM100.Font.Size);
                this.grpKM100.Text = resource.Value;

                resource = Library.Common.Utility.LanguageDefineStorage.GetInstance().GetResource(KM100DLG_LBL_PERIOD_RES_ID);
                this.lblPeriod.Font = new System.Drawing.Font(resource.Font, this.lblPeriod.Font.Size);
                this.lblPeriod.Text = resource.Value;

                resource = Library.Common.Utility.LanguageDefineStorage.GetInstance().GetResource(KM100DLG_BTN_ABSTRACT_RES_ID);
                this.btnAbstract.Font = new System.Drawing.Font(resource.Font, this.btnAbstract.Font.Size);
                this.btnAbstract.Text = resource.Value;

                resource = Library.Common.Utility.LanguageDefineStorage.GetInstance().GetResource(KM100DLG_BTN_CANCEL_RES_ID);
                this.btnCancel.Font = new System.Drawing.Font(resource.Font, this.btnCancel.Font.Size);
                this.btnCancel.Text = resource.Value;

                resource = Library.Common.Utility.LanguageDefineStorage.GetInstance().GetResource(KM100DLG_FBD_EXTRACTPATH_RES_ID);
                this.fbdExtractPath.Description = resource.Value;

                //抽出処理
                if (this.ExecLogExtract() == false)
                {
                    this.Close();
                    return;
                }
                this.Visible = true;
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
        }
        #endregion // イベントハンドラ

        private void btnAbstract_Click(object sender, EventArgs e)
        {
            // Input is disabled for the whole export. The finally block re-enables it on every
            // exit, including the early returns.
            this.btnAbstract.Enabled = false;
            this.btnCancel.Enabled = false;
            this.dtpStart.Enabled = false;
            this.dtpEnd.Enabled = false;

            try
            {
                //画面入力値チェック
                TimeSpan ts = dtpEnd.Value - dtpStart.Value;
                // A negative span means the end is before the start. A start and end on the same
                // day is accepted.
                if (ts.TotalDays < 0)
                {
                    this.DispMsg(KM100DLG_MSG_PERIOD_SET_ERR_MSG_ID);
                    return;
                }

                //期間外チェック
                if (!(((maxDate - dtpEnd.Value).TotalDays >= 0 && (double)0 >= (minDate - dtpEnd.Value).TotalDays)
                    && ((maxDate - dtpStart.Value).TotalDays >= 0 && (double)0 >= (minDate - dtpStart.Value).TotalDays)))
                {
                    this.DispMsg(KM100DLG_MSG_PERIOD_OUT_ERR_MSG_ID,
                                minDate.ToString(Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString()),
                                maxDate.ToString(Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString()));
                    return;
                }

                //保存先確認
                if (this.fbdExtractPath.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                //抽出処理
                string filePath = this.fbdExtractPath.SelectedPath;


                System.Data.DataView view = new System.Data.DataView(this.uiKMLogData.Tables[0]);
                string dayFormat = Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString();

                // Clone copies only the schema; matching rows are added with ImportRow.
                System.Data.DataSet setTable = this.uiKMLogData.Clone();
                foreach (System.Data.DataRowView row in view)
                {
                    // Column 0 was rewritten with DAY_FORMAT in GetUIKMLogData, so it is parsed
                    // back with the same setting. If DAY_FORMAT changes while the dialog is open,
                    // ParseExact throws.
                    DateTime rowDate = DateTime.ParseExact(row.Row[0].ToString(), dayFormat, null);
                    // Only the date part of the pickers is compared, and both ends are inclusive.
                    if (dtpStart.Value.Date <= rowDate && rowDate <= dtpEnd.Value.Date)
                    {
                        setTable.Tables[0].ImportRow(row.Row);
                    }
                }

                Library.Common.FileIO.FileController fc = Library.Common.FileIO.FileController.GetInstance(1);

                //ファイル操作クラスを生成
                Library.Common.FileIO.AbstractFileReadWriter afrw =
                    fc.GetOccasionFileInstance(Library.Common.FileIO.FileController.OccasionKind.KM100,
                        System.DateTime.Now, int.Parse(UnitNo), filePath);

                // condition cannot be null here, because int.Parse(UnitNo) above has already
                // succeeded.
                System.Data.DataSet condition = this.GetSeaechCondition();   //検索条件

                try
                {
                    //先頭に空白行を追加する。
                    System.Data.DataSet noCondition = new System.Data.DataSet();
                    System.Data.DataTable noConditionTable = new System.Data.DataTable();
                    noConditionTable.Columns.Add("void");
                    System.Data.DataRow noConditionRow = noConditionTable.NewRow();
                    noConditionTable.Rows.Add(noConditionRow);
                    noCondition.Tables.Add(noConditionTable);
                    afrw.WriteAll(noCondition);


                    // The cast throws if the writer is not a CsvFileReadWriter. It sits inside the
                    // inner try, so that case is logged and reported as an extraction failure.
                    Library.Common.FileIO.CsvFileReadWriter csvData = (Library.Common.FileIO.CsvFileReadWriter)afrw;
                    csvData.ExistTitle = true;
                    csvData.WriteColumn = true;
                    afrw.WriteAll(condition);       // 検索条件を出力

                    csvData.ExistTitle = false;
                    csvData.WriteColumn = false;
                    afrw.WriteAll(noCondition);     // 空の行を追加

                    csvData.ExistTitle = true;
                    csvData.WriteColumn = true;
                    afrw.WriteAll(setTable);        // 抽出データを出力

                    this.DispMsg(KM100DGL_MSG_END_EXTRACT_DATA_MSG_ID);
                }
                catch (Exception exp)
                {
                    Library.Common.FileIO.LogOutput.Err(exp);
                    this.DispMsg(KM100DLG_MSG_EXTRACT_DATA_ERR_MSG_ID);
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
            finally
            {
                this.btnAbstract.Enabled = true;
                this.btnCancel.Enabled = true;
                this.dtpStart.Enabled = true;
                this.dtpEnd.Enabled = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// データ抽出ログデータを実行する
        /// </summary>
        /// <returns>成功/失敗</returns>
        private bool ExecLogExtract()
        {
            this.Cursor = Cursors.WaitCursor;

            int unitNo = int.Parse(this.UnitNo);

            //パラメータ読出しを行う
            Program.CommManager.ExecInterruptParamRead(unitNo);
            // Communication failures are reported through the unit's error state, not a return
            // value, so the state is checked after each call. Any value other than the enum
            // default counts as an error.
            if (Program.KMUnit[unitNo].AbnormalState.errState !=
                            default(Library.Common.Communications.CommunicationConfig.ErrState))
            {
                this.Cursor = Cursors.Default;
                this.DispMsg(KM100DLG_MSG_EXTRACT_LOGDATA_ERR_MSG_ID);
                return false;
            }


            //ログデータ抽出を行う
            Program.CommManager.ExecInterruptExtract(unitNo, Library.Common.Communications.CommunicationConfig.ProcessNo.Interrupt11);
            if(Program.KMUnit[unitNo].AbnormalState.errState !=
                            default(Library.Common.Communications.CommunicationConfig.ErrState))
            {
                this.Cursor = Cursors.Default;
                this.DispMsg(KM100DLG_MSG_EXTRACT_LOGDATA_ERR_MSG_ID);
                return false;
            }

            this.uiKMLogData = this.GetUIKMLogData();

            // From here on the table has at least one row, so the min/max loop below always
            // assigns both bounds.
            if (this.uiKMLogData.Tables[0].Rows.Count == 0)
            {
                this.DispMsg(KM100DGL_MSG_NO_EXISTS_EXTRACT_DATA_MSG_ID);
                return false;

            }

            //抽出期間を設定する。
            {
                string dayFormat = Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString();
                // minDate starts at MaxValue and maxDate at MinValue so the first row sets both.
                // Rows dated 05/03, 05/08 and 05/01 give minDate 05/01 and maxDate 05/08.
                minDate = DateTime.MaxValue;
                maxDate = DateTime.MinValue;
                foreach (DataRow row in uiKMLogData.Tables[0].Rows)
                {
                    DateTime rowDate = DateTime.ParseExact(row[0].ToString(), dayFormat, null);
                    if (rowDate < minDate)
                    {
                        minDate = rowDate;
                    }
                    if (rowDate > maxDate)
                    {
                        maxDate = rowDate;
                    }
                }
                dtpStart.Value = minDate;
                dtpEnd.Value = maxDate;
            }

            //抽出可能データラベルの初期化
            Library.Common.Utility.ResourceData resource = Library.Common.Utility.LanguageDefineStorage.GetInstance().GetResource(KM100DLG_LBL_ABSTRACT_RES_ID);
            this.lblAbstract.Font = new System.Drawing.Font(resource.Font, this.lblAbstract.Font.Size);
            // The resource text may use placeholders {0} to {3}: unit number, unit name, first
            // date and last date. A higher index throws FormatException.
            string abstractLabel = string.Format(resource.Value, UnitNo, UnitName,
                                        minDate.ToString(Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString()),
                                        maxDate.ToString(Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString()));
            this.lblAbstract.Text = abstractLabel;

            this.Cursor = Cursors.Default;
            return true;
        }
    }
}

#pragma warning restore 1591
