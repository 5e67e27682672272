/*
 * Drives the threshold-setting tab and the reset tab of a unit-settings form. Checkbox handlers
 * switch fixed series indices (6, and the pair 9/10) on all four threshold charts, and the page
 * combo shows one chart at a time. The numeric up-down handlers keep the low value at least 0.1
 * below the high value before recalculating through CalcThreshold. The setting button runs a fixed
 * sequence: optionally stop measurement, confirm, read the unit's interrupt attributes, check the
 * lineup ThreeState flag, copy the judgment target and the high and low values into the unit's
 * CurrentTable, then write the thresholds. The reset tab builds its equipment-form, unit-number
 * and group choices from lineup ResetGrouping values, and collects the target unit numbers
 * according to the chosen radio mode.
 */
using System;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Communications;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Omron.EasyKM.Library.Common.Utility;
using System.Windows.Forms.DataVisualization.Charting;

namespace Omron.EasyKM.Forms
{
    public partial class UnitSettingForm : KMFormBase
    {
        #region メソッド

        #region 電圧３閾値補正チェック変更時イベント

        /// <summary>
        ///　電圧３閾値補正チェック変更時
        ///　各グラフの閾値X3状態を更新する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkVoltage3_CheckedChanged(object sender, EventArgs e)
        {
            // The whole body is wrapped so that an exception from chart access goes to
            // ExceptionHandling and does not escape the UI event.
            try
            {
                // Only crtThreshold1 is checked. If it has no series yet, nothing is touched. Once
                // it has series, index 6 is used directly on all four charts, so each chart needs
                // at least seven series.
                if (crtThreshold1.Series.Count == 0)
                {
                    return;
                }

                // Enabled hides the plotted series and IsVisibleInLegend hides its legend entry,
                // so both are set together to keep the plot and the legend in step on every chart.
                if (chkVoltage3.Checked)
                {
                    // チェックオン時
                    crtThreshold1.Series[6].Enabled = true;
                    crtThreshold1.Series[6].IsVisibleInLegend = true;

                    crtThreshold2.Series[6].Enabled = true;
                    crtThreshold2.Series[6].IsVisibleInLegend = true;

                    crtThreshold3.Series[6].Enabled = true;
                    crtThreshold3.Series[6].IsVisibleInLegend = true;

                    crtThreshold4.Series[6].Enabled = true;
                    crtThreshold4.Series[6].IsVisibleInLegend = true;
                }
                else
                {
                    // チェックオフ時
                    crtThreshold1.Series[6].Enabled = false;
                    crtThreshold1.Series[6].IsVisibleInLegend = false;

                    crtThreshold2.Series[6].Enabled = false;
                    crtThreshold2.Series[6].IsVisibleInLegend = false;

                    crtThreshold3.Series[6].Enabled = false;
                    crtThreshold3.Series[6].IsVisibleInLegend = false;

                    crtThreshold4.Series[6].Enabled = false;
                    crtThreshold4.Series[6].IsVisibleInLegend = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }
        #endregion

        #region ヒテリシス指定チェック変更時イベント

        /// <summary>
        /// ヒテリシス指定チェック変更時
        /// 各グラフのヒテリシス状態を更新する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkHysteresis_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Same guard as the voltage handler. Series 9 and 10 are indexed directly, so
                // every chart needs at least eleven series once chart 1 has any.
                if (crtThreshold1.Series.Count == 0)
                {
                    return;
                }

                // Series 9 and 10 are switched as a pair. Only series 9 ever appears in the
                // legend; series 10 stays out of it even when enabled, so the pair shows as a
                // single legend item.
                if (chkHysteresis.Checked)
                {
                    // チェックオン時
                    crtThreshold1.Series[9].Enabled = true;
                    crtThreshold1.Series[9].IsVisibleInLegend = true;
                    crtThreshold1.Series[10].Enabled = true;
                    crtThreshold1.Series[10].IsVisibleInLegend = false;

                    crtThreshold2.Series[9].Enabled = true;
                    crtThreshold2.Series[9].IsVisibleInLegend = true;
                    crtThreshold2.Series[10].Enabled = true;
                    crtThreshold2.Series[10].IsVisibleInLegend = false;

                    crtThreshold3.Series[9].Enabled = true;
                    crtThreshold3.Series[9].IsVisibleInLegend = true;
                    crtThreshold3.Series[10].Enabled = true;
                    crtThreshold3.Series[10].IsVisibleInLegend = false;

                    crtThreshold4.Series[9].Enabled = true;
                    crtThreshold4.Series[9].IsVisibleInLegend = true;
                    crtThreshold4.Series[10].Enabled = true;
                    crtThreshold4.Series[10].IsVisibleInLegend = false;
                }
                else
                {
                    // チェックオフ時
                    crtThreshold1.Series[9].Enabled = false;
                    crtThreshold1.Series[9].IsVisibleInLegend = false;
                    crtThreshold1.Series[10].Enabled = false;
                    crtThreshold1.Series[10].IsVisibleInLegend = false;

                    crtThreshold2.Series[9].Enabled = false;
                    crtThreshold2.Series[9].IsVisibleInLegend = false;
                    crtThreshold2.Series[10].Enabled = false;
                    crtThreshold2.Series[10].IsVisibleInLegend = false;

                    crtThreshold3.Series[9].Enabled = false;
                    crtThreshold3.Series[9].IsVisibleInLegend = false;
                    crtThreshold3.Series[10].Enabled = false;
                    crtThreshold3.Series[10].IsVisibleInLegend = false;

                    crtThreshold4.Series[9].Enabled = false;
                    crtThreshold4.Series[9].IsVisibleInLegend = false;
                    crtThreshold4.Series[10].Enabled = false;
                    crtThreshold4.Series[10].IsVisibleInLegend = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }
        #endregion

        #region 設定ボタンクリック時イベント


        /// <summary>
        /// 設定ボタンクリック時イベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            try
            {
                // result starts as No and becomes Yes only when the measurement-running prompt is
                // accepted. That value is reused further down to skip the separate write
                // confirmation.
                DialogResult result = DialogResult.No;
                // When a measurement is running, the user is asked first. No cancels before any
                // state changes; Yes stops the measurement and waits for it before any
                // communication.
                if (((MainForm)ParentForm).MeasureCheck())
                {
                    result = DispMsg("MQC10012");
                    if (result == DialogResult.No)
                    {
                        return;
                    }

                    ((MainForm)ParentForm).MeasureWaitStop();
                }

                // Controls enter the preparing state here. Every exit after this point restores
                // them with DispProcessingEnd, including the catch block, so any new early return
                // must do the same.
                SetGraphDispControlState(GraphDispState.PrepareDisp);

                // unitNoCsv is parsed as a single unit number; text that is not a number throws
                // into the catch, which also restores control state. The attribute read takes an
                // array, so the number is wrapped in one.
                int[] iTargetUnit = { int.Parse(unitNoCsv) };

                // A unit whose CommNeed is "1" requires an extra confirmation. Declining ends
                // processing before anything is read or written.
                if (Program.KMUnit[iTargetUnit[0]].CommNeed == "1")
                {
                    if (DispMsg(MSG_COMMUNICATION_NEED_CONFIRMATION_THRESHOLD) == DialogResult.No)
                    {
                        SetGraphDispControlState(GraphDispState.DispProcessingEnd);
                        return;
                    }
                }

                #region 設定対象ユニット情報確認

                // 子機本体インターラプト情報を読込む。
                Program.CommManager.ExecInterruptAttributeRead(iTargetUnit);

                // The unit's error state is read after the attribute read. Any value other than
                // None stops processing before the values are written.
                if (Program.KMUnit[iTargetUnit[0]].AbnormalState.errState != CommunicationConfig.ErrState.None)
                {
                    DispMsg(MSG_MAIN_BODY_ATTRIBUTE_FAILURE);
                    SetGraphDispControlState(GraphDispState.DispProcessingEnd);
                    return;
                }
                else
                {
                    // The unit's name is matched against the lineup table's Name column to find
                    // its lineup row.
                    DataView dv = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);

                    dv.RowFilter = string.Format
                                        ("{0} = '{1}'"
                                            , "Name"
                                            , Program.KMUnit[iTargetUnit[0]].UnitName.ToString());


                    // Only units whose lineup row has ThreeState "1" go on to the threshold write.
                    // dv[0] expects the name to match at least one row.
                    if (dv[0]["ThreeState"].ToString() != "1")
                    {
                        DispMsg(MSG_EQUIPMENT_FORM_DIFFERENT);
                        SetGraphDispControlState(GraphDispState.DispProcessingEnd);
                        return;
                    }
                }

                // The write confirmation appears only when the earlier measurement prompt was not
                // answered Yes, so the user confirms once. Example: measurement running and Yes
                // chosen means no second prompt; measurement idle leaves result at No, and this
                // prompt appears.
                if (result != DialogResult.Yes)
                {
                    DialogResult questionResult = DialogResult.No;

                    questionResult = DispMsg(MSG_THRESHOLD_WRITING);
                    if (questionResult == DialogResult.No)
                    {
                        SetGraphDispControlState(GraphDispState.DispProcessingEnd);
                        return;
                    }
                }

                // 入力判定対象
                DataView dv1 = new DataView(Program.KMUnit[iTargetUnit[0]].UnitMemory.Tables["CurrentTable"]);

                // The filter accepts either of two item IDs, so whichever one the unit's table
                // holds is updated through the first match. If neither row exists, the judgment
                // target is left unchanged.
                dv1.RowFilter = string.Format
                                    ("{0} = '{1}' OR {0} = '{2}'"
                                   ,"ItemID"
                                   ,THREESTATE_RES_ID_WRITE
                                   ,THREESTATE_RES_ID_WRITE_V2);

                if (dv1.Count != 0)
                {
                    // The combo's selected value is converted using that row's own Format column,
                    // so the stored value follows the row's format and not a fixed one.
                    dv1[0]["Value"] = ValueConvUtility.GetKMValue(cmbThresholdJudgmentTarget.SelectedValue.ToString()
                                                                            , dv1[0]["Format"].ToString());
                }

                DataView dvHigh = new DataView(Program.KMUnit[iTargetUnit[0]].UnitMemory.Tables["CurrentTable"]);

                // High value, same pattern: either of the two IDs may be present, and a missing
                // row simply skips the update.
                dvHigh.RowFilter = string.Format
                                    ("{0} = '{1}' OR {0}='{2}'"
                                    ,"ItemID"
                                    , "IDC30040"
                                    , "IDC60040");

                if (dvHigh.Count != 0)
                {
                    // The decimal up-down value is turned into text and then converted into the
                    // row's format.
                    dvHigh[0]["Value"] = ValueConvUtility.GetKMValue(nudHighInput.Value.ToString()
                                                                            , dvHigh[0]["Format"].ToString());
                }

                DataView dvLow = new DataView(Program.KMUnit[iTargetUnit[0]].UnitMemory.Tables["CurrentTable"]);

                // The low value uses its own pair of item IDs in the same way as the high value.
                dvLow.RowFilter = string.Format
                                    ("{0} = '{1}' OR {0}='{2}'"
                                    , "ItemID"
                                    , "IDC30042"
                                    , "IDC60042");

                if (dvLow.Count != 0)
                {
                    dvLow[0]["Value"] = ValueConvUtility.GetKMValue(nudLowInput.Value.ToString()
                                                                            , dvLow[0]["Format"].ToString());
                }

                // The write sends the values just placed in CurrentTable, so the three updates
                // above must happen before this call.
                Program.CommManager.ExecInterruptThresholdWrite(iTargetUnit[0]);

                // The error state is checked again after the write. A failure shows an error
                // message and ends without the completion message.
                if (Program.KMUnit[iTargetUnit[0]].AbnormalState.errState != CommunicationConfig.ErrState.None)
                {
                    DispMsg("MEC10043");
                    SetGraphDispControlState(GraphDispState.DispProcessingEnd);
                    return;
                }
                #endregion

                DispMsg(MSG_THRESHOLD_WRITING_END);
                SetGraphDispControlState(GraphDispState.DispProcessingEnd);
            }

            catch (Exception ex)
            {
                // Control state is restored after any unexpected exception so the form is not left
                // in the preparing state.
                ExceptionHandling(ex);
                SetGraphDispControlState(GraphDispState.DispProcessingEnd);
            }
        }
        #endregion

