namespace Omron.EasyKM.Controls
{
    partial class TimeSettingControl
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnWriteCancel = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.lblRemainderSec = new System.Windows.Forms.Label();
            this.lblRemainder = new System.Windows.Forms.Label();
            this.lblNow = new System.Windows.Forms.Label();
            this.lblNowName = new System.Windows.Forms.Label();
            this.btnWriteStart = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnRead = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.lblUnitNo = new System.Windows.Forms.Label();
            this.lblUnitName = new System.Windows.Forms.Label();
            this.cmbUnitNo = new System.Windows.Forms.ComboBox();
            this.tmNow = new System.Windows.Forms.Timer(this.components);
            this.ttUnits = new System.Windows.Forms.ToolTip(this.components);
            this.tmWrite = new System.Windows.Forms.Timer(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblUnitNo2 = new System.Windows.Forms.Label();
            this.lblResponce2 = new System.Windows.Forms.Label();
            this.lblUnitName2 = new System.Windows.Forms.Label();
            this.lblUnit2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblUnitNo1 = new System.Windows.Forms.Label();
            this.lblResponce1 = new System.Windows.Forms.Label();
            this.lblUnitName1 = new System.Windows.Forms.Label();
            this.lblUnit1 = new System.Windows.Forms.Label();
            this.flpTimeSettingUnits = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlTimeSettingUnits = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlTimeSettingUnits.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnWriteCancel);
            this.panel1.Controls.Add(this.lblRemainderSec);
            this.panel1.Controls.Add(this.lblRemainder);
            this.panel1.Controls.Add(this.lblNow);
            this.panel1.Controls.Add(this.lblNowName);
            this.panel1.Controls.Add(this.btnWriteStart);
            this.panel1.Controls.Add(this.btnRead);
            this.panel1.Controls.Add(this.lblUnitNo);
            this.panel1.Controls.Add(this.lblUnitName);
            this.panel1.Controls.Add(this.cmbUnitNo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(960, 56);
            this.panel1.TabIndex = 0;
            // 
            // btnWriteCancel
            // 
            this.btnWriteCancel.Enabled = false;
            this.btnWriteCancel.Location = new System.Drawing.Point(416, 24);
            this.btnWriteCancel.Name = "btnWriteCancel";
            this.btnWriteCancel.Size = new System.Drawing.Size(130, 23);
            this.btnWriteCancel.TabIndex = 9;
            this.btnWriteCancel.Tag = "IDC80008";
            this.btnWriteCancel.Text = "時刻書込中止";
            this.btnWriteCancel.UseVisualStyleBackColor = true;
            this.btnWriteCancel.Click += new System.EventHandler(this.btnWriteCancel_Click);
            // 
            // lblRemainderSec
            // 
            this.lblRemainderSec.AutoSize = true;
            this.lblRemainderSec.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRemainderSec.Location = new System.Drawing.Point(360, 32);
            this.lblRemainderSec.Name = "lblRemainderSec";
            this.lblRemainderSec.Size = new System.Drawing.Size(33, 12);
            this.lblRemainderSec.TabIndex = 8;
            this.lblRemainderSec.Tag = "IDC80007";
            this.lblRemainderSec.Text = "12 秒";
            this.lblRemainderSec.Visible = false;
            // 
            // lblRemainder
            // 
            this.lblRemainder.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblRemainder.Location = new System.Drawing.Point(280, 32);
            this.lblRemainder.Name = "lblRemainder";
            this.lblRemainder.Size = new System.Drawing.Size(72, 12);
            this.lblRemainder.TabIndex = 7;
            this.lblRemainder.Tag = "IDC80006";
            this.lblRemainder.Text = "書込まで";
            this.lblRemainder.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblRemainder.Visible = false;
            // 
            // lblNow
            // 
            this.lblNow.AutoSize = true;
            this.lblNow.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNow.Location = new System.Drawing.Point(80, 6);
            this.lblNow.Name = "lblNow";
            this.lblNow.Size = new System.Drawing.Size(109, 12);
            this.lblNow.TabIndex = 1;
            this.lblNow.Text = "2011/02/09 14:35:48";
            // 
            // lblNowName
            // 
            this.lblNowName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNowName.Location = new System.Drawing.Point(8, 6);
            this.lblNowName.Name = "lblNowName";
            this.lblNowName.Size = new System.Drawing.Size(70, 12);
            this.lblNowName.TabIndex = 0;
            this.lblNowName.Tag = "IDC80002";
            this.lblNowName.Text = "現在時刻";
            // 
            // btnWriteStart
            // 
            this.btnWriteStart.Enabled = false;
            this.btnWriteStart.Location = new System.Drawing.Point(144, 24);
            this.btnWriteStart.Name = "btnWriteStart";
            this.btnWriteStart.Size = new System.Drawing.Size(130, 23);
            this.btnWriteStart.TabIndex = 6;
            this.btnWriteStart.Tag = "IDC80005";
            this.btnWriteStart.Text = "00秒に時刻書込";
            this.btnWriteStart.UseVisualStyleBackColor = true;
            this.btnWriteStart.Click += new System.EventHandler(this.btnWriteStart_Click);
            // 
            // btnRead
            // 
            this.btnRead.Enabled = false;
            this.btnRead.Location = new System.Drawing.Point(8, 24);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(130, 23);
            this.btnRead.TabIndex = 5;
            this.btnRead.Tag = "IDC80003";
            this.btnRead.Text = "時刻読込";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // lblUnitNo
            // 
            this.lblUnitNo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitNo.Location = new System.Drawing.Point(231, 4);
            this.lblUnitNo.Name = "lblUnitNo";
            this.lblUnitNo.Size = new System.Drawing.Size(70, 12);
            this.lblUnitNo.TabIndex = 2;
            this.lblUnitNo.Tag = "IDC80013";
            this.lblUnitNo.Text = "ユニット番号";
            // 
            // lblUnitName
            // 
            this.lblUnitName.AutoSize = true;
            this.lblUnitName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitName.Location = new System.Drawing.Point(384, 4);
            this.lblUnitName.Name = "lblUnitName";
            this.lblUnitName.Size = new System.Drawing.Size(63, 12);
            this.lblUnitName.TabIndex = 4;
            this.lblUnitName.Text = "ユニット名称";
            // 
            // cmbUnitNo
            // 
            this.cmbUnitNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnitNo.FormattingEnabled = true;
            this.cmbUnitNo.Items.AddRange(new object[] {
            "",
            "01",
            "02",
            "03",
            "04",
            "05"});
            this.cmbUnitNo.Location = new System.Drawing.Point(312, 0);
            this.cmbUnitNo.Name = "cmbUnitNo";
            this.cmbUnitNo.Size = new System.Drawing.Size(66, 20);
            this.cmbUnitNo.TabIndex = 3;
            this.cmbUnitNo.SelectedIndexChanged += new System.EventHandler(this.cmbUnitNo_SelectedIndexChanged);
            // 
            // tmNow
            // 
            this.tmNow.Interval = 500;
            this.tmNow.Tick += new System.EventHandler(this.tmNow_Tick);
            // 
            // tmWrite
            // 
            this.tmWrite.Tick += new System.EventHandler(this.tmWrite_Tick);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblUnitNo2);
            this.panel3.Controls.Add(this.lblResponce2);
            this.panel3.Controls.Add(this.lblUnitName2);
            this.panel3.Controls.Add(this.lblUnit2);
            this.panel3.Location = new System.Drawing.Point(479, 72);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(470, 16);
            this.panel3.TabIndex = 1;
            // 
            // lblUnitNo2
            // 
            this.lblUnitNo2.AutoSize = true;
            this.lblUnitNo2.Location = new System.Drawing.Point(0, 0);
            this.lblUnitNo2.Name = "lblUnitNo2";
            this.lblUnitNo2.Size = new System.Drawing.Size(55, 12);
            this.lblUnitNo2.TabIndex = 0;
            this.lblUnitNo2.Tag = "IDC80013";
            this.lblUnitNo2.Text = "ユニットNo.";
            // 
            // lblResponce2
            // 
            this.lblResponce2.AutoSize = true;
            this.lblResponce2.Location = new System.Drawing.Point(363, 0);
            this.lblResponce2.Name = "lblResponce2";
            this.lblResponce2.Size = new System.Drawing.Size(99, 12);
            this.lblResponce2.TabIndex = 3;
            this.lblResponce2.Tag = "IDC80010";
            this.lblResponce2.Text = "レスポンス受信時刻";
            // 
            // lblUnitName2
            // 
            this.lblUnitName2.AutoSize = true;
            this.lblUnitName2.Location = new System.Drawing.Point(70, 0);
            this.lblUnitName2.Name = "lblUnitName2";
            this.lblUnitName2.Size = new System.Drawing.Size(77, 12);
            this.lblUnitName2.TabIndex = 1;
            this.lblUnitName2.Tag = "IDC80014";
            this.lblUnitName2.Text = "設置場所名称";
            // 
            // lblUnit2
            // 
            this.lblUnit2.AutoSize = true;
            this.lblUnit2.Location = new System.Drawing.Point(257, 0);
            this.lblUnit2.Name = "lblUnit2";
            this.lblUnit2.Size = new System.Drawing.Size(53, 12);
            this.lblUnit2.TabIndex = 2;
            this.lblUnit2.Tag = "IDC80009";
            this.lblUnit2.Text = "本体時刻";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblUnitNo1);
            this.panel2.Controls.Add(this.lblResponce1);
            this.panel2.Controls.Add(this.lblUnitName1);
            this.panel2.Controls.Add(this.lblUnit1);
            this.panel2.Location = new System.Drawing.Point(4, 72);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(470, 16);
            this.panel2.TabIndex = 0;
            // 
            // lblUnitNo1
            // 
            this.lblUnitNo1.AutoSize = true;
            this.lblUnitNo1.Location = new System.Drawing.Point(0, 0);
            this.lblUnitNo1.Name = "lblUnitNo1";
            this.lblUnitNo1.Size = new System.Drawing.Size(55, 12);
            this.lblUnitNo1.TabIndex = 0;
            this.lblUnitNo1.Tag = "IDC80013";
            this.lblUnitNo1.Text = "ユニットNo.";
            // 
            // lblResponce1
            // 
            this.lblResponce1.AutoSize = true;
            this.lblResponce1.Location = new System.Drawing.Point(363, 0);
            this.lblResponce1.Name = "lblResponce1";
            this.lblResponce1.Size = new System.Drawing.Size(99, 12);
            this.lblResponce1.TabIndex = 3;
            this.lblResponce1.Tag = "IDC80010";
            this.lblResponce1.Text = "レスポンス受信時刻";
            // 
            // lblUnitName1
            // 
            this.lblUnitName1.AutoSize = true;
            this.lblUnitName1.Location = new System.Drawing.Point(68, 0);
            this.lblUnitName1.Name = "lblUnitName1";
            this.lblUnitName1.Size = new System.Drawing.Size(77, 12);
            this.lblUnitName1.TabIndex = 1;
            this.lblUnitName1.Tag = "IDC80014";
            this.lblUnitName1.Text = "設置場所名称";
            // 
            // lblUnit1
            // 
            this.lblUnit1.AutoSize = true;
            this.lblUnit1.Location = new System.Drawing.Point(257, 0);
            this.lblUnit1.Name = "lblUnit1";
            this.lblUnit1.Size = new System.Drawing.Size(53, 12);
            this.lblUnit1.TabIndex = 2;
            this.lblUnit1.Tag = "IDC80009";
            this.lblUnit1.Text = "本体時刻";
            // 
            // flpTimeSettingUnits
            // 
            this.flpTimeSettingUnits.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpTimeSettingUnits.Location = new System.Drawing.Point(0, 0);
            this.flpTimeSettingUnits.Name = "flpTimeSettingUnits";
            this.flpTimeSettingUnits.Size = new System.Drawing.Size(952, 851);
            this.flpTimeSettingUnits.TabIndex = 0;
            // 
            // pnlTimeSettingUnits
            // 
            this.pnlTimeSettingUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlTimeSettingUnits.AutoScroll = true;
            this.pnlTimeSettingUnits.Controls.Add(this.flpTimeSettingUnits);
            this.pnlTimeSettingUnits.Location = new System.Drawing.Point(4, 88);
            this.pnlTimeSettingUnits.Name = "pnlTimeSettingUnits";
            this.pnlTimeSettingUnits.Size = new System.Drawing.Size(969, 456);
            this.pnlTimeSettingUnits.TabIndex = 0;
            // 
            // TimeSettingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlTimeSettingUnits);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "TimeSettingControl";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(976, 555);
            this.Load += new System.EventHandler(this.TimeSettingControl_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlTimeSettingUnits.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnWriteCancel;
        private System.Windows.Forms.Label lblRemainder;
        private System.Windows.Forms.Label lblNow;
        private System.Windows.Forms.Label lblNowName;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnWriteStart;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnRead;
        private System.Windows.Forms.Label lblUnitNo;
        private System.Windows.Forms.Label lblUnitName;
        private System.Windows.Forms.ComboBox cmbUnitNo;
        private System.Windows.Forms.Timer tmNow;
        private System.Windows.Forms.ToolTip ttUnits;
        private System.Windows.Forms.Timer tmWrite;
        private System.Windows.Forms.Label lblRemainderSec;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblUnitNo2;
        private System.Windows.Forms.Label lblResponce2;
        private System.Windows.Forms.Label lblUnitName2;
        private System.Windows.Forms.Label lblUnit2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblUnitNo1;
        private System.Windows.Forms.Label lblResponce1;
        private System.Windows.Forms.Label lblUnitName1;
        private System.Windows.Forms.Label lblUnit1;
        private System.Windows.Forms.FlowLayoutPanel flpTimeSettingUnits;
        private System.Windows.Forms.Panel pnlTimeSettingUnits;
    }
}
