/*
 * Handles the logging results and the threshold-judgment tab of the unit settings form.
 * MeasurementProcessing either refreshes the log grid or, when measurement stops, shows a message,
 * closes the grid's file and returns the controls to the unmeasured state. ThresholdStartInputChk
 * checks the unit number and the CSV output path before a start, and stops at the first problem
 * with a message and focus on the control to fix. The other methods prepare four threshold charts.
 * Start and end times come from column 1 of an imported DataTable, page counts and sizes come from
 * graphInterval and graphMaxDispCount, and SetCursor draws flat threshold and hysteresis lines
 * across each chart's current X axis range.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml.XPath;

using Omron.EasyKM.Library;
using Omron.EasyKM.Library.Common.FileIO;
using static Omron.EasyKM.Library.Common.SystemConfig;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Controls;
using System.Windows.Forms.DataVisualization.Charting;

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// 装置設定画面クラス
    /// </summary>    
    public partial class UnitSettingForm : KMFormBase
    {
        /// <summary>
        /// 計測処理表示
        /// </summary>
        /// <param name="kind">計測処理区分</param>
        private void MeasurementProcessing(LoggingExecKind kind)
        {
             // Only ExecutionCompletion keeps measurement running. The three stop kinds close the
             // grid's file and reset the controls. Any other kind falls to default and changes
             // nothing.
             switch (kind)
                {
                    #region 計測成功

                    case LoggingExecKind.ExecutionCompletion:

                        // A failed grid refresh is written to the error log and swallowed, so the
                        // exception does not reach the caller of this method.
                        try
                        {
                            dgvLoggingData.UpdateLogging();

                        }
                        catch (Exception exc)
                        {
                            LogOutput.Err(exc);
                        }

                        break;

                    #endregion
                    #region ユーザによる終了要求

                    // User-requested stop. Here the message is shown and the file closed before
                    // the grid state is set. The error and passage cases set the grid state first
                    // and close the file after.
                    case LoggingExecKind.ExecuteEnd :
                     DispMsg(MSG_MESSAGE_STOP_MEASURE_INFO);
                            dgvLoggingData.FileClose();
                        // 監視状態の設定
                        dgvLoggingData.SetControlState(KMLoggingDataGridView.LoggingGridState.ExecuteEnd);

                        // Every stop case ends with these two steps. The cast assumes the form is
                        // an MDI child of MainForm. Another parent type throws
                        // InvalidCastException, and a null MdiParent casts to null, so setting
                        // InterruptMsgId then throws NullReferenceException.
                        SetMeasurementConrolState(MeasureState.Unmeasurement);
                        ((MainForm)MdiParent).InterruptMsgId = "";

                        break;

                    #endregion
                    #region 計測エラー

                    case LoggingExecKind.ExecuteFailedEnd:

                    // Stop caused by a measurement error. After its own message it follows the
                    // same shutdown steps as the user stop.
                    DispMsg(MSG_LOGGING_MESSAGE_STOP_MEASURE_BY_COMERROR);                
                        // 監視状態の設定
                        dgvLoggingData.SetControlState(KMLoggingDataGridView.LoggingGridState.ExecuteEnd);

                        dgvLoggingData.FileClose();
                        

                        SetMeasurementConrolState(MeasureState.Unmeasurement);
                        ((MainForm)MdiParent).InterruptMsgId = "";

                        break;

                    #endregion
                    
                    #region 監視終了確認後、通過終了

                    case LoggingExecKind.ExecuteMeasurementPassageEnd:
                        // The message takes one argument: column 3STATE of row 0 of the
                        // MEASURE_TIME table in the shared setting data. That table must have at
                        // least one row, or Rows[0] throws before any shutdown step runs.
                        DispMsg(MSG_MEASUREMENT_PASSAGE, new string[]{ Program.SettingData.KMInf.Tables["MEASURE_TIME"].Rows[0]["3STATE"].ToString() });
                       
                       // 監視状態の設定
                       dgvLoggingData.SetControlState(KMLoggingDataGridView.LoggingGridState.ExecuteEnd);


                       dgvLoggingData.FileClose();

                        SetMeasurementConrolState(MeasureState.Unmeasurement);
                        ((MainForm)MdiParent).InterruptMsgId = "";

                        break;

                    #endregion
                    // Kinds not listed above are ignored.
                    default:
                        break;
                    
                }


            }
        /// <summary>
        /// しきい値判定タブの開始ボタン押下時の入力チェック
        /// </summary>
        /// <returns>true:問題あり false:問題なし</returns>
        private bool ThresholdStartInputChk()
        {
            // 単位No入力チェック
            if (cmbThresholdUnitNo.Text.Length == 0)
            {

                //単位Noが指定されていません
                DispMsg(MSG_UNITNO_EMPTY);
                // The return value is inverted relative to "valid": true means a problem was
                // found. Each failing check shows its message, puts focus on the control to fix
                // and returns at once, so only the first problem is reported.
                cmbThresholdUnitNo.Focus();
                return true;
            }
            
            // CSV出力ファイル名入力チェック
            if(txtThresholdCsvOutput.Text.Length == 0)
            {
                //CSV出力ファイル名が指定されていません
                DispMsg(MSG_CSV_OUTPUT_EMPTY);
                txtThresholdCsvOutput.Focus();
                return true;
            }

            //保存先フォルダ存在チェック
            if (!Directory.Exists(Path.GetDirectoryName(this.txtThresholdCsvOutput.Text)))
            {
                // Path.GetDirectoryName returns an empty string for a bare name such as "out.csv"
                // and null for a drive root. Directory.Exists is false for both, so a path with no
                // existing folder part is rejected here before the later string handling.
                DispMsg(MSG_CSV_OUTPUT_NOT_EXIST_FOLDER);
                txtThresholdCsvOutput.Focus();
                return true;
            }

            //保存先不正チェック
            bool jdgFlg = false;

            // strDirectory starts as the chosen folder. It also serves as the cursor for the
            // parent walk below, and every comparison with a system folder upper-cases both sides.
            string strDirectory = Path.GetDirectoryName(this.txtThresholdCsvOutput.Text);

            // 最後が\になっていたら、文字列から切り落とす。
            if (strDirectory.LastIndexOf('\\') == (strDirectory.Length - 1))
            {
                // GetDirectoryName keeps the separator only for a drive root. For "C:\out.csv" it
                // gives "C:\", which becomes "C:" here, so the comparisons below never see a
                // trailing separator.
                strDirectory = strDirectory.Substring(0, strDirectory.Length - 1);
            }

            //指定されたフォルダがドライブルートかどうか
            if ((System.Environment.GetEnvironmentVariable(ENV_SYSTEM_DRIVE) ?? string.Empty).ToUpper() == strDirectory.ToUpper())
            {
                // The folder equals the system drive value, so the destination is marked as
                // forbidden and the Program Files and system-root walk is skipped.
                jdgFlg = true;
            }
            //指定されたフォルダが?:\Program Filesかどうか
            else
            {
                // The ProgramFiles special folder, with any "(x86)" text removed, is the base
                // string for both Program Files comparisons in the walk.
                string strPF = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

                //指定されたフォルダがProgram Filesかどうか(64bit)
                strPF = strPF.Replace("(x86)", "");
                DirectoryInfo gpInfo = Directory.GetParent(strDirectory);
                // Walks from the chosen folder up through each ancestor, testing every level
                // against the Program Files folders and the ENV_SYSTEM_ROOT folder. For
                // "X\sub\deeper" it tests "X\sub\deeper", then "X\sub", then "X", so a destination
                // anywhere inside those folders is rejected. If the chosen folder has no parent,
                // the loop body never runs.
                while (gpInfo != null)
                {
                    if (strPF.ToUpper().ToUpper() == strDirectory.ToUpper())
                    {
                        jdgFlg = true;
                        break;
                    }

                    //指定されたフォルダがProgram Files (x86)かどうか(64bit)
                    if (string.Format("{0} {1}", strPF, "(x86)").ToUpper() == strDirectory.ToUpper())
                    {
                        jdgFlg = true;
                        break;
                    }

                    //指定されたフォルダがWindowsかどうか
                    if ((System.Environment.GetEnvironmentVariable(ENV_SYSTEM_ROOT) ?? string.Empty).ToUpper() == strDirectory.ToUpper())
                    {
                        jdgFlg = true;
                        break;
                    }

                    // GetParent returns null once a root is reached, and the walk then ends with
                    // jdgFlg still false.
                    gpInfo = Directory.GetParent(strDirectory);
                    //ルート位置に達したら終了
                    if (gpInfo == null)
                    {
                        break;
                    }
                    strDirectory = gpInfo.FullName;
                }
            }
            // A match from either the drive-root test or the ancestor walk rejects the
            // destination, with its own message.
            if (jdgFlg)
            {
                    DispMsg(MSG_CSV_OUTPUT_NOT_SETTING_DIR);
                    this.txtThresholdCsvOutput.Focus();
                    return true;
            }


            // ファイル名が指定されているかどうか
            if (Path.GetFileName(this.txtThresholdCsvOutput.Text).Length == 0)
            {
                // A path ending in a separator, such as "C:\data\", passes the folder checks
                // because its directory part exists. Its file name is empty, so it is caught here.
                DispMsg(MSG_CSV_OUTPUT_NOT_FILENAME);
                this.txtThresholdCsvOutput.Focus();
                return true;
            }

            // 拡張子が正しいかどうか
            if (Path.GetExtension(this.txtThresholdCsvOutput.Text).ToUpper() != EXTENSION_CSV)
            {
                // GetExtension returns the dot with the extension, such as ".csv". Only the input
                // side is upper-cased, so this check passes only when EXTENSION_CSV holds the
                // dotted extension in upper case. A name with no extension gives an empty string
                // and is rejected.
                DispMsg(MSG_CSV_OUTPUT_EXTENSION_NOT_CSV);
                this.txtThresholdCsvOutput.Focus();
                return true;
            }

            // Every check passed, so the start may proceed.
            return false;
        }
        /// <summary>
        /// しきい値判定項目の制御
        /// </summary>
        private void SetThresholdJudgmentTargetVisible()
        {
            // 全てのチェックをOFFにする
            chkCurrent2.Checked = false;
            // All four boxes are cleared before their enabled state changes, so a box that becomes
            // disabled is never left checked from the previous target.
            chkCurrent3.Checked = false;
            chkVoltage2.Checked = false;
            chkVoltage3.Checked = false;

            // Index 0 は判定対象 1C Index 1 は判定対象 2C
            if (cmbThresholdJudgmentTarget.SelectedIndex == 0)
            {
                // Indexes 0 and 1 disable all four boxes. Index 2 enables only the current boxes
                // and index 3 only the voltage boxes. Any other index, including -1 with nothing
                // selected, leaves Enabled as it was, although the checks are still cleared.
                this.chkCurrent2.Enabled = false;
                this.chkCurrent3.Enabled = false;
                this.chkVoltage2.Enabled = false;
                this.chkVoltage3.Enabled = false;
            }
            else if (cmbThresholdJudgmentTarget.SelectedIndex == 1)
            {
                this.chkCurrent2.Enabled = false;
                this.chkCurrent3.Enabled = false;
                this.chkVoltage2.Enabled = false;
                this.chkVoltage3.Enabled = false;
            }
            else if (cmbThresholdJudgmentTarget.SelectedIndex == 2)
            {
                this.chkCurrent2.Enabled = true;
                this.chkCurrent3.Enabled = true;
                this.chkVoltage2.Enabled = false;
                this.chkVoltage3.Enabled = false;
            }
            else if (cmbThresholdJudgmentTarget.SelectedIndex == 3)
            {
                this.chkCurrent2.Enabled = false;
                this.chkCurrent3.Enabled = false;
                this.chkVoltage2.Enabled = true;
                this.chkVoltage3.Enabled = true;
            }
        }
        /// <summary>
        /// しきい値判定グラフ初期化
        /// </summary>
        /// <param name="dt">しきい値判定CSVから作成した取り込み用DataTable</param>
        private void SetCursor(DataTable dt)
        {            
            // Despite its name, this draws flat lines. It adds two points, at the X axis minimum
            // and maximum, to series 7 to 10 of each chart, for the high and low threshold and the
            // high and low hysteresis values. The dt argument is not read.
            DateTime minDate;
            DateTime maxDate;

            // 線を引く(グラフ4種類分)
            for (int area = 0; area < 4; area++)
                {
                    // area selects both the chart and its chart area name, GRAPH_NAME followed by
                    // the index. For example, area 2 uses crtThreshold3 and the area named
                    // GRAPH_NAME + "2". Each chart must already contain that area and at least 11
                    // series, or the indexers throw.
                    switch (area)
                    {
                        case 0:

                             // Axis Minimum and Maximum are stored as OLE Automation date numbers,
                             // and FromOADate turns them back into DateTime. The X range must
                             // therefore be set before this method runs.
                             minDate = DateTime.FromOADate(this.crtThreshold1.ChartAreas[GRAPH_NAME + area.ToString()].AxisX.Minimum);
                             maxDate = DateTime.FromOADate(this.crtThreshold1.ChartAreas[GRAPH_NAME + area.ToString()].AxisX.Maximum);
                            
                            // 閾値の線を引く
                            this.crtThreshold1.Series[7].Points.AddXY(minDate, ThresholdValueHigh);
                            this.crtThreshold1.Series[8].Points.AddXY(minDate, ThresholdValueLow);
                            // ヒステリシスの線を引く
                            this.crtThreshold1.Series[9].Points.AddXY(minDate, ThresholdValueHysteresisHigh);
                            this.crtThreshold1.Series[10].Points.AddXY(minDate, ThresholdValueHysteresisLow);

                            // AddXY appends points rather than replacing them. Calling this again
                            // without clearing series 7 to 10 adds more points to the same lines.
                            this.crtThreshold1.Series[7].Points.AddXY(maxDate, ThresholdValueHigh);
                            this.crtThreshold1.Series[8].Points.AddXY(maxDate, ThresholdValueLow);
                            // ヒステリシスの線を引く
                            this.crtThreshold1.Series[9].Points.AddXY(maxDate, ThresholdValueHysteresisHigh);
                            this.crtThreshold1.Series[10].Points.AddXY(maxDate, ThresholdValueHysteresisLow);

                            break;
                        
                        case 1:

                            minDate = DateTime.FromOADate(this.crtThreshold2.ChartAreas[GRAPH_NAME + area.ToString()].AxisX.Minimum);
                            maxDate = DateTime.FromOADate(this.crtThreshold2.ChartAreas[GRAPH_NAME + area.ToString()].AxisX.Maximum);
                            
                            // 閾値の線を引く
                            this.crtThreshold2.Series[7].Points.AddXY(minDate, ThresholdValueHigh);
                            this.crtThreshold2.Series[8].Points.AddXY(minDate, ThresholdValueLow);
                            // ヒステリシスの線を引く
                            this.crtThreshold2.Series[9].Points.AddXY(minDate, ThresholdValueHysteresisHigh);
                            this.crtThreshold2.Series[10].Points.AddXY(minDate, ThresholdValueHysteresisLow);

                            this.crtThreshold2.Series[7].Points.AddXY(maxDate, ThresholdValueHigh);
                            this.crtThreshold2.Series[8].Points.AddXY(maxDate, ThresholdValueLow);
                            // ヒステリシスの線を引く
                            this.crtThreshold2.Series[9].Points.AddXY(maxDate, ThresholdValueHysteresisHigh);
                            this.crtThreshold2.Series[10].Points.AddXY(maxDate, ThresholdValueHysteresisLow);

                            break;
                        
                        case 2:
                             minDate = DateTime.FromOADate(this.crtThreshold3.ChartAreas[GRAPH_NAME + area.ToString()].AxisX.Minimum);
                             maxDate = DateTime.FromOADate(this.crtThreshold3.ChartAreas[GRAPH_NAME + area.ToString()].AxisX.Maximum);
                            
                            // 閾値の線を引く
                            this.crtThreshold3.Series[7].Points.AddXY(minDate, ThresholdValueHigh);
                            this.crtThreshold3.Series[8].Points.AddXY(minDate, ThresholdValueLow);
                            // ヒステリシスの線を引く
                            this.crtThreshold3.Series[9].Points.AddXY(minDate, ThresholdValueHysteresisHigh);
                            this.crtThreshold3.Series[10].Points.AddXY(minDate, ThresholdValueHysteresisLow);

                            this.crtThreshold3.Series[7].Points.AddXY(maxDate, ThresholdValueHigh);
                            this.crtThreshold3.Series[8].Points.AddXY(maxDate, ThresholdValueLow);
                            // ヒステリシスの線を引く
                            this.crtThreshold3.Series[9].Points.AddXY(maxDate, ThresholdValueHysteresisHigh);
                            this.crtThreshold3.Series[10].Points.AddXY(maxDate, ThresholdValueHysteresisLow);
                            break;
                        case 3:
                            minDate = DateTime.FromOADate(this.crtThreshold4.ChartAreas[GRAPH_NAME + area.ToString()].AxisX.Minimum);
                            maxDate = DateTime.FromOADate(this.crtThreshold4.ChartAreas[GRAPH_NAME + area.ToString()].AxisX.Maximum);
                            
                            // 閾値の線を引く
                            this.crtThreshold4.Series[7].Points.AddXY(minDate, ThresholdValueHigh);
                            this.crtThreshold4.Series[8].Points.AddXY(minDate, ThresholdValueLow);
                            // ヒステリシスの線を引く
                            this.crtThreshold4.Series[9].Points.AddXY(minDate, ThresholdValueHysteresisHigh);
                            this.crtThreshold4.Series[10].Points.AddXY(minDate, ThresholdValueHysteresisLow);

                            this.crtThreshold4.Series[7].Points.AddXY(maxDate, ThresholdValueHigh);
                            this.crtThreshold4.Series[8].Points.AddXY(maxDate, ThresholdValueLow);
                            // ヒステリシスの線を引く
                            this.crtThreshold4.Series[9].Points.AddXY(maxDate, ThresholdValueHysteresisHigh);
                            this.crtThreshold4.Series[10].Points.AddXY(maxDate, ThresholdValueHysteresisLow);
                            break;
                    }
                }

                // Series 9 and 10 are the hysteresis pair, but only series 9 is listed in the
                // legend, so the pair shows as one entry. When the box is unchecked, both are
                // disabled: their points stay in the series but are not drawn. The threshold
                // series 7 and 8 are not changed here.
                if (chkHysteresis.Checked)
                {
                    // ヒステリシスを引く。
                    this.crtThreshold1.Series[9].Enabled = true;
                    this.crtThreshold1.Series[9].IsVisibleInLegend = true;
                    // ヒステリシスの線を引く
                    this.crtThreshold1.Series[10].Enabled = true;
                    this.crtThreshold1.Series[10].IsVisibleInLegend = false;

                    // ヒステリシスの線を引く
                    this.crtThreshold2.Series[9].Enabled = true;
                    this.crtThreshold2.Series[9].IsVisibleInLegend = true;
                    // ヒステリシスの線を引く
                    this.crtThreshold2.Series[10].Enabled = true;
                    this.crtThreshold2.Series[10].IsVisibleInLegend = false;

                    // ヒステリシスの線を引く
                    this.crtThreshold3.Series[9].Enabled = true;
                    this.crtThreshold3.Series[9].IsVisibleInLegend = true;
                    // ヒステリシスの線を引く
                    this.crtThreshold3.Series[10].Enabled = true;
                    this.crtThreshold3.Series[10].IsVisibleInLegend = false;

                    // ヒステリシスの線を引く
                    this.crtThreshold4.Series[9].Enabled = true;
                    this.crtThreshold4.Series[9].IsVisibleInLegend = true;
                    // ヒステリシスの線を引く
                    this.crtThreshold4.Series[10].Enabled = true;
                    this.crtThreshold4.Series[10].IsVisibleInLegend = false;

                }
                else
                {
                   // ヒステリシスの線を消す
                    this.crtThreshold1.Series[9].Enabled = false;
                    this.crtThreshold1.Series[9].IsVisibleInLegend = false;
                    // ヒステリシスの線を消す
                    this.crtThreshold1.Series[10].Enabled = false;
                    this.crtThreshold1.Series[10].IsVisibleInLegend = false;

                    // ヒステリシスの線を消す
                    this.crtThreshold2.Series[9].Enabled = false;
                    this.crtThreshold2.Series[9].IsVisibleInLegend = false;
                    // ヒステリシスの線を消す
                    this.crtThreshold2.Series[10].Enabled = false;
                    this.crtThreshold2.Series[10].IsVisibleInLegend = false;

                    // ヒステリシスの線を消す
                    this.crtThreshold3.Series[9].Enabled = false;
                    this.crtThreshold3.Series[9].IsVisibleInLegend = false;
                    // ヒステリシスの線を消す
                    this.crtThreshold3.Series[10].Enabled = false;
                    this.crtThreshold3.Series[10].IsVisibleInLegend = false;


                    // ヒステリシスの線を消す
                    this.crtThreshold4.Series[9].Enabled = false;
                    this.crtThreshold4.Series[9].IsVisibleInLegend = false;
                    // ヒステリシスの線を消す
                    this.crtThreshold4.Series[10].Enabled = false;
                    this.crtThreshold4.Series[10].IsVisibleInLegend = false;

                }
            
        }
        /// <summary>
        /// しきい値判定グラフ 表示数が変更された際の横幅を計算してポジションを変更する。
        /// </summary>
        /// <param name="DispCount">1グラフ内の表示数</param>
        /// <returns>0をベースとするなら変更するポイント</returns>
        private float GetGraphAreaSize(int DispCount)
        {
            // Maps a per-chart display count to a fixed value. Counts 1 to 37 have entries that
            // rise from 85 toward 99.6. Any other count, including 0, a negative number or
            // anything above 37, keeps the default 85, the same as a count of 1. For example, 20
            // gives 99.2 and 30 gives 99.5.
            float ret = 85;

            switch (DispCount)
            {
                case 1:

                    ret = 85;
                    break;

                case 2:

                    ret = 92;
                    break;

                case 3:
                    ret = 95;
                    break;

                case 4:

                    ret = 96;
                    break;

                case 5:

                    ret = 97;
                    break;

                case 6:

                    ret = 97.4F;
                    break;

                case 7:

                    ret = 97.8F;
                    break;

                case 8:

                    ret = 98.2F;
                    break;

                case 9:

                    ret = 98.4F;
                    break;

                case 10:

                    ret = 98.6F;
                    break;

                case 11:
                    ret = 98.7F;
                    break;
                case 12:

                    ret = 98.8F;
                    break;

                case 13:

                    ret = 98.9F;
                    break;

                // Several neighbouring counts share one value from here on, because the returned
                // value changes by 0.1 or less between them.
                case 14:
                case 15:
                case 16:

                    ret = 99;
                    break;

                case 17:
                    ret = 99.1F;
                    break;
                case 18:

                    ret = 99.1F;
                    break;

                case 19:
                case 20:

                    ret = 99.2F;
                    break;

                case 21:
                case 22:
                case 23:

                    ret = 99.3F;
                    break;

                case 24:

                    ret = 99.3F;
                    break;

                case 25:
                case 26:
                case 27:
                case 28:

                    ret = 99.4F;
                    break;

                case 29:
                case 30:
                case 31:
                case 32:
                case 33:
                case 34:
                case 35:

                    ret = 99.5F;
                    break;

                case 36:

                    ret = 99.6F;
                    break;

                case 37:

                    ret = 99.6F;
                    break;
            }

            return ret;
        }
        /// <summary>
        /// しきい値判定グラフ 追加ページ表示数を調査
        /// </summary>
        /// <param name="startDate">開始時刻</param>
        /// <param name="endDate">終了時刻</param>
        /// <returns>追加ページを含まないMaxページ</returns>
        private int GetAddPageCount(DateTime startDate,DateTime endDate)
        {
            // Returns the number of pages beyond the first. The minutes spanned are divided by
            // graphInterval and rounded up to whole intervals, then divided by graphMaxDispCount,
            // rounded up, and reduced by one. Example: 125 minutes at interval 10 is 12.5, rounded
            // up to 13. With 6 per graph, 13 / 6 rounds up to 3, so the method returns 2.
            TimeSpan time = endDate - startDate;
            
            // 分にして割る
            double total = double.Parse(time.TotalMinutes.ToString())/double.Parse(graphInterval.ToString());
            // 小数切り上げ
            total = System.Math.Ceiling(total);
            // 1グラフの表示数で割る
            double acount = System.Math.Ceiling(total/graphMaxDispCount)-1;
            // acount is already a whole number after Ceiling, so its text form parses as an int.
            // When start equals end, 0 rounds to 0 and the result is -1.
            return int.Parse(acount.ToString());
        }


        /// <summary>
        /// しきい値判定グラフ サイズ、軸を設定する。
        /// </summary>
        private void SetGraphSize(DateTime startDate, DateTime endDate)
        {

            // int.Parse accepts only a whole-number string, so TotalMinutes must have no fraction.
            // The start and end therefore have to fall on whole minutes, as the two time-reading
            // methods below produce by removing seconds. A span such as 90.5 minutes throws a
            // FormatException.
            TimeSpan time = endDate - startDate;

            // x軸設定
            // 分にして割る
            // div はint型でコマンド設定しているのでint型にキャスト
            int total = int.Parse(time.TotalMinutes.ToString()) / graphInterval;

            // 設定
            this.crtThreshold1.Height = this.pnlDisp.Height - 10;
            // All four charts are sized to the display panel's height and width less 10 pixels
            // each.
            this.crtThreshold2.Height = this.pnlDisp.Height - 10;
            this.crtThreshold3.Height = this.pnlDisp.Height - 10;
            this.crtThreshold4.Height = this.pnlDisp.Height - 10;
            this.crtThreshold1.Width = this.pnlDisp.Width - 10;
            this.crtThreshold2.Width = this.pnlDisp.Width - 10;
            this.crtThreshold3.Width = this.pnlDisp.Width - 10;
            this.crtThreshold4.Width = this.pnlDisp.Width - 10;

            // Each chart gets a new title, docked to the left, centered and rotated 90 degrees.
            // Its text is not set here.
            Title y1Title = new Title();
            Title y2Title = new Title();
            Title y3Title = new Title();
            Title y4Title = new Title();
            // タイトル名設定
            y1Title.Alignment = ContentAlignment.MiddleCenter;
            y1Title.Docking = Docking.Left;
            y1Title.TextOrientation = TextOrientation.Rotated90;
            y1Title.Name = " ";

            y2Title.Alignment = ContentAlignment.MiddleCenter;
            y2Title.Docking = Docking.Left;
            y2Title.TextOrientation = TextOrientation.Rotated90;
            y2Title.Name = " ";


            y3Title.Alignment = ContentAlignment.MiddleCenter;
            y3Title.Docking = Docking.Left;
            y3Title.TextOrientation = TextOrientation.Rotated90;
            y3Title.Name = " ";


            y4Title.Alignment = ContentAlignment.MiddleCenter;
            y4Title.Docking = Docking.Left;
            y4Title.TextOrientation = TextOrientation.Rotated90;
            y4Title.Name = " ";           

            //タイトル設定
            this.crtThreshold1.Titles.Add(y1Title);
            this.crtThreshold2.Titles.Add(y2Title);
            this.crtThreshold3.Titles.Add(y3Title);
            this.crtThreshold4.Titles.Add(y4Title);
        }
        /// <summary>
        /// しきい値判定グラフ 開始時刻取得。
        /// </summary>
        private DateTime GetThreeStateSetStartDate(DataTable targetTbl)
        {

            // Scans rows from the top and takes column 1 of the first row that parses as a date,
            // with its seconds removed: 10:15:42 becomes 10:15:00, and any milliseconds are kept.
            // If no row parses, TryParse leaves DateTime.MinValue, which is returned.
            DateTime tmpDate = DateTime.MinValue;

            //最初の時刻を取得
            foreach (DataRow dr in targetTbl.Rows)
            {
                if (DateTime.TryParse(dr[1].ToString(), out tmpDate))
                {
                    tmpDate = tmpDate.AddSeconds(-tmpDate.Second);
                    break;
                }
            }
            
            return tmpDate;
        }

        /// <summary>
        /// しきい値判定グラフ 終了時刻取得。
        /// </summary>
        private DateTime GetThreeStateSetEndDate(DataTable targetTbl)
        {
            // Scans from the last row upward. A row whose column 1 does not parse throws inside
            // the try, and that row is skipped. If no row parses, DateTime.MinValue is returned.
            DateTime tmpDate = DateTime.MinValue;

            for (int i = targetTbl.Rows.Count - 1; 0 <= i; i--)
            {
                try
                {
                    // A time whose seconds are already 0 is used as the end as it stands, apart
                    // from milliseconds.
                    if (DateTime.Parse(targetTbl.Rows[i][1].ToString()).Second.ToString().Equals("0"))
                    {
                        tmpDate = DateTime.Parse(targetTbl.Rows[i][1].ToString());
                        tmpDate = tmpDate.AddSeconds(-tmpDate.Second);
                        break;
                    }
                    else
                    {
                        // 0秒でなければ、1分繰上る
                        if (DateTime.Parse(targetTbl.Rows[i][1].ToString()).AddMinutes(1).Minute.ToString().Equals("0"))
                        {
                            // Otherwise the end is rounded up to the next minute. 10:15:42 plus
                            // one minute is 10:16:42, and removing the seconds gives 10:16:00.
                            // This covers the last partial minute of data.
                            tmpDate = DateTime.Parse(targetTbl.Rows[i][1].ToString());
                            tmpDate = tmpDate.AddMinutes(1);
                            tmpDate = tmpDate.AddSeconds(-tmpDate.Second);

                        }
                        else
                        {
                            tmpDate = DateTime.Parse(targetTbl.Rows[i][1].ToString());
                            tmpDate = tmpDate.AddMinutes(1);
                            tmpDate = tmpDate.AddSeconds(-tmpDate.Second);

                        }

                        // The last parseable row alone decides the end, and earlier rows are never
                        // examined once one parses.
                        break;
                    }

                }
                catch
                {
                    continue;
                }
            }
            return tmpDate;
        }
    }
}
