namespace Omron.EasyKM.Library.Common.Controls
{
    partial class KMGroupInfomation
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
            this.lblGroupNo = new System.Windows.Forms.Label();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.pnlBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkDelete
            // 
            this.chkDelete.Location = new System.Drawing.Point(16, 6);
            this.chkDelete.Name = "chkDelete";
            this.chkDelete.Size = new System.Drawing.Size(15, 14);
            this.chkDelete.TabIndex = 0;
            this.chkDelete.CheckedChanged += new System.EventHandler(this.Value_Changed);
            // 
            // lblGroupNo
            // 
            this.lblGroupNo.AutoSize = true;
            this.lblGroupNo.Location = new System.Drawing.Point(53, 7);
            this.lblGroupNo.Name = "lblGroupNo";
            this.lblGroupNo.Size = new System.Drawing.Size(17, 12);
            this.lblGroupNo.TabIndex = 1;
            this.lblGroupNo.Text = "00";
            // 
            // txtGroupName
            // 
            this.txtGroupName.Location = new System.Drawing.Point(90, 3);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.Size = new System.Drawing.Size(160, 19);
            this.txtGroupName.TabIndex = 2;
            this.txtGroupName.TextChanged += new System.EventHandler(this.txtGroupName_TextChanged);
            this.txtGroupName.Enter += new System.EventHandler(this.txtGroupName_Enter);
            // 
            // pnlBack
            // 
            this.pnlBack.BackColor = System.Drawing.SystemColors.Menu;
            this.pnlBack.Controls.Add(this.chkDelete);
            this.pnlBack.Controls.Add(this.lblGroupNo);
            this.pnlBack.Controls.Add(this.txtGroupName);
            this.pnlBack.Location = new System.Drawing.Point(1, 1);
            this.pnlBack.Name = "pnlBack";
            this.pnlBack.Size = new System.Drawing.Size(255, 26);
            this.pnlBack.TabIndex = 0;
            // 
            // KMGroupInfomation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.pnlBack);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "KMGroupInfomation";
            this.Size = new System.Drawing.Size(257, 28);
            this.pnlBack.ResumeLayout(false);
            this.pnlBack.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlBack;
        private System.Windows.Forms.CheckBox chkDelete;
        private System.Windows.Forms.Label lblGroupNo;
        private System.Windows.Forms.TextBox txtGroupName;
    }
}
