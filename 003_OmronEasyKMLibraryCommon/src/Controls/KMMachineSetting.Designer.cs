namespace Omron.EasyKM.Library.Common.Controls
{
    partial class KMMachineSetting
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
            this.lblItemName = new System.Windows.Forms.Label();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.cmbValue = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.pnlRadio = new System.Windows.Forms.Panel();
            this.lblExplanation = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblItemName
            // 
            this.lblItemName.AutoEllipsis = true;
            this.lblItemName.Location = new System.Drawing.Point(4, 6);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(192, 16);
            this.lblItemName.TabIndex = 0;
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(200, 3);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(100, 19);
            this.txtValue.TabIndex = 1;
            this.txtValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
            // 
            // cmbValue
            // 
            this.cmbValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbValue.Location = new System.Drawing.Point(200, 3);
            this.cmbValue.Name = "cmbValue";
            this.cmbValue.Size = new System.Drawing.Size(150, 20);
            this.cmbValue.TabIndex = 2;
            this.cmbValue.Visible = false;
            this.cmbValue.SelectedIndexChanged += new System.EventHandler(this.cmbValue_SelectedIndexChanged);
            // 
            // pnlRadio
            // 
            this.pnlRadio.Location = new System.Drawing.Point(200, 5);
            this.pnlRadio.Name = "pnlRadio";
            this.pnlRadio.Size = new System.Drawing.Size(260, 20);
            this.pnlRadio.TabIndex = 3;
            this.pnlRadio.Visible = false;
            // 
            // lblExplanation
            // 
            this.lblExplanation.Location = new System.Drawing.Point(306, 6);
            this.lblExplanation.Name = "lblExplanation";
            this.lblExplanation.Size = new System.Drawing.Size(154, 16);
            this.lblExplanation.TabIndex = 4;
            this.lblExplanation.Visible = false;
            // 
            // KMMachineSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblItemName);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.cmbValue);
            this.Controls.Add(this.pnlRadio);
            this.Controls.Add(this.lblExplanation);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "KMMachineSetting";
            this.Size = new System.Drawing.Size(460, 26);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblItemName;
        private System.Windows.Forms.TextBox txtValue;
        private Omron.EasyKM.Library.Common.Controls.KMCombo cmbValue;
        private System.Windows.Forms.Panel pnlRadio;
        private System.Windows.Forms.Label lblExplanation;

    }
}
