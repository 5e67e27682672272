/*
 * Builds the selection lists and chart panels of the graph form: SetComboItems fills the unit,
 * per-place unit, group and group-chart combo boxes for whichever tab tcrlChart shows (index 0
 * feeds the Daily-named controls, 1 the Monthly-named ones, 2 the place ones), then SetPageNoCombo
 * splits dtGraphListInfo into pages of 100 charts, and GetGraphListTargetInfo slices out the rows
 * of the chosen group and page. SetChartDaily and SetChartMonthly turn each of those rows into a
 * KMChart read from a day-cycle sum file. State is shared through form fields:
 * comboItemsUnregistration is captured in SetComboItems and compared against in the page logic,
 * and the visibility SetPageNoCombo gives the page combo decides whether GetGraphListTargetInfo
 * pages at all. So the combos must be filled, then the page combo set, before a chart method runs.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Omron.EasyKM.Library;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;

#endregion Using

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// グラフ表示フォーム
    /// </summary>
    public partial class GraphDisplayForm : KMFormBase
    {
        #region プライベートメソッド

        /// <summary>
        /// コンボ項目追加
        /// </summary>
        /// <param name="ds">設定データ</param>
        private void SetComboItems(DataSet ds)
        {
            // UNIT_NAME, OBJECT and UNIT_KIND are read with the same column names, so column N of
            // the unit-name table is matched to the flag and kind in row 0 of the other two
            // tables.
            DataTable dt = ds.Tables["UNIT_NAME"];
            DataTable dtObj = ds.Tables["OBJECT"];
            DataTable dtGrp = ds.Tables["GROUP_NAME"];
            DataTable dtUnitKind = ds.Tables["UNIT_KIND"];
            DataTable fileDelCycDt = ds.Tables["FILE_DEL_CYCLE"];
            // The model line-up table is filtered by its "No" column with a unit's kind value to
            // find that unit's Type and pulse flags.
            DataTable dtMLineUp = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
            // Marks the rebuild in progress; it is cleared only at the method's last line, so
            // every DataSource assignment below happens while it is set.
            blnIsProcessing = true;
            DataRow dr;

            string strMonthFormat = ds.Tables["APP_SETTINGS"].Rows[0]["MONTH_FORMAT"].ToString();

            int SelectedIndex = tcrlChart.SelectedIndex;

            // Before the unit lists are built, the monthly tab's month combo or the place tab's
            // target combo is refilled by AppCommon.SetFileSavePeriod; the daily tab refreshes
            // neither.
            switch (SelectedIndex)
            {
                case 1:
                    AppCommon.SetFileSavePeriod(cmbMonthly);
                    break;
                case 2:
                    AppCommon.SetFileSavePeriod(cmbTarget);
                    break;
                case 0:
                default:
                    break;
            }

            // Rows hold the unit name (text), the UNIT_NAME column name (value) and the line-up
            // Type.
            DataTable dtUnitListUnit = new DataTable();        // ユニットのリスト
            dtUnitListUnit.Columns.Add(COL_NAME_TEXT, typeof(string));
            dtUnitListUnit.Columns.Add(COL_NAME_VALUE, typeof(string));
            dtUnitListUnit.Columns.Add(COL_NAME_TYPE, typeof(string));

            // Daily and monthly lists start with a blank row so no unit can be chosen; the place
            // tab's list has none.
            switch (tcrlChart.SelectedIndex)
            {
                case 0:
                case 1:
                    dr = dtUnitListUnit.NewRow();
                    dr[COL_NAME_TEXT] = string.Empty;
                    dr[COL_NAME_VALUE] = string.Empty;
                    dr[COL_NAME_TYPE] = string.Empty;
                    dtUnitListUnit.Rows.Add(dr);
                    break;

                case 2:
                default:
                    break;
            }

            // ユニットリストのデータをセット
            foreach (DataRow drUnit in dt.Rows)
            {
                // Each column of UNIT_NAME is one unit; its ordinal plus one is the unit number
                // passed to GetTerminalList, so column 0 is unit 1.
                foreach (DataColumn dc in dt.Columns)
                {
                    string names = drUnit[dc.Ordinal].ToString();

                    // A unit is left out when its name is empty or its OBJECT flag in row 0 is
                    // anything but "1".
                    if (names.Length == 0 || dtObj.Rows[0][dc.ColumnName].ToString() != "1")
                    {
                        continue;
                    }
                    else
                    {
                        DataView drMLineUp = new DataView(dtMLineUp);
                        // Only the first matching line-up row is read, so the unit's kind value
                        // must match a row's No or the indexer throws.
                        drMLineUp.RowFilter = string.Format("{0} = {1}", "No", dtUnitKind.Rows[0][dc.ColumnName].ToString());
                        string unitType = drMLineUp[0]["Type"].ToString();

                        // Units whose Type is not "0" are listed only when at least one effective
                        // CT terminal has Use = 1; Type "0" units are listed without any terminal
                        // check.
                        if (unitType != "0")
                        {
                            DataTable dtChnAll = AppCommon.GetTerminalList(dc.Ordinal + 1, AppCommon.TerminalKind.CT, AppCommon.TerminalExtractKind.Effective);

                            // DataView作成
                            DataView drChnValOnlyEff = new DataView(dtChnAll);
                            drChnValOnlyEff.RowFilter = string.Format("{0} = {1}", "Use", "1");

                            // 接続されている端子がない場合、コンボボックスリストに追加しない
                            if (drChnValOnlyEff.Count == 0)
                            {
                                continue;
                            }
                        }

                        // Reached only by units that passed the flag, name and terminal checks
                        // above.
                        dr = dtUnitListUnit.NewRow();
                        dr[COL_NAME_TEXT] = names;
                        dr[COL_NAME_VALUE] = dc.ColumnName;
                        dr[COL_NAME_TYPE] = unitType;
                        dtUnitListUnit.Rows.Add(dr);
                    }

                }
            }

            // Each combo displays COL_NAME_VALUE, the column name, while SelectedValue returns
            // COL_NAME_TEXT, the unit's name.
            switch (tcrlChart.SelectedIndex)
            {
                case 0:
                    cmbUnitNoDaily.DataSource = dtUnitListUnit;
                    cmbUnitNoDaily.DisplayMember = COL_NAME_VALUE;
                    cmbUnitNoDaily.ValueMember = COL_NAME_TEXT;
                    break;

                case 1:
                    cmbUnitNoMonthly.DataSource = dtUnitListUnit;
                    cmbUnitNoMonthly.DisplayMember = COL_NAME_VALUE;
                    cmbUnitNoMonthly.ValueMember = COL_NAME_TEXT;
                    break;

                case 2:
                    cmbPlaceUnit.DataSource = dtUnitListUnit;
                    cmbPlaceUnit.DisplayMember = COL_NAME_VALUE;
                    cmbPlaceUnit.ValueMember = COL_NAME_TEXT;
                    break;

                default:
                    break;
            }

            #region コンボ項目追加（設置場所別）

            // 設置場所別のみチャネルコンボの中身が変わるため、そもそも作らない
            if (tcrlChart.SelectedIndex == 2)
            {
                // チャネル中身
                DataTable dtUnitListUnitChannelName = new DataTable();        // ユニットのリスト
                // This second list differs from the first only in its terminal rule: Type not "0"
                // needs a used Event or Thermistor terminal, and Type "0" needs PulseCount or
                // PulseConvTarget equal to "1" in the line-up row.
                dtUnitListUnitChannelName.Columns.Add(COL_NAME_TEXT, typeof(string));
                dtUnitListUnitChannelName.Columns.Add(COL_NAME_VALUE, typeof(string));
                dtUnitListUnitChannelName.Columns.Add(COL_NAME_TYPE, typeof(string));

                // ユニットリストのデータをセット
                foreach (DataRow drUnit in dt.Rows)
                {
                    foreach (DataColumn dc in dt.Columns)
                    {
                        string names = drUnit[dc.Ordinal].ToString();

                        if (names.Length == 0 || dtObj.Rows[0][dc.ColumnName].ToString() != "1")
                        {
                            continue;
                        }
                        else
                        {
                            DataView drMLineUp = new DataView(dtMLineUp);
                            drMLineUp.RowFilter = string.Format("{0} = {1}", "No", dtUnitKind.Rows[0][dc.ColumnName].ToString());
                            string unitType = drMLineUp[0]["Type"].ToString();

                            if (unitType != "0")
                            {
                                // Both terminal kinds are fetched for the same unit number
                                // (ordinal plus one), and the unit is skipped only when neither
                                // has a used terminal.
                                DataTable dtEvt = AppCommon.GetTerminalList(dc.Ordinal + 1, AppCommon.TerminalKind.Event, AppCommon.TerminalExtractKind.Effective);
                                DataTable dtThr = AppCommon.GetTerminalList(dc.Ordinal + 1, AppCommon.TerminalKind.Thermistor, AppCommon.TerminalExtractKind.Effective);

                                // DataView作成
                                DataView drThrValOnlyEff = new DataView(dtThr);
                                DataView drEvtValOnlyEff = new DataView(dtEvt);

                                drEvtValOnlyEff.RowFilter = string.Format("{0} = {1}", "Use", "1");
                                drThrValOnlyEff.RowFilter = string.Format("{0} = {1}", "Use", "1");

                                // 接続されている端子がない場合、コンボボックスリストに追加しない
                                if (drEvtValOnlyEff.Count == 0 && drThrValOnlyEff.Count == 0)
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                // 接続されている端子がない場合、コンボボックスリストに追加しない
                                if (drMLineUp[0]["PulseCount"].ToString() != "1"
                                    && drMLineUp[0]["PulseConvTarget"].ToString() != "1")
                                {
                                    continue;
                                }
                            }

                            // Same row layout as the first unit list, so the combo shows the
                            // column name and SelectedValue is the unit's name.
                            dr = dtUnitListUnitChannelName.NewRow();
                            dr[COL_NAME_TEXT] = names;
                            dr[COL_NAME_VALUE] = dc.ColumnName;
                            dr[COL_NAME_TYPE] = unitType;
                            dtUnitListUnitChannelName.Rows.Add(dr);
                        }

                    }
                }

                // Binding a non-empty table makes its first row the current item, so the Text read
                // below is that row's column name.
                cmbUnitNameIndividual.DataSource = dtUnitListUnitChannelName;
                cmbUnitNameIndividual.DisplayMember = COL_NAME_VALUE;
                cmbUnitNameIndividual.ValueMember = COL_NAME_TEXT;

                // With no place unit selected, the individual unit combo is cleared instead of
                // driving the circuit and line lists.
                if (cmbPlaceUnit.SelectedItem == null)
                {
                    cmbUnitNameIndividual.SelectedIndex = -1;
                }
                else
                {
                    int nUnitNo = 0;
                    // The displayed text is the UNIT_NAME column name and is also used as a
                    // UNIT_KIND column name; if it is not numeric, as when the list is empty and
                    // Text is "", neither circuit nor line list is refilled.
                    if (int.TryParse(cmbUnitNameIndividual.Text, out nUnitNo))
                    {
                        DataView drMLineUp = new DataView(dtMLineUp);
                        drMLineUp.RowFilter = string.Format("{0} = {1}", "No", dtUnitKind.Rows[0][cmbUnitNameIndividual.Text].ToString());

                        string type = drMLineUp[0]["Type"].ToString();
                        // Non-"0" types get the circuit list for that unit number; Type "0" gets
                        // the line list.
                        if (type != "0")
                        {
                            SetCircuitComboBoxItems(nUnitNo, false);
                        }
                        else
                        {
                            SetLineComboBoxItems();
                        }
                    }
                }
            }

            #endregion コンボ項目追加（設置場所別）

            #region コンボ項目追加（グループ番号）

            //グループ番号リスト
            DataTable dtGroup = new DataTable();        // ユニットのリスト
            // The group list pairs the group name (text) with the GROUP_NAME column name (value),
            // after one blank leading row.
            dtGroup.Columns.Add(COL_NAME_TEXT, typeof(string));
            dtGroup.Columns.Add(COL_NAME_VALUE, typeof(string));

            dr = dtGroup.NewRow();
            dr[COL_NAME_TEXT] = "";
            dr[COL_NAME_VALUE] = "";

            dtGroup.Rows.Add(dr);

            // ユニットリストのデータをセット
            foreach (DataRow drUnit in dtGrp.Rows)
            {
                // Each column of GROUP_NAME is one group; its members are the comma-separated unit
                // numbers in the same column ordinal of row 0 of the GROUPING table.
                foreach (DataColumn dc in dtGrp.Columns)
                {
                    if (drUnit[dc.Ordinal].ToString().Length == 0)
                    {
                        continue;
                    }
                    else
                    {
                        //グループ名に登録されているユニットNoを取得する
                        List<string> strGroupUnitList= new List<string>();
                        //グループ判別用のDataTable
                        DataTable dtGroupComfirm = Program.SettingData.KMInf.Tables["GROUPING"];
                        // The loop matches only i equal to dc.Ordinal, so it reads exactly one
                        // GROUPING cell, the one aligned with this group column.
                        for (int i = 0; i < dtGroupComfirm.Rows[0].ItemArray.Length; i++)
                        {
                            if (i == dc.Ordinal)
                            {
                                // This writes the strGroupUnitNo field rather than a local. After
                                // the loops it holds the split list of the last group column
                                // examined.
                                strGroupUnitNo = dtGroupComfirm.Rows[0][i].ToString().Split(',');
                                // Empty pieces are dropped: "1,,3," yields units "1" and "3", and
                                // an empty cell yields none.
                                foreach (string unitNo in strGroupUnitNo)
                                {
                                    //unitNoが空の場合・Listに追加しない
                                    if(unitNo.Length !=0) {
                                        strGroupUnitList.Add(unitNo);
                                    }
                                }
                            }
                        }
                        // A named group with no member units gets no combo row.
                        if(strGroupUnitList.Count ==0) {
                            continue;
                        }

                        dr = dtGroup.NewRow();
                        dr[COL_NAME_TEXT] = drUnit[dc.Ordinal].ToString();
                        dr[COL_NAME_VALUE] = dc.ColumnName;
                        dtGroup.Rows.Add(dr);
                    }
                }
            }

            // Only the daily and monthly group combos use this list; the place tab has none.
            switch (tcrlChart.SelectedIndex)
            {
                case 0:
                    cmbGroupNoDaily.DataSource = dtGroup;
                    cmbGroupNoDaily.DisplayMember = COL_NAME_VALUE;
                    cmbGroupNoDaily.ValueMember = COL_NAME_TEXT;
                    break;

                case 1:
                    cmbGroupNoMonthly.DataSource = dtGroup;
                    cmbGroupNoMonthly.DisplayMember = COL_NAME_VALUE;
                    cmbGroupNoMonthly.ValueMember = COL_NAME_TEXT;
                    break;

                default:
                    break;
            }
            #endregion コンボ項目追加（グループ番号）

            #region コンボ項目追加（グループ表示リスト）

            //グループ表示リスト
            DataTable dtGroupChart = new DataTable();        // ユニットのリスト
            // The chart-group list applies the same group and membership rules as the list above,
            // but its blank leading row is added only on the daily and monthly tabs.
            dtGroupChart.Columns.Add(COL_NAME_TEXT, typeof(string));
            dtGroupChart.Columns.Add(COL_NAME_VALUE, typeof(string));
            switch (tcrlChart.SelectedIndex)
            {
                case 0:
                    dr = dtGroupChart.NewRow();
                    dr[COL_NAME_TEXT] = "";
                    dr[COL_NAME_VALUE] = "";
                    dtGroupChart.Rows.Add(dr);
                    break;

                case 1:
                    dr = dtGroupChart.NewRow();
                    dr[COL_NAME_TEXT] = "";
                    dr[COL_NAME_VALUE] = "";
                    dtGroupChart.Rows.Add(dr);
                    break;
            }
            // ユニットリストのデータをセット
            foreach (DataRow drUnit in dtGrp.Rows)
            {
                foreach (DataColumn dc in dtGrp.Columns)
                {
                    if (drUnit[dc.Ordinal].ToString().Length == 0)
                    {
                        continue;
                    }
                    else
                    {
                        //グループ名に登録されているユニットNoを取得する
                        List<string> strGroupUnitList = new List<string>();
                        //グループ判別用のDataTable
                        DataTable dtGroupComfirm = Program.SettingData.KMInf.Tables["GROUPING"];
                        for (int i = 0; i < dtGroupComfirm.Rows[0].ItemArray.Length; i++)
                        {
                            if (i == dc.Ordinal)
                            {
                                // Same write to the strGroupUnitNo field as in the group-number
                                // list.
                                strGroupUnitNo = dtGroupComfirm.Rows[0][i].ToString().Split(',');
                                foreach (string unitNo in strGroupUnitNo)
                                {
                                    //unitNoが空の場合・Listに追加しない
                                    if (unitNo.Length != 0)
                                    {
                                        strGroupUnitList.Add(unitNo);
                                    }
                                }
                            }
                        }
                        if (strGroupUnitList.Count == 0)
                        {
                            continue;
                        }

                        dr = dtGroupChart.NewRow();
                        dr[COL_NAME_TEXT] = drUnit[dc.Ordinal].ToString();
                        dr[COL_NAME_VALUE] = dc.ColumnName;
                        dtGroupChart.Rows.Add(dr);
                    }
                }
            }

            // For daily and monthly, a final row is appended whose value is the text of the
            // combo's first item as it stood before this rebind; that text is kept in
            // comboItemsUnregistration, which the page logic compares with the combo's Text to
            // select charts with no group number.
            switch (tcrlChart.SelectedIndex)
            {
                case 0:                    
                    dr = dtGroupChart.NewRow();
                    dr[COL_NAME_TEXT] = "";
                    // Items[0] is read before DataSource is replaced, so the combo must already
                    // hold at least one item here.
                    dr[COL_NAME_VALUE] = cmbGroupNoChartDaily.Items[0].ToString();
                    comboItemsUnregistration = cmbGroupNoChartDaily.Items[0].ToString();
                    dtGroupChart.Rows.Add(dr);
                    cmbGroupNoChartDaily.DataSource = dtGroupChart;
                    cmbGroupNoChartDaily.DisplayMember = COL_NAME_VALUE;
                    cmbGroupNoChartDaily.ValueMember = COL_NAME_TEXT;
                    break;

                case 1:
                    dr = dtGroupChart.NewRow();
                    dr[COL_NAME_TEXT] = "";
                    dr[COL_NAME_VALUE] = cmbGroupNoChartMonthly.Items[0].ToString();
                    comboItemsUnregistration = cmbGroupNoChartMonthly.Items[0].ToString();
                    dtGroupChart.Rows.Add(dr);
                    cmbGroupNoChartMonthly.DataSource = dtGroupChart;
                    cmbGroupNoChartMonthly.DisplayMember = COL_NAME_VALUE;
                    cmbGroupNoChartMonthly.ValueMember = COL_NAME_TEXT;
                    break;

                case 2:
                    // The place tab binds the group list with no blank row and no no-group row.
                    cmbPlaceGroup.DataSource = dtGroupChart;
                    cmbPlaceGroup.DisplayMember = COL_NAME_VALUE;
                    cmbPlaceGroup.ValueMember = COL_NAME_TEXT;
                    break;

                default:
                    break;
            }
            #endregion コンボ項目追加（グループ表示リスト）
            // Cleared only after every combo on the current tab has been rebound.
            blnIsProcessing = false;
        }

        /// <summary>
        /// ページ番号コンボ項目追加
        /// </summary>
        private void SetPageNoCombo()
        {
            // The saved page index comes from the MDI parent, which must be a MainForm or the cast
            // throws; unparsable PageNo text leaves iPageNo at 0.
            SelectCondition searchCondition = ((MainForm)this.MdiParent).SelectingInfo;
            int iPageNo = 0;
            ComboBox groupCmb = null;
            ComboBox pageCmb = null;

            switch (tcrlChart.SelectedIndex)
            {
                case 0:
                    groupCmb = cmbGroupNoChartDaily;
                    pageCmb = cmbPageNoDaily;
                    int.TryParse(searchCondition.DailyGraph.PageNo, out iPageNo);
                    break;
                case 1:
                    groupCmb = cmbGroupNoChartMonthly;
                    pageCmb = cmbPageNoMonthly;
                    int.TryParse(searchCondition.MonthlyGraph.PageNo, out iPageNo);
                    break;
            }

            // Only the daily and monthly tabs have page combos; any other tab returns with nothing
            // changed.
            if (groupCmb == null || pageCmb == null)
            {
                return;
            }

            int pageCount = 0;

            //グループが選択されていない場合
            if (groupCmb.Text.Length == 0)
            {
                //グループが選択されていない場合で全てのグラフの数が100を以下の場合
                if (dtGraphListInfo.Rows.Count < 101)
                {
                    // Up to 100 charts fit on one page, so the page combo is hidden and its items
                    // are left as they were.
                    pageCmb.Visible = false;
                    return;
                }
                else
                {
                    pageCmb.Visible = true;
                    // Page count is the ceiling of rows over 100: 250 rows gives 250 / 100 = 2,
                    // and the remainder 50 adds one, so 3 pages.
                    pageCount = dtGraphListInfo.Rows.Count / 100;
                    if (dtGraphListInfo.Rows.Count % 100 > 0)
                    {
                        pageCount++;
                    }
                }
            }
            //未登録グループが選択された場合
            else if (groupCmb.Text == comboItemsUnregistration)
            {
                // グループなしのグラフ情報を取得する。
                DataView dv = new DataView(dtGraphListInfo);
                // Charts with no group have a null group number; they are counted the same way as
                // all charts.
                dv.RowFilter = string.Format("{0} IS Null", CHART_LIST_COL_GROUP_NO);
                dv.Sort = string.Format("{0}, {1}", CHART_LIST_COL_UNIT_NO, CHART_LIST_COL_TERMINAL_NO);
                //グループなしのグラフの数が100を以下の場合
                if (dv.Count < 101)
                {
                    pageCmb.Visible = false;
                    return;
                }
                else
                {
                    pageCmb.Visible = true;
                    pageCount = dv.Count / 100;
                    if (dv.Count % 100 > 0) 
                    {
                        pageCount++;
                    }
                }
            }
            //グループが選択された場合
            else
            {
                DataView dv = new DataView(dtGraphListInfo);
                // Single quotes in the group name are doubled for the RowFilter string literal, so
                // A'B becomes 'A''B'.
                dv.RowFilter = string.Format("{0} = '{1}'", CHART_LIST_COL_GROUP_NO, groupCmb.Text.Replace("'", "''"));
                //グループが選択された場合のグラフの数が100を以下の場合
                if (dv.Count < 101)
                {
                    pageCmb.Visible = false;
                    return;
                }
                else
                {
                    pageCmb.Visible = true;
                    pageCount = dv.Count / 100;
                    if (dv.Count % 100 > 0)
                    {
                        pageCount++;
                    }
                }
            }


            // Items are rebuilt only on the paged path; each is labelled by PageNoFormat with its
            // 1-based number and carries the value "0".
            pageCmb.Items.Clear();
            KMListItem[] items = new KMListItem[pageCount];

            for (int i = 0; i < pageCount; i++)
            {
                items[i] = new KMListItem();
                items[i].Text = string.Format(PageNoFormat, (i + 1).ToString(), string.Empty);
                items[i].Value = "0";
            }

            pageCmb.Items.AddRange(items);
            // The saved page is restored only if it exists: saved index 4 with 3 pages falls back
            // to page 0.
            if (pageCmb.Items.Count >= iPageNo + 1)
            {
                pageCmb.SelectedIndex = iPageNo;
            }
            else
            {
                pageCmb.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// 積算ユニットのグラフ表示の対象ユニットをDataTableで返す
        /// </summary>
        /// <param name="pageno"></param>
        /// <returns>対象となるユニットのDataTable</returns>
        private DataTable GetGraphListTargetInfo(int pageno)
        {
            // Stays null, and is returned as null, when the current tab has no group and page
            // combos.
            DataTable dtTarget = null;

            ComboBox groupCmb = null;
            ComboBox pageCmb = null;

            int page_number = pageno;

            switch (tcrlChart.SelectedIndex)
            {
                case 0:
                    groupCmb = cmbGroupNoChartDaily;
                    pageCmb = cmbPageNoDaily;
                    break;
                case 1:
                    groupCmb = cmbGroupNoChartMonthly;
                    pageCmb = cmbPageNoMonthly;
                    break;
                default:
                    groupCmb = null;
                    pageCmb = null;
                    break;
            }

            DataTable dtSubGraphListInfo = null;

            int nLowerLimitRowNo = 0;
            int nUpperLimitRowNo = 0;

            if (groupCmb == null || pageCmb == null)
            {
                return dtTarget;
            }

            //ページ番号を変更した場合
            if (pageCmb.SelectedIndex != pageno)
            {
                // Both branches leave page_number equal to pageno, so the caller's index is what
                // selects the page.
                page_number = pageno;
            }
            else
            {
                page_number = pageCmb.SelectedIndex;
            }

            //グループが選択されていない場合
            if (groupCmb.Text.Length == 0)
            {
                // With no group selected, all charts are used in dtGraphListInfo's own row order;
                // the group cases below are sorted by unit number, then terminal number.
                dtSubGraphListInfo = dtGraphListInfo;

                //複数ページが存在する場合
                if (pageCmb.Visible)
                {
                    // A page is a 100-row window with an exclusive upper bound: page 2 covers rows
                    // 200 to 299.
                    nLowerLimitRowNo = page_number * 100;
                    nUpperLimitRowNo = nLowerLimitRowNo + 100;
                }
                else
                {
                    nLowerLimitRowNo = 0;
                    nUpperLimitRowNo = dtGraphListInfo.Rows.Count;
                }

            }
            //未登録グループが選択された場合
            else if (groupCmb.Text == comboItemsUnregistration)
            {
                // グループなしのグラフ情報を取得する。
                DataView dv = new DataView(dtGraphListInfo);
                dv.RowFilter = string.Format("{0} IS Null", CHART_LIST_COL_GROUP_NO);
                dv.Sort = string.Format("{0}, {1}", CHART_LIST_COL_UNIT_NO, CHART_LIST_COL_TERMINAL_NO);

                // ToTable makes a new table holding only the filtered rows in the view's sort
                // order, so row indexes below refer to that order.
                dtSubGraphListInfo = dv.ToTable();

                //複数ページが存在する場合
                if (pageCmb.Visible)
                {
                    nLowerLimitRowNo = page_number * 100;
                    nUpperLimitRowNo = nLowerLimitRowNo + 100;
                }
                else
                {
                    nLowerLimitRowNo = 0;
                    nUpperLimitRowNo = dv.Count;
                }
            }
            //グループが選択された場合
            else
            {
                DataView dv = new DataView(dtGraphListInfo);
                dv.RowFilter = string.Format("{0} = '{1}'", CHART_LIST_COL_GROUP_NO, groupCmb.Text.Replace("'", "''"));
                dv.Sort = string.Format("{0}, {1}", CHART_LIST_COL_UNIT_NO, CHART_LIST_COL_TERMINAL_NO);

                dtSubGraphListInfo = dv.ToTable();
                //複数ページが存在する場合
                if (pageCmb.Visible)
                {
                    nLowerLimitRowNo = page_number * 100;
                    nUpperLimitRowNo = nLowerLimitRowNo + 100;
                }
                else
                {
                    nLowerLimitRowNo = 0;
                    nUpperLimitRowNo = dv.Count;
                }

            }
            // Clamps the window to the rows that exist: 250 rows on page 2 gives rows 200 to 249.
            if(nUpperLimitRowNo > dtSubGraphListInfo.Rows.Count)
            {
                nUpperLimitRowNo = dtSubGraphListInfo.Rows.Count;
            }

            // Paging depends on the visibility SetPageNoCombo gave the page combo, so that method
            // must run first for the current data.
            if(pageCmb.Visible)
            { 
                // Clone copies only the schema; the window's rows are added by value through
                // ItemArray.
                dtTarget = dtSubGraphListInfo.Clone();
                for (int i = nLowerLimitRowNo; i < nUpperLimitRowNo; i++)
                {
                    dtTarget.Rows.Add(dtSubGraphListInfo.Rows[i].ItemArray);
                }
            }
            else
            {
                // When not paged, the filtered table is returned as is, and with no group selected
                // that is dtGraphListInfo itself rather than a copy.
                dtTarget = dtSubGraphListInfo;
            }

            return dtTarget;

        }

        #region 月次グラフ設定

        /// <summary>
        /// 月次グラフ設定
        /// </summary>
        /// <returns>描画有無</returns>
        private bool SetChartMonthly()
        {
            FileController fileIn = FileController.GetInstance(1);
            DataTable semiUnitDayInfo = Program.SettingData.KMInf.Tables["UNIT_DAY"];
            // グラフ描画フラグ(true:描画あり、false:描画なし)
            bool blnDrawFlg = false;

            // Hidden at the start, and shown again only when a drawn single-bar chart reports
            // inconvenient data.
            lblExplanationGrayBarMonthly.Visible = false;

            // Old charts are removed before the current page is rebuilt, so an empty result leaves
            // the panel blank.
            pnlChartMonthly.Controls.Clear();
            
            // チャート一覧に登録されている件数ループ

            DataTable dtGraphListTargetInfo = GetGraphListTargetInfo(cmbPageNoMonthly.SelectedIndex);

            // Returning here leaves btnCopyMonthly in whatever state it was before.
            if (dtGraphListTargetInfo == null || dtGraphListTargetInfo.Rows.Count == 0)
            {
                return false;
            }

            foreach (DataRow row in dtGraphListTargetInfo.Rows)
            {
                // サイズによって、コントロールが他のコントロールに被ってしまう
                // ローカル変数として生成しないと一部の空間しかInvalidateしない(問題修正フォームで判明)
                try
                {
                    // Each chart is built hidden at 460 by 135; SetChartMonthlySub makes it
                    // visible once filled.
                    KMChart km = new KMChart();
                    km.BorderlineColor = Color.DarkGray;
                    km.BorderlineDashStyle = ChartDashStyle.Dot;
                    km.Size = new Size(460, 135);
                    km.Visible = false;
                    km.TabStop = false;

                    // グラフ処理
                    if (SetChartMonthlySub(km, row, ref blnDrawFlg))
                    {
                        // 問題がある場合のフラグ
                        km.AbnormalityFlgData = SystemConfig.ErrFlg.None;

                        // The abnormality flags are reset before ReDisplay and tested after it, so
                        // the test sees only what this redraw leaves in them.
                        km.ReDisplay();
                        // A bit test: the label shows when the INCONVINIENCE_DATA bit is set,
                        // whatever other bits are set, and the chart is a single-bar chart.
                        if ((((int)km.AbnormalityFlgData) & ((int)SystemConfig.ErrFlg.INCONVINIENCE_DATA)) ==
                            (int)SystemConfig.ErrFlg.INCONVINIENCE_DATA && (km.BarChart == KMChart.BarChartType.Bar1))
                        {
                            lblExplanationGrayBarMonthly.Visible = true;
                        }

                        // Only charts whose sub-method returned true are added, in the row order
                        // of the target table.
                        pnlChartMonthly.Controls.Add(km);
                    }
                }
                catch (FileNotFoundException ex)
                {
                    // グラフ表示しないのでスルー
                    System.Console.WriteLine(ex.StackTrace);
                }
                catch (DirectoryNotFoundException ex)
                {
                    // グラフ表示しないのでスルー
                    System.Console.WriteLine(ex.StackTrace);
                }
            }

            // コピーボタンの設定
            btnCopyMonthly.Enabled = blnDrawFlg;

            // True means at least one file had rows, not merely that charts were added to the
            // panel.
            return blnDrawFlg;
        }


        /// <summary>
        /// 月次グラフ設定サブ
        /// </summary>
        /// <param name="km">km</param>
        /// <param name="row">一行分のデータ</param>
        /// <param name="blnRow">blnRow</param>
        /// <returns>描画有無</returns>
        private bool SetChartMonthlySub(KMChart km, DataRow row, ref bool blnRow)
        {
            FileController fileIn = FileController.GetInstance(1);
            DataTable semiUnitDayInfo = Program.SettingData.KMInf.Tables["UNIT_DAY"];
            // Every monthly chart uses MINUTE as the unit time passed to the bar-data builders.
            KMChart.UnitTimeType unitTimeType = KMChart.UnitTimeType.MINUTE;

            bool blnReturn = false;

            // The month combo's selected item plus FORMAT_MONTH_TO_DATE is parsed into the month's
            // target date, which selects the day-cycle file and the graph range.
            DateTime targetTime = KMChart.AppDateParse(cmbMonthly.SelectedItem + FORMAT_MONTH_TO_DATE);

            // int.Parse throws FormatException for non-numeric unit text, and neither this method
            // nor its caller catches that.
            int UnitNo = int.Parse(row[CHART_LIST_COL_UNIT_NO].ToString());

            AbstractFileReadWriter afileIn = null;

            // グラフに書き出すカラム名の被りが多い為、結合しない
            if (row[CHART_LIST_COL_TERMINAL_NO].ToString().Length != 0)
            {
                km.MainDataUnitType = KMChart.UnitType.Channel;

                int terminalNo = int.Parse(row[CHART_LIST_COL_TERMINAL_NO].ToString());
                afileIn = fileIn.GetSumFileInstance(UnitNo, terminalNo, FileController.CycleKind.Day1, targetTime);
            }
            else
            {
                km.MainDataUnitType = KMChart.UnitType.Unit;
                afileIn = fileIn.GetSumFileInstance(FileController.UnitKind.Unit, FileController.CycleKind.Day1, UnitNo, targetTime);
            }

            DataSet dsIn = null;
            try
            {
                // A missing file or folder only leaves dsIn null: the chart is still titled, made
                // visible and returned as true, without MainData.
                dsIn = afileIn.ReadAll();
            }
            catch(FileNotFoundException ex)
            {
                System.Console.WriteLine(ex.StackTrace);
            }
            catch (DirectoryNotFoundException ex)
            {
                System.Console.WriteLine(ex.StackTrace);
            }

            
            if (dsIn != null)
            {
                // blnRow is only set to true, never back to false, so it accumulates across all
                // rows of the page.
                if (dsIn.Tables[0].Rows.Count != 0)
                {
                    blnRow = true;
                }

                // Channel rows and unit rows use different bar-data builders over the same first
                // table of the file.
                if (row[CHART_LIST_COL_TERMINAL_NO].ToString().Length != 0)
                {
                    // 数値は常に検針日入れ込みを行わない(前日投入をする必要がないので)                  
                    km.MainData = SetKM1_KE1BarGraphData(KMChart.KMChartType.INDIVIDUAL, KMChart.ScaleType.DAY, unitTimeType, targetTime, dsIn.Tables[0]);
                    


                }
                else
                {
                    // 数値は常に検針日入れ込みを行わない(前日投入をする必要がないので)
                    km.MainData = SetKMBarGraphData(KMChart.KMChartType.INDIVIDUAL, KMChart.ScaleType.DAY, unitTimeType, targetTime, dsIn.Tables[0]);

                }
            }

            // Monthly charts are individual single-bar charts on a day scale.
            km.ChartType = KMChart.KMChartType.INDIVIDUAL;
            km.BarChart = KMChart.BarChartType.Bar1;

            km.Visible = true;

            if (row[CHART_LIST_COL_TERMINAL_NO].ToString().Length != 0)
            {
                // Channel charts get a two-line title, unit name then terminal name; unit charts
                // show only the unit name.
                km.Title = string.Format("{0} \n {1}", row[CHART_LIST_COL_UNIT_NAME].ToString(),
                                                                        row[CHART_LIST_COL_TERMINAL_NAME].ToString());
            }
            else
            {
                km.Title = row[CHART_LIST_COL_UNIT_NAME].ToString();
            }

            // The unit number kept in Tag is what SetChartDaily later uses to look up a chart's
            // communication state.
            km.Tag = row[CHART_LIST_COL_UNIT_NO].ToString();

            // Built with DateTime.Parse from the combo's text plus ONE_DAY, so the text must parse
            // in the current culture.
            km.TargetDateTime = DateTime.Parse(cmbMonthly.Text + ONE_DAY);

            // An empty daily target marks the chart as having no target; otherwise Double.Parse is
            // used, which throws on non-numeric text.
            if (row[CHART_LIST_COL_TARGET_DAY].ToString().Length == 0)
            {
                // 目標値無し
                km.TargetEmpty = true;
            }
            else
            {
                // 目標値有り
                km.TargetEmpty = false;
                km.Target = Double.Parse(row[CHART_LIST_COL_TARGET_DAY].ToString());
            }

            km.Scale = KMChart.ScaleType.DAY;
            // Every path that reaches here returns true, so the caller adds each chart that does
            // not throw.
            blnReturn = true;
            return blnReturn;
        }

        #endregion 月次グラフ設定

        #region 日次グラフ設定
        /// <summary>
        /// 日次グラフ設定
        /// </summary>
        /// <returns>描画有無</returns>
        private bool SetChartDaily()
        {
            // グラフ描画フラグ(true:描画あり、false:描画なし)
            bool blnDrawFlg = false;

            // TargetOver starts false for each redraw and becomes true if any drawn chart reports
            // going over its target.
            TargetOver = false;
            TargetJudgment = true;

            lblExplanationGrayBarDaily.Visible = false;
            // Both explanation labels start hidden; only the gray-bar one is turned back on in
            // this method.
            lblAlarmCombo.Visible = false;

            pnlChartDaily.Controls.Clear();

            // The page comes from the daily page combo, and a null or empty result returns before
            // the copy button is touched.
            DataTable dtGraphListTargetInfo = GetGraphListTargetInfo(cmbPageNoDaily.SelectedIndex);

            if (dtGraphListTargetInfo == null || dtGraphListTargetInfo.Rows.Count == 0)
            {
                return false;
            }

            // チャート一覧に登録されている件数ループ
            foreach (DataRow row in dtGraphListTargetInfo.Rows)
            {
                // サイズによって、コントロールが他のコントロールに被ってしまう
                // ローカル変数として生成しないと一部の空間しかInvalidateしない(問題修正フォームで判明)
                try
                {
                    KMChart km = new KMChart();
                    km.BorderlineColor = Color.DarkGray;
                    km.BorderlineDashStyle = ChartDashStyle.Dot;

                    km.Size = new Size(460, 135);
                    km.Visible = false;
                    km.TabStop = false;


                    // グラフ処理
                    if (SetChartDailySub(km, row, ref blnDrawFlg))
                    {
                        // The chart's TargetOver and abnormality flags are reset so that what is
                        // read after ReDisplay comes from this redraw only.
                        km.TargetOver = false;
                        km.AbnormalityFlgData = SystemConfig.ErrFlg.None;

                        km.ReDisplay();

                        // Only ever sets the form flag to true, so one chart over target keeps it
                        // true for the whole page.
                        if (km.TargetOver)
                        {
                            TargetOver = km.TargetOver;
                        }

                        if ((((int)km.AbnormalityFlgData) & ((int)SystemConfig.ErrFlg.INCONVINIENCE_DATA)) ==
                            (int)SystemConfig.ErrFlg.INCONVINIENCE_DATA && (km.BarChart == KMChart.BarChartType.Bar1))
                        {
                            lblExplanationGrayBarDaily.Visible = true;
                        }

                        pnlChartDaily.Controls.Add(km);
                    }
                }
                catch (FileNotFoundException ex)
                {
                    // グラフ表示しないのでスルー
                    System.Console.WriteLine(ex.StackTrace);
                }
                catch (DirectoryNotFoundException ex)
                {
                    // グラフ表示しないのでスルー
                    System.Console.WriteLine(ex.StackTrace);
                }

            }

            // Despite its name, this is the OBJECT table from the unit settings; its column for a
            // unit is the unit number minus one, so unit 3 reads column 2.
            DataTable dtMLineUp = Program.SettingData.KMInf.Tables["OBJECT"];

            // コントロール毎に通信断を書かなければいけない
            foreach (KMChart km in pnlChartDaily.Controls)
            {
                // A chart is updated only when its unit's OBJECT flag is "1"; charts of other
                // units keep their CommunicationFault value.
                if ((km.Tag != null) && (dtMLineUp.Rows[0][int.Parse(km.Tag.ToString()) - 1].ToString() == "1"))
                {
                    // Program.KMUnit is indexed by the unit number itself, not by the minus-one
                    // column index used above.
                    if (Program.KMUnit[int.Parse(km.Tag.ToString())].AbnormalState.errState != CommunicationConfig.ErrState.None)
                    {
                        // Any error state other than None marks the chart as having a
                        // communication fault.
                        km.CommunicationFault = true;
                    }
                    else
                    {
                        km.CommunicationFault = false;
                    }
                }
            }

            // 警報時の点滅処理
            SetAlertStateForDaily();

            // コピーボタンの設定
            btnCopyDaily.Enabled = blnDrawFlg;

            return blnDrawFlg;
        }

        #endregion 日次グラフ設定
        #endregion

    }
}
