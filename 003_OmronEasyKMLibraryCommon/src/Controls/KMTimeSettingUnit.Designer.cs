namespace Omron.EasyKM.Library.Common.Controls
{
    partial class KMTimeSettingUnit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblUnitTime = new System.Windows.Forms.Label();
            this.lblUnitName = new System.Windows.Forms.Label();
            this.lblResponseTime = new System.Windows.Forms.Label();
            this.lblUnitDate = new System.Windows.Forms.Label();
            this.pnlDateTime = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.lblUnitNo = new System.Windows.Forms.Label();
            this.pnlBack = new System.Windows.Forms.Panel();
            this.pnlDateTime.SuspendLayout();
            this.pnlBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUnitTime
            // 
            this.lblUnitTime.BackColor = System.Drawing.Color.Transparent;
            this.lblUnitTime.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitTime.ForeColor = System.Drawing.Color.Black;
            this.lblUnitTime.Location = new System.Drawing.Point(68, 0);
            this.lblUnitTime.Name = "lblUnitTime";
            this.lblUnitTime.Size = new System.Drawing.Size(36, 16);
            this.lblUnitTime.TabIndex = 2;
            this.lblUnitTime.Text = "00:00";
            this.lblUnitTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUnitName
            // 
            this.lblUnitName.AutoSize = true;
            this.lblUnitName.BackColor = System.Drawing.Color.Transparent;
            this.lblUnitName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitName.ForeColor = System.Drawing.Color.Black;
            this.lblUnitName.Location = new System.Drawing.Point(68, 2);
            this.lblUnitName.Name = "lblUnitName";
            this.lblUnitName.Size = new System.Drawing.Size(113, 12);
            this.lblUnitName.TabIndex = 0;
            this.lblUnitName.Text = "第二フロアの工作機械";
            this.lblUnitName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblResponseTime
            // 
            this.lblResponseTime.BackColor = System.Drawing.Color.Transparent;
            this.lblResponseTime.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblResponseTime.ForeColor = System.Drawing.Color.Black;
            this.lblResponseTime.Location = new System.Drawing.Point(123, 0);
            this.lblResponseTime.Name = "lblResponseTime";
            this.lblResponseTime.Size = new System.Drawing.Size(48, 16);
            this.lblResponseTime.TabIndex = 1;
            this.lblResponseTime.Text = "00:00:00";
            this.lblResponseTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUnitDate
            // 
            this.lblUnitDate.BackColor = System.Drawing.Color.Transparent;
            this.lblUnitDate.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitDate.ForeColor = System.Drawing.Color.Black;
            this.lblUnitDate.Location = new System.Drawing.Point(1, 0);
            this.lblUnitDate.Name = "lblUnitDate";
            this.lblUnitDate.Size = new System.Drawing.Size(72, 16);
            this.lblUnitDate.TabIndex = 1;
            this.lblUnitDate.Text = "2011/00/00";
            this.lblUnitDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlDateTime
            // 
            this.pnlDateTime.Controls.Add(this.lblUnitTime);
            this.pnlDateTime.Controls.Add(this.lblResponseTime);
            this.pnlDateTime.Controls.Add(this.lblUnitDate);
            this.pnlDateTime.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.pnlDateTime.Location = new System.Drawing.Point(254, 0);
            this.pnlDateTime.Name = "pnlDateTime";
            this.pnlDateTime.Size = new System.Drawing.Size(200, 16);
            this.pnlDateTime.TabIndex = 2;
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMessage.ForeColor = System.Drawing.Color.Black;
            this.lblMessage.Location = new System.Drawing.Point(254, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(200, 16);
            this.lblMessage.TabIndex = 3;
            this.lblMessage.Tag = "";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMessage.Visible = false;
            // 
            // lblUnitNo
            // 
            this.lblUnitNo.AutoSize = true;
            this.lblUnitNo.BackColor = System.Drawing.Color.Transparent;
            this.lblUnitNo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitNo.ForeColor = System.Drawing.Color.Black;
            this.lblUnitNo.Location = new System.Drawing.Point(16, 2);
            this.lblUnitNo.Name = "lblUnitNo";
            this.lblUnitNo.Size = new System.Drawing.Size(17, 12);
            this.lblUnitNo.TabIndex = 3;
            this.lblUnitNo.Text = "00";
            this.lblUnitNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlBack
            // 
            this.pnlBack.BackColor = System.Drawing.SystemColors.Menu;
            this.pnlBack.Controls.Add(this.lblUnitNo);
            this.pnlBack.Controls.Add(this.pnlDateTime);
            this.pnlBack.Controls.Add(this.lblMessage);
            this.pnlBack.Controls.Add(this.lblUnitName);
            this.pnlBack.Location = new System.Drawing.Point(1, 1);
            this.pnlBack.Name = "pnlBack";
            this.pnlBack.Size = new System.Drawing.Size(474, 16);
            this.pnlBack.TabIndex = 4;
            // 
            // KMTimeSettingUnit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.Controls.Add(this.pnlBack);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "KMTimeSettingUnit";
            this.Size = new System.Drawing.Size(476, 18);
            this.pnlDateTime.ResumeLayout(false);
            this.pnlBack.ResumeLayout(false);
            this.pnlBack.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblUnitTime;
        private System.Windows.Forms.Label lblUnitName;
        private System.Windows.Forms.Label lblResponseTime;
        private System.Windows.Forms.Label lblUnitDate;
        private System.Windows.Forms.Panel pnlDateTime;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblUnitNo;
        private System.Windows.Forms.Panel pnlBack;
    }
}
