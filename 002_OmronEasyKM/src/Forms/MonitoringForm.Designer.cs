namespace Omron.EasyKM.Forms
{
    public partial class MonitoringForm : Library.Common.Forms.KMFormBase
    {
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint46 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306D, 0.5D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint47 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.041666666664D, 0.4D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint48 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.083333333336D, 0.6D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint49 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.125D, 2D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint50 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.166666666664D, 3D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint51 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.208333333336D, 0.4D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint52 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.25D, 1D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint53 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.291666666664D, 2D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint54 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.333333333336D, 0.4D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint55 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.375D, 1.5D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint56 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.416666666664D, 0.4D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint57 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.458333333336D, 1D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint58 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.5D, 2D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint59 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.541666666664D, 3D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint60 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.583333333336D, 2.5D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint61 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.625D, 3D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint62 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.666666666664D, 2D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint63 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.708333333336D, 1.5D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint64 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.75D, 0.6D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint65 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.791666666664D, 2.8D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint66 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.833333333336D, 0.3D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint67 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.875D, 1.5D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint68 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.916666666664D, 2.1D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint69 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.958333333336D, 2.6D);
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint70 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306D, 0.5D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint71 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.041666666664D, 0.4D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint72 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.083333333336D, 0.3D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint73 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.125D, 2D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint74 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.166666666664D, 4D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint75 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.208333333336D, 0.4D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint76 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.25D, 0.5D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint77 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.291666666664D, 2D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint78 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.333333333336D, 0.4D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint79 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.375D, 1D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint80 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.416666666664D, 0.4D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint81 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.458333333336D, 1D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint82 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.5D, 1.6D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint83 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.541666666664D, 2.6D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint84 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.583333333336D, 2.2D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint85 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.625D, 2.8D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint86 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.666666666664D, 1.8D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint87 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.708333333336D, 1D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint88 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.75D, 0.7D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint89 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.791666666664D, 3.5D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint90 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.833333333336D, 0.5D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint91 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.875D, 2D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint92 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.916666666664D, 2.5D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint93 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.958333333336D, 2.7D);
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint94 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306D, 0.5D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint95 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.041666666664D, 0.4D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint96 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.083333333336D, 0.3D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint97 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.125D, 1D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint98 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.166666666664D, 3D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint99 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.208333333336D, 0.3D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint100 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.25D, 0.5D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint101 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.291666666664D, 1D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint102 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.333333333336D, 0.3D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint103 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.375D, 0.5D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint104 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.416666666664D, 0.3D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint105 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.458333333336D, 1D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint106 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.5D, 1.8D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint107 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.541666666664D, 2.8D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint108 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.583333333336D, 2D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint109 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.625D, 2.5D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint110 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.666666666664D, 2D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint111 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.708333333336D, 1D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint112 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.75D, 0.5D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint113 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.791666666664D, 2.5D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint114 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.833333333336D, 0.4D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint115 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.875D, 1.8D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint116 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.916666666664D, 2.6D);
            System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint117 = new System.Windows.Forms.DataVisualization.Charting.DataPoint(40306.958333333336D, 2.9D);
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.tabMonitoring = new System.Windows.Forms.TabControl();
            this.tpgFlash = new System.Windows.Forms.TabPage();
            this.pnlFrameBase = new System.Windows.Forms.Panel();
            this.pnlFrame = new System.Windows.Forms.FlowLayoutPanel();
            this.chkAlarm = new System.Windows.Forms.CheckBox();
            this.lblGroupNoFlash = new System.Windows.Forms.Label();
            this.lblGroupNameFlash = new System.Windows.Forms.Label();
            this.cmbGroupNoFlash = new System.Windows.Forms.ComboBox();
            this.tpgHistricalTrend = new System.Windows.Forms.TabPage();
            this.btnCopy = new Library.Common.Controls.KMButton();
            this.crHistricalTrend = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.btnPrint = new Library.Common.Controls.KMButton();
            this.chkAutoReflesh = new System.Windows.Forms.CheckBox();
            this.pnlHeaderHT = new System.Windows.Forms.Panel();
            this.cmbItem = new System.Windows.Forms.ComboBox();
            this.lblCircuitNo = new System.Windows.Forms.Label();
            this.cmbCircuitNo = new System.Windows.Forms.ComboBox();
            this.lblInputTerminalName = new System.Windows.Forms.Label();
            this.grpMonitorType = new System.Windows.Forms.GroupBox();
            this.rdoGroup = new System.Windows.Forms.RadioButton();
            this.rdoUnit = new System.Windows.Forms.RadioButton();
            this.btnDateNext = new Library.Common.Controls.KMButton();
            this.btnDatePrev = new Library.Common.Controls.KMButton();
            this.lblGroupNoHistrical = new System.Windows.Forms.Label();
            this.cmbGroupNoHistrical = new System.Windows.Forms.ComboBox();
            this.lblUnitNo = new System.Windows.Forms.Label();
            this.cmbUnitNo = new System.Windows.Forms.ComboBox();
            this.lblUnitName = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblItem = new System.Windows.Forms.Label();
            this.lblGroupNameHistrical = new System.Windows.Forms.Label();
            this.btnLatest = new Library.Common.Controls.KMButton();
            this.tpgShort = new System.Windows.Forms.TabPage();
            this.crtShort = new Library.Common.Controls.KMShortChart();
            this.btnShortLatest = new Library.Common.Controls.KMButton();
            this.btnShortPrint = new Library.Common.Controls.KMButton();
            this.btnShortCopy = new Library.Common.Controls.KMButton();
            this.btnShortSetting = new Library.Common.Controls.KMButton();
            this.lblShortJudgeBaseValueUnit = new System.Windows.Forms.Label();
            this.txtShortJudgeBaseValue = new System.Windows.Forms.TextBox();
            this.lblShortJudgeBaseValue = new System.Windows.Forms.Label();
            this.lblShortInputTerminalName = new System.Windows.Forms.Label();
            this.cmbShortZctNo = new Library.Common.Controls.KMCombo();
            this.lblShortZctNo = new System.Windows.Forms.Label();
            this.lblShortUnitName = new System.Windows.Forms.Label();
            this.cmbShortUnitNo = new Library.Common.Controls.KMCombo();
            this.lblShortUnitNo = new System.Windows.Forms.Label();
            this.btnShortDateNext = new Library.Common.Controls.KMButton();
            this.btnShortDatePrev = new Library.Common.Controls.KMButton();
            this.cmbShortDate = new Library.Common.Controls.KMCombo();
            this.dtpShortDate = new System.Windows.Forms.DateTimePicker();
            this.lblShortDate = new System.Windows.Forms.Label();
            this.grpShortGrphType = new System.Windows.Forms.GroupBox();
            this.rdoShortYear = new System.Windows.Forms.RadioButton();
            this.rdoShortMonth = new System.Windows.Forms.RadioButton();
            this.rdoShortDay = new System.Windows.Forms.RadioButton();
            this.lblShortGraphType = new System.Windows.Forms.Label();
            this.timFlashInterval = new System.Windows.Forms.Timer(this.components);
            this.timHistricalTrendInterval = new System.Windows.Forms.Timer(this.components);
            this.ttipMonitoring = new System.Windows.Forms.ToolTip(this.components);
            this.tabMonitoring.SuspendLayout();
            this.tpgFlash.SuspendLayout();
            this.pnlFrameBase.SuspendLayout();
            this.tpgHistricalTrend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.crHistricalTrend)).BeginInit();
            this.pnlHeaderHT.SuspendLayout();
            this.grpMonitorType.SuspendLayout();
            this.tpgShort.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.crtShort)).BeginInit();
            this.grpShortGrphType.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMonitoring
            // 
            this.tabMonitoring.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMonitoring.Controls.Add(this.tpgFlash);
            this.tabMonitoring.Controls.Add(this.tpgHistricalTrend);
            this.tabMonitoring.Controls.Add(this.tpgShort);
            this.tabMonitoring.Location = new System.Drawing.Point(12, 12);
            this.tabMonitoring.Multiline = true;
            this.tabMonitoring.Name = "tabMonitoring";
            this.tabMonitoring.SelectedIndex = 0;
            this.tabMonitoring.ShowToolTips = true;
            this.tabMonitoring.Size = new System.Drawing.Size(982, 576);
            this.tabMonitoring.TabIndex = 0;
            this.tabMonitoring.SelectedIndexChanged += new System.EventHandler(this.tabMonitoring_SelectedIndexChanged);
            // 
            // tpgFlash
            // 
            this.tpgFlash.BackColor = System.Drawing.Color.Transparent;
            this.tpgFlash.Controls.Add(this.pnlFrameBase);
            this.tpgFlash.Controls.Add(this.chkAlarm);
            this.tpgFlash.Controls.Add(this.lblGroupNoFlash);
            this.tpgFlash.Controls.Add(this.lblGroupNameFlash);
            this.tpgFlash.Controls.Add(this.cmbGroupNoFlash);
            this.tpgFlash.Location = new System.Drawing.Point(4, 22);
            this.tpgFlash.Name = "tpgFlash";
            this.tpgFlash.Padding = new System.Windows.Forms.Padding(3);
            this.tpgFlash.Size = new System.Drawing.Size(974, 550);
            this.tpgFlash.TabIndex = 1;
            this.tpgFlash.Text = "瞬時電力一覧";
            this.tpgFlash.UseVisualStyleBackColor = true;
            // 
            // pnlFrameBase
            // 
            this.pnlFrameBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFrameBase.AutoScroll = true;
            this.pnlFrameBase.Controls.Add(this.pnlFrame);
            this.pnlFrameBase.Location = new System.Drawing.Point(3, 36);
            this.pnlFrameBase.Name = "pnlFrameBase";
            this.pnlFrameBase.Size = new System.Drawing.Size(965, 485);
            this.pnlFrameBase.TabIndex = 3;
            this.pnlFrameBase.Scroll += new System.Windows.Forms.ScrollEventHandler(this.pnlFrameBase_Scroll);
            // 
            // pnlFrame
            // 
            this.pnlFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFrame.AutoSize = true;
            this.pnlFrame.Location = new System.Drawing.Point(1, 0);
            this.pnlFrame.MinimumSize = new System.Drawing.Size(966, 485);
            this.pnlFrame.Name = "pnlFrame";
            this.pnlFrame.Size = new System.Drawing.Size(983, 485);
            this.pnlFrame.TabIndex = 4;
            // 
            // chkAlarm
            // 
            this.chkAlarm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkAlarm.Location = new System.Drawing.Point(3, 527);
            this.chkAlarm.Name = "chkAlarm";
            this.chkAlarm.Size = new System.Drawing.Size(211, 16);
            this.chkAlarm.TabIndex = 5;
            this.chkAlarm.Text = "警告音OFF";
            this.chkAlarm.UseVisualStyleBackColor = true;
            this.chkAlarm.CheckedChanged += new System.EventHandler(this.chkAlarm_CheckedChanged);
            // 
            // lblGroupNoFlash
            // 
            this.lblGroupNoFlash.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGroupNoFlash.Location = new System.Drawing.Point(6, 11);
            this.lblGroupNoFlash.Name = "lblGroupNoFlash";
            this.lblGroupNoFlash.Size = new System.Drawing.Size(70, 16);
            this.lblGroupNoFlash.TabIndex = 0;
            this.lblGroupNoFlash.Text = "グループNo.";
            // 
            // lblGroupNameFlash
            // 
            this.lblGroupNameFlash.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGroupNameFlash.Location = new System.Drawing.Point(197, 11);
            this.lblGroupNameFlash.Name = "lblGroupNameFlash";
            this.lblGroupNameFlash.Size = new System.Drawing.Size(177, 16);
            this.lblGroupNameFlash.TabIndex = 2;
            this.lblGroupNameFlash.Text = "グループ名称";
            // 
            // cmbGroupNoFlash
            // 
            this.cmbGroupNoFlash.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroupNoFlash.FormattingEnabled = true;
            this.cmbGroupNoFlash.Location = new System.Drawing.Point(82, 10);
            this.cmbGroupNoFlash.Name = "cmbGroupNoFlash";
            this.cmbGroupNoFlash.Size = new System.Drawing.Size(110, 20);
            this.cmbGroupNoFlash.TabIndex = 1;
            this.cmbGroupNoFlash.SelectedIndexChanged += new System.EventHandler(this.cmbGroupNoFlash_SelectedIndexChanged);
            // 
            // tpgHistricalTrend
            // 
            this.tpgHistricalTrend.Controls.Add(this.btnCopy);
            this.tpgHistricalTrend.Controls.Add(this.crHistricalTrend);
            this.tpgHistricalTrend.Controls.Add(this.btnPrint);
            this.tpgHistricalTrend.Controls.Add(this.chkAutoReflesh);
            this.tpgHistricalTrend.Controls.Add(this.pnlHeaderHT);
            this.tpgHistricalTrend.Controls.Add(this.btnLatest);
            this.tpgHistricalTrend.Location = new System.Drawing.Point(4, 22);
            this.tpgHistricalTrend.Name = "tpgHistricalTrend";
            this.tpgHistricalTrend.Padding = new System.Windows.Forms.Padding(3);
            this.tpgHistricalTrend.Size = new System.Drawing.Size(974, 550);
            this.tpgHistricalTrend.TabIndex = 2;
            this.tpgHistricalTrend.Text = "ヒストリカルトレンド";
            this.tpgHistricalTrend.UseVisualStyleBackColor = true;
            this.tpgHistricalTrend.Resize += new System.EventHandler(this.tpgHistricalTrend_Resize);
            // 
            // btnCopy
            // 
            this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopy.Location = new System.Drawing.Point(540, 510);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(130, 23);
            this.btnCopy.TabIndex = 3;
            this.btnCopy.Tag = "IDE20027";
            this.btnCopy.Text = "画面コピー";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // crHistricalTrend
            // 
            this.crHistricalTrend.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            chartArea2.AxisX.IntervalOffsetType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Minutes;
            chartArea2.AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Minutes;
            chartArea2.AxisX.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisX.MajorTickMark.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisX.MinorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisX.MinorTickMark.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisX.Title = "分";
            chartArea2.AxisX2.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisX2.MajorTickMark.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisX2.MinorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisX2.MinorTickMark.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisY.MajorTickMark.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisY.MinorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisY.MinorTickMark.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisY.Title = "電流(A)";
            chartArea2.AxisY2.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisY2.MajorTickMark.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisY2.MinorGrid.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisY2.MinorTickMark.LineColor = System.Drawing.Color.Gray;
            chartArea2.AxisY2.Title = "累積積算(kWh)";
            chartArea2.Name = "ChartArea1";
            this.crHistricalTrend.ChartAreas.Add(chartArea2);
            legend2.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend2.Name = "Legend1";
            this.crHistricalTrend.Legends.Add(legend2);
            this.crHistricalTrend.Location = new System.Drawing.Point(25, 110);
            this.crHistricalTrend.Name = "crHistricalTrend";
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Color = System.Drawing.Color.ForestGreen;
            series3.CustomProperties = "DrawingStyle=Cylinder, LabelStyle=Top";
            series3.EmptyPointStyle.CustomProperties = "DrawingStyle=Wedge";
            series3.IsXValueIndexed = true;
            series3.Legend = "Legend1";
            series3.Name = "電流1";
            series3.Points.Add(dataPoint46);
            series3.Points.Add(dataPoint47);
            series3.Points.Add(dataPoint48);
            series3.Points.Add(dataPoint49);
            series3.Points.Add(dataPoint50);
            series3.Points.Add(dataPoint51);
            series3.Points.Add(dataPoint52);
            series3.Points.Add(dataPoint53);
            series3.Points.Add(dataPoint54);
            series3.Points.Add(dataPoint55);
            series3.Points.Add(dataPoint56);
            series3.Points.Add(dataPoint57);
            series3.Points.Add(dataPoint58);
            series3.Points.Add(dataPoint59);
            series3.Points.Add(dataPoint60);
            series3.Points.Add(dataPoint61);
            series3.Points.Add(dataPoint62);
            series3.Points.Add(dataPoint63);
            series3.Points.Add(dataPoint64);
            series3.Points.Add(dataPoint65);
            series3.Points.Add(dataPoint66);
            series3.Points.Add(dataPoint67);
            series3.Points.Add(dataPoint68);
            series3.Points.Add(dataPoint69);
            series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series4.Color = System.Drawing.Color.Orange;
            series4.CustomProperties = "DrawingStyle=Cylinder, LabelStyle=Top";
            series4.IsXValueIndexed = true;
            series4.Legend = "Legend1";
            series4.Name = "電流2";
            series4.Points.Add(dataPoint70);
            series4.Points.Add(dataPoint71);
            series4.Points.Add(dataPoint72);
            series4.Points.Add(dataPoint73);
            series4.Points.Add(dataPoint74);
            series4.Points.Add(dataPoint75);
            series4.Points.Add(dataPoint76);
            series4.Points.Add(dataPoint77);
            series4.Points.Add(dataPoint78);
            series4.Points.Add(dataPoint79);
            series4.Points.Add(dataPoint80);
            series4.Points.Add(dataPoint81);
            series4.Points.Add(dataPoint82);
            series4.Points.Add(dataPoint83);
            series4.Points.Add(dataPoint84);
            series4.Points.Add(dataPoint85);
            series4.Points.Add(dataPoint86);
            series4.Points.Add(dataPoint87);
            series4.Points.Add(dataPoint88);
            series4.Points.Add(dataPoint89);
            series4.Points.Add(dataPoint90);
            series4.Points.Add(dataPoint91);
            series4.Points.Add(dataPoint92);
            series4.Points.Add(dataPoint93);
            series4.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series5.Color = System.Drawing.Color.Firebrick;
            series5.CustomProperties = "DrawingStyle=Cylinder";
            series5.IsXValueIndexed = true;
            series5.Legend = "Legend1";
            series5.Name = "電流3";
            series5.Points.Add(dataPoint94);
            series5.Points.Add(dataPoint95);
            series5.Points.Add(dataPoint96);
            series5.Points.Add(dataPoint97);
            series5.Points.Add(dataPoint98);
            series5.Points.Add(dataPoint99);
            series5.Points.Add(dataPoint100);
            series5.Points.Add(dataPoint101);
            series5.Points.Add(dataPoint102);
            series5.Points.Add(dataPoint103);
            series5.Points.Add(dataPoint104);
            series5.Points.Add(dataPoint105);
            series5.Points.Add(dataPoint106);
            series5.Points.Add(dataPoint107);
            series5.Points.Add(dataPoint108);
            series5.Points.Add(dataPoint109);
            series5.Points.Add(dataPoint110);
            series5.Points.Add(dataPoint111);
            series5.Points.Add(dataPoint112);
            series5.Points.Add(dataPoint113);
            series5.Points.Add(dataPoint114);
            series5.Points.Add(dataPoint115);
            series5.Points.Add(dataPoint116);
            series5.Points.Add(dataPoint117);
            series5.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Time;
            this.crHistricalTrend.Series.Add(series3);
            this.crHistricalTrend.Series.Add(series4);
            this.crHistricalTrend.Series.Add(series5);
            this.crHistricalTrend.Size = new System.Drawing.Size(2381, 342);
            this.crHistricalTrend.TabIndex = 1;
            this.crHistricalTrend.TabStop = false;
            this.crHistricalTrend.Text = "chart2";
            title1.Name = "Title1";
            title1.Text = "ユニット名称";
            this.crHistricalTrend.Titles.Add(title1);
            this.crHistricalTrend.Visible = false;
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(690, 510);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(130, 23);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "印刷";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // chkAutoReflesh
            // 
            this.chkAutoReflesh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkAutoReflesh.Location = new System.Drawing.Point(6, 510);
            this.chkAutoReflesh.Name = "chkAutoReflesh";
            this.chkAutoReflesh.Size = new System.Drawing.Size(142, 23);
            this.chkAutoReflesh.TabIndex = 2;
            this.chkAutoReflesh.Text = "自動更新";
            this.chkAutoReflesh.UseVisualStyleBackColor = true;
            this.chkAutoReflesh.CheckedChanged += new System.EventHandler(this.chkAutoReflesh_CheckedChanged);
            // 
            // pnlHeaderHT
            // 
            this.pnlHeaderHT.Controls.Add(this.cmbItem);
            this.pnlHeaderHT.Controls.Add(this.lblCircuitNo);
            this.pnlHeaderHT.Controls.Add(this.cmbCircuitNo);
            this.pnlHeaderHT.Controls.Add(this.lblInputTerminalName);
            this.pnlHeaderHT.Controls.Add(this.grpMonitorType);
            this.pnlHeaderHT.Controls.Add(this.btnDateNext);
            this.pnlHeaderHT.Controls.Add(this.btnDatePrev);
            this.pnlHeaderHT.Controls.Add(this.lblGroupNoHistrical);
            this.pnlHeaderHT.Controls.Add(this.cmbGroupNoHistrical);
            this.pnlHeaderHT.Controls.Add(this.lblUnitNo);
            this.pnlHeaderHT.Controls.Add(this.cmbUnitNo);
            this.pnlHeaderHT.Controls.Add(this.lblUnitName);
            this.pnlHeaderHT.Controls.Add(this.dtpDate);
            this.pnlHeaderHT.Controls.Add(this.lblDate);
            this.pnlHeaderHT.Controls.Add(this.lblItem);
            this.pnlHeaderHT.Controls.Add(this.lblGroupNameHistrical);
            this.pnlHeaderHT.Location = new System.Drawing.Point(6, 6);
            this.pnlHeaderHT.Name = "pnlHeaderHT";
            this.pnlHeaderHT.Size = new System.Drawing.Size(964, 106);
            this.pnlHeaderHT.TabIndex = 0;
            // 
            // cmbItem
            // 
            this.cmbItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbItem.FormattingEnabled = true;
            this.cmbItem.Location = new System.Drawing.Point(77, 82);
            this.cmbItem.Name = "cmbItem";
            this.cmbItem.Size = new System.Drawing.Size(114, 20);
            this.cmbItem.TabIndex = 15;
            this.cmbItem.SelectedIndexChanged += new System.EventHandler(this.cmbItem_SelectedIndexChanged);
            // 
            // lblCircuitNo
            // 
            this.lblCircuitNo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblCircuitNo.Location = new System.Drawing.Point(360, 52);
            this.lblCircuitNo.Name = "lblCircuitNo";
            this.lblCircuitNo.Size = new System.Drawing.Size(70, 16);
            this.lblCircuitNo.TabIndex = 8;
            this.lblCircuitNo.Tag = "IDE20031";
            this.lblCircuitNo.Text = "回路No.";
            // 
            // cmbCircuitNo
            // 
            this.cmbCircuitNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCircuitNo.FormattingEnabled = true;
            this.cmbCircuitNo.Items.AddRange(new object[] {
            "1"});
            this.cmbCircuitNo.Location = new System.Drawing.Point(432, 50);
            this.cmbCircuitNo.Name = "cmbCircuitNo";
            this.cmbCircuitNo.Size = new System.Drawing.Size(66, 20);
            this.cmbCircuitNo.TabIndex = 9;
            this.cmbCircuitNo.SelectedIndexChanged += new System.EventHandler(this.cmbCircuitNo_SelectedIndexChanged);
            // 
            // lblInputTerminalName
            // 
            this.lblInputTerminalName.AutoSize = true;
            this.lblInputTerminalName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblInputTerminalName.Location = new System.Drawing.Point(500, 54);
            this.lblInputTerminalName.Name = "lblInputTerminalName";
            this.lblInputTerminalName.Size = new System.Drawing.Size(185, 12);
            this.lblInputTerminalName.TabIndex = 10;
            this.lblInputTerminalName.Text = "WWWWWWWWWWWWWWWWWWWW";
            // 
            // grpMonitorType
            // 
            this.grpMonitorType.Controls.Add(this.rdoGroup);
            this.grpMonitorType.Controls.Add(this.rdoUnit);
            this.grpMonitorType.Location = new System.Drawing.Point(5, 5);
            this.grpMonitorType.Name = "grpMonitorType";
            this.grpMonitorType.Size = new System.Drawing.Size(178, 38);
            this.grpMonitorType.TabIndex = 0;
            this.grpMonitorType.TabStop = false;
            this.grpMonitorType.Tag = "IDE20028";
            this.grpMonitorType.Text = "モニタ種別";
            // 
            // rdoGroup
            // 
            this.rdoGroup.AutoSize = true;
            this.rdoGroup.Location = new System.Drawing.Point(90, 16);
            this.rdoGroup.Name = "rdoGroup";
            this.rdoGroup.Size = new System.Drawing.Size(61, 16);
            this.rdoGroup.TabIndex = 1;
            this.rdoGroup.Tag = "IDE20030";
            this.rdoGroup.Text = "グループ";
            this.rdoGroup.UseVisualStyleBackColor = true;
            this.rdoGroup.CheckedChanged += new System.EventHandler(this.rdoGroup_CheckedChanged);
            // 
            // rdoUnit
            // 
            this.rdoUnit.AutoSize = true;
            this.rdoUnit.Checked = true;
            this.rdoUnit.Location = new System.Drawing.Point(6, 16);
            this.rdoUnit.Name = "rdoUnit";
            this.rdoUnit.Size = new System.Drawing.Size(57, 16);
            this.rdoUnit.TabIndex = 0;
            this.rdoUnit.TabStop = true;
            this.rdoUnit.Tag = "IDE20029";
            this.rdoUnit.Text = "ユニット";
            this.rdoUnit.UseVisualStyleBackColor = true;
            this.rdoUnit.CheckedChanged += new System.EventHandler(this.rdoUnit_CheckedChanged);
            // 
            // btnDateNext
            // 
            this.btnDateNext.Image = global::Omron.EasyKM.Properties.Resources.ArrowRight;
            this.btnDateNext.Location = new System.Drawing.Point(475, 19);
            this.btnDateNext.Name = "btnDateNext";
            this.btnDateNext.Size = new System.Drawing.Size(38, 19);
            this.btnDateNext.TabIndex = 4;
            this.btnDateNext.UseVisualStyleBackColor = true;
            this.btnDateNext.Click += new System.EventHandler(this.btnDateNext_Click);
            // 
            // btnDatePrev
            // 
            this.btnDatePrev.Image = global::Omron.EasyKM.Properties.Resources.ArrowLeft;
            this.btnDatePrev.Location = new System.Drawing.Point(348, 19);
            this.btnDatePrev.Name = "btnDatePrev";
            this.btnDatePrev.Size = new System.Drawing.Size(38, 19);
            this.btnDatePrev.TabIndex = 2;
            this.btnDatePrev.UseVisualStyleBackColor = true;
            this.btnDatePrev.Click += new System.EventHandler(this.btnDatePrev_Click);
            // 
            // lblGroupNoHistrical
            // 
            this.lblGroupNoHistrical.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGroupNoHistrical.Location = new System.Drawing.Point(5, 52);
            this.lblGroupNoHistrical.Name = "lblGroupNoHistrical";
            this.lblGroupNoHistrical.Size = new System.Drawing.Size(70, 16);
            this.lblGroupNoHistrical.TabIndex = 11;
            this.lblGroupNoHistrical.Text = "グループNo.";
            // 
            // cmbGroupNoHistrical
            // 
            this.cmbGroupNoHistrical.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroupNoHistrical.FormattingEnabled = true;
            this.cmbGroupNoHistrical.Location = new System.Drawing.Point(77, 50);
            this.cmbGroupNoHistrical.Name = "cmbGroupNoHistrical";
            this.cmbGroupNoHistrical.Size = new System.Drawing.Size(66, 20);
            this.cmbGroupNoHistrical.TabIndex = 12;
            this.cmbGroupNoHistrical.SelectedIndexChanged += new System.EventHandler(this.cmbGroupNoHistrical_SelectedIndexChanged);
            // 
            // lblUnitNo
            // 
            this.lblUnitNo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitNo.Location = new System.Drawing.Point(5, 52);
            this.lblUnitNo.Name = "lblUnitNo";
            this.lblUnitNo.Size = new System.Drawing.Size(70, 16);
            this.lblUnitNo.TabIndex = 5;
            this.lblUnitNo.Text = "ユニットNo.";
            // 
            // cmbUnitNo
            // 
            this.cmbUnitNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnitNo.FormattingEnabled = true;
            this.cmbUnitNo.Location = new System.Drawing.Point(77, 50);
            this.cmbUnitNo.Name = "cmbUnitNo";
            this.cmbUnitNo.Size = new System.Drawing.Size(66, 20);
            this.cmbUnitNo.TabIndex = 6;
            this.cmbUnitNo.SelectedIndexChanged += new System.EventHandler(this.cmbUnitNo_SelectedIndexChanged);
            // 
            // lblUnitName
            // 
            this.lblUnitName.AutoSize = true;
            this.lblUnitName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitName.Location = new System.Drawing.Point(145, 54);
            this.lblUnitName.Name = "lblUnitName";
            this.lblUnitName.Size = new System.Drawing.Size(185, 12);
            this.lblUnitName.TabIndex = 7;
            this.lblUnitName.Text = "WWWWWWWWWWWWWWWWWWWW";
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = "å¹´MMæ\u0088\u0090ddæ\u0097¥(dddd)";
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(388, 19);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(86, 19);
            this.dtpDate.TabIndex = 3;
            this.dtpDate.Value = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
            this.dtpDate.DropDown += new System.EventHandler(this.dtpDate_DropDown);
            this.dtpDate.CloseUp += new System.EventHandler(this.dtpDate_CloseUp);
            // 
            // lblDate
            // 
            this.lblDate.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDate.Location = new System.Drawing.Point(203, 21);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(139, 16);
            this.lblDate.TabIndex = 1;
            this.lblDate.Tag = "IDE20001";
            this.lblDate.Text = "対象年月日(yyyy/mm/dd)";
            // 
            // lblItem
            // 
            this.lblItem.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblItem.Location = new System.Drawing.Point(5, 83);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new System.Drawing.Size(64, 16);
            this.lblItem.TabIndex = 14;
            this.lblItem.Tag = "IDE20006";
            this.lblItem.Text = "計測項目";
            // 
            // lblGroupNameHistrical
            // 
            this.lblGroupNameHistrical.AutoSize = true;
            this.lblGroupNameHistrical.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGroupNameHistrical.Location = new System.Drawing.Point(144, 54);
            this.lblGroupNameHistrical.Name = "lblGroupNameHistrical";
            this.lblGroupNameHistrical.Size = new System.Drawing.Size(185, 12);
            this.lblGroupNameHistrical.TabIndex = 13;
            this.lblGroupNameHistrical.Text = "WWWWWWWWWWWWWWWWWWWW";
            // 
            // btnLatest
            // 
            this.btnLatest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLatest.Location = new System.Drawing.Point(840, 510);
            this.btnLatest.Name = "btnLatest";
            this.btnLatest.Size = new System.Drawing.Size(130, 23);
            this.btnLatest.TabIndex = 5;
            this.btnLatest.Tag = "IDE20033";
            this.btnLatest.Text = "最新表示";
            this.btnLatest.UseVisualStyleBackColor = true;
            this.btnLatest.Click += new System.EventHandler(this.btnLatest_Click);
            // 
            // tpgShort
            // 
            this.tpgShort.Controls.Add(this.crtShort);
            this.tpgShort.Controls.Add(this.btnShortLatest);
            this.tpgShort.Controls.Add(this.btnShortPrint);
            this.tpgShort.Controls.Add(this.btnShortCopy);
            this.tpgShort.Controls.Add(this.btnShortSetting);
            this.tpgShort.Controls.Add(this.lblShortJudgeBaseValueUnit);
            this.tpgShort.Controls.Add(this.txtShortJudgeBaseValue);
            this.tpgShort.Controls.Add(this.lblShortJudgeBaseValue);
            this.tpgShort.Controls.Add(this.lblShortInputTerminalName);
            this.tpgShort.Controls.Add(this.cmbShortZctNo);
            this.tpgShort.Controls.Add(this.lblShortZctNo);
            this.tpgShort.Controls.Add(this.lblShortUnitName);
            this.tpgShort.Controls.Add(this.cmbShortUnitNo);
            this.tpgShort.Controls.Add(this.lblShortUnitNo);
            this.tpgShort.Controls.Add(this.btnShortDateNext);
            this.tpgShort.Controls.Add(this.btnShortDatePrev);
            this.tpgShort.Controls.Add(this.cmbShortDate);
            this.tpgShort.Controls.Add(this.dtpShortDate);
            this.tpgShort.Controls.Add(this.lblShortDate);
            this.tpgShort.Controls.Add(this.grpShortGrphType);
            this.tpgShort.Controls.Add(this.lblShortGraphType);
            this.tpgShort.Location = new System.Drawing.Point(4, 22);
            this.tpgShort.Name = "tpgShort";
            this.tpgShort.Size = new System.Drawing.Size(974, 550);
            this.tpgShort.TabIndex = 3;
            this.tpgShort.Tag = "IDE30001";
            this.tpgShort.Text = "tpgShort";
            this.tpgShort.UseVisualStyleBackColor = true;
            // 
            // crtShort
            // 
            this.crtShort.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            chartArea3.Name = "ChartArea1";
            this.crtShort.ChartAreas.Add(chartArea3);
            legend3.Name = "Legend1";
            this.crtShort.Legends.Add(legend3);
            this.crtShort.Location = new System.Drawing.Point(5, 127);
            this.crtShort.Name = "crtShort";
            series6.ChartArea = "ChartArea1";
            series6.Legend = "Legend1";
            series6.Name = "Series1";
            this.crtShort.Series.Add(series6);
            this.crtShort.Size = new System.Drawing.Size(965, 377);
            this.crtShort.TabIndex = 20;
            this.crtShort.TabStop = false;
            this.crtShort.Text = "kmShortChart1";
            // 
            // btnShortLatest
            // 
            this.btnShortLatest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShortLatest.Location = new System.Drawing.Point(840, 510);
            this.btnShortLatest.Name = "btnShortLatest";
            this.btnShortLatest.Size = new System.Drawing.Size(130, 23);
            this.btnShortLatest.TabIndex = 19;
            this.btnShortLatest.Tag = "IDE30014";
            this.btnShortLatest.Text = "_最新表示";
            this.btnShortLatest.UseVisualStyleBackColor = true;
            this.btnShortLatest.Click += new System.EventHandler(this.btnShortLatest_Click);
            // 
            // btnShortPrint
            // 
            this.btnShortPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShortPrint.Location = new System.Drawing.Point(690, 510);
            this.btnShortPrint.Name = "btnShortPrint";
            this.btnShortPrint.Size = new System.Drawing.Size(130, 23);
            this.btnShortPrint.TabIndex = 18;
            this.btnShortPrint.Tag = "IDE30013";
            this.btnShortPrint.Text = "_印刷";
            this.btnShortPrint.UseVisualStyleBackColor = true;
            this.btnShortPrint.Click += new System.EventHandler(this.btnShortPrint_Click);
            // 
            // btnShortCopy
            // 
            this.btnShortCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShortCopy.Location = new System.Drawing.Point(540, 510);
            this.btnShortCopy.Name = "btnShortCopy";
            this.btnShortCopy.Size = new System.Drawing.Size(130, 23);
            this.btnShortCopy.TabIndex = 17;
            this.btnShortCopy.Tag = "IDE30012";
            this.btnShortCopy.Text = "_画面コピー";
            this.btnShortCopy.UseVisualStyleBackColor = true;
            this.btnShortCopy.Click += new System.EventHandler(this.btnShortCopy_Click);
            // 
            // btnShortSetting
            // 
            this.btnShortSetting.Location = new System.Drawing.Point(268, 98);
            this.btnShortSetting.Name = "btnShortSetting";
            this.btnShortSetting.Size = new System.Drawing.Size(130, 23);
            this.btnShortSetting.TabIndex = 16;
            this.btnShortSetting.Tag = "IDE30011";
            this.btnShortSetting.Text = "_設定";
            this.btnShortSetting.UseVisualStyleBackColor = true;
            this.btnShortSetting.Click += new System.EventHandler(this.btnShortSetting_Click);
            // 
            // lblShortJudgeBaseValueUnit
            // 
            this.lblShortJudgeBaseValueUnit.AutoSize = true;
            this.lblShortJudgeBaseValueUnit.Location = new System.Drawing.Point(216, 104);
            this.lblShortJudgeBaseValueUnit.Name = "lblShortJudgeBaseValueUnit";
            this.lblShortJudgeBaseValueUnit.Size = new System.Drawing.Size(34, 12);
            this.lblShortJudgeBaseValueUnit.TabIndex = 15;
            this.lblShortJudgeBaseValueUnit.Tag = "IDE30010";
            this.lblShortJudgeBaseValueUnit.Text = "_(mA)";
            // 
            // txtShortJudgeBaseValue
            // 
            this.txtShortJudgeBaseValue.Location = new System.Drawing.Point(144, 101);
            this.txtShortJudgeBaseValue.Name = "txtShortJudgeBaseValue";
            this.txtShortJudgeBaseValue.Size = new System.Drawing.Size(66, 19);
            this.txtShortJudgeBaseValue.TabIndex = 14;
            this.txtShortJudgeBaseValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblShortJudgeBaseValue
            // 
            this.lblShortJudgeBaseValue.Location = new System.Drawing.Point(28, 102);
            this.lblShortJudgeBaseValue.Name = "lblShortJudgeBaseValue";
            this.lblShortJudgeBaseValue.Size = new System.Drawing.Size(116, 16);
            this.lblShortJudgeBaseValue.TabIndex = 13;
            this.lblShortJudgeBaseValue.Tag = "IDE30009";
            this.lblShortJudgeBaseValue.Text = "_漏電判定基準値";
            // 
            // lblShortInputTerminalName
            // 
            this.lblShortInputTerminalName.AutoSize = true;
            this.lblShortInputTerminalName.Location = new System.Drawing.Point(516, 60);
            this.lblShortInputTerminalName.Name = "lblShortInputTerminalName";
            this.lblShortInputTerminalName.Size = new System.Drawing.Size(185, 12);
            this.lblShortInputTerminalName.TabIndex = 12;
            this.lblShortInputTerminalName.Text = "MMMMMMMMMMWWWWWWWWWM";
            // 
            // cmbShortZctNo
            // 
            this.cmbShortZctNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShortZctNo.FormattingEnabled = true;
            this.cmbShortZctNo.KMSelectedValue = null;
            this.cmbShortZctNo.Location = new System.Drawing.Point(444, 56);
            this.cmbShortZctNo.Name = "cmbShortZctNo";
            this.cmbShortZctNo.Size = new System.Drawing.Size(66, 20);
            this.cmbShortZctNo.TabIndex = 11;
            this.cmbShortZctNo.SelectedIndexChanged += new System.EventHandler(this.cmbShortZctNo_SelectedIndexChanged);
            // 
            // lblShortZctNo
            // 
            this.lblShortZctNo.Location = new System.Drawing.Point(362, 58);
            this.lblShortZctNo.Name = "lblShortZctNo";
            this.lblShortZctNo.Size = new System.Drawing.Size(76, 16);
            this.lblShortZctNo.TabIndex = 10;
            this.lblShortZctNo.Tag = "IDE30008";
            this.lblShortZctNo.Text = "_ZCTNo.";
            this.lblShortZctNo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblShortUnitName
            // 
            this.lblShortUnitName.AutoSize = true;
            this.lblShortUnitName.Location = new System.Drawing.Point(166, 60);
            this.lblShortUnitName.Name = "lblShortUnitName";
            this.lblShortUnitName.Size = new System.Drawing.Size(185, 12);
            this.lblShortUnitName.TabIndex = 9;
            this.lblShortUnitName.Text = "WWWWWWWWWWMMMMMMMMMW";
            // 
            // cmbShortUnitNo
            // 
            this.cmbShortUnitNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShortUnitNo.FormattingEnabled = true;
            this.cmbShortUnitNo.KMSelectedValue = null;
            this.cmbShortUnitNo.Location = new System.Drawing.Point(94, 56);
            this.cmbShortUnitNo.Name = "cmbShortUnitNo";
            this.cmbShortUnitNo.Size = new System.Drawing.Size(66, 20);
            this.cmbShortUnitNo.TabIndex = 8;
            this.cmbShortUnitNo.SelectedIndexChanged += new System.EventHandler(this.cmbShortUnitNo_SelectedIndexChanged);
            // 
            // lblShortUnitNo
            // 
            this.lblShortUnitNo.Location = new System.Drawing.Point(28, 58);
            this.lblShortUnitNo.Name = "lblShortUnitNo";
            this.lblShortUnitNo.Size = new System.Drawing.Size(64, 16);
            this.lblShortUnitNo.TabIndex = 7;
            this.lblShortUnitNo.Tag = "IDE30007";
            this.lblShortUnitNo.Text = "_ユニットNo.";
            // 
            // btnShortDateNext
            // 
            this.btnShortDateNext.Image = global::Omron.EasyKM.Properties.Resources.ArrowRight;
            this.btnShortDateNext.Location = new System.Drawing.Point(742, 14);
            this.btnShortDateNext.Name = "btnShortDateNext";
            this.btnShortDateNext.Size = new System.Drawing.Size(38, 19);
            this.btnShortDateNext.TabIndex = 6;
            this.btnShortDateNext.UseVisualStyleBackColor = true;
            this.btnShortDateNext.Click += new System.EventHandler(this.btnShortDateNext_Click);
            // 
            // btnShortDatePrev
            // 
            this.btnShortDatePrev.Image = global::Omron.EasyKM.Properties.Resources.ArrowLeft;
            this.btnShortDatePrev.Location = new System.Drawing.Point(606, 14);
            this.btnShortDatePrev.Name = "btnShortDatePrev";
            this.btnShortDatePrev.Size = new System.Drawing.Size(38, 19);
            this.btnShortDatePrev.TabIndex = 3;
            this.btnShortDatePrev.UseVisualStyleBackColor = true;
            this.btnShortDatePrev.Click += new System.EventHandler(this.btnShortDatePrev_Click);
            // 
            // cmbShortDate
            // 
            this.cmbShortDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbShortDate.FormattingEnabled = true;
            this.cmbShortDate.KMSelectedValue = null;
            this.cmbShortDate.Location = new System.Drawing.Point(650, 14);
            this.cmbShortDate.Name = "cmbShortDate";
            this.cmbShortDate.Size = new System.Drawing.Size(86, 20);
            this.cmbShortDate.TabIndex = 5;
            this.cmbShortDate.SelectedIndexChanged += new System.EventHandler(this.cmbShortDate_SelectedIndexChanged);
            // 
            // dtpShortDate
            // 
            this.dtpShortDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpShortDate.Location = new System.Drawing.Point(650, 14);
            this.dtpShortDate.Name = "dtpShortDate";
            this.dtpShortDate.Size = new System.Drawing.Size(86, 19);
            this.dtpShortDate.TabIndex = 4;
            this.dtpShortDate.ValueChanged += new System.EventHandler(this.dtpShortDate_ValueChanged);
            this.dtpShortDate.DropDown += new System.EventHandler(this.dtpShortDate_DropDown);
            this.dtpShortDate.CloseUp += new System.EventHandler(this.dtpShortDate_CloseUp);
            // 
            // lblShortDate
            // 
            this.lblShortDate.Location = new System.Drawing.Point(423, 17);
            this.lblShortDate.Name = "lblShortDate";
            this.lblShortDate.Size = new System.Drawing.Size(177, 16);
            this.lblShortDate.TabIndex = 2;
            this.lblShortDate.Tag = "IDE30006";
            this.lblShortDate.Text = "_対象年月日(yyyy/MM/dd)";
            this.lblShortDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // grpShortGrphType
            // 
            this.grpShortGrphType.Controls.Add(this.rdoShortYear);
            this.grpShortGrphType.Controls.Add(this.rdoShortMonth);
            this.grpShortGrphType.Controls.Add(this.rdoShortDay);
            this.grpShortGrphType.Location = new System.Drawing.Point(94, 3);
            this.grpShortGrphType.Name = "grpShortGrphType";
            this.grpShortGrphType.Size = new System.Drawing.Size(323, 38);
            this.grpShortGrphType.TabIndex = 1;
            this.grpShortGrphType.TabStop = false;
            // 
            // rdoShortYear
            // 
            this.rdoShortYear.AutoSize = true;
            this.rdoShortYear.Location = new System.Drawing.Point(224, 14);
            this.rdoShortYear.Name = "rdoShortYear";
            this.rdoShortYear.Size = new System.Drawing.Size(45, 16);
            this.rdoShortYear.TabIndex = 2;
            this.rdoShortYear.TabStop = true;
            this.rdoShortYear.Tag = "IDE30005";
            this.rdoShortYear.Text = "_1年";
            this.rdoShortYear.UseVisualStyleBackColor = true;
            this.rdoShortYear.Click += new System.EventHandler(this.ShortGraphType_Click);
            // 
            // rdoShortMonth
            // 
            this.rdoShortMonth.AutoSize = true;
            this.rdoShortMonth.Location = new System.Drawing.Point(109, 14);
            this.rdoShortMonth.Name = "rdoShortMonth";
            this.rdoShortMonth.Size = new System.Drawing.Size(53, 16);
            this.rdoShortMonth.TabIndex = 1;
            this.rdoShortMonth.TabStop = true;
            this.rdoShortMonth.Tag = "IDE30004";
            this.rdoShortMonth.Text = "_1ヶ月";
            this.rdoShortMonth.UseVisualStyleBackColor = true;
            this.rdoShortMonth.Click += new System.EventHandler(this.ShortGraphType_Click);
            // 
            // rdoShortDay
            // 
            this.rdoShortDay.AutoSize = true;
            this.rdoShortDay.Location = new System.Drawing.Point(6, 14);
            this.rdoShortDay.Name = "rdoShortDay";
            this.rdoShortDay.Size = new System.Drawing.Size(45, 16);
            this.rdoShortDay.TabIndex = 0;
            this.rdoShortDay.TabStop = true;
            this.rdoShortDay.Tag = "IDE30003";
            this.rdoShortDay.Text = "_1日";
            this.rdoShortDay.UseVisualStyleBackColor = true;
            this.rdoShortDay.Click += new System.EventHandler(this.ShortGraphType_Click);
            // 
            // lblShortGraphType
            // 
            this.lblShortGraphType.Location = new System.Drawing.Point(28, 17);
            this.lblShortGraphType.Name = "lblShortGraphType";
            this.lblShortGraphType.Size = new System.Drawing.Size(64, 16);
            this.lblShortGraphType.TabIndex = 0;
            this.lblShortGraphType.Tag = "IDE30002";
            this.lblShortGraphType.Text = "_グラフ種別";
            // 
            // timFlashInterval
            // 
            this.timFlashInterval.Interval = 5000;
            this.timFlashInterval.Tick += new System.EventHandler(this.timMonitoring_Tick);
            // 
            // timHistricalTrendInterval
            // 
            this.timHistricalTrendInterval.Interval = 5000;
            this.timHistricalTrendInterval.Tick += new System.EventHandler(this.timHistricalTrendInterval_Tick);
            // 
            // MonitoringForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1008, 597);
            this.Controls.Add(this.tabMonitoring);
            this.Name = "MonitoringForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Tag = "IDA10034";
            this.Text = "MonitoringForm";
            this.Load += new System.EventHandler(this.MonitoringForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MonitoringForm_FormClosing);
            this.tabMonitoring.ResumeLayout(false);
            this.tpgFlash.ResumeLayout(false);
            this.pnlFrameBase.ResumeLayout(false);
            this.pnlFrameBase.PerformLayout();
            this.tpgHistricalTrend.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.crHistricalTrend)).EndInit();
            this.pnlHeaderHT.ResumeLayout(false);
            this.pnlHeaderHT.PerformLayout();
            this.grpMonitorType.ResumeLayout(false);
            this.grpMonitorType.PerformLayout();
            this.tpgShort.ResumeLayout(false);
            this.tpgShort.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.crtShort)).EndInit();
            this.grpShortGrphType.ResumeLayout(false);
            this.grpShortGrphType.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
