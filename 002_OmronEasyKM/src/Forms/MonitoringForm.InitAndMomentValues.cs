/*
 * Builds and switches the two tabs of a monitoring form: a tab of live per-unit values and a tab
 * of history trend charts. The constructor loads the date format; InitForm then fills both tabs'
 * combo boxes from tables in Program.SettingData. InitdtMomentWorkTable creates dtMomentWork,
 * holding one display control per unit or per circuit. CollectMomentValueDisplayUnit sets each
 * row's Visible flag for the selected group, and PlacementMomentValueCtrl puts those controls on
 * the panel. ActivateFlashTab and ActivateHistricalTab run when a tab becomes active. On the first
 * activation they do the full setup, and later they only refresh. The live tab also aligns its
 * refresh timer to the next measurement-cycle boundary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Omron.EasyKM.Library.Common.Utility;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Communications;
using System.Threading;
using System.Drawing.Printing;
using System.Globalization;


namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// <para>クラス名　　　　 ： システムモニタフォーム</para>
    /// <br>---説明---------------------------------------</br>
    /// <br>機能概要           : リアルタイムで取得したモーメント値を確認する</br>
    /// <br>---補足---------------------------------------</br>
    /// <br>管理番号           : 3.0.0</br>
    /// </summary>
    public partial class MonitoringForm : KMFormBase
    {
        private Color MONITORING_HISTRICAL_COLOR_FLASH = Color.Red;                                 /**< 瞬時値色定義 */
        private Color MONITORING_HISTRICAL_COLOR_VOLTAGE1 = Color.Green;                            /**< 電圧1色定義 */
        private Color MONITORING_HISTRICAL_COLOR_VOLTAGE2 = Color.Yellow;                           /**< 電圧2色定義 */
        private Color MONITORING_HISTRICAL_COLOR_VOLTAGE3 = Color.Red;                              /**< 電圧3色定義 */                                                
        private Color MONITORING_HISTRICAL_COLOR_ELECTRICITY1 = Color.Green;                        /**< 電流1色定義 */
        private Color MONITORING_HISTRICAL_COLOR_ELECTRICITY2 = Color.Yellow;                       /**< 電流2色定義 */                                                
        private Color MONITORING_HISTRICAL_COLOR_ELECTRICITY3 = Color.Red;                          /**< 電流3色定義 */                                                
        private Color MONITORING_HISTRICAL_COLOR_INVALIDPOWER = Color.Red;                          /**< 無効電力定義 */                                                
        private Color MONITORING_HISTRICAL_COLOR_POWERFACTOR = Color.Red;                           /**< 力率電力定義 */  
        /// <summary>
        /// First-activation flags for the two tabs; while true, activating a tab does its full
        /// setup instead of a plain refresh.
        /// </summary>
        bool bInitActiveFlash = true;
        bool bInitActiveHistrical = true;

        /// <summary>
        /// Measurement item used by the history chart; it starts as NotSelect until an item is
        /// chosen.
        /// </summary>
        private MeasItem ChartMeasItem = MeasItem.NotSelect;
        private DateTime dtCharDate = DateTime.Now;
        private DateTime dScrollpos = DateTime.Now;

        private List<Bitmap> ptrQueue = new List<Bitmap>();

        /// <summary>
        /// Units used by the lock handling; LockStateChange does nothing while this list is empty.
        /// </summary>
        private List<ShortUnitInfo> shortUnitList = new List<ShortUnitInfo>();

        private string beforeZctNo = string.Empty;

        /// <summary>
        /// 初期化
        /// </summary>
        public MonitoringForm()
        {
            // The thread's formatting culture is copied into the UI culture before
            // InitializeComponent, so that localized form resources load in the same culture that
            // formats numbers and dates.
            System.Globalization.CultureInfo culture;
            culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;

            InitializeComponent();

            // All later reads of the setting tables go through Program.SettingData, so this form
            // sees the same in-memory tables as the rest of the program.
            this.KMInf = Program.SettingData.KMInf;

            // The date picker's custom format comes from the first row of APP_SETTINGS; without
            // that table the designer's format stays.
            if (Program.SettingData.KMInf.Tables["APP_SETTINGS"] != null) {
                this.dtpDate.CustomFormat = Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString();
            }
        }


        /// <summary>
        /// ロック状態の変更
        /// </summary>
        public override void LockStateChange()
        {
            // Only acts once the short graph has been set up, and never with an empty unit list,
            // since the combo would have no selected row to read.
            if (this.bInitShortGraph) {
                if (this.shortUnitList.Count == 0) {
                    return;
                }
                // The parent must be a MainForm, because its IsSetupLock property decides whether
                // editing is allowed.
                MainForm form = (MainForm)this.ParentForm;
                if (form.IsSetupLock) {
                    this.txtShortJudgeBaseValue.Enabled = false;
                    this.btnShortSetting.Enabled = false;
                    // When locked, the judge-value text box is reset to the stored value of the
                    // selected row, so any edit that was typed but not saved is dropped.
                    DataRowView rowView = (DataRowView)this.cmbShortZctNo.SelectedItem;
                    this.txtShortJudgeBaseValue.Text = rowView[ZCT_TERMINAL_INFO_COL_SHORT_JUDGE_VALUE].ToString();
                } else {
                    // When unlocked, only the two controls are enabled again; the text keeps
                    // whatever value it had.
                    this.txtShortJudgeBaseValue.Enabled = true;
                    this.btnShortSetting.Enabled = true;
                }
            }
        }

        #region 瞬時値タブ

        /// <summary>
        /// モーメント値表示ユニット情報格納テーブル初期化
        /// </summary>
        private void InitdtMomentWorkTable()
        {
            // Each row pairs a display control with its latest value, its communication state and
            // whether the current group shows it; rows are added in unit order and then circuit
            // order, and that order becomes the panel order.
            dtMomentWork = new DataTable();
            dtMomentWork.Columns.Add(MONITORING_DATASOURCE_COLUMN_NAME_CONTROL, typeof(KMMomentValueDisplay));
            dtMomentWork.Columns.Add(MONITORING_DATASOURCE_COLUMN_NAME_MOMENTVALUE, typeof(Decimal));
            dtMomentWork.Columns.Add(MONITORING_DATASOURCE_COLUMN_NAME_STATUS, typeof(CommunicationConfig.ErrState));
            dtMomentWork.Columns.Add(MONITORING_DATASOURCE_COLUMN_NAME_VISIBLE, typeof(bool));
            // Resource texts and fonts are fetched once here and then copied into every control
            // created below.
            ResourceData errStr = GetResource(MONITORING_RESOURCEID_FLASH_VALUE_COMMABNORMAL);
            ResourceData strTarget = GetResource(MONITORING_RESOURCEID_FLASH_LABEL_TARGET);
            ResourceData strNamePrefix = GetResource(MONITORING_RESOURCEID_FLASH_LABEL_NAMEPREFIX);
            ResourceData strTerminalNamePrefix = GetResource(MONITORING_RESOURCEID_FLASH_LABEL_TERMINAL_NAMEPREFIX);
            ResourceData strToolTipPrefix = GetResource(MONITORING_RESOURCEID_FLASH_LABEL_NAMEPREFIX);

            // Without a UNIT_NAME table the work table stays empty, so the live tab shows no
            // controls.
            if (Program.SettingData.KMInf.Tables["UNIT_NAME"] == null) { return; }

            // Each of these tables has a single row, and each column position stands for one unit,
            // so column i of every table describes the same unit i+1.
            object[] objUnitNames = Program.SettingData.KMInf.Tables["UNIT_NAME"].Rows[0].ItemArray;
            object[] objUnitObj = Program.SettingData.KMInf.Tables["OBJECT"].Rows[0].ItemArray;
            object[] objTargets = Program.SettingData.KMInf.Tables["TARGET"].Rows[0].ItemArray;
            object[] objTermUse = Program.SettingData.KMInf.Tables["TERMINAL_USE"].Rows[0].ItemArray;
            
            // unitIndex is incremented exactly once on every path through the loop, so it always
            // equals UnitNameIndex when it is used.
            int unitIndex = 0;
            for (int UnitNameIndex = 0; UnitNameIndex < objUnitNames.Length; UnitNameIndex++) {
                // The OBJECT cell must parse as an integer; zero means the unit is not measured
                // and gets no display row.
                bool bUnitObj = ((int.Parse((string)objUnitObj[unitIndex])) == 0 ? false : true);
                if (!bUnitObj) { unitIndex++; continue; }
                string sTarget = (string)objTargets[unitIndex];

                bool bLineUpFlag = false;
                DataRow row = Program.SettingData.KMInf.Tables["UNIT_KIND"].Rows[0];
                // The UNIT_KIND cell holds a model number; an empty cell skips the unit, and a
                // non-empty one is looked up in the Data table of KMLineUp.
                string sKtypeNo = row[unitIndex].ToString();
                if (string.IsNullOrEmpty(sKtypeNo)) { unitIndex++; continue; }
                DataView dvUnitModel = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
                dvUnitModel.RowFilter = string.Format("{0}='{1}'", "No", sKtypeNo);
                // The filter must match at least one row, because the first match is read directly
                // for Type and Data_Id.
                string strModelType = dvUnitModel[0]["Type"].ToString();
                string strDataID    = dvUnitModel[0]["Data_Id"].ToString();
  
                // Model types "1" and "2" get one display row per active circuit; every other type
                // gets a single row for the whole unit.
                if (strModelType == "1" || strModelType == "2") { bLineUpFlag = true; }

                if (bLineUpFlag) {
                    // 4ch、6chユニットの場合 -> CT端子情報取得（全CT回路数作成）
                    DataTable dtCT = AppCommon.GetTerminalList(UnitNameIndex + 1, AppCommon.TerminalKind.CT, AppCommon.TerminalExtractKind.Effective);
                    foreach (DataRow dr in dtCT.Rows) {
                        // Terminals whose Use column is "0" get no display row.
                        if (dr["Use"].ToString() == "0") { continue; }
                        KMMomentValueDisplay momentValueCtrl = new KMMomentValueDisplay();
                        momentValueCtrl.UnitNo = UnitNameIndex + 1;
                        momentValueCtrl.UnitName = (string)objUnitNames[UnitNameIndex];
                        momentValueCtrl.NamePrefix = strNamePrefix.Value;
                        momentValueCtrl.NameFontName = strNamePrefix.Font;
                        momentValueCtrl.CircuitNo = int.Parse(dr["No"].ToString());
                        // A blank terminal name falls back to the language resource named by the
                        // terminal's NoId column.
                        momentValueCtrl.TerminalName = string.IsNullOrEmpty(dr["Name"].ToString()) ? LanguageDefineStorage.GetInstance().GetResource(dr["NoId"].ToString()).Value : dr["Name"].ToString();
                        momentValueCtrl.TerminalNamePrefix = strTerminalNamePrefix.Value;
                        momentValueCtrl.TerminalNameFontName = strTerminalNamePrefix.Font;
                        momentValueCtrl.Measurement = bUnitObj;
                        // For circuit models, the TARGET cell is a comma-separated list with one
                        // entry per circuit in circuit order.
                        List<string> lstTarget = sTarget.Split(',').ToList<string>();

                        decimal dTempTarget = 0;
                        // Circuit N takes list entry N-1. For example, with "10,,2.5": circuit 1
                        // gets target 10, circuit 2 has an empty entry so TryParse fails and it
                        // has no target, circuit 3 gets 2.5, and circuit 4 is past the list's 3
                        // entries so it has no target.
                        if (lstTarget.Count >= momentValueCtrl.CircuitNo && decimal.TryParse(lstTarget[momentValueCtrl.CircuitNo - 1], out dTempTarget)) {
                            momentValueCtrl.Target = true;
                            momentValueCtrl.TargetValue = dTempTarget;
                        } else {
                            momentValueCtrl.Target = false;
                        }
                        momentValueCtrl.TargetTitle = strTarget.Value;
                        momentValueCtrl.TargetFontName = strTarget.Font;
                        momentValueCtrl.ErrorString = errStr.Value;
                        momentValueCtrl.MomentFontName = errStr.Font;
                        momentValueCtrl.ToolTipPrefix = strToolTipPrefix.Value;
                        momentValueCtrl.ToolTipFontName = strToolTipPrefix.Font;

                        // New rows start at value 0, in NotComplete state, and hidden; nothing
                        // shows until CollectMomentValueDisplayUnit sets Visible.
                        DataRow newRow = dtMomentWork.NewRow();
                        newRow[MONITORING_DATASOURCE_COLUMN_NAME_CONTROL] = momentValueCtrl;
                        newRow[MONITORING_DATASOURCE_COLUMN_NAME_MOMENTVALUE] = new Decimal(0);
                        newRow[MONITORING_DATASOURCE_COLUMN_NAME_STATUS] = CommunicationConfig.ErrState.NotComplete;
                        newRow[MONITORING_DATASOURCE_COLUMN_NAME_VISIBLE] = false;

                        dtMomentWork.Rows.Add(newRow);
                    }
                    unitIndex++;
                } else {
                    // CircuitNo is not set for a whole-unit control; the grouping key in
                    // CollectMomentValueDisplayUnit uses the unit-only form when CircuitNo is 0.
                    KMMomentValueDisplay momentValueCtrl = new KMMomentValueDisplay();
                    momentValueCtrl.UnitNo = UnitNameIndex + 1;
                    momentValueCtrl.UnitName = (string)objUnitNames[UnitNameIndex];
                    momentValueCtrl.NamePrefix = strNamePrefix.Value;
                    momentValueCtrl.NameFontName = strNamePrefix.Font;
                    momentValueCtrl.Measurement = bUnitObj;
                    // For a whole unit, the TARGET cell is a single number; it is read with
                    // decimal.Parse, so a non-empty cell must be numeric text in the current
                    // culture.
                    if (sTarget.Length > 0) {
                        momentValueCtrl.Target = true;
                        momentValueCtrl.TargetValue = decimal.Parse(sTarget);
                    } else {
                        momentValueCtrl.Target = false;
                    }
                    momentValueCtrl.TargetTitle = strTarget.Value;
                    momentValueCtrl.TargetFontName = strTarget.Font;
                    momentValueCtrl.ErrorString = errStr.Value;
                    momentValueCtrl.MomentFontName = errStr.Font;
                    momentValueCtrl.ToolTipPrefix = strToolTipPrefix.Value;
                    momentValueCtrl.ToolTipFontName = strToolTipPrefix.Font;

                    DataRow newRow = dtMomentWork.NewRow();
                    newRow[MONITORING_DATASOURCE_COLUMN_NAME_CONTROL] = momentValueCtrl;
                    newRow[MONITORING_DATASOURCE_COLUMN_NAME_MOMENTVALUE] = new Decimal(0);
                    newRow[MONITORING_DATASOURCE_COLUMN_NAME_STATUS] = CommunicationConfig.ErrState.NotComplete;
                    newRow[MONITORING_DATASOURCE_COLUMN_NAME_VISIBLE] = false;

                    dtMomentWork.Rows.Add(newRow);
                    unitIndex++;
                }
            }
        }


        #endregion

        #region 履歴タブ

        #endregion
        
        #region 未分類
        /// <summary>
        /// 画面初期化
        /// </summary>
        private void InitForm()
        {
            /* タブタイトル初期化 */
            SetCtrlLabel(this.tabMonitoring.TabPages[0], MONITORING_RESOURCEID_FLASH_TABTITLE);
            // Tab titles are set first, and then each tab's own controls are initialized in turn.
            SetCtrlLabel(this.tabMonitoring.TabPages[1], MONITORING_RESOURCEID_HISTRICAL_TABTITLE);
            InitFlashTab();
            InitHISTRICALTrendTab();
        }
        
        /// <summary>
        /// 瞬時値タブ初期化
        /// </summary>
        private void InitFlashTab()
        {
            // The live tab's group combo is built from a new table with a display key, a name and
            // a group number.
            SetCtrlLabel(this.lblGroupNoFlash, MONITORING_RESOURCEID_FLASH_LABEL_GROUPNO);

            DataTable dtGroupNo;
            dtGroupNo = new DataTable();

            dtGroupNo.Columns.Add(MONITORING_DATASOURCE_COLUMN_NAME_KEY, typeof(string));
            dtGroupNo.Columns.Add("Name", typeof(string));
            dtGroupNo.Columns.Add("No", typeof(int));

            // The first row has an empty key and number 0; CollectMomentValueDisplayUnit treats
            // group 0 as "show every unit".
            DataRow newRow = dtGroupNo.NewRow();

            newRow[MONITORING_DATASOURCE_COLUMN_NAME_KEY] = "";
            newRow["Name"]                   = "";
            newRow["No"]                  = 0;

            dtGroupNo.Rows.Add(newRow);

            if (Program.SettingData.KMInf.Tables["GROUP_NAME"] != null) {

                // Each non-empty column of the single GROUP_NAME row becomes one group, keyed by
                // its 1-based position as two digits; for example, column index 2 becomes "03"
                // with number 3.
                DataRow drGroup = Program.SettingData.KMInf.Tables["GROUP_NAME"].Rows[0];
                for (int groupIndex = 0; groupIndex < drGroup.Table.Columns.Count; groupIndex++) {
                    if ((string)drGroup[groupIndex] != string.Empty) {
                        newRow = dtGroupNo.NewRow();
                        newRow[MONITORING_DATASOURCE_COLUMN_NAME_KEY] = string.Format("{0:D2}", (groupIndex + 1));
                        newRow["Name"] = (string)drGroup[groupIndex];
                        newRow["No"] = (groupIndex + 1);
                        dtGroupNo.Rows.Add(newRow);
                    }
                }
            }

            // The final row has the "unregistered" label and number -1;
            // CollectMomentValueDisplayUnit then shows only units that belong to no group.
            ResourceData crGroup = default(ResourceData);
            crGroup = LanguageDefineStorage.GetInstance().GetResource(MONITORING_RESOURCEID_FLASH_VALUE_UNREGISTERED);
            newRow = dtGroupNo.NewRow();
            newRow[MONITORING_DATASOURCE_COLUMN_NAME_KEY] = crGroup.Value;
            newRow["Name"]   = "";
            newRow["No"]  = -1;
            dtGroupNo.Rows.Add(newRow);

            // Items must be cleared before DataSource is assigned, because a data-bound combo does
            // not allow its Items to be changed directly.
            cmbGroupNoFlash.Items.Clear();
            cmbGroupNoFlash.DataSource = dtGroupNo;
            cmbGroupNoFlash.DisplayMember = MONITORING_DATASOURCE_COLUMN_NAME_KEY;

            SetCtrlLabel(this.chkAlarm, MONITORING_RESOURCEID_FLASH_LABEL_ALARM);

            // 表示するユニット選択
            int iSetNum = 0;
            // The loop finds the row whose number matches nCurrentFlashGroup; if none matches,
            // iSetNum stays 0 and the "all units" row is chosen.
            int iLoopCount = 0;
            // 表示するユニットを探して設定
            foreach (var item in cmbGroupNoFlash.Items) {
                newRow = ((DataRowView)item).Row;

                if ((int)newRow["No"] == nCurrentFlashGroup)
                {
                    iSetNum = iLoopCount;
                    break;
                }
                iLoopCount++;
            }
            // Setting the index to -1 first means the next assignment always changes the index, so
            // the selection-changed handling runs even when the same group is already selected.
            cmbGroupNoFlash.SelectedIndex = -1;
            cmbGroupNoFlash.SelectedIndex = iSetNum;
        }

        /// <summary>
        /// 履歴トレンドタブ初期化
        /// </summary>
        private void InitHISTRICALTrendTab()
        {

            // The ValueChanged handler is detached while the allowed date range is applied, so
            // limiting the picker does not trigger a chart reload; it is attached again right
            // after.
            this.dtpDate.ValueChanged -= new System.EventHandler(this.dtpDate_ValueChanged);

            // ファイル保存期間の設定
            AppCommon.SetFileSavePeriod(dtpDate);

            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);

            // The unit radio button shows the unit selectors and hides the group selectors; the
            // group radio button does the reverse.
            if (rdoUnit.Checked) {
                lblUnitNo.Visible = true;
                cmbUnitNo.Visible = true;
                lblUnitName.Visible = true;
                lblGroupNoHistrical.Visible = false;
                cmbGroupNoHistrical.Visible = false;
                lblGroupNameHistrical.Visible = false;
            } else {
                lblUnitNo.Visible = false;
                cmbUnitNo.Visible = false;
                lblUnitName.Visible = false;
                lblGroupNoHistrical.Visible = true;
                cmbGroupNoHistrical.Visible = true;
                lblGroupNameHistrical.Visible = true;
            }
            // The circuit selectors start hidden whichever mode is chosen.
            lblCircuitNo.Visible = false;
            cmbCircuitNo.Visible = false;
            lblInputTerminalName.Visible = false;


            // 測定ユニット情報なしの場合は設定しない
            if (Program.SettingData.KMInf.Tables["UNIT_NAME"] == null) {
                // Without unit names, every history control is disabled and the combos are left
                // unfilled.
                rdoUnit.Enabled = false;
                rdoGroup.Enabled = false;
                this.btnDatePrev.Enabled = false;
                this.btnDateNext.Enabled = false;
                this.dtpDate.Enabled = false;
                this.cmbUnitNo.Enabled = false;
                this.lblUnitName.Visible = false;
                this.cmbCircuitNo.Enabled = false;
                this.cmbItem.Enabled = false;
                this.chkAutoReflesh.Enabled = false;
                this.btnCopy.Enabled = false;
                this.btnPrint.Enabled = false;
                this.btnLatest.Enabled = false;
                return;
            }

            SetCtrlLabel(this.lblUnitNo, MONITORING_RESOURCEID_HISTRICAL_UNITNO);

            DataTable dtUnit = null;
            dtUnit = new DataTable();

            dtUnit.Columns.Add(MONITORING_DATASOURCE_COLUMN_NAME_KEY, typeof(string));
            dtUnit.Columns.Add("Name", typeof(string));
            dtUnit.Columns.Add("No", typeof(int));

            DataRow newRow = dtUnit.NewRow();

            // A unit is listed only if it has a non-empty name and its OBJECT cell reads exactly
            // "1"; as in the live tab, column positions in each table map to unit numbers.
            object[] objUnitNames = Program.SettingData.KMInf.Tables["UNIT_NAME"].Rows[0].ItemArray;
            for (int UnitNameIndex = 0; UnitNameIndex < objUnitNames.Length; UnitNameIndex++) {
                if (((string)objUnitNames[UnitNameIndex]).Length != 0 &&
                    Program.SettingData.KMInf.Tables["OBJECT"].Rows[0][UnitNameIndex].ToString() == "1") {
                    DataRow row = Program.SettingData.KMInf.Tables["UNIT_KIND"].Rows[0];
                    string sKtypeNo = row[UnitNameIndex].ToString(); 
                    DataView dvUnitModel;
                    dvUnitModel = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
                    // The model lookup expects a matching row in the Data table, because row 0 of
                    // the filtered view is read directly.
                    dvUnitModel.RowFilter = string.Format("{0}='{1}'", "No", sKtypeNo);
                    string strModelType = dvUnitModel[0]["Type"].ToString();

                    if (strModelType == "1" || strModelType == "2") {
                        // 4ch、6chユニットの場合 -> CT端子情報取得（全CT回路数作成）
                        DataTable dtCT = AppCommon.GetTerminalList(UnitNameIndex + 1, AppCommon.TerminalKind.CT, AppCommon.TerminalExtractKind.Effective);
                        // Circuit models are listed only when at least one terminal has Use set to
                        // "1", so a unit with no active circuits never appears in the history unit
                        // list.
                        DataRow[] drCT = dtCT.Select(string.Format("{0}='{1}'", "Use", "1"));

                        // 有効な回路が一つでもある場合は、ユニット情報に追加
                        if (drCT.Length != 0) {
                            newRow = dtUnit.NewRow();
                            newRow[MONITORING_DATASOURCE_COLUMN_NAME_KEY] = string.Format("{0:D2}", (UnitNameIndex + 1));
                            newRow["Name"]   = (string)objUnitNames[UnitNameIndex];
                            newRow["No"]  = (UnitNameIndex + 1);
                            dtUnit.Rows.Add(newRow);
                        }
                    }else{
                        newRow = dtUnit.NewRow();
                        newRow[MONITORING_DATASOURCE_COLUMN_NAME_KEY] = string.Format("{0:D2}", (UnitNameIndex + 1));
                        newRow["Name"]   = (string)objUnitNames[UnitNameIndex];
                        newRow["No"]  = (UnitNameIndex + 1);
                        dtUnit.Rows.Add(newRow);
                    }
                }
            }

            // The handler is detached while the combo is rebound, so assigning DataSource cannot
            // run the unit-change logic against a half-built state.
            this.cmbUnitNo.SelectedIndexChanged -= new System.EventHandler(this.cmbUnitNo_SelectedIndexChanged);

            this.cmbUnitNo.Items.Clear();
            this.cmbUnitNo.DataSource = dtUnit;
            this.cmbUnitNo.DisplayMember = MONITORING_DATASOURCE_COLUMN_NAME_KEY;

            SetCtrlLabel(this.lblUnitName, MONITORING_RESOURCEID_HISTRICAL_UNITNANE);
            // After binding, the first listed unit is selected and its number is kept in
            // nCurrentHistricalUnit; with no units the name label and its tooltip are blanked.
            if (cmbUnitNo.Items.Count > 0) {
                DataRow dr = ((DataRowView)cmbUnitNo.SelectedItem).Row;
                nCurrentHistricalUnit = int.Parse(dr["No"].ToString());
            } else {
                this.lblUnitName.Text = string.Empty;
                this.ttipMonitoring.SetToolTip(this.lblUnitName, string.Empty);
            }
            this.cmbUnitNo.SelectedIndexChanged += new System.EventHandler(this.cmbUnitNo_SelectedIndexChanged);

            SetCtrlLabel(this.lblGroupNoHistrical, MONITORING_RESOURCEID_HISTRICAL_GROUPNO);

            DataTable dtGroup = null;
            dtGroup = new DataTable();

            dtGroup.Columns.Add(MONITORING_DATASOURCE_COLUMN_NAME_KEY, typeof(string));
            dtGroup.Columns.Add("Name", typeof(string));
            dtGroup.Columns.Add("No", typeof(int));
            
            // Unlike the live tab, this group list has no "all" or "unregistered" entries; it
            // lists only named groups, keyed by their 1-based position.
            DataRow drGroup = Program.SettingData.KMInf.Tables["GROUP_NAME"].Rows[0];
            for (int groupIndex = 0; groupIndex < drGroup.Table.Columns.Count; groupIndex++) {
                if (((string)drGroup[groupIndex]).Length != 0) {
                    newRow = dtGroup.NewRow();
                    newRow[MONITORING_DATASOURCE_COLUMN_NAME_KEY] = string.Format("{0:D2}", (groupIndex + 1));
                    newRow["Name"]   = (string)drGroup[groupIndex];
                    newRow["No"]  = (groupIndex + 1);
                    dtGroup.Rows.Add(newRow);
                }
            }

            this.cmbGroupNoHistrical.SelectedIndexChanged -= new System.EventHandler(this.cmbGroupNoHistrical_SelectedIndexChanged);
            
            this.cmbGroupNoHistrical.Items.Clear();
            this.cmbGroupNoHistrical.DataSource = dtGroup;
            this.cmbGroupNoHistrical.DisplayMember = MONITORING_DATASOURCE_COLUMN_NAME_KEY;

            SetCtrlLabel(this.lblGroupNameHistrical, MONITORING_RESOURCEID_HISTRICAL_GROUPNAME);
            // As with units, the first group is selected and its number is kept in
            // nCurrentHistricalGroup; an empty list blanks the name label and its tooltip.
            if (cmbGroupNoHistrical.Items.Count > 0) {
                DataRow dr = ((DataRowView)cmbGroupNoHistrical.SelectedItem).Row;
                nCurrentHistricalGroup = int.Parse(dr["No"].ToString());
            } else {
                this.lblGroupNameHistrical.Text = string.Empty;
                this.ttipMonitoring.SetToolTip(this.lblGroupNameHistrical, string.Empty);
            }
            this.cmbGroupNoHistrical.SelectedIndexChanged += new System.EventHandler(this.cmbGroupNoHistrical_SelectedIndexChanged);

            DataTable dtItem = null;
            dtItem = new DataTable();

            // These columns are added without a type, so they are string columns, and the MeasItem
            // numbers below are stored as text.
            dtItem.Columns.Add(MONITORING_DATASOURCE_COLUMN_NAME_KEY);
            dtItem.Columns.Add("No");

            DataRow newItemRow = dtItem.NewRow();
            // The five items are added in a fixed order: Flash, Voltage, Electricity, InvalidPower
            // and PowerFactor; the first one becomes the default selection.
            newItemRow["No"] = (int)MeasItem.Flash;
            newItemRow[MONITORING_DATASOURCE_COLUMN_NAME_KEY] = LanguageDefineStorage.GetInstance().GetResource(MONITORING_RESOURCEID_HISTRICAL_FLASH).Value;
            dtItem.Rows.Add(newItemRow);

            newItemRow = dtItem.NewRow();
            newItemRow["No"] = (int)MeasItem.Voltage;
            newItemRow[MONITORING_DATASOURCE_COLUMN_NAME_KEY] = LanguageDefineStorage.GetInstance().GetResource(MONITORING_RESOURCEID_HISTRICAL_VOLTAGE).Value;
            dtItem.Rows.Add(newItemRow);

            newItemRow = dtItem.NewRow();
            newItemRow["No"] = (int)MeasItem.Electricity;
            newItemRow[MONITORING_DATASOURCE_COLUMN_NAME_KEY] = LanguageDefineStorage.GetInstance().GetResource(MONITORING_RESOURCEID_HISTRICAL_ELECTRICITY).Value;
            dtItem.Rows.Add(newItemRow);

            newItemRow = dtItem.NewRow();
            newItemRow["No"] = (int)MeasItem.InvalidPower;
            newItemRow[MONITORING_DATASOURCE_COLUMN_NAME_KEY] = LanguageDefineStorage.GetInstance().GetResource(MONITORING_RESOURCEID_HISTRICAL_INVALIDPOWER).Value;
            dtItem.Rows.Add(newItemRow);

            newItemRow = dtItem.NewRow();
            newItemRow["No"] = (int)MeasItem.PowerFactor;
            newItemRow[MONITORING_DATASOURCE_COLUMN_NAME_KEY] = LanguageDefineStorage.GetInstance().GetResource(MONITORING_RESOURCEID_HISTRICAL_POWERFACTOR).Value;
            dtItem.Rows.Add(newItemRow);

            // The item list is kept in histricalMeasItem as a DataView, and the combo is bound to
            // that view rather than to the table.
            histricalMeasItem = new DataView(dtItem);
            
            this.cmbItem.SelectedIndexChanged -= new System.EventHandler(this.cmbItem_SelectedIndexChanged);
            
            this.cmbItem.Items.Clear();
            this.cmbItem.DataSource = histricalMeasItem;
            this.cmbItem.DisplayMember = MONITORING_DATASOURCE_COLUMN_NAME_KEY;
            
            this.cmbItem.SelectedIndexChanged += new System.EventHandler(this.cmbItem_SelectedIndexChanged);

            SetCtrlLabel(this.chkAutoReflesh, MONITORING_RESOURCEID_HISTRICAL_AUTOREFLESH);
            SetCtrlLabel(this.btnPrint, MONITORING_RESOURCEID_HISTRICAL_PRINT);
            SetCtrlLabel(this.btnCopy, "IDE20027");
            // Copy starts disabled; this method never enables it.
            this.btnCopy.Enabled = false;

            // The first trend is loaded only when at least one unit is listed; otherwise every
            // history control, including the group combo, is disabled.
            if (cmbUnitNo.Items.Count > 0) {
                SelectHistricalTrendUnit(true);
            } else {
                // ユニット・グループが1件も登録無い場合はボタンを使用不可にする
                rdoUnit.Enabled = false;
                rdoGroup.Enabled = false;
                this.btnDatePrev.Enabled = false;
                this.btnDateNext.Enabled = false;
                this.dtpDate.Enabled = false;
                this.cmbUnitNo.Enabled = false;
                this.cmbCircuitNo.Enabled = false;
                this.cmbItem.Enabled = false;
                this.cmbGroupNoHistrical.Enabled = false;
                this.chkAutoReflesh.Enabled = false;
                this.btnCopy.Enabled = false;
                this.btnPrint.Enabled = false;
                this.btnLatest.Enabled = false;
            }
            
            // With units but no named groups, only the group mode is disabled, so the unit mode
            // stays usable.
            if(cmbGroupNoHistrical.Items.Count < 1 && cmbUnitNo.Items.Count > 0)
            {
                // グループ登録なしの場合の対応
                rdoGroup.Enabled = false;
            }
        }

        /// <summary>
        /// 瞬時値タブアクティブ
        /// </summary>
        private void ActivateFlashTab(ref bool bInitActiveFlash)
        {
            // StopReflesh runs before anything else, so leaving the history tab stops its refresh
            // before the live tab starts work.
            StopReflesh();
            
            if (!this.chkAlarm.Checked) {
                // Alarm monitoring is restarted only while the alarm check box is clear, and it is
                // passed whether this is the first activation.
                AlertStart(bInitActiveFlash);//警報監視中断
            }
                        
            // The bool is passed by ref, so setting it false at the end also clears the caller's
            // flag, and the next activation takes the lighter path.
            if (bInitActiveFlash) {
                // The timer is stopped before the controls are rebuilt, so no tick can run while
                // the panel is only half filled.
                timFlashInterval.Stop();
                
                PlacementMomentValueCtrl();            // 表示グループ変更時のみ
                UpdateMomentValue(true);                // 表示グループ変更時のみ、ユニット情報なし場合は更新なしのため、初回表示前に実値をSetすること
                UpdateAlertStatus();
                
                // MONI_CYCLE is the cycle length in seconds. The first tick is aimed 5 seconds
                // after the next multiple of the cycle, counted from DateTime.MinValue, with
                // milliseconds cut off. For example, with a 60 second cycle at 12:00:37.250, iMod
                // is 37 and iAdjust is 23. The target is 12:01:05.000, so the interval is 27750
                // ms.
                int iInterval = int.Parse(Program.SettingData.KMNet.Tables["BASE"].Rows[0]["MONI_CYCLE"].ToString());
                DateTime dtNow = DateTime.Now;
                TimeSpan tsNow = new TimeSpan(dtNow.Ticks);
                int iMod = (int)(tsNow.TotalSeconds % iInterval);
                int iAdjust = iInterval - iMod;
                DateTime dtNextTime = dtNow.AddSeconds(iAdjust + 5);
                dtNextTime = dtNextTime.AddMilliseconds(dtNextTime.Millisecond * -1);
                int iTimerInterval = (int)(dtNextTime - dtNow).TotalMilliseconds;
                
                // If the current time is already exactly on a boundary, the target is more than
                // one cycle away, so one cycle is taken off. For example, at 12:00:00.400 with a
                // 60 second cycle the target is first 12:01:05.000, which is 64600 ms away, and
                // this reduces it to 4600 ms, so the tick comes at 12:00:05.
                if ((iTimerInterval / 1000) >= iInterval) {
                    iTimerInterval = iTimerInterval - (iInterval * 1000);
                }

                // A timer interval must be positive, so any result of zero or less is replaced by
                // 10 ms, which makes the first tick come almost at once.
                if (iTimerInterval <= 0) {
                    iTimerInterval = 10;
                }

                // The state and the target time are stored in fields, so the scheduled boundary is
                // still known after this method returns.
                flashState = TimerUpdateState.CheckNextInterval;
                this.flashNextTime = dtNextTime;

                this.timFlashInterval.Interval = iTimerInterval;
                this.timFlashInterval.Start();

                bInitActiveFlash = false;
            } else {
                // Later activations do not rebuild the controls or fetch values; they only redraw
                // the values already held and the alarm status.
                DisplayMomentValue();        // 非表示グループの表示更新はモーメント値のみ（Setup時にDB即更新するため）
                UpdateAlertStatus();
            }
        }

        /// <summary>
        /// 履歴トレンドタブアクティブ
        /// </summary>
        /// <param name="bInitActiveHistrical"></param>
        private void ActivateHistricalTab(ref bool bInitActiveHistrical)
        {
            // Alarm monitoring is stopped whenever the history tab becomes active.
            AlertStop(false);

            // The check reads the field this.bInitActiveHistrical, while the reset at the end
            // writes through the ref parameter.
            if (this.bInitActiveHistrical) {
                // 要求毎にデータ裏でデータ取得しておく必要なし（履歴画面が被っただけで取得されることになる）
                ShowHistricalTrendChart();
            }
            // Auto refresh is started every time this tab is activated, not only on the first
            // activation.
            StartReflesh();

            bInitActiveHistrical = false;
        }

        #endregion

        #region 共通処理

        /// <summary>
        /// コントロールのラベルを指定したリソースIDの文字に置き換える
        /// </summary>
        /// <param name="ctrl">コントロール</param>
        /// <param name="strResourceID">リソースID</param>
        private void SetCtrlLabel(Control ctrl, string strResourceID)
        {
            // The control keeps its own font size but takes its font family and text from the
            // language resource, so the layout sizes stay as designed.
            ResourceData res = GetResource(strResourceID);
            ctrl.Font = new Font(res.Font, ctrl.Font.Size);
            ctrl.Text = res.Value;
        }
        
        /// <summary>
        /// リソースIDから表示名を取得する
        /// </summary>
        /// <param name="id">リソースID</param>
        /// <returns>リソースデータ</returns>
        private ResourceData GetResource(string id)
        {
            ResourceData ret;

            ret = default(ResourceData);
            // Resources are looked up in the shared LanguageDefineStorage instance each time;
            // nothing is cached in this form.
            ret = LanguageDefineStorage.GetInstance().GetResource(id);

            return ret;
        }

        /// <summary>
        /// モーメント値表示ユニットコントロールの配置
        /// </summary>
        private void PlacementMomentValueCtrl()
        {
            // A wait cursor is shown while the panel is rebuilt and restored afterwards; an
            // exception in between would leave the wait cursor on.
            this.Cursor = Cursors.WaitCursor;

            // Controls.Clear removes the controls without disposing them, so the same control
            // objects in dtMomentWork can be added again later.
            pnlFrame.Controls.Clear();

            // Visibility is recomputed for the current group before placing, and visible controls
            // are added in the work table's order.
            CollectMomentValueDisplayUnit(this.nCurrentFlashGroup, this.dtMomentWork);

            for (int momentValueCtrlIndex = 0; momentValueCtrlIndex < dtMomentWork.Rows.Count; momentValueCtrlIndex++) {
                DataRow dr = dtMomentWork.Rows[momentValueCtrlIndex];
                if ((bool)dr[MONITORING_DATASOURCE_COLUMN_NAME_VISIBLE]) {
                    KMMomentValueDisplay momentValueCtrl = (KMMomentValueDisplay)dr[MONITORING_DATASOURCE_COLUMN_NAME_CONTROL];
                    pnlFrame.Controls.Add(momentValueCtrl);
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// モーメント値表示ユニットを取得
        /// </summary>
        /// <param name="nTargetGroup">表示対象グループ</param>
        /// <param name="dtUnit">表示対象リスト</param>
        private void CollectMomentValueDisplayUnit(int nTargetGroup, DataTable dtUnit)
        {
            // dictCheck maps each "unit" or "unit-circuit" key listed in the chosen groups to its
            // group number; only whether a key is present is used.
            Dictionary<string, int> dictCheck = new Dictionary<string, int>();

            int fromIndex = 0;
            int toIndex = 0;

            // Without a GROUPING table, no Visible flag is changed, so rows keep their previous
            // values, which are false for a freshly built table.
            if (Program.SettingData.KMInf.Tables["GROUPING"] != null) {
                object[] objGroupings = Program.SettingData.KMInf.Tables["GROUPING"].Rows[0].ItemArray;
                switch (nTargetGroup) {
                    // The range of group columns to scan is set by the target: -1 scans every
                    // column, 0 scans none because "show all" needs no lookup, and group N scans
                    // only column N-1.
                    case -1:
                        // 未登録選択のとき（全グループの登録内容を収集）
                        toIndex = objGroupings.Length;
                        break;
                    case 0:
                        break;
                    default:
                        // 特定グループ選択のとき
                        fromIndex = nTargetGroup - 1;
                        toIndex = nTargetGroup;
                        break;
                }
                for (int groupNo = fromIndex; groupNo < toIndex; groupNo++) {
                    // Each group cell is a comma-separated list of keys. For example, "01,02-03"
                    // puts whole unit 1 and circuit 3 of unit 2 in that group; empty entries are
                    // ignored.
                    string sUnitParts = (string)objGroupings[groupNo];
                    if (sUnitParts.Length > 0) {
                        string[] sParts = sUnitParts.Split(',');
                        foreach (string strParts in sParts) {
                            if (strParts.Length > 0) {
                                // A key listed in more than one group keeps the number of the last
                                // group scanned; this does not change visibility.
                                dictCheck[strParts] = groupNo + 1;
                            }
                        }
                    }
                }

                for (int unitIndex = 0; unitIndex < dtUnit.Rows.Count; unitIndex++) {
                    DataRow dr = dtUnit.Rows[unitIndex];

                    bool bVisible = false;
                    int nUnitNo = ((KMMomentValueDisplay)dr[MONITORING_DATASOURCE_COLUMN_NAME_CONTROL]).UnitNo;
                    int nCircuitNo = ((KMMomentValueDisplay)dr[MONITORING_DATASOURCE_COLUMN_NAME_CONTROL]).CircuitNo;
                    // The key is built in the same two-digit format as the grouping cells. For
                    // example, unit 2 with CircuitNo 3 gives "02-03", and unit 2 with CircuitNo 0
                    // gives "02".
                    string sUnitCircuitNo = (nCircuitNo == 0 ? nUnitNo.ToString("00") : nUnitNo.ToString("00") + "-" + nCircuitNo.ToString("00"));
                    int iDictValue = 0;
                    switch (nTargetGroup) {
                        case -1:
                            // どのグループにも登録されていないユニットを表示
                            if (!dictCheck.TryGetValue(sUnitCircuitNo, out iDictValue)) {
                                bVisible = true;
                            }
                            break;
                        case 0:
                            // 全てのユニット表示
                            bVisible = true;
                            break;
                        default:
                            // For a specific group, dictCheck holds only that group's keys, so a
                            // row is shown exactly when its key is listed in the chosen group.
                            if (dictCheck.TryGetValue(sUnitCircuitNo, out iDictValue)) {
                                bVisible = true;
                            }
                            break;
                    }

                    // Every row's flag is overwritten here, so a row hidden by a previous group
                    // becomes visible again when the new group includes it.
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_VISIBLE] = bVisible;
                }
            }
        }

        /// <summary>
        /// モーメント値の取得と更新
        /// </summary>
        /// <param name="bDisplay"></param>
        private void UpdateMomentValue(bool bDisplay)
        {
            // Each row's value is fetched first and then, if bDisplay is true, drawn; a false
            // argument refreshes the stored values without touching the screen.
            foreach (DataRow dr in dtMomentWork.Rows) {
                UpdateUnitMomentValue(dr);
                if (bDisplay) {
                    DisplayUnitMomentValue(dr);
                }
            }
        }

        /// <summary>
        /// モーメント値の表示
        /// </summary>
        private void DisplayMomentValue()
        {
            // Redraws each row from the value already stored in the work table, without fetching
            // new values.
            foreach (DataRow dr in dtMomentWork.Rows) {
                DisplayUnitMomentValue(dr);
            }
        }
        #endregion
    }
}
