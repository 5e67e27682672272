/*
 * Turns the charts on the individual tab into a CSV-ready DataTable, and holds the unit-group
 * checks, wheel scrolling and selection reset used by the same graph form. ChartProcessing walks
 * each KMChart's MainData and, when enabled, its SubData. It sends most numeric cells through
 * CsvProcessing (blank unless the text parses as a decimal) and DecimalOmission (truncation toward
 * zero) before writing them to fixed CSV positions, while the CSVHeader field collects the
 * matching header texts. CheckUnitAcquisitionGroup and CheckUnitAgreement read the grouping, unit
 * kind, lineup and charge unit tables in Program.SettingData; SetLineUnitUnSelectUnitDispKind
 * combines them and, when charge units differ, prompts through DispMsg with GetUnitListString's
 * text. The resulting display kind is kept in _unSelectUnitDispKind and in MainForm's
 * SelectingInfo, which ClearIndividualGraphInfo resets, and CopyColumns copies or running-sums one
 * column between two tables.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Omron.EasyKM.Library;
using Omron.EasyKM.Library.Common.Controls;
using System.Data;
using System.Text;
using Omron.EasyKM.Library.Common.Utility;
using Omron.EasyKM.Library.Common;
using System.Collections.Generic;
using Omron.EasyKM.Library.Common.Forms;

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// グラフ画面表示制御クラスです
    /// </summary>
    public partial class GraphDisplayForm : KMFormBase
    {
        /// <summary>
        /// 列をコピーする
        /// </summary>
        /// <param name="dtCopyFrom">コピー元テーブル</param>
        /// <param name="colNameFrom">コピー元列名</param>
        /// <param name="dtCopyTo">コピー先テーブル</param>
        /// <param name="colNameTo">コピー先列名</param>
        /// <param name="isAdded">true：値を加算していく</param>
        private void CopyColumns(DataTable dtCopyFrom, string colNameFrom, ref DataTable dtCopyTo, string colNameTo, bool isAdded)
        {
            // A missing source column returns at once, so dtCopyTo is left exactly as passed in,
            // and a null dtCopyTo stays null for the caller.
            if (!dtCopyFrom.Columns.Contains(colNameFrom))
            {
                return;
            }
            // A null target is replaced through the ref parameter by a new empty table named like
            // the source, so the caller's variable receives the created table.
            if (dtCopyTo == null)
            {
                dtCopyTo = new DataTable(dtCopyFrom.TableName);
            }
            // A column added here gets the default DataColumn type, string, so totals written
            // later are stored as text; a column that already exists keeps its own type.
            if (!dtCopyTo.Columns.Contains(colNameTo))
            {
                dtCopyTo.Columns.Add(colNameTo);
            }
            // total is a running sum over the source rows in order, not a per-row value, and it
            // starts at 0 on every call.
            decimal total = 0;
            // The loop runs over the source rows only, so when the target has more rows than the
            // source, the extra target rows are not touched.
            for (int rowIndex = 0; rowIndex < dtCopyFrom.Rows.Count; rowIndex++)
            {
                // Target rows are appended one at a time as needed, so afterwards the target has
                // at least as many rows as the source and row indexes line up one to one.
                if (rowIndex >= dtCopyTo.Rows.Count)
                {
                    dtCopyTo.Rows.Add();
                }
                if (isAdded)
                {
                    // Cumulative mode: each target cell becomes the source sum up to and including
                    // this row plus whatever number the cell held before. Example: source 1, 2, 3
                    // into an empty column gives 1, 3, 6; into a column already holding 10, 10, 10
                    // gives 11, 13, 16.
                    decimal fromValue = 0;
                    // Source text that does not parse, including an empty cell or DBNull (whose
                    // ToString is empty), counts as 0 but still produces a row value.
                    decimal.TryParse(dtCopyFrom.Rows[rowIndex][colNameFrom].ToString(), out fromValue);
                    total += fromValue;
                    decimal toValue;
                    // TryParse sets toValue to 0 when it fails, so a freshly added row or a
                    // non-numeric cell adds nothing to the running total.
                    decimal.TryParse(dtCopyTo.Rows[rowIndex][colNameTo].ToString(), out toValue);
                    dtCopyTo.Rows[rowIndex][colNameTo] = total + toValue;
                }
                else
                {
                    // Copy mode assigns the raw cell object, including DBNull, without parsing,
                    // and total is not used.
                    dtCopyTo.Rows[rowIndex][colNameTo] = dtCopyFrom.Rows[rowIndex][colNameFrom];
                }
            }
        }

        #region CSV出力用
        /// <summary>
        /// Builds the table written to CSV from the charts in pnlChartIndividual. For each chart it
        /// rebuilds CSVHeader and a DataTable with unnamed columns in step, fills one CSV row per
        /// non-empty MainData row by mapping source ordinals to fixed CSV positions, then may
        /// overlay SubData values onto those same rows. CSVTable and CSVHeader are replaced for
        /// every chart, so the table returned is the one built for the last chart, and null when
        /// the panel has no controls.
        /// </summary>
        private DataTable ChartProcessing()
        {
            // The language store supplies the unit-number and event-number labels that prefix the
            // line headers below.
            LanguageDefineStorage lang = LanguageDefineStorage.GetInstance();
            DataTable CSVTable = null;
            // currentTime carries the generated time label from one row to the next in the daily
            // 30-minute and regular-interval modes; it is shared across charts but reseeded at
            // MainData row 0 of each chart.
            string currentTime = "";
            
            // The base settings table supplies MONI_CYCLE, read from its first row when building
            // the regular-interval times.
            DataTable dtbase = Program.SettingData.KMNet.Tables[SystemConfig.KMNET_BASE];
            // The foreach casts every control in the panel to KMChart, so the panel is expected to
            // hold charts only.
            foreach (KMChart chart in pnlChartIndividual.Controls)
            {
                CSVTable = new DataTable();
                // CSVHeader is a form field, and header texts are added in the same order as
                // CSVTable columns, so header i names column i of the returned table.
                CSVHeader = new List<string>();
                string head_name = string.Empty;
                string head_unit = string.Empty;
                //積算分のcsvヘッダー
                int intColCount = 0;
                foreach(string bartitle in hederBarTitle)
                {
                    // In group mode the two integral conversion titles get neither a header nor a
                    // column, which is why the later SubData positions subtract intColCount.
                    if (rdoGroup.Checked)
                    {
                        if (bartitle == INTEGRAL_CONV_INT || bartitle == INTEGRAL_CONV_DEC)
                        {
                            intColCount = 2;
                            continue;
                        }
                    }
                    // Each bar header is the name text followed directly by the unit text, with no
                    // separator between them.
                    head_name = GetCsvHeaderName(bartitle);
                    head_unit = GetCsvHeaderUnit(bartitle);
                    CSVHeader.Add(head_name + head_unit);
                    // Columns.Add() with no name creates auto-named string columns; the readable
                    // names live only in CSVHeader.
                    CSVTable.Columns.Add();
                }
                string[] head;
                // Line titles are added only when line-unit mode is on and the chart's sub data is
                // of the KM1_AIR_EVENT or KM type; any other combination adds no line headers.
                if (rdoLineUnit.Checked && chart.SubDataUnitType == KMChart.UnitType.KM1_AIR_EVENT)
                {
                    head = hederKM1_KE1LineTitle;
                }
                else if (rdoLineUnit.Checked && chart.SubDataUnitType == KMChart.UnitType.KM)
                {
                    head = hederKMLineTitle;
                }
                else
                {
                    // An empty array makes the following loop add nothing, leaving only the bar
                    // columns.
                    head = new string[0];
                }
                foreach (string linetitle in head)
                {
                    head_name = GetCsvHeaderName(linetitle);
                    head_unit = GetCsvHeaderUnit(linetitle);
                    // When an enabled unit combo box has text, every line header is prefixed with
                    // the unit-number label and unit name, plus the event-number label and number
                    // while the event combo is visible; otherwise the header is just name plus
                    // unit.
                    if (cmbUnitNameIndividual.Enabled && cmbUnitNameIndividual.Text.Length != 0)
                    {
                        //イベントあり
                        if (cmbEventNo.Visible)
                        {
                            //音声化対象
                            ResourceData[] unitNoResource = lang.GetResourceAll(UNIT_NO_ID);
                            // unitNoResource[0] requires GetResourceAll to return at least one
                            // entry for UNIT_NO_ID.
                            string eventResource = lang.GetResource(EVENT_NO_ID).Value;
                            // The unit part, event part and title part are separated by single
                            // spaces, while each label is joined to its value with no space.
                            CSVHeader.Add(string.Format("{0}{1} {2}{3} {4}{5}"
                                    , unitNoResource[0].Value, cmbUnitNameIndividual.Text, eventResource, cmbEventNo.Text, head_name, head_unit));
                            CSVTable.Columns.Add();
                        }
                        else
                        {
                            //音声化対象
                            ResourceData[] unitNoResource = lang.GetResourceAll(UNIT_NO_ID);
                            CSVHeader.Add(string.Format("{0}{1} {2}{3}"
                                    , unitNoResource[0].Value, cmbUnitNameIndividual.Text, head_name, head_unit));
                            CSVTable.Columns.Add();
                        }
                    }
                    else
                    {
                        // Without a unit selection the line header has the same plain
                        // name-plus-unit form as a bar header.
                        CSVHeader.Add(head_name + head_unit);
                        CSVTable.Columns.Add();
                    }
                }


                //グラフデータ設定
                //グラフ1-1-1
                int GDM = int.Parse(dtbase.Rows[0]["MONI_CYCLE"].ToString()) / 60;
                // Each CSV position written below must already exist as a column from the header
                // loops, otherwise the row indexer throws.
                foreach (DataRow rowMainData in chart.MainData.Rows)
                {
                    // Rows whose first cell is empty, including DBNull, produce no CSV row, so
                    // after any skipped row the CSV row numbers fall behind the MainData indexes.
                    if (rowMainData[0].ToString().Length == 0)
                    {
                        continue;
                    }
                    // rowCount is the row's index in MainData, counting skipped rows; comparing it
                    // with 0 decides where the generated time sequence is seeded.
                    int rowCount = chart.MainData.Rows.IndexOf(rowMainData);
                    // The new row is filled cell by cell and only added after all columns are
                    // processed, so a failing parse leaves no partial row in the table.
                    DataRow newRow = CSVTable.NewRow();
                    foreach (DataColumn col in chart.MainData.Columns)
                    {
                        // The main-data mapping is chosen by MainDataUnitType, while the header
                        // and SubData sections test SubDataUnitType.
                        if (chart.MainDataUnitType == KMChart.UnitType.KM1_AIR_EVENT)
                        {
                            #region KM1 AIR/ EVENT

                            // Each case maps one source ordinal to one fixed CSV position, and
                            // ordinals without a case write nothing. Inside this switch, continue
                            // moves to the next column just as break does, because nothing follows
                            // the switch in the loop body.
                            switch (col.Ordinal)
                            {
                                case 19: break; //A相(Dum列のためスキップ)
                                case 22: continue;  //A相(Dum列のためスキップ)
                                case 23: continue;  //イベント入力(Dum列のためスキップ)
                                case 24: continue;  //X2(Dum列のためスキップ)
                                // Daily output repeats the date picker text on every row; other
                                // scales reformat each row's own date with the day format stored
                                // in the application settings.
                                case 0:
                                    if (rdoDaily.Checked == true)
                                    {
                                        newRow[0] = dtpTarget.Text;

                                    }
                                    else
                                    {
                                        newRow[0] = DateTime.Parse(rowMainData[0].ToString()).ToString(Program.SettingData.KMInf.Tables[SystemConfig.KMINF_APP_SETTINGS].Rows[0][SystemConfig.KMINF_APP_SETTINGS_DAY_FORMAT].ToString());
                                    }
                                    break;
                                case 1:
                                    // In daily mode only the hourly scale reads each row's own
                                    // time; the 30-minute and regular modes read the hour of
                                    // MainData row 0 once and then count forward.
                                    if (rdoDaily.Checked == true)
                                    {
                                        //h24
                                        if (rdoHourIndividual.Checked)
                                        {
                                            // Hourly rows are labelled one hour before the hour in
                                            // the first two characters of the source time, so 13
                                            // gives hour 12, and 00 wraps to 23 because TimeOfDay
                                            // drops the date. The cell receives a TimeSpan.
                                            newRow[1] = (DateTime.Parse((rowMainData[1].ToString().Substring(0, 2) + TIME_FORMAT))).AddHours(-1).TimeOfDay;
                                            //m30
                                        }
                                        else if (rdoMinuteIndividual.Checked)
                                        {
                                            // At MainData row 0 the sequence is seeded from that
                                            // row's hour; later rows ignore their own time and
                                            // take currentTime, which advances 30 minutes per
                                            // written row. Example: a seed hour of 00 yields
                                            // 00:00:00, 00:30:00, 01:00:00 and so on, wrapping
                                            // past midnight through TimeOfDay.
                                            if (rowCount == 0)
                                            {
                                                currentTime = rowMainData[1].ToString().Substring(0, 2) + TIME_FORMAT;
                                                newRow[1] = DateTime.Parse(currentTime).TimeOfDay;
                                                currentTime = DateTime.Parse(currentTime).AddMinutes(30).TimeOfDay.ToString();
                                            }
                                            else
                                            {
                                                // From the second row on, the cell receives the
                                                // string form of the previous step rather than a
                                                // TimeSpan.
                                                newRow[1] = currentTime;
                                                currentTime = DateTime.Parse(currentTime).AddMinutes(30).TimeOfDay.ToString();
                                            }
                                            //m5
                                        }
                                        else if (rdoRegularIndividual.Checked)
                                        {
                                            if (rowCount == 0)
                                            {
                                                currentTime = rowMainData[1].ToString().Substring(0, 2) + TIME_FORMAT;
                                                newRow[1] = DateTime.Parse(currentTime).TimeOfDay;
                                                // Regular mode steps by GDM minutes instead of 30.
                                                // GDM is MONI_CYCLE divided by 60 with integer
                                                // division, so 300 gives 5-minute steps and any
                                                // cycle under 60 gives 0, which repeats the seed
                                                // time on every row; int.Parse throws if the setting
                                                // is not an integer.
                                                currentTime = DateTime.Parse(currentTime).AddMinutes(GDM).TimeOfDay.ToString();
                                            }
                                            else
                                            {
                                                newRow[1] = currentTime;
                                                currentTime = DateTime.Parse(currentTime).AddMinutes(GDM).TimeOfDay.ToString();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Non-daily scales copy the source time text unchanged.
                                        newRow[1] = rowMainData[1].ToString();
                                    }
                                    break;
                                // This case fires when the ordinal equals
                                // SUM_MULTI_COL_INDEX_INTEGRAL_POWER but reads source column 14,
                                // not the current column, and writes CSV position 3.
                                case SUM_MULTI_COL_INDEX_INTEGRAL_POWER:
                                    // Pattern used by most cases: CsvProcessing blanks text that
                                    // is not a decimal, and valid text is truncated toward zero by
                                    // DecimalOmission before formatting. With fractionPart 2 one
                                    // decimal is kept, so 12.37 becomes 12.3 and prints as 12.3.
                                    if (CsvProcessing(rowMainData[14].ToString()).Length == 0)
                                    {
                                        newRow[3] = "";
                                    }
                                    else
                                    {
                                        decimal V1 = DecimalOmission(decimal.Parse(rowMainData[14].ToString()), 2);
                                        newRow[3] = V1.ToString("0.0");
                                    }
                                    break;
                                // This case fires on the ordinal equal to TWO_YEARS_COUNT, reads
                                // source column 25 and writes CSV position 4 with one decimal.
                                case TWO_YEARS_COUNT:
                                    if (CsvProcessing(rowMainData[25].ToString()).Length == 0)
                                    {
                                        newRow[4] = "";
                                    }
                                    else
                                    {
                                        decimal V2 = DecimalOmission(decimal.Parse(rowMainData[25].ToString()), 2);
                                        newRow[4] = V2.ToString("0.0");
                                    }
                                    break;
                                // Ordinals 16 to 18 go to CSV positions 5 to 7; fractionPart 4
                                // keeps three decimals, so 1.23456 becomes 1.234 before
                                // UNIT_BASIC_UNIT formatting is applied.
                                case 16:
                                    if (CsvProcessing(rowMainData[16].ToString()).Length == 0)
                                    {
                                        newRow[5] = "";
                                    }
                                    else
                                    {
                                        decimal V3 = DecimalOmission(decimal.Parse(rowMainData[16].ToString()), 4);
                                        newRow[5] = V3.ToString(UNIT_BASIC_UNIT);
                                    }
                                    break;
                                case 17:
                                    if (CsvProcessing(rowMainData[17].ToString()).Length == 0)
                                    {
                                        newRow[6] = "";
                                    }
                                    else
                                    {
                                        decimal V4 = DecimalOmission(decimal.Parse(rowMainData[17].ToString()), 4);
                                        newRow[6] = V4.ToString(UNIT_BASIC_UNIT);
                                    }
                                    break;
                                case 18:
                                    if (CsvProcessing(rowMainData[18].ToString()).Length == 0)
                                    {
                                        newRow[7] = "";
                                    }
                                    else
                                    {
                                        decimal V5 = DecimalOmission(decimal.Parse(rowMainData[18].ToString()), 4);
                                        newRow[7] = V5.ToString(UNIT_BASIC_UNIT);
                                    }
                                    break;
                                // Ordinal 2 is copied into position 2 as its original text when
                                // numeric, with no truncation or reformatting.
                                case 2:
                                    if (CsvProcessing(rowMainData[2].ToString()).Length != 0)
                                    {
                                        newRow[2] = rowMainData[2].ToString();
                                    }
                                    else
                                    {
                                        newRow[2] = "";
                                    }
                                    break;
                                // Ordinal 15 goes to position 8 as a magnitude: the value is
                                // truncated to one decimal, made positive and printed with no
                                // decimals, so -12.37 becomes -12.3, then 12.3, then 12.
                                case 15:
                                    if (CsvProcessing(rowMainData[15].ToString()).Length == 0)
                                    {
                                        newRow[8] = "";
                                        if (CsvProcessing(rowMainData[15].ToString()).Length != 0)
                                        {
                                            decimal V6 = DecimalOmission(decimal.Parse(rowMainData[15].ToString()), 2);
                                            V6 = Math.Abs(V6);
                                            newRow[8] = V6.ToString("0");
                                        }
                                    }
                                    else
                                    {
                                        decimal V7 = DecimalOmission(decimal.Parse(rowMainData[15].ToString()), 2);
                                        V7 = Math.Abs(V7);
                                        newRow[8] = V7.ToString("0");
                                    }
                                    break;
                                // Ordinal 26 uses the same whole-number magnitude format and
                                // writes position 9.
                                case 26:
                                    if (CsvProcessing(rowMainData[26].ToString()).Length == 0)
                                    {
                                        newRow[9] = "";
                                    }
                                    else
                                    {
                                        decimal V8 = DecimalOmission(decimal.Parse(rowMainData[26].ToString()), 2);
                                        V8 = Math.Abs(V8);
                                        newRow[9] = V8.ToString("0");
                                    }
                                    break;
                                // Ordinal 20 writes the CSV position numbered by
                                // SUM_MULTI_COL_INDEX_INTEGRAL_POWER, used here as an output
                                // index; ordinal 21 writes position 15. Both are whole-number
                                // magnitudes.
                                case 20:
                                    if (CsvProcessing(rowMainData[20].ToString()).Length == 0)
                                    {
                                        newRow[SUM_MULTI_COL_INDEX_INTEGRAL_POWER] = "";
                                    }
                                    else
                                    {
                                        decimal V9 = DecimalOmission(decimal.Parse(rowMainData[20].ToString()), 2);
                                        V9 = Math.Abs(V9);
                                        newRow[SUM_MULTI_COL_INDEX_INTEGRAL_POWER] = V9.ToString("0");
                                    }
                                    break;
                                case 21:
                                    if (CsvProcessing(rowMainData[21].ToString()).Length == 0)
                                    {
                                        newRow[15] = "";
                                    }
                                    else
                                    {
                                        decimal V10 = DecimalOmission(decimal.Parse(rowMainData[21].ToString()), 2);
                                        V10 = Math.Abs(V10);
                                        newRow[15] = V10.ToString("0");
                                    }
                                    break;
                            }
                            #endregion
                        }
                        else
                        {
                            #region KM

                            // KM layout: the date and time handling matches the KM1 AIR/EVENT
                            // branch, with a different ordinal-to-position map.
                            switch (col.Ordinal)
                            {
                                case 0:
                                    if (rdoDaily.Checked == true)
                                    {
                                        newRow[0] = dtpTarget.Text;
                                    }
                                    else
                                    {
                                        newRow[0] = DateTime.Parse(rowMainData[0].ToString()).ToString(Program.SettingData.KMInf.Tables[SystemConfig.KMINF_APP_SETTINGS].Rows[0][SystemConfig.KMINF_APP_SETTINGS_DAY_FORMAT].ToString());
                                    }
                                    break;
                                // The time logic is identical to the branch above and shares the
                                // same currentTime and GDM values.
                                case 1:

                                    if (rdoDaily.Checked == true)
                                    {
                                        //h24
                                        if (rdoHourIndividual.Checked)
                                        {
                                            newRow[1] = (DateTime.Parse((rowMainData[1].ToString().Substring(0, 2) + TIME_FORMAT))).AddHours(-1).TimeOfDay;
                                            //m30
                                        }
                                        else if (rdoMinuteIndividual.Checked)
                                        {
                                            if (rowCount == 0)
                                            {
                                                currentTime = rowMainData[1].ToString().Substring(0, 2) + TIME_FORMAT;
                                                newRow[1] = DateTime.Parse(currentTime).TimeOfDay;
                                                currentTime = DateTime.Parse(currentTime).AddMinutes(30).TimeOfDay.ToString();
                                            }
                                            else
                                            {
                                                newRow[1] = currentTime;
                                                currentTime = DateTime.Parse(currentTime).AddMinutes(30).TimeOfDay.ToString();
                                            }
                                            //m5
                                        }
                                        else if (rdoRegularIndividual.Checked)
                                        {
                                            if (rowCount == 0)
                                            {
                                                currentTime = rowMainData[1].ToString().Substring(0, 2) + TIME_FORMAT;
                                                newRow[1] = DateTime.Parse(currentTime).TimeOfDay;
                                                currentTime = DateTime.Parse(currentTime).AddMinutes(GDM).TimeOfDay.ToString();
                                            }
                                            else
                                            {
                                                newRow[1] = currentTime;
                                                currentTime = DateTime.Parse(currentTime).AddMinutes(GDM).TimeOfDay.ToString();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        newRow[1] = rowMainData[1].ToString();
                                    }
                                    break;
                                // This case fires on the ordinal equal to
                                // SUM_SINGLE_COL_INDEX_INTEGRAL_POWER but reads source column 12
                                // and writes position 3 with one decimal.
                                case SUM_SINGLE_COL_INDEX_INTEGRAL_POWER:
                                    if (CsvProcessing(rowMainData[12].ToString()).Length == 0)
                                    {
                                        newRow[3] = "";
                                    }
                                    else
                                    {
                                        decimal V1 = DecimalOmission(decimal.Parse(rowMainData[12].ToString()), 2);
                                        newRow[3] = V1.ToString("0.0");
                                    }
                                    break;
                                // Ordinal 31 writes position 4 with one decimal.
                                case 31:
                                    if (CsvProcessing(rowMainData[31].ToString()).Length == 0)
                                    {
                                        newRow[4] = "";
                                    }
                                    else
                                    {
                                        decimal V2 = DecimalOmission(decimal.Parse(rowMainData[31].ToString()), 2);
                                        newRow[4] = V2.ToString("0.0");
                                    }
                                    break;
                                // Ordinals 15 to 17 go to positions 5 to 7 with three decimals
                                // kept.
                                case 15:
                                    if (CsvProcessing(rowMainData[15].ToString()).Length == 0)
                                    {
                                        newRow[5] = "";
                                    }
                                    else
                                    {
                                        decimal V3 = DecimalOmission(decimal.Parse(rowMainData[15].ToString()), 4);
                                        newRow[5] = V3.ToString(UNIT_BASIC_UNIT);
                                    }
                                    break;
                                case 16:
                                    if (CsvProcessing(rowMainData[16].ToString()).Length == 0)
                                    {
                                        newRow[6] = "";
                                    }
                                    else
                                    {
                                        decimal V4 = DecimalOmission(decimal.Parse(rowMainData[16].ToString()), 4);
                                        newRow[6] = V4.ToString(UNIT_BASIC_UNIT);
                                    }
                                    break;
                                case 17:
                                    if (CsvProcessing(rowMainData[17].ToString()).Length == 0)
                                    {
                                        newRow[7] = "";
                                    }
                                    else
                                    {
                                        decimal V5 = DecimalOmission(decimal.Parse(rowMainData[17].ToString()), 4);
                                        newRow[7] = V5.ToString(UNIT_BASIC_UNIT);
                                    }
                                    break;
                                // In this layout ordinal 18, not 2, supplies position 2, copied as
                                // the original numeric text.
                                case 18:
                                    if (CsvProcessing(rowMainData[18].ToString()).Length != 0)
                                    {
                                        newRow[2] = rowMainData[18].ToString();
                                    }
                                    else
                                    {
                                        newRow[2] = "";
                                    }
                                    break;
                                // Ordinals 24 and 32 go to positions 8 and 9 as whole-number
                                // magnitudes.
                                case 24:
                                    if (CsvProcessing(rowMainData[24].ToString()).Length == 0)
                                    {
                                        newRow[8] = "";
                                        if (CsvProcessing(rowMainData[24].ToString()).Length != 0)
                                        {
                                            decimal V6 = DecimalOmission(decimal.Parse(rowMainData[24].ToString()), 2);
                                            V6 = Math.Abs(V6);
                                            newRow[8] = V6.ToString("0");
                                        }
                                    }
                                    else
                                    {
                                        decimal V7 = DecimalOmission(decimal.Parse(rowMainData[24].ToString()), 2);
                                        V7 = Math.Abs(V7);
                                        newRow[8] = V7.ToString("0");
                                    }
                                    break;
                                case 32:
                                    if (CsvProcessing(rowMainData[32].ToString()).Length == 0)
                                    {
                                        newRow[9] = "";
                                    }
                                    else
                                    {
                                        decimal V8 = DecimalOmission(decimal.Parse(rowMainData[32].ToString()), 2);
                                        V8 = Math.Abs(V8);
                                        newRow[9] = V8.ToString("0");
                                    }
                                    break;
                                // Ordinals 25 to 28 are truncated to one decimal but formatted
                                // with UNIT_BASIC_UNIT; 25 and 26 write positions 10 and 11, 27
                                // the position numbered by SUM_SINGLE_COL_INDEX_INTEGRAL_POWER,
                                // and 28 position 13.
                                case 25:
                                    if (CsvProcessing(rowMainData[25].ToString()).Length == 0)
                                    {
                                        newRow[10] = "";
                                    }
                                    else
                                    {
                                        decimal V9 = DecimalOmission(decimal.Parse(rowMainData[25].ToString()), 2);
                                        newRow[10] = V9.ToString(UNIT_BASIC_UNIT);
                                    }
                                    break;
                                case 26:
                                    if (CsvProcessing(rowMainData[26].ToString()).Length == 0)
                                    {
                                        newRow[11] = "";
                                    }
                                    else
                                    {
                                        decimal V10 = DecimalOmission(decimal.Parse(rowMainData[26].ToString()), 2);
                                        newRow[11] = V10.ToString(UNIT_BASIC_UNIT);
                                    }
                                    break;
                                case 27:
                                    if (CsvProcessing(rowMainData[27].ToString()).Length == 0)
                                    {
                                        newRow[SUM_SINGLE_COL_INDEX_INTEGRAL_POWER] = "";
                                    }
                                    else
                                    {
                                        decimal V11 = DecimalOmission(decimal.Parse(rowMainData[27].ToString()), 2);
                                        newRow[SUM_SINGLE_COL_INDEX_INTEGRAL_POWER] = V11.ToString(UNIT_BASIC_UNIT);
                                    }
                                    break;
                                case 28:
                                    if (CsvProcessing(rowMainData[28].ToString()).Length == 0)
                                    {
                                        newRow[13] = "";
                                    }
                                    else
                                    {
                                        decimal V12 = DecimalOmission(decimal.Parse(rowMainData[28].ToString()), 2);
                                        newRow[13] = V12.ToString(UNIT_BASIC_UNIT);
                                    }
                                    break;
                                // These ordinals are listed explicitly but, like ordinals with no
                                // case, they write nothing to the CSV row.
                                case 13: break; // integral_quantity
                                case 14: break; // intergral_charge
                                case 19: break; // unit_motorg1
                                case 20: break; // unit_motorg2
                                case 21: break; // unit_motorg3
                                case 22: break; // unit_AirG
                                case 23: break; // unit_OtherG
                                case 29: break; // unit_Illumination1
                                case 30: break; // unit_Illumination2
                            }
                            #endregion
                        }
                    }
                    // Positions no case wrote stay DBNull, which the SubData section below may
                    // still fill.
                    CSVTable.Rows.Add(newRow);
                }

                //グラフ1-1-2
                if (rdoAccumulatePower.Checked == false)
                {
                    // SubData is merged only when the accumulate-power option is off and the chart
                    // reports pulse unit input data. It writes further positions on rows the main
                    // loop already added and never adds rows.
                    if (chart.PulseUnitNoInputData == true)
                    {
                        foreach (DataRow rowSubData in chart.SubData.Rows)
                        {
                            // An empty first cell skips the sub row, but this does not shift later
                            // sub rows, because each target row is taken from the sub row's own
                            // index.
                            if (rowSubData[0].ToString().Length == 0)
                            {
                                continue;
                            }
                            //日(積算なし)検定線あり
                            int rowCount;
                            // Daily mode pairs sub row i with CSV row i; other modes pair it with
                            // CSV row i - 1, so sub row 1 fills CSV row 0. The index must lie
                            // inside CSVTable.Rows or the indexer throws, which a non-empty sub
                            // row 0 in non-daily mode would hit with -1.
                            if (rdoDaily.Checked == true)
                            {
                                rowCount = chart.SubData.Rows.IndexOf(rowSubData);
                            }
                            else
                            {
                                rowCount = chart.SubData.Rows.IndexOf(rowSubData) - 1;
                            }
                            // The writes below go through CSVTable.Rows[rowCount], the same row as
                            // newRow.
                            DataRow newRow = CSVTable.Rows[rowCount];
                            foreach (DataColumn col in chart.SubData.Columns)
                            {
                                if (chart.SubDataUnitType == KMChart.UnitType.KM1_AIR_EVENT)
                                {
                                    #region KM1 AIR/ EVENT

                                    // Positions are written as a base number minus intColCount so
                                    // they follow the two columns dropped in group mode; with
                                    // intColCount 2, source ordinal 19 lands at position 14
                                    // instead of 16.
                                    switch (col.Ordinal)
                                    {
                                        case 20: continue;  //IM
                                        case 21: continue;  //EM
                                        case 19:
                                            // Ordinal 19 is written as its original text when
                                            // numeric and blank otherwise, with no truncation.
                                            CSVTable.Rows[rowCount][16 - intColCount] = CsvProcessing(rowSubData[19].ToString());
                                            break;
                                        // Ordinals 22 and 23 become whole-number magnitudes at
                                        // base positions 17 and 18.
                                        case 22:
                                            if (CsvProcessing(rowSubData[22].ToString()).Length == 0)
                                            {
                                                CSVTable.Rows[rowCount][17 - intColCount] = "";
                                            }
                                            else
                                            {
                                                decimal Msc = DecimalOmission(decimal.Parse(rowSubData[22].ToString()), 2);
                                                Msc = Math.Abs(Msc);
                                                CSVTable.Rows[rowCount][17 - intColCount] = Msc.ToString("0");
                                            }
                                            break;
                                        case 23:
                                            if (CsvProcessing(rowSubData[23].ToString()).Length == 0)
                                            {
                                                CSVTable.Rows[rowCount][18 - intColCount] = "";
                                            }
                                            else
                                            {

                                                decimal Sum = DecimalOmission(decimal.Parse(rowSubData[23].ToString()), 2);
                                                Sum = Math.Abs(Sum);
                                                CSVTable.Rows[rowCount][18 - intColCount] = Sum.ToString("0");
                                            }
                                            break;
                                        // Ordinal 12 keeps one decimal at base position 19.
                                        case 12:
                                            if (CsvProcessing(rowSubData[12].ToString()).Length == 0)
                                            {
                                                CSVTable.Rows[rowCount][19 - intColCount] = "";
                                            }
                                            else
                                            {
                                                decimal V9 = DecimalOmission(decimal.Parse(rowSubData[12].ToString()), 2);
                                                CSVTable.Rows[rowCount][19 - intColCount] = V9.ToString("0.0");
                                            }
                                            break;
                                        // Ordinal 24 is copied as text to base position 20, except
                                        // in daily regular-interval mode, where the cell is not
                                        // written and keeps the value it already had.
                                        case 24:
                                            if (rdoDaily.Checked && rdoRegularIndividual.Checked)
                                            { continue; }
                                            if (CsvProcessing(rowSubData[24].ToString()).Length == 0)
                                            {
                                                CSVTable.Rows[rowCount][20 - intColCount] = "";
                                            }
                                            else
                                            {
                                                CSVTable.Rows[rowCount][20 - intColCount] = rowSubData[24].ToString();
                                            }
                                            break;
                                    }
                                    #endregion
                                }
                                else
                                {
                                    #region KM

                                    // KM sub data: ordinals 14, 19 and 20 fill base positions 16
                                    // to 18 as raw numeric text; 21 to 23 fill 19 to 21 with three
                                    // decimals; 29 fills 22 with one decimal; 30 fills 23 as text.
                                    switch (col.Ordinal)
                                    {
                                        case 14:
                                            CSVTable.Rows[rowCount][16 - intColCount] = CsvProcessing(rowSubData[14].ToString());
                                            break;
                                        case 19:
                                            CSVTable.Rows[rowCount][17 - intColCount] = CsvProcessing(rowSubData[19].ToString());
                                            break;
                                        case 20:
                                            CSVTable.Rows[rowCount][18 - intColCount] = CsvProcessing(rowSubData[20].ToString());
                                            break;
                                        case 21:
                                            if (CsvProcessing(rowSubData[21].ToString()).Length == 0)
                                            {
                                                CSVTable.Rows[rowCount][19 - intColCount] = "";
                                            }
                                            else
                                            {
                                                decimal V6 = DecimalOmission(decimal.Parse(rowSubData[21].ToString()), 4);
                                                CSVTable.Rows[rowCount][19 - intColCount] = V6.ToString(UNIT_BASIC_UNIT);
                                            }
                                            break;
                                        case 22:
                                            if (CsvProcessing(rowSubData[22].ToString()).Length == 0)
                                            {
                                                CSVTable.Rows[rowCount][20 - intColCount] = ""; 
                                            }
                                            else
                                            {
                                                decimal V7 = DecimalOmission(decimal.Parse(rowSubData[22].ToString()), 4);
                                                CSVTable.Rows[rowCount][20 - intColCount] = V7.ToString(UNIT_BASIC_UNIT);
                                            }
                                            break;
                                        case 23:
                                            if (CsvProcessing(rowSubData[23].ToString()).Length == 0)
                                            {
                                                CSVTable.Rows[rowCount][21 - intColCount] = "";
                                            }
                                            else
                                            {
                                                decimal V8 = DecimalOmission(decimal.Parse(rowSubData[23].ToString()), 4);
                                                CSVTable.Rows[rowCount][21 - intColCount] = V8.ToString(UNIT_BASIC_UNIT);
                                            }
                                            break;
                                        case 29:
                                            if (CsvProcessing(rowSubData[29].ToString()).Length == 0)
                                            {
                                                CSVTable.Rows[rowCount][22 - intColCount] = "";
                                            }
                                            else
                                            {
                                                decimal V10 = DecimalOmission(decimal.Parse(rowSubData[29].ToString()), 2);
                                                CSVTable.Rows[rowCount][22 - intColCount] = V10.ToString("0.0");
                                            }
                                            break;
                                        // The same daily regular-interval exclusion as ordinal 24
                                        // in the other layout applies here to ordinal 30.
                                        case 30:
                                            if (!(rdoDaily.Checked && rdoRegularIndividual.Checked))
                                            {
                                                if (CsvProcessing(rowSubData[30].ToString()).Length == 0)
                                                {
                                                    CSVTable.Rows[rowCount][23 - intColCount] = "";
                                                }
                                                else
                                                {
                                                    CSVTable.Rows[rowCount][23 - intColCount] = rowSubData[30].ToString();
                                                }
                                            }
                                            break;
                                    }
                                    #endregion
                                }
                            }
                        }
                    }
                }
                
            }
            // Returns the table for the last chart, or null when the loop never ran.
            return CSVTable;
        }

        /// <summary>
        /// CSV出力用
        /// </summary>
        /// <param name="s">チェックする値</param>
        /// <returns></returns>
        private string CsvProcessing(string s)
        {
            // Acts as a numeric filter: text that parses as a decimal under the current culture is
            // returned unchanged, so trailing zeros and signs are kept, and anything else,
            // including an empty string or null, gives an empty string. Callers then decimal.Parse
            // the same text, which succeeds because both calls use the same default number style
            // and culture.
            decimal outValue;
            if (decimal.TryParse(s, out outValue))
            {
                return s;
            }
            else
            {
                return "";
            }
        }
        #endregion
        #region Chart Processing
        /// <summary>
        /// 小数部切り捨て
        /// </summary>
        /// <param name="target">小数部切り捨てを行う数値</param>
        /// <param name="fractionPart">小数部桁数</param>
        /// <returns></returns>
        private decimal DecimalOmission(decimal target, int fractionPart)
        {
            // radix is 10 to the power fractionPart - 1, so fractionPart is one more than the
            // decimal places kept: 2 keeps one decimal with radix 10, 4 keeps three with radix
            // 1000, and 1 keeps none.
            double radix = Math.Pow(10, (fractionPart - 1));
            decimal ret = new decimal();

            // Negative values use Ceiling and non-negative ones Floor, so the result is always
            // truncated toward zero: -2.57 with fractionPart 2 becomes -25.7, then -25, then -2.5.
            if (target < 0)
            {
                // Scaling multiplies before rounding, so a value close to the decimal limit can
                // overflow and throw OverflowException.
                ret = target * (decimal)radix;
                ret = Math.Ceiling(ret);
                ret /= (decimal)radix;
            }
            else
            {
                ret = target * (decimal)radix;
                ret = Math.Floor(ret);
                ret /= (decimal)radix;
            }
            return ret;
        }

        #endregion

        #region 単位設定
        /// <summary>
        /// 集計の単位選択
        /// </summary>
        /// <param name="groupNo"></param>
        private void SetGroupUnitNo(string szGroupNo)
        {
            DataTable dtGroup = Program.SettingData.KMInf.Tables[SystemConfig.KMINF_GROUPING];

            // Finds the grouping table's column named szGroupNo and splits its first-row value on
            // commas into strGroupUnitNo. When no column matches, strGroupUnitNo keeps its
            // previous value; an empty cell gives a one-element array holding an empty string.
            foreach (DataColumn dc in dtGroup.Columns)
            {
                if (dc.ColumnName == szGroupNo)
                {
                    strGroupUnitNo = dtGroup.Rows[0][dc.Ordinal].ToString().Split(',');
                    break;
                }
            }
        }

        /// <summary>
        /// 機種取得単位（ファイル出力状態）チェック
        /// </summary>
        /// <param name="groupNo"></param>
        /// <returns></returns>
        private bool CheckUnitAcquisitionGroup(string groupNo)
        {
            // Returns true only when the group's unit list is non-empty and every listed unit's
            // lineup entry has UnitAcquisition equal to "1"; the first other value ends the loop
            // with false.
            bool checkResult = true;

            DataTable dtGroup = Program.SettingData.KMInf.Tables[SystemConfig.KMINF_GROUPING];
            DataTable dtKind = Program.SettingData.KMInf.Tables[SystemConfig.KMINF_UNIT_KIND];
            DataTable dtLineupData = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];

            // The indexer throws when the grouping table has no column named groupNo; an empty
            // cell is treated as a failed check rather than an empty success.
            if (dtGroup.Rows[0][groupNo].ToString().Length != 0)
            {
                //グループ単位NO取得
                string[] units = dtGroup.Rows[0][groupNo].ToString().Split(',');
                string strKM;
                // Units are checked in list order, so the first failing unit decides the result
                // and later units are never looked up.
                for (int i = 0; i < units.Length; i++)
                {
                    //種類が"4-4"のような2回路分の場合は"-"で分解(2回路機の場合は片方の回路数のみ使ってください)

                    if (units[i].Contains("-") == true)
                    {
                        // The unit kind table's first row maps a unit key to a lineup No; both
                        // branches use the text before any '-' as that key.
                        strKM = dtKind.Rows[0][units[i].Split('-')[0]].ToString();
                    }
                    else
                    {
                        strKM = dtKind.Rows[0][units[i]].ToString();
                    }

                    // Single quotes are doubled so the value stays a valid string literal in the
                    // DataTable.Select filter. Only the first match is read; a kind with no lineup
                    // row leaves foundRows empty and indexing [0] throws.
                    DataRow[] foundRows = dtLineupData.Select(
                        string.Format("{0}='{1}'",
                            "No",
                            strKM.Replace("'", "''")));

                    //機種取得列情報
                    var UnitAcq = foundRows[0]["UnitAcquisition"].ToString();
                    //未設定（ファイル出力無し）
                    if (UnitAcq != "1")
                    {
                        checkResult = false;
                        break;
                    }
                }
            }
            else
            {
                // A group with no units is reported as not acquirable, which makes
                // SetLineUnitUnSelectUnitDispKind choose NoDisplay.
                checkResult = false;
            }
            return checkResult;
        }

        /// <summary>
        /// 料金換算基本単位の一致チェック
        /// </summary>
        /// <param name="groupNo"></param>
        /// <returns></returns>
        private bool CheckUnitAgreement(string groupNo)
        {
            // Returns true when every unit in the group maps to the same charge-conversion unit
            // text as the first unit, so a single-unit group passes. Lookups use the first row of
            // the charge unit table, keyed by the text before any '-', and compare with ordinal
            // string equality; for units 1,2,3-3 the check passes only if columns 1, 2 and 3 hold
            // identical text.
            bool checkResult = true;

            DataTable dtChargeUnit = Program.SettingData.KMInf.Tables[SystemConfig.KMINF_CHARGEVAL_UNIT];
            DataTable dtGroup = Program.SettingData.KMInf.Tables[SystemConfig.KMINF_GROUPING];

            //指定グループの
            string[] units = dtGroup.Rows[0][groupNo].ToString().Split(',');

            string firstUnit = string.Empty;

            // roopCount only tells the first unit apart: the first iteration records the reference
            // value and later ones compare against it.
            int roopCount = 0;
            foreach (string unit in units)
            {
                string UnitName = string.Empty ;
                if (unit.Contains("-") == true)
                {
                    string[] strDevide = unit.Split('-');
                    UnitName = strDevide[0];
                }
                else
                {
                    UnitName = unit;
                }

                if (roopCount == 0)
                {
                    firstUnit = dtChargeUnit.Rows[0][UnitName].ToString(); 
                }
                else
                {
                    // The first differing unit ends the loop with false, and the remaining units
                    // are not read.
                    if (firstUnit != dtChargeUnit.Rows[0][UnitName].ToString())
                    {
                        checkResult = false;
                        break;
                    }
                }
                roopCount = roopCount+1;
            }
            return checkResult;
        }

        /// <summary>
        ///  料金換算単位を取得する。
        /// </summary>
        /// <param name="groupNo"></param>
        /// <returns></returns>
        private string GetUnitListString(string groupNo)
        {
            // The text built here is passed to DispMsg as the message argument when
            // SetLineUnitUnSelectUnitDispKind finds differing charge units.
            DataTable dtChargeUnit = Program.SettingData.KMInf.Tables[SystemConfig.KMINF_CHARGEVAL_UNIT];
            DataTable dtTempretureUnit = Program.SettingData.KMInf.Tables[SystemConfig.KMINF_TEMPERATURE_UNIT];
            DataTable dtGroup = Program.SettingData.KMInf.Tables[SystemConfig.KMINF_GROUPING];

            //指定グループの
            string[] units = dtGroup.Rows[0][groupNo].ToString().Split(',');
            // Builds one line per unit in the form "unit, temperature unit, charge unit". It fills
            // the mismatch message. For "4-4" style entries the part before "-" is used as the column name.
            StringBuilder sb = new StringBuilder(string.Empty);

            foreach (string unit in units)
            {
                string unitName = unit.Split('-')[0];
                sb.Append(unit);
                sb.Append(", ");
                sb.Append(dtTempretureUnit.Rows[0][unitName].ToString());
                sb.Append(", ");
                sb.Append(dtChargeUnit.Rows[0][unitName].ToString());
                // Every line, including the last, ends with a newline character.
                sb.Append("\n");
            }
            return sb.ToString();
        }


        /// <summary>
        /// 集計の単位設定
        /// </summary>
        private void SetLineUnitUnSelectUnitDispKind()
        {
            // Decides whether units outside the line-unit selection are shown, keeps the decision
            // in _unSelectUnitDispKind and copies it into MainForm's SelectingInfo. The form must
            // be an MDI child of MainForm for the casts to succeed.
            SelectCondition selectInfo = ((MainForm)MdiParent).SelectingInfo;

            // A group that fails the acquisition check gets NoDisplay without any prompt; a group
            // whose units share one charge unit gets Display without any prompt.
            if (this.CheckUnitAcquisitionGroup(this.cmbPlaceGroup.Text))
            {
                if (this.CheckUnitAgreement(this.cmbPlaceGroup.Text))
                {
                    _unSelectUnitDispKind = SelectCondition.LineUnitUnSelectUnitDispKind.Display;
                }
                else
                {
                    // During an automatic transition the user is asked only while the kind is
                    // still UnSetting, so a Display or NoDisplay chosen earlier is kept; outside a
                    // transition the question is asked every time.
                    if (transitionSettingFlg)
                    {
                        //自動遷移
                        if (_unSelectUnitDispKind == SelectCondition.LineUnitUnSelectUnitDispKind.UnSetting)
                        {
                            // Yes selects Display, and every other dialog result selects
                            // NoDisplay.
                            var result = DispMsg(MSG_UNSELECT_UNIT_DIFFERENT, new string[] { this.GetUnitListString(this.cmbPlaceGroup.Text) });
                            if (result == DialogResult.Yes)
                            {
                                _unSelectUnitDispKind = SelectCondition.LineUnitUnSelectUnitDispKind.Display;
                            }
                            else
                            {
                                _unSelectUnitDispKind = SelectCondition.LineUnitUnSelectUnitDispKind.NoDisplay;
                            }
                        }
                    }
                    else
                    {
                        // Same prompt and outcome as the transition case, without the UnSetting
                        // condition.
                        var result = DispMsg(MSG_UNSELECT_UNIT_DIFFERENT, new string[] { this.GetUnitListString(this.cmbPlaceGroup.Text) });
                        if (result == DialogResult.Yes)
                        {
                            _unSelectUnitDispKind = SelectCondition.LineUnitUnSelectUnitDispKind.Display;
                        }
                        else
                        {
                            _unSelectUnitDispKind = SelectCondition.LineUnitUnSelectUnitDispKind.NoDisplay;
                        }
                    }
                }
            }
            else
            {
                _unSelectUnitDispKind = SelectCondition.LineUnitUnSelectUnitDispKind.NoDisplay;
            }

            // The chosen kind is written back by reassigning SelectingInfo, the same way
            // ClearIndividualGraphInfo stores its defaults.
            selectInfo.UnSelectUnitDispKind = _unSelectUnitDispKind;
            ((MainForm)MdiParent).SelectingInfo = selectInfo;
        }
        #endregion

        #region マウスホイールイベント
        /// <summary>
        /// マウスホイールイベントを制御する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void Form_MouseWheel(object sender, MouseEventArgs e)
        {
            // Deltas smaller than 120, one standard wheel notch, return before the base handler
            // runs, so partial wheel movements are ignored entirely.
            if (Math.Abs(e.Delta) < 120)
            {
                return;
            }
            //コントロールを特定
            Control controlHide = null;
            // The tab index picks the panel to scroll: tab 0 the daily panel and tab 1 the
            // accumulated panel; tab 2 and any other index leave controlHide null and scroll
            // nothing.
            switch (this.tcrlChart.SelectedIndex)
            {
                case 0://日(積算なし)
                    controlHide = this.pnlChartDailyBase;
                    break;
                case 1://積算
                    controlHide = pnlChartMonthlyBase;
                    break;
                case 2://個別（単独表示)
                    //単独時のマウスホイールは無し
                    break;
            }
            // The value from CalcScrollOffset is used as the vertical position and assigned to
            // AutoScrollPosition, which takes a positive offset when set; the horizontal position
            // is always reset to 0.
            if (controlHide != null)
            {
                //ホイール移動量に応じて位置を決定
                int AutoScrollMin_Y = AppCommon.CalcScrollOffset(controlHide, e.Delta, -1);
                //ScrollableControlに型転換
                ScrollableControl scrollControl = (ScrollableControl)controlHide;
                //showPanel内の位置を変更する
                scrollControl.AutoScrollPosition = new Point(0, AutoScrollMin_Y);
            }
            // The base handler runs for every delta of at least 120, whether or not a panel was
            // scrolled.
            base.Form_MouseWheel(sender, e);
        }
        #endregion
        /// <summary>
        /// グラフの状態をクリアする
        /// </summary>
        private void ClearIndividualGraphInfo()
        {
            // Resets the individual graph selection to its defaults: daily, unit monitoring,
            // one-hour scale, total integral bar and kW line, with empty unit, event, circuit,
            // place and date. It marks the unselected-unit display as UnSetting in SelectingInfo,
            // but the form field _unSelectUnitDispKind is not reset, so the transition prompt in
            // SetLineUnitUnSelectUnitDispKind still depends on the field's current value.
            var selectInfo = ((MainForm)MdiParent).SelectingInfo;
            selectInfo.IndividualGraph.GraphType = SelectCondition.GraphTypeKind.Daily;
            selectInfo.IndividualGraph.MonitorType = SelectCondition.MonitorTypeKind.Unit;
            selectInfo.IndividualGraph.Scale = SelectCondition.Scalekind.Hour1;
            selectInfo.IndividualGraph.BarGraph = KMChart.BarChartType.TotalIntegralAmount;
            selectInfo.IndividualGraph.LineGraph = KMChart.LineChartType.Kw;
            selectInfo.IndividualGraph.LineUnitNo = "";
            selectInfo.IndividualGraph.EventNo = "";
            selectInfo.IndividualGraph.CircuitNo = "";
            selectInfo.IndividualGraph.MeasurePlaceUnit = "";
            selectInfo.IndividualGraph.MeasurePlaceGroup = "";
            selectInfo.IndividualGraph.SelectDate = "";
            selectInfo.UnSelectUnitDispKind = SelectCondition.LineUnitUnSelectUnitDispKind.UnSetting;
            ((MainForm)MdiParent).SelectingInfo = selectInfo;
        }

    }
}
