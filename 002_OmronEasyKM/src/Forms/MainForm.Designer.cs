namespace Omron.EasyKM.Forms
{
    partial class MainForm
    {
        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースを解放する
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.btnEnvironmentSetting = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnUnitSetting = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnTargetSetting = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnMonitoring = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnGraphDisplay = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnDataExport = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnLogging = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnExit = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.pnlState = new System.Windows.Forms.Panel();
            this.btnMeasure = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.lblMeasureState = new System.Windows.Forms.Label();
            this.btnSetupLock = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnPasswordChange = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnPasswordDelete = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.nicTaskTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsTaskTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlMenu.SuspendLayout();
            this.pnlState.SuspendLayout();
            this.cmsTaskTray.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMenu
            // 
            this.pnlMenu.Controls.Add(this.btnEnvironmentSetting);
            this.pnlMenu.Controls.Add(this.btnUnitSetting);
            this.pnlMenu.Controls.Add(this.btnTargetSetting);
            this.pnlMenu.Controls.Add(this.btnMonitoring);
            this.pnlMenu.Controls.Add(this.btnGraphDisplay);
            this.pnlMenu.Controls.Add(this.btnDataExport);
            this.pnlMenu.Controls.Add(this.btnLogging);
            this.pnlMenu.Controls.Add(this.btnExit);
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMenu.Location = new System.Drawing.Point(0, 0);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(1016, 36);
            this.pnlMenu.TabIndex = 0;
            // 
            // btnEnvironmentSetting
            // 
            this.btnEnvironmentSetting.Location = new System.Drawing.Point(4, 4);
            this.btnEnvironmentSetting.Name = "btnEnvironmentSetting";
            this.btnEnvironmentSetting.Size = new System.Drawing.Size(120, 28);
            this.btnEnvironmentSetting.TabIndex = 0;
            this.btnEnvironmentSetting.Tag = "IDA10031";
            this.btnEnvironmentSetting.Text = "Environment";
            this.btnEnvironmentSetting.UseVisualStyleBackColor = true;
            this.btnEnvironmentSetting.Click += new System.EventHandler(this.btnEnvironmentSetting_Click);
            // 
            // btnUnitSetting
            // 
            this.btnUnitSetting.Location = new System.Drawing.Point(128, 4);
            this.btnUnitSetting.Name = "btnUnitSetting";
            this.btnUnitSetting.Size = new System.Drawing.Size(120, 28);
            this.btnUnitSetting.TabIndex = 1;
            this.btnUnitSetting.Tag = "IDA10032";
            this.btnUnitSetting.Text = "Unit";
            this.btnUnitSetting.UseVisualStyleBackColor = true;
            this.btnUnitSetting.Click += new System.EventHandler(this.btnUnitSetting_Click);
            // 
            // btnTargetSetting
            // 
            this.btnTargetSetting.Location = new System.Drawing.Point(252, 4);
            this.btnTargetSetting.Name = "btnTargetSetting";
            this.btnTargetSetting.Size = new System.Drawing.Size(120, 28);
            this.btnTargetSetting.TabIndex = 2;
            this.btnTargetSetting.Tag = "IDA10033";
            this.btnTargetSetting.Text = "Target";
            this.btnTargetSetting.UseVisualStyleBackColor = true;
            this.btnTargetSetting.Click += new System.EventHandler(this.btnTargetSetting_Click);
            // 
            // btnMonitoring
            // 
            this.btnMonitoring.Location = new System.Drawing.Point(376, 4);
            this.btnMonitoring.Name = "btnMonitoring";
            this.btnMonitoring.Size = new System.Drawing.Size(120, 28);
            this.btnMonitoring.TabIndex = 3;
            this.btnMonitoring.Tag = "IDA10034";
            this.btnMonitoring.Text = "Monitoring";
            this.btnMonitoring.UseVisualStyleBackColor = true;
            this.btnMonitoring.Click += new System.EventHandler(this.btnMonitoring_Click);
            // 
            // btnGraphDisplay
            // 
            this.btnGraphDisplay.Location = new System.Drawing.Point(500, 4);
            this.btnGraphDisplay.Name = "btnGraphDisplay";
            this.btnGraphDisplay.Size = new System.Drawing.Size(120, 28);
            this.btnGraphDisplay.TabIndex = 4;
            this.btnGraphDisplay.Tag = "IDA10035";
            this.btnGraphDisplay.Text = "Graph";
            this.btnGraphDisplay.UseVisualStyleBackColor = true;
            this.btnGraphDisplay.Click += new System.EventHandler(this.btnGraphDisplay_Click);
            // 
            // btnDataExport
            // 
            this.btnDataExport.Location = new System.Drawing.Point(624, 4);
            this.btnDataExport.Name = "btnDataExport";
            this.btnDataExport.Size = new System.Drawing.Size(120, 28);
            this.btnDataExport.TabIndex = 5;
            this.btnDataExport.Tag = "IDA10036";
            this.btnDataExport.Text = "Data export";
            this.btnDataExport.UseVisualStyleBackColor = true;
            this.btnDataExport.Click += new System.EventHandler(this.btnDataExport_Click);
            // 
            // btnLogging
            // 
            this.btnLogging.Location = new System.Drawing.Point(748, 4);
            this.btnLogging.Name = "btnLogging";
            this.btnLogging.Size = new System.Drawing.Size(120, 28);
            this.btnLogging.TabIndex = 6;
            this.btnLogging.Tag = "IDH10026";
            this.btnLogging.Text = "Logging";
            this.btnLogging.UseVisualStyleBackColor = true;
            this.btnLogging.Click += new System.EventHandler(this.btnLogging_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.Location = new System.Drawing.Point(912, 4);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(100, 28);
            this.btnExit.TabIndex = 7;
            this.btnExit.Tag = "IDA10047";
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // pnlState
            // 
            this.pnlState.Controls.Add(this.btnMeasure);
            this.pnlState.Controls.Add(this.lblMeasureState);
            this.pnlState.Controls.Add(this.btnSetupLock);
            this.pnlState.Controls.Add(this.btnPasswordChange);
            this.pnlState.Controls.Add(this.btnPasswordDelete);
            this.pnlState.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlState.Location = new System.Drawing.Point(0, 36);
            this.pnlState.Name = "pnlState";
            this.pnlState.Size = new System.Drawing.Size(1016, 32);
            this.pnlState.TabIndex = 1;
            // 
            // btnMeasure
            // 
            this.btnMeasure.Location = new System.Drawing.Point(4, 2);
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Size = new System.Drawing.Size(120, 28);
            this.btnMeasure.TabIndex = 0;
            this.btnMeasure.Tag = "IDA10037";
            this.btnMeasure.Text = "Start";
            this.btnMeasure.UseVisualStyleBackColor = true;
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // lblMeasureState
            // 
            this.lblMeasureState.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblMeasureState.Location = new System.Drawing.Point(128, 4);
            this.lblMeasureState.Name = "lblMeasureState";
            this.lblMeasureState.Size = new System.Drawing.Size(160, 24);
            this.lblMeasureState.TabIndex = 1;
            this.lblMeasureState.Tag = "IDA10041";
            this.lblMeasureState.Text = "Stopped";
            this.lblMeasureState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSetupLock
            // 
            this.btnSetupLock.Location = new System.Drawing.Point(500, 2);
            this.btnSetupLock.Name = "btnSetupLock";
            this.btnSetupLock.Size = new System.Drawing.Size(120, 28);
            this.btnSetupLock.TabIndex = 2;
            this.btnSetupLock.Tag = "IDA10043";
            this.btnSetupLock.Text = "Unlock";
            this.btnSetupLock.UseVisualStyleBackColor = true;
            this.btnSetupLock.Click += new System.EventHandler(this.btnSetupLock_Click);
            // 
            // btnPasswordChange
            // 
            this.btnPasswordChange.Location = new System.Drawing.Point(624, 2);
            this.btnPasswordChange.Name = "btnPasswordChange";
            this.btnPasswordChange.Size = new System.Drawing.Size(120, 28);
            this.btnPasswordChange.TabIndex = 3;
            this.btnPasswordChange.Tag = "IDA10045";
            this.btnPasswordChange.Text = "Change password";
            this.btnPasswordChange.UseVisualStyleBackColor = true;
            this.btnPasswordChange.Click += new System.EventHandler(this.btnPasswordChange_Click);
            // 
            // btnPasswordDelete
            // 
            this.btnPasswordDelete.Location = new System.Drawing.Point(748, 2);
            this.btnPasswordDelete.Name = "btnPasswordDelete";
            this.btnPasswordDelete.Size = new System.Drawing.Size(120, 28);
            this.btnPasswordDelete.TabIndex = 4;
            this.btnPasswordDelete.Tag = "IDA10046";
            this.btnPasswordDelete.Text = "Delete password";
            this.btnPasswordDelete.UseVisualStyleBackColor = true;
            this.btnPasswordDelete.Click += new System.EventHandler(this.btnPasswordDelete_Click);
            // 
            // nicTaskTray
            // 
            this.nicTaskTray.ContextMenuStrip = this.cmsTaskTray;
            this.nicTaskTray.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.nicTaskTray_MouseDoubleClick);
            // 
            // cmsTaskTray
            // 
            this.cmsTaskTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDisplay,
            this.tsmExit});
            this.cmsTaskTray.Name = "cmsTaskTray";
            this.cmsTaskTray.Size = new System.Drawing.Size(120, 48);
            // 
            // tsmDisplay
            // 
            this.tsmDisplay.Name = "tsmDisplay";
            this.tsmDisplay.Size = new System.Drawing.Size(119, 22);
            this.tsmDisplay.Text = "Display";
            this.tsmDisplay.Click += new System.EventHandler(this.tsmDisplay_Click);
            // 
            // tsmExit
            // 
            this.tsmExit.Name = "tsmExit";
            this.tsmExit.Size = new System.Drawing.Size(119, 22);
            this.tsmExit.Text = "Exit";
            this.tsmExit.Click += new System.EventHandler(this.tsmExit_Click);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1016, 688);
            this.Controls.Add(this.pnlState);
            this.Controls.Add(this.pnlMenu);
            this.IsMdiContainer = true;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "IDZ00000";
            this.Text = "MainForm";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.pnlMenu.ResumeLayout(false);
            this.pnlState.ResumeLayout(false);
            this.cmsTaskTray.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlMenu;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnEnvironmentSetting;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnUnitSetting;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnTargetSetting;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnMonitoring;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnGraphDisplay;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnDataExport;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnLogging;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnExit;
        private System.Windows.Forms.Panel pnlState;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnMeasure;
        private System.Windows.Forms.Label lblMeasureState;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnSetupLock;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnPasswordChange;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnPasswordDelete;
        private System.Windows.Forms.NotifyIcon nicTaskTray;
        private System.Windows.Forms.ContextMenuStrip cmsTaskTray;
        private System.Windows.Forms.ToolStripMenuItem tsmDisplay;
        private System.Windows.Forms.ToolStripMenuItem tsmExit;
    }
}
