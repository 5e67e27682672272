namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// 積算消費電力フォーム(デザイナ)
    /// </summary>
    partial class GraphDisplayForm
    {
        /// <summary>
        /// デザイナで使用するメソッド。コード エディタでこのメソッドの内容を変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tcrlChart = new System.Windows.Forms.TabControl();
            this.tpgDaily = new System.Windows.Forms.TabPage();
            this.cmbPageNoDaily = new System.Windows.Forms.ComboBox();
            this.lblAlarmCombo = new System.Windows.Forms.Label();
            this.lblExplanationGrayBarDaily = new System.Windows.Forms.Label();
            this.btnCopyDaily = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.chkAlarm = new System.Windows.Forms.CheckBox();
            this.pnlHeaderDaily = new System.Windows.Forms.Panel();
            this.btnDateDailyNext = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnDateDailyPrev = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.lblGroupNameChartDaily = new System.Windows.Forms.Label();
            this.dtpDailyDate = new System.Windows.Forms.DateTimePicker();
            this.grpUnitTime = new System.Windows.Forms.GroupBox();
            this.rdoMinute = new System.Windows.Forms.RadioButton();
            this.rdoHour = new System.Windows.Forms.RadioButton();
            this.lblGroupNoChartDaily = new System.Windows.Forms.Label();
            this.cmbGroupNoChartDaily = new System.Windows.Forms.ComboBox();
            this.pnlGroupNoDaily = new System.Windows.Forms.Panel();
            this.btnDailyReportGroup = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.lblGroupNoDaily = new System.Windows.Forms.Label();
            this.lblGroupNameDaily = new System.Windows.Forms.Label();
            this.cmbGroupNoDaily = new System.Windows.Forms.ComboBox();
            this.pnlUnitNoDaily = new System.Windows.Forms.Panel();
            this.btnDailyReportUnit = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.lblUnitNoDaily = new System.Windows.Forms.Label();
            this.lblUnitNameDaily = new System.Windows.Forms.Label();
            this.cmbUnitNoDaily = new System.Windows.Forms.ComboBox();
            this.lblDailyDate = new System.Windows.Forms.Label();
            this.pnlChartDailyBase = new System.Windows.Forms.Panel();
            this.pnlChartDaily = new System.Windows.Forms.FlowLayoutPanel();
            this.tpgMonthly = new System.Windows.Forms.TabPage();
            this.cmbPageNoMonthly = new System.Windows.Forms.ComboBox();
            this.lblExplanationGrayBarMonthly = new System.Windows.Forms.Label();
            this.btnCopyMonthly = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnMonthlyReportReflesh = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.pnlHeaderMonthly = new System.Windows.Forms.Panel();
            this.btnDateMonthlyNext = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnDateMonthlyPrev = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.cmbMonthly = new System.Windows.Forms.ComboBox();
            this.lblGroupNoChartMonthly = new System.Windows.Forms.Label();
            this.lblGroupNameChartMonthly = new System.Windows.Forms.Label();
            this.cmbGroupNoChartMonthly = new System.Windows.Forms.ComboBox();
            this.pnlGroupNoMonthly = new System.Windows.Forms.Panel();
            this.btnMonthlyReportGroup = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.lblGroupNoMonthly = new System.Windows.Forms.Label();
            this.lblGroupNameMonthly = new System.Windows.Forms.Label();
            this.cmbGroupNoMonthly = new System.Windows.Forms.ComboBox();
            this.pnlUnitNoMonthly = new System.Windows.Forms.Panel();
            this.btnMonthlyReportUnit = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.lblUnitNoMonthly = new System.Windows.Forms.Label();
            this.lblUnitNameMonthly = new System.Windows.Forms.Label();
            this.cmbUnitNoMonthly = new System.Windows.Forms.ComboBox();
            this.lblMonthly = new System.Windows.Forms.Label();
            this.pnlChartMonthlyBase = new System.Windows.Forms.Panel();
            this.pnlChartMonthly = new System.Windows.Forms.FlowLayoutPanel();
            this.tpgIndividualGraph = new System.Windows.Forms.TabPage();
            this.btnCopyIndividual = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnReflesh = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.lblExplanationGrayBarIndividual = new System.Windows.Forms.Label();
            this.btnCSVOutput = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnPrint = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.pnlChartIndividual = new System.Windows.Forms.Panel();
            this.HeaderMonthlyIndividual = new System.Windows.Forms.Panel();
            this.btnDateIndividualNext = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnDateIndividualPrev = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.cmbTarget = new System.Windows.Forms.ComboBox();
            this.btnTaregetSet = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.grpLineGraphChange = new System.Windows.Forms.GroupBox();
            this.lblLineEventNo = new System.Windows.Forms.Label();
            this.lblEventName = new System.Windows.Forms.Label();
            this.cmbEventNo = new System.Windows.Forms.ComboBox();
            this.cmbLine = new System.Windows.Forms.ComboBox();
            this.lblUnitNameIndividual = new System.Windows.Forms.Label();
            this.cmbUnitNameIndividual = new System.Windows.Forms.ComboBox();
            this.rdoLineUnit = new System.Windows.Forms.RadioButton();
            this.rdoAccumulatePower = new System.Windows.Forms.RadioButton();
            this.grpGrphType = new System.Windows.Forms.GroupBox();
            this.rdoMonthly = new System.Windows.Forms.RadioButton();
            this.rdoDaily = new System.Windows.Forms.RadioButton();
            this.grpMoniType = new System.Windows.Forms.GroupBox();
            this.rdoGroup = new System.Windows.Forms.RadioButton();
            this.rdoUnit = new System.Windows.Forms.RadioButton();
            this.grpUnitTimeIndividual = new System.Windows.Forms.GroupBox();
            this.rdoRegularIndividual = new System.Windows.Forms.RadioButton();
            this.rdoMinuteIndividual = new System.Windows.Forms.RadioButton();
            this.rdoHourIndividual = new System.Windows.Forms.RadioButton();
            this.grpBarGraphChange = new System.Windows.Forms.GroupBox();
            this.lblBarCircuitNo = new System.Windows.Forms.Label();
            this.cmbPower = new System.Windows.Forms.ComboBox();
            this.lblBarCircuitName = new System.Windows.Forms.Label();
            this.cmbPlaceGroup = new System.Windows.Forms.ComboBox();
            this.cmbBarCircuit = new System.Windows.Forms.ComboBox();
            this.lblIndividualUnitNo = new System.Windows.Forms.Label();
            this.lblIndividualGroupNo = new System.Windows.Forms.Label();
            this.cmbPlaceUnit = new System.Windows.Forms.ComboBox();
            this.lblUnitName = new System.Windows.Forms.Label();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.lblTarget = new System.Windows.Forms.Label();
            this.dtpTarget = new System.Windows.Forms.DateTimePicker();
            this.timRegularMeasurement = new System.Windows.Forms.Timer(this.components);
            this.ttipGraphDisplay = new System.Windows.Forms.ToolTip(this.components);
            this.tcrlChart.SuspendLayout();
            this.tpgDaily.SuspendLayout();
            this.pnlHeaderDaily.SuspendLayout();
            this.grpUnitTime.SuspendLayout();
            this.pnlGroupNoDaily.SuspendLayout();
            this.pnlUnitNoDaily.SuspendLayout();
            this.pnlChartDailyBase.SuspendLayout();
            this.tpgMonthly.SuspendLayout();
            this.pnlHeaderMonthly.SuspendLayout();
            this.pnlGroupNoMonthly.SuspendLayout();
            this.pnlUnitNoMonthly.SuspendLayout();
            this.pnlChartMonthlyBase.SuspendLayout();
            this.tpgIndividualGraph.SuspendLayout();
            this.HeaderMonthlyIndividual.SuspendLayout();
            this.grpLineGraphChange.SuspendLayout();
            this.grpGrphType.SuspendLayout();
            this.grpMoniType.SuspendLayout();
            this.grpUnitTimeIndividual.SuspendLayout();
            this.grpBarGraphChange.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcrlChart
            // 
            this.tcrlChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tcrlChart.Controls.Add(this.tpgDaily);
            this.tcrlChart.Controls.Add(this.tpgMonthly);
            this.tcrlChart.Controls.Add(this.tpgIndividualGraph);
            this.tcrlChart.ItemSize = new System.Drawing.Size(42, 17);
            this.tcrlChart.Location = new System.Drawing.Point(0, 0);
            this.tcrlChart.Multiline = true;
            this.tcrlChart.Name = "tcrlChart";
            this.tcrlChart.SelectedIndex = 0;
            this.tcrlChart.ShowToolTips = true;
            this.tcrlChart.Size = new System.Drawing.Size(988, 600);
            this.tcrlChart.TabIndex = 0;
            this.tcrlChart.SelectedIndexChanged += new System.EventHandler(this.tcrlChart_SelectedIndexChanged);
            // 
            // tpgDaily
            // 
            this.tpgDaily.Controls.Add(this.cmbPageNoDaily);
            this.tpgDaily.Controls.Add(this.lblAlarmCombo);
            this.tpgDaily.Controls.Add(this.lblExplanationGrayBarDaily);
            this.tpgDaily.Controls.Add(this.btnCopyDaily);
            this.tpgDaily.Controls.Add(this.chkAlarm);
            this.tpgDaily.Controls.Add(this.pnlHeaderDaily);
            this.tpgDaily.Controls.Add(this.pnlChartDailyBase);
            this.tpgDaily.Location = new System.Drawing.Point(4, 21);
            this.tpgDaily.Name = "tpgDaily";
            this.tpgDaily.Padding = new System.Windows.Forms.Padding(3);
            this.tpgDaily.Size = new System.Drawing.Size(980, 575);
            this.tpgDaily.TabIndex = 0;
            this.tpgDaily.Tag = "IDF10015";
            this.tpgDaily.UseVisualStyleBackColor = true;
            // 
            // cmbPageNoDaily
            // 
            this.cmbPageNoDaily.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPageNoDaily.BackColor = System.Drawing.SystemColors.Window;
            this.cmbPageNoDaily.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbPageNoDaily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPageNoDaily.FormattingEnabled = true;
            this.cmbPageNoDaily.Location = new System.Drawing.Point(727, 518);
            this.cmbPageNoDaily.Name = "cmbPageNoDaily";
            this.cmbPageNoDaily.Size = new System.Drawing.Size(100, 20);
            this.cmbPageNoDaily.TabIndex = 3;
            this.cmbPageNoDaily.Visible = false;
            this.cmbPageNoDaily.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbPageNoDaily_DrawItem);
            this.cmbPageNoDaily.SelectedIndexChanged += new System.EventHandler(this.cmbPageNoDaily_SelectedIndexChanged);
            // 
            // lblAlarmCombo
            // 
            this.lblAlarmCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAlarmCombo.BackColor = System.Drawing.Color.Transparent;
            this.lblAlarmCombo.Location = new System.Drawing.Point(0, 557);
            this.lblAlarmCombo.Name = "lblAlarmCombo";
            this.lblAlarmCombo.Size = new System.Drawing.Size(709, 15);
            this.lblAlarmCombo.TabIndex = 2;
            this.lblAlarmCombo.Tag = "IDF10018";
            this.lblAlarmCombo.Visible = false;
            // 
            // lblExplanationGrayBarDaily
            // 
            this.lblExplanationGrayBarDaily.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExplanationGrayBarDaily.BackColor = System.Drawing.Color.Transparent;
            this.lblExplanationGrayBarDaily.Location = new System.Drawing.Point(0, 524);
            this.lblExplanationGrayBarDaily.Name = "lblExplanationGrayBarDaily";
            this.lblExplanationGrayBarDaily.Size = new System.Drawing.Size(709, 30);
            this.lblExplanationGrayBarDaily.TabIndex = 2;
            this.lblExplanationGrayBarDaily.Tag = "IDF10016";
            this.lblExplanationGrayBarDaily.Visible = false;
            // 
            // btnCopyDaily
            // 
            this.btnCopyDaily.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyDaily.Location = new System.Drawing.Point(833, 516);
            this.btnCopyDaily.Name = "btnCopyDaily";
            this.btnCopyDaily.Size = new System.Drawing.Size(130, 23);
            this.btnCopyDaily.TabIndex = 4;
            this.btnCopyDaily.Tag = "IDF10017";
            this.btnCopyDaily.UseVisualStyleBackColor = true;
            this.btnCopyDaily.Click += new System.EventHandler(this.btnCopyDaily_Click);
            // 
            // chkAlarm
            // 
            this.chkAlarm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkAlarm.AutoSize = true;
            this.chkAlarm.Location = new System.Drawing.Point(5, 505);
            this.chkAlarm.Name = "chkAlarm";
            this.chkAlarm.Size = new System.Drawing.Size(82, 16);
            this.chkAlarm.TabIndex = 1;
            this.chkAlarm.Tag = "IDF10014";
            this.chkAlarm.Text = "警告音OFF";
            this.chkAlarm.UseVisualStyleBackColor = true;
            this.chkAlarm.CheckedChanged += new System.EventHandler(this.chkAlarm_CheckedChanged);
            // 
            // pnlHeaderDaily
            // 
            this.pnlHeaderDaily.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlHeaderDaily.Controls.Add(this.btnDateDailyNext);
            this.pnlHeaderDaily.Controls.Add(this.btnDateDailyPrev);
            this.pnlHeaderDaily.Controls.Add(this.lblGroupNameChartDaily);
            this.pnlHeaderDaily.Controls.Add(this.dtpDailyDate);
            this.pnlHeaderDaily.Controls.Add(this.grpUnitTime);
            this.pnlHeaderDaily.Controls.Add(this.lblGroupNoChartDaily);
            this.pnlHeaderDaily.Controls.Add(this.cmbGroupNoChartDaily);
            this.pnlHeaderDaily.Controls.Add(this.pnlGroupNoDaily);
            this.pnlHeaderDaily.Controls.Add(this.pnlUnitNoDaily);
            this.pnlHeaderDaily.Controls.Add(this.lblDailyDate);
            this.pnlHeaderDaily.Location = new System.Drawing.Point(5, 4);
            this.pnlHeaderDaily.Name = "pnlHeaderDaily";
            this.pnlHeaderDaily.Size = new System.Drawing.Size(967, 66);
            this.pnlHeaderDaily.TabIndex = 0;
            // 
            // btnDateDailyNext
            // 
            this.btnDateDailyNext.Image = global::Omron.EasyKM.Properties.Resources.ArrowRight;
            this.btnDateDailyNext.Location = new System.Drawing.Point(279, 9);
            this.btnDateDailyNext.Name = "btnDateDailyNext";
            this.btnDateDailyNext.Size = new System.Drawing.Size(38, 19);
            this.btnDateDailyNext.TabIndex = 3;
            this.btnDateDailyNext.UseVisualStyleBackColor = true;
            this.btnDateDailyNext.Click += new System.EventHandler(this.btnDateDailyNext_Click);
            // 
            // btnDateDailyPrev
            // 
            this.btnDateDailyPrev.Image = global::Omron.EasyKM.Properties.Resources.ArrowLeft;
            this.btnDateDailyPrev.Location = new System.Drawing.Point(145, 9);
            this.btnDateDailyPrev.Name = "btnDateDailyPrev";
            this.btnDateDailyPrev.Size = new System.Drawing.Size(38, 19);
            this.btnDateDailyPrev.TabIndex = 1;
            this.btnDateDailyPrev.UseVisualStyleBackColor = true;
            this.btnDateDailyPrev.Click += new System.EventHandler(this.btnDateDailyPrev_Click);
            // 
            // lblGroupNameChartDaily
            // 
            this.lblGroupNameChartDaily.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGroupNameChartDaily.Location = new System.Drawing.Point(255, 37);
            this.lblGroupNameChartDaily.Name = "lblGroupNameChartDaily";
            this.lblGroupNameChartDaily.Size = new System.Drawing.Size(234, 20);
            this.lblGroupNameChartDaily.TabIndex = 8;
            this.lblGroupNameChartDaily.Tag = "";
            this.lblGroupNameChartDaily.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpDailyDate
            // 
            this.dtpDailyDate.CustomFormat = "yyyy年MM月dd日";
            this.dtpDailyDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDailyDate.Location = new System.Drawing.Point(185, 9);
            this.dtpDailyDate.Name = "dtpDailyDate";
            this.dtpDailyDate.Size = new System.Drawing.Size(92, 19);
            this.dtpDailyDate.TabIndex = 2;
            this.dtpDailyDate.ValueChanged += new System.EventHandler(this.dtpDailyDate_ValueChanged);
            this.dtpDailyDate.DropDown += new System.EventHandler(this.dtpDailyDate_DropDown);
            this.dtpDailyDate.CloseUp += new System.EventHandler(this.dtpDailyDate_CloseUp);
            // 
            // grpUnitTime
            // 
            this.grpUnitTime.Controls.Add(this.rdoMinute);
            this.grpUnitTime.Controls.Add(this.rdoHour);
            this.grpUnitTime.Location = new System.Drawing.Point(331, 0);
            this.grpUnitTime.Name = "grpUnitTime";
            this.grpUnitTime.Size = new System.Drawing.Size(158, 35);
            this.grpUnitTime.TabIndex = 4;
            this.grpUnitTime.TabStop = false;
            this.grpUnitTime.Tag = "IDF10002";
            this.grpUnitTime.Text = "単位時間";
            // 
            // rdoMinute
            // 
            this.rdoMinute.Location = new System.Drawing.Point(92, 13);
            this.rdoMinute.Name = "rdoMinute";
            this.rdoMinute.Size = new System.Drawing.Size(55, 16);
            this.rdoMinute.TabIndex = 1;
            this.rdoMinute.TabStop = true;
            this.rdoMinute.Tag = "IDF10004";
            this.rdoMinute.Text = "30分";
            this.rdoMinute.UseVisualStyleBackColor = true;
            this.rdoMinute.CheckedChanged += new System.EventHandler(this.rdoMinute_CheckedChanged);
            // 
            // rdoHour
            // 
            this.rdoHour.Location = new System.Drawing.Point(5, 13);
            this.rdoHour.Name = "rdoHour";
            this.rdoHour.Size = new System.Drawing.Size(75, 16);
            this.rdoHour.TabIndex = 0;
            this.rdoHour.TabStop = true;
            this.rdoHour.Tag = "IDF10003";
            this.rdoHour.Text = "1時間";
            this.rdoHour.UseVisualStyleBackColor = true;
            this.rdoHour.CheckedChanged += new System.EventHandler(this.rdoHour_CheckedChanged);
            // 
            // lblGroupNoChartDaily
            // 
            this.lblGroupNoChartDaily.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGroupNoChartDaily.Location = new System.Drawing.Point(5, 41);
            this.lblGroupNoChartDaily.Name = "lblGroupNoChartDaily";
            this.lblGroupNoChartDaily.Size = new System.Drawing.Size(135, 17);
            this.lblGroupNoChartDaily.TabIndex = 6;
            this.lblGroupNoChartDaily.Tag = "IDF10005";
            this.lblGroupNoChartDaily.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbGroupNoChartDaily
            // 
            this.cmbGroupNoChartDaily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroupNoChartDaily.FormattingEnabled = true;
            this.cmbGroupNoChartDaily.Items.AddRange(new object[] {
            "01",
            "02",
            "未登録"});
            this.cmbGroupNoChartDaily.Location = new System.Drawing.Point(146, 37);
            this.cmbGroupNoChartDaily.Name = "cmbGroupNoChartDaily";
            this.cmbGroupNoChartDaily.Size = new System.Drawing.Size(103, 20);
            this.cmbGroupNoChartDaily.TabIndex = 7;
            this.cmbGroupNoChartDaily.Tag = "IDF10006";
            this.cmbGroupNoChartDaily.SelectedIndexChanged += new System.EventHandler(this.cmbGroupNoChartDaily_SelectedIndexChanged);
            // 
            // pnlGroupNoDaily
            // 
            this.pnlGroupNoDaily.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGroupNoDaily.Controls.Add(this.btnDailyReportGroup);
            this.pnlGroupNoDaily.Controls.Add(this.lblGroupNoDaily);
            this.pnlGroupNoDaily.Controls.Add(this.lblGroupNameDaily);
            this.pnlGroupNoDaily.Controls.Add(this.cmbGroupNoDaily);
            this.pnlGroupNoDaily.Location = new System.Drawing.Point(495, 34);
            this.pnlGroupNoDaily.Name = "pnlGroupNoDaily";
            this.pnlGroupNoDaily.Size = new System.Drawing.Size(470, 29);
            this.pnlGroupNoDaily.TabIndex = 9;
            // 
            // btnDailyReportGroup
            // 
            this.btnDailyReportGroup.Location = new System.Drawing.Point(335, 2);
            this.btnDailyReportGroup.Name = "btnDailyReportGroup";
            this.btnDailyReportGroup.Size = new System.Drawing.Size(130, 23);
            this.btnDailyReportGroup.TabIndex = 3;
            this.btnDailyReportGroup.Tag = "IDF10013";
            this.btnDailyReportGroup.UseVisualStyleBackColor = true;
            this.btnDailyReportGroup.Click += new System.EventHandler(this.btnDailyReportGroup_Click);
            // 
            // lblGroupNoDaily
            // 
            this.lblGroupNoDaily.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGroupNoDaily.Location = new System.Drawing.Point(9, 7);
            this.lblGroupNoDaily.Name = "lblGroupNoDaily";
            this.lblGroupNoDaily.Size = new System.Drawing.Size(76, 15);
            this.lblGroupNoDaily.TabIndex = 0;
            this.lblGroupNoDaily.Tag = "IDF10011";
            this.lblGroupNoDaily.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblGroupNameDaily
            // 
            this.lblGroupNameDaily.AutoSize = true;
            this.lblGroupNameDaily.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGroupNameDaily.Location = new System.Drawing.Point(152, 8);
            this.lblGroupNameDaily.Name = "lblGroupNameDaily";
            this.lblGroupNameDaily.Size = new System.Drawing.Size(0, 15);
            this.lblGroupNameDaily.TabIndex = 2;
            this.lblGroupNameDaily.Tag = "";
            // 
            // cmbGroupNoDaily
            // 
            this.cmbGroupNoDaily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroupNoDaily.FormattingEnabled = true;
            this.cmbGroupNoDaily.Items.AddRange(new object[] {
            "01",
            "02",
            "03"});
            this.cmbGroupNoDaily.Location = new System.Drawing.Point(91, 4);
            this.cmbGroupNoDaily.Name = "cmbGroupNoDaily";
            this.cmbGroupNoDaily.Size = new System.Drawing.Size(57, 20);
            this.cmbGroupNoDaily.TabIndex = 1;
            this.cmbGroupNoDaily.Tag = "";
            this.cmbGroupNoDaily.SelectedIndexChanged += new System.EventHandler(this.cmbGroupNoDaily_SelectedIndexChanged);
            // 
            // pnlUnitNoDaily
            // 
            this.pnlUnitNoDaily.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlUnitNoDaily.Controls.Add(this.btnDailyReportUnit);
            this.pnlUnitNoDaily.Controls.Add(this.lblUnitNoDaily);
            this.pnlUnitNoDaily.Controls.Add(this.lblUnitNameDaily);
            this.pnlUnitNoDaily.Controls.Add(this.cmbUnitNoDaily);
            this.pnlUnitNoDaily.Location = new System.Drawing.Point(495, 3);
            this.pnlUnitNoDaily.Name = "pnlUnitNoDaily";
            this.pnlUnitNoDaily.Size = new System.Drawing.Size(470, 29);
            this.pnlUnitNoDaily.TabIndex = 5;
            // 
            // btnDailyReportUnit
            // 
            this.btnDailyReportUnit.Location = new System.Drawing.Point(335, 2);
            this.btnDailyReportUnit.Name = "btnDailyReportUnit";
            this.btnDailyReportUnit.Size = new System.Drawing.Size(130, 23);
            this.btnDailyReportUnit.TabIndex = 3;
            this.btnDailyReportUnit.Tag = "IDF10010";
            this.btnDailyReportUnit.UseVisualStyleBackColor = true;
            this.btnDailyReportUnit.Click += new System.EventHandler(this.btnDailyReportUnit_Click);
            // 
            // lblUnitNoDaily
            // 
            this.lblUnitNoDaily.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitNoDaily.Location = new System.Drawing.Point(9, 7);
            this.lblUnitNoDaily.Name = "lblUnitNoDaily";
            this.lblUnitNoDaily.Size = new System.Drawing.Size(76, 15);
            this.lblUnitNoDaily.TabIndex = 0;
            this.lblUnitNoDaily.Tag = "IDF10008";
            this.lblUnitNoDaily.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblUnitNameDaily
            // 
            this.lblUnitNameDaily.AutoSize = true;
            this.lblUnitNameDaily.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitNameDaily.Location = new System.Drawing.Point(152, 8);
            this.lblUnitNameDaily.Name = "lblUnitNameDaily";
            this.lblUnitNameDaily.Size = new System.Drawing.Size(0, 15);
            this.lblUnitNameDaily.TabIndex = 2;
            this.lblUnitNameDaily.Tag = "";
            // 
            // cmbUnitNoDaily
            // 
            this.cmbUnitNoDaily.BackColor = System.Drawing.SystemColors.Window;
            this.cmbUnitNoDaily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnitNoDaily.FormattingEnabled = true;
            this.cmbUnitNoDaily.Location = new System.Drawing.Point(91, 4);
            this.cmbUnitNoDaily.Name = "cmbUnitNoDaily";
            this.cmbUnitNoDaily.Size = new System.Drawing.Size(57, 20);
            this.cmbUnitNoDaily.TabIndex = 1;
            this.cmbUnitNoDaily.SelectedIndexChanged += new System.EventHandler(this.cmbUnitNoDaily_SelectedIndexChanged);
            // 
            // lblDailyDate
            // 
            this.lblDailyDate.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDailyDate.Location = new System.Drawing.Point(3, 13);
            this.lblDailyDate.Name = "lblDailyDate";
            this.lblDailyDate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDailyDate.Size = new System.Drawing.Size(135, 17);
            this.lblDailyDate.TabIndex = 0;
            this.lblDailyDate.Tag = "IDF10001";
            this.lblDailyDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlChartDailyBase
            // 
            this.pnlChartDailyBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlChartDailyBase.AutoScroll = true;
            this.pnlChartDailyBase.Controls.Add(this.pnlChartDaily);
            this.pnlChartDailyBase.Location = new System.Drawing.Point(5, 70);
            this.pnlChartDailyBase.Name = "pnlChartDailyBase";
            this.pnlChartDailyBase.Size = new System.Drawing.Size(967, 431);
            this.pnlChartDailyBase.TabIndex = 3;
            // 
            // pnlChartDaily
            // 
            this.pnlChartDaily.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlChartDaily.AutoSize = true;
            this.pnlChartDaily.BackColor = System.Drawing.Color.White;
            this.pnlChartDaily.Location = new System.Drawing.Point(0, 0);
            this.pnlChartDaily.MinimumSize = new System.Drawing.Size(961, 390);
            this.pnlChartDaily.Name = "pnlChartDaily";
            this.pnlChartDaily.Size = new System.Drawing.Size(961, 426);
            this.pnlChartDaily.TabIndex = 0;
            // 
            // tpgMonthly
            // 
            this.tpgMonthly.Controls.Add(this.cmbPageNoMonthly);
            this.tpgMonthly.Controls.Add(this.lblExplanationGrayBarMonthly);
            this.tpgMonthly.Controls.Add(this.btnCopyMonthly);
            this.tpgMonthly.Controls.Add(this.btnMonthlyReportReflesh);
            this.tpgMonthly.Controls.Add(this.pnlHeaderMonthly);
            this.tpgMonthly.Controls.Add(this.pnlChartMonthlyBase);
            this.tpgMonthly.Location = new System.Drawing.Point(4, 21);
            this.tpgMonthly.Name = "tpgMonthly";
            this.tpgMonthly.Padding = new System.Windows.Forms.Padding(3);
            this.tpgMonthly.Size = new System.Drawing.Size(980, 575);
            this.tpgMonthly.TabIndex = 1;
            this.tpgMonthly.Tag = "IDF20001";
            this.tpgMonthly.UseVisualStyleBackColor = true;
            // 
            // cmbPageNoMonthly
            // 
            this.cmbPageNoMonthly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbPageNoMonthly.BackColor = System.Drawing.SystemColors.Window;
            this.cmbPageNoMonthly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPageNoMonthly.FormattingEnabled = true;
            this.cmbPageNoMonthly.Location = new System.Drawing.Point(570, 545);
            this.cmbPageNoMonthly.Name = "cmbPageNoMonthly";
            this.cmbPageNoMonthly.Size = new System.Drawing.Size(100, 20);
            this.cmbPageNoMonthly.TabIndex = 2;
            this.cmbPageNoMonthly.Visible = false;
            this.cmbPageNoMonthly.SelectedIndexChanged += new System.EventHandler(this.cmbPageNoMonthly_SelectedIndexChanged);
            // 
            // lblExplanationGrayBarMonthly
            // 
            this.lblExplanationGrayBarMonthly.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExplanationGrayBarMonthly.Location = new System.Drawing.Point(5, 532);
            this.lblExplanationGrayBarMonthly.Name = "lblExplanationGrayBarMonthly";
            this.lblExplanationGrayBarMonthly.Size = new System.Drawing.Size(537, 36);
            this.lblExplanationGrayBarMonthly.TabIndex = 1;
            this.lblExplanationGrayBarMonthly.Tag = "IDF20012";
            this.lblExplanationGrayBarMonthly.Visible = false;
            // 
            // btnCopyMonthly
            // 
            this.btnCopyMonthly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyMonthly.Location = new System.Drawing.Point(676, 543);
            this.btnCopyMonthly.Name = "btnCopyMonthly";
            this.btnCopyMonthly.Size = new System.Drawing.Size(130, 23);
            this.btnCopyMonthly.TabIndex = 3;
            this.btnCopyMonthly.Tag = "IDF20014";
            this.btnCopyMonthly.UseVisualStyleBackColor = true;
            this.btnCopyMonthly.Click += new System.EventHandler(this.btnCopyMonthly_Click);
            // 
            // btnMonthlyReportReflesh
            // 
            this.btnMonthlyReportReflesh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMonthlyReportReflesh.Location = new System.Drawing.Point(812, 543);
            this.btnMonthlyReportReflesh.Name = "btnMonthlyReportReflesh";
            this.btnMonthlyReportReflesh.Size = new System.Drawing.Size(130, 23);
            this.btnMonthlyReportReflesh.TabIndex = 4;
            this.btnMonthlyReportReflesh.Tag = "IDF20013";
            this.btnMonthlyReportReflesh.UseVisualStyleBackColor = true;
            this.btnMonthlyReportReflesh.Click += new System.EventHandler(this.btnMonthlyReportReflesh_Click);
            // 
            // pnlHeaderMonthly
            // 
            this.pnlHeaderMonthly.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlHeaderMonthly.Controls.Add(this.btnDateMonthlyNext);
            this.pnlHeaderMonthly.Controls.Add(this.btnDateMonthlyPrev);
            this.pnlHeaderMonthly.Controls.Add(this.cmbMonthly);
            this.pnlHeaderMonthly.Controls.Add(this.lblGroupNoChartMonthly);
            this.pnlHeaderMonthly.Controls.Add(this.lblGroupNameChartMonthly);
            this.pnlHeaderMonthly.Controls.Add(this.cmbGroupNoChartMonthly);
            this.pnlHeaderMonthly.Controls.Add(this.pnlGroupNoMonthly);
            this.pnlHeaderMonthly.Controls.Add(this.pnlUnitNoMonthly);
            this.pnlHeaderMonthly.Controls.Add(this.lblMonthly);
            this.pnlHeaderMonthly.Location = new System.Drawing.Point(5, 4);
            this.pnlHeaderMonthly.Name = "pnlHeaderMonthly";
            this.pnlHeaderMonthly.Size = new System.Drawing.Size(967, 66);
            this.pnlHeaderMonthly.TabIndex = 0;
            // 
            // btnDateMonthlyNext
            // 
            this.btnDateMonthlyNext.Image = global::Omron.EasyKM.Properties.Resources.ArrowRight;
            this.btnDateMonthlyNext.Location = new System.Drawing.Point(279, 9);
            this.btnDateMonthlyNext.Name = "btnDateMonthlyNext";
            this.btnDateMonthlyNext.Size = new System.Drawing.Size(38, 19);
            this.btnDateMonthlyNext.TabIndex = 3;
            this.btnDateMonthlyNext.UseVisualStyleBackColor = true;
            this.btnDateMonthlyNext.Click += new System.EventHandler(this.btnDateMonthlyNext_Click);
            // 
            // btnDateMonthlyPrev
            // 
            this.btnDateMonthlyPrev.Image = global::Omron.EasyKM.Properties.Resources.ArrowLeft;
            this.btnDateMonthlyPrev.Location = new System.Drawing.Point(145, 9);
            this.btnDateMonthlyPrev.Name = "btnDateMonthlyPrev";
            this.btnDateMonthlyPrev.Size = new System.Drawing.Size(38, 19);
            this.btnDateMonthlyPrev.TabIndex = 1;
            this.btnDateMonthlyPrev.UseVisualStyleBackColor = true;
            this.btnDateMonthlyPrev.Click += new System.EventHandler(this.btnDateMonthlyPrev_Click);
            // 
            // cmbMonthly
            // 
            this.cmbMonthly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMonthly.FormattingEnabled = true;
            this.cmbMonthly.Items.AddRange(new object[] {
            "2009/04",
            "2009/05",
            "2009/06",
            "2009/07",
            "2009/08",
            "2009/09",
            "2009/10",
            "2009/11",
            "2009/12",
            "2010/01",
            "2010/02",
            "2010/03",
            "2010/04",
            "2010/05"});
            this.cmbMonthly.Location = new System.Drawing.Point(185, 9);
            this.cmbMonthly.Name = "cmbMonthly";
            this.cmbMonthly.Size = new System.Drawing.Size(92, 20);
            this.cmbMonthly.TabIndex = 2;
            this.cmbMonthly.Tag = "IDF20003";
            this.cmbMonthly.SelectedIndexChanged += new System.EventHandler(this.cmbMonthly_SelectedIndexChanged);
            // 
            // lblGroupNoChartMonthly
            // 
            this.lblGroupNoChartMonthly.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGroupNoChartMonthly.Location = new System.Drawing.Point(5, 41);
            this.lblGroupNoChartMonthly.Name = "lblGroupNoChartMonthly";
            this.lblGroupNoChartMonthly.Size = new System.Drawing.Size(135, 17);
            this.lblGroupNoChartMonthly.TabIndex = 5;
            this.lblGroupNoChartMonthly.Tag = "IDF20003";
            this.lblGroupNoChartMonthly.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblGroupNameChartMonthly
            // 
            this.lblGroupNameChartMonthly.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGroupNameChartMonthly.Location = new System.Drawing.Point(255, 37);
            this.lblGroupNameChartMonthly.Name = "lblGroupNameChartMonthly";
            this.lblGroupNameChartMonthly.Size = new System.Drawing.Size(234, 20);
            this.lblGroupNameChartMonthly.TabIndex = 7;
            this.lblGroupNameChartMonthly.Tag = "";
            this.lblGroupNameChartMonthly.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbGroupNoChartMonthly
            // 
            this.cmbGroupNoChartMonthly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroupNoChartMonthly.FormattingEnabled = true;
            this.cmbGroupNoChartMonthly.Items.AddRange(new object[] {
            "01",
            "02",
            "未登録"});
            this.cmbGroupNoChartMonthly.Location = new System.Drawing.Point(146, 37);
            this.cmbGroupNoChartMonthly.Name = "cmbGroupNoChartMonthly";
            this.cmbGroupNoChartMonthly.Size = new System.Drawing.Size(103, 20);
            this.cmbGroupNoChartMonthly.TabIndex = 6;
            this.cmbGroupNoChartMonthly.Tag = "IDF20004";
            this.cmbGroupNoChartMonthly.SelectedIndexChanged += new System.EventHandler(this.cmbGroupNoChartMonthly_SelectedIndexChanged);
            // 
            // pnlGroupNoMonthly
            // 
            this.pnlGroupNoMonthly.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGroupNoMonthly.Controls.Add(this.btnMonthlyReportGroup);
            this.pnlGroupNoMonthly.Controls.Add(this.lblGroupNoMonthly);
            this.pnlGroupNoMonthly.Controls.Add(this.lblGroupNameMonthly);
            this.pnlGroupNoMonthly.Controls.Add(this.cmbGroupNoMonthly);
            this.pnlGroupNoMonthly.Location = new System.Drawing.Point(495, 34);
            this.pnlGroupNoMonthly.Name = "pnlGroupNoMonthly";
            this.pnlGroupNoMonthly.Size = new System.Drawing.Size(470, 29);
            this.pnlGroupNoMonthly.TabIndex = 8;
            // 
            // btnMonthlyReportGroup
            // 
            this.btnMonthlyReportGroup.Location = new System.Drawing.Point(335, 2);
            this.btnMonthlyReportGroup.Name = "btnMonthlyReportGroup";
            this.btnMonthlyReportGroup.Size = new System.Drawing.Size(130, 23);
            this.btnMonthlyReportGroup.TabIndex = 3;
            this.btnMonthlyReportGroup.Tag = "IDF20011";
            this.btnMonthlyReportGroup.UseVisualStyleBackColor = true;
            this.btnMonthlyReportGroup.Click += new System.EventHandler(this.btnMonthlyReportGroup_Click);
            // 
            // lblGroupNoMonthly
            // 
            this.lblGroupNoMonthly.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGroupNoMonthly.Location = new System.Drawing.Point(9, 7);
            this.lblGroupNoMonthly.Name = "lblGroupNoMonthly";
            this.lblGroupNoMonthly.Size = new System.Drawing.Size(76, 15);
            this.lblGroupNoMonthly.TabIndex = 0;
            this.lblGroupNoMonthly.Tag = "IDF20009";
            this.lblGroupNoMonthly.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblGroupNameMonthly
            // 
            this.lblGroupNameMonthly.AutoSize = true;
            this.lblGroupNameMonthly.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGroupNameMonthly.Location = new System.Drawing.Point(152, 8);
            this.lblGroupNameMonthly.Name = "lblGroupNameMonthly";
            this.lblGroupNameMonthly.Size = new System.Drawing.Size(0, 15);
            this.lblGroupNameMonthly.TabIndex = 2;
            this.lblGroupNameMonthly.Tag = "";
            // 
            // cmbGroupNoMonthly
            // 
            this.cmbGroupNoMonthly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroupNoMonthly.FormattingEnabled = true;
            this.cmbGroupNoMonthly.Items.AddRange(new object[] {
            "01",
            "02",
            "03"});
            this.cmbGroupNoMonthly.Location = new System.Drawing.Point(91, 4);
            this.cmbGroupNoMonthly.Name = "cmbGroupNoMonthly";
            this.cmbGroupNoMonthly.Size = new System.Drawing.Size(57, 20);
            this.cmbGroupNoMonthly.TabIndex = 1;
            this.cmbGroupNoMonthly.SelectedIndexChanged += new System.EventHandler(this.cmbGroupNoMonthly_SelectedIndexChanged);
            // 
            // pnlUnitNoMonthly
            // 
            this.pnlUnitNoMonthly.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlUnitNoMonthly.Controls.Add(this.btnMonthlyReportUnit);
            this.pnlUnitNoMonthly.Controls.Add(this.lblUnitNoMonthly);
            this.pnlUnitNoMonthly.Controls.Add(this.lblUnitNameMonthly);
            this.pnlUnitNoMonthly.Controls.Add(this.cmbUnitNoMonthly);
            this.pnlUnitNoMonthly.Location = new System.Drawing.Point(495, 3);
            this.pnlUnitNoMonthly.Name = "pnlUnitNoMonthly";
            this.pnlUnitNoMonthly.Size = new System.Drawing.Size(470, 29);
            this.pnlUnitNoMonthly.TabIndex = 4;
            // 
            // btnMonthlyReportUnit
            // 
            this.btnMonthlyReportUnit.Location = new System.Drawing.Point(335, 2);
            this.btnMonthlyReportUnit.Name = "btnMonthlyReportUnit";
            this.btnMonthlyReportUnit.Size = new System.Drawing.Size(130, 23);
            this.btnMonthlyReportUnit.TabIndex = 3;
            this.btnMonthlyReportUnit.Tag = "IDF20008";
            this.btnMonthlyReportUnit.UseVisualStyleBackColor = true;
            this.btnMonthlyReportUnit.Click += new System.EventHandler(this.btnMonthlyReportUnit_Click);
            // 
            // lblUnitNoMonthly
            // 
            this.lblUnitNoMonthly.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitNoMonthly.Location = new System.Drawing.Point(9, 7);
            this.lblUnitNoMonthly.Name = "lblUnitNoMonthly";
            this.lblUnitNoMonthly.Size = new System.Drawing.Size(76, 15);
            this.lblUnitNoMonthly.TabIndex = 0;
            this.lblUnitNoMonthly.Tag = "IDF20006";
            this.lblUnitNoMonthly.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblUnitNameMonthly
            // 
            this.lblUnitNameMonthly.AutoSize = true;
            this.lblUnitNameMonthly.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitNameMonthly.Location = new System.Drawing.Point(152, 8);
            this.lblUnitNameMonthly.Name = "lblUnitNameMonthly";
            this.lblUnitNameMonthly.Size = new System.Drawing.Size(0, 15);
            this.lblUnitNameMonthly.TabIndex = 2;
            this.lblUnitNameMonthly.Tag = "";
            // 
            // cmbUnitNoMonthly
            // 
            this.cmbUnitNoMonthly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnitNoMonthly.FormattingEnabled = true;
            this.cmbUnitNoMonthly.Location = new System.Drawing.Point(91, 4);
            this.cmbUnitNoMonthly.Name = "cmbUnitNoMonthly";
            this.cmbUnitNoMonthly.Size = new System.Drawing.Size(57, 20);
            this.cmbUnitNoMonthly.TabIndex = 1;
            this.cmbUnitNoMonthly.SelectedIndexChanged += new System.EventHandler(this.cmbUnitNoMonthly_SelectedIndexChanged);
            // 
            // lblMonthly
            // 
            this.lblMonthly.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMonthly.Location = new System.Drawing.Point(3, 13);
            this.lblMonthly.Name = "lblMonthly";
            this.lblMonthly.Size = new System.Drawing.Size(137, 17);
            this.lblMonthly.TabIndex = 0;
            this.lblMonthly.Tag = "IDF20002";
            this.lblMonthly.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlChartMonthlyBase
            // 
            this.pnlChartMonthlyBase.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlChartMonthlyBase.AutoScroll = true;
            this.pnlChartMonthlyBase.Controls.Add(this.pnlChartMonthly);
            this.pnlChartMonthlyBase.Location = new System.Drawing.Point(5, 70);
            this.pnlChartMonthlyBase.Name = "pnlChartMonthlyBase";
            this.pnlChartMonthlyBase.Size = new System.Drawing.Size(967, 431);
            this.pnlChartMonthlyBase.TabIndex = 4;
            // 
            // pnlChartMonthly
            // 
            this.pnlChartMonthly.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlChartMonthly.AutoSize = true;
            this.pnlChartMonthly.BackColor = System.Drawing.Color.White;
            this.pnlChartMonthly.Location = new System.Drawing.Point(0, 0);
            this.pnlChartMonthly.MinimumSize = new System.Drawing.Size(961, 390);
            this.pnlChartMonthly.Name = "pnlChartMonthly";
            this.pnlChartMonthly.Size = new System.Drawing.Size(961, 426);
            this.pnlChartMonthly.TabIndex = 0;
            // 
            // tpgIndividualGraph
            // 
            this.tpgIndividualGraph.Controls.Add(this.btnCopyIndividual);
            this.tpgIndividualGraph.Controls.Add(this.btnReflesh);
            this.tpgIndividualGraph.Controls.Add(this.lblExplanationGrayBarIndividual);
            this.tpgIndividualGraph.Controls.Add(this.btnCSVOutput);
            this.tpgIndividualGraph.Controls.Add(this.btnPrint);
            this.tpgIndividualGraph.Controls.Add(this.pnlChartIndividual);
            this.tpgIndividualGraph.Controls.Add(this.HeaderMonthlyIndividual);
            this.tpgIndividualGraph.Location = new System.Drawing.Point(4, 21);
            this.tpgIndividualGraph.Name = "tpgIndividualGraph";
            this.tpgIndividualGraph.Size = new System.Drawing.Size(980, 575);
            this.tpgIndividualGraph.TabIndex = 2;
            this.tpgIndividualGraph.Tag = "IDF30025";
            this.tpgIndividualGraph.UseVisualStyleBackColor = true;
            // 
            // btnCopyIndividual
            // 
            this.btnCopyIndividual.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopyIndividual.Location = new System.Drawing.Point(697, 546);
            this.btnCopyIndividual.Name = "btnCopyIndividual";
            this.btnCopyIndividual.Size = new System.Drawing.Size(130, 23);
            this.btnCopyIndividual.TabIndex = 13;
            this.btnCopyIndividual.Tag = "IDF30053";
            this.btnCopyIndividual.Text = "kmButton1";
            this.btnCopyIndividual.UseVisualStyleBackColor = true;
            this.btnCopyIndividual.Click += new System.EventHandler(this.btnCopyIndividual_Click);
            // 
            // btnReflesh
            // 
            this.btnReflesh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReflesh.Location = new System.Drawing.Point(833, 546);
            this.btnReflesh.Name = "btnReflesh";
            this.btnReflesh.Size = new System.Drawing.Size(130, 23);
            this.btnReflesh.TabIndex = 3;
            this.btnReflesh.Tag = "IDF30052";
            this.btnReflesh.Text = "kmButton1";
            this.btnReflesh.UseVisualStyleBackColor = true;
            this.btnReflesh.Click += new System.EventHandler(this.btnReflesh_Click);
            // 
            // lblExplanationGrayBarIndividual
            // 
            this.lblExplanationGrayBarIndividual.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExplanationGrayBarIndividual.Location = new System.Drawing.Point(0, 539);
            this.lblExplanationGrayBarIndividual.Name = "lblExplanationGrayBarIndividual";
            this.lblExplanationGrayBarIndividual.Size = new System.Drawing.Size(403, 36);
            this.lblExplanationGrayBarIndividual.TabIndex = 2;
            this.lblExplanationGrayBarIndividual.Tag = "IDF30048";
            this.lblExplanationGrayBarIndividual.Visible = false;
            // 
            // btnCSVOutput
            // 
            this.btnCSVOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCSVOutput.Location = new System.Drawing.Point(559, 546);
            this.btnCSVOutput.Name = "btnCSVOutput";
            this.btnCSVOutput.Size = new System.Drawing.Size(130, 23);
            this.btnCSVOutput.TabIndex = 1;
            this.btnCSVOutput.Tag = "IDF30024";
            this.btnCSVOutput.Text = "kmButton1";
            this.btnCSVOutput.UseVisualStyleBackColor = true;
            this.btnCSVOutput.Click += new System.EventHandler(this.btnCSVOutput_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Location = new System.Drawing.Point(423, 546);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(130, 23);
            this.btnPrint.TabIndex = 11;
            this.btnPrint.Tag = "IDF30023";
            this.btnPrint.Text = "kmButton1";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // pnlChartIndividual
            // 
            this.pnlChartIndividual.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlChartIndividual.AutoScroll = true;
            this.pnlChartIndividual.BackColor = System.Drawing.Color.White;
            this.pnlChartIndividual.Location = new System.Drawing.Point(5, 173);
            this.pnlChartIndividual.Name = "pnlChartIndividual";
            this.pnlChartIndividual.Size = new System.Drawing.Size(968, 363);
            this.pnlChartIndividual.TabIndex = 1;
            // 
            // HeaderMonthlyIndividual
            // 
            this.HeaderMonthlyIndividual.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.HeaderMonthlyIndividual.Controls.Add(this.btnDateIndividualNext);
            this.HeaderMonthlyIndividual.Controls.Add(this.btnDateIndividualPrev);
            this.HeaderMonthlyIndividual.Controls.Add(this.cmbTarget);
            this.HeaderMonthlyIndividual.Controls.Add(this.btnTaregetSet);
            this.HeaderMonthlyIndividual.Controls.Add(this.grpLineGraphChange);
            this.HeaderMonthlyIndividual.Controls.Add(this.grpGrphType);
            this.HeaderMonthlyIndividual.Controls.Add(this.grpMoniType);
            this.HeaderMonthlyIndividual.Controls.Add(this.grpUnitTimeIndividual);
            this.HeaderMonthlyIndividual.Controls.Add(this.grpBarGraphChange);
            this.HeaderMonthlyIndividual.Controls.Add(this.lblTarget);
            this.HeaderMonthlyIndividual.Controls.Add(this.dtpTarget);
            this.HeaderMonthlyIndividual.Location = new System.Drawing.Point(5, 3);
            this.HeaderMonthlyIndividual.Name = "HeaderMonthlyIndividual";
            this.HeaderMonthlyIndividual.Size = new System.Drawing.Size(968, 170);
            this.HeaderMonthlyIndividual.TabIndex = 0;
            this.HeaderMonthlyIndividual.Paint += new System.Windows.Forms.PaintEventHandler(this.HeaderMonthlyIndividual_Paint);
            // 
            // btnDateIndividualNext
            // 
            this.btnDateIndividualNext.Image = global::Omron.EasyKM.Properties.Resources.ArrowRight;
            this.btnDateIndividualNext.Location = new System.Drawing.Point(279, 90);
            this.btnDateIndividualNext.Name = "btnDateIndividualNext";
            this.btnDateIndividualNext.Size = new System.Drawing.Size(38, 19);
            this.btnDateIndividualNext.TabIndex = 7;
            this.btnDateIndividualNext.UseVisualStyleBackColor = true;
            this.btnDateIndividualNext.Click += new System.EventHandler(this.btnDateIndividualNext_Click);
            // 
            // btnDateIndividualPrev
            // 
            this.btnDateIndividualPrev.Image = global::Omron.EasyKM.Properties.Resources.ArrowLeft;
            this.btnDateIndividualPrev.Location = new System.Drawing.Point(145, 90);
            this.btnDateIndividualPrev.Name = "btnDateIndividualPrev";
            this.btnDateIndividualPrev.Size = new System.Drawing.Size(38, 19);
            this.btnDateIndividualPrev.TabIndex = 4;
            this.btnDateIndividualPrev.UseVisualStyleBackColor = true;
            this.btnDateIndividualPrev.Click += new System.EventHandler(this.btnDateIndividualPrev_Click);
            // 
            // cmbTarget
            // 
            this.cmbTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTarget.FormattingEnabled = true;
            this.cmbTarget.Location = new System.Drawing.Point(185, 89);
            this.cmbTarget.Name = "cmbTarget";
            this.cmbTarget.Size = new System.Drawing.Size(92, 20);
            this.cmbTarget.TabIndex = 5;
            this.cmbTarget.Tag = "";
            this.cmbTarget.SelectedIndexChanged += new System.EventHandler(this.cmbTarget_SelectedIndexChanged);
            // 
            // btnTaregetSet
            // 
            this.btnTaregetSet.Location = new System.Drawing.Point(0, 136);
            this.btnTaregetSet.Name = "btnTaregetSet";
            this.btnTaregetSet.Size = new System.Drawing.Size(130, 23);
            this.btnTaregetSet.TabIndex = 8;
            this.btnTaregetSet.Tag = "IDF30014";
            this.btnTaregetSet.Text = "kmButton1";
            this.btnTaregetSet.UseVisualStyleBackColor = true;
            this.btnTaregetSet.Click += new System.EventHandler(this.btnTaregetSet_Click);
            // 
            // grpLineGraphChange
            // 
            this.grpLineGraphChange.Controls.Add(this.lblLineEventNo);
            this.grpLineGraphChange.Controls.Add(this.lblEventName);
            this.grpLineGraphChange.Controls.Add(this.cmbEventNo);
            this.grpLineGraphChange.Controls.Add(this.cmbLine);
            this.grpLineGraphChange.Controls.Add(this.lblUnitNameIndividual);
            this.grpLineGraphChange.Controls.Add(this.cmbUnitNameIndividual);
            this.grpLineGraphChange.Controls.Add(this.rdoLineUnit);
            this.grpLineGraphChange.Controls.Add(this.rdoAccumulatePower);
            this.grpLineGraphChange.Location = new System.Drawing.Point(349, 79);
            this.grpLineGraphChange.Name = "grpLineGraphChange";
            this.grpLineGraphChange.Size = new System.Drawing.Size(619, 88);
            this.grpLineGraphChange.TabIndex = 10;
            this.grpLineGraphChange.TabStop = false;
            this.grpLineGraphChange.Tag = "IDF30018";
            this.grpLineGraphChange.Text = "折線グラフ表示切替";
            // 
            // lblLineEventNo
            // 
            this.lblLineEventNo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblLineEventNo.Location = new System.Drawing.Point(309, 65);
            this.lblLineEventNo.Name = "lblLineEventNo";
            this.lblLineEventNo.Size = new System.Drawing.Size(58, 15);
            this.lblLineEventNo.TabIndex = 2;
            this.lblLineEventNo.Tag = EVENT_NO_ID;
            this.lblLineEventNo.Text = "イベントNo.";
            this.lblLineEventNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLineEventNo.Visible = false;
            // 
            // lblEventName
            // 
            this.lblEventName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblEventName.Location = new System.Drawing.Point(427, 64);
            this.lblEventName.Name = "lblEventName";
            this.lblEventName.Size = new System.Drawing.Size(185, 16);
            this.lblEventName.TabIndex = 3;
            this.lblEventName.Tag = "";
            this.lblEventName.Text = "イベント名称";
            this.lblEventName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblEventName.Visible = false;
            // 
            // cmbEventNo
            // 
            this.cmbEventNo.BackColor = System.Drawing.SystemColors.Window;
            this.cmbEventNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEventNo.FormattingEnabled = true;
            this.cmbEventNo.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.cmbEventNo.Location = new System.Drawing.Point(368, 61);
            this.cmbEventNo.Name = "cmbEventNo";
            this.cmbEventNo.Size = new System.Drawing.Size(57, 20);
            this.cmbEventNo.TabIndex = 4;
            this.cmbEventNo.Visible = false;
            this.cmbEventNo.SelectedIndexChanged += new System.EventHandler(this.cmbEventNo_SelectedIndexChanged);
            // 
            // cmbLine
            // 
            this.cmbLine.BackColor = System.Drawing.SystemColors.Window;
            this.cmbLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLine.FormattingEnabled = true;
            this.cmbLine.Location = new System.Drawing.Point(6, 60);
            this.cmbLine.Name = "cmbLine";
            this.cmbLine.Size = new System.Drawing.Size(298, 20);
            this.cmbLine.TabIndex = 3;
            this.cmbLine.Tag = "";
            this.cmbLine.SelectedIndexChanged += new System.EventHandler(this.cmbLine_SelectedIndexChanged);
            // 
            // lblUnitNameIndividual
            // 
            this.lblUnitNameIndividual.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitNameIndividual.Location = new System.Drawing.Point(174, 38);
            this.lblUnitNameIndividual.Name = "lblUnitNameIndividual";
            this.lblUnitNameIndividual.Size = new System.Drawing.Size(317, 16);
            this.lblUnitNameIndividual.TabIndex = 11;
            this.lblUnitNameIndividual.Tag = "";
            // 
            // cmbUnitNameIndividual
            // 
            this.cmbUnitNameIndividual.BackColor = System.Drawing.SystemColors.Window;
            this.cmbUnitNameIndividual.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnitNameIndividual.FormattingEnabled = true;
            this.cmbUnitNameIndividual.Location = new System.Drawing.Point(111, 35);
            this.cmbUnitNameIndividual.Name = "cmbUnitNameIndividual";
            this.cmbUnitNameIndividual.Size = new System.Drawing.Size(57, 20);
            this.cmbUnitNameIndividual.TabIndex = 2;
            this.cmbUnitNameIndividual.SelectedIndexChanged += new System.EventHandler(this.cmbUnitNameIndividual_SelectedIndexChanged);
            // 
            // rdoLineUnit
            // 
            this.rdoLineUnit.Location = new System.Drawing.Point(6, 36);
            this.rdoLineUnit.Name = "rdoLineUnit";
            this.rdoLineUnit.Size = new System.Drawing.Size(99, 18);
            this.rdoLineUnit.TabIndex = 1;
            this.rdoLineUnit.TabStop = true;
            this.rdoLineUnit.Tag = "IDF30021";
            this.rdoLineUnit.Text = "ユニットNo.";
            this.rdoLineUnit.UseVisualStyleBackColor = true;
            this.rdoLineUnit.CheckedChanged += new System.EventHandler(this.rdoAccumulatePower_CheckedChanged);
            // 
            // rdoAccumulatePower
            // 
            this.rdoAccumulatePower.Location = new System.Drawing.Point(6, 13);
            this.rdoAccumulatePower.Name = "rdoAccumulatePower";
            this.rdoAccumulatePower.Size = new System.Drawing.Size(187, 16);
            this.rdoAccumulatePower.TabIndex = 0;
            this.rdoAccumulatePower.TabStop = true;
            this.rdoAccumulatePower.Tag = "IDF30019";
            this.rdoAccumulatePower.Text = "累積積算電力量";
            this.rdoAccumulatePower.UseVisualStyleBackColor = true;
            this.rdoAccumulatePower.CheckedChanged += new System.EventHandler(this.rdoAccumulatePower_CheckedChanged);
            // 
            // grpGrphType
            // 
            this.grpGrphType.Controls.Add(this.rdoMonthly);
            this.grpGrphType.Controls.Add(this.rdoDaily);
            this.grpGrphType.Location = new System.Drawing.Point(0, 4);
            this.grpGrphType.Name = "grpGrphType";
            this.grpGrphType.Size = new System.Drawing.Size(160, 38);
            this.grpGrphType.TabIndex = 0;
            this.grpGrphType.TabStop = false;
            this.grpGrphType.Tag = "IDF30001";
            this.grpGrphType.Text = "グラフ種別";
            // 
            // rdoMonthly
            // 
            this.rdoMonthly.Location = new System.Drawing.Point(79, 16);
            this.rdoMonthly.Name = "rdoMonthly";
            this.rdoMonthly.Size = new System.Drawing.Size(75, 16);
            this.rdoMonthly.TabIndex = 1;
            this.rdoMonthly.TabStop = true;
            this.rdoMonthly.Tag = "IDF30003";
            this.rdoMonthly.Text = "月間";
            this.rdoMonthly.UseVisualStyleBackColor = true;
            this.rdoMonthly.CheckedChanged += new System.EventHandler(this.rdoMonthly_CheckedChanged);
            // 
            // rdoDaily
            // 
            this.rdoDaily.Location = new System.Drawing.Point(6, 16);
            this.rdoDaily.Name = "rdoDaily";
            this.rdoDaily.Size = new System.Drawing.Size(67, 16);
            this.rdoDaily.TabIndex = 0;
            this.rdoDaily.TabStop = true;
            this.rdoDaily.Tag = "IDF30002";
            this.rdoDaily.Text = "日間";
            this.rdoDaily.UseVisualStyleBackColor = true;
            this.rdoDaily.CheckedChanged += new System.EventHandler(this.rdoDaily_CheckedChanged);
            // 
            // grpMoniType
            // 
            this.grpMoniType.Controls.Add(this.rdoGroup);
            this.grpMoniType.Controls.Add(this.rdoUnit);
            this.grpMoniType.Location = new System.Drawing.Point(166, 4);
            this.grpMoniType.Name = "grpMoniType";
            this.grpMoniType.Size = new System.Drawing.Size(178, 38);
            this.grpMoniType.TabIndex = 1;
            this.grpMoniType.TabStop = false;
            this.grpMoniType.Tag = "IDF30004";
            this.grpMoniType.Text = "モニタ種別";
            // 
            // rdoGroup
            // 
            this.rdoGroup.Location = new System.Drawing.Point(90, 16);
            this.rdoGroup.Name = "rdoGroup";
            this.rdoGroup.Size = new System.Drawing.Size(82, 16);
            this.rdoGroup.TabIndex = 1;
            this.rdoGroup.TabStop = true;
            this.rdoGroup.Tag = "IDF30006";
            this.rdoGroup.Text = "グループ";
            this.rdoGroup.UseVisualStyleBackColor = true;
            this.rdoGroup.CheckedChanged += new System.EventHandler(this.rdoGroup_CheckedChanged);
            // 
            // rdoUnit
            // 
            this.rdoUnit.Location = new System.Drawing.Point(6, 16);
            this.rdoUnit.Name = "rdoUnit";
            this.rdoUnit.Size = new System.Drawing.Size(78, 16);
            this.rdoUnit.TabIndex = 0;
            this.rdoUnit.TabStop = true;
            this.rdoUnit.Tag = "IDF30005";
            this.rdoUnit.Text = "ユニット";
            this.rdoUnit.UseVisualStyleBackColor = true;
            this.rdoUnit.CheckedChanged += new System.EventHandler(this.rdoUnit_CheckedChanged);
            // 
            // grpUnitTimeIndividual
            // 
            this.grpUnitTimeIndividual.Controls.Add(this.rdoRegularIndividual);
            this.grpUnitTimeIndividual.Controls.Add(this.rdoMinuteIndividual);
            this.grpUnitTimeIndividual.Controls.Add(this.rdoHourIndividual);
            this.grpUnitTimeIndividual.Location = new System.Drawing.Point(0, 48);
            this.grpUnitTimeIndividual.Name = "grpUnitTimeIndividual";
            this.grpUnitTimeIndividual.Size = new System.Drawing.Size(344, 38);
            this.grpUnitTimeIndividual.TabIndex = 2;
            this.grpUnitTimeIndividual.TabStop = false;
            this.grpUnitTimeIndividual.Tag = "IDF30007";
            this.grpUnitTimeIndividual.Text = "単位時間";
            // 
            // rdoRegularIndividual
            // 
            this.rdoRegularIndividual.Location = new System.Drawing.Point(147, 16);
            this.rdoRegularIndividual.Name = "rdoRegularIndividual";
            this.rdoRegularIndividual.Size = new System.Drawing.Size(65, 16);
            this.rdoRegularIndividual.TabIndex = 2;
            this.rdoRegularIndividual.TabStop = true;
            this.rdoRegularIndividual.Tag = "";
            this.rdoRegularIndividual.Text = "1分";
            this.rdoRegularIndividual.UseVisualStyleBackColor = true;
            this.rdoRegularIndividual.CheckedChanged += new System.EventHandler(this.rdoRegularIndividual_CheckedChanged);
            // 
            // rdoMinuteIndividual
            // 
            this.rdoMinuteIndividual.Location = new System.Drawing.Point(79, 16);
            this.rdoMinuteIndividual.Name = "rdoMinuteIndividual";
            this.rdoMinuteIndividual.Size = new System.Drawing.Size(62, 16);
            this.rdoMinuteIndividual.TabIndex = 1;
            this.rdoMinuteIndividual.TabStop = true;
            this.rdoMinuteIndividual.Tag = "IDF30009";
            this.rdoMinuteIndividual.Text = "30分";
            this.rdoMinuteIndividual.UseVisualStyleBackColor = true;
            this.rdoMinuteIndividual.CheckedChanged += new System.EventHandler(this.rdoMinuteIndividual_CheckedChanged);
            // 
            // rdoHourIndividual
            // 
            this.rdoHourIndividual.Location = new System.Drawing.Point(6, 16);
            this.rdoHourIndividual.Name = "rdoHourIndividual";
            this.rdoHourIndividual.Size = new System.Drawing.Size(67, 16);
            this.rdoHourIndividual.TabIndex = 0;
            this.rdoHourIndividual.TabStop = true;
            this.rdoHourIndividual.Tag = "IDF30008";
            this.rdoHourIndividual.Text = "1時間";
            this.rdoHourIndividual.UseVisualStyleBackColor = true;
            this.rdoHourIndividual.CheckedChanged += new System.EventHandler(this.rdoHourIndividual_CheckedChanged);
            // 
            // grpBarGraphChange
            // 
            this.grpBarGraphChange.Controls.Add(this.lblBarCircuitNo);
            this.grpBarGraphChange.Controls.Add(this.cmbPower);
            this.grpBarGraphChange.Controls.Add(this.lblBarCircuitName);
            this.grpBarGraphChange.Controls.Add(this.cmbPlaceGroup);
            this.grpBarGraphChange.Controls.Add(this.cmbBarCircuit);
            this.grpBarGraphChange.Controls.Add(this.lblIndividualUnitNo);
            this.grpBarGraphChange.Controls.Add(this.lblIndividualGroupNo);
            this.grpBarGraphChange.Controls.Add(this.cmbPlaceUnit);
            this.grpBarGraphChange.Controls.Add(this.lblUnitName);
            this.grpBarGraphChange.Controls.Add(this.lblGroupName);
            this.grpBarGraphChange.Location = new System.Drawing.Point(349, 4);
            this.grpBarGraphChange.Name = "grpBarGraphChange";
            this.grpBarGraphChange.Size = new System.Drawing.Size(619, 69);
            this.grpBarGraphChange.TabIndex = 9;
            this.grpBarGraphChange.TabStop = false;
            this.grpBarGraphChange.Tag = "IDF30011";
            this.grpBarGraphChange.Text = "棒グラフ表示切替";
            // 
            // lblBarCircuitNo
            // 
            this.lblBarCircuitNo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBarCircuitNo.Location = new System.Drawing.Point(309, 45);
            this.lblBarCircuitNo.Name = "lblBarCircuitNo";
            this.lblBarCircuitNo.Size = new System.Drawing.Size(58, 15);
            this.lblBarCircuitNo.TabIndex = 4;
            this.lblBarCircuitNo.Tag = "IDF30109";
            this.lblBarCircuitNo.Text = "回路No.";
            this.lblBarCircuitNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblBarCircuitNo.Visible = false;
            // 
            // cmbPower
            // 
            this.cmbPower.BackColor = System.Drawing.SystemColors.Window;
            this.cmbPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPower.FormattingEnabled = true;
            this.cmbPower.Location = new System.Drawing.Point(6, 41);
            this.cmbPower.Name = "cmbPower";
            this.cmbPower.Size = new System.Drawing.Size(298, 20);
            this.cmbPower.TabIndex = 2;
            this.cmbPower.Tag = CMB_BAR_NAME_INTEGRALPOWER;
            this.cmbPower.SelectedIndexChanged += new System.EventHandler(this.cmbPower_SelectedIndexChanged);
            // 
            // lblBarCircuitName
            // 
            this.lblBarCircuitName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBarCircuitName.Location = new System.Drawing.Point(427, 44);
            this.lblBarCircuitName.Name = "lblBarCircuitName";
            this.lblBarCircuitName.Size = new System.Drawing.Size(185, 16);
            this.lblBarCircuitName.TabIndex = 5;
            this.lblBarCircuitName.Tag = "";
            this.lblBarCircuitName.Text = "回路名称";
            this.lblBarCircuitName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblBarCircuitName.Visible = false;
            // 
            // cmbPlaceGroup
            // 
            this.cmbPlaceGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPlaceGroup.FormattingEnabled = true;
            this.cmbPlaceGroup.Location = new System.Drawing.Point(111, 16);
            this.cmbPlaceGroup.Name = "cmbPlaceGroup";
            this.cmbPlaceGroup.Size = new System.Drawing.Size(57, 20);
            this.cmbPlaceGroup.TabIndex = 1;
            this.cmbPlaceGroup.SelectedIndexChanged += new System.EventHandler(this.cmbPlaceGroup_SelectedIndexChanged);
            // 
            // cmbBarCircuit
            // 
            this.cmbBarCircuit.BackColor = System.Drawing.SystemColors.Window;
            this.cmbBarCircuit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBarCircuit.FormattingEnabled = true;
            this.cmbBarCircuit.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.cmbBarCircuit.Location = new System.Drawing.Point(368, 41);
            this.cmbBarCircuit.Name = "cmbBarCircuit";
            this.cmbBarCircuit.Size = new System.Drawing.Size(57, 20);
            this.cmbBarCircuit.TabIndex = 3;
            this.cmbBarCircuit.Visible = false;
            this.cmbBarCircuit.SelectedIndexChanged += new System.EventHandler(this.cmbBarCircuit_SelectedIndexChanged);
            // 
            // lblIndividualUnitNo
            // 
            this.lblIndividualUnitNo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblIndividualUnitNo.Location = new System.Drawing.Point(7, 20);
            this.lblIndividualUnitNo.Name = "lblIndividualUnitNo";
            this.lblIndividualUnitNo.Size = new System.Drawing.Size(99, 15);
            this.lblIndividualUnitNo.TabIndex = 8;
            this.lblIndividualUnitNo.Tag = "IDF30050";
            this.lblIndividualUnitNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIndividualGroupNo
            // 
            this.lblIndividualGroupNo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblIndividualGroupNo.Location = new System.Drawing.Point(7, 20);
            this.lblIndividualGroupNo.Name = "lblIndividualGroupNo";
            this.lblIndividualGroupNo.Size = new System.Drawing.Size(100, 15);
            this.lblIndividualGroupNo.TabIndex = 8;
            this.lblIndividualGroupNo.Tag = "IDF30051";
            this.lblIndividualGroupNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbPlaceUnit
            // 
            this.cmbPlaceUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPlaceUnit.FormattingEnabled = true;
            this.cmbPlaceUnit.Location = new System.Drawing.Point(111, 16);
            this.cmbPlaceUnit.Name = "cmbPlaceUnit";
            this.cmbPlaceUnit.Size = new System.Drawing.Size(57, 20);
            this.cmbPlaceUnit.TabIndex = 1;
            this.cmbPlaceUnit.SelectedIndexChanged += new System.EventHandler(this.cmbPlaceUnit_SelectedIndexChanged);
            // 
            // lblUnitName
            // 
            this.lblUnitName.AutoSize = true;
            this.lblUnitName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitName.Location = new System.Drawing.Point(175, 21);
            this.lblUnitName.Name = "lblUnitName";
            this.lblUnitName.Size = new System.Drawing.Size(0, 15);
            this.lblUnitName.TabIndex = 11;
            this.lblUnitName.Tag = "";
            // 
            // lblGroupName
            // 
            this.lblGroupName.AutoSize = true;
            this.lblGroupName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGroupName.Location = new System.Drawing.Point(174, 21);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(0, 15);
            this.lblGroupName.TabIndex = 0;
            this.lblGroupName.Tag = "";
            // 
            // lblTarget
            // 
            this.lblTarget.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTarget.Location = new System.Drawing.Point(-5, 93);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new System.Drawing.Size(147, 16);
            this.lblTarget.TabIndex = 3;
            this.lblTarget.Tag = SET_LABLE_TITLE_YMD;
            this.lblTarget.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dtpTarget
            // 
            this.dtpTarget.CustomFormat = "yyyy年MM月";
            this.dtpTarget.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTarget.Location = new System.Drawing.Point(184, 90);
            this.dtpTarget.Name = "dtpTarget";
            this.dtpTarget.Size = new System.Drawing.Size(90, 19);
            this.dtpTarget.TabIndex = 6;
            this.dtpTarget.Value = new System.DateTime(2010, 5, 8, 0, 0, 0, 0);
            this.dtpTarget.ValueChanged += new System.EventHandler(this.dtpTarget_ValueChanged);
            this.dtpTarget.DropDown += new System.EventHandler(this.dtpTarget_DropDown);
            this.dtpTarget.CloseUp += new System.EventHandler(this.dtpTarget_CloseUp);
            // 
            // timRegularMeasurement
            // 
            this.timRegularMeasurement.Tick += new System.EventHandler(this.timRegularMeasurement_Tick);
            // 
            // GraphDisplayForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1012, 616);
            this.ControlBox = false;
            this.Controls.Add(this.tcrlChart);
            this.Name = "GraphDisplayForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Tag = "IDA10035";
            this.Text = "frmIntegralPowerConsumption";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmIntegralPowerConsumption_Load);
            this.Shown += new System.EventHandler(this.GraphDisplayForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GraphDisplayForm_FormClosing);
            this.tcrlChart.ResumeLayout(false);
            this.tpgDaily.ResumeLayout(false);
            this.tpgDaily.PerformLayout();
            this.pnlHeaderDaily.ResumeLayout(false);
            this.grpUnitTime.ResumeLayout(false);
            this.pnlGroupNoDaily.ResumeLayout(false);
            this.pnlGroupNoDaily.PerformLayout();
            this.pnlUnitNoDaily.ResumeLayout(false);
            this.pnlUnitNoDaily.PerformLayout();
            this.pnlChartDailyBase.ResumeLayout(false);
            this.pnlChartDailyBase.PerformLayout();
            this.tpgMonthly.ResumeLayout(false);
            this.pnlHeaderMonthly.ResumeLayout(false);
            this.pnlGroupNoMonthly.ResumeLayout(false);
            this.pnlGroupNoMonthly.PerformLayout();
            this.pnlUnitNoMonthly.ResumeLayout(false);
            this.pnlUnitNoMonthly.PerformLayout();
            this.pnlChartMonthlyBase.ResumeLayout(false);
            this.pnlChartMonthlyBase.PerformLayout();
            this.tpgIndividualGraph.ResumeLayout(false);
            this.HeaderMonthlyIndividual.ResumeLayout(false);
            this.grpLineGraphChange.ResumeLayout(false);
            this.grpGrphType.ResumeLayout(false);
            this.grpMoniType.ResumeLayout(false);
            this.grpUnitTimeIndividual.ResumeLayout(false);
            this.grpBarGraphChange.ResumeLayout(false);
            this.grpBarGraphChange.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
