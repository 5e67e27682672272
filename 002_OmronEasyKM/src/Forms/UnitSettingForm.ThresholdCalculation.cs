/*
 * Derives a full-scale reference value (Threshold100Value) for the selected judgment target from
 * the unit's CT, VT and simple-measurement settings. It turns the high and low inputs into
 * absolute thresholds and hysteresis bounds, shows them in the conversion labels, and draws them
 * as horizontal lines on four charts. Control runs in a fixed order: reference value, optional
 * reload of the stored thresholds into the inputs, conversion, hysteresis, Y-axis range, line
 * values, then axis titles. The threshold fields are both read and written here, so each call
 * starts from what the previous call left behind.
 */
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;
using System;
using System.Drawing.Text;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.Controls;
using System.Windows.Forms.DataVisualization.Charting;
namespace Omron.EasyKM.Forms
{
    public partial class UnitSettingForm : KMFormBase
    {

        #region - CalcThresholdLines -
        /// <summary>
        /// Calculation Threshold Lines
        /// </summary>
        /// <param name="blnInit">Is it Init</param>
        private void CalcThreshold(bool blnInit, bool blnSelect)
        {
            #region Get threshold

            #region Select
            // When unitNoCsv is empty nothing is computed or redrawn, and labels, fields and
            // charts keep what they last showed. blnInit reloads the stored thresholds into the
            // inputs. blnSelect resets the chart Y range.
            if (unitNoCsv.Length != 0)
            {
                if (blnInit)
                {
                    // SetThreshold runs before Threshold100Value is derived and before
                    // ThresholdValueHigh and ThresholdValueLow are copied into the inputs further
                    // down, so those copies see whatever it leaves in the fields.
                    SetThreshold();
                }

                //threshold 100
                double nsubIDLowLimitingResistorValue;
                // Filled only for targets 1 to 3 when the chart titles are set at the end; target
                // 0 leaves it null and never reads it.
                ResourceData[] lstrpenthreshold = null;
                // Threshold100Value is the full-scale reference that the high and low inputs are
                // scaled against. Branches round to one decimal for target 1, two for target 2 and
                // three for target 3, except the simplicity-voltage branch, which is not rounded.
                // A combination that no case matches leaves the field at its value from the
                // previous call.
                switch (cmbThresholdJudgmentTarget.SelectedIndex)
                {
                    // Target 0 has no reference value; with it at zero, the Y-axis reset below
                    // falls back to a maximum of 1.
                    case 0:
                        Threshold100Value = 0;
                        break;
                    case 1:

                        // CT type 0 scales from the rated current: the rating divided by 5, times
                        // 4, then times a voltage factor. The other CT types start from a fixed
                        // base per type instead.
                        if (subIdExclusiveuseCTType == 0)
                        {
                            // Here simple measurement is tested before the VT setting, whereas the
                            // CT-type branch below tests VT settings 3 and 4 first. Example:
                            // rating 100 and simplicityVoltage 240 give 4 × 20 × (240 / 480) =
                            // 40.0.
                            if (subIdSimpleMeasurement == 1)
                            {
                                Threshold100Value = 4 * (ratingsCurrentValue / 5) * (simplicityVoltage / 480d);
                                Threshold100Value = Math.Round(Threshold100Value, 1, MidpointRounding.AwayFromZero);
                            }
                            else if (subIdVtVoltageValue == 3 || subIdVtVoltageValue == 4)
                            {
                                // Example: rating 100 and VT setting 3 give 4 × 20 × 7.5 = 600.0;
                                // setting 4 doubles the factor to 15, giving 1200.0.
                                switch (subIdVtVoltageValue)
                                {
                                    case 3:
                                        Threshold100Value = 4 * (ratingsCurrentValue / 5) * 7.5;
                                        break;
                                    case 4:
                                        Threshold100Value = 4 * (ratingsCurrentValue / 5) * 15d;
                                        break;
                                }
                                Threshold100Value = Math.Round(Threshold100Value, 1, MidpointRounding.AwayFromZero);
                            }
                            else{
                                // With neither simple measurement nor VT setting 3 or 4, only the
                                // rating is scaled: rating 100 gives 4 × 20 = 80.0.
                                Threshold100Value = 4 * (ratingsCurrentValue / 5);
                                Threshold100Value = Math.Round(Threshold100Value, 1, MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
                            //CT類型:
                            //Ⅰ：Ari 4A
                            //Ⅱ：Ari 40A
                            //Ⅲ：Ari 80A
                            //Ⅳ：Ari 160A
                            //Ⅴ：Ari 320A
                            //Ⅵ：Ari 480A
                            switch (subIdExclusiveuseCTType)
                            {
                                // The base grows with the type index. An index outside 0 to 5
                                // yields 0, which makes every derived threshold and hysteresis
                                // value 0.
                                case 0: nsubIDLowLimitingResistorValue = 4d; break;
                                case 1: nsubIDLowLimitingResistorValue = 40d; break;
                                case 2: nsubIDLowLimitingResistorValue = 80d; break;
                                case 3: nsubIDLowLimitingResistorValue = 160d; break;
                                case 4: nsubIDLowLimitingResistorValue = 320d; break;
                                case 5: nsubIDLowLimitingResistorValue = 480d; break;
                                default: nsubIDLowLimitingResistorValue = 0; break;
                            }
                            // Example: CT type 2 (base 80) with VT setting 3 gives 80 × 7.5 =
                            // 600.0; with setting 4 it gives 80 × 15 = 1200.0.
                            if (subIdVtVoltageValue == 3 || subIdVtVoltageValue == 4)
                            {
                                switch (subIdVtVoltageValue)
                                {
                                    case 3:
                                        Threshold100Value = nsubIDLowLimitingResistorValue * 7.5;
                                        break;
                                    case 4:
                                        Threshold100Value = nsubIDLowLimitingResistorValue * 15d;
                                        break;
                                }
                                Threshold100Value = Math.Round(Threshold100Value, 1, MidpointRounding.AwayFromZero);
                            }
                            else if (subIdSimpleMeasurement == 1)
                            {
                                // Example: CT type 1 (base 40) with simplicityVoltage 240 gives 40
                                // × (240 / 480) = 20.0.
                                Threshold100Value = nsubIDLowLimitingResistorValue * (simplicityVoltage / 480d);
                                Threshold100Value = Math.Round(Threshold100Value, 1, MidpointRounding.AwayFromZero);

                            }
                            else
                            {
                                // With no VT factor and no simple measurement, the base itself is
                                // the reference, e.g. 160.0 for type 3.
                                Threshold100Value = nsubIDLowLimitingResistorValue;
                                Threshold100Value = Math.Round(Threshold100Value, 1, MidpointRounding.AwayFromZero);
                            }
                        }
                        break;
                    case 2:
                        // The current reference is the rated current only for CT type 0; the other
                        // types use a fixed value per type, from 50 up to 600. Rounding these
                        // constants to two places keeps them unchanged. A type outside 0 to 5
                        // keeps the previous reference.
                        switch (subIdExclusiveuseCTType)
                        {
                            case 0:
                                Threshold100Value = ratingsCurrentValue;
                                Threshold100Value = Math.Round(Threshold100Value, 2, MidpointRounding.AwayFromZero);
                                break;
                            case 1:
                                Threshold100Value = Math.Round(50d, 2, MidpointRounding.AwayFromZero);
                                break;
                            case 2:
                                Threshold100Value = Math.Round(100d, 2, MidpointRounding.AwayFromZero);
                                break;
                            case 3:
                                Threshold100Value = Math.Round(200d, 2, MidpointRounding.AwayFromZero);
                                break;
                            case 4:
                                Threshold100Value = Math.Round(400d, 2, MidpointRounding.AwayFromZero);
                                break;
                            case 5:
                                Threshold100Value = Math.Round(600d, 2, MidpointRounding.AwayFromZero);
                                break;
                        }
                        break;
                    case 3:
                        // With simple measurement off, the voltage reference follows the VT
                        // setting: settings 0 to 2 share 480, and settings 3 and 4 use 3300 and
                        // 6600. With it on, the reference is the simplicity voltage.
                        switch (subIdSimpleMeasurement)
                        {
                            case 0:
                                switch (subIdVtVoltageValue)
                                {
                                    case 1:
                                    case 2:
                                        Threshold100Value = Math.Round(480d, 3, MidpointRounding.AwayFromZero);
                                        break;
                                    case 3:
                                        Threshold100Value = Math.Round(3300d, 3, MidpointRounding.AwayFromZero);
                                        break;
                                    case 4:
                                        Threshold100Value = Math.Round(6600d, 3, MidpointRounding.AwayFromZero);
                                        break;
                                    case 0:
                                        Threshold100Value = Math.Round(480d, 3, MidpointRounding.AwayFromZero);
                                        break;
                                }
                                break;
                            case 1:
                                // This branch does no rounding, so the label shows
                                // simplicityVoltage exactly as stored.
                                Threshold100Value = simplicityVoltage;
                                break;
                        }

                        break;
                }

                //HysteresisValue 
                double hysteresisValue2 = 0;
                // On init the stored thresholds are written into the numeric inputs. The
                // conversion below then multiplies those inputs by Threshold100Value /
                // RESET_TIMER_INTERVAL again, so the stored numbers are treated as input values,
                // not as final thresholds. blnDispCalc is true only while these writes happen.
                if (blnInit)
                {
                    blnDispCalc = true;
                    // The double reaches the decimal control through its string form, and Text is
                    // set to the same string so the control displays it unchanged.
                    nudHighInput.Value = decimal.Parse(ThresholdValueHigh.ToString());
                    nudHighInput.Text = ThresholdValueHigh.ToString();
                    nudLowInput.Value = decimal.Parse(ThresholdValueLow.ToString());
                    nudLowInput.Text = ThresholdValueLow.ToString();
                    blnDispCalc = false;
                }

                // All three labels are made visible first and are hidden again only for target 0.
                lblThreshold100ValueTarget.Visible = true;
                lblHighConversionValue.Visible = true;
                lblLowConversionValue.Visible = true;

                // For each target, a threshold is Threshold100Value times the input divided by
                // RESET_TIMER_INTERVAL, rounded to the target's precision. The label and the
                // stored field use the same rounded number. Target 0 leaves ThresholdValueHigh and
                // ThresholdValueLow untouched and hysteresisValue2 at 0.
                switch (cmbThresholdJudgmentTarget.SelectedIndex)
                {
                    case 0:
                        //CT measurement
                        lblThreshold100ValueTarget.Visible = false;
                        lblHighConversionValue.Visible = false;
                        lblLowConversionValue.Visible = false;
                        break;
                    case 1:
                        //Kwh
                        lblThreshold100ValueTarget.Text = EQUAL_LBL + Threshold100Value.ToString() + UNIT_KW;
                        // Target 1 rounds to two decimals. Example: Threshold100Value 600 with a
                        // high input that divides by RESET_TIMER_INTERVAL to 0.8 gives a high
                        // threshold of 480.
                        lblHighConversionValue.Text = EQUAL_LBL 
                            + Math.Round(Threshold100Value * double.Parse((nudHighInput.Value / RESET_TIMER_INTERVAL).ToString()), 2, MidpointRounding.AwayFromZero).ToString()
                            + UNIT_KW;
                        lblLowConversionValue.Text = EQUAL_LBL + Math.Round(Threshold100Value * double.Parse((nudLowInput.Value / RESET_TIMER_INTERVAL).ToString()), 2, MidpointRounding.AwayFromZero).ToString()
                            + UNIT_KW;
                        ThresholdValueHigh = double.Parse(Math.Round(Threshold100Value * double.Parse((nudHighInput.Value / RESET_TIMER_INTERVAL).ToString()), 2, MidpointRounding.AwayFromZero).ToString());
                        ThresholdValueLow = double.Parse(Math.Round(Threshold100Value * double.Parse((nudLowInput.Value / RESET_TIMER_INTERVAL).ToString()), 2, MidpointRounding.AwayFromZero).ToString());
                        // hysteresisValue is a percentage of the reference: Threshold100Value 600
                        // and hysteresisValue 5 give 600 × 0.05 = 30.
                        hysteresisValue2 = Math.Round(Threshold100Value * (hysteresisValue / 100d), 2, MidpointRounding.AwayFromZero);
                        break;
                    case 2:
                        //Current
                        lblThreshold100ValueTarget.Text = EQUAL_LBL + Threshold100Value.ToString() + "A";
                        // Current uses three decimals for the thresholds but only two for the
                        // hysteresis amount.
                        lblHighConversionValue.Text = EQUAL_LBL + Math.Round(Threshold100Value * double.Parse((nudHighInput.Value / RESET_TIMER_INTERVAL).ToString()), 3, MidpointRounding.AwayFromZero).ToString() + "A";
                        lblLowConversionValue.Text = EQUAL_LBL + Math.Round(Threshold100Value * double.Parse((nudLowInput.Value / RESET_TIMER_INTERVAL).ToString()), 3, MidpointRounding.AwayFromZero).ToString() + "A";
                        ThresholdValueHigh = double.Parse(Math.Round(Threshold100Value * double.Parse((nudHighInput.Value / RESET_TIMER_INTERVAL).ToString()), 3, MidpointRounding.AwayFromZero).ToString());
                        ThresholdValueLow = double.Parse(Math.Round(Threshold100Value * double.Parse((nudLowInput.Value / RESET_TIMER_INTERVAL).ToString()), 3, MidpointRounding.AwayFromZero).ToString());
                        hysteresisValue2 = Math.Round(Threshold100Value * (hysteresisValue / 100d), 2, MidpointRounding.AwayFromZero);
                        break;
                    case 3:
                        //Voltage
                        lblThreshold100ValueTarget.Text = EQUAL_LBL + Threshold100Value.ToString() + "V";
                        // Voltage rounds the thresholds and the hysteresis amount to one decimal.
                        lblHighConversionValue.Text = EQUAL_LBL + Math.Round(Threshold100Value * double.Parse((nudHighInput.Value / RESET_TIMER_INTERVAL).ToString()), 1, MidpointRounding.AwayFromZero).ToString() + "V";
                        lblLowConversionValue.Text = EQUAL_LBL + Math.Round(Threshold100Value * double.Parse((nudLowInput.Value / RESET_TIMER_INTERVAL).ToString()), 1, MidpointRounding.AwayFromZero).ToString() + "V";
                        ThresholdValueHigh = double.Parse(Math.Round(Threshold100Value * double.Parse((nudHighInput.Value / RESET_TIMER_INTERVAL).ToString()), 1, MidpointRounding.AwayFromZero).ToString());
                        ThresholdValueLow = double.Parse(Math.Round(Threshold100Value * double.Parse((nudLowInput.Value / RESET_TIMER_INTERVAL).ToString()), 1, MidpointRounding.AwayFromZero).ToString());
                        hysteresisValue2 = Math.Round(Threshold100Value * (hysteresisValue / 100d), 1, MidpointRounding.AwayFromZero);
                        break;
                }
                {
                    // The hysteresis bounds sit inside the band: high 480, low 120 and hysteresis
                    // 30 give 450 and 150. With hysteresisValue2 at 0, as for target 0, they
                    // coincide with the thresholds.
                    ThresholdValueHysteresisHigh = ThresholdValueHigh - hysteresisValue2;
                    ThresholdValueHysteresisLow = ThresholdValueLow + hysteresisValue2;
                }
                #endregion
                #region 1 Min 1 Hour 1 Day 1 Month
                // Only with blnSelect is the Y range reset, to 0 up to 1.5 times the reference
                // rounded to one decimal: a reference of 600 gives a maximum of 900.0. Otherwise
                // the range the user set is kept. Maximum is assigned before Value, so the new
                // Value lies inside the allowed range.
                if (blnSelect)
                {
                    nudLowValueY.Minimum = 0;
                    if (Threshold100Value != 0)
                    {
                        nudHighValueY.Maximum = (decimal)Math.Round(Threshold100Value * 1.5, 1, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        nudHighValueY.Maximum = 1;
                    }
                    nudLowValueY.Value = nudLowValueY.Minimum;
                    nudHighValueY.Value = nudHighValueY.Maximum;
                }
                //crtThreshold1
                crtThreshold1.ChartAreas[1].AxisY.IsStartedFromZero = false;
                // Each chart's second chart area takes its Y range from the two range inputs.
                // IsStartedFromZero is off so that a nonzero minimum is kept.
                crtThreshold1.ChartAreas[1].AxisY.Minimum = (double)nudLowValueY.Value;
                crtThreshold1.ChartAreas[1].AxisY.Maximum = (double)nudHighValueY.Value;
                //High
                if (crtThreshold1.Series[7].Points.Count != 0)
                {
                    // Series 7 to 10 carry the high, low, high-hysteresis and low-hysteresis
                    // lines. A non-empty series must hold at least two points, and giving both the
                    // same Y keeps the line horizontal. An empty series is skipped.
                    crtThreshold1.Series[7].Points[0].SetValueY(ThresholdValueHigh);
                    crtThreshold1.Series[7].Points[1].SetValueY(ThresholdValueHigh);
                }
                //Low
                if (crtThreshold1.Series[8].Points.Count != 0)
                {
                    crtThreshold1.Series[8].Points[0].SetValueY(ThresholdValueLow);
                    crtThreshold1.Series[8].Points[1].SetValueY(ThresholdValueLow);
                }
                //HighHysteresis
                if (crtThreshold1.Series[9].Points.Count != 0)
                {
                    crtThreshold1.Series[9].Points[0].SetValueY(ThresholdValueHysteresisHigh);
                    crtThreshold1.Series[9].Points[1].SetValueY(ThresholdValueHysteresisHigh);
                }
                //LowHysteresis
                if (crtThreshold1.Series[10].Points.Count != 0)
                {
                    crtThreshold1.Series[10].Points[0].SetValueY(ThresholdValueHysteresisLow);
                    crtThreshold1.Series[10].Points[1].SetValueY(ThresholdValueHysteresisLow);
                }
                //1 Hour
                //crtThreshold2
                crtThreshold2.ChartAreas[1].AxisY.IsStartedFromZero = false;
                // This is the same update as on the first chart, applied to the second one. Any
                // change to the series indexes or point layout has to be repeated on all four
                // charts.
                crtThreshold2.ChartAreas[1].AxisY.Minimum = (double)nudLowValueY.Value;
                crtThreshold2.ChartAreas[1].AxisY.Maximum = (double)nudHighValueY.Value;
                //High
                if (crtThreshold2.Series[7].Points.Count != 0)
                {
                    crtThreshold2.Series[7].Points[0].SetValueY(ThresholdValueHigh);
                    crtThreshold2.Series[7].Points[1].SetValueY(ThresholdValueHigh);
                }
                //Low
                if (crtThreshold2.Series[8].Points.Count != 0)
                {
                    crtThreshold2.Series[8].Points[0].SetValueY(ThresholdValueLow);
                    crtThreshold2.Series[8].Points[1].SetValueY(ThresholdValueLow);
                }
                //HighHysteresis
                if (crtThreshold2.Series[9].Points.Count != 0)
                {
                    crtThreshold2.Series[9].Points[0].SetValueY(ThresholdValueHysteresisHigh);
                    crtThreshold2.Series[9].Points[1].SetValueY(ThresholdValueHysteresisHigh);
                }
                //LowHysteresis
                if (crtThreshold2.Series[10].Points.Count != 0)
                {
                    crtThreshold2.Series[10].Points[0].SetValueY(ThresholdValueHysteresisLow);
                    crtThreshold2.Series[10].Points[1].SetValueY(ThresholdValueHysteresisLow);
                }
                //1 Day
                //crtThreshold3
                crtThreshold3.ChartAreas[1].AxisY.IsStartedFromZero = false;
                // The same range and line update is applied to the third chart.
                crtThreshold3.ChartAreas[1].AxisY.Minimum = (double)nudLowValueY.Value;
                crtThreshold3.ChartAreas[1].AxisY.Maximum = (double)nudHighValueY.Value;
                //High
                if (crtThreshold3.Series[7].Points.Count != 0)
                {
                    crtThreshold3.Series[7].Points[0].SetValueY(ThresholdValueHigh);
                    crtThreshold3.Series[7].Points[1].SetValueY(ThresholdValueHigh);
                }
                //Low
                if (crtThreshold3.Series[8].Points.Count != 0)
                {
                    crtThreshold3.Series[8].Points[0].SetValueY(ThresholdValueLow);
                    crtThreshold3.Series[8].Points[1].SetValueY(ThresholdValueLow);
                }
                //HighHysteresis
                if (crtThreshold3.Series[9].Points.Count != 0)
                {
                    crtThreshold3.Series[9].Points[0].SetValueY(ThresholdValueHysteresisHigh);
                    crtThreshold3.Series[9].Points[1].SetValueY(ThresholdValueHysteresisHigh);
                }
                //LowHysteresis
                if (crtThreshold3.Series[10].Points.Count != 0)
                {
                    crtThreshold3.Series[10].Points[0].SetValueY(ThresholdValueHysteresisLow);
                    crtThreshold3.Series[10].Points[1].SetValueY(ThresholdValueHysteresisLow);
                }
                //1 Month
                //crtThreshold4
                crtThreshold4.ChartAreas[1].AxisY.IsStartedFromZero = false;
                // The same range and line update is applied to the fourth chart.
                crtThreshold4.ChartAreas[1].AxisY.Minimum = (double)nudLowValueY.Value;
                crtThreshold4.ChartAreas[1].AxisY.Maximum = (double)nudHighValueY.Value;
                //High
                if (crtThreshold4.Series[7].Points.Count != 0)
                {
                    crtThreshold4.Series[7].Points[0].SetValueY(ThresholdValueHigh);
                    crtThreshold4.Series[7].Points[1].SetValueY(ThresholdValueHigh);
                }
                //Low
                if (crtThreshold4.Series[8].Points.Count != 0)
                {
                    crtThreshold4.Series[8].Points[0].SetValueY(ThresholdValueLow);
                    crtThreshold4.Series[8].Points[1].SetValueY(ThresholdValueLow);
                }
                //HighHysteresis
                if (crtThreshold4.Series[9].Points.Count != 0)
                {
                    crtThreshold4.Series[9].Points[0].SetValueY(ThresholdValueHysteresisHigh);
                    crtThreshold4.Series[9].Points[1].SetValueY(ThresholdValueHysteresisHigh);
                }
                //LowHysteresis
                if (crtThreshold4.Series[10].Points.Count != 0)
                {
                    crtThreshold4.Series[10].Points[0].SetValueY(ThresholdValueHysteresisLow);
                    crtThreshold4.Series[10].Points[1].SetValueY(ThresholdValueHysteresisLow);
                }
                #endregion

                // Target 0 blanks the axis titles to a single space and hides all four charts.
                // Nothing in this method makes them visible again, and targets 1 to 3 leave
                // Visible unchanged.
                switch (cmbThresholdJudgmentTarget.SelectedIndex)
                {
                    case 0:
                        #region CT measurement
                        crtThreshold1.Titles[1].Text = " ";
                        crtThreshold2.Titles[1].Text = " ";
                        crtThreshold3.Titles[1].Text = " ";
                        crtThreshold4.Titles[1].Text = " ";
                        crtThreshold1.Visible = false;
                        crtThreshold2.Visible = false;
                        crtThreshold3.Visible = false;
                        crtThreshold4.Visible = false;
                        #endregion
                        break;
                    case 1:
                        // Only the first entry returned for the unit's resource id is used, and it
                        // becomes the second title of every chart.
                        lstrpenthreshold = LanguageDefineStorage.GetInstance().GetResourceAll(AXIS_Y_TITLE_ID_KWH);
                        crtThreshold1.Titles[1].Text = lstrpenthreshold[0].Value;
                        crtThreshold2.Titles[1].Text = lstrpenthreshold[0].Value;
                        crtThreshold3.Titles[1].Text = lstrpenthreshold[0].Value;
                        crtThreshold4.Titles[1].Text = lstrpenthreshold[0].Value;
                        break;
                    case 2:
                        //Current
                        lstrpenthreshold = LanguageDefineStorage.GetInstance().GetResourceAll(AXIS_Y_TITLE_ID_A);
                        crtThreshold1.Titles[1].Text = lstrpenthreshold[0].Value;
                        crtThreshold2.Titles[1].Text = lstrpenthreshold[0].Value;
                        crtThreshold3.Titles[1].Text = lstrpenthreshold[0].Value;
                        crtThreshold4.Titles[1].Text = lstrpenthreshold[0].Value;
                        break;
                    case 3:
                        //Voltage
                        lstrpenthreshold = LanguageDefineStorage.GetInstance().GetResourceAll(AXIS_Y_TITLE_ID_V);
                        crtThreshold1.Titles[1].Text = lstrpenthreshold[0].Value;
                        crtThreshold2.Titles[1].Text = lstrpenthreshold[0].Value;
                        crtThreshold3.Titles[1].Text = lstrpenthreshold[0].Value;
                        crtThreshold4.Titles[1].Text = lstrpenthreshold[0].Value;
                        break;
                }

            }
            #endregion
        }
        #endregion
    }
}
