/*
 * Handles user input on the monitoring screen's historical trend tab and waveform graph tab,
 * together with form closing, the alarm switch, and screen copy and print. Trend handlers update
 * the current unit, group, circuit or item and then go through ChangeHistricalTrendSelection,
 * which redraws and saves the choice. The date handlers use _dateChgStartFlg so the chart waits
 * until the calendar closes. Auto refresh moves a timer through the CheckNextInterval, WaitRegComm
 * and Execute steps. The waveform tab builds shortUnitList once in InitShortGraph and keeps its
 * choices in MainForm.SelectingInfo. It detaches change handlers while it rebinds combos, so each
 * change draws the graph once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// モニタリングフォーム（イベントハンドラ、波形グラフタブ）
    /// </summary>
    public partial class MonitoringForm : KMFormBase
    {
        #region 画面共通

        /// <summary>
        /// 画面を閉じる前の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MonitoringForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try {
                // 自動更新タイマー停止
                this.timFlashInterval.Stop();
                StopReflesh();
                SaveSelectStatus();
            } catch (Exception ex) {
                ExceptionHandling(ex);
            } finally {
                // The alarm is stopped even if stopping the timers throws, so no sound outlives
                // the screen.
                AlertStop(true);
            }
        }

        /// <summary>
        /// 画面の指定範囲を切り出す
        /// </summary>
        /// <param name="pt">切り出し開始位置（スクリーン座標）</param>
        /// <param name="sz">切り出しサイズ</param>
        /// <returns>切り出した画像</returns>
        private Bitmap CutScreen(Point pt, Size sz)
        {
            // The bitmap has the size sz and is filled by copying the screen pixels at pt.
            // Anything on top of that area, including other windows, ends up in the image.
            Bitmap bmp = new Bitmap(sz.Width, sz.Height);
            Graphics g = Graphics.FromImage(bmp);
            g.CopyFromScreen(pt, new Point(0, 0), bmp.Size);
            g.Dispose();
            // The caller owns the returned bitmap.
            return bmp;
        }

        /// <summary>
        /// 画像を印刷する（印刷ダイアログの後、印刷プレビューを表示する）
        /// </summary>
        /// <param name="bmp">印刷する画像（印刷後に破棄する）</param>
        private void PrintScreen(Bitmap bmp)
        {
            // ptrQueue holds the pages that pd_PrintPage draws. It is cleared first so that only
            // this image prints.
            this.ptrQueue.Clear();
            this.ptrQueue.Add(bmp);

            // 印刷ダイアログ
            PrintDialog dlg = new PrintDialog();
            dlg.UseEXDialog = true;
            dlg.AllowPrintToFile = false;
            dlg.AllowCurrentPage = true;
            dlg.AllowSomePages = true;
            dlg.AllowSelection = false;
            // On Cancel nothing is printed, but the image is still disposed below.
            if (dlg.ShowDialog() == DialogResult.OK) {
                PrintDocument pd = new PrintDocument();
                pd.PrinterSettings = dlg.PrinterSettings;
                pd.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);

                // 印刷プレビュー画面
                PrintPreviewDialog ppd = new PrintPreviewDialog();
                ppd.Document = pd;
                // The preview dialog runs pd_PrintPage for the preview and again if the user
                // prints from it. That is why ptrPage is reset here and after the last page.
                this.ptrPage = 0;
                ppd.ShowDialog();
            }

            // The queued bitmaps are disposed after the dialogs close, whether or not anything was
            // printed.
            foreach (Bitmap item in this.ptrQueue) {
                item.Dispose();
            }
            this.ptrQueue.Clear();
        }

        /// <summary>
        /// 印刷ページの描画
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            // An empty queue gives one blank page instead of an index error.
            if (this.ptrQueue.Count == 0) {
                e.HasMorePages = false;
                return;
            }

            // ptrPage is the index of the next image. It moves forward before drawing, so the end
            // test below compares it with the count.
            Bitmap myimage = this.ptrQueue[this.ptrPage];
            this.ptrPage++;

            // 画像を描画する領域を決める
            Rectangle rect = e.MarginBounds;
            Rectangle rect2 = new Rectangle(rect.Top, e.MarginBounds.Left, e.MarginBounds.Width, e.MarginBounds.Height);

            // 用紙の縦横比に画像を合わせる
            if ((rect2.Width - myimage.Width < rect2.Height - myimage.Height)) {
                // 画像の縦横比を維持したままで、指定する矩形の幅に合うサイズに変換
                double wari = ((double)rect2.Width / (double)myimage.Width);
                // Example with a 650 x 900 margin and an 800 x 600 image: 650 - 800 = -150 is less
                // than 900 - 600 = 300, so the width is kept. The ratio is 0.8125 and the height
                // becomes (int)(600 x 0.8125) = 487.
                rect2.Height = (int)((double)myimage.Height * wari);
            } else {
                // 画像の縦横比を維持したままで、指定する矩形の高さに合うサイズに変換
                double wari = ((double)rect2.Height / (double)myimage.Height);
                // Example with a 400 x 1200 image in the same margin: 250 is not less than -300,
                // so the height is kept. The ratio is 900 / 1200 = 0.75 and the width becomes 300.
                rect2.Width = (int)((double)myimage.Width * wari);
            }

            // The whole source image is scaled into rect2.
            e.Graphics.DrawImage(myimage, rect2, 0, 0, myimage.Width, myimage.Height, GraphicsUnit.Pixel);

            // 印刷するページがなくなったときは終了する
            if (this.ptrQueue.Count == this.ptrPage) {
                // After the last image ptrPage returns to 0, so a second pass from the preview's
                // print button starts again at the first page.
                e.HasMorePages = false;
                this.ptrPage = 0;
            } else {
                e.HasMorePages = true;
            }
        }

        #endregion

        #region 瞬時値タブ

        /// <summary>
        /// 警告音OFFチェック変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAlarm_CheckedChanged(object sender, EventArgs e)
        {
            try {
                // Checked means the alarm sound is off. Monitoring is suspended here with
                // AlertStop(false), while closing the form calls AlertStop(true).
                if (this.chkAlarm.Checked) {
                    // 警報監視中断
                    AlertStop(false);
                } else {
                    // 警報監視再開（現在の瞬時値で警報状態を判定し直す）
                    AlertStart(true);
                    UpdateAlertStatus();
                }
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        #endregion

        #region 履歴トレンドタブ

        /// <summary>
        /// 履歴トレンドの選択変更を反映する
        /// （タブ表示済みならグラフを再表示し、選択状態をMainFormへ保存する）
        /// </summary>
        private void ChangeHistricalTrendSelection()
        {
            // Before the tab's first activation the chart is drawn by ActivateHistricalTab.
            if (!this.bInitActiveHistrical) {
                ShowHistricalTrendChart();
            }
            // Saving depends only on blnInit and does not depend on whether the chart was redrawn
            // above.
            if (this.blnInit) {
                SetHistricalTrendSettingInfo();
            }
        }

        /// <summary>
        /// モニタ種別（ユニット）変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoUnit_CheckedChanged(object sender, EventArgs e)
        {
            try {
                // Both radio buttons raise the event on a switch; only the one turned on acts.
                if (!this.rdoUnit.Checked) {
                    return;
                }
                // The unit controls are shown and the group controls hidden. The circuit label and
                // combo are left to SelectHistricalTrendUnit for the chosen unit.
                lblUnitNo.Visible = true;
                cmbUnitNo.Visible = true;
                lblUnitName.Visible = true;
                lblGroupNoHistrical.Visible = false;
                cmbGroupNoHistrical.Visible = false;
                lblGroupNameHistrical.Visible = false;

                // 回路コンボの表示・測定項目の絞り込みはユニットに合わせる
                SelectHistricalTrendUnit(true);
                ChangeHistricalTrendSelection();
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// モニタ種別（グループ）変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdoGroup_CheckedChanged(object sender, EventArgs e)
        {
            try {
                if (!this.rdoGroup.Checked) {
                    return;
                }
                lblUnitNo.Visible = false;
                cmbUnitNo.Visible = false;
                lblUnitName.Visible = false;
                // A visible circuit combo makes UpdateChart read the circuit file, so it is hidden
                // for groups.
                lblCircuitNo.Visible = false;
                cmbCircuitNo.Visible = false;
                lblInputTerminalName.Visible = false;
                lblGroupNoHistrical.Visible = true;
                cmbGroupNoHistrical.Visible = true;
                lblGroupNameHistrical.Visible = true;

                SelectHistricalTrendGroup();
                ChangeHistricalTrendSelection();
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// ユニットNo変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbUnitNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                // A null item, as when nothing is selected, is ignored.
                if (this.cmbUnitNo.SelectedItem == null) {
                    return;
                }
                // The combo is bound to a DataTable, so each item is a DataRowView. The cast below
                // needs the No column to hold an int.
                DataRow unit = ((DataRowView)this.cmbUnitNo.SelectedItem).Row;
                nCurrentHistricalUnit = (int)unit["No"];

                SelectHistricalTrendUnit(true);
                ChangeHistricalTrendSelection();
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 回路No変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbCircuitNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                // Until BindHistricalTrendCircuitNoCombo binds it, the combo holds the designer's
                // plain "1" item, which is not a circuit row.
                DataRowView circuit = this.cmbCircuitNo.SelectedItem as DataRowView;
                if (circuit == null) {
                    return;
                }
                // The terminal name is shown both as the label text and as the label's tooltip.
                nCurrentHistricalCircuit = (int)circuit["No"];
                this.lblInputTerminalName.Text = circuit["Name"].ToString();
                this.ttipMonitoring.SetToolTip(this.lblInputTerminalName, circuit["Name"].ToString());

                ChangeHistricalTrendSelection();
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// グループNo（履歴トレンド）変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbGroupNoHistrical_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                if (this.cmbGroupNoHistrical.SelectedItem == null) {
                    return;
                }
                DataRow group = ((DataRowView)this.cmbGroupNoHistrical.SelectedItem).Row;
                // Same pattern as the unit combo: the No column of the bound row must hold an int.
                nCurrentHistricalGroup = (int)group["No"];

                // グループ名表示・測定項目の絞り込み
                SelectHistricalTrendGroup();
                ChangeHistricalTrendSelection();
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 測定項目変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                if (this.cmbItem.SelectedItem == null) {
                    return;
                }
                DataRow measRow = ((DataRowView)this.cmbItem.SelectedItem).Row;
                // Enum.Parse accepts either the member's name or its number as text. A name that
                // is not a member throws and is reported by ExceptionHandling.
                CurrentHistricalMeasItem = (MeasItem)Enum.Parse(typeof(MeasItem), measRow["No"].ToString());

                ChangeHistricalTrendSelection();
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 対象年月日変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try {
                // While the calendar is open the chart waits for CloseUp, so browsing days does
                // not read a file per click.
                if (this._dateChgStartFlg) {
                    return;
                }
                // Before the tab is first activated nothing is drawn here, just as in
                // ChangeHistricalTrendSelection.
                if (!this.bInitActiveHistrical) {
                    ShowHistricalTrendChart();
                }
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 対象年月日カレンダー表示時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtpDate_DropDown(object sender, EventArgs e)
        {
            // Set while the calendar is open; dtpDate_CloseUp and both arrow buttons clear it.
            this._dateChgStartFlg = true;
        }

        /// <summary>
        /// 対象年月日カレンダー確定時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtpDate_CloseUp(object sender, EventArgs e)
        {
            try {
                this._dateChgStartFlg = false;
                // dtCharDate is the date of the chart on screen; it is redrawn only for a new day.
                if (this.dtCharDate.Date != this.dtpDate.Value.Date) {
                    ShowHistricalTrendChart();
                }
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 前日ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDatePrev_Click(object sender, EventArgs e)
        {
            // A calendar closed without a pick raises no CloseUp under Mono: the arrows end its wait.
            this._dateChgStartFlg = false;
            // 可能なら表示を一日ずらす（ValueChangedで再表示）
            if (this.dtpDate.MinDate.Date <= this.dtpDate.Value.AddDays(-1.0).Date) {
                // When the value is one day after MinDate, one press moves to MinDate and a second
                // press does nothing. The assignment raises ValueChanged, and that handler draws.
                this.dtpDate.Value = this.dtpDate.Value.AddDays(-1.0).Date;
            }
        }

        /// <summary>
        /// 翌日ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDateNext_Click(object sender, EventArgs e)
        {
            this._dateChgStartFlg = false;
            // 可能なら表示を一日ずらす（ValueChangedで再表示）
            if (this.dtpDate.Value.AddDays(1.0).Date <= this.dtpDate.MaxDate.Date) {
                // .Date removes the time of day, so the new value is midnight, and MaxDate bounds
                // the step.
                this.dtpDate.Value = this.dtpDate.Value.AddDays(1.0).Date;
            }
        }

        /// <summary>
        /// 最新表示ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLatest_Click(object sender, EventArgs e)
        {
            try {
                // The selectable range is rebuilt first, so a day that began after the screen
                // opened can be chosen; the date becomes today.
                this.dtpDate.ValueChanged -= new System.EventHandler(this.dtpDate_ValueChanged);
                // ValueChanged is detached during SetFileSavePeriod so that rebuilding the range
                // does not draw the chart; it is drawn once below.
                AppCommon.SetFileSavePeriod(this.dtpDate);
                this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);

                ShowHistricalTrendChart();

                // Without auto refresh the chart keeps the user's scroll position, so the view is
                // moved to the current time here.
                Chart_CrossPotision(true);
                if (this.crHistricalTrend.Visible) {
                    HistricalTrend_AddScrollBar();
                }
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 自動更新チェック変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAutoReflesh_CheckedChanged(object sender, EventArgs e)
        {
            try {
                if (this.chkAutoReflesh.Checked) {
                    StartReflesh();
                } else {
                    StopReflesh();
                }
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 履歴トレンド自動更新用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timHistricalTrendInterval_Tick(object sender, EventArgs e)
        {
            // Each tick moves a three-step state machine forward. Only Execute draws, and each
            // step sets the interval it needs for the next tick.
            switch (this.histricalState) {
                case TimerUpdateState.CheckNextInterval:
                    DateTime dtmNow = DateTime.Now;
                    // Before the due time the timer is set again for exactly the remaining time;
                    // for example, 2.5 s left gives an Interval of 2500.
                    if (dtmNow < this.histricalNextTime) {
                        // 次回更新時刻までの残り時間を設定する
                        int intTick = (int)(this.histricalNextTime - dtmNow).TotalMilliseconds;
                        // A Windows Forms Timer does not accept an Interval below 1, so a
                        // remainder that truncates to 0 ms becomes 1.
                        this.timHistricalTrendInterval.Interval = (intTick == 0) ? 1 : intTick;
                        return;
                    }
                    // Once the due time is reached, the timer checks every second until
                    // communication is idle.
                    this.timHistricalTrendInterval.Interval = 1000;
                    this.histricalState = TimerUpdateState.WaitRegComm;
                    break;

                case TimerUpdateState.WaitRegComm:
                    // The trend reads the summary files, so both the measurement and the summary
                    // writing must have finished.
                    if (Program.CommManager.MeasureState == CommunicationConfig.ProcessState.Processing ||
                        Program.CommManager.SummaryState == CommunicationConfig.ProcessState.Processing) {
                        // While a measurement or a summary is still running, the next check comes
                        // in 100 ms.
                        this.timHistricalTrendInterval.Interval = 100;
                    } else {
                        // Execute runs on the next tick, not on this one.
                        this.histricalState = TimerUpdateState.Execute;
                    }
                    break;

                case TimerUpdateState.Execute:
                    // Redraws and, through StartReflesh, sets the next update time and state.
                    ShowHistricalTrendChart();
                    break;
            }
        }

        /// <summary>
        /// 履歴トレンドタブのサイズ変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tpgHistricalTrend_Resize(object sender, EventArgs e)
        {
            try {
                HistricalTrend_Resize();
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 画面コピーボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            try {
                // An empty file leaves the buttons as they were but hides the chart.
                if (!this.crHistricalTrend.Visible) {
                    DispMsg(MONITORING_RESOURCEID_HISTRICAL_MSG_NOCOPY);
                    return;
                }
                // クリップボードにグラフ表示部分の画像を登録する
                Point ptStart = this.tpgHistricalTrend.Parent.PointToScreen(this.tpgHistricalTrend.Location);
                Size sz = this.tpgHistricalTrend.Size;
                // The full width of the tab page is taken, but the height stops at the bottom of
                // the chart, so controls below it are left out.
                sz.Height = this.crHistricalTrend.Location.Y + this.crHistricalTrend.Height;
                // The clipboard receives what is on screen at this moment, including any window
                // that covers the area.
                Clipboard.SetData(DataFormats.Bitmap, this.CutScreen(ptStart, sz));
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 印刷ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try {
                if (!this.crHistricalTrend.Visible) {
                    DispMsg(MONITORING_RESOURCEID_HISTRICAL_MSG_NOPRINT);
                    return;
                }
                // The image is cut before the print dialog opens, so the dialog is not in it.
                Point ptStart = this.tpgHistricalTrend.Parent.PointToScreen(this.tpgHistricalTrend.Location);
                Size sz = this.tpgHistricalTrend.Size;
                sz.Height = this.crHistricalTrend.Location.Y + this.crHistricalTrend.Height;
                // PrintScreen disposes the bitmap when it is finished with it.
                PrintScreen(this.CutScreen(ptStart, sz));
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        #endregion

        #region 波形グラフタブ

        /// <summary>
        /// 波形グラフタブ初期化（タブ表示時に呼ばれる。初回のみコントロールを作成し、毎回グラフを表示する）
        /// </summary>
        private void InitShortGraph()
        {
            // Controls, date ranges and the unit list are built only on the first activation;
            // later activations go straight to ShowShortGraph.
            if (!this.bInitShortGraph) {
                this.crtShort.InitialControl();
                // The regular file has one row per communication cycle; MONI_CYCLE is in seconds
                // and the chart counts its slots in minutes.
                this.crtShort.MeasureInterval = int.Parse(Program.SettingData.KMNet.Tables["BASE"].Rows[0]["MONI_CYCLE"].ToString()) / 60;

                CollectShortUnit();

                // 対象日付（日：カレンダー、月・年：月コンボ）
                this.dtpShortDate.ValueChanged -= new System.EventHandler(this.dtpShortDate_ValueChanged);
                this.cmbShortDate.SelectedIndexChanged -= new System.EventHandler(this.cmbShortDate_SelectedIndexChanged);
                AppCommon.SetFileSavePeriod(this.dtpShortDate);
                AppCommon.SetFileSavePeriod(this.cmbShortDate);
                this.dtpShortDate.ValueChanged += new System.EventHandler(this.dtpShortDate_ValueChanged);
                this.cmbShortDate.SelectedIndexChanged += new System.EventHandler(this.cmbShortDate_SelectedIndexChanged);

                // 前回選択状態に戻す（初期値は日グラフ）
                ShortGraphCondition condition = ((MainForm)this.MdiParent).SelectingInfo.ShortGraph;
                // The stored type decides which of the three radio buttons is checked and, through
                // SetShortDateControl, which date control is visible.
                this.shortType = condition.GraphType;
                this.rdoShortDay.Checked = (this.shortType == KMShortChart.ShortGprahType.Day);
                this.rdoShortMonth.Checked = (this.shortType == KMShortChart.ShortGprahType.Month);
                this.rdoShortYear.Checked = (this.shortType == KMShortChart.ShortGprahType.Year);
                SetShortDateControl();

                // With no unit to show, every input is disabled and bInitShortGraph is still set.
                // Later activations then neither rebuild the list nor draw, because ShowShortGraph
                // returns early on an empty list.
                if (this.shortUnitList.Count == 0) {
                    // 漏電測定するユニットが1件も無い場合は操作不可
                    this.grpShortGrphType.Enabled = false;
                    this.btnShortDatePrev.Enabled = false;
                    this.btnShortDateNext.Enabled = false;
                    this.dtpShortDate.Enabled = false;
                    this.cmbShortDate.Enabled = false;
                    this.cmbShortUnitNo.Enabled = false;
                    this.cmbShortZctNo.Enabled = false;
                    this.txtShortJudgeBaseValue.Enabled = false;
                    this.btnShortSetting.Enabled = false;
                    this.btnShortLatest.Enabled = false;
                    this.btnShortCopy.Enabled = false;
                    this.btnShortPrint.Enabled = false;
                    this.lblShortUnitName.Text = string.Empty;
                    this.lblShortInputTerminalName.Text = string.Empty;
                    this.bInitShortGraph = true;
                    return;
                }

                // SelectShortUnit picks this ZCT again when the unit still has it.
                if (condition.ZctNo != null) {
                    this.beforeZctNo = condition.ZctNo;
                }
                // A stored unit number that is not in the list falls back to index 0, the first
                // unit.
                int selIndex = 0;
                for (int unitIndex = 0; unitIndex < this.shortUnitList.Count; unitIndex++) {
                    if (this.shortUnitList[unitIndex].UnitNo == condition.UnitNo) {
                        selIndex = unitIndex;
                        break;
                    }
                }
                // The handler is detached while DataSource and SelectedIndex are set, and
                // SelectShortUnit is called directly, so the ZCT combo is built only once.
                this.cmbShortUnitNo.SelectedIndexChanged -= new System.EventHandler(this.cmbShortUnitNo_SelectedIndexChanged);
                this.cmbShortUnitNo.DataSource = this.shortUnitList;
                this.cmbShortUnitNo.DisplayMember = CMB_SHORT_UNIT_NO_DISPLAY_MEMBER;
                this.cmbShortUnitNo.SelectedIndex = selIndex;
                this.cmbShortUnitNo.SelectedIndexChanged += new System.EventHandler(this.cmbShortUnitNo_SelectedIndexChanged);
                SelectShortUnit();

                this.bInitShortGraph = true;
                // 設定ロック中は判定基準値を変更不可
                LockStateChange();
            }
            // Runs on every activation, so coming back to the tab draws the graph again from
            // current data.
            ShowShortGraph();
        }

        /// <summary>
        /// 漏電測定（ZCT）端子を使用しているユニットを収集する
        /// </summary>
        private void CollectShortUnit()
        {
            // The list is rebuilt from the start. A missing UNIT_NAME table leaves it empty, which
            // InitShortGraph handles as no unit to show.
            this.shortUnitList.Clear();
            if (Program.SettingData.KMInf.Tables["UNIT_NAME"] == null) {
                return;
            }

            // UNIT_NAME, OBJECT and UNIT_KIND each hold one row whose columns are the units in
            // order, so column index i belongs to unit i + 1.
            object[] objUnitNames = Program.SettingData.KMInf.Tables["UNIT_NAME"].Rows[0].ItemArray;
            DataRow judgeRow = Program.SettingData.KMInf.Tables[SystemConfig.KMINF_SHORT_JUDGE_VALUE].Rows[0];
            for (int unitIndex = 0; unitIndex < objUnitNames.Length; unitIndex++) {
                int unitNo = unitIndex + 1;
                // Same units as the trend tab: named, measured (OBJECT "1") and of a known kind.
                if (((string)objUnitNames[unitIndex]).Length == 0 ||
                    Program.SettingData.KMInf.Tables["OBJECT"].Rows[0][unitIndex].ToString() != "1" ||
                    string.IsNullOrEmpty(Program.SettingData.KMInf.Tables["UNIT_KIND"].Rows[0][unitIndex].ToString())) {
                    continue;
                }

                DataTable dtZct = AppCommon.GetTerminalList(unitNo, AppCommon.TerminalKind.ZCT, AppCommon.TerminalExtractKind.Effective);
                // Only terminals whose use column is "1" are counted, and a unit without any such
                // terminal is skipped.
                DataRow[] zctUse = dtZct.Select(string.Format("{0}='{1}'", AppCommon.TERMINAL_LIST_COL_USE, "1"));
                if (zctUse.Length == 0) {
                    continue;
                }

                // SHORT_JUDGE_VALUE holds one comma-separated entry per terminal, in terminal order
                // like TERMINAL_NAME; an empty entry means the default value.
                string[] judgeValues = judgeRow[unitNo.ToString("00")].ToString().Split(',');

                DataTable zctInfo = new DataTable();
                zctInfo.Columns.Add(ZCT_TERMINAL_INFO_COL_NO, typeof(string));
                zctInfo.Columns.Add(ZCT_TERMINAL_INFO_COL_NAME, typeof(string));
                zctInfo.Columns.Add(ZCT_TERMINAL_INFO_COL_SHORT_JUDGE_VALUE, typeof(string));
                zctInfo.Columns.Add(ZCT_TERMINAL_INFO_COL_ORDER, typeof(string));
                zctInfo.Columns.Add(ZCT_TERMINAL_INFO_COL_FILE_NO, typeof(string));
                foreach (DataRow zctRow in zctUse) {
                    int order = int.Parse(zctRow[AppCommon.TERMINAL_LIST_COL_ORDER].ToString());
                    // Example: the entry "15,,30" splits into three values. Order 1 gets the empty
                    // middle value, order 4 lies past the end, and both then get the default.
                    string judgeValue = (order < judgeValues.Length) ? judgeValues[order] : string.Empty;
                    if (judgeValue.Length == 0) {
                        judgeValue = SystemConfig.KMINF_SHORT_JUDGE_VALUE_DEFAULT;
                    }

                    DataRow newRow = zctInfo.NewRow();
                    newRow[ZCT_TERMINAL_INFO_COL_NO] = zctRow[AppCommon.TERMINAL_LIST_COL_NO].ToString();
                    newRow[ZCT_TERMINAL_INFO_COL_NAME] = zctRow[AppCommon.TERMINAL_LIST_COL_NAME].ToString();
                    newRow[ZCT_TERMINAL_INFO_COL_SHORT_JUDGE_VALUE] = judgeValue;
                    // The combo shows the terminal order + 1 in two digits, as the circuit combo
                    // of the trend tab does (order 0 gives "01").
                    newRow[ZCT_TERMINAL_INFO_COL_ORDER] = string.Format("{0:D2}", order + 1);
                    // FILE_NO is kept as text and parsed with int.Parse in ShowShortGraph.
                    newRow[ZCT_TERMINAL_INFO_COL_FILE_NO] = zctRow[AppCommon.TERMINAL_LIST_COL_FILE_NO].ToString();
                    zctInfo.Rows.Add(newRow);
                }

                ShortUnitInfo unitInfo = new ShortUnitInfo();
                // UnitNo is two-digit text, the same key btnShortSetting_Click uses for the
                // SHORT_JUDGE_VALUE column.
                unitInfo.UnitNo = unitNo.ToString("00");
                unitInfo.UnitName = (string)objUnitNames[unitIndex];
                unitInfo.ZctInfo = zctInfo;
                this.shortUnitList.Add(unitInfo);
            }
        }

        /// <summary>
        /// 波形グラフ対象ユニットを選択した時の処理（ZCTコンボを作り直す）
        /// </summary>
        private void SelectShortUnit()
        {
            // The cast expects the unit combo to be bound to shortUnitList; this method is reached
            // only after that binding.
            ShortUnitInfo unitInfo = (ShortUnitInfo)this.cmbShortUnitNo.SelectedItem;
            this.lblShortUnitName.Text = unitInfo.UnitName;
            this.ttipMonitoring.SetToolTip(this.lblShortUnitName, unitInfo.UnitName);

            // The ZCT shown before is kept when the new unit has it; otherwise the first one.
            int selIndex = 0;
            for (int zctIndex = 0; zctIndex < unitInfo.ZctInfo.Rows.Count; zctIndex++) {
                // beforeZctNo holds the two-digit order text of the last ZCT shown. Switching
                // units keeps, for example, ZCT "02" selected when the new unit also has it.
                if (unitInfo.ZctInfo.Rows[zctIndex][ZCT_TERMINAL_INFO_COL_ORDER].ToString() == this.beforeZctNo) {
                    selIndex = zctIndex;
                    break;
                }
            }
            this.cmbShortZctNo.SelectedIndexChanged -= new System.EventHandler(this.cmbShortZctNo_SelectedIndexChanged);
            this.cmbShortZctNo.DataSource = unitInfo.ZctInfo;
            this.cmbShortZctNo.DisplayMember = ZCT_TERMINAL_INFO_COL_ORDER;
            this.cmbShortZctNo.SelectedIndex = selIndex;
            this.cmbShortZctNo.SelectedIndexChanged += new System.EventHandler(this.cmbShortZctNo_SelectedIndexChanged);
            // Called directly because the handler was detached; it also updates beforeZctNo for
            // the next unit change.
            SelectShortZct();
        }

        /// <summary>
        /// 波形グラフ対象ZCTを選択した時の処理
        /// </summary>
        private void SelectShortZct()
        {
            DataRowView zct = (DataRowView)this.cmbShortZctNo.SelectedItem;
            this.lblShortInputTerminalName.Text = zct[ZCT_TERMINAL_INFO_COL_NAME].ToString();
            this.ttipMonitoring.SetToolTip(this.lblShortInputTerminalName, zct[ZCT_TERMINAL_INFO_COL_NAME].ToString());
            // The text box shows the judge value of this terminal, which is the default when none
            // was set.
            this.txtShortJudgeBaseValue.Text = zct[ZCT_TERMINAL_INFO_COL_SHORT_JUDGE_VALUE].ToString();
            this.beforeZctNo = zct[ZCT_TERMINAL_INFO_COL_ORDER].ToString();
        }

        /// <summary>
        /// グラフ種別に合わせて対象日付の入力コントロールとラベルを切り替える
        /// </summary>
        private void SetShortDateControl()
        {
            bool isDay = (this.shortType == KMShortChart.ShortGprahType.Day);
            this.dtpShortDate.Visible = isDay;
            this.cmbShortDate.Visible = !isDay;

            // The month and year graphs both take a month: sub ID 1 of the label resource.
            ResourceData res = LanguageDefineStorage.GetInstance().GetResource(ID_SHORT_GRAPH_TARGET_DATE,
                (isDay ? SUB_ID_SHORT_GRAPH_TARGET_DATE_DAY : SUB_ID_SHORT_GRAPH_TARGET_DATE_MONTH).ToString());
            // When the resource has no text, the label keeps its previous font and wording.
            if (res.Value == null) {
                return;
            }
            DataRow appSettings = Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0];
            this.lblShortDate.Font = new Font(res.Font, this.lblShortDate.Font.Size, this.lblShortDate.Font.Style);
            // Single quotes are removed from the formats before they replace the placeholders; in
            // .NET format strings quotes only mark literal text.
            this.lblShortDate.Text = res.Value
                .Replace("$DayFormat", appSettings["DAY_FORMAT"].ToString().Replace("'", ""))
                .Replace("$MonthFormat", appSettings["MONTH_FORMAT"].ToString().Replace("'", ""));
        }

        /// <summary>
        /// 波形グラフの選択情報をMainFormへ設定します。
        /// </summary>
        private void SetShortGraphSettingInfo()
        {
            // The condition is read, changed and assigned back, so MainForm keeps it for the next
            // time this screen opens, and InitShortGraph reads it from there.
            SelectCondition tSelectingInfo = ((MainForm)this.MdiParent).SelectingInfo;
            tSelectingInfo.ShortGraph.GraphType = this.shortType;
            tSelectingInfo.ShortGraph.UnitNo = this.cmbShortUnitNo.Text;
            // ZctNo is the displayed order text, the same value SelectShortUnit compares with
            // through beforeZctNo.
            tSelectingInfo.ShortGraph.ZctNo = this.cmbShortZctNo.Text;
            ((MainForm)this.MdiParent).SelectingInfo = tSelectingInfo;
        }

        /// <summary>
        /// 波形グラフを表示する
        /// </summary>
        private void ShowShortGraph()
        {
            if (this.shortUnitList.Count == 0) {
                return;
            }
            // The wait cursor is reset in the finally block even when a parse or the chart throws.
            this.Cursor = Cursors.WaitCursor;
            try {
                ShortUnitInfo unitInfo = (ShortUnitInfo)this.cmbShortUnitNo.SelectedItem;
                DataRowView zct = (DataRowView)this.cmbShortZctNo.SelectedItem;

                KMShortChart.ShortGraphInfo info = new KMShortChart.ShortGraphInfo();
                info.UnitNo = int.Parse(unitInfo.UnitNo);
                info.UnitName = unitInfo.UnitName;
                info.ZctFileNo = int.Parse(zct[ZCT_TERMINAL_INFO_COL_FILE_NO].ToString());
                info.ZctName = zct[ZCT_TERMINAL_INFO_COL_NAME].ToString();
                // A judge value that is not an integer throws here; btnShortSetting_Click stores
                // only non-negative integers.
                info.ShortJudgeValue = int.Parse(zct[ZCT_TERMINAL_INFO_COL_SHORT_JUDGE_VALUE].ToString());
                info.ShortType = this.shortType;
                if (this.shortType == KMShortChart.ShortGprahType.Day) {
                    info.TargetDate = this.dtpShortDate.Value.Date;
                } else {
                    // The month combo lists months in MONTH_FORMAT (AppCommon.SetFileSavePeriod); the
                    // parsed date is the 1st, where the month and year graphs start.
                    string monthFormat = Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["MONTH_FORMAT"].ToString();
                    // Combo text that does not match MONTH_FORMAT throws a FormatException, which
                    // the calling handler reports.
                    info.TargetDate = DateTime.ParseExact(this.cmbShortDate.Text, monthFormat, CultureInfo.CurrentCulture);
                }

                this.crtShort.GraphInfo = info;
                this.crtShort.ShowGraph();

                // コピー・印刷はデータがある場合のみ
                this.btnShortCopy.Enabled = this.crtShort.DataExists;
                this.btnShortPrint.Enabled = this.crtShort.DataExists;
            } finally {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// グラフ種別（日・月・年）クリック時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShortGraphType_Click(object sender, EventArgs e)
        {
            try {
                // Day is the starting value, so any sender other than the month and year buttons
                // selects the day graph.
                KMShortChart.ShortGprahType type = KMShortChart.ShortGprahType.Day;
                if (sender == this.rdoShortMonth) {
                    type = KMShortChart.ShortGprahType.Month;
                } else if (sender == this.rdoShortYear) {
                    type = KMShortChart.ShortGprahType.Year;
                }
                // Clicking the type already shown changes nothing.
                if (type == this.shortType) {
                    return;
                }
                this.shortType = type;
                SetShortDateControl();
                // The type is saved before drawing, so the choice is kept even if drawing throws.
                SetShortGraphSettingInfo();
                ShowShortGraph();
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 対象年月日（日グラフ）変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtpShortDate_ValueChanged(object sender, EventArgs e)
        {
            try {
                // カレンダー表示中は確定(CloseUp)時に表示する
                if (this.shortCalendarUse) {
                    return;
                }
                ShowShortGraph();
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 対象年月日（日グラフ）カレンダー表示時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtpShortDate_DropDown(object sender, EventArgs e)
        {
            this.shortCalendarUse = true;
        }

        /// <summary>
        /// 対象年月日（日グラフ）カレンダー確定時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtpShortDate_CloseUp(object sender, EventArgs e)
        {
            try {
                this.shortCalendarUse = false;
                // Unlike the trend tab, the graph is drawn again on CloseUp even when the date did
                // not change.
                ShowShortGraph();
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 対象年月（月・年グラフ）変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbShortDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                // SelectedIndex is -1 while the list is empty or has no selection, and no graph is
                // drawn then.
                if (this.cmbShortDate.SelectedIndex < 0) {
                    return;
                }
                ShowShortGraph();
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 前日（前月）ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShortDatePrev_Click(object sender, EventArgs e)
        {
            // Clears the calendar wait, as the trend tab's arrows do, so the change below draws at
            // once.
            this.shortCalendarUse = false;
            if (this.shortType == KMShortChart.ShortGprahType.Day) {
                // 可能なら表示を一日ずらす
                if (this.dtpShortDate.MinDate.Date <= this.dtpShortDate.Value.AddDays(-1.0).Date) {
                    this.dtpShortDate.Value = this.dtpShortDate.Value.AddDays(-1.0).Date;
                }
            } else {
                // 可能なら表示を一月ずらす（新しい月から順に並ぶ）
                if (this.cmbShortDate.SelectedIndex < (this.cmbShortDate.Items.Count - 1)) {
                    // The month list is newest first, so a larger index is an earlier month and
                    // the last index is the oldest month kept. The change raises
                    // SelectedIndexChanged, which draws.
                    this.cmbShortDate.SelectedIndex++;
                }
            }
        }

        /// <summary>
        /// 翌日（翌月）ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShortDateNext_Click(object sender, EventArgs e)
        {
            this.shortCalendarUse = false;
            if (this.shortType == KMShortChart.ShortGprahType.Day) {
                // 可能なら表示を一日ずらす
                if (this.dtpShortDate.Value.AddDays(1.0).Date <= this.dtpShortDate.MaxDate.Date) {
                    this.dtpShortDate.Value = this.dtpShortDate.Value.AddDays(1.0).Date;
                }
            } else {
                // 可能なら表示を一月ずらす
                if (this.cmbShortDate.SelectedIndex > 0) {
                    // Index 0 is the newest month, so Next stops there.
                    this.cmbShortDate.SelectedIndex--;
                }
            }
        }

        /// <summary>
        /// 最新表示ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShortLatest_Click(object sender, EventArgs e)
        {
            try {
                // Both date lists are rebuilt up to today, then the graph is drawn once.
                this.dtpShortDate.ValueChanged -= new System.EventHandler(this.dtpShortDate_ValueChanged);
                this.cmbShortDate.SelectedIndexChanged -= new System.EventHandler(this.cmbShortDate_SelectedIndexChanged);
                AppCommon.SetFileSavePeriod(this.dtpShortDate);
                AppCommon.SetFileSavePeriod(this.cmbShortDate);
                this.dtpShortDate.ValueChanged += new System.EventHandler(this.dtpShortDate_ValueChanged);
                this.cmbShortDate.SelectedIndexChanged += new System.EventHandler(this.cmbShortDate_SelectedIndexChanged);

                ShowShortGraph();
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// ユニットNo（波形グラフ）変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbShortUnitNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                if (this.cmbShortUnitNo.SelectedItem == null) {
                    return;
                }
                // SelectShortUnit rebuilds the ZCT combo before the choice is saved, so the saved
                // ZctNo belongs to the new unit.
                SelectShortUnit();
                SetShortGraphSettingInfo();
                ShowShortGraph();
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// ZCTNo変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbShortZctNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                if (this.cmbShortZctNo.SelectedItem == null) {
                    return;
                }
                // The save and the drawing happen only here; SelectShortZct itself only updates
                // labels and beforeZctNo.
                SelectShortZct();
                SetShortGraphSettingInfo();
                ShowShortGraph();
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 漏電判定基準値 設定ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShortSetting_Click(object sender, EventArgs e)
        {
            try {
                // 判定基準値(mA)は0以上の整数
                int judgeValue;
                // TryParse rejects empty text, decimals and values outside the int range. With the
                // sign check, only 0 to int.MaxValue is accepted.
                if (!int.TryParse(this.txtShortJudgeBaseValue.Text, out judgeValue) || judgeValue < 0) {
                    DispMsg(MSG_SHORT_GRAPH_SHORT_JUDGE_VALUE_ERR);
                    this.txtShortJudgeBaseValue.Focus();
                    return;
                }

                ShortUnitInfo unitInfo = (ShortUnitInfo)this.cmbShortUnitNo.SelectedItem;
                DataRowView zct = (DataRowView)this.cmbShortZctNo.SelectedItem;
                string unitKey = unitInfo.UnitNo;
                // The entry index is the terminal order, the shown number minus one.
                int order = int.Parse(zct[ZCT_TERMINAL_INFO_COL_ORDER].ToString()) - 1;

                DataTable judgeTable = Program.SettingData.KMInf.Tables[SystemConfig.KMINF_SHORT_JUDGE_VALUE];
                List<string> judgeValues = judgeTable.Rows[0][unitKey].ToString().Split(',').ToList<string>();
                // Empty entries are added up to the index. For example, "10,,30" with index 4
                // becomes 10, empty, 30, empty, empty, and setting the value 25 gives
                // "10,,30,,25".
                while (judgeValues.Count <= order) {
                    judgeValues.Add(string.Empty);
                }
                judgeValues[order] = judgeValue.ToString();
                string strValue = string.Join(",", judgeValues.ToArray());

                // 設定情報ファイルとメモリの両方を更新する
                AbstractFileReadWriter writer = FileController.GetInstance(1).GetConfigFileInstance(FileController.ConfigKind.KMInf);
                // The file is written first. If WriteAppoint throws, the in-memory table, the
                // combo row and the text box keep their old values.
                writer.WriteAppoint(SystemConfig.KMINF_SHORT_JUDGE_VALUE, unitKey, strValue);
                judgeTable.Rows[0][unitKey] = strValue;
                // Updating the bound row keeps the new value when the user switches to another ZCT
                // and back, because SelectShortZct reads it from that row.
                zct[ZCT_TERMINAL_INFO_COL_SHORT_JUDGE_VALUE] = judgeValue.ToString();
                this.txtShortJudgeBaseValue.Text = judgeValue.ToString();

                DispMsg(MSG_SHORT_GRAPH_WRITE_NORMAL_END);

                // 判定基準値の線を引き直す
                ShowShortGraph();
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 画面コピーボタン（波形グラフ）押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShortCopy_Click(object sender, EventArgs e)
        {
            try {
                // クリップボードにグラフ表示部分の画像を登録する
                Point ptStart = this.tpgShort.Parent.PointToScreen(this.tpgShort.Location);
                Size sz = this.tpgShort.Size;
                sz.Height = this.crtShort.Location.Y + this.crtShort.Height;
                Clipboard.SetData(DataFormats.Bitmap, this.CutScreen(ptStart, sz));
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 印刷ボタン（波形グラフ）押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShortPrint_Click(object sender, EventArgs e)
        {
            try {
                Point ptStart = this.tpgShort.Parent.PointToScreen(this.tpgShort.Location);
                Size sz = this.tpgShort.Size;
                sz.Height = this.crtShort.Location.Y + this.crtShort.Height;
                // The bitmap is cut before PrintScreen opens its dialog, and PrintScreen disposes
                // it.
                PrintScreen(this.CutScreen(ptStart, sz));
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
        }

        #endregion
    }
}
