namespace Omron.EasyKM.Library.Common.Controls
{
    partial class KMUnitGrouping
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
            this.pnlUnit = new System.Windows.Forms.Panel();
            this.pnlTerminal = new System.Windows.Forms.Panel();
            this.pnlUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUnitNo
            // 
            this.lblUnitNo.AutoSize = true;
            this.lblUnitNo.Location = new System.Drawing.Point(13, 6);
            this.lblUnitNo.Name = "lblUnitNo";
            this.lblUnitNo.Size = new System.Drawing.Size(17, 12);
            this.lblUnitNo.TabIndex = 0;
            this.lblUnitNo.Text = "00";
            // 
            // lblUnitName
            // 
            this.lblUnitName.AutoEllipsis = true;
            this.lblUnitName.Location = new System.Drawing.Point(56, 4);
            this.lblUnitName.Name = "lblUnitName";
            this.lblUnitName.Size = new System.Drawing.Size(190, 16);
            this.lblUnitName.TabIndex = 1;
            // 
            // pnlUnit
            // 
            this.pnlUnit.BackColor = System.Drawing.SystemColors.Menu;
            this.pnlUnit.Controls.Add(this.lblUnitName);
            this.pnlUnit.Controls.Add(this.lblUnitNo);
            this.pnlUnit.Location = new System.Drawing.Point(1, 1);
            this.pnlUnit.Name = "pnlUnit";
            this.pnlUnit.Size = new System.Drawing.Size(250, 27);
            this.pnlUnit.TabIndex = 0;
            // 
            // pnlTerminal
            // 
            this.pnlTerminal.BackColor = System.Drawing.SystemColors.Menu;
            this.pnlTerminal.Location = new System.Drawing.Point(251, 1);
            this.pnlTerminal.Name = "pnlTerminal";
            this.pnlTerminal.Size = new System.Drawing.Size(378, 27);
            this.pnlTerminal.TabIndex = 1;
            // 
            // KMUnitGrouping
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.pnlUnit);
            this.Controls.Add(this.pnlTerminal);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "KMUnitGrouping";
            this.Size = new System.Drawing.Size(630, 29);
            this.pnlUnit.ResumeLayout(false);
            this.pnlUnit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblUnitNo;
        private System.Windows.Forms.Label lblUnitName;
        private System.Windows.Forms.Panel pnlUnit;
        private System.Windows.Forms.Panel pnlTerminal;
    }
}
