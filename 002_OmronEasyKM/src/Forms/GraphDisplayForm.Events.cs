/*
 * Event handlers for a three-tab graph form: a daily line chart redrawn by a timer, a monthly bar
 * chart, and an individual point chart built from shared selection state. Most handlers follow one
 * shape: a wait cursor, a guard on that tab's initialized flag (blnTabDaily, blnTabMonthly or
 * blnTabIndividual), an update of the MainForm parent's SelectingInfo (read, change a field,
 * assign back), then a redraw. blnIsProcessing is raised around programmatic combo refills and
 * multi-step updates so handlers that check it ignore the events these raise. Alert monitoring is
 * restarted on load, kept running only while the daily tab is shown, and ended on the other tabs
 * and on closing. The report buttons on the daily and monthly tabs hand their selection to the
 * individual tab by storing it in SelectingInfo, clearing blnTabIndividual and then selecting that
 * tab.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;

using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Alert;

namespace Omron.EasyKM.Forms
{
        /// <summary>
        /// グラフ画面クラス
        /// </summary>
        public partial class GraphDisplayForm : KMFormBase
        {
                #region イベント処理

                /// <summary>
                /// 画面表示イベント
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void frmIntegralPowerConsumption_Load(object sender, EventArgs e)
                {
                        try
                        {
                                // Alert monitoring is ended before its state is reset; the loop
                                // below then waits until the alert thread reports that it is no
                                // longer processing, so the fields are not reset while it is still
                                // running.
                                Program.AlertManager.AlertManagementEnd();

                                // Polls every 100 ms on the UI thread, so the form does not finish
                                // loading or repaint until the alert thread stops; if the flag
                                // never turns false, loading never completes.
                                while (Program.AlertManager.AlertThreadProcessing)
                                {
                                        Thread.Sleep(100);
                                }

                                // Re-reads the flag after the loop; the reset and restart below
                                // run only if it still reads false at this point.
                                if (false == Program.AlertManager.AlertThreadProcessing)
                                {
                                        // Puts the alert manager into a neutral starting state
                                        // (Alarm set to true, and the alert kind, target-value
                                        // state and communication state all None) so nothing left
                                        // from an earlier run is carried into the new monitoring
                                        // session.
                                        Program.AlertManager.Alarm = true;
                                        Program.AlertManager.AlertType = AlertManager.AlertKind.None;
                                        Program.AlertManager.TargetValueSts = AlertManager.TargetValueState.None;
                                        Program.AlertManager.CommSts = AlertManager.CommState.None;

                                        // Restarts monitoring with the freshly reset state;
                                        // tcrlChart_SelectedIndexChanged later ends or restarts it
                                        // as tabs change.
                                        Program.AlertManager.AlertManagementStart();
                                }
                                // The wait cursor is set only after the polling loop, and the
                                // finally block restores the default cursor even if InitForm
                                // throws.
                                Cursor.Current = Cursors.WaitCursor;
                                InitForm();
                                // A 100 ms first interval makes the first tick, and with it the
                                // first daily chart draw, come almost at once;
                                // timRegularMeasurement_Tick later raises the interval to 1000
                                // while communication is busy, or calls SetTimer(true) after
                                // drawing.
                                timRegularMeasurement.Interval = 100;
                                timRegularMeasurement.Enabled = true;
                        }
                        catch (Exception ex)
                        {
                                // A failure in the wait, the alert restart or InitForm is routed
                                // to the shared handler; if it happens before the timer lines, the
                                // timer is not enabled by this method.
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// 閉じる前処理
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void GraphDisplayForm_FormClosing(object sender, FormClosingEventArgs e)
                {
                        try
                        {
                                // The refresh timer is stopped first so no tick redraws the chart
                                // or touches the alert manager while the form is closing.
                                Cursor.Current = Cursors.WaitCursor;
                                // タイマー停止
                                SetTimer(false);
                        }
                        catch (Exception ex)
                        {
                                // Exceptions are reported but the close goes ahead, because
                                // e.Cancel is never set in this handler.
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                // Ending alert monitoring sits in finally so it runs even when
                                // stopping the timer throws.
                                Program.AlertManager.AlertManagementEnd();
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// タイマー制御処理
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void timRegularMeasurement_Tick(object sender, EventArgs e)
                {
                        // Both process states are read once at the start so every branch below
                        // tests the same pair of values.
                        CommunicationConfig.ProcessState measureState = Program.CommManager.MeasureState;
                        CommunicationConfig.ProcessState summaryState = Program.CommManager.SummaryState;

                        // The failed state is entered only when measurement and summary are both
                        // NG; one NG alone falls through. Any pair that is neither both NG nor has
                        // a side Processing, for example one NG and the other in some third state,
                        // reaches SetChartDaily and SetTimer(true) at the end of the method.
                        if (CommunicationConfig.ProcessState.NG == measureState &&
                                CommunicationConfig.ProcessState.NG == summaryState)
                        {
                                // Alert monitoring is ended only if its thread is running, so
                                // repeated failed ticks do not end it again.
                                if (Program.AlertManager.AlertThreadProcessing)
                                {
                                        Program.AlertManager.AlertManagementEnd();
                                }

                                // Every item in the daily page combo has its stored Value reset to
                                // "0"; the displayed item texts are not changed here.
                                foreach (KMListItem listItem in cmbPageNoDaily.Items)
                                {
                                        listItem.Value = "0";
                                }
                                // Returns without calling SetTimer; nothing here disables the
                                // timer, so later ticks keep checking the states at the current
                                // interval.
                                lblAlarmCombo.Visible = false;
                                return;
                        }
                        else if (CommunicationConfig.ProcessState.Processing == measureState ||
                            CommunicationConfig.ProcessState.Processing == summaryState)
                        {
                                //通信中はタイマー移行しない
                                timRegularMeasurement.Interval = 1000;
                                // While either side is Processing the chart is not drawn and ticks
                                // slow to one per second. Example: measure Processing with summary
                                // NG lands here, because the NG test above needs both sides to be
                                // NG.
                                return;
                        }

                        //チャートの描画処理
                        SetChartDaily();

                        //タイマー移行
                        SetTimer(true);
                }

                /// <summary>
                /// タブ切り替え時処理
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void tcrlChart_SelectedIndexChanged(object sender, EventArgs e)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;

                                // Going by the regions, index 0 is the daily line chart, 1 the
                                // monthly bar chart and 2 the individual point chart; any other
                                // index, such as -1 with no tab selected, matches no case and
                                // changes nothing.
                                switch (tcrlChart.SelectedIndex)
                                {
                                        #region ラインチャート
                                        case 0:
                                                // Alert monitoring is started here only if it is not
                                                // already running; the monthly and individual cases
                                                // end it, so it runs only while this tab is shown.
                                                if (false == Program.AlertManager.AlertThreadProcessing)
                                                {
                                                        Program.AlertManager.AlertManagementStart();
                                                }
                                                // The tab's controls are filled only while its
                                                // initialized flag is false; every case in this
                                                // switch calls InitControls with false as its second
                                                // argument.
                                                if (false == blnTabDaily)
                                                {
                                                        //各コントロールのデータセット
                                                        InitControls(CurrentTabIndex.Daily, false);
                                                }
                                                // strGroupUnitNo is cleared before SetGroupUnitNo is
                                                // called with the daily group combo text, so no
                                                // value from the previously shown tab is left in it
                                                // during that call.
                                                strGroupUnitNo = null;
                                                // SelectingInfoをMainFormへ設定
                                                SetGroupUnitNo(cmbGroupNoChartDaily.Text);
                                                // タイマー開始
                                                SetTimer(true);
                                                // SetTimer(true) lets timRegularMeasurement_Tick
                                                // keep redrawing the daily chart; the other two
                                                // cases stop the timer.
                                                break;
                                        #endregion
                                        #region バーチャート
                                        case 1:
                                                // The monthly chart is not redrawn by the timer, so
                                                // both alert monitoring and the timer are stopped
                                                // when this tab is shown.
                                                if (true == Program.AlertManager.AlertThreadProcessing)
                                                {
                                                        Program.AlertManager.AlertManagementEnd();
                                                }

                                                // Same one-time fill as the daily case, keyed by
                                                // blnTabMonthly.
                                                if (false == blnTabMonthly)
                                                {
                                                        // 各コントロールのデータセットをする
                                                        InitControls(CurrentTabIndex.Monthly, false);
                                                }
                                                // As in the daily case, strGroupUnitNo is cleared
                                                // before being set again from the monthly group
                                                // combo.
                                                strGroupUnitNo = null;

                                                // SelectingInfoをMainFormへ設定
                                                SetGroupUnitNo(cmbGroupNoChartMonthly.Text);
                                                // タイマー終了
                                                SetTimer(false);
                                                break;
                                        #endregion
                                        #region ポイントチャート
                                        case 2:
                                                // The individual tab also stops alerts and the
                                                // timer, but unlike the other two cases it neither
                                                // clears strGroupUnitNo nor calls SetGroupUnitNo.
                                                if (true == Program.AlertManager.AlertThreadProcessing)
                                                {
                                                        Program.AlertManager.AlertManagementEnd();
                                                }
                                                // The report buttons clear blnTabIndividual just
                                                // before selecting this tab, which forces this
                                                // InitControls call to run after they have stored
                                                // their values in SelectingInfo.
                                                if (false == blnTabIndividual)
                                                {
                                                        InitControls(CurrentTabIndex.Individual, false);
                                                }
                                                // タイマー終了
                                                SetTimer(false);
                                                break;
                                                #endregion
                                }
                        }
                        catch (Exception ex)
                        {
                                // A failure in any case is reported through the shared handler,
                                // and finally restores the cursor.
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// 年月コンボ変更時
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void cmbMonthly_SelectedIndexChanged(object sender, EventArgs e)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;

                                // Changes are ignored until the monthly tab has been initialized,
                                // so nothing is redrawn before then.
                                if (true != blnTabMonthly)
                                {
                                        return;
                                }

                                // Order matters: the group/unit number is set from the monthly
                                // group combo first, then the page number combo is rebuilt, then
                                // the monthly chart is drawn.
                                SetGroupUnitNo(cmbGroupNoChartMonthly.Text);
                                // チャートのページNoの設定処理
                                blnIsProcessing = true;
                                // blnIsProcessing is true only while SetPageNoCombo runs, so any
                                // handler that checks the flag ignores events raised by the
                                // refill.
                                SetPageNoCombo();
                                blnIsProcessing = false;

                                SetChartMonthly();
                        }

                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// 月報設定 ユニットNoコンボ変更時イベントハンドラー
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void cmbUnitNoMonthly_SelectedIndexChanged(object sender, EventArgs e)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;
                                if (blnTabMonthly == true)
                                {
                                        // The selected unit's SelectedValue becomes both the label
                                        // text and its tooltip; if SelectedValue is null the
                                        // exception goes to ExceptionHandling.
                                        lblUnitNameMonthly.Text = cmbUnitNoMonthly.SelectedValue.ToString();
                                        ttipGraphDisplay.SetToolTip(lblUnitNameMonthly, cmbUnitNoMonthly.SelectedValue.ToString());
                                }
                        }

                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// 表示コンボ変更
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void cmbGroupNoChartMonthly_SelectedIndexChanged(object sender, EventArgs e)
                {

                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;
                                // SelectedIndex is -1 when nothing is selected, in which case
                                // SelectedValue would be unusable, so the whole update is skipped.
                                if (true == blnTabMonthly &&
                                    0 <= cmbGroupNoChartMonthly.SelectedIndex)
                                {
                                        // SelectingInfo is read from the MDI parent, one field is
                                        // changed and the whole value is assigned back; the form
                                        // must be an MDI child of MainForm, or this line throws.
                                        SelectCondition selCondition = ((MainForm)this.MdiParent).SelectingInfo;
                                        selCondition.MonthlyGraph.GroupNo = cmbGroupNoChartMonthly.Text;
                                        ((MainForm)this.MdiParent).SelectingInfo = selCondition;

                                        // ラベル設定
                                        lblGroupNameChartMonthly.Text = cmbGroupNoChartMonthly.SelectedValue.ToString();
                                        ttipGraphDisplay.SetToolTip(lblGroupNameChartMonthly, cmbGroupNoChartMonthly.SelectedValue.ToString());
                                        // When the last entry is chosen, for example index 3 in a
                                        // four-item list, the monthly report group combo is
                                        // blanked; otherwise it copies the chart combo's text. A
                                        // blank report combo makes btnMonthlyReportGroup_Click
                                        // show MSG_MONTHLY_GROUP_BUTTON instead of switching tabs.
                                        if (cmbGroupNoChartMonthly.SelectedIndex == cmbGroupNoChartMonthly.Items.Count - 1)
                                        {
                                                cmbGroupNoMonthly.Text = "";
                                        }
                                        else
                                        {
                                                cmbGroupNoMonthly.Text = cmbGroupNoChartMonthly.Text;
                                        }

                                        // After the labels, the same sequence as
                                        // cmbMonthly_SelectedIndexChanged: group/unit number, page
                                        // combo refill under blnIsProcessing, then the monthly
                                        // chart.
                                        SetGroupUnitNo(cmbGroupNoChartMonthly.Text);
                                        // チャートのページNoの設定処理
                                        blnIsProcessing = true;
                                        SetPageNoCombo();
                                        blnIsProcessing = false;

                                        SetChartMonthly();
                                }
                        }
                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// 月報設定 表示コンボ変更イベントハンドラー
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void cmbGroupNoMonthly_SelectedIndexChanged(object sender, EventArgs e)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;
                                if (blnTabMonthly == true)
                                {
                                        // Only the name label and its tooltip change;
                                        // SelectingInfo and the chart are not touched by this
                                        // combo.
                                        lblGroupNameMonthly.Text = cmbGroupNoMonthly.SelectedValue.ToString();
                                        ttipGraphDisplay.SetToolTip(lblGroupNameMonthly, cmbGroupNoMonthly.SelectedValue.ToString());
                                }
                        }

                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// ポイント分類ボタン(ユニット)クリックイベント
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void btnMonthlyReportUnit_Click(object sender, EventArgs e)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;
                                // An empty unit text stops here with a message and puts focus back
                                // on the combo; nothing is stored and the tab does not change.
                                if (0 == cmbUnitNoMonthly.Text.Length)
                                {
                                        DispMsg(MSG_MONTHLY_UNIT_BUTTON);
                                        cmbUnitNoMonthly.Focus();
                                        return;
                                }

                                // ClearIndividualGraphInfo is called before the fields below are
                                // written, so it cannot undo these assignments.
                                ClearIndividualGraphInfo();

                                // SelectingInfoをMainFormへ設定
                                SelectCondition selCondition = ((MainForm)this.MdiParent).SelectingInfo;
                                // Records a monthly graph for one unit; the date is the month
                                // combo's text as displayed, not a parsed date.
                                selCondition.IndividualGraph.GraphType = SelectCondition.GraphTypeKind.Monthly;
                                selCondition.IndividualGraph.MonitorType = SelectCondition.MonitorTypeKind.Unit;
                                selCondition.IndividualGraph.MeasurePlaceUnit = cmbUnitNoMonthly.Text;
                                selCondition.IndividualGraph.SelectDate = cmbMonthly.Text;
                                ((MainForm)this.MdiParent).SelectingInfo = selCondition;

                                // タブ切替
                                blnTabIndividual = false;
                                // Clearing blnTabIndividual first makes the tab-change handler run
                                // InitControls for the individual tab after these values are
                                // stored.
                                tcrlChart.SelectedTab = this.tpgIndividualGraph;
                        }
                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// ポイント分類ボタン(グループ)クリックイベント
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void btnMonthlyReportGroup_Click(object sender, EventArgs e)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;
                                // Same check as the unit button, but on the monthly report group
                                // combo, which is blank when the last chart group entry is
                                // selected.
                                if (0 == cmbGroupNoMonthly.Text.Length)
                                {
                                        DispMsg(MSG_MONTHLY_GROUP_BUTTON);
                                        cmbGroupNoMonthly.Focus();
                                        return;
                                }

                                // Cleared before the group fields are written, in the same order
                                // as the unit button.
                                ClearIndividualGraphInfo();

                                // SelectingInfoをMainFormへ設定
                                SelectCondition selCondition = ((MainForm)this.MdiParent).SelectingInfo;
                                selCondition.IndividualGraph.GraphType = SelectCondition.GraphTypeKind.Monthly;
                                // Records a group in MeasurePlaceGroup; MeasurePlaceUnit is not
                                // set by this button.
                                selCondition.IndividualGraph.MonitorType = SelectCondition.MonitorTypeKind.Group;
                                selCondition.IndividualGraph.MeasurePlaceGroup = cmbGroupNoMonthly.Text;
                                selCondition.IndividualGraph.SelectDate = cmbMonthly.Text;
                                ((MainForm)this.MdiParent).SelectingInfo = selCondition;

                                // タブ切替
                                blnTabIndividual = false;
                                // As with the unit button, the cleared flag forces the individual
                                // tab to be initialized again on selection.
                                tcrlChart.SelectedTab = this.tpgIndividualGraph;
                        }
                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// データ更新ボタンクリックイベント
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void btnMonthlyReportReflesh_Click(object sender, EventArgs e)
                {
                        // Passes the month combo to AppCommon.SetFileSavePeriod; unlike the other
                        // handlers this one has no try/catch or cursor change, so an exception
                        // from that call is not routed through ExceptionHandling.
                        AppCommon.SetFileSavePeriod(cmbMonthly);
                }

                /// <summary>
                /// 指定日値変更時
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void dtpDailyDate_ValueChanged(object sender, EventArgs e)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;

                                // Skips the redraw before the daily tab is initialized and while
                                // the calendar dropdown is open (blnDtpDailyDate is set in
                                // dtpDailyDate_DropDown), so browsing through dates does not
                                // redraw on each change; dtpDailyDate_CloseUp draws once when the
                                // calendar closes.
                                if (true != blnTabDaily ||
                                    true == blnDtpDailyDate)
                                {
                                        return;
                                }

                                // Date changes made without the dropdown open reach this path and
                                // redraw at once, including the group/unit number and page combo
                                // steps that the close-up path does not repeat.
                                Cursor.Current = Cursors.WaitCursor;
                                SetGroupUnitNo(cmbGroupNoChartDaily.Text);
                                // チャートのページNoの設定処理
                                blnIsProcessing = true;
                                SetPageNoCombo();
                                blnIsProcessing = false;

                                //各コントロールのデータセット
                                SetChartDaily();
                                // The cursor is reset here and again in finally, so it is restored
                                // on both the normal and the failing path.
                                Cursor.Current = Cursors.Default;
                        }
                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// 指定日値変更確定時
                /// CloserUpで表示した日を確定した時か日付(上下)で変更した時発生
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void dtpDailyDate_CloseUp(object sender, EventArgs e)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;
                                // Redraws only if the dropdown had been opened and the date now
                                // differs from the one saved when it opened. Example: opening on
                                // the 10th and picking the 12th redraws once; picking the 10th
                                // again draws nothing.
                                if (blnDtpDailyDate &&
                                DateDtpDailyDate != dtpDailyDate.Value)
                                {
                                        Cursor.Current = Cursors.WaitCursor;
                                        // 各コントロールのデータセットをする
                                        SetChartDaily();
                                        // Saving the new date as the baseline keeps a later
                                        // comparison against the date now shown.
                                        DateDtpDailyDate = dtpDailyDate.Value;
                                        blnDtpDailyDate = false;
                                        Cursor.Current = Cursors.Default;
                                }
                        }
                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                                // The flag is cleared in finally, so dtpDailyDate_ValueChanged
                                // responds again after every close, whether or not a redraw
                                // happened or threw.
                                blnDtpDailyDate = false;
                        }
                }

                /// <summary>
                /// 指定日表示時
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void dtpDailyDate_DropDown(object sender, EventArgs e)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;
                                // Remembers the date shown when the calendar opened, the baseline
                                // dtpDailyDate_CloseUp compares against, and sets the flag that
                                // makes dtpDailyDate_ValueChanged ignore changes until the
                                // calendar closes.
                                DateDtpDailyDate = dtpDailyDate.Value;
                                blnDtpDailyDate = true;
                        }
                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// ユニットコンボ変更時
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void cmbUnitNoDaily_SelectedIndexChanged(object sender, EventArgs e)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;

                                if (true == blnTabDaily)
                                {
                                        // Shows the selected unit's SelectedValue as the daily
                                        // unit label and its tooltip once the daily tab is
                                        // initialized.
                                        lblUnitNameDaily.Text = cmbUnitNoDaily.SelectedValue.ToString();
                                        ttipGraphDisplay.SetToolTip(lblUnitNameDaily, cmbUnitNoDaily.SelectedValue.ToString());
                                }
                        }

                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// 表示グループコンボ変更時
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void cmbGroupNoChartDaily_SelectedIndexChanged(object sender, EventArgs e)
                {

                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;
                                // Mirrors cmbGroupNoChartMonthly_SelectedIndexChanged for the
                                // daily tab: stores DailyGraph.GroupNo, updates the label and
                                // tooltip, syncs the daily report combo, then sets the group/unit
                                // number, rebuilds the page combo and redraws.
                                if (true == blnTabDaily &&
                                    0 <= cmbGroupNoChartDaily.SelectedIndex)
                                {
                                        SelectCondition selCondition = ((MainForm)this.MdiParent).SelectingInfo;
                                        selCondition.DailyGraph.GroupNo = cmbGroupNoChartDaily.Text;
                                        ((MainForm)this.MdiParent).SelectingInfo = selCondition;

                                        // ラベル設定
                                        lblGroupNameChartDaily.Text = cmbGroupNoChartDaily.SelectedValue.ToString();
                                        ttipGraphDisplay.SetToolTip(lblGroupNameChartDaily, cmbGroupNoChartDaily.SelectedValue.ToString());
                                        // Choosing the last entry, such as index 3 of four, blanks
                                        // the daily report group combo, so
                                        // btnDailyReportGroup_Click then shows
                                        // MSG_DAILY_GROUP_BUTTON; any other entry copies the chart
                                        // combo's text.
                                        if (cmbGroupNoChartDaily.SelectedIndex == cmbGroupNoChartDaily.Items.Count - 1)
                                        {
                                                cmbGroupNoDaily.Text = "";
                                        }
                                        else
                                        {
                                                cmbGroupNoDaily.Text = cmbGroupNoChartDaily.Text;
                                        }

                                        // The page combo refill runs under blnIsProcessing before
                                        // the daily chart is drawn, as in the date handler.
                                        SetGroupUnitNo(cmbGroupNoChartDaily.Text);
                                        // チャートのページNoの設定処理
                                        blnIsProcessing = true;
                                        SetPageNoCombo();
                                        blnIsProcessing = false;

                                        SetChartDaily();
                                }
                        }
                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// 日報設定 表示コンボ変更イベントハンドラー
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void cmbGroupNoDaily_SelectedIndexChanged(object sender, EventArgs e)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;
                                if (blnTabDaily == true)
                                {
                                        // Only the daily report group label and tooltip change
                                        // here; no SelectingInfo field is written and nothing is
                                        // redrawn.
                                        lblGroupNameDaily.Text = cmbGroupNoDaily.SelectedValue.ToString();
                                        ttipGraphDisplay.SetToolTip(lblGroupNameDaily, cmbGroupNoDaily.SelectedValue.ToString());
                                }
                        }

                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// 自動更新時間ラジオボタン(時)変更時
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void rdoHour_CheckedChanged(object sender, EventArgs e)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;
                                // CheckedChanged fires on both radio buttons when the choice
                                // moves, once for the one losing the check and once for the one
                                // gaining it; testing Checked means only the newly checked button
                                // stores its scale and redraws, so the chart is drawn once per
                                // switch.
                                if (blnTabDaily == true &&
                                        rdoHour.Checked == true)
                                {
                                        SelectCondition selCondition = ((MainForm)this.MdiParent).SelectingInfo;
                                        // Hour1 is stored in the daily part of SelectingInfo; the
                                        // individual tab keeps its own scale in
                                        // IndividualGraph.Scale.
                                        selCondition.DailyGraph.Scale = SelectCondition.Scalekind.Hour1;
                                        ((MainForm)this.MdiParent).SelectingInfo = selCondition;

                                        SetChartDaily();
                                }
                        }
                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// 自動更新時間ラジオボタン(30分)変更時
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void rdoMinute_CheckedChanged(object sender, EventArgs e)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;
                                // Same pattern as rdoHour_CheckedChanged, storing Min30 instead.
                                if (blnTabDaily == true &&
                                    rdoMinute.Checked == true)
                                {
                                        SelectCondition selCondition = ((MainForm)this.MdiParent).SelectingInfo;
                                        selCondition.DailyGraph.Scale = SelectCondition.Scalekind.Min30;
                                        ((MainForm)this.MdiParent).SelectingInfo = selCondition;

                                        SetChartDaily();
                                }
                        }
                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// 日報設定 ユニット出力ボタンクリック時イベントハンドラー
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void btnDailyReportUnit_Click(object sender, EventArgs e)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;
                                // Without a unit number the button only shows
                                // MSG_DAILY_UNIT_BUTTON and focuses the combo; nothing is stored.
                                if (0 == cmbUnitNoDaily.Text.Length)
                                {
                                        DispMsg(MSG_DAILY_UNIT_BUTTON);
                                        cmbUnitNoDaily.Focus();
                                        return;
                                }

                                ClearIndividualGraphInfo();

                                // SelectingInfoをMainFormへ設定
                                SelectCondition selCondition = ((MainForm)this.MdiParent).SelectingInfo;
                                selCondition.IndividualGraph.GraphType = SelectCondition.GraphTypeKind.Daily;
                                selCondition.IndividualGraph.MonitorType = SelectCondition.MonitorTypeKind.Unit;
                                // The date is copied as the picker's displayed text, not its
                                // DateTime value, so its form follows the picker's display format.
                                selCondition.IndividualGraph.SelectDate = dtpDailyDate.Text;
                                // The scale follows the daily tab's radio buttons: Hour1 when
                                // rdoHour is checked, otherwise Min30, so any state other than
                                // rdoHour checked yields Min30.
                                if (true == rdoHour.Checked)
                                {
                                        selCondition.IndividualGraph.Scale = SelectCondition.Scalekind.Hour1;
                                }
                                else
                                {
                                        selCondition.IndividualGraph.Scale = SelectCondition.Scalekind.Min30;
                                }
                                selCondition.IndividualGraph.MeasurePlaceUnit = cmbUnitNoDaily.Text;
                                ((MainForm)this.MdiParent).SelectingInfo = selCondition;

                                // タブ切替
                                blnTabIndividual = false;
                                // Clearing blnTabIndividual before the tab switch makes the
                                // individual tab be initialized again with the values just stored.
                                tcrlChart.SelectedTab = this.tpgIndividualGraph;
                        }
                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// 日報設定 グループ出力ボタンクリック時イベントハンドラー
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void btnDailyReportGroup_Click(object sender, EventArgs e)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;
                                // Without a group number the button only shows
                                // MSG_DAILY_GROUP_BUTTON and focuses the combo.
                                if (0 == cmbGroupNoDaily.Text.Length)
                                {
                                        DispMsg(MSG_DAILY_GROUP_BUTTON);
                                        cmbGroupNoDaily.Focus();
                                        return;
                                }

                                ClearIndividualGraphInfo();

                                // SelectingInfoをMainFormへ設定
                                SelectCondition selCondition = ((MainForm)this.MdiParent).SelectingInfo;
                                selCondition.IndividualGraph.GraphType = SelectCondition.GraphTypeKind.Daily;
                                selCondition.IndividualGraph.MonitorType = SelectCondition.MonitorTypeKind.Group;
                                // Date and scale are taken exactly as in the unit button: the
                                // picker's text, and Hour1 only when rdoHour is checked.
                                selCondition.IndividualGraph.SelectDate = dtpDailyDate.Text;
                                if (true == rdoHour.Checked)
                                {
                                        selCondition.IndividualGraph.Scale = SelectCondition.Scalekind.Hour1;
                                }
                                else
                                {
                                        selCondition.IndividualGraph.Scale = SelectCondition.Scalekind.Min30;
                                }
                                // The group goes to MeasurePlaceGroup; MeasurePlaceUnit is not set
                                // by this button.
                                selCondition.IndividualGraph.MeasurePlaceGroup = cmbGroupNoDaily.Text;
                                ((MainForm)this.MdiParent).SelectingInfo = selCondition;

                                // タブ切替
                                blnTabIndividual = false;
                                // Same forced re-initialization of the individual tab as the other
                                // report buttons.
                                tcrlChart.SelectedTab = this.tpgIndividualGraph;
                        }
                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// グラフ種別(日報)ラジオボタン変更時
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void rdoDaily_CheckedChanged(object sender, EventArgs e)
                {
                        // Both graph-type buttons route here with their own Checked state; the one
                        // losing its check still runs SetControlVisible, while only the one
                        // gaining it stores the type and redraws.
                        SetIndividualGraphType(rdoDaily.Checked, SelectCondition.GraphTypeKind.Daily);
                }

                /// <summary>
                /// グラフ種別(月報)ラジオボタン変更時
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void rdoMonthly_CheckedChanged(object sender, EventArgs e)
                {
                        SetIndividualGraphType(rdoMonthly.Checked, SelectCondition.GraphTypeKind.Monthly);
                }

                /// <summary>
                /// 日報/月報ラジオボタン変更時
                /// </summary>
                /// <param name="blChecked">チェック状態</param>
                /// <param name="kind">設定値</param>
                private void SetIndividualGraphType(bool blChecked, SelectCondition.GraphTypeKind kind)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;
                                // Nothing happens until the individual tab has been initialized.
                                if (blnTabIndividual == true)
                                {

                                        // チェック状態に関わらず先に設定する
                                        SetControlVisible();
                                        // Only the newly checked button continues, so the chart is
                                        // rebuilt once per switch.
                                        if (blChecked == true)
                                        {
                                                // The line combo is refilled under blnIsProcessing
                                                // so handlers that check the flag, such as
                                                // rdoAccumulatePower_CheckedChanged, ignore any
                                                // events raised during the refill.
                                                blnIsProcessing = true;
                                                SetLineComboBoxItems();
                                                blnIsProcessing = false;

                                                SelectCondition selCondition = ((MainForm)this.MdiParent).SelectingInfo;
                                                selCondition.IndividualGraph.GraphType = kind;
                                                ((MainForm)this.MdiParent).SelectingInfo = selCondition;

                                                // SetChartIndividual's result is kept in ChartData
                                                // and passed straight to SetEnableControl; every
                                                // individual-tab redraw in this file uses this same
                                                // pair.
                                                ChartData = SetChartIndividual();
                                                SetEnableControl(ChartData);
                                        }
                                }
                        }
                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// ユニットラジオボタン変更時
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void rdoUnit_CheckedChanged(object sender, EventArgs e)
                {
                        // Passes the unit button's state on both check and uncheck;
                        // rdoGroup_CheckedChanged, by contrast, calls through only when its button
                        // becomes checked.
                        SetIndividualMonitorType(rdoUnit.Checked, SelectCondition.MonitorTypeKind.Unit);
                }

                /// <summary>
                /// グループラジオボタン変更時
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void rdoGroup_CheckedChanged(object sender, EventArgs e)
                {
                        // Acts only when the group button becomes checked; the unit button's
                        // handler covers the other side of the switch.
                        if (rdoGroup.Checked)
                        {
                                // SetLineUnitUnSelectUnitDispKind is called only when
                                // cmbPlaceGroup holds a group number, and before the monitor type
                                // is stored.
                                if (cmbPlaceGroup.Text.Length != 0)
                                {
                                        SetLineUnitUnSelectUnitDispKind();
                                }
                                SetIndividualMonitorType(rdoGroup.Checked, SelectCondition.MonitorTypeKind.Group);
                        }
                }

                /// <summary>
                /// ユニット/グループラジオボタン変更時
                /// </summary>
                /// <param name="blChecked">チェック状態</param>
                /// <param name="kind">設定値</param>
                private void SetIndividualMonitorType(bool blChecked, SelectCondition.MonitorTypeKind kind)
                {
                        try
                        {
                                // Two setting tables are used: UNIT_KIND, whose first row has a
                                // column per unit number, and the line-up Data table with its No
                                // and Type columns.
                                DataTable dtKmInf = Program.SettingData.KMInf.Tables["UNIT_KIND"];
                                DataTable dtLineUp = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
                                Cursor.Current = Cursors.WaitCursor;
                                if (blnTabIndividual == true)
                                {
                                        // blnIsProcessing stays true through the whole update so
                                        // handlers that check it ignore events from the
                                        // visibility, combo and caption changes below; it is
                                        // cleared on normal exit and in catch.
                                        blnIsProcessing = true;
                                        SetControlVisible();
                                        // The branch follows rdoUnit's actual state, not the kind
                                        // argument, so a call made for the unit button losing its
                                        // check takes the group branch.
                                        if (rdoUnit.Checked)
                                        {
                                                // With no unit number, no lookup is made and neither
                                                // the circuit controls nor the caption change.
                                                if (cmbPlaceUnit.Text.Length != 0)
                                                {
                                                        string kind_value = string.Empty;
                                                        // The unit number is parsed before the lookups; text
                                                        // that is not an integer throws here and the catch
                                                        // clears blnIsProcessing.
                                                        int unitNo = Int32.Parse(cmbPlaceUnit.Text);
                                                        // The unit's kind index is read from the first
                                                        // UNIT_KIND row under the column named by the unit
                                                        // text; the line-up is then filtered to the row
                                                        // whose No equals it and its Type is read. Example:
                                                        // unit "3" whose column holds "5" builds the filter
                                                        // "No = 5". A missing column or no matching row
                                                        // throws and goes to the catch.
                                                        string unitKindIndex = dtKmInf.Rows[0][cmbPlaceUnit.Text].ToString();
                                                        DataView dataView = new DataView(dtLineUp);
                                                        dataView.RowFilter = string.Format("{0} = {1}", dtLineUp.Columns["No"].ColumnName, unitKindIndex);
                                                        kind_value = dataView[0][dtLineUp.Columns["Type"].ColumnName].ToString();

                                                        // Type "0" hides the circuit label, number and combo
                                                        // and fills the bar combo; any other Type shows them
                                                        // and fills the circuit combo for this unit number.
                                                        if (kind_value == "0")
                                                        {
                                                                lblBarCircuitName.Visible = false;
                                                                lblBarCircuitNo.Visible = false;
                                                                cmbBarCircuit.Visible = false;
                                                                SetBarComboBoxItems();
                                                        }
                                                        else
                                                        {
                                                                lblBarCircuitName.Visible = true;
                                                                lblBarCircuitNo.Visible = true;
                                                                cmbBarCircuit.Visible = true;
                                                                SetCircuitComboBoxItems(unitNo, true);
                                                        }

                                                        // The accumulate-power button caption comes from a
                                                        // language resource, variant "0" for a unit and "1"
                                                        // for a group, formatted with the unit or group
                                                        // number as its argument.
                                                        this.rdoAccumulatePower.Text = string.Format(
                                                            LanguageDefineStorage.GetInstance().GetResource(RDO_ACCUMULATE_POWER_FORAMT_ID,
                                                                "0").Value,
                                                                    cmbPlaceUnit.Text);
                                                }
                                        }
                                        else
                                        {
                                                this.rdoAccumulatePower.Text = string.Format(
                                                    LanguageDefineStorage.GetInstance().GetResource(RDO_ACCUMULATE_POWER_FORAMT_ID,
                                                        "1").Value,
                                                            cmbPlaceGroup.Text);

                                                // The group branch fills the bar combo and does not
                                                // change the circuit controls' visibility in this
                                                // method.
                                                SetBarComboBoxItems();
                                        }

                                        // Only a checked button stores the monitor type and
                                        // redraws; an unchecked call still updates the caption and
                                        // combos above.
                                        if (blChecked == true)
                                        {
                                                SelectCondition selCondition = ((MainForm)this.MdiParent).SelectingInfo;
                                                selCondition.IndividualGraph.MonitorType = kind;
                                                ((MainForm)this.MdiParent).SelectingInfo = selCondition;

                                                ChartData = SetChartIndividual();

                                                SetEnableControl(ChartData);
                                        }
                                        blnIsProcessing = false;
                                }
                        }
                        catch (Exception ex)
                        {
                                // Cleared here because an exception skips the normal reset, and
                                // rdoAccumulatePower_CheckedChanged would otherwise keep ignoring
                                // every later event.
                                blnIsProcessing = false;
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// 自動更新時間ラジオボタン(時)変更時イベントハンドラー
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void rdoHourIndividual_CheckedChanged(object sender, EventArgs e)
                {
                        // Each of the three scale buttons passes its own Checked state and scale:
                        // Hour1 here, Min30 and Min1 for the two below.
                        SetIndividualScale(rdoHourIndividual.Checked, SelectCondition.Scalekind.Hour1);
                }

                /// <summary>
                /// 自動更新時間ラジオボタン(30分)変更時イベントハンドラー
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void rdoMinuteIndividual_CheckedChanged(object sender, EventArgs e)
                {
                        // Min30 is stored only when this button is the one becoming checked.
                        SetIndividualScale(rdoMinuteIndividual.Checked, SelectCondition.Scalekind.Min30);
                }

                /// <summary>
                /// 自動更新時間ラジオボタン(定期)変更時
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void rdoRegularIndividual_CheckedChanged(object sender, EventArgs e)
                {
                        // The regular-interval button maps to Min1.
                        SetIndividualScale(rdoRegularIndividual.Checked, SelectCondition.Scalekind.Min1);
                }

                /// <summary>
                /// 自動更新時間ラジオボタン変更時
                /// </summary>
                /// <param name="blChecked">チェック状態</param>
                /// <param name="kind">設定値</param>
                private void SetIndividualScale(bool blChecked, SelectCondition.Scalekind kind)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;
                                if (blnTabIndividual == true)
                                {
                                        // チェック状態に関わらず先に設定する
                                        SetControlVisible();
                                        // As in SetIndividualGraphType, visibility is refreshed
                                        // for both buttons, and only the checked one refills the
                                        // line combo, stores the scale and redraws.
                                        if (blChecked == true)
                                        {
                                                blnIsProcessing = true;
                                                SetLineComboBoxItems();
                                                blnIsProcessing = false;

                                                SelectCondition selCondition = ((MainForm)this.MdiParent).SelectingInfo;
                                                selCondition.IndividualGraph.Scale = kind;
                                                ((MainForm)this.MdiParent).SelectingInfo = selCondition;

                                                ChartData = SetChartIndividual();
                                                SetEnableControl(ChartData);
                                        }
                                }
                        }
                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// 積算電力ラジオボタン/ライン種別ラジオボタン変更時イベントハンドラー
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void rdoAccumulatePower_CheckedChanged(object sender, EventArgs e)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;
                                // Three gates: the individual tab is initialized, no programmatic
                                // update is under way, and the sender is the button becoming
                                // checked. The third means a switch between two buttons sharing
                                // this handler redraws once, not twice.
                                if (blnTabIndividual == true &&
                                    blnIsProcessing != true &&
                                    ((RadioButton)sender).Checked == true)
                                {
                                        // Raised for the rest of the update so events caused by
                                        // SetControlVisible and the redraw do not re-enter this
                                        // handler.
                                        blnIsProcessing = true;
                                        SetControlVisible();
                                        SelectCondition selCondition = ((MainForm)this.MdiParent).SelectingInfo;

                                        // The accumulate-power button needs only its line type;
                                        // any other checked button sharing this handler takes its
                                        // line type and selections from the combos.
                                        if (this.rdoAccumulatePower.Checked)
                                        {
                                                selCondition.IndividualGraph.LineGraph = KMChart.LineChartType.AccumulatePower;
                                                ((MainForm)this.MdiParent).SelectingInfo = selCondition;

                                                ChartData = SetChartIndividual();

                                                SetEnableControl(ChartData);
                                        }
                                        else
                                        {
                                                // Line unit and event number are copied from the
                                                // combos' text; the line type is the integer in the
                                                // selected cmbLine item's Value cast to
                                                // LineChartType, so cmbLine must have a selected
                                                // KMListItem whose Value parses as an integer, or
                                                // the exception reaches the catch.
                                                selCondition.IndividualGraph.LineUnitNo = cmbUnitNameIndividual.Text;
                                                selCondition.IndividualGraph.EventNo = cmbEventNo.Text;
                                                selCondition.IndividualGraph.LineGraph = (KMChart.LineChartType)int.Parse(((KMListItem)cmbLine.SelectedItem).Value);
                                                ((MainForm)this.MdiParent).SelectingInfo = selCondition;

                                                ChartData = SetChartIndividual();

                                                SetEnableControl(ChartData);
                                        }
                                        blnIsProcessing = false;
                                }
                        }
                        catch (Exception ex)
                        {
                                // Cleared because an exception skips the normal reset, which would
                                // leave this handler's own gate closed for good.
                                blnIsProcessing = false;
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }

                /// <summary>
                /// ユニットコンボ変更時
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void cmbPlaceUnit_SelectedIndexChanged(object sender, EventArgs e)
                {
                        try
                        {
                                DataTable dtKmInf = Program.SettingData.KMInf.Tables["UNIT_KIND"];
                                DataTable dtLineUp = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
                                Cursor.Current = Cursors.WaitCursor;
                                // Like the unit branch of SetIndividualMonitorType, but it also
                                // updates the unit label, the group/unit number and the stored
                                // unit, circuit and bar type before redrawing.
                                if (blnTabIndividual == true)
                                {
                                        blnIsProcessing = true;
                                        SetControlVisible();
                                        // These start as empty text and zero and receive values
                                        // only when a unit number is present.
                                        string unitKindIndex = "";
                                        int unitNo = 0;
                                        if (cmbPlaceUnit.Text.Length != 0)
                                        {
                                                string kind_value = string.Empty;
                                                unitNo = int.Parse(cmbPlaceUnit.Text);
                                                // Same kind lookup as in SetIndividualMonitorType:
                                                // UNIT_KIND column by unit text, then the line-up
                                                // row whose No matches, then its Type.
                                                unitKindIndex = dtKmInf.Rows[0][cmbPlaceUnit.Text].ToString();
                                                DataView dataView = new DataView(dtLineUp);
                                                dataView.RowFilter = string.Format("{0} = {1}", dtLineUp.Columns["No"].ColumnName, unitKindIndex);
                                                kind_value = dataView[0][dtLineUp.Columns["Type"].ColumnName].ToString();

                                                if (kind_value == "0")
                                                {
                                                        lblBarCircuitName.Visible = false;
                                                        lblBarCircuitNo.Visible = false;
                                                        cmbBarCircuit.Visible = false;
                                                        SetBarComboBoxItems();
                                                }
                                                else
                                                {
                                                        lblBarCircuitName.Visible = true;
                                                        lblBarCircuitNo.Visible = true;
                                                        cmbBarCircuit.Visible = true;
                                                        SetCircuitComboBoxItems(unitNo, true);
                                                }
                                        }
                                        // チャートのユニットラベル設定
                                        lblUnitName.Text = cmbPlaceUnit.SelectedValue.ToString();
                                        // The label and tooltip are set even when the unit text is
                                        // empty, using the combo's SelectedValue.
                                        ttipGraphDisplay.SetToolTip(lblUnitName, cmbPlaceUnit.SelectedValue.ToString());

                                        // The caption uses resource variant "0" with the unit
                                        // text, even when that text is empty.
                                        this.rdoAccumulatePower.Text = string.Format(
                                            LanguageDefineStorage.GetInstance().GetResource(RDO_ACCUMULATE_POWER_FORAMT_ID,
                                                "0").Value,
                                                    cmbPlaceUnit.Text);

                                        SetGroupUnitNo(cmbPlaceUnit.Text);
                                        {
                                                SelectCondition selCondition = ((MainForm)this.MdiParent).SelectingInfo;
                                                selCondition.IndividualGraph.MeasurePlaceUnit = cmbPlaceUnit.Text;
                                                // CircuitNo is read after the combos above have been
                                                // refilled, and is taken from cmbBarCircuit's text
                                                // whether or not that combo is visible.
                                                selCondition.IndividualGraph.CircuitNo = cmbBarCircuit.Text;
                                                // The bar type is the integer in the selected
                                                // cmbPower item's Value, so cmbPower must have a
                                                // selected KMListItem whose Value parses as an
                                                // integer.
                                                selCondition.IndividualGraph.BarGraph = (KMChart.BarChartType)int.Parse(((KMListItem)cmbPower.SelectedItem).Value);
                                                ((MainForm)this.MdiParent).SelectingInfo = selCondition;

                                                ChartData = SetChartIndividual();

                                                SetEnableControl(ChartData);
                                        }
                                        blnIsProcessing = false;
                                }
                        }
                        catch (Exception ex)
                        {
                                // Cleared on failure for the same reason as in the other
                                // multi-step handlers.
                                blnIsProcessing = false;
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }


                /// <summary>
                /// 比較対象コンボ変更時
                /// </summary>
                /// <param name="sender">イベント発生元</param>
                /// <param name="e">イベント発生時引数</param>
                private void cmbTarget_SelectedIndexChanged(object sender, EventArgs e)
                {
                        try
                        {
                                Cursor.Current = Cursors.WaitCursor;
                                if (blnTabIndividual == true)
                                {
                                        // A change of comparison target only redraws; this handler
                                        // writes no SelectingInfo field and does not raise
                                        // blnIsProcessing.
                                        ChartData = SetChartIndividual();
                                        SetEnableControl(ChartData);
                                }
                        }
                        catch (Exception ex)
                        {
                                ExceptionHandling(ex);
                        }
                        finally
                        {
                                Cursor.Current = Cursors.Default;
                        }
                }
                #endregion
        }
}