        #region 閾値判定対象ユニット選択時イベント

        private void cmbThresholdUnitNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The label and tooltip are updated only while blnInit is set; otherwise the
                // selection change is ignored.
                if (blnInit)
                {
                    // The label shows the selected value, not the display text, and the tooltip
                    // repeats it.
                    lblThresholdUnitName.Text = cmbThresholdUnitNo.SelectedValue.ToString();

                    ttipUnitSetting.SetToolTip(lblThresholdUnitName, cmbThresholdUnitNo.SelectedValue.ToString());
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        #endregion

        /// <summary>
        /// Moving the high value caps the low input 0.1 below it. Example: high 50.0 gives a low
        /// maximum of 49.9. A NumericUpDown lowers its Value when the Maximum drops below it, so
        /// the low value and its handler can change as a result.
        /// </summary>
        private void nudHighInput_ValueChanged(object sender, EventArgs e)
        {
            //高
            nudLowInput.Maximum = (nudHighInput.Value - 0.1m);

            //高に連動しないように
            if (!blnDispCalc)
            {
                // Recalculation is skipped while blnDispCalc is set, so updates made during a
                // display calculation do not start another CalcThreshold.
                CalcThreshold(false, false);
            }

        }

        /// <summary>
        /// Mirrors the high handler: the high minimum stays 0.1 above the low value. Example: low
        /// 20.0 gives a high minimum of 20.1, so the two inputs can never hold the same value.
        /// </summary>
        private void nudLowInput_ValueChanged(object sender, EventArgs e)
        {
            //高
            nudHighInput.Minimum = (nudLowInput.Value + 0.1m);

            //何もない状態に見えるが、こうしないとコンボボックスからnudHighInputの値の変更がされない
            if (!blnDispCalc)
            {
                CalcThreshold(false, false);
            }
        }

        private void cmbGraphPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The tooltip shows the full page text.
            ttipUnitSetting.SetToolTip(cmbGraphPage, cmbGraphPage.Text);

            // Indexes 0 to 3 each show exactly one of the four charts. Any other index, such as -1
            // when nothing is selected, leaves visibility as it was.
            switch (cmbGraphPage.SelectedIndex)
            {
                //総合電力
                case 0:
                    crtThreshold1.Visible = true;
                    crtThreshold2.Visible = false;
                    crtThreshold3.Visible = false;
                    crtThreshold4.Visible = false;
                    break;
                //任意積算電力
                case 1:
                    crtThreshold1.Visible = false;
                    crtThreshold2.Visible = true;
                    crtThreshold3.Visible = false;
                    crtThreshold4.Visible = false;
                    break;
                //測定値
                case 2:
                    crtThreshold1.Visible = false;
                    crtThreshold2.Visible = false;
                    crtThreshold3.Visible = true;
                    crtThreshold4.Visible = false;
                    break;
                //高周波電流
                case 3:
                    crtThreshold1.Visible = false;
                    crtThreshold2.Visible = false;
                    crtThreshold3.Visible = false;
                    crtThreshold4.Visible = true;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Enter recalculates even when the value did not change, because ValueChanged does not
        /// fire in that case. This path does not check blnDispCalc.
        /// </summary>
        private void nudHighInput_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                CalcThreshold(false, false);
            }
        }

