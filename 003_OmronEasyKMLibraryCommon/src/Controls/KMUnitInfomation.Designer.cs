namespace Omron.EasyKM.Library.Common.Controls
{
    partial class KMUnitInfomation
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
            this.chkDelete = new System.Windows.Forms.CheckBox();
            this.lblUnitNo = new System.Windows.Forms.Label();
            this.txtUnitName = new System.Windows.Forms.TextBox();
            this.chkTarget = new System.Windows.Forms.CheckBox();
            this.cmbMachineType = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.cmbEtherUnit = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.pnlBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkDelete
            // 
            this.chkDelete.Location = new System.Drawing.Point(8, 8);
            this.chkDelete.Name = "chkDelete";
            this.chkDelete.Size = new System.Drawing.Size(15, 14);
            this.chkDelete.TabIndex = 0;
            this.chkDelete.CheckedChanged += new System.EventHandler(this.Value_Changed);
            // 
            // lblUnitNo
            // 
            this.lblUnitNo.AutoSize = true;
            this.lblUnitNo.Location = new System.Drawing.Point(50, 9);
            this.lblUnitNo.Name = "lblUnitNo";
            this.lblUnitNo.Size = new System.Drawing.Size(17, 12);
            this.lblUnitNo.TabIndex = 1;
            this.lblUnitNo.Text = "00";
            // 
            // txtUnitName
            // 
            this.txtUnitName.Location = new System.Drawing.Point(88, 5);
            this.txtUnitName.Name = "txtUnitName";
            this.txtUnitName.Size = new System.Drawing.Size(130, 19);
            this.txtUnitName.TabIndex = 2;
            this.txtUnitName.TextChanged += new System.EventHandler(this.Value_Changed);
            // 
            // chkTarget
            // 
            this.chkTarget.Location = new System.Drawing.Point(236, 8);
            this.chkTarget.Name = "chkTarget";
            this.chkTarget.Size = new System.Drawing.Size(15, 14);
            this.chkTarget.TabIndex = 3;
            this.chkTarget.CheckedChanged += new System.EventHandler(this.Value_Changed);
            // 
            // cmbMachineType
            // 
            this.cmbMachineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMachineType.FormattingEnabled = true;
            this.cmbMachineType.Location = new System.Drawing.Point(268, 5);
            this.cmbMachineType.Name = "cmbMachineType";
            this.cmbMachineType.Size = new System.Drawing.Size(110, 20);
            this.cmbMachineType.TabIndex = 4;
            this.cmbMachineType.SelectedIndexChanged += new System.EventHandler(this.Value_Changed);
            // 
            // cmbEtherUnit
            // 
            this.cmbEtherUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEtherUnit.FormattingEnabled = true;
            this.cmbEtherUnit.Location = new System.Drawing.Point(383, 5);
            this.cmbEtherUnit.Name = "cmbEtherUnit";
            this.cmbEtherUnit.Size = new System.Drawing.Size(75, 20);
            this.cmbEtherUnit.TabIndex = 5;
            this.cmbEtherUnit.SelectedIndexChanged += new System.EventHandler(this.Value_Changed);
            // 
            // pnlBack
            // 
            this.pnlBack.BackColor = System.Drawing.SystemColors.Menu;
            this.pnlBack.Controls.Add(this.chkDelete);
            this.pnlBack.Controls.Add(this.lblUnitNo);
            this.pnlBack.Controls.Add(this.txtUnitName);
            this.pnlBack.Controls.Add(this.chkTarget);
            this.pnlBack.Controls.Add(this.cmbMachineType);
            this.pnlBack.Controls.Add(this.cmbEtherUnit);
            this.pnlBack.Location = new System.Drawing.Point(1, 1);
            this.pnlBack.Name = "pnlBack";
            this.pnlBack.Size = new System.Drawing.Size(464, 29);
            this.pnlBack.TabIndex = 0;
            // 
            // KMUnitInfomation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.pnlBack);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "KMUnitInfomation";
            this.Size = new System.Drawing.Size(466, 31);
            this.pnlBack.ResumeLayout(false);
            this.pnlBack.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlBack;
        private System.Windows.Forms.CheckBox chkDelete;
        private System.Windows.Forms.Label lblUnitNo;
        private System.Windows.Forms.TextBox txtUnitName;
        private System.Windows.Forms.CheckBox chkTarget;
        private Omron.EasyKM.Library.Common.Controls.KMCombo cmbMachineType;
        private Omron.EasyKM.Library.Common.Controls.KMCombo cmbEtherUnit;
    }
}
