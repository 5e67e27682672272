/*
 * Fills four time-based charts (crtThreshold1 to crtThreshold4), each with seven series, from the
 * rows of a DataTable. The timeline is split into 180-minute pages. SetChart resets the charts,
 * reads a start and end time and rounds the end up. It builds the page-selector list from a
 * language resource and hides the selector and the extra charts when no extra page is needed. It
 * then walks the rows, adds one point per series per row, copies each series' last point onto the
 * next page, and pads the last page with empty points to the rounded end.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// 基準設定画面クラス
    /// </summary>
    public partial class UnitSettingForm : KMFormBase
    {
        #region 表示データの設定
        /// <summary>
        /// 表示データの設定
        /// </summary>
        /// <param name="dt">対象データ</param>
        private void SetChart(DataTable dt)
        {

            //グラフのデータポイントをリセットする
            this.InitChart(dt);

            //EM稼働率の開始時刻を取得
            DateTime stTime = this.GetThreeStateSetStartDate(dt);
            //EM稼働率の終了時刻を取得
            DateTime edTime = this.GetThreeStateSetEndDate(dt);

            // GetAddPageCount gives the number of extra pages the range needs. Its value controls
            // only the page-selector list and, when zero, which controls stay visible. The point
            // loop further down picks a chart from time differences alone and never reads this
            // count.
            int addPageFlg = this.GetAddPageCount(stTime, edTime);
            // The length of the whole range from start to end. Only its total minutes are used, to
            // count how many graphInterval steps fit into the span.
            TimeSpan sudio = edTime - stTime;

            //グラフ初期化
            int maxPage = int.Parse(sudio.TotalMinutes.ToString()) / this.graphInterval;

            // Rounds the end time up past the span in five-minute steps counted from the start.
            // maxPage is the number of whole graphInterval steps in the span, because integer
            // division drops any remainder, and one more step is added. For example, if
            // graphInterval were 5 and the span 12 minutes, maxPage is 2 and edTime becomes stTime
            // plus 15 minutes; a span of exactly 10 minutes also gives 15. The int.Parse on the
            // line above accepts the TotalMinutes text only when that text is a whole number.
            edTime = stTime.AddMinutes((maxPage + 1) * 5);

            //20150403 表示画面呼び出し時操作不備対応
            this.lblGraphPage.Visible = true;
            // Both page controls are shown on every call, so controls hidden by an earlier call
            // with no extra pages come back. Case 0 below hides them again when this call also has
            // no extra pages.
            this.cmbGraphPage.Visible = true;

            //ページ別コンボボックスのデータを作る
            ResourceData[] pageNoData = LanguageDefineStorage.GetInstance().GetResourceAll("IDC50077");
            // Takes the font family from the first entry and keeps the combo box's current font
            // size. Indexing element 0 means the resource must return at least one entry.
            this.cmbGraphPage.Font =
                new System.Drawing.Font(pageNoData[0].Font, this.cmbGraphPage.Font.Size);

            // A new table is built on every call. It becomes the combo box's DataSource further
            // down and replaces whatever list was bound before.
            DataTable cmbData = new DataTable();
            // Both columns are typed as strings. SubID is parsed to an integer only inside the
            // filtering cases 0 to 3.
            cmbData.Columns.Add(new DataColumn("SubID", Type.GetType("System.String")));
            cmbData.Columns.Add(new DataColumn("Value", Type.GetType("System.String")));

            // Cases 0 to 3 keep only entries whose SubID, read as an integer, is less than or
            // equal to the page count. Any other count keeps every entry. For example, with a page
            // count of 2 and entries whose SubIDs are 0, 1, 2 and 3, the list gets the first
            // three. Cases 1 to 3 run the same loop with no extra steps. Case 0 also hides the
            // selector and charts 2 to 4.
            switch (addPageFlg)
            {

                // No extra pages. Only entries with a SubID of 0 or below pass the filter, and the
                // rest of this case hides everything that belongs to other pages.
                case 0:

                    // Each entry is checked against the page count of 0.
                    foreach (ResourceData res in pageNoData)
                    {
                        // A row is built for every entry but is added to the table only when it
                        // passes the filter. A row that is never added simply disappears with the
                        // loop variable.
                        DataRow dr = cmbData.NewRow();
                        dr["SubID"] = res.SubID;
                        dr["Value"] = res.Value;

                        // int.Parse throws on a SubID that is not an integer. In cases 0 to 3,
                        // every entry's SubID must therefore be numeric text, even for entries
                        // that would be filtered out.
                        if (addPageFlg >= int.Parse(res.SubID))
                        {
                            // Only rows attached here reach the combo box.
                            cmbData.Rows.Add(dr);
                        }
                    }
                    // With a single page there is nothing to choose, so the label and combo box
                    // shown earlier in this method are hidden again.
                    this.lblGraphPage.Visible = false;
                    this.cmbGraphPage.Visible = false;
                    // Charts 2 to 4 are only hidden here, not cleared. The row loop still sends a
                    // row to them whenever the previous row's time lies 180 or more minutes past
                    // the start, but those points stay out of view.
                    this.crtThreshold2.Visible = false;
                    this.crtThreshold3.Visible = false;
                    this.crtThreshold4.Visible = false;
                    break;

                // One extra page. Entries up to SubID 1 are listed, and this case leaves the
                // visibility of every chart as it already is.
                case 1:

                    // Same filtering loop as case 0, compared against a page count of 1.
                    foreach (ResourceData res in pageNoData)
                    {
                        DataRow dr = cmbData.NewRow();
                        dr["SubID"] = res.SubID;
                        dr["Value"] = res.Value;

                        // With the count at 1, entries whose SubID is 0 or 1 pass.
                        if (addPageFlg >= int.Parse(res.SubID))
                        {
                            cmbData.Rows.Add(dr);
                        }
                    }
                    // Unlike case 0, the page label, combo box and extra charts keep whatever
                    // visibility they had before the switch.
                    break;

                // Two extra pages. Entries up to SubID 2 are listed.
                case 2:

                    foreach (ResourceData res in pageNoData)
                    {
                        DataRow dr = cmbData.NewRow();
                        dr["SubID"] = res.SubID;
                        dr["Value"] = res.Value;

                        // With the count at 2, entries whose SubID is 0, 1 or 2 pass.
                        if (addPageFlg >= int.Parse(res.SubID))
                        {
                            cmbData.Rows.Add(dr);
                        }
                    }
                    break;

                // Three extra pages. Entries up to SubID 3 are listed, which matches the four
                // charts the row loop can fill.
                case 3:

                    foreach (ResourceData res in pageNoData)
                    {
                        DataRow dr = cmbData.NewRow();
                        dr["SubID"] = res.SubID;
                        dr["Value"] = res.Value;

                        // With the count at 3, entries whose SubID is 0 to 3 pass.
                        if (addPageFlg >= int.Parse(res.SubID))
                        {
                            cmbData.Rows.Add(dr);
                        }
                    }
                    break;

                // Any other count, including a negative one or one above 3, lists every resource
                // entry without parsing its SubID.
                default:

                    foreach (ResourceData res in pageNoData)
                    {
                        DataRow dr = cmbData.NewRow();
                        dr["SubID"] = res.SubID;
                        dr["Value"] = res.Value;
                        // Rows are added unconditionally here, so a SubID that is not numeric
                        // causes no error in this branch.
                        cmbData.Rows.Add(dr);
                    }
                    break;


            }

            //page番号
            this.cmbGraphPage.DisplayMember = "Value";
            // DisplayMember and ValueMember are set before DataSource, so the combo box maps its
            // items to the Value and SubID columns as soon as the table is attached.
            this.cmbGraphPage.ValueMember = "SubID";
            // Attaching the table replaces the combo box items with the rows that survived the
            // filter.
            this.cmbGraphPage.DataSource = cmbData;

            // 第一ページ
            DateTime firstPageEndTime = stTime;
            // 第二ページ
            bool addFlgSecond = false;
            // 第三ページ
            bool addFlgThird = false;
            // 第四ページ
            bool addFlgFourth = false;

            // Receives the parsed time from column 1 of each row. TryParse overwrites this value
            // on every call, so nothing carries over from one row to the next through this
            // variable.
            DateTime dbDate = DateTime.MinValue;

            // Rows are taken in table order, and column 1 holds each row's time. Columns 11, 5, 6,
            // 7, 2, 3 and 4 feed Series0 and SerieseCurrent1 to SerieseCurrent6, in that order.
            // The chart for a row is chosen from firstPageEndTime, which is the previous parsed
            // row's time. Under 180 minutes past the start goes to chart 1, under 360 to chart 2,
            // under 540 to chart 3, and anything later to chart 4.
            foreach (System.Data.DataRow dataIndex in dt.Rows)
            {
                // Minutes from the start time to the previous parsed row's time. A time earlier
                // than the start gives a negative value and lands on chart 1. The first row always
                // gives zero, so chart 1 receives points before any later chart does.
                TimeSpan difference = firstPageEndTime - stTime;

                // A row whose column 1 does not parse as a date breaks the lines. Each of the
                // seven series on the current chart gets an empty point one second after the
                // previous row's time. firstPageEndTime stays unchanged, so several unparsed rows
                // in a row stack their gap points at the same X.
                if (!DateTime.TryParse(dataIndex[1].ToString(), out dbDate))
                {
                    // Holds the index that AddXY returns, so the point just added can be marked.
                    int iIndex = 0;

                    //グラフ余白
                    if (difference.TotalMinutes < 180)
                    {   //第１ページ
                        // The Y value is NaN and the point is then flagged IsEmpty, so the chart
                        // treats it as a gap rather than a value. The empty-point colour is
                        // cleared near the end of this method.
                        iIndex = this.crtThreshold1.Series[(int)SeriesIndex.Series0].Points.AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        // The index from AddXY is the new point's position in this series, so the
                        // flag lands on exactly that point.
                        this.crtThreshold1.Series[(int)SeriesIndex.Series0].Points[iIndex].IsEmpty = true;

                        // The same gap point is repeated for each current series, so all seven
                        // lines break at the same X.
                        iIndex = this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent1].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        // Each index comes from the series it was just added to, so every IsEmpty
                        // flag marks that series' own new point.
                        this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent1].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent2].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent2].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent3].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent3].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent4].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent4].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent5].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent5].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent6].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        // This is the last of the seven gap points for chart 1. No carry-over flag
                        // is changed on this path, so the first parsed row on a later chart still
                        // copies a point across.
                        this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent6].Points[iIndex].IsEmpty = true;

                    }
                    else if (difference.TotalMinutes < 360)
                    {   //第２ページ
                        // The same seven gap points go to chart 2 when the previous row lies 180
                        // to under 360 minutes past the start.
                        iIndex = this.crtThreshold2.Series[(int)SeriesIndex.Series0].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold2.Series[(int)SeriesIndex.Series0].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent1].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent1].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent2].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent2].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent3].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent3].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent4].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent4].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent5].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent5].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent6].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent6].Points[iIndex].IsEmpty = true;

                    }
                    else if (difference.TotalMinutes < 540)
                    {   //第３ページ
                        // The same seven gap points go to chart 3 when the previous row lies 360
                        // to under 540 minutes past the start.
                        iIndex = this.crtThreshold3.Series[(int)SeriesIndex.Series0].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold3.Series[(int)SeriesIndex.Series0].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent1].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent1].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent2].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent2].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent3].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent3].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent4].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent4].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent5].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent5].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent6].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent6].Points[iIndex].IsEmpty = true;

                    }
                    else
                    {	//第４ページ
                        // Chart 4 takes every gap from 540 minutes on. There is no upper limit, so
                        // rows far past the range still land here.
                        iIndex = this.crtThreshold4.Series[(int)SeriesIndex.Series0].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold4.Series[(int)SeriesIndex.Series0].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent1].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent1].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent2].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent2].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent3].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent3].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent4].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent4].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent5].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent5].Points[iIndex].IsEmpty = true;

                        iIndex = this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent6].Points
                            .AddXY(firstPageEndTime.AddSeconds(1), double.NaN);

                        this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent6].Points[iIndex].IsEmpty = true;

                    }

                }
                else
                {
                    // Column 11 feeds Series0. Empty text gives a NaN point, which keeps the X
                    // position without a value. Non-empty text is passed as Y through AddXY's
                    // object overload.
                    if (dataIndex[11].ToString().Length == 0)
                    {

                        if (difference.TotalMinutes < 180)
                        {	//第１ページ

                            // Unlike the gap points above, this NaN point is not flagged IsEmpty,
                            // so the empty-point colour setting at the end does not apply to it.
                            this.crtThreshold1.Series[(int)SeriesIndex.Series0].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else if (difference.TotalMinutes < 360)
                        {	//第２ページ

                            // An empty value gets no carry-over point, even on the first row of
                            // chart 2. The flag set at the end of the row still ends chart 2's
                            // carry-over for this series.
                            this.crtThreshold2.Series[(int)SeriesIndex.Series0].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else if (difference.TotalMinutes < 540)
                        {   //第３ページ

                            // Chart 3 likewise gets only the NaN point for this row.
                            this.crtThreshold3.Series[(int)SeriesIndex.Series0].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else
                        {	//第４ページ

                            // Chart 4 likewise gets only the NaN point for this row.
                            this.crtThreshold4.Series[(int)SeriesIndex.Series0].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }

                    }
                    else
                    {

                        // Column 11 has text, so its value is plotted on the chart chosen by the
                        // previous row's time.
                        if (difference.TotalMinutes < 180)
                        {	//第１ページ

                            // Chart 1 never receives carried points, so its rows always append
                            // only their own value.
                            this.crtThreshold1.Series[(int)SeriesIndex.Series0].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[11].ToString());

                        }
                        else if (difference.TotalMinutes < 360)
                        {	//第２ページ

                            // On the first row sent to chart 2, the last Series0 point of chart 1
                            // is copied to chart 2 before this row's point, so chart 2's line
                            // starts where chart 1's ended. There is no count check here, and
                            // chart 1 holds points by now because the first row of the table
                            // always lands on chart 1.
                            if (addFlgSecond == false)
                            {	//第１ページのデータを第２ページ先頭に追加する

                                // Copies the X value and the first Y value of chart 1's last
                                // point. If that point was a gap, its NaN Y is copied too, and the
                                // copy is not flagged IsEmpty.
                                this.crtThreshold2.Series[(int)SeriesIndex.Series0].Points.AddXY(
                                    this.crtThreshold1.Series[(int)SeriesIndex.Series0].Points[this.crtThreshold1.Series[(int)SeriesIndex.Series0].Points.Count - 1].XValue,
                                    this.crtThreshold1.Series[(int)SeriesIndex.Series0].Points[this.crtThreshold1.Series[(int)SeriesIndex.Series0].Points.Count - 1].YValues[0]);

                                // The row's own point follows, so chart 2's Series0 gets two
                                // points from this row.
                                this.crtThreshold2.Series[(int)SeriesIndex.Series0].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[11].ToString());
                            }
                            else
                            {
                                // Once addFlgSecond is set, later rows on chart 2 append only
                                // their own point.
                                this.crtThreshold2.Series[(int)SeriesIndex.Series0].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[11].ToString());
                            }

                        }
                        else if (difference.TotalMinutes < 540)
                        {	//第３ページ

                            // The first row on chart 3 copies chart 2's last point only when chart
                            // 2's series has any points. Suppose one row lies at 170 minutes and
                            // the next at 400. The row after those goes to chart 3 while chart 2
                            // is still empty, so chart 3 starts without a carried point.
                            if (addFlgThird == false && this.crtThreshold2.Series[(int)SeriesIndex.Series0].Points.Count > 0)
                            {	//第２ページのデータを第３ページ先頭に追加する

                                // Copies chart 2's last X and Y values for Series0 to the head of
                                // chart 3.
                                this.crtThreshold3.Series[(int)SeriesIndex.Series0].Points.AddXY(
                                    this.crtThreshold2.Series[(int)SeriesIndex.Series0].Points[this.crtThreshold2.Series[(int)SeriesIndex.Series0].Points.Count - 1].XValue,
                                    this.crtThreshold2.Series[(int)SeriesIndex.Series0].Points[this.crtThreshold2.Series[(int)SeriesIndex.Series0].Points.Count - 1].YValues[0]);

                                // The row's own value follows the carried point.
                                this.crtThreshold3.Series[(int)SeriesIndex.Series0].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[11].ToString());
                            }
                            else
                            {
                                this.crtThreshold3.Series[(int)SeriesIndex.Series0].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[11].ToString());
                            }
                        }
                        else
                        {	//第４ページ

                            // Chart 4 carries over only from chart 3, under the same guard against
                            // an empty series. It does not fall back to chart 2 or chart 1 when
                            // chart 3 has no points.
                            if (addFlgFourth == false && this.crtThreshold3.Series[(int)SeriesIndex.Series0].Points.Count > 0)
                            {	//第３ページのデータを第４ページ先頭に追加する

                                this.crtThreshold4.Series[(int)SeriesIndex.Series0].Points.AddXY(
                                        this.crtThreshold3.Series[(int)SeriesIndex.Series0].Points[this.crtThreshold3.Series[(int)SeriesIndex.Series0].Points.Count - 1].XValue,
                                        this.crtThreshold3.Series[(int)SeriesIndex.Series0].Points[this.crtThreshold3.Series[(int)SeriesIndex.Series0].Points.Count - 1].YValues[0]);

                                // The row's own value follows the carried point, as on the other
                                // charts.
                                this.crtThreshold4.Series[(int)SeriesIndex.Series0].Points
                                    .AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[11].ToString());
                            }
                            else
                            {
                                // Once addFlgFourth is set, later rows append only their own value
                                // to chart 4.
                                this.crtThreshold4.Series[(int)SeriesIndex.Series0].Points
                                    .AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[11].ToString());
                            }

                        }

                    }

                    // Column 5 feeds SerieseCurrent1 by the same rules as column 11. Empty text
                    // gives a NaN point that is not flagged IsEmpty. Otherwise the text is
                    // plotted, and the first row on charts 2 to 4 first copies the previous
                    // chart's last point of this series.
                    if (dataIndex[5].ToString().Length == 0)
                    {

                        if (difference.TotalMinutes < 180)
                        {	//第１ページ

                            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent1].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else if (difference.TotalMinutes < 360)
                        {	//第２ページ

                            this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent1].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else if (difference.TotalMinutes < 540)
                        {	//第３ページ

                            this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent1].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else
                        {	//第４ページ

                            this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent1].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                    }
                    else
                    {

                        // With a value present, the chart is chosen by the same 180, 360 and 540
                        // minute bands.
                        if (difference.TotalMinutes < 180)
                        {	//第１ページ

                            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent1].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[5].ToString());

                        }
                        else if (difference.TotalMinutes < 360)
                        {	//第２ページ

                            // Carry-over for SerieseCurrent1 is taken from its own series on chart
                            // 1. On the same row, a series whose column was empty gets no carried
                            // point even when the others do.
                            if (addFlgSecond == false)
                            {   //第１ページのデータを第２ページ先頭に追加する

                                // Copies the X value and first Y value of chart 1's last
                                // SerieseCurrent1 point to the head of chart 2.
                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent1].Points.AddXY(
                                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent1].Points[this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent1].Points.Count - 1].XValue,
                                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent1].Points[this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent1].Points.Count - 1].YValues[0]);

                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent1].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[5].ToString());
                            }
                            else
                            {
                                // Later rows on chart 2 append only their own value.
                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent1].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[5].ToString());

                            }

                        }
                        else if (difference.TotalMinutes < 540)
                        {	//第３ページ

                            // This guard checks the count of SerieseCurrent1 on chart 2, not the
                            // count of Series0, so each series decides for itself whether a
                            // carried point exists.
                            if (addFlgThird == false && this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent1].Points.Count > 0)
                            {   //第２ページのデータを第３ページ先頭に追加する

                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent1].Points.AddXY(
                                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent1].Points[this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent1].Points.Count - 1].XValue,
                                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent1].Points[this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent1].Points.Count - 1].YValues[0]);

                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent1].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[5].ToString());
                            }
                            else
                            {
                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent1].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[5].ToString());
                            }
                        }
                        else
                        {	//第４ページ

                            // Chart 4 takes its carried point from chart 3's SerieseCurrent1 only
                            // when that series has points.
                            if (addFlgFourth == false && this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent1].Points.Count > 0)
                            {	//第３ページのデータを第４ページ先頭に追加する

                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent1].Points.AddXY(
                                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent1].Points[this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent1].Points.Count - 1].XValue,
                                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent1].Points[this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent1].Points.Count - 1].YValues[0]);

                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent1].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[5].ToString());
                            }
                            else
                            {
                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent1].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[5].ToString());
                            }

                        }
                    }

                    // Column 6 feeds SerieseCurrent2, with the same chart choice, NaN handling and
                    // carry-over as the series above.
                    if (dataIndex[6].ToString().Length == 0)
                    {

                        if (difference.TotalMinutes < 180)
                        {	//第１ページ

                            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent2].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else if (difference.TotalMinutes < 360)
                        {	//第２ページ

                            this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent2].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else if (difference.TotalMinutes < 540)
                        {	//第３ページ

                            this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent2].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else
                        {	//第４ページ

                            this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent2].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                    }
                    else
                    {

                        // With a value present, the text in column 6 is plotted on the chosen
                        // chart.
                        if (difference.TotalMinutes < 180)
                        {	//第１ページ

                            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent2].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[6].ToString());

                        }
                        else if (difference.TotalMinutes < 360)
                        {	//第２ページ

                            // addFlgSecond is still false on the first chart 2 row, because the
                            // flags change only after all seven series of the row have been
                            // handled. This lets every series take its carry-over from the same
                            // row.
                            if (addFlgSecond == false)
                            {   //第１ページのデータを第２ページ先頭に追加する

                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent2].Points.AddXY(
                                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent2].Points[this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent2].Points.Count - 1].XValue,
                                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent2].Points[this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent2].Points.Count - 1].YValues[0]);

                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent2].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[6].ToString());
                            }
                            else
                            {
                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent2].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[6].ToString());
                            }

                        }
                        else if (difference.TotalMinutes < 540)
                        {	//第３ページ

                            // Same per-series guard against an empty chart 2 series.
                            if (addFlgThird == false && this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent2].Points.Count > 0)
                            {   //第２ページのデータを第３ページ先頭に追加する

                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent2].Points.AddXY(
                                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent2].Points[this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent2].Points.Count - 1].XValue,
                                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent2].Points[this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent2].Points.Count - 1].YValues[0]);

                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent2].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[6].ToString());
                            }
                            else
                            {
                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent2].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[6].ToString());
                            }
                        }
                        else
                        {	//第４ページ

                            // Same per-series guard against an empty chart 3 series.
                            if (addFlgFourth == false && this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent2].Points.Count > 0)
                            {	//第３ページのデータを第４ページ先頭に追加する

                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent2].Points.AddXY(
                                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent2].Points[this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent2].Points.Count - 1].XValue,
                                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent2].Points[this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent2].Points.Count - 1].YValues[0]);

                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent2].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[6].ToString());
                            }
                            else
                            {
                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent2].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[6].ToString());
                            }

                        }
                    }

                    // Column 7 feeds SerieseCurrent3 by the same rules.
                    if (dataIndex[7].ToString().Length == 0)
                    {

                        if (difference.TotalMinutes < 180)
                        {	//第１ページ

                            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent3].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else if (difference.TotalMinutes < 360)
                        {	//第２ページ

                            this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent3].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else if (difference.TotalMinutes < 540)
                        {	//第３ページ

                            this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent3].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else
                        {	//第４ページ

                            this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent3].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                    }
                    else
                    {

                        if (difference.TotalMinutes < 180)
                        {	//第１ページ

                            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent3].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[7].ToString());

                        }
                        else if (difference.TotalMinutes < 360)
                        {	//第２ページ

                            // The first row on chart 2 copies chart 1's last SerieseCurrent3 point
                            // and then adds its own value.
                            if (addFlgSecond == false)
                            {   //第１ページのデータを第２ページ先頭に追加する

                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent3].Points.AddXY(
                                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent3].Points[this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent3].Points.Count - 1].XValue,
                                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent3].Points[this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent3].Points.Count - 1].YValues[0]);

                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent3].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[7].ToString());
                            }
                            else
                            {
                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent3].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[7].ToString());
                            }

                        }
                        else if (difference.TotalMinutes < 540)
                        {	//第３ページ

                            // The carried point from chart 2 is added only when chart 2's
                            // SerieseCurrent3 has points.
                            if (addFlgThird == false && this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent3].Points.Count > 0)
                            {   //第２ページのデータを第３ページ先頭に追加する

                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent3].Points.AddXY(
                                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent3].Points[this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent3].Points.Count - 1].XValue,
                                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent3].Points[this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent3].Points.Count - 1].YValues[0]);

                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent3].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[7].ToString());
                            }
                            else
                            {
                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent3].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[7].ToString());
                            }
                        }
                        else
                        {	//第４ページ

                            // The carried point from chart 3 is added only when chart 3's
                            // SerieseCurrent3 has points.
                            if (addFlgFourth == false && this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent3].Points.Count > 0)
                            {	//第３ページのデータを第４ページ先頭に追加する

                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent3].Points.AddXY(
                                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent3].Points[this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent3].Points.Count - 1].XValue,
                                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent3].Points[this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent3].Points.Count - 1].YValues[0]);

                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent3].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[7].ToString());
                            }
                            else
                            {
                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent3].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[7].ToString());
                            }

                        }
                    }

                    // Column 2 feeds SerieseCurrent4. The columns are not read in index order (5,
                    // 6 and 7 feed series 1 to 3, while 2, 3 and 4 feed series 4 to 6), so the
                    // pairing of column and series has to be kept exactly as written.
                    if (dataIndex[2].ToString().Length == 0)
                    {

                        if (difference.TotalMinutes < 180)
                        {	//第１ページ

                            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent4].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else if (difference.TotalMinutes < 360)
                        {	//第２ページ

                            this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent4].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else if (difference.TotalMinutes < 540)
                        {	//第３ページ

                            this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent4].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else
                        {	//第４ページ

                            this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent4].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                    }
                    else
                    {

                        // With a value present, the text in column 2 is plotted on the chosen
                        // chart.
                        if (difference.TotalMinutes < 180)
                        {	//第１ページ

                            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent4].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[2].ToString());

                        }
                        else if (difference.TotalMinutes < 360)
                        {	//第２ページ

                            // The first row on chart 2 copies chart 1's last SerieseCurrent4 point
                            // before its own value.
                            if (addFlgSecond == false)
                            {   //第１ページのデータを第２ページ先頭に追加する

                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent4].Points.AddXY(
                                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent4].Points[this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent4].Points.Count - 1].XValue,
                                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent4].Points[this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent4].Points.Count - 1].YValues[0]);

                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent4].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[2].ToString());
                            }
                            else
                            {
                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent4].Points
                                    .AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[2].ToString());
                            }

                        }
                        else if (difference.TotalMinutes < 540)
                        {	//第３ページ

                            // The carried point from chart 2 is added only when chart 2's
                            // SerieseCurrent4 has points.
                            if (addFlgThird == false && this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent4].Points.Count > 0)
                            {   //第２ページのデータを第３ページ先頭に追加する

                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent4].Points.AddXY(
                                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent4].Points[this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent4].Points.Count - 1].XValue,
                                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent4].Points[this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent4].Points.Count - 1].YValues[0]);

                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent4].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[2].ToString());
                            }
                            else
                            {
                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent4].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[2].ToString());
                            }
                        }
                        else
                        {	//第４ページ

                            // The carried point from chart 3 is added only when chart 3's
                            // SerieseCurrent4 has points.
                            if (addFlgFourth == false && this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent4].Points.Count > 0)
                            {	//第３ページのデータを第４ページ先頭に追加する

                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent4].Points.AddXY(
                                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent4].Points[this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent4].Points.Count - 1].XValue,
                                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent4].Points[this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent4].Points.Count - 1].YValues[0]);

                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent4].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[2].ToString());
                            }
                            else
                            {
                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent4].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[2].ToString());
                            }

                        }
                    }

                    // Column 3 feeds SerieseCurrent5 by the same rules.
                    if (dataIndex[3].ToString().Length == 0)
                    {

                        if (difference.TotalMinutes < 180)
                        {	//第１ページ

                            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent5].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else if (difference.TotalMinutes < 360)
                        {	//第２ページ

                            this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent5].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else if (difference.TotalMinutes < 540)
                        {	//第３ページ

                            this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent5].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else
                        {	//第４ページ

                            this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent5].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                    }
                    else
                    {

                        if (difference.TotalMinutes < 180)
                        {	//第１ページ

                            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent5].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[3].ToString());

                        }
                        else if (difference.TotalMinutes < 360)
                        {	//第２ページ

                            // The first row on chart 2 copies chart 1's last SerieseCurrent5 point
                            // before its own value.
                            if (addFlgSecond == false)
                            {   //第１ページのデータを第２ページ先頭に追加する

                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent5].Points.AddXY(
                                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent5].Points[this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent5].Points.Count - 1].XValue,
                                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent5].Points[this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent5].Points.Count - 1].YValues[0]);

                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent5].Points
                                    .AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[3].ToString());
                            }
                            else
                            {
                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent5].Points
                                    .AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[3].ToString());

                            }

                        }
                        else if (difference.TotalMinutes < 540)
                        {	//第３ページ

                            // The carried point from chart 2 is added only when chart 2's
                            // SerieseCurrent5 has points.
                            if (addFlgThird == false && this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent5].Points.Count > 0)
                            {   //第２ページのデータを第３ページ先頭に追加する

                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent5].Points.AddXY(
                                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent5].Points[this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent5].Points.Count - 1].XValue,
                                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent5].Points[this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent5].Points.Count - 1].YValues[0]);

                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent5].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[3].ToString());
                            }
                            else
                            {
                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent5].Points
                                    .AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[3].ToString());
                            }
                        }
                        else
                        {	//第４ページ

                            // The carried point from chart 3 is added only when chart 3's
                            // SerieseCurrent5 has points.
                            if (addFlgFourth == false && this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent5].Points.Count > 0)
                            {	//第３ページのデータを第４ページ先頭に追加する

                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent5].Points.AddXY(
                                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent5].Points[this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent5].Points.Count - 1].XValue,
                                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent5].Points[this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent5].Points.Count - 1].YValues[0]);

                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent5].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[3].ToString());
                            }
                            else
                            {
                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent5].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[3].ToString());
                            }


                        }
                    }

                    // Column 4 feeds SerieseCurrent6, the last of the seven series filled for this
                    // row.
                    if (dataIndex[4].ToString().Length == 0)
                    {

                        if (difference.TotalMinutes < 180)
                        {	//第１ページ

                            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent6].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else if (difference.TotalMinutes < 360)
                        {	//第２ページ

                            this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent6].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else if (difference.TotalMinutes < 540)
                        {	//第３ページ

                            this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent6].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                        else
                        {	//第４ページ

                            this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent6].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), double.NaN);

                        }
                    }
                    else
                    {

                        if (difference.TotalMinutes < 180)
                        {	//第１ページ

                            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent6].Points
                                .AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[4].ToString());

                        }
                        else if (difference.TotalMinutes < 360)
                        {	//第２ページ

                            // The first row on chart 2 copies chart 1's last SerieseCurrent6 point
                            // before its own value.
                            if (addFlgSecond == false)
                            {   //第１ページのデータを第２ページ先頭に追加する

                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent6].Points.AddXY(
                                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent6].Points[this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent6].Points.Count - 1].XValue,
                                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent6].Points[this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent6].Points.Count - 1].YValues[0]);

                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent6].Points
                                    .AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[4].ToString());
                            }
                            else
                            {
                                this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent6].Points
                                    .AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[4].ToString());
                            }

                        }
                        else if (difference.TotalMinutes < 540)
                        {	//第３ページ

                            // The carried point from chart 2 is added only when chart 2's
                            // SerieseCurrent6 has points.
                            if (addFlgThird == false && this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent6].Points.Count > 0)
                            {   //第２ページのデータを第３ページ先頭に追加する

                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent6].Points.AddXY(
                                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent6].Points[this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent6].Points.Count - 1].XValue,
                                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent6].Points[this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent6].Points.Count - 1].YValues[0]);

                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent6].Points
                                    .AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[4].ToString());
                            }
                            else
                            {
                                this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent6].Points
                                    .AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[4].ToString());

                            }
                        }
                        else
                        {	//第４ページ

                            // The carried point from chart 3 is added only when chart 3's
                            // SerieseCurrent6 has points.
                            if (addFlgFourth == false && this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent6].Points.Count > 0)
                            {	//第３ページのデータを第４ページ先頭に追加する

                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent6].Points.AddXY(
                                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent6].Points[this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent6].Points.Count - 1].XValue,
                                        this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent6].Points[this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent6].Points.Count - 1].YValues[0]);

                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent6].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[4].ToString());
                            }
                            else
                            {
                                this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent6].Points.AddXY(DateTime.Parse(dataIndex[1].ToString()), dataIndex[4].ToString());
                            }


                        }
                    }

                    //各グラフ端まで値を取得したか判定
                    if (!(difference.TotalMinutes < 180))
                    {   //第一ページ

                        // After all seven series are filled, the flag for the chart this row went
                        // to is set. This limits copying from the chart before to the first row on
                        // chart 2, 3 or 4. Chart 1 has no flag because it never receives carried
                        // points. A flag is set even when no copy was made, for example when a
                        // column was empty or the previous chart's series had no points.
                        if (difference.TotalMinutes < 360)
                        {   //第二ページ
                            // Chart 2 has now had its first parsed row.
                            addFlgSecond = true;
                        }
                        else if (difference.TotalMinutes < 540)
                        {   //第三ページ
                            // Chart 3 has now had its first parsed row.
                            addFlgThird = true;
                        }
                        else
                        {   //第四ページ
                            // Chart 4 has now had its first parsed row.
                            addFlgFourth = true;
                        }
                    }

                    // Only parsed rows move firstPageEndTime forward. The next row is placed by
                    // this row's time, and gap points from unparsed rows sit one second after it.
                    firstPageEndTime = DateTime.Parse(dataIndex[1].ToString());
                }

            }

            //EM稼働率の終了時刻から5分間に変更する
            DateTime lastPageEndTime = edTime;

            //最終行のDBから日付を取得する
            DateTime lastDate = DateTime.MinValue;

            // Searches from the last row backwards for the latest row whose column 1 parses as a
            // date. That time is where the padding below begins, and rows after it that failed to
            // parse are ignored.
            for (int index = dt.Rows.Count - 1; 0 <= index; index--)
            {
                // TryParse writes into lastDate on every attempt, so the value left after the loop
                // is the one from the row that matched.
                if (DateTime.TryParse(dt.Rows[index][1].ToString(), out lastDate))
                {
                    // Stops at the first match found from the end.
                    break;
                }
            }

            // Pads the charts with NaN points one second apart, from the last row's time up to the
            // rounded edTime, so each chart has points out to the end. The end second itself gets
            // no point. Example: the last row is 178 minutes 30 seconds past the start and edTime
            // is 185 minutes past it. That adds 390 points: those up to and including 180 minutes
            // on chart 1, the rest on chart 2.
            do
            {
                // Unlike the row loop, this difference comes from the padding point's own time.
                TimeSpan difference = lastDate - stTime;

                // Checked before adding anything, so a last row that already sits at the rounded
                // end adds no points. A do loop would otherwise always run its body once.
                if (lastDate.ToString() == lastPageEndTime.ToString())
                {
                    break;
                }

                // The padding bounds use less-than-or-equal, so a point at exactly 180, 360 or 540
                // minutes stays on the lower chart, while the row loop uses strict less-than.
                if (difference.TotalMinutes <= 180)
                {	//第１ページ

                    // These padding points carry NaN values but are not flagged IsEmpty.
                    this.crtThreshold1.Series[(int)SeriesIndex.Series0].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent1].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent2].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent3].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent4].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent5].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent6].Points.AddXY(lastDate, double.NaN);

                }
                else if (difference.TotalMinutes <= 360)
                {	//第２ページ

                    // Chart 2 takes padding from just past 180 minutes up to and including 360.
                    this.crtThreshold2.Series[(int)SeriesIndex.Series0].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent1].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent2].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent3].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent4].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent5].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent6].Points.AddXY(lastDate, double.NaN);


                }
                else if (difference.TotalMinutes <= 540)
                {	//第３ページ

                    // Chart 3 takes padding from just past 360 minutes up to and including 540.
                    this.crtThreshold3.Series[(int)SeriesIndex.Series0].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent1].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent2].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent3].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent4].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent5].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent6].Points.AddXY(lastDate, double.NaN);
                }
                else
                {	//第４ページ

                    // Chart 4 takes every padding point past 540 minutes.
                    this.crtThreshold4.Series[(int)SeriesIndex.Series0].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent1].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent2].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent3].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent4].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent5].Points.AddXY(lastDate, double.NaN);
                    this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent6].Points.AddXY(lastDate, double.NaN);
                }

                // Steps one second at a time. lastDate and the end are compared by their default
                // ToString text, which shows no fractions of a second. A last row time that
                // carries milliseconds therefore still meets the end at the matching second.
                lastDate = lastDate.AddSeconds(1);

            } while (lastDate.ToString() != lastPageEndTime.ToString());

            //空データ色を「なし」に設定
            this.crtThreshold1.Series[(int)SeriesIndex.Series0].EmptyPointStyle.Color = Color.Empty;
            // Together with the line above, these 28 assignments (seven series on each of four
            // charts) clear the empty-point colour. Points flagged IsEmpty, such as the gaps for
            // unparsed rows, then draw with no colour.
            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent1].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent2].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent3].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent4].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent5].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold1.Series[(int)SeriesIndex.SerieseCurrent6].EmptyPointStyle.Color = Color.Empty;
            // Chart 2's series are cleared even when chart 2 was hidden in case 0.
            this.crtThreshold2.Series[(int)SeriesIndex.Series0].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent1].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent2].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent3].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent4].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent5].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold2.Series[(int)SeriesIndex.SerieseCurrent6].EmptyPointStyle.Color = Color.Empty;
            // Chart 3's seven series get the same setting.
            this.crtThreshold3.Series[(int)SeriesIndex.Series0].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent1].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent2].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent3].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent4].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent5].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold3.Series[(int)SeriesIndex.SerieseCurrent6].EmptyPointStyle.Color = Color.Empty;
            // Chart 4's seven series get the same setting.
            this.crtThreshold4.Series[(int)SeriesIndex.Series0].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent1].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent2].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent3].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent4].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent5].EmptyPointStyle.Color = Color.Empty;
            this.crtThreshold4.Series[(int)SeriesIndex.SerieseCurrent6].EmptyPointStyle.Color = Color.Empty;

            //20150403 表示画面呼び出し時操作不備対応
            this.SetGraphSize(stTime, edTime);

            // Each chart gets its scroll bar after its points are in place and after SetGraphSize
            // has run with the rounded end. The four calls do not depend on the page count, so
            // hidden charts get one too.
            this.AddThresholdScrollBar(this.crtThreshold1);
            this.AddThresholdScrollBar(this.crtThreshold2);
            this.AddThresholdScrollBar(this.crtThreshold3);
            this.AddThresholdScrollBar(this.crtThreshold4);
            // The Y-value label, the range label and both range inputs are shown on every call.
            this.lblGraphYValue.Visible = true;
            this.lblGraphYRange.Visible = true;
            this.nudHighValueY.Visible = true;
            this.nudLowValueY.Visible = true;

            // When the first entry of the judgment-target list is selected, the Y range and page
            // choice stay fixed: both range inputs and the page combo box are disabled. This
            // method never sets Enabled back to true, so for other selections these controls keep
            // whatever state they already had.
            if (this.cmbThresholdJudgmentTarget.SelectedIndex == 0)
            {   //判定対象が「生産数」の場合

                // The high and low Y limits cannot be edited while this target is selected.
                this.nudHighValueY.Enabled = false;
                this.nudLowValueY.Enabled = false;

                //グラフをページごとに表示制御するが
                //生産数の場合表示を固定にする
                this.cmbGraphPage.Enabled = false;
            }

        }
        #endregion
    }
}