        /// <summary>
        /// All four charts are resized, hidden ones included, so a chart already has the current
        /// size when its page is selected.
        /// </summary>
        private void tpgThresholdSetting_Resize(object sender, EventArgs e)
        {
            crtThreshold_Resize(crtThreshold1);
            crtThreshold_Resize(crtThreshold2);
            crtThreshold_Resize(crtThreshold3);
            crtThreshold_Resize(crtThreshold4);
        }

        /// <summary>
        /// Y軸閾値判定値下値変更時
        /// (低>=高 の時は、低の値を自動で編集する)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nudLowValueY_ValueChanged(object sender, EventArgs e)
        {
            // Changes made while the control is hidden or disabled skip both the correction and
            // the recalculation.
            if (!nudLowValueY.Visible || !nudLowValueY.Enabled)
            {
                return;
            }

            // Low must stay strictly below high. Example: high 10.0 and low set to 10.0 makes low
            // 9.9. That assignment fires this handler again, which passes the check and
            // recalculates, so CalcThreshold runs in both the nested call and the outer call.
            if (nudLowValueY.Value >= nudHighValueY.Value)
            {
                nudLowValueY.Value = nudHighValueY.Value - 0.1m;
            }
            CalcThreshold(false, false);
        }

        private void nudHighValueY_ValueChanged(object sender, EventArgs e)
        {
            if (!nudHighValueY.Visible || !nudHighValueY.Enabled)
            {
                return;
            }

            // Mirror case: high is pushed 0.1 above low. Example: low 5.0 and high set to 4.0
            // makes high 5.1.
            if (nudLowValueY.Value >= nudHighValueY.Value)
            {
                nudHighValueY.Value = nudLowValueY.Value + 0.1m;
            }
            CalcThreshold(false, false);
        }

