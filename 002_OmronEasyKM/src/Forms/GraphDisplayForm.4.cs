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
        /// Builds the individual chart for the selected unit or group and returns true only when at
        /// least one chart received main data rows. It returns false right away when a main-data
        /// builder returns null. A missing data file or directory is written to the console and
        /// leaves the chart in whatever state it reached.
        /// </summary>
        private bool SetChartIndividual()
        {
            FileController instance = FileController.GetInstance(1);
            DataSet kMInf = Program.SettingData.KMInf;
            this.lblExplanationGrayBarIndividual.Visible = false;
            // The chart control is created only once, on the first visit to the individual tab.
            // The scan below stops a second chart from being added to the panel when one already
            // exists.
            if (!this.blnTabIndividual)
            {
                bool flag = false;
                foreach (Control control in this.pnlChartIndividual.Controls)
                {
                    if (control is KMChart)
                    {
                        flag = true;
                        break;
                    }
                }
                if (!flag)
                {
                    KMChart chart = new KMChart();
                    chart.KMInf = Program.SettingData.KMInf;
                    Legend item = new Legend();
                    chart.Legends.Add(item);
                    chart.BorderlineColor = Color.DarkGray;
                    chart.BorderlineDashStyle = ChartDashStyle.Dot;
                    chart.PulseInputCountBorderWidth = 3f;
                    chart.Name = KM_CHART_NAME_INDIVIDUAL;
                    // The chart starts hidden. It becomes visible only after the loop below has
                    // given it its settings and data, so an empty chart is never drawn.
                    chart.Visible = false;
                    chart.TabStop = false;
                    this.pnlChartIndividual.Controls.Add(chart);
                }
            }
            bool flag2 = false;
            // Every control in the panel is cast to KMChart by this foreach. The panel must
            // therefore hold nothing but KMChart controls, or an InvalidCastException is thrown.
            foreach (KMChart chart2 in this.pnlChartIndividual.Controls)
            {
                // InitChart runs before any property is set, so values left from the previous draw
                // do not leak into this one.
                this.InitChart(chart2);
                try
                {
                    FileController.CycleKind day;
                    DateTime targetDateTime;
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
                        chart2.Scale = KMChart.ScaleType.Daily;
                        // A daily chart reads its date from the date picker. A monthly chart reads
                        // it from the month combo with ONE_DAY appended, which makes the text a
                        // full date that DateTime.Parse can read.
                        targetDateTime = DateTime.Parse(this.dtpTarget.Text);
                    }
                    else
                    {
                        chart2.Scale = KMChart.ScaleType.Monthly;
                        day = FileController.CycleKind.Day1;
                        // A monthly chart always uses the Day cycle, whatever the hour or minute
                        // radio buttons say. The UnitTime chosen below still follows those radio
                        // buttons.
                        targetDateTime = DateTime.Parse(this.cmbTarget.Text + ONE_DAY);
                    }
                    if (this.rdoHourIndividual.Checked)
                    {
                        chart2.UnitTime = KMChart.UnitTimeType.UnitTimeHour;
                    }
                    else if (this.rdoMinuteIndividual.Checked)
                    {
                        chart2.UnitTime = KMChart.UnitTimeType.UnitTimeMinute;
                    }
                    else
                    {
                        // Only the intervals 1, 5 and 10 set UnitTime. Any other cycleInterVal
                        // leaves UnitTime at whatever value InitChart gave it.
                        switch (this.cycleInterVal)
                        {
                            case 1:
                                chart2.UnitTime = KMChart.UnitTimeType.UnitTimePeriod1;
                                break;

                            case 5:
                                chart2.UnitTime = KMChart.UnitTimeType.UnitTimePeriod5;
                                break;

                            case 10:
                                chart2.UnitTime = KMChart.UnitTimeType.UnitTimePeriod10;
                                break;
                        }
                    }
                    FileController.UnitKind kind;
                    int num;
                    if (this.rdoUnit.Checked)
                    {
                        chart2.Monitor = KMChart.MonitorType.No;
                        kind = FileController.UnitKind.Unit;
                        // An empty unit combo becomes unit number 0 instead of being parsed.
                        // int.Parse would throw on an empty string.
                        if (this.cmbPlaceUnit.Text.Length != 0)
                        {
                            num = int.Parse(this.cmbPlaceUnit.Text);
                        }
                        else
                        {
                            num = 0;
                        }
                        // The unit and circuit numbers are handed to the chart as raw combo text.
                        // The numeric unit number in num is only used for reading the data files.
                        chart2.DispUnitNo = this.cmbPlaceUnit.Text;
                        if (this.cmbBarCircuit.Visible)
                        {
                            chart2.MainDataUnitType = KMChart.UnitType.Circuit;
                            chart2.DispCirCuitNo = this.cmbBarCircuit.Text;
                        }
                        else
                        {
                            chart2.MainDataUnitType = KMChart.UnitType.Unit;
                            chart2.DispCirCuitNo = string.Empty;
                        }
                    }
                    else
                    {
                        // Group members are stored as "unit" or as "unit-circuit". The chart is
                        // labelled with the unit part of the first member. GroupUnitList must hold
                        // at least one entry, which SetGroupList fills from the GROUPING table.
                        if (this.GroupUnitList[0].Contains("-"))
                        {
                            chart2.DispUnitNo = this.GroupUnitList[0].Split(new char[] { '-' })[0];
                        }
                        else
                        {
                            chart2.DispUnitNo = this.GroupUnitList[0];
                        }
                        chart2.Monitor = KMChart.MonitorType.Yes;
                        if (this._unSelectUnitDispKind == SelectCondition.LineUnitUnSelectUnitDispKind.Display)
                        {
                            chart2.LineUnitUnSelectUnitDispKind = KMChart.UnSelectUnitDispKind.Display;
                        }
                        else
                        {
                            chart2.LineUnitUnSelectUnitDispKind = KMChart.UnSelectUnitDispKind.UnDisplay;
                        }
                        kind = FileController.UnitKind.Group;
                        // An empty group combo becomes group number 0 rather than being parsed.
                        if (this.cmbPlaceGroup.Text.Length != 0)
                        {
                            num = int.Parse(this.cmbPlaceGroup.Text);
                        }
                        else
                        {
                            num = 0;
                        }
                        chart2.MainDataUnitType = KMChart.UnitType.Unit;
                    }
                    chart2.LineUnitNo = this.cmbUnitNameIndividual.Text;
                    // The bar chart type is the integer held in the Value of the selected power
                    // item, cast directly to KMChart.BarChartType. A value outside the enum names
                    // matches no case in the switch below, and the display value types keep what
                    // InitChart set.
                    chart2.BarChart = (KMChart.BarChartType)int.Parse(((KMListItem)this.cmbPower.SelectedItem).Value);
                    switch ((KMChart.BarChartType)int.Parse(((KMListItem)this.cmbPower.SelectedItem).Value))
                    {
                        case KMChart.BarChartType.BarNo:
                            chart2.BarGraphChartType = KMChart.BarChartType.BarNo;
                            chart2.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            chart2.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;

                        case KMChart.BarChartType.BarIntegralPower:
                            chart2.BarGraphChartType = KMChart.BarChartType.BarIntegralPower;
                            // Only integral power has two modes. The accumulate radio shows
                            // running totals, and the other mode shows inferred values. The bar
                            // and the line always get the same value type.
                            if (this.rdoAccumulatePower.Checked)
                            {
                                chart2.DispBarGraphDataValueType = KMChart.GraphDataValueType.AccumulatePower;
                                chart2.DispLineGraphDataValueType = KMChart.GraphDataValueType.AccumulatePower;
                            }
                            else
                            {
                                chart2.DispBarGraphDataValueType = KMChart.GraphDataValueType.InferencePower;
                                chart2.DispLineGraphDataValueType = KMChart.GraphDataValueType.InferencePower;
                            }
                            break;

                        case KMChart.BarChartType.BarReactivePower:
                            chart2.BarGraphChartType = KMChart.BarChartType.BarReactivePower;
                            chart2.DispBarGraphDataValueType = KMChart.GraphDataValueType.InferencePower;
                            chart2.DispLineGraphDataValueType = KMChart.GraphDataValueType.InferencePower;
                            break;

                        case KMChart.BarChartType.BarTemperature:
                            chart2.BarGraphChartType = KMChart.BarChartType.BarTemperature;
                            chart2.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            chart2.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;

                        case KMChart.BarChartType.BarHumidity:
                            chart2.BarGraphChartType = KMChart.BarChartType.BarHumidity;
                            chart2.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            chart2.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;

                        case KMChart.BarChartType.BarElectron:
                            chart2.BarGraphChartType = KMChart.BarChartType.BarElectron;
                            chart2.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            chart2.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;

                        case KMChart.BarChartType.BarSwitchingEnergyLoss:
                            chart2.BarGraphChartType = KMChart.BarChartType.BarSwitchingEnergyLoss;
                            chart2.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            chart2.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;

                        case KMChart.BarChartType.BarTransitoryHourPassage:
                            chart2.BarGraphChartType = KMChart.BarChartType.BarTransitoryHourPassage;
                            chart2.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            chart2.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;

                        case KMChart.BarChartType.BarConverterHourPassage:
                            chart2.BarGraphChartType = KMChart.BarChartType.BarConverterHourPassage;
                            chart2.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            chart2.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;

                        case KMChart.BarChartType.BarRenewalState:
                            chart2.BarGraphChartType = KMChart.BarChartType.BarRenewalState;
                            chart2.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            chart2.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;

                        case KMChart.BarChartType.BarPulse:
                            chart2.BarGraphChartType = KMChart.BarChartType.BarPulse;
                            chart2.DispBarGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            chart2.DispLineGraphDataValueType = KMChart.GraphDataValueType.IntegralPower;
                            break;
                    }
                    // The line source decides whether the sub data is per circuit or per unit. A
                    // type other than "0" marks a circuit-capable unit. With no line unit
                    // selected, the type of the bar unit is used instead.
                    if (this.cmbUnitNameIndividual.SelectedItem != null)
                    {
                        if (((DataRowView)this.cmbUnitNameIndividual.SelectedItem)[COL_NAME_TYPE].ToString() != "0")
                        {
                            // Line item 10 takes its event number from TemperatureFileNo instead
                            // of from the event combo.
                            if (int.Parse(((KMListItem)this.cmbLine.SelectedItem).Value.ToString()) == 10)
                            {
                                chart2.LineEventNo = TemperatureFileNo;
                                chart2.SubDataUnitType = KMChart.UnitType.Circuit;
                            }
                            else
                            {
                                chart2.LineEventNo = this.cmbEventNo.Text;
                                chart2.SubDataUnitType = KMChart.UnitType.Circuit;
                            }
                        }
                        else
                        {
                            chart2.LineEventNo = string.Empty;
                            chart2.SubDataUnitType = KMChart.UnitType.Unit;
                        }
                    }
                    else if (((DataRowView)this.cmbPlaceUnit.SelectedItem)[COL_NAME_TYPE].ToString() == "0")
                    {
                        chart2.LineEventNo = string.Empty;
                        chart2.SubDataUnitType = KMChart.UnitType.Unit;
                    }
                    else
                    {
                        chart2.LineEventNo = string.Empty;
                        chart2.SubDataUnitType = KMChart.UnitType.Circuit;
                    }
                    // Accumulated power never draws a second line. This also skips reading the
                    // line data further down.
                    if (this.rdoAccumulatePower.Checked)
                    {
                        chart2.LineChart = KMChart.LineChartType.LineNo;
                    }
                    else
                    {
                        chart2.LineChart = (KMChart.LineChartType)int.Parse(((KMListItem)this.cmbLine.SelectedItem).Value);
                        if (chart2.LineChart == KMChart.LineChartType.LineTemperature)
                        {
                            chart2.TemperatureTypeValue = this._TemperatureType;
                        }
                        else if (chart2.LineChart == (KMChart.LineChartType)SUM_SINGLE_COL_INDEX_INTEGRAL_POWER)
                        {
                            chart2.DispBasicUnit = true;
                        }
                    }
                    // The title is a localized format string that takes the bar-source name and
                    // the line-source name. With accumulated power both parts are the bar-source
                    // name.
                    string resource = LanguageDefineStorage.GetInstance().GetResource(INDIVIDUAL_GRAPH_TITLE_ID).Value;
                    string str4 = string.Empty;
                    string str5 = string.Empty;
                    if (this.rdoUnit.Checked)
                    {
                        if (((DataRowView)this.cmbPlaceUnit.SelectedItem)[COL_NAME_TYPE].ToString() == "0")
                        {
                            str4 = this.lblUnitName.Text;
                        }
                        else
                        {
                            str4 = string.Format(INDIVIDUAL_GRAPH_SUB_TITLE_STR, this.lblUnitName.Text, this.lblBarCircuitName.Text);
                        }
                    }
                    else
                    {
                        str4 = this.lblGroupName.Text;
                    }
                    if (this.rdoAccumulatePower.Checked)
                    {
                        str5 = str4;
                    }
                    else if ((this.cmbUnitNameIndividual.SelectedItem == null) || (((DataRowView)this.cmbUnitNameIndividual.SelectedItem)[COL_NAME_TYPE].ToString() == "0"))
                    {
                        str5 = this.lblUnitNameIndividual.Text;
                    }
                    else if (chart2.LineChart != KMChart.LineChartType.LineTemperature)
                    {
                        str5 = string.Format(INDIVIDUAL_GRAPH_SUB_TITLE_STR, this.lblUnitNameIndividual.Text, this.lblEventName.Text);
                    }
                    else
                    {
                        str5 = string.Format(INDIVIDUAL_GRAPH_SUB_TITLE_STR, this.lblUnitNameIndividual.Text, ((KMListItem)this.cmbLine.SelectedItem).Text);
                    }
                    chart2.Title = string.Format(resource, str4, str5);
                    // A circuit with a circuit number chosen reads the per-circuit sum file, and
                    // its rows are shaped by the KM1/KE1 builder. In every other case the sum file
                    // for the unit or group is read.
                    if (this.cmbBarCircuit.Visible && (this.cmbBarCircuit.Text.Length != 0))
                    {
                        AbstractFileReadWriter witer = instance.GetSumFileInstance(num, int.Parse(this.cmbBarCircuit.Text), day, targetDateTime);
                        DataSet set2 = witer.ReadAll();
                        chart2.MainData = this.SetKM1_KE1BarGraphData(KMChart.KMChartType.Individual, chart2.Scale, chart2.UnitTime, targetDateTime, set2.Tables[0]);
                    }
                    else
                    {
                        AbstractFileReadWriter witer2 = instance.GetSumFileInstance(kind, day, num, targetDateTime);
                        DataSet set3 = witer2.ReadAll();
                        chart2.MainData = this.SetKMBarGraphData(KMChart.KMChartType.Individual, chart2.Scale, chart2.UnitTime, targetDateTime, set3.Tables[0]);
                    }
                    if (chart2.MainData == null)
                    {
                        return false;
                    }
                    // Once main data has rows, line input is assumed to be present. The flag is
                    // cleared if the line unit is empty, if its data cannot be built, or if its
                    // file is missing.
                    if ((chart2.MainData != null) && (chart2.MainData.Rows.Count != 0))
                    {
                        chart2.PulseUnitNoInputData = true;
                        flag2 = true;
                        if (!this.rdoAccumulatePower.Checked)
                        {
                            if (this.cmbUnitNameIndividual.Text.Length == 0)
                            {
                                chart2.PulseUnitNoInputData = false;
                            }
                            else
                            {
                                // A missing line file is caught here, not by the outer handler.
                                // The bar chart is still drawn, just without the second line.
                                try
                                {
                                    AbstractFileReadWriter witer3;
                                    DataSet set4;
                                    if (((DataRowView)this.cmbUnitNameIndividual.SelectedItem)[COL_NAME_TYPE].ToString() != "0")
                                    {
                                        // The line data is built against MainData. MainData must
                                        // already be set at this point, before the sub data is
                                        // requested.
                                        witer3 = instance.GetSumFileInstance(int.Parse(chart2.LineUnitNo), int.Parse(chart2.LineEventNo), day, targetDateTime);
                                        set4 = witer3.ReadAll();
                                        chart2.SubData = this.SetKM1_KE1LineGraphData(KMChart.KMChartType.Individual, chart2.Scale, chart2.UnitTime, targetDateTime, set4.Tables[0], chart2.MainData);
                                    }
                                    else
                                    {
                                        DataSet set5;
                                        witer3 = instance.GetSumFileInstance(FileController.UnitKind.Unit, day, int.Parse(chart2.LineUnitNo), targetDateTime);
                                        set5 = witer3.ReadAll();
                                        chart2.SubData = this.SetKMLineGraphData(KMChart.KMChartType.Individual, chart2.Scale, chart2.UnitTime, targetDateTime, set5.Tables[0], chart2.MainData);
                                    }
                                    if (chart2.SubData == null)
                                    {
                                        chart2.PulseUnitNoInputData = false;
                                    }
                                }
                                catch (FileNotFoundException exception)
                                {
                                    chart2.PulseUnitNoInputData = false;
                                    Console.WriteLine(exception.StackTrace);
                                }
                                catch (DirectoryNotFoundException exception2)
                                {
                                    chart2.PulseUnitNoInputData = false;
                                    Console.WriteLine(exception2.StackTrace);
                                }
                            }
                        }
                    }
                    chart2.ChartType = KMChart.KMChartType.Individual;
                    chart2.Visible = true;
                    chart2.TargetDateTime = targetDateTime;
                    string str6 = string.Empty;
                    // The target value for a circuit comes from the chart list row whose unit and
                    // terminal match. For a whole unit or a group, it comes from the first row of
                    // the matching KMInf table, in the column named after the unit or group
                    // number.
                    if (this.rdoUnit.Checked)
                    {
                        if (this.cmbBarCircuit.Visible)
                        {
                            DataView view = new DataView(this.dtGraphListInfo);
                            view.RowFilter = string.Format("{0} = '{1}' AND {2} = '{3}'", new object[] { CHART_LIST_COL_UNIT_NO, this.cmbPlaceUnit.Text, CHART_LIST_COL_TERMINAL_NO, this.cmbBarCircuit.Text });
                            // When no chart list row matches, str6 stays empty and the chart is
                            // flagged as having no target.
                            if (view.Count != 0)
                            {
                                DataRow row = view.ToTable().Rows[0];
                                if (this.rdoDaily.Checked)
                                {
                                    if (this.rdoHourIndividual.Checked)
                                    {
                                        str6 = row[CHART_LIST_COL_TARGET_HOUR].ToString();
                                    }
                                    else if (this.rdoMinuteIndividual.Checked)
                                    {
                                        str6 = row[CHART_LIST_COL_TARGET_MINUTE].ToString();
                                    }
                                    else
                                    {
                                        str6 = row[CHART_LIST_COL_TARGET_REGULAR].ToString();
                                    }
                                }
                                else
                                {
                                    str6 = row[CHART_LIST_COL_TARGET_DAY].ToString();
                                }
                            }
                        }
                        else if (this.rdoDaily.Checked)
                        {
                            if (this.rdoHourIndividual.Checked)
                            {
                                str6 = kMInf.Tables["UNIT_HOUR"].Rows[0][this.cmbPlaceUnit.Text].ToString();
                            }
                            else if (this.rdoMinuteIndividual.Checked)
                            {
                                str6 = kMInf.Tables["UNIT_MINUTE"].Rows[0][this.cmbPlaceUnit.Text].ToString();
                            }
                            else
                            {
                                str6 = kMInf.Tables["UNIT_REGULAR"].Rows[0][this.cmbPlaceUnit.Text].ToString();
                            }
                        }
                        else
                        {
                            str6 = kMInf.Tables["UNIT_DAY"].Rows[0][this.cmbPlaceUnit.Text].ToString();
                        }
                    }
                    else if (this.rdoDaily.Checked)
                    {
                        if (this.rdoHourIndividual.Checked)
                        {
                            str6 = kMInf.Tables["GROUP_HOUR"].Rows[0][this.cmbPlaceGroup.Text].ToString();
                        }
                        else if (this.rdoMinuteIndividual.Checked)
                        {
                            str6 = kMInf.Tables["GROUP_MINUTE"].Rows[0][this.cmbPlaceGroup.Text].ToString();
                        }
                        else
                        {
                            str6 = kMInf.Tables["GROUP_REGULAR"].Rows[0][this.cmbPlaceGroup.Text].ToString();
                        }
                    }
                    else
                    {
                        str6 = kMInf.Tables["GROUP_DAY"].Rows[0][this.cmbPlaceGroup.Text].ToString();
                    }
                    // An empty target is shown as no target instead of zero. A non-empty value
                    // must parse as a double, or a FormatException escapes this method.
                    if (string.IsNullOrEmpty(str6))
                    {
                        chart2.TargetEmpty = true;
                    }
                    else
                    {
                        chart2.TargetEmpty = false;
                        chart2.Target = double.Parse(str6);
                    }
                    chart2.Size = this.pnlChartIndividual.Size;
                    chart2.Anchor = AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    // The abnormality flags are reset to Normal before ReDisplay. The checks below
                    // therefore only see the flags that ReDisplay raises for this data.
                    chart2.AbnormalityFlgData = ErrFlg.None;
                    chart2.ReDisplay();
                    // The gray-bar explanation is shown only for power bar types. It appears when
                    // any period is flagged as a stopped machine or an unconnected meter.
                    if ((chart2.BarChart == KMChart.BarChartType.BarNo) || (chart2.BarChart == KMChart.BarChartType.BarIntegralPower) || (chart2.BarChart == KMChart.BarChartType.BarReactivePower))
                    {
                        if (((chart2.AbnormalityFlgData & ErrFlg.StopMachine) == ErrFlg.StopMachine) || ((chart2.AbnormalityFlgData & ErrFlg.UnConnect) == ErrFlg.UnConnect))
                        {
                            this.lblExplanationGrayBarIndividual.Visible = true;
                        }
                    }
                }
                catch (FileNotFoundException exception3)
                {
                    Console.WriteLine(exception3.StackTrace);
                }
                catch (DirectoryNotFoundException exception4)
                {
                    Console.WriteLine(exception4.StackTrace);
                }
            }
            return flag2;
        }

        /// <summary>
        /// Rebuilds GroupUnitList from the GROUPING row for the selected group, but only on tab
        /// index 2. Tabs 0 and 1 leave the list as it is.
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
                    DataTable table = Program.SettingData.KMInf.Tables["GROUPING"];
                    // Columns of GROUPING are group names. Row 0 holds the comma-separated
                    // members. Empty entries, such as those from a trailing comma, are skipped.
                    for (int i = 0; i < table.Rows[0].ItemArray.Length; i++)
                    {
                        if (table.Columns[i].ColumnName == this.cmbPlaceGroup.Text)
                        {
                            this.strGroupUnitNo = table.Rows[0][i].ToString().Split(new char[] { ',' });
                            foreach (string str in this.strGroupUnitNo)
                            {
                                if (str.Length != 0)
                                {
                                    this.GroupUnitList.Add(str);
                                }
                            }
                        }
                    }
                    return;
            }
        }

        /// <summary>
        /// Builds one row for each active CT terminal of every circuit-capable unit, and one row
        /// for each plain unit. Each row carries its targets and its group, sorted by unit number
        /// and then terminal number.
        /// </summary>
        private DataTable GetChartList()
        {
            int num;
            string str2;
            DataTable tableTerminal;
            DataView view;
            DataRow row2;
            string[] strArray;
            string[] strArray2;
            string[] strArray3;
            string[] strArray4;
            DataRow row3;
            LanguageDefineStorage instance = LanguageDefineStorage.GetInstance();
            DataTable tableUnitKind = Program.SettingData.KMInf.Tables["UNIT_KIND"];
            DataTable table2 = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
            DataTable table3 = Program.SettingData.KMInf.Tables["UNIT_REGULAR"];
            DataTable table4 = Program.SettingData.KMInf.Tables["UNIT_HOUR"];
            DataTable table5 = Program.SettingData.KMInf.Tables["UNIT_MINUTE"];
            DataTable table6 = Program.SettingData.KMInf.Tables["UNIT_DAY"];
            DataTable table = new DataTable();
            table.Columns.Add(CHART_LIST_COL_UNIT_NO);
            table.Columns.Add(CHART_LIST_COL_UNIT_NAME);
            table.Columns.Add(CHART_LIST_COL_TERMINAL_NO);
            table.Columns.Add(CHART_LIST_COL_TERMINAL_NAME);
            table.Columns.Add(CHART_LIST_COL_GROUP_NO);
            table.Columns.Add(CHART_LIST_COL_TARGET_REGULAR);
            table.Columns.Add(CHART_LIST_COL_TARGET_MINUTE);
            table.Columns.Add(CHART_LIST_COL_TARGET_HOUR);
            table.Columns.Add(CHART_LIST_COL_TARGET_DAY);
            // Index 0 of the unit combo is skipped, so the real units start at index 1. Column 1
            // of each item is the unit number and column 0 is the unit name.
            for (int i = 1; i < this.cmbUnitNoDaily.Items.Count; i++)
            {
                num = int.Parse(((DataRowView)this.cmbUnitNoDaily.Items[i])[1].ToString());
                // The unit kind from UNIT_KIND is looked up in the lineup data to find its type.
                // Type "0" is a unit without circuits. The filter must match at least one row, or
                // the indexer throws.
                str2 = new DataView(table2) { RowFilter = string.Format("{0} = {1}", table2.Columns["No"].ColumnName, tableUnitKind.Rows[0][((DataRowView)this.cmbUnitNoDaily.Items[i])[1].ToString()].ToString()) }[0][table2.Columns["Type"].ColumnName].ToString();
                if (str2 != "0")
                {
                    tableTerminal = AppCommon.GetTerminalList(num, AppCommon.TerminalKind.CT, AppCommon.TerminalExtractKind.Effective);
                    view = new DataView(tableTerminal) {
                        RowFilter = string.Format("{0} = {1}", "Use", "1")
                    };
                    // Only terminals with Use = 1 are listed. A circuit unit with none in use adds
                    // no row at all.
                    if (view.Count != 0)
                    {
                        foreach (DataRow row in view.ToTable().Rows)
                        {
                            row2 = table.NewRow();
                            row2[CHART_LIST_COL_UNIT_NO] = ((DataRowView)this.cmbUnitNoDaily.Items[i])[1].ToString();
                            row2[CHART_LIST_COL_UNIT_NAME] = ((DataRowView)this.cmbUnitNoDaily.Items[i])[0].ToString();
                            row2[CHART_LIST_COL_TERMINAL_NO] = row["No"];
                            if (row["Name"].ToString().Length == 0)
                            {
                                // A terminal with no user name falls back to the localized default
                                // name for its NoId.
                                row2[CHART_LIST_COL_TERMINAL_NAME] = instance.GetResource(row["NoId"].ToString()).Value;
                            }
                            else
                            {
                                row2[CHART_LIST_COL_TERMINAL_NAME] = row["Name"];
                            }
                            // For a circuit unit, each target table cell holds a comma list with
                            // one value per terminal. The terminal's Order picks its entry. For
                            // example, with "10,20,30" and Order 1 the target is 20.
                            strArray = table3.Rows[0][row2[CHART_LIST_COL_UNIT_NO].ToString()].ToString().Split(new char[] { ',' });
                            strArray2 = table5.Rows[0][row2[CHART_LIST_COL_UNIT_NO].ToString()].ToString().Split(new char[] { ',' });
                            strArray3 = table4.Rows[0][row2[CHART_LIST_COL_UNIT_NO].ToString()].ToString().Split(new char[] { ',' });
                            strArray4 = table6.Rows[0][row2[CHART_LIST_COL_UNIT_NO].ToString()].ToString().Split(new char[] { ',' });
                            row2[CHART_LIST_COL_TARGET_REGULAR] = strArray[int.Parse(row["Order"].ToString())];
                            row2[CHART_LIST_COL_TARGET_MINUTE] = strArray2[int.Parse(row["Order"].ToString())];
                            row2[CHART_LIST_COL_TARGET_HOUR] = strArray3[int.Parse(row["Order"].ToString())];
                            row2[CHART_LIST_COL_TARGET_DAY] = strArray4[int.Parse(row["Order"].ToString())];
                            table.Rows.Add(row2);
                        }
                    }
                }
                else
                {
                    row3 = table.NewRow();
                    row3[CHART_LIST_COL_UNIT_NO] = ((DataRowView)this.cmbUnitNoDaily.Items[i])[1].ToString();
                    row3[CHART_LIST_COL_UNIT_NAME] = ((DataRowView)this.cmbUnitNoDaily.Items[i])[0].ToString();
                    row3[CHART_LIST_COL_TERMINAL_NO] = string.Empty;
                    row3[CHART_LIST_COL_TERMINAL_NAME] = string.Empty;
                    // A unit without circuits takes each whole cell as its target. The
                    // regular-interval target is left unset here.
                    row3[CHART_LIST_COL_TARGET_MINUTE] = table5.Rows[0][row3[CHART_LIST_COL_UNIT_NO].ToString()].ToString();
                    row3[CHART_LIST_COL_TARGET_HOUR] = table4.Rows[0][row3[CHART_LIST_COL_UNIT_NO].ToString()].ToString();
                    row3[CHART_LIST_COL_TARGET_DAY] = table6.Rows[0][row3[CHART_LIST_COL_UNIT_NO].ToString()].ToString();
                    table.Rows.Add(row3);
                }
            }
            DataView view2 = new DataView(table);
            DataTable table7 = Program.SettingData.KMInf.Tables["GROUPING"];
            foreach (DataColumn column in table7.Columns)
            {
                if (column.ColumnName.Length != 0)
                {
                    // A member written as "unit-terminal" selects a single terminal row, and a
                    // plain number selects the unit's row. Only the first matching row is tagged,
                    // so a unit listed without a terminal marks just one of its rows.
                    string[] strArray5 = table7.Rows[0][column.Ordinal].ToString().Split(new char[] { ',' });
                    foreach (string str3 in strArray5)
                    {
                        if (str3.Contains("-"))
                        {
                            string[] strArray6 = str3.Split(new char[] { '-' });
                            view2.RowFilter = string.Format("{0} = '{1}' AND {2} = '{3}'", new object[] { CHART_LIST_COL_UNIT_NO, strArray6[0], CHART_LIST_COL_TERMINAL_NO, strArray6[1] });
                        }
                        else
                        {
                            view2.RowFilter = string.Format("{0} = '{1}'", CHART_LIST_COL_UNIT_NO, str3);
                        }
                        if (view2.Count != 0)
                        {
                            // A member that belongs to more than one group keeps the name of the
                            // last group processed.
                            view2[0].Row[CHART_LIST_COL_GROUP_NO] = column.ColumnName;
                        }
                    }
                }
            }
            // The filter is cleared before sorting so that ToTable returns every row, not just the
            // last member that matched. The sort is on text columns, so "10" comes before "2".
            view2.RowFilter = "";
            view2.Sort = string.Format("{0}, {1}", CHART_LIST_COL_UNIT_NO, CHART_LIST_COL_TERMINAL_NO);
            return view2.ToTable();
        }
    }
}
