/*
 * Sets up the individual-graph part of GraphDisplayForm: it resets the chart, shows or hides
 * controls for the chosen period and power target, and fills the circuit, event, bar-graph and
 * line-graph combo boxes. The lists are built from shared settings tables (APP_SETTINGS,
 * UNIT_KIND, the KMLineUp "Data" table), from per-unit data in Program.KMUnit and from terminal
 * lists from AppCommon. SetCircuitComboBoxItems binds a CT or Event terminal table, stores it in
 * dtCircuitTerminalList or dtEventTerminalList, and restores the saved choice from
 * MainForm.SelectingInfo. It then calls SetBarComboBoxItems or SetLineComboBoxItems, which read
 * that combo's selection. Each list builder collects enum items from device flags, turns each into
 * a KMListItem with localized text and a chart-type value string, and reselects the item saved in
 * SelectingInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;
using BarConvType = Omron.EasyKM.Library.Common.Controls.KMChart.BarChartType;
using LineConvType = Omron.EasyKM.Library.Common.Controls.KMChart.LineChartType;

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// GraphDisplayForm
    /// </summary>
    public partial class GraphDisplayForm : KMFormBase
    {
        /// <summary>
        /// Initialize chart control
        /// </summary>
        /// <param name="c">KMChart</param>
        private void InitChart(KMChart c)
        {
            // Clear existing chart items.
            c.Series.Clear();
            // Areas, titles and legends are cleared along with series, so calling this on a chart
            // that is already set up starts from an empty chart.
            c.ChartAreas.Clear();
            c.Titles.Clear();
            c.Legends.Clear();

            // Set legend items
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 =
                new System.Windows.Forms.DataVisualization.Charting.Legend();
            // The legend is added only after the clear, so each call leaves the chart with exactly
            // one default legend.
            c.Legends.Add(legend1);

            // Hide chart display
            c.Visible = false;

            // Graph Initialize
            c.BarGraphChartType = KMChart.BarChartType.Clustered;
            // Bar type Clustered and DateTime data value types for both graphs are the starting
            // settings, and the chart stays hidden until other code makes it visible.
            c.DispBarGraphDataValueType = KMChart.GraphDataValueType.DateTime;
            c.DispLineGraphDataValueType = KMChart.GraphDataValueType.DateTime;

        }
        /// <summary>
        /// 画面のコントロール表示設定
        /// </summary>
        private void SetControlVisible()
        {
            // Row 0 of APP_SETTINGS holds the date formats. Row 0 of UNIT_KIND has one column per
            // unit number, and its value is the No of a KMLineUp row, whose Type and flag columns
            // drive the choices below.
            LanguageDefineStorage st = LanguageDefineStorage.GetInstance();
            DataTable dtSetting = Program.SettingData.KMInf.Tables["APP_SETTINGS"];
            DataTable dtKind = Program.SettingData.KMInf.Tables["UNIT_KIND"];
            DataTable dtLineUp = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];

            // Target
            if (this.rdoDaily.Checked == true)
            {
                // 日間
                ResourceData[] rds = st.GetResourceAll(SET_LABLE_TITLE_YMD);
                // The format text has its single quotes removed before it replaces the
                // placeholder; for example yyyy'/'MM'/'dd becomes yyyy/MM/dd. Only the first
                // resource value is used as the label template.
                string strDateFormat = dtSetting.Rows[0]["DAY_FORMAT"].ToString();
                strDateFormat = strDateFormat.Replace("'", "");
                this.lblTarget.Text = rds[0].Value.Replace("$DayFormat", strDateFormat);
                this.dtpTarget.Visible = true;
                this.cmbTarget.Visible = false;

                // The hour, minute and regular radios appear only in daily mode.
                // SetLineComboBoxItems checks whether rdoRegularIndividual is visible, so this
                // choice also decides whether the BasicUnit line item is offered.
                this.rdoHourIndividual.Visible = true;
                this.rdoMinuteIndividual.Visible = true;
                this.rdoRegularIndividual.Visible = true;
            }
            else
            {
                // 月間
                ResourceData[] rds = st.GetResourceAll(SET_LABLE_TITLE_YM);
                string strMonthFormat = dtSetting.Rows[0]["MONTH_FORMAT"].ToString();
                strMonthFormat = strMonthFormat.Replace("'", "");
                this.lblTarget.Text = rds[0].Value.Replace("$MonthFormat", strMonthFormat);
                this.dtpTarget.Visible = false;
                this.cmbTarget.Visible = true;

                this.rdoHourIndividual.Visible = false;
                this.rdoMinuteIndividual.Visible = false;
                this.rdoRegularIndividual.Visible = false;
            }

            // Power
            if (this.rdoUnit.Checked == true)
            {
                // 個別
                this.cmbPlaceUnit.Visible = true;
                // In unit mode the unit selector and its labels are shown, and the group controls
                // are hidden.
                this.lblIndividualUnitNo.Visible = true;
                this.lblIndividualGroupNo.Visible = false;
                this.lblUnitName.Visible = true;

                this.cmbPlaceGroup.Visible = false;
                this.lblGroupName.Visible = false;

                // When no unit is selected, kind stays empty and the circuit controls keep
                // whatever visibility they already had.
                string kind = "";
                if (this.cmbPlaceUnit.Text.Length != 0)
                {
                    string unittype = string.Empty;
                    int unitno = int.Parse(this.cmbPlaceUnit.Text);
                    // The unit number text is used as a UNIT_KIND column name to find the lineup
                    // No for that unit.
                    kind = dtKind.Rows[0][this.cmbPlaceUnit.Text].ToString();

                    DataView vw = new DataView(dtLineUp);
                    // The No value is put into the filter without quotes, giving a filter like "No
                    // = 12", so at least one lineup row must match before vw[0] is read.
                    vw.RowFilter = String.Format("{0} = {1}", dtLineUp.Columns["No"].ColumnName, kind);
                    unittype = vw[0][dtLineUp.Columns["Type"].ColumnName].ToString();

                    // A lineup Type of "0" hides the circuit selector. Any other Type shows it,
                    // and SetBarComboBoxItems then reads that selector's current row.
                    if (unittype == "0")
                    {
                        // 基本
                        this.lblBarCircuitNo.Visible = false;
                        this.lblBarCircuitName.Visible = false;
                        this.cmbBarCircuit.Visible = false;
                    }
                    else
                    {
                        // 拡張
                        this.lblBarCircuitNo.Visible = true;
                        this.lblBarCircuitName.Visible = true;
                        this.cmbBarCircuit.Visible = true;
                    }
                }
            }
            else
            {
                //グループ

                //使用しているコントロールのSet処理を実施
                SetGroupList();


                // In group mode the unit and circuit controls are hidden, so any circuit choice
                // only counts in unit mode.
                this.cmbPlaceUnit.Visible = false;
                this.lblUnitName.Visible = false;
                this.lblIndividualUnitNo.Visible = false;

                this.lblIndividualGroupNo.Visible = true;
                this.cmbPlaceGroup.Visible = true;
                this.lblGroupName.Visible = true;

                this.lblBarCircuitNo.Visible = false;
                this.lblBarCircuitName.Visible = false;
                this.cmbBarCircuit.Visible = false;
            }

            // Line
            if (this.rdoAccumulatePower.Checked == true)
            {
                // When the accumulate-power radio is checked, the unit, event and line combos are
                // disabled. Otherwise all three are enabled.
                this.cmbUnitNameIndividual.Enabled = false;
                this.cmbEventNo.Enabled = false;
                this.cmbLine.Enabled = false;
            }
            else
            {
                this.cmbUnitNameIndividual.Enabled = true;
                this.cmbEventNo.Enabled = true;
                this.cmbLine.Enabled = true;
            }
        }

        /// <summary>
        /// 回路Noコンボボックスの初期化
        /// </summary>
        /// <param name="unitno">機器No</param>
        /// <param name="iscircuit">回路ComboBox初期化フラグ</param>
        private void SetCircuitComboBoxItems(int unitno, bool iscircuit)
        {
            // SelectingInfo is read through the MDI parent cast to MainForm, so this form must be
            // an MDI child of MainForm.
            LanguageDefineStorage st = LanguageDefineStorage.GetInstance();
            SelectCondition selectCondition = ((MainForm)this.MdiParent).SelectingInfo;

            // When iscircuit is true, CT terminals are loaded for the bar-graph side. When it is
            // false, Event terminals are loaded for the line-graph side. Each branch ends by
            // rebuilding its own graph combo.
            if (iscircuit == true)
            {
                // 消費電力用回路
                DataView vw = new DataView(AppCommon.GetTerminalList(unitno,
                    AppCommon.TerminalKind.CT,
                    AppCommon.TerminalExtractKind.Effective));
                // Only rows whose Use column is the string '1' are kept. ToTable copies them into
                // the field, so filling in blank names below changes only that copy.
                vw.RowFilter = String.Format("{0}='{1}'", "Use", "1");
                dtCircuitTerminalList = vw.ToTable();

                foreach (DataRow dr in dtCircuitTerminalList.Rows)
                {
                    // A terminal with an empty Name is shown with the localized resource whose key
                    // is the row's NoId.
                    if (dr["Name"].ToString().Length == 0)
                    {
                        dr["Name"] = st.GetResource(
                            dr["NoId"].ToString()).Value;
                    }
                }

                this.cmbBarCircuit.DataSource = new DataView(dtCircuitTerminalList);
                // The combo displays No, while ValueMember is Name. The name label below is still
                // read from the selected row itself.
                this.cmbBarCircuit.DisplayMember = "No";
                this.cmbBarCircuit.ValueMember = "Name";

                // The saved circuit is restored by matching its No text. If nothing matches, the
                // selection the binding made is kept.
                if (selectCondition.IndividualGraph.CircuitNo != null &&
                    selectCondition.IndividualGraph.CircuitNo.Length != 0)
                {
                    for (int i = 0; i < this.cmbBarCircuit.Items.Count; i++)
                    {
                        DataRowView r = (DataRowView)this.cmbBarCircuit.Items[i];
                        if (r["No"].ToString() == selectCondition.IndividualGraph.CircuitNo)
                        {
                            this.cmbBarCircuit.SelectedIndex = i;
                            break;
                        }
                    }
                }
                else
                {
                    // Setting index 0 needs at least one used CT terminal in the table.
                    this.cmbBarCircuit.SelectedIndex = 0;
                }

                // The label and its tooltip both show the full circuit name, so a name too long
                // for the label can still be read.
                this.lblBarCircuitName.Text =
                    ((DataRowView)this.cmbBarCircuit.SelectedItem).Row["Name"].ToString();
                this.ttipGraphDisplay.SetToolTip(this.lblBarCircuitName,
                    this.lblBarCircuitName.Text);

                // This must run after the circuit selection is set, because for units whose Type
                // is not "0" SetBarComboBoxItems reads cmbBarCircuit.SelectedItem.
                SetBarComboBoxItems();
            }
            else
            {
                // 稼働状況用累積入力
                DataView vw = new DataView(AppCommon.GetTerminalList(unitno,
                    AppCommon.TerminalKind.Event,
                    AppCommon.TerminalExtractKind.Effective));
                vw.RowFilter = String.Format("{0}='{1}'", "Use", "1");
                // The filtered event terminals are kept in dtEventTerminalList and bound to
                // cmbEventNo the same way as the circuit list.
                dtEventTerminalList = vw.ToTable();

                foreach (DataRow dr in dtEventTerminalList.Rows)
                {
                    if (dr["Name"].ToString().Length == 0)
                    {
                        dr["Name"] = st.GetResource(
                            dr["NoId"].ToString()).Value;
                    }
                }

                this.cmbEventNo.DataSource = new DataView(dtEventTerminalList);
                this.cmbEventNo.DisplayMember = "No";
                this.cmbEventNo.ValueMember = "Name";

                // With no used event terminals, the selection and name label are left alone, but
                // the line combo below is still rebuilt.
                if (this.dtEventTerminalList.Rows.Count != 0)
                {
                    if (selectCondition.IndividualGraph.EventNo != null &&
                        selectCondition.IndividualGraph.EventNo.Length != 0)
                    {
                        for (int i = 0; i < this.cmbEventNo.Items.Count; i++)
                        {
                            DataRowView r = (DataRowView)this.cmbEventNo.Items[i];
                            if (r["No"].ToString() == selectCondition.IndividualGraph.EventNo)
                            {
                                this.cmbEventNo.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        this.cmbEventNo.SelectedIndex = 0;
                    }

                    this.lblEventName.Text =
                        ((DataRowView)this.cmbEventNo.SelectedItem).Row["Name"].ToString();
                    this.ttipGraphDisplay.SetToolTip(this.lblEventName,
                        this.lblEventName.Text);
                }

                // SetLineComboBoxItems reads cmbEventNo.SelectedItem for units whose Type is not
                // "0", so it must run after the binding and selection above.
                SetLineComboBoxItems();
            }
        }

        /// <summary>
        /// 棒グラフComboBoxの初期化
        /// </summary>
        private void SetBarComboBoxItems()
        {
            // Bar-graph choices are collected as BarGraphItems in display order, then turned into
            // KMListItems. The order of the Add calls is the order in the combo.
            LanguageDefineStorage st = LanguageDefineStorage.GetInstance();
            DataTable dtSetting = Program.SettingData.KMInf.Tables["APP_SETTINGS"];
            DataTable dtKind = Program.SettingData.KMInf.Tables["UNIT_KIND"];
            DataTable dtLineUp = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];

            // コンボボックスのアイテムを設定。
            List<BarGraphItems> items = new List<BarGraphItems>();

            KMListItem[] dispitems;
            int index = 0;
            string namestr = string.Empty;
            // In unit mode, one lineup row or one circuit row decides the choices. In group mode,
            // a choice is offered only if every group member supports it.
            if (this.rdoUnit.Checked == true)
            {
                // 個別
                string unitno = string.Empty;
                string threestate = string.Empty;
                string convertflg = string.Empty;
                string regeneration = string.Empty;
                string[] convertname = null;
                int placeUnit = 0;
                // With no unit selected, the items list stays empty and the combo is left with no
                // entries.
                if (this.cmbPlaceUnit.Text.Length != 0)
                {
                    placeUnit = int.Parse(this.cmbPlaceUnit.Text);
                    unitno = dtKind.Rows[0][this.cmbPlaceUnit.Text].ToString();

                    DataView vw = new DataView(dtLineUp);
                    vw.RowFilter = String.Format("{0} = {1}", dtLineUp.Columns["No"].ColumnName, unitno);
                    string unittype = vw[0][dtLineUp.Columns["Type"].ColumnName].ToString();
                    // For Type "0" the flags come from the lineup row. ThreeState, ChargeConv and
                    // RegenerativePower each count as enabled only when the value is exactly "1".
                    if (unittype == "0")
                    {
                        // 基本

                        threestate = vw[0][dtLineUp.Columns["ThreeState"].ColumnName].ToString();
                        convertflg = vw[0][dtLineUp.Columns["ChargeConv"].ColumnName].ToString();

                        regeneration = vw[0][dtLineUp.Columns["RegenerativePower"].ColumnName].ToString();

                        // With regeneration the list starts with three power items; without it,
                        // only IntegralPower.
                        if (regeneration == "1")
                        {
                            // 回生電力あり
                            items.Add(BarGraphItems.IntegralPower);
                            items.Add(BarGraphItems.RegenerativePower);
                            items.Add(BarGraphItems.IntegralPowerAndRegenerativePower);
                        }
                        else
                        {
                            items.Add(BarGraphItems.IntegralPower);
                        }

                        // For example, RegenerativePower "0", ThreeState "1" and ChargeConv "1"
                        // give seven items: IntegralPower, ThreeStateIntegralPower,
                        // MoneyConversion, then the All, High, Middle and Low three-state money
                        // items.
                        if (threestate == "1" && convertflg == "1")
                        {
                            // 原単位あり
                            items.Add(BarGraphItems.ThreeStateIntegralPower);
                            items.Add(BarGraphItems.MoneyConversion);
                            items.Add(BarGraphItems.ThreeStateMoneyConversion_All);
                            items.Add(BarGraphItems.ThreeStateMoneyConversion_High);
                            items.Add(BarGraphItems.ThreeStateMoneyConversion_Middle);
                            items.Add(BarGraphItems.ThreeStateMoneyConversion_Low);
                        }
                        else if (threestate == "1")
                        {
                            // ３段積算電力
                            items.Add(BarGraphItems.ThreeStateIntegralPower);
                        }
                        else if (convertflg == "1")
                        {
                            // 電力量換算
                            items.Add(BarGraphItems.MoneyConversion);
                        }
                    }
                    else
                    {
                        // 拡張
                        DataRow dr = ((DataRowView)this.cmbBarCircuit.SelectedItem).Row;

                        // For other Types the flags come from the selected circuit row, and
                        // ElectricPower alone controls both the power items and the conversion
                        // items. If it is not "1", IntegralPower is not added, and the list may
                        // hold only ThreeStateIntegralPower or nothing at all.
                        convertflg = dr["ElectricPower"].ToString();
                        threestate = dr["ThreeState"].ToString();

                        if (convertflg == "1")
                        {
                            // 回生電力あり
                            items.Add(BarGraphItems.IntegralPower);
                            items.Add(BarGraphItems.RegenerativePower);
                            items.Add(BarGraphItems.IntegralPowerAndRegenerativePower);
                        }

                        if (threestate == "1")
                        {
                            // ３段積算電力
                            items.Add(BarGraphItems.ThreeStateIntegralPower);
                        }

                        if (convertflg == "1")
                        {
                            // 電力量換算
                            items.Add(BarGraphItems.IntegralPowerConversion_Int);
                            items.Add(BarGraphItems.IntegralPowerConversion_Dec);

                            // 換算名称
                            convertname = Program.KMUnit[placeUnit].ConvVal1Name.Split(',');
                            // The circuit number picks a 1-based entry from the comma-separated
                            // ConvVal1Name. For example, "kg,L,m3" with circuit 2 gives "L".
                            // Circuit 4 is past the end, and a blank entry counts as missing; both
                            // fall back to the default conversion resource.
                            int no = int.Parse(this.cmbBarCircuit.Text);
                            if (convertname.Length >= no &&
                                convertname[no - 1].Trim().Length != 0)
                            {
                                namestr = StringUtility.ConvertNameToSeparator(convertname[no - 1].Trim());
                            }
                            else
                            {
                                namestr = st.GetResource(CMB_BAR_NAME_INTEGRAL_CONVERSION).Value;
                            }
                        }
                    }
                }
            }
            else
            {
                //グループ
                int groupInThreeState = 0;
                int groupInConvertflg = 0;
                int groupInRegeneration = 0;
                DataView vw = new DataView(dtLineUp);
                vw.Sort = dtLineUp.Columns["No"].ColumnName;

                foreach (string unitAndNo in GroupUnitList)
                {
                    string unitno = string.Empty;
                    string threestate = string.Empty;
                    string convertflg = string.Empty;
                    string regeneration = string.Empty;

                    // An entry with a dash is read as unit-circuit; for example, "3-2" gives unit
                    // "3" and circuit "2". The unit part is passed straight to GetTerminalList,
                    // without the UNIT_KIND lookup used for plain entries.
                    if (unitAndNo.Contains("-"))
                    {
                        //拡張端子との組み合わせ
                        unitno = unitAndNo.Split('-')[0];
                        //拡張機器の回路No
                        string circuitno = unitAndNo.Split('-')[1];

                        DataTable cTTable = AppCommon.GetTerminalList(int.Parse(unitno),
                        AppCommon.TerminalKind.CT,
                        AppCommon.TerminalExtractKind.Effective);
                        DataView extendwView = new DataView(cTTable);
                        // If the circuit is not among the unit's CT terminals, the entry adds to
                        // no counter, which keeps those features out of the group's choices.
                        extendwView.RowFilter = String.Format("{0} = {1}","No", circuitno);
                        if (extendwView.Count != 0)
                        {
                            // For dash entries, ElectricPower counts toward regeneration.
                            // groupInConvertflg is never raised here, so any dash entry keeps the
                            // money-conversion items out.
                            regeneration = extendwView.ToTable().Rows[0]["ElectricPower"].ToString();
                            threestate = extendwView.ToTable().Rows[0]["ThreeState"].ToString();
                            if (threestate != "0")
                            {
                                groupInThreeState++;
                            }
                            if (regeneration != "0")
                            {
                                groupInRegeneration++;
                            }
                        }
                        
                    }
                    else
                    {
                        //基本機器
                        unitno = dtKind.Rows[0][unitAndNo].ToString();

                        // The lineup No must be found, because vw[rowNo] with a not-found result
                        // of -1 would throw. In this branch any flag value other than "0" counts
                        // as supported.
                        int rowNo = vw.Find(unitno);
                        threestate = vw[rowNo][dtLineUp.Columns["ThreeState"].ColumnName].ToString();
                        convertflg = vw[rowNo][dtLineUp.Columns["ChargeConv"].ColumnName].ToString();
                        regeneration = vw[rowNo][dtLineUp.Columns["RegenerativePower"].ColumnName].ToString();

                        if (threestate != "0")
                        {
                            //表示する内容 : RT機のうち、3段積算電力EPが見えている機器だけ
                            groupInThreeState++;
                        }
                        if (convertflg != "0")
                        {
                            //表示する内容 : RT機のうち、原単位算定/電力量換算可能機種
                            groupInConvertflg++;
                        }
                        if (regeneration != "0")
                        {
                            //表示する内容 : RT機のうち、回生電力REPがみえている機器
                            groupInRegeneration++;
                        }
                    }
                }

                //表示する内容 : RT機のうち、積算電力EPがみえている機器
                items.Add(BarGraphItems.IntegralPower);

                // A feature is offered only when its counter equals the number of members. For
                // example, 2 of 3 members with regeneration is not enough. For an empty
                // GroupUnitList every counter is 0 and equals the count of 0, so every item is
                // added.
                if (groupInRegeneration == GroupUnitList.Count)
                {
                    //表示する内容 : RT機のうち、回生電力REPがみえている機器
                    items.Add(BarGraphItems.RegenerativePower);
                    items.Add(BarGraphItems.IntegralPowerAndRegenerativePower);
                }

                if (groupInThreeState == GroupUnitList.Count)
                {
                    //表示する内容 : RT機のうち、3段積算電力EPが見えている機器だけ
                    items.Add(BarGraphItems.ThreeStateIntegralPower);
                }

                if (groupInConvertflg == GroupUnitList.Count)
                {
                    //表示する内容 : RT機のうち、原単位算定/電力量換算機種

                    items.Add(BarGraphItems.MoneyConversion);

                    // The three-state money items need every member to support both conversion and
                    // three-state power.
                    if (groupInThreeState == GroupUnitList.Count)
                    {
                        //表示する内容 : RT機のうち、3段積算電力EPが見えている機器
                        items.Add(BarGraphItems.ThreeStateMoneyConversion_All);
                        items.Add(BarGraphItems.ThreeStateMoneyConversion_High);
                        items.Add(BarGraphItems.ThreeStateMoneyConversion_Middle);
                        items.Add(BarGraphItems.ThreeStateMoneyConversion_Low);
                    }
                }
            }

            // アイテム文字列作成
            dispitems = new KMListItem[items.Count];
            // Each KMListItem's Value is the BarChartType number as a string. That string is
            // compared with the saved BarGraph below, so the text and the value must stay paired.
            index = 0;
            foreach (BarGraphItems item in items)
            {
                switch (item)
                {
                    case BarGraphItems.IntegralPower:
                        dispitems[index] = new KMListItem();
                        dispitems[index].Text = st.GetResource(CMB_BAR_NAME_INTEGRALPOWER, "0").Value;
                        dispitems[index].Value = ((int)BarConvType.IntegralPower).ToString();
                        break;
                    case BarGraphItems.RegenerativePower:
                        dispitems[index] = new KMListItem();
                        dispitems[index].Text = st.GetResource(CMB_BAR_NAME_INTEGRALPOWER, "1").Value;
                        dispitems[index].Value = ((int)BarConvType.RegenerativePower).ToString();
                        break;
                    case BarGraphItems.IntegralPowerAndRegenerativePower:
                        dispitems[index] = new KMListItem();
                        dispitems[index].Text = st.GetResource(CMB_BAR_NAME_INTEGRALPOWER, "2").Value;
                        dispitems[index].Value = ((int)BarConvType.IntegralPowerAndRegenerativePower).ToString();
                        break;
                    case BarGraphItems.ThreeStateIntegralPower:
                        dispitems[index] = new KMListItem();
                        dispitems[index].Text = st.GetResource(CMB_BAR_NAME_THREESTATE_INTEGRALPOWER).Value;
                        dispitems[index].Value = ((int)BarConvType.ThreeStateIntegralPower).ToString();
                        break;
                    case BarGraphItems.MoneyConversion:
                        dispitems[index] = new KMListItem();
                        dispitems[index].Text = st.GetResource(CMB_BAR_NAME_MONEY_CONVERSION).Value;
                        dispitems[index].Value = ((int)BarConvType.MoneyConversion).ToString();
                        break;
                    case BarGraphItems.ThreeStateMoneyConversion_All:
                        dispitems[index] = new KMListItem();
                        dispitems[index].Text =
                            st.GetResource(CMB_BAR_NAME_THREESTATE_MONEY_CONVERSION, "0").Value;
                        dispitems[index].Value = ((int)BarConvType.ThreeStateMoneyConversion_All).ToString();
                        break;
                    case BarGraphItems.ThreeStateMoneyConversion_High:
                        dispitems[index] = new KMListItem();
                        dispitems[index].Text =
                            st.GetResource(CMB_BAR_NAME_THREESTATE_MONEY_CONVERSION, "1").Value;
                        dispitems[index].Value = ((int)BarConvType.ThreeStateMoneyConversion_High).ToString();
                        break;
                    case BarGraphItems.ThreeStateMoneyConversion_Middle:
                        dispitems[index] = new KMListItem();
                        dispitems[index].Text =
                            st.GetResource(CMB_BAR_NAME_THREESTATE_MONEY_CONVERSION, "2").Value;
                        dispitems[index].Value = ((int)BarConvType.ThreeStateMoneyConversion_Middle).ToString();
                        break;
                    case BarGraphItems.ThreeStateMoneyConversion_Low:
                        dispitems[index] = new KMListItem();
                        dispitems[index].Text =
                            st.GetResource(CMB_BAR_NAME_THREESTATE_MONEY_CONVERSION, "3").Value;
                        dispitems[index].Value = ((int)BarConvType.ThreeStateMoneyConversion_Low).ToString();
                        break;
                    case BarGraphItems.IntegralPowerConversion_Int:
                        dispitems[index] = new KMListItem();
                        // namestr is set only where the conversion items are added, from the
                        // circuit's conversion name or the default resource, and it is put in
                        // front of the integer or decimal suffix.
                        dispitems[index].Text = namestr + st.GetResource(CONV_INT).Value;
                        dispitems[index].Value = ((int)BarConvType.IntegralPowerConversion_Int).ToString();
                        break;
                    case BarGraphItems.IntegralPowerConversion_Dec:
                        dispitems[index] = new KMListItem();
                        dispitems[index].Text = namestr + st.GetResource(CONV_DEC).Value;
                        dispitems[index].Value = ((int)BarConvType.IntegralPowerConversion_Dec).ToString();
                        break;
                    default:
                        break;
                }
                index++;
            }

            // The old items are cleared first, so each call replaces the list instead of adding to
            // it.
            this.cmbPower.Items.Clear();
            this.cmbPower.Items.AddRange(dispitems);

            // 条件選択時の項目を選択する。
            SelectCondition selectCondition = ((MainForm)this.MdiParent).SelectingInfo;

            // Index 0 is the default, so at least one item is needed. The loop has no break, so if
            // several items match the saved BarGraph value, the last one is selected.
            this.cmbPower.SelectedIndex = 0;
            for (int i = 0; i < this.cmbPower.Items.Count; i++)
            {
                if (((KMListItem)this.cmbPower.Items[i]).Value ==
                    ((int)selectCondition.IndividualGraph.BarGraph).ToString())
                {
                    this.cmbPower.SelectedIndex = i;
                }
            }
        }
        
        /// <summary>
        /// 折れ線グラフComboBoxの初期化
        /// </summary>
        private void SetLineComboBoxItems()
        {
            // Line-graph choices depend on the unit selected in cmbUnitNameIndividual and, for
            // units whose Type is not "0", on the selected event terminal.
            LanguageDefineStorage st = LanguageDefineStorage.GetInstance();
            DataTable dtSetting = Program.SettingData.KMInf.Tables["APP_SETTINGS"];
            DataTable dtKind = Program.SettingData.KMInf.Tables["UNIT_KIND"];
            DataTable dtLineUp = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];

            // コンボボックスのアイテムを設定。
            List<LineGraphItems> items = new List<LineGraphItems>();

            KMListItem[] dispitems;
            int index = 0;
            string strtemp = string.Empty;
            string namestr = string.Empty;
            string unit1temp = string.Empty;
            string unit2temp = string.Empty;
            string unitTotaltemp = string.Empty;

            // 各値の文字列(商品設定値)
            string unitno = string.Empty;
            string pulsecount = string.Empty;
            string pulseconv = string.Empty;
            string[] convertname = null;

            int unitNo = 0;
            // When no unit is selected, the whole rebuild is skipped, and cmbLine and the event
            // controls keep their current state.
            if (this.cmbUnitNameIndividual.Text.Length != 0)
            {
                unitNo = int.Parse(this.cmbUnitNameIndividual.Text);
                unitno = dtKind.Rows[0][this.cmbUnitNameIndividual.Text].ToString();

                DataView vw = new DataView(dtLineUp);
                vw.RowFilter = String.Format("{0} = {1}", dtLineUp.Columns["No"].ColumnName, unitno);
                string unittype = vw[0][dtLineUp.Columns["Type"].ColumnName].ToString();
                if (unittype == "0")
                {
                    // 基本

                    pulsecount = vw[0][dtLineUp.Columns["PulseCount"].ColumnName].ToString();
                    pulseconv = vw[0][dtLineUp.Columns["PulseConvTarget"].ColumnName].ToString();
                    // When both PulseCount and PulseConvTarget are "1", the full set is added,
                    // eight items or seven without BasicUnit. PulseCount alone gives only
                    // PulseInputTotal, and neither gives an empty list.
                    if (pulsecount == "1" && pulseconv == "1")
                    {
                        // 原単位あり
                        items.Add(LineGraphItems.Temperature);
                        strtemp = st.GetResource(CMB_LINE_NAME_TEMPERATURE).Value;
                        // BasicUnit is left out only when the regular radio is both visible and
                        // checked, that is, in daily mode with the regular interval chosen.
                        if (rdoRegularIndividual.Visible == false || rdoRegularIndividual.Checked == false)
                        {
                            items.Add(LineGraphItems.BasicUnit);
                        }
                        items.Add(LineGraphItems.PulseInputTotal);
                        items.Add(LineGraphItems.PulseInput1);
                        items.Add(LineGraphItems.PulseInput2);
                        items.Add(LineGraphItems.ConversionValTotal);
                        items.Add(LineGraphItems.ConversionVal1);
                        items.Add(LineGraphItems.ConversionVal2);

                        // 各換算名称

                        if (Program.KMUnit[unitNo].ConvVal1Name.Trim().Length != 0)
                        {
                            unit1temp = Program.KMUnit[unitNo].ConvVal1Name.Trim();
                        }
                        else
                        {
                            unit1temp = st.GetResource(CMB_LINE_NAME_CONV_VAL_1).Value;
                        }
                        if (Program.KMUnit[unitNo].ConvVal2Name.Trim().Length != 0)
                        {
                            unit2temp = Program.KMUnit[unitNo].ConvVal2Name.Trim();
                        }
                        else
                        {
                            unit2temp = st.GetResource(CMB_LINE_NAME_CONV_VAL_2).Value;
                        }
                        if (Program.KMUnit[unitNo].ConvValTotalName.Trim().Length != 0)
                        {
                            unitTotaltemp = Program.KMUnit[unitNo].ConvValTotalName.Trim();
                        }
                        else
                        {
                            unitTotaltemp = st.GetResource(CMB_LINE_NAME_CONV_VAL_TOTAL).Value;
                        }
                    }
                    else if (pulsecount == "1")
                    {
                        items.Add(LineGraphItems.PulseInputTotal);
                    }
                }
                else
                {
                    //拡張
                    DataTable thermistorTable = AppCommon.GetTerminalList(int.Parse(this.cmbUnitNameIndividual.Text),
                        AppCommon.TerminalKind.Thermistor,
                        AppCommon.TerminalExtractKind.Effective);

                    // The filter keeps used thermistors; Use is compared without quotes here.
                    // Temperature is offered if at least one remains, and only the first row's
                    // name, or its NoId resource when the name is blank, becomes the label.
                    DataView thermistorWView = new DataView(thermistorTable);
                    thermistorWView.RowFilter = String.Format("{0} = {1}", "Use", "1");

                    if (0 < thermistorWView.Count)
                    {
                        items.Add(LineGraphItems.Temperature);
                        if (thermistorWView[0]["Name"].ToString().Length > 0)
                        {
                            strtemp = thermistorWView[0]["Name"].ToString();
                        } else
                        {
                            strtemp = st.GetResource(
                                thermistorWView.ToTable().Rows[0]["NoId"].ToString()).Value;
                        }
                    }

                    // Without a selected event terminal, only the temperature item can be added
                    // for this kind of unit.
                    if (this.cmbEventNo.SelectedItem != null)
                    {
                        DataRow dr = ((DataRowView)this.cmbEventNo.SelectedItem).Row;

                        pulsecount = dr["PulseCount"].ToString();
                        DataRow thermistorRow = ((DataRowView)this.cmbEventNo.SelectedItem).Row;
                        string useTemp = thermistorRow["Temperature"].ToString();

                        // Here BasicUnit does not depend on PulseCount. It follows only the same
                        // regular-radio rule as for Type "0" units.
                        if (rdoRegularIndividual.Visible == false || rdoRegularIndividual.Checked == false)
                        {
                            items.Add(LineGraphItems.BasicUnit);
                        }
                        if (pulsecount == "1")
                        {
                            items.Add(LineGraphItems.PulseInputCount);
                            items.Add(LineGraphItems.PulseConversion_Int);
                            items.Add(LineGraphItems.PulseConversion_Dec);

                            // 換算名称
                            convertname = Program.KMUnit[unitNo].ConvVal1Name.Split(',');
                            // The event number comes from the selected row's No and picks a
                            // 1-based entry from ConvVal1Name, with the same fallback as for the
                            // bar conversion names.
                            int no = int.Parse(((DataRowView)this.cmbEventNo.SelectedItem).Row["No"].ToString());
                            if (convertname.Length >= no &&
                                convertname[no - 1].Trim().Length != 0)
                            {
                                namestr = StringUtility.ConvertNameToSeparator(convertname[no - 1].Trim());
                            }
                            else
                            {
                                namestr = st.GetResource(CMB_LINE_NAME_PULSE_CONV).Value;
                            }
                        }
                    }
                }

                // アイテム文字列作成
                dispitems = new KMListItem[items.Count];
                index = 0;
                foreach (LineGraphItems item in items)
                {
                    switch (item)
                    {
                        case LineGraphItems.Temperature:
                            dispitems[index] = new KMListItem();
                            dispitems[index].Text = strtemp;
                            dispitems[index].Value = ((int)KMChart.LineChartType.Temperature).ToString();
                            break;
                        case LineGraphItems.BasicUnit:
                            dispitems[index] = new KMListItem();
                            dispitems[index].Text = st.GetResource(CMB_LINE_NAME_BASIC_UNIT).Value;
                            // BasicUnit's value is the SUM_SINGLE_COL_INDEX_INTEGRAL_POWER
                            // constant rather than a LineChartType number. That constant is the
                            // string compared against the saved LineGraph and parsed in the
                            // Temperature check below.
                            dispitems[index].Value = SUM_SINGLE_COL_INDEX_INTEGRAL_POWER.ToString();
                            break;
                        case LineGraphItems.PulseInputTotal:
                            dispitems[index] = new KMListItem();
                            dispitems[index].Text = st.GetResource(CMB_LINE_NAME_PULSE_INPUT_TOTAL).Value;
                            dispitems[index].Value = ((int)LineConvType.PulseInputTotal).ToString();
                            break;
                        case LineGraphItems.PulseInput1:
                            dispitems[index] = new KMListItem();
                            dispitems[index].Text = st.GetResource(CMB_LINE_NAME_PULSE_INPUT_1).Value;
                            dispitems[index].Value = ((int)LineConvType.PulseInput1).ToString();
                            break;
                        case LineGraphItems.PulseInput2:
                            dispitems[index] = new KMListItem();
                            dispitems[index].Text = st.GetResource(CMB_LINE_NAME_PULSE_INPUT_2).Value;
                            dispitems[index].Value = ((int)LineConvType.PulseInput2).ToString();
                            break;
                        case LineGraphItems.PulseInputCount:
                            dispitems[index] = new KMListItem();
                            dispitems[index].Text = st.GetResource(CMB_LINE_NAME_PULSE_INPUT_COUNT).Value;
                            dispitems[index].Value = ((int)LineConvType.PulseInputCount).ToString();
                            break;
                        case LineGraphItems.ConversionVal1:
                            dispitems[index] = new KMListItem();
                            dispitems[index].Text = unit1temp;
                            dispitems[index].Value = ((int)LineConvType.ConversionVal1).ToString();
                            break;
                        case LineGraphItems.ConversionVal2:
                            dispitems[index] = new KMListItem();
                            dispitems[index].Text = unit2temp;
                            dispitems[index].Value = ((int)LineConvType.ConversionVal2).ToString();
                            break;
                        case LineGraphItems.ConversionValTotal:
                            dispitems[index] = new KMListItem();
                            dispitems[index].Text = unitTotaltemp;
                            dispitems[index].Value = ((int)LineConvType.ConversionValTotal).ToString();
                            break;
                        case LineGraphItems.PulseConversion_Int:
                            dispitems[index] = new KMListItem();
                            dispitems[index].Text = namestr + st.GetResource(CONV_INT).Value;
                            dispitems[index].Value = ((int)LineConvType.PulseConversion_Int).ToString();
                            break;
                        case LineGraphItems.PulseConversion_Dec:
                            dispitems[index] = new KMListItem();
                            dispitems[index].Text = namestr + st.GetResource(CONV_DEC).Value;
                            dispitems[index].Value = ((int)LineConvType.PulseConversion_Dec).ToString();
                            break;
                        default:
                            break;
                    }
                    index++;
                }

                this.cmbLine.Items.Clear();
                this.cmbLine.Items.AddRange(dispitems);

                // 条件選択時の項目を選択する。
                SelectCondition selectCondition = ((MainForm)this.MdiParent).SelectingInfo;

                // A saved AccumulatePower choice selects the first item and leaves the radios
                // alone. Otherwise the unit radio is checked and the first item whose value
                // matches the saved LineGraph is restored. If the unit radio is disabled,
                // accumulate power is checked instead.
                if (selectCondition.IndividualGraph.LineGraph == KMChart.LineChartType.AccumulatePower)
                {
                    this.cmbLine.SelectedIndex = 0;
                }
                else
                {
                    if (this.rdoLineUnit.Enabled == true)
                    {
                        this.rdoLineUnit.Checked = true;
                        this.cmbLine.SelectedIndex = 0;
                        for (int i = 0; i < this.cmbLine.Items.Count; i++)
                        {
                            if (((KMListItem)this.cmbLine.Items[i]).Value ==
                                ((int)selectCondition.IndividualGraph.LineGraph).ToString())
                            {
                                this.cmbLine.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // 稼働状況が選択されていない場合は積算電力を選択
                        this.rdoAccumulatePower.Checked = true;
                    }
                }

                // The Type column of the selected unit row decides this. Type "0" hides the event
                // controls. Other Types hide them only when the selected line item is Temperature,
                // which needs no event terminal.
                if (((DataRowView)this.cmbUnitNameIndividual.SelectedItem)[COL_NAME_TYPE].ToString() == "0")
                {
                    this.lblEventName.Visible = false;
                    this.lblLineEventNo.Visible = false;
                    this.cmbEventNo.Visible = false;
                }
                else
                {
                    // The selected item's Value is parsed as an integer and compared with the
                    // Temperature chart-type number, so every item value must be numeric text.
                    if (int.Parse(((KMListItem)this.cmbLine.SelectedItem).Value) == (int)KMChart.LineChartType.Temperature)
                    {
                        this.lblEventName.Visible = false;
                        this.lblLineEventNo.Visible = false;
                        this.cmbEventNo.Visible = false;
                    }
                    else
                    {
                        this.lblEventName.Visible = true;
                        this.lblLineEventNo.Visible = true;
                        this.cmbEventNo.Visible = true;
                    }
                }
            }
        }
    }
}
