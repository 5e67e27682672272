namespace Omron.EasyKM.Library.Common.Controls
{
    partial class KMTotalTargetValue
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
            this.components = new System.ComponentModel.Container();
            this.pnlBack = new System.Windows.Forms.Panel();
            this.lblNo = new System.Windows.Forms.Label();
            this.lblUnitGroupName = new System.Windows.Forms.Label();
            this.txtRegularTarget = new System.Windows.Forms.TextBox();
            this.txtMinutesTarget = new System.Windows.Forms.TextBox();
            this.txtHourTarget = new System.Windows.Forms.TextBox();
            this.txtDayTarget = new System.Windows.Forms.TextBox();
            this.ttpError = new System.Windows.Forms.ToolTip(this.components);
            this.pnlBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNo
            // 
            this.lblNo.AutoSize = true;
            this.lblNo.Location = new System.Drawing.Point(12, 8);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(17, 12);
            this.lblNo.TabIndex = 0;
            this.lblNo.Text = "00";
            // 
            // lblUnitGroupName
            // 
            this.lblUnitGroupName.AutoEllipsis = true;
            this.lblUnitGroupName.Location = new System.Drawing.Point(66, 6);
            this.lblUnitGroupName.Name = "lblUnitGroupName";
            this.lblUnitGroupName.Size = new System.Drawing.Size(108, 16);
            this.lblUnitGroupName.TabIndex = 1;
            // 
            // txtRegularTarget
            // 
            this.txtRegularTarget.Location = new System.Drawing.Point(177, 4);
            this.txtRegularTarget.MaxLength = 9;
            this.txtRegularTarget.Name = "txtRegularTarget";
            this.txtRegularTarget.Size = new System.Drawing.Size(62, 19);
            this.txtRegularTarget.TabIndex = 2;
            this.txtRegularTarget.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRegularTarget.TextChanged += new System.EventHandler(this.Value_Changed);
            // 
            // txtMinutesTarget
            // 
            this.txtMinutesTarget.Location = new System.Drawing.Point(248, 4);
            this.txtMinutesTarget.MaxLength = 9;
            this.txtMinutesTarget.Name = "txtMinutesTarget";
            this.txtMinutesTarget.Size = new System.Drawing.Size(62, 19);
            this.txtMinutesTarget.TabIndex = 3;
            this.txtMinutesTarget.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMinutesTarget.TextChanged += new System.EventHandler(this.Value_Changed);
            // 
            // txtHourTarget
            // 
            this.txtHourTarget.Location = new System.Drawing.Point(318, 4);
            this.txtHourTarget.MaxLength = 9;
            this.txtHourTarget.Name = "txtHourTarget";
            this.txtHourTarget.Size = new System.Drawing.Size(62, 19);
            this.txtHourTarget.TabIndex = 4;
            this.txtHourTarget.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtHourTarget.TextChanged += new System.EventHandler(this.Value_Changed);
            // 
            // txtDayTarget
            // 
            this.txtDayTarget.Location = new System.Drawing.Point(387, 4);
            this.txtDayTarget.MaxLength = 9;
            this.txtDayTarget.Name = "txtDayTarget";
            this.txtDayTarget.Size = new System.Drawing.Size(62, 19);
            this.txtDayTarget.TabIndex = 5;
            this.txtDayTarget.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDayTarget.TextChanged += new System.EventHandler(this.Value_Changed);
            // 
            // pnlBack
            // 
            this.pnlBack.BackColor = System.Drawing.SystemColors.Menu;
            this.pnlBack.Controls.Add(this.lblNo);
            this.pnlBack.Controls.Add(this.lblUnitGroupName);
            this.pnlBack.Controls.Add(this.txtRegularTarget);
            this.pnlBack.Controls.Add(this.txtMinutesTarget);
            this.pnlBack.Controls.Add(this.txtHourTarget);
            this.pnlBack.Controls.Add(this.txtDayTarget);
            this.pnlBack.Location = new System.Drawing.Point(1, 1);
            this.pnlBack.Name = "pnlBack";
            this.pnlBack.Size = new System.Drawing.Size(461, 27);
            this.pnlBack.TabIndex = 0;
            // 
            // KMTotalTargetValue
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.pnlBack);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "KMTotalTargetValue";
            this.Size = new System.Drawing.Size(463, 29);
            this.pnlBack.ResumeLayout(false);
            this.pnlBack.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlBack;
        private System.Windows.Forms.Label lblNo;
        private System.Windows.Forms.Label lblUnitGroupName;
        private System.Windows.Forms.TextBox txtRegularTarget;
        private System.Windows.Forms.TextBox txtMinutesTarget;
        private System.Windows.Forms.TextBox txtHourTarget;
        private System.Windows.Forms.TextBox txtDayTarget;
        private System.Windows.Forms.ToolTip ttpError;
    }
}
