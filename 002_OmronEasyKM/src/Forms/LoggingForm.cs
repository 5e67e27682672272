/*
 * Drives a measurement-logging screen. The user picks up to ten units in measurement order, an
 * interval of 1, 5, 10, 15 or 30 seconds, a CSV output folder and a measurement mode, and the form
 * checks these before asking Program.CommManager to start interrupt-driven logging. The shared
 * measureInterval field ties the interval radio handlers, GetTargetComboBox, the start checks and
 * SetControls together: it decides how many unit combo boxes take part (1, 3, 5, 7 or 10).
 * btnMeasureStart_Click runs the checks, confirmations and board polling, configures
 * dgvLoggingData and registers UpdateLogging as the callback; UpdateLogging refreshes the grid on
 * each completed cycle and restores the stopped layout on each end kind. The chosen mode is sent
 * to the communication manager whenever it changes and is written to the configuration file when
 * the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.FileIO;
using static Omron.EasyKM.Library.Common.SystemConfig;
using Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM.Forms
{
	/// <summary>
	/// The form keeps only unitNoList and measureInterval as its own state; the grid and
	/// Program.CommManager get array copies of the selected units when logging starts, and the
	/// constructor points the grid at the shared Program.SettingData tables instead of private
	/// copies.
	/// </summary>
	public class LoggingForm : KMFormBase
	{
		#region enum

		/// <summary>特殊ユニットID</summary>
		private enum SpecialUnitID : int
		{
			/// <summary>未選択</summary>
			NotSelect = 0
		}


		/// <summary>計測モード区分</summary>
		private enum MeasureInterval : int
		{
			/// <summary>毎秒</summary>
			Interval_1 = 1,
			/// <summary>5秒間隔</summary>
			Interval_5 = 5,
			/// <summary>10秒間隔</summary>
			Interval_10 = 10,
			/// <summary>15秒間隔</summary>
			Interval_15 = 15,
			/// <summary>30秒間隔</summary>
			Interval_30 = 30,
		}


		/// <summary>コントロール状態切り替えシーン番号</summary>
		private enum ControlChangeStateScene : int
		{
			/// <summary>コントロールの初期化</summary>
			InitControls,
			/// <summary>計測準備時</summary>
			PrepareMeasurement,
			/// <summary>計測開始</summary>
			MeasureStart,
			/// <summary>計測停止</summary>
			MeasureStop
		}

		#endregion

		#region メッセージID

		/// <summary>操作説明：計測用の特殊基盤を設定してください。</summary>
		private const string LOGGING_RESOURCEID_DESCRIPTION_FILE_SELECT = "IDH10025";

		/// <summary>メッセージID:計測用の特殊基板を設定してください。（MEH10001）</summary>
		private const string LOGGING_MESSAGE_NOTHING_UNITNO = "MEH10001";
		/// <summary>メッセージID:CSV出力先を入力してください。（MEH10002）</summary>
		private const string LOGGING_MESSAGE_NOTHING_INPUT_CSVOUTPUT = "MEH10002";
		/// <summary>メッセージID:存在しないフォルダが指定されました。（MEH10003）</summary>
		private const string LOGGING_MESSAGE_NOEXIST_DIR_CSVOUTPUT = "MEH10003";
		/// <summary>メッセージID:CSV出力できない場所が指定されました。（MEH10004）</summary>
		private const string LOGGING_MESSAGE_IMPOSSIBLE_OUTPUT_CSVOUTPUT = "MEH10004";
		/// <summary>メッセージID:基盤の計測順序が重複しています。（MEH10005）</summary>
		private const string LOGGING_MESSAGE_OVERLAP_UNITNO = "MEH10005";
		/// <summary>メッセージID:基板情報の取得に失敗しました。（MEH10007）</summary>
		private const string LOGGING_MESSAGE_APPLICATION_CIRCUIT_ERR = "MEH10007";
		/// <summary>メッセージID:通信エラーが発生したため，データ収集を停止しました。（MEH10008）</summary>
		private const string LOGGING_MESSAGE_STOP_MEASURE_BY_COMERROR = "MEH10008";
		/// <summary>メッセージID:測定値記録計測区分書込み失敗（MEH10009）</summary>
		private const string LOGGING_MESSAGE_WRITE_MEASURE_KIND_ERR = "MEH10009";

		/// <summary>メッセージID:処理を開始しました。処理が完了するまで他画面へは移動できません。（MIH10001）</summary>
		private const string LOGGING_MESSAGE_CANT_MOVE = "MIH10001";
		/// <summary>メッセージID:設定した時間が経過したため，データ収集を停止しました。（MIH10002）</summary>
		private const string LOGGING_MESSAGE_STOP_MEASURE_BY_TIMEOVER = "MIH10002";
		/// <summary>メッセージID:データ収集を停止しました。（MIH10003）</summary>
		private const string LOGGING_MESSAGE_STOP_MEASURE_INFO = "MIH10003";

		/// <summary>メッセージID：データ収集を停止しますか。（MQH10001）</summary>
		private const string LOGGING_MESSAGE_STOP_MEASURE_CONFIRM = "MQH10001";
		/// <summary>メッセージID:データ収集を開始しますか。（MQH10002）</summary>
		private const string LOGGING_MESSAGE_EXECUTE_CONFIRMATION = "MQH10002";
		/// <summary>メッセージID:伝送必要のある基板が選択されています。（MQH10005）</summary>
		private const string LOGGING_MESSAGE_COMMNEED_ON = "MQH10005";

		#endregion

		#region LoggingDataSourceColumnName

		/// <summary>表示データ格納用データソースの項目名(キー)</summary>
		private const string LOGGING_DATASOURCE_COLUMN_NAME_KEY = "Key";

		/// <summary>表示データ格納用データソースの項目名(基盤名称)</summary>
		private const string LOGGING_DATASOURCE_COLUMN_NAME_NAME = "Name";

		/// <summary>表示データ格納用データソースの項目名(基盤No)</summary>
		private const string LOGGING_DATASOURCE_COLUMN_NAME_NO = "No";

		#endregion

		#region Constraint

		/// <summary>バックスラッシュ</summary>
		private const char BACK_SLASH_CHAR = '\\';

		/// <summary>環境変数：システムドライブ</summary>
		private const string ENV_SYSTEM_DRIVE = "SystemDrive";

		/// <summary>環境変数：システムルートドライブ</summary>
		private const string ENV_SYSTEM_ROOT = "SystemRoot";

		/// <summary>環境変数：プログラムファイル（x86）</summary>
		private const string ENV_PROGRAMFILES_X86 = "ProgramFiles(x86)";

		/// <summary>基盤機種：KM50</summary>
		private const string UNIT_TYPE_KM50 = "KM50";

		/// <summary>UnitNoのコンボボックスの個数</summary>
		private const int UNITNO_COMBO_NUM = 10;

		#endregion

		#region Designer Initialized Fields
		/// <summary>Required Designer Variable</summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>タブページ（測定値記録）</summary>
		private TabPage tpgLogging;
		/// <summary>タブコントロール</summary>
		private TabControl tctrlLogging;

		/// <summary>
		/// Holds the five interval radio buttons. PrepareMeasurement and MeasureStart disable this
		/// group as a whole and MeasureStop re-enables it, whereas InitControls enables the buttons
		/// one by one.
		/// </summary>
		private GroupBox   grpMeasurementInterval;
		private Label      lblMeasurementInterval;

		/// <summary>
		/// The ten unit combo boxes are measurement-order slots 1 to 10. Each gets its own list
		/// from SetUnitNoComboBox, where index 0 is a blank entry meaning no unit. Only the first
		/// 1, 3, 5, 7 or 10 slots are enabled, for the 1, 5, 10, 15 or 30 second interval.
		/// </summary>
		private ComboBox cmbUnitNo10;
		private ComboBox cmbUnitNo5;
		private ComboBox cmbUnitNo9;
		private ComboBox cmbUnitNo4;
		private ComboBox cmbUnitNo8;
		private ComboBox cmbUnitNo3;
		private ComboBox cmbUnitNo7;
		private ComboBox cmbUnitNo2;
		private ComboBox cmbUnitNo6;
		private ComboBox cmbUnitNo1;
		private Label       lblUnitNo;

		/// <summary>
		/// Each interval button's CheckedChanged handler writes measureInterval and enables the
		/// matching number of unit slots.
		/// </summary>
		private RadioButton rdoInterval30Second;
		private RadioButton rdoInterval15Second;
		private RadioButton rdoInterval10Second;
		private RadioButton rdoInterval5Second;
		private RadioButton rdoInterval1Second;

		private Label     lblCsvOutputDest;
		/// <summary>
		/// Free-text folder path for the CSV output; it is checked only when Start is pressed, by
		/// CheckBeforeMeasure, and is handed to the grid unchanged.
		/// </summary>
		private TextBox   txtCsvOutputDest;


		/// <summary>
		/// Filled only when logging starts, with a blank entry followed by each measured unit
		/// number; its Text is passed to the grid as a row filter.
		/// </summary>
		private ComboBox cmbDispUnitNo;
		private Label lblDispUnitNo;

		/// <summary>
		/// Grid that shows the logging results. The constructor creates its columns and gives it
		/// the settings tables, and btnMeasureStart_Click sets its units, mode and CSV path before
		/// InitializationGrid.
		/// </summary>
		private KMLoggingDataGridView dgvLoggingData;

		private KMButton btnCsvOutputDest;
		/// <summary>
		/// No SetControls scene shows Start and Stop together, and PrepareMeasurement hides both,
		/// so Start cannot be clicked again while the checks and dialogs of a start run.
		/// </summary>
		private KMButton btnMeasureStop;
		private KMButton btnMeasureStart;

		/// <summary>計測モードグループボックス</summary>
		private GroupBox grpMeasureMode;

		/// <summary>データ限定モードラジオボタン</summary>
		private RadioButton rdoLightMode;
		/// <summary>全項目計測モードラジオボタン</summary>
		private RadioButton rdoStandardMode;
		#endregion

		#region private member

		/// <summary>計測対象ユニットNoリスト</summary>
		private List<int> unitNoList;

		/// <summary>計測データ取得間隔</summary>
		private int measureInterval;

		#endregion

		#region Dispose

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tpgLogging = new System.Windows.Forms.TabPage();
			this.grpMeasureMode = new System.Windows.Forms.GroupBox();
			this.rdoLightMode = new System.Windows.Forms.RadioButton();
			this.rdoStandardMode = new System.Windows.Forms.RadioButton();
			this.dgvLoggingData = new KMLoggingDataGridView(this.components);
			this.cmbDispUnitNo = new System.Windows.Forms.ComboBox();
			this.lblDispUnitNo = new System.Windows.Forms.Label();
			this.btnMeasureStop = new KMButton();
			this.btnMeasureStart = new KMButton();
			this.btnCsvOutputDest = new KMButton();
			this.lblCsvOutputDest = new System.Windows.Forms.Label();
			this.txtCsvOutputDest = new System.Windows.Forms.TextBox();
			this.grpMeasurementInterval = new System.Windows.Forms.GroupBox();
			this.rdoInterval30Second = new System.Windows.Forms.RadioButton();
			this.rdoInterval15Second = new System.Windows.Forms.RadioButton();
			this.rdoInterval10Second = new System.Windows.Forms.RadioButton();
			this.rdoInterval5Second = new System.Windows.Forms.RadioButton();
			this.rdoInterval1Second = new System.Windows.Forms.RadioButton();
			this.lblMeasurementInterval = new System.Windows.Forms.Label();
			this.cmbUnitNo10 = new System.Windows.Forms.ComboBox();
			this.cmbUnitNo5 = new System.Windows.Forms.ComboBox();
			this.cmbUnitNo9 = new System.Windows.Forms.ComboBox();
			this.cmbUnitNo4 = new System.Windows.Forms.ComboBox();
			this.cmbUnitNo8 = new System.Windows.Forms.ComboBox();
			this.cmbUnitNo3 = new System.Windows.Forms.ComboBox();
			this.cmbUnitNo7 = new System.Windows.Forms.ComboBox();
			this.cmbUnitNo2 = new System.Windows.Forms.ComboBox();
			this.cmbUnitNo6 = new System.Windows.Forms.ComboBox();
			this.cmbUnitNo1 = new System.Windows.Forms.ComboBox();
			this.lblUnitNo = new System.Windows.Forms.Label();
			this.tctrlLogging = new System.Windows.Forms.TabControl();
			this.tpgLogging.SuspendLayout();
			this.grpMeasureMode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvLoggingData)).BeginInit();
			this.grpMeasurementInterval.SuspendLayout();
			this.tctrlLogging.SuspendLayout();
			this.SuspendLayout();
			//
			// tpgLogging
			//
			this.tpgLogging.Controls.Add(this.grpMeasureMode);
			this.tpgLogging.Controls.Add(this.dgvLoggingData);
			this.tpgLogging.Controls.Add(this.cmbDispUnitNo);
			this.tpgLogging.Controls.Add(this.lblDispUnitNo);
			this.tpgLogging.Controls.Add(this.btnMeasureStop);
			this.tpgLogging.Controls.Add(this.btnMeasureStart);
			this.tpgLogging.Controls.Add(this.btnCsvOutputDest);
			this.tpgLogging.Controls.Add(this.lblCsvOutputDest);
			this.tpgLogging.Controls.Add(this.txtCsvOutputDest);
			this.tpgLogging.Controls.Add(this.grpMeasurementInterval);
			this.tpgLogging.Controls.Add(this.lblMeasurementInterval);
			this.tpgLogging.Controls.Add(this.cmbUnitNo10);
			this.tpgLogging.Controls.Add(this.cmbUnitNo5);
			this.tpgLogging.Controls.Add(this.cmbUnitNo9);
			this.tpgLogging.Controls.Add(this.cmbUnitNo4);
			this.tpgLogging.Controls.Add(this.cmbUnitNo8);
			this.tpgLogging.Controls.Add(this.cmbUnitNo3);
			this.tpgLogging.Controls.Add(this.cmbUnitNo7);
			this.tpgLogging.Controls.Add(this.cmbUnitNo2);
			this.tpgLogging.Controls.Add(this.cmbUnitNo6);
			this.tpgLogging.Controls.Add(this.cmbUnitNo1);
			this.tpgLogging.Controls.Add(this.lblUnitNo);
			this.tpgLogging.Location = new System.Drawing.Point(4, 22);
			this.tpgLogging.Name = "tpgLogging";
			this.tpgLogging.Padding = new System.Windows.Forms.Padding(3);
			this.tpgLogging.Size = new System.Drawing.Size(980, 554);
			this.tpgLogging.TabIndex = 0;
			this.tpgLogging.Tag = "IDH10001";
			this.tpgLogging.UseVisualStyleBackColor = true;
			//
			// grpMeasureMode
			//
			this.grpMeasureMode.Controls.Add(this.rdoLightMode);
			this.grpMeasureMode.Controls.Add(this.rdoStandardMode);
			this.grpMeasureMode.Location = new System.Drawing.Point(670, 6);
			this.grpMeasureMode.Name = "grpMeasureMode";
			this.grpMeasureMode.Size = new System.Drawing.Size(278, 61);
			this.grpMeasureMode.TabIndex = 13;
			this.grpMeasureMode.TabStop = false;
			this.grpMeasureMode.Tag = "IDH10014";
			this.grpMeasureMode.Text = "計測モード";
			//
			// rdoLightMode
			//
			this.rdoLightMode.AutoSize = true;
			this.rdoLightMode.Location = new System.Drawing.Point(17, 39);
			this.rdoLightMode.Name = "rdoLightMode";
			this.rdoLightMode.Size = new System.Drawing.Size(103, 16);
			this.rdoLightMode.TabIndex = 1;
			this.rdoLightMode.TabStop = true;
			this.rdoLightMode.Tag = "IDH10016";
			this.rdoLightMode.Text = "データ限定モード";
			this.rdoLightMode.UseVisualStyleBackColor = true;
			this.rdoLightMode.CheckedChanged += new System.EventHandler(this.rdoLightMode_CheckedChanged);
			//
			// rdoStandardMode
			//
			this.rdoStandardMode.AutoSize = true;
			this.rdoStandardMode.Location = new System.Drawing.Point(17, 18);
			this.rdoStandardMode.Name = "rdoStandardMode";
			this.rdoStandardMode.Size = new System.Drawing.Size(111, 16);
			this.rdoStandardMode.TabIndex = 0;
			this.rdoStandardMode.Tag = "IDH10015";
			this.rdoStandardMode.Text = "全項目計測モード";
			this.rdoStandardMode.UseVisualStyleBackColor = true;
			this.rdoStandardMode.CheckedChanged += new System.EventHandler(this.rdoStandardMode_CheckedChanged);
			//
			// dgvLoggingData
			//
			this.dgvLoggingData.AllowUserToAddRows = false;
			this.dgvLoggingData.AllowUserToDeleteRows = false;
			this.dgvLoggingData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dgvLoggingData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvLoggingData.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
			this.dgvLoggingData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvLoggingData.Location = new System.Drawing.Point(16, 122);
			this.dgvLoggingData.Name = "dgvLoggingData";
			this.dgvLoggingData.ReadOnly = true;
			this.dgvLoggingData.RowTemplate.Height = 21;
			this.dgvLoggingData.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
			this.dgvLoggingData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvLoggingData.Size = new System.Drawing.Size(945, 384);
			this.dgvLoggingData.TabIndex = 21;
			//
			// cmbDispUnitNo
			//
			this.cmbDispUnitNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDispUnitNo.FormattingEnabled = true;
			this.cmbDispUnitNo.Location = new System.Drawing.Point(560, 6);
			this.cmbDispUnitNo.Name = "cmbDispUnitNo";
			this.cmbDispUnitNo.Size = new System.Drawing.Size(50, 20);
			this.cmbDispUnitNo.TabIndex = 12;
			this.cmbDispUnitNo.SelectedIndexChanged += new System.EventHandler(this.cmbDispUnitNo_SelectedIndexChanged);
			//
			// lblDispUnitNo
			//
			this.lblDispUnitNo.Location = new System.Drawing.Point(438, 9);
			this.lblDispUnitNo.Name = "lblDispUnitNo";
			this.lblDispUnitNo.Size = new System.Drawing.Size(116, 16);
			this.lblDispUnitNo.TabIndex = 11;
			this.lblDispUnitNo.Tag = "IDH10003";
			//
			// btnMeasureStop
			//
			this.btnMeasureStop.Location = new System.Drawing.Point(806, 87);
			this.btnMeasureStop.Name = "btnMeasureStop";
			this.btnMeasureStop.Size = new System.Drawing.Size(130, 23);
			this.btnMeasureStop.TabIndex = 20;
			this.btnMeasureStop.Tag = "IDH10013";
			this.btnMeasureStop.UseVisualStyleBackColor = true;
			this.btnMeasureStop.Click += new System.EventHandler(this.btnMeasureStop_Click);
			//
			// btnMeasureStart
			//
			this.btnMeasureStart.Location = new System.Drawing.Point(670, 87);
			this.btnMeasureStart.Name = "btnMeasureStart";
			this.btnMeasureStart.Size = new System.Drawing.Size(130, 23);
			this.btnMeasureStart.TabIndex = 19;
			this.btnMeasureStart.Tag = "IDH10012";
			this.btnMeasureStart.UseVisualStyleBackColor = true;
			this.btnMeasureStart.Click += new System.EventHandler(this.btnMeasureStart_Click);
			//
			// btnCsvOutputDest
			//
			this.btnCsvOutputDest.Location = new System.Drawing.Point(482, 89);
			this.btnCsvOutputDest.Name = "btnCsvOutputDest";
			this.btnCsvOutputDest.Size = new System.Drawing.Size(90, 23);
			this.btnCsvOutputDest.TabIndex = 18;
			this.btnCsvOutputDest.Tag = "IDH10011";
			this.btnCsvOutputDest.UseVisualStyleBackColor = true;
			this.btnCsvOutputDest.Click += new System.EventHandler(this.btnCsvOutputDest_Click);
			//
			// lblCsvOutputDest
			//
			this.lblCsvOutputDest.Location = new System.Drawing.Point(17, 94);
			this.lblCsvOutputDest.Name = "lblCsvOutputDest";
			this.lblCsvOutputDest.Size = new System.Drawing.Size(74, 16);
			this.lblCsvOutputDest.TabIndex = 16;
			this.lblCsvOutputDest.Tag = "IDH10010";
			//
			// txtCsvOutputDest
			//
			this.txtCsvOutputDest.Location = new System.Drawing.Point(97, 91);
			this.txtCsvOutputDest.Name = "txtCsvOutputDest";
			this.txtCsvOutputDest.Size = new System.Drawing.Size(379, 19);
			this.txtCsvOutputDest.TabIndex = 17;
			//
			// grpMeasurementInterval
			//
			this.grpMeasurementInterval.Controls.Add(this.rdoInterval30Second);
			this.grpMeasurementInterval.Controls.Add(this.rdoInterval15Second);
			this.grpMeasurementInterval.Controls.Add(this.rdoInterval10Second);
			this.grpMeasurementInterval.Controls.Add(this.rdoInterval5Second);
			this.grpMeasurementInterval.Controls.Add(this.rdoInterval1Second);
			this.grpMeasurementInterval.Location = new System.Drawing.Point(97, 53);
			this.grpMeasurementInterval.Name = "grpMeasurementInterval";
			this.grpMeasurementInterval.Size = new System.Drawing.Size(453, 32);
			this.grpMeasurementInterval.TabIndex = 15;
			this.grpMeasurementInterval.TabStop = false;
			//
			// rdoInterval30Second
			//
			this.rdoInterval30Second.AutoSize = true;
			this.rdoInterval30Second.Location = new System.Drawing.Point(316, 11);
			this.rdoInterval30Second.Name = "rdoInterval30Second";
			this.rdoInterval30Second.Size = new System.Drawing.Size(14, 13);
			this.rdoInterval30Second.TabIndex = 4;
			this.rdoInterval30Second.TabStop = true;
			this.rdoInterval30Second.Tag = "IDH10009";
			this.rdoInterval30Second.UseVisualStyleBackColor = true;
			this.rdoInterval30Second.CheckedChanged += new System.EventHandler(this.rdoInterval30Second_CheckedChanged);
			//
			// rdoInterval15Second
			//
			this.rdoInterval15Second.AutoSize = true;
			this.rdoInterval15Second.Location = new System.Drawing.Point(236, 11);
			this.rdoInterval15Second.Name = "rdoInterval15Second";
			this.rdoInterval15Second.Size = new System.Drawing.Size(14, 13);
			this.rdoInterval15Second.TabIndex = 3;
			this.rdoInterval15Second.TabStop = true;
			this.rdoInterval15Second.Tag = "IDH10008";
			this.rdoInterval15Second.UseVisualStyleBackColor = true;
			this.rdoInterval15Second.CheckedChanged += new System.EventHandler(this.rdoInterval15Second_CheckedChanged);
			//
			// rdoInterval10Second
			//
			this.rdoInterval10Second.AutoSize = true;
			this.rdoInterval10Second.Location = new System.Drawing.Point(155, 11);
			this.rdoInterval10Second.Name = "rdoInterval10Second";
			this.rdoInterval10Second.Size = new System.Drawing.Size(14, 13);
			this.rdoInterval10Second.TabIndex = 2;
			this.rdoInterval10Second.TabStop = true;
			this.rdoInterval10Second.Tag = "IDH10007";
			this.rdoInterval10Second.UseVisualStyleBackColor = true;
			this.rdoInterval10Second.CheckedChanged += new System.EventHandler(this.rdoInterval10Second_CheckedChanged);
			//
			// rdoInterval5Second
			//
			this.rdoInterval5Second.AutoSize = true;
			this.rdoInterval5Second.Location = new System.Drawing.Point(80, 11);
			this.rdoInterval5Second.Name = "rdoInterval5Second";
			this.rdoInterval5Second.Size = new System.Drawing.Size(14, 13);
			this.rdoInterval5Second.TabIndex = 1;
			this.rdoInterval5Second.TabStop = true;
			this.rdoInterval5Second.Tag = "IDH10006";
			this.rdoInterval5Second.UseVisualStyleBackColor = true;
			this.rdoInterval5Second.CheckedChanged += new System.EventHandler(this.rdoInterval5Second_CheckedChanged);
			//
			// rdoInterval1Second
			//
			this.rdoInterval1Second.AutoSize = true;
			this.rdoInterval1Second.Location = new System.Drawing.Point(8, 11);
			this.rdoInterval1Second.Name = "rdoInterval1Second";
			this.rdoInterval1Second.Size = new System.Drawing.Size(14, 13);
			this.rdoInterval1Second.TabIndex = 0;
			this.rdoInterval1Second.TabStop = true;
			this.rdoInterval1Second.Tag = "IDH10005";
			this.rdoInterval1Second.UseVisualStyleBackColor = true;
			this.rdoInterval1Second.CheckedChanged += new System.EventHandler(this.rdoInterval1Second_CheckedChanged);
			//
			// lblMeasurementInterval
			//
			this.lblMeasurementInterval.Location = new System.Drawing.Point(17, 66);
			this.lblMeasurementInterval.Name = "lblMeasurementInterval";
			this.lblMeasurementInterval.Size = new System.Drawing.Size(74, 16);
			this.lblMeasurementInterval.TabIndex = 14;
			this.lblMeasurementInterval.Tag = "IDH10004";
			//
			// cmbUnitNo10
			//
			this.cmbUnitNo10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUnitNo10.FormattingEnabled = true;
			this.cmbUnitNo10.Location = new System.Drawing.Point(321, 32);
			this.cmbUnitNo10.Name = "cmbUnitNo10";
			this.cmbUnitNo10.Size = new System.Drawing.Size(50, 20);
			this.cmbUnitNo10.TabIndex = 10;
			//
			// cmbUnitNo5
			//
			this.cmbUnitNo5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUnitNo5.FormattingEnabled = true;
			this.cmbUnitNo5.Location = new System.Drawing.Point(321, 6);
			this.cmbUnitNo5.Name = "cmbUnitNo5";
			this.cmbUnitNo5.Size = new System.Drawing.Size(50, 20);
			this.cmbUnitNo5.TabIndex = 5;
			//
			// cmbUnitNo9
			//
			this.cmbUnitNo9.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUnitNo9.FormattingEnabled = true;
			this.cmbUnitNo9.Location = new System.Drawing.Point(265, 32);
			this.cmbUnitNo9.Name = "cmbUnitNo9";
			this.cmbUnitNo9.Size = new System.Drawing.Size(50, 20);
			this.cmbUnitNo9.TabIndex = 9;
			//
			// cmbUnitNo4
			//
			this.cmbUnitNo4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUnitNo4.FormattingEnabled = true;
			this.cmbUnitNo4.Location = new System.Drawing.Point(265, 6);
			this.cmbUnitNo4.Name = "cmbUnitNo4";
			this.cmbUnitNo4.Size = new System.Drawing.Size(50, 20);
			this.cmbUnitNo4.TabIndex = 4;
			//
			// cmbUnitNo8
			//
			this.cmbUnitNo8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUnitNo8.FormattingEnabled = true;
			this.cmbUnitNo8.Location = new System.Drawing.Point(209, 32);
			this.cmbUnitNo8.Name = "cmbUnitNo8";
			this.cmbUnitNo8.Size = new System.Drawing.Size(50, 20);
			this.cmbUnitNo8.TabIndex = 8;
			//
			// cmbUnitNo3
			//
			this.cmbUnitNo3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUnitNo3.FormattingEnabled = true;
			this.cmbUnitNo3.Location = new System.Drawing.Point(209, 6);
			this.cmbUnitNo3.Name = "cmbUnitNo3";
			this.cmbUnitNo3.Size = new System.Drawing.Size(50, 20);
			this.cmbUnitNo3.TabIndex = 3;
			//
			// cmbUnitNo7
			//
			this.cmbUnitNo7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUnitNo7.FormattingEnabled = true;
			this.cmbUnitNo7.Location = new System.Drawing.Point(153, 32);
			this.cmbUnitNo7.Name = "cmbUnitNo7";
			this.cmbUnitNo7.Size = new System.Drawing.Size(50, 20);
			this.cmbUnitNo7.TabIndex = 7;
			//
			// cmbUnitNo2
			//
			this.cmbUnitNo2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUnitNo2.FormattingEnabled = true;
			this.cmbUnitNo2.Location = new System.Drawing.Point(153, 6);
			this.cmbUnitNo2.Name = "cmbUnitNo2";
			this.cmbUnitNo2.Size = new System.Drawing.Size(50, 20);
			this.cmbUnitNo2.TabIndex = 2;
			//
			// cmbUnitNo6
			//
			this.cmbUnitNo6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUnitNo6.FormattingEnabled = true;
			this.cmbUnitNo6.Location = new System.Drawing.Point(97, 32);
			this.cmbUnitNo6.Name = "cmbUnitNo6";
			this.cmbUnitNo6.Size = new System.Drawing.Size(50, 20);
			this.cmbUnitNo6.TabIndex = 6;
			//
			// cmbUnitNo1
			//
			this.cmbUnitNo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbUnitNo1.FormattingEnabled = true;
			this.cmbUnitNo1.Location = new System.Drawing.Point(97, 6);
			this.cmbUnitNo1.Name = "cmbUnitNo1";
			this.cmbUnitNo1.Size = new System.Drawing.Size(50, 20);
			this.cmbUnitNo1.TabIndex = 1;
			//
			// lblUnitNo
			//
			this.lblUnitNo.Location = new System.Drawing.Point(17, 9);
			this.lblUnitNo.Name = "lblUnitNo";
			this.lblUnitNo.Size = new System.Drawing.Size(74, 16);
			this.lblUnitNo.TabIndex = 0;
			this.lblUnitNo.Tag = "IDH10002";
			//
			// tctrlLogging
			//
			this.tctrlLogging.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tctrlLogging.Controls.Add(this.tpgLogging);
			this.tctrlLogging.Location = new System.Drawing.Point(12, 12);
			this.tctrlLogging.Name = "tctrlLogging";
			this.tctrlLogging.SelectedIndex = 0;
			this.tctrlLogging.Size = new System.Drawing.Size(988, 580);
			this.tctrlLogging.TabIndex = 0;
			this.tctrlLogging.TabStop = false;
			//
			// LoggingForm
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(1012, 616);
			this.Controls.Add(this.tctrlLogging);
			this.Name = "LoggingForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Tag = "IDH10026";
			this.Text = "LoggingForm";
			this.Load += new System.EventHandler(this.LogginForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoggingForm_FormClosing);
			this.tpgLogging.ResumeLayout(false);
			this.tpgLogging.PerformLayout();
			this.grpMeasureMode.ResumeLayout(false);
			this.grpMeasureMode.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvLoggingData)).EndInit();
			this.grpMeasurementInterval.ResumeLayout(false);
			this.grpMeasurementInterval.PerformLayout();
			this.tctrlLogging.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region constructor

		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		public LoggingForm()
		{
			//このスレッドのカルチャ情報を使用して環境が適切なEASE6-Handlerを起動するために必要な設定
			System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
			// Copies the formatting culture into the UI culture of the current thread before
			// InitializeComponent, so code that reads CurrentUICulture on this thread afterwards
			// sees the same culture as CurrentCulture.
			System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			// 計測区間管理情報
			base.KMInf = Program.SettingData.KMInf;

			// 計測対象ユニットNoリスト
			this.unitNoList = new List<int>();

			// データグリッドビューを生成
			this.dgvLoggingData.CreateColumns();

			// KmInf
			this.dgvLoggingData.KMInf = Program.SettingData.KMInf;

			// KmNet
			this.dgvLoggingData.KMNet = Program.SettingData.KMNet;
		}

		#endregion

		#region フォームコードルーチン

		/// <summary>
		/// フォームの初期化を行なう
		/// </summary>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		private void InitForm()
		{
			// タブ（測定値記録）の初期化
			this.InitLoggingTab();
		}

		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// タブ（測定値記録）の初期化を行なう
		/// </summary>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		private void InitLoggingTab()
		{
			// ユニットNoコンボボックスのセットアップを行なう
			this.InitUnitNoComboBox();

			// 表示ユニットのコンボボックスのクリア
			this.cmbDispUnitNo.Items.Clear();

			// CSV出力先テキストボックスのクリア
			this.txtCsvOutputDest.Text = "";

			// Restores the saved mode from the first MEASURE_KIND row, column LOGGING, the same
			// names LoggingForm_FormClosing writes. "0" selects standard, "1" selects limited, and
			// any other value falls back to standard. The designer leaves both buttons unchecked,
			// so setting Checked here raises the mode handler and sends the restored mode to the
			// communication manager during Load.
			switch(Program.SettingData.KMNet.Tables["MEASURE_KIND"].Rows[0]["LOGGING"].ToString())
			{
				case "0":
					this.rdoStandardMode.Checked = true;
					break;
				case "1":
					this.rdoLightMode.Checked = true;
					break;
				default:
					this.rdoStandardMode.Checked = true;
					break;
			}

			// コントロールの状態を切り替え(コントロールの初期化)
			this.SetControls(ControlChangeStateScene.InitControls);
		}

		#region Unitコンボボックスの初期化

		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// ユニットNoコンボボックスのセットアップを行なう
		/// </summary>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/00/00</para>
		/// <para>Update:2010/00/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		private void InitUnitNoComboBox()
		{
			// ユニットNoコンボをセットアップ
			this.SetUnitNoComboBox(cmbUnitNo1);
			this.SetUnitNoComboBox(cmbUnitNo2);
			this.SetUnitNoComboBox(cmbUnitNo3);
			this.SetUnitNoComboBox(cmbUnitNo4);
			this.SetUnitNoComboBox(cmbUnitNo5);
			this.SetUnitNoComboBox(cmbUnitNo6);
			this.SetUnitNoComboBox(cmbUnitNo7);
			this.SetUnitNoComboBox(cmbUnitNo8);
			this.SetUnitNoComboBox(cmbUnitNo9);
			this.SetUnitNoComboBox(cmbUnitNo10);
		}


		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// ユニットNoコンボボックスのセットアップを行なう
		/// </summary>
		/// <param name="cmbUnitNo">設定対象コンボボックス</param>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		private void SetUnitNoComboBox(ComboBox cmbUnitNo)
		{
			// A new DataTable is built for every combo box, so the ten boxes do not share one
			// binding source and a selection in one box does not move the others.
			DataTable dtDs = new DataTable();

			dtDs.Columns.Add(LOGGING_DATASOURCE_COLUMN_NAME_KEY);
			dtDs.Columns.Add(LOGGING_DATASOURCE_COLUMN_NAME_NAME);
			dtDs.Columns.Add(LOGGING_DATASOURCE_COLUMN_NAME_NO, typeof(int));

			// The blank placeholder row is added first, so SelectedIndex 0 always means no unit;
			// the checks compare SelectedIndex against SpecialUnitID.NotSelect for this reason.
			DataRow drNewRow = dtDs.NewRow();
			drNewRow[LOGGING_DATASOURCE_COLUMN_NAME_KEY] = "";
			drNewRow[LOGGING_DATASOURCE_COLUMN_NAME_NAME] = "";
			drNewRow[LOGGING_DATASOURCE_COLUMN_NAME_NO] = 0;
			dtDs.Rows.Add(drNewRow);

			#region フィルタ済みテーブル作成
			// フィルタ済みのラインナップデータを取得
			DataView filteredLineUp = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);

			// 種別が"0"のデータに絞り込む
			filteredLineUp.RowFilter = string.Format("{0} = '{1}'", "Type", "0");

			// GUINo順にソートする
			filteredLineUp.Sort = "GUINo";
			#endregion

			// 表示データ格納用データソースへの格納
			DataRow drUnitName = Program.SettingData.KMInf.Tables["UNIT_NAME"].Rows[0];

			// 表示データの格納はKM-INFのUNIT_KINDに存在する項目のみ行う
			foreach (DataColumn column in drUnitName.Table.Columns)
			{
				// A unit column is listed only if its UNIT_NAME entry is non-empty and the
				// GUI_UNIT_KIND value in the same column is found among the Type 0 lineup rows.
				// DataView.Find searches the sort key, GUINo here, and returns -1 when nothing
				// matches. Columns are visited in UNIT_NAME column order, and that order becomes
				// the list order of every slot.
				if (drUnitName[column.ColumnName].ToString().Length != 0 &&
					filteredLineUp.Find(Program.SettingData.KMInf.Tables["GUI_UNIT_KIND"].Rows[0][column.ColumnName]) != -1)
				{
					drNewRow = dtDs.NewRow();
					drNewRow[LOGGING_DATASOURCE_COLUMN_NAME_KEY] = column.ColumnName;
					drNewRow[LOGGING_DATASOURCE_COLUMN_NAME_NAME] = drUnitName[column.ColumnName].ToString();
					// Column names are parsed as integers, so a listed column must have a numeric
					// name. Otherwise int.Parse throws, and the exception ends up in the Load
					// handler's catch.
					drNewRow[LOGGING_DATASOURCE_COLUMN_NAME_NO] = int.Parse(column.ColumnName);
					dtDs.Rows.Add(drNewRow);
				}
			}

			cmbUnitNo.Items.Clear();
			cmbUnitNo.DataSource = dtDs;
			// The visible text is the Key column, the unit's column name, not its Name.
			// CheckCommNeedUnitNo and GetMeasureUnitNo turn that text back into a unit number with
			// int.Parse(target.Text).
			cmbUnitNo.DisplayMember = LOGGING_DATASOURCE_COLUMN_NAME_KEY;
		}
		#endregion

		#region 計測間隔に応じた対象ユニットNoコンボボックスの取得

		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// 計測間隔に応じた対象のユニットNoコンボボックスを取得する
		/// </summary>
		/// <returns>対象のコンボボックス一覧</returns>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		private ComboBox[] GetTargetComboBox()
		{
			// 対象を選択する
			ComboBox[] ret = null;

			// The interval sets how many leading slots take part: 1 s uses slot 1, 5 s slots 1-3,
			// 10 s slots 1-5, 15 s slots 1-7 and 30 s all ten. These are the same counts the radio
			// handlers and the MeasureStop scene enable. In this form measureInterval is only ever
			// assigned one of the five MeasureInterval values.
			switch ((MeasureInterval)this.measureInterval)
			{
				case MeasureInterval.Interval_1:
					ret = new ComboBox[1];
					ret[0] = cmbUnitNo1;
					break;
				case MeasureInterval.Interval_5:
					ret = new ComboBox[3];
					ret[0] = cmbUnitNo1;
					ret[1] = cmbUnitNo2;
					ret[2] = cmbUnitNo3;
					break;
				case MeasureInterval.Interval_10:
					ret = new ComboBox[5];
					ret[0] = cmbUnitNo1;
					ret[1] = cmbUnitNo2;
					ret[2] = cmbUnitNo3;
					ret[3] = cmbUnitNo4;
					ret[4] = cmbUnitNo5;
					break;
				case MeasureInterval.Interval_15:
					ret = new ComboBox[7];
					ret[0] = cmbUnitNo1;
					ret[1] = cmbUnitNo2;
					ret[2] = cmbUnitNo3;
					ret[3] = cmbUnitNo4;
					ret[4] = cmbUnitNo5;
					ret[5] = cmbUnitNo6;
					ret[6] = cmbUnitNo7;
					break;
				case MeasureInterval.Interval_30:
					ret = new ComboBox[10];
					ret[0] = cmbUnitNo1;
					ret[1] = cmbUnitNo2;
					ret[2] = cmbUnitNo3;
					ret[3] = cmbUnitNo4;
					ret[4] = cmbUnitNo5;
					ret[5] = cmbUnitNo6;
					ret[6] = cmbUnitNo7;
					ret[7] = cmbUnitNo8;
					ret[8] = cmbUnitNo9;
					ret[9] = cmbUnitNo10;
					break;
			}

			// 返却
			return ret;
		}
		#endregion

		#region コントロールの状態を変化させる

		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// コントロールの状態を変化させる
		/// </summary>
		/// <param name="controlChangeStateScenceNo">変更部品シーン番号</param>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		private void SetControls(ControlChangeStateScene controlChangeStateScenceNo)
		{
			// All flags start false. Only the MeasureStop scene fills them; the other scenes set
			// each combo box directly.
			bool[] enabled = new bool[UNITNO_COMBO_NUM];

			switch ((int)controlChangeStateScenceNo)
			{
				#region コントロールの初期化
				case (int)ControlChangeStateScene.InitControls:
					// The initial layout matches a 1 second interval: only slot 1 is enabled, and
					// the 1 second button and measureInterval are reset together.
					this.lblUnitNo.Enabled = true;

					this.cmbUnitNo1.Enabled = true;
					this.cmbUnitNo2.Enabled = false;
					this.cmbUnitNo3.Enabled = false;
					this.cmbUnitNo4.Enabled = false;
					this.cmbUnitNo5.Enabled = false;
					this.cmbUnitNo6.Enabled = false;
					this.cmbUnitNo7.Enabled = false;
					this.cmbUnitNo8.Enabled = false;
					this.cmbUnitNo9.Enabled = false;
					this.cmbUnitNo10.Enabled = false;

					this.lblMeasurementInterval.Enabled = true;

					this.rdoInterval1Second.Enabled = true;
					this.rdoInterval5Second.Enabled = true;
					this.rdoInterval10Second.Enabled = true;
					this.rdoInterval15Second.Enabled = true;
					this.rdoInterval30Second.Enabled = true;

					this.rdoInterval1Second.Select();
					// measureInterval is written directly as well, so GetTargetComboBox sees the 1
					// second layout even if no interval CheckedChanged handler runs.
					this.measureInterval = (int)MeasureInterval.Interval_1;

					this.lblCsvOutputDest.Enabled = true;
					this.txtCsvOutputDest.Enabled = true;
					this.btnCsvOutputDest.Enabled = true;
					this.grpMeasureMode.Enabled = true;

					this.btnMeasureStart.Visible = true;
					this.btnMeasureStop.Visible = false;

					this.dgvLoggingData.SetControlState(KMLoggingDataGridView.LoggingGridState.Initialization);

					break;
				#endregion

				#region 計測準備時
				// Locks every input, including the mode group and both buttons, while
				// btnMeasureStart_Click runs its checks, dialogs and board polling. Each abort
				// path there switches to MeasureStop to unlock them again.
				case (int)ControlChangeStateScene.PrepareMeasurement:
					this.lblUnitNo.Enabled = false;

					this.cmbUnitNo1.Enabled = false;
					this.cmbUnitNo2.Enabled = false;
					this.cmbUnitNo3.Enabled = false;
					this.cmbUnitNo4.Enabled = false;
					this.cmbUnitNo5.Enabled = false;
					this.cmbUnitNo6.Enabled = false;
					this.cmbUnitNo7.Enabled = false;
					this.cmbUnitNo8.Enabled = false;
					this.cmbUnitNo9.Enabled = false;
					this.cmbUnitNo10.Enabled = false;

					this.lblMeasurementInterval.Enabled = false;
					this.grpMeasurementInterval.Enabled = false;

					this.lblCsvOutputDest.Enabled = false;
					this.txtCsvOutputDest.Enabled = false;
					this.btnCsvOutputDest.Enabled = false;
					this.grpMeasureMode.Enabled = false;

					this.btnMeasureStart.Visible = false;
					this.btnMeasureStop.Visible = false;

					this.dgvLoggingData.SetControlState(KMLoggingDataGridView.LoggingGridState.Executing);

					break;
				#endregion

				#region 計測中
				// Same locks as PrepareMeasurement, except that Stop becomes visible, so Stop is
				// the only button shown during logging.
				case (int)ControlChangeStateScene.MeasureStart:
					this.lblUnitNo.Enabled = false;

					this.cmbUnitNo1.Enabled = false;
					this.cmbUnitNo2.Enabled = false;
					this.cmbUnitNo3.Enabled = false;
					this.cmbUnitNo4.Enabled = false;
					this.cmbUnitNo5.Enabled = false;
					this.cmbUnitNo6.Enabled = false;
					this.cmbUnitNo7.Enabled = false;
					this.cmbUnitNo8.Enabled = false;
					this.cmbUnitNo9.Enabled = false;
					this.cmbUnitNo10.Enabled = false;

					this.lblMeasurementInterval.Enabled = false;
					this.grpMeasurementInterval.Enabled = false;

					this.lblCsvOutputDest.Enabled = false;
					this.txtCsvOutputDest.Enabled = false;
					this.btnCsvOutputDest.Enabled = false;
					this.grpMeasureMode.Enabled = false;

					this.btnMeasureStart.Visible = false;
					this.btnMeasureStop.Visible = true;

					this.dgvLoggingData.SetControlState(KMLoggingDataGridView.LoggingGridState.Executing);

					break;
				#endregion

				#region 計測停止
				case (int)ControlChangeStateScene.MeasureStop:
					this.lblUnitNo.Enabled = true;

					// Re-enables the slots for the interval still held in measureInterval, so the
					// layout after a stop matches the radio button left selected; the selections
					// in the boxes are not changed. Example: with measureInterval 15 the first
					// seven flags are true and slots 8-10 stay disabled.
					switch (this.measureInterval)
					{
						case 1:
							enabled[0] = true;
							enabled[1] = false;
							enabled[2] = false;
							enabled[3] = false;
							enabled[4] = false;
							enabled[5] = false;
							enabled[6] = false;
							enabled[7] = false;
							enabled[8] = false;
							enabled[9] = false;
							break;
						case 5:
							enabled[0] = true;
							enabled[1] = true;
							enabled[2] = true;
							enabled[3] = false;
							enabled[4] = false;
							enabled[5] = false;
							enabled[6] = false;
							enabled[7] = false;
							enabled[8] = false;
							enabled[9] = false;
							break;
						case 10:
							enabled[0] = true;
							enabled[1] = true;
							enabled[2] = true;
							enabled[3] = true;
							enabled[4] = true;
							enabled[5] = false;
							enabled[6] = false;
							enabled[7] = false;
							enabled[8] = false;
							enabled[9] = false;
							break;
						case 15:
							enabled[0] = true;
							enabled[1] = true;
							enabled[2] = true;
							enabled[3] = true;
							enabled[4] = true;
							enabled[5] = true;
							enabled[6] = true;
							enabled[7] = false;
							enabled[8] = false;
							enabled[9] = false;
							break;
						case 30:
							enabled[0] = true;
							enabled[1] = true;
							enabled[2] = true;
							enabled[3] = true;
							enabled[4] = true;
							enabled[5] = true;
							enabled[6] = true;
							enabled[7] = true;
							enabled[8] = true;
							enabled[9] = true;
							break;
					}

					// Flag i is applied to slot i+1, in the same slot order GetTargetComboBox
					// uses.
					SetEnableUnitNoComboBox(enabled);

					this.lblMeasurementInterval.Enabled = true;
					this.grpMeasurementInterval.Enabled = true;

					this.lblCsvOutputDest.Enabled = true;
					this.txtCsvOutputDest.Enabled = true;
					this.btnCsvOutputDest.Enabled = true;
					this.grpMeasureMode.Enabled = true;

					this.btnMeasureStart.Visible = true;
					this.btnMeasureStop.Visible = false;

					this.dgvLoggingData.SetControlState(KMLoggingDataGridView.LoggingGridState.ExecuteEnd);
					break;
				#endregion
			}

			// 表示ユニット用コンボボックスを毎回有効にする
			this.lblDispUnitNo.Enabled = true;
			// Runs after every scene, so the display filter stays usable both during logging and
			// after it ends.
			this.cmbDispUnitNo.Enabled = true;
		}

		#endregion

		#endregion

		#region エンジンタスクからのコールバック

		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// エンジンタスクから呼ばれて処理を返す
		/// </summary>
		/// <param name="kind">ロギング実行状態</param>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2009/12/00</para>
		/// <para>Update:2010/08/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		public void UpdateLogging(LoggingExecKind kind)
		{
			// Handed to Program.CommManager.ExecInterruptLoggingStart as a DelegateFormRequest.
			// Each kind is handled on its own, and the form keeps no flag recording which kinds
			// have already arrived.
			switch (kind)
			{
				// エンジンタスクからの処理要求(ロギング)
				case LoggingExecKind.ExecutionCompletion:
					// A completed cycle only refreshes the grid. An exception from the grid goes
					// to ExceptionHandling, and this case neither switches the controls nor closes
					// the file.
					try
					{
						// ロギンググリッド更新(ファイル出力)
						this.dgvLoggingData.UpdateLogging();
					}
					catch (Exception e)
					{
						this.ExceptionHandling(e);
					}
					break;
				// The three end kinds run the same steps in the same order and differ only in the
				// message: message, stopped layout, FileClose, then clearing InterruptMsgId, which
				// btnMeasureStart_Click set to block moving to other screens.
				case LoggingExecKind.ExecuteEnd:
					// データ収集を停止しました。（MIH10003）
					this.DispMsg(LOGGING_MESSAGE_STOP_MEASURE_INFO);
					// コントロールの状態を切り替え(計測停止)
					this.SetControls(ControlChangeStateScene.MeasureStop);
					// 計測データファイルをクローズする
					this.dgvLoggingData.FileClose();
					// MessageID:クリア
					((MainForm)this.MdiParent).InterruptMsgId = "";
					break;
				case LoggingExecKind.ExecuteFailedEnd:
					// 通信エラーが発生したため，データ収集を停止しました。（MEH10008）
					this.DispMsg(LOGGING_MESSAGE_STOP_MEASURE_BY_COMERROR);
					// コントロールの状態を切り替え(計測停止)
					this.SetControls(ControlChangeStateScene.MeasureStop);
					// 計測データファイルをクローズする
					this.dgvLoggingData.FileClose();
					// MessageID:クリア
					((MainForm)this.MdiParent).InterruptMsgId = "";
					break;
				// The time-over message gets the LOGGING value of the first MEASURE_TIME row as
				// its argument, read at the moment the message is shown.
				case LoggingExecKind.ExecuteMeasurementPassageEnd:
					// 設定した時間が経過したため，データ収集を停止しました。（MIH10002）
					this.DispMsg(LOGGING_MESSAGE_STOP_MEASURE_BY_TIMEOVER, Program.SettingData.KMInf.Tables["MEASURE_TIME"].Rows[0]["LOGGING"].ToString());
					// コントロールの状態を切り替え(計測停止)
					this.SetControls(ControlChangeStateScene.MeasureStop);
					// 計測データファイルをクローズする
					this.dgvLoggingData.FileClose();
					// MessageID:クリア
					((MainForm)this.MdiParent).InterruptMsgId = "";
					break;
			}
		}

		#endregion

		#region 汎用処理

		/// <summary>
		/// ユニットNoコンボボックス・選択用部品(チェック)の切り替え
		/// </summary>
		/// <param name="enabled">bool型配列</param>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		private void SetEnableUnitNoComboBox(bool[] enabled)
		{
			// Slot order here must match GetTargetComboBox and every enabled array: index 0 is
			// cmbUnitNo1 and index 9 is cmbUnitNo10.
			ComboBox[] cbx = new ComboBox[] {
				this.cmbUnitNo1, this.cmbUnitNo2, this.cmbUnitNo3, this.cmbUnitNo4, this.cmbUnitNo5,
				this.cmbUnitNo6, this.cmbUnitNo7, this.cmbUnitNo8, this.cmbUnitNo9, this.cmbUnitNo10 };

			int num = 0;

			// Only the shorter of the two lengths is applied. An array with fewer than ten flags
			// leaves the remaining boxes as they were, and extra flags are ignored; three flags,
			// for example, set slots 1-3 only.
			if (cbx.Length < enabled.Length)
			{
				num = cbx.Length;
			}
			else
			{
				num = enabled.Length;
			}

			for (int i = 0; i < num; i++)
			{
				cbx[i].Enabled = enabled[i];
			}
		}

		/// <summary>
		/// 計測開始前のチェックを行います（未選択項目がないか、重複項目がないか）
		/// </summary>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/01</para>
		/// <para>Update:2010/07/01</para>
		/// </history>
		private bool CheckBeforeMeasure()
		{
			// 計測対象ユニットが未選択でないか
			if (this.CheckUnselectedUnitNo() == false)
			{
				// 選択されている計測対象ユニットNoがありません。
				this.DispMsg(LOGGING_MESSAGE_NOTHING_UNITNO);
				// The checks run in a fixed order and stop at the first failure, so one attempt
				// shows at most one message: a unit is selected, no duplicates, a path is entered,
				// the folder exists, the folder is allowed. On false the caller switches back to
				// the stopped layout.
				return false;
			}

			// 計測対象ユニットが重複していないか
			if (this.CheckOverlapUnitNo() == false)
			{
				// 計測順序で重複している項目があります。
				this.DispMsg(LOGGING_MESSAGE_OVERLAP_UNITNO);
				return false;
			}

			// CSV出力先を入力していないかどうかをチェック
			if (this.txtCsvOutputDest.Text.Length == 0)
			{
				// CSVの出力先を選択してください。
				this.DispMsg(LOGGING_MESSAGE_NOTHING_INPUT_CSVOUTPUT);
				return false;
			}

			// 入力した出力先の存在確認
			if (System.IO.Directory.Exists(this.txtCsvOutputDest.Text) == false)
			{
				// 存在しないフォルダが指定されました。
				this.DispMsg(LOGGING_MESSAGE_NOEXIST_DIR_CSVOUTPUT);
				// Directory.Exists runs before CheckEnableOutputCSV, so the location check only
				// sees existing folders.
				return false;
			}

			// 指定する場所に書き込めるかをチェック
			if (this.CheckEnableOutputCSV() == false)
			{
				// CSV出力できない場所が指定されました。
				this.DispMsg(LOGGING_MESSAGE_IMPOSSIBLE_OUTPUT_CSVOUTPUT);
				return false;
			}

			return true;
		}

		/// <summary>
		/// 対象となるコンボボックスがすべて未選択でないかチェックする
		/// </summary>
		/// <returns>true：入力エラー無し　false：入力エラー有り</returns>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		private bool CheckUnselectedUnitNo()
		{
			// Only the slots active for the current interval are examined, so a selection left in
			// a slot disabled after switching to a shorter interval is ignored.
			ComboBox[] cbx = this.GetTargetComboBox(); // 対象コンボボックス取得
			int selectedCount = 0;

			foreach (ComboBox target in cbx)
			{
				if (target.SelectedIndex != (int)SpecialUnitID.NotSelect)
				{
					selectedCount++;
				}
			}

			// １つでも選択してあったらOKとする
			if (selectedCount != 0)
			{
				// One non-blank active slot is enough. Example: at 5 s, with only slot 2 set,
				// selectedCount is 1 and the check passes.
				return true;
			}
			else
			{
				return false;
			}

		}

		/// <summary>
		/// 対象となるコンボボックスのユニットNoが重複していないかチェックする
		/// </summary>
		/// <returns>true：入力エラー無し　false：入力エラー有り</returns>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		private bool CheckOverlapUnitNo()
		{
			ComboBox[] cbx = this.GetTargetComboBox();

			// ユニットNo重複確認用Dictionaryをインスタンス化
			Dictionary<int, object> unitNo = new Dictionary<int, object>();

			foreach (ComboBox target in cbx)
			{
				// Duplicates are found by SelectedIndex, not by unit number. This works because
				// every slot's list is built from the same data in the same order, so equal
				// indexes mean the same unit. Example: slots 1 and 3 both at index 2 fail, while
				// several blank slots at index 0 are allowed.
				int no = target.SelectedIndex;

				// 未選択項目はスルー
				if (no != (int)SpecialUnitID.NotSelect)
				{
					//値として使用されて無い場合追加
					if (!unitNo.ContainsKey(no))
					{
						unitNo.Add(no, null);
					}
					else
					{
						// 使用中のものだったら、エラー
						return false;
					}
				}
			}

			// Reaching the end means every non-blank active slot holds a different entry.
			return true;
		}

		/// <summary>
		/// 入力した文字列の場所が、計測開始できるかどうかをチェック
		/// </summary>
		/// <returns>true：入力エラー無し　false：入力エラー有り</returns>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		private bool CheckEnableOutputCSV()
		{
			//前処理
			string checkTarget = this.txtCsvOutputDest.Text.ToUpper();

			// Removes one trailing backslash from the upper-cased path: "C:\" becomes "C:", which
			// can match the SystemDrive variable, and "C:\WINDOWS\" becomes "C:\WINDOWS". The text
			// is never empty here, because CheckBeforeMeasure rejects an empty path first.
			if (checkTarget.LastIndexOf(BACK_SLASH_CHAR) == (checkTarget.Length - 1))
			{
				checkTarget = checkTarget.Substring(0, (checkTarget.Length - 1));
			}


			//(1)システムドライブ直下かどうか
			if ((Environment.GetEnvironmentVariable(ENV_SYSTEM_DRIVE) ?? string.Empty).ToUpper().Equals(checkTarget))
			{
				// Rejects only the drive root itself; a subfolder such as "C:\DATA" does not match
				// here and goes on to the ancestor walk.
				return false;
			}

			//(2)システムドライブ直下Program Filesかどうか
			string programFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
			// Removing "(x86)" and trailing spaces turns both "C:\Program Files" and "C:\Program
			// Files (x86)" into "C:\Program Files", so both forbidden folders can be built from
			// this one base below.
			programFilesPath = programFilesPath.Replace("(x86)", string.Empty).TrimEnd();

			// If the target has no parent, the walk below is skipped and the location is accepted.
			System.IO.FileSystemInfo parentDir = System.IO.Directory.GetParent(checkTarget);

			// Each pass compares the current path with the Program Files base, the same base plus
			// " (x86)" and SystemRoot, then moves one level up, so any path inside one of them is
			// rejected. Example: "C:\WINDOWS\TEMP" matches none, climbs to "C:\WINDOWS" and
			// returns false there when SystemRoot is "C:\Windows"; "D:\LOGS" climbs to "D:\", gets
			// a null parent and is accepted.
			while (parentDir != null)
			{
				// システムドライブ直下のProgram Filesディレクトリ
				if (programFilesPath.ToUpper().Equals(checkTarget))
				{
					return false;
				}
				// システムドライブ直下のProgram Files(x86)ディレクトリ
				if (string.Format("{0} {1}", programFilesPath, "(x86)").ToUpper().Equals(checkTarget))
				{
					return false;
				}
				//(3)システムディレクトリ配下かどうか
				if ((Environment.GetEnvironmentVariable(ENV_SYSTEM_ROOT) ?? string.Empty).ToUpper().Equals(checkTarget))
				{
					return false;
				}

				parentDir = System.IO.Directory.GetParent(checkTarget);

				//見つからなくった時点で脱出
				if (parentDir == null)
				{
					break;
				}

				// Parent paths are upper-cased too, because every forbidden path is compared in
				// upper case.
				checkTarget = parentDir.FullName.ToUpper();
			}

			// Reaching here means no level of the path matched a forbidden folder.
			return true;
		}

		/// <summary>
		/// 対象となるコンボボックスのユニットNoから、伝送必要のあるユニットNoをチェックする
		/// </summary>
		/// <returns>伝送必要のあるユニットNoの一覧</returns>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/08/00</para>
		/// <para>Update:2010/08/00</para>
		/// </history>
		private List<string> CheckCommNeedUnitNo()
		{
			List<string> retList = new List<string>();
			ComboBox[] cbx = this.GetTargetComboBox();

			foreach (ComboBox target in cbx)
			{
				// Only non-blank active slots are tested. The slot text is parsed as the unit
				// number and used as the index into Program.KMUnit, and a CommNeed of "1" adds
				// that text to the list in slot order, not sorted.
				if (target.SelectedIndex != (int)SpecialUnitID.NotSelect &&
					Program.KMUnit[int.Parse(target.Text)].CommNeed == "1")
				{
					retList.Add(target.Text);
				}
			}

			return retList;
		}

		/// <summary>
		/// データ収集対象UnitNoを取得(昇順に並べ替える)
		/// </summary>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/08/00</para>
		/// <para>Update:2010/08/00</para>
		/// </history>
		private void GetMeasureUnitNo()
		{

			// The list is rebuilt on every start, so no unit from an earlier session is left in
			// it.
			this.unitNoList.Clear();

			//選択しているコンボボックスの値を取得
			ComboBox[] cbx = this.GetTargetComboBox();
			int selectedUnitNo = 0;

			foreach (ComboBox target in cbx)
			{
				if (target.SelectedIndex != (int)SpecialUnitID.NotSelect)
				{
					// Only non-blank slots are parsed; their text is the numeric column name shown
					// through SetUnitNoComboBox.
					selectedUnitNo = int.Parse(target.Text);
					this.unitNoList.Add(selectedUnitNo);
				}
			}
			// Sorted ascending, so the units passed to the grid and the communication manager
			// follow unit number, not slot position. Example: slot 1 = 7 and slot 2 = 2 give [2,
			// 7].
			this.unitNoList.Sort();
		}

		#endregion

		#region コンポーネントイベント

		#region mouse wheelの処理
		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// フォームのマウスホイールイベント(継承)
		/// </summary>
		/// <param name="sender">オブジェクト自身</param>
		/// <param name="e">イベントハンドラ</param>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		public override void Form_MouseWheel(object sender, MouseEventArgs e)
		{
			// マウスホイールが規定量以下の場合
			if (System.Math.Abs(e.Delta) < 120)
			{
				return;
			}

			// One wheel notch is 120. Integer division turns Delta 240 into 2, -360 into -3, and a
			// partial 200 into 1.
			int delta = e.Delta / 120;

			// スクロールの方向が正しい場合
			if (0 <= this.dgvLoggingData.FirstDisplayedScrollingRowIndex + (delta * -1) &&
				this.dgvLoggingData.FirstDisplayedScrollingRowIndex + (delta * -1) < this.dgvLoggingData.RowCount)
			{
				// Wheel up (positive delta) moves the first shown row up by delta rows, and wheel
				// down moves it down. A move that would leave the range 0 to RowCount-1 is
				// skipped, not clamped. Example: first row 1 with Delta 240 gives -1, so nothing
				// scrolls.
				this.dgvLoggingData.FirstDisplayedScrollingRowIndex += (delta * -1);
			}

			// The base handler is reached only for deltas of at least one notch, because smaller
			// ones return before any scrolling.
			base.Form_MouseWheel(sender, e);
		}
		#endregion

		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// フォームの初期化を行なう
		/// </summary>
		/// <param name="sender">オブジェクト自身</param>
		/// <param name="e">イベントハンドラ</param>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		private void LogginForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				// All tab setup, including filling the unit lists and restoring the mode, happens
				// here on Load. Any exception from it is passed to ExceptionHandling.
				this.InitForm();
			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}
		}

		#region ラジオボタンのチェックイベント
		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// 1秒おきの計測モードボタン状態切替イベント
		/// </summary>
		/// <param name="sender">オブジェクト自身</param>
		/// <param name="e">イベントハンドラ</param>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		private void rdoInterval1Second_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// This handler does not test Checked, so it also runs when this button loses its
				// check. The enable pattern and the value written here match case 1 of the
				// MeasureStop scene and of GetTargetComboBox.
				bool[] enabled = new bool[UNITNO_COMBO_NUM];
				enabled[0] = true;
				enabled[1] = false;
				enabled[2] = false;
				enabled[3] = false;
				enabled[4] = false;
				enabled[5] = false;
				enabled[6] = false;
				enabled[7] = false;
				enabled[8] = false;
				enabled[9] = false;

				SetEnableUnitNoComboBox(enabled);

				this.measureInterval = (int)MeasureInterval.Interval_1;

			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}
		}

		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// 5秒おきの計測モードボタン状態切替イベント
		/// </summary>
		/// <param name="sender">オブジェクト自身</param>
		/// <param name="e">イベントハンドラ</param>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		private void rdoInterval5Second_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Like the 1 second handler, it runs on both check and uncheck. Three slots are
				// enabled here, matching the 5 second case in GetTargetComboBox and in the
				// MeasureStop scene.
				bool[] enabled = new bool[UNITNO_COMBO_NUM];
				enabled[0] = true;
				enabled[1] = true;
				enabled[2] = true;
				enabled[3] = false;
				enabled[4] = false;
				enabled[5] = false;
				enabled[6] = false;
				enabled[7] = false;
				enabled[8] = false;
				enabled[9] = false;

				SetEnableUnitNoComboBox(enabled);

				this.measureInterval = (int)MeasureInterval.Interval_5;
			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}
		}

		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// 10秒おきの計測モードボタン状態切替イベント
		/// </summary>
		/// <param name="sender">オブジェクト自身</param>
		/// <param name="e">イベントハンドラ</param>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		private void rdoInterval10Second_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Five slots are enabled, matching the 10 second case elsewhere; like its
				// siblings, it runs whether the button gains or loses its check.
				bool[] enabled = new bool[UNITNO_COMBO_NUM];
				enabled[0] = true;
				enabled[1] = true;
				enabled[2] = true;
				enabled[3] = true;
				enabled[4] = true;
				enabled[5] = false;
				enabled[6] = false;
				enabled[7] = false;
				enabled[8] = false;
				enabled[9] = false;

				SetEnableUnitNoComboBox(enabled);

				this.measureInterval = (int)MeasureInterval.Interval_10;
			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}
		}

		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// 15秒おきの計測モードボタン状態切替イベント
		/// </summary>
		/// <param name="sender">オブジェクト自身</param>
		/// <param name="e">イベントハンドラ</param>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		private void rdoInterval15Second_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Seven slots are enabled, matching the 15 second case in GetTargetComboBox and in
				// the MeasureStop scene.
				bool[] enabled = new bool[UNITNO_COMBO_NUM];
				enabled[0] = true;
				enabled[1] = true;
				enabled[2] = true;
				enabled[3] = true;
				enabled[4] = true;
				enabled[5] = true;
				enabled[6] = true;
				enabled[7] = false;
				enabled[8] = false;
				enabled[9] = false;

				SetEnableUnitNoComboBox(enabled);

				this.measureInterval = (int)MeasureInterval.Interval_15;
			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}
		}

		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// 30秒おきの計測モードボタン状態切替イベント
		/// </summary>
		/// <param name="sender">オブジェクト自身</param>
		/// <param name="e">イベントハンドラ</param>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		private void rdoInterval30Second_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				// All ten slots are enabled, so the 30 second interval is the only one that can
				// measure ten units.
				bool[] enabled = new bool[UNITNO_COMBO_NUM];
				enabled[0] = true;
				enabled[1] = true;
				enabled[2] = true;
				enabled[3] = true;
				enabled[4] = true;
				enabled[5] = true;
				enabled[6] = true;
				enabled[7] = true;
				enabled[8] = true;
				enabled[9] = true;

				SetEnableUnitNoComboBox(enabled);

				this.measureInterval =  (int)MeasureInterval.Interval_30;
			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}

		}
		#endregion

		#region ボタンのクリックイベント

		#region CSV出力先の参照ボタン押下イベント
		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// CSV出力先の参照ボタンが押された時ののイベント
		/// </summary>
		/// <param name="sender">オブジェクト自身</param>
		/// <param name="e">イベントハンドラ</param>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		private void btnCsvOutputDest_Click(object sender, System.EventArgs e)
		{
			try
			{
				//操作説明の取得
				ResourceData resource = LanguageDefineStorage.GetInstance().GetResource(LOGGING_RESOURCEID_DESCRIPTION_FILE_SELECT);

				FolderBrowserDialog fbd = new FolderBrowserDialog();
				fbd.Description = resource.Value;

				// Opens the browser at the typed folder if it exists, otherwise at the user's
				// documents folder. The text box changes only on OK, so Cancel keeps whatever path
				// was typed.
				if (Directory.Exists(this.txtCsvOutputDest.Text))
				{
					fbd.SelectedPath = this.txtCsvOutputDest.Text;
				}
				else
				{
					fbd.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
				}

				DialogResult dr = fbd.ShowDialog();

				if (dr == DialogResult.OK)
				{
					this.txtCsvOutputDest.Text = fbd.SelectedPath;
				}
			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}
		}
		#endregion

		#region 計測開始ボタン押下イベント
		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// 計測開始ボタンが押された時ののイベント
		/// </summary>
		/// <param name="sender">オブジェクト自身</param>
		/// <param name="e">イベントハンドラ</param>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/01</para>
		/// <para>Update:2010/07/01</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		private void btnMeasureStart_Click(object sender, System.EventArgs e)
		{
			try
			{
				// コントロールの状態を切り替え(計測準備時)
				this.SetControls(ControlChangeStateScene.PrepareMeasurement);

				// エラーチェック
				if (this.CheckBeforeMeasure() == false)
				{
					// PrepareMeasurement locked the inputs before the checks, so every early exit
					// from here on switches to MeasureStop to unlock them.
					this.SetControls(ControlChangeStateScene.MeasureStop);
					return;
				}

				// result holds the answer of the last confirmation shown. If the comm-need or
				// trend-graph dialog ends with Yes, the general start confirmation below is
				// skipped; if neither dialog is shown, result stays No and that confirmation is
				// asked.
				DialogResult result = DialogResult.No;

				// 伝送必要のユニットだったら、メッセージボックスを表示する
				List<string> commNeedList = CheckCommNeedUnitNo();
				// One dialog lists all active, non-blank slots whose unit needs transmission,
				// instead of asking once per unit.
				if (commNeedList.Count != 0)
				{
					StringBuilder stb = new StringBuilder();

					foreach (string unitNo in commNeedList)
					{
						stb.Append(unitNo);
						stb.Append(",");
					}
					// Drops the trailing comma. The list is not empty here, so for the texts "03"
					// and "05" the built "03,05," becomes "03,05".
					stb.Length = stb.Length - 1;

					// 伝送必要のある基板が選択されています。（MQH10005）
					result = this.DispMsg(LOGGING_MESSAGE_COMMNEED_ON, stb.ToString());
					if(result == DialogResult.No)
					{
						// コントロールの状態を切り替え(計測停止)
						this.SetControls(ControlChangeStateScene.MeasureStop);
						return;
					}
				}

				// トレンドグラフが計測中だった場合
				if(((MainForm)this.ParentForm).MeasureCheck() == true)
				{
					// "トレンドグラフの表示を停止してロギングを開始しますか"
					result = this.DispMsg("MQH10004");
					// Declining leaves the trend graph running and aborts the start; accepting
					// stops the graph through MeasureWaitStop before any logging setup.
					if(result == DialogResult.No)
					{
						// コントロールの状態を切り替え(計測停止)
						this.SetControls(ControlChangeStateScene.MeasureStop);
						return;
					}

					// トレンドグラフを中止
					((MainForm)this.ParentForm).MeasureWaitStop();
				}

				// ユニットNoを取得
				this.GetMeasureUnitNo();

				// 計測区間管理情報のユニット構成管理マスタを取得
				List<int> applicationCircuitRead = new List<int>();
				// For each unit, the lineup table is filtered on its No column by the unit's
				// UnitKind, reusing the column-name constants of the combo data source. A unit
				// whose first matching lineup Name contains the unit-type constant's text is
				// collected for board-information polling.
				DataView filteredLineUp = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
				foreach (int unitNo in this.unitNoList)
				{
					// ユニット種別を検索キーとしてラインナップを検索
					filteredLineUp.RowFilter = string.Format("{0}='{1}'", LOGGING_DATASOURCE_COLUMN_NAME_NO, Program.KMUnit[unitNo].UnitKind.ToString());
					// KM50の時のみ基板情報を取得
					if (filteredLineUp.Count != 0 && filteredLineUp[0][LOGGING_DATASOURCE_COLUMN_NAME_NAME].ToString().IndexOf(UNIT_TYPE_KM50) != -1)
					{
						// アプリケーション回路読出しチェック
						applicationCircuitRead.Add(unitNo);
					}
				}
				// Polling is requested only when such units exist. The code then reads each
				// collected unit's AbnormalState.errState, and the first one not equal to
				// ErrState.None aborts the start with a message.
				if (applicationCircuitRead.Count != 0)
				{
					// 割込更新：基板情報(KM50)をポーリングする
					Program.CommManager.ExecInterruptApplicationCircuitRead(applicationCircuitRead.ToArray());
				}
				foreach (int unitNo in applicationCircuitRead)
				{
					if (Program.KMUnit[unitNo].AbnormalState.errState != CommunicationConfig.ErrState.None)
					{
						// 基板情報の取得に失敗しました。（MEH10007）
						this.DispMsg(LOGGING_MESSAGE_APPLICATION_CIRCUIT_ERR);
						// コントロールの状態を切り替え(計測停止)
						this.SetControls(ControlChangeStateScene.MeasureStop);
						return;
					}
				}

				// 処理を開始してよいかの確認(伝送必要のエラーに対する開始確認の場合はスキップ）
				if (result != DialogResult.Yes)
				{
					// データ収集を開始しますか。（MQH10002）
					if (this.DispMsg(LOGGING_MESSAGE_EXECUTE_CONFIRMATION) == DialogResult.No)
					{
						// コントロールの状態を切り替え(計測停止)
						this.SetControls(ControlChangeStateScene.MeasureStop);
						return;
					}
				}

				// 表示ユニットのコンボボックスに使用するユニットを追加
				this.cmbDispUnitNo.Items.Clear();
				// A blank entry comes first, then each measured unit formatted with D2, so unit 3
				// appears as "03".
				this.cmbDispUnitNo.Items.Add("");
				foreach (int no in this.unitNoList)
				{
					this.cmbDispUnitNo.Items.Add(string.Format("{0:D2}", no));
				}

				// 標準計測モード取得
				if (this.rdoStandardMode.Checked)
				{
					// If neither mode button is checked, LoggingMeasureMode keeps its previous
					// value.
					this.dgvLoggingData.LoggingMeasureMode = KMLoggingDataGridView.MeasureMode.All;
				}
				// データ限定計測モード取得
				else if (this.rdoLightMode.Checked)
				{
					this.dgvLoggingData.LoggingMeasureMode = KMLoggingDataGridView.MeasureMode.Limited;
				}

				// 計測対象基盤とCSV出力場所を特殊基盤に適向
				this.dgvLoggingData.UnitNo = this.unitNoList.ToArray();
				this.dgvLoggingData.KMUnit = Program.KMUnit;
				this.dgvLoggingData.KMLineUp = Program.SettingData.KMSeries.KMLineUp;
				// Every grid setting, including the CSV folder taken directly from the text box,
				// is assigned before InitializationGrid is called.
				this.dgvLoggingData.CsvFilePath = this.txtCsvOutputDest.Text;
				this.dgvLoggingData.DispKind = LoggingDataGridViewDispKind.Logging;

				// データグリッドビューの初期化
				this.dgvLoggingData.InitializationGrid();

				// MessageID:ユーザの操作を無効に見せる(画面遷移禁止)
				((MainForm)this.MdiParent).InterruptMsgId = LOGGING_MESSAGE_CANT_MOVE;

				// 計測区間管理情報をリセットする
				AppInit.KMUnitLoggingAreaReset(true, this.unitNoList.ToArray());

				// 割込依頼イベントメソッドの登録
				Program.CommManager.ExecInterruptLoggingStart(
					this.measureInterval,
					this.unitNoList.ToArray(),
					this,
					new DelegateFormRequest(this.UpdateLogging));

				// コントロールの状態を切り替え(計測開始)
				this.SetControls(ControlChangeStateScene.MeasureStart);
			}
			catch (Exception ex)
			{
				// コントロールの状態を切り替え(計測停止)
				this.SetControls(ControlChangeStateScene.MeasureStop);
				// An exception at any point of the start, including after the communication
				// manager was asked to start, switches to the stopped layout before being
				// reported.
				this.ExceptionHandling(ex);
			}
		}
		#endregion

		#region 計測停止ボタン押下イベント
		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// 計測停止ボタンが押された時ののイベント
		/// </summary>
		/// <param name="sender">オブジェクト自身</param>
		/// <param name="e">イベントハンドラ</param>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/01</para>
		/// <para>Update:2010/07/01</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		private void btnMeasureStop_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// データ収集を停止しますか。（MQH10001）
				DialogResult dr = this.DispMsg(LOGGING_MESSAGE_STOP_MEASURE_CONFIRM);
				// キャンセルボタンだったらば、何もしない
				if (dr == DialogResult.No)
				{
					// On No, Stop is shown again and nothing else changes.
					this.btnMeasureStop.Visible = true;
				}
				else
				{
					// On any other answer Stop is hidden, and an end request is sent only while
					// InterruptState is Processing. This handler does not call SetControls; in
					// this form only the end cases of UpdateLogging and the aborts of the start
					// path switch back to the stopped layout.
					this.btnMeasureStop.Visible = false;

					// ロギング実行中は、ロギング停止を実行する
					if (Program.CommManager.InterruptState == CommunicationConfig.ProcessState.Processing)
					{
						Program.CommManager.ExecInterruptLoggingEnd();
					}
				}
			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}
		}
		#endregion

		#endregion

		#region ドロップダウンリストによる、計測結果フィルターイベント
		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// 表示ユニット選択コンボボックスの値が変わった時ののイベント
		/// </summary>
		/// <param name="sender">オブジェクト自身</param>
		/// <param name="e">イベントハンドラ</param>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		private void cmbDispUnitNo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// cmbDispUnitNo.Text is either "" for the blank entry or a two-digit unit number, and
			// it is passed to the grid unchanged.
			try
			{
				//フィルタ実行
				this.dgvLoggingData.FilteringUnitNoToGrid(this.cmbDispUnitNo.Text);
			}
			catch (Exception ex)
			{
				this.ExceptionHandling(ex);
			}
		}
		#endregion

		#region ラジオボタンの状態通知
		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// 標準計測モード選択イベント
		/// </summary>
		/// <param name="sender">オブジェクト自身</param>
		/// <param name="e">イベントハンドラ</param>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		private void rdoStandardMode_CheckedChanged(object sender, System.EventArgs e)
		{
			// 標準計測モードにチェック時
			if (this.rdoStandardMode.Checked)
			{
				// CheckedChanged also fires for the button that loses its check, so the Checked
				// test makes each switch between the two modes send exactly one code. "0" and "1"
				// are the same codes InitLoggingTab reads and LoggingForm_FormClosing writes.
				Program.CommManager.SetMeasureMode(MeasureModeCommKind.Logging, "0");
			}
		}

		/// -----------------------------------------------------------------------------------------
		/// <summary>
		/// データ限定モード選択イベント
		/// </summary>
		/// <param name="sender">オブジェクト自身</param>
		/// <param name="e">イベントハンドラ</param>
		/// <remarks></remarks>
		/// <history>
		/// <para>Since :2010/07/00</para>
		/// <para>Update:2010/07/00</para>
		/// </history>
		/// -----------------------------------------------------------------------------------------
		private void rdoLightMode_CheckedChanged(object sender, System.EventArgs e)
		{
			// データ限定モードにチェック時
			if (this.rdoLightMode.Checked)
			{
			// Sends "1" for limited mode. Together with the standard handler, this keeps the
			// communication manager in step with the selected mode button from Load on.
			Program.CommManager.SetMeasureMode(MeasureModeCommKind.Logging, "1");
			}
		}
		#endregion

		/// <summary>計測モードをConfigファイルに書き込む</summary>
		private void LoggingForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				string condition = null;

				if (this.rdoStandardMode.Checked)
				{
					// Anything other than standard, including neither button checked, is saved as
					// "1".
					condition = "0";
				}
				else
				{
					condition = "1";
				}

				// 計測モードを設定ファイルに書き込む
				FileController fileController = FileController.GetInstance(1);
				AbstractFileReadWriter reader = fileController.GetConfigFileInstance(FileController.ConfigKind.KMNet);
				reader.WriteAppoint("MEASURE_KIND", "LOGGING", condition);
			}
			catch (Exception)
			{
				//測定値記録計測区分書込み失敗
				this.DispMsg(LOGGING_MESSAGE_WRITE_MEASURE_KIND_ERR);
				// A failed write only shows a message; e.Cancel is never set, so the form still
				// closes.
				return;
			}
		}

		#endregion

	}
}
