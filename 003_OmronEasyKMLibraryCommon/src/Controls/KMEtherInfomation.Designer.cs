namespace Omron.EasyKM.Library.Common.Controls
{
    partial class KMEtherInfomation
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBack = new System.Windows.Forms.Panel();
            this.lblEtherNo = new System.Windows.Forms.Label();
            this.txtEtherName = new System.Windows.Forms.TextBox();
            this.txtIPOctet1 = new System.Windows.Forms.TextBox();
            this.lblDot1 = new System.Windows.Forms.Label();
            this.txtIPOctet2 = new System.Windows.Forms.TextBox();
            this.lblDot2 = new System.Windows.Forms.Label();
            this.txtIPOctet3 = new System.Windows.Forms.TextBox();
            this.lblDot3 = new System.Windows.Forms.Label();
            this.txtIPOctet4 = new System.Windows.Forms.TextBox();
            this.txtPortNo = new System.Windows.Forms.TextBox();
            this.pnlBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEtherNo
            // 
            this.lblEtherNo.AutoSize = true;
            this.lblEtherNo.Location = new System.Drawing.Point(8, 8);
            this.lblEtherNo.Name = "lblEtherNo";
            this.lblEtherNo.Size = new System.Drawing.Size(17, 12);
            this.lblEtherNo.TabIndex = 0;
            this.lblEtherNo.Text = "00";
            // 
            // txtEtherName
            // 
            this.txtEtherName.Location = new System.Drawing.Point(41, 4);
            this.txtEtherName.Name = "txtEtherName";
            this.txtEtherName.Size = new System.Drawing.Size(171, 19);
            this.txtEtherName.TabIndex = 1;
            this.txtEtherName.TextChanged += new System.EventHandler(this.txtEtherName_TextChanged);
            // 
            // txtIPOctet1
            // 
            this.txtIPOctet1.Location = new System.Drawing.Point(218, 4);
            this.txtIPOctet1.MaxLength = 3;
            this.txtIPOctet1.Name = "txtIPOctet1";
            this.txtIPOctet1.Size = new System.Drawing.Size(36, 19);
            this.txtIPOctet1.TabIndex = 2;
            this.txtIPOctet1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPOctet1.TextChanged += new System.EventHandler(this.txtIPOctet_TextChanged);
            // 
            // lblDot1
            // 
            this.lblDot1.AutoSize = true;
            this.lblDot1.Location = new System.Drawing.Point(256, 8);
            this.lblDot1.Name = "lblDot1";
            this.lblDot1.Size = new System.Drawing.Size(7, 12);
            this.lblDot1.TabIndex = 11;
            this.lblDot1.Text = ".";
            // 
            // txtIPOctet2
            // 
            this.txtIPOctet2.Location = new System.Drawing.Point(266, 4);
            this.txtIPOctet2.MaxLength = 3;
            this.txtIPOctet2.Name = "txtIPOctet2";
            this.txtIPOctet2.Size = new System.Drawing.Size(36, 19);
            this.txtIPOctet2.TabIndex = 3;
            this.txtIPOctet2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPOctet2.TextChanged += new System.EventHandler(this.txtIPOctet_TextChanged);
            // 
            // lblDot2
            // 
            this.lblDot2.AutoSize = true;
            this.lblDot2.Location = new System.Drawing.Point(304, 8);
            this.lblDot2.Name = "lblDot2";
            this.lblDot2.Size = new System.Drawing.Size(7, 12);
            this.lblDot2.TabIndex = 12;
            this.lblDot2.Text = ".";
            // 
            // txtIPOctet3
            // 
            this.txtIPOctet3.Location = new System.Drawing.Point(314, 4);
            this.txtIPOctet3.MaxLength = 3;
            this.txtIPOctet3.Name = "txtIPOctet3";
            this.txtIPOctet3.Size = new System.Drawing.Size(36, 19);
            this.txtIPOctet3.TabIndex = 4;
            this.txtIPOctet3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPOctet3.TextChanged += new System.EventHandler(this.txtIPOctet_TextChanged);
            // 
            // lblDot3
            // 
            this.lblDot3.AutoSize = true;
            this.lblDot3.Location = new System.Drawing.Point(352, 8);
            this.lblDot3.Name = "lblDot3";
            this.lblDot3.Size = new System.Drawing.Size(7, 12);
            this.lblDot3.TabIndex = 13;
            this.lblDot3.Text = ".";
            // 
            // txtIPOctet4
            // 
            this.txtIPOctet4.Location = new System.Drawing.Point(362, 4);
            this.txtIPOctet4.MaxLength = 3;
            this.txtIPOctet4.Name = "txtIPOctet4";
            this.txtIPOctet4.Size = new System.Drawing.Size(36, 19);
            this.txtIPOctet4.TabIndex = 5;
            this.txtIPOctet4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIPOctet4.TextChanged += new System.EventHandler(this.txtIPOctet_TextChanged);
            // 
            // txtPortNo
            // 
            this.txtPortNo.Location = new System.Drawing.Point(436, 4);
            this.txtPortNo.MaxLength = 5;
            this.txtPortNo.Name = "txtPortNo";
            this.txtPortNo.Size = new System.Drawing.Size(70, 19);
            this.txtPortNo.TabIndex = 6;
            this.txtPortNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPortNo.TextChanged += new System.EventHandler(this.txtPortNo_TextChanged);
            // 
            // pnlBack
            // 
            this.pnlBack.BackColor = System.Drawing.SystemColors.Menu;
            this.pnlBack.Controls.Add(this.lblEtherNo);
            this.pnlBack.Controls.Add(this.txtEtherName);
            this.pnlBack.Controls.Add(this.txtIPOctet1);
            this.pnlBack.Controls.Add(this.lblDot1);
            this.pnlBack.Controls.Add(this.txtIPOctet2);
            this.pnlBack.Controls.Add(this.lblDot2);
            this.pnlBack.Controls.Add(this.txtIPOctet3);
            this.pnlBack.Controls.Add(this.lblDot3);
            this.pnlBack.Controls.Add(this.txtIPOctet4);
            this.pnlBack.Controls.Add(this.txtPortNo);
            this.pnlBack.Location = new System.Drawing.Point(1, 1);
            this.pnlBack.Name = "pnlBack";
            this.pnlBack.Size = new System.Drawing.Size(530, 27);
            this.pnlBack.TabIndex = 0;
            // 
            // KMEtherInfomation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.pnlBack);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "KMEtherInfomation";
            this.Size = new System.Drawing.Size(532, 29);
            this.pnlBack.ResumeLayout(false);
            this.pnlBack.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlBack;
        private System.Windows.Forms.Label lblEtherNo;
        private System.Windows.Forms.TextBox txtEtherName;
        private System.Windows.Forms.TextBox txtIPOctet1;
        private System.Windows.Forms.Label lblDot1;
        private System.Windows.Forms.TextBox txtIPOctet2;
        private System.Windows.Forms.Label lblDot2;
        private System.Windows.Forms.TextBox txtIPOctet3;
        private System.Windows.Forms.Label lblDot3;
        private System.Windows.Forms.TextBox txtIPOctet4;
        private System.Windows.Forms.TextBox txtPortNo;
    }
}
