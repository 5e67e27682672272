/*
 * Works out the alert state for the daily tab and fills each daily chart from stored summary
 * files. SetAlertStateForDaily acts only when measurement is not in the Processing state and the
 * picked date is the picker's latest allowed date. It goes through every page of the daily page
 * combo: for the shown page it reads the TargetOver flag of the charts already in pnlChartDaily,
 * and for every other page it re-reads each unit's summary file and compares integrated power with
 * the hourly or 30-minute target. Units that appear on no page are then checked the same way. The
 * combined result marks combo pages, toggles the alarm label, updates GraphAlertState and is
 * copied into Program.AlertManager. The shown-page check depends on charts whose Tag and target
 * SetChartDailySub has set up.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Utility;

using Omron.EasyKM.Alert;


namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// [内 容] 積算電力グラフ画面層
    /// </summary>
    public partial class GraphDisplayForm : KMFormBase
    {
        #region [Private Method]

        /// <summary>
        /// 日次タブのアラート値を取得
        /// </summary>
        private void SetAlertStateForDaily()
        {
            // While measurement is in the Processing state the whole method does nothing, so
            // GraphAlertState and the AlertManager flags keep their previous values.
            if (Program.CommManager.MeasureState != CommunicationConfig.ProcessState.Processing)
            {
                // MAXの日付
                DateTime maxDate = this.dtpDailyDate.MaxDate.Date;

                // 指定された日付
                DateTime targetDate = this.dtpDailyDate.Value.Date;

                // 現在日時
                DateTime nowDt = DateTime.Now;

                // These defaults describe a single page with index 0. They are set again below
                // before the page loop uses them.
                int iPageNo = 0;
                int iMaxPageNo = 1;

                // Alerts are evaluated only for the latest date the picker allows. For any earlier
                // date the alarm label, GraphAlertState and AlertManager are left untouched.
                if (targetDate == maxDate)
                {
                    // These totals collect results from every page and from the final pass. comErr
                    // is set by any checked unit whose error state is not None, and over by any
                    // reading above its target.
                    bool comErr = false;
                    bool over = false;

                    {
                        // 日付が変わるかチェック
                        if ((targetDate.AddDays(1)).Date == nowDt.Date)
                        {
                            // This branch runs only when the clock is already one day past the
                            // picked date. The flag then decides whether the picked day still
                            // counts as current.
                            bool bChangeDate = false;

                            // In hourly mode the day counts as changed from 01:00 onward. At 00:40
                            // the picked day stays as it is, so its closing midnight reading can
                            // still be read; at 01:05 it changes.
                            if (rdoHour.Checked)
                            {
                                // 当時を選択
                                if (1 <= nowDt.Hour)
                                {
                                    bChangeDate = true;
                                }
                            }
                            else
                            {
                                // 当時30分を選択
                                if (1 <= nowDt.Hour || 30 <= nowDt.Minute)
                                {
                                    // In 30-minute mode the test is hour >= 1 or minute >= 30, so
                                    // it becomes true from 00:30 onward. At 00:15 nothing changes;
                                    // at 00:30 it does.
                                    bChangeDate = true;
                                }
                            }
                            if (bChangeDate)
                            {
                                // 当日に日付を戻して再読み込み
                                this.blnTabDaily = false;

                                // blnTabDaily is false only while AppCommon.SetFileSavePeriod runs
                                // on the date picker, and is true afterwards whatever it was
                                // before. targetDate and maxDate keep the values computed before
                                // this call.
                                AppCommon.SetFileSavePeriod(dtpDailyDate);

                                // 一時当日で表示し６０分以内は過去日を参照しない（日付変更問題)
                                blnTabDaily = true;
                            }
                        }

                        // ファイルコントローラー
                        FileController fileController = FileController.GetInstance(1);
                        // A single reader variable is reused for every file opened below,
                        // including in the final pass.
                        AbstractFileReadWriter readWriter = null;

                        // The cycle radio button chooses the file kind and the target column
                        // together: Hour1 files go with the hourly target, and Min30 files with
                        // the minute target.
                        FileController.CycleKind fileKind = rdoHour.Checked ? FileController.CycleKind.Hour1 : FileController.CycleKind.Min30;
                        String CHART_LIST_COL_TARGET_CYCLE = rdoHour.Checked ? CHART_LIST_COL_TARGET_HOUR : CHART_LIST_COL_TARGET_MINUTE;

                        // This reads the picker after any SetFileSavePeriod call, so files are
                        // opened for the picker's current date.
                        DateTime changeTime = dtpDailyDate.Value.Date;

                        DataSet readResult = null;

                        // This copy of the graph list starts with every listed unit. Each unit met
                        // on a page is removed from it, and whatever remains is checked in the
                        // final pass. Removing rows here leaves dtGraphListInfo untouched.
                        DataTable dtOtherUnit = new DataView(this.dtGraphListInfo).ToTable(); //クローン

                        // ページ番号
                        iPageNo = 0;
                        iMaxPageNo = 1;
                        // 全ページの取得
                        if (this.cmbPageNoDaily.Visible)
                        {
                            // If SelectedIndex is -1, no page index matches it, so every page goes
                            // through the file-reading branch.
                            iPageNo = this.cmbPageNoDaily.SelectedIndex;
                            iMaxPageNo = this.cmbPageNoDaily.Items.Count;
                        }

                        // Row 0 of OBJECT holds one column per unit number. Only units whose
                        // column is "1" take part in alert checks.
                        DataTable dt = Program.SettingData.KMInf.Tables["OBJECT"];

                        //全ページループ
                        for (int page = 0; page < iMaxPageNo; page++)
                        {
                            // These are per-page results. They are folded into the totals after
                            // each page and also decide that page's combo colour.
                            bool comErrPageNo = false;
                            bool overPageNo = false;

                            // Pages not on screen have no chart controls, so their readings come
                            // from the files instead.
                            if (page != iPageNo)
                            {
                                //表示ページではない時の処理
                                // 目盛チェックのあるデータのページ
                                List<string> unitFullData = new List<string>();
                                // This page's list rows come from GetGraphListTargetInfo.
                                DataTable graphListInfo = GetGraphListTargetInfo(page);
                                foreach (DataRow listRow in graphListInfo.Rows)
                                {

                                    String unitNoStr = listRow[CHART_LIST_COL_UNIT_NO].ToString();
                                    //目盛りチェックがあるプレビュー対象ユニット判定
                                    if (dt.Rows[0][unitNoStr].ToString() == "1")
                                    {
                                        // ユニットエラー
                                        if (!unitFullData.Contains(unitNoStr))
                                        {
                                            // Several terminal rows can share one unit. The list
                                            // ensures each unit's error state is tested once per
                                            // page. Program.KMUnit is indexed by the parsed unit
                                            // number.
                                            unitFullData.Add(unitNoStr);
                                            if (Program.KMUnit[int.Parse(unitNoStr)].AbnormalState.errState != CommunicationConfig.ErrState.None)
                                            {
                                                comErrPageNo = true;
                                            }
                                        }

                                        // 目標値
                                        decimal targetVal = 0.1m;
                                        // If the cycle's target text does not parse (for example,
                                        // it is empty), no file is read for this row. Only the
                                        // unit error check above counts.
                                        if (decimal.TryParse(listRow[CHART_LIST_COL_TARGET_CYCLE].ToString(), out targetVal))
                                        {
                                            int unitNo = int.Parse(unitNoStr);
                                            int termNo = 0;

                                            int colIndexIntegralPower = 0;
                                            // A numeric terminal number selects the per-terminal
                                            // summary file and its column index. Otherwise the
                                            // unit-level file and the single-file column index are
                                            // used.
                                            if (int.TryParse(listRow[CHART_LIST_COL_TERMINAL_NO].ToString(), out termNo))
                                            {
                                                // 複数
                                                readWriter = fileController.GetSumFileInstance(unitNo, termNo, fileKind, changeTime);
                                                colIndexIntegralPower = SUM_MULTI_COL_INDEX_INTEGRAL_POWER;
                                            }
                                            else
                                            {
                                                // 単相
                                                readWriter = fileController.GetSumFileInstance(FileController.UnitKind.Unit, fileKind, unitNo, changeTime);
                                                colIndexIntegralPower = SUM_SINGLE_COL_INDEX_INTEGRAL_POWER;
                                            }

                                            //ファイル読み込み
                                            if (System.IO.File.Exists(readWriter.FilePath) == true)
                                            {
                                                // data
                                                try
                                                {
                                                    // Any exception while reading is swallowed, so an
                                                    // unreadable file adds no over flag. A missing file
                                                    // is skipped by the existence check above.
                                                    readResult = readWriter.ReadAll();
                                                    foreach (DataRow row in readResult.Tables[0].Rows)
                                                    {
                                                        // Column 0 holds the date and column 1 the time.
                                                        // They are joined and parsed together, and rows that
                                                        // do not parse are ignored.
                                                        string day = row[0].ToString();
                                                        string time = row[1].ToString();

                                                        DateTime resultTime = DateTime.Now;
                                                        if (DateTime.TryParse(string.Format("{0} {1}", day, time), out resultTime))
                                                        {
                                                            // 日付変更線上の時
                                                            if (resultTime.Date != dtpDailyDate.Value.Date
                                                                && !((resultTime.AddDays(-1)).Date == dtpDailyDate.Value.Date
                                                                && resultTime.Hour == 0 && resultTime.Minute == 0))
                                                            {
                                                                // Only rows of the picked date, plus the 00:00 row
                                                                // of the next day, are compared. For a picked 10th,
                                                                // rows on the 10th and the 11th at 00:00 are
                                                                // checked, but the 11th at 01:00 is skipped.
                                                                continue;
                                                            }

                                                            //積算電力値
                                                            decimal integralPower = 0.1m;
                                                            if (decimal.TryParse(row[colIndexIntegralPower].ToString(), out integralPower))
                                                            {
                                                                //目標値以上
                                                                if (targetVal < integralPower)
                                                                {
                                                                    // The comparison is strict, so a value equal to the
                                                                    // target does not count. The first reading above
                                                                    // target sets the flag and stops reading this file
                                                                    // only; the remaining list rows are still processed.
                                                                    overPageNo = true;
                                                                    break;
                                                                }
                                                            }

                                                        }
                                                    }
                                                }
                                                catch
                                                { }
                                            }
                                        }
                                    }

                                    // Every row of this unit number is removed from the copy,
                                    // including other terminals, so the final pass does not check
                                    // the unit again. The unit number is compared as quoted text
                                    // in the filter expression.
                                    DataRow[] deleteRows = dtOtherUnit.Select(string.Format("{0} = '{1}'", CHART_LIST_COL_UNIT_NO, listRow[CHART_LIST_COL_UNIT_NO].ToString()));
                                    Array.ForEach(deleteRows, row => dtOtherUnit.Rows.Remove(row));
                                }
                            }
                            else
                            {
                                //表示ページのアラート判定
                                // 目盛チェックのある場合
                                List<string> unitFullData = new List<string>();

                                // Each control in pnlChartDaily is cast to KMChart, so the panel
                                // is expected to hold only charts.
                                foreach (KMChart chart in this.pnlChartDaily.Controls)
                                {
                                    // Charts without a Tag are ignored. SetChartDailySub stores
                                    // the unit number there.
                                    if (chart.Tag != null)
                                    {
                                        //目盛りチェックがあるプレビュー対象ユニット判定
                                        String unitNoStr = chart.Tag.ToString();
                                        // The chart Tag is used as the OBJECT column name, in the
                                        // same way as the list's unit number.
                                        if (dt.Rows[0][unitNoStr].ToString() == "1")
                                        {
                                            // ユニットエラー
                                            if (!unitFullData.Contains(unitNoStr))
                                            {
                                                // As on other pages, each unit's error state is
                                                // tested only once per page.
                                                unitFullData.Add(unitNoStr);
                                                if (Program.KMUnit[int.Parse(unitNoStr)].AbnormalState.errState != CommunicationConfig.ErrState.None)
                                                {
                                                    comErrPageNo = true;
                                                }

                                            }

                                            // 目標値
                                            if (chart.TargetOver == true)
                                            {
                                                // This break leaves the whole chart loop. Later
                                                // charts on the shown page are neither error-checked
                                                // here nor removed from dtOtherUnit, so their units
                                                // are checked again from files in the final pass.
                                                overPageNo = true;
                                                break;
                                            }
                                        }
                                        // 該当データ削除
                                        DataRow[] deleteRows = dtOtherUnit.Select(string.Format("{0} = '{1}'", CHART_LIST_COL_UNIT_NO, chart.Tag.ToString()));
                                        // Removing the unit here keeps the final pass from
                                        // re-reading files for units already judged from their
                                        // charts.
                                        Array.ForEach(deleteRows, row => dtOtherUnit.Rows.Remove(row));

                                    }
                                }
                            }

                            // Page results are merged into the totals, which only ever change from
                            // false to true.
                            if (comErrPageNo == true)
                            {
                                comErr = true;
                            }
                            if (overPageNo == true)
                            {
                                over = true;
                            }

                            // Combo item indexes are assumed to match page numbers. Each item is
                            // reset to "0" when its page is clean, so marks from earlier calls do
                            // not linger.
                            if (this.cmbPageNoDaily.Visible)
                            {
                                // いずれかが真ならページNoの表示名を赤文字に
                                if (comErrPageNo == true || overPageNo == true)
                                {
                                    ((KMListItem)this.cmbPageNoDaily.Items[page]).Value = "1";
                                }
                                else
                                {
                                    ((KMListItem)this.cmbPageNoDaily.Items[page]).Value = "0";
                                }
                            }

                        }
                        // アイテムの更新を反映
                        this.cmbPageNoDaily.Refresh();


                        // 最後に自分以外の同時刻データを全て見る
                        List<string> otherUnitNo = new List<string>();
                        // Only units listed on no page remain at this point. They use the same
                        // error, target and date-window checks, but write directly into comErr and
                        // over.
                        foreach (DataRow row in dtOtherUnit.Rows)
                        {
                            String unitNoStr = row[CHART_LIST_COL_UNIT_NO].ToString();
                            //目盛りチェックがあるプレビュー対象ユニット判定
                            if (dt.Rows[0][unitNoStr].ToString() == "1")
                            {
                                // ユニットエラー
                                if (!otherUnitNo.Contains(unitNoStr))
                                {
                                    // Each leftover unit's error state is tested once, even if it
                                    // has several terminal rows.
                                    otherUnitNo.Add(unitNoStr);
                                    if (Program.KMUnit[int.Parse(unitNoStr)].AbnormalState.errState != CommunicationConfig.ErrState.None)
                                    {
                                        comErr = true;
                                    }
                                }

                                // 目標値
                                decimal targetVal = 0.1m;
                                // Without a parseable target for the chosen cycle, no file is read
                                // for this row.
                                if (decimal.TryParse(row[CHART_LIST_COL_TARGET_CYCLE].ToString(), out targetVal))
                                {
                                    int unitNo = int.Parse(unitNoStr);
                                    int termNo = 0;

                                    int colIndexIntegralPower = 0;
                                    // As in the page loop, a numeric terminal number selects the
                                    // per-terminal file, and otherwise the unit file is used.
                                    if (int.TryParse(row[CHART_LIST_COL_TERMINAL_NO].ToString(), out termNo))
                                    {
                                        // 複数
                                        readWriter = fileController.GetSumFileInstance(unitNo, termNo, fileKind, changeTime);
                                        colIndexIntegralPower = SUM_MULTI_COL_INDEX_INTEGRAL_POWER;
                                    }
                                    else
                                    {
                                        // 単相
                                        readWriter = fileController.GetSumFileInstance(FileController.UnitKind.Unit, fileKind, unitNo, changeTime);
                                        colIndexIntegralPower = SUM_SINGLE_COL_INDEX_INTEGRAL_POWER;
                                    }

                                    //ファイル読み込み
                                    if (System.IO.File.Exists(readWriter.FilePath) == true)
                                    {
                                        // data
                                        try
                                        {
                                            // Read errors are swallowed here too, so such a unit
                                            // contributes nothing to over.
                                            readResult = readWriter.ReadAll();
                                            foreach (DataRow raw in readResult.Tables[0].Rows)
                                            {
                                                string day = raw[0].ToString();
                                                string time = raw[1].ToString();

                                                DateTime resultTime = DateTime.Now;
                                                if (DateTime.TryParse(string.Format("{0} {1}", day, time), out resultTime))
                                                {
                                                    // 日付変更線上の時
                                                    if (resultTime.Date != dtpDailyDate.Value.Date
                                                        && !((resultTime.AddDays(-1)).Date == dtpDailyDate.Value.Date
                                                        && resultTime.Hour == 0 && resultTime.Minute == 0))
                                                    {
                                                        // The same day window as the page loop applies: the
                                                        // picked date plus the next day's 00:00 row.
                                                        continue;
                                                    }

                                                    //積算電力値
                                                    decimal integralPower = 0.1m;
                                                    if (decimal.TryParse(raw[colIndexIntegralPower].ToString(), out integralPower))
                                                    {
                                                        //目標値以上
                                                        if (targetVal < integralPower)
                                                        {
                                                            // The break stops reading this file only; the
                                                            // remaining leftover rows are still checked.
                                                            over = true;
                                                            break;
                                                        }
                                                    }

                                                }
                                            }
                                        }
                                        catch
                                        { }
                                    }

                                }
                            }
                        }
                    }

                    // The label appears only when the page combo is visible and some page or
                    // leftover unit has an error or reading over target.
                    if (this.cmbPageNoDaily.Visible && (comErr == true || over == true))
                    {
                        // 表示
                        this.lblAlarmCombo.Visible = true;
                    }
                    else
                    {
                        // 消す
                        this.lblAlarmCombo.Visible = false;
                    }

                    // この処理で優先順位になるように
                    switch (this.GraphAlertState)
                    {
                        // From None or abnormality, a communication error wins over a target
                        // overrun. If both are true, the state becomes abnormality.
                        case AlertState.None:
                        case AlertState.abnormality:
                            if (comErr == true)
                            {
                                this.GraphAlertState = AlertState.abnormality;
                            }
                            else if (over == true)
                            {
                                this.GraphAlertState = AlertState.TargetOver;
                            }
                            else
                            {
                                this.GraphAlertState = AlertState.None;
                            }
                            break;

                        // From TargetOver, a target overrun wins. If both are still true, the
                        // state stays TargetOver, so the current alert keeps priority while both
                        // conditions last.
                        case AlertState.TargetOver:
                            if (over == true)
                            {
                                this.GraphAlertState = AlertState.TargetOver;
                            }
                            else if (comErr == true)
                            {
                                this.GraphAlertState = AlertState.abnormality;
                            }
                            else
                            {
                                this.GraphAlertState = AlertState.None;
                            }
                            break;

                        // Any other state value is left unchanged.
                        default:
                            break;
                    }

                    // If the alert thread is not running, its flags are cleared and it is started
                    // before the current flags are applied below. The thread therefore starts from
                    // a neutral state.
                    if (Program.CommManager.MeasureState != CommunicationConfig.ProcessState.Processing && Program.AlertManager.AlertThreadProcessing != true)
                    {
                        //計測中でない時に、スレッドが処理中でなければ、初期化してスレッド起動
                        Program.AlertManager.Alarm = true;
                        Program.AlertManager.AlertType = AlertManager.AlertKind.None;
                        Program.AlertManager.TargetValueSts = AlertManager.TargetValueState.None;
                        Program.AlertManager.CommSts = AlertManager.CommState.None;
                        Program.AlertManager.AlertManagementStart();
                    }
                    // ALert各フラグをセットする
                    Program.AlertManager.Alarm = !this.chkAlarm.Checked;

                    // Exactly one of CommSts and TargetValueSts is set to Err for an alert state,
                    // and None clears both. AlertType follows the same choice.
                    switch(this.GraphAlertState)
                    {
                        case AlertState.None:
                            Program.AlertManager.AlertType = AlertManager.AlertKind.None;
                            Program.AlertManager.TargetValueSts = AlertManager.TargetValueState.None;
                            Program.AlertManager.CommSts = AlertManager.CommState.None;
                            break;
                        case AlertState.abnormality:
                            Program.AlertManager.AlertType = AlertManager.AlertKind.CommErr;
                            Program.AlertManager.CommSts = AlertManager.CommState.Err;
                            Program.AlertManager.TargetValueSts = AlertManager.TargetValueState.None;
                            break;
                        case AlertState.TargetOver:
                            Program.AlertManager.AlertType = AlertManager.AlertKind.TargetValueErr;
                            Program.AlertManager.TargetValueSts = AlertManager.TargetValueState.Err;
                            Program.AlertManager.CommSts = AlertManager.CommState.None;
                            break;
                        default:
                            break;
                    }
                }
            }
        }



        // [C0014] 修正：メソッドから一部のロジックを移動（各チャート毎に点灯判定を行うため）
        /// <summary>
        /// チャートを取得した日次データに合わせ設定
        /// </summary>
        /// <param name="km">チャートコントロール</param>
        /// <param name="row">目盛ONを抽出したSELECT結果</param>
        /// <param name="blnRow">NULLになってないかどうか</param>
        /// <returns></returns>
        private Boolean SetChartDailySub(KMChart km, DataRow row, ref Boolean blnRow)
        {
            // ファイルコントローラー
            FileController fileController = FileController.GetInstance(1);

            // Row 0 of OBJECT is read below by column position (unit number minus one) to decide
            // target highlighting.
            DataTable dt = Program.SettingData.KMInf.Tables["OBJECT"];
            // DAY_FORMAT must produce the same text as the file's date column, because the row
            // filter compares dates as strings.
            String strDayFormat = Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString();

            //プレビューの対象かどうか
            bool blnPreViewOK = false;

            // Hourly mode maps to the Hour unit type and Min30 files, and 30-minute mode to
            // Minute, in both branches below.
            KMChart.UnitTimeType unitTimeType = KMChart.UnitTimeType.Hour;

            //UnitNo
            int iUnitNo = int.Parse(row[CHART_LIST_COL_UNIT_NO].ToString());
            // This is assigned in every branch below. Each branch passes DateTime.Parse of the
            // picker text, so that text must parse in the current culture.
            AbstractFileReadWriter readWriter;

            // A non-empty terminal number selects per-terminal data and int.Parse, so the value
            // must be numeric. An empty value selects the unit summary file.
            if (row[CHART_LIST_COL_TERMINAL_NO].ToString().Length != 0)   // 端子No
            {
                // 積算電力線グラフの設定
                km.MainDataUnitType = KMChart.UnitType.Every_1;

                //端子番号
                int iTerminalNo = int.Parse(row[CHART_LIST_COL_TERMINAL_NO].ToString());
               

                // 時間単位
                if (this.rdoHour.Checked == true)
                {
                    unitTimeType = KMChart.UnitTimeType.Hour;
                    readWriter = fileController.GetSumFileInstance(iUnitNo, iTerminalNo, FileController.CycleKind.Hour1, DateTime.Parse(this.dtpDailyDate.Text));
                }
                else
                {
                    unitTimeType = KMChart.UnitTimeType.Minute;
                    readWriter = fileController.GetSumFileInstance(iUnitNo, iTerminalNo, FileController.CycleKind.Min30, DateTime.Parse(this.dtpDailyDate.Text));
                }
            }
            else
            {
                km.MainDataUnitType = KMChart.UnitType.Summary;

                // 時間単位
                if (this.rdoHour.Checked == true)
                {
                    unitTimeType = KMChart.UnitTimeType.Hour;
                    readWriter = fileController.GetSumFileInstance(FileController.UnitKind.Unit, FileController.CycleKind.Hour1, iUnitNo, DateTime.Parse(this.dtpDailyDate.Text));
                }
                else
                {
                    unitTimeType = KMChart.UnitTimeType.Minute;
                    readWriter = fileController.GetSumFileInstance(FileController.UnitKind.Unit, FileController.CycleKind.Min30, iUnitNo, DateTime.Parse(this.dtpDailyDate.Text));
                }
            }
            // SUM集積ファイル読込
            DataSet readResult = null;
            // Only missing file and missing directory are caught and logged to the console.
            // readResult then stays null, MainData is not set, and the rest of the chart is still
            // configured. Other exceptions propagate to the caller.
            try
            {
                readResult = readWriter.ReadAll();
            }
            catch (System.IO.FileNotFoundException e1)
            {
                System.Console.WriteLine(e1.StackTrace);
            }
            catch (System.IO.DirectoryNotFoundException e2)
            {
                System.Console.WriteLine(e2.StackTrace);
            }

            // When the file has no rows, MainData keeps whatever value it had before.
            if (readResult != null && readResult.Tables[0].Rows.Count != 0)
            {
                // 日付以外の条件フィルタ
                DataView filterView = new DataView(readResult.Tables[0]);
                // The arguments are {0} date column, {1} time column, {2} picked date, {3} next
                // day, {4} ROW_FILTER_TIME. The filter drops the picked date's ROW_FILTER_TIME row
                // and adds the next day's one. The next day is found by formatting, reparsing and
                // adding one day, so DAY_FORMAT output must be parseable.
                filterView.RowFilter = String.Format("({0} = '{2}' AND {1} <> '{4}') OR ({0} = '{3}' AND {1} = '{4}')",
                                                        filterView.Table.Columns[0].ColumnName,
                                                        filterView.Table.Columns[1].ColumnName,
                                                        dtpDailyDate.Value.ToString(strDayFormat),
                                                        DateTime.Parse(dtpDailyDate.Value.ToString(strDayFormat)).AddDays(1).ToString(strDayFormat),
                                                        ROW_FILTER_TIME);

                // blnRow is only ever set to true here. When no rows pass the filter, the caller's
                // value is left as it was.
                if (filterView.Count != 0)
                {
                    blnRow = true;
                }
                // Terminal rows build bar data with SetKM1_KE1BarGraphData, and unit rows with
                // SetKMBarGraphData. Both receive only the filtered rows as a new table.
                if (row[CHART_LIST_COL_TERMINAL_NO].ToString().Length != 0)   // 端子No
                {
                    km.MainData = SetKM1_KE1BarGraphData(
                        KMChart.KMChartType.Power,
                        KMChart.ScaleType.Typical,
                        unitTimeType,
                        dtpDailyDate.Value,
                        filterView.ToTable());
                }
                else
                {
                    km.MainData = SetKMBarGraphData(
                        KMChart.KMChartType.Power,
                        KMChart.ScaleType.Typical,
                        unitTimeType,
                        dtpDailyDate.Value,
                        filterView.ToTable());
                }
            }

            // The chart type, bar type and visibility are set whether or not data was loaded.
            km.ChartType = KMChart.KMChartType.Power;
            km.BarChart = KMChart.BarChartType.Basic;

            //チャートの可視化
            km.Visible = true;

            // 目標値以上のハイライト表示
            if (dt.Rows[0][iUnitNo - 1].ToString() == "1")
            {
                //アラート出力
                km.TargetJudgment = TargetJudgment;
            }
            else
            {
                // Highlighting follows the form's TargetJudgment only when the OBJECT column for
                // this unit is "1". Otherwise judgment is turned off for this chart.
                km.TargetJudgment = false;
            }

            // チャートのタイトル
            if (row[CHART_LIST_COL_TERMINAL_NO].ToString().Length != 0)   // 端子No
            {
                // A terminal chart gets a two-line title, with the unit name above the terminal
                // name.
                km.Title = String.Format("{0} \n {1}", row[CHART_LIST_COL_UNIT_NAME].ToString(), row[CHART_LIST_COL_TERMINAL_NAME].ToString());
            }
            else
            {
                km.Title = row[CHART_LIST_COL_UNIT_NAME].ToString();
            }

            // SetAlertStateForDaily reads this Tag to find the unit's OBJECT column, error state
            // and dtOtherUnit rows.
            km.Tag = row[CHART_LIST_COL_UNIT_NO].ToString();
            km.TargetDateTime = DateTime.Parse(this.dtpDailyDate.Text);

            // 目標値
            String targetVal = string.Empty;
            // The target column is chosen by the same cycle rule that SetAlertStateForDaily uses
            // for its file comparisons.
            if (rdoHour.Checked)
            {
                km.UnitTime = KMChart.UnitTimeType.Hour;
                targetVal = row[CHART_LIST_COL_TARGET_HOUR].ToString();
            }
            else
            {
                km.UnitTime = KMChart.UnitTimeType.Minute;
                targetVal = row[CHART_LIST_COL_TARGET_MINUTE].ToString();
            }
            // An empty target marks the chart target as empty and leaves Target unchanged.
            // Otherwise Double.Parse requires numeric text and throws if it is not.
            if (String.IsNullOrEmpty(targetVal))
            {
                km.TargetEmpty = true;
            }
            else
            {
                km.TargetEmpty = false;
                km.Target = Double.Parse(targetVal);
            }

            km.Scale = KMChart.ScaleType.Typical;

            // Every path that ends without an exception returns true.
            blnPreViewOK = true;

            return blnPreViewOK;
        }

        #endregion
    }
}
