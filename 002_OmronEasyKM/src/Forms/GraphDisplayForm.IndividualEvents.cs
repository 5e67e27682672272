/*
 * Event handlers for the graph form's individual-graph tab, plus page, date-step and screen-copy
 * handlers for its daily and monthly tabs. Most individual-tab handlers do four things: check
 * blnTabIndividual and blnIsProcessing, write the current choice into the parent MainForm's
 * SelectingInfo, rebuild the chart with SetChartIndividual, and pass its bool result (kept in
 * ChartData) to SetEnableControl. blnIsProcessing is shared by these handlers. While one handler
 * refreshes other combo boxes, any selection-change event raised meanwhile skips its own redraw.
 * The target date picker uses blnDtpTarget and DateDtpTarget so that changes made with the
 * calendar open redraw once, when it closes. Printing and copying both capture screen pixels with
 * CutScreen.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Omron.EasyKM.Library.Common.Controls;
using static Omron.EasyKM.Library.Common.Controls.KMChart;
using Omron.EasyKM.Library.Common.Utility;
using System.Data;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Forms;
using System.IO;

namespace Omron.EasyKM.Forms
{
	public partial class GraphDisplayForm : KMFormBase
	{
		private void cmbPlaceGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// タブか個別グラフの時は処理を行わない
				if (this.blnTabIndividual)
				{
					// Set before the combo refreshes below, so selection-change handlers they
					// trigger skip their redraw. It is cleared at the end of this block or in the
					// catch.
					blnIsProcessing = true;
					// When the group text is empty, only the unit reset is skipped; the rest of
					// the refresh still runs.
					if (cmbPlaceGroup.Text.Length != 0)
					{
						SetLineUnitUnSelectUnitDispKind();
					}

					SetControlVisible();
					SetBarComboBoxItems();

					// If nothing is selected, SelectedValue is null and ToString throws. The catch
					// then clears blnIsProcessing and reports the error.
					lblGroupName.Text = cmbPlaceGroup.SelectedValue.ToString();
					ttipGraphDisplay.SetToolTip(lblGroupName, cmbPlaceGroup.SelectedValue.ToString());

					// Takes the format string from the language resource and inserts the group
					// text, so the radio button label names the current group.
					rdoAccumulatePower.Text = String.Format(
						 LanguageDefineStorage.GetInstance().GetResource(RDO_ACCUMULATE_POWER_FORAMT_ID, "1").Value,
						 this.cmbPlaceGroup.Text);

					SetGroupUnitNo(this.cmbPlaceGroup.Text);

					// 保存
					SelectCondition saveCondition = ((MainForm)this.MdiParent).SelectingInfo;
					saveCondition.IndividualGraph.MeasurePlaceGroup = cmbPlaceGroup.Text;
					// The selected KMListItem's Value is parsed as an integer and cast to
					// BarChartType. A non-numeric value throws into the catch.
					saveCondition.IndividualGraph.BarGraph = (BarChartType)int.Parse(((KMListItem)cmbPower.SelectedItem).Value);
					((MainForm)this.MdiParent).SelectingInfo = saveCondition;

					// The bool from SetChartIndividual is kept in ChartData and drives the print,
					// CSV and copy buttons.
					this.ChartData = SetChartIndividual();
					SetEnableControl(ChartData);
					blnIsProcessing = false;
				}
			}
			catch(Exception ex)
			{
				blnIsProcessing = false;
				this.ExceptionHandling(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void dtpTarget_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				if (this.blnTabIndividual)
				{
					// blnDtpTarget is true while the calendar drop-down is open. Browsing dates
					// there does not redraw on every change. Edits made without the drop-down
					// redraw at once.
					if (!this.blnDtpTarget)
					{
						Cursor.Current = Cursors.WaitCursor;

						this.ChartData = SetChartIndividual();
						SetEnableControl(ChartData);

						Cursor.Current = Cursors.Default;
					}
				}
			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void dtpTarget_CloseUp(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// Redraws only if the drop-down was opened and the value differs from the one
				// noted on open. Example: opened on the 1st and closed on the 5th redraws; opened
				// and closed on the 1st does not.
				if (this.blnDtpTarget && this.DateDtpTarget != this.dtpTarget.Value)
				{
					Cursor.Current = Cursors.WaitCursor;

					this.ChartData = SetChartIndividual();
					SetEnableControl(ChartData);

					// Records the drawn date so the next close compares against it.
					this.DateDtpTarget = this.dtpTarget.Value;
					this.blnDtpTarget = false;

					Cursor.Current = Cursors.Default;
				}
			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				// Cleared even when nothing changed or the redraw failed, so later ValueChanged
				// events redraw again.
				this.blnDtpTarget = false;
			}
		}

		private void dtpTarget_DropDown(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// Notes the value at open time for the comparison in dtpTarget_CloseUp, and blocks
				// redraws from dtpTarget_ValueChanged until close.
				this.DateDtpTarget = this.dtpTarget.Value;
				this.blnDtpTarget = true;
			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void cmbUnitNameIndividual_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				DataTable unitKindTable = Program.SettingData.KMInf.Tables["UNIT_KIND"];
				DataTable lineUpTable = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];

				Cursor.Current = Cursors.WaitCursor;
				if (this.blnTabIndividual)
				{
					// タブか個別グラフの時は処理を行わない
					if (!this.blnIsProcessing)
					{
						blnIsProcessing = true;
						SetControlVisible();

						if (cmbUnitNameIndividual.Text.Length != 0)
						{
							// A Type column value of "0" fills the line combo. Any other value
							// fills the circuit combo, keyed by the unit number.
							if (((DataRowView)cmbUnitNameIndividual.SelectedItem)[COL_NAME_TYPE].ToString() == "0")
							{
								this.SetLineComboBoxItems();
							}
							else
							{
								// int.Parse of the unit text throws on non-numeric text, which
								// goes to the catch.
								this.SetCircuitComboBoxItems(int.Parse(cmbUnitNameIndividual.Text), false);
							}
						}

						lblUnitNameIndividual.Text = cmbUnitNameIndividual.SelectedValue.ToString();
						ttipGraphDisplay.SetToolTip(lblUnitNameIndividual, cmbUnitNameIndividual.SelectedValue.ToString());

						// 保存
						SelectCondition saveCondition = ((MainForm)this.MdiParent).SelectingInfo;
						saveCondition.IndividualGraph.LineUnitNo = cmbUnitNameIndividual.Text;
						saveCondition.IndividualGraph.EventNo = cmbEventNo.Text;
						saveCondition.IndividualGraph.LineGraph = (LineChartType)int.Parse(((KMListItem)cmbLine.SelectedItem).Value);
						((MainForm)this.MdiParent).SelectingInfo = saveCondition;

						this.ChartData = SetChartIndividual();
						SetEnableControl(ChartData);
					}
					else
					{
						// 保存
						SelectCondition saveCondition = ((MainForm)this.MdiParent).SelectingInfo;
						// Reached during another handler's refresh: the selection is saved but the
						// chart is not rebuilt here.
						saveCondition.IndividualGraph.LineUnitNo = cmbUnitNameIndividual.Text;
						saveCondition.IndividualGraph.EventNo = cmbEventNo.Text;
						saveCondition.IndividualGraph.LineGraph = (LineChartType)int.Parse(((KMListItem)cmbLine.SelectedItem).Value);

						((MainForm)this.MdiParent).SelectingInfo = saveCondition;
					}
					blnIsProcessing = false;
				}
			}
			catch(Exception ex)
			{
				blnIsProcessing = false;
				this.ExceptionHandling(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void cmbPower_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				if (this.blnTabIndividual)
				{
					// Unlike most handlers here, this one does not set blnIsProcessing itself; it
					// only steps aside while another refresh runs.
					if (!this.blnIsProcessing)
					{
						SetControlVisible();
						SelectCondition saveCondition = ((MainForm)this.MdiParent).SelectingInfo;
						saveCondition.IndividualGraph.BarGraph = (BarChartType)int.Parse(((KMListItem)cmbPower.SelectedItem).Value);
						((MainForm)this.MdiParent).SelectingInfo = saveCondition;

						this.ChartData = SetChartIndividual();
						SetEnableControl(ChartData);
					}
				}
			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void cmbLine_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				if (blnTabIndividual)
				{
					if (!this.blnIsProcessing)
					{
						// Guards the line or circuit combo refresh below against nested redraws.
						blnIsProcessing = true;
						SetControlVisible();
						SelectCondition saveCondition = ((MainForm)this.MdiParent).SelectingInfo;
						saveCondition.IndividualGraph.LineGraph = (LineChartType)int.Parse(((KMListItem)cmbLine.SelectedItem).Value);
						((MainForm)this.MdiParent).SelectingInfo = saveCondition;

						if (((DataRowView)cmbUnitNameIndividual.SelectedItem)[COL_NAME_TYPE].ToString() == "0")
						{
							this.SetLineComboBoxItems();
						}
						else
						{
							// Uses the saved unit number instead of the combo text. It relies on
							// cmbUnitNameIndividual_SelectedIndexChanged having stored LineUnitNo.
							this.SetCircuitComboBoxItems(int.Parse(saveCondition.IndividualGraph.LineUnitNo), false);
						}

						this.ChartData = SetChartIndividual();
						SetEnableControl(ChartData);

						blnIsProcessing = false;
					}
				}
			}
			catch (Exception ex)
			{
				blnIsProcessing = false;
				this.ExceptionHandling(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void btnReflesh_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// In daily mode the chart is rebuilt only when the target is today. The dates are
				// compared as short date strings in the current culture.
				if (this.rdoDaily.Checked)
				{
					if (dtpTarget.Value.ToShortDateString() == System.DateTime.Now.ToShortDateString())
					{
						this.ChartData = SetChartIndividual();
						SetEnableControl(ChartData);
					}
					else
					{
						// For a past day, and always in monthly mode, the refresh only calls
						// AppCommon.SetFileSavePeriod on the target control.
						AppCommon.SetFileSavePeriod(dtpTarget);
					}
				}
				else
				{
					AppCommon.SetFileSavePeriod(cmbTarget);
				}
			}
			catch (Exception ex)
			{
				blnIsProcessing = false;
				this.ExceptionHandling(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void chkAlarm_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// The mapping is inverted: checking the box sets Alarm to false, and unchecking
				// sets it to true.
				if (this.chkAlarm.Checked)
				{
					Program.AlertManager.Alarm = false;
				}
				else
				{
					Program.AlertManager.Alarm = true;
				}
			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void btnPrint_Click(object sender, EventArgs e)
			{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// 印刷サイズ取得
				Point ptStart = this.tpgIndividualGraph.Parent.PointToScreen(this.tpgIndividualGraph.Location);
				// The width comes from the tab page. The height is then replaced with the bottom
				// of the chart panel plus 2 pixels, so scrolled-out controls are not captured.
				Size sz = this.tpgIndividualGraph.Size;

				// スクロールを行うことによって、見えないところまで格納しないようにサイズを変更する。
				sz.Height = (pnlChartIndividual.Location.Y + pnlChartIndividual.Height) + 2;

				// 画像切り出し
				Bitmap bmp = this.CutScreen(ptStart, sz);

				// Cleared first so no earlier bitmap is printed along with this capture.
				ptrQueue.Clear();
				ptrQueue.Add(bmp);

				// 印刷ダイアログ
				var pd = new PrintDialog();
				pd.AllowPrintToFile = false;
				pd.AllowCurrentPage = true;
				pd.UseEXDialog = true;
				pd.AllowSomePages = true;
				pd.AllowSelection = false;
				var dr = pd.ShowDialog();
				if (dr == System.Windows.Forms.DialogResult.OK)
				{
					var doc = new System.Drawing.Printing.PrintDocument();
					// The document prints to the printer and settings picked in the dialog.
					doc.PrinterSettings = pd.PrinterSettings;
					doc.PrintPage += new PrintPageEventHandler(pd_PrintPage);
					var ppd = new PrintPreviewDialog();
					ppd.Document = doc;
					// Reset so pd_PrintPage starts from the first bitmap in the queue.
					ptrPage = 0;
					// The preview renders pages through pd_PrintPage. Printing from the preview
					// renders them again.
					ppd.ShowDialog();
				}
				// Runs whether the dialog was accepted or cancelled, so the captured bitmap is
				// always disposed and the queue emptied.
				foreach (Bitmap item in ptrQueue)
				{
					item.Dispose();
				}
				ptrQueue.Clear();
			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
			}
		private void pd_PrintPage(object sender, PrintPageEventArgs e)
		{
			// An empty queue yields one blank page and stops.
			if (ptrQueue.Count == 0)
			{
				e.HasMorePages = false;
				return;
			}

			// ptrPage indexes ptrQueue and advances once per page, so each bitmap fills one page
			// in queue order.
			Bitmap myimage = ptrQueue[ptrPage];
			ptrPage++;

			// 画像を描画する領域を決める
			Rectangle rect = e.MarginBounds;
			Rectangle rect2 = new Rectangle(rect.Top, e.MarginBounds.Left,
											e.MarginBounds.Width, e.MarginBounds.Height);

			// 用紙の縦横比に画像を合わせる
			if ((rect2.Width - myimage.Width < rect2.Height - myimage.Height))
			{
				// 画像の縦横比を維持したままで、指定する矩形の幅に合うサイズに変換
				var wari = ((double)rect2.Width / (double)myimage.Width);
				// The side with less slack is fitted and the other keeps the aspect ratio.
				// Example: area 700x1000, image 1000x500; slack is -300 vs 500, so the width is
				// fitted. The scale is 0.7 and the drawn size is 700x350.
				rect2.Height = (int)((double)myimage.Height * wari);
			}
			else
			{
				// 画像の縦横比を維持したままで、指定する矩形の高さに合うサイズに変換
				var wari = ((double)rect2.Height / (double)myimage.Height);
				rect2.Width = (int)((double)myimage.Width * wari);
			}

			// 画像をリサイズして印刷する
			e.Graphics.DrawImage(myimage, rect2, 0, 0, myimage.Width, myimage.Height, GraphicsUnit.Pixel);
			//印刷するページがなくなったときは、終了する
			if (ptrQueue.Count == ptrPage)
			{
				// Resetting to 0 after the last bitmap means a second rendering, such as printing
				// from the preview, starts from the first image again.
				e.HasMorePages = false;
				ptrPage = 0;
			}
			else
			{
				e.HasMorePages = true;
			}
		}

		private void btnCSVOutput_Click(object sender, EventArgs e)
				{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

			FileController.UnitKind unitKind;
			FileController.CycleKind aggregateCycle;
			DateTime target;
			int number;
			int circuit = 0;

			if (this.rdoDaily.Checked)
			{
				// DateTime.Parse reads the picker's text in the current culture.
				target = System.DateTime.Parse(dtpTarget.Text);

				if (this.rdoHourIndividual.Checked)
				{
					// 時間単位
					aggregateCycle = FileController.CycleKind.Hour1;
				}
				else if (this.rdoMinuteIndividual.Checked)
				{
					// 分単位
					aggregateCycle = FileController.CycleKind.Min30;
				}
				else
				{
					aggregateCycle = FileController.CycleKind.Regular;
				}
			}
			else
			{
				// 月指定がチェックされている場合
				target = System.DateTime.Parse(cmbTarget.Text);
					aggregateCycle = FileController.CycleKind.Day1;
				}
				// ユニットかグループか
				if (this.rdoUnit.Checked)
				{
					// 数値パース
					number = int.Parse(cmbPlaceUnit.Text);
					// In unit mode the circuit number is parsed only when cmbBarCircuit is
					// visible; otherwise it stays 0.
					unitKind = FileController.UnitKind.Unit;

					// 加えて系統の指定が必要
					if (this.cmbBarCircuit.Visible)
					{
						circuit = int.Parse(cmbBarCircuit.Text);
					}
			}
			else
				{
					// Group mode takes its number from the group combo and leaves circuit at 0.
					number = int.Parse(cmbPlaceGroup.Text);
					unitKind = FileController.UnitKind.Group;
			}


			// インスタンス取得
            FileController fileCtrlInstance = FileController.GetInstance(1);
            // This first instance, with an empty directory, only supplies the default file name
            // for the save dialog.
            AbstractFileReadWriter fileIO = fileCtrlInstance.GetOutDataFileInstance(unitKind, aggregateCycle, number, circuit, target, string.Empty);

			// 保存ダイアログ
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.FileName = fileIO.FilePath;
			dlg.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
			dlg.RestoreDirectory = true;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// ファイル再取得
                fileIO = fileCtrlInstance.GetOutDataFileInstance(unitKind, aggregateCycle, number, circuit, target, Path.GetDirectoryName(dlg.FileName));
				((CsvFileReadWriter)fileIO).FilePath = dlg.FileName;
				((CsvFileReadWriter)fileIO).ExistTitle = true;
				((CsvFileReadWriter)fileIO).UseTitleList = true;

				// 全データ取得＆出力
				var ds = new System.Data.DataSet();

				// チャート時と同じデータを作る。データテーブルのみを与えたいので直接は渡せない。
				DataTable dt = this.ChartProcessing();
				((CsvFileReadWriter)fileIO).TitleList = this.CSVHeader;
				// ChartProcessing builds the same table the chart uses. It is wrapped in a DataSet
				// because WriteAll takes one, and it overwrites any existing file.
				ds.Tables.Add(dt);
				((CsvFileReadWriter)fileIO).WriteAll(ds, CsvFileReadWriter.WriteMode.OverWrite);
				}
			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void SetEnableControl(bool ControlEnable)
		{
			try
			{
				// Print, CSV output and copy are switched together, so they are enabled only when
				// the last chart build returned true.
				Cursor.Current = Cursors.WaitCursor;
				// グラフの表示切り替えを制御
				this.btnPrint.Enabled = ControlEnable;
				this.btnCSVOutput.Enabled = ControlEnable;
				this.btnCopyIndividual.Enabled = ControlEnable;
			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void btnTaregetSet_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// Opens the Target screen, passing 1 when unit mode is checked and 2 otherwise.
				if (this.rdoUnit.Checked)
				{
					((MainForm)this.MdiParent).FormChange(MainForm.buttonIndex.Target, 1);
				}
				else
				{
					((MainForm)this.MdiParent).FormChange(MainForm.buttonIndex.Target, 2);
				}

			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// GraphDisplayForm_Shown
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void GraphDisplayForm_Shown(object sender, EventArgs e)
		{
		}

		private void HeaderMonthlyIndividual_Paint(object sender, PaintEventArgs e)
		{
		}

		private void btnCopyDaily_Click(object sender, EventArgs e)
		{
			Point ptStart = this.tpgDaily.Parent.PointToScreen(this.tpgDaily.Location);
			Size sz = this.tpgDaily.Size;
			// Crops the capture at the bottom of the daily chart panel. This handler has no
			// try/catch, unlike the individual-tab handlers.
			sz.Height = (pnlChartDailyBase.Location.Y + pnlChartDailyBase.Height);
			Clipboard.SetData(DataFormats.Bitmap, this.CutScreen(ptStart, sz));
		}

		private void btnCopyMonthly_Click(object sender, EventArgs e)
		{
			Point ptStart = this.tpgMonthly.Parent.PointToScreen(this.tpgMonthly.Location);
			Size sz = this.tpgMonthly.Size;
			// Same crop as the daily copy, using the monthly chart panel.
			sz.Height = (pnlChartMonthlyBase.Location.Y + pnlChartMonthlyBase.Height);
			Clipboard.SetData(DataFormats.Bitmap, this.CutScreen(ptStart, sz));
		}

		private void btnCopyIndividual_Click(object sender, EventArgs e)
		{
			Point ptStart = this.tpgIndividualGraph.Parent.PointToScreen(this.tpgIndividualGraph.Location);
			Size sz = this.tpgIndividualGraph.Size;
			// Uses the same capture area as btnPrint_Click, including the extra 2 pixels.
			sz.Height = (pnlChartIndividual.Location.Y + pnlChartIndividual.Height) + 2;
			Clipboard.SetData(DataFormats.Bitmap, this.CutScreen(ptStart, sz));
		}

		private Bitmap CutScreen(Point pt, Size sz)
		{
			// Copies the pixels currently on screen at pt, so any window covering that area is
			// captured too. The caller owns the returned bitmap; the print path disposes it after
			// preview.
			var bmp = new Bitmap(sz.Width, sz.Height);
			var g = Graphics.FromImage(bmp);
			g.CopyFromScreen(pt, new Point(0, 0), bmp.Size);
			g.Dispose();
			return bmp;
		}

		private void btnDateDailyPrev_Click(object sender, EventArgs e)
		{
			// 可能なら表示を一日ずらす
			DateTime minDt = this.dtpDailyDate.MinDate;
			// Steps back a day only if the result, compared by date, is not before MinDate.
			// Setting Value then triggers the picker's own change handling.
			if (minDt.Date <= this.dtpDailyDate.Value.AddDays(-1.0).Date)
			{
				this.dtpDailyDate.Value = this.dtpDailyDate.Value.AddDays(-1.0).Date;
			}
		}

		private void btnDateDailyNext_Click(object sender, EventArgs e)
		{
			// 可能なら表示を一日ずらす
			DateTime wk = this.dtpDailyDate.Value;
			DateTime next = wk.AddDays(1.0);
			// Steps forward only if the next date is not past MaxDate's date.
			if (next.Date <= this.dtpDailyDate.MaxDate.Date)
			{
				this.dtpDailyDate.Value = this.dtpDailyDate.Value.AddDays(1.0).Date;
			}
		}

		private void btnDateMonthlyPrev_Click(object sender, EventArgs e)
		{
			// 可能なら表示を一月ずらす
			if (this.cmbMonthly.SelectedIndex < (this.cmbMonthly.Items.Count - 1))
			{
				// Prev moves toward the end of the list and Next toward index 0. Both stop at the
				// ends instead of wrapping.
				this.cmbMonthly.SelectedIndex++;
			}
		}

		private void btnDateMonthlyNext_Click(object sender, EventArgs e)
		{
			// 可能なら表示を一月ずらす
			if (this.cmbMonthly.SelectedIndex > 0)
			{
				this.cmbMonthly.SelectedIndex--;
			}
		}

		private void btnDateIndividualPrev_Click(object sender, EventArgs e)
		{
			// 可能なら表示を一日ずらす
			if (this.rdoDaily.Checked)
			{
				DateTime minDt = this.dtpTarget.MinDate;
				// Daily mode steps the target picker by one day within MinDate. Monthly mode steps
				// the cmbTarget index the same way as the monthly tab buttons.
				if (minDt.Date <= this.dtpTarget.Value.AddDays(-1.0).Date)
				{
					this.dtpTarget.Value = this.dtpTarget.Value.AddDays(-1.0).Date;
				}
			}
			else
			{
				// 可能なら表示を一月ずらす
				if (this.cmbTarget.SelectedIndex < (this.cmbTarget.Items.Count - 1))
				{
					this.cmbTarget.SelectedIndex++;
				}
			}
		}

		private void btnDateIndividualNext_Click(object sender, EventArgs e)
		{
			// 可能なら表示を一日ずらす
			if (this.rdoDaily.Checked)
			{
				DateTime wk = this.dtpTarget.Value;
				DateTime next = wk.AddDays(1.0);
				if (next.Date <= this.dtpTarget.MaxDate)
				{
					this.dtpTarget.Value = this.dtpTarget.Value.AddDays(1.0).Date;
				}
			}
			else
			{
				// 可能なら表示を一月ずらす
				if (this.cmbTarget.SelectedIndex > 0)
				{
					this.cmbTarget.SelectedIndex--;
				}
			}
		}

		private void cmbPageNoDaily_DrawItem(object sender, DrawItemEventArgs e)
		{
			// An index of -1 means there is no item to draw, so nothing is painted.
			if (e.Index == -1)
			{
				return;
			}

			var com = (ComboBox)sender;
			Brush brush;
			string pageNoText;

			// A selected item uses the highlight text color. An unselected item whose Value is "1"
			// is drawn in red, and any other in black. In both cases a Value of "1" adds
			// PageAbnormalString.
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				brush = SystemBrushes.HighlightText;
				if (((KMListItem)com.Items[e.Index]).Value == "1")
				{
					// 異常ページなら異常ページの文字列追加
					pageNoText = String.Format(this.PageNoFormat, (e.Index + 1).ToString(), this.PageAbnormalString);
				}
				else
				{
					// The page number shown is index + 1. Example: index 2 puts "3" into
					// PageNoFormat, with an empty second argument.
					pageNoText = String.Format(this.PageNoFormat, (e.Index + 1).ToString(), String.Empty);
				}
			}
			else
			{
				if (((KMListItem)com.Items[e.Index]).Value == "1")
				{
					brush = Brushes.Red;
					pageNoText = String.Format(this.PageNoFormat, (e.Index + 1).ToString(), this.PageAbnormalString);
				}
				else
				{
					brush = Brushes.Black;
					pageNoText = String.Format(this.PageNoFormat, (e.Index + 1).ToString(), String.Empty);
				}
			}
			// Background first, then text, then focus rectangle; the text would be hidden if drawn
			// before the background.
			e.DrawBackground();
			e.Graphics.DrawString(pageNoText, e.Font, brush, e.Bounds.X, e.Bounds.Y);
			e.DrawFocusRectangle();
		}

		private void cmbPageNoMonthly_SelectedIndexChanged(object sender, EventArgs e)
		{
			// 処理がダブるとグラフが二重、三重に描かれるので回避する。。
			if (!this.blnTabMonthly)
			{
				return;
			}
			else
			{
				// The saved page number is the zero-based SelectedIndex as a string, not the
				// displayed page number.
				if (!this.blnIsProcessing)
				{
					// 選択ページを保存
					SelectCondition saveCondition = ((MainForm)this.MdiParent).SelectingInfo;
					saveCondition.MonthlyGraph.PageNo = cmbPageNoMonthly.SelectedIndex.ToString();
					((MainForm)this.MdiParent).SelectingInfo = saveCondition;
					// グラフ再描画
					SetChartMonthly();
				}
			}
		}

		private void cmbPageNoDaily_SelectedIndexChanged(object sender, EventArgs e)
		{
			// 処理がダブるとグラフが二重、三重に描かれるので回避する。。
			if (!this.blnTabDaily)
			{
				return;
			}
			else
			{
				// Same guard as the monthly page combo, so refreshes of the page list while
				// loading do not draw the daily chart again.
				if (!this.blnIsProcessing)
				{
					// 選択ページを保存
					SelectCondition saveCondition = ((MainForm)this.MdiParent).SelectingInfo;
					saveCondition.DailyGraph.PageNo = cmbPageNoDaily.SelectedIndex.ToString();
					((MainForm)this.MdiParent).SelectingInfo = saveCondition;
					// グラフ再描画
					SetChartDaily();
				}
			}
		}

		/// <summary>
		/// BarCircuitConboBoxの選択動作
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void cmbBarCircuit_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// タブか個別グラフの時は処理を行わない
				if (!this.blnTabIndividual)
				{
					return;
				}
				else
				{
					if (!this.blnIsProcessing)
					{
						// Set before SetBarComboBoxItems so events raised by that refresh skip
						// their own redraw.
						blnIsProcessing = true;
						SelectCondition saveCondition = ((MainForm)this.MdiParent).SelectingInfo;
						saveCondition.IndividualGraph.CircuitNo = cmbBarCircuit.Text;

						((MainForm)this.MdiParent).SelectingInfo = saveCondition;

						// グループの選択時メモ代用
						lblBarCircuitName.Text = cmbBarCircuit.SelectedValue.ToString();
						ttipGraphDisplay.SetToolTip(lblBarCircuitName, cmbBarCircuit.SelectedValue.ToString());

						SetBarComboBoxItems();

						//グラフ表示
						this.ChartData = SetChartIndividual();
						SetEnableControl(ChartData);
						blnIsProcessing = false;
					}
				}
			}
			catch (Exception ex)
			{
				blnIsProcessing = false;
				this.ExceptionHandling(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// cmbEventNo_SelectedIndexChanged
		/// </summary>
		/// <param name="sender">object</param>
		/// <param name="e">EventArgs</param>
		private void cmbEventNo_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// タブか個別グラフの時は処理を行わない
				if (!this.blnTabIndividual)
				{
					return;
				}
				else
				{
					if (!this.blnIsProcessing)
					{
						// 保存
						blnIsProcessing = true;
						SelectCondition saveCondition = ((MainForm)this.MdiParent).SelectingInfo;
						saveCondition.IndividualGraph.EventNo = cmbEventNo.Text;
						((MainForm)this.MdiParent).SelectingInfo = saveCondition;

						// グループの選択時メモ代用の文字列
						lblEventName.Text = cmbEventNo.SelectedValue.ToString();
						ttipGraphDisplay.SetToolTip(lblEventName, cmbEventNo.SelectedValue.ToString());

						SetLineComboBoxItems();

						this.ChartData = SetChartIndividual();
						SetEnableControl(ChartData);
						blnIsProcessing = false;
					}
				}
			}
			catch (Exception ex)
			{
				blnIsProcessing = false;
				this.ExceptionHandling(ex);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// ページ後始末(必須)
		/// </summary>
		/// <param name="disposing">disposing</param>
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on an explicit dispose, not during
			// finalization.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}
	}
}
