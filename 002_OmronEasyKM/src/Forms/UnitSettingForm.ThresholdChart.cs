/*
 * Builds four threshold charts that show one time range as consecutive three-hour windows.
 * `InitChart` calls `ClearChart` to empty every chart, then `SetTitle` and `SetLegend`. It then
 * adds a legend area and a graph area to each chart, in that order. Each graph area's X axis
 * covers its own window of the period read from the data table, and the legend and title settings
 * are shared by all four charts.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM.Forms
{
	/// <summary>
	/// Unit設定フォーム
	/// </summary>
	public partial class UnitSettingForm : KMFormBase
	{
		#region -- Private Method --

		/// <summary>
		/// グラフ初期処理
		/// </summary>
		/// <param name="dt">最新のデータテーブル</param>
		private void InitChart( DataTable dt )
		{
			// Emptying the area collections first means each chart ends up with exactly two areas,
			// the legend area at index 0 and the graph area at index 1; the Y grid settings at the
			// end of this method rely on that order.
			ClearChart();	// グラフクリア

			// タイトル設定
			this.SetTitle( dt );
			// 凡例設定
			this.SetLegend();

			// グラフエリア設定
			for ( int i = 0; i < 4; i++ )
			{
				// 凡例エリア
				ChartArea legendArea = new ChartArea( LEGEND_NAME + i );
				switch ( i )
				{
					case 0: crtThreshold1.ChartAreas.Add( legendArea ); break;
					case 1: crtThreshold2.ChartAreas.Add( legendArea ); break;
					case 2: crtThreshold3.ChartAreas.Add( legendArea ); break;
					case 3: crtThreshold4.ChartAreas.Add( legendArea ); break;
				}

				// グラフエリア
				ChartArea graphArea = new ChartArea( GRAPH_NAME + i );
				graphArea.AxisX.IsStartedFromZero = false;

				// 設定開始時間取得
				DateTime	stateStartTime = GetThreeStateInitStartDate(dt);
				// 設定終了時間取得
				DateTime	stateEndTime = GetThreeStateInitEndDate(dt);

				// 終了・開始時間の差
				TimeSpan	diff;
				// The chart-selection checks below use this unrounded difference, while only the
				// end time is rounded up to whole intervals.
				diff = stateEndTime - stateStartTime;
				// レコード数取得
				double	recordCount;
				recordCount = double.Parse(diff.TotalMinutes.ToString())/double.Parse(graphInterval.ToString());
				// 切り上げて、多少余分に時間を取って、終了時間設定
				recordCount = Math.Ceiling(recordCount);
				// The end is rounded up to whole steps, each step counted as graphInterval
				// minutes. Example: start 10:00, end 10:12, interval 5 gives 2.4,
				// ceiling 3, end 10:15.
				stateEndTime = stateStartTime.AddMinutes(recordCount*double.Parse(graphInterval.ToString()));

				// Chart i covers minutes 180*i to 180*(i+1) after the start, and the fourth chart
				// runs to the end. Example: a 200-minute span gives chart 1 the range 0–180 and
				// chart 2 the range 180–end. Charts 3 and 4 get a 0–0 range.
				switch (i)
				{
					case 0:
					{
						// A span of exactly 180 minutes takes this branch, so the first chart
						// shows the full window and the second chart is zeroed by its "<= 180"
						// test.
						if (diff.TotalMinutes >= 180)
						{
							// 3時間分
							graphArea.AxisX.Maximum = stateStartTime.AddMinutes(180).ToOADate();
							graphArea.AxisX.Minimum = stateStartTime.ToOADate();
						}
						else
						{
							graphArea.AxisX.Maximum = stateEndTime.ToOADate();
							graphArea.AxisX.Minimum = stateStartTime.ToOADate();
						}
						break;
					}
					case 1:
					{
						if (diff.TotalMinutes >= 360)
						{
							// 3時間分
							graphArea.AxisX.Maximum = stateStartTime.AddMinutes(360).ToOADate();
							graphArea.AxisX.Minimum = stateStartTime.AddMinutes(180).ToOADate();
						}
						else if (diff.TotalMinutes <= 180)
						{
							// The span never reaches this window, so both limits are set to 0.
							graphArea.AxisX.Maximum = 0;
							graphArea.AxisX.Minimum = 0;
						}
						else
						{
							graphArea.AxisX.Maximum = stateEndTime.ToOADate();
							graphArea.AxisX.Minimum = stateStartTime.AddMinutes(180).ToOADate();
						}
						break;
					}
					case 2:
					{
						if (diff.TotalMinutes >= 540)
						{
							// 3時間分
							graphArea.AxisX.Maximum = stateStartTime.AddMinutes(540).ToOADate();
							graphArea.AxisX.Minimum = stateStartTime.AddMinutes(360).ToOADate();
						}
						else if (diff.TotalMinutes <= 360)
						{
							graphArea.AxisX.Maximum = 0;
							graphArea.AxisX.Minimum = 0;
						}
						else
						{
							graphArea.AxisX.Maximum = stateEndTime.ToOADate();
							graphArea.AxisX.Minimum = stateStartTime.AddMinutes(360).ToOADate();
						}
						break;
					}
					case 3:
					{
						if (diff.TotalMinutes <= 540)
						{
							graphArea.AxisX.Maximum = 0;
							graphArea.AxisX.Minimum = 0;
						}
						else
						{
							graphArea.AxisX.Maximum = stateEndTime.ToOADate();
							graphArea.AxisX.Minimum = stateStartTime.AddMinutes(540).ToOADate();
						}
						break;
					}
				}

				// Vertical major grid lines and labels come every minute, with dotted minor lines
				// every 10 seconds.
				graphArea.AxisX.MajorGrid.LineColor = Color.LightGray;
				graphArea.AxisX.MajorGrid.LineDashStyle = ChartDashStyle.Solid;
				graphArea.AxisX.MajorGrid.IntervalType = DateTimeIntervalType.Minutes;
				graphArea.AxisX.MajorGrid.Interval = 1;
				graphArea.AxisX.MajorGrid.IntervalOffsetType = DateTimeIntervalType.Minutes;
				graphArea.AxisX.MajorGrid.Enabled = true;

				graphArea.AxisX.MinorGrid.LineColor = Color.LightGray;
				graphArea.AxisX.MinorGrid.LineDashStyle = ChartDashStyle.Dot;
				graphArea.AxisX.MinorGrid.IntervalType = DateTimeIntervalType.Seconds;
				graphArea.AxisX.MinorGrid.Interval = 10;
				graphArea.AxisX.MinorGrid.IntervalOffsetType = DateTimeIntervalType.Seconds;
				graphArea.AxisX.MinorGrid.Enabled = true;

				graphArea.AxisX.LabelStyle.IntervalType = DateTimeIntervalType.Minutes;
				graphArea.AxisX.LabelStyle.Interval = 1;
				graphArea.AxisX.LabelStyle.IntervalOffsetType = DateTimeIntervalType.Minutes;
				graphArea.AxisX.LabelStyle.Format = AXIS_X_LABEL_STYLE_FORMAT;
				ResourceData[] resource =
					LanguageDefineStorage.GetInstance().GetResourceAll(AXIS_X_TITLE_ID);
				// Only the first resource entry returned for the title ID is used.
				graphArea.AxisX.Title = resource[0].Value;

				// Chart positions are percentages of the chart, so the area is shifted 5 right and
				// 15 down, leaving room above for the title.
				graphArea.Position.Width = 100;
				graphArea.Position.Height = 100;
				graphArea.Position.Y = 15;
				graphArea.Position.X = 5;

				// Y軸設定
				graphArea.AxisY.MajorTickMark.Enabled = false;
				graphArea.AxisY.LabelStyle.Format = AXIS_Y_LABEL_STYLE_FORMAT;

				switch ( i )
				{
					case 0: crtThreshold1.ChartAreas.Add( graphArea ); break;
					case 1: crtThreshold2.ChartAreas.Add( graphArea ); break;
					case 2: crtThreshold3.ChartAreas.Add( graphArea ); break;
					case 3: crtThreshold4.ChartAreas.Add( graphArea ); break;
				}
			}

			// Index 1 is the graph area, because it was added after the legend area.
			crtThreshold1.ChartAreas[1].AxisY.MajorGrid.LineColor = Color.LightGray;
			crtThreshold2.ChartAreas[1].AxisY.MajorGrid.LineColor = Color.LightGray;
			crtThreshold3.ChartAreas[1].AxisY.MajorGrid.LineColor = Color.LightGray;
			crtThreshold4.ChartAreas[1].AxisY.MajorGrid.LineColor = Color.LightGray;
		}

		/// <summary>
		/// グラフクリア処理
		/// </summary>
		private void ClearChart()
		{
			// Series, areas, titles and legends are cleared on all four charts so that a repeated
			// `InitChart` starts from empty collections rather than adding to the previous ones.
			crtThreshold1.Series.Clear();
			crtThreshold2.Series.Clear();
			crtThreshold3.Series.Clear();
			crtThreshold4.Series.Clear();

			crtThreshold1.ChartAreas.Clear();
			crtThreshold2.ChartAreas.Clear();
			crtThreshold3.ChartAreas.Clear();
			crtThreshold4.ChartAreas.Clear();

			crtThreshold1.Titles.Clear();
			crtThreshold2.Titles.Clear();
			crtThreshold3.Titles.Clear();
			crtThreshold4.Titles.Clear();

			crtThreshold1.Legends.Clear();
			crtThreshold2.Legends.Clear();
			crtThreshold3.Legends.Clear();
			crtThreshold4.Legends.Clear();
		}

		/// <summary>
		/// グラフタイトル設定処理
		/// </summary>
		/// <param name="dt">最新のデータテーブル</param>
		private void SetTitle( DataTable dt )
		{
			Title thresholdTitle	= null;

			bool	t_issht = false;
			string	t_sht_name = "";

			// The first cell of the table's first row is matched against column 1 of each combo
			// item. On a match, that item's column 0 becomes the title text. The table must have
			// at least one row, and each item must be a `DataRowView`.
			for (int i=0; i < cmbThresholdUnitNo.Items.Count; i++)
			{
				if ( dt.Rows[0][0].ToString() == ((System.Data.DataRowView)(cmbThresholdUnitNo.Items[i])).Row.ItemArray[1].ToString() )
				{
					t_issht = true;
					t_sht_name = ((System.Data.DataRowView)(cmbThresholdUnitNo.Items[i])).Row.ItemArray[0].ToString();
					break;
				}
			}

			if ( t_issht )
			{
				thresholdTitle = new Title( t_sht_name );
			}
			else
			{
				// If no item matches, the title is left without text.
				thresholdTitle = new Title( );
			}
			thresholdTitle.Alignment	= ContentAlignment.TopCenter;

			// The same `Title` object is added to all four charts.
			crtThreshold1.Titles.Add( thresholdTitle );
			crtThreshold2.Titles.Add( thresholdTitle );
			crtThreshold3.Titles.Add( thresholdTitle );
			crtThreshold4.Titles.Add( thresholdTitle );
		}

		#endregion - Private Method-
	}
}
