/*
 * Prepares what the graph form shows and exports: it aligns the regular-measurement timer,
 * restores controls from the selection condition held by the MainForm parent, builds CSV header
 * unit and name text from KMInf setting tables, and reshapes query results into chart-ready
 * tables. Each Set...GraphData method first runs DataCorrection, which lays raw rows onto a fixed
 * grid of time slots and pads gaps with rows holding only a date and time; each method returns
 * null when DataCorrection does. Setting lookups read row 0 of a KMInf table and use a unit
 * number's text as the column name. SetTransitionInfo writes corrected choices back to
 * SelectingInfo for later readers.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Omron.EasyKM.Library;
using Omron.EasyKM.Library.Common.Controls;
using static Omron.EasyKM.Library.Common.Controls.KMChart;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// Graph Display Form Class
    /// </summary>
    public partial class GraphDisplayForm : KMFormBase
    {
        /// <remarks>
        /// Timer setting
        /// </remarks>
        /// <param name="TimerEnabled">Timer Status</param>
        private void SetTimer(bool TimerEnabled)
        {
            // The timer is switched on or off first. The interval is recomputed only when
            // enabling, so a disabled timer keeps its last interval.
            this.timRegularMeasurement.Enabled = TimerEnabled;
            int nowSec = DateTime.Now.Second;

            if (TimerEnabled == true)
            {
                // The current second is read once. If it is 1 to 4, the first tick is aimed at
                // second 6 of the current minute: at second 2 the interval is (6 - 2) * 1000 =
                // 4000 ms.
                if (0 < nowSec && nowSec < 5)
                {
                    if (6 - nowSec == 0)
                    {
                        this.timRegularMeasurement.Interval = 1;
                    }
                    else
                    {
                        this.timRegularMeasurement.Interval = (6 - nowSec) * 1000;
                    }
                }
                else
                {
                    // Any other second, including 0, gets a flat 60000 ms wait measured from now,
                    // with no alignment to the minute.
                    this.timRegularMeasurement.Interval = 60 * 1000;
                }
            }
        }

        /// <summary>
        /// Control Display Setting.
        /// </summary>
        private void SetTransitionInfo()
        {
            // RadioButton Content Save RadioButtonKind = 0:Hour 1:Minute 2:Regular
            DataTable powerunitdata = Program.SettingData.KMInf.Tables["UNIT_KIND"];
            // Lineup master table. Its No column is matched below against the version read from
            // UNIT_KIND, and its Type column decides how the circuit controls are shown.
            DataTable sermstdata = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];

            // Casting MdiParent to MainForm means this form must be an MDI child of MainForm. The
            // condition read here drives every control setting below, and changed fields are
            // pushed back by assigning SelectingInfo again.
            SelectCondition selCondition = ((MainForm)this.MdiParent).SelectingInfo;

            // Daily and Monthly switch.
            if (selCondition.IndividualGraph.GraphType == SelectCondition.GraphTypeKind.Daily)
            {
                // Only Daily and Monthly are handled here; any other graph type leaves both radio
                // buttons as they were.
                rdoDaily.Checked = true;
            }
            else if (selCondition.IndividualGraph.GraphType == SelectCondition.GraphTypeKind.Monthly)
            {
                rdoMonthly.Checked = true;
            }

            // Graph of Total Power Consumption　Set the content besides the combo box.
            if (selCondition.IndividualGraph.MonitorType == SelectCondition.MonitorTypeKind.Unit)
            {
                if (selCondition.IndividualGraph.MeasurePlaceUnit != null)
                {
                    // A null stored unit keeps whatever the combo already shows, so the length
                    // check below may still see text from an earlier selection.
                    cmbPlaceUnit.Text = selCondition.IndividualGraph.MeasurePlaceUnit;
                }

                rdoUnit.Checked          = true;

                // The next process will not be performed at Initialize method.
                if (cmbPlaceUnit.Text.Length != 0)
                {
                    // 各回路数
                    int bcnum = int.Parse(cmbPlaceUnit.Text);
                    // The unit text does double duty: it is parsed as the circuit count passed to
                    // SetCircuitComboBoxItems, where int.Parse throws on non-numeric text, and it
                    // is the UNIT_KIND column whose row 0 cell gives the version number.
                    string sVersion = powerunitdata.Rows[0][cmbPlaceUnit.Text].ToString();

                    // Investigate the connected series version from No
                    string strType = string.Empty;
                    DataView dv = new DataView(sermstdata);
                    // The filter compares No with the version unquoted, so the version is read as
                    // a number; dv[0] throws IndexOutOfRangeException if no lineup row matches.
                    dv.RowFilter = string.Format("{0} = {1}", sermstdata.Columns["No"].ColumnName, sVersion);
                    strType = dv[0][sermstdata.Columns["Type"].ColumnName].ToString();

                    // A Type of "0" hides the bar circuit label, number and combo and fills the
                    // bar combo; any other Type shows them and fills the circuit combo with the
                    // parsed count. GetCsvHeaderName later branches on cmbBarCircuit.Visible, so
                    // this choice also changes CSV header names.
                    if (strType == "0")
                    {
                        // Integrated power version
                        this.lblBarCircuitName.Visible = false;
                        this.lblBarCircuitNo.Visible   = false;
                        this.cmbBarCircuit.Visible     = false;

                        SetBarComboBoxItems();
                    }
                    else
                    {
                        // Pulse version
                        this.lblBarCircuitName.Visible = true;
                        this.lblBarCircuitNo.Visible   = true;
                        this.cmbBarCircuit.Visible     = true;

                        SetCircuitComboBoxItems(bcnum, true);
                    }

                    // The radio caption comes from the RDO_ACCUMULATE_POWER_FORAMT_ID resource
                    // with sub-key "0" for a unit and "1" for a group, with the selected unit or
                    // group text placed into {0}.
                    rdoAccumulatePower.Text = string.Format(LanguageDefineStorage.GetInstance().GetResource(RDO_ACCUMULATE_POWER_FORAMT_ID, "0").Value, cmbPlaceUnit.Text);
                }
            }
            else if (selCondition.IndividualGraph.MonitorType == SelectCondition.MonitorTypeKind.Group)
            {
                // When the group combo is disabled this branch does nothing, leaving the group
                // radio, lists and caption untouched.
                if (cmbPlaceGroup.Enabled)
                {
                    if (selCondition.IndividualGraph.MeasurePlaceGroup != null)
                    {
                        cmbPlaceGroup.Text = selCondition.IndividualGraph.MeasurePlaceGroup;
                    }

                    // transitionSettingFlg is true only while rdoGroup.Checked is set and is
                    // cleared before SetGroupList and SetBarComboBoxItems run, so those two calls
                    // see it false and fill the lists themselves.
                    this._unSelectUnitDispKind = selCondition.UnSelectUnitDispKind;
                    transitionSettingFlg       = true;
                    rdoGroup.Checked           = true;
                    transitionSettingFlg       = false;

                    // In transition setting flag is true, this method do not action due its BCG Combo Box wont fill.
                    SetGroupList();
                    SetBarComboBoxItems();

                    rdoAccumulatePower.Text = string.Format(LanguageDefineStorage.GetInstance().GetResource(RDO_ACCUMULATE_POWER_FORAMT_ID, "1").Value, cmbPlaceGroup.Text);
                }
            }

            // Draw display Judgment area for the graph.
            if (selCondition.IndividualGraph.Scale == SelectCondition.Scalekind.Hour1)
            {
                // Min1 maps to the regular-measurement radio; any other scale leaves the three
                // scale radios as they are.
                rdoHourIndividual.Checked = true;
            }
            else if (selCondition.IndividualGraph.Scale == SelectCondition.Scalekind.Min30)
            {
                rdoMinuteIndividual.Checked = true;
            }
            else if (selCondition.IndividualGraph.Scale == SelectCondition.Scalekind.Min1)
            {
                rdoRegularIndividual.Checked = true;
            }

            // Graph of Total Power Consumption setting of display contents of a combo box.
            this.cmbPower.SelectedIndex = 0;

            // Index 0 is the default; the loop then picks the last item whose Value equals the
            // stored bar graph enum written as an integer string.
            for (int i = 0; i < this.cmbPower.Items.Count; i++)
            {
                if (((KMListItem)cmbPower.Items[i]).Value == ((int)selCondition.IndividualGraph.BarGraph).ToString())
                {
                    cmbPower.SelectedIndex = i;
                }
            }

            // When no item matched, the stored BarGraph is replaced by the enum parsed from the
            // first item's Value and written back: a stored value 2 with item values "1" and "3"
            // keeps index 0 and sets BarGraph to 1.
            if (((KMListItem)cmbPower.SelectedItem).Value != ((int)selCondition.IndividualGraph.BarGraph).ToString()) {
                selCondition.IndividualGraph.BarGraph = (BarChartType)Enum.Parse(typeof(BarChartType), ((KMListItem)cmbPower.SelectedItem).Value);
                ((MainForm)this.MdiParent).SelectingInfo = selCondition;
            }

            // Graph of Transiting Change of Power Consumption Set the content besides the combo box.
            if (selCondition.IndividualGraph.LineUnitNo != null)
            {
                // As with the place unit, a null stored value keeps the combo's current text.
                this.cmbUnitNameIndividual.Text = selCondition.IndividualGraph.LineUnitNo;
            }

            // The next process will not be performed at Initialize method.
            if (this.cmbUnitNameIndividual.Text.Length != 0 && this.rdoLineUnit.Enabled)
            {
                // As in the unit branch, the line unit text is parsed as the circuit count for
                // SetCircuitComboBoxItems and used as the UNIT_KIND column name; the block is
                // skipped when the text is empty or rdoLineUnit is disabled.
                string sVersion = string.Empty;
                int slnum = int.Parse(this.cmbUnitNameIndividual.Text);
                sVersion = powerunitdata.Rows[0][this.cmbUnitNameIndividual.Text].ToString();

                // Investigate the connected series version from No
                string strType = string.Empty;
                DataView dv = new DataView(sermstdata);
                dv.RowFilter = string.Format("{0} = {1}", sermstdata.Columns["No"].ColumnName, sVersion);

                // Throws IndexOutOfRangeException when no lineup row has this version.
                strType = dv[0][sermstdata.Columns["Type"].ColumnName].ToString();

                // The event-number combo's visibility set here matters later: GetCsvHeaderName
                // reads cmbEventNo only while it is visible and falls back to TemperatureFileNo
                // otherwise.
                if (strType == "0")
                {
                    // Integrated power version
                    this.lblEventName.Visible    = false;
                    this.lblLineEventNo.Visible  = false;
                    this.cmbEventNo.Visible      = false;

                    SetLineComboBoxItems();
                }
                else
                {
                    // Pulse version
                    this.lblEventName.Visible   = true;
                    this.cmbEventNo.Visible     = true;
                    this.lblLineEventNo.Visible = true;

                    SetCircuitComboBoxItems(slnum, false);
                }
            }

            // Radio button of Graph of Transiting Change of Power Consumption setting 
            if (selCondition.IndividualGraph.LineGraph == LineChartType.AccumulatedPower)
            {
                // AccumulatedPower always wins. Otherwise the line-unit radio is used only when
                // enabled, and the last fallback checks the accumulated radio without changing the
                // stored LineGraph.
                rdoAccumulatePower.Checked = true;
            }
            else if (this.rdoLineUnit.Enabled)
            {
                rdoLineUnit.Checked = true;
                // combo box setting 
                this.cmbLine.SelectedIndex = 0;

                // Same last-match selection as the bar combo: index 0 unless an item Value equals
                // the stored LineGraph number.
                for (int i = 0; i < this.cmbLine.Items.Count; i++)
                {
                    if (((KMListItem)cmbLine.Items[i]).Value == ((int)selCondition.IndividualGraph.LineGraph).ToString())
                    {
                        cmbLine.SelectedIndex = i;
                    }
                }

                // With no match, the stored LineGraph becomes the first item's enum value and is
                // written back to the parent.
                if (((KMListItem)cmbLine.SelectedItem).Value != ((int)selCondition.IndividualGraph.LineGraph).ToString())
                {
                    selCondition.IndividualGraph.LineGraph = (LineChartType)Enum.Parse(typeof(LineChartType), ((KMListItem)cmbLine.SelectedItem).Value);
                    ((MainForm)this.MdiParent).SelectingInfo = selCondition;
                }
            }
            else
            {
                rdoAccumulatePower.Checked = true;
            }

            // A stored SelectDate is applied once: Daily puts it into the date picker text, other
            // types into the month combo text, then it is cleared and written back so the next
            // call uses the defaults below.
            if (!string.IsNullOrEmpty(selCondition.IndividualGraph.SelectDate))
            {
                if (selCondition.IndividualGraph.GraphType == SelectCondition.GraphTypeKind.Daily)
                {
                    this.dtpTarget.Text = selCondition.IndividualGraph.SelectDate;
                }
                else
                {
                    this.cmbTarget.Text = selCondition.IndividualGraph.SelectDate;
                }

                selCondition.IndividualGraph.SelectDate = "";
                ((MainForm)this.MdiParent).SelectingInfo = selCondition;
            }
            else
            {
                // Without a stored date, Daily jumps to the picker's latest allowed date and any
                // other type selects the first month entry.
                if (selCondition.IndividualGraph.GraphType == SelectCondition.GraphTypeKind.Daily)
                {
                    // Target Day picker setting
                    this.dtpTarget.Value = dtpTarget.MaxDate;
                }
                else
                {
                    // Target Radio button Monthly setting 
                    this.cmbTarget.SelectedIndex = 0;
                }
            }
        }

        /// <remarks>Output CSV Data (units)</remarks>
        /// <param name="resourceId">The resource identifier.</param>
        /// <returns>CSV Data</returns>
        private string GetCsvHeaderUnit(string resourceId)
        {
            string strValue = string.Empty;
            DataTable dt = new DataTable();

            // Every control in the chart panel is cast to KMChart, so a non-chart control there
            // throws InvalidCastException. strValue is overwritten on each pass, so the result
            // comes from the last chart, and an empty panel leaves it empty.
            foreach (KMChart KM in this.pnlChartIndividual.Controls)
            {
                switch (resourceId)
                {
                    // Money conversion and the three bill conversion ids read the same
                    // CHARGEVAL_UNIT cell, with the chart's DispUnitNo as the column: a cell
                    // holding X yields "[X]".
                    case MONEY_CONVERSION:
                        dt = Program.SettingData.KMInf.Tables["CHARGEVAL_UNIT"];
                        strValue = string.Format("[{0}]", dt.Rows[0][KM.DispUnitNo].ToString());
                        break;

                    case HIGH_INTEGRAL_POWER_CONSUMPTION_BILL_CONVERSION:
                    case MIDDLE_INTEGRAL_POWER_CONSUMPTION_BILL_CONVERSION:
                    case LOW_INTEGRAL_POWER_CONSUMPTION_BILL_CONVERSION:
                        dt = Program.SettingData.KMInf.Tables["CHARGEVAL_UNIT"];
                        strValue = string.Format("[{0}]", dt.Rows[0][KM.DispUnitNo].ToString());
                        break;

                    // Integral conversion ids return the shared CONV_INT or CONV_DEC resource text
                    // rather than a bracketed unit.
                    case INTEGRAL_CONV_INT:
                        strValue = LanguageDefineStorage.GetInstance().GetResource(CONV_INT).Value;
                        break;

                    case INTEGRAL_CONV_DEC:
                        strValue = LanguageDefineStorage.GetInstance().GetResource(CONV_DEC).Value;
                        break;

                    default:
                        strValue = string.Empty;
                        break;
                }
            }

            // The second lookup runs only when the chart pass produced nothing, for example with
            // no charts in the panel or an id it does not handle, and a line unit is chosen; that
            // unit's text is the column in each unit table.
            if (this.cmbUnitNameIndividual.Text.Length != 0 && strValue == string.Empty)
            {
                switch (resourceId)
                {
                    // THERMISTOR and TEMPERATURE1 share the TEMPERATURE_UNIT cell.
                    case THERMISTOR:
                    case TEMPERATURE1:
                        dt = Program.SettingData.KMInf.Tables["TEMPERATURE_UNIT"];
                        strValue = string.Format("[{0}]", dt.Rows[0][this.cmbUnitNameIndividual.Text].ToString());
                        break;

                    case CONV_VAL_1:
                        dt = Program.SettingData.KMInf.Tables["CONVVAL1_UNIT"];
                        strValue = string.Format("[{0}]", dt.Rows[0][this.cmbUnitNameIndividual.Text].ToString());
                        break;

                    case CONV_VAL_2:
                        dt = Program.SettingData.KMInf.Tables["CONVVAL2_UNIT"];
                        strValue = string.Format("[{0}]", dt.Rows[0][this.cmbUnitNameIndividual.Text].ToString());
                        break;

                    // The total joins both unit cells: cells "a" and "b" give "[a] + [b]".
                    case CONV_VAL_TOTAL:
                        DataTable convVal1UnitTable = new DataTable();
                        DataTable convVal2UnitTable = new DataTable();

                        convVal1UnitTable = Program.SettingData.KMInf.Tables["CONVVAL1_UNIT"];
                        convVal2UnitTable = Program.SettingData.KMInf.Tables["CONVVAL2_UNIT"];

                        string unitname1;
                        string unitname2;

                        unitname1 = convVal1UnitTable.Rows[0][this.cmbUnitNameIndividual.Text].ToString();
                        unitname2 = convVal2UnitTable.Rows[0][this.cmbUnitNameIndividual.Text].ToString();
                        strValue  = string.Format("[{0}]", unitname1);
                        strValue += string.Format(" + [{0}]", unitname2);
                        break;

                    // Integral ids reach this case only when the chart pass returned empty; pulse
                    // ids share the same CONV_INT and CONV_DEC texts.
                    case INTEGRAL_CONV_INT:
                    case PULSE_CONV_INT:
                        strValue = LanguageDefineStorage.GetInstance().GetResource(CONV_INT).Value;
                        break;

                    case INTEGRAL_CONV_DEC:
                    case PULSE_CONV_DEC:
                        strValue = LanguageDefineStorage.GetInstance().GetResource(CONV_DEC).Value;
                        break;

                    // Any other id returns an empty string, as does any id when no line unit is
                    // chosen.
                    default:
                        strValue = string.Empty;
                        break;
                }
            }

            return strValue;
        }

        /// <remarks>Output CSV Data (name)</remarks>
        /// <param name="resourceId">The resource identifier.</param>
        private string GetCsvHeaderName(string resourceId)
        {
            string strValue = string.Empty;
            DataTable dt = new DataTable();

            switch (resourceId)
            {
                // Integral names depend on cmbBarCircuit.Visible, which SetTransitionInfo sets
                // from the lineup Type of the place unit.
                case INTEGRAL_CONV_INT:
                    // Some circuit? However, Judge with the existence of combo display.
                    if (this.cmbBarCircuit.Visible)
                    {
                        // Name acquisition process for pulse version
                        dt = Program.SettingData.KMInf.Tables["CONVVAL1_NAME"];

                        // The CONVVAL1_NAME cell for the place unit is a comma-separated list
                        // indexed by circuit number from 1: with "A,,C", circuit 3 gives "C"
                        // through ConvertNameToSeparator, while circuit 2 (blank) or 4 (past the
                        // end) falls back to the resource text. int.Parse throws if the circuit
                        // combo text is not numeric.
                        string[] arrName = dt.Rows[0][this.cmbPlaceUnit.Text].ToString().Split(',');
                        int count = int.Parse(this.cmbBarCircuit.Text);

                        if (arrName.Length >= count && arrName[count - 1].Trim().Length != 0)
                        {
                            strValue = StringUtility.ConvertNameToSeparator(arrName[count - 1].Trim());
                        }
                        else
                        {
                            strValue = LanguageDefineStorage.GetInstance().GetResource(resourceId).Value;
                        }
                    }
                    else
                    {
                        strValue = LanguageDefineStorage.GetInstance().GetResource(resourceId).Value;
                    }

                    break;

                // Same lookup as the integer case, also from CONVVAL1_NAME, with this id's own
                // resource text as the fallback.
                case INTEGRAL_CONV_DEC:
                    // Some circuit? However, Judge with the existence of combo display.
                    if (this.cmbBarCircuit.Visible)
                    {
                        // Name acquisition process for pulse version
                        dt = Program.SettingData.KMInf.Tables["CONVVAL1_NAME"];

                        string[] arrName = dt.Rows[0][this.cmbPlaceUnit.Text].ToString().Split(',');
                        int count = int.Parse(this.cmbBarCircuit.Text);

                        if (arrName.Length >= count && arrName[count - 1].Trim().Length != 0)
                        {
                            strValue = StringUtility.ConvertNameToSeparator(arrName[count - 1].Trim());
                        }
                        else
                        {
                            strValue = LanguageDefineStorage.GetInstance().GetResource(resourceId).Value;
                        }
                    }
                    else
                    {
                        strValue = LanguageDefineStorage.GetInstance().GetResource(resourceId).Value;
                    }

                    break;

                // Other ids start empty and stay empty when no line unit is chosen, even ids that
                // would otherwise get their resource text.
                default:
                    strValue = string.Empty;

                    if (this.cmbUnitNameIndividual.Text.Length != 0)
                    {
                        switch (resourceId)
                        {
                            case THERMISTOR:
                                // 入力変換設定テーブル - 入力値名
                                dt = Program.SettingData.KMInf.Tables["TERMINAL_NAME"];

                                // The thermistor name is the eighth comma-separated entry; fewer
                                // than eight entries or a blank eighth entry falls back to the
                                // resource text.
                                string[] arrName = dt.Rows[0][this.cmbUnitNameIndividual.Text].ToString().Split(',');

                                if (arrName.Length >= 8 && arrName[7].Trim().Length != 0)
                                {
                                    strValue = StringUtility.ConvertNameToSeparator(arrName[7].Trim());
                                }
                                else
                                {
                                    strValue = LanguageDefineStorage.GetInstance().GetResource(resourceId).Value;
                                }

                                break;

                            case CONV_VAL_1:
                                // 入力変換設定テーブル - 換算値１及び２の名称
                                dt = Program.SettingData.KMInf.Tables["CONVVAL1_NAME"];
                                // Convert value names use the whole cell rather than a comma list;
                                // an empty cell falls back to the resource text.
                                strValue = dt.Rows[0][this.cmbUnitNameIndividual.Text].ToString();

                                if (strValue.Length == 0)
                                {
                                    strValue = LanguageDefineStorage.GetInstance().GetResource(resourceId).Value;
                                }

                                break;

                            case CONV_VAL_2:
                                dt = Program.SettingData.KMInf.Tables["CONVVAL2_NAME"];
                                strValue = dt.Rows[0][this.cmbUnitNameIndividual.Text].ToString();

                                if (strValue.Length == 0)
                                {
                                    strValue = LanguageDefineStorage.GetInstance().GetResource(resourceId).Value;
                                }

                                break;

                            case CONV_VAL_TOTAL:
                                dt = Program.SettingData.KMInf.Tables["CONVVAL_TOTAL_NAME"];
                                strValue = dt.Rows[0][this.cmbUnitNameIndividual.Text].ToString();

                                if (strValue.Length == 0)
                                {
                                    strValue = LanguageDefineStorage.GetInstance().GetResource(resourceId).Value;
                                }

                                break;

                            case PULSE_CONV_INT:
                                // A circuit of 1 series × number of units = number of total circuits that is the maximum if it is light gray, and it does not check even if there is error input.
                                // It is changed to fix it and output it. An event against default value no. is desired to check treatment.
                                // Name acquisition process for pulse version
                                dt = Program.SettingData.KMInf.Tables["CONVVAL1_NAME"];

                                // The circuit number comes from cmbEventNo when it is shown and
                                // numeric, otherwise from TemperatureFileNo, which int.Parse
                                // requires to be numeric; that number then indexes the comma list
                                // from 1 as in the integral cases.
                                string[] arrName1 = dt.Rows[0][this.cmbUnitNameIndividual.Text].ToString().Split(',');
                                int count1;

                                if (!this.cmbEventNo.Visible || !int.TryParse(this.cmbEventNo.Text, out count1))
                                {
                                    count1 = int.Parse(TemperatureFileNo);
                                }

                                if (arrName1.Length >= count1 && arrName1[count1 - 1].Trim().Length != 0)
                                {
                                    strValue = StringUtility.ConvertNameToSeparator(arrName1[count1 - 1].Trim());
                                }
                                else
                                {
                                    strValue = LanguageDefineStorage.GetInstance().GetResource(resourceId).Value;
                                }

                                break;

                            case PULSE_CONV_DEC:
                                // A circuit of 1 series × number of units = number of total circuits that is the maximum if it is light gray, and it does not check even if there is error input.
                                // It is changed to fix it and output it. An event against default value no. is desired to check treatment.
                                // Name acquisition process for pulse version
                                dt = Program.SettingData.KMInf.Tables["CONVVAL1_NAME"];

                                // Same as the integer pulse case, with this id's own resource text
                                // as the fallback.
                                string[] arrName2 = dt.Rows[0][this.cmbUnitNameIndividual.Text].ToString().Split(',');
                                int count2;

                                if (!this.cmbEventNo.Visible || !int.TryParse(this.cmbEventNo.Text, out count2))
                                {
                                    count2 = int.Parse(TemperatureFileNo);
                                }

                                if (arrName2.Length >= count2 && arrName2[count2 - 1].Trim().Length != 0)
                                {
                                    strValue = StringUtility.ConvertNameToSeparator(arrName2[count2 - 1].Trim());
                                }
                                else
                                {
                                    strValue = LanguageDefineStorage.GetInstance().GetResource(resourceId).Value;
                                }

                                break;

                            // Any other id uses its own resource text directly.
                            default:
                                strValue = LanguageDefineStorage.GetInstance().GetResource(resourceId).Value;
                                break;
                        }
                    }

                    break;
            }
            return strValue;
        }

        /// <summary>
        /// Set KM bar graph data from DB.
        /// </summary>
        /// <param name="charttype">Chart Type</param>
        /// <param name="scaletype">Scale type</param>
        /// <param name="timetype">Unit time type</param>
        /// <param name="date">Target Day</param>
        /// <param name="data">acquired data</param>
        /// <returns>Data table for bar graph</returns>
        private DataTable SetKMBarGraphData(KMChartType charttype, ScaleType scaletype, UnitTimeType timetype, DateTime date, DataTable data)
        {
            DataTable dt = new DataTable();

            // The freshly allocated table is replaced by the corrected one; a null result, meaning
            // no rows for the day, passes straight up.
            dt = DataCorrection(scaletype, timetype, date, data);

            if (dt == null)
            {
                return null;
            }

            string ColName;

            // Ensures a column exists for every colKMIndex value, named from the prefix plus the
            // value plus one (value 0 gives suffix "1"). Missing ones are added as string columns
            // with DBNull cells; existing ones are kept.
            foreach (colKMIndex index in Enum.GetValues(typeof(colKMIndex)))
            {
                ColName = GRAPH_DATA_DEF_COLUMN_NAME + ((int)index + 1).ToString();

                if (dt.Columns.Contains(ColName) == false)
                {
                    dt.Columns.Add(ColName);
                }
            }

            // Double tariff
            if (charttype == KMChartType.KM1_KE1)
            {
                // Duplicate full depth
                CopyColumns(dt, dt.Columns[SUM_SINGLE_COL_INDEX_INTEGRAL_POWER].ColumnName, ref dt, GRAPH_DATA_DEF_COLUMN_NAME + 32.ToString(), true);

                // Half Peak Copy
                CopyColumns(dt, dt.Columns[24].ColumnName, ref dt, GRAPH_DATA_DEF_COLUMN_NAME + 33.ToString(), true);
            }

            // For KM1_KE1 the column at SUM_SINGLE_COL_INDEX_INTEGRAL_POWER and the one at index
            // 24 were handed to CopyColumns with suffixes 32 and 33, the same table serving as
            // source and destination; other chart types return the padded table as is.
            return dt;
        }

        /// <summary>
        /// Set KM line graph data from DB.
        /// </summary>
        /// <param name="charttype">Chart type</param>
        /// <param name="scaletype">Scale type</param>
        /// <param name="timetype">Unit time type</param>
        /// <param name="date">Target Day</param>
        /// <param name="data">acquired data</param>
        /// <param name="maindata">Main data</param>
        /// <returns>Data table for line graph</returns>
        private DataTable SetKMLineGraphData(KMChartType charttype, ScaleType scaletype, UnitTimeType timetype, DateTime date, DataTable data, DataTable maindata)
        {
            DataTable dt = new DataTable();
            // 消費電力率 records whether the line combo offers the SUM_SINGLE_COL_INDEX_INTEGRAL_POWER
            // item; only then is the ratio column computed.
            bool 消費電力率 = false;

            dt = DataCorrection(scaletype, timetype, date, data);

            if (dt == null)
            {
                return null;
            }

            // Every item Value goes through int.Parse, so a non-numeric value throws; the search
            // stops at the first match.
            for (int i = 0; i < cmbLine.Items.Count; i++)
            {
                if (int.Parse(((KMListItem)cmbLine.Items[i]).Value) == SUM_SINGLE_COL_INDEX_INTEGRAL_POWER)
                {
                    消費電力率 = true;

                    // A column named "30" is added only when the table has exactly 30 columns, so
                    // the ratio lands at index 30; with any other count, index 30 must already
                    // exist for the writes below.
                    if (dt.Columns.Count == 30)
                    {
                        dt.Columns.Add(30.ToString());
                        break;
                    }
                    break;
                }
            }
            // Calculate Power Consumption Factor
            if (消費電力率)
            {
                string 累積電力;
                string チャンネル;

                // Rows are paired by position, row i of maindata with row i of dt, so dt needs at
                // least as many rows as maindata. The dividend column depends on
                // cmbBarCircuit.Visible; the divisor is always dt's
                // SUM_MULTI_COL_INDEX_INTEGRAL_POWER column.
                for (int i = 0; i < maindata.Rows.Count; i++)
                {
                    if (cmbBarCircuit.Visible)
                    {
                        累積電力 = maindata.Rows[i][SUM_MULTI_COL_INDEX_INTEGRAL_POWER].ToString();
                        チャンネル = dt.Rows[i][SUM_MULTI_COL_INDEX_INTEGRAL_POWER].ToString();
                    }
                    else
                    {
                        累積電力 = maindata.Rows[i][SUM_SINGLE_COL_INDEX_INTEGRAL_POWER].ToString();
                        チャンネル = dt.Rows[i][SUM_MULTI_COL_INDEX_INTEGRAL_POWER].ToString();
                    }

                    // Rows where either cell is empty leave index 30 as DBNull.
                    if (累積電力.Length != 0 && チャンネル.Length != 0)
                    {
                        decimal 計算用１電力 = 0.0m;
                        decimal 計算用２チャンネル = 0.0m;
                        // A cell that fails to parse leaves its value at 0.
                        decimal.TryParse(累積電力, out 計算用１電力);
                        decimal.TryParse(チャンネル, out 計算用２チャンネル);
                        decimal 計算用 = 0.0m;

                        // For example 120 over 40 stores 3 formatted with UNIT_BASIC_UNIT; a
                        // divisor of 0 or below, including one that failed to parse, stores 0
                        // formatted the same way.
                        if (計算用２チャンネル > 0)
                        {
                            計算用 = 計算用１電力 / 計算用２チャンネル;

                            dt.Rows[i][30] = 計算用.ToString(UNIT_BASIC_UNIT);
                        }
                        else
                        {
                            dt.Rows[i][30] = 計算用.ToString(UNIT_BASIC_UNIT);
                        }
                    }
                }
            }

            return dt;
        }

        /// <summary>
        /// Set KM1,KE1 bar graph data from DB.
        /// </summary>
        /// <param name="charttype">Chart Type</param>
        /// <param name="scaletype">Scale type</param>
        /// <param name="timetype">Unit time type</param>
        /// <param name="date">Target Day</param>
        /// <param name="data">acquired data</param>
        /// <returns>Data table for bar graph</returns>
        private DataTable SetKM1_KE1BarGraphData(KMChartType charttype, ScaleType scaletype, UnitTimeType timetype, DateTime date, DataTable data)
        {
            DataTable dt = new DataTable();

            // The corrected table replaces the fresh one; null, meaning no rows for the day,
            // passes straight up.
            dt = DataCorrection(scaletype, timetype, date, data);

            if (dt == null)
            {
                return null;
            }

            // Double tariff
            if (charttype == KMChartType.KM1_KE1)
            {
                // For KM1_KE1 a string column named "24" is appended before the copies below,
                // which take the SUM_MULTI_COL_INDEX_INTEGRAL_POWER column into suffix 32 and
                // index 15 into suffix 33. Unlike SetKMBarGraphData, no colKMIndex columns are
                // added.
                dt.Columns.Add(24.ToString());

                // Duplicate full depth
                CopyColumns(dt, dt.Columns[SUM_MULTI_COL_INDEX_INTEGRAL_POWER].ColumnName, ref dt, GRAPH_DATA_DEF_COLUMN_NAME + 32.ToString(), true);

                // Half Peak Copy
                CopyColumns(dt, dt.Columns[15].ColumnName, ref dt, GRAPH_DATA_DEF_COLUMN_NAME + 33.ToString(), true);
            }

            // Other chart types get the corrected table unchanged.
            return dt;
        }

        /// <summary>
        /// Set KM1,KE1 line graph data from DB.
        /// </summary>
        /// <param name="charttype">Chart type</param>
        /// <param name="scaletype">Scale type</param>
        /// <param name="timetype">Unit time type</param>
        /// <param name="date">Target Day</param>
        /// <param name="data">acquired data</param>
        /// <param name="maindata">Main data</param>
        /// <returns>Data table for line graph</returns>
        private DataTable SetKM1_KE1LineGraphData(KMChartType charttype, ScaleType scaletype, UnitTimeType timetype, DateTime date, DataTable data, DataTable maindata)
        {
            DataTable dt = new DataTable();
            bool 消費電力率 = false;

            dt = DataCorrection(scaletype, timetype, date, data);

            if (dt == null)
            {
                return null;
            }

            for (int i = 0; i < cmbLine.Items.Count; i++)
            {
                if (int.Parse(((KMListItem)cmbLine.Items[i]).Value) == SUM_SINGLE_COL_INDEX_INTEGRAL_POWER)
                {
                    消費電力率 = true;
                    // Here column "24" is added on any match with no column-count check, and the
                    // ratio is stored at index 24.
                    dt.Columns.Add(24.ToString());
                    break;
                }
            }
            // Calculate Power Consumption Factor
            if (消費電力率)
            {
                string 累積電力;
                string チャンネル;

                // The dividend comes from maindata as in SetKMLineGraphData, while the divisor is
                // always dt's column 19; rows are paired by position, so dt needs at least as many
                // rows as maindata.
                for (int i = 0; i < maindata.Rows.Count; i++)
                {
                    if (cmbBarCircuit.Visible)
                    {
                        累積電力 = maindata.Rows[i][SUM_MULTI_COL_INDEX_INTEGRAL_POWER].ToString();
                        チャンネル = dt.Rows[i][19].ToString();
                    }
                    else
                    {
                        累積電力 = maindata.Rows[i][SUM_SINGLE_COL_INDEX_INTEGRAL_POWER].ToString();
                        チャンネル = dt.Rows[i][19].ToString();
                    }

                    if (累積電力.Length != 0 && チャンネル.Length != 0)
                    {
                        decimal 計算用１電力 = 0.0m;
                        decimal 計算用２チャンネル = 0.0m;
                        decimal.TryParse(累積電力, out 計算用１電力);
                        decimal.TryParse(チャンネル, out 計算用２チャンネル);
                        decimal 計算用 = 0.0m;

                        // Same rule as the KM line method: a positive divisor stores the quotient,
                        // anything else stores 0, both formatted with UNIT_BASIC_UNIT.
                        if (計算用２チャンネル > 0)
                        {
                            計算用 = 計算用１電力 / 計算用２チャンネル;

                            dt.Rows[i][24] = 計算用.ToString(UNIT_BASIC_UNIT);
                        }
                        else
                        {
                            dt.Rows[i][24] = 計算用.ToString(UNIT_BASIC_UNIT);
                        }
                    }
                }
            }

            return dt;
        }

        /// <summary>
        /// Acquisition data correction.
        /// </summary>
        /// <param name="scaletype">Scale type</param>
        /// <param name="timetype">Unit time type</param>
        /// <param name="date">Target Day</param>
        /// <param name="data">acquired data</param>
        /// <returns>Post-correction data table.</returns>
        private DataTable DataCorrection(ScaleType scaletype, UnitTimeType timetype, DateTime date, DataTable data)
        {
            DataTable newData     = new DataTable();
            DataTable correctData = new DataTable();

            // The date format from APP_SETTINGS is used only to write the filter dates so they
            // compare equal to the text in column 0.
            string DB形式 = Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString();

            // Clone copies the schema without rows, so newData fills only with padding rows and
            // imported rows.
            newData   = data.Clone();

            // 日時 is the current slot, 取得数 the slot count, and the three add values the per-slot
            // step in days, minutes and months.
            DateTime 日時 	     = date;
            int 取得数         = 0;
            int 加算日数       = 0;    // Daily graph, 1 hour (+ end time) Set to 0 to ensure
            int 加算分数       = 0;
            int 加算月数       = 0;

            if (scaletype == ScaleType.Day){
                DataView dataView = new DataView(data);
                // The day's rows are those dated date whose time is not ROW_FILTER_TIME, plus the
                // next day's row whose time is ROW_FILTER_TIME, so that next-day row closes this
                // day; column 0 holds the date and column 1 the time.
                dataView.RowFilter = string.Format("({0} = '{2}' AND {1} <> '{4}') OR ({0} = '{3}' AND {1} = '{4}')",
                    dataView.Table.Columns[0].ColumnName,
                    dataView.Table.Columns[1].ColumnName,
                    date.ToString(DB形式), 
                    date.AddDays(+1).ToString(DB形式),
                    ROW_FILTER_TIME);

                // A day with no rows returns null, which each Set...GraphData method passes on.
                if (dataView.Count == 0)
                {
                    return null;
                }

                // ToTable makes a separate copy, so writes into correctData on the day path leave
                // data untouched.
                correctData = dataView.ToTable();

                switch (timetype)
                {
                    // Each unit covers 1440 minutes, as 1440 × 1, 288 × 5, 144 × 10, 48 × 30 or 24
                    // × 60, with the first slot one step after midnight, so the last slot is
                    // next-day 00:00.
                    case UnitTimeType.Min1:
                        取得数     = 1440;
                        加算分数   = 1;
                        日時       = AppDateParse(string.Format("{0:yyyy/MM/dd} 00:01:00", 日時));
                        break;
						
					case UnitTimeType.Min5:
						取得数	   = 288;
						加算分数   = 5;
						日時	   = AppDateParse(string.Format("{0:yyyy/MM/dd} 00:05:00", 日時));
						break;

					case UnitTimeType.Min10:
						取得数     = 144;
						加算分数   = 10;
						日時       = AppDateParse(string.Format("{0:yyyy/MM/dd} 00:10:00", 日時));
						break;
                        
                    case UnitTimeType.Min30:
                        取得数     = 48;
                        加算分数   = 30;
                        日時       = AppDateParse(string.Format("{0:yyyy/MM/dd} 00:30:00", 日時));
                        break;

                    case UnitTimeType.Hour:
                        取得数     = 24;
                        加算分数   = 60;
                        日時       = AppDateParse(string.Format("{0:yyyy/MM/dd} 01:00:00", 日時));
                        break;

                    // An unlisted unit leaves the count at 0, so the loop is skipped and only the
                    // empty clone is returned.
                    default:

                        break;
                }
            }
            else
            {
                // The month path uses the rows as given; correctData is then the caller's table,
                // so the date rewrite below changes data itself.
                correctData = data;

                // One slot per calendar day of date's month, stepping a day at a time from date
                // itself, for example 28 slots in a non-leap February.
                取得数     = DateTime.DaysInMonth(date.Year, date.Month);
                加算日数   = 1;

                // A blank row is placed at the top of the month result, ahead of the day rows.
                newData.Rows.Add();
            }

            // index walks the input rows while i counts slots; the paths doing index++ and i--
            // consume an input row and retry the same slot.
            int index = 0;

            for (int i = 0; i < 取得数; i++)
            {
                string 取込日 = string.Empty;
                string 取込時刻 = string.Empty;
                DateTime 取込日時 = DateTime.MaxValue;

                // Once the input is used up, the row time stays DateTime.MaxValue, later than
                // every slot, so each remaining slot gets a padding row.
                if (index < correctData.Rows.Count)
                {
                    取込日 = correctData.Rows[index][0].ToString();
                    取込時刻 = correctData.Rows[index][1].ToString();

                    // A time starting with "24" is not a valid clock time, so it is read as
                    // 23:59:59 on the row's own date.
                    if (取込時刻.StartsWith("24") == false)
                    {
                        取込日時 = AppDateParse(取込日 + " " + 取込時刻);
                    }
                    else
                    {
                        取込日時 = AppDateParse(取込日 + " " + "23:59:59");
                    }
                }

                // On the month path each row time is moved back one day before matching, so a row
                // dated the 2nd fills the slot for the 1st.
                if (scaletype == ScaleType.Month)
                {
                    // Daily graph, set 0:00 so
                    取込日時 = 取込日時.AddDays(-1);
                }

                // On the day path an input row later than the slot leaves that slot empty: a
                // padding row is added and the same input row is tried at the next slot, while a
                // row at or before the slot is taken for it, subject to the minute checks below.
                // With Min30, slot 00:30 and a first row at 01:00 give a padding row at 00:30,
                // then the 01:00 row fills the 01:00 slot.
                if (取込日時 > 日時 && 取込日時 > 日時.AddMinutes(1 - 加算分数) && scaletype == ScaleType.Day)
                {
                    DataRow temprow = newData.NewRow();
                    // Padding rows carry only the date in the current culture's short date pattern
                    // and the time in FORMAT_TIME_TO_STRING; every other cell is DBNull.
                    temprow[0] = 日時.ToShortDateString();
                    temprow[1] = 日時.ToString(FORMAT_TIME_TO_STRING);
                    newData.Rows.Add(temprow);
                }
                else if (取込日時.ToShortDateString() != 日時.ToShortDateString() && scaletype == ScaleType.Month)
                {
                    if (取込日時 < 日時)
                    {
                        index++;
                        i--;
                        continue;
                    }
                    else
                    {
                        DataRow temprow = newData.NewRow();
                        temprow[0] = 日時.ToShortDateString();
                        temprow[1] = 日時.ToString(FORMAT_TIME_TO_STRING);
                        newData.Rows.Add(temprow);
                    }
                }
                else
                {
                    // Daily graph, change the last 1 hour movie from 0:00 to 23:59.
                    if (scaletype == ScaleType.Day)
                    {
                        // For 30-minute and hourly units the row's time cell is overwritten with
                        // the slot time before import, so the stored time matches the grid.
                        if (timetype == UnitTimeType.Min30 || timetype == UnitTimeType.Hour)
                        {
                            correctData.Rows[index][1] = 日時.ToString(FORMAT_TIME_TO_STRING);
                        }
                    }
                    // Daily graph, 10 minute unit, acquired acquisition time for synchronizing when minutes exceeds 10 minutes acquired 23:51 (i+)
                    if (scaletype == ScaleType.Day && timetype == UnitTimeType.Min10)
                    {
                        // Rows whose minute is not a multiple of 10 are dropped and the slot
                        // retried: a row at 12:07 is skipped and the next row is checked against
                        // the same slot.
                        DateTime tempDate = AppDateParse(string.Format("{0} {1}", correctData.Rows[index][0].ToString(), correctData.Rows[index][1].ToString()));

                        if (tempDate.Minute % 10 != 0)
                        {
                            index++;
                            i--;
                            continue;
                        }
                    }
                    // Daily graph, 5 minute unit, acquired acquisition time for synchronizing when minutes exceeds 5 minutes acquired 23:56 (i+)
                    if (scaletype == ScaleType.Day && timetype == UnitTimeType.Min5)
                    {
                        // Rows off the 5-minute grid, such as 08:03, are dropped the same way and
                        // the slot retried.
                        DateTime tempDate = AppDateParse(string.Format("{0} {1}", correctData.Rows[index][0].ToString(), correctData.Rows[index][1].ToString()));

                        if (tempDate.Minute % 5 != 0)
                        {
                            index++;
                            i--;
                            continue;
                        }
                    }

                    // Target date adjustment
                    if (scaletype == ScaleType.Month)
                    {
                        // The month row's date becomes its shifted date in FORMAT_YYYYMMDD, so it
                        // names the slot it fills.
                        correctData.Rows[index][0] = 取込日時.Date.ToString(FORMAT_YYYYMMDD);
                    }

                    // ImportRow copies the matched row into the result, after which the next input
                    // row is used.
                    newData.ImportRow(correctData.Rows[index]);
                    index++;
                }
                // Only one step is non-zero for each scale: minutes on the day path, days on the
                // month path.
                日時 = 日時.AddMinutes(加算分数);
                日時 = 日時.AddDays(加算日数);
                日時 = 日時.AddMonths(加算月数);
            }

            return newData;
        }
    }
}
