/*
 * Builds and validates the tabs of an environment settings form, filling controls from the
 * DataSets under Program.SettingData. Each tab has a bool "built" flag. InitControls tears a tab
 * down only while its flag is false, then always reloads the tab from the settings and sets the
 * flag, and EditClear clears the other tabs' flags. Helper methods parse unit-number lists such as
 * "1,3-5" and remove or append entries in the GROUPING table, writing both to an
 * AbstractFileReadWriter and to a working DataSet copy so that later calls see earlier edits.
 * Other helpers collect lineup entries whose ModbusRTU column is "0", and EntryCk_NetWorkSetup
 * checks the network tab field by field, stopping at the first error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM.Forms
{
    public partial class EnvironmentSettingForm : KMFormBase
    {
        private string commTestMsgId = "MIB50001";

        /// <summary>
        /// 初期化
        /// </summary>
        public EnvironmentSettingForm()
        {
            //システム時間から言語を設定する
            System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Copying the thread culture into CurrentUICulture before InitializeComponent matters
            // because Windows Forms loads localized resources from CurrentUICulture, so this order
            // picks the control texts that match the current culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

            // The designer-generated setup runs only after the UI culture is set, so every
            // localized caption created here already uses that culture.
            InitializeComponent();

            // The form base gets the same KMInf DataSet that the tab-filling methods below read
            // from Program.SettingData.
            base.KMInf = Program.SettingData.KMInf;
        }

        #region 環境設定フォーム
        /// <summary>
        /// フォーム初期化
        /// </summary>
        private void InitForm()
        {
            // All tab flags except the application tab's are reset to false, so each of those tabs
            // goes through its teardown branch in InitControls the first time it is shown.
            blnTabNetWorkSetup = false;
            blnTabUnit = false;
            blnTabGroup = false;
            blnTabFileOutput = false;
            blnTabCommTest = false;
            blnTabTarmnalName = false;
            // A cleared EditFlg marks the form as having no pending edits at start.
            base.EditFlg = false;

            //タブ初期表示
            InitControls(CurrentTabIndex.AppSetting);
            // InitControls has already set this flag in its AppSetting case, so this assignment
            // leaves the state unchanged.
            blnTabAppSetting = true;

            // The timers are only created, wired and given their intervals here; nothing in this
            // method starts them.
            timer = new System.Windows.Forms.Timer();
            timer.Tick += new EventHandler(timer_Tick);
            timer.Interval = TIME_SLEEP;

            // A second, separate timer drives the communication-test display, with its own
            // interval constant, so it can run independently of the first timer.
            commTestExecDispTimer = new System.Windows.Forms.Timer();
            commTestExecDispTimer.Tick += new EventHandler(commTestExecDispTimer_Tick);
            commTestExecDispTimer.Interval = COMM_TEST_EXEC_DISP_TIME_SLEEP;
        }

        /// <summary>
        /// <para>タブ(コンポーネント)初期化</para>
        /// </summary>
        /// <param name="ti">タブ</param>
        private void InitControls(CurrentTabIndex ti)
        {
            // The wait cursor is restored in the finally block, so an exception thrown while a tab
            // is filled still leaves the normal cursor.
            try
            {
                this.Cursor = Cursors.WaitCursor;

                switch (ti)
                {
                    //ネットワーク設定
                    case CurrentTabIndex.NetWorkSetup:
                        // A false flag means the tab has not been built or was invalidated by
                        // EditClear, so old data sources and event subscriptions are dropped
                        // before rebuilding; a true flag skips teardown and only refreshes values.
                        if (blnTabNetWorkSetup == false)
                        {
                            //初期化
                            cmbPort.DataSource = null;
                            cmbPCSideIP.DataSource = null;
                            grpEthernet.Enabled = true;
                            grpEthernet.Enabled = false;

                            //ValueChangedイベント解除
                            if (kmEtherInfoList != null)
                            {
                                // Handlers are detached here because SetEtherInf attaches
                                // kmEtherInfo_ValueChanged again on every rebuild; delegate
                                // removal works because two delegates for the same instance method
                                // compare equal.
                                foreach (KMEtherInfomation etherInfo in kmEtherInfoList)
                                {
                                    if (etherInfo != null)
                                    {
                                        etherInfo.ValueChanged -= new EventHandler(kmEtherInfo_ValueChanged);
                                    }
                                }
                            }
                        }

                        //コンボアイテム設定
                        SetComboItems(Program.SettingData.KMInf, Program.SettingData.KMNet);

                        //各項目設定
                        SetNetInformation(Program.SettingData.KMNet);

                        // Each case sets its flag only at the end, so if an exception stops the
                        // fill part-way, the flag stays as it was and the next call repeats the
                        // teardown branch.
                        blnTabNetWorkSetup = true;
                        break;
                    //ユニット設定
                    case CurrentTabIndex.Unit:
                        // The unit case must load kmUnitItemList and kmEtherItemList before
                        // SetComboItems, because SetComboItems calls ToArray on both lists when
                        // the unit tab is selected.
                        if (blnTabUnit == false)
                        {
                            //初期化
                            cmbAllSetUnitKind.DataSource = null;
                            cmbAllSetEtherUnit.DataSource = null;
                            txtAllSetUnitName.Text = string.Empty;
                            txtUnitAreaUnit.Text = string.Empty;

                            //ValueChangedイベント解除
                            if (kmUnitInfoList != null)
                            {
                                foreach (KMUnitInfomation unitInfo in kmUnitInfoList)
                                {
                                    if (unitInfo != null)
                                    {
                                        // As with the Ethernet rows, unit rows lose their
                                        // ValueChanged handler before SetUnitInformation rebuilds
                                        // them.
                                        unitInfo.ValueChanged -= new EventHandler(kmUnitInfo_ValueChanged);
                                    }
                                }
                            }
                        }

                        //ユニット種類リスト取得
                        kmUnitItemList = GetGuiUnitKindList();

                        //末尾ユニットリスト取得
                        kmEtherItemList = GetEtherUnitList();

                        //コンボアイテム設定
                        SetComboItems(Program.SettingData.KMInf, Program.SettingData.KMNet);

                        //各項目設定
                        SetUnitInformation(Program.SettingData.KMInf);

                        blnTabUnit = true;
                        break;
                    //グループ設定
                    case CurrentTabIndex.Group:
                        // For the group tab, teardown also removes the dynamically created
                        // grouping controls from pnlGrouping while layout is suspended.
                        if (blnTabGroup == false)
                        {
                            cmbGroupNoGroup.DataSource = null;
                            txtUnitAreaGroup.Text = string.Empty;

                            // SuspendLayout runs only on the teardown path, but the matching
                            // ResumeLayout below runs on every pass through this case.
                            pnlGrouping.SuspendLayout();
                            pnlGrouping.Controls.Clear();

                            //ValueChangedイベント解除
                            if (kmGroupInfoList != null)
                            {
                                foreach (KMGroupInfomation groupInfo in kmGroupInfoList)
                                {
                                    if (groupInfo != null)
                                    {
                                        groupInfo.ValueChanged -= new EventHandler(kmGroupInfo_ValueChanged);
                                    }
                                }
                            }

                            // Controls.Clear only removes child controls and does not dispose
                            // them, so each grouping control in kmUnitGroupingList is disposed by
                            // hand.
                            if (kmUnitGroupingList != null)
                            {
                                for (int intCnt = 0; intCnt < kmUnitGroupingList.Length; intCnt++)
                                {
                                    if (kmUnitGroupingList[intCnt] != null)
                                    {
                                        //保有しているコンポーネントを破棄する
                                        kmUnitGroupingList[intCnt].Dispose();
                                        kmUnitGroupingList[intCnt] = null;
                                    }
                                }
                                // Setting the array to null lets SetGroupingInformation tell that
                                // it has to build a new array.
                                kmUnitGroupingList = null;
                            }
                        }

                        //コンボアイテム設定
                        SetComboItems(Program.SettingData.KMInf, Program.SettingData.KMNet);

                        //各項目設定
                        SetGroupInformation(Program.SettingData.KMInf);
                        SetGroupingInformation(Program.SettingData.KMInf);

                        // Layout resumes after both group fill methods have run, so the panel lays
                        // out once with its final set of controls.
                        pnlGrouping.ResumeLayout();

                        blnTabGroup = true;
                        break;
                    //ファイル出力設定
                    case CurrentTabIndex.FileOutput:
                        //各項目設定
                        SetFileOutputInformation(Program.SettingData.KMInf);

                        // File output and application settings have no teardown branch; their
                        // values are simply set again on every call.
                        blnTabFileOutput = true;
                        break;
                    //通信テスト
                    case CurrentTabIndex.CommTest:
                        // The communication-test panel is cleared only on first build or after
                        // invalidation, so results already shown stay when the tab is revisited.
                        if (blnTabCommTest == false)
                        {
                            //項目をクリア
                            pnlMainFrame.Controls.Clear();
                        }

                        //各項目設定
                        SetCommStateInformation(Program.SettingData.KMInf);

                        blnTabCommTest = true;
                        break;
                    //アプリケーション設定
                    case CurrentTabIndex.AppSetting:
                        // The language list is set up on every call before SetAppSetting applies
                        // the stored values.
                        InitLanguage();

                        //各項目設定
                        SetAppSetting(Program.SettingData.KMInf);

                        blnTabAppSetting = true;
                        break;
                    //端子台名
                    case CurrentTabIndex.TerminalName:
                        // The terminal-name tab follows the same dispose-and-null pattern as the
                        // grouping controls.
                        if (blnTabTarmnalName == false)
                        {
                            pnlTarminalName.Controls.Clear();

                            if (kmTerminalInfoList != null)
                            {
                                for (int intCnt = 0; intCnt < kmTerminalInfoList.Length; intCnt++)
                                {
                                    if (kmTerminalInfoList[intCnt] != null)
                                    {
                                        kmTerminalInfoList[intCnt].Dispose();
                                        kmTerminalInfoList[intCnt] = null;
                                    }
                                }
                                kmTerminalInfoList = null;
                            }
                        }

                        SetTerminalNameInformation();
                        // Whether the set button is enabled depends only on whether
                        // SetTerminalNameInformation created kmTerminalInfoList: null disables it,
                        // and any array enables it.
                        if (kmTerminalInfoList == null)
                        {
                            btnSetTerminal.Enabled = false;
                        }
                        else
                        {
                            btnSetTerminal.Enabled = true;
                        }

                        blnTabTarmnalName = true;
                        break;
                }
            }
            finally
            {
                // Runs on both normal and exceptional exit.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// タブ画面初期化
        /// </summary>
        /// <param name="ti">タブ</param>
        private void EditClear(CurrentTabIndex ti)
        {
            // Each case clears the flags of the other tabs and EditFlg, so those tabs are rebuilt
            // from settings when next shown, while the named tab keeps its flag. The Group case is
            // the exception and also clears its own flag, and CommTest changes nothing.
            switch (ti)
            {
                // Example: after a network save, EditClear(NetWorkSetup) leaves blnTabNetWorkSetup
                // unchanged and sets the six other flags to false.
                case CurrentTabIndex.NetWorkSetup:
                    blnTabUnit = false;
                    blnTabGroup = false;
                    blnTabFileOutput = false;
                    blnTabCommTest = false;
                    blnTabAppSetting = false;
                    blnTabTarmnalName = false;
                    base.EditFlg = false;
                    break;
                case CurrentTabIndex.Unit:
                    blnTabNetWorkSetup = false;
                    blnTabGroup = false;
                    blnTabFileOutput = false;
                    blnTabCommTest = false;
                    blnTabAppSetting = false;
                    blnTabTarmnalName = false;
                    base.EditFlg = false;
                    break;
                // Unlike the other cases, the group flag is cleared here too, so the group tab
                // itself goes through teardown on its next InitControls call.
                case CurrentTabIndex.Group:
                    blnTabNetWorkSetup = false;
                    blnTabUnit = false;
                    blnTabFileOutput = false;
                    blnTabGroup = false;
                    blnTabCommTest = false;
                    blnTabAppSetting = false;
                    blnTabTarmnalName = false;
                    base.EditFlg = false;
                    break;
                case CurrentTabIndex.FileOutput:
                    blnTabNetWorkSetup = false;
                    blnTabUnit = false;
                    blnTabGroup = false;
                    blnTabCommTest = false;
                    blnTabAppSetting = false;
                    blnTabTarmnalName = false;
                    base.EditFlg = false;
                    break;
                case CurrentTabIndex.AppSetting:
                    blnTabNetWorkSetup = false;
                    blnTabUnit = false;
                    blnTabFileOutput = false;
                    blnTabGroup = false;
                    blnTabCommTest = false;
                    blnTabTarmnalName = false;
                    base.EditFlg = false;
                    break;
                case CurrentTabIndex.TerminalName:
                    blnTabNetWorkSetup = false;
                    blnTabUnit = false;
                    blnTabFileOutput = false;
                    blnTabGroup = false;
                    blnTabCommTest = false;
                    blnTabAppSetting = false;
                    base.EditFlg = false;
                    break;
                // Communication-test results leave every flag and EditFlg untouched.
                case CurrentTabIndex.CommTest:
                    break;
            }
        }

        /// <summary>
        /// <para>コンボボックスリスト作成</para>
        /// </summary>
        /// <param name="dsinf">動的情報</param>
        /// <param name="dsnet">設定情報</param>
        private void SetComboItems(DataSet dsinf, DataSet dsnet)
        {
            // The list chosen depends on the tab control's current selected index, not on the tab
            // passed to InitControls. When InitControls is called for a tab that is not selected,
            // this method does nothing for it.
            switch (tctrlEnvSetup.SelectedIndex)
            {
                //ネットワーク設定
                case 1:
                    //通信ポートリストを設定
                    cmbPort.DataSource = SerialConfig.GetPortNameList();
                    //IPアドレスリストを設定
                    cmbPCSideIP.DataSource = GetIpaddressList();
                    break;

                //ユニット設定
                case 2:
                    // Both lists must be non-null by this point; InitControls fills them in its
                    // unit case just before this call.
                    cmbAllSetUnitKind.DataSource = kmUnitItemList.ToArray();
                    cmbAllSetEtherUnit.DataSource = kmEtherItemList.ToArray();
                    break;

                // Index 4 is the group tab, and its list comes from GetGroupList on every call.
                case 4:
                    cmbGroupNoGroup.DataSource = GetGroupList();
                    break;
            }
        }

        /// <summary>
        /// カンマ区切りで入力された文字列をユニット番号配列に変換
        /// </summary>
        /// <param name="strTmp">カンマ区切りで入力された文字列</param>
        /// <param name="intNo">出力配列</param>
        /// <returns>変換結果</returns>
        private bool GetAreaNos(string strTmp, out int[] intNo)
        {
            // The method returns false as soon as any token fails. Unit numbers must lie between 1
            // and 99 inclusive.
            bool blnRtn = false;

            //最大番号
            int intAreaMax = 99;
            //最小番号
            int intAreaMin = 1;

            // The output array starts empty rather than null, so every appended number goes
            // through Array.Resize, and the null branches below do not run for any input.
            intNo = new int[0];

            //指定文字列をカンマ区切りで取得する
            string[] arrTmp = strTmp.Split(',');
            // Example: "1,3-5" splits into "1" and "3-5" and gives [1,3,4,5]; "5-3" fails because
            // start is greater than end; "0" and "100" fail the range check. Duplicates such as
            // "2,2" are kept as [2,2].
            foreach (string strNo in arrTmp)
            {
                //ハイフン分割チェック
                string[] arrNo = strNo.Split('-');

                //ハイフンがない場合
                if (arrNo.Length == 1)
                {
                    //数値変換チェック
                    int intTmp;
                    // Int32.TryParse with default styles accepts leading and trailing spaces, so "
                    // 7" is accepted. An empty token, for example from "1,,2" or from an empty
                    // input string, fails here.
                    if (!Int32.TryParse(arrNo[0], out intTmp))
                    {
                        return blnRtn;
                    }

                    //範囲チェック
                    if (intTmp > intAreaMax || intTmp < intAreaMin)
                    {
                        return blnRtn;
                    }

                    // On a false return, intNo may already hold the numbers parsed from tokens
                    // before the one that failed.
                    if (intNo == null)
                    {
                        intNo = new int[1];
                    }
                    else
                    {
                        Array.Resize(ref intNo, intNo.Length + 1);
                    }
                    intNo[intNo.Length - 1] = intTmp;
                }
                //ハイフンがある場合
                else if (arrNo.Length == 2)
                {
                    //数値変換チェック[start]
                    int intStart;
                    // A leading minus sign such as "-3" splits into "" and "3", so the start part
                    // fails to parse and the method returns false.
                    if (!Int32.TryParse(arrNo[0], out intStart))
                    {
                        return blnRtn;
                    }
                    //数値変換チェック[end]
                    int intEnd;
                    if (!Int32.TryParse(arrNo[1], out intEnd))
                    {
                        return blnRtn;
                    }

                    //数値関連チェック
                    if (intStart > intEnd)
                    {
                        // A reversed range is rejected rather than swapped.
                        return blnRtn;
                    }

                    //範囲チェック
                    if (intEnd > intAreaMax || intStart < intAreaMin)
                    {
                        return blnRtn;
                    }

                    // The range is expanded one value at a time, so "1-99" grows the array 99
                    // times.
                    for (int intCnt = intStart; intCnt <= intEnd; intCnt++)
                    {
                        if (intNo == null)
                        {
                            intNo = new int[1];
                        }
                        else
                        {
                            Array.Resize(ref intNo, intNo.Length + 1);
                        }
                        intNo[intNo.Length - 1] = intCnt;
                    }
                }
                else
                {
                    // Three or more hyphen-separated parts, such as "1-2-3", are rejected.
                    return blnRtn;
                }
            }

            // Only reached when every comma-separated token passed its checks.
            blnRtn = true;
            return blnRtn;
        }

        /// <summary>
        /// グルーピング情報からユニット番号を削除して書き込む
        /// </summary>
        /// <param name="strUnitNo">ユニット番号</param>
        /// <param name="ds">設定情報</param>
        /// <param name="dscp">設定情報（作業用）</param>
        /// <param name="writer">書込クラス</param>
        private void WriteUnitGroupingDelete(string strUnitNo, DataSet ds, DataSet dscp, AbstractFileReadWriter writer)
        {
            // The GROUPING row is read from dscp, the working copy, and each change is written
            // both through the writer and back into dscp, so later calls in the same save see the
            // updated lists.
            string[] arrUnit;
            string[] arrNew;
            string strValue = string.Empty;

            // The group columns are taken to be named "01" up to the column count of ds formatted
            // as two digits, and dscp must have those same columns. Example: with 10 columns, the
            // loop visits "01" to "10".
            int intColCnt = ds.Tables["GROUPING"].Columns.Count + 1;
            for (int intCnt = 1; intCnt < intColCnt; intCnt++)
            {
                // Each cell holds a comma-separated list of unit or terminal numbers, or an empty
                // string.
                string strGroup = dscp.Tables["GROUPING"].Rows[0][intCnt.ToString("00")].ToString();
                // IndexOf is a substring test used as a quick filter; which entries are removed is
                // decided by the exact comparison below. A cell that only contains the value
                // inside a longer entry is rewritten unchanged.
                if (strGroup.IndexOf(strUnitNo) != -1)
                {
                    arrUnit = dscp.Tables["GROUPING"].Rows[0][intCnt.ToString("00")].ToString().Split(',');
                    arrNew = new string[0];
                    for (int intIdx = 0; intIdx < arrUnit.Length; intIdx++)
                    {
                        // Example: removing "03-01" from "02,03-01,05" keeps "02" and "05" and
                        // writes "02,05".
                        if (strUnitNo != arrUnit[intIdx])
                        {
                            Array.Resize(ref arrNew, arrNew.Length + 1);
                            arrNew[arrNew.Length - 1] = arrUnit[intIdx];
                        }
                    }

                    // When every entry was removed, an empty string is written instead of a joined
                    // empty array.
                    if (arrNew.Length >= 1)
                    {
                        strValue = string.Join(",", arrNew);
                    }
                    else
                    {
                        strValue = string.Empty;
                    }

                    // The file write comes first and the working copy is updated afterwards.
                    writer.WriteAppoint("GROUPING", intCnt.ToString("00"), strValue);
                    dscp.Tables["GROUPING"].Rows[0][intCnt.ToString("00")] = strValue;
                }
            }
        }

        /// <summary>
        /// 未使用端子のグルーピング情報を削除して書き込む
        /// </summary>
        /// <param name="strUnitNo">ユニット番号</param>
        /// <param name="strTerminalUse">端子使用情報（カンマ区切り）</param>
        /// <param name="ds">設定情報</param>
        /// <param name="dscp">設定情報（作業用）</param>
        /// <param name="writer">書込クラス</param>
        private void WriteTerminalGroupingDelete(string strUnitNo, string strTerminalUse, DataSet ds, DataSet dscp, AbstractFileReadWriter writer)
        {
            // Each position in strTerminalUse is one terminal, numbered from 1; only entries equal
            // to "0" are handled.
            string[] arrUse = strTerminalUse.Split(',');
            for (int intCnt = 0; intCnt < arrUse.Length; intCnt++)
            {
                // Example: unit "03" with "1,0,1" removes "03-02" from every group list.
                if (arrUse[intCnt] == "0")
                {
                    // Terminal keys take the form unit number, hyphen, two-digit terminal number,
                    // the same form stored in the GROUPING lists.
                    string strTerminalNo = strUnitNo + "-" + (intCnt + 1).ToString("00");
                    WriteUnitGroupingDelete(strTerminalNo, ds, dscp, writer);
                }
            }
        }

        /// <summary>
        /// グルーピング情報にユニット番号を追加して書き込む
        /// </summary>
        /// <param name="strUnitNo">ユニット番号</param>
        /// <param name="strGroupNo">グループ番号</param>
        /// <param name="ds">設定情報</param>
        /// <param name="dscp">設定情報（作業用）</param>
        /// <param name="writer">書込クラス</param>
        private void WriteUnitGroupingInsert(string strUnitNo, string strGroupNo, DataSet ds, DataSet dscp, AbstractFileReadWriter writer)
        {
            // strGroupNo must be the exact column name in GROUPING, such as "04".
            string strValue = string.Empty;
            strValue = dscp.Tables["GROUPING"].Rows[0][strGroupNo].ToString();
            // Appending to an empty cell avoids a leading comma. Example: "" plus "05" gives "05",
            // and "02" plus "05" gives "02,05".
            if (strValue != string.Empty)
            {
                strValue = strValue + "," + strUnitNo;
            }
            else
            {
                strValue = strUnitNo;
            }

            // As in the delete helper, the file and the working copy are updated together so they
            // stay in step.
            writer.WriteAppoint("GROUPING", strGroupNo, strValue);
            dscp.Tables["GROUPING"].Rows[0][strGroupNo] = strValue;
        }

        /// <summary>
        /// 設定情報再読込
        /// </summary>
        private void SetReload()
        {
            // Application, network and unit settings are reloaded in that order through AppInit.
            AppInit.AppSettingReload();
            AppInit.NetSettingReload();
            AppInit.KMUnitReload();
        }

        /// <summary>
        /// 計測待機停止
        /// </summary>
        private void CommunicationWatch()
        {
            ((MainForm)base.ParentForm).MeasureWaitStop();
        }

        /// <summary>
        /// ModbusRTU対応機種の名称リストを取得
        /// </summary>
        /// <returns>名称リスト</returns>
        private List<string> getModbusCorrespondingModel()
        {
            // Walks the UNIT_NAME columns by index and uses the same index on UNIT_KIND, so the
            // two tables must have matching column order.
            List<string> lstModel = new List<string>();
            DataTable dtUnitName = Program.SettingData.KMInf.Tables["UNIT_NAME"];
            // Each column is one unit slot; an empty name in row 0 means the slot is skipped.
            for (int intCnt = 0; intCnt < dtUnitName.Columns.Count; intCnt++)
            {
                if (dtUnitName.Rows[0].ItemArray[intCnt].ToString().Length != 0)
                {
                    // The filter compares the UNIT_KIND column at this index with the UNIT_NAME
                    // column name, and is used only to test whether any row matches.
                    DataView dvKind = new DataView(Program.SettingData.KMInf.Tables["UNIT_KIND"]);
                    dvKind.RowFilter = string.Format("{0} = '{1}'", Program.SettingData.KMInf.Tables["UNIT_KIND"].Columns[intCnt].ColumnName, dtUnitName.Columns[intCnt].ColumnName);
                    if (dvKind.Count != 0)
                    {
                        DataView dvLineUp = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
                        // The kind value is read from row 0 of dvKind.Table, which is the
                        // underlying unfiltered UNIT_KIND table, and is matched against the "No"
                        // column of the lineup data.
                        dvLineUp.RowFilter = string.Format("{0} = '{1}'", "No", dvKind.Table.Rows[0][intCnt].ToString());
                        // A slot's name is added only when a lineup row exists and its ModbusRTU
                        // column is exactly "0".
                        if (dvLineUp.Count != 0 && dvLineUp[0].Row["ModbusRTU"].ToString() == "0")
                        {
                            lstModel.Add(dtUnitName.Rows[0].ItemArray[intCnt].ToString());
                        }
                    }
                }
            }
            return lstModel;
        }

        /// <summary>
        /// ModbusRTU対応機種のユニット番号とプロトコルを取得
        /// </summary>
        /// <returns>[0]:ユニット番号（カンマ区切り） [1]:プロトコル 該当なしはnull</returns>
        private string[] getModbusCorrespondingModelUnit()
        {
            // Returns null when no unit matches, so callers must check for null before indexing.
            string[] arrRtn = null;
            string strUnitNos = "";

            // The foreach casts every control in pnlUnitLeft to KMUnitInfomation, so the panel
            // must hold only controls of that type.
            foreach (KMUnitInfomation unitInfo in pnlUnitLeft.Controls)
            {
                string strMachineType = unitInfo.MachineType;
                // Units with an empty MachineType are skipped without a lineup lookup.
                if (strMachineType.Length != 0)
                {
                    DataView dvLineUp = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
                    dvLineUp.RowFilter = string.Format("{0} = '{1}'", "No", strMachineType);
                    if (dvLineUp.Count != 0 && dvLineUp[0].Row["ModbusRTU"].ToString() == "0")
                    {
                        // Unit numbers are padded to two digits with a trailing comma. Example:
                        // units 1 and 12 give "01,12," before trimming.
                        strUnitNos += unitInfo.UnitNo.ToString("D2");
                        strUnitNos += ",";
                    }
                }
            }

            if (strUnitNos.Length != 0)
            {
                // Drops the last comma; this is safe because the length was just checked to be
                // non-zero.
                strUnitNos = strUnitNos.Substring(0, strUnitNos.Length - 1);
                // The second element is the protocol combo's displayed text, not its selected
                // value.
                arrRtn = new string[] { strUnitNos, cmbProtocol.Text };
            }
            return arrRtn;
        }
        #endregion

        #region ネットワーク設定
        /// <summary>
        /// ネットワーク設定情報設定
        /// </summary>
        /// <param name="ds">設定情報</param>
        /// <returns>処理結果</returns>
        private bool SetNetInformation(DataSet ds)
        {
            // Every field is read with a direct string cast, so a DBNull or non-string value in
            // these rows throws InvalidCastException. An empty string selects the default shown in
            // each else branch.
            string tmpStr;
            // The value returned is false on every path.
            bool blnRtn = false;

            //通信種別
            tmpStr = string.Empty;
            tmpStr = (string)ds.Tables["BASE"].Rows[0]["NET_TYPE"];
            if (tmpStr.Length != 0)
            {
                cmbNetworkType.KMSelectedValue = tmpStr;
                // "0" enables the RS232C group and disables Ethernet; any other non-empty value
                // does the opposite. An empty value behaves like "0".
                if (tmpStr == "0")
                {
                    grpRS232C.Enabled = true;
                    grpEthernet.Enabled = false;
                }
                else
                {
                    grpRS232C.Enabled = false;
                    grpEthernet.Enabled = true;
                }
            }
            else
            {
                cmbNetworkType.KMSelectedValue = "0";
                grpRS232C.Enabled = true;
                grpEthernet.Enabled = false;
            }

            //通信プロトコル
            tmpStr = string.Empty;
            // An empty protocol falls back to "0".
            tmpStr = (string)ds.Tables["BASE"].Rows[0]["PROTOCOL"];
            if (tmpStr.Length != 0)
            {
                cmbProtocol.KMSelectedValue = tmpStr;
            }
            else
            {
                cmbProtocol.KMSelectedValue = "0";
            }

            //情報取得時間
            tmpStr = string.Empty;
            // An empty monitoring cycle falls back to DEF_INTERVAL.
            tmpStr = (string)ds.Tables["BASE"].Rows[0]["MONI_CYCLE"];
            if (tmpStr.Length != 0)
            {
                cmbInterval.KMSelectedValue = tmpStr;
            }
            else
            {
                cmbInterval.KMSelectedValue = DEF_INTERVAL;
            }

            //警報音
            tmpStr = string.Empty;
            // An alert sound of "0" selects off. Any other value, including empty, selects on.
            tmpStr = (string)ds.Tables["ALERT"].Rows[0]["SOUND"];
            if (tmpStr.Length != 0)
            {
                if (tmpStr == "0")
                {
                    rdoAlertOff.Checked = true;
                    rdoAlertOn.Checked = false;
                }
                else
                {
                    rdoAlertOff.Checked = false;
                    rdoAlertOn.Checked = true;
                }
            }
            else
            {
                rdoAlertOff.Checked = false;
                rdoAlertOn.Checked = true;
            }

            //ポート
            tmpStr = string.Empty;
            // Port and PC-side IP are applied only when stored; otherwise the combo keeps whatever
            // text SetComboItems or an earlier pass left in it.
            tmpStr = (string)ds.Tables["RS232C"].Rows[0]["PORT"];
            if (tmpStr.Length != 0)
            {
                cmbPort.Text = tmpStr;
            }

            //ボーレート
            tmpStr = string.Empty;
            // Baud rate, data bits, stop bits and parity each fall back to a fixed value when
            // empty: DEF_BAUDRATE, "7", "2" and "1".
            tmpStr = (string)ds.Tables["RS232C"].Rows[0]["BAUD_RATE"];
            if (tmpStr.Length != 0)
            {
                cmbBaudrate.KMSelectedValue = tmpStr;
            }
            else
            {
                cmbBaudrate.KMSelectedValue = DEF_BAUDRATE;
            }

            //データビット
            tmpStr = string.Empty;
            tmpStr = (string)ds.Tables["RS232C"].Rows[0]["DATA_BITS"];
            if (tmpStr.Length != 0)
            {
                cmbDatabit.KMSelectedValue = tmpStr;
            }
            else
            {
                cmbDatabit.KMSelectedValue = "7";
            }

            //ストップビット
            tmpStr = string.Empty;
            tmpStr = (string)ds.Tables["RS232C"].Rows[0]["STOP_BITS"];
            if (tmpStr.Length != 0)
            {
                cmbStopbit.KMSelectedValue = tmpStr;
            }
            else
            {
                cmbStopbit.KMSelectedValue = "2";
            }

            //パリティ
            tmpStr = string.Empty;
            tmpStr = (string)ds.Tables["RS232C"].Rows[0]["PARITY"];
            if (tmpStr.Length != 0)
            {
                cmbVerticalParity.KMSelectedValue = tmpStr;
            }
            else
            {
                cmbVerticalParity.KMSelectedValue = "1";
            }

            //PC側IPアドレス
            tmpStr = string.Empty;
            // Column "00" of the ETHERNET tables holds the PC side; partner devices use "01" and
            // up in SetEtherInf.
            tmpStr = (string)ds.Tables["ETHERNET_IP"].Rows[0]["00"];
            if (tmpStr.Length != 0)
            {
                cmbPCSideIP.Text = tmpStr;
            }

            //PC側ポート番号
            tmpStr = string.Empty;
            // The PC port is copied as text and is not validated here.
            tmpStr = (string)ds.Tables["ETHERNET_PORT"].Rows[0]["00"];
            if (tmpStr.Length != 0)
            {
                txtPCSidePortNo.Text = tmpStr;
            }

            //相手機器情報
            SetEtherInf(ds);

            //常時測定設定
            tmpStr = string.Empty;
            // Only "1" selects light mode; anything else, including empty, selects standard mode.
            tmpStr = (string)ds.Tables["MEASURE_KIND"].Rows[0]["REGULAR_MEASURE"];
            if (tmpStr == "1")
            {
                rdoRegularMeasureStandardMode.Checked = false;
                rdoRegularMeasureLightMode.Checked = true;
            }
            else
            {
                rdoRegularMeasureStandardMode.Checked = true;
                rdoRegularMeasureLightMode.Checked = false;
            }

            return blnRtn;
        }

        /// <summary>
        /// 相手機器情報設定
        /// </summary>
        /// <param name="ds">設定情報</param>
        private void SetEtherInf(DataSet ds)
        {
            // Rebuilds kmEtherInfoList from the ETHERNET_NAME, ETHERNET_IP and ETHERNET_PORT
            // tables, which must share the same column set.
            string tmpStr;
            // The array is sized to the column count, including column "00". Index 0 is never
            // filled, so partners sit at indexes 1 to count-1, matching their column numbers.
            int intColCnt = ds.Tables["ETHERNET_IP"].Columns.Count;
            kmEtherInfoList = new KMEtherInfomation[intColCnt];

            // Example: 9 columns gives partners 1 to 8, read from columns "01" to "08".
            for (int intCnt = 1; intCnt <= intColCnt - 1; intCnt++)
            {
                // Each partner control must already exist in pnlEtherInf under the name
                // kmePartner_NN. A missing name gives null and then a NullReferenceException on
                // the next line.
                KMEtherInfomation etherInfo = (KMEtherInfomation)pnlEtherInf.Controls[string.Format("kmePartner_{0:D2}", intCnt)];
                etherInfo.EtherNo = intCnt;
                etherInfo.EtherName = string.Empty;
                etherInfo.IPOctet1 = string.Empty;
                etherInfo.IPOctet2 = string.Empty;
                etherInfo.IPOctet3 = string.Empty;
                etherInfo.IPOctet4 = string.Empty;
                etherInfo.PortNo = string.Empty;

                //機器名称
                tmpStr = string.Empty;
                tmpStr = (string)ds.Tables["ETHERNET_NAME"].Rows[0][string.Format("{0:D2}", intCnt)];
                if (tmpStr.Length != 0)
                {
                    etherInfo.EtherName = tmpStr;
                }
                else
                {
                    etherInfo.EtherName = string.Empty;
                }

                //IPアドレス
                tmpStr = string.Empty;
                tmpStr = (string)ds.Tables["ETHERNET_IP"].Rows[0][string.Format("{0:D2}", intCnt)];
                if (tmpStr.Length != 0)
                {
                    // A stored IP must split into at least four dot-separated parts, or indexing
                    // arrOctet throws.
                    string[] arrOctet = tmpStr.Split('.');
                    etherInfo.IPOctet1 = arrOctet[0];
                    etherInfo.IPOctet2 = arrOctet[1];
                    etherInfo.IPOctet3 = arrOctet[2];
                    etherInfo.IPOctet4 = arrOctet[3];
                }
                else
                {
                    etherInfo.IPOctet1 = string.Empty;
                    etherInfo.IPOctet2 = string.Empty;
                    etherInfo.IPOctet3 = string.Empty;
                    etherInfo.IPOctet4 = string.Empty;
                }

                //ポート番号
                tmpStr = string.Empty;
                tmpStr = (string)ds.Tables["ETHERNET_PORT"].Rows[0][string.Format("{0:D2}", intCnt)];
                if (tmpStr.Length != 0)
                {
                    etherInfo.PortNo = tmpStr;
                }
                else
                {
                    etherInfo.PortNo = string.Empty;
                }

                // The handler is attached on every rebuild; InitControls detaches it before the
                // next rebuild only while the network flag is false.
                etherInfo.ValueChanged += new EventHandler(kmEtherInfo_ValueChanged);
                // The array slot matches the control number, so validation can loop from index 1.
                kmEtherInfoList[intCnt] = etherInfo;
            }
        }
        #endregion

        #region 環境設定

        /// <summary>
        /// 入力チェック（ネットワーク設定）
        /// </summary>
        /// <returns>入力チェック結果</returns>
        private bool EntryCk_NetWorkSetup()
        {
            // Checks run in a fixed order. The first failure shows its message, focuses the
            // offending control and returns false; true is returned only if every check passes.
            bool blnRtn = false;

            //通信種別
            if (cmbNetworkType.SelectedIndex == -1)
            {
                DispMsg("MEB10001");
                cmbNetworkType.Focus();
                return blnRtn;
            }
            //通信プロトコル
            if (cmbProtocol.SelectedIndex == -1)
            {
                DispMsg("MEB10002");
                cmbProtocol.Focus();
                return blnRtn;
            }
            //情報取得時間
            if (cmbInterval.SelectedIndex == -1)
            {
                DispMsg("MEB10003");
                cmbInterval.Focus();
                return blnRtn;
            }

            //通信種別がRS232Cの場合
            if (cmbNetworkType.KMSelectedValue.ToString() == "0")
            {
                //ポート
                if (cmbPort.SelectedIndex <= 0)
                {
                    // The port check rejects index 0 as well as no selection, while the serial
                    // parameters below reject only -1.
                    DispMsg("MEB10004");
                    cmbPort.Focus();
                    return blnRtn;
                }
                //ボーレート
                if (cmbBaudrate.SelectedIndex == -1)
                {
                    DispMsg("MEB10005");
                    cmbBaudrate.Focus();
                    return blnRtn;
                }
                //データビット
                if (cmbDatabit.SelectedIndex == -1)
                {
                    DispMsg("MEB10006");
                    cmbDatabit.Focus();
                    return blnRtn;
                }
                //ストップビット
                if (cmbStopbit.SelectedIndex == -1)
                {
                    DispMsg("MEB10007");
                    cmbStopbit.Focus();
                    return blnRtn;
                }
                //縦方向のパリティチェック
                if (cmbVerticalParity.SelectedIndex == -1)
                {
                    DispMsg("MEB10008");
                    cmbVerticalParity.Focus();
                    return blnRtn;
                }
            }
            //通信種別がETHERNETの場合
            else
            {
                //PC側IPアドレス
                if (cmbPCSideIP.SelectedIndex <= 0)
                {
                    // As with the port, index 0 of the PC-side IP list counts as not chosen.
                    DispMsg("MEB10009");
                    cmbPCSideIP.Focus();
                    return blnRtn;
                }
                //相手機器情報
                //入力された機器情報の件数
                int intSetCnt = 0;
                // Starts at 1 because index 0 of kmEtherInfoList is never filled by SetEtherInf.
                for (int intCnt = 1; intCnt < kmEtherInfoList.Length; intCnt++)
                {
                    //入力数
                    int intInputCnt = 0;
                    //項目数カウント
                    int intGuardCnt = 0;

                    // Each partner row has six fields; a row is either left entirely blank or
                    // filled in completely.
                    string strName = kmEtherInfoList[intCnt].EtherName;
                    string strOctet1 = kmEtherInfoList[intCnt].IPOctet1;
                    string strOctet2 = kmEtherInfoList[intCnt].IPOctet2;
                    string strOctet3 = kmEtherInfoList[intCnt].IPOctet3;
                    string strOctet4 = kmEtherInfoList[intCnt].IPOctet4;
                    string strPortNo = kmEtherInfoList[intCnt].PortNo;

                    //機器名称のバイト数チェック
                    if (strName.Length != 0 && StringUtility.GetByteLength(strName) > 20)
                    {
                        // A non-empty name longer than 20 bytes, as measured by
                        // StringUtility.GetByteLength, is rejected before the field count.
                        DispMsg("MEB10013", kmEtherInfoList[intCnt].EtherNo.ToString());
                        kmEtherInfoList[intCnt].Focus();
                        return blnRtn;
                    }

                    //機器名称
                    intGuardCnt++;
                    // intInputCnt counts filled fields and intGuardCnt counts checked fields, so a
                    // fully filled row ends with both at 6.
                    if (strName.Length != 0)
                    {
                        intInputCnt++;
                    }
                    //IPアドレス上位1桁目
                    intGuardCnt++;
                    if (strOctet1.Length != 0)
                    {
                        intInputCnt++;
                    }
                    //IPアドレス上位2桁目
                    intGuardCnt++;
                    if (strOctet2.Length != 0)
                    {
                        intInputCnt++;
                    }
                    //IPアドレス下位3桁目
                    intGuardCnt++;
                    if (strOctet3.Length != 0)
                    {
                        intInputCnt++;
                    }
                    //IPアドレス下位4桁目
                    intGuardCnt++;
                    if (strOctet4.Length != 0)
                    {
                        intInputCnt++;
                    }
                    //ポート番号
                    intGuardCnt++;
                    if (strPortNo.Length != 0)
                    {
                        intInputCnt++;
                    }

                    //機器情報が1つでも記入されている場合
                    if (intInputCnt != 0)
                    {
                        // intSetCnt counts rows with any input, so at least one partner must be
                        // entered.
                        intSetCnt++;

                        //項目数が一致したら全項目入力済み
                        if (intInputCnt == intGuardCnt)
                        {
                            //数値変換チェック用
                            int intTmp = 0;

                            //IPアドレス上位1桁目
                            if (!int.TryParse(strOctet1, out intTmp))
                            {
                                // Each octet and the port must parse as an int; the message names
                                // the partner number and the IP or port label text.
                                DispMsg("MEB10011", kmEtherInfoList[intCnt].EtherNo.ToString(), this.lblPartnerIP.Text);
                                kmEtherInfoList[intCnt].Focus();
                                return blnRtn;
                            }

                            //IPアドレス上位2桁目
                            if (!int.TryParse(strOctet2, out intTmp))
                            {
                                DispMsg("MEB10011", kmEtherInfoList[intCnt].EtherNo.ToString(), this.lblPartnerIP.Text);
                                kmEtherInfoList[intCnt].Focus();
                                return blnRtn;
                            }

                            //IPアドレス下位3桁目
                            if (!int.TryParse(strOctet3, out intTmp))
                            {
                                DispMsg("MEB10011", kmEtherInfoList[intCnt].EtherNo.ToString(), this.lblPartnerIP.Text);
                                kmEtherInfoList[intCnt].Focus();
                                return blnRtn;
                            }

                            //IPアドレス下位4桁目
                            if (!int.TryParse(strOctet4, out intTmp))
                            {
                                DispMsg("MEB10011", kmEtherInfoList[intCnt].EtherNo.ToString(), this.lblPartnerIP.Text);
                                kmEtherInfoList[intCnt].Focus();
                                return blnRtn;
                            }

                            //ポート番号
                            if (!int.TryParse(strPortNo, out intTmp))
                            {
                                DispMsg("MEB10011", kmEtherInfoList[intCnt].EtherNo.ToString(), this.lblPartnerPortNo.Text);
                                kmEtherInfoList[intCnt].Focus();
                                return blnRtn;
                            }

                            //重複チェック
                            for (int intCmp = 1; intCmp < kmEtherInfoList.Length; intCmp++)
                            {
                                // Duplicates are found by exact string comparison of the four
                                // octets and the port, so "010" and "10" count as different. A
                                // blank row never matches, because this row's octets are all
                                // non-empty.
                                if (intCmp != intCnt
                                    && strOctet1 == kmEtherInfoList[intCmp].IPOctet1
                                    && strOctet2 == kmEtherInfoList[intCmp].IPOctet2
                                    && strOctet3 == kmEtherInfoList[intCmp].IPOctet3
                                    && strOctet4 == kmEtherInfoList[intCmp].IPOctet4
                                    && strPortNo == kmEtherInfoList[intCmp].PortNo)
                                {
                                    // The message names this row and the first other row that
                                    // matches it.
                                    DispMsg("MEB10014", kmEtherInfoList[intCnt].EtherNo.ToString(), kmEtherInfoList[intCmp].EtherNo.ToString());
                                    kmEtherInfoList[intCnt].Focus();
                                    return blnRtn;
                                }
                            }
                        }
                        else
                        {
                            // Example: name "A", octets "192", "168", "0", "10" and a blank port
                            // give 5 of 6 fields, so the row is rejected as incomplete.
                            DispMsg("MEB10012", kmEtherInfoList[intCnt].EtherNo.ToString());
                            kmEtherInfoList[intCnt].Focus();
                            return blnRtn;
                        }
                    }
                }

                //機器情報が1件も入力されていない場合
                if (intSetCnt == 0)
                {
                    // Focus goes to partner 1, which assumes the list has at least two elements.
                    DispMsg("MEB10010");
                    kmEtherInfoList[1].Focus();
                    return blnRtn;
                }
            }

            // Reached only when every check for the selected network type has passed.
            blnRtn = true;
            return blnRtn;
        }
        #endregion
    }
}