        /// <summary>
        /// 復旧値リセットタブ初期設定
        /// </summary>
        private void InitResetTab()
        {
            // 画面初期化
            rdoUnit.Checked = true;         // 対象ユニット選択ラジオボタン　を選択済みにする

            // Control enabling is worked out from the current checkbox states with the single-unit
            // radio already selected.
            ChangeResetTargetUnitAreaEnabled();

            // 積算電力チェックボックス
            CheckBox[] checkBoxes = { chkIntegralPower, chkArbitraryIntegralPower, chkMeasureHistory, chkLogData, chkMaxMeasureValue, chkMinMeasureValue };
            // All six reset-item checkboxes start unchecked.
            foreach (CheckBox checkBox in checkBoxes)
            {
                checkBox.Checked = false;
            }
            // 機種形式コンボボックス
            ResourceData[] resourceDatas = LanguageDefineStorage.GetInstance().GetResourceAll("IDC90004");
            // Only the font family comes from the resource; the combo keeps its existing font
            // size.
            cmbEquipmentForm.Font = new Font(resourceDatas[0].Font, cmbEquipmentForm.Font.Size);

            DataTable equipmentFormTable = new DataTable();
            equipmentFormTable.Columns.Add(new DataColumn("SubID", System.Type.GetType("System.String")));
            equipmentFormTable.Columns.Add(new DataColumn("Value", System.Type.GetType("System.String")));

            // A blank first row gives the combo an empty choice, with both SubID and Value empty.
            DataRow row = equipmentFormTable.NewRow();
            row["SubID"] = string.Empty;
            row["Value"] = string.Empty;
            equipmentFormTable.Rows.Add(row);

            foreach (ResourceData data in resourceDatas)
            {
                row = equipmentFormTable.NewRow();
                row["SubID"] = data.SubID;
                row["Value"] = data.Value;
                equipmentFormTable.Rows.Add(row);
            }
            // Items bind with SubID as the value and Value as the text. SelectedIndex -1 leaves
            // nothing selected, so SelectedValue starts as null and the form-dependent lists below
            // come back empty.
            cmbEquipmentForm.DisplayMember = "Value";
            cmbEquipmentForm.ValueMember = "SubID";
            cmbEquipmentForm.DataSource = equipmentFormTable;
            cmbEquipmentForm.SelectedIndex = -1;
        }

