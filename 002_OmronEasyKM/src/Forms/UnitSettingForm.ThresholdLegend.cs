/*
 * Builds, for each of four threshold charts, the same eleven styled line series and one top-docked
 * legend, then switches the first seven series on or off from the current state of the
 * judgement-target combo box and four checkboxes. Each series takes its legend text from the
 * language resource store, so the names shown follow the loaded language. The visibility step
 * finds series only by position, so it depends on the loop adding them in a fixed order to charts
 * that held no series before. No data points are added here; the series start empty.
 */
namespace Omron.EasyKM.Forms
{
    using Omron.EasyKM.Library.Common;
    using Omron.EasyKM.Library.Common.Utility;
    using Omron.EasyKM.Library.Common.Forms;
    using Omron.EasyKM.Library.Common.Controls;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class UnitSettingForm : KMFormBase
    {
        /// <summary>
        /// Sets the legend.
        /// </summary>
        private void SetLegend()
        {
            // Each pass handles one chart. i picks both the chart control (0 is crtThreshold1, up
            // to 3 for crtThreshold4) and the chart area name. Every pass adds series in the same
            // order, so an index means the same curve in every chart: 0 LEGEND_ELECTRIC, 1 to 3
            // LEGEND_AMPERE1 to 3, 4 to 6 LEGEND_VOLTAGE1 to 3, 7 LEGEND_HIGH, 8 LEGEND_LOW, 9 and
            // 10 LEGEND_HYSTERESIS. Reordering these blocks would silently change which curve each
            // later Series[n] refers to.
            for (int i = 0; i < 4; i++)
            {
                // Every series in this method is a one-pixel line with the same area, width and X
                // value type. Only colour, dash style and name differ from one series to the next.
                Series s = new Series();
                s.ChartType = SeriesChartType.Line;
                // The area name is GRAPH_NAME with the loop index appended, e.g. i = 2 yields
                // GRAPH_NAME followed by "2" for a series placed in crtThreshold3. Each chart
                // therefore needs an area with exactly that name for its series to be drawn there.
                s.ChartArea = GRAPH_NAME + i;//area's name
                s.Color = System.Drawing.Color.Red;
                s.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
                s.BorderWidth = 1;
                s.EmptyPointStyle.Color = System.Drawing.Color.Empty;
                // Marks the X values as date and time, so points later added to this series are
                // read as timestamps on the horizontal axis.
                s.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                // GetResourceAll returns an array of entries for the key, and only the first
                // entry's Value is used. An empty array would throw IndexOutOfRangeException at
                // the next line. The lookup repeats on each pass, so all four charts get the same
                // text.
                ResourceData[] datasourceC33 = 
                    LanguageDefineStorage.GetInstance().
                    GetResourceAll(UnitSettingForm.LEGEND_ELECTRIC);
                // With no LegendText set, the series name is also the text shown in the legend.
                // Names must be unique within one chart, but they may repeat across the four
                // charts because each chart has its own Series collection.
                s.Name = datasourceC33[0].Value;
                // Adds the series to the chart matching i. The loop bounds keep i within 0 to 3,
                // so every series is attached to exactly one chart.
                switch (i)
                {
                    case 0:
                        this.crtThreshold1.Series.Add(s);
                        break;
                    case 1:
                        this.crtThreshold2.Series.Add(s);
                        break;
                    case 2:
                        this.crtThreshold3.Series.Add(s);
                        break;
                    case 3:
                        this.crtThreshold4.Series.Add(s);
                        break;
                }

                // The variable is reused for the next series. The previous series stays referenced
                // by its chart's Series collection, so reassigning s leaves it unchanged.
                s = new Series();
                s.ChartType = SeriesChartType.Line;
                s.ChartArea = GRAPH_NAME + i;//area's name
                s.Color = System.Drawing.Color.Red;
                s.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
                s.BorderWidth = 1;
                s.EmptyPointStyle.Color = System.Drawing.Color.Empty;
                s.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                datasourceC33 =
                    LanguageDefineStorage.GetInstance().
                    GetResourceAll(UnitSettingForm.LEGEND_AMPERE1);
                s.Name = datasourceC33[0].Value;
                switch (i)
                {
                    case 0:
                        this.crtThreshold1.Series.Add(s);
                        break;
                    case 1:
                        this.crtThreshold2.Series.Add(s);
                        break;
                    case 2:
                        this.crtThreshold3.Series.Add(s);
                        break;
                    case 3:
                        this.crtThreshold4.Series.Add(s);
                        break;
                }

                // Series 2 and 3 use yellow and blue, while series 1 is red. The three numbered
                // entries of the group are therefore told apart by colour alone, since they share
                // width and dash style.
                s = new Series();
                s.ChartType = SeriesChartType.Line;
                s.ChartArea = GRAPH_NAME + i;//area's name
                s.Color = System.Drawing.Color.Yellow;
                s.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
                s.BorderWidth = 1;
                s.EmptyPointStyle.Color = System.Drawing.Color.Empty;
                s.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                datasourceC33 =
                    LanguageDefineStorage.GetInstance().
                    GetResourceAll(UnitSettingForm.LEGEND_AMPERE2);
                s.Name = datasourceC33[0].Value;
                switch (i)
                {
                    case 0:
                        this.crtThreshold1.Series.Add(s);
                        break;
                    case 1:
                        this.crtThreshold2.Series.Add(s);
                        break;
                    case 2:
                        this.crtThreshold3.Series.Add(s);
                        break;
                    case 3:
                        this.crtThreshold4.Series.Add(s);
                        break;
                }

                // Series 3 completes the LEGEND_AMPERE group, which is why its colour is blue.
                s = new Series();
                s.ChartType = SeriesChartType.Line;
                s.ChartArea = GRAPH_NAME + i;//area's name
                s.Color = System.Drawing.Color.Blue;
                s.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
                s.BorderWidth = 1;
                s.EmptyPointStyle.Color = System.Drawing.Color.Empty;
                s.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                datasourceC33 =
                    LanguageDefineStorage.GetInstance().
                    GetResourceAll(UnitSettingForm.LEGEND_AMPERE3);
                s.Name = datasourceC33[0].Value;
                switch (i)
                {
                    case 0:
                        this.crtThreshold1.Series.Add(s);
                        break;
                    case 1:
                        this.crtThreshold2.Series.Add(s);
                        break;
                    case 2:
                        this.crtThreshold3.Series.Add(s);
                        break;
                    case 3:
                        this.crtThreshold4.Series.Add(s);
                        break;
                }

                // Series 4 opens the LEGEND_VOLTAGE group and repeats the red, yellow, blue
                // pattern of series 1 to 3. A voltage curve and the current curve with the same
                // number therefore look alike and are distinguished only by their legend text.
                s = new Series();
                s.ChartType = SeriesChartType.Line;
                s.ChartArea = GRAPH_NAME + i;//area's name
                s.Color = System.Drawing.Color.Red;
                s.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
                s.BorderWidth = 1;
                s.EmptyPointStyle.Color = System.Drawing.Color.Empty;
                s.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                datasourceC33 =
                    LanguageDefineStorage.GetInstance().
                    GetResourceAll(UnitSettingForm.LEGEND_VOLTAGE1);
                s.Name = datasourceC33[0].Value;
                switch (i)
                {
                    case 0:
                        this.crtThreshold1.Series.Add(s);
                        break;
                    case 1:
                        this.crtThreshold2.Series.Add(s);
                        break;
                    case 2:
                        this.crtThreshold3.Series.Add(s);
                        break;
                    case 3:
                        this.crtThreshold4.Series.Add(s);
                        break;
                }

                // Series 5 is the second voltage entry, in yellow like series 2.
                s = new Series();
                s.ChartType = SeriesChartType.Line;
                s.ChartArea = GRAPH_NAME + i;//area's name
                s.Color = System.Drawing.Color.Yellow;
                s.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
                s.BorderWidth = 1;
                s.EmptyPointStyle.Color = System.Drawing.Color.Empty;
                s.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                datasourceC33 =
                    LanguageDefineStorage.GetInstance().
                    GetResourceAll(UnitSettingForm.LEGEND_VOLTAGE2);
                s.Name = datasourceC33[0].Value;
                switch (i)
                {
                    case 0:
                        this.crtThreshold1.Series.Add(s);
                        break;
                    case 1:
                        this.crtThreshold2.Series.Add(s);
                        break;
                    case 2:
                        this.crtThreshold3.Series.Add(s);
                        break;
                    case 3:
                        this.crtThreshold4.Series.Add(s);
                        break;
                }

                // Series 6 is the last series whose visibility the code after the loop sets.
                s = new Series();
                s.ChartType = SeriesChartType.Line;
                s.ChartArea = GRAPH_NAME + i;//area's name
                s.Color = System.Drawing.Color.Blue;
                s.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
                s.BorderWidth = 1;
                s.EmptyPointStyle.Color = System.Drawing.Color.Empty;
                s.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                datasourceC33 =
                    LanguageDefineStorage.GetInstance().
                    GetResourceAll(UnitSettingForm.LEGEND_VOLTAGE3);
                s.Name = datasourceC33[0].Value;
                switch (i)
                {
                    case 0:
                        this.crtThreshold1.Series.Add(s);
                        break;
                    case 1:
                        this.crtThreshold2.Series.Add(s);
                        break;
                    case 2:
                        this.crtThreshold3.Series.Add(s);
                        break;
                    case 3:
                        this.crtThreshold4.Series.Add(s);
                        break;
                }

                // Series 7 and 8 carry LEGEND_HIGH and LEGEND_LOW. The visibility blocks after the
                // loop never touch indices 7 to 10, so these four keep the default Enabled value
                // of a new Series, which is true.
                s = new Series();
                s.ChartType = SeriesChartType.Line;
                s.ChartArea = GRAPH_NAME + i;//area's name
                s.Color = System.Drawing.Color.Green;
                s.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
                s.BorderWidth = 1;
                s.EmptyPointStyle.Color = System.Drawing.Color.Empty;
                s.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                datasourceC33 =
                    LanguageDefineStorage.GetInstance().
                    GetResourceAll(UnitSettingForm.LEGEND_HIGH);
                s.Name = datasourceC33[0].Value;
                switch (i)
                {
                    case 0:
                        this.crtThreshold1.Series.Add(s);
                        break;
                    case 1:
                        this.crtThreshold2.Series.Add(s);
                        break;
                    case 2:
                        this.crtThreshold3.Series.Add(s);
                        break;
                    case 3:
                        this.crtThreshold4.Series.Add(s);
                        break;
                }

                // Firebrick gives series 8 a darker red than the Red used by series 0, 1 and 4.
                s = new Series();
                s.ChartType = SeriesChartType.Line;
                s.ChartArea = GRAPH_NAME + i;//area's name
                s.Color = System.Drawing.Color.Firebrick;
                s.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid;
                s.BorderWidth = 1;
                s.EmptyPointStyle.Color = System.Drawing.Color.Empty;
                s.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                datasourceC33 =
                    LanguageDefineStorage.GetInstance().
                    GetResourceAll(UnitSettingForm.LEGEND_LOW);
                s.Name = datasourceC33[0].Value;
                switch (i)
                {
                    case 0:
                        this.crtThreshold1.Series.Add(s);
                        break;
                    case 1:
                        this.crtThreshold2.Series.Add(s);
                        break;
                    case 2:
                        this.crtThreshold3.Series.Add(s);
                        break;
                    case 3:
                        this.crtThreshold4.Series.Add(s);
                        break;
                }

                // Series 9 and 10 are the only dashed lines, and they share one colour. This sets
                // them apart from every solid line in the chart.
                s = new Series();
                s.ChartType = SeriesChartType.Line;
                s.ChartArea = GRAPH_NAME + i;//area's name
                s.Color = System.Drawing.Color.DeepPink;
                s.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
                s.BorderWidth = 1;
                s.EmptyPointStyle.Color = System.Drawing.Color.Empty;
                s.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                datasourceC33 =
                    LanguageDefineStorage.GetInstance().
                    GetResourceAll(UnitSettingForm.LEGEND_HYSTERESIS);
                s.Name = datasourceC33[0].Value;
                switch (i)
                {
                    case 0:
                        this.crtThreshold1.Series.Add(s);
                        break;
                    case 1:
                        this.crtThreshold2.Series.Add(s);
                        break;
                    case 2:
                        this.crtThreshold3.Series.Add(s);
                        break;
                    case 3:
                        this.crtThreshold4.Series.Add(s);
                        break;
                }

                s = new Series();
                s.ChartType = SeriesChartType.Line;
                s.ChartArea = GRAPH_NAME + i;//area's name
                s.Color = System.Drawing.Color.DeepPink;
                s.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
                s.BorderWidth = 1;
                s.EmptyPointStyle.Color = System.Drawing.Color.Empty;
                s.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.DateTime;
                datasourceC33 =
                    LanguageDefineStorage.GetInstance().
                    GetResourceAll(UnitSettingForm.LEGEND_HYSTERESIS);
                // This uses the same resource key as series 9, so an unchanged name would collide
                // in this chart's Series collection, which rejects duplicate names with an
                // ArgumentException. Appending "LOW" keeps the two names distinct, and the legend
                // shows this suffixed text for series 10.
                s.Name = datasourceC33[0].Value + "LOW";
                switch (i)
                {
                    case 0:
                        this.crtThreshold1.Series.Add(s);
                        break;
                    case 1:
                        this.crtThreshold2.Series.Add(s);
                        break;
                    case 2:
                        this.crtThreshold3.Series.Add(s);
                        break;
                    case 3:
                        this.crtThreshold4.Series.Add(s);
                        break;
                }

                // Each chart gets its own Legend object. The name Legend1 only has to be unique
                // inside one chart's Legends collection, so using it in all four charts is
                // allowed.
                Legend legend1 = new Legend();
                legend1.Name = "Legend1";
                // Near alignment with top docking lines the legend entries up from the left along
                // the top edge of the chart. The transparent back colour lets the chart background
                // show through.
                legend1.Alignment = System.Drawing.StringAlignment.Near;
                legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
                legend1.BackColor = System.Drawing.Color.Transparent;
                // This attaches the legend to the chart chosen by i, matching the chart that
                // received this pass's series.
                switch (i)
                {
                    case 0:
                        this.crtThreshold1.Legends.Add(legend1);
                        break;
                    case 1:
                        this.crtThreshold2.Legends.Add(legend1);
                        break;
                    case 2:
                        this.crtThreshold3.Legends.Add(legend1);
                        break;
                    case 3:
                        this.crtThreshold4.Legends.Add(legend1);
                        break;
                }
            }

            // After the loop every chart holds eleven series, so indices 0 to 6 below are in
            // range. Each block applies one value to all four charts so they stay consistent. The
            // controls are read once: later changes to them take effect only if Enabled is set
            // again. Example: SelectedIndex 2 with chkCurrent2 checked and chkCurrent3 unchecked
            // enables series 1 and 2 and disables 0, 3, 4, 5 and 6.
            if (this.cmbThresholdJudgmentTarget.SelectedIndex == 1)
            {
                this.crtThreshold1.Series[0].Enabled = true;
                this.crtThreshold2.Series[0].Enabled = true;
                this.crtThreshold3.Series[0].Enabled = true;
                this.crtThreshold4.Series[0].Enabled = true;
            }
            else
            {
                this.crtThreshold1.Series[0].Enabled = false;
                this.crtThreshold2.Series[0].Enabled = false;
                this.crtThreshold3.Series[0].Enabled = false;
                this.crtThreshold4.Series[0].Enabled = false;
            }
            // Series 1 depends on combo value 2 alone. A SelectedIndex of 0, or -1 when nothing is
            // selected, fails all three combo checks and hides series 0, 1 and 4 together.
            if (this.cmbThresholdJudgmentTarget.SelectedIndex == 2)
            {
                this.crtThreshold1.Series[1].Enabled = true;
                this.crtThreshold2.Series[1].Enabled = true;
                this.crtThreshold3.Series[1].Enabled = true;
                this.crtThreshold4.Series[1].Enabled = true;
            }
            else
            {
                this.crtThreshold1.Series[1].Enabled = false;
                this.crtThreshold2.Series[1].Enabled = false;
                this.crtThreshold3.Series[1].Enabled = false;
                this.crtThreshold4.Series[1].Enabled = false;
            }
            // chkCurrent2 and chkCurrent3 drive series 2 and 3 independently of the combo box.
            // They can therefore stay visible while series 1 of the same group is hidden.
            if (this.chkCurrent2.Checked)
            {
                this.crtThreshold1.Series[2].Enabled = true;
                this.crtThreshold2.Series[2].Enabled = true;
                this.crtThreshold3.Series[2].Enabled = true;
                this.crtThreshold4.Series[2].Enabled = true;
            }
            else
            {
                this.crtThreshold1.Series[2].Enabled = false;
                this.crtThreshold2.Series[2].Enabled = false;
                this.crtThreshold3.Series[2].Enabled = false;
                this.crtThreshold4.Series[2].Enabled = false;
            }
            // Series 3 follows chkCurrent3 in the same way that series 2 follows chkCurrent2.
            if (this.chkCurrent3.Checked)
            {
                this.crtThreshold1.Series[3].Enabled = true;
                this.crtThreshold2.Series[3].Enabled = true;
                this.crtThreshold3.Series[3].Enabled = true;
                this.crtThreshold4.Series[3].Enabled = true;
            }
            else
            {
                this.crtThreshold1.Series[3].Enabled = false;
                this.crtThreshold2.Series[3].Enabled = false;
                this.crtThreshold3.Series[3].Enabled = false;
                this.crtThreshold4.Series[3].Enabled = false;
            }

            // Value 3 selects series 4. Because the three combo checks compare one SelectedIndex
            // against different values, at most one of series 0, 1 and 4 is enabled when this
            // method returns.
            if (this.cmbThresholdJudgmentTarget.SelectedIndex == 3)
            {
                this.crtThreshold1.Series[4].Enabled = true;
                this.crtThreshold2.Series[4].Enabled = true;
                this.crtThreshold3.Series[4].Enabled = true;
                this.crtThreshold4.Series[4].Enabled = true;
            }
            else
            {
                this.crtThreshold1.Series[4].Enabled = false;
                this.crtThreshold2.Series[4].Enabled = false;
                this.crtThreshold3.Series[4].Enabled = false;
                this.crtThreshold4.Series[4].Enabled = false;
            }

            // chkVoltage2 and chkVoltage3 control series 5 and 6 whatever the combo box holds. For
            // example, both checked with SelectedIndex 1 leaves series 0, 5, 6 and 7 to 10
            // enabled, plus series 2 and 3 only if their own checkboxes are checked.
            if (this.chkVoltage2.Checked)
            {
                this.crtThreshold1.Series[5].Enabled = true;
                this.crtThreshold2.Series[5].Enabled = true;
                this.crtThreshold3.Series[5].Enabled = true;
                this.crtThreshold4.Series[5].Enabled = true;
            }
            else
            {
                this.crtThreshold1.Series[5].Enabled = false;
                this.crtThreshold2.Series[5].Enabled = false;
                this.crtThreshold3.Series[5].Enabled = false;
                this.crtThreshold4.Series[5].Enabled = false;
            }
            // Series 6 is the last index set here. Any series added after position 10 in the loop
            // would need its own block to be hidden.
            if (this.chkVoltage3.Checked)
            {
                this.crtThreshold1.Series[6].Enabled = true;
                this.crtThreshold2.Series[6].Enabled = true;
                this.crtThreshold3.Series[6].Enabled = true;
                this.crtThreshold4.Series[6].Enabled = true;
            }
            else
            {
                this.crtThreshold1.Series[6].Enabled = false;
                this.crtThreshold2.Series[6].Enabled = false;
                this.crtThreshold3.Series[6].Enabled = false;
                this.crtThreshold4.Series[6].Enabled = false;
            }
        }
    }
}
