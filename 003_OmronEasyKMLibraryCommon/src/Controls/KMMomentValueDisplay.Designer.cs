namespace Omron.EasyKM.Library.Common.Controls
{
    partial class KMMomentValueDisplay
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
            this.lblName = new System.Windows.Forms.Label();
            this.lblTerminalName = new System.Windows.Forms.Label();
            this.lblMomentValue = new System.Windows.Forms.Label();
            this.lblTarget = new System.Windows.Forms.Label();
            this.pnlBack = new System.Windows.Forms.Panel();
            this.ttipMomentValue = new System.Windows.Forms.ToolTip(this.components);
            this.pnlBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoEllipsis = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblName.ForeColor = System.Drawing.Color.Black;
            this.lblName.Location = new System.Drawing.Point(4, 2);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(224, 16);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "01:WWWWWWWWWWWWWWWWWWWW";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTerminalName
            // 
            this.lblTerminalName.AutoEllipsis = true;
            this.lblTerminalName.BackColor = System.Drawing.Color.Transparent;
            this.lblTerminalName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTerminalName.ForeColor = System.Drawing.Color.Black;
            this.lblTerminalName.Location = new System.Drawing.Point(4, 18);
            this.lblTerminalName.Name = "lblTerminalName";
            this.lblTerminalName.Size = new System.Drawing.Size(224, 16);
            this.lblTerminalName.TabIndex = 1;
            this.lblTerminalName.Text = "01:WWWWWWWWWWWWWWWWWWWW";
            this.lblTerminalName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTerminalName.Visible = false;
            // 
            // lblMomentValue
            // 
            this.lblMomentValue.AutoEllipsis = true;
            this.lblMomentValue.BackColor = System.Drawing.Color.Transparent;
            this.lblMomentValue.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblMomentValue.ForeColor = System.Drawing.Color.Black;
            this.lblMomentValue.Location = new System.Drawing.Point(4, 34);
            this.lblMomentValue.Name = "lblMomentValue";
            this.lblMomentValue.Size = new System.Drawing.Size(224, 26);
            this.lblMomentValue.TabIndex = 2;
            this.lblMomentValue.Text = "0";
            this.lblMomentValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTarget
            // 
            this.lblTarget.AutoEllipsis = true;
            this.lblTarget.BackColor = System.Drawing.Color.Transparent;
            this.lblTarget.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTarget.ForeColor = System.Drawing.Color.Black;
            this.lblTarget.Location = new System.Drawing.Point(4, 60);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new System.Drawing.Size(224, 16);
            this.lblTarget.TabIndex = 3;
            this.lblTarget.Text = "0";
            this.lblTarget.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblTarget.Visible = false;
            // 
            // pnlBack
            // 
            this.pnlBack.BackColor = System.Drawing.SystemColors.Menu;
            this.pnlBack.Controls.Add(this.lblName);
            this.pnlBack.Controls.Add(this.lblTerminalName);
            this.pnlBack.Controls.Add(this.lblMomentValue);
            this.pnlBack.Controls.Add(this.lblTarget);
            this.pnlBack.Location = new System.Drawing.Point(1, 1);
            this.pnlBack.Name = "pnlBack";
            this.pnlBack.Size = new System.Drawing.Size(232, 78);
            this.pnlBack.TabIndex = 0;
            // 
            // ttipMomentValue
            // 
            this.ttipMomentValue.OwnerDraw = true;
            this.ttipMomentValue.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.ttipMomentValue_Draw);
            this.ttipMomentValue.Popup += new System.Windows.Forms.PopupEventHandler(this.ttipMomentValue_Popup);
            // 
            // KMMomentValueDisplay
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.Controls.Add(this.pnlBack);
            this.Margin = new System.Windows.Forms.Padding(3);
            this.Name = "KMMomentValueDisplay";
            this.Size = new System.Drawing.Size(234, 80);
            this.pnlBack.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblTerminalName;
        private System.Windows.Forms.Label lblMomentValue;
        private System.Windows.Forms.Label lblTarget;
        private System.Windows.Forms.Panel pnlBack;
        private System.Windows.Forms.ToolTip ttipMomentValue;
    }
}