        /// <summary>
        /// 復旧値リセットターゲットユニットエリア活性状態変更
        /// </summary>
        private void ChangeResetTargetUnitAreaEnabled()
        {
            // The target-selection controls turn on only when some checkbox is both enabled and
            // checked; a checked but disabled checkbox does not count.
            CheckBox[] WorkCheckBoxes = { chkIntegralPower, chkArbitraryIntegralPower, chkMeasureHistory, chkLogData, chkMaxMeasureValue, chkMinMeasureValue };

            bool blnCheckFlags = false;

            foreach (CheckBox workCheckBox in WorkCheckBoxes)
            {
                if (workCheckBox.Enabled && workCheckBox.Checked)
                {
                    blnCheckFlags = true;
                    break;
                }
            }

            if (blnCheckFlags)
            {
                rdoUnit.Enabled = true;
                rdoGroupUnit.Enabled = true;
                rdoAllUnit.Enabled = true;
                btnReset.Enabled = true;

                // In the enabled case, the radio decides which selector can be used: the
                // unit-number panel, the group combo, or neither for all units. If no radio is
                // checked, both keep their previous enabling.
                if (rdoUnit.Checked)
                {
                    pnlUnitNoCombo.Enabled = true;
                    cmbResetGroup.Enabled = false;
                }
                else if (rdoGroupUnit.Checked)
                {
                    pnlUnitNoCombo.Enabled = false;
                    cmbResetGroup.Enabled = true;
                }
                else if (rdoAllUnit.Checked)
                {
                    pnlUnitNoCombo.Enabled = false;
                    cmbResetGroup.Enabled = false;
                }
            }
            else
            {
                // With nothing chosen for reset, the radios, the reset button and both selectors
                // are all disabled.
                rdoUnit.Enabled = false;
                rdoGroupUnit.Enabled = false;
                rdoAllUnit.Enabled = false;
                btnReset.Enabled = false;
                pnlUnitNoCombo.Enabled = false;
                cmbResetGroup.Enabled = false;
            }
        }

