/*
 * Handles the events of the threshold setting form. The mouse wheel is routed to the scrollable
 * part of whichever tab is open. Tab changes are blocked while communication is busy, while a
 * timed write is waiting, or while a unit-setting page has unsaved edits. The form has two modes.
 * In measurement mode, a series of unit checks leads to a logging request to the communication
 * manager. In display mode, a CSV is read, the unit's state and thresholds are fetched, and the
 * charts are plotted. Several members are shared between handlers: blnInit switches the tab guards
 * on after load, currentTabIndex remembers the page being left, EditFlg tracks unsaved panel
 * edits, and unitNoCsv holds the unit number read from the CSV.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.FileIO;
using static Omron.EasyKM.Library.Common.SystemConfig;
using Omron.EasyKM.Library.Common.Utility;
using Omron.EasyKM.Controls;

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// しきい値設定画面
    /// </summary>
    public partial class UnitSettingForm : KMFormBase
    {
        #region イベント処理

        /// <summary>
        /// スクロールバーの設定
        /// </summary>
        /// <param name="threshold">プロット対象グラフ</param>
        private void AddThresholdScrollBar(KMChart threshold)
        {
            // All settings here apply to ChartAreas[1], so the chart must already hold at least
            // two chart areas. crtThreshold_Resize checks for the same condition before it touches
            // the chart.
            threshold.ChartAreas[1].AxisX.ScrollBar.ButtonStyle = ScrollBarButtonStyles.SmallScroll;    //ボタン
            threshold.ChartAreas[1].AxisX.ScrollBar.IsPositionedInside = false;               //内側
            threshold.ChartAreas[1].AxisX.ScrollBar.BackColor = Color.White;                 //背景色
            threshold.ChartAreas[1].AxisX.ScrollBar.ButtonColor = Color.Silver;              //キー色
            threshold.ChartAreas[1].AxisX.ScrollBar.LineColor = Color.Black;                 //ライン色
            threshold.ChartAreas[1].AxisX.ScrollBar.Enabled = true;
            // The X axis is treated as time in seconds. Setting MinSize and Size both to 300 fixes
            // the visible window at five minutes of data.
            threshold.ChartAreas[1].AxisX.ScaleView.MinSizeType = DateTimeIntervalType.Seconds;
            threshold.ChartAreas[1].AxisX.ScaleView.MinSize = 300;
            threshold.ChartAreas[1].AxisX.ScaleView.SizeType = DateTimeIntervalType.Seconds;
            threshold.ChartAreas[1].AxisX.ScaleView.Size = 300;
            // Each scroll button click moves the view by 10 seconds, so 30 clicks shift it by one
            // full 300-second window.
            threshold.ChartAreas[1].AxisX.ScaleView.SmallScrollMinSizeType = DateTimeIntervalType.Seconds;
            threshold.ChartAreas[1].AxisX.ScaleView.SmallScrollMinSize = 10;
            threshold.ChartAreas[1].AxisX.ScaleView.SmallScrollSizeType = DateTimeIntervalType.Seconds;
            threshold.ChartAreas[1].AxisX.ScaleView.SmallScrollSize = 10;
            //ズーム不可
            threshold.ChartAreas[1].AxisX.ScaleView.Zoomable = false;
        }

        /// <summary>
        /// リサイズ
        /// </summary>
        /// <param name="threshold">リサイズする時系列波形</param>
        private void crtThreshold_Resize(KMChart threshold)
        {
            //初期化完了すみ、すでに時系列波形が作成されている時だけリサイズする
            if ((threshold != null) && (threshold.ChartAreas.Count > 1))
            {
                //波形表示用のパネルの幅にグラフを揃える
                threshold.Height = (this.pnlDisp.Height - 10);
                // Keeps a 10-pixel margin in each direction. For example, an 800x600 panel gives a
                // 790x590 chart.
                threshold.Width = (this.pnlDisp.Width - 10); ;
                //表示されていたら再描画
                if (threshold.Visible)
                {
                    // Control.Update forces an immediate repaint of any invalidated area. Hidden
                    // charts are only resized and are painted when they are next shown.
                    threshold.Update();
                }

            }
        }

        #endregion

        /// <summary>
        /// マウスが動いた
        /// </summary>
        /// <param name="sender">Form</param>
        /// <param name="e">イベント引き数</param>
        public override void Form_MouseWheel(Object sender, MouseEventArgs e)
        {
            // Deltas smaller than one standard notch (120) are ignored, and base.Form_MouseWheel
            // is skipped too. A touchpad delta of 40, for example, returns here without scrolling
            // anything.
            if (Math.Abs(e.Delta) < 120)
            {
                return;
            }

            // The target depends on the selected tab: page 0 scrolls the time setting control,
            // page 5 scrolls the logging grid, page 6 does nothing, and any other page scrolls its
            // machine panel.
            int page = this.tctrlUnitSetting.SelectedIndex;

            switch (page)
            {
                case 0:
                    this.timeSettingControl1.SetUnitPanelScrollPosition(e.Delta);
                    break;
                case 5:
                    if (dgvLoggingData.Visible)
                    {
                        // Integer division turns the delta into whole rows. A delta of 240 (wheel
                        // up) gives 2, which moves the first visible row up by two. A delta of
                        // -120 gives -1, which moves it down by one.
                        int moveRow = e.Delta / 120;
                        // The new first row must stay within 0 to RowCount-1. An out-of-range move
                        // is dropped rather than clamped. For example, with the first row at 1 and
                        // a delta of 240, the target is -1, so nothing scrolls.
                        if ((0 <= (dgvLoggingData.FirstDisplayedScrollingRowIndex + -moveRow))
                        && ((dgvLoggingData.FirstDisplayedScrollingRowIndex + -moveRow) < dgvLoggingData.RowCount))
                        {
                            dgvLoggingData.FirstDisplayedScrollingRowIndex += -moveRow;
                        }
                    }
                    break;
                case 6:
                    break;
                default:
                    TabPage tPage = this.tctrlUnitSetting.TabPages[page];

                    foreach (Control ctrl in tPage.Controls)
                    {
                        // Matches on the exact runtime type name, so a subclass with a different
                        // name would not be found. Only the first matching panel on the page is
                        // scrolled.
                        if (ctrl.GetType().Name == "KMMachinePanel")
                        {
                            ((KMMachinePanel)ctrl).SetItemPanelScrollPosition(e.Delta);
                            break;
                        }
                    }
                    break;
            }
            // Reached for every page once the delta check has passed, including page 6.
            base.Form_MouseWheel(sender, e);
        }

        /// <summary>
        /// フォーム・ロード
        /// </summary>
        /// <param name="sender">Form</param>
        /// <param name="e">イベント引き数</param>
        private void UnitSettingForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Keeps blnInit false while the form is being built, so tctrlUnitSetting_Selecting
                // skips its communication and edit checks during setup. If InitForm or
                // InitThreshold throws, the flag stays false and those checks remain off.
                this.blnInit = false;

                InitForm();
                InitThreshold();

                this.blnInit = true;
                // UpDownのリセット
                this.nudHighInput.Value = new decimal(1, 0, 0, false, 1);
                this.nudLowInput.Value = new decimal(0, 0, 0, false, 1);

                //表示するラベルがあれば初期設定処理
                ttipUnitSetting.SetToolTip(lblGraphPage, lblGraphPage.Text);
                // The tooltips copy the label text as it is at load time. They will not follow
                // later changes to the text unless they are set again.
                ttipUnitSetting.SetToolTip(lblGraphYValue, lblGraphYValue.Text);
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// タブ選択時
        /// </summary>
        /// <param name="sender">Form</param>
        /// <param name="e">イベント引き数</param>
        private void tctrlUnitSetting_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedIndex is -1 when no tab is selected. Skipping that case keeps
            // currentTabIndex on the last real page, which tctrlUnitSetting_Selecting treats as
            // the page being left.
            if (this.tctrlUnitSetting.SelectedIndex != -1)
            {
                //現在選択しているタブ番号の記録
                this.currentTabIndex = this.tctrlUnitSetting.SelectedIndex;
            }
        }

        /// <summary>
        /// フォーム・タブ切り替え
        /// </summary>
        /// <param name="sender">Form</param>
        /// <param name="e">イベント引き数</param>
        private void tctrlUnitSetting_Selecting(object sender, TabControlCancelEventArgs e)
        {
            try
            {
                // Selecting fires before SelectedIndexChanged, so currentTabIndex still points at
                // the page being left. Each check below cancels the switch and leaves the user on
                // that page.
                if (this.blnInit)
                {
                    // 通信処理中
                    if (Program.CommManager.InterruptState != CommunicationConfig.ProcessState.UnProcessing)
                    {
                        // メッセージ表示
                        this.DispMsg("MEC10013");

                        // 表示をキャンセルする
                        e.Cancel = true;
                        // A switch during active communication is cancelled before the timed-write
                        // and edit checks run.
                        return;
                    }

                    // 計測実行待ち中
                    if (((MainForm)this.MdiParent).TimeWriteWaitFlg)
                    {
                        // メッセージ表示
                        this.DispMsg("MEC80008");

                        // 表示をキャンセルする
                        e.Cancel = true;
                        return;
                    }

                    // 変更されている場合、確認メッセージを表示
                    TabPage tPage = (TabPage)tctrlUnitSetting.Controls[this.currentTabIndex];

                    // Only pages tagged "UnitSetting" ask about unsaved edits. Other pages switch
                    // without a prompt even when EditFlg is set.
                    if ((string)tPage.Tag == "UnitSetting")
                    {
                        KMMachinePanel mdMachinePanel = (KMMachinePanel)tPage.Controls[0];
                        if (base.EditFlg)
                        {
                            // Answering No cancels the switch and keeps EditFlg set. Answering Yes
                            // clears the flag so the next switch does not ask again.
                            if (this.DispMsg("MQC10004") == DialogResult.No)
                            {
                                // 表示をキャンセルする
                                e.Cancel = true;
                                return;
                            }
                            base.EditFlg = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 変更された
        /// </summary>
        /// <param name="sender">KMMachinePanel</param>
        /// <param name="e">イベント引き数</param>
        private void kmpParmSets_ControlValueChanged(object sender, System.EventArgs e)
        {
            // Raised by a machine panel when the user edits a value. The flag is read by
            // tctrlUnitSetting_Selecting.
            base.EditFlg = true;
        }

        /// <summary>
        /// 変更キャンセル
        /// </summary>
        /// <param name="sender">KMMachinePanel</param>
        /// <param name="e">イベント引き数</param>
        private void kmpParmSets_ControlValueChangeCancel(object sender, System.EventArgs e)
        {
            // Clears the unsaved-edit state when the panel reports that the change was cancelled.
            base.EditFlg = false;
        }

        /// <summary>
        /// 計測開始ボタン-クリック
        /// </summary>
        /// <param name="sender">Form</param>
        /// <param name="e">イベント引き数</param>
        private void btnThresholdStart_Click(object sender, EventArgs e)
        {
            // Each check below that fails puts the controls back into Unmeasurement and returns,
            // so the form never stays stuck in the preparing state. The checks run in order:
            // input, CSV overwrite, running measurement, communication need, unit state,
            // display-switch capability, connection circuit, and a final confirmation.
            try
            {
                //計測中に入る、入力欄をデータへ反映
                this.SetMeasurementConrolState(MeasureState.PrepareMeasurement);
                
                //入力チェック
                if (this.ThresholdStartInputChk())
                {
                    // ThresholdStartInputChk returns true when the input has an error, which is
                    // why true ends the start.
                    this.SetMeasurementConrolState(MeasureState.Unmeasurement);
                    return;
                }
                //棒グラフ上書きチェック
                DialogResult dialog = new DialogResult();
                // The default is No, so an output file that does not exist skips the overwrite
                // dialog entirely.
                dialog = System.Windows.Forms.DialogResult.No;

                if (File.Exists(this.txtThresholdCsvOutput.Text))
                {
                    //ファイル書込み権限がない時に警告を出す
                    try
                    {
                        // Opening with FileMode.Open and FileAccess.Write tests write permission
                        // without truncating or creating the file. A failure is reported and
                        // logged, and the start stops.
                        FileStream fs = new FileStream(this.txtThresholdCsvOutput.Text, FileMode.Open, FileAccess.Write);
                        fs.Close();
                        fs.Dispose();
                    }
                    catch (Exception ex)
                    {
                        this.DispMsg(MSG_FILE_NOT_WRITE_STATE);
                        LogOutput.Err(ex);
                        this.SetMeasurementConrolState(MeasureState.Unmeasurement);
                        return;
                    }
                    

                    // 棒グラフ計測データCSVファイルを上書き確認ダイアログ
                    dialog = this.DispMsg(MSG_SUPERSCRIPTION_CONFIRMATION);


                    // 「いいえ」ボタン押下
                    if (dialog == System.Windows.Forms.DialogResult.No)
                    {
                        // Declining the overwrite stops the start, and the existing CSV is left
                        // untouched.
                        this.SetMeasurementConrolState(MeasureState.Unmeasurement);
                        return;
                    }
                }
                // Stays No unless the user confirms stopping a running measurement. A Yes here
                // later skips the separate start confirmation.
                DialogResult measuraDialog = DialogResult.No;
                
                // When another measurement is running, the user must agree to stop it first.
                // MeasureWaitStop is called only after that agreement.
                if (((MainForm)this.ParentForm).MeasureCheck())
                {
                    measuraDialog = this.DispMsg("MQC10011");
                    if (measuraDialog == DialogResult.No)
                    {
                        this.SetMeasurementConrolState(MeasureState.Unmeasurement);
                        return;
                    }

                    ((MainForm)this.ParentForm).MeasureWaitStop();
                }
                    // [通信] 計測処理確認
                    int[] iIndex = new int[1];
                    // The unit number comes from the combo box text. Text that is not numeric
                    // throws, which the catch below handles by returning to Unmeasurement.
                    iIndex[0] = (int.Parse(this.cmbThresholdUnitNo.Text));
                    // The && short-circuits, so the communication prompt appears only for units
                    // whose CommNeed is "1".
                    if (Program.KMUnit[iIndex[0]].CommNeed == "1" &&  
                    this.DispMsg(MSG_COMMUNICATION_NEED_CONFIRMATION_MEASURE) == DialogResult.No)
                    {
                        this.SetMeasurementConrolState(MeasureState.Unmeasurement);
                        return;
                    }

                    // 稼働状態チェック
                    Program.CommManager.ExecInterruptAttributeRead(iIndex);
                    // ExecInterruptAttributeRead reports failure through the unit's
                    // AbnormalState.errState rather than by throwing. Every read in this method is
                    // therefore followed by this kind of check.
                    if (Program.KMUnit[iIndex[0]].AbnormalState.errState != CommunicationConfig.ErrState.None)        //異常があった
                    {
                        this.DispMsg(MSG_MAIN_BODY_ATTRIBUTE_FAILURE);
                        this.SetMeasurementConrolState(MeasureState.Unmeasurement);
                        return;
                    }
                    // 表示切替3状態機種チェック
                    DataTable dt=Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
                    // Looks up the unit's model row by its Name column.
                    DataView dv = new DataView(dt);
                    dv.RowFilter = String.Format("{0} = '{1}'", "Name",
                        Program.KMUnit[iIndex[0]].UnitName.ToString());
                    // dv[0] needs at least one matching row; with none, the indexer throws into
                    // the catch. A ThreeState value other than "1" means the model cannot be used
                    // on this screen.
                    if (dv[0]["ThreeState"].ToString() != "1")
                    {
                        this.DispMsg(MSG_EQUIPMENT_FORM_DIFFERENT);
                        this.SetMeasurementConrolState(MeasureState.Unmeasurement);
                        return;
                    }
                    
                    // 接続回路属性の取得
                    Program.CommManager.ExecInterruptApplicationCircuitRead(iIndex);
                    // The connection circuit read is checked the same way as the attribute read.
                    if (Program.KMUnit[iIndex[0]].AbnormalState.errState != CommunicationConfig.ErrState.None)
                    {
                        this.DispMsg(MSG_APPLICATION_CIRCUIT_ACQUISITION_FAILED);
                        this.SetMeasurementConrolState(MeasureState.Unmeasurement);
                        return;
                    }

                    // 計測開始ログダイアログ
                    if (measuraDialog != DialogResult.Yes)
                    {
                        // Shown only when the running-measurement dialog was not answered Yes, so
                        // the user is asked to confirm at most once.
                        dialog = this.DispMsg(MSG_MEASUREMENT_BEGINNING);

                        // 「いいえ」ボタン押下
                        if (dialog == System.Windows.Forms.DialogResult.No)
                        {
                            this.SetMeasurementConrolState(MeasureState.Unmeasurement);
                            return;
                        }
                    }
               
                //計測間隔の取得
                int interval = 0;
                // The interval is in seconds (1, 5, 10, 15 or 30). If no radio button is checked,
                // it stays 0 and is passed on as 0.
                if (this.rdoThreshold1Second.Checked){
                    interval = 1;
                }else if (this.rdoThreshold5Second.Checked){
                    interval = 5;
                }else if (this.rdoThreshold10Second.Checked){
                    interval = 10;
                }else if (this.rdoThreshold15Second.Checked){
                    interval = 15;
                }else if (this.rdoThreshold30Second.Checked) {
                    interval = 30;
                }
                //記録用データグリッド制御
                this.dgvLoggingData.UnitNo = iIndex;
                // The grid is given its unit, unit list, model table, CSV path and display kind
                // before InitializationGrid runs. FilteringUnitNoToGrid then limits the grid to
                // the selected unit.
                this.dgvLoggingData.KMUnit = Program.KMUnit;
                this.dgvLoggingData.KMLineUp = Program.SettingData.KMSeries.KMLineUp;
                this.dgvLoggingData.SetControlState(KMLoggingDataGridView.LoggingGridState.Initialization);
                this.dgvLoggingData.CsvFilePath = this.txtThresholdCsvOutput.Text;
                this.dgvLoggingData.DispKind = LoggingDataGridViewDispKind.ThresholdSetting;
                this.dgvLoggingData.InitializationGrid();
                this.dgvLoggingData.FilteringUnitNoToGrid(this.cmbThresholdUnitNo.Text);
                //割り込みが終わるまでは他画面へ画面移動できない
                ((MainForm)MdiParent).InterruptMsgId = LOGGING_MESSAGE_CANT_MOVE;
                //ロギング開始の割り込み要求をだす、備考ログ記録するのでInterruptオーバーロードで呼び出す
                Program.CommManager.ExecInterruptLoggingStart(interval, iIndex, this, new DelegateFormRequest(MeasurementProcessing));
                // The state becomes Measuring only after the request has been issued. If the
                // request throws, the catch puts the controls back into Unmeasurement.
                this.SetMeasurementConrolState(MeasureState.Measuring);
            }
            catch (Exception ex)
            {
                // Any unexpected failure in the sequence is handled, and the controls return to
                // Unmeasurement.
                ExceptionHandling(ex);
                this.SetMeasurementConrolState(MeasureState.Unmeasurement);
            }
        }
        /// <summary>
        /// 計測終了ボタン-クリック
        /// </summary>
        /// <param name="sender">Form</param>
        /// <param name="e">イベント引き数</param>
        private void btnThresholdEnd_Click(object sender, EventArgs e)
        {
            // The end button is disabled first so it cannot be pressed again while the
            // confirmation is open.
            try
            {
                //計測終了_確認のため押下不可にして処理が終わるまで操作不可に
                this.btnThresholdEnd.Enabled = false;                  
                //計測終了確認ダイアログ
                DialogResult dialog = new DialogResult();
                dialog = System.Windows.Forms.DialogResult.No;
                // The No assignment just above is overwritten at once by the dialog result.
                dialog = this.DispMsg(MSG_MEASUREMENT_END);
                // 「いいえ」ボタン押下
                if (dialog == System.Windows.Forms.DialogResult.No)
                {
                    // Re-enabled only when the user declines. After a Yes, the button stays
                    // disabled in this method.
                    this.btnThresholdEnd.Enabled = true;
                    return;
                }
                //ロギング実行中なら終了の割り込み要求をだす
                if (Program.CommManager.InterruptState == CommunicationConfig.ProcessState.Processing)
                {
                    // The end request is sent only while the manager's interrupt state is
                    // Processing. In any other state, confirming does nothing further here.
                    Program.CommManager.ExecInterruptLoggingEnd();
                }


            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 設定ボタン-クリック
        /// </summary>
        /// <param name="sender">Form</param>
        /// <param name="e">イベント引き数</param>
        private void btnThresholdSetting_Click(object sender, System.EventArgs e)
        {
            // Switches the screen from measurement mode to CSV display mode. The start, end and
            // settings buttons give way to the display button, and the unit number and interval
            // inputs are locked.
            try
            {
                // ボタンの表示切り替え
                this.btnThresholdStart.Visible = false;
                this.btnThresholdEnd.Visible = false;
                this.btnThresholdSetting.Visible = false;
                this.btnThresholdDisplay.Visible = true;

                // ユニット番号の入力不可
                this.cmbThresholdUnitNo.Enabled = false;

                // 計測間隔の非活性
                this.grpThresholdMeasurement.Enabled = false;

                // データグリッドビュー非表示
                this.dgvLoggingData.Visible = false;
                // btnDisplay is the button that reads the CSV and draws the charts in this mode.
                this.btnDisplay.Visible = true;

                // 各ラベル・コンボボックス表示
                this.lblThresholdJudgmentTarget.Visible = true;
                this.cmbThresholdJudgmentTarget.Visible = true;

                this.grpThresholdDisplaySwitch.Visible = true;

                this.lblThresholdCircuit.Visible = true;
                this.lblThresholdCircuitTarget.Visible = true;
                this.lblThreshold100Value.Visible = true;
                this.lblThreshold100ValueTarget.Visible = true;

                this.lblHighInput.Visible = true;
                this.nudHighInput.Visible = true;
                this.lblHighConversionValue.Visible = true;
                this.lblLowInput.Visible = true;
                this.nudLowInput.Visible = true;
                this.lblLowConversionValue.Visible = true;
                // The settings button stays hidden until btnDisplay_Click has read the unit's
                // thresholds.
                this.btnSetting.Visible = false;
                
                // These four labels were shown above and are hidden again here, so the final state
                // keeps them hidden. btnDisplay_Click shows three of them after a successful
                // display.
                this.lblThresholdCircuitTarget.Visible = false;
                this.lblThreshold100ValueTarget.Visible = false;
                this.lblHighConversionValue.Visible = false;
                this.lblLowConversionValue.Visible = false;
                this.lblThresholdCsvOutput.Visible = false;
                // Swaps the CSV label from its output wording to its read wording for display
                // mode.
                this.lblThresholdReadCsv.Visible = true;

                //初期化完了するまでは入力不可(必須項目のためそこを押させない)
                this.cmbThresholdJudgmentTarget.Enabled = false;
                this.chkHysteresis.Enabled = false;
                this.nudHighInput.Enabled = false;
                this.nudLowInput.Enabled = false;
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 表示ボタン-クリック
        /// </summary>
        /// <param name="sender">Form</param>
        /// <param name="e">イベント引き数</param>
        private void btnThresholdDisplay_Click(object sender, System.EventArgs e)
        {
            // Switches back to measurement mode. The start and settings buttons are shown again,
            // and the display mode controls and all four charts are hidden.
            try
            {
                // ボタンの表示切り替え
                this.btnThresholdStart.Visible = true;
                this.btnThresholdEnd.Visible = true;
                this.btnThresholdSetting.Visible = true;
                this.btnThresholdDisplay.Visible = false;

                // ユニット番号入力可能に
                this.cmbThresholdUnitNo.Enabled = true;

                // 計測間隔の活性
                this.grpThresholdMeasurement.Enabled = true;

                // データグリッドビュー表示
                this.dgvLoggingData.Visible = true;
                // The end button was shown just above and is hidden again, so it ends up hidden in
                // measurement mode until a measurement starts.
                this.btnThresholdEnd.Visible = false;
                this.btnDisplay.Visible = false;

                // 各ラベル・コンボボックス非表示
                this.lblThresholdJudgmentTarget.Visible = false;
                this.cmbThresholdJudgmentTarget.Visible = false;

                this.grpThresholdDisplaySwitch.Visible = false;

                this.lblThresholdCircuit.Visible = false;
                this.lblThresholdCircuitTarget.Visible = false;
                this.lblThreshold100Value.Visible = false;
                this.lblThreshold100ValueTarget.Visible = false;

                this.lblHighInput.Visible = false;
                this.nudHighInput.Visible = false;
                this.lblHighConversionValue.Visible = false;
                this.lblLowInput.Visible = false;
                this.nudLowInput.Visible = false;
                this.lblLowConversionValue.Visible = false;
                this.btnSetting.Visible = false;
                // All four charts are hidden together, since btnDisplay_Click decides which of
                // them to show.
                this.crtThreshold1.Visible = false;
                this.crtThreshold2.Visible = false;
                this.crtThreshold3.Visible = false;
                this.crtThreshold4.Visible = false;
                this.lblGraphPage.Visible = false;
                this.cmbGraphPage.Visible = false;
                // Swaps the CSV label back to its output wording.
                this.lblThresholdCsvOutput.Visible = true;
                this.lblThresholdReadCsv.Visible = false;

                //初期表示は全表示とするので閾値付近のデータのみ　フィルタリング
                //されてしまうのを防ぐ、CSV再読み込みしても変更されない
                this.cmbThresholdJudgmentTarget.SelectedIndex = 0;

                //Y値ラベルを表示しない仕様に変更
                this.lblGraphYValue.Visible = false;
                // The Y value and Y range controls are kept hidden in both modes.
                this.lblGraphYRange.Visible = false;
                this.nudHighValueY.Visible = false;
                this.nudLowValueY.Visible = false;                
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 表示ボタン-クリック
        /// </summary>
        /// <param name="sender">Form</param>
        /// <param name="e">イベント引き数</param>
        private void btnDisplay_Click(object sender, System.EventArgs e)
        {
            // The outer try/finally puts the cursor back to the default on every exit, including
            // each early return below.
            try
            {

            // The inner catch handles failures and restores the display state, while the outer
            // finally restores the cursor.
            try
            {
                //計測中確認_重複の場合は警告を出す
                if (((MainForm)this.ParentForm).MeasureCheck())
                {
                    // A running measurement must be stopped before display. If the user declines,
                    // the method returns before the cursor or the control state is changed.
                    if (this.DispMsg("MQC10013") == DialogResult.No)
                    {
                        return;
                    }

                    ((MainForm)this.ParentForm).MeasureWaitStop();
                }

                // The wait cursor stays on through the unit reads and plotting below.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                this.SetGraphDispControlState(GraphDispState.PrepareDisp);
                //入力チェック
                if (this.DisplayInputChk())
                {
                    // Every failure path in this method repeats the same reset: it ends the
                    // display state and disables the judgment target and both threshold inputs.
                    this.SetGraphDispControlState(GraphDispState.DispProcessingEnd);
                    this.cmbThresholdJudgmentTarget.Enabled = false;
                    this.nudHighInput.Enabled = false;
                    this.nudLowInput.Enabled = false;
                    return;
                }
                //CSVファイルを読み込む
                CsvFileReadWriter csvReader = new CsvFileReadWriter(this.txtThresholdCsvOutput.Text);
                // The first CSV line is treated as column titles, so Rows[0] is the first data
                // row.
                csvReader.ExistTitle = true;
                DataSet dataSet = csvReader.ReadAll();

                // The unit number is read from the first column of the first data row. An empty
                // file or a non-numeric value throws into the catch.
                string iUnitIndex = dataSet.Tables[0].Rows[0][0].ToString();
                int[] iIndex = new int[1];
                iIndex[0] = int.Parse(iUnitIndex);

                // [通信] 計測処理確認
                if (Program.KMUnit[iIndex[0]].CommNeed == "1" &&
                this.DispMsg(MSG_COMMUNICATION_NEED_CONFIRMATION_GRAPH_DISP) == DialogResult.No)
                {
                    this.SetGraphDispControlState(GraphDispState.DispProcessingEnd);
                    this.cmbThresholdJudgmentTarget.Enabled = false;
                    this.nudHighInput.Enabled = false;
                    this.nudLowInput.Enabled = false;
                    return;
                }

                // 稼働状態チェック
                Program.CommManager.ExecInterruptAttributeRead(iIndex);
                // Same attribute check as the measurement start, here applied to the unit named in
                // the CSV.
                if (Program.KMUnit[iIndex[0]].AbnormalState.errState != CommunicationConfig.ErrState.None)        //異常があった
                {
                    this.DispMsg(MSG_MAIN_BODY_ATTRIBUTE_FAILURE);
                    this.SetGraphDispControlState(GraphDispState.DispProcessingEnd);
                    this.cmbThresholdJudgmentTarget.Enabled = false;
                    this.nudHighInput.Enabled = false;
                    this.nudLowInput.Enabled = false;
                    return;
                }
                // 表示切替3状態機種チェック
                DataTable dt=Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
                DataView dv = new DataView(dt);
                dv.RowFilter = String.Format("{0} = '{1}'", "Name",
                    Program.KMUnit[iIndex[0]].UnitName.ToString());
                // Rejects units whose model row does not have ThreeState set to "1". If no row
                // matches, dv[0] throws into the catch.
                if (dv[0]["ThreeState"].ToString() != "1")
                {
                    this.DispMsg(MSG_EQUIPMENT_FORM_DIFFERENT);
                    this.SetGraphDispControlState(GraphDispState.DispProcessingEnd);
                    this.cmbThresholdJudgmentTarget.Enabled = false;
                    this.nudHighInput.Enabled = false;
                    this.nudLowInput.Enabled = false;
                    return;
                }
                //割り込みを発生させる
                Program.CommManager.ExecInterruptThreeStateCalcRead(iIndex[0]);
                // Reads the display-switch setting from the unit. Failure is reported through
                // errState, not by an exception.
                if (Program.KMUnit[iIndex[0]].AbnormalState.errState != CommunicationConfig.ErrState.None)        //異常があった
                {
                    this.DispMsg(MSG_PARAM_ACQUISITION_FAILED);
                    this.SetGraphDispControlState(GraphDispState.DispProcessingEnd);
                    this.cmbThresholdJudgmentTarget.Enabled = false;
                    this.nudHighInput.Enabled = false;
                    this.nudLowInput.Enabled = false;
                    return; 
                }
                // The threshold read runs only after the display-switch read has succeeded. Both
                // results are placed in the unit's memory tables.
                Program.CommManager.ExecInterruptThresholdRead(iIndex[0]);
                if (Program.KMUnit[iIndex[0]].AbnormalState.errState != CommunicationConfig.ErrState.None)        //異常があった
                {
                    this.DispMsg(MSG_PARAM_ACQUISITION_FAILED);
                    this.SetGraphDispControlState(GraphDispState.DispProcessingEnd);
                    this.cmbThresholdJudgmentTarget.Enabled = false;
                    this.nudHighInput.Enabled = false;
                    this.nudLowInput.Enabled = false;
                    return; 
                }
                // Stored in a shared field so that other methods of the form can use the unit
                // number taken from the CSV.
                unitNoCsv = iIndex[0].ToString(); //CSVから読み込んだ（圧力制御以外=3つのどっかで使う）

                // Looks for the display-switch value in the unit's CurrentTable under either of
                // two item IDs.
                DataView dvCurrentTable = new DataView(Program.KMUnit[int.Parse(this.unitNoCsv)].UnitMemory.Tables["CurrentTable"]);
                dvCurrentTable.RowFilter = String.Format("{0} = '{1}' OR {0} = '{2}'", "ItemID",
                THREESTATE_RES_ID_WRITE, THREESTATE_RES_ID_WRITE_V2);

                //読み込みが成功したら表示の切り替えを行う
                if (dvCurrentTable.Count != 0)
                {
                    //読み込んだデータから表示切替を判定しラジオボタンを切り替え
                    int iData = int.Parse(ValueConvUtility.GetUIValue(dvCurrentTable[0]["Value"].ToString(), dvCurrentTable[0]["Format"].ToString()));
                    // Maps the unit's value to a combo index: 0 gives 1, 1 gives 2, 2 gives 3, and
                    // 3 gives 0 (show all). For example, a stored 2 selects index 3. Any other
                    // value leaves the current selection unchanged.
                    switch (iData)
                    {
                        case 0:
                            this.cmbThresholdJudgmentTarget.SelectedIndex = 1;
                            break;
                        case 1:
                            this.cmbThresholdJudgmentTarget.SelectedIndex = 2;
                            break;
                        case 2:
                            this.cmbThresholdJudgmentTarget.SelectedIndex = 3;
                            break;
                        case 3:
                            this.cmbThresholdJudgmentTarget.SelectedIndex = 0;
                            break;
                    }
                }
                else
                {
                    //見つからなかったら全表示にする
                    this.cmbThresholdJudgmentTarget.SelectedIndex = 0;
                }

                //グラフ（波形）表示のとき
                this.crtThreshold1.Visible = true;
                // The first chart is shown for the waveform, and the other three are hidden.
                this.crtThreshold2.Visible = false;
                this.crtThreshold3.Visible = false;
                this.crtThreshold4.Visible = false;

                // The inputs are enabled only after every unit check has passed.
                this.cmbThresholdJudgmentTarget.Enabled = true;
                this.chkHysteresis.Enabled = true;
                this.nudHighInput.Enabled = true;
                this.nudLowInput.Enabled = true;

                //描画データをプロット
                SetChart(dataSet.Tables[0]);

                // 入力範囲の設定
                this.nudHighInput.Maximum = 150;
                // The high input ranges from 0.1 to 150 and the low input from 0 to 149.9, so the
                // low maximum sits 0.1 below the high maximum. The ranges are set after plotting
                // and before CalcThreshold runs.
                this.nudHighInput.Minimum = new decimal(1, 0, 0, false, 1);
                this.nudLowInput.Maximum = new decimal(1499, 0, 0, false, 1);
                this.nudLowInput.Minimum = 0;

                //閾値計算
                this.CalcThreshold(true,true);
                //カーソル位置を設定
                SetCursor(dataSet.Tables[0]);

                // 各ボタン入力可能に
                this.btnSetting.Visible = true;
                // Shows the three labels that btnThresholdSetting_Click left hidden, now that the
                // thresholds have been computed.
                this.lblThresholdCircuitTarget.Visible = true;
                this.lblHighConversionValue.Visible = true;
                this.lblLowConversionValue.Visible = true;

                // ユニットIDの設定
                this.cmbThresholdUnitNo.Text = dataSet.Tables[0].Rows[0][0].ToString();

                // Reached only on success. Every failure path returns or catches with the same
                // state reset.
                this.SetGraphDispControlState(GraphDispState.DispProcessingEnd);
            }
            catch (Exception ex)
            {
                // Failures while reading, communicating or plotting are handled here. The
                // threshold inputs keep whatever Enabled state they had when the exception
                // occurred.
                ExceptionHandling(ex);
                this.SetGraphDispControlState(GraphDispState.DispProcessingEnd);
            }
            }
            finally
            {
                // Runs on every exit, including the early return after the running-measurement
                // prompt.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }
    }
}
