namespace Omron.EasyKM.Forms
{
    partial class DataExportForm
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tctrlDataExport = new System.Windows.Forms.TabControl();
            this.tpgDataExport = new System.Windows.Forms.TabPage();
            this.lblUnitName = new System.Windows.Forms.Label();
            this.grpKM50CE = new System.Windows.Forms.GroupBox();
            this.cmbDataType = new System.Windows.Forms.ComboBox();
            this.lblDataType = new System.Windows.Forms.Label();
            this.lblExplanation = new System.Windows.Forms.Label();
            this.cmbUnitNo = new System.Windows.Forms.ComboBox();
            this.lblUnitNo = new System.Windows.Forms.Label();
            this.btnAbstract = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.tpgExportedDataGraph = new System.Windows.Forms.TabPage();
            this.pnlExportedDataGraph = new System.Windows.Forms.Panel();
            this.pnlExportedDataFooter = new System.Windows.Forms.Panel();
            this.btnGraphPrint = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnGraphCopy = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.pnlExportedDataSelect = new System.Windows.Forms.Panel();
            this.cmbExportedDataFileType = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.lblExportedDataFileType = new System.Windows.Forms.Label();
            this.txtExportedDataFile = new System.Windows.Forms.TextBox();
            this.btnViewExportedDataGraph = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnSelectExportedDataFile = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.lblExportedDataFile = new System.Windows.Forms.Label();
            this.fbdExtractPath = new System.Windows.Forms.FolderBrowserDialog();
            this.ttipDataExport = new System.Windows.Forms.ToolTip(this.components);
            this.tctrlDataExport.SuspendLayout();
            this.tpgDataExport.SuspendLayout();
            this.grpKM50CE.SuspendLayout();
            this.tpgExportedDataGraph.SuspendLayout();
            this.pnlExportedDataFooter.SuspendLayout();
            this.pnlExportedDataSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // tctrlDataExport
            // 
            this.tctrlDataExport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tctrlDataExport.Controls.Add(this.tpgDataExport);
            this.tctrlDataExport.Controls.Add(this.tpgExportedDataGraph);
            this.tctrlDataExport.Location = new System.Drawing.Point(12, 12);
            this.tctrlDataExport.Multiline = true;
            this.tctrlDataExport.Name = "tctrlDataExport";
            this.tctrlDataExport.SelectedIndex = 0;
            this.tctrlDataExport.ShowToolTips = true;
            this.tctrlDataExport.Size = new System.Drawing.Size(990, 592);
            this.tctrlDataExport.TabIndex = 0;
            this.tctrlDataExport.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tctrlDataExport_Selecting);
            // 
            // tpgDataExport
            // 
            this.tpgDataExport.BackColor = System.Drawing.Color.Transparent;
            this.tpgDataExport.Controls.Add(this.lblUnitName);
            this.tpgDataExport.Controls.Add(this.grpKM50CE);
            this.tpgDataExport.Controls.Add(this.lblExplanation);
            this.tpgDataExport.Controls.Add(this.cmbUnitNo);
            this.tpgDataExport.Controls.Add(this.lblUnitNo);
            this.tpgDataExport.Controls.Add(this.btnAbstract);
            this.tpgDataExport.Location = new System.Drawing.Point(4, 22);
            this.tpgDataExport.Name = "tpgDataExport";
            this.tpgDataExport.Padding = new System.Windows.Forms.Padding(3);
            this.tpgDataExport.Size = new System.Drawing.Size(982, 566);
            this.tpgDataExport.TabIndex = 1;
            this.tpgDataExport.UseVisualStyleBackColor = true;
            // 
            // lblUnitName
            // 
            this.lblUnitName.AutoSize = true;
            this.lblUnitName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitName.Location = new System.Drawing.Point(141, 18);
            this.lblUnitName.Name = "lblUnitName";
            this.lblUnitName.Size = new System.Drawing.Size(0, 12);
            this.lblUnitName.TabIndex = 2;
            // 
            // grpKM50CE
            // 
            this.grpKM50CE.Controls.Add(this.cmbDataType);
            this.grpKM50CE.Controls.Add(this.lblDataType);
            this.grpKM50CE.Enabled = false;
            this.grpKM50CE.Location = new System.Drawing.Point(15, 63);
            this.grpKM50CE.Name = "grpKM50CE";
            this.grpKM50CE.Size = new System.Drawing.Size(444, 83);
            this.grpKM50CE.TabIndex = 4;
            this.grpKM50CE.TabStop = false;
            // 
            // cmbDataType
            // 
            this.cmbDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDataType.FormattingEnabled = true;
            this.cmbDataType.Items.AddRange(new object[] {
            "5分毎データ",
            "1時間毎データ",
            "1日毎データ",
            "1ヶ月毎データ",
            "計測最大値・最小値",
            "警報履歴",
            "全データ出力"});
            this.cmbDataType.Location = new System.Drawing.Point(64, 39);
            this.cmbDataType.Name = "cmbDataType";
            this.cmbDataType.Size = new System.Drawing.Size(203, 20);
            this.cmbDataType.TabIndex = 1;
            // 
            // lblDataType
            // 
            this.lblDataType.AutoSize = true;
            this.lblDataType.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDataType.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDataType.Location = new System.Drawing.Point(62, 18);
            this.lblDataType.Name = "lblDataType";
            this.lblDataType.Size = new System.Drawing.Size(0, 12);
            this.lblDataType.TabIndex = 0;
            // 
            // lblExplanation
            // 
            this.lblExplanation.AutoSize = true;
            this.lblExplanation.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblExplanation.ForeColor = System.Drawing.Color.Red;
            this.lblExplanation.Location = new System.Drawing.Point(13, 44);
            this.lblExplanation.Name = "lblExplanation";
            this.lblExplanation.Size = new System.Drawing.Size(0, 12);
            this.lblExplanation.TabIndex = 3;
            // 
            // cmbUnitNo
            // 
            this.cmbUnitNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnitNo.FormattingEnabled = true;
            this.cmbUnitNo.Items.AddRange(new object[] {
            "01",
            "02",
            "03"});
            this.cmbUnitNo.Location = new System.Drawing.Point(78, 15);
            this.cmbUnitNo.Name = "cmbUnitNo";
            this.cmbUnitNo.Size = new System.Drawing.Size(57, 20);
            this.cmbUnitNo.TabIndex = 1;
            this.cmbUnitNo.SelectedIndexChanged += new System.EventHandler(this.cmbUnitNo_SelectedIndexChanged);
            // 
            // lblUnitNo
            // 
            this.lblUnitNo.AutoSize = true;
            this.lblUnitNo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitNo.Location = new System.Drawing.Point(13, 18);
            this.lblUnitNo.Name = "lblUnitNo";
            this.lblUnitNo.Size = new System.Drawing.Size(0, 12);
            this.lblUnitNo.TabIndex = 0;
            // 
            // btnAbstract
            // 
            this.btnAbstract.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbstract.Enabled = false;
            this.btnAbstract.Location = new System.Drawing.Point(840, 517);
            this.btnAbstract.Name = "btnAbstract";
            this.btnAbstract.Size = new System.Drawing.Size(130, 23);
            this.btnAbstract.TabIndex = 5;
            this.btnAbstract.UseVisualStyleBackColor = true;
            this.btnAbstract.Click += new System.EventHandler(this.btnAbstract_Click);
            // 
            // tpgExportedDataGraph
            // 
            this.tpgExportedDataGraph.Controls.Add(this.pnlExportedDataGraph);
            this.tpgExportedDataGraph.Controls.Add(this.pnlExportedDataFooter);
            this.tpgExportedDataGraph.Controls.Add(this.pnlExportedDataSelect);
            this.tpgExportedDataGraph.Location = new System.Drawing.Point(4, 22);
            this.tpgExportedDataGraph.Name = "tpgExportedDataGraph";
            this.tpgExportedDataGraph.Padding = new System.Windows.Forms.Padding(8);
            this.tpgExportedDataGraph.Size = new System.Drawing.Size(982, 566);
            this.tpgExportedDataGraph.TabIndex = 2;
            this.tpgExportedDataGraph.Tag = "IDG30001";
            this.tpgExportedDataGraph.Text = "本体メモリグラフ表示";
            this.tpgExportedDataGraph.UseVisualStyleBackColor = true;
            this.tpgExportedDataGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.tpgExportedDataGraph_Paint);
            // 
            // pnlExportedDataGraph
            // 
            this.pnlExportedDataGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlExportedDataGraph.Location = new System.Drawing.Point(8, 60);
            this.pnlExportedDataGraph.Name = "pnlExportedDataGraph";
            this.pnlExportedDataGraph.Size = new System.Drawing.Size(966, 467);
            this.pnlExportedDataGraph.TabIndex = 1;
            // 
            // pnlExportedDataFooter
            // 
            this.pnlExportedDataFooter.Controls.Add(this.btnGraphPrint);
            this.pnlExportedDataFooter.Controls.Add(this.btnGraphCopy);
            this.pnlExportedDataFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlExportedDataFooter.Location = new System.Drawing.Point(8, 527);
            this.pnlExportedDataFooter.Name = "pnlExportedDataFooter";
            this.pnlExportedDataFooter.Size = new System.Drawing.Size(966, 31);
            this.pnlExportedDataFooter.TabIndex = 2;
            // 
            // btnGraphPrint
            // 
            this.btnGraphPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGraphPrint.Location = new System.Drawing.Point(832, 8);
            this.btnGraphPrint.Name = "btnGraphPrint";
            this.btnGraphPrint.Size = new System.Drawing.Size(130, 23);
            this.btnGraphPrint.TabIndex = 1;
            this.btnGraphPrint.Tag = "IDG30007";
            this.btnGraphPrint.Text = "印刷";
            this.btnGraphPrint.UseVisualStyleBackColor = true;
            this.btnGraphPrint.Click += new System.EventHandler(this.btnGraphPrint_Click);
            // 
            // btnGraphCopy
            // 
            this.btnGraphCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGraphCopy.Location = new System.Drawing.Point(688, 8);
            this.btnGraphCopy.Name = "btnGraphCopy";
            this.btnGraphCopy.Size = new System.Drawing.Size(130, 23);
            this.btnGraphCopy.TabIndex = 0;
            this.btnGraphCopy.Tag = "IDG30006";
            this.btnGraphCopy.Text = "画面コピー";
            this.btnGraphCopy.UseVisualStyleBackColor = true;
            this.btnGraphCopy.Click += new System.EventHandler(this.btnGraphCopy_Click);
            // 
            // pnlExportedDataSelect
            // 
            this.pnlExportedDataSelect.Controls.Add(this.cmbExportedDataFileType);
            this.pnlExportedDataSelect.Controls.Add(this.lblExportedDataFileType);
            this.pnlExportedDataSelect.Controls.Add(this.txtExportedDataFile);
            this.pnlExportedDataSelect.Controls.Add(this.btnViewExportedDataGraph);
            this.pnlExportedDataSelect.Controls.Add(this.btnSelectExportedDataFile);
            this.pnlExportedDataSelect.Controls.Add(this.lblExportedDataFile);
            this.pnlExportedDataSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlExportedDataSelect.Location = new System.Drawing.Point(8, 8);
            this.pnlExportedDataSelect.Name = "pnlExportedDataSelect";
            this.pnlExportedDataSelect.Size = new System.Drawing.Size(966, 52);
            this.pnlExportedDataSelect.TabIndex = 0;
            this.pnlExportedDataSelect.Paint += new System.Windows.Forms.PaintEventHandler(this.pnkExportedDataSelect_Paint);
            // 
            // cmbExportedDataFileType
            // 
            this.cmbExportedDataFileType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbExportedDataFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbExportedDataFileType.FormattingEnabled = true;
            this.cmbExportedDataFileType.KMSelectedValue = null;
            this.cmbExportedDataFileType.Location = new System.Drawing.Point(160, 26);
            this.cmbExportedDataFileType.Name = "cmbExportedDataFileType";
            this.cmbExportedDataFileType.Size = new System.Drawing.Size(259, 20);
            this.cmbExportedDataFileType.TabIndex = 4;
            this.cmbExportedDataFileType.Tag = "IDG30008";
            this.cmbExportedDataFileType.SelectedIndexChanged += new System.EventHandler(this.cmbExportedDataFileType_SelectedIndexChanged);
            // 
            // lblExportedDataFileType
            // 
            this.lblExportedDataFileType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExportedDataFileType.Location = new System.Drawing.Point(0, 29);
            this.lblExportedDataFileType.Name = "lblExportedDataFileType";
            this.lblExportedDataFileType.Size = new System.Drawing.Size(152, 12);
            this.lblExportedDataFileType.TabIndex = 3;
            this.lblExportedDataFileType.Tag = "IDG30003";
            this.lblExportedDataFileType.Text = "ファイル種別";
            this.lblExportedDataFileType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtExportedDataFile
            // 
            this.txtExportedDataFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtExportedDataFile.Location = new System.Drawing.Point(160, 2);
            this.txtExportedDataFile.Name = "txtExportedDataFile";
            this.txtExportedDataFile.Size = new System.Drawing.Size(397, 19);
            this.txtExportedDataFile.TabIndex = 1;
            this.txtExportedDataFile.TextChanged += new System.EventHandler(this.txtExportedDataFile_TextChanged);
            // 
            // btnViewExportedDataGraph
            // 
            this.btnViewExportedDataGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewExportedDataGraph.Location = new System.Drawing.Point(427, 24);
            this.btnViewExportedDataGraph.Name = "btnViewExportedDataGraph";
            this.btnViewExportedDataGraph.Size = new System.Drawing.Size(130, 23);
            this.btnViewExportedDataGraph.TabIndex = 5;
            this.btnViewExportedDataGraph.Tag = "IDG30005";
            this.btnViewExportedDataGraph.Text = "グラフ表示";
            this.btnViewExportedDataGraph.UseVisualStyleBackColor = true;
            this.btnViewExportedDataGraph.Click += new System.EventHandler(this.btnViewExportedDataGraph_Click);
            // 
            // btnSelectExportedDataFile
            // 
            this.btnSelectExportedDataFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectExportedDataFile.Location = new System.Drawing.Point(560, 0);
            this.btnSelectExportedDataFile.Name = "btnSelectExportedDataFile";
            this.btnSelectExportedDataFile.Size = new System.Drawing.Size(96, 23);
            this.btnSelectExportedDataFile.TabIndex = 2;
            this.btnSelectExportedDataFile.Tag = "IDG30004";
            this.btnSelectExportedDataFile.Text = "参照";
            this.btnSelectExportedDataFile.UseVisualStyleBackColor = true;
            this.btnSelectExportedDataFile.Click += new System.EventHandler(this.btnSelectExportedDataFile_Click);
            // 
            // lblExportedDataFile
            // 
            this.lblExportedDataFile.Location = new System.Drawing.Point(0, 5);
            this.lblExportedDataFile.Name = "lblExportedDataFile";
            this.lblExportedDataFile.Size = new System.Drawing.Size(152, 12);
            this.lblExportedDataFile.TabIndex = 0;
            this.lblExportedDataFile.Tag = "IDG30002";
            this.lblExportedDataFile.Text = "本体メモリ抽出データファイル";
            this.lblExportedDataFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fbdExtractPath
            // 
            this.fbdExtractPath.Description = "データ抽出";
            // 
            // DataExportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1012, 616);
            this.Controls.Add(this.tctrlDataExport);
            this.Name = "DataExportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Tag = "IDA10036";
            this.Text = "DataExportForm";
            this.Load += new System.EventHandler(this.DataExportForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DataExportForm_FormClosed);
            this.tctrlDataExport.ResumeLayout(false);
            this.tpgDataExport.ResumeLayout(false);
            this.tpgDataExport.PerformLayout();
            this.grpKM50CE.ResumeLayout(false);
            this.grpKM50CE.PerformLayout();
            this.tpgExportedDataGraph.ResumeLayout(false);
            this.pnlExportedDataFooter.ResumeLayout(false);
            this.pnlExportedDataSelect.ResumeLayout(false);
            this.pnlExportedDataSelect.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tctrlDataExport;
        private System.Windows.Forms.TabPage tpgDataExport;
        private System.Windows.Forms.Label lblUnitName;
        private System.Windows.Forms.GroupBox grpKM50CE;
        private System.Windows.Forms.ComboBox cmbDataType;
        private System.Windows.Forms.Label lblDataType;
        private System.Windows.Forms.Label lblExplanation;
        private System.Windows.Forms.ComboBox cmbUnitNo;
        private System.Windows.Forms.Label lblUnitNo;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnAbstract;
        private System.Windows.Forms.FolderBrowserDialog fbdExtractPath;
        private System.Windows.Forms.ToolTip ttipDataExport;
        private System.Windows.Forms.TabPage tpgExportedDataGraph;
        private System.Windows.Forms.Panel pnlExportedDataGraph;
        private System.Windows.Forms.Panel pnlExportedDataSelect;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnViewExportedDataGraph;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnSelectExportedDataFile;
        private System.Windows.Forms.Label lblExportedDataFile;
        private System.Windows.Forms.TextBox txtExportedDataFile;
        private System.Windows.Forms.Panel pnlExportedDataFooter;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnGraphPrint;
        private Omron.EasyKM.Library.Common.Controls.KMButton btnGraphCopy;
        private Omron.EasyKM.Library.Common.Controls.KMCombo cmbExportedDataFileType;
        private System.Windows.Forms.Label lblExportedDataFileType;
    }
}
