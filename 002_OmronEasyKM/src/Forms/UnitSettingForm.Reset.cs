/*
 * Handles resetting measured values on KM units from the unit setting form. A reset can target up
 * to five chosen units, a group, or all units of the selected model. A click on the reset button
 * validates the target and asks the user to confirm, stopping measurement first if it is running.
 * It then runs an attribute read and sets aside units whose read failed or whose name differs from
 * the line-up table. If any unit remains, a timer is started; its tick sends one reset command for
 * each checked item to the remaining units and shows a combined result. The eight per-click unit
 * lists are the state shared between the click, the tick and the result display, and the tab
 * control stays disabled from the click until the result is shown or the click exits early.
 */
namespace Omron.EasyKM.Forms
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using Omron.EasyKM.Library.Common;
    using Omron.EasyKM.Library.Common.Communications;
    using Omron.EasyKM.Library.Common.Controls;
    using Omron.EasyKM.Library.Common.FileIO;
    using Omron.EasyKM.Library.Common.Forms;
    using Omron.EasyKM.Library.Common.Utility;

    /// <summary>
    /// ユニット設定フォームクラスです。
    /// </summary>
    public partial class UnitSettingForm : KMFormBase
    {
        #region リセット処理実行中の処理
        /// <summary>
        /// リセットデータをチェックする。
        /// </summary>
        /// <returns>チェック結果を示す boolean 値</returns>
        private bool CheckResetData()
        {
            // Holds the non-empty unit texts already seen, so a repeated unit number can be
            // detected.
            List<string> selectedUnits = new List<string>();

            ComboBox[] resetUnitCombos = new ComboBox[] {
                this.cmbResetUnit1,
                this.cmbResetUnit2,
                this.cmbResetUnit3,
                this.cmbResetUnit4,
                this.cmbResetUnit5
            };
            // Only the checked radio button's rule is applied; if no radio button is checked, the
            // method returns true without any check.
            if (this.rdoUnit.Checked)
            {
                foreach (ComboBox cmb in resetUnitCombos)
                {
                    string unit = cmb.Text;
                    // Blank combos are never added to the list, so several blank combos do not
                    // count as duplicates; for example "01", "", "01" fails on the third combo.
                    if (selectedUnits.Contains(unit))
                    {
                        this.DispMsg(MSG_RESET_ERROR_SPECIFICATION_UNIT_SAME); //ユニット番号重複エラ―メッセージ
                        return false;
                    }
                    if (unit.Length > 0)
                    {
                        selectedUnits.Add(cmb.Text);
                    }
                }
                // All five combos blank leaves the list empty, which is reported as nothing
                // selected.
                if (selectedUnits.Count <= 0)
                {
                    this.DispMsg(MSG_RESET_ERROR_SPECIFICATION_UNIT_UNSELECT); //未選択エラ―メッセージ
                    return false;
                }
            }
            else if (this.rdoGroupUnit.Checked)
            {
                if (this.cmbResetGroup.Text.Length == 0)
                {
                    this.DispMsg(MSG_RESET_ERROR_GROUP_UNIT_UNSELECT); //未選択エラ―メッセージ
                    return false;
                }
            }
            else if (this.rdoAllUnit.Checked)
            {
                // An empty result means the selected model has no units, so there is nothing to
                // reset.
                string[] unitNums = this.GetEquipmentAllUnits();
                if (unitNums.Length <= 0)
                {
                    this.DispMsg(MSG_RESET_ERROR_ALL_UNIT_DISAGREEMENT); //設定されている機種のユニットが存在しない場合のエラー
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// リセットを実行する
        /// </summary>
        private void ExecuteReset()
        {
            // Starts from the same target list as the click handler, then drops the units that
            // btnReset_Click recorded as a model mismatch or a failed attribute read, so those
            // lists must be filled before the timer tick.
            int[] targetUnits = this.GetResetTargetUnitList();
            List<int> targetUnitList = new List<int>();
            foreach (int unitNum in targetUnits)
            {
                if (this._difEquipmentUnitList.IndexOf(unitNum) == -1 && this._errorAttributeReadUnitList.IndexOf(unitNum) == -1)
                {
                    targetUnitList.Add(unitNum);
                }
            }

            // One reset command is sent for each checked item, always to the whole filtered unit
            // list, in the order GetResetTargetCheckBox returns the boxes.
            foreach (CheckBox chk in this.GetResetTargetCheckBox())
            {
                if (chk.Checked)
                {
                    //チェック済みの値を文字列として格納
                    SystemConfig.MeasureValResetKind resetKind = SystemConfig.MeasureValResetKind.Integral; //実行処理コマンド種別
                    // The checkbox Tag selects the reset kind; a tag matching no case leaves the
                    // Integral default in place.
                    switch (chk.Tag.ToString())
                    {
                        case INTEGRAL_RESET_CHK_ID:
                            resetKind = SystemConfig.MeasureValResetKind.Integral;
                            break;
                        case ARBITRARY_RESET_CHK_ID:
                            resetKind = SystemConfig.MeasureValResetKind.Arbitrary;
                            break;
                        case HISTORY_RESET_CHK_ID:
                            resetKind = SystemConfig.MeasureValResetKind.History;
                            break;
                        case LOG_RESET_CHK_ID:
                            resetKind = SystemConfig.MeasureValResetKind.Log;
                            break;
                        case MAX_MEASURE_RESET_CHK_ID:
                            resetKind = SystemConfig.MeasureValResetKind.Max;
                            break;
                        case MIN_MEASURE_RESET_CHK_ID:
                            resetKind = SystemConfig.MeasureValResetKind.Min;
                            break;
                    }
                    // After each command, every target unit's error state decides whether that
                    // unit is listed as failed for this item, so one unit can appear in several
                    // error lists.
                    Program.CommManager.ExecInterruptMeasureValReset(targetUnitList.ToArray(), resetKind);
                    foreach (int unitNum in targetUnitList)
                    {
                        if (Program.KMUnit[unitNum].AbnormalState.errState != CommunicationConfig.ErrState.None)
                        {
                            // A tag matching no case sends the Integral command but records no
                            // failure in any list.
                            switch (chk.Tag.ToString())
                            {
                                case INTEGRAL_RESET_CHK_ID:
                                    this._errorIntegralUnitList.Add(unitNum);
                                    break;
                                case ARBITRARY_RESET_CHK_ID:
                                    this._errorArbitraryUnitList.Add(unitNum);
                                    break;
                                case HISTORY_RESET_CHK_ID:
                                    this._errorHistoryUnitList.Add(unitNum);
                                    break;
                                case LOG_RESET_CHK_ID:
                                    this._errorLogUnitList.Add(unitNum);
                                    break;
                                case MAX_MEASURE_RESET_CHK_ID:
                                    this._errorMaxUnitList.Add(unitNum);
                                    break;
                                case MIN_MEASURE_RESET_CHK_ID:
                                    this._errorMinUnitList.Add(unitNum);
                                    break;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// リセット結果を表示する。
        /// 処理が終了したので、 画面障害防止の為、フォームを有効化し、
        /// カーソルを戻す。
        /// </summary>
        private void DispResetResult()
        {
            // An empty list joins to an empty string, and the check on that string below leaves
            // that section out of the message.
            string difUnits = GetJoinUnitString(_difEquipmentUnitList.ToArray());
            string attributeErrorUnits = GetJoinUnitString(_errorAttributeReadUnitList.ToArray());
            string errorIntegral = GetJoinUnitString(_errorIntegralUnitList.ToArray());
            string errorArbitrary = GetJoinUnitString(_errorArbitraryUnitList.ToArray());
            string errorHistory = GetJoinUnitString(_errorHistoryUnitList.ToArray());
            string errorLog = GetJoinUnitString(_errorLogUnitList.ToArray());
            string errorMax = GetJoinUnitString(_errorMaxUnitList.ToArray());
            string errorMin = GetJoinUnitString(_errorMinUnitList.ToArray());
            StringBuilder message = new StringBuilder();
            // Set once any section has been appended, so CHANGING_LINE goes between sections but
            // never before the first one.
            bool errFlg = false;
            if (difUnits.Length != 0)
            {
                message.Append(LanguageDefineStorage.GetInstance().GetMessage(MSG_RESET_DIF_EQUIPMENT, difUnits));
                errFlg = true;
            }
            if (attributeErrorUnits.Length != 0)
            {
                if (errFlg)
                {
                    message.Append(CHANGING_LINE);
                }
                message.Append(LanguageDefineStorage.GetInstance().GetMessage(MSG_RESET_ERROR_EXEC_ATTRIBUTE_READ, attributeErrorUnits));
                errFlg = true;
            }
            if (errorIntegral.Length != 0)
            {
                if (errFlg)
                {
                    message.Append(CHANGING_LINE);
                }
                // Per-item failures share one message id; the checkbox caption names the item and
                // the joined string lists the units.
                message.Append(LanguageDefineStorage.GetInstance().GetMessage(MSG_RESET_ERR0R_EXEC_RESET, 
                    this.chkIntegralPower.Text, errorIntegral));
                errFlg = true;
            }
            if (errorArbitrary.Length != 0)
            {
                if (errFlg)
                {
                    message.Append(CHANGING_LINE);
                }
                message.Append(LanguageDefineStorage.GetInstance().GetMessage(MSG_RESET_ERR0R_EXEC_RESET,
                    this.chkArbitraryIntegralPower.Text, errorArbitrary));
                errFlg = true;
            }
            if (errorHistory.Length != 0)
            {
                if (errFlg)
                {
                    message.Append(CHANGING_LINE);
                }
                message.Append(LanguageDefineStorage.GetInstance().GetMessage(MSG_RESET_ERR0R_EXEC_RESET,
                    this.chkMeasureHistory.Text, errorHistory));
                errFlg = true;
            }
            if (errorLog.Length != 0)
            {
                if (errFlg)
                {
                    message.Append(CHANGING_LINE);
                }
                message.Append(LanguageDefineStorage.GetInstance().GetMessage(MSG_RESET_ERR0R_EXEC_RESET, 
                    this.chkLogData.Text, errorLog));
                errFlg = true;
            }
            if (errorMax.Length != 0)
            {
                if (errFlg)
                {
                    message.Append(CHANGING_LINE);
                }
                message.Append(LanguageDefineStorage.GetInstance().GetMessage(MSG_RESET_ERR0R_EXEC_RESET, 
                    this.chkMaxMeasureValue.Text, errorMax));
                errFlg = true;
            }
            if (errorMin.Length != 0)
            {
                if (errFlg)
                {
                    message.Append(CHANGING_LINE);
                }
                message.Append(LanguageDefineStorage.GetInstance().GetMessage(MSG_RESET_ERR0R_EXEC_RESET, 
                    this.chkMinMeasureValue.Text, errorMin));
                errFlg = true;
            }

            // An empty message means no model mismatch, no attribute read failure and no reset
            // failure.
            if (message.ToString().Length == 0)
            {
                //リセット処理が正常終了の場合
                this.DispMsg(MSG_RESET_NORMAL_END);
            }
            else
            {
                //リセット処理のいずれかでエラーが発生した場合
                this.DispMsg("MEZ99901", message.ToString());
            }
            // Re-enables the form here because btnReset_Click left it disabled while the timer
            // ran.
            this.Cursor = Cursors.Default;
            this.tctrlUnitSetting.Enabled = true;
        }

        /// <summary>
        /// ユニット番号配列からデータ表示用の文字列を生成する。
        /// </summary>
        /// <param name="unitNums">ユニット番号配列</param>
        /// <returns>データ表示用の文字列</returns>
        private string GetJoinUnitString(int[] unitNums)
        {
            // Formats numbers as two digits joined by commas, with a newline before every
            // eleventh, twenty-first and later one; for 1 to 12 the result is "01,...,10," then a
            // newline, then "11,12".
            StringBuilder errUnitConcatenate = new StringBuilder(); //リセットが失敗したユニットを画面表示する際の連結文字列
            int count = 0; //ユニット番号の数をカウント
            foreach (int unitNum in unitNums)
            {
                if (count == 10)
                {
                    errUnitConcatenate.Append("\n");
                    count = 0;
                }
                errUnitConcatenate.Append(unitNum.ToString("D2"));
                errUnitConcatenate.Append(",");
                count++;
            }
            // Only an empty array skips the trim, since setting Length to -1 on an empty builder
            // would throw.
            if (unitNums.Length != 0)
            {
                errUnitConcatenate.Length = errUnitConcatenate.Length - 1;
            }
            return errUnitConcatenate.ToString();
        }
        #endregion

        #region イベントメソッド
        /// <summary>
        /// 各ラジオボタンの状態変更時に発生するイベント
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">代理人クラスのデータ</param>
        private void rdoUnit_CheckedChanged(object sender, EventArgs e)
        {
            // Specific-unit mode enables only the unit combo panel, group mode enables only the
            // group combo, and all-unit mode disables both.
            if (this.rdoUnit.Checked)
            {
                this.pnlUnitNoCombo.Enabled = true;
            }
            else
            {
                this.pnlUnitNoCombo.Enabled = false;
            }

            if (this.rdoGroupUnit.Checked)
            {
                this.cmbResetGroup.Enabled = true;
            }
            else
            {
                this.cmbResetGroup.Enabled = false;
            }
        }

        /// <summary>
        /// 各リセット項目チェックボックスの状態変更時に発生するイベント
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">代理人クラスのデータ</param>
        private void chkResetItems_CheckedChanged(object sender, EventArgs e)
        {
            this.ChangeResetTargetUnitAreaEnabled();
        }

        /// <summary>
        /// 機種コンボボックスの選択変更時に発生するイベント
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">代理人クラスのデータ</param>
        private void cmbEquipmentForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Disables all six item checkboxes, then re-enables only those that
            // GetResetTargetCheckBox returns for the newly selected model.
            this.chkIntegralPower.Enabled = false;
            this.chkArbitraryIntegralPower.Enabled = false;
            this.chkMeasureHistory.Enabled = false;
            this.chkLogData.Enabled = false;
            this.chkMaxMeasureValue.Enabled = false;
            this.chkMinMeasureValue.Enabled = false;
            foreach (CheckBox chk in this.GetResetTargetCheckBox())
            {
                chk.Enabled = true;
            }
            // Unit and group lists are rebuilt before the target area's enabled state is
            // recomputed, so that state reflects the new lists.
            this.SetUnitNoComboBox();
            this.SetGroupComboBox();
            this.ChangeResetTargetUnitAreaEnabled();
        }

        /// <summary>
        /// リセット対象グループコンボボックスの選択変更時に発生するイベント
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">代理人クラスのデータ</param>
        private void cmbResetGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The label shows the selected value rather than the display text, and the tooltip
            // repeats it so the full text can be read when the label is too short.
            this.lblGroupName.Text = this.cmbResetGroup.SelectedValue.ToString();
            this.ttipUnitSetting.SetToolTip(this.lblGroupName, this.cmbResetGroup.SelectedValue.ToString());
        }
        /// <summary>
        /// リセット実行 ボタンがクリックされた時に発生するイベント
        /// </summary>
        /// <param name="sender">System.Object</param>
        /// <param name="e">ＥｖｅｎｔＡｒｇｓ</param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Validation, logging, stopping measurement and confirmation happen here; the reset
            // itself runs later in timReset_Tick.
            try
            {
                //画面障害防止および処理中の状態を明確化するため、
                //このフォームのEnabled属性をfalseにして操作ができないようにし、
                //さらにカーソルを砂時計にする
                this.Cursor = Cursors.WaitCursor;
                this.tctrlUnitSetting.Enabled = false;

                //リセットデータをチェックし問題がある場合、後続処理は行わない。
                if (!this.CheckResetData())
                {
                    this.Cursor = Cursors.Default;
                    this.tctrlUnitSetting.Enabled = true;
                    return;
                }
                // Logged as two-digit numbers each followed by a space; units 3 and 12 give "Unit:
                // 03 12 ".
                int[] unitNums = this.GetResetTargetUnitList();
                StringBuilder unitString = new StringBuilder();
                foreach (int item in unitNums)
                {
                    unitString.Append(string.Format("{0:D2}", item));
                    unitString.Append(" ");
                }
                LogOutput.Ope(string.Format("Unit: {0}", unitString.ToString()));

                // 測定中、 積算中だったら確認メッセージを表示し、 「はい」なら測定停止処理を実施
                if (Program.CommManager.MeasureState != CommunicationConfig.ProcessState.UnProcessing 
                    || Program.CommManager.SummaryState != CommunicationConfig.ProcessState.UnProcessing 
                    || Program.CommManager.InterruptState != CommunicationConfig.ProcessState.UnProcessing)
                {
                    if (this.DispMsg(MSG_RESET_QUESTION_MEASURE_STOP) == DialogResult.No)
                    {
                        //いいえボタン押下時はフォームを有効化す
                        this.Cursor = Cursors.Default;
                        this.tctrlUnitSetting.Enabled = true;
                        return;
                    }
                    ((MainForm)this.ParentForm).MeasureWaitStop();
                }
                //リセット処理を開始するか確認
                DialogResult result = DialogResult.No;
                if (this.rdoUnit.Checked)
                {
                    // Rebuilds the same five combos as CheckResetData to list the chosen units in
                    // the confirmation text.
                    ComboBox[] resetUnitCombos = new ComboBox[] {
                    this.cmbResetUnit1,
                    this.cmbResetUnit2,
                    this.cmbResetUnit3,
                    this.cmbResetUnit4,
                    this.cmbResetUnit5
                 };
                    StringBuilder unitNo = new StringBuilder();
                    foreach (ComboBox cmb in resetUnitCombos)
                    {
                        if (cmb.Text.Length > 0)
                        {
                            unitNo.Append(cmb.Text);
                            unitNo.Append(",");
                        }
                    }
                    // CheckResetData has already required at least one non-empty combo, so there
                    // is always a trailing comma to remove.
                    unitNo.Length = unitNo.Length - 1;
                    result = this.DispMsg(MSG_RESET_QUESTION_SPECIFICATION_UNIT_RESET, unitNo.ToString());
                }
                else if (this.rdoGroupUnit.Checked)
                {
                    result = this.DispMsg(MSG_RESET_QUESTION_GROUP_UNIT_RESET, this.cmbResetGroup.Text);
                }
                else if (this.rdoAllUnit.Checked)
                {
                    result = this.DispMsg(MSG_RESET_QUESTION_ALL_UNIT_RESET);
                }
                if (result == DialogResult.No)
                {
                    //いいえボタン押下時はフォームを有効化
                    this.Cursor = Cursors.Default;
                    this.tctrlUnitSetting.Enabled = true;
                    return;
                }

                // New lists on every click, so results from an earlier reset never carry into this
                // one's tick or result message.
                this._difEquipmentUnitList = new List<int>();
                this._errorAttributeReadUnitList = new List<int>();
                this._errorIntegralUnitList = new List<int>();
                this._errorArbitraryUnitList = new List<int>();
                this._errorHistoryUnitList = new List<int>();
                this._errorLogUnitList = new List<int>();
                this._errorMaxUnitList = new List<int>();
                this._errorMinUnitList = new List<int>();

                //装置情報読み出しを実施
                Program.CommManager.ExecInterruptAttributeRead(unitNums);

                // Sorting on "No" lets FindRows look up the line-up row by the unit's kind; the
                // first matching row's Name is compared with the unit's name.
                DataView dvUnitNo = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
                dvUnitNo.Sort = "No";
                // Counts the units excluded from the reset for either reason; it equals the target
                // count only when no unit is left to reset.
                int errCnt = 0;
                foreach (int unitNum in unitNums)
                {
                    if (Program.KMUnit[unitNum].AbnormalState.errState == CommunicationConfig.ErrState.None)
                    {
                        DataRowView[] drvUpdateTarget = dvUnitNo.FindRows(Program.KMUnit[unitNum].UnitKind);
                        if (Program.KMUnit[unitNum].UnitName != drvUpdateTarget[0]["Name"].ToString())
                        {
                            //機種違い
                            this._difEquipmentUnitList.Add(unitNum);
                            errCnt++;
                        }
                    }
                    else
                    {
                        //ユニット通信エラーの場合
                        this._errorAttributeReadUnitList.Add(unitNum);
                        errCnt++;
                    }
                }
                StringBuilder message;
                // For example, three targets with two mismatches and one read failure give errCnt
                // 3, so only these two sections are shown and the timer is never started.
                if (unitNums.Length == errCnt)
                {
                    string difUnits = this.GetJoinUnitString(this._difEquipmentUnitList.ToArray());
                    string attributeErrorUnits = this.GetJoinUnitString(this._errorAttributeReadUnitList.ToArray());
                    message = new StringBuilder();
                    bool errFlg = false;
                    if (difUnits.Length != 0)
                    {
                        message.Append(LanguageDefineStorage.GetInstance().GetMessage(MSG_RESET_DIF_EQUIPMENT, difUnits));
                        errFlg = true;
                    }
                    if (attributeErrorUnits.Length != 0)
                    {
                        if (errFlg)
                        {
                            message.Append(CHANGING_LINE);
                        }
                        // errFlg is not set here because no section follows this one.
                        message.Append(LanguageDefineStorage.GetInstance().GetMessage(MSG_RESET_ERROR_EXEC_ATTRIBUTE_READ, attributeErrorUnits));
                    }
                    this.DispMsg("MEZ99901", message.ToString());
                    this.Cursor = Cursors.Default;
                    this.tctrlUnitSetting.Enabled = true;
                    return;
                }
                //リセットタイマーを開始する
                this.timReset.Start();
            }
            catch (Exception ex)
            {
                // Any exception in the click flow restores the cursor and re-enables the form, so
                // the user can try again.
                this.ExceptionHandling(ex);
                this.Cursor = Cursors.Default;
                this.tctrlUnitSetting.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// リセットを実行する。 装置情報読み込みの成功後にタイマーから実行される。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">代理人クラスのデータ</param>
        private void timReset_Tick(object sender, EventArgs e)
        {
            // A tick arriving while an earlier tick is still inside ExecuteReset is ignored.
            if (this._resetExecuting)
            {
                return;
            }
            _resetExecuting = true;
            //リセット処理
            try
            {
                this.ExecuteReset();
            }
            catch (Exception ex)
            {
                // On failure the timer is stopped and the flag cleared so a later click can start
                // a new reset; no result message is shown.
                this.timReset.Stop();
                _resetExecuting = false;
                this.ExceptionHandling(ex);
                this.Cursor = Cursors.Default;
                this.tctrlUnitSetting.Enabled = true;
                return;
            }

            //タイマーの停止
            this.timReset.Stop();
            _resetExecuting = false;

            //リセット結果を表示する。
            this.DispResetResult();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when called with disposing true; the base
            // class handles the rest in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
