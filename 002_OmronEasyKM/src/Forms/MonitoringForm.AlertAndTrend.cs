/*
 * Computes the alert state from the current-value display rows and draws a one-day history chart
 * for the chosen unit, group or circuit. On the current-value path, UpdateUnitMomentValue copies
 * each unit's communication status and latest reading into a row of the display table.
 * DisplayUnitMomentValue then pushes that row into its display control, and UpdateAlertStatus
 * scans the controls to set the shared Program.AlertManager state. AlertStart and AlertStop begin
 * and end alert management on that manager. On the chart path, InitChart builds the title and the
 * legend and graph areas; UpdateChart then reads a summary file and asks GetHistricalTrendTarget
 * which columns to plot. MakeHistricalTrendDataSoruce and DisplayHistricalTrendData turn each
 * column into line series placed in those areas, so UpdateChart relies on the areas that InitChart
 * created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Omron.EasyKM.Alert;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// モニタリングフォーム
    /// </summary>
    /// <remarks>
    /// モニタリングフォームのクラスです。
    /// </remarks>
    public partial class MonitoringForm : KMFormBase
    {
        /// <summary>
        /// アラートをチェックする（デバック用）
        /// </summary>
        private void UpdateAlertStatus()
        {
            // Rows are checked in table order and the first match decides: a measuring unit in
            // error, or one over its target, returns at once, so later rows cannot change the
            // result.
            foreach (DataRow unit in dtMomentWork.Rows)
            {
                // The flags checked below are read from the display control, not from the row's
                // own columns, so they reflect what DisplayUnitMomentValue last copied into the
                // control.
                KMMomentValueDisplay mm = (KMMomentValueDisplay)unit[MONITORING_DATASOURCE_COLUMN_NAME_CONTROL];

                // Rows whose control is not measuring are skipped entirely and can never raise an
                // alert.
                if (mm.Measurement == true)
                {
                    if (mm.Error == true)
                    {
                        /* 異常 */
                        Program.AlertManager.AlertType = AlertManager.AlertKind.CommErr;
                        // A communication error clears the target state, so only one kind of alert
                        // is reported at a time.
                        Program.AlertManager.CommSts = AlertManager.CommState.Err;
                        Program.AlertManager.TargetValueSts = AlertManager.TargetValueState.None;
                        return;
                    }
                    else
                    {
                        /* 正常 */

                        if (mm.Target == true)
                        {
                            /* ターゲット値超過（ターゲット値検知有効のみ） */
                            if (mm.MomentValue > mm.TargetValue)
                            {
                                // This is reached only when target detection is on and the value
                                // is strictly greater than the target. For example, with a target
                                // of 10.00, a value of 10.00 raises nothing while 10.01 raises the
                                // alert. The communication state is cleared here, the mirror of
                                // the error branch.
                                Program.AlertManager.AlertType = AlertManager.AlertKind.TargetValueErr;
                                Program.AlertManager.TargetValueSts = AlertManager.TargetValueState.Err;
                                Program.AlertManager.CommSts = AlertManager.CommState.None;
                                return;
                            }
                        }
                    }
                }
            }

            /* 正常 */
            Program.AlertManager.AlertType = AlertManager.AlertKind.None;
            // Reached only when no row matched, so all three states are reset and any earlier
            // alert is cleared.
            Program.AlertManager.TargetValueSts = AlertManager.TargetValueState.None;
            Program.AlertManager.CommSts = AlertManager.CommState.None;
        }

        /// <summary>
        /// アラート監視の開始
        /// </summary>
        /// <param name="bInit"></param>
        private void AlertStart(Boolean bInit)
        {
            // If the alert thread is already processing, nothing happens at all, including the
            // reset that bInit asks for.
            if (Program.AlertManager.AlertThreadProcessing != true)
            {
                if (bInit == true)
                {
                    // With bInit the alarm is switched on and all states are cleared before
                    // starting, so the first check starts from a clean state.
                    Program.AlertManager.Alarm = true;
                    Program.AlertManager.AlertType = AlertManager.AlertKind.None;
                    Program.AlertManager.TargetValueSts = AlertManager.TargetValueState.None;
                    Program.AlertManager.CommSts = AlertManager.CommState.None;
                }

                Program.AlertManager.AlertManagementStart();
            }
        }

        /// <summary>
        /// アラート監視の終了
        /// </summary>
        /// <param name="bInit"></param>
        private void AlertStop(Boolean bInit)
        {
            // bInit is ignored, and the end call is made every time.
            Program.AlertManager.AlertManagementEnd();
        }

        /// <summary>
        /// 現時点値監視の表示を更新
        /// </summary>
        /// <param name="unit">現時点値監視対象行</param>
        private void UpdateUnitMomentValue(DataRow unit)
        {
            // Only the row's status and moment-value columns are written here; the control itself
            // is updated later by DisplayUnitMomentValue.
            KMMomentValueDisplay mm = (KMMomentValueDisplay)unit[MONITORING_DATASOURCE_COLUMN_NAME_CONTROL];

            if (mm.Measurement == true)
            {
                // The status is stored even when it is an error, so that the display step can mark
                // the control as failed.
                CommunicationConfig.ErrState nStatus = Program.KMUnit[mm.UnitNo].AbnormalState.errState;
                unit[MONITORING_DATASOURCE_COLUMN_NAME_STATUS] = nStatus;

                // The reading is refreshed only when there is no error; otherwise the moment-value
                // column keeps its previous value.
                if (nStatus == CommunicationConfig.ErrState.None)
                {
                    // The unit's "CurrentTable" holds the latest values, each keyed by ItemID, and
                    // is searched further down.
                    DataView dvMonitoring = new DataView(Program.KMUnit[mm.UnitNo].UnitMemory.Tables["CurrentTable"]);

                    // A circuit number above zero selects one circuit, whose item ID is looked up
                    // in the line-up tables. Zero means the whole unit, which uses the fixed item
                    // "IGZ00012".
                    Boolean issetting = ((mm.CircuitNo > 0) ? true : false);
                    string itemid = string.Empty;
                    if (issetting == true)
                    {
                        KMUnit target = Program.KMUnit[mm.UnitNo];
                        // AppPhaseWire is a comma-separated list; the terminal's System value
                        // picks entry 0 or 1 from it.
                        string[] wire = target.AppPhaseWire.Split(',');
                        DataRow row = Program.SettingData.KMInf.Tables["UNIT_KIND"].Rows[0];
                        // UNIT_KIND has a single row with one column per unit, and unit numbers
                        // start at 1. For example, unit 3 reads column index 2.
                        string unitkind = row[mm.UnitNo - 1].ToString();

                        DataTable units = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
                        // The line-up "Data" row whose No equals the unit kind supplies the
                        // Data_Id. An empty result would throw when indexed.
                        DataRow[] unitrows = units.Select(string.Format("{0}='{1}'", "No", unitkind));

                        string dataid = unitrows[0]["Data_Id"].ToString();

                        DataTable termis = Program.SettingData.KMSeries.KMLineUp.Tables["TerminalInfo"];
                        DataRow[] terrow = termis.Select(string.Format("{0}='{1}'", "Data_Id", dataid));
                        // The terminal rows for this Data_Id are indexed by circuit number minus
                        // one, in the order Select returns them. For example, circuit 1 uses the
                        // first terminal row.
                        string returnvalue = terrow[mm.CircuitNo - 1]["System"].ToString();
                        string appphasewire = string.Empty;
                        // "0" and "1" pick the first or second phase-wire entry and "N" picks
                        // none. Any other value also leaves the string empty.
                        switch (returnvalue) 
                        {
                            case "0":
                                appphasewire = wire[0];
                                break;

                            case "1":
                                appphasewire = wire[1];
                                break;

                            case "N":
                                appphasewire = string.Empty;
                                break;
                        }

                        string terminalid = terrow[mm.CircuitNo - 1]["TerminalInfo_Id"].ToString();
                        DataTable wireinfo = Program.SettingData.KMSeries.KMLineUp.Tables["AppPhaseWireInfo"];
                        // The wire-info row matching both the terminal and the chosen phase-wire
                        // string gives the ID used to filter the measure items.
                        DataRow[] wirerow = wireinfo.Select(string.Format("{0}='{1}' AND {2}='{3}'",
                            "TerminalInfo_Id", terminalid,
                            "AppPhaseWire", appphasewire
                            ));
                        string appphasewireid = wirerow[0]["AppPhaseWireInfo_Id"].ToString();

                        DataTable items = Program.SettingData.KMSeries.KMLineUp.Tables["MeasureItemList"];
                        DataRow[] itemrow = items.Select(string.Format("{0}='{1}'",
                            "AppPhaseWireInfo_Id", appphasewireid
                            ));
                        // The first item whose MeasureItemID is "IGZ00011" supplies the AddrNameID
                        // that serves as the ItemID in the current table. If no item matches,
                        // itemid stays empty.
                        foreach (DataRow item in itemrow)
                        {
                            if (item["MeasureItemID"].ToString() == "IGZ00011")
                            {
                                itemid = item["AddrNameID"].ToString();
                                break;
                            }
                        }

                    }
                    else
                    {
                        itemid = "IGZ00012";
                    }

                    // Only the first current-table row with a matching ItemID is converted; the
                    // loop then stops.
                    foreach (DataRowView monitoring in dvMonitoring)
                    {
                        if (monitoring["ItemID"].ToString() == itemid)
                        {
                            // The raw value is formatted into display text according to its Format
                            // column and then parsed as a decimal.
                            string value = ValueConvUtility.GetUIValue(monitoring["Value"].ToString(), monitoring["Format"].ToString());
                            decimal wk = new decimal(0, 0, 0, false, 2);
                            // If parsing fails, TryParse sets wk to zero, so an unreadable value
                            // is shown as 0.
                            decimal.TryParse(value, out wk);
                            // Circuit values are scaled by 0.001 and whole-unit values are stored
                            // unchanged. For example, a parsed circuit value of 12345 becomes
                            // 12.345.
                            unit[MONITORING_DATASOURCE_COLUMN_NAME_MOMENTVALUE] = (issetting == true) ?
                                wk * 0.001m : wk;
                            break;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 現時点値監視の表示を更新
        /// </summary>
        /// <param name="unit">現時点値監視対象行</param>
        private void DisplayUnitMomentValue(DataRow unit)
        {
            // Rows that are not visible leave their control untouched.
            if ((bool)unit[MONITORING_DATASOURCE_COLUMN_NAME_VISIBLE])
            {
                KMMomentValueDisplay mm = (KMMomentValueDisplay)unit[MONITORING_DATASOURCE_COLUMN_NAME_CONTROL];

                // The status column must already hold an ErrState written by
                // UpdateUnitMomentValue, since the cast unboxes it directly.
                if ((CommunicationConfig.ErrState)unit[MONITORING_DATASOURCE_COLUMN_NAME_STATUS] == CommunicationConfig.ErrState.None)
                {
                    mm.Error = false;
                    // The moment-value column must hold a decimal for this unboxing to succeed.
                    mm.MomentValue = (decimal)unit[MONITORING_DATASOURCE_COLUMN_NAME_MOMENTVALUE];
                }
                else
                {
                    // On error only the flag is set, so the control keeps its last shown value.
                    mm.Error = true;
                }
            }
        }

        /// <summary>
        /// 選択状態を初期値に設定
        /// </summary>
        private void LoadSelectStatus()
        {
            // グループ番号
            nCurrentFlashGroup = 0;

            // ユニット番号
            nCurrentHistricalUnit = 0;

            // グループ番号
            nCurrentHistricalGroup = 0;

            // 測定項目
            CurrentHistricalMeasItem = MeasItem.Flash;
        }

        /// <summary>
        /// 現在の選択状態を保存（処理なし）
        /// </summary>
        private void SaveSelectStatus()
        {
        }

        /// <summary>
        /// グラフを初期化
        /// </summary>
        private void InitChart()
        {
            // The chart is hidden while it is rebuilt; UpdateChart shows it again only after at
            // least one point has been drawn.
            crHistricalTrend.Visible = false;

            // Series, areas, titles and legends are all cleared, so every call rebuilds the layout
            // from scratch.
            crHistricalTrend.Series.Clear();
            crHistricalTrend.ChartAreas.Clear();
            crHistricalTrend.Titles.Clear();
            crHistricalTrend.Legends.Clear();

            string strChartTitle = "";
            // The title is the unit name, plus the input terminal name when the circuit selector
            // is shown, or else the group name.
            if (rdoUnit.Checked == true)
            {
                // ユニットの場合
                if (cmbCircuitNo.Visible == true)
                {
                    // 回路が選択済み
                    strChartTitle = lblUnitName.Text + " " + lblInputTerminalName.Text;
                }
                else
                {
                    // 回路が未選択
                    strChartTitle = lblUnitName.Text;
                }
            }
            else
            {
                // グループの場合
                strChartTitle = lblGroupNameHistrical.Text;
            }

            // タイトル
            Title title = new Title(strChartTitle);
            // Positions are percentages of the chart: the title takes the top 5%, the legend area
            // runs from 5% to 15%, and the graph area starts at 15%.
            title.Position.Width = 100.0f;
            title.Position.Height = 5.0f;
            crHistricalTrend.Titles.Add(title);

            // 凡例エリア
            ChartArea caLegend = new ChartArea(MONITORING_HISTRICAL_AREA_NAME_LEGEND);
            // The legend area holds no series; DisplayHistricalTrendData docks legends inside it
            // by name.
            caLegend.Position.Width = 100.0f;
            caLegend.Position.Height = 10.0f;
            caLegend.Position.Y = 5.0f;
            crHistricalTrend.ChartAreas.Add(caLegend);

            // グラフエリア
            ChartArea caGraph = new ChartArea(MONITORING_HISTRICAL_AREA_NAME_GRAPH);

            // X軸
            caGraph.AxisX.IsStartedFromZero = false;
            // The X axis, its grid and its labels all step every 15 minutes with zero offset,
            // which gives 96 intervals across the day.
            caGraph.AxisX.IntervalType = DateTimeIntervalType.Minutes;
            caGraph.AxisX.Interval = 15;
            caGraph.AxisX.IntervalOffsetType = DateTimeIntervalType.Minutes;
            caGraph.AxisX.IntervalOffset = 0;
            // The time part of dtCharDate is dropped, so the axis always runs from midnight to the
            // next midnight.
            DateTime dtToday = new DateTime(dtCharDate.Year, dtCharDate.Month, dtCharDate.Day);
            // The axis limits are OLE Automation dates, the same unit the chart uses for DateTime
            // X values.
            caGraph.AxisX.Maximum = (dtToday.AddDays(1)).ToOADate();
            caGraph.AxisX.Minimum = dtToday.ToOADate();
            caGraph.AxisX.MajorGrid.LineColor = Color.LightGray;
            caGraph.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Solid;
            caGraph.AxisX.MajorGrid.IntervalType = DateTimeIntervalType.Minutes;
            caGraph.AxisX.MajorGrid.Interval = 15;
            caGraph.AxisX.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Minutes;
            caGraph.AxisX.MajorGrid.IntervalOffset = 0;
            caGraph.AxisX.MajorGrid.Enabled = true;
            caGraph.AxisX.LabelStyle.IntervalType = DateTimeIntervalType.Minutes;
            caGraph.AxisX.LabelStyle.Interval = 15;
            caGraph.AxisX.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Minutes;
            caGraph.AxisX.LabelStyle.IntervalOffset = 0;
            caGraph.AxisX.LabelStyle.Format = "HH:mm";
            // The resource provides both the axis text and a font name; the size and style of the
            // existing title font are kept.
            ResourceData rdXaxis = GetResource(MONITORING_RESOURCEID_HISTRICAL_AXIS_X_LABEL);
            caGraph.AxisX.Title = rdXaxis.Value;
            caGraph.AxisX.TitleFont = new Font(rdXaxis.Font, caGraph.AxisX.TitleFont.Size, caGraph.AxisX.TitleFont.Style);

            // Y軸
            caGraph.AxisY.IsStartedFromZero = true;
            caGraph.AxisY.MajorGrid.LineColor = Color.LightGray;
            caGraph.AxisY.MajorGrid.LineDashStyle = ChartDashStyle.Solid;
            string strTitle = "";
            string strFont = caGraph.AxisY.TitleFont.Name;
            // Each measured item sets the Y label format and a unit suffix in brackets. For
            // example, Voltage gives "label[V]" with one decimal place. PowerFactor sets no title,
            // so strTitle stays empty and the axis keeps its own font name.
            switch (ChartMeasItem)
            {
                case MeasItem.Flash:
                    caGraph.AxisY.IntervalType = DateTimeIntervalType.Auto;
                    caGraph.AxisY.LabelStyle.Format = "f2";

                    ResourceData rdYaxisFlash = GetResource(MONITORING_RESOURCEID_HISTRICAL_AXIS_Y_LABEL_FLASH);
                    strTitle = string.Format("{0}[{1}]", rdYaxisFlash.Value, MONITORING_HISTRICAL_AXIS_UNIT_FLASH);
                    strFont = rdYaxisFlash.Font;
                    break;

                case MeasItem.Voltage:
                    caGraph.AxisY.IntervalType = DateTimeIntervalType.Auto;
                    caGraph.AxisY.LabelStyle.Format = "f1";

                    ResourceData rdYaxisVoltage = GetResource(MONITORING_RESOURCEID_HISTRICAL_AXIS_Y_LABEL_VOLTAGE);
                    strTitle = string.Format("{0}[{1}]", rdYaxisVoltage.Value, "V");
                    strFont = rdYaxisVoltage.Font;
                    break;

                case MeasItem.Electricity:
                    caGraph.AxisY.IntervalType = DateTimeIntervalType.Auto;
                    caGraph.AxisY.LabelStyle.Format = "f2";

                    ResourceData rdYaxisElectricity = GetResource(MONITORING_RESOURCEID_HISTRICAL_AXIS_Y_LABEL_ELECTRICITY);
                    strTitle = string.Format("{0}[{1}]", rdYaxisElectricity.Value, "A");
                    strFont = rdYaxisElectricity.Font;
                    break;

                case MeasItem.InvalidPower:
                    caGraph.AxisY.IntervalType = DateTimeIntervalType.Auto;
                    caGraph.AxisY.LabelStyle.Format = "f2";

                    ResourceData rdYaxisInvalidPower = GetResource(MONITORING_RESOURCEID_HISTRICAL_AXIS_Y_LABEL_INVALIDPOWER);
                    strTitle = string.Format("{0}[{1}]", rdYaxisInvalidPower.Value, MONITORING_HISTRICAL_AXIS_UNIT_INVALIDPOWER);
                    strFont = rdYaxisInvalidPower.Font;
                    break;

                case MeasItem.PowerFactor:
                    caGraph.AxisY.IntervalType = DateTimeIntervalType.Auto;
                    caGraph.AxisY.LabelStyle.IntervalType = DateTimeIntervalType.Auto;
                    caGraph.AxisY.LabelStyle.Format = "f2";
                    break;
            }
            // The font is rebuilt after the switch so that the font chosen for the selected item
            // is applied.
            caGraph.AxisY.Title = strTitle;
            caGraph.AxisY.TitleFont = new Font(strFont, caGraph.AxisY.TitleFont.Size, caGraph.AxisY.TitleFont.Style);

            // The graph area takes 95% of the width, leaving the rest of the width free.
            caGraph.Position.Width = 95.0f;
            caGraph.Position.Height = 100.0f;
            caGraph.Position.Y = 15.0f;
            crHistricalTrend.ChartAreas.Add(caGraph);
        }

        /// <summary>
        /// グラフを更新
        /// </summary>
        private void UpdateChart()
        {
            // Becomes true only when at least one point is drawn; it then enables the copy and
            // print buttons.
            Boolean bEnabled = false;

            this.Cursor = Cursors.WaitCursor;
            // Layout is suspended while the series are rebuilt and resumed at the end.
            crHistricalTrend.SuspendLayout();
            // Only series and legends are cleared here; the chart areas built by InitChart are
            // kept and reused.
            crHistricalTrend.Series.Clear();
            crHistricalTrend.Legends.Clear();

            // CSVデータ取得用FILEIOインスタンスを取得
            FileController fc = FileController.GetInstance(1);
            AbstractFileReadWriter csv;
            // A hidden circuit selector means a unit or group summary file, chosen by the radio
            // button. A visible selector means the file for one circuit of a unit. Every choice
            // reads the regular cycle for dtCharDate.
            if (cmbCircuitNo.Visible == false)
            {
                if (rdoUnit.Checked == true)
                {
                    // 個別ユニットのファイル
                    csv = (AbstractFileReadWriter)fc.GetSumFileInstance(
                        FileController.UnitKind.Unit, FileController.CycleKind.Regular,
                        nChartUnitNo, dtCharDate);
                }
                else
                {
                    // グループ全体のファイル
                    csv = (AbstractFileReadWriter)fc.GetSumFileInstance(
                        FileController.UnitKind.Group, FileController.CycleKind.Regular,
                        nChartGroupNo, dtCharDate);
                }
            }
            else
            {
                // 個別回路のファイル
                csv = (AbstractFileReadWriter)fc.GetSumFileInstance(
                    nChartUnitNo, nChartCircuitNo,
                    FileController.CycleKind.Regular, dtCharDate);
            }

            try
            {
                DataSet dsSumdata = null;
                // The whole file is read into a DataSet, and only its first table is used.
                dsSumdata = csv.ReadAll();

                // When there are no rows, the method returns early and the copy and print buttons
                // keep their previous state.
                if (dsSumdata.Tables[0].Rows.Count == 0)
                {
                    // データがゼロの場合は処理無し
                    this.Cursor = Cursors.Default;
                    return;
                }

                // Circuit files use a different column layout, so the circuit selector's
                // visibility decides which column indices are used.
                DataView dvHistricalTrendTarget =
                    (cmbCircuitNo.Visible == true) ? (new DataView(GetHistricalTrendTarget(ChartMeasItem, true))) :
                                                     (new DataView(GetHistricalTrendTarget(ChartMeasItem, false)));

                Int32 nCreated = 0;
                foreach (DataRowView drv in dvHistricalTrendTarget)
                {
                    List<List<KeyValuePair<DateTime, double>>> new_values =
                        (cmbCircuitNo.Visible == true) ? (MakeHistricalTrendDataSoruce(dsSumdata.Tables[0].Rows, (int)drv[MONITORING_DATASOURCE_COLUMN_NAME_COLUMN], true)) :
                                                         (MakeHistricalTrendDataSoruce(dsSumdata.Tables[0].Rows, (int)drv[MONITORING_DATASOURCE_COLUMN_NAME_COLUMN], false));

                    // Each target column becomes one or more series. The returned point counts are
                    // summed, so zero means nothing was drawn.
                    nCreated += DisplayHistricalTrendData(new_values,
                        (Color)drv[MONITORING_DATASOURCE_COLUMN_NAME_COLOR], (string)drv["Name"], (string)drv[MONITORING_DATASOURCE_COLUMN_NAME_RESOURCE]);
                }

                // Resizing, the scroll bar and showing the chart happen only when points exist;
                // otherwise the chart stays hidden from InitChart.
                if (nCreated > 0)
                {
                    // カーブが存在した場合
                    HistricalTrend_Resize();
                    HistricalTrend_AddScrollBar();
                    crHistricalTrend.Visible = true;

                    bEnabled = true;
                }
                else
                {
                    // カーブが存在しない場合
                    if (chkAutoReflesh.Checked != true)
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            catch (FileNotFoundException)
            {
                // A missing file is treated as no data: no message is shown, and the buttons are
                // disabled below.
                if (chkAutoReflesh.Checked != true)
                {
                    this.Cursor = Cursors.Default;
                }
            }
            catch (DirectoryNotFoundException)
            {
                // A missing directory is handled the same way as a missing file.
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Any other failure goes to ExceptionHandling, and the buttons are then disabled.
                this.Cursor = Cursors.Default;
                ExceptionHandling(ex);
            }

            // Every path except the empty-data return reaches this point, so the buttons match
            // whether a curve was drawn.
            btnCopy.Enabled = bEnabled;
            btnPrint.Enabled = bEnabled;
            crHistricalTrend.ResumeLayout();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// グラフ作成対象を作成
        /// </summary>
        /// <param name="item">測定項目</param>
        /// <param name="isMulti">複数回路か否か</param>
        /// <returns>グラフ作成対象</returns>
        private DataTable GetHistricalTrendTarget(MeasItem item, Boolean isMulti)
        {
            // Each row describes one series to draw: the data column index, the series name, the
            // line colour, and the legend resource ID.
            DataTable dt = new DataTable();
            dt.Columns.Add(MONITORING_DATASOURCE_COLUMN_NAME_COLUMN, typeof(int));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add(MONITORING_DATASOURCE_COLUMN_NAME_COLOR, typeof(Color));
            dt.Columns.Add(MONITORING_DATASOURCE_COLUMN_NAME_RESOURCE, typeof(string));

            DataRow dr;
            switch (item)
            {
                case MeasItem.Flash:
                    dr = dt.NewRow();
                    // Column indices depend on the file layout, circuit (isMulti) or unit/group.
                    // Voltage uses 3, 4, 5 against 2, 3, 4, and Electricity uses 6, 7, 8 against
                    // 5, 6, 7. Flash is 10 against 8, and PowerFactor is 9 against 10.
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLUMN] = (isMulti == true) ? 10 : 8;
                    dr["Name"] = MONITORING_HISTRICAL_SERIES_NAME_FLASH;
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLOR] = MONITORING_HISTRICAL_COLOR_FLASH;
                    // An empty resource ID means this series gets no legend;
                    // DisplayHistricalTrendData checks the ID's length.
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_RESOURCE] = "";
                    dt.Rows.Add(dr);
                    break;

                case MeasItem.Voltage:
                    dr = dt.NewRow();
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLUMN] = (isMulti == true) ? 3 : 2;
                    dr["Name"] = MONITORING_HISTRICAL_SERIES_NAME_VOLTAGE1;
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLOR] = MONITORING_HISTRICAL_COLOR_VOLTAGE1;
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_RESOURCE] = MONITORING_RESOURCEID_HISTRICAL_LEGEND_VOLTAGE1;
                    dt.Rows.Add(dr);

                    dr = dt.NewRow();
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLUMN] = (isMulti == true) ? 4 : 3;
                    dr["Name"] = MONITORING_HISTRICAL_SERIES_NAME_VOLTAGE2;
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLOR] = MONITORING_HISTRICAL_COLOR_VOLTAGE2;
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_RESOURCE] = MONITORING_RESOURCEID_HISTRICAL_LEGEND_VOLTAGE2;
                    dt.Rows.Add(dr);

                    dr = dt.NewRow();
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLUMN] = (isMulti == true) ? 5 : 4;
                    dr["Name"] = MONITORING_HISTRICAL_SERIES_NAME_VOLTAGE3;
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLOR] = MONITORING_HISTRICAL_COLOR_VOLTAGE3;
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_RESOURCE] = MONITORING_RESOURCEID_HISTRICAL_LEGEND_VOLTAGE3;
                    dt.Rows.Add(dr);
                    break;

                case MeasItem.Electricity:
                    dr = dt.NewRow();
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLUMN] = (isMulti == true) ? 6 : 5;
                    dr["Name"] = MONITORING_HISTRICAL_SERIES_NAME_ELECTRICITY1;
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLOR] = MONITORING_HISTRICAL_COLOR_ELECTRICITY1;
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_RESOURCE] = MONITORING_RESOURCEID_HISTRICAL_LEGEND_ELECTRICITY1;
                    dt.Rows.Add(dr);

                    dr = dt.NewRow();
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLUMN] = (isMulti == true) ? 7 : 6;
                    dr["Name"] = MONITORING_HISTRICAL_SERIES_NAME_ELECTRICITY2;
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLOR] = MONITORING_HISTRICAL_COLOR_ELECTRICITY2;
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_RESOURCE] = MONITORING_RESOURCEID_HISTRICAL_LEGEND_ELECTRICITY2;
                    dt.Rows.Add(dr);

                    dr = dt.NewRow();
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLUMN] = (isMulti == true) ? 8 : 7;
                    dr["Name"] = MONITORING_HISTRICAL_SERIES_NAME_ELECTRICITY3;
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLOR] = MONITORING_HISTRICAL_COLOR_ELECTRICITY3;
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_RESOURCE] = MONITORING_RESOURCEID_HISTRICAL_LEGEND_ELECTRICITY3;
                    dt.Rows.Add(dr);
                    break;

                case MeasItem.InvalidPower:
                    dr = dt.NewRow();
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLUMN] = (isMulti == true) ? MONITORING_HISTRICAL_COLUMN_MULTI_INVALIDPOWER : 9;
                    dr["Name"] = MONITORING_HISTRICAL_SERIES_NAME_INVALIDPOWER;
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLOR] = MONITORING_HISTRICAL_COLOR_INVALIDPOWER;
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_RESOURCE] = "";
                    dt.Rows.Add(dr);
                    break;

                case MeasItem.PowerFactor:
                    dr = dt.NewRow();
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLUMN] = (isMulti == true) ? 9 : 10;
                    dr["Name"] = MONITORING_HISTRICAL_SERIES_NAME_POWERFACTOR;
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_COLOR] = MONITORING_HISTRICAL_COLOR_POWERFACTOR;
                    dr[MONITORING_DATASOURCE_COLUMN_NAME_RESOURCE] = "";
                    dt.Rows.Add(dr);
                    break;

                default:
                    // Any other measured item throws.
                    throw new InvalidProgramException();
            }

            return dt;
        }

        /// <summary>
        /// グラフを作成
        /// </summary>
        /// <param name="rows">積算量ファイルの該当期間データ</param>
        /// <param name="nColumn">積算量ファイルの該当データ列</param>
        /// <returns>グラフのデータソース</returns>
        private List<List<KeyValuePair<DateTime, double>>> MakeHistricalTrendDataSoruce(
            DataRowCollection rows, int nColumn, Boolean isMulti)
        {
            // The outer list always holds exactly one inner list; DisplayHistricalTrendData still
            // iterates over it as a list of runs.
            List<List<KeyValuePair<DateTime, double>>> source = new List<List<KeyValuePair<DateTime, double>>>();

            List<KeyValuePair<DateTime, double>> cycle = new List<KeyValuePair<DateTime, double>>();
            source.Add(cycle);

            // MONI_CYCLE is divided by 60 with integer division to get the expected gap in
            // minutes. For example, 300 gives 5 and 90 gives 1.
            Int32 nCycle = int.Parse(Program.SettingData.KMNet.Tables["BASE"].Rows[0]["MONI_CYCLE"].ToString());
            nCycle /= 60;

            // 最初のレコード(データが空なので開始時刻にはNaNを追加しない)
            DateTime dtLastTime = (isMulti == true) ?
                DateTime.Parse(string.Format("{0} {1}", (string)rows[0][0], (string)rows[0][1])) :
                DateTime.Parse(string.Format("{0} {1}", (string)rows[0][0], (string)rows[0][1]));
            // An empty cell becomes NaN, so the chart leaves a gap; any other text must parse as a
            // double.
            string value = (string)rows[0][nColumn];
            if (value.Length != 0)
            {
                cycle.Add(new KeyValuePair<DateTime, double>(dtLastTime, double.Parse(value)));
            }
            else
            {
                cycle.Add(new KeyValuePair<DateTime, double>(dtLastTime, double.NaN));
            }

            // Each later row is compared with the time of the previous row to find breaks in the
            // series.
            for (Int32 i = 1; i < rows.Count; i++)
            {
                DateTime dtNewTime = (isMulti == true) ?
                    DateTime.Parse(string.Format("{0} {1}", (string)rows[i][0], (string)rows[i][1])) :
                    DateTime.Parse(string.Format("{0} {1}", (string)rows[i][0], (string)rows[i][1]));
                // Circuit files keep the abnormal flag in column 2 and the other files in a fixed
                // column; an empty flag means the row is normal.
                string strAbnormalFlag = (isMulti == true) ? rows[i][2].ToString()
                                                           : rows[i][MONITORING_HISTRICAL_COLUMN_ABNORMALFLG].ToString();

                if (strAbnormalFlag == "")
                {
                    // 異常なし
                    TimeSpan ts = dtNewTime - dtLastTime;
                    // The row continues the line only when the gap equals the expected cycle
                    // exactly in whole minutes.
                    if (ts.TotalMinutes == nCycle)
                    {
                        // 前回時刻と現在時刻の差分が期待周期の場合はそのまま追加
                        value = (string)rows[i][nColumn];
                        if (value.Length != 0)
                        {
                            cycle.Add(new KeyValuePair<DateTime, double>(dtNewTime, double.Parse(value)));
                        }
                        else
                        {
                            cycle.Add(new KeyValuePair<DateTime, double>(dtNewTime, double.NaN));
                        }

                        dtLastTime = dtNewTime;
                    }
                    else
                    {
                        // 前回時刻と現在時刻の差分が期待周期以外の場合は直前と自身にNaNを設定
                        cycle.Add(new KeyValuePair<DateTime, double>(dtNewTime.AddMinutes(-1), double.NaN));

                        value = (string)rows[i][nColumn];
                        if (value.Length != 0)
                        {
                            cycle.Add(new KeyValuePair<DateTime, double>(dtNewTime, double.Parse(value)));
                        }
                        else
                        {
                            cycle.Add(new KeyValuePair<DateTime, double>(dtNewTime, double.NaN));
                        }

                        // After a gap, the expected cycle is taken from the gap to the next row.
                        // For example, a next row at 10:30 sets it to 10; the last row leaves it
                        // unchanged.
                        if (i < rows.Count - 1)
                        {
                            DateTime dtNowTime = (isMulti == true) ?
                                DateTime.Parse(string.Format("{0} {1}", (string)rows[i + 1][0], (string)rows[i + 1][1])) :
                                DateTime.Parse(string.Format("{0} {1}", (string)rows[i + 1][0], (string)rows[i + 1][1]));
                            TimeSpan nt = dtNowTime - dtNewTime;
                            nCycle = (int)nt.TotalMinutes;
                        }

                        dtLastTime = dtNewTime;
                    }
                }
                else
                {
                    // 異常あり
                    // 前回時刻と現在時刻の差分が期待周期以外の場合は直前にNaNを設定
                    if ((dtNewTime - dtLastTime).TotalMinutes != nCycle)
                    {
                        cycle.Add(new KeyValuePair<DateTime, double>(dtNewTime.AddMinutes(-1), double.NaN));
                    }

                    value = (string)rows[i][nColumn];
                    if (value.Length != 0)
                    {
                        cycle.Add(new KeyValuePair<DateTime, double>(dtNewTime, double.Parse(value)));
                    }
                    else
                    {
                        cycle.Add(new KeyValuePair<DateTime, double>(dtNewTime, double.NaN));
                    }

                    // The time moves forward on every row, so each comparison is always against
                    // the row just before it.
                    dtLastTime = dtNewTime;
                }
            }

            return source;
        }

        /// <summary>
        /// グラフを表示
        /// </summary>
        /// <param name="source">グラフのデータソース</param>
        /// <param name="clrLine">グラフ線の色</param>
        /// <param name="strSeriesName">系列名</param>
        /// <param name="strResourceID">凡例文字のリソースID</param>
        /// <returns></returns>
        private int DisplayHistricalTrendData(List<List<KeyValuePair<DateTime, double>>> source, Color clrLine, string strSeriesName, string strResourceID)
        {
            // nCount numbers the series in order, and nCreate counts every bound point, including
            // added NaN padding.
            Int32 nCount = 0;
            Int32 nCreate = 0;

            foreach (List<KeyValuePair<DateTime, double>> cycle in source)
            {
                if (cycle.Count > 0)
                {
                    // 系列を追加
                    Series newSeries = new Series(string.Format(strSeriesName, nCount));
                    newSeries.ChartArea = MONITORING_HISTRICAL_AREA_NAME_GRAPH;
                    newSeries.ChartType = SeriesChartType.Line;
                    newSeries.Color = clrLine;
                    newSeries.BorderDashStyle = ChartDashStyle.Solid;
                    newSeries.BorderWidth = 1;

                    // グラフに表示するデータ数が1つしかない場合はNaNのデータを追加しないとエリアのレイアウトがくずれてしまう
                    if (cycle.Count == 1)
                    {
                        // 直前の時刻にNaNを追加することで1つしか無いデータが時刻の最初に表示されてしまいレイアウトが崩れない
                        cycle.Add(new KeyValuePair<DateTime, double>(cycle[0].Key.AddMinutes(-1), double.NaN));
                    }
                    // Each pair is bound with its X field named by the constant and its Y from
                    // Value.
                    newSeries.Points.DataBind(cycle, MONITORING_DATASOURCE_COLUMN_NAME_KEY, "Value", "");

                    // NaNのデータは直線を引かない
                    newSeries.EmptyPointStyle.Color = Color.Empty;

                    crHistricalTrend.Series.Add(newSeries);

                    // Only the first series of a target with a non-empty resource ID gets a
                    // legend, so Flash, InvalidPower and PowerFactor get none.
                    if (nCount == 0 && strResourceID.Length > 0)
                    {
                        // 代表系列のみ凡例を表示
                        ResourceData rd = GetResource(strResourceID);
                        // The legend takes the series' name and is docked inside the legend area
                        // that InitChart created.
                        Legend lg = new Legend(newSeries.Name);
                        lg.Font = new Font(rd.Font, lg.Font.Size, lg.Font.Style);
                        lg.Docking = Docking.Left;
                        lg.Alignment = StringAlignment.Near;
                        lg.DockedToChartArea = MONITORING_HISTRICAL_AREA_NAME_LEGEND;
                        lg.IsDockedInsideChartArea = true;
                        crHistricalTrend.Legends.Add(lg);

                        newSeries.Legend = newSeries.Name;
                        newSeries.LegendText = rd.Value;
                    }
                    else
                    {
                        // 代表系列以外は凡例を表示しない
                        newSeries.IsVisibleInLegend = false;
                    }

                    // The returned total is what UpdateChart sums; zero means no series was added.
                    nCreate += cycle.Count;

                    nCount++;
                }
            }

            return nCreate;
        }
    }
}
