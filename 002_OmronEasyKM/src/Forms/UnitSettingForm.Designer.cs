namespace Omron.EasyKM.Forms
{
    partial class UnitSettingForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend3 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend4 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.tctrlUnitSetting = new System.Windows.Forms.TabControl();
            this.tpgTimeSetting = new System.Windows.Forms.TabPage();
            this.timeSettingControl1 = new Omron.EasyKM.Controls.TimeSettingControl();
            this.tpgThresholdSetting = new System.Windows.Forms.TabPage();
            this.lblGraphYRange = new System.Windows.Forms.Label();
            this.nudHighValueY = new System.Windows.Forms.NumericUpDown();
            this.nudLowValueY = new System.Windows.Forms.NumericUpDown();
            this.lblGraphYValue = new System.Windows.Forms.Label();
            this.crtThreshold4 = new Omron.EasyKM.Library.Common.Controls.KMChart();
            this.crtThreshold3 = new Omron.EasyKM.Library.Common.Controls.KMChart();
            this.crtThreshold2 = new Omron.EasyKM.Library.Common.Controls.KMChart();
            this.crtThreshold1 = new Omron.EasyKM.Library.Common.Controls.KMChart();
            this.lblGraphPage = new System.Windows.Forms.Label();
            this.cmbGraphPage = new System.Windows.Forms.ComboBox();
            this.btnThresholdDisplay = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.lblThresholdReadCsv = new System.Windows.Forms.Label();
            this.pnlDisp = new System.Windows.Forms.Panel();
            this.dgvLoggingData = new Omron.EasyKM.Library.Common.Controls.KMLoggingDataGridView(this.components);
            this.nudLowInput = new System.Windows.Forms.NumericUpDown();
            this.nudHighInput = new System.Windows.Forms.NumericUpDown();
            this.lblLowInput = new System.Windows.Forms.Label();
            this.lblHighInput = new System.Windows.Forms.Label();
            this.lblLowConversionValue = new System.Windows.Forms.Label();
            this.lblHighConversionValue = new System.Windows.Forms.Label();
            this.btnSetting = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnDisplay = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.lblThreshold100ValueTarget = new System.Windows.Forms.Label();
            this.lblThreshold100Value = new System.Windows.Forms.Label();
            this.lblThresholdCircuit = new System.Windows.Forms.Label();
            this.cmbThresholdJudgmentTarget = new System.Windows.Forms.ComboBox();
            this.grpThresholdDisplaySwitch = new System.Windows.Forms.GroupBox();
            this.chkHysteresis = new System.Windows.Forms.CheckBox();
            this.chkVoltage3 = new System.Windows.Forms.CheckBox();
            this.chkVoltage2 = new System.Windows.Forms.CheckBox();
            this.chkCurrent3 = new System.Windows.Forms.CheckBox();
            this.chkCurrent2 = new System.Windows.Forms.CheckBox();
            this.lblThresholdJudgmentTarget = new System.Windows.Forms.Label();
            this.btnThresholdSetting = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnThresholdEnd = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnThresholdStart = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnThresholdReference = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.txtThresholdCsvOutput = new System.Windows.Forms.TextBox();
            this.lblThresholdCsvOutput = new System.Windows.Forms.Label();
            this.grpThresholdMeasurement = new System.Windows.Forms.GroupBox();
            this.rdoThreshold30Second = new System.Windows.Forms.RadioButton();
            this.rdoThreshold15Second = new System.Windows.Forms.RadioButton();
            this.rdoThreshold10Second = new System.Windows.Forms.RadioButton();
            this.rdoThreshold5Second = new System.Windows.Forms.RadioButton();
            this.rdoThreshold1Second = new System.Windows.Forms.RadioButton();
            this.lblThresholdMeasurement = new System.Windows.Forms.Label();
            this.lblThresholdUnitNo = new System.Windows.Forms.Label();
            this.lblThresholdUnitName = new System.Windows.Forms.Label();
            this.cmbThresholdUnitNo = new System.Windows.Forms.ComboBox();
            this.lblThresholdCircuitTarget = new System.Windows.Forms.Label();
            this.tpgReset = new System.Windows.Forms.TabPage();
            this.grpResetTargetUnit = new System.Windows.Forms.GroupBox();
            this.lblGroupName = new System.Windows.Forms.Label();
            this.pnlUnitNoCombo = new System.Windows.Forms.Panel();
            this.cmbResetUnit5 = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.cmbResetUnit4 = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.cmbResetUnit3 = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.cmbResetUnit2 = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.cmbResetUnit1 = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.btnReset = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.cmbResetGroup = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.lblResetGroup = new System.Windows.Forms.Label();
            this.lblResetUnit = new System.Windows.Forms.Label();
            this.rdoAllUnit = new System.Windows.Forms.RadioButton();
            this.rdoGroupUnit = new System.Windows.Forms.RadioButton();
            this.rdoUnit = new System.Windows.Forms.RadioButton();
            this.grpResetTargetItem = new System.Windows.Forms.GroupBox();
            this.pnlCheckBoxes = new System.Windows.Forms.Panel();
            this.chkMeasureHistory = new System.Windows.Forms.CheckBox();
            this.chkMinMeasureValue = new System.Windows.Forms.CheckBox();
            this.chkMaxMeasureValue = new System.Windows.Forms.CheckBox();
            this.chkLogData = new System.Windows.Forms.CheckBox();
            this.chkArbitraryIntegralPower = new System.Windows.Forms.CheckBox();
            this.chkIntegralPower = new System.Windows.Forms.CheckBox();
            this.lblEquipmentForm = new System.Windows.Forms.Label();
            this.cmbEquipmentForm = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.ttipUnitSetting = new System.Windows.Forms.ToolTip(this.components);
            this.timReset = new System.Windows.Forms.Timer(this.components);
            this.tctrlUnitSetting.SuspendLayout();
            this.tpgTimeSetting.SuspendLayout();
            this.tpgThresholdSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHighValueY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLowValueY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crtThreshold4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crtThreshold3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crtThreshold2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.crtThreshold1)).BeginInit();
            this.pnlDisp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoggingData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLowInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHighInput)).BeginInit();
            this.grpThresholdDisplaySwitch.SuspendLayout();
            this.grpThresholdMeasurement.SuspendLayout();
            this.tpgReset.SuspendLayout();
            this.grpResetTargetUnit.SuspendLayout();
            this.pnlUnitNoCombo.SuspendLayout();
            this.grpResetTargetItem.SuspendLayout();
            this.pnlCheckBoxes.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Location = new System.Drawing.Point(46, 4);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(394, 443);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Location = new System.Drawing.Point(505, 4);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(425, 443);
            this.flowLayoutPanel2.TabIndex = 3;
            // 
            // tctrlUnitSetting
            // 
            this.tctrlUnitSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tctrlUnitSetting.Controls.Add(this.tpgTimeSetting);
            this.tctrlUnitSetting.Controls.Add(this.tpgThresholdSetting);
            this.tctrlUnitSetting.Controls.Add(this.tpgReset);
            this.tctrlUnitSetting.ItemSize = new System.Drawing.Size(0, 17);
            this.tctrlUnitSetting.Location = new System.Drawing.Point(12, 12);
            this.tctrlUnitSetting.Multiline = true;
            this.tctrlUnitSetting.Name = "tctrlUnitSetting";
            this.tctrlUnitSetting.SelectedIndex = 0;
            this.tctrlUnitSetting.Size = new System.Drawing.Size(984, 580);
            this.tctrlUnitSetting.TabIndex = 0;
            this.tctrlUnitSetting.Tag = "";
            this.tctrlUnitSetting.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tctrlUnitSetting_Selecting);
            this.tctrlUnitSetting.SelectedIndexChanged += new System.EventHandler(this.tctrlUnitSetting_SelectedIndexChanged);
            // 
            // tpgTimeSetting
            // 
            this.tpgTimeSetting.Controls.Add(this.timeSettingControl1);
            this.tpgTimeSetting.Location = new System.Drawing.Point(4, 21);
            this.tpgTimeSetting.Name = "tpgTimeSetting";
            this.tpgTimeSetting.Size = new System.Drawing.Size(976, 555);
            this.tpgTimeSetting.TabIndex = 1;
            this.tpgTimeSetting.Tag = "IDC80001";
            this.tpgTimeSetting.Text = "tpgTimeSetting";
            this.tpgTimeSetting.UseVisualStyleBackColor = true;
            // 
            // timeSettingControl1
            // 
            this.timeSettingControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeSettingControl1.Location = new System.Drawing.Point(0, 0);
            this.timeSettingControl1.Name = "timeSettingControl1";
            this.timeSettingControl1.Padding = new System.Windows.Forms.Padding(8);
            this.timeSettingControl1.Size = new System.Drawing.Size(976, 555);
            this.timeSettingControl1.TabIndex = 0;
            // 
            // tpgThresholdSetting
            // 
            this.tpgThresholdSetting.Controls.Add(this.lblGraphYRange);
            this.tpgThresholdSetting.Controls.Add(this.nudHighValueY);
            this.tpgThresholdSetting.Controls.Add(this.nudLowValueY);
            this.tpgThresholdSetting.Controls.Add(this.lblGraphYValue);
            this.tpgThresholdSetting.Controls.Add(this.crtThreshold4);
            this.tpgThresholdSetting.Controls.Add(this.crtThreshold3);
            this.tpgThresholdSetting.Controls.Add(this.crtThreshold2);
            this.tpgThresholdSetting.Controls.Add(this.crtThreshold1);
            this.tpgThresholdSetting.Controls.Add(this.lblGraphPage);
            this.tpgThresholdSetting.Controls.Add(this.cmbGraphPage);
            this.tpgThresholdSetting.Controls.Add(this.btnThresholdDisplay);
            this.tpgThresholdSetting.Controls.Add(this.lblThresholdReadCsv);
            this.tpgThresholdSetting.Controls.Add(this.pnlDisp);
            this.tpgThresholdSetting.Controls.Add(this.nudLowInput);
            this.tpgThresholdSetting.Controls.Add(this.nudHighInput);
            this.tpgThresholdSetting.Controls.Add(this.lblLowInput);
            this.tpgThresholdSetting.Controls.Add(this.lblHighInput);
            this.tpgThresholdSetting.Controls.Add(this.lblLowConversionValue);
            this.tpgThresholdSetting.Controls.Add(this.lblHighConversionValue);
            this.tpgThresholdSetting.Controls.Add(this.btnSetting);
            this.tpgThresholdSetting.Controls.Add(this.btnDisplay);
            this.tpgThresholdSetting.Controls.Add(this.lblThreshold100ValueTarget);
            this.tpgThresholdSetting.Controls.Add(this.lblThreshold100Value);
            this.tpgThresholdSetting.Controls.Add(this.lblThresholdCircuit);
            this.tpgThresholdSetting.Controls.Add(this.cmbThresholdJudgmentTarget);
            this.tpgThresholdSetting.Controls.Add(this.grpThresholdDisplaySwitch);
            this.tpgThresholdSetting.Controls.Add(this.lblThresholdJudgmentTarget);
            this.tpgThresholdSetting.Controls.Add(this.btnThresholdSetting);
            this.tpgThresholdSetting.Controls.Add(this.btnThresholdEnd);
            this.tpgThresholdSetting.Controls.Add(this.btnThresholdStart);
            this.tpgThresholdSetting.Controls.Add(this.btnThresholdReference);
            this.tpgThresholdSetting.Controls.Add(this.txtThresholdCsvOutput);
            this.tpgThresholdSetting.Controls.Add(this.lblThresholdCsvOutput);
            this.tpgThresholdSetting.Controls.Add(this.grpThresholdMeasurement);
            this.tpgThresholdSetting.Controls.Add(this.lblThresholdMeasurement);
            this.tpgThresholdSetting.Controls.Add(this.lblThresholdUnitNo);
            this.tpgThresholdSetting.Controls.Add(this.lblThresholdUnitName);
            this.tpgThresholdSetting.Controls.Add(this.cmbThresholdUnitNo);
            this.tpgThresholdSetting.Controls.Add(this.lblThresholdCircuitTarget);
            this.tpgThresholdSetting.Location = new System.Drawing.Point(4, 21);
            this.tpgThresholdSetting.Name = "tpgThresholdSetting";
            this.tpgThresholdSetting.Size = new System.Drawing.Size(976, 555);
            this.tpgThresholdSetting.TabIndex = 0;
            this.tpgThresholdSetting.Tag = "IDC50100";
            this.tpgThresholdSetting.Text = "3-STATE閾値設定";
            this.tpgThresholdSetting.UseVisualStyleBackColor = true;
            this.tpgThresholdSetting.Resize += new System.EventHandler(this.tpgThresholdSetting_Resize);
            // 
            // lblGraphYRange
            // 
            this.lblGraphYRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblGraphYRange.AutoSize = true;
            this.lblGraphYRange.Location = new System.Drawing.Point(225, 539);
            this.lblGraphYRange.Name = "lblGraphYRange";
            this.lblGraphYRange.Size = new System.Drawing.Size(11, 12);
            this.lblGraphYRange.TabIndex = 38;
            this.lblGraphYRange.Text = "-";
            // 
            // nudHighValueY
            // 
            this.nudHighValueY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nudHighValueY.DecimalPlaces = 1;
            this.nudHighValueY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudHighValueY.Location = new System.Drawing.Point(242, 533);
            this.nudHighValueY.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.nudHighValueY.Name = "nudHighValueY";
            this.nudHighValueY.Size = new System.Drawing.Size(57, 19);
            this.nudHighValueY.TabIndex = 37;
            this.nudHighValueY.Value = new decimal(new int[] {
            RESET_TIMER_INTERVAL,
            0,
            0,
            0});
            this.nudHighValueY.Visible = false;
            this.nudHighValueY.ValueChanged += new System.EventHandler(this.nudHighValueY_ValueChanged);
            // 
            // nudLowValueY
            // 
            this.nudLowValueY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.nudLowValueY.DecimalPlaces = 1;
            this.nudLowValueY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudLowValueY.Location = new System.Drawing.Point(164, 533);
            this.nudLowValueY.Maximum = new decimal(new int[] {
            149,
            0,
            0,
            0});
            this.nudLowValueY.Name = "nudLowValueY";
            this.nudLowValueY.Size = new System.Drawing.Size(57, 19);
            this.nudLowValueY.TabIndex = 36;
            this.nudLowValueY.Visible = false;
            this.nudLowValueY.ValueChanged += new System.EventHandler(this.nudLowValueY_ValueChanged);
            // 
            // lblGraphYValue
            // 
            this.lblGraphYValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblGraphYValue.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGraphYValue.Location = new System.Drawing.Point(8, 539);
            this.lblGraphYValue.Name = "lblGraphYValue";
            this.lblGraphYValue.Size = new System.Drawing.Size(150, 12);
            this.lblGraphYValue.TabIndex = 35;
            this.lblGraphYValue.Tag = "IDC50078";
            this.lblGraphYValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // crtThreshold4
            // 
            this.crtThreshold4.AbnormalityFlgData = Omron.EasyKM.Library.Common.SystemConfig.ErrFlg.None;
            this.crtThreshold4.AccumulationIntegralPowerConsumptionBorderWidth = 1;
            this.crtThreshold4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.crtThreshold4.BarChart = Omron.EasyKM.Library.Common.Controls.KMChart.BarChartType.Periodical_Chart;
            this.crtThreshold4.BarGraphChartType = Omron.EasyKM.Library.Common.Controls.KMChart.BarChartType.Periodical_Chart;
            chartArea1.AxisY.Title = "電力(kWh)";
            chartArea1.Name = "ChartArea1";
            this.crtThreshold4.ChartAreas.Add(chartArea1);
            this.crtThreshold4.ChartType = Omron.EasyKM.Library.Common.Controls.KMChart.KMChartType.BarChartType;
            this.crtThreshold4.CommunicationFault = false;
            this.crtThreshold4.CsvDataTable = null;
            this.crtThreshold4.DispBarGraphDataValueType = Omron.EasyKM.Library.Common.Controls.KMChart.GraphDataValueType.Mean;
            this.crtThreshold4.DispBasicUnit = true;
            this.crtThreshold4.DispLineGraphDataValueType = Omron.EasyKM.Library.Common.Controls.KMChart.GraphDataValueType.Mean;
            this.crtThreshold4.DispUnitNo = null;
            this.crtThreshold4.HistoricalChar = Omron.EasyKM.Library.Common.Controls.KMChart.HistoricalChartType.Day;
            legend1.Docking = System.Windows.Forms.DataVisualization.Charting.Docking.Top;
            legend1.Name = "Legend1";
            this.crtThreshold4.Legends.Add(legend1);
            this.crtThreshold4.LineChart = Omron.EasyKM.Library.Common.Controls.KMChart.LineChartType.Periodical_Chart;
            this.crtThreshold4.LineEventNo = null;
            this.crtThreshold4.LineUnitNo = null;
            this.crtThreshold4.Location = new System.Drawing.Point(10, 157);
            this.crtThreshold4.MainData = null;
            this.crtThreshold4.MainDataUnitType = Omron.EasyKM.Library.Common.Controls.KMChart.UnitType.Plural_Units;
            this.crtThreshold4.MoneyConversion3StateDisp = Omron.EasyKM.Library.Common.Controls.KMChart.MoneyConversion3StateDispKind.NotDisp;
            this.crtThreshold4.Monitor = Omron.EasyKM.Library.Common.Controls.KMChart.MonitorType.ON_OFF;
            this.crtThreshold4.Name = "crtThreshold4";
            this.crtThreshold4.PulseInputCountBorderWidth = 1;
            this.crtThreshold4.PulseUnitNoInputData = true;
            this.crtThreshold4.Scale = Omron.EasyKM.Library.Common.Controls.KMChart.ScaleType.Machine_Live_Line;
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.crtThreshold4.Series.Add(series1);
            this.crtThreshold4.Size = new System.Drawing.Size(900, 360);
            this.crtThreshold4.SubData = null;
            this.crtThreshold4.SubDataUnitType = Omron.EasyKM.Library.Common.Controls.KMChart.UnitType.Plural_Units;
            this.crtThreshold4.TabIndex = 34;
            this.crtThreshold4.TabStop = false;
            this.crtThreshold4.Target = 0D;
            this.crtThreshold4.TargetDateTime = new System.DateTime(((long)(0)));
            this.crtThreshold4.TargetEmpty = false;
            this.crtThreshold4.TargetJudgment = false;
            this.crtThreshold4.TargetOver = false;
            this.crtThreshold4.TemperatureTypeValue = Omron.EasyKM.Library.Common.Controls.KMChart.TemperatureType.SummaryAverage;
            this.crtThreshold4.Text = "kmChart3";
            this.crtThreshold4.Title = null;
            this.crtThreshold4.UnitTime = Omron.EasyKM.Library.Common.Controls.KMChart.UnitTimeType.Minute;
            // 
            // crtThreshold3
            // 
            this.crtThreshold3.AbnormalityFlgData = Omron.EasyKM.Library.Common.SystemConfig.ErrFlg.None;
            this.crtThreshold3.AccumulationIntegralPowerConsumptionBorderWidth = 1;
            this.crtThreshold3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.crtThreshold3.BarChart = Omron.EasyKM.Library.Common.Controls.KMChart.BarChartType.Periodical_Chart;
            this.crtThreshold3.BarGraphChartType = Omron.EasyKM.Library.Common.Controls.KMChart.BarChartType.Periodical_Chart;
            chartArea2.AxisY.Title = "電力(kWh)";
            chartArea2.Name = "ChartArea1";
            this.crtThreshold3.ChartAreas.Add(chartArea2);
            this.crtThreshold3.ChartType = Omron.EasyKM.Library.Common.Controls.KMChart.KMChartType.BarChartType;
            this.crtThreshold3.CommunicationFault = false;
            this.crtThreshold3.CsvDataTable = null;
            this.crtThreshold3.DispBarGraphDataValueType = Omron.EasyKM.Library.Common.Controls.KMChart.GraphDataValueType.Mean;
            this.crtThreshold3.DispBasicUnit = true;
            this.crtThreshold3.DispLineGraphDataValueType = Omron.EasyKM.Library.Common.Controls.KMChart.GraphDataValueType.Mean;
            this.crtThreshold3.DispUnitNo = null;
            this.crtThreshold3.HistoricalChar = Omron.EasyKM.Library.Common.Controls.KMChart.HistoricalChartType.Day;
            legend2.Name = "Legend1";
            this.crtThreshold3.Legends.Add(legend2);
            this.crtThreshold3.LineChart = Omron.EasyKM.Library.Common.Controls.KMChart.LineChartType.Periodical_Chart;
            this.crtThreshold3.LineEventNo = null;
            this.crtThreshold3.LineUnitNo = null;
            this.crtThreshold3.Location = new System.Drawing.Point(10, 157);
            this.crtThreshold3.MainData = null;
            this.crtThreshold3.MainDataUnitType = Omron.EasyKM.Library.Common.Controls.KMChart.UnitType.Plural_Units;
            this.crtThreshold3.MoneyConversion3StateDisp = Omron.EasyKM.Library.Common.Controls.KMChart.MoneyConversion3StateDispKind.NotDisp;
            this.crtThreshold3.Monitor = Omron.EasyKM.Library.Common.Controls.KMChart.MonitorType.ON_OFF;
            this.crtThreshold3.Name = "crtThreshold3";
            this.crtThreshold3.PulseInputCountBorderWidth = 1;
            this.crtThreshold3.PulseUnitNoInputData = true;
            this.crtThreshold3.Scale = Omron.EasyKM.Library.Common.Controls.KMChart.ScaleType.Machine_Live_Line;
            series2.ChartArea = "ChartArea1";
            series2.Legend = "Legend1";
            series2.Name = "Series1";
            this.crtThreshold3.Series.Add(series2);
            this.crtThreshold3.Size = new System.Drawing.Size(900, 360);
            this.crtThreshold3.SubData = null;
            this.crtThreshold3.SubDataUnitType = Omron.EasyKM.Library.Common.Controls.KMChart.UnitType.Plural_Units;
            this.crtThreshold3.TabIndex = 33;
            this.crtThreshold3.TabStop = false;
            this.crtThreshold3.Target = 0D;
            this.crtThreshold3.TargetDateTime = new System.DateTime(((long)(0)));
            this.crtThreshold3.TargetEmpty = false;
            this.crtThreshold3.TargetJudgment = false;
            this.crtThreshold3.TargetOver = false;
            this.crtThreshold3.TemperatureTypeValue = Omron.EasyKM.Library.Common.Controls.KMChart.TemperatureType.SummaryAverage;
            this.crtThreshold3.Text = "kmChart2";
            this.crtThreshold3.Title = null;
            this.crtThreshold3.UnitTime = Omron.EasyKM.Library.Common.Controls.KMChart.UnitTimeType.Minute;
            // 
            // crtThreshold2
            // 
            this.crtThreshold2.AbnormalityFlgData = Omron.EasyKM.Library.Common.SystemConfig.ErrFlg.None;
            this.crtThreshold2.AccumulationIntegralPowerConsumptionBorderWidth = 1;
            this.crtThreshold2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.crtThreshold2.BarChart = Omron.EasyKM.Library.Common.Controls.KMChart.BarChartType.Periodical_Chart;
            this.crtThreshold2.BarGraphChartType = Omron.EasyKM.Library.Common.Controls.KMChart.BarChartType.Periodical_Chart;
            chartArea3.AxisY.Title = "電力(kWh)";
            chartArea3.Name = "ChartArea1";
            this.crtThreshold2.ChartAreas.Add(chartArea3);
            this.crtThreshold2.ChartType = Omron.EasyKM.Library.Common.Controls.KMChart.KMChartType.BarChartType;
            this.crtThreshold2.CommunicationFault = false;
            this.crtThreshold2.CsvDataTable = null;
            this.crtThreshold2.DispBarGraphDataValueType = Omron.EasyKM.Library.Common.Controls.KMChart.GraphDataValueType.Mean;
            this.crtThreshold2.DispBasicUnit = true;
            this.crtThreshold2.DispLineGraphDataValueType = Omron.EasyKM.Library.Common.Controls.KMChart.GraphDataValueType.Mean;
            this.crtThreshold2.DispUnitNo = null;
            this.crtThreshold2.HistoricalChar = Omron.EasyKM.Library.Common.Controls.KMChart.HistoricalChartType.Day;
            legend3.Name = "Legend1";
            this.crtThreshold2.Legends.Add(legend3);
            this.crtThreshold2.LineChart = Omron.EasyKM.Library.Common.Controls.KMChart.LineChartType.Periodical_Chart;
            this.crtThreshold2.LineEventNo = null;
            this.crtThreshold2.LineUnitNo = null;
            this.crtThreshold2.Location = new System.Drawing.Point(10, 157);
            this.crtThreshold2.MainData = null;
            this.crtThreshold2.MainDataUnitType = Omron.EasyKM.Library.Common.Controls.KMChart.UnitType.Plural_Units;
            this.crtThreshold2.MoneyConversion3StateDisp = Omron.EasyKM.Library.Common.Controls.KMChart.MoneyConversion3StateDispKind.NotDisp;
            this.crtThreshold2.Monitor = Omron.EasyKM.Library.Common.Controls.KMChart.MonitorType.ON_OFF;
            this.crtThreshold2.Name = "crtThreshold2";
            this.crtThreshold2.PulseInputCountBorderWidth = 1;
            this.crtThreshold2.PulseUnitNoInputData = true;
            this.crtThreshold2.Scale = Omron.EasyKM.Library.Common.Controls.KMChart.ScaleType.Machine_Live_Line;
            series3.ChartArea = "ChartArea1";
            series3.Legend = "Legend1";
            series3.Name = "Series1";
            this.crtThreshold2.Series.Add(series3);
            this.crtThreshold2.Size = new System.Drawing.Size(900, 360);
            this.crtThreshold2.SubData = null;
            this.crtThreshold2.SubDataUnitType = Omron.EasyKM.Library.Common.Controls.KMChart.UnitType.Plural_Units;
            this.crtThreshold2.TabIndex = 32;
            this.crtThreshold2.TabStop = false;
            this.crtThreshold2.Target = 0D;
            this.crtThreshold2.TargetDateTime = new System.DateTime(((long)(0)));
            this.crtThreshold2.TargetEmpty = false;
            this.crtThreshold2.TargetJudgment = false;
            this.crtThreshold2.TargetOver = false;
            this.crtThreshold2.TemperatureTypeValue = Omron.EasyKM.Library.Common.Controls.KMChart.TemperatureType.SummaryAverage;
            this.crtThreshold2.Text = "kmChart1";
            this.crtThreshold2.Title = null;
            this.crtThreshold2.UnitTime = Omron.EasyKM.Library.Common.Controls.KMChart.UnitTimeType.Minute;
            // 
            // crtThreshold1
            // 
            this.crtThreshold1.AbnormalityFlgData = Omron.EasyKM.Library.Common.SystemConfig.ErrFlg.None;
            this.crtThreshold1.AccumulationIntegralPowerConsumptionBorderWidth = 1;
            this.crtThreshold1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.crtThreshold1.BarChart = Omron.EasyKM.Library.Common.Controls.KMChart.BarChartType.Periodical_Chart;
            this.crtThreshold1.BarGraphChartType = Omron.EasyKM.Library.Common.Controls.KMChart.BarChartType.Periodical_Chart;
            chartArea4.AxisX.Title = "電力(kWh)";
            chartArea4.Name = "ChartArea1";
            this.crtThreshold1.ChartAreas.Add(chartArea4);
            this.crtThreshold1.ChartType = Omron.EasyKM.Library.Common.Controls.KMChart.KMChartType.BarChartType;
            this.crtThreshold1.CommunicationFault = false;
            this.crtThreshold1.CsvDataTable = null;
            this.crtThreshold1.DispBarGraphDataValueType = Omron.EasyKM.Library.Common.Controls.KMChart.GraphDataValueType.Mean;
            this.crtThreshold1.DispBasicUnit = true;
            this.crtThreshold1.DispLineGraphDataValueType = Omron.EasyKM.Library.Common.Controls.KMChart.GraphDataValueType.Mean;
            this.crtThreshold1.DispUnitNo = null;
            this.crtThreshold1.HistoricalChar = Omron.EasyKM.Library.Common.Controls.KMChart.HistoricalChartType.Day;
            legend4.Name = "Legend1";
            this.crtThreshold1.Legends.Add(legend4);
            this.crtThreshold1.LineChart = Omron.EasyKM.Library.Common.Controls.KMChart.LineChartType.Periodical_Chart;
            this.crtThreshold1.LineEventNo = null;
            this.crtThreshold1.LineUnitNo = null;
            this.crtThreshold1.Location = new System.Drawing.Point(10, 157);
            this.crtThreshold1.MainData = null;
            this.crtThreshold1.MainDataUnitType = Omron.EasyKM.Library.Common.Controls.KMChart.UnitType.Plural_Units;
            this.crtThreshold1.MoneyConversion3StateDisp = Omron.EasyKM.Library.Common.Controls.KMChart.MoneyConversion3StateDispKind.NotDisp;
            this.crtThreshold1.Monitor = Omron.EasyKM.Library.Common.Controls.KMChart.MonitorType.ON_OFF;
            this.crtThreshold1.Name = "crtThreshold1";
            this.crtThreshold1.PulseInputCountBorderWidth = 1;
            this.crtThreshold1.PulseUnitNoInputData = true;
            this.crtThreshold1.Scale = Omron.EasyKM.Library.Common.Controls.KMChart.ScaleType.Machine_Live_Line;
            series4.ChartArea = "ChartArea1";
            series4.Legend = "Legend1";
            series4.Name = "Series1";
            this.crtThreshold1.Series.Add(series4);
            this.crtThreshold1.Size = new System.Drawing.Size(900, 360);
            this.crtThreshold1.SubData = null;
            this.crtThreshold1.SubDataUnitType = Omron.EasyKM.Library.Common.Controls.KMChart.UnitType.Plural_Units;
            this.crtThreshold1.TabIndex = 31;
            this.crtThreshold1.TabStop = false;
            this.crtThreshold1.Target = 0D;
            this.crtThreshold1.TargetDateTime = new System.DateTime(((long)(0)));
            this.crtThreshold1.TargetEmpty = false;
            this.crtThreshold1.TargetJudgment = false;
            this.crtThreshold1.TargetOver = false;
            this.crtThreshold1.TemperatureTypeValue = Omron.EasyKM.Library.Common.Controls.KMChart.TemperatureType.SummaryAverage;
            this.crtThreshold1.Text = "kmChart1";
            this.crtThreshold1.Title = null;
            this.crtThreshold1.UnitTime = Omron.EasyKM.Library.Common.Controls.KMChart.UnitTimeType.Minute;
            // 
            // lblGraphPage
            // 
            this.lblGraphPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblGraphPage.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblGraphPage.Location = new System.Drawing.Point(322, 539);
            this.lblGraphPage.Name = "lblGraphPage";
            this.lblGraphPage.Size = new System.Drawing.Size(150, 12);
            this.lblGraphPage.TabIndex = 30;
            this.lblGraphPage.Tag = "IDC50076";
            this.lblGraphPage.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbGraphPage
            // 
            this.cmbGraphPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbGraphPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGraphPage.FormattingEnabled = true;
            this.cmbGraphPage.Location = new System.Drawing.Point(480, 532);
            this.cmbGraphPage.Name = "cmbGraphPage";
            this.cmbGraphPage.Size = new System.Drawing.Size(164, 20);
            this.cmbGraphPage.TabIndex = 29;
            this.cmbGraphPage.Tag = "";
            this.cmbGraphPage.SelectedIndexChanged += new System.EventHandler(this.cmbGraphPage_SelectedIndexChanged);
            // 
            // btnThresholdDisplay
            // 
            this.btnThresholdDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnThresholdDisplay.Location = new System.Drawing.Point(841, 13);
            this.btnThresholdDisplay.Name = "btnThresholdDisplay";
            this.btnThresholdDisplay.Size = new System.Drawing.Size(130, 23);
            this.btnThresholdDisplay.TabIndex = 25;
            this.btnThresholdDisplay.Tag = "IDC50013";
            this.btnThresholdDisplay.UseVisualStyleBackColor = true;
            this.btnThresholdDisplay.Click += new System.EventHandler(this.btnThresholdDisplay_Click);
            // 
            // lblThresholdReadCsv
            // 
            this.lblThresholdReadCsv.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblThresholdReadCsv.Location = new System.Drawing.Point(2, 80);
            this.lblThresholdReadCsv.Name = "lblThresholdReadCsv";
            this.lblThresholdReadCsv.Size = new System.Drawing.Size(88, 17);
            this.lblThresholdReadCsv.TabIndex = 10;
            this.lblThresholdReadCsv.Tag = "IDC50014";
            this.lblThresholdReadCsv.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pnlDisp
            // 
            this.pnlDisp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDisp.AutoScroll = true;
            this.pnlDisp.Controls.Add(this.dgvLoggingData);
            this.pnlDisp.Location = new System.Drawing.Point(10, 157);
            this.pnlDisp.Name = "pnlDisp";
            this.pnlDisp.Size = new System.Drawing.Size(959, 372);
            this.pnlDisp.TabIndex = 28;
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
            this.dgvLoggingData.Location = new System.Drawing.Point(4, 4);
            this.dgvLoggingData.Name = "dgvLoggingData";
            this.dgvLoggingData.ReadOnly = true;
            this.dgvLoggingData.RowTemplate.Height = 21;
            this.dgvLoggingData.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.dgvLoggingData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLoggingData.Size = new System.Drawing.Size(955, 343);
            this.dgvLoggingData.TabIndex = 1;
            // 
            // nudLowInput
            // 
            this.nudLowInput.DecimalPlaces = 1;
            this.nudLowInput.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudLowInput.Location = new System.Drawing.Point(694, 130);
            this.nudLowInput.Maximum = new decimal(new int[] {
            1499,
            0,
            0,
            65536});
            this.nudLowInput.Name = "nudLowInput";
            this.nudLowInput.Size = new System.Drawing.Size(57, 19);
            this.nudLowInput.TabIndex = 22;
            this.nudLowInput.Value = new decimal(new int[] {
            RESET_TIMER_INTERVAL,
            0,
            0,
            0});
            this.nudLowInput.ValueChanged += new System.EventHandler(this.nudLowInput_ValueChanged);
            this.nudLowInput.Validating += new System.ComponentModel.CancelEventHandler(this.nudLowInput_Validating);
            // 
            // nudHighInput
            // 
            this.nudHighInput.DecimalPlaces = 1;
            this.nudHighInput.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudHighInput.Location = new System.Drawing.Point(694, 105);
            this.nudHighInput.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.nudHighInput.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nudHighInput.Name = "nudHighInput";
            this.nudHighInput.Size = new System.Drawing.Size(57, 19);
            this.nudHighInput.TabIndex = 19;
            this.nudHighInput.Value = new decimal(new int[] {
            RESET_TIMER_INTERVAL,
            0,
            0,
            0});
            this.nudHighInput.ValueChanged += new System.EventHandler(this.nudHighInput_ValueChanged);
            this.nudHighInput.Validating += new System.ComponentModel.CancelEventHandler(this.nudHighInput_Validating);
            this.nudHighInput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.nudHighInput_KeyUp);
            // 
            // lblLowInput
            // 
            this.lblLowInput.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblLowInput.Location = new System.Drawing.Point(565, 132);
            this.lblLowInput.Name = "lblLowInput";
            this.lblLowInput.Size = new System.Drawing.Size(113, 17);
            this.lblLowInput.TabIndex = 21;
            this.lblLowInput.Tag = "IDC50027";
            this.lblLowInput.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblHighInput
            // 
            this.lblHighInput.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblHighInput.Location = new System.Drawing.Point(565, 107);
            this.lblHighInput.Name = "lblHighInput";
            this.lblHighInput.Size = new System.Drawing.Size(113, 17);
            this.lblHighInput.TabIndex = 18;
            this.lblHighInput.Tag = "IDC50026";
            this.lblHighInput.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblLowConversionValue
            // 
            this.lblLowConversionValue.AutoSize = true;
            this.lblLowConversionValue.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblLowConversionValue.Location = new System.Drawing.Point(760, 133);
            this.lblLowConversionValue.Name = "lblLowConversionValue";
            this.lblLowConversionValue.Size = new System.Drawing.Size(0, 12);
            this.lblLowConversionValue.TabIndex = 23;
            this.lblLowConversionValue.Tag = "";
            this.lblLowConversionValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblHighConversionValue
            // 
            this.lblHighConversionValue.AutoSize = true;
            this.lblHighConversionValue.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblHighConversionValue.Location = new System.Drawing.Point(760, 108);
            this.lblHighConversionValue.Name = "lblHighConversionValue";
            this.lblHighConversionValue.Size = new System.Drawing.Size(0, 12);
            this.lblHighConversionValue.TabIndex = 20;
            this.lblHighConversionValue.Tag = "";
            this.lblHighConversionValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnSetting
            // 
            this.btnSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetting.Location = new System.Drawing.Point(841, 115);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(130, 23);
            this.btnSetting.TabIndex = 27;
            this.btnSetting.Tag = "IDC50028";
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnDisplay
            // 
            this.btnDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDisplay.Location = new System.Drawing.Point(841, 60);
            this.btnDisplay.Name = "btnDisplay";
            this.btnDisplay.Size = new System.Drawing.Size(130, 23);
            this.btnDisplay.TabIndex = 26;
            this.btnDisplay.Tag = "IDC50015";
            this.btnDisplay.UseVisualStyleBackColor = true;
            this.btnDisplay.Click += new System.EventHandler(this.btnDisplay_Click);
            // 
            // lblThreshold100ValueTarget
            // 
            this.lblThreshold100ValueTarget.AutoSize = true;
            this.lblThreshold100ValueTarget.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblThreshold100ValueTarget.Location = new System.Drawing.Point(760, 84);
            this.lblThreshold100ValueTarget.Name = "lblThreshold100ValueTarget";
            this.lblThreshold100ValueTarget.Size = new System.Drawing.Size(0, 12);
            this.lblThreshold100ValueTarget.TabIndex = 17;
            this.lblThreshold100ValueTarget.Tag = "";
            this.lblThreshold100ValueTarget.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblThreshold100Value
            // 
            this.lblThreshold100Value.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblThreshold100Value.Location = new System.Drawing.Point(666, 84);
            this.lblThreshold100Value.Name = "lblThreshold100Value";
            this.lblThreshold100Value.Size = new System.Drawing.Size(88, 17);
            this.lblThreshold100Value.TabIndex = 16;
            this.lblThreshold100Value.Tag = "IDC50025";
            this.lblThreshold100Value.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblThresholdCircuit
            // 
            this.lblThresholdCircuit.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblThresholdCircuit.Location = new System.Drawing.Point(590, 65);
            this.lblThresholdCircuit.Name = "lblThresholdCircuit";
            this.lblThresholdCircuit.Size = new System.Drawing.Size(88, 17);
            this.lblThresholdCircuit.TabIndex = 14;
            this.lblThresholdCircuit.Tag = "IDC50024";
            this.lblThresholdCircuit.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbThresholdJudgmentTarget
            // 
            this.cmbThresholdJudgmentTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbThresholdJudgmentTarget.FormattingEnabled = true;
            this.cmbThresholdJudgmentTarget.Location = new System.Drawing.Point(120, 119);
            this.cmbThresholdJudgmentTarget.Name = "cmbThresholdJudgmentTarget";
            this.cmbThresholdJudgmentTarget.Size = new System.Drawing.Size(105, 20);
            this.cmbThresholdJudgmentTarget.TabIndex = 12;
            this.cmbThresholdJudgmentTarget.Tag = "";
            this.cmbThresholdJudgmentTarget.SelectedIndexChanged += new System.EventHandler(this.cmbThresholdJudgmentTarget_SelectedIndexChanged);
            // 
            // grpThresholdDisplaySwitch
            // 
            this.grpThresholdDisplaySwitch.Controls.Add(this.chkHysteresis);
            this.grpThresholdDisplaySwitch.Controls.Add(this.chkVoltage3);
            this.grpThresholdDisplaySwitch.Controls.Add(this.chkVoltage2);
            this.grpThresholdDisplaySwitch.Controls.Add(this.chkCurrent3);
            this.grpThresholdDisplaySwitch.Controls.Add(this.chkCurrent2);
            this.grpThresholdDisplaySwitch.Location = new System.Drawing.Point(227, 109);
            this.grpThresholdDisplaySwitch.Name = "grpThresholdDisplaySwitch";
            this.grpThresholdDisplaySwitch.Size = new System.Drawing.Size(334, 32);
            this.grpThresholdDisplaySwitch.TabIndex = 13;
            this.grpThresholdDisplaySwitch.TabStop = false;
            this.grpThresholdDisplaySwitch.Tag = "IDC50018";
            // 
            // chkHysteresis
            // 
            this.chkHysteresis.AutoSize = true;
            this.chkHysteresis.Location = new System.Drawing.Point(253, 13);
            this.chkHysteresis.Name = "chkHysteresis";
            this.chkHysteresis.Size = new System.Drawing.Size(15, 14);
            this.chkHysteresis.TabIndex = 4;
            this.chkHysteresis.Tag = "IDC50023";
            this.chkHysteresis.UseVisualStyleBackColor = true;
            this.chkHysteresis.CheckedChanged += new System.EventHandler(this.chkHysteresis_CheckedChanged);
            // 
            // chkVoltage3
            // 
            this.chkVoltage3.AutoSize = true;
            this.chkVoltage3.Location = new System.Drawing.Point(192, 13);
            this.chkVoltage3.Name = "chkVoltage3";
            this.chkVoltage3.Size = new System.Drawing.Size(15, 14);
            this.chkVoltage3.TabIndex = 3;
            this.chkVoltage3.Tag = "IDC50022";
            this.chkVoltage3.UseVisualStyleBackColor = true;
            this.chkVoltage3.CheckedChanged += new System.EventHandler(this.chkVoltage3_CheckedChanged);
            // 
            // chkVoltage2
            // 
            this.chkVoltage2.AutoSize = true;
            this.chkVoltage2.Location = new System.Drawing.Point(131, 13);
            this.chkVoltage2.Name = "chkVoltage2";
            this.chkVoltage2.Size = new System.Drawing.Size(15, 14);
            this.chkVoltage2.TabIndex = 2;
            this.chkVoltage2.Tag = "IDC50021";
            this.chkVoltage2.UseVisualStyleBackColor = true;
            this.chkVoltage2.CheckedChanged += new System.EventHandler(this.chkVoltage2_CheckedChanged);
            // 
            // chkCurrent3
            // 
            this.chkCurrent3.AutoSize = true;
            this.chkCurrent3.Location = new System.Drawing.Point(68, 13);
            this.chkCurrent3.Name = "chkCurrent3";
            this.chkCurrent3.Size = new System.Drawing.Size(15, 14);
            this.chkCurrent3.TabIndex = 1;
            this.chkCurrent3.Tag = "IDC50020";
            this.chkCurrent3.UseVisualStyleBackColor = true;
            this.chkCurrent3.CheckedChanged += new System.EventHandler(this.chkCurrent3_CheckedChanged);
            // 
            // chkCurrent2
            // 
            this.chkCurrent2.AutoSize = true;
            this.chkCurrent2.Location = new System.Drawing.Point(6, 13);
            this.chkCurrent2.Name = "chkCurrent2";
            this.chkCurrent2.Size = new System.Drawing.Size(15, 14);
            this.chkCurrent2.TabIndex = 0;
            this.chkCurrent2.Tag = "IDC50019";
            this.chkCurrent2.UseVisualStyleBackColor = true;
            this.chkCurrent2.CheckedChanged += new System.EventHandler(this.chkCurrent2_CheckedChanged);
            // 
            // lblThresholdJudgmentTarget
            // 
            this.lblThresholdJudgmentTarget.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblThresholdJudgmentTarget.Location = new System.Drawing.Point(2, 123);
            this.lblThresholdJudgmentTarget.Name = "lblThresholdJudgmentTarget";
            this.lblThresholdJudgmentTarget.Size = new System.Drawing.Size(116, 16);
            this.lblThresholdJudgmentTarget.TabIndex = 11;
            this.lblThresholdJudgmentTarget.Tag = "IDC50016";
            this.lblThresholdJudgmentTarget.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnThresholdSetting
            // 
            this.btnThresholdSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnThresholdSetting.Location = new System.Drawing.Point(841, 13);
            this.btnThresholdSetting.Name = "btnThresholdSetting";
            this.btnThresholdSetting.Size = new System.Drawing.Size(130, 23);
            this.btnThresholdSetting.TabIndex = 24;
            this.btnThresholdSetting.Tag = "IDC50012";
            this.btnThresholdSetting.UseVisualStyleBackColor = true;
            this.btnThresholdSetting.Click += new System.EventHandler(this.btnThresholdSetting_Click);
            // 
            // btnThresholdEnd
            // 
            this.btnThresholdEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnThresholdEnd.Location = new System.Drawing.Point(710, 13);
            this.btnThresholdEnd.Name = "btnThresholdEnd";
            this.btnThresholdEnd.Size = new System.Drawing.Size(130, 23);
            this.btnThresholdEnd.TabIndex = 9;
            this.btnThresholdEnd.Tag = "IDC50011";
            this.btnThresholdEnd.UseVisualStyleBackColor = true;
            this.btnThresholdEnd.Click += new System.EventHandler(this.btnThresholdEnd_Click);
            // 
            // btnThresholdStart
            // 
            this.btnThresholdStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnThresholdStart.Location = new System.Drawing.Point(578, 13);
            this.btnThresholdStart.Name = "btnThresholdStart";
            this.btnThresholdStart.Size = new System.Drawing.Size(130, 23);
            this.btnThresholdStart.TabIndex = 8;
            this.btnThresholdStart.Tag = "IDC50010";
            this.btnThresholdStart.UseVisualStyleBackColor = true;
            this.btnThresholdStart.Click += new System.EventHandler(this.btnThresholdStart_Click);
            // 
            // btnThresholdReference
            // 
            this.btnThresholdReference.Location = new System.Drawing.Point(497, 75);
            this.btnThresholdReference.Name = "btnThresholdReference";
            this.btnThresholdReference.Size = new System.Drawing.Size(90, 23);
            this.btnThresholdReference.TabIndex = 7;
            this.btnThresholdReference.Tag = "IDC50009";
            this.btnThresholdReference.UseVisualStyleBackColor = true;
            this.btnThresholdReference.Click += new System.EventHandler(this.btnThresholdReference_Click);
            // 
            // txtThresholdCsvOutput
            // 
            this.txtThresholdCsvOutput.Location = new System.Drawing.Point(94, 77);
            this.txtThresholdCsvOutput.Name = "txtThresholdCsvOutput";
            this.txtThresholdCsvOutput.Size = new System.Drawing.Size(397, 19);
            this.txtThresholdCsvOutput.TabIndex = 6;
            // 
            // lblThresholdCsvOutput
            // 
            this.lblThresholdCsvOutput.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblThresholdCsvOutput.Location = new System.Drawing.Point(2, 80);
            this.lblThresholdCsvOutput.Name = "lblThresholdCsvOutput";
            this.lblThresholdCsvOutput.Size = new System.Drawing.Size(88, 17);
            this.lblThresholdCsvOutput.TabIndex = 5;
            this.lblThresholdCsvOutput.Tag = "IDC50008";
            this.lblThresholdCsvOutput.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // grpThresholdMeasurement
            // 
            this.grpThresholdMeasurement.Controls.Add(this.rdoThreshold30Second);
            this.grpThresholdMeasurement.Controls.Add(this.rdoThreshold15Second);
            this.grpThresholdMeasurement.Controls.Add(this.rdoThreshold10Second);
            this.grpThresholdMeasurement.Controls.Add(this.rdoThreshold5Second);
            this.grpThresholdMeasurement.Controls.Add(this.rdoThreshold1Second);
            this.grpThresholdMeasurement.Location = new System.Drawing.Point(93, 35);
            this.grpThresholdMeasurement.Name = "grpThresholdMeasurement";
            this.grpThresholdMeasurement.Size = new System.Drawing.Size(453, 32);
            this.grpThresholdMeasurement.TabIndex = 4;
            this.grpThresholdMeasurement.TabStop = false;
            this.grpThresholdMeasurement.Tag = "";
            // 
            // rdoThreshold30Second
            // 
            this.rdoThreshold30Second.AutoSize = true;
            this.rdoThreshold30Second.Location = new System.Drawing.Point(319, 11);
            this.rdoThreshold30Second.Name = "rdoThreshold30Second";
            this.rdoThreshold30Second.Size = new System.Drawing.Size(14, 13);
            this.rdoThreshold30Second.TabIndex = 4;
            this.rdoThreshold30Second.TabStop = true;
            this.rdoThreshold30Second.Tag = "IDC50007";
            this.rdoThreshold30Second.UseVisualStyleBackColor = true;
            // 
            // rdoThreshold15Second
            // 
            this.rdoThreshold15Second.AutoSize = true;
            this.rdoThreshold15Second.Location = new System.Drawing.Point(237, 11);
            this.rdoThreshold15Second.Name = "rdoThreshold15Second";
            this.rdoThreshold15Second.Size = new System.Drawing.Size(14, 13);
            this.rdoThreshold15Second.TabIndex = 3;
            this.rdoThreshold15Second.TabStop = true;
            this.rdoThreshold15Second.Tag = "IDC50006";
            this.rdoThreshold15Second.UseVisualStyleBackColor = true;
            // 
            // rdoThreshold10Second
            // 
            this.rdoThreshold10Second.AutoSize = true;
            this.rdoThreshold10Second.Location = new System.Drawing.Point(156, 11);
            this.rdoThreshold10Second.Name = "rdoThreshold10Second";
            this.rdoThreshold10Second.Size = new System.Drawing.Size(14, 13);
            this.rdoThreshold10Second.TabIndex = 2;
            this.rdoThreshold10Second.TabStop = true;
            this.rdoThreshold10Second.Tag = "IDC50005";
            this.rdoThreshold10Second.UseVisualStyleBackColor = true;
            // 
            // rdoThreshold5Second
            // 
            this.rdoThreshold5Second.AutoSize = true;
            this.rdoThreshold5Second.Location = new System.Drawing.Point(80, 11);
            this.rdoThreshold5Second.Name = "rdoThreshold5Second";
            this.rdoThreshold5Second.Size = new System.Drawing.Size(14, 13);
            this.rdoThreshold5Second.TabIndex = 1;
            this.rdoThreshold5Second.TabStop = true;
            this.rdoThreshold5Second.Tag = "IDC50004";
            this.rdoThreshold5Second.UseVisualStyleBackColor = true;
            // 
            // rdoThreshold1Second
            // 
            this.rdoThreshold1Second.AutoSize = true;
            this.rdoThreshold1Second.Checked = true;
            this.rdoThreshold1Second.Location = new System.Drawing.Point(8, 11);
            this.rdoThreshold1Second.Name = "rdoThreshold1Second";
            this.rdoThreshold1Second.Size = new System.Drawing.Size(14, 13);
            this.rdoThreshold1Second.TabIndex = 0;
            this.rdoThreshold1Second.TabStop = true;
            this.rdoThreshold1Second.Tag = "IDC50003";
            this.rdoThreshold1Second.UseVisualStyleBackColor = true;
            // 
            // lblThresholdMeasurement
            // 
            this.lblThresholdMeasurement.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblThresholdMeasurement.Location = new System.Drawing.Point(1, 50);
            this.lblThresholdMeasurement.Name = "lblThresholdMeasurement";
            this.lblThresholdMeasurement.Size = new System.Drawing.Size(88, 17);
            this.lblThresholdMeasurement.TabIndex = 3;
            this.lblThresholdMeasurement.Tag = "IDC50002";
            this.lblThresholdMeasurement.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblThresholdUnitNo
            // 
            this.lblThresholdUnitNo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblThresholdUnitNo.Location = new System.Drawing.Point(3, 18);
            this.lblThresholdUnitNo.Name = "lblThresholdUnitNo";
            this.lblThresholdUnitNo.Size = new System.Drawing.Size(88, 17);
            this.lblThresholdUnitNo.TabIndex = 0;
            this.lblThresholdUnitNo.Tag = "IDC50001";
            this.lblThresholdUnitNo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblThresholdUnitName
            // 
            this.lblThresholdUnitName.AutoSize = true;
            this.lblThresholdUnitName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblThresholdUnitName.Location = new System.Drawing.Point(202, 18);
            this.lblThresholdUnitName.Name = "lblThresholdUnitName";
            this.lblThresholdUnitName.Size = new System.Drawing.Size(0, 12);
            this.lblThresholdUnitName.TabIndex = 2;
            this.lblThresholdUnitName.Tag = "";
            // 
            // cmbThresholdUnitNo
            // 
            this.cmbThresholdUnitNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbThresholdUnitNo.FormattingEnabled = true;
            this.cmbThresholdUnitNo.Location = new System.Drawing.Point(93, 15);
            this.cmbThresholdUnitNo.Name = "cmbThresholdUnitNo";
            this.cmbThresholdUnitNo.Size = new System.Drawing.Size(103, 20);
            this.cmbThresholdUnitNo.TabIndex = 1;
            this.cmbThresholdUnitNo.Tag = "";
            this.cmbThresholdUnitNo.SelectedIndexChanged += new System.EventHandler(this.cmbThresholdUnitNo_SelectedIndexChanged);
            // 
            // lblThresholdCircuitTarget
            // 
            this.lblThresholdCircuitTarget.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblThresholdCircuitTarget.Location = new System.Drawing.Point(656, 65);
            this.lblThresholdCircuitTarget.Name = "lblThresholdCircuitTarget";
            this.lblThresholdCircuitTarget.Size = new System.Drawing.Size(88, 17);
            this.lblThresholdCircuitTarget.TabIndex = 15;
            this.lblThresholdCircuitTarget.Tag = "";
            this.lblThresholdCircuitTarget.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tpgReset
            // 
            this.tpgReset.Controls.Add(this.grpResetTargetUnit);
            this.tpgReset.Controls.Add(this.grpResetTargetItem);
            this.tpgReset.Location = new System.Drawing.Point(4, 21);
            this.tpgReset.Name = "tpgReset";
            this.tpgReset.Padding = new System.Windows.Forms.Padding(3);
            this.tpgReset.Size = new System.Drawing.Size(976, 555);
            this.tpgReset.TabIndex = 2;
            this.tpgReset.Tag = "IDC90001";
            this.tpgReset.Text = "計測値リセット";
            this.tpgReset.UseVisualStyleBackColor = true;
            // 
            // grpResetTargetUnit
            // 
            this.grpResetTargetUnit.Controls.Add(this.lblGroupName);
            this.grpResetTargetUnit.Controls.Add(this.pnlUnitNoCombo);
            this.grpResetTargetUnit.Controls.Add(this.btnReset);
            this.grpResetTargetUnit.Controls.Add(this.cmbResetGroup);
            this.grpResetTargetUnit.Controls.Add(this.lblResetGroup);
            this.grpResetTargetUnit.Controls.Add(this.lblResetUnit);
            this.grpResetTargetUnit.Controls.Add(this.rdoAllUnit);
            this.grpResetTargetUnit.Controls.Add(this.rdoGroupUnit);
            this.grpResetTargetUnit.Controls.Add(this.rdoUnit);
            this.grpResetTargetUnit.Location = new System.Drawing.Point(322, 14);
            this.grpResetTargetUnit.Name = "grpResetTargetUnit";
            this.grpResetTargetUnit.Size = new System.Drawing.Size(637, 91);
            this.grpResetTargetUnit.TabIndex = 1;
            this.grpResetTargetUnit.TabStop = false;
            this.grpResetTargetUnit.Tag = "IDC90010";
            this.grpResetTargetUnit.Text = "リセット対象ユニット";
            // 
            // lblGroupName
            // 
            this.lblGroupName.Location = new System.Drawing.Point(367, 43);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(168, 12);
            this.lblGroupName.TabIndex = 6;
            // 
            // pnlUnitNoCombo
            // 
            this.pnlUnitNoCombo.Controls.Add(this.cmbResetUnit5);
            this.pnlUnitNoCombo.Controls.Add(this.cmbResetUnit4);
            this.pnlUnitNoCombo.Controls.Add(this.cmbResetUnit3);
            this.pnlUnitNoCombo.Controls.Add(this.cmbResetUnit2);
            this.pnlUnitNoCombo.Controls.Add(this.cmbResetUnit1);
            this.pnlUnitNoCombo.Location = new System.Drawing.Point(305, 14);
            this.pnlUnitNoCombo.Name = "pnlUnitNoCombo";
            this.pnlUnitNoCombo.Size = new System.Drawing.Size(310, 20);
            this.pnlUnitNoCombo.TabIndex = 2;
            // 
            // cmbResetUnit5
            // 
            this.cmbResetUnit5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResetUnit5.FormattingEnabled = true;
            this.cmbResetUnit5.KMSelectedValue = null;
            this.cmbResetUnit5.Location = new System.Drawing.Point(248, 0);
            this.cmbResetUnit5.Name = "cmbResetUnit5";
            this.cmbResetUnit5.Size = new System.Drawing.Size(56, 20);
            this.cmbResetUnit5.TabIndex = 4;
            // 
            // cmbResetUnit4
            // 
            this.cmbResetUnit4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResetUnit4.FormattingEnabled = true;
            this.cmbResetUnit4.KMSelectedValue = null;
            this.cmbResetUnit4.Location = new System.Drawing.Point(186, 0);
            this.cmbResetUnit4.Name = "cmbResetUnit4";
            this.cmbResetUnit4.Size = new System.Drawing.Size(56, 20);
            this.cmbResetUnit4.TabIndex = 3;
            // 
            // cmbResetUnit3
            // 
            this.cmbResetUnit3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResetUnit3.FormattingEnabled = true;
            this.cmbResetUnit3.KMSelectedValue = null;
            this.cmbResetUnit3.Location = new System.Drawing.Point(124, 0);
            this.cmbResetUnit3.Name = "cmbResetUnit3";
            this.cmbResetUnit3.Size = new System.Drawing.Size(56, 20);
            this.cmbResetUnit3.TabIndex = 2;
            // 
            // cmbResetUnit2
            // 
            this.cmbResetUnit2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResetUnit2.FormattingEnabled = true;
            this.cmbResetUnit2.KMSelectedValue = null;
            this.cmbResetUnit2.Location = new System.Drawing.Point(62, 0);
            this.cmbResetUnit2.Name = "cmbResetUnit2";
            this.cmbResetUnit2.Size = new System.Drawing.Size(56, 20);
            this.cmbResetUnit2.TabIndex = 1;
            // 
            // cmbResetUnit1
            // 
            this.cmbResetUnit1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResetUnit1.FormattingEnabled = true;
            this.cmbResetUnit1.KMSelectedValue = null;
            this.cmbResetUnit1.Location = new System.Drawing.Point(0, 0);
            this.cmbResetUnit1.Name = "cmbResetUnit1";
            this.cmbResetUnit1.Size = new System.Drawing.Size(56, 20);
            this.cmbResetUnit1.TabIndex = 0;
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(479, 62);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(130, 23);
            this.btnReset.TabIndex = 8;
            this.btnReset.Tag = "IDC90017";
            this.btnReset.Text = "リセット";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // cmbResetGroup
            // 
            this.cmbResetGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResetGroup.FormattingEnabled = true;
            this.cmbResetGroup.KMSelectedValue = null;
            this.cmbResetGroup.Location = new System.Drawing.Point(305, 40);
            this.cmbResetGroup.Name = "cmbResetGroup";
            this.cmbResetGroup.Size = new System.Drawing.Size(56, 20);
            this.cmbResetGroup.TabIndex = 5;
            this.cmbResetGroup.SelectedIndexChanged += new System.EventHandler(this.cmbResetGroup_SelectedIndexChanged);
            // 
            // lblResetGroup
            // 
            this.lblResetGroup.AutoSize = true;
            this.lblResetGroup.Location = new System.Drawing.Point(218, 43);
            this.lblResetGroup.Name = "lblResetGroup";
            this.lblResetGroup.Size = new System.Drawing.Size(59, 12);
            this.lblResetGroup.TabIndex = 4;
            this.lblResetGroup.Tag = "IDC90015";
            this.lblResetGroup.Text = "グループNo.";
            // 
            // lblResetUnit
            // 
            this.lblResetUnit.AutoSize = true;
            this.lblResetUnit.Location = new System.Drawing.Point(218, 19);
            this.lblResetUnit.Name = "lblResetUnit";
            this.lblResetUnit.Size = new System.Drawing.Size(55, 12);
            this.lblResetUnit.TabIndex = 1;
            this.lblResetUnit.Tag = "IDC90014";
            this.lblResetUnit.Text = "ユニットNo.";
            // 
            // rdoAllUnit
            // 
            this.rdoAllUnit.Location = new System.Drawing.Point(8, 64);
            this.rdoAllUnit.Name = "rdoAllUnit";
            this.rdoAllUnit.Size = new System.Drawing.Size(204, 17);
            this.rdoAllUnit.TabIndex = 7;
            this.rdoAllUnit.TabStop = true;
            this.rdoAllUnit.Tag = "IDC90013";
            this.rdoAllUnit.Text = "同一形式の全ユニット";
            this.rdoAllUnit.UseVisualStyleBackColor = true;
            this.rdoAllUnit.CheckedChanged += new System.EventHandler(this.rdoUnit_CheckedChanged);
            // 
            // rdoGroupUnit
            // 
            this.rdoGroupUnit.Location = new System.Drawing.Point(8, 41);
            this.rdoGroupUnit.Name = "rdoGroupUnit";
            this.rdoGroupUnit.Size = new System.Drawing.Size(204, 17);
            this.rdoGroupUnit.TabIndex = 3;
            this.rdoGroupUnit.TabStop = true;
            this.rdoGroupUnit.Tag = "IDC90012";
            this.rdoGroupUnit.Text = "同一グループの同一形式のユニット";
            this.rdoGroupUnit.UseVisualStyleBackColor = true;
            this.rdoGroupUnit.CheckedChanged += new System.EventHandler(this.rdoUnit_CheckedChanged);
            // 
            // rdoUnit
            // 
            this.rdoUnit.Location = new System.Drawing.Point(8, 19);
            this.rdoUnit.Name = "rdoUnit";
            this.rdoUnit.Size = new System.Drawing.Size(204, 17);
            this.rdoUnit.TabIndex = 0;
            this.rdoUnit.TabStop = true;
            this.rdoUnit.Tag = "IDC90011";
            this.rdoUnit.Text = "指定したユニット";
            this.rdoUnit.UseVisualStyleBackColor = true;
            this.rdoUnit.CheckedChanged += new System.EventHandler(this.rdoUnit_CheckedChanged);
            // 
            // grpResetTargetItem
            // 
            this.grpResetTargetItem.Controls.Add(this.pnlCheckBoxes);
            this.grpResetTargetItem.Controls.Add(this.lblEquipmentForm);
            this.grpResetTargetItem.Controls.Add(this.cmbEquipmentForm);
            this.grpResetTargetItem.Location = new System.Drawing.Point(14, 14);
            this.grpResetTargetItem.Name = "grpResetTargetItem";
            this.grpResetTargetItem.Size = new System.Drawing.Size(293, 180);
            this.grpResetTargetItem.TabIndex = 0;
            this.grpResetTargetItem.TabStop = false;
            this.grpResetTargetItem.Tag = "IDC90002";
            this.grpResetTargetItem.Text = "リセット対象項目";
            // 
            // pnlCheckBoxes
            // 
            this.pnlCheckBoxes.Controls.Add(this.chkMeasureHistory);
            this.pnlCheckBoxes.Controls.Add(this.chkMinMeasureValue);
            this.pnlCheckBoxes.Controls.Add(this.chkMaxMeasureValue);
            this.pnlCheckBoxes.Controls.Add(this.chkLogData);
            this.pnlCheckBoxes.Controls.Add(this.chkArbitraryIntegralPower);
            this.pnlCheckBoxes.Controls.Add(this.chkIntegralPower);
            this.pnlCheckBoxes.Location = new System.Drawing.Point(10, 40);
            this.pnlCheckBoxes.Name = "pnlCheckBoxes";
            this.pnlCheckBoxes.Size = new System.Drawing.Size(273, 137);
            this.pnlCheckBoxes.TabIndex = 2;
            // 
            // chkMeasureHistory
            // 
            this.chkMeasureHistory.Location = new System.Drawing.Point(3, 47);
            this.chkMeasureHistory.Name = "chkMeasureHistory";
            this.chkMeasureHistory.Size = new System.Drawing.Size(265, 16);
            this.chkMeasureHistory.TabIndex = 2;
            this.chkMeasureHistory.Tag = HISTORY_RESET_CHK_ID;
            this.chkMeasureHistory.Text = "計測履歴";
            this.chkMeasureHistory.UseVisualStyleBackColor = true;
            this.chkMeasureHistory.CheckedChanged += new System.EventHandler(this.chkResetItems_CheckedChanged);
            // 
            // chkMinMeasureValue
            // 
            this.chkMinMeasureValue.Location = new System.Drawing.Point(3, 113);
            this.chkMinMeasureValue.Name = "chkMinMeasureValue";
            this.chkMinMeasureValue.Size = new System.Drawing.Size(265, 16);
            this.chkMinMeasureValue.TabIndex = 5;
            this.chkMinMeasureValue.Tag = MIN_MEASURE_RESET_CHK_ID;
            this.chkMinMeasureValue.Text = "各計測最小値";
            this.chkMinMeasureValue.UseVisualStyleBackColor = true;
            this.chkMinMeasureValue.CheckedChanged += new System.EventHandler(this.chkResetItems_CheckedChanged);
            // 
            // chkMaxMeasureValue
            // 
            this.chkMaxMeasureValue.Location = new System.Drawing.Point(3, 91);
            this.chkMaxMeasureValue.Name = "chkMaxMeasureValue";
            this.chkMaxMeasureValue.Size = new System.Drawing.Size(265, 16);
            this.chkMaxMeasureValue.TabIndex = 4;
            this.chkMaxMeasureValue.Tag = MAX_MEASURE_RESET_CHK_ID;
            this.chkMaxMeasureValue.Text = "各計測最大値";
            this.chkMaxMeasureValue.UseVisualStyleBackColor = true;
            this.chkMaxMeasureValue.CheckedChanged += new System.EventHandler(this.chkResetItems_CheckedChanged);
            // 
            // chkLogData
            // 
            this.chkLogData.Location = new System.Drawing.Point(3, 69);
            this.chkLogData.Name = "chkLogData";
            this.chkLogData.Size = new System.Drawing.Size(265, 16);
            this.chkLogData.TabIndex = 3;
            this.chkLogData.Tag = LOG_RESET_CHK_ID;
            this.chkLogData.Text = "ログデータ";
            this.chkLogData.UseVisualStyleBackColor = true;
            this.chkLogData.CheckedChanged += new System.EventHandler(this.chkResetItems_CheckedChanged);
            // 
            // chkArbitraryIntegralPower
            // 
            this.chkArbitraryIntegralPower.Location = new System.Drawing.Point(3, 25);
            this.chkArbitraryIntegralPower.Name = "chkArbitraryIntegralPower";
            this.chkArbitraryIntegralPower.Size = new System.Drawing.Size(265, 16);
            this.chkArbitraryIntegralPower.TabIndex = 1;
            this.chkArbitraryIntegralPower.Tag = ARBITRARY_RESET_CHK_ID;
            this.chkArbitraryIntegralPower.Text = "任意積算電力量";
            this.chkArbitraryIntegralPower.UseVisualStyleBackColor = true;
            this.chkArbitraryIntegralPower.CheckedChanged += new System.EventHandler(this.chkResetItems_CheckedChanged);
            // 
            // chkIntegralPower
            // 
            this.chkIntegralPower.Location = new System.Drawing.Point(3, 3);
            this.chkIntegralPower.Name = "chkIntegralPower";
            this.chkIntegralPower.Size = new System.Drawing.Size(265, 16);
            this.chkIntegralPower.TabIndex = 0;
            this.chkIntegralPower.Tag = INTEGRAL_RESET_CHK_ID;
            this.chkIntegralPower.Text = "積算電力量";
            this.chkIntegralPower.UseVisualStyleBackColor = true;
            this.chkIntegralPower.CheckedChanged += new System.EventHandler(this.chkResetItems_CheckedChanged);
            // 
            // lblEquipmentForm
            // 
            this.lblEquipmentForm.AutoSize = true;
            this.lblEquipmentForm.Location = new System.Drawing.Point(8, 19);
            this.lblEquipmentForm.Name = "lblEquipmentForm";
            this.lblEquipmentForm.Size = new System.Drawing.Size(53, 12);
            this.lblEquipmentForm.TabIndex = 0;
            this.lblEquipmentForm.Tag = "IDC90003";
            this.lblEquipmentForm.Text = "機器形式";
            // 
            // cmbEquipmentForm
            // 
            this.cmbEquipmentForm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEquipmentForm.FormattingEnabled = true;
            this.cmbEquipmentForm.KMSelectedValue = null;
            this.cmbEquipmentForm.Location = new System.Drawing.Point(99, 16);
            this.cmbEquipmentForm.Name = "cmbEquipmentForm";
            this.cmbEquipmentForm.Size = new System.Drawing.Size(121, 20);
            this.cmbEquipmentForm.TabIndex = 1;
            this.cmbEquipmentForm.Tag = "IDB60003";
            this.cmbEquipmentForm.SelectedIndexChanged += new System.EventHandler(this.cmbEquipmentForm_SelectedIndexChanged);
            // 
            // timReset
            // 
            this.timReset.Tick += new System.EventHandler(this.timReset_Tick);
            // 
            // UnitSettingForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1008, 616);
            this.Controls.Add(this.tctrlUnitSetting);
            this.Name = "UnitSettingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Tag = "IDA10032";
            this.Text = "ユニット設定";
            this.Load += new System.EventHandler(this.UnitSettingForm_Load);
            this.tctrlUnitSetting.ResumeLayout(false);
            this.tpgTimeSetting.ResumeLayout(false);
            this.tpgThresholdSetting.ResumeLayout(false);
            this.tpgThresholdSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudHighValueY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLowValueY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crtThreshold4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crtThreshold3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crtThreshold2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crtThreshold1)).EndInit();
            this.pnlDisp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLoggingData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLowInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHighInput)).EndInit();
            this.grpThresholdDisplaySwitch.ResumeLayout(false);
            this.grpThresholdDisplaySwitch.PerformLayout();
            this.grpThresholdMeasurement.ResumeLayout(false);
            this.grpThresholdMeasurement.PerformLayout();
            this.tpgReset.ResumeLayout(false);
            this.grpResetTargetUnit.ResumeLayout(false);
            this.grpResetTargetUnit.PerformLayout();
            this.pnlUnitNoCombo.ResumeLayout(false);
            this.grpResetTargetItem.ResumeLayout(false);
            this.grpResetTargetItem.PerformLayout();
            this.pnlCheckBoxes.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