        /// <summary>
        /// 復旧値リセットチェックボックス取得
        /// </summary>
        /// <returns>チェックボックス配列</returns>
        private CheckBox[] GetResetTargetCheckBox()
        {
            // Returns only the checkboxes for items the selected equipment form supports, and an
            // empty array when no form is selected.
            List<CheckBox> checkBoxes = new List<CheckBox>();

            if (cmbEquipmentForm.SelectedValue != null)
            {
                DataView dv = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
                // Sorting on ResetGrouping lets FindRows look up the combo's SubID value. Only the
                // first matching row's ResetItems is used.
                dv.Sort = "ResetGrouping";

                DataRowView[] rows = dv.FindRows(cmbEquipmentForm.SelectedValue.ToString());
                if (rows.Length != 0)
                {
                    // ResetItems is a comma list of keywords. Example: "Integral,Max" yields
                    // chkIntegralPower and chkMaxMeasureValue. Unknown keywords are ignored.
                    string[] resetItems = rows[0]["ResetItems"].ToString().Split(',');

                    foreach (string caseTarget in resetItems)
                    {
                        switch (caseTarget)
                        {
                            case "Integral":
                                checkBoxes.Add(chkIntegralPower);
                                break;
                            case "Arbitrary":
                                checkBoxes.Add(chkArbitraryIntegralPower);
                                break;
                            case "History":
                                checkBoxes.Add(chkMeasureHistory);
                                break;
                            case "Log":
                                checkBoxes.Add(chkLogData);
                                break;
                            case "Max":
                                checkBoxes.Add(chkMaxMeasureValue);
                                break;
                            case "Min":
                                checkBoxes.Add(chkMinMeasureValue);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            return checkBoxes.ToArray();
        }

        /// <summary>
        /// 復旧値リセットターゲットユニット№コンボボックスデータセット
        /// </summary>
        private void SetUnitNoComboBox()
        {
            // All five unit combos get the same list: a blank entry first, then the unit numbers
            // that fit the selected form.
            ComboBox[] WorkUnitNoComboBoxs = { cmbResetUnit1, cmbResetUnit2, cmbResetUnit3, cmbResetUnit4, cmbResetUnit5 };

            string[] equipmentFormUnits = GetEquipmentAllUnits();

            List<string> workUnitNoList = new List<string>();
            // The blank entry lets a combo mean "no unit", and GetResetTargetUnitList skips combos
            // with empty text.
            workUnitNoList.Add(string.Empty);
            workUnitNoList.AddRange(equipmentFormUnits);

            foreach (ComboBox comboBox in WorkUnitNoComboBoxs)
            {
                comboBox.Items.Clear();
                comboBox.Items.AddRange(workUnitNoList.ToArray());
            }
        }

        /// <summary>
        /// 機器に搭載可能なユニット番号を配列にして返却します。
        /// </summary>
        /// <returns>ユニット番号配列</returns>
        private string[] GetEquipmentAllUnits()
        {
            // UNIT_NAME and UNIT_KIND are read as single-row tables in which column i describes
            // unit slot i, so the column's position gives unit number i+1.
            List<string> tmpUnits = new List<string>();

            DataTable dtUnitNames = Program.SettingData.KMInf.Tables["UNIT_NAME"];
            DataTable dtUnitKind = Program.SettingData.KMInf.Tables["UNIT_KIND"];
            DataTable dtKMlineup = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];

            if (cmbEquipmentForm.SelectedValue != null)
            {
                string str_selectedEquipmentForm = cmbEquipmentForm.SelectedValue.ToString();

                // ユニット名テーブルループ
                for (int i = 0; i < dtUnitNames.Columns.Count; i++)
                {
                    // 搭載するユニット名を取得
                    string str_UnitName = dtUnitNames.Rows[0][i].ToString();

                    // ユニット名が取得できた場合のみ処理
                    if (0 < str_UnitName.Length)
                    {
                        // 搭載するユニットのユニット種類を取得
                        string str_UnitKind = dtUnitKind.Rows[0][i].ToString();

                        // 検知品数データよりユニット種と機器形式が合致するデータを取得
                        DataRow[] dr = dtKMlineup.Select(
                            string.Format(
                            "{0}='{1}'"
                            , "No"
                            , str_UnitKind));

                        // 検知品数データをループし、一致する機器形式が存在するか
                        // 一致するものが存在した場合、搭載が可能と判断し、ユニット番号を返却リストへ追加
                        foreach (DataRow row in dr)
                        {
                            // Each lineup row for the slot's unit kind has its ResetGrouping
                            // compared with the selected form's SubID.
                            string tmpCode = row["ResetGrouping"].ToString();

                            if (tmpCode == str_selectedEquipmentForm)
                            {
                                // The unit number comes from the column position, padded to two
                                // digits; column index 4 gives "05". The break adds a slot at most
                                // once even when several lineup rows match.
                                tmpUnits.Add((i + 1).ToString("D2"));
                                break;
                            }
                        }
                    }
                }

            }
            // The array is empty when no form is selected or no slot matches.
            return tmpUnits.ToArray();
        }

        /// <summary>
        /// 復旧値リセットグループコンボボックスデータセット
        /// </summary>
        private void SetGroupComboBox()
        {
            DataTable groupingTable = Program.SettingData.KMInf.Tables["GROUPING"];
            DataTable groupNameTable = Program.SettingData.KMInf.Tables["GROUP_NAME"];

            // The first item is blank so the group combo can be left without a group.
            List<KMListItem> items = new List<KMListItem>();

            // 空要素を追加
            items.Add(new KMListItem(string.Empty, string.Empty));

            // Groups are offered only when the selected form fits at least one unit; otherwise the
            // combo gets only the blank item.
            string[] wk_Units = GetEquipmentAllUnits();

            if (0 < wk_Units.Length)
            {
                DataSet kmInf = Program.SettingData.KMInf;
                DataTable groupingTbl = kmInf.Tables["GROUPING"];

                // GROUPING has one row. Each column is a group whose cell holds comma-separated
                // unit entries, and GROUP_NAME holds the group's display name under the same
                // column name.
                foreach (DataColumn groupingCol in groupingTbl.Columns)
                {
                    bool includedFlags = false;

                    // チェック対象を分解
                    string[] targetUnits = groupingTbl.Rows[0][groupingCol].ToString().Split(',');

                    // An empty cell splits into one empty string, and that group counts as having
                    // no units.
                    if (!(targetUnits.Length == 1 && targetUnits[0] == string.Empty))
                    {
                        foreach (string str_targetUnit in targetUnits)
                        {
                            foreach (string str_unitNo in wk_Units)
                            {
                                // Entries containing '-' are passed over. Other entries count when
                                // they contain one of the two-digit unit numbers as a substring;
                                // entry "03" matches unit "03".
                                if (str_targetUnit.IndexOf('-') == -1)
                                {
                                    if (str_targetUnit.IndexOf(str_unitNo) != -1)
                                    {
                                        includedFlags = true;
                                        break;
                                    }

                                    if (includedFlags)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (includedFlags)
                    {
                        // The item's value is the GROUPING column name and its text is the group
                        // name.
                        KMListItem item = new KMListItem(
                            groupingCol.ColumnName,
                            groupNameTable.Rows[0][groupingCol.ColumnName].ToString());

                        items.Add(item);
                    }
                }
            }

            // The item array binds with COL_NAME_VALUE as the value member and COL_NAME_TEXT as
            // the display member.
            cmbResetGroup.DataSource = items.ToArray();
            cmbResetGroup.ValueMember = COL_NAME_VALUE;
            cmbResetGroup.DisplayMember = COL_NAME_TEXT;
        }

        /// <summary>
        /// 復旧値リセットターゲットユニットリストを取得します
        /// </summary>
        /// <returns>ユニットリスト</returns>
        private int[] GetResetTargetUnitList()
        {
            // Unit numbers are returned in the order found. Repeats, such as the same unit chosen
            // in two combos, are kept.
            List<int> tmpUnits = new List<int>();

            // ユニット指定の場合
            if (rdoUnit.Checked)
            {
                // 逐次編集せず一意 For Eachでループ
                foreach (Control comboBox in pnlUnitNoCombo.Controls)
                {
                    // Each control in the panel is cast to ComboBox. Blank text means the slot is
                    // unused; text such as "05" parses to 5.
                    if (((ComboBox)comboBox).Text.Length != 0)
                    {
                        tmpUnits.Add(int.Parse(((ComboBox)comboBox).Text));
                    }
                }
            }
            // グループ選択の場合
            else if (rdoGroupUnit.Checked)
            {
                // The group combo's Text is used as the GROUPING column name, and that cell's
                // comma list gives the candidate units.
                string[] units = Program.SettingData.KMInf.Tables["GROUPING"].Rows[0][cmbResetGroup.Text].ToString().Split(',');

                DataView dv = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
                dv.Sort = "No";

                foreach (string unit in units)
                {
                    // As in SetGroupComboBox, entries with '-' are passed over. For each other
                    // entry, the unit's kind is looked up in the lineup sorted by No, and the unit
                    // is kept only if that row's ResetGrouping equals the selected form.
                    if (unit.IndexOf('-') == -1)
                    {
                        DataRowView[] drvs = dv.FindRows(Program.KMUnit[Int32.Parse(unit)].UnitKind);

                        if (cmbEquipmentForm.SelectedValue.ToString() == drvs[0]["ResetGrouping"].ToString())
                        {
                            tmpUnits.Add(int.Parse(unit));
                        }
                        
                    }
                }
            }
            // 全ユニットの場合
            else if (rdoAllUnit.Checked)
            {
                // UNIT_KIND columns are named by unit number, so the number is taken from
                // ColumnName and not from the column's position. An empty kind means no unit in
                // that slot.
                DataTable oUnit = Program.SettingData.KMInf.Tables["UNIT_KIND"];

                DataView dv = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
                dv.Sort = "No";

                // ループ順が昇順でない可能性を考慮し、ColumnNameでアクセス                
                foreach (DataColumn col in oUnit.Columns)
                {
                    if (oUnit.Rows[0][col].ToString().Length != 0)
                    {
                        DataRowView[] drvs = dv.FindRows(oUnit.Rows[0][col].ToString());

                        // Same form filter as the group case: a unit is added only when the first
                        // lineup row for its kind matches the selected form.
                        if (cmbEquipmentForm.SelectedValue.ToString() == drvs[0]["ResetGrouping"].ToString())
                        {
                            tmpUnits.Add(Int32.Parse(col.ColumnName));
                        }
                    }
                }
            }

            // The array is empty when no radio is checked or nothing matches.
            return tmpUnits.ToArray();
        }

        #endregion
    }
}
