/*
 * Event handlers for the threshold section of the unit settings form. They show or hide series on
 * the four threshold charts (crtThreshold1 to crtThreshold4), let the user pick a threshold CSV
 * path, and recompute thresholds when the low or high input loses focus. The judgment-target combo
 * owns series 0, 1 and 4. The Current2, Current3 and Voltage2 checkboxes own series 2, 3 and 5.
 * Every handler applies the same change to all four charts, so the charts must share one series
 * order. The series toggles are skipped until crtThreshold1 has series, and any exception goes to
 * ExceptionHandling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Controls;

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// ユニット設定画面
    /// </summary>
    public partial class UnitSettingForm : KMFormBase
    {
        #region イベント定義
        /// <summary>
        /// 閾値判定対象選択 選択値変更イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void cmbThresholdJudgmentTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Exceptions from chart indexing or CalcThreshold are caught below, so a bad series
            // layout cannot end the event loop.
            try
            {
                // Chart changes run only after initialization (blnInit) and once crtThreshold1 has
                // series. Before that, only SetThresholdJudgmentTargetVisible at the end runs.
                if(this.blnInit == true && this.crtThreshold1.Series.Count > 0)
                {
                    // コンバータ
                    if(this.cmbThresholdJudgmentTarget.SelectedIndex == 1)
                    {
                        //全系列のバーチャートを表示する
                        this.crtThreshold1.Series[0].IsVisibleInLegend = true;
                        // Index 1 maps to series 0. Any other index, including 0, disables that
                        // series and hides its legend entry, so at most one of series 0, 1 and 4
                        // stays enabled.
                        this.crtThreshold1.Series[0].Enabled = true;

                        this.crtThreshold2.Series[0].IsVisibleInLegend = true;
                        this.crtThreshold2.Series[0].Enabled = true;

                        this.crtThreshold3.Series[0].IsVisibleInLegend = true;
                        this.crtThreshold3.Series[0].Enabled = true;

                        this.crtThreshold4.Series[0].IsVisibleInLegend = true;
                        this.crtThreshold4.Series[0].Enabled = true;
                    }
                    else
                    {
                        // This branch also runs when index 0 hides the charts, so series 0 is off
                        // again if a target is picked later.
                        this.crtThreshold1.Series[0].IsVisibleInLegend = false;
                        this.crtThreshold1.Series[0].Enabled = false;

                        this.crtThreshold2.Series[0].IsVisibleInLegend = false;
                        this.crtThreshold2.Series[0].Enabled = false;

                        this.crtThreshold3.Series[0].IsVisibleInLegend = false;
                        this.crtThreshold3.Series[0].Enabled = false;

                        this.crtThreshold4.Series[0].IsVisibleInLegend = false;
                        this.crtThreshold4.Series[0].Enabled = false;
                    }
                    // 電圧
                    if(this.cmbThresholdJudgmentTarget.SelectedIndex == 2)
                    {
                        //全系列のバーチャートを表示する
                        this.crtThreshold1.Series[1].IsVisibleInLegend = true;
                        // Index 2 maps to series 1. For example, choosing index 2 enables series 1
                        // on every chart while the other two blocks disable series 0 and 4.
                        this.crtThreshold1.Series[1].Enabled = true;

                        this.crtThreshold2.Series[1].IsVisibleInLegend = true;
                        this.crtThreshold2.Series[1].Enabled = true;

                        this.crtThreshold3.Series[1].IsVisibleInLegend = true;
                        this.crtThreshold3.Series[1].Enabled = true;

                        this.crtThreshold4.Series[1].IsVisibleInLegend = true;
                        this.crtThreshold4.Series[1].Enabled = true;
                    }
                    else
                    {
                        // Series 1 is turned off for every index except 2.
                        this.crtThreshold1.Series[1].IsVisibleInLegend = false;
                        this.crtThreshold1.Series[1].Enabled = false;

                        this.crtThreshold2.Series[1].IsVisibleInLegend = false;
                        this.crtThreshold2.Series[1].Enabled = false;

                        this.crtThreshold3.Series[1].IsVisibleInLegend = false;
                        this.crtThreshold3.Series[1].Enabled = false;

                        this.crtThreshold4.Series[1].IsVisibleInLegend = false;
                        this.crtThreshold4.Series[1].Enabled = false;
                    }


                    // A2
                    if(this.cmbThresholdJudgmentTarget.SelectedIndex == 3)
                    {
                        //全系列のバーチャートを表示する
                        this.crtThreshold1.Series[4].IsVisibleInLegend = true;
                        // Index 3 maps to series 4, not 2 or 3. Those two belong to the Current2
                        // and Current3 checkboxes and are never changed by this combo.
                        this.crtThreshold1.Series[4].Enabled = true;

                        this.crtThreshold2.Series[4].IsVisibleInLegend = true;
                        this.crtThreshold2.Series[4].Enabled = true;

                        this.crtThreshold3.Series[4].IsVisibleInLegend = true;
                        this.crtThreshold3.Series[4].Enabled = true;

                        this.crtThreshold4.Series[4].IsVisibleInLegend = true;
                        this.crtThreshold4.Series[4].Enabled = true;
                    }
                    else
                    {
                        // Series 4 is turned off for every index except 3.
                        this.crtThreshold1.Series[4].IsVisibleInLegend = false;
                        this.crtThreshold1.Series[4].Enabled = false;

                        this.crtThreshold2.Series[4].IsVisibleInLegend = false;
                        this.crtThreshold2.Series[4].Enabled = false;

                        this.crtThreshold3.Series[4].IsVisibleInLegend = false;
                        this.crtThreshold3.Series[4].Enabled = false;

                        this.crtThreshold4.Series[4].IsVisibleInLegend = false;
                        this.crtThreshold4.Series[4].Enabled = false;
                    }

                    // Index 0 means no judgment target, so the graphs are hidden and the Y-axis
                    // range inputs are locked.
                    if(this.cmbThresholdJudgmentTarget.SelectedIndex == 0)
                    {
                        // グラフとページ切替コンボボックス非表示
                        this.crtThreshold1.Visible = false;
                        // All four charts are hidden, not just the one for the current page.
                        this.crtThreshold2.Visible = false;
                        this.crtThreshold3.Visible = false;
                        this.crtThreshold4.Visible = false;
                        // コンボボックスが表示ならば非アクティブにする
                        if(cmbGraphPage.Visible)
                        {
                            // The page combo is disabled only while it is visible. A hidden page
                            // combo stays enabled, so the re-enable branch below skips it later.
                            this.cmbGraphPage.Enabled = false;
                        }
                        // Y軸最小値最大値無効
                        this.nudLowValueY.Enabled = false;
                        // The Y-range inputs are locked together so neither bound can be edited
                        // without a graph to apply it to.
                        this.nudHighValueY.Enabled = false;
                    }
                    else
                    {
                        // The page combo is reset only when coming back from the disabled state.
                        // Switching directly between two non-zero targets keeps the current page
                        // selection.
                        if(this.cmbGraphPage.Enabled == false)
                        {
                            // The combo is enabled before its index is set to 0, so the reset
                            // always lands on the first page.
                            this.cmbGraphPage.Enabled = true;
                            this.cmbGraphPage.SelectedIndex = 0;
                        }
                        // Y軸最小値最大値有効
                        this.nudLowValueY.Enabled = true;
                        // Both Y bounds are enabled again whenever a target is chosen.
                        this.nudHighValueY.Enabled = true;

                        // グラフとページ切替コンボボックス表示
                        this.crtThreshold1.Visible = true;
                        this.crtThreshold2.Visible = false;
                        this.crtThreshold3.Visible = false;
                        this.crtThreshold4.Visible = false;
                        // Yの最大最小値を自動計算する
                        CalcThreshold(false, true);
                    }
                }

                // This runs on every selection change, even before initialization or when no
                // series exist, so the related controls track the combo from the start.
                SetThresholdJudgmentTargetVisible();
            }
            catch(Exception ex)
            {
                // Any exception from the block above, including indexing into a missing series, is
                // handed to the form's common handler.
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 閾値(CSV)出力 参照ボタンクリックイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnThresholdReference_Click(object sender, EventArgs e)
        {
            // Dialog setup can throw, for example on a path with invalid characters, and that is
            // reported through ExceptionHandling.
            try
            {
                // The mode depends on btnThresholdSetting. When it is visible a save dialog is
                // shown; otherwise an open dialog is used with the same defaults.
                if(this.btnThresholdSetting.Visible == true)
                {
                    // 保存
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    // With CheckFileExists off, the dialog accepts a name that does not exist yet.
                    saveFileDialog.CheckFileExists = false;
                    // The default name is "UT", the unit number text, then a two-digit year,
                    // month, day, hour and minute, then EXTENSION_CSV. The year is formatted to
                    // four digits and its first two characters are removed, which leaves two
                    // digits.
                    saveFileDialog.FileName = string.Format("UT{0}{1}{2}{3}{4}{5}{6}",
                                    this.cmbThresholdUnitNo.Text,
                                    DateTime.Now.Year.ToString("D4").Remove(0, 2),
                                    DateTime.Now.Month.ToString("D2"),
                                    DateTime.Now.Day.ToString("D2"),
                                    DateTime.Now.Hour.ToString("D2"),
                                    DateTime.Now.Minute.ToString("D2"),
                                    EXTENSION_CSV);
                    // An empty path falls back to the user's Personal (Documents) folder and keeps
                    // the generated name.
                    if(this.txtThresholdCsvOutput.Text.Length == 0)
                    {
                        saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }
                    else if(Directory.Exists(Path.GetDirectoryName(this.txtThresholdCsvOutput.Text)))
                    {
                        // When the stored path's folder exists, the dialog opens there. The stored
                        // file name replaces the generated one, so the previous choice is offered
                        // again.
                        saveFileDialog.InitialDirectory = Path.GetDirectoryName(this.txtThresholdCsvOutput.Text);
                        // This overrides the timestamped name set above.
                        saveFileDialog.FileName = Path.GetFileName(this.txtThresholdCsvOutput.Text);
                    }
                    else
                    {
                        // A path with no folder part or a missing folder also falls back to the
                        // Personal folder. Directory.Exists returns false for an empty directory
                        // string.
                        saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }
                    // Only .csv files are listed, and DefaultExt adds .csv when the user types a
                    // name without an extension.
                    saveFileDialog.Filter = "CSV file (*.csv)|*.csv";
                    saveFileDialog.DefaultExt = ".csv";

                    // Only OK updates the text box. Cancel leaves the previous path as it was.
                    if(saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        this.txtThresholdCsvOutput.Text = saveFileDialog.FileName;
                    }
                }
                else
                {
                    // 開く
                    OpenFileDialog openFileDialog = new OpenFileDialog();
                    // CheckFileExists is off here as well, so the open dialog can return a path to
                    // a file that does not exist yet.
                    openFileDialog.CheckFileExists = false;
                    // This builds the same timestamped default name as the save branch.
                    openFileDialog.FileName = string.Format("UT{0}{1}{2}{3}{4}{5}{6}",
                                    this.cmbThresholdUnitNo.Text,
                                    DateTime.Now.Year.ToString("D4").Remove(0, 2),
                                    DateTime.Now.Month.ToString("D2"),
                                    DateTime.Now.Day.ToString("D2"),
                                    DateTime.Now.Hour.ToString("D2"),
                                    DateTime.Now.Minute.ToString("D2"),
                                    EXTENSION_CSV);
                    // This uses the same fallback order as the save branch: empty text, then an
                    // existing folder, then the Personal folder.
                    if(this.txtThresholdCsvOutput.Text.Length == 0)
                    {
                        openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }
                    else if(Directory.Exists(Path.GetDirectoryName(this.txtThresholdCsvOutput.Text)))
                    {
                        openFileDialog.InitialDirectory = Path.GetDirectoryName(this.txtThresholdCsvOutput.Text);
                        // The stored file name replaces the generated default when its folder
                        // exists.
                        openFileDialog.FileName = Path.GetFileName(this.txtThresholdCsvOutput.Text);
                    }
                    else
                    {
                        // The path's folder is missing or empty, so the Personal folder is used.
                        openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }
                    openFileDialog.Filter = "CSV file (*.csv)|*.csv";
                    openFileDialog.DefaultExt = ".csv";

                    // The text box changes only when the user confirms a file.
                    if(openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        this.txtThresholdCsvOutput.Text = openFileDialog.FileName;
                    }
                }


            }
            catch(Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 閾値最大値Validatingイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void nudHighInput_Validating(object sender, CancelEventArgs e)
        {
            // The high-value input never sets e.Cancel, so focus always leaves it. The threshold
            // recalculation below runs each time it is validated.
            try
            {
                // Both flags are false here, unlike the judgment-target handler, which passes true
                // as the second argument.
                this.CalcThreshold(false, false);
            }
            catch(Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 閾値最小値Validatingイベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void nudLowInput_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // The low-value input triggers the same recalculation with the same arguments as
                // the high-value input, so either bound changing refreshes the result.
                this.CalcThreshold(false, false);
            }
            catch(Exception ex)
            {
                ExceptionHandling(ex);
            }
        }
        /// <summary>
        /// Current2 チェック値変更イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void chkCurrent2_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the judgment-target handler, this handler does not check blnInit. It acts as
            // soon as the charts have series.
            try
            {
                // Series 2 is used on all four charts once crtThreshold1 has any series, so the
                // four charts are expected to be filled together.
                if(this.crtThreshold1.Series.Count > 0)
                {
                    if(this.chkCurrent2.Checked == true)
                    {
                        // Checking Current2 enables series 2 and its legend entry on every chart.
                        // Series 2 is left alone by the judgment-target combo.
                        this.crtThreshold1.Series[2].Enabled = true;
                        this.crtThreshold1.Series[2].IsVisibleInLegend = true;

                        this.crtThreshold2.Series[2].Enabled = true;
                        this.crtThreshold2.Series[2].IsVisibleInLegend = true;

                        this.crtThreshold3.Series[2].Enabled = true;
                        this.crtThreshold3.Series[2].IsVisibleInLegend = true;

                        this.crtThreshold4.Series[2].Enabled = true;
                        this.crtThreshold4.Series[2].IsVisibleInLegend = true;
                    }
                    else
                    {
                        // Unchecking hides series 2 and its legend entry on all four charts.
                        this.crtThreshold1.Series[2].Enabled = false;
                        this.crtThreshold1.Series[2].IsVisibleInLegend = false;

                        this.crtThreshold2.Series[2].Enabled = false;
                        this.crtThreshold2.Series[2].IsVisibleInLegend = false;

                        this.crtThreshold3.Series[2].Enabled = false;
                        this.crtThreshold3.Series[2].IsVisibleInLegend = false;

                        this.crtThreshold4.Series[2].Enabled = false;
                        this.crtThreshold4.Series[2].IsVisibleInLegend = false;
                    }
                }
            }
            catch(Exception ex)
            {
                ExceptionHandling(ex);
            }

        }
        /// <summary>
        /// Current3 チェック値変更イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void chkCurrent3_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The same guard as Current2 applies: toggles are skipped until crtThreshold1 has
                // series.
                if(this.crtThreshold1.Series.Count > 0)
                {
                    if(this.chkCurrent3.Checked == true)
                    {
                        // Current3 controls series 3 on every chart, independent of the
                        // judgment-target selection.
                        this.crtThreshold1.Series[3].Enabled = true;
                        this.crtThreshold1.Series[3].IsVisibleInLegend = true;

                        this.crtThreshold2.Series[3].Enabled = true;
                        this.crtThreshold2.Series[3].IsVisibleInLegend = true;

                        this.crtThreshold3.Series[3].Enabled = true;
                        this.crtThreshold3.Series[3].IsVisibleInLegend = true;

                        this.crtThreshold4.Series[3].Enabled = true;
                        this.crtThreshold4.Series[3].IsVisibleInLegend = true;
                    }
                    else
                    {
                        // Unchecking hides series 3 and its legend entry on all four charts.
                        this.crtThreshold1.Series[3].Enabled = false;
                        this.crtThreshold1.Series[3].IsVisibleInLegend = false;

                        this.crtThreshold2.Series[3].Enabled = false;
                        this.crtThreshold2.Series[3].IsVisibleInLegend = false;

                        this.crtThreshold3.Series[3].Enabled = false;
                        this.crtThreshold3.Series[3].IsVisibleInLegend = false;

                        this.crtThreshold4.Series[3].Enabled = false;
                        this.crtThreshold4.Series[3].IsVisibleInLegend = false;
                    }
                }
            }
            catch(Exception ex)
            {
                ExceptionHandling(ex);
            }

        }
        /// <summary>
        /// Voltage2 チェック値変更イベント
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void chkVoltage2_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Voltage2 controls series 5. This is the highest index used in this file, so
                // every chart needs at least six series.
                if(this.crtThreshold1.Series.Count > 0)
                {
                    if(this.chkVoltage2.Checked == true)
                    {
                        // Series 5 and its legend entry follow the checkbox on all four charts.
                        this.crtThreshold1.Series[5].Enabled = true;
                        this.crtThreshold1.Series[5].IsVisibleInLegend = true;

                        this.crtThreshold2.Series[5].Enabled = true;
                        this.crtThreshold2.Series[5].IsVisibleInLegend = true;

                        this.crtThreshold3.Series[5].Enabled = true;
                        this.crtThreshold3.Series[5].IsVisibleInLegend = true;

                        this.crtThreshold4.Series[5].Enabled = true;
                        this.crtThreshold4.Series[5].IsVisibleInLegend = true;
                    }
                    else
                    {
                        // Unchecking Voltage2 removes series 5 from each chart and its legend. The
                        // combo-driven series 1 is not affected.
                        this.crtThreshold1.Series[5].Enabled = false;
                        this.crtThreshold1.Series[5].IsVisibleInLegend = false;

                        this.crtThreshold2.Series[5].Enabled = false;
                        this.crtThreshold2.Series[5].IsVisibleInLegend = false;

                        this.crtThreshold3.Series[5].Enabled = false;
                        this.crtThreshold3.Series[5].IsVisibleInLegend = false;

                        this.crtThreshold4.Series[5].Enabled = false;
                        this.crtThreshold4.Series[5].IsVisibleInLegend = false;
                    }
                }
            }
            catch(Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        #endregion
    }
    
}
