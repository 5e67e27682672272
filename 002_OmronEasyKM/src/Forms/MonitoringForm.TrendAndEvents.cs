/*
 * Runs the historical trend tab and the moment-value refresh of the monitoring window. It times
 * both timers so that each update aims at five seconds past a multiple of the MONI_CYCLE setting.
 * It sets up the trend chart's 240-minute scroll view and its start position. It rebinds the unit,
 * group, circuit and measurement-item combo boxes from the KMInf and KMSeries setting tables.
 * Combo handlers are detached while code changes a selection and attached again afterwards, so
 * those changes do not re-enter the handlers. On load, the previous historical choices are read
 * from MainForm's SelectingInfo, matched against the bound tables and written back, and blnInit
 * stays false until that finishes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM.Forms {
	/// <summary>
	/// KMセットアップソフトのモニタリング画面を表現するクラスです。<br />
	/// </summary>
	public partial class MonitoringForm : KMFormBase {
		#region Method

		#region 履歴トレンド用private関数

		/// <summary>
		/// 自動更新に切り替えた際にタイマー更新を開始します。
		/// また、次に更新する時間を算出し、タイマーに登録します。
		/// </summary>
		private void StartReflesh() {
			if (chkAutoReflesh.Checked) {

				// MONI_CYCLE is read in seconds here. ts turns the current time into seconds
				// counted from DateTime.MinValue, so remainder is how far the clock is past the
				// last multiple of the cycle.
				int cycle = Int32.Parse(Program.SettingData.KMNet.Tables["BASE"].Rows[0]["MONI_CYCLE"].ToString());
				DateTime now = DateTime.Now;
				TimeSpan ts = new TimeSpan(now.Ticks);
				// For a 60 s cycle at 10:00:42.300, remainder is 42 and nextTime is 18.
				// nextDateTime becomes 10:01:05.300, trimmed to 10:01:05.000, which gives an
				// interval of 22700 ms.
				int remainder = (int)(ts.TotalSeconds % cycle);
				int nextTime = cycle - remainder;

				DateTime nextDateTime = now.AddSeconds(nextTime + 5);
				// Dropping the milliseconds puts the target on a whole second.
				nextDateTime = nextDateTime.AddMilliseconds(nextDateTime.Millisecond * -1);
				int nextInterval = (int)(nextDateTime - now).TotalMilliseconds;
				// Near the start of a cycle the target lands a whole cycle out. At 10:01:02.300
				// with a 60 s cycle the interval is 62700 ms, so 60000 ms is taken off and the
				// timer fires after 2700 ms.
				if (nextInterval / 1000 >= cycle) { //次ｲﾝﾀｰﾊﾞﾙまで演算の遅れが出ている場合、取りこぼしてしまうので調整する
					nextInterval -= cycle * 1000;
				}
				// Keeps the interval positive before it is handed to the timer.
				if (nextInterval <= 0) {
					nextInterval = 10;
				}

				// This is the same target-time and state pair that timMonitoring_Tick keeps for
				// the moment-value timer in flashNextTime and flashState.
				histricalNextTime = nextDateTime;
				histricalState = TimerUpdateState.CheckNextInterval;
				this.timHistricalTrendInterval.Interval = nextInterval;
				this.timHistricalTrendInterval.Start();
			}
		}

		/// <summary>
		/// 自動更新処理を機能停止し、手動更新に変更します。
		/// </summary>
		private void StopReflesh() {
			this.timHistricalTrendInterval.Stop();
		}

		/// <summary>
		/// スクロールバーを追加します。
		/// </summary>
		private void HistricalTrend_AddScrollBar() {

			// The scroll bar and scale view belong to the second chart area, ChartAreas[1], which
			// must exist before this is called.
			AxisScrollBar scrollbarX = crHistricalTrend.ChartAreas[1].AxisX.ScrollBar;
			scrollbarX.ButtonStyle = ScrollBarButtonStyles.SmallScroll;
			scrollbarX.IsPositionedInside = false;
			scrollbarX.BackColor = Color.White;
			scrollbarX.ButtonColor = Color.Silver;
			scrollbarX.LineColor = Color.Black;
			scrollbarX.Enabled = true;

			// The visible window is fixed at 240 minutes with zooming off, and each scroll-button
			// press moves it by 15 minutes.
			AxisScaleView scaleview = crHistricalTrend.ChartAreas[1].AxisX.ScaleView;
			scaleview.MinSizeType = DateTimeIntervalType.Minutes;
			scaleview.MinSize = 240;
			scaleview.SizeType = DateTimeIntervalType.Minutes;
			scaleview.Size = 240;
			scaleview.SmallScrollMinSize = 15;
			scaleview.SmallScrollMinSizeType = DateTimeIntervalType.Minutes;
			scaleview.SmallScrollSize = 15;
			scaleview.SmallScrollSizeType = DateTimeIntervalType.Minutes;
			scaleview.Zoomable = false;

			//グラフの描画開始位置（表示開始位置）を設定する
			if (dScrollpos.Date == dtpDate.Value.Date) {//同日の場合は、スクロールポジションを通常通り設定する
				scaleview.Position = dScrollpos.ToOADate();
			} else {//表示日時と保持している日時の日付が異なる場合はスクロールポジションの時間のみ設定する
				// OADate values count days, so the fraction left after subtracting the date is the
				// time of day. A saved 14:30 on another day becomes 14:30 on the date chosen in
				// dtpDate.
				scaleview.Position = dtpDate.Value.Date.ToOADate() + (dScrollpos.ToOADate() - dScrollpos.Date.ToOADate());
			}

			crHistricalTrend.Update();
		}

		/// <summary>
		/// グラフの大きさをウィンドウ全体の大きさに合わせる
		/// </summary>
		private void HistricalTrend_Resize() {
			// Skips sizing until the chart has its second area. The height stops 25 pixels above
			// the auto-refresh check box so the chart does not cover it.
			if (crHistricalTrend != null && crHistricalTrend.ChartAreas.Count > 1) {
				this.crHistricalTrend.Width = tpgHistricalTrend.Size.Width - 10;
				this.crHistricalTrend.Height = this.chkAutoReflesh.Location.Y - this.crHistricalTrend.Location.Y - 25;
				this.crHistricalTrend.Update();
			}
		}

		/// <summary>
		/// チャート表示開始時刻を保持する
		/// </summary>
		private void HistricalTrend_SaveScrollPosition() {

			// 縮尺表示ボックスが１つであることのチェック
			if (crHistricalTrend.ChartAreas.Count > 1) {
				// 表示時点の時刻位置がNaNの場合は保持している位置を変更しない
				if (!double.IsNaN(crHistricalTrend.ChartAreas[1].AxisX.ScaleView.Position)) {
					// With auto refresh on, this replaces the saved position with the computed
					// default; otherwise it keeps where the user has scrolled.
					Chart_CrossPotision(chkAutoReflesh.Checked);
				}
			} else {
				// Without a second chart area there is no view to read, so the default position
				// based on the current time is used.
				Chart_CrossPotision(true);
			}
		}

		/// <summary>
		/// 表示開始位置を保持
		/// </summary>
		/// <param name="bAuto">自動更新フラグ</param>
		private void Chart_CrossPotision(bool bAuto) {
			// Manual mode keeps the left edge of the current view. Auto mode picks a start so that
			// the current time falls inside the 240-minute window set in
			// HistricalTrend_AddScrollBar.
			if (!bAuto) {
				//表示されている時刻位置を格納する
				dScrollpos = DateTime.FromOADate(crHistricalTrend.ChartAreas[1].AxisX.ScaleView.Position);
			} else {
				// Up to 00:01 the window starts at 20:01 of the previous day, and after 23:30 at
				// 20:01 of today. After 03:30 it starts 210 minutes before now, so at 14:00 it
				// shows 10:30 to 14:30. Otherwise it starts at today's midnight.
				DateTime timNow = DateTime.Now;

				//現在時刻が深夜の場合、前日の20:01に設定する
				if (timNow.TimeOfDay <= TimeSpan.Parse("00:01")) {

                    // 対象データ算出
                    string sPos = timNow.Date.AddDays(-1).ToString().Replace("0:00:00", " 20:01:00");
                    // The text is built by replacing the midnight time in the culture-formatted
                    // date string. If the result cannot be parsed, dScrollpos keeps its previous
                    // value.
                    DateTime dPos;
                    if (DateTime.TryParse(sPos, out dPos)) {
                        dScrollpos = dPos;
                        return;
                    }
				//現在時刻が当日23:30以降の場合、当日の20:01に設定する
				} else if (timNow.TimeOfDay > TimeSpan.Parse("23:30")) {
                    // 対象データ算出
                    string sPos = timNow.Date.ToString().Replace("0:00:00", " 20:01:00");
                    DateTime dPos;
                    if (DateTime.TryParse(sPos, out dPos)) {
                        dScrollpos = dPos;
                        return;
                    }
				} else {
					//現在時刻が03:30より後の場合、210分前を表示する。
					if (timNow.TimeOfDay > TimeSpan.Parse("03:30")) {
						//２１０分前を設定する
						dScrollpos = timNow.AddMinutes(-210);
					} else {
						//当日０：０分
						dScrollpos = timNow.Date;
					}
				}
			}
		}

		/// <summary>
		/// 履歴トレンドタブの選択情報をMainFormへ設定します。
		/// </summary>
		private void SetHistricalTrendSettingInfo() {

			// SelectingInfo is read, changed and assigned back, so MainForm's setter receives the
			// updated selection.
			SelectCondition tSelectingInfo = ((MainForm)MdiParent).SelectingInfo;
			tSelectingInfo.Historical.MonitorType = this.rdoUnit.Checked;
			tSelectingInfo.Historical.UnitNo = cmbUnitNo.Text;
			tSelectingInfo.Historical.CircuitNo = cmbCircuitNo.Text;
			tSelectingInfo.Historical.GroupNo = cmbGroupNoHistrical.Text;
			DataRow measRow = ((DataRowView)cmbItem.SelectedItem).Row;
			// The measurement item comes from the No column of the selected cmbItem row, so
			// cmbItem must have a selection here.
			SelectCondition.MeasurementItemKind measurementItem = (SelectCondition.MeasurementItemKind)System.Enum.Parse(typeof(SelectCondition.MeasurementItemKind), measRow["No"].ToString());
			tSelectingInfo.Historical.MeasurementItem = measurementItem;
			((MainForm)MdiParent).SelectingInfo = tSelectingInfo;

		}

		/// <summary>
		/// 履歴トレンド対象ユニットを選択した時の処理
		/// </summary>
		/// <param name="isCircuitBind">回路選択コンボ再バインド有無</param>
		private void SelectHistricalTrendUnit(bool isCircuitBind) {

			// isCTUnit marks units whose lineup Type is "1" or "2"; only those units get the
			// circuit combo.
			bool isCTUnit = false;
			DataRow unit = ((DataRowView)cmbUnitNo.SelectedItem).Row;
			lblUnitName.Text = unit["Name"].ToString();
			ttipMonitoring.SetToolTip(this.lblUnitName, unit["Name"].ToString());

			int unitNo = 0;
			int.TryParse(unit["No"].ToString(), out unitNo);
			DataRow measRow;
            MeasItem eMeasItem;

			// UNIT_KIND's first row holds a type code per unit in column unitNo-1, so unit 1 reads
			// column 0. That code is matched against No in the lineup Data table to get Type and
			// Data_Id.
			DataRow unitRow = (Program.SettingData.KMInf.Tables["UNIT_KIND"].Rows[0] as DataRow);
            string type = unitRow[unitNo - 1].ToString();
			DataView unitView = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
			unitView.RowFilter = string.Format("{0}='{1}'", new object[] { "No", type });
			string datatype = unitView[0]["Type"].ToString();
			string dataId = unitView[0]["Data_Id"].ToString();
			if (datatype == "1" || datatype == "2") {
				isCTUnit = true;
			}
			// elecFlg is set only for Type "2" units that have a TerminalInfo row with
			// ElectricPower "1" for their Data_Id. Only these units get the voltage entry hidden.
			bool elecFlg = false;
			if (isCTUnit) {
				DataView lineupView = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["TerminalInfo"]);
				lineupView.RowFilter = string.Format("{0}='{1}'", new object[] { "Data_Id", dataId });
				foreach (DataRow modelRow in lineupView.ToTable().Rows) {
					if (modelRow["ElectricPower"].ToString() == "1" && datatype == "2") {
						elecFlg = true;
						break;
					}
				}
			}

			// Detaching the handler lets the filter and index changes below run without triggering
			// cmbItem_SelectedIndexChanged.
			this.cmbItem.SelectedIndexChanged -= new EventHandler(this.cmbItem_SelectedIndexChanged);
            if (elecFlg) {
                measRow = ((DataRowView)cmbItem.SelectedItem).Row;
                eMeasItem = (MeasItem)System.Enum.Parse(typeof(MeasItem), measRow["No"].ToString());
				// The filter removes the row whose display text is the voltage resource string,
				// and the rows after it move up by one. An item whose No is 3 goes from index 3 to
				// index 2, and a voltage or moment-power choice falls back to index 0.
				histricalMeasItem.RowFilter = string.Format("{0} <> '{1}'", new object[] { MONITORING_DATASOURCE_COLUMN_NAME_KEY, LanguageDefineStorage.GetInstance().GetResource(MONITORING_RESOURCEID_HISTRICAL_VOLTAGE).Value });
				if (eMeasItem == MeasItem.MomentPower || eMeasItem == MeasItem.Voltage) {
					cmbItem.SelectedIndex = 0;
				} else {
					cmbItem.SelectedIndex = (int)eMeasItem - 1;
				}
			} else {
				// Runs only when a voltage filter is active. The selected row is saved before the
				// filter is cleared, then reselected at the index equal to its No in the full
				// list.
				if (!string.IsNullOrEmpty(histricalMeasItem.RowFilter)) {
                    measRow = ((DataRowView)cmbItem.SelectedItem).Row;
                    eMeasItem = (MeasItem)System.Enum.Parse(typeof(MeasItem), measRow["No"].ToString());
					cmbItem.SelectedIndex = -1;
					histricalMeasItem.RowFilter = string.Empty;
					cmbItem.SelectedIndex = int.Parse(measRow["No"].ToString());
				}
			}
            // Reads back the final selection so that CurrentHistricalMeasItem matches cmbItem
            // after any reindexing.
            measRow = ((DataRowView)this.cmbItem.SelectedItem).Row;
            CurrentHistricalMeasItem = (MeasItem)System.Enum.Parse(typeof(MeasItem), measRow["No"].ToString());
			this.cmbItem.SelectedIndexChanged += new EventHandler(this.cmbItem_SelectedIndexChanged);

			// Non-CT units have no circuit, so nCurrentHistricalCircuit is reset to 0.
			// BindHistricalTrendCircuitNoCombo treats 0 as having no previous circuit to restore.
			if (isCircuitBind) {
				if (isCTUnit) {
					this.lblCircuitNo.Visible = true;
					this.cmbCircuitNo.Visible = true;
					this.lblInputTerminalName.Visible = true;
					BindHistricalTrendCircuitNoCombo();
				} else {
					this.lblCircuitNo.Visible = false;
					this.cmbCircuitNo.Visible = false;
					this.lblInputTerminalName.Visible = false;
					nCurrentHistricalCircuit = 0;
				}
			}
		}

		/// <summary>
		/// Rebinds cmbCircuitNo to the selected unit's effective CT terminals whose Use is "1". It
		/// selects the previously chosen circuit when it is still listed, otherwise the first row.
		/// </summary>
		private void BindHistricalTrendCircuitNoCombo() {

			DataRow unit = ((DataRowView)cmbUnitNo.SelectedItem).Row;
			int unitNo = int.Parse(unit["No"].ToString());
			DataTable terminalList = AppCommon.GetTerminalList(unitNo, AppCommon.TerminalKind.CT, AppCommon.TerminalExtractKind.Effective);
			DataRow[] terminalUse = terminalList.Select(string.Format("{0}='{1}'", new object[] { "Use", "1" }));

			DataTable circuit = new DataTable();
			circuit.Columns.Add(MONITORING_DATASOURCE_COLUMN_NAME_KEY, typeof(string));
			circuit.Columns.Add("Name", typeof(string));
			circuit.Columns.Add("No", typeof(int));
			foreach (DataRow useRw in terminalUse) {
				DataRow circuitRow = circuit.NewRow();
				// Circuit numbers are the zero-based terminal order plus one, so order 0 shows as
				// "01" and stores No 1.
				circuitRow[MONITORING_DATASOURCE_COLUMN_NAME_KEY] = string.Format("{0:D2}", int.Parse(useRw[ZCT_TERMINAL_INFO_COL_ORDER].ToString()) + 1);
				// A terminal without its own name shows the language resource named by its NoId.
				circuitRow["Name"] = string.IsNullOrEmpty(useRw["Name"].ToString()) ? LanguageDefineStorage.GetInstance().GetResource(useRw["NoId"].ToString()).Value : useRw["Name"].ToString();
				circuitRow["No"] = int.Parse(useRw[ZCT_TERMINAL_INFO_COL_ORDER].ToString()) + 1;
				circuit.Rows.Add(circuitRow);
			}

            this.cmbCircuitNo.SelectedIndexChanged -= new EventHandler(this.cmbCircuitNo_SelectedIndexChanged);
            // Items.Clear is used only while no DataSource is set; a bound combo is unbound first
            // by setting DataSource to null.
            if (this.cmbCircuitNo.DataSource == null) {
                this.cmbCircuitNo.Items.Clear();
            } else {
                this.cmbCircuitNo.DataSource = null;
            }
			this.cmbCircuitNo.DataSource = circuit;
			this.cmbCircuitNo.DisplayMember = MONITORING_DATASOURCE_COLUMN_NAME_KEY;
			// nCurrentHistricalCircuit holds the 1-based No of the last circuit. The loop counts
			// rows until it meets that No, so selIndex is that circuit's position in the new list.
			if (nCurrentHistricalCircuit > 0) {
				bool blnFind = false;
                int selIndex = 0;
				foreach (DataRow rw in circuit.Rows) {
					if (rw["No"].ToString() == nCurrentHistricalCircuit.ToString()) {
						blnFind = true;
						break;
                    }
                    selIndex++;
				}
				if (blnFind) {
                    this.cmbCircuitNo.SelectedIndex = selIndex;
				} else {
                    this.cmbCircuitNo.SelectedIndex = 0;
                }
			} else {
                this.cmbCircuitNo.SelectedIndex = 0;
            }
            // The selected row then sets nCurrentHistricalCircuit and the terminal name label, so
            // the stored circuit matches what is displayed.
            DataRow circuitRw = ((DataRowView)cmbCircuitNo.SelectedItem).Row;
            nCurrentHistricalCircuit = int.Parse(circuitRw["No"].ToString());
            this.lblInputTerminalName.Text = circuitRw["Name"].ToString();
			this.ttipMonitoring.SetToolTip(this.lblInputTerminalName, circuitRw["Name"].ToString());
            this.cmbCircuitNo.SelectedIndexChanged += new EventHandler(this.cmbCircuitNo_SelectedIndexChanged);

		}

		/// <summary>
		/// 履歴トレンド対象グループを選択した時の処理
		/// </summary>
		private void SelectHistricalTrendGroup() {

			// Applies the same measurement-item filtering as SelectHistricalTrendUnit, but decided
			// across all the units of the chosen group.
			DataRow group = ((DataRowView)cmbGroupNoHistrical.SelectedItem).Row;
			lblGroupNameHistrical.Text = group["Name"].ToString();
			ttipMonitoring.SetToolTip(this.lblGroupNameHistrical, group["Name"].ToString());

			int groupNo = 0;
			int.TryParse(group["No"].ToString(), out groupNo);
            string[] unitNosInGroup;

			DataRow groupRow = (Program.SettingData.KMInf.Tables["GROUPING"].Rows[0] as DataRow);
			// The GROUPING row holds one comma-separated list per group in column groupNo-1. The
			// first two characters of each entry give a unit number, so an entry starting "03" is
			// looked up in UNIT_KIND column 2.
			unitNosInGroup = groupRow[groupNo - 1].ToString().Split(new char[] { ',' });
			int countElecUnit = 0;
			for (int cnt = 0; cnt < unitNosInGroup.Length; cnt++) {
				if (unitNosInGroup[cnt].Length > 0) {
					string unitNo = unitNosInGroup[cnt].Substring(0, 2);

					DataRow unitRow = (Program.SettingData.KMInf.Tables["UNIT_KIND"].Rows[0] as DataRow);
					string type = unitRow[int.Parse(unitNo) - 1].ToString();

					DataView unitView = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
					unitView.RowFilter = string.Format("{0}='{1}'", new object[] { "No", type });
					string datatype = unitView[0]["Type"].ToString();
					string dataId = unitView[0]["Data_Id"].ToString();
					bool isElecUnit = false;
					if (datatype == "1" || datatype == "2") {
						isElecUnit = true;
					}
					if (isElecUnit) {
						DataView lineupView = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["TerminalInfo"]);
						lineupView.RowFilter = string.Format("{0}='{1}'", new object[] { "Data_Id", dataId });
						foreach (DataRow modelRow in lineupView.ToTable().Rows) {
							if (modelRow["ElectricPower"].ToString() == "1" && datatype == "2") {
								// The break makes each unit count at most once, however many of
								// its terminal rows report electric power.
								countElecUnit++;
								break;
							}
						}
					}
				}
			}

			this.cmbItem.SelectedIndexChanged -= new EventHandler(this.cmbItem_SelectedIndexChanged);
            // The voltage row is filtered out only when the count equals the number of
            // comma-separated entries. Otherwise any active filter is removed and the previous
            // item is restored at its full-list index.
            if (countElecUnit == unitNosInGroup.Length) {
				DataRow measRow = ((DataRowView)cmbItem.SelectedItem).Row;
                var measItem = (MeasItem)Enum.Parse(typeof(MeasItem), measRow["No"].ToString());
				histricalMeasItem.RowFilter = string.Format("{0} <> '{1}'", new object[] { MONITORING_DATASOURCE_COLUMN_NAME_KEY, LanguageDefineStorage.GetInstance().GetResource(MONITORING_RESOURCEID_HISTRICAL_VOLTAGE).Value });
                if (measItem == MeasItem.MomentPower || measItem == MeasItem.Voltage) {
					cmbItem.SelectedIndex = 0;
                } else {
                    cmbItem.SelectedIndex = (int)measItem - 1;
                }
            } else {
                if (!string.IsNullOrEmpty(histricalMeasItem.RowFilter)) {
                    DataRow measRow = ((DataRowView)cmbItem.SelectedItem).Row;
                    var measItem = (MeasItem)Enum.Parse(typeof(MeasItem), measRow["No"].ToString());
                    cmbItem.SelectedIndex = -1;
                    histricalMeasItem.RowFilter = string.Empty;
                    cmbItem.SelectedIndex = int.Parse(measRow["No"].ToString());
                }
            }
            DataRow measSelectedRow = ((DataRowView)this.cmbItem.SelectedItem).Row;
            CurrentHistricalMeasItem = (MeasItem)Enum.Parse(typeof(MeasItem), measSelectedRow["No"].ToString());
			this.cmbItem.SelectedIndexChanged += new EventHandler(this.cmbItem_SelectedIndexChanged);
		}

		/// <summary>
		/// 表示ボタン押下時、乗合計に応じたグラフ表示に切り替えます。
		/// </summary>
		private void ShowHistricalTrendChart() {
			try {
                // The timer is stopped first so no trend tick runs while the chart is rebuilt. An
                // exception before StartReflesh leaves the timer stopped.
                StopReflesh();

                // The chart fields take a snapshot of the current selections, so later combo
                // changes do not reach the chart until this runs again.
                nChartUnitNo = nCurrentHistricalUnit;
                nChartCircuitNo = nCurrentHistricalCircuit;
                nChartGroupNo = nCurrentHistricalGroup;
                ChartMeasItem = this.CurrentHistricalMeasItem;
                dtCharDate = dtpDate.Value;
                // The scroll position is saved from the chart as it stands, before InitChart and
                // UpdateChart redraw it.
                HistricalTrend_SaveScrollPosition();

                InitChart();

                UpdateChart();
                StartReflesh();
            } catch (Exception ex) {
                ExceptionHandling(ex);
            }
		}

		/// <summary>
		/// （表示中の）履歴トレンドチャートが計測ユニット連携か判定して取得する
		/// </summary>
		/// <returns>判定結果</returns>
		private bool IsHistricalMultiUnit() {
			bool multiFlg = false;
			// Returns false when no units are listed. Otherwise it applies the same Type "1" or
			// "2" test that SelectHistricalTrendUnit uses for isCTUnit.
			if (this.cmbUnitNo.Items.Count > 0) {
				DataRow unit = ((DataRowView)cmbUnitNo.SelectedItem).Row;
				int unitNo = 0;
				int.TryParse(unit["No"].ToString(), out unitNo);
				DataRow unitRow = (Program.SettingData.KMInf.Tables["UNIT_KIND"].Rows[0] as DataRow);
				string type = unitRow[unitNo - 1].ToString();
				DataView unitView = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
				unitView.RowFilter = string.Format("{0}='{1}'", new object[] { "No", type });
				string datatype = unitView[0]["Type"].ToString();
				if (datatype == "1" || datatype == "2") {
					multiFlg = true;
				}
			}
			return multiFlg;
		}


		#endregion

		/// <summary>
		/// 各画面でのマウスホイール入力をハンドリングする共通メソッドです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public override void Form_MouseWheel(object sender, MouseEventArgs e) {
			// Wheel deltas smaller than one 120-unit notch are ignored and are not passed on to
			// the base handler.
			if (Math.Abs(e.Delta) < 120) {
                return;
            }
			Control targetFrame = null;
			switch (this.tabMonitoring.SelectedIndex) {
				// Only the moment-value tab has a frame to scroll here; on the other tabs only the
				// base handler runs.
				case 0:
					targetFrame = this.pnlFrameBase;
					break;
				case 1:
					break;
				case 2:
					break;
			}
			if (targetFrame != null) {
				// The computed offset becomes the panel's vertical AutoScrollPosition, with the
				// horizontal position set to 0.
				int targetOffset = AppCommon.CalcScrollOffset(targetFrame, e.Delta, -1);
				ScrollableControl targetScroll = targetFrame as ScrollableControl;
				targetScroll.AutoScrollPosition = new Point(0, targetOffset);
			}

            // 上流イベントの発行
            base.Form_MouseWheel(sender, e);
        }

		#endregion

		#region Event Handler

		/// <summary>
		/// 画面Load時の処理です。
		/// フォーム全体の初期化処理は、OnPresentDropdownChange()で行います。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MonitoringForm_Load(object sender, EventArgs e) {

			try {
                // blnInit stays false while loading, so cmbGroupNoFlash_SelectedIndexChanged does
                // not write to SelectingInfo. If loading throws, blnInit is never set back to
                // true.
                this.blnInit = false;

                //ユーザ描画の制御線が見えないビジュアル的な問題の対応
                SetStyle(ControlStyles.ResizeRedraw, true);
                //ちらつき抑制
                this.DoubleBuffered = true;

				//アラームの情報を破棄する。
				AlertStop(true);

				//瞬時表示テーブルの作成
				InitdtMomentWorkTable();

				//更新周期を取得（単位s）
				int cycle = Int32.Parse((string)Program.SettingData.KMNet.Tables["BASE"].Rows[0]["MONI_CYCLE"]) * 1000;
				// MONI_CYCLE is in seconds, and both timers start with the cycle in milliseconds;
				// for example, 60 becomes 60000.
				timFlashInterval.Interval = cycle;
				timHistricalTrendInterval.Interval = cycle;

				//前回選択状態に戻す
				LoadSelectStatus();

				//初期表示は瞬時表示タブ
				this.tabMonitoring.SelectedIndex = 0;

				InitForm();
				ActivateFlashTab(ref bInitActiveFlash);
				// Setting Text selects the saved moment-value group when the combo lists it.
				if (((MainForm)this.MdiParent).SelectingInfo.MomentValue.GroupNo != null) {
					cmbGroupNoFlash.Text = ((MainForm)this.MdiParent).SelectingInfo.MomentValue.GroupNo.ToString();
				}
				if (((MainForm)this.MdiParent).SelectingInfo.Historical.UnitNo != null) {

					// bInitActiveHistrical is cleared while the historical selections are restored
					// and set back to its saved value at the end.
					bool wasInitActiveHist = bInitActiveHistrical;
					bInitActiveHistrical = false;

					//対象項目とユニット
					this.cmbItem.SelectedIndexChanged -= new EventHandler(this.cmbItem_SelectedIndexChanged);
                    // Saved items map to combo positions that depend on whether the voltage filter
                    // is active. Without the filter Current is index 2; with it Current is index 1
                    // and Voltage falls back to index 0.
                    switch (((MainForm)this.MdiParent).SelectingInfo.Historical.MeasurementItem) {
                        case SelectCondition.MeasurementItemKind.MomentPower:
                            this.cmbItem.SelectedIndex = 0;
                            break;
                        case SelectCondition.MeasurementItemKind.Voltage:
                            this.cmbItem.SelectedIndex = string.IsNullOrEmpty(this.histricalMeasItem.RowFilter) ? 1 : 0;
                            break;
                        case SelectCondition.MeasurementItemKind.Current:
                            this.cmbItem.SelectedIndex = string.IsNullOrEmpty(this.histricalMeasItem.RowFilter) ? 2 : 1;
                            break;
                        case SelectCondition.MeasurementItemKind.Invalidity:
                            this.cmbItem.SelectedIndex = string.IsNullOrEmpty(this.histricalMeasItem.RowFilter) ? 3 : 2;
                            break;
                        case SelectCondition.MeasurementItemKind.MomentForce:
                            this.cmbItem.SelectedIndex = string.IsNullOrEmpty(this.histricalMeasItem.RowFilter) ? 4 : 3;
                            break;
                    }
                    DataRow measSelectedRow = ((DataRowView)this.cmbItem.SelectedItem).Row;
                    CurrentHistricalMeasItem = 
                        (MeasItem)Enum.Parse(typeof(MeasItem), measSelectedRow["No"].ToString());
					this.cmbItem.SelectedIndexChanged += new EventHandler(this.cmbItem_SelectedIndexChanged);
					this.cmbUnitNo.SelectedIndexChanged -= new EventHandler(this.cmbUnitNo_SelectedIndexChanged);
					// The saved unit number is matched against the display column. When it is
					// missing, the first unit is chosen.
					DataTable unitDt = cmbUnitNo.DataSource as DataTable;
					bool blnFind = false;
					foreach (DataRow rw in unitDt.Rows) {
						if (rw[MONITORING_DATASOURCE_COLUMN_NAME_KEY].ToString() == ((MainForm)this.MdiParent).SelectingInfo.Historical.UnitNo.ToString()) {
							blnFind = true;
							break;
						}
					}
					if (blnFind) {
						cmbUnitNo.Text = ((MainForm)this.MdiParent).SelectingInfo.Historical.UnitNo.ToString();
					} else if (cmbUnitNo.Items.Count > 0) {
						cmbUnitNo.SelectedIndex = 0;
					}
					if (cmbUnitNo.Items.Count > 0) {
						DataRow unit = ((DataRowView)cmbUnitNo.SelectedItem).Row;
						// The cast requires the No column of the bound unit table to be typed int.
						nCurrentHistricalUnit = (int)unit["No"];
						lblUnitName.Text = (string)unit["Name"];
						cmbUnitNo.SelectedIndexChanged += new EventHandler(this.cmbUnitNo_SelectedIndexChanged);
						SelectHistricalTrendUnit(true);
					} else {
						cmbUnitNo.SelectedIndexChanged += new EventHandler(this.cmbUnitNo_SelectedIndexChanged);
					}

					// The saved circuit is restored only for units with circuits. cmbCircuitNo's
					// table is the one BindHistricalTrendCircuitNoCombo bound during
					// SelectHistricalTrendUnit(true).
					if (IsHistricalMultiUnit()) {
						//回路番号
						cmbCircuitNo.SelectedIndexChanged -= new EventHandler(this.cmbCircuitNo_SelectedIndexChanged);
						DataTable circuitDt = cmbCircuitNo.DataSource as DataTable;
						blnFind = false;
						foreach (DataRow rw in circuitDt.Rows) {
							if (rw[MONITORING_DATASOURCE_COLUMN_NAME_KEY].ToString() == ((MainForm)this.MdiParent).SelectingInfo.Historical.CircuitNo.ToString()) {
								blnFind = true;
								break;
							}
						}
						if (blnFind) {
							cmbCircuitNo.Text = ((MainForm)this.MdiParent).SelectingInfo.Historical.CircuitNo.ToString();
						} else if (cmbCircuitNo.Visible && cmbCircuitNo.Items.Count > 0) {
							cmbCircuitNo.SelectedIndex = 0;
						}
						if (cmbCircuitNo.Items.Count > 0) {
							DataRow circuit = ((DataRowView)cmbCircuitNo.SelectedItem).Row;
							nCurrentHistricalCircuit = (int)circuit["No"];
							lblInputTerminalName.Text = (string)circuit["Name"];
						}
						cmbCircuitNo.SelectedIndexChanged += new EventHandler(this.cmbCircuitNo_SelectedIndexChanged);
					}

					this.cmbGroupNoHistrical.SelectedIndexChanged -= new EventHandler(this.cmbGroupNoHistrical_SelectedIndexChanged);
					DataTable groupDt = cmbGroupNoHistrical.DataSource as DataTable;
					blnFind = false;
					foreach (DataRow rw in groupDt.Rows) {
						if (rw[MONITORING_DATASOURCE_COLUMN_NAME_KEY].ToString() == ((MainForm)this.MdiParent).SelectingInfo.Historical.GroupNo.ToString()) {
							blnFind = true;
							break;
						}
					}
					if (blnFind) {
						cmbGroupNoHistrical.Text = ((MainForm)this.MdiParent).SelectingInfo.Historical.GroupNo.ToString();
					} else if (cmbGroupNoHistrical.Items.Count > 0) {
						cmbGroupNoHistrical.SelectedIndex = 0;
					}
					if (cmbGroupNoHistrical.Items.Count > 0) {
						// A MonitorType of false means group mode was saved. The group controls
						// replace the unit and circuit controls, and rdoGroup is checked with both
						// radio handlers detached so no mode-switch handler runs.
						if (!((MainForm)this.MdiParent).SelectingInfo.Historical.MonitorType) {
							SelectHistricalTrendGroup();
							lblUnitNo.Visible = false;
							cmbUnitNo.Visible = false;
							lblUnitName.Visible = false;
							lblCircuitNo.Visible = false;
							cmbCircuitNo.Visible = false;
							lblInputTerminalName.Visible = false;
							lblGroupNoHistrical.Visible = true;
							cmbGroupNoHistrical.Visible = true;
							lblGroupNameHistrical.Visible = true;
							rdoUnit.CheckedChanged -= new EventHandler(this.rdoUnit_CheckedChanged);
							rdoGroup.CheckedChanged -= new EventHandler(this.rdoGroup_CheckedChanged);
							rdoGroup.Checked = true;
							rdoUnit.CheckedChanged += new EventHandler(this.rdoUnit_CheckedChanged);
							rdoGroup.CheckedChanged += new EventHandler(this.rdoGroup_CheckedChanged);
						}
						DataRow group = ((DataRowView)cmbGroupNoHistrical.SelectedItem).Row;
						lblGroupNameHistrical.Text = (string)group["Name"];
						nCurrentHistricalGroup = (int)group["No"];
					}
					cmbGroupNoHistrical.SelectedIndexChanged += new EventHandler(this.cmbGroupNoHistrical_SelectedIndexChanged);
					// Writes the restored, possibly corrected selections back to SelectingInfo.
					SetHistricalTrendSettingInfo();
					bInitActiveHistrical = wasInitActiveHist;
				}
                this.blnInit = true;
			} catch (Exception ex) {
				ExceptionHandling(ex);
			}
        }

		/// <summary>
		/// タブ切替時処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tabMonitoring_SelectedIndexChanged(object sender, EventArgs e) {
			try {
				// The moment-value and trend tabs are activated through their own init flags. The
				// alarm tab calls AlertStop(false), unlike the AlertStop(true) used on load,
				// before setting up the short graph.
				switch (this.tabMonitoring.SelectedIndex) {
					//瞬時値表示
					case 0:
						ActivateFlashTab(ref bInitActiveFlash);
						break;
					//履歴トレンド
					case 1:
						ActivateHistricalTab(ref bInitActiveHistrical);
						break;
					//大電流警報
					case 2:
						//アラーム履歴は少しの猶予をもって停止する
						AlertStop(false);
						InitShortGraph();
						break;
				}
			} catch (Exception ex) {
				ExceptionHandling(ex);
			}
		}

		/// <summary>
		/// 瞬時表示のグループを変更したときの処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbGroupNoFlash_SelectedIndexChanged(object sender, EventArgs e) {

			try {
				// A null selection clears the group label and tooltip and stops there.
				if (this.cmbGroupNoFlash.SelectedItem == null) {
					lblGroupNameFlash.Text = "";
					ttipMonitoring.SetToolTip(this.lblGroupNameFlash, "");
					return;
				}
				DataRow group = ((DataRowView)cmbGroupNoFlash.SelectedItem).Row;
				lblGroupNameFlash.Text = (string)group["Name"];
				ttipMonitoring.SetToolTip(this.lblGroupNameFlash, (string)group["Name"]);

				// Refreshes the tab only when bInitActiveFlash is false and the group number
				// really changed. A local flag is passed by ref so that bInitActiveFlash itself is
				// not modified.
				if (bInitActiveFlash == false) {
					Int32 tmpNo = (Int32)group["No"];
					if (tmpNo != nCurrentFlashGroup) {
						nCurrentFlashGroup = tmpNo;
						var blnForceActivate = true;
						ActivateFlashTab(ref blnForceActivate);
					}
				}

				// Selections are saved to MainForm only after loading has finished.
				if (this.blnInit) {
					SelectCondition tSelectingInfo = ((MainForm)this.MdiParent).SelectingInfo;
					tSelectingInfo.MomentValue.GroupNo = this.cmbGroupNoFlash.Text;
					((MainForm)this.MdiParent).SelectingInfo = tSelectingInfo;
				}

			} catch (Exception ex) {
				ExceptionHandling(ex);
			}
		}

		/// <summary>
		/// 瞬時表示自動更新用<br />
		/// </summary>
		/// <param name="sender"><see cref="KMTimer"/></param>
		/// <param name="e"></param>
		private void timMonitoring_Tick(object sender, EventArgs e) {

			// Each tick advances one step. CheckNextInterval waits for flashNextTime, WaitRegComm
			// waits while measurement communication is processing, and Execute updates and
			// reschedules.
			switch (this.flashState) {
				case TimerUpdateState.CheckNextInterval:
					DateTime dtmNow = DateTime.Now;
					// A tick can come early, so the interval is reset to the time left. A
					// remainder under 1 ms truncates to 0 and is raised to 1.
					if (dtmNow < flashNextTime) {

						//次回更新時刻までの残り時間を設定する
						TimeSpan ts = (flashNextTime - dtmNow);
						int intTick = (int)ts.TotalMilliseconds;
						if (intTick == 0) {
							timFlashInterval.Interval = 1;
						} else {
							timFlashInterval.Interval = intTick;
						}
						return;
					} else {
						// Once the target time is reached, the next tick comes after 1000 ms in
						// WaitRegComm rather than updating at once.
						timFlashInterval.Interval = 1000;
						flashState = TimerUpdateState.WaitRegComm;
					}
					break;
				case TimerUpdateState.WaitRegComm:
					// Polls every 100 ms while the communication manager reports Processing. The
					// switch to Execute takes effect on the following tick.
					if (Program.CommManager.MeasureState == CommunicationConfig.ProcessState.Processing) {
						timFlashInterval.Interval = 100;
					} else {
						flashState = TimerUpdateState.Execute;
					}
					break;

				case TimerUpdateState.Execute:

					try {
						// UpdateMomentValue runs on every Execute tick, with a flag telling
						// whether the moment-value tab is shown. Alarms are checked only on that
						// tab, and alerts are restarted first if chkAlarm is unchecked.
						bool bCheck = (tabMonitoring.SelectedIndex == 0);

						UpdateMomentValue(bCheck);

						//瞬時表示タブのみ大電流警報を行う
						if (bCheck) {

							//大電流警報停止中にタブを切り替えている場合は大電流警報を開始
							if (!this.chkAlarm.Checked) {
								this.AlertStart(true);
							}

							//大電流警報を実施
							this.UpdateAlertStatus();
						}

					} catch (Exception ex) {
						ExceptionHandling(ex);

					} finally {
						//現在時刻＋更新周期＋５を求める
						int cycle = Int32.Parse(Program.SettingData.KMNet.Tables["BASE"].Rows[0]["MONI_CYCLE"].ToString());
						// Scheduling sits in finally so the next update is planned even when
						// updating throws. It uses the same five-seconds-past-the-cycle arithmetic
						// as StartReflesh.
						DateTime now = DateTime.Now;
						TimeSpan ts = new TimeSpan(now.Ticks);
						int remainder = (int)(ts.TotalSeconds % cycle);
						int nextTime = cycle - remainder;
						DateTime nextDateTime = now.AddSeconds(nextTime + 5);
						nextDateTime = nextDateTime.AddMilliseconds(nextDateTime.Millisecond * -1);
						int nextInterval = (int)(nextDateTime - now).TotalMilliseconds;
                        if (nextInterval / 1000 >= cycle) { //次ｲﾝﾀｰﾊﾞﾙまで演算の遅れが出ている場合、取りこぼしてしまうので調整する
                            nextInterval -= cycle * 1000;
                        }
						if (nextInterval <= 0) {
							nextInterval = 10;
						}

						flashNextTime = nextDateTime;
						flashState = TimerUpdateState.CheckNextInterval;
						timFlashInterval.Interval = nextInterval;
					}
					break;

			}
		}

		/// <summary>
		/// 結果表示エリアのスクロールを通知し、再描画する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void pnlFrameBase_Scroll(object sender, ScrollEventArgs e) {
			// Refreshes pnlFrame on each scroll of pnlFrameBase so its content is redrawn at the
			// new offset.
			this.pnlFrame.Refresh();
		}

		#endregion

	}
}
