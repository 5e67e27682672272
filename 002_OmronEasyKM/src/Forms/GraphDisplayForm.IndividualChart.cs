/*
 * Builds and fills the chart on the individual tab and prepares the lookup data it relies on.
 * SetChartIndividual makes sure the panel holds a KMChart and configures it from the form's radio
 * buttons and combo boxes. It reads the bar (main) and line (sub) data from sum files through
 * FileController, takes a target value from the KMInf tables or from dtGraphListInfo, and then
 * redraws the chart. SetGroupList rebuilds GroupUnitList from the GROUPING table for the selected
 * group, and SetChartIndividual reads its first entry in group mode. GetChartList produces a
 * unit/terminal table with per-period targets and group numbers, using the same column names that
 * SetChartIndividual filters dtGraphListInfo by.
 */
namespace Omron.EasyKM.Forms
{
    using Omron.EasyKM;
    using Omron.EasyKM.Forms;
    using Omron.EasyKM.Library.Common;
    using Omron.EasyKM.Library.Common.Controls;
    using Omron.EasyKM.Library.Common.FileIO;
    using Omron.EasyKM.Library.Common.Forms;
    using static Omron.EasyKM.Library.Common.SystemConfig;
    using Omron.EasyKM.Library.Common.Utility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class GraphDisplayForm : KMFormBase
    {
        /// <summary>
        /// Returns true only when at least one chart in the panel received main data with one or
        /// more rows. If building the main data yields null, the method returns false at once,
        /// skipping any later charts and leaving that chart hidden. A missing file or directory is
        /// caught per chart and logged to the console, and the loop moves on. Other exceptions,
        /// such as int.Parse or DateTime.Parse failing on combo text, are not caught here and reach
        /// the caller.
        /// </summary>
        private bool SetChartIndividual()
        {
            FileController fileController = FileController.GetInstance(1);
            // Kept in a local because the target lookups near the end of the loop read the UNIT_*
            // and GROUP_* tables from it.
            DataSet kMInf = Program.SettingData.KMInf;
            // The gray-bar explanation is hidden first, so it is visible afterwards only if a
            // chart reported a stop or unconnected flag during this call.
            this.lblExplanationGrayBarIndividual.Visible = false;
            // The scan keeps repeated calls from adding a second KMChart. When blnTabIndividual is
            // already true, no chart is added, and an empty panel makes the loop below run zero
            // times, so the method returns false.
            if (!this.blnTabIndividual)
            {
                bool chartAlreadyAdded = false;
                foreach (Control control in this.pnlChartIndividual.Controls)
                {
                    if (control is KMChart)
                    {
                        chartAlreadyAdded = true;
                        break;
                    }
                }
                if (!chartAlreadyAdded)
                {
                    // The new chart starts hidden and only becomes visible after its data has been
                    // loaded without a file error.
                    KMChart chart = new KMChart();
                    chart.KMInf = Program.SettingData.KMInf;
                    Legend legend = new Legend();
                    chart.Legends.Add(legend);
                    chart.BorderlineColor = Color.DarkGray;
                    chart.BorderlineDashStyle = ChartDashStyle.Dot;
                    chart.PulseInputCountBorderWidth = 3f;
                    chart.Name = KM_CHART_NAME_INDIVIDUAL;
                    chart.Visible = false;
                    chart.TabStop = false;
                    this.pnlChartIndividual.Controls.Add(chart);
                }
            }
            bool mainDataFound = false;
            // The foreach casts every control in the panel to KMChart, so the panel must hold
            // nothing but KMChart controls; any other control would throw an InvalidCastException
            // here.
            foreach (KMChart individualChart in this.pnlChartIndividual.Controls)
            {
                // InitChart runs before any property in this loop is set, so every setting below
                // is applied on top of whatever InitChart leaves.
                this.InitChart(individualChart);
                try
                {
                    FileController.CycleKind day;
                    DateTime targetDateTime;
                    // In daily mode the file cycle follows the hour/minute radios and falls back
                    // to the regular cycle, and the date comes from the date picker. In monthly
                    // mode the cycle is always Day1, and the month text has ONE_DAY appended so
                    // that DateTime.Parse receives a full date.
                    if (this.rdoDaily.Checked)
                    {
                        if (this.rdoHourIndividual.Checked)
                        {
                            day = FileController.CycleKind.Hour1;
                        }
                        else if (this.rdoMinuteIndividual.Checked)
                        {
                            day = FileController.CycleKind.Min30;
                        }
                        else
                        {
                            day = FileController.CycleKind.Regular;
                        }
                        individualChart.Scale = KMChart.ScaleType.Daily;
                        // DateTime.Parse uses the current culture and throws FormatException on
                        // text it cannot read; that exception is not among the ones caught below.
                        targetDateTime = DateTime.Parse(this.dtpTarget.Text);
                    }
                    else
                    {
                        individualChart.Scale = KMChart.ScaleType.Monthly;
                        day = FileController.CycleKind.Day1;
                        targetDateTime = DateTime.Parse(this.cmbTarget.Text + ONE_DAY);
                    }
                    // UnitTime depends only on the hour/minute radios and cycleInterVal, not on
                    // rdoDaily, so in monthly mode those radios still decide it.
                    if (this.rdoHourIndividual.Checked)
                    {
                        individualChart.UnitTime = KMChart.UnitTimeType.UnitTimeHour;
                    }
                    else if (this.rdoMinuteIndividual.Checked)
                    {
                        individualChart.UnitTime = KMChart.UnitTimeType.UnitTimeMinute;
                    }
                    else
                    {
                        // Only intervals of 1, 5 and 10 map to a period type. Any other value of
                        // cycleInterVal leaves UnitTime as it was after InitChart.
                        switch (this.cycleInterVal)
                        {
                            case 1:
                                individualChart.UnitTime = KMChart.UnitTimeType.UnitTimePeriod1;
                                break;

                            case 5:
                                individualChart.UnitTime = KMChart.UnitTimeType.UnitTimePeriod5;
                                break;

                            case 10:
                                individualChart.UnitTime = KMChart.UnitTimeType.UnitTimePeriod10;
                                break;
                        }
                    }
                    FileController.UnitKind kind;
                    int unitOrGroupNo;
                    // Unit mode. The unit number selects which sum file is read, and an empty unit
                    // combo falls back to number 0.
                    if (this.rdoUnit.Checked)
                    {
                        individualChart.Monitor = KMChart.MonitorType.No;
                        kind = FileController.UnitKind.Unit;
                        if (this.cmbPlaceUnit.Text.Length != 0)
                        {
                            // Throws FormatException when the combo holds non-numeric text.
                            unitOrGroupNo = int.Parse(this.cmbPlaceUnit.Text);
                        }
                        else
                        {
                            unitOrGroupNo = 0;
                        }
                        // The unit and circuit numbers are handed to the chart as raw combo text.
                        // The numeric unit number in unitOrGroupNo is only used for reading the data files.
                        individualChart.DispUnitNo = this.cmbPlaceUnit.Text;
                        // The circuit combo's visibility decides whether the bar data is per
                        // circuit or for the whole unit. The same visibility check later chooses
                        // the circuit sum file and the chart-list target lookup.
                        if (this.cmbBarCircuit.Visible)
                        {
                            individualChart.MainDataUnitType = KMChart.UnitType.Circuit;
                            individualChart.DispCirCuitNo = this.cmbBarCircuit.Text;
                        }
                        else
                        {
                            individualChart.MainDataUnitType = KMChart.UnitType.Unit;
                            individualChart.DispCirCuitNo = string.Empty;
                        }
                    }
                    else
                    {
                        // Group mode shows the first group member's unit number. A member written
                        // as "unit-terminal" keeps only the part before the dash, so "3-2" gives
                        // "3". GroupUnitList must already hold at least one entry, or indexing it
                        // throws.
                        if (this.GroupUnitList[0].Contains("-"))
                        {
                            individualChart.DispUnitNo = this.GroupUnitList[0].Split(new char[] { '-' })[0];
                        }
                        else
                        {
                            individualChart.DispUnitNo = this.GroupUnitList[0];
                        }
                        individualChart.Monitor = KMChart.MonitorType.Yes;
                        if (this._unSelectUnitDispKind == SelectCondition.LineUnitUnSelectUnitDispKind.Display)
                        {
                            individualChart.LineUnitUnSelectUnitDispKind = KMChart.UnSelectUnitDispKind.Display;
                        }
                        else
                        {
                            individualChart.LineUnitUnSelectUnitDispKind = KMChart.UnSelectUnitDispKind.UnDisplay;
                        }
                        // The group number chooses the group sum file, and an empty group combo
                        // falls back to 0.
                        kind = FileController.UnitKind.Group;
                        if (this.cmbPlaceGroup.Text.Length != 0)
                        {
                            unitOrGroupNo = int.Parse(this.cmbPlaceGroup.Text);
                        }
                        else
                        {
                            unitOrGroupNo = 0;
                        }
                        // Group bar data is always treated as unit data; circuit bars exist only
                        // in unit mode.
                        individualChart.MainDataUnitType = KMChart.UnitType.Unit;
                    }
                    // The raw combo text is stored here and parsed with int.Parse later, when the
                    // line data is read, so it must be numeric if a line unit is selected.
                    individualChart.LineUnitNo = this.cmbUnitNameIndividual.Text;
                    // The selected power item's Value is an integer string that is cast straight
                    // to BarChartType. The switch below mirrors it into BarGraphChartType and
                    // picks the bar and line value types. A value that matches no case leaves the
                    // value types as InitChart set them.
                    individualChart.BarChart = (KMChart.BarChartType)int.Parse(((KMListItem)this.cmbPower.SelectedItem).Value);
                    switch ((KMChart.BarChartType)int.Parse(((KMListItem)this.cmbPower.SelectedItem).Value))
                    {
                        case KMChart.BarChartType.BarNo:
                            individualChart.BarGraphChartType = KMChart.BarChartType.BarNo;
                            individualChart.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            individualChart.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;

                        // Integral power is the only bar type whose value type depends on a radio:
                        // accumulated power when rdoAccumulatePower is checked, otherwise inferred
                        // power.
                        case KMChart.BarChartType.BarIntegralPower:
                            individualChart.BarGraphChartType = KMChart.BarChartType.BarIntegralPower;
                            if (this.rdoAccumulatePower.Checked)
                            {
                                individualChart.DispBarGraphDataValueType = KMChart.GraphDataValueType.AccumulatePower;
                                individualChart.DispLineGraphDataValueType = KMChart.GraphDataValueType.AccumulatePower;
                            }
                            else
                            {
                                individualChart.DispBarGraphDataValueType = KMChart.GraphDataValueType.InferencePower;
                                individualChart.DispLineGraphDataValueType = KMChart.GraphDataValueType.InferencePower;
                            }
                            break;

                        // Reactive power always uses the inferred value type.
                        case KMChart.BarChartType.BarReactivePower:
                            individualChart.BarGraphChartType = KMChart.BarChartType.BarReactivePower;
                            individualChart.DispBarGraphDataValueType = KMChart.GraphDataValueType.InferencePower;
                            individualChart.DispLineGraphDataValueType = KMChart.GraphDataValueType.InferencePower;
                            break;

                        // This case and every bar type after it use the integral power value type
                        // for both bar and line.
                        case KMChart.BarChartType.BarTemperature:
                            individualChart.BarGraphChartType = KMChart.BarChartType.BarTemperature;
                            individualChart.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            individualChart.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;

                        case KMChart.BarChartType.BarHumidity:
                            individualChart.BarGraphChartType = KMChart.BarChartType.BarHumidity;
                            individualChart.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            individualChart.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;

                        case KMChart.BarChartType.BarElectron:
                            individualChart.BarGraphChartType = KMChart.BarChartType.BarElectron;
                            individualChart.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            individualChart.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;

                        case KMChart.BarChartType.BarSwitchingEnergyLoss:
                            individualChart.BarGraphChartType = KMChart.BarChartType.BarSwitchingEnergyLoss;
                            individualChart.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            individualChart.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;

                        case KMChart.BarChartType.BarTransitoryHourPassage:
                            individualChart.BarGraphChartType = KMChart.BarChartType.BarTransitoryHourPassage;
                            individualChart.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            individualChart.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;

                        case KMChart.BarChartType.BarConverterHourPassage:
                            individualChart.BarGraphChartType = KMChart.BarChartType.BarConverterHourPassage;
                            individualChart.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            individualChart.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;

                        case KMChart.BarChartType.BarRenewalState:
                            individualChart.BarGraphChartType = KMChart.BarChartType.BarRenewalState;
                            individualChart.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            individualChart.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;

                        case KMChart.BarChartType.BarPulse:
                            individualChart.BarGraphChartType = KMChart.BarChartType.BarPulse;
                            individualChart.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            individualChart.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;
                    }
                    // Chooses the line (sub) data source. A selected line unit whose type column
                    // is not "0" is circuit data, and a line selection value of 10 reads the
                    // TemperatureFileNo event instead of the event combo. Type "0" means
                    // whole-unit data with no event. With no line unit selected, the type of the
                    // bar's unit combo decides instead.
                    if (this.cmbUnitNameIndividual.SelectedItem != null)
                    {
                        if (((DataRowView)this.cmbUnitNameIndividual.SelectedItem)[COL_NAME_TYPE].ToString() != "0")
                        {
                            if (int.Parse(((KMListItem)this.cmbLine.SelectedItem).Value.ToString()) == 10)
                            {
                                individualChart.LineEventNo = TemperatureFileNo;
                                individualChart.SubDataUnitType = KMChart.UnitType.Circuit;
                            }
                            else
                            {
                                individualChart.LineEventNo = this.cmbEventNo.Text;
                                individualChart.SubDataUnitType = KMChart.UnitType.Circuit;
                            }
                        }
                        else
                        {
                            individualChart.LineEventNo = string.Empty;
                            individualChart.SubDataUnitType = KMChart.UnitType.Unit;
                        }
                    }
                    else if (((DataRowView)this.cmbPlaceUnit.SelectedItem)[COL_NAME_TYPE].ToString() == "0")
                    {
                        individualChart.LineEventNo = string.Empty;
                        individualChart.SubDataUnitType = KMChart.UnitType.Unit;
                    }
                    else
                    {
                        individualChart.LineEventNo = string.Empty;
                        individualChart.SubDataUnitType = KMChart.UnitType.Circuit;
                    }
                    // Accumulated power suppresses the line chart entirely. Otherwise the line
                    // type comes from the line combo's integer Value.
                    if (this.rdoAccumulatePower.Checked)
                    {
                        individualChart.LineChart = KMChart.LineChartType.LineNo;
                    }
                    else
                    {
                        individualChart.LineChart = (KMChart.LineChartType)int.Parse(((KMListItem)this.cmbLine.SelectedItem).Value);
                        if (individualChart.LineChart == KMChart.LineChartType.LineTemperature)
                        {
                            // The temperature type is passed on only when the line chart is a
                            // temperature chart.
                            individualChart.TemperatureTypeValue = this._TemperatureType;
                        }
                        else if (individualChart.LineChart == (KMChart.LineChartType)SUM_SINGLE_COL_INDEX_INTEGRAL_POWER)
                        {
                            individualChart.DispBasicUnit = true;
                        }
                    }
                    // The resource string is used as a format string that receives the bar source
                    // name first and the line source name second.
                    string resource = LanguageDefineStorage.GetInstance().GetResource(INDIVIDUAL_GRAPH_TITLE_ID).Value;
                    string barSourceName = string.Empty;
                    string lineSourceName = string.Empty;
                    // Bar source name: a unit of type "0" shows only the unit label. Any other
                    // unit type shows unit and circuit labels through
                    // INDIVIDUAL_GRAPH_SUB_TITLE_STR. A group shows the group label.
                    if (this.rdoUnit.Checked)
                    {
                        if (((DataRowView)this.cmbPlaceUnit.SelectedItem)[COL_NAME_TYPE].ToString() == "0")
                        {
                            barSourceName = this.lblUnitName.Text;
                        }
                        else
                        {
                            barSourceName = string.Format(INDIVIDUAL_GRAPH_SUB_TITLE_STR, this.lblUnitName.Text, this.lblBarCircuitName.Text);
                        }
                    }
                    else
                    {
                        barSourceName = this.lblGroupName.Text;
                    }
                    // Line source name: with accumulated power it repeats the bar name. With no
                    // line unit, or one of type "0", it is the unit label. Otherwise it is the
                    // unit label plus the event label, or plus the line combo's text for
                    // temperature.
                    if (this.rdoAccumulatePower.Checked)
                    {
                        lineSourceName = barSourceName;
                    }
                    else if ((this.cmbUnitNameIndividual.SelectedItem == null) || (((DataRowView)this.cmbUnitNameIndividual.SelectedItem)[COL_NAME_TYPE].ToString() == "0"))
                    {
                        lineSourceName = this.lblUnitNameIndividual.Text;
                    }
                    else if (individualChart.LineChart != KMChart.LineChartType.LineTemperature)
                    {
                        lineSourceName = string.Format(INDIVIDUAL_GRAPH_SUB_TITLE_STR, this.lblUnitNameIndividual.Text, this.lblEventName.Text);
                    }
                    else
                    {
                        lineSourceName = string.Format(INDIVIDUAL_GRAPH_SUB_TITLE_STR, this.lblUnitNameIndividual.Text, ((KMListItem)this.cmbLine.SelectedItem).Text);
                    }
                    individualChart.Title = string.Format(resource, barSourceName, lineSourceName);
                    // Main data comes from the circuit sum file only when the circuit combo is
                    // visible and holds text; otherwise the unit or group sum file is read. Only
                    // the first table of each DataSet is used.
                    if (this.cmbBarCircuit.Visible && (this.cmbBarCircuit.Text.Length != 0))
                    {
                        AbstractFileReadWriter circuitSumReader = fileController.GetSumFileInstance(unitOrGroupNo, int.Parse(this.cmbBarCircuit.Text), day, targetDateTime);
                        DataSet circuitSumData = circuitSumReader.ReadAll();
                        individualChart.MainData = this.SetKM1_KE1BarGraphData(KMChart.KMChartType.Individual, individualChart.Scale, individualChart.UnitTime, targetDateTime, circuitSumData.Tables[0]);
                    }
                    else
                    {
                        AbstractFileReadWriter unitOrGroupSumReader = fileController.GetSumFileInstance(kind, day, unitOrGroupNo, targetDateTime);
                        DataSet unitOrGroupSumData = unitOrGroupSumReader.ReadAll();
                        individualChart.MainData = this.SetKMBarGraphData(KMChart.KMChartType.Individual, individualChart.Scale, individualChart.UnitTime, targetDateTime, unitOrGroupSumData.Tables[0]);
                    }
                    // A null main table ends the whole method with false. Because this happens
                    // before the chart is made visible, that chart stays hidden.
                    if (individualChart.MainData == null)
                    {
                        return false;
                    }
                    // PulseUnitNoInputData starts true and is cleared when no line unit is chosen,
                    // when the line data builds to null, or when the line file or directory is
                    // missing. With accumulated power it stays true. A main table with zero rows
                    // skips this block, so mainDataFound is not set, but the chart is still shown.
                    if ((individualChart.MainData != null) && (individualChart.MainData.Rows.Count != 0))
                    {
                        individualChart.PulseUnitNoInputData = true;
                        mainDataFound = true;
                        if (!this.rdoAccumulatePower.Checked)
                        {
                            if (this.cmbUnitNameIndividual.Text.Length == 0)
                            {
                                individualChart.PulseUnitNoInputData = false;
                            }
                            else
                            {
                                // Line file errors are handled here so that a missing line file
                                // only clears PulseUnitNoInputData and the bar chart is still
                                // drawn.
                                try
                                {
                                    AbstractFileReadWriter lineSumReader;
                                    DataSet lineCircuitSumData;
                                    if (((DataRowView)this.cmbUnitNameIndividual.SelectedItem)[COL_NAME_TYPE].ToString() != "0")
                                    {
                                        // Circuit line data needs both LineUnitNo and LineEventNo
                                        // to be numeric. A FormatException from these parses is
                                        // not one of the exceptions caught here.
                                        lineSumReader = fileController.GetSumFileInstance(int.Parse(individualChart.LineUnitNo), int.Parse(individualChart.LineEventNo), day, targetDateTime);
                                        lineCircuitSumData = lineSumReader.ReadAll();
                                        // The main table is passed along with the line data, so
                                        // the line series is built against the bar series.
                                        individualChart.SubData = this.SetKM1_KE1LineGraphData(KMChart.KMChartType.Individual, individualChart.Scale, individualChart.UnitTime, targetDateTime, lineCircuitSumData.Tables[0], individualChart.MainData);
                                    }
                                    else
                                    {
                                        DataSet lineUnitSumData;
                                        // Whole-unit line data is always read as a unit sum file,
                                        // even when the bar side is a group.
                                        lineSumReader = fileController.GetSumFileInstance(FileController.UnitKind.Unit, day, int.Parse(individualChart.LineUnitNo), targetDateTime);
                                        lineUnitSumData = lineSumReader.ReadAll();
                                        individualChart.SubData = this.SetKMLineGraphData(KMChart.KMChartType.Individual, individualChart.Scale, individualChart.UnitTime, targetDateTime, lineUnitSumData.Tables[0], individualChart.MainData);
                                    }
                                    if (individualChart.SubData == null)
                                    {
                                        individualChart.PulseUnitNoInputData = false;
                                    }
                                }
                                catch (FileNotFoundException lineFileNotFoundException)
                                {
                                    individualChart.PulseUnitNoInputData = false;
                                    Console.WriteLine(lineFileNotFoundException.StackTrace);
                                }
                                catch (DirectoryNotFoundException lineDirectoryNotFoundException)
                                {
                                    individualChart.PulseUnitNoInputData = false;
                                    Console.WriteLine(lineDirectoryNotFoundException.StackTrace);
                                }
                            }
                        }
                    }
                    // The chart is marked visible only after the main and line data have been
                    // read, so a file error above leaves it hidden.
                    individualChart.ChartType = KMChart.KMChartType.Individual;
                    individualChart.Visible = true;
                    individualChart.TargetDateTime = targetDateTime;
                    // Target lookup. A unit with a visible circuit combo reads the per-terminal
                    // target from dtGraphListInfo. A unit without one reads row 0 of the UNIT_*
                    // table, in the column named by the unit number text. A group reads the
                    // GROUP_* table, in the column named by the group number text. The period
                    // radios choose the table or column in each case.
                    string targetValue = string.Empty;
                    if (this.rdoUnit.Checked)
                    {
                        if (this.cmbBarCircuit.Visible)
                        {
                            DataView chartListView = new DataView(this.dtGraphListInfo);
                            // Both values are quoted because the chart-list columns are created
                            // without a type and so hold strings.
                            chartListView.RowFilter = string.Format("{0} = '{1}' AND {2} = '{3}'", new object[] { CHART_LIST_COL_UNIT_NO, this.cmbPlaceUnit.Text, CHART_LIST_COL_TERMINAL_NO, this.cmbBarCircuit.Text });
                            // When no chart list row matches, targetValue stays empty and the chart is
                            // flagged as having no target.
                            if (chartListView.Count != 0)
                            {
                                // Only the first matching chart-list row is used when several
                                // match.
                                DataRow chartListRow = chartListView.ToTable().Rows[0];
                                if (this.rdoDaily.Checked)
                                {
                                    if (this.rdoHourIndividual.Checked)
                                    {
                                        targetValue = chartListRow[CHART_LIST_COL_TARGET_HOUR].ToString();
                                    }
                                    else if (this.rdoMinuteIndividual.Checked)
                                    {
                                        targetValue = chartListRow[CHART_LIST_COL_TARGET_MINUTE].ToString();
                                    }
                                    else
                                    {
                                        targetValue = chartListRow[CHART_LIST_COL_TARGET_REGULAR].ToString();
                                    }
                                }
                                else
                                {
                                    targetValue = chartListRow[CHART_LIST_COL_TARGET_DAY].ToString();
                                }
                            }
                        }
                        else if (this.rdoDaily.Checked)
                        {
                            if (this.rdoHourIndividual.Checked)
                            {
                                // The column is looked up by the unit combo's text, so that text
                                // must match a column name in the table, or the indexer throws.
                                targetValue = kMInf.Tables["UNIT_HOUR"].Rows[0][this.cmbPlaceUnit.Text].ToString();
                            }
                            else if (this.rdoMinuteIndividual.Checked)
                            {
                                targetValue = kMInf.Tables["UNIT_MINUTE"].Rows[0][this.cmbPlaceUnit.Text].ToString();
                            }
                            else
                            {
                                targetValue = kMInf.Tables["UNIT_REGULAR"].Rows[0][this.cmbPlaceUnit.Text].ToString();
                            }
                        }
                        else
                        {
                            targetValue = kMInf.Tables["UNIT_DAY"].Rows[0][this.cmbPlaceUnit.Text].ToString();
                        }
                    }
                    else if (this.rdoDaily.Checked)
                    {
                        if (this.rdoHourIndividual.Checked)
                        {
                            targetValue = kMInf.Tables["GROUP_HOUR"].Rows[0][this.cmbPlaceGroup.Text].ToString();
                        }
                        else if (this.rdoMinuteIndividual.Checked)
                        {
                            targetValue = kMInf.Tables["GROUP_MINUTE"].Rows[0][this.cmbPlaceGroup.Text].ToString();
                        }
                        else
                        {
                            targetValue = kMInf.Tables["GROUP_REGULAR"].Rows[0][this.cmbPlaceGroup.Text].ToString();
                        }
                    }
                    else
                    {
                        targetValue = kMInf.Tables["GROUP_DAY"].Rows[0][this.cmbPlaceGroup.Text].ToString();
                    }
                    // An empty target sets TargetEmpty instead of a number. Otherwise double.Parse
                    // uses the current culture and throws on text it cannot read.
                    if (string.IsNullOrEmpty(targetValue))
                    {
                        individualChart.TargetEmpty = true;
                    }
                    else
                    {
                        individualChart.TargetEmpty = false;
                        individualChart.Target = double.Parse(targetValue);
                    }
                    // The chart is sized to the panel and anchored on all four sides, so it
                    // follows the panel when the form is resized.
                    individualChart.Size = this.pnlChartIndividual.Size;
                    individualChart.Anchor = AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    // The abnormality flags are cleared before ReDisplay and read right after it,
                    // so only flags present once that call has finished can reveal the gray-bar
                    // explanation.
                    individualChart.AbnormalityFlgData = ErrFlg.None;
                    individualChart.ReDisplay();
                    // The gray-bar explanation applies only to the power bar types (none, integral
                    // and reactive), and only when the StopMachine or UnConnect bit is set.
                    if ((individualChart.BarChart == KMChart.BarChartType.BarNo) || (individualChart.BarChart == KMChart.BarChartType.BarIntegralPower) || (individualChart.BarChart == KMChart.BarChartType.BarReactivePower))
                    {
                        if (((individualChart.AbnormalityFlgData & ErrFlg.StopMachine) == ErrFlg.StopMachine) || ((individualChart.AbnormalityFlgData & ErrFlg.UnConnect) == ErrFlg.UnConnect))
                        {
                            this.lblExplanationGrayBarIndividual.Visible = true;
                        }
                    }
                }
                catch (FileNotFoundException fileNotFoundException)
                {
                    Console.WriteLine(fileNotFoundException.StackTrace);
                }
                catch (DirectoryNotFoundException directoryNotFoundException)
                {
                    Console.WriteLine(directoryNotFoundException.StackTrace);
                }
            }
            return mainDataFound;
        }

        /// <summary>
        /// Tab indices 0 and 1, and any index other than 2, leave GroupUnitList untouched. Tab 2
        /// replaces it with the members of the group named in the group combo.
        /// </summary>
        private void SetGroupList()
        {
            switch (this.tcrlChart.SelectedIndex)
            {
                case 0:
                case 1:
                    return;

                case 2:
                    this.GroupUnitList = new List<string>();
                    DataTable groupingTable = Program.SettingData.KMInf.Tables["GROUPING"];
                    // Row 0's ItemArray has one entry per column, so this visits every column of
                    // GROUPING. The method throws if the table has no rows.
                    for (int i = 0; i < groupingTable.Rows[0].ItemArray.Length; i++)
                    {
                        if (groupingTable.Columns[i].ColumnName == this.cmbPlaceGroup.Text)
                        {
                            // Each group's cell is a comma list of members. strGroupUnitNo keeps
                            // the raw split, empty pieces included, while GroupUnitList drops
                            // them, so "1,3-2,,5" gives 1, 3-2 and 5. If no column name matches
                            // the combo text, GroupUnitList stays empty.
                            this.strGroupUnitNo = groupingTable.Rows[0][i].ToString().Split(new char[] { ',' });
                            foreach (string groupMember in this.strGroupUnitNo)
                            {
                                if (groupMember.Length != 0)
                                {
                                    this.GroupUnitList.Add(groupMember);
                                }
                            }
                        }
                    }
                    return;
            }
        }

        /// <summary>
        /// Returns one row per used CT terminal for units whose line-up type is not "0", and one
        /// row per whole unit for type "0". Each row carries the unit and terminal number and name,
        /// the targets per period, and the group number where a group lists it. All columns are
        /// created without a type, so they hold strings.
        /// </summary>
        private DataTable GetChartList()
        {
            int unitNo;
            string seriesType;
            DataTable tableTerminal;
            DataView usedTerminalView;
            DataRow terminalChartListRow;
            string[] regularTargets;
            string[] minuteTargets;
            string[] hourTargets;
            string[] dayTargets;
            DataRow unitChartListRow;
            LanguageDefineStorage languageStorage = LanguageDefineStorage.GetInstance();
            DataTable tableUnitKind = Program.SettingData.KMInf.Tables["UNIT_KIND"];
            DataTable lineUpTable = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
            DataTable unitRegularTable = Program.SettingData.KMInf.Tables["UNIT_REGULAR"];
            DataTable unitHourTable = Program.SettingData.KMInf.Tables["UNIT_HOUR"];
            DataTable unitMinuteTable = Program.SettingData.KMInf.Tables["UNIT_MINUTE"];
            DataTable unitDayTable = Program.SettingData.KMInf.Tables["UNIT_DAY"];
            DataTable chartListTable = new DataTable();
            chartListTable.Columns.Add(CHART_LIST_COL_UNIT_NO);
            chartListTable.Columns.Add(CHART_LIST_COL_UNIT_NAME);
            chartListTable.Columns.Add(CHART_LIST_COL_TERMINAL_NO);
            chartListTable.Columns.Add(CHART_LIST_COL_TERMINAL_NAME);
            chartListTable.Columns.Add(CHART_LIST_COL_GROUP_NO);
            chartListTable.Columns.Add(CHART_LIST_COL_TARGET_REGULAR);
            chartListTable.Columns.Add(CHART_LIST_COL_TARGET_MINUTE);
            chartListTable.Columns.Add(CHART_LIST_COL_TARGET_HOUR);
            chartListTable.Columns.Add(CHART_LIST_COL_TARGET_DAY);
            // Starts at index 1, so the first item of the unit combo is never listed. In each
            // item, column 1 holds the unit number and column 0 holds the unit name.
            for (int i = 1; i < this.cmbUnitNoDaily.Items.Count; i++)
            {
                unitNo = int.Parse(((DataRowView)this.cmbUnitNoDaily.Items[i])[1].ToString());
                // The unit's kind comes from UNIT_KIND row 0, in the column named by the unit
                // number. The line-up row whose No equals that kind gives the series Type. If no
                // line-up row matches, indexing the view at 0 throws.
                seriesType = new DataView(lineUpTable) { RowFilter = string.Format("{0} = {1}", lineUpTable.Columns["No"].ColumnName, tableUnitKind.Rows[0][((DataRowView)this.cmbUnitNoDaily.Items[i])[1].ToString()].ToString()) }[0][lineUpTable.Columns["Type"].ColumnName].ToString();
                if (seriesType != "0")
                {
                    // Only effective CT terminals are fetched, and the view then keeps only those
                    // whose Use column equals 1. A unit with none adds no rows at all.
                    tableTerminal = AppCommon.GetTerminalList(unitNo, AppCommon.TerminalKind.CT, AppCommon.TerminalExtractKind.Effective);
                    usedTerminalView = new DataView(tableTerminal) {
                        RowFilter = string.Format("{0} = {1}", "Use", "1")
                    };
                    if (usedTerminalView.Count != 0)
                    {
                        foreach (DataRow terminalRow in usedTerminalView.ToTable().Rows)
                        {
                            terminalChartListRow = chartListTable.NewRow();
                            terminalChartListRow[CHART_LIST_COL_UNIT_NO] = ((DataRowView)this.cmbUnitNoDaily.Items[i])[1].ToString();
                            terminalChartListRow[CHART_LIST_COL_UNIT_NAME] = ((DataRowView)this.cmbUnitNoDaily.Items[i])[0].ToString();
                            terminalChartListRow[CHART_LIST_COL_TERMINAL_NO] = terminalRow["No"];
                            // A terminal with a blank name takes its display name from the
                            // language resource found under its NoId.
                            if (terminalRow["Name"].ToString().Length == 0)
                            {
                                terminalChartListRow[CHART_LIST_COL_TERMINAL_NAME] = languageStorage.GetResource(terminalRow["NoId"].ToString()).Value;
                            }
                            else
                            {
                                terminalChartListRow[CHART_LIST_COL_TERMINAL_NAME] = terminalRow["Name"];
                            }
                            // Each UNIT_* cell holds a comma list of targets, one per terminal,
                            // and the terminal's Order picks its entry. With "100,200,300" and
                            // Order 1 the target is "200". An Order beyond the list length throws
                            // IndexOutOfRangeException.
                            regularTargets = unitRegularTable.Rows[0][terminalChartListRow[CHART_LIST_COL_UNIT_NO].ToString()].ToString().Split(new char[] { ',' });
                            minuteTargets = unitMinuteTable.Rows[0][terminalChartListRow[CHART_LIST_COL_UNIT_NO].ToString()].ToString().Split(new char[] { ',' });
                            hourTargets = unitHourTable.Rows[0][terminalChartListRow[CHART_LIST_COL_UNIT_NO].ToString()].ToString().Split(new char[] { ',' });
                            dayTargets = unitDayTable.Rows[0][terminalChartListRow[CHART_LIST_COL_UNIT_NO].ToString()].ToString().Split(new char[] { ',' });
                            terminalChartListRow[CHART_LIST_COL_TARGET_REGULAR] = regularTargets[int.Parse(terminalRow["Order"].ToString())];
                            terminalChartListRow[CHART_LIST_COL_TARGET_MINUTE] = minuteTargets[int.Parse(terminalRow["Order"].ToString())];
                            terminalChartListRow[CHART_LIST_COL_TARGET_HOUR] = hourTargets[int.Parse(terminalRow["Order"].ToString())];
                            terminalChartListRow[CHART_LIST_COL_TARGET_DAY] = dayTargets[int.Parse(terminalRow["Order"].ToString())];
                            chartListTable.Rows.Add(terminalChartListRow);
                        }
                    }
                }
                else
                {
                    // A whole-unit row has empty terminal fields and copies each UNIT_* cell as a
                    // whole string, without splitting it.
                    unitChartListRow = chartListTable.NewRow();
                    unitChartListRow[CHART_LIST_COL_UNIT_NO] = ((DataRowView)this.cmbUnitNoDaily.Items[i])[1].ToString();
                    unitChartListRow[CHART_LIST_COL_UNIT_NAME] = ((DataRowView)this.cmbUnitNoDaily.Items[i])[0].ToString();
                    unitChartListRow[CHART_LIST_COL_TERMINAL_NO] = string.Empty;
                    unitChartListRow[CHART_LIST_COL_TERMINAL_NAME] = string.Empty;
                    unitChartListRow[CHART_LIST_COL_TARGET_MINUTE] = unitMinuteTable.Rows[0][unitChartListRow[CHART_LIST_COL_UNIT_NO].ToString()].ToString();
                    unitChartListRow[CHART_LIST_COL_TARGET_HOUR] = unitHourTable.Rows[0][unitChartListRow[CHART_LIST_COL_UNIT_NO].ToString()].ToString();
                    unitChartListRow[CHART_LIST_COL_TARGET_DAY] = unitDayTable.Rows[0][unitChartListRow[CHART_LIST_COL_UNIT_NO].ToString()].ToString();
                    chartListTable.Rows.Add(unitChartListRow);
                }
            }
            // Assigns group numbers. Each GROUPING column with a non-empty name is a group, and
            // its cell lists members as "unit" or "unit-terminal". Each member's filter locates
            // its chart-list row.
            DataView chartListView = new DataView(chartListTable);
            DataTable groupingTable = Program.SettingData.KMInf.Tables["GROUPING"];
            foreach (DataColumn column in groupingTable.Columns)
            {
                if (column.ColumnName.Length != 0)
                {
                    string[] groupMembers = groupingTable.Rows[0][column.Ordinal].ToString().Split(new char[] { ',' });
                    foreach (string groupMember in groupMembers)
                    {
                        if (groupMember.Contains("-"))
                        {
                            string[] memberParts = groupMember.Split(new char[] { '-' });
                            // "3-2" matches the row for unit 3, terminal 2. A bare unit number
                            // matches on the unit column alone.
                            chartListView.RowFilter = string.Format("{0} = '{1}' AND {2} = '{3}'", new object[] { CHART_LIST_COL_UNIT_NO, memberParts[0], CHART_LIST_COL_TERMINAL_NO, memberParts[1] });
                        }
                        else
                        {
                            chartListView.RowFilter = string.Format("{0} = '{1}'", CHART_LIST_COL_UNIT_NO, groupMember);
                        }
                        // Only the first matching row gets the group number. When a member appears
                        // in several groups, the group processed last wins. Writing through the
                        // view changes the underlying row and does not alter which rows the filter
                        // matches.
                        if (chartListView.Count != 0)
                        {
                            chartListView[0].Row[CHART_LIST_COL_GROUP_NO] = column.ColumnName;
                        }
                    }
                }
            }
            // The filter is cleared so that every row is returned. The sort compares the string
            // columns as text, so unit "10" sorts before unit "2".
            chartListView.RowFilter = "";
            chartListView.Sort = string.Format("{0}, {1}", CHART_LIST_COL_UNIT_NO, CHART_LIST_COL_TERMINAL_NO);
            // ToTable copies the rows into a new table in the view's sorted order, detached from
            // the working table.
            return chartListView.ToTable();
        }
    }
}
