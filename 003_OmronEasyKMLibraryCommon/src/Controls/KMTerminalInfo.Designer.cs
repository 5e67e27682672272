namespace Omron.EasyKM.Library.Common.Controls
{
    partial class KMTerminalInfo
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
            this.lblUnitNo = new System.Windows.Forms.Label();
            this.lblUnitName = new System.Windows.Forms.Label();
            this.lblUnitKind = new System.Windows.Forms.Label();
            this.pnlUnit = new System.Windows.Forms.Panel();
            this.pnlTerminal = new System.Windows.Forms.Panel();
            this.pnlUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUnitNo
            // 
            this.lblUnitNo.AutoSize = true;
            this.lblUnitNo.Location = new System.Drawing.Point(13, 8);
            this.lblUnitNo.Name = "lblUnitNo";
            this.lblUnitNo.Size = new System.Drawing.Size(17, 12);
            this.lblUnitNo.TabIndex = 0;
            this.lblUnitNo.Text = "00";
            // 
            // lblUnitName
            // 
            this.lblUnitName.AutoEllipsis = true;
            this.lblUnitName.Location = new System.Drawing.Point(63, 6);
            this.lblUnitName.Name = "lblUnitName";
            this.lblUnitName.Size = new System.Drawing.Size(185, 16);
            this.lblUnitName.TabIndex = 1;
            // 
            // lblUnitKind
            // 
            this.lblUnitKind.AutoEllipsis = true;
            this.lblUnitKind.Location = new System.Drawing.Point(253, 6);
            this.lblUnitKind.Name = "lblUnitKind";
            this.lblUnitKind.Size = new System.Drawing.Size(85, 16);
            this.lblUnitKind.TabIndex = 2;
            // 
            // pnlUnit
            // 
            this.pnlUnit.BackColor = System.Drawing.SystemColors.Menu;
            this.pnlUnit.Controls.Add(this.lblUnitNo);
            this.pnlUnit.Controls.Add(this.lblUnitName);
            this.pnlUnit.Controls.Add(this.lblUnitKind);
            this.pnlUnit.Location = new System.Drawing.Point(1, 1);
            this.pnlUnit.Name = "pnlUnit";
            this.pnlUnit.Size = new System.Drawing.Size(567, 29);
            this.pnlUnit.TabIndex = 0;
            // 
            // pnlTerminal
            // 
            this.pnlTerminal.BackColor = System.Drawing.SystemColors.Menu;
            this.pnlTerminal.Location = new System.Drawing.Point(568, 1);
            this.pnlTerminal.Name = "pnlTerminal";
            this.pnlTerminal.Size = new System.Drawing.Size(361, 29);
            this.pnlTerminal.TabIndex = 1;
            // 
            // KMTerminalInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.pnlUnit);
            this.Controls.Add(this.pnlTerminal);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "KMTerminalInfo";
            this.Size = new System.Drawing.Size(930, 31);
            this.pnlUnit.ResumeLayout(false);
            this.pnlUnit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblUnitNo;
        private System.Windows.Forms.Label lblUnitName;
        private System.Windows.Forms.Label lblUnitKind;
        private System.Windows.Forms.Panel pnlUnit;
        private System.Windows.Forms.Panel pnlTerminal;
    }
}
