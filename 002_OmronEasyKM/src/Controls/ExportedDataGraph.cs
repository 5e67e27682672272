/*
 * Reads an exported comma-separated measurement file into a DataSet and draws it on a Windows
 * Forms chart: per-interval consumption as columns, its running total as a line, and for some
 * layouts three stacked state columns or instantaneous lines. The public LoadData opens the file.
 * The stream overload parses rows using the DataFileInfo given to the constructor, picking a
 * subkind by column count. InitGraph then sorts and reshapes the data and builds the series. Table
 * 0 of dsGraph holds the whole file, and any further tables hold one day each. The radio buttons
 * and the date and cycle combos redraw from the current table and raise the public events.
 */
using Omron.EasyKM.Library.Common.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Omron.EasyKM.Controls
{
	/// <summary>
	/// A UserControl built for one file layout, fixed at construction. Each LoadData call replaces
	/// dsGraph and rebuilds every series from it.
	/// </summary>
	public class ExportedDataGraph : UserControl
	{
		/// <summary>
		/// Event data for the column graph type that has just become checked;
		/// DoColumnTypeCheckedChanged creates it.
		/// </summary>
		public class ColumnTypeChangedEventArgs : EventArgs
		{
			private ExportedDataGraph.ColumnType ctColumnType;

			public ExportedDataGraph.ColumnType Type
			{
				get
				{
					return this.ctColumnType;
				}
			}

			public ColumnTypeChangedEventArgs(ExportedDataGraph.ColumnType Type)
			{
				this.ctColumnType = Type;
			}
		}

		/// <summary>
		/// Event data for the line graph type that has just become checked;
		/// DoLineTypeCheckedChanged creates it.
		/// </summary>
		public class LineTypeChangedEventArgs : EventArgs
		{
			private ExportedDataGraph.LineType ltLineType;

			public ExportedDataGraph.LineType Type
			{
				get
				{
					return this.ltLineType;
				}
			}

			public LineTypeChangedEventArgs(ExportedDataGraph.LineType Type)
			{
				this.ltLineType = Type;
			}
		}

		/// <summary>
		/// Event data raised from cmbCycle_SelectedIndexChanged, carrying IntervalMinutes after any
		/// resampling has finished.
		/// </summary>
		public class CycleMinutesChangedEventArgs : EventArgs
		{
			private int nCycleMinutes;

			public int CycleMinutes
			{
				get
				{
					return this.nCycleMinutes;
				}
			}

			/// <summary>
			/// The parameter named Type holds the minutes value, not a type.
			/// </summary>
			public CycleMinutesChangedEventArgs(int Type)
			{
				this.nCycleMinutes = Type;
			}
		}

		/// <summary>
		/// Event data carrying the TargetDate property's value, which is DateTime.MinValue when the
		/// date combo and DateList disagree in length.
		/// </summary>
		public class TargetDateChangedEventArgs : EventArgs
		{
			private DateTime dtTargetDate;

			public DateTime TargetDate
			{
				get
				{
					return this.dtTargetDate;
				}
			}

			public TargetDateChangedEventArgs(DateTime dtTarget)
			{
				this.dtTargetDate = dtTarget;
			}
		}

		/// <summary>
		/// None is what SetGraphSelector treats as "show no column selector", and
		/// ColumnType_SelectedChanged draws nothing for it.
		/// </summary>
		public enum ColumnType
		{
			IntegralPowerConsumption,
			ThreeStates,
			None
		}

		/// <summary>
		/// The order of these values matches the left-to-right order of the radio buttons in
		/// grpLineGraphChange. None hides the line selector.
		/// </summary>
		public enum LineType
		{
			AccumulationIntegralPowerConsumption,
			Voltage,
			Current,
			Electricity,
			InvalidPower,
			PowerFactor,
			None
		}

		/// <summary>
		/// The result of the public LoadData: OpenErr for any exception thrown while opening,
		/// parsing or building the graph, FormatErr when parsing or InitGraph returns false.
		/// </summary>
		public enum FileErrKind
		{
			None,
			OpenErr,
			FormatErr
		}

		public delegate void ColumnTypeChangedEventHandler(object sender, ExportedDataGraph.ColumnTypeChangedEventArgs e);

		public delegate void LineTypeChangedEventHandler(object sender, ExportedDataGraph.LineTypeChangedEventArgs e);

		public delegate void CycleMinutesChangedEventHandler(object sender, ExportedDataGraph.CycleMinutesChangedEventArgs e);

		public delegate void TargetDateChangedEventHandler(object sender, ExportedDataGraph.TargetDateChangedEventArgs e);

		/// <summary>
		/// Describes one file layout. Each array and list inside it is indexed by SubKindID, so all
		/// of them must have SubKindCount entries in the same subkind order.
		/// </summary>
		public struct DataFileInfo
		{
			/// <summary>
			/// Selects the kind-specific branches in InitGraph, SortData, InitDateCount,
			/// ReMakeData, CheckTimeSpan and AddThreeStates. The values 0 to 4 match the public
			/// FILE_ constants.
			/// </summary>
			public int KindID;

			/// <summary>
			/// The number of entries CheckColumns tries when matching a title row's field count.
			/// </summary>
			public int SubKindCount;

			/// <summary>
			/// For each subkind, the exact field count of the title row and of every data row that
			/// is kept. CheckColumns also uses it to pick the subkind, so the counts within one
			/// kind must differ.
			/// </summary>
			public int[] ListColumnCount;

			/// <summary>
			/// The DataTable column types for each subkind. String, DateTime and double fields are
			/// converted on load, and an empty field becomes DBNull.
			/// </summary>
			public List<Type[]> ListColumnTypesList;

			/// <summary>
			/// The consumption column for each subkind. It is bound to the column series and summed
			/// into the Accumulation column.
			/// </summary>
			public int[] ListIntegralColumn;

			/// <summary>
			/// When true, HeaderCount lines are read before the title row, and the same number of
			/// lines is discarded after every blank line in the data.
			/// </summary>
			public bool HasHeaderRow;

			public int HeaderCount;

			/// <summary>
			/// LoadData fails when this is false, because the title row names the table columns.
			/// </summary>
			public bool HasTitleRow;

			public bool HasDate;

			/// <summary>
			/// When true, column 1 holds a time of day that SortData merges into the date in column
			/// 0.
			/// </summary>
			public bool HasTime;

			/// <summary>
			/// A value above 1 turns on the horizontal scroll bar. The view width is then the chart
			/// width divided by this number, and ReMakeData appends a trailing row per table.
			/// </summary>
			public int GraphZoom;

			/// <summary>
			/// Per subkind: show the column selector (consumption or three states) or the line
			/// selector.
			/// </summary>
			public bool[] ListHasSomeColumn;

			public bool[] ListHasSomeLine;

			/// <summary>
			/// When true, the data is split into one table per calendar day, chosen with kmDate;
			/// otherwise the whole file is drawn as table 0.
			/// </summary>
			public bool CanSelectDate;
		}

		/// <summary>
		/// Names of the legend and chart area. Other members index ChartAreas with the literal
		/// "MainArea", so the name has to stay the same.
		/// </summary>
		private const string LegendName = "TopLegend";

		private const string AreaName = "MainArea";

		public const int FILE_KIND_UNKNOWN = -1;

		public const int FILE_KIND_KM100 = 0;

		public const int FILE_TYPE_5MIN = 1;

		public const int FILE_TYPE_1HOUR = 2;

		public const int FILE_TYPE_DAYLY = 3;

		public const int FILE_TYPE_MONTHLY = 4;

		/// <summary>
		/// Built on the first GetDataFileInfo call and reused afterwards.
		/// </summary>
		private static List<ExportedDataGraph.DataFileInfo> listDataInfo;

		private IContainer components;

		private Label lblHeader;

		private Panel pnlChart;

		private Panel pnlGraphSelector;

		private GroupBox grpLineGraphChange;

		private RadioButton rdoAccumulationIntegralPowerConsumption;

		private RadioButton rdoPowerFactor;

		private RadioButton rdoInvalidPower;

		private RadioButton rdoElectricity;

		private RadioButton rdoCurrent;

		private RadioButton rdoVoltage;

		private GroupBox grpColumnGraphChange;

		private RadioButton rdoIntegralPowerConsumption;

		private RadioButton rdoHML;

		private Panel pnlDateSelect;

		private Omron.EasyKM.Library.Common.Controls.KMButton btnDateNext;

		private Omron.EasyKM.Library.Common.Controls.KMButton btnDatePrev;

		private Label lblDate;

		private Omron.EasyKM.Library.Common.Controls.KMCombo kmDate;

		private Panel pnlCycle;

		private Label lblCycleMessage;

		private Omron.EasyKM.Library.Common.Controls.KMCombo cmbCycle;

		private Label lblCycle;

		private System.Windows.Forms.DataVisualization.Charting.Chart msChart;

		private Panel pnlHeader;

		/// <summary>
		/// Table 0 is the whole file. When dates can be selected, tables 1 to n hold one day each,
		/// in DateList order, so a day's table index is its kmDate index plus one.
		/// </summary>
		private DataSet dsGraph;

		/// <summary>
		/// Filled only for kind 0, with the sorted and differenced rows before resampling.
		/// MakeDailyTable rebuilds dsGraph from it for each interval, and it never receives the
		/// Accumulation column.
		/// </summary>
		private DataSet dsOrgGraph;

		private ExportedDataGraph.DataFileInfo dataFileInfo;

		/// <summary>
		/// Set by CheckColumns from the title row. It indexes every per-subkind array in
		/// dataFileInfo.
		/// </summary>
		private int SubKindID;

		/// <summary>
		/// Index of the string label column SortData appends; every series uses it as its X value.
		/// </summary>
		private int DateTimeID;

		/// <summary>
		/// Index of the running-total column ReMakeData appends to table 0; the day tables copy it
		/// at the same position.
		/// </summary>
		private int AccumulationID;

		/// <summary>
		/// Midnight dates that line up one to one with kmDate items. It stays null when the layout
		/// has no date selection.
		/// </summary>
		private DateTime[] DateList;

		/// <summary>
		/// The dsGraph table currently drawn: 0 without date selection, otherwise
		/// kmDate.SelectedIndex + 1.
		/// </summary>
		private int SelectedTable;

		private ExportedDataGraph.LineType ltSelectedLine;

		private ExportedDataGraph.ColumnType ctSelectedColumn;

		/// <summary>
		/// The resampling interval in minutes for kind 0. MakeDailyTable sets it and SetCycle
		/// passes it.
		/// </summary>
		private int IntervalMinutes;

		/// <summary>
		/// Backing fields for the public events. InitGraph also attaches this control's own redraw
		/// handlers to the column and line fields, so checking a radio button redraws the chart.
		/// </summary>
		private ExportedDataGraph.ColumnTypeChangedEventHandler columnTypeChangedHandler;

		private ExportedDataGraph.LineTypeChangedEventHandler lineTypeChangedHandler;

		private ExportedDataGraph.CycleMinutesChangedEventHandler cycleMinutesChangedHandler;

		private ExportedDataGraph.TargetDateChangedEventHandler targetDateChangedHandler;

		private System.Windows.Forms.DataVisualization.Charting.Chart Chart
		{
			get
			{
				return this.msChart;
			}
		}

		private ChartArea Area
		{
			get
			{
				return this.msChart.ChartAreas["MainArea"];
			}
		}

		/// <summary>
		/// These wrappers read and write the axes of the "MainArea" chart area directly.
		/// </summary>
		private double AreaIntervalX
		{
			get
			{
				return this.msChart.ChartAreas["MainArea"].AxisX.Interval;
			}
			set
			{
				this.msChart.ChartAreas["MainArea"].AxisX.Interval = value;
			}
		}

		private double AreaIntervalY
		{
			get
			{
				return this.msChart.ChartAreas["MainArea"].AxisY.Interval;
			}
			set
			{
				this.msChart.ChartAreas["MainArea"].AxisY.Interval = value;
			}
		}

		private string AreaTitleX
		{
			get
			{
				return this.msChart.ChartAreas["MainArea"].AxisX.Title;
			}
			set
			{
				this.msChart.ChartAreas["MainArea"].AxisX.Title = value;
			}
		}

		private string AreaTitleY1
		{
			get
			{
				return this.msChart.ChartAreas["MainArea"].AxisY.Title;
			}
			set
			{
				this.msChart.ChartAreas["MainArea"].AxisY.Title = value;
			}
		}

		private string AreaTitleY2
		{
			get
			{
				return this.msChart.ChartAreas["MainArea"].AxisY2.Title;
			}
			set
			{
				this.msChart.ChartAreas["MainArea"].AxisY2.Title = value;
			}
		}

		public ExportedDataGraph.LineType SelectedLine
		{
			get
			{
				return this.ltSelectedLine;
			}
		}

		public ExportedDataGraph.ColumnType SelectedColumn
		{
			get
			{
				return this.ctSelectedColumn;
			}
		}

		/// <summary>
		/// The setter maps minutes to a cmbCycle index. A value that is not listed becomes 5 at
		/// index 0; for example, 45 is stored as 5. IntervalMinutes is updated before
		/// SelectedIndex, so the combo handler finds no change and skips its own SetCycle, and
		/// SetCycle then runs once here. SetCycle rebuilds from dsOrgGraph, which only a loaded
		/// kind 0 file fills.
		/// </summary>
		public int CycleMinutes
		{
			get
			{
				return this.IntervalMinutes;
			}
			set
			{
				if (this.IntervalMinutes != value)
				{
					this.IntervalMinutes = value;
					switch (this.IntervalMinutes)
					{
					case 120:
						this.cmbCycle.SelectedIndex = 7;
						break;
					case 60:
						this.cmbCycle.SelectedIndex = 6;
						break;
					case 30:
						this.cmbCycle.SelectedIndex = 5;
						break;
					case 20:
						this.cmbCycle.SelectedIndex = 4;
						break;
					case 15:
						this.cmbCycle.SelectedIndex = 3;
						break;
					case 10:
						this.cmbCycle.SelectedIndex = 2;
						break;
					case 6:
						this.cmbCycle.SelectedIndex = 1;
						break;
					default:
						this.IntervalMinutes = 5;
						this.cmbCycle.SelectedIndex = 0;
						break;
					}
					this.SetCycle(this.IntervalMinutes);
				}
			}
		}

		/// <summary>
		/// The getter returns a date only while the combo and DateList have the same number of
		/// entries. The setter selects the first entry equal to the value, comparing the time part
		/// as well. Because DateList holds midnight dates, a value with a time of day matches
		/// nothing and leaves the selection unchanged.
		/// </summary>
		public DateTime TargetDate
		{
			get
			{
				DateTime result = DateTime.MinValue;
				if (this.kmDate.Items.Count > 0 && this.DateList != null && this.kmDate.Items.Count == this.DateList.Length)
				{
					result = this.DateList[this.kmDate.SelectedIndex];
				}
				return result;
			}
			set
			{
				if (this.kmDate.Items.Count > 0 && this.DateList != null && this.kmDate.Items.Count == this.DateList.Length)
				{
					for (int i = 0; i < this.kmDate.Items.Count; i++)
					{
						if (value == this.DateList[i])
						{
							this.kmDate.SelectedIndex = i;
							break;
						}
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The header, date, cycle and selector panels all start hidden; InitGraph
		/// and SetGraphSelector show them once data is loaded.
		/// </summary>
		private void InitializeComponent()
		{
			ChartArea chartArea1 = new ChartArea();
			Legend legend1 = new Legend();
			this.msChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.pnlHeader = new Panel();
			this.lblHeader = new Label();
			this.pnlDateSelect = new Panel();
			this.pnlCycle = new Panel();
			this.lblCycleMessage = new Label();
			this.cmbCycle = new Omron.EasyKM.Library.Common.Controls.KMCombo();
			this.lblCycle = new Label();
			this.kmDate = new Omron.EasyKM.Library.Common.Controls.KMCombo();
			this.btnDateNext = new Omron.EasyKM.Library.Common.Controls.KMButton();
			this.btnDatePrev = new Omron.EasyKM.Library.Common.Controls.KMButton();
			this.lblDate = new Label();
			this.pnlGraphSelector = new Panel();
			this.grpLineGraphChange = new GroupBox();
			this.rdoAccumulationIntegralPowerConsumption = new RadioButton();
			this.rdoPowerFactor = new RadioButton();
			this.rdoInvalidPower = new RadioButton();
			this.rdoElectricity = new RadioButton();
			this.rdoCurrent = new RadioButton();
			this.rdoVoltage = new RadioButton();
			this.grpColumnGraphChange = new GroupBox();
			this.rdoIntegralPowerConsumption = new RadioButton();
			this.rdoHML = new RadioButton();
			this.pnlChart = new Panel();
			((ISupportInitialize)this.msChart).BeginInit();
			this.pnlHeader.SuspendLayout();
			this.pnlDateSelect.SuspendLayout();
			this.pnlCycle.SuspendLayout();
			this.pnlGraphSelector.SuspendLayout();
			this.grpLineGraphChange.SuspendLayout();
			this.grpColumnGraphChange.SuspendLayout();
			this.pnlChart.SuspendLayout();
			this.SuspendLayout();
			this.msChart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			chartArea1.AxisX.MajorGrid.LineColor = Color.LightGray;
			chartArea1.AxisY.MajorGrid.LineColor = Color.LightGray;
			chartArea1.Name = "MainArea";
			this.msChart.ChartAreas.Add(chartArea1);
			legend1.Docking = Docking.Top;
			legend1.Name = "TopLegend";
			this.msChart.Legends.Add(legend1);
			this.msChart.Location = new Point(0, 0);
			this.msChart.Name = "msChart";
			this.msChart.Size = new Size(966, 393);
			this.msChart.TabIndex = 0;
			this.msChart.TabStop = false;
			this.pnlHeader.AutoSize = true;
			this.pnlHeader.Controls.Add(this.lblHeader);
			this.pnlHeader.Controls.Add(this.pnlDateSelect);
			this.pnlHeader.Controls.Add(this.pnlGraphSelector);
			this.pnlHeader.Dock = DockStyle.Top;
			this.pnlHeader.Location = new Point(0, 0);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new Size(966, 95);
			this.pnlHeader.TabIndex = 1;
			this.pnlHeader.Visible = false;
			this.lblHeader.AutoSize = true;
			this.lblHeader.Dock = DockStyle.Fill;
			this.lblHeader.Location = new Point(0, 83);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new Size(68, 12);
			this.lblHeader.TabIndex = 2;
			this.lblHeader.Text = "Header Text";
			this.lblHeader.Visible = false;
			this.pnlDateSelect.AutoSize = true;
			this.pnlDateSelect.Controls.Add(this.pnlCycle);
			this.pnlDateSelect.Controls.Add(this.kmDate);
			this.pnlDateSelect.Controls.Add(this.btnDateNext);
			this.pnlDateSelect.Controls.Add(this.btnDatePrev);
			this.pnlDateSelect.Controls.Add(this.lblDate);
			this.pnlDateSelect.Dock = DockStyle.Top;
			this.pnlDateSelect.Location = new Point(0, 48);
			this.pnlDateSelect.Name = "pnlDateSelect";
			this.pnlDateSelect.Size = new Size(966, 35);
			this.pnlDateSelect.TabIndex = 1;
			this.pnlDateSelect.Visible = false;
			this.pnlCycle.Controls.Add(this.lblCycleMessage);
			this.pnlCycle.Controls.Add(this.cmbCycle);
			this.pnlCycle.Controls.Add(this.lblCycle);
			this.pnlCycle.Location = new Point(344, 0);
			this.pnlCycle.Name = "pnlCycle";
			this.pnlCycle.Size = new Size(616, 32);
			this.pnlCycle.TabIndex = 4;
			this.pnlCycle.Visible = false;
			this.lblCycleMessage.Location = new Point(184, 4);
			this.lblCycleMessage.Name = "lblCycleMessage";
			this.lblCycleMessage.Size = new Size(416, 24);
			this.lblCycleMessage.TabIndex = 2;
			this.lblCycleMessage.Tag = "IDG30050";
			this.lblCycleMessage.Text = "選択したデータ保存周期と読み込むファイルの計測間隔が異なる場合は、正しく表示されないことがあります。";
			this.cmbCycle.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cmbCycle.FormattingEnabled = true;
			this.cmbCycle.KMSelectedValue = null;
			this.cmbCycle.Location = new Point(112, 0);
			this.cmbCycle.Name = "cmbCycle";
			this.cmbCycle.Size = new Size(64, 20);
			this.cmbCycle.TabIndex = 1;
			this.cmbCycle.Tag = "IDG30049";
			this.cmbCycle.SelectedIndexChanged += new EventHandler(this.cmbCycle_SelectedIndexChanged);
			this.lblCycle.Location = new Point(8, 4);
			this.lblCycle.Name = "lblCycle";
			this.lblCycle.Size = new Size(104, 12);
			this.lblCycle.TabIndex = 0;
			this.lblCycle.Tag = "IDG30048";
			this.lblCycle.Text = "データ保存周期";
			this.kmDate.DropDownStyle = ComboBoxStyle.DropDownList;
			this.kmDate.FormattingEnabled = true;
			this.kmDate.KMSelectedValue = null;
			this.kmDate.Location = new Point(192, 0);
			this.kmDate.Name = "kmDate";
			this.kmDate.Size = new Size(86, 20);
			this.kmDate.TabIndex = 2;
			this.kmDate.SelectedIndexChanged += new EventHandler(this.kmDate_SelectedIndexChanged);
			this.btnDateNext.Image = Properties.Resources.ArrowRight;
			this.btnDateNext.Location = new Point(279, 0);
			this.btnDateNext.Name = "btnDateNext";
			this.btnDateNext.Size = new Size(38, 19);
			this.btnDateNext.TabIndex = 3;
			this.btnDateNext.UseVisualStyleBackColor = true;
			this.btnDateNext.Click += new EventHandler(this.btnDateNext_Click);
			this.btnDatePrev.Image = Properties.Resources.ArrowLeft;
			this.btnDatePrev.Location = new Point(152, 0);
			this.btnDatePrev.Name = "btnDatePrev";
			this.btnDatePrev.Size = new Size(38, 19);
			this.btnDatePrev.TabIndex = 1;
			this.btnDatePrev.UseVisualStyleBackColor = true;
			this.btnDatePrev.Click += new EventHandler(this.btnDatePrev_Click);
			this.lblDate.Font = new Font("MS UI Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)128);
			this.lblDate.Location = new Point(7, 4);
			this.lblDate.Name = "lblDate";
			this.lblDate.Size = new Size(139, 12);
			this.lblDate.TabIndex = 0;
			this.lblDate.Tag = "IDG30028";
			this.lblDate.Text = "対象年月日($DayFormat)";
			this.pnlGraphSelector.Controls.Add(this.grpLineGraphChange);
			this.pnlGraphSelector.Controls.Add(this.grpColumnGraphChange);
			this.pnlGraphSelector.Dock = DockStyle.Top;
			this.pnlGraphSelector.Location = new Point(0, 0);
			this.pnlGraphSelector.Name = "pnlGraphSelector";
			this.pnlGraphSelector.Padding = new Padding(4);
			this.pnlGraphSelector.Size = new Size(966, 48);
			this.pnlGraphSelector.TabIndex = 0;
			this.pnlGraphSelector.Visible = false;
			this.grpLineGraphChange.Controls.Add(this.rdoAccumulationIntegralPowerConsumption);
			this.grpLineGraphChange.Controls.Add(this.rdoPowerFactor);
			this.grpLineGraphChange.Controls.Add(this.rdoInvalidPower);
			this.grpLineGraphChange.Controls.Add(this.rdoElectricity);
			this.grpLineGraphChange.Controls.Add(this.rdoCurrent);
			this.grpLineGraphChange.Controls.Add(this.rdoVoltage);
			this.grpLineGraphChange.Dock = DockStyle.Left;
			this.grpLineGraphChange.Location = new Point(260, 4);
			this.grpLineGraphChange.Name = "grpLineGraphChange";
			this.grpLineGraphChange.Size = new Size(688, 40);
			this.grpLineGraphChange.TabIndex = 1;
			this.grpLineGraphChange.TabStop = false;
			this.grpLineGraphChange.Tag = "IDG30009";
			this.grpLineGraphChange.Text = "折線グラフ表示切替";
			this.grpLineGraphChange.Visible = false;
			this.rdoAccumulationIntegralPowerConsumption.Checked = true;
			this.rdoAccumulationIntegralPowerConsumption.Location = new Point(8, 16);
			this.rdoAccumulationIntegralPowerConsumption.Name = "rdoAccumulationIntegralPowerConsumption";
			this.rdoAccumulationIntegralPowerConsumption.Size = new Size(112, 16);
			this.rdoAccumulationIntegralPowerConsumption.TabIndex = 0;
			this.rdoAccumulationIntegralPowerConsumption.TabStop = true;
			this.rdoAccumulationIntegralPowerConsumption.Tag = "IDG30010";
			this.rdoAccumulationIntegralPowerConsumption.Text = "累積積算";
			this.rdoAccumulationIntegralPowerConsumption.UseVisualStyleBackColor = true;
			this.rdoAccumulationIntegralPowerConsumption.CheckedChanged += new EventHandler(this.rdoAccumulationIntegralPowerConsumption_CheckedChanged);
			this.rdoPowerFactor.Location = new Point(568, 16);
			this.rdoPowerFactor.Name = "rdoPowerFactor";
			this.rdoPowerFactor.Size = new Size(112, 16);
			this.rdoPowerFactor.TabIndex = 5;
			this.rdoPowerFactor.Tag = "IDG30015";
			this.rdoPowerFactor.Text = "力率";
			this.rdoPowerFactor.UseVisualStyleBackColor = true;
			this.rdoPowerFactor.CheckedChanged += new EventHandler(this.rdoPowerFactor_CheckedChanged);
			this.rdoInvalidPower.Location = new Point(456, 16);
			this.rdoInvalidPower.Name = "rdoInvalidPower";
			this.rdoInvalidPower.Size = new Size(112, 16);
			this.rdoInvalidPower.TabIndex = 4;
			this.rdoInvalidPower.Tag = "IDG30014";
			this.rdoInvalidPower.Text = "無効電力";
			this.rdoInvalidPower.UseVisualStyleBackColor = true;
			this.rdoInvalidPower.CheckedChanged += new EventHandler(this.rdoInvalidPower_CheckedChanged);
			this.rdoElectricity.Location = new Point(344, 16);
			this.rdoElectricity.Name = "rdoElectricity";
			this.rdoElectricity.Size = new Size(112, 16);
			this.rdoElectricity.TabIndex = 3;
			this.rdoElectricity.Tag = "IDG30013";
			this.rdoElectricity.Text = "有効電力";
			this.rdoElectricity.UseVisualStyleBackColor = true;
			this.rdoElectricity.CheckedChanged += new EventHandler(this.rdoElectricity_CheckedChanged);
			this.rdoCurrent.Location = new Point(232, 16);
			this.rdoCurrent.Name = "rdoCurrent";
			this.rdoCurrent.Size = new Size(112, 16);
			this.rdoCurrent.TabIndex = 2;
			this.rdoCurrent.Tag = "IDG30012";
			this.rdoCurrent.Text = "電流";
			this.rdoCurrent.UseVisualStyleBackColor = true;
			this.rdoCurrent.CheckedChanged += new EventHandler(this.rdoCurrent_CheckedChanged);
			this.rdoVoltage.Location = new Point(120, 16);
			this.rdoVoltage.Name = "rdoVoltage";
			this.rdoVoltage.Size = new Size(112, 16);
			this.rdoVoltage.TabIndex = 1;
			this.rdoVoltage.Tag = "IDG30011";
			this.rdoVoltage.Text = "電圧";
			this.rdoVoltage.UseVisualStyleBackColor = true;
			this.rdoVoltage.CheckedChanged += new EventHandler(this.rdoVoltage_CheckedChanged);
			this.grpColumnGraphChange.Controls.Add(this.rdoIntegralPowerConsumption);
			this.grpColumnGraphChange.Controls.Add(this.rdoHML);
			this.grpColumnGraphChange.Dock = DockStyle.Left;
			this.grpColumnGraphChange.Location = new Point(4, 4);
			this.grpColumnGraphChange.Name = "grpColumnGraphChange";
			this.grpColumnGraphChange.Size = new Size(256, 40);
			this.grpColumnGraphChange.TabIndex = 0;
			this.grpColumnGraphChange.TabStop = false;
			this.grpColumnGraphChange.Tag = "IDG30016";
			this.grpColumnGraphChange.Text = "棒グラフ表示切替";
			this.grpColumnGraphChange.Visible = false;
			this.rdoIntegralPowerConsumption.Checked = true;
			this.rdoIntegralPowerConsumption.Location = new Point(8, 16);
			this.rdoIntegralPowerConsumption.Name = "rdoIntegralPowerConsumption";
			this.rdoIntegralPowerConsumption.Size = new Size(114, 16);
			this.rdoIntegralPowerConsumption.TabIndex = 0;
			this.rdoIntegralPowerConsumption.TabStop = true;
			this.rdoIntegralPowerConsumption.Tag = "IDG30017";
			this.rdoIntegralPowerConsumption.Text = "積算電力量";
			this.rdoIntegralPowerConsumption.UseVisualStyleBackColor = true;
			this.rdoIntegralPowerConsumption.CheckedChanged += new EventHandler(this.rdoIntegralPowerConsumption_CheckedChanged);
			this.rdoHML.Location = new Point(128, 16);
			this.rdoHML.Name = "rdoHML";
			this.rdoHML.Size = new Size(114, 16);
			this.rdoHML.TabIndex = 1;
			this.rdoHML.Tag = "IDG30018";
			this.rdoHML.Text = "3-STATE";
			this.rdoHML.UseVisualStyleBackColor = true;
			this.rdoHML.CheckedChanged += new EventHandler(this.rdoHML_CheckedChanged);
			this.pnlChart.AutoScroll = true;
			this.pnlChart.Controls.Add(this.msChart);
			this.pnlChart.Dock = DockStyle.Fill;
			this.pnlChart.Location = new Point(0, 95);
			this.pnlChart.Name = "pnlChart";
			this.pnlChart.Size = new Size(966, 393);
			this.pnlChart.TabIndex = 2;
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.pnlChart);
			this.Controls.Add(this.pnlHeader);
			this.Name = "ExportedDataGraph";
			this.Size = new Size(966, 488);
			((ISupportInitialize)this.msChart).EndInit();
			this.pnlHeader.ResumeLayout(false);
			this.pnlHeader.PerformLayout();
			this.pnlDateSelect.ResumeLayout(false);
			this.pnlCycle.ResumeLayout(false);
			this.pnlGraphSelector.ResumeLayout(false);
			this.grpLineGraphChange.ResumeLayout(false);
			this.grpColumnGraphChange.ResumeLayout(false);
			this.pnlChart.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Builds the five layouts on the first call. Each call returns a new array of struct
		/// copies, but the arrays and lists inside the copies are shared with the cache, so
		/// changing their elements affects later calls.
		/// </summary>
		public static ExportedDataGraph.DataFileInfo[] GetDataFileInfo()
		{
			if (ExportedDataGraph.listDataInfo == null)
			{
				ExportedDataGraph.listDataInfo = new List<ExportedDataGraph.DataFileInfo>();
				// Kind 0: a single subkind with 18 fields after four header lines. Column 14 holds
				// a cumulative reading that CalculateData turns into differences. Only the line
				// selector is offered, and days are selectable.
				ExportedDataGraph.DataFileInfo dataFileInfo = default(ExportedDataGraph.DataFileInfo);
				dataFileInfo.KindID = 0;
				dataFileInfo.SubKindCount = 1;
				dataFileInfo.ListColumnCount = new int[]
				{
					18
				};
				dataFileInfo.ListColumnTypesList = new List<Type[]>();
				dataFileInfo.ListIntegralColumn = new int[]
				{
					14
				};
				dataFileInfo.HasHeaderRow = true;
				dataFileInfo.HeaderCount = 4;
				dataFileInfo.HasTitleRow = true;
				dataFileInfo.HasDate = true;
				dataFileInfo.HasTime = true;
				dataFileInfo.GraphZoom = 12;
				// A new bool array is all false, so kind 0 never shows the column selector.
				bool[] kind0HasSomeColumn = new bool[1];
				dataFileInfo.ListHasSomeColumn = kind0HasSomeColumn;
				dataFileInfo.ListHasSomeLine = new bool[]
				{
					true
				};
				dataFileInfo.CanSelectDate = true;
				dataFileInfo.ListColumnTypesList.Add(new Type[]
				{
					typeof(DateTime),
					typeof(DateTime),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double)
				});
				ExportedDataGraph.listDataInfo.Add(dataFileInfo);
				// Kind 1: four subkinds told apart by 9, 13, 4 or 10 fields. Only the first two
				// offer the column selector, whose three-state columns 4 to 6 are double in both.
				dataFileInfo = default(ExportedDataGraph.DataFileInfo);
				dataFileInfo.KindID = 1;
				dataFileInfo.SubKindCount = 4;
				dataFileInfo.ListColumnCount = new int[]
				{
					9,
					13,
					4,
					10
				};
				dataFileInfo.ListColumnTypesList = new List<Type[]>();
				dataFileInfo.ListIntegralColumn = new int[]
				{
					7,
					7,
					2,
					4
				};
				dataFileInfo.HasHeaderRow = false;
				dataFileInfo.HeaderCount = 0;
				dataFileInfo.HasTitleRow = true;
				dataFileInfo.HasDate = true;
				dataFileInfo.HasTime = true;
				dataFileInfo.GraphZoom = 12;
				bool[] kind1HasSomeColumn = new bool[4];
				kind1HasSomeColumn[0] = true;
				kind1HasSomeColumn[1] = true;
				dataFileInfo.ListHasSomeColumn = kind1HasSomeColumn;
				bool[] kind1HasSomeLine = new bool[4];
				dataFileInfo.ListHasSomeLine = kind1HasSomeLine;
				dataFileInfo.CanSelectDate = true;
				dataFileInfo.ListColumnTypesList.Add(new Type[]
				{
					typeof(DateTime),
					typeof(DateTime),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double)
				});
				dataFileInfo.ListColumnTypesList.Add(new Type[]
				{
					typeof(DateTime),
					typeof(DateTime),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double)
				});
				dataFileInfo.ListColumnTypesList.Add(new Type[]
				{
					typeof(DateTime),
					typeof(DateTime),
					typeof(double),
					typeof(double)
				});
				dataFileInfo.ListColumnTypesList.Add(new Type[]
				{
					typeof(DateTime),
					typeof(DateTime),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double)
				});
				ExportedDataGraph.listDataInfo.Add(dataFileInfo);
				// Kind 2: two subkinds with 3 or 4 fields, no header lines and no scroll bar,
				// because GraphZoom is 0.
				dataFileInfo = default(ExportedDataGraph.DataFileInfo);
				dataFileInfo.KindID = 2;
				dataFileInfo.SubKindCount = 2;
				dataFileInfo.ListColumnCount = new int[]
				{
					3,
					4
				};
				dataFileInfo.ListColumnTypesList = new List<Type[]>();
				dataFileInfo.ListIntegralColumn = new int[]
				{
					2,
					3
				};
				dataFileInfo.HasHeaderRow = false;
				dataFileInfo.HeaderCount = 0;
				dataFileInfo.HasTitleRow = true;
				dataFileInfo.HasDate = true;
				dataFileInfo.HasTime = true;
				dataFileInfo.GraphZoom = 0;
				bool[] kind2HasSomeColumn = new bool[2];
				dataFileInfo.ListHasSomeColumn = kind2HasSomeColumn;
				bool[] kind2HasSomeLine = new bool[2];
				dataFileInfo.ListHasSomeLine = kind2HasSomeLine;
				dataFileInfo.CanSelectDate = true;
				dataFileInfo.ListColumnTypesList.Add(new Type[]
				{
					typeof(DateTime),
					typeof(DateTime),
					typeof(double)
				});
				dataFileInfo.ListColumnTypesList.Add(new Type[]
				{
					typeof(DateTime),
					typeof(DateTime),
					typeof(double),
					typeof(double)
				});
				ExportedDataGraph.listDataInfo.Add(dataFileInfo);
				// Kind 3: rows carry only a date, so labels are full formatted dates and the whole
				// file is one table. Only the 18-field subkind offers the column selector, and its
				// columns 6, 10 and 14 (used by AddThreeStates) are typed double.
				dataFileInfo = default(ExportedDataGraph.DataFileInfo);
				dataFileInfo.KindID = 3;
				dataFileInfo.SubKindCount = 3;
				dataFileInfo.ListColumnCount = new int[]
				{
					5,
					6,
					18
				};
				dataFileInfo.ListColumnTypesList = new List<Type[]>();
				dataFileInfo.ListIntegralColumn = new int[]
				{
					1,
					2,
					2
				};
				dataFileInfo.HasHeaderRow = false;
				dataFileInfo.HeaderCount = 0;
				dataFileInfo.HasTitleRow = true;
				dataFileInfo.HasDate = true;
				dataFileInfo.HasTime = false;
				dataFileInfo.GraphZoom = 0;
				bool[] kind3HasSomeColumn = new bool[3];
				kind3HasSomeColumn[2] = true;
				dataFileInfo.ListHasSomeColumn = kind3HasSomeColumn;
				bool[] kind3HasSomeLine = new bool[3];
				dataFileInfo.ListHasSomeLine = kind3HasSomeLine;
				dataFileInfo.CanSelectDate = false;
				dataFileInfo.ListColumnTypesList.Add(new Type[]
				{
					typeof(DateTime),
					typeof(double),
					typeof(string),
					typeof(double),
					typeof(double)
				});
				dataFileInfo.ListColumnTypesList.Add(new Type[]
				{
					typeof(DateTime),
					typeof(double),
					typeof(double),
					typeof(string),
					typeof(double),
					typeof(double)
				});
				dataFileInfo.ListColumnTypesList.Add(new Type[]
				{
					typeof(DateTime),
					typeof(double),
					typeof(double),
					typeof(string),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(string),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(string),
					typeof(double),
					typeof(double),
					typeof(double),
					typeof(string),
					typeof(double)
				});
				ExportedDataGraph.listDataInfo.Add(dataFileInfo);
				// Kind 4: date-only rows. SortData keeps one row per year and month, and
				// CheckTimeSpan requires at least 28 days between the first two rows.
				dataFileInfo = default(ExportedDataGraph.DataFileInfo);
				dataFileInfo.KindID = 4;
				dataFileInfo.SubKindCount = 2;
				dataFileInfo.ListColumnCount = new int[]
				{
					2,
					3
				};
				dataFileInfo.ListColumnTypesList = new List<Type[]>();
				dataFileInfo.ListIntegralColumn = new int[]
				{
					1,
					2
				};
				dataFileInfo.HasHeaderRow = false;
				dataFileInfo.HeaderCount = 0;
				dataFileInfo.HasTitleRow = true;
				dataFileInfo.HasDate = true;
				dataFileInfo.HasTime = false;
				dataFileInfo.GraphZoom = 0;
				bool[] kind4HasSomeColumn = new bool[2];
				dataFileInfo.ListHasSomeColumn = kind4HasSomeColumn;
				bool[] kind4HasSomeLine = new bool[2];
				dataFileInfo.ListHasSomeLine = kind4HasSomeLine;
				dataFileInfo.CanSelectDate = false;
				dataFileInfo.ListColumnTypesList.Add(new Type[]
				{
					typeof(DateTime),
					typeof(double)
				});
				dataFileInfo.ListColumnTypesList.Add(new Type[]
				{
					typeof(DateTime),
					typeof(double),
					typeof(double)
				});
				ExportedDataGraph.listDataInfo.Add(dataFileInfo);
			}
			// ToArray copies the list, so callers cannot add or remove cached layouts.
			return ExportedDataGraph.listDataInfo.ToArray();
		}

		/// <summary>
		/// The chart area is positioned in percent of the chart: 98 wide, starting 15 down from the
		/// top, above which SetTitle's 5-high title and the top-docked legend are drawn.
		/// </summary>
		public ExportedDataGraph(ExportedDataGraph.DataFileInfo info)
		{
			this.InitializeComponent();
			this.dataFileInfo = info;
			ChartArea chartArea = this.msChart.ChartAreas["MainArea"];
			chartArea.Position.Width = 98f;
			chartArea.Position.Height = 100f;
			chartArea.Position.X = 0f;
			chartArea.Position.Y = 15f;
		}

		/// <summary>
		/// Only layouts with GraphZoom above 1 get a scroll bar. The visible range is the chart
		/// width in pixels divided by GraphZoom, using integer division; for example, 966 / 12
		/// gives a view 80 axis units wide. Each button click moves 2 units, and Position 1 starts
		/// the view at the first point. Zooming stays off, so the view size is fixed.
		/// </summary>
		private void SetChartScroll()
		{
			ChartArea chartArea = this.msChart.ChartAreas["MainArea"];
			if (this.dataFileInfo.GraphZoom > 1)
			{
				AxisScrollBar scrollBar = chartArea.AxisX.ScrollBar;
				scrollBar.ButtonStyle = ScrollBarButtonStyles.SmallScroll;
				scrollBar.IsPositionedInside = false;
				scrollBar.BackColor = Color.White;
				scrollBar.ButtonColor = Color.Silver;
				scrollBar.LineColor = Color.Black;
				scrollBar.Enabled = true;
				AxisScaleView scaleView = chartArea.AxisX.ScaleView;
				scaleView.MinSizeType = DateTimeIntervalType.Auto;
				scaleView.MinSize = (double)(this.msChart.Width / this.dataFileInfo.GraphZoom);
				scaleView.SizeType = DateTimeIntervalType.Auto;
				scaleView.Size = (double)(this.msChart.Width / this.dataFileInfo.GraphZoom);
				scaleView.SmallScrollMinSize = 2.0;
				scaleView.SmallScrollMinSizeType = DateTimeIntervalType.Auto;
				scaleView.SmallScrollSize = 2.0;
				scaleView.SmallScrollSizeType = DateTimeIntervalType.Auto;
				scaleView.Zoomable = false;
				scaleView.Position = 1.0;
			}
		}

		/// <summary>
		/// NaN sizes make the view cover the whole axis. SetCycle uses this for intervals of 30
		/// minutes or more.
		/// </summary>
		private void EraseChartScroll()
		{
			ChartArea chartArea = this.msChart.ChartAreas["MainArea"];
			AxisScrollBar scrollBar = chartArea.AxisX.ScrollBar;
			scrollBar.ButtonStyle = ScrollBarButtonStyles.None;
			scrollBar.Enabled = false;
			AxisScaleView scaleView = chartArea.AxisX.ScaleView;
			scaleView.MinSizeType = DateTimeIntervalType.Auto;
			scaleView.MinSize = double.NaN;
			scaleView.Size = double.NaN;
			scaleView.Position = 1.0;
		}

		/// <summary>
		/// LoadData hides the chart while loading, so refreshing makes it visible again before
		/// repainting. SetGraphSelector calls this.
		/// </summary>
		public override void Refresh()
		{
			this.msChart.Show();
			base.Refresh();
		}

		/// <summary>
		/// The chart is hidden first and shown again only when the stream overload succeeds. Any
		/// exception, whether from opening the file or from parsing or building the graph, is
		/// caught here and reported as OpenErr.
		/// </summary>
		public ExportedDataGraph.FileErrKind LoadData(string path)
		{
			this.msChart.Visible = false;
			ExportedDataGraph.FileErrKind result = ExportedDataGraph.FileErrKind.None;
			try
			{
				using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
				{
					// A false result means the content did not match the layout, which is reported
					// as FormatErr.
					if (fileStream != null && !this.LoadData(fileStream))
					{
						result = ExportedDataGraph.FileErrKind.FormatErr;
					}
				}
			}
			catch
			{
				result = ExportedDataGraph.FileErrKind.OpenErr;
			}
			return result;
		}

		/// <summary>
		/// Reads UTF-8 lines in this order: the optional header block, then the title row, whose
		/// field count picks the subkind and names the columns, then the data rows. It returns
		/// false for a missing header line, an empty or unmatched title row, a layout without a
		/// title row, any field that fails to convert, or a rejection from InitGraph. Only after a
		/// successful InitGraph are the scroll bar set up and the chart shown.
		/// </summary>
		private bool LoadData(Stream file)
		{
			bool result;
			using (StreamReader streamReader = new StreamReader(file, Encoding.UTF8))
			{
				// A fresh DataSet each call drops everything from the previous load.
				this.dsGraph = new DataSet();
				DataTable dataTable = this.dsGraph.Tables.Add();
				string line;
				if (this.dataFileInfo.HasHeaderRow)
				{
					List<string> headerLines = new List<string>();
					for (int i = 0; i < this.dataFileInfo.HeaderCount; i++)
					{
						string headerLine = streamReader.ReadLine();
						if (headerLine == null)
						{
							result = false;
							return result;
						}
						headerLines.Add(headerLine);
						this.AnalysisHeaderRow(headerLines.ToArray());
					}
				}
				if (this.dataFileInfo.HasTitleRow)
				{
					line = streamReader.ReadLine();
					if (string.IsNullOrEmpty(line))
					{
						result = false;
						return result;
					}
					string[] titleFields = line.Split(',');
					if (!this.CheckColumns(titleFields))
					{
						result = false;
						return result;
					}
					// Column names come from the title fields. Two equal names make Columns.Add
					// throw, which the public LoadData reports as OpenErr.
					for (int j = 0; j < this.dataFileInfo.ListColumnCount[this.SubKindID]; j++)
					{
						dataTable.Columns.Add(titleFields[j], this.dataFileInfo.ListColumnTypesList[this.SubKindID][j]);
					}
				}
				else
				{
					result = false;
					return result;
				}
				// The loop ends when ReadLine returns null. A blank line returns an empty string
				// and does not end it.
				do
				{
					line = streamReader.ReadLine();
					if (!string.IsNullOrEmpty(line))
					{
						string[] fields = line.Split(',');
						// Rows whose field count differs from the subkind's count are skipped
						// without failing the load.
						if (fields.Length == this.dataFileInfo.ListColumnCount[this.SubKindID])
						{
							DataRow dataRow = dataTable.NewRow();
							try
							{
								for (int j = 0; j < this.dataFileInfo.ListColumnCount[this.SubKindID]; j++)
								{
									if (string.IsNullOrEmpty(fields[j]))
									{
										dataRow[j] = DBNull.Value;
									}
									else if (this.dataFileInfo.ListColumnTypesList[this.SubKindID][j] == typeof(string))
									{
										dataRow[j] = fields[j];
									}
									else if (this.dataFileInfo.ListColumnTypesList[this.SubKindID][j] == typeof(DateTime))
									{
										dataRow[j] = DateTime.Parse(fields[j]);
									}
									else if (this.dataFileInfo.ListColumnTypesList[this.SubKindID][j] == typeof(double))
									{
										dataRow[j] = Convert.ToDouble(fields[j]);
									}
									else if (this.dataFileInfo.ListColumnTypesList[this.SubKindID][j] == typeof(int))
									{
										dataRow[j] = Convert.ToInt32(fields[j]);
									}
									else
									{
										dataRow[j] = fields[j];
									}
								}
							}
							catch
							{
								result = false;
								return result;
							}
							dataTable.Rows.Add(dataRow);
						}
					}
					else if (this.dataFileInfo.HasHeaderRow)
					{
						// A blank line is treated as the start of another header block: the next
						// HeaderCount lines are discarded. The loop condition then tests the last
						// of them, so reaching end of file here also ends reading.
						for (int k = 0; k < this.dataFileInfo.HeaderCount; k++)
						{
							line = streamReader.ReadLine();
						}
					}
				}
				while (line != null);
			}
			// InitGraph runs after the reader is disposed; by then all rows are in dsGraph.
			if (!this.InitGraph())
			{
				result = false;
			}
			else
			{
				this.SetChartScroll();
				this.msChart.Visible = true;
				result = true;
			}
			return result;
		}

		/// <summary>
		/// The first subkind whose column count equals the field count wins, and SubKindID is set
		/// as a side effect. For example, a kind 1 title with 13 fields gives SubKindID 1. When
		/// nothing matches, SubKindID keeps its previous value.
		/// </summary>
		private bool CheckColumns(string[] Columns)
		{
			for (int i = 0; i < this.dataFileInfo.SubKindCount; i++)
			{
				if (Columns.Length == this.dataFileInfo.ListColumnCount[i])
				{
					this.SubKindID = i;
					return true;
				}
			}
			return false;
		}

		private void AnalysisHeaderRow(string[] Header)
		{
		}

		/// <summary>
		/// Replaces any earlier title with a single one spanning the full width and 5 percent of
		/// the height.
		/// </summary>
		private void SetTitle(string text)
		{
			this.msChart.Titles.Clear();
			Title title = new Title(text);
			title.Position.Width = 100f;
			title.Position.Height = 5f;
			this.msChart.Titles.Add(title);
		}

		/// <summary>
		/// PointWidth=1 makes each bar fill its whole category slot, and DrawingStyle=Cylinder
		/// gives the bars a rounded look.
		/// </summary>
		private Series AppendNewSeries_Column(string Name)
		{
			Series series = this.msChart.Series.Add(Name);
			series.ChartArea = "MainArea";
			series.ChartType = SeriesChartType.Column;
			series.CustomProperties = "DrawingStyle=Cylinder, PointWidth=1";
			return series;
		}

		/// <summary>
		/// Every caller in this control passes true, so line series always carry circle markers.
		/// </summary>
		private Series AppendNewSeries_Line(string Name, bool ShowMarker)
		{
			Series series = this.msChart.Series.Add(Name);
			series.ChartArea = "MainArea";
			series.ChartType = SeriesChartType.Line;
			if (ShowMarker)
			{
				series.MarkerStyle = MarkerStyle.Circle;
			}
			else
			{
				series.MarkerStyle = MarkerStyle.None;
			}
			series.CustomProperties = "DrawingStyle=Cylinder, PointWidth=1";
			return series;
		}

		private Series AppendNewSeries_StackedColumn(string Name)
		{
			Series series = this.msChart.Series.Add(Name);
			series.ChartArea = "MainArea";
			series.ChartType = SeriesChartType.StackedColumn;
			series.CustomProperties = "DrawingStyle=Cylinder, PointWidth=1";
			return series;
		}

		/// <summary>
		/// Kind 0: SortData without dummy rows, CalculateData turns readings into differences,
		/// InitDateCount lists the days, the result is kept in dsOrgGraph, and MakeDailyTable
		/// replaces dsGraph with a 5-minute grid. Other kinds: SortData inserts dummy rows and
		/// InitDateCount lists the days. Then, for every kind, ReMakeData adds running totals and
		/// day tables, and CheckTimeSpan can reject the file before any series is built.
		/// </summary>
		private bool InitGraph()
		{
			if (this.dataFileInfo.KindID == 0)
			{
				this.SortData(false);
				this.CalculateData();
				this.InitDateCount();
				this.dsOrgGraph = this.dsGraph;
				this.MakeDailyTable(5);
				this.pnlCycle.Visible = true;
				this.cmbCycle.SelectedIndex = 0;
			}
			else
			{
				this.SortData(true);
				this.InitDateCount();
			}
			this.ReMakeData();
			// A false result here makes LoadData return FormatErr and leaves the chart hidden.
			if (!this.CheckTimeSpan())
			{
				return false;
			}
			DataTable dataTable = this.dsGraph.Tables[this.SelectedTable];
			this.msChart.Series.Clear();
			// Each real row has a dummy neighbour with the same label, so an X interval of 2
			// labels one of every pair. Kind 3 puts its dummy before the real row instead of after
			// it, so its labels are shifted by one.
			this.AreaIntervalX = 2.0;
			if (this.dataFileInfo.KindID == 3)
			{
				this.msChart.ChartAreas["MainArea"].AxisX.IntervalOffset = 1.0;
				this.msChart.ChartAreas["MainArea"].AxisX2.IntervalOffset = 1.0;
			}
			// Binding the table lets the column series read their X and Y members from it. The
			// line series get their points added by hand instead.
			this.Chart.DataSource = dataTable;
			switch (this.dataFileInfo.KindID)
			{
			case 0:
				// The chart title is looked up with the kind number as sub-id. Kinds 3 and 4 use a
				// different X-axis title id than kinds 0 to 2.
				this.SetTitle(this.GetLanguage("IDG30008", "0"));
				this.AreaTitleX = this.GetLanguage("IDG30026");
				break;
			case 1:
				this.SetTitle(this.GetLanguage("IDG30008", "1"));
				this.AreaTitleX = this.GetLanguage("IDG30026");
				break;
			case 2:
				this.SetTitle(this.GetLanguage("IDG30008", "2"));
				this.AreaTitleX = this.GetLanguage("IDG30026");
				break;
			case 3:
				this.SetTitle(this.GetLanguage("IDG30008", "3"));
				this.AreaTitleX = this.GetLanguage("IDG30027");
				break;
			case 4:
				this.SetTitle(this.GetLanguage("IDG30008", "4"));
				this.AreaTitleX = this.GetLanguage("IDG30027");
				break;
			}
			this.msChart.ChartAreas["MainArea"].AxisX.TitleFont = new Font("", 7f);
			this.msChart.ChartAreas["MainArea"].AxisY.TitleFont = new Font("", 7f);
			this.msChart.ChartAreas["MainArea"].AxisY2.TitleFont = new Font("", 7f);
			// The first view is always consumption columns plus the running-total line, whatever
			// the selectors later show.
			this.AddIntegralPowerConsumption(dataTable);
			this.AddAccumulationIntegralPowerConsumptionLine(dataTable);
			// Both selections are cleared, then set again by SetGraphSelector for whichever
			// selector the subkind offers. SetGraphSelector hides both groups on every call, so
			// only one group ends up visible; the shown layouts never enable both for the same
			// subkind.
			this.ltSelectedLine = ExportedDataGraph.LineType.None;
			this.ctSelectedColumn = ExportedDataGraph.ColumnType.None;
			if (this.dataFileInfo.ListHasSomeColumn[this.SubKindID])
			{
				this.SetGraphSelector(ExportedDataGraph.ColumnType.IntegralPowerConsumption, ExportedDataGraph.LineType.None);
				this.columnTypeChangedHandler += new ExportedDataGraph.ColumnTypeChangedEventHandler(this.ColumnType_SelectedChanged);
			}
			if (this.dataFileInfo.ListHasSomeLine[this.SubKindID])
			{
				this.SetGraphSelector(ExportedDataGraph.ColumnType.None, ExportedDataGraph.LineType.AccumulationIntegralPowerConsumption);
				this.lineTypeChangedHandler += new ExportedDataGraph.LineTypeChangedEventHandler(this.LineType_SelectedChanged);
			}
			// For date-selecting layouts, the header is shown even when no graph selector is
			// offered, so the date picker stays reachable.
			if (this.dataFileInfo.CanSelectDate)
			{
				this.pnlHeader.Visible = true;
				this.pnlDateSelect.Visible = true;
			}
			return true;
		}

		/// <summary>
		/// An empty sub-id makes the overload below take the first resource entry for the id.
		/// </summary>
		private string GetLanguage(string id)
		{
			return this.GetLanguage(id, string.Empty);
		}

		/// <summary>
		/// All resource entries for the id are fetched. With an empty sub-id, the first entry's
		/// value is used if it is not null. Otherwise the loop does not stop at a match, so the
		/// last entry with an equal SubID wins. Without any match the result stays string.Empty.
		/// </summary>
		private string GetLanguage(string id, string subid)
		{
			string result = string.Empty;
			ResourceData[] resourceAll = LanguageDefineStorage.GetInstance().GetResourceAll(id);
			if (resourceAll != null && resourceAll.Length > 0)
			{
				if (string.IsNullOrEmpty(subid) && resourceAll[0].Value != null)
				{
					result = resourceAll[0].Value;
				}
				else
				{
					for (int i = 0; i < resourceAll.Length; i++)
					{
						ResourceData resourceData = resourceAll[i];
						if (subid.Equals(resourceData.SubID) && resourceData.Value != null)
						{
							result = resourceData.Value;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Merges date and time into column 0, appends the string label column, and rewrites the
		/// table in timestamp order. Of two rows with the same timestamp (for kind 4, the same year
		/// and month), only the one sorted later survives. With fAddDummy, a dummy row holding only
		/// timestamp and label goes after each kept row, or before it for kind 3.
		/// </summary>
		private void SortData(bool fAddDummy)
		{
			// The day format comes from application settings. With a time column a line break and
			// "HH:mm" are appended, giving two-line labels.
			string labelFormat = Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString();
			if (this.dataFileInfo.HasTime)
			{
				labelFormat += "\r\nHH:mm";
			}
			DataTable dataTable = this.dsGraph.Tables[0];
			dataTable.Columns.Add("DateTime", typeof(string));
			this.DateTimeID = dataTable.Columns.Count - 1;
			foreach (DataRow dataRow in dataTable.Rows)
			{
				if (this.dataFileInfo.HasTime)
				{
					DateTime readingDate = (DateTime)dataRow[0];
					DateTime readingTime = (DateTime)dataRow[1];
					// Seconds are dropped: a time of 13:05:42 on the row's date becomes 13:05:00,
					// so readings taken within the same minute count as duplicates below.
					DateTime timestamp = new DateTime(readingDate.Year, readingDate.Month, readingDate.Day, readingTime.Hour, readingTime.Minute, 0);
					dataRow[0] = timestamp;
					// With date selection each day is drawn on its own, so the label needs only
					// the time.
					if (this.dataFileInfo.CanSelectDate)
					{
						dataRow[this.DateTimeID] = readingTime.ToString("HH:mm");
					}
					else
					{
						dataRow[this.DateTimeID] = timestamp.ToString(labelFormat);
					}
				}
				else
				{
					DateTime timestamp = (DateTime)dataRow[0];
					dataRow[0] = timestamp;
					dataRow[this.DateTimeID] = timestamp.ToString(labelFormat);
				}
			}
			// Select returns the rows in ascending order. Each original is then removed and a copy
			// appended, so once the loop ends the table holds only the copies, in sorted order.
			DataRow[] sortedRows = dataTable.Select("", dataTable.Columns[0].ColumnName);
			DataRow previousRow = null;
			DataRow previousDummyRow = null;
			DataRow[] rowsInSortOrder = sortedRows;
			for (int i = 0; i < rowsInSortOrder.Length; i++)
			{
				DataRow originalRow = rowsInSortOrder[i];
				DataRow rowCopy = dataTable.NewRow();
				for (int j = 0; j < dataTable.Columns.Count; j++)
				{
					rowCopy[j] = originalRow[j];
				}
				if (previousRow != null)
				{
					DateTime previousTimestamp = (DateTime)previousRow[0];
					DateTime currentTimestamp = (DateTime)rowCopy[0];
					// Comparison is always with the previously kept copy. On a match that copy is
					// removed, together with its dummy row when dummies are used, so each
					// timestamp (or month for kind 4) keeps exactly one row.
					if (this.dataFileInfo.KindID != 4 && previousTimestamp == currentTimestamp)
					{
						dataTable.Rows.Remove(previousRow);
						if (fAddDummy)
						{
							dataTable.Rows.Remove(previousDummyRow);
						}
					}
					else if (this.dataFileInfo.KindID == 4 && previousTimestamp.Year == currentTimestamp.Year && previousTimestamp.Month == currentTimestamp.Month)
					{
						dataTable.Rows.Remove(previousRow);
						if (fAddDummy)
						{
							dataTable.Rows.Remove(previousDummyRow);
						}
					}
				}
				// Kind 3 gets its dummy row before the copy; every other kind gets it after the
				// copy, further below.
				if (this.dataFileInfo.KindID == 3)
				{
					if (fAddDummy)
					{
						DataRow dummyRow = dataTable.NewRow();
						dummyRow[0] = rowCopy[0];
						dummyRow[this.DateTimeID] = rowCopy[this.DateTimeID];
						dataTable.Rows.Add(dummyRow);
						previousDummyRow = dummyRow;
					}
				}
				dataTable.Rows.Remove(originalRow);
				dataTable.Rows.Add(rowCopy);
				previousRow = rowCopy;
				if (this.dataFileInfo.KindID != 3)
				{
					if (fAddDummy)
					{
						DataRow dummyRow = dataTable.NewRow();
						dummyRow[0] = rowCopy[0];
						dummyRow[this.DateTimeID] = rowCopy[this.DateTimeID];
						dataTable.Rows.Add(dummyRow);
						previousDummyRow = dummyRow;
					}
				}
			}
		}

		/// <summary>
		/// Kind 0 only: the consumption column holds a cumulative reading, which is replaced by its
		/// difference from the row before. The walk runs backwards so that row i - 1 still holds
		/// its raw reading when row i is computed; a forward walk would subtract an already
		/// converted value. Row 0 has no predecessor and becomes DBNull.
		/// </summary>
		private void CalculateData()
		{
			DataTable dataTable = this.dsGraph.Tables[0];
			if (this.dataFileInfo.KindID == 0)
			{
				for (int i = dataTable.Rows.Count - 1; i > 0; i--)
				{
					// A row or predecessor without a reading has no step, like the first reading.
					if (dataTable.Rows[i].IsNull(this.dataFileInfo.ListIntegralColumn[this.SubKindID]) || dataTable.Rows[i - 1].IsNull(this.dataFileInfo.ListIntegralColumn[this.SubKindID]))
					{
						dataTable.Rows[i][this.dataFileInfo.ListIntegralColumn[this.SubKindID]] = DBNull.Value;
						continue;
					}
					double currentReading = (double)dataTable.Rows[i][this.dataFileInfo.ListIntegralColumn[this.SubKindID]];
					double previousReading = (double)dataTable.Rows[i - 1][this.dataFileInfo.ListIntegralColumn[this.SubKindID]];
					double step = currentReading - previousReading;
					// A negative step means the counter rolled over. MaxValue plus one unit of its
					// last decimal place gives the counter's range. Example: with "99999.99" the
					// unit is 0.01; previous 99999.50 and current 0.30 give a step of -99999.20,
					// and wrapped 99999.99 + 0.01 - 99999.20 = 0.80.
					if (step < 0.0)
					{
						double totalIntegralPowerRatio = 0.0;
						double maxValue = 0.0;
						double lastDigitUnit = 0.0;
						string maxValueText = string.Empty;
						DataView addrMapView = new DataView(Program.SettingData.KMSeries.KMAddrMap.Tables["AddrMaps"]);
						totalIntegralPowerRatio = double.Parse(Program.SettingData.KMInf.Tables["RESET_TARGET_ITEM"].Rows[0]["TOTAL_INTEGRAL_POWER"].ToString());
						addrMapView.RowFilter = string.Format("{0}='{1}'", new object[]
						{
							"ItemID",
							"IGZ00016"
						});
						maxValueText = addrMapView[0]["MaxValue"].ToString();
						maxValue = double.Parse(maxValueText);
						// The setting is a percentage. A wrapped step larger than that share of
						// MaxValue is recorded as 0 instead of being accepted.
						totalIntegralPowerRatio /= 100.0;
						int decimalPointIndex = maxValueText.IndexOf(".");
						int decimalPlaces = 0;
						if (decimalPointIndex != -1)
						{
							// The number of digits after the decimal point in the MaxValue text
							// sets the unit: two digits give 10^-2 = 0.01, and no point gives 1.
							decimalPlaces = maxValueText.Substring(decimalPointIndex + 1).Length;
						}
						lastDigitUnit = 1.0 * Math.Pow(10.0, (double)decimalPlaces * -1.0);
						double wrappedStep = maxValue + lastDigitUnit + step;
						if (wrappedStep <= maxValue * totalIntegralPowerRatio)
						{
							step = wrappedStep;
						}
						else
						{
							step = 0.0;
						}
					}
					dataTable.Rows[i][this.dataFileInfo.ListIntegralColumn[this.SubKindID]] = step;
				}
				dataTable.Rows[0][this.dataFileInfo.ListIntegralColumn[this.SubKindID]] = DBNull.Value;
			}
		}

		/// <summary>
		/// Builds DateList and the kmDate items from table 0's sorted rows, one entry per new
		/// calendar date. For kinds 1 and 2, a row stamped exactly 00:00 never starts a date,
		/// matching ReMakeData. This keeps the count of dates equal to the count of day tables.
		/// </summary>
		private void InitDateCount()
		{
			if (!this.dataFileInfo.CanSelectDate)
			{
				this.DateList = null;
				this.SelectedTable = 0;
			}
			else
			{
				string dayFormat = Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString();
				DataTable dataTable = this.dsGraph.Tables[0];
				DateTime lastDate = DateTime.MinValue;
				this.DateList = null;
				this.kmDate.Items.Clear();
				List<DateTime> dates = new List<DateTime>();
				foreach (DataRow dataRow in dataTable.Rows)
				{
					DateTime timestamp = (DateTime)dataRow[0];
					DateTime date = new DateTime(timestamp.Year, timestamp.Month, timestamp.Day);
					if (this.dataFileInfo.KindID == 1 || this.dataFileInfo.KindID == 2)
					{
						if ((timestamp.Hour != 0 || timestamp.Minute != 0) && lastDate != date)
						{
							lastDate = date;
							this.kmDate.Items.Add(date.ToString(dayFormat));
							dates.Add(date);
						}
					}
					else if (lastDate != date)
					{
						lastDate = date;
						this.kmDate.Items.Add(date.ToString(dayFormat));
						dates.Add(date);
					}
				}
				// Selecting index 0 fires kmDate_SelectedIndexChanged, but dsGraph still has only
				// one table at this point, so that handler does nothing. A file without rows
				// leaves the combo empty, and this assignment then throws, which LoadData reports
				// as OpenErr.
				this.kmDate.SelectedIndex = 0;
				this.SelectedTable = 1;
				this.DateList = dates.ToArray();
			}
		}

		/// <summary>
		/// Replaces dsGraph with a fixed grid for each listed date: 1440 / interval slots from
		/// midnight, each followed by a dummy row. For example, 15 minutes gives 96 slots and 192
		/// rows per day. Each slot copies every column but the timestamp from the first source row
		/// with exactly the same timestamp. Source rows that fall between slots are not carried
		/// over, and slots without a match stay empty.
		/// </summary>
		private void MakeDailyTable(int interval)
		{
			this.IntervalMinutes = interval;
			DataTable sourceTable = this.dsOrgGraph.Tables[0];
			this.dsGraph = new DataSet();
			DataTable dailyTable = this.dsGraph.Tables.Add();
			foreach (DataColumn dataColumn in sourceTable.Columns)
			{
				// Copying the columns in order keeps DateTimeID and the integral column index
				// valid in the new table.
				dailyTable.Columns.Add(dataColumn.ColumnName, dataColumn.DataType);
			}
			DateTime[] dateList = this.DateList;
			for (int i = 0; i < dateList.Length; i++)
			{
				DateTime date = dateList[i];
				int slotCount = 1440 / interval;
				for (int j = 0; j < slotCount; j++)
				{
					DateTime slotTime = date.AddMinutes((double)(j * interval));
					DateTime labelTime = slotTime;
					DataRow slotRow = dailyTable.NewRow();
					slotRow[0] = slotTime;
					slotRow[this.DateTimeID] = labelTime.ToString("HH:mm");
					dailyTable.Rows.Add(slotRow);
					DataRow dummyRow = dailyTable.NewRow();
					dummyRow[0] = slotRow[0];
					dummyRow[this.DateTimeID] = slotRow[this.DateTimeID];
					dailyTable.Rows.Add(dummyRow);
					DataRow matchingRow = null;
					// A linear scan of the whole source table for each slot.
					for (int k = 0; k < sourceTable.Rows.Count; k++)
					{
						DateTime timestamp = (DateTime)sourceTable.Rows[k][0];
						if (timestamp == slotTime)
						{
							matchingRow = sourceTable.Rows[k];
							break;
						}
					}
					if (matchingRow != null)
					{
						for (int l = 1; l < sourceTable.Columns.Count; l++)
						{
							slotRow[l] = matchingRow[l];
						}
					}
				}
			}
		}

		/// <summary>
		/// Appends the Accumulation column to table 0 as a running sum of the consumption column.
		/// Rows without consumption stay DBNull and do not reset the sum: 1.5, null, 2.0 becomes
		/// 1.5, null, 3.5. Because the sum is taken before the split into days, day tables continue
		/// the total from earlier days.
		/// </summary>
		private void ReMakeData()
		{
			DataTable wholeFileTable = this.dsGraph.Tables[0];
			wholeFileTable.Columns.Add("Accumulation", typeof(double));
			this.AccumulationID = wholeFileTable.Columns.Count - 1;
			double runningTotal = 0.0;
			foreach (DataRow dataRow in wholeFileTable.Rows)
			{
				if (dataRow[this.dataFileInfo.ListIntegralColumn[this.SubKindID]] != DBNull.Value)
				{
					double accumulation = (double)dataRow[this.dataFileInfo.ListIntegralColumn[this.SubKindID]] + runningTotal;
					dataRow[this.AccumulationID] = accumulation;
					runningTotal = accumulation;
				}
			}
			// Without date selection, GraphZoom above 1 adds one trailing row that repeats the
			// last timestamp and label. AddAccumulationIntegralPowerConsumptionLine leaves that
			// row out of its point count.
			if (!this.dataFileInfo.CanSelectDate)
			{
				if (this.dataFileInfo.GraphZoom > 1)
				{
					DataRow trailingRow = wholeFileTable.NewRow();
					trailingRow[0] = wholeFileTable.Rows[wholeFileTable.Rows.Count - 1][0];
					trailingRow[this.DateTimeID] = wholeFileTable.Rows[wholeFileTable.Rows.Count - 1][this.DateTimeID];
					wholeFileTable.Rows.Add(trailingRow);
				}
			}
			else
			{
				DataTable dayTable = null;
				DateTime dayTableDate = DateTime.MinValue;
				foreach (DataRow sourceRow in wholeFileTable.Rows)
				{
					DateTime timestamp = (DateTime)sourceRow[0];
					DateTime date = new DateTime(timestamp.Year, timestamp.Month, timestamp.Day);
					// For kinds 0 to 2, a 00:00 row never opens a new day table, so it joins the
					// previous day's table. The first day's 00:00 rows are dropped, because no
					// table exists yet.
					if (this.dataFileInfo.KindID == 1 || this.dataFileInfo.KindID == 2)
					{
						if ((timestamp.Hour != 0 || timestamp.Minute != 0) && dayTableDate != date)
						{
							// When a new day opens, the finished table first gets its trailing row
							// if the layout scrolls.
							if (dayTable != null && this.dataFileInfo.GraphZoom > 1)
							{
								DataRow trailingRow = dayTable.NewRow();
								trailingRow[0] = dayTable.Rows[dayTable.Rows.Count - 1][0];
								trailingRow[this.DateTimeID] = dayTable.Rows[dayTable.Rows.Count - 1][this.DateTimeID];
								dayTable.Rows.Add(trailingRow);
							}
							dayTableDate = date;
							dayTable = this.dsGraph.Tables.Add();
							foreach (DataColumn dataColumn in wholeFileTable.Columns)
							{
								dayTable.Columns.Add(dataColumn.ColumnName, dataColumn.DataType);
							}
						}
					}
					else if (this.dataFileInfo.KindID == 0)
					{
						if ((timestamp.Hour != 0 || timestamp.Minute != 0) && dayTableDate != date)
						{
							if (dayTable != null && this.dataFileInfo.GraphZoom > 1)
							{
								DataRow trailingRow = dayTable.NewRow();
								trailingRow[0] = dayTable.Rows[dayTable.Rows.Count - 1][0];
								trailingRow[this.DateTimeID] = dayTable.Rows[dayTable.Rows.Count - 1][this.DateTimeID];
								dayTable.Rows.Add(trailingRow);
							}
							dayTableDate = date;
							dayTable = this.dsGraph.Tables.Add();
							foreach (DataColumn dataColumn in wholeFileTable.Columns)
							{
								dayTable.Columns.Add(dataColumn.ColumnName, dataColumn.DataType);
							}
						}
					}
					else if (dayTableDate != date)
					{
						if (dayTable != null && this.dataFileInfo.GraphZoom > 1)
						{
							DataRow trailingRow = dayTable.NewRow();
							trailingRow[0] = dayTable.Rows[dayTable.Rows.Count - 1][0];
							trailingRow[this.DateTimeID] = dayTable.Rows[dayTable.Rows.Count - 1][this.DateTimeID];
							dayTable.Rows.Add(trailingRow);
						}
						dayTableDate = date;
						dayTable = this.dsGraph.Tables.Add();
						foreach (DataColumn dataColumn in wholeFileTable.Columns)
						{
							dayTable.Columns.Add(dataColumn.ColumnName, dataColumn.DataType);
						}
					}
					// Rows are copied, not moved, so table 0 keeps the whole file.
					if (dayTable != null)
					{
						DataRow rowCopy = dayTable.NewRow();
						for (int k = 0; k < wholeFileTable.Columns.Count; k++)
						{
							rowCopy[k] = sourceRow[k];
						}
						dayTable.Rows.Add(rowCopy);
					}
				}
				// The last day table has no following day to close it, so it gets its trailing row
				// here.
				if (this.dataFileInfo.GraphZoom > 1)
				{
					DataRow trailingRow = dayTable.NewRow();
					trailingRow[0] = dayTable.Rows[dayTable.Rows.Count - 1][0];
					trailingRow[this.DateTimeID] = dayTable.Rows[dayTable.Rows.Count - 1][this.DateTimeID];
					dayTable.Rows.Add(trailingRow);
				}
			}
		}

		/// <summary>
		/// Kind 0 is always accepted, because MakeDailyTable has already built a regular grid.
		/// Other kinds are accepted with fewer than three rows. Rows 0 and 2 are compared because a
		/// dummy row with a repeated timestamp sits between consecutive real rows. Example for kind
		/// 2: 10:00 and 11:00 pass, 10:00 and 10:30 fail. Only this first pair is checked.
		/// </summary>
		private bool CheckTimeSpan()
		{
			bool result;
			if (this.dataFileInfo.KindID == 0)
			{
				result = true;
			}
			else
			{
				DataTable dataTable = this.dsGraph.Tables[0];
				if (dataTable.Rows.Count < 3)
				{
					result = true;
				}
				else
				{
					DateTime firstTimestamp = (DateTime)dataTable.Rows[0][0];
					DateTime nextTimestamp = (DateTime)dataTable.Rows[2][0];
					TimeSpan spacing = firstTimestamp - nextTimestamp;
					bool spacingMatches = false;
					switch (this.dataFileInfo.KindID)
					{
					case 1:
						spacingMatches = (Math.Abs(spacing.TotalMinutes) == 5.0);
						break;
					case 2:
						spacingMatches = (Math.Abs(spacing.TotalHours) == 1.0);
						break;
					case 3:
						spacingMatches = (Math.Abs(spacing.TotalDays) == 1.0);
						break;
					case 4:
						spacingMatches = (Math.Abs(spacing.TotalDays) >= 28.0);
						break;
					}
					result = spacingMatches;
				}
			}
			return result;
		}

		/// <summary>
		/// A column series bound to the label column (strings, so the points keep table order) and
		/// to the subkind's consumption column, on the primary Y axis.
		/// </summary>
		private void AddIntegralPowerConsumption(DataTable tbl)
		{
			this.AreaTitleY1 = this.GetLanguage("IDG30019");
			Series series = this.AppendNewSeries_Column(this.GetLanguage("IDG30029"));
			series.XValueMember = tbl.Columns[this.DateTimeID].ColumnName;
			series.XValueType = ChartValueType.String;
			series.YValueMembers = tbl.Columns[this.dataFileInfo.ListIntegralColumn[this.SubKindID]].ColumnName;
			series.YValueType = ChartValueType.Double;
			series.YAxisType = AxisType.Primary;
		}

		/// <summary>
		/// Adds one point per row from the Accumulation column, in table order, without X values.
		/// The count is rows - 1, one less when a trailing row exists, one more for kind 3.
		/// Example: 577 rows with GraphZoom 12 give 575 points. A DBNull total becomes an empty
		/// point. Since EmptyPointValue is Average, a single gap, such as a dummy row, is bridged
		/// at the neighbours' average; two empty points in a row get border width 0, so no segment
		/// is drawn across them.
		/// </summary>
		private void AddAccumulationIntegralPowerConsumptionLine(DataTable tbl)
		{
			this.AreaTitleY2 = this.GetLanguage("IDG30020");
			Series series = this.AppendNewSeries_Line(this.GetLanguage("IDG30033"), true);
			int pointCount = tbl.Rows.Count - 1;
			if (this.dataFileInfo.GraphZoom > 1)
			{
				pointCount--;
			}
			if (this.dataFileInfo.KindID == 3)
			{
				pointCount++;
			}
			object previousValue = DBNull.Value;
			DataPoint previousPoint = null;
			for (int i = 0; i < pointCount; i++)
			{
				DataPoint currentPoint = new DataPoint();
				if (tbl.Rows[i][this.AccumulationID] == DBNull.Value)
				{
					currentPoint.IsEmpty = true;
					// previousValue starts as DBNull, so an empty first point also gets no border.
					if (previousValue == DBNull.Value)
					{
						currentPoint.BorderWidth = 0;
						if (previousPoint != null)
						{
							previousPoint.BorderWidth = 0;
						}
					}
					previousValue = DBNull.Value;
				}
				else
				{
					currentPoint.SetValueXY(0, new object[]
					{
						tbl.Rows[i][this.AccumulationID]
					});
					previousValue = tbl.Rows[i][this.AccumulationID];
				}
				series.Points.Add(currentPoint);
				previousPoint = currentPoint;
			}
			series.YAxisType = AxisType.Secondary;
			series["EmptyPointValue"] = "Average";
			series.Color = Color.Goldenrod;
			series.EmptyPointStyle.Color = Color.Goldenrod;
			series.EmptyPointStyle.BorderWidth = series.BorderWidth;
		}

		private void AddThreeStates(DataTable tbl)
		{
			// Zero stands for "not set"; column 0 always holds the timestamp, so it never holds a
			// state value.
			int stateLColumn = 0;
			int stateMColumn = 0;
			int stateHColumn = 0;
			int kindID = this.dataFileInfo.KindID;
			if (kindID != 1)
			{
				if (kindID == 3)
				{
					stateLColumn = 6;
					stateMColumn = 10;
					stateHColumn = 14;
				}
			}
			else
			{
				stateLColumn = 4;
				stateMColumn = 5;
				stateHColumn = 6;
			}
			// Only kinds 1 and 3 define these three columns; for any other kind no series is
			// added. The series stack in the order they are added, starting with the stateHColumn column.
			if (stateLColumn != 0 && stateMColumn != 0 && stateHColumn != 0)
			{
				this.AreaTitleY1 = this.GetLanguage("IDG30019");
				Series series = this.AppendNewSeries_StackedColumn(this.GetLanguage("IDG30032"));
				series.XValueMember = tbl.Columns[this.DateTimeID].ColumnName;
				series.XValueType = ChartValueType.String;
				series.YValueMembers = tbl.Columns[stateHColumn].ColumnName;
				series.YValueType = ChartValueType.Double;
				series.YAxisType = AxisType.Primary;
				series.Color = Color.Firebrick;
				series = this.AppendNewSeries_StackedColumn(this.GetLanguage("IDG30031"));
				series.XValueMember = tbl.Columns[this.DateTimeID].ColumnName;
				series.XValueType = ChartValueType.String;
				series.YValueMembers = tbl.Columns[stateMColumn].ColumnName;
				series.YValueType = ChartValueType.Double;
				series.YAxisType = AxisType.Primary;
				series.Color = Color.Orange;
				series = this.AppendNewSeries_StackedColumn(this.GetLanguage("IDG30030"));
				series.XValueMember = tbl.Columns[this.DateTimeID].ColumnName;
				series.XValueType = ChartValueType.String;
				series.YValueMembers = tbl.Columns[stateLColumn].ColumnName;
				series.YValueType = ChartValueType.Double;
				series.YAxisType = AxisType.Primary;
				series.Color = Color.ForestGreen;
			}
		}

		/// <summary>
		/// Starts with an empty point with no border, then adds rows 0 to Count - 3, so row i
		/// becomes point i + 1 and the last two rows are left out. For example, 577 rows give 1 +
		/// 575 points. The gap handling is the same as for the running-total line: single gaps are
		/// averaged, and consecutive gaps draw no segment.
		/// </summary>
		private void MakeMomentLineData(Series ser, DataTable tbl, int col)
		{
			DataPoint leadingPoint = new DataPoint();
			leadingPoint.IsEmpty = true;
			leadingPoint.BorderWidth = 0;
			ser.Points.Add(leadingPoint);
			object previousValue = DBNull.Value;
			DataPoint previousPoint = null;
			for (int i = 0; i < tbl.Rows.Count - 2; i++)
			{
				DataPoint currentPoint = new DataPoint();
				if (tbl.Rows[i][col] == DBNull.Value)
				{
					currentPoint.IsEmpty = true;
					if (previousValue == DBNull.Value)
					{
						currentPoint.BorderWidth = 0;
						if (previousPoint != null)
						{
							previousPoint.BorderWidth = 0;
						}
					}
					previousValue = DBNull.Value;
				}
				else
				{
					currentPoint.SetValueXY(0, new object[]
					{
						tbl.Rows[i][col]
					});
					previousValue = tbl.Rows[i][col];
				}
				ser.Points.Add(currentPoint);
				previousPoint = currentPoint;
			}
		}

		/// <summary>
		/// Four series from columns 2 to 5 on the secondary axis. The fixed indexes fit the
		/// 18-field kind 0 layout, the only layout that offers the line selector.
		/// </summary>
		private void AddVoltageLine(DataTable tbl)
		{
			this.AreaTitleY2 = this.GetLanguage("IDG30021");
			string[] lineNames = new string[4];
			lineNames[0] = this.GetLanguage("IDG30034");
			lineNames[1] = this.GetLanguage("IDG30035");
			lineNames[2] = this.GetLanguage("IDG30036");
			lineNames[3] = this.GetLanguage("IDG30037");
			Color[] lineColors = new Color[]
			{
				Color.DarkGoldenrod,
				Color.Orchid,
				Color.Green,
				Color.SlateGray
			};
			int firstColumn = 2;
			for (int i = 0; i < 4; i++)
			{
				Series series = this.AppendNewSeries_Line(lineNames[i], true);
				this.MakeMomentLineData(series, tbl, i + firstColumn);
				series.YAxisType = AxisType.Secondary;
				series["EmptyPointValue"] = "Average";
				series.Color = lineColors[i];
				series.EmptyPointStyle.Color = lineColors[i];
				series.EmptyPointStyle.BorderWidth = series.BorderWidth;
			}
		}

		/// <summary>
		/// Four series from columns 6 to 9, with the same styling as the voltage lines.
		/// </summary>
		private void AddCurrentLine(DataTable tbl)
		{
			this.AreaTitleY2 = this.GetLanguage("IDG30022");
			string[] lineNames = new string[4];
			lineNames[0] = this.GetLanguage("IDG30038");
			lineNames[1] = this.GetLanguage("IDG30039");
			lineNames[2] = this.GetLanguage("IDG30040");
			lineNames[3] = this.GetLanguage("IDG30041");
			Color[] lineColors = new Color[]
			{
				Color.DarkGoldenrod,
				Color.Orchid,
				Color.Green,
				Color.SlateGray
			};
			int firstColumn = 6;
			for (int i = 0; i < 4; i++)
			{
				Series series = this.AppendNewSeries_Line(lineNames[i], true);
				this.MakeMomentLineData(series, tbl, i + firstColumn);
				series.YAxisType = AxisType.Secondary;
				series["EmptyPointValue"] = "Average";
				series.Color = lineColors[i];
				series.EmptyPointStyle.Color = lineColors[i];
				series.EmptyPointStyle.BorderWidth = series.BorderWidth;
			}
		}

		/// <summary>
		/// Two series from columns 10 and 11.
		/// </summary>
		private void AddElectricityLine(DataTable tbl)
		{
			this.AreaTitleY2 = this.GetLanguage("IDG30023");
			string[] lineNames = new string[2];
			lineNames[0] = this.GetLanguage("IDG30042");
			lineNames[1] = this.GetLanguage("IDG30043");
			Color[] lineColors = new Color[]
			{
				Color.DarkGoldenrod,
				Color.Orchid
			};
			int firstColumn = 10;
			for (int i = 0; i < 2; i++)
			{
				Series series = this.AppendNewSeries_Line(lineNames[i], true);
				this.MakeMomentLineData(series, tbl, i + firstColumn);
				series.YAxisType = AxisType.Secondary;
				series["EmptyPointValue"] = "Average";
				series.Color = lineColors[i];
				series.EmptyPointStyle.Color = lineColors[i];
				series.EmptyPointStyle.BorderWidth = series.BorderWidth;
			}
		}

		/// <summary>
		/// Two series from columns 12 and 13.
		/// </summary>
		private void AddInvalidPowerLine(DataTable tbl)
		{
			this.AreaTitleY2 = this.GetLanguage("IDG30024");
			string[] lineNames = new string[2];
			lineNames[0] = this.GetLanguage("IDG30044");
			lineNames[1] = this.GetLanguage("IDG30045");
			Color[] lineColors = new Color[]
			{
				Color.DarkGoldenrod,
				Color.Orchid
			};
			int firstColumn = 12;
			for (int i = 0; i < 2; i++)
			{
				Series series = this.AppendNewSeries_Line(lineNames[i], true);
				this.MakeMomentLineData(series, tbl, i + firstColumn);
				series.YAxisType = AxisType.Secondary;
				series["EmptyPointValue"] = "Average";
				series.Color = lineColors[i];
				series.EmptyPointStyle.Color = lineColors[i];
				series.EmptyPointStyle.BorderWidth = series.BorderWidth;
			}
		}

		/// <summary>
		/// One series from column 16. Bridged empty points are drawn in Goldenrod while the line
		/// itself is Orange.
		/// </summary>
		private void AddPowerFactorLine(DataTable tbl)
		{
			this.AreaTitleY2 = this.GetLanguage("IDG30025");
			Series series = this.AppendNewSeries_Line(this.GetLanguage("IDG30046"), true);
			this.MakeMomentLineData(series, tbl, 16);
			series.YAxisType = AxisType.Secondary;
			series["EmptyPointValue"] = "Average";
			series.Color = Color.Orange;
			series.EmptyPointStyle.Color = Color.Goldenrod;
			series.EmptyPointStyle.BorderWidth = series.BorderWidth;
		}

		/// <summary>
		/// Clears every series and redraws the current table for the chosen column type. The
		/// running-total line is always added back; None leaves the chart empty.
		/// </summary>
		private void ColumnType_SelectedChanged(object sender, ExportedDataGraph.ColumnTypeChangedEventArgs e)
		{
			DataTable dataTable = this.dsGraph.Tables[this.SelectedTable];
			this.msChart.Series.Clear();
			ExportedDataGraph.ColumnType type = e.Type;
			if (type != ExportedDataGraph.ColumnType.IntegralPowerConsumption)
			{
				if (type == ExportedDataGraph.ColumnType.ThreeStates)
				{
					this.AddThreeStates(dataTable);
					this.AddAccumulationIntegralPowerConsumptionLine(dataTable);
				}
			}
			else
			{
				this.AddIntegralPowerConsumption(dataTable);
				this.AddAccumulationIntegralPowerConsumptionLine(dataTable);
			}
		}

		/// <summary>
		/// Every line choice keeps the consumption columns and swaps only the secondary-axis lines.
		/// None leaves the chart empty.
		/// </summary>
		private void LineType_SelectedChanged(object sender, ExportedDataGraph.LineTypeChangedEventArgs e)
		{
			DataTable dataTable = this.dsGraph.Tables[this.SelectedTable];
			this.msChart.Series.Clear();
			switch (e.Type)
			{
			case ExportedDataGraph.LineType.AccumulationIntegralPowerConsumption:
				this.AddIntegralPowerConsumption(dataTable);
				this.AddAccumulationIntegralPowerConsumptionLine(dataTable);
				break;
			case ExportedDataGraph.LineType.Voltage:
				this.AddIntegralPowerConsumption(dataTable);
				this.AddVoltageLine(dataTable);
				break;
			case ExportedDataGraph.LineType.Current:
				this.AddIntegralPowerConsumption(dataTable);
				this.AddCurrentLine(dataTable);
				break;
			case ExportedDataGraph.LineType.Electricity:
				this.AddIntegralPowerConsumption(dataTable);
				this.AddElectricityLine(dataTable);
				break;
			case ExportedDataGraph.LineType.InvalidPower:
				this.AddIntegralPowerConsumption(dataTable);
				this.AddInvalidPowerLine(dataTable);
				break;
			case ExportedDataGraph.LineType.PowerFactor:
				this.AddIntegralPowerConsumption(dataTable);
				this.AddPowerFactorLine(dataTable);
				break;
			}
		}

		/// <summary>
		/// Stores both selections, hides both groups, then shows the header and the groups whose
		/// value is not None and checks the matching radio button. A newly checked radio button
		/// raises its CheckedChanged, which can redraw the chart through the attached handlers.
		/// With both values None, the selectors stay hidden and nothing is refreshed.
		/// </summary>
		public void SetGraphSelector(ExportedDataGraph.ColumnType column, ExportedDataGraph.LineType line)
		{
			this.ltSelectedLine = line;
			this.ctSelectedColumn = column;
			this.pnlGraphSelector.Visible = false;
			this.grpColumnGraphChange.Visible = false;
			this.grpLineGraphChange.Visible = false;
			if (column != ExportedDataGraph.ColumnType.None || line != ExportedDataGraph.LineType.None)
			{
				this.pnlHeader.Visible = true;
				this.pnlGraphSelector.Visible = true;
				if (column != ExportedDataGraph.ColumnType.None)
				{
					this.grpColumnGraphChange.Visible = true;
					switch (column)
					{
					case ExportedDataGraph.ColumnType.IntegralPowerConsumption:
						this.rdoIntegralPowerConsumption.Checked = true;
						break;
					case ExportedDataGraph.ColumnType.ThreeStates:
						this.rdoHML.Checked = true;
						break;
					}
				}
				if (line != ExportedDataGraph.LineType.None)
				{
					this.grpLineGraphChange.Visible = true;
					switch (line)
					{
					case ExportedDataGraph.LineType.AccumulationIntegralPowerConsumption:
						this.rdoAccumulationIntegralPowerConsumption.Checked = true;
						break;
					case ExportedDataGraph.LineType.Voltage:
						this.rdoVoltage.Checked = true;
						break;
					case ExportedDataGraph.LineType.Current:
						this.rdoCurrent.Checked = true;
						break;
					case ExportedDataGraph.LineType.Electricity:
						this.rdoElectricity.Checked = true;
						break;
					case ExportedDataGraph.LineType.InvalidPower:
						this.rdoInvalidPower.Checked = true;
						break;
					case ExportedDataGraph.LineType.PowerFactor:
						this.rdoPowerFactor.Checked = true;
						break;
					}
				}
				this.pnlHeader.Refresh();
				this.pnlGraphSelector.Refresh();
				this.Refresh();
			}
		}

		/// <summary>
		/// Resamples kind 0 data: MakeDailyTable and ReMakeData rebuild dsGraph from dsOrgGraph.
		/// SelectedTable is kept, and the dates are unchanged, so the same day stays on screen.
		/// Series follow ltSelectedLine only, as kind 0 offers no column selector. At 30 minutes or
		/// more (48 slots, 96 rows a day) the scroll bar is removed; shorter intervals restore it.
		/// </summary>
		private void SetCycle(int nInterval)
		{
			this.Cursor = Cursors.WaitCursor;
			this.MakeDailyTable(nInterval);
			this.ReMakeData();
			DataTable dataTable = this.dsGraph.Tables[this.SelectedTable];
			this.msChart.Series.Clear();
			this.Chart.DataSource = dataTable;
			this.AreaIntervalX = 2.0;
			switch (this.ltSelectedLine)
			{
			case ExportedDataGraph.LineType.AccumulationIntegralPowerConsumption:
				this.AddIntegralPowerConsumption(dataTable);
				this.AddAccumulationIntegralPowerConsumptionLine(dataTable);
				break;
			case ExportedDataGraph.LineType.Voltage:
				this.AddIntegralPowerConsumption(dataTable);
				this.AddVoltageLine(dataTable);
				break;
			case ExportedDataGraph.LineType.Current:
				this.AddIntegralPowerConsumption(dataTable);
				this.AddCurrentLine(dataTable);
				break;
			case ExportedDataGraph.LineType.Electricity:
				this.AddIntegralPowerConsumption(dataTable);
				this.AddElectricityLine(dataTable);
				break;
			case ExportedDataGraph.LineType.InvalidPower:
				this.AddIntegralPowerConsumption(dataTable);
				this.AddInvalidPowerLine(dataTable);
				break;
			case ExportedDataGraph.LineType.PowerFactor:
				this.AddIntegralPowerConsumption(dataTable);
				this.AddPowerFactorLine(dataTable);
				break;
			}
			if (nInterval >= 30)
			{
				this.EraseChartScroll();
			}
			else
			{
				this.SetChartScroll();
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// The events are backed by the handler fields, so this class can raise them and attach its
		/// own redraw handlers to the same fields.
		/// </summary>
		public event ExportedDataGraph.ColumnTypeChangedEventHandler ColumnTypeSelectedChanged
		{
			add
			{
				this.columnTypeChangedHandler += value;
			}
			remove
			{
				this.columnTypeChangedHandler -= value;
			}
		}

		public event ExportedDataGraph.LineTypeChangedEventHandler LineTypeSelectedChanged
		{
			add
			{
				this.lineTypeChangedHandler += value;
			}
			remove
			{
				this.lineTypeChangedHandler -= value;
			}
		}

		public event ExportedDataGraph.CycleMinutesChangedEventHandler CycleMinutesSelectedChanged
		{
			add
			{
				this.cycleMinutesChangedHandler += value;
			}
			remove
			{
				this.cycleMinutesChangedHandler -= value;
			}
		}

		public event ExportedDataGraph.TargetDateChangedEventHandler TargetDateSelectedChanged
		{
			add
			{
				this.targetDateChangedHandler += value;
			}
			remove
			{
				this.targetDateChangedHandler -= value;
			}
		}

		/// <summary>
		/// CheckedChanged also fires when the button is unchecked. The selection field is set
		/// either way, but the event is raised only when the button ends up checked.
		/// </summary>
		private void rdoIntegralPowerConsumption_CheckedChanged(object sender, EventArgs e)
		{
			this.ctSelectedColumn = ExportedDataGraph.ColumnType.IntegralPowerConsumption;
			this.DoColumnTypeCheckedChanged(this.rdoIntegralPowerConsumption.Checked, this.ctSelectedColumn);
		}

		private void rdoHML_CheckedChanged(object sender, EventArgs e)
		{
			this.ctSelectedColumn = ExportedDataGraph.ColumnType.ThreeStates;
			this.DoColumnTypeCheckedChanged(this.rdoHML.Checked, this.ctSelectedColumn);
		}

		/// <summary>
		/// Nothing is raised for an unchecked button or while no handler is attached.
		/// </summary>
		private void DoColumnTypeCheckedChanged(bool value, ExportedDataGraph.ColumnType type)
		{
			if (value && this.columnTypeChangedHandler != null)
			{
				this.columnTypeChangedHandler(this, new ExportedDataGraph.ColumnTypeChangedEventArgs(type));
			}
		}

		private void rdoAccumulationIntegralPowerConsumption_CheckedChanged(object sender, EventArgs e)
		{
			this.ltSelectedLine = ExportedDataGraph.LineType.AccumulationIntegralPowerConsumption;
			this.DoLineTypeCheckedChanged(this.rdoAccumulationIntegralPowerConsumption.Checked, this.ltSelectedLine);
		}

		private void rdoVoltage_CheckedChanged(object sender, EventArgs e)
		{
			this.ltSelectedLine = ExportedDataGraph.LineType.Voltage;
			this.DoLineTypeCheckedChanged(this.rdoVoltage.Checked, this.ltSelectedLine);
		}

		private void rdoCurrent_CheckedChanged(object sender, EventArgs e)
		{
			this.ltSelectedLine = ExportedDataGraph.LineType.Current;
			this.DoLineTypeCheckedChanged(this.rdoCurrent.Checked, this.ltSelectedLine);
		}

		private void rdoElectricity_CheckedChanged(object sender, EventArgs e)
		{
			this.ltSelectedLine = ExportedDataGraph.LineType.Electricity;
			this.DoLineTypeCheckedChanged(this.rdoElectricity.Checked, this.ltSelectedLine);
		}

		private void rdoInvalidPower_CheckedChanged(object sender, EventArgs e)
		{
			this.ltSelectedLine = ExportedDataGraph.LineType.InvalidPower;
			this.DoLineTypeCheckedChanged(this.rdoInvalidPower.Checked, this.ltSelectedLine);
		}

		private void rdoPowerFactor_CheckedChanged(object sender, EventArgs e)
		{
			this.ltSelectedLine = ExportedDataGraph.LineType.PowerFactor;
			this.DoLineTypeCheckedChanged(this.rdoPowerFactor.Checked, this.ltSelectedLine);
		}

		/// <summary>
		/// Same rule as for the column type: the event is raised only for a checked button with a
		/// handler attached.
		/// </summary>
		private void DoLineTypeCheckedChanged(bool value, ExportedDataGraph.LineType type)
		{
			if (value && this.lineTypeChangedHandler != null)
			{
				this.lineTypeChangedHandler(this, new ExportedDataGraph.LineTypeChangedEventArgs(type));
			}
		}

		/// <summary>
		/// Acts only for kind 0. The index-to-minutes table mirrors the CycleMinutes setter, and
		/// any unlisted index, such as -1, means 5. The data is rebuilt only when the interval
		/// really changes, but the event is raised on every index change, carrying the current
		/// IntervalMinutes.
		/// </summary>
		private void cmbCycle_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.dataFileInfo.KindID == 0)
			{
				int selectedMinutes = 5;
				switch (this.cmbCycle.SelectedIndex)
				{
				case 1:
					selectedMinutes = 6;
					break;
				case 2:
					selectedMinutes = 10;
					break;
				case 3:
					selectedMinutes = 15;
					break;
				case 4:
					selectedMinutes = 20;
					break;
				case 5:
					selectedMinutes = 30;
					break;
				case 6:
					selectedMinutes = 60;
					break;
				case 7:
					selectedMinutes = 120;
					break;
				}
				if (this.IntervalMinutes != selectedMinutes)
				{
					this.SetCycle(selectedMinutes);
				}
				if (this.cycleMinutesChangedHandler != null)
				{
					this.cycleMinutesChangedHandler(this, new ExportedDataGraph.CycleMinutesChangedEventArgs(this.IntervalMinutes));
				}
			}
		}

		/// <summary>
		/// Ignored while dsGraph holds a single table, which covers files without date selection
		/// and the moment InitDateCount selects the first date. Otherwise the table at index + 1 is
		/// drawn. The column selector chooses consumption or three states by radio state, the line
		/// selector follows ltSelectedLine, and layouts with neither get the default pair.
		/// </summary>
		private void kmDate_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.dsGraph.Tables.Count != 1)
			{
				this.SelectedTable = this.kmDate.SelectedIndex + 1;
				DataTable dataTable = this.dsGraph.Tables[this.SelectedTable];
				this.msChart.Series.Clear();
				this.Chart.DataSource = dataTable;
				if (this.dataFileInfo.ListHasSomeColumn[this.SubKindID])
				{
					if (this.rdoIntegralPowerConsumption.Checked)
					{
						this.AddIntegralPowerConsumption(dataTable);
						this.AddAccumulationIntegralPowerConsumptionLine(dataTable);
					}
					else
					{
						this.AddThreeStates(dataTable);
						this.AddAccumulationIntegralPowerConsumptionLine(dataTable);
					}
				}
				else if (this.dataFileInfo.ListHasSomeLine[this.SubKindID])
				{
					switch (this.ltSelectedLine)
					{
					case ExportedDataGraph.LineType.AccumulationIntegralPowerConsumption:
						this.AddIntegralPowerConsumption(dataTable);
						this.AddAccumulationIntegralPowerConsumptionLine(dataTable);
						break;
					case ExportedDataGraph.LineType.Voltage:
						this.AddIntegralPowerConsumption(dataTable);
						this.AddVoltageLine(dataTable);
						break;
					case ExportedDataGraph.LineType.Current:
						this.AddIntegralPowerConsumption(dataTable);
						this.AddCurrentLine(dataTable);
						break;
					case ExportedDataGraph.LineType.Electricity:
						this.AddIntegralPowerConsumption(dataTable);
						this.AddElectricityLine(dataTable);
						break;
					case ExportedDataGraph.LineType.InvalidPower:
						this.AddIntegralPowerConsumption(dataTable);
						this.AddInvalidPowerLine(dataTable);
						break;
					case ExportedDataGraph.LineType.PowerFactor:
						this.AddIntegralPowerConsumption(dataTable);
						this.AddPowerFactorLine(dataTable);
						break;
					}
				}
				else
				{
					this.AddIntegralPowerConsumption(dataTable);
					this.AddAccumulationIntegralPowerConsumptionLine(dataTable);
				}
				// TargetDate is read after the redraw, so handlers receive the date that matches
				// the new selection.
				if (this.targetDateChangedHandler != null)
				{
					this.targetDateChangedHandler(this, new ExportedDataGraph.TargetDateChangedEventArgs(this.TargetDate));
				}
			}
		}

		/// <summary>
		/// Stops at the first date. Changing SelectedIndex fires kmDate_SelectedIndexChanged, which
		/// redraws.
		/// </summary>
		private void btnDatePrev_Click(object sender, EventArgs e)
		{
			if (this.kmDate.SelectedIndex > 0)
			{
				this.kmDate.SelectedIndex -= 1;
			}
		}

		/// <summary>
		/// Stops at the last date; the redraw again comes from the combo's SelectedIndexChanged
		/// handler.
		/// </summary>
		private void btnDateNext_Click(object sender, EventArgs e)
		{
			if (this.kmDate.SelectedIndex < this.kmDate.Items.Count - 1)
			{
				this.kmDate.SelectedIndex += 1;
			}
		}
	}
}
