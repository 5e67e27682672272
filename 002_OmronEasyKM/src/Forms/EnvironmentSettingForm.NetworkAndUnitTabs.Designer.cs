namespace Omron.EasyKM.Forms
{
    public partial class EnvironmentSettingForm : Omron.EasyKM.Library.Common.Forms.KMFormBase
    {
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponentPart2()
        {
            // 
            // kmePartner_12
            // 
            this.kmePartner_12.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_12.TabIndex = 11;
            // 
            // kmePartner_11
            // 
            this.kmePartner_11.BeforeEtherName = null;
            this.kmePartner_11.BeforeIPAddress = null;
            this.kmePartner_11.BeforePortNo = null;
            this.kmePartner_11.EtherName = "";
            this.kmePartner_11.EtherNo = 11;
            this.kmePartner_11.IPOctet1 = "";
            this.kmePartner_11.IPOctet2 = "";
            this.kmePartner_11.IPOctet3 = "";
            this.kmePartner_11.IPOctet4 = "";
            this.kmePartner_11.Location = new System.Drawing.Point(1, 280);
            this.kmePartner_11.Name = "kmePartner_11";
            this.kmePartner_11.PortNo = "";
            this.kmePartner_11.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_11.TabIndex = 10;
            // 
            // kmePartner_10
            // 
            this.kmePartner_10.BeforeEtherName = null;
            this.kmePartner_10.BeforeIPAddress = null;
            this.kmePartner_10.BeforePortNo = null;
            this.kmePartner_10.EtherName = "";
            this.kmePartner_10.EtherNo = 10;
            this.kmePartner_10.IPOctet1 = "";
            this.kmePartner_10.IPOctet2 = "";
            this.kmePartner_10.IPOctet3 = "";
            this.kmePartner_10.IPOctet4 = "";
            this.kmePartner_10.Location = new System.Drawing.Point(1, 252);
            this.kmePartner_10.Name = "kmePartner_10";
            this.kmePartner_10.PortNo = "";
            this.kmePartner_10.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_10.TabIndex = 9;
            // 
            // kmePartner_09
            // 
            this.kmePartner_09.BeforeEtherName = null;
            this.kmePartner_09.BeforeIPAddress = null;
            this.kmePartner_09.BeforePortNo = null;
            this.kmePartner_09.EtherName = "";
            this.kmePartner_09.EtherNo = 9;
            this.kmePartner_09.IPOctet1 = "";
            this.kmePartner_09.IPOctet2 = "";
            this.kmePartner_09.IPOctet3 = "";
            this.kmePartner_09.IPOctet4 = "";
            this.kmePartner_09.Location = new System.Drawing.Point(1, 224);
            this.kmePartner_09.Name = "kmePartner_09";
            this.kmePartner_09.PortNo = "";
            this.kmePartner_09.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_09.TabIndex = 8;
            // 
            // kmePartner_08
            // 
            this.kmePartner_08.BeforeEtherName = null;
            this.kmePartner_08.BeforeIPAddress = null;
            this.kmePartner_08.BeforePortNo = null;
            this.kmePartner_08.EtherName = "";
            this.kmePartner_08.EtherNo = 8;
            this.kmePartner_08.IPOctet1 = "";
            this.kmePartner_08.IPOctet2 = "";
            this.kmePartner_08.IPOctet3 = "";
            this.kmePartner_08.IPOctet4 = "";
            this.kmePartner_08.Location = new System.Drawing.Point(1, 197);
            this.kmePartner_08.Name = "kmePartner_08";
            this.kmePartner_08.PortNo = "";
            this.kmePartner_08.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_08.TabIndex = 7;
            // 
            // kmePartner_07
            // 
            this.kmePartner_07.BeforeEtherName = null;
            this.kmePartner_07.BeforeIPAddress = null;
            this.kmePartner_07.BeforePortNo = null;
            this.kmePartner_07.EtherName = "";
            this.kmePartner_07.EtherNo = 7;
            this.kmePartner_07.IPOctet1 = "";
            this.kmePartner_07.IPOctet2 = "";
            this.kmePartner_07.IPOctet3 = "";
            this.kmePartner_07.IPOctet4 = "";
            this.kmePartner_07.Location = new System.Drawing.Point(1, 169);
            this.kmePartner_07.Name = "kmePartner_07";
            this.kmePartner_07.PortNo = "";
            this.kmePartner_07.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.kmePartner_07.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_07.TabIndex = 6;
            // 
            // kmePartner_06
            // 
            this.kmePartner_06.BeforeEtherName = null;
            this.kmePartner_06.BeforeIPAddress = null;
            this.kmePartner_06.BeforePortNo = null;
            this.kmePartner_06.EtherName = "";
            this.kmePartner_06.EtherNo = 6;
            this.kmePartner_06.IPOctet1 = "";
            this.kmePartner_06.IPOctet2 = "";
            this.kmePartner_06.IPOctet3 = "";
            this.kmePartner_06.IPOctet4 = "";
            this.kmePartner_06.Location = new System.Drawing.Point(1, 141);
            this.kmePartner_06.Name = "kmePartner_06";
            this.kmePartner_06.PortNo = "";
            this.kmePartner_06.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.kmePartner_06.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_06.TabIndex = 5;
            // 
            // kmePartner_05
            // 
            this.kmePartner_05.BeforeEtherName = null;
            this.kmePartner_05.BeforeIPAddress = null;
            this.kmePartner_05.BeforePortNo = null;
            this.kmePartner_05.EtherName = "";
            this.kmePartner_05.EtherNo = 5;
            this.kmePartner_05.IPOctet1 = "";
            this.kmePartner_05.IPOctet2 = "";
            this.kmePartner_05.IPOctet3 = "";
            this.kmePartner_05.IPOctet4 = "";
            this.kmePartner_05.Location = new System.Drawing.Point(1, 113);
            this.kmePartner_05.Name = "kmePartner_05";
            this.kmePartner_05.PortNo = "";
            this.kmePartner_05.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.kmePartner_05.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_05.TabIndex = 4;
            // 
            // kmePartner_04
            // 
            this.kmePartner_04.BeforeEtherName = null;
            this.kmePartner_04.BeforeIPAddress = null;
            this.kmePartner_04.BeforePortNo = null;
            this.kmePartner_04.EtherName = "";
            this.kmePartner_04.EtherNo = 4;
            this.kmePartner_04.IPOctet1 = "";
            this.kmePartner_04.IPOctet2 = "";
            this.kmePartner_04.IPOctet3 = "";
            this.kmePartner_04.IPOctet4 = "";
            this.kmePartner_04.Location = new System.Drawing.Point(1, 85);
            this.kmePartner_04.Name = "kmePartner_04";
            this.kmePartner_04.PortNo = "";
            this.kmePartner_04.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.kmePartner_04.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_04.TabIndex = 3;
            // 
            // kmePartner_03
            // 
            this.kmePartner_03.BeforeEtherName = null;
            this.kmePartner_03.BeforeIPAddress = null;
            this.kmePartner_03.BeforePortNo = null;
            this.kmePartner_03.EtherName = "";
            this.kmePartner_03.EtherNo = 3;
            this.kmePartner_03.IPOctet1 = "";
            this.kmePartner_03.IPOctet2 = "";
            this.kmePartner_03.IPOctet3 = "";
            this.kmePartner_03.IPOctet4 = "";
            this.kmePartner_03.Location = new System.Drawing.Point(1, 57);
            this.kmePartner_03.Name = "kmePartner_03";
            this.kmePartner_03.PortNo = "";
            this.kmePartner_03.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.kmePartner_03.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_03.TabIndex = 2;
            // 
            // kmePartner_02
            // 
            this.kmePartner_02.BeforeEtherName = null;
            this.kmePartner_02.BeforeIPAddress = null;
            this.kmePartner_02.BeforePortNo = null;
            this.kmePartner_02.EtherName = "";
            this.kmePartner_02.EtherNo = 2;
            this.kmePartner_02.IPOctet1 = "";
            this.kmePartner_02.IPOctet2 = "";
            this.kmePartner_02.IPOctet3 = "";
            this.kmePartner_02.IPOctet4 = "";
            this.kmePartner_02.Location = new System.Drawing.Point(1, 29);
            this.kmePartner_02.Name = "kmePartner_02";
            this.kmePartner_02.PortNo = "";
            this.kmePartner_02.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.kmePartner_02.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_02.TabIndex = 1;
            // 
            // kmePartner_01
            // 
            this.kmePartner_01.BeforeEtherName = null;
            this.kmePartner_01.BeforeIPAddress = null;
            this.kmePartner_01.BeforePortNo = null;
            this.kmePartner_01.EtherName = "";
            this.kmePartner_01.EtherNo = 1;
            this.kmePartner_01.IPOctet1 = "";
            this.kmePartner_01.IPOctet2 = "";
            this.kmePartner_01.IPOctet3 = "";
            this.kmePartner_01.IPOctet4 = "";
            this.kmePartner_01.Location = new System.Drawing.Point(1, 1);
            this.kmePartner_01.Name = "kmePartner_01";
            this.kmePartner_01.PortNo = "";
            this.kmePartner_01.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_01.TabIndex = 0;
            // 
            // lblEthernetName
            // 
            this.lblEthernetName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblEthernetName.Location = new System.Drawing.Point(64, 22);
            this.lblEthernetName.Name = "lblEthernetName";
            this.lblEthernetName.Size = new System.Drawing.Size(171, 12);
            this.lblEthernetName.TabIndex = 1;
            this.lblEthernetName.Tag = "IDB10017";
            this.lblEthernetName.Text = "Etherユニット名称";
            // 
            // lblPartnerNo
            // 
            this.lblPartnerNo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPartnerNo.Location = new System.Drawing.Point(27, 22);
            this.lblPartnerNo.Name = "lblPartnerNo";
            this.lblPartnerNo.Size = new System.Drawing.Size(31, 12);
            this.lblPartnerNo.TabIndex = 0;
            this.lblPartnerNo.Tag = "IDB10026";
            this.lblPartnerNo.Text = "No.";
            // 
            // lblPartnerPortNo
            // 
            this.lblPartnerPortNo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPartnerPortNo.Location = new System.Drawing.Point(459, 22);
            this.lblPartnerPortNo.Name = "lblPartnerPortNo";
            this.lblPartnerPortNo.Size = new System.Drawing.Size(103, 12);
            this.lblPartnerPortNo.TabIndex = 3;
            this.lblPartnerPortNo.Tag = "IDB10019";
            this.lblPartnerPortNo.Text = "ポートNo.";
            // 
            // lblPartnerIP
            // 
            this.lblPartnerIP.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPartnerIP.Location = new System.Drawing.Point(241, 22);
            this.lblPartnerIP.Name = "lblPartnerIP";
            this.lblPartnerIP.Size = new System.Drawing.Size(212, 12);
            this.lblPartnerIP.TabIndex = 2;
            this.lblPartnerIP.Tag = "IDB10018";
            this.lblPartnerIP.Text = "IPアドレス";
            // 
            // grpPCSide
            // 
            this.grpPCSide.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left);
            this.grpPCSide.Controls.Add(this.cmbPCSideIP);
            this.grpPCSide.Controls.Add(this.txtPCSidePortNo);
            this.grpPCSide.Controls.Add(this.lblPCSidePortNo);
            this.grpPCSide.Controls.Add(this.lblPCSideIP);
            this.grpPCSide.Location = new System.Drawing.Point(10, 18);
            this.grpPCSide.Name = "grpPCSide";
            this.grpPCSide.Size = new System.Drawing.Size(307, 240);
            this.grpPCSide.TabIndex = 0;
            this.grpPCSide.TabStop = false;
            this.grpPCSide.Tag = "IDB10013";
            this.grpPCSide.Text = "PC側";
            // 
            // cmbPCSideIP
            // 
            this.cmbPCSideIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPCSideIP.FormattingEnabled = true;
            this.cmbPCSideIP.Items.AddRange(new object[] {
            "192.168.123.100",
            "192.168.123.105"});
            this.cmbPCSideIP.KMSelectedValue = null;
            this.cmbPCSideIP.Location = new System.Drawing.Point(82, 22);
            this.cmbPCSideIP.Name = "cmbPCSideIP";
            this.cmbPCSideIP.Size = new System.Drawing.Size(124, 20);
            this.cmbPCSideIP.TabIndex = 1;
            this.cmbPCSideIP.SelectedIndexChanged += new System.EventHandler(this.cmbPCSideIP_SelectedIndexChanged);
            // 
            // txtPCSidePortNo
            // 
            this.txtPCSidePortNo.Location = new System.Drawing.Point(82, 58);
            this.txtPCSidePortNo.MaxLength = 5;
            this.txtPCSidePortNo.Name = "txtPCSidePortNo";
            this.txtPCSidePortNo.Size = new System.Drawing.Size(59, 19);
            this.txtPCSidePortNo.TabIndex = 3;
            this.txtPCSidePortNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPCSidePortNo.Visible = false;
            // 
            // lblPCSidePortNo
            // 
            this.lblPCSidePortNo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPCSidePortNo.Location = new System.Drawing.Point(18, 61);
            this.lblPCSidePortNo.Name = "lblPCSidePortNo";
            this.lblPCSidePortNo.Size = new System.Drawing.Size(58, 12);
            this.lblPCSidePortNo.TabIndex = 2;
            this.lblPCSidePortNo.Tag = "IDB10015";
            this.lblPCSidePortNo.Text = "ポートNo.";
            this.lblPCSidePortNo.Visible = false;
            // 
            // lblPCSideIP
            // 
            this.lblPCSideIP.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPCSideIP.Location = new System.Drawing.Point(18, 25);
            this.lblPCSideIP.Name = "lblPCSideIP";
            this.lblPCSideIP.Size = new System.Drawing.Size(58, 12);
            this.lblPCSideIP.TabIndex = 0;
            this.lblPCSideIP.Tag = "IDB10014";
            this.lblPCSideIP.Text = "IPアドレス";
            // 
            // lblNetworkType
            // 
            this.lblNetworkType.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNetworkType.Location = new System.Drawing.Point(14, 25);
            this.lblNetworkType.Name = "lblNetworkType";
            this.lblNetworkType.Size = new System.Drawing.Size(83, 12);
            this.lblNetworkType.TabIndex = 0;
            this.lblNetworkType.Tag = "IDB10001";
            this.lblNetworkType.Text = "ネットワークタイプ";
            // 
            // cmbNetworkType
            // 
            this.cmbNetworkType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNetworkType.FormattingEnabled = true;
            this.cmbNetworkType.KMSelectedValue = null;
            this.cmbNetworkType.Location = new System.Drawing.Point(103, 22);
            this.cmbNetworkType.Name = "cmbNetworkType";
            this.cmbNetworkType.Size = new System.Drawing.Size(TIME_SLEEP, 20);
            this.cmbNetworkType.TabIndex = 1;
            this.cmbNetworkType.Tag = "IDB10027";
            this.cmbNetworkType.SelectedIndexChanged += new System.EventHandler(this.cmbNetworkType_SelectedIndexChanged);
            // 
            // grpRS232C
            // 
            this.grpRS232C.Controls.Add(this.grpMethod);
            this.grpRS232C.Controls.Add(this.grpPort);
            this.grpRS232C.Location = new System.Drawing.Point(11, 52);
            this.grpRS232C.Name = "grpRS232C";
            this.grpRS232C.Size = new System.Drawing.Size(642, 167);
            this.grpRS232C.TabIndex = 7;
            this.grpRS232C.TabStop = false;
            this.grpRS232C.Tag = "IDB10023";
            this.grpRS232C.Text = "RS232C";
            // 
            // grpMethod
            // 
            this.grpMethod.Controls.Add(this.lblBaudrate);
            this.grpMethod.Controls.Add(this.cmbBaudrate);
            this.grpMethod.Controls.Add(this.lblVerticalParity);
            this.grpMethod.Controls.Add(this.cmbDatabit);
            this.grpMethod.Controls.Add(this.cmbVerticalParity);
            this.grpMethod.Controls.Add(this.lblDatabit);
            this.grpMethod.Controls.Add(this.lblStopbit);
            this.grpMethod.Controls.Add(this.cmbStopbit);
            this.grpMethod.Location = new System.Drawing.Point(315, 18);
            this.grpMethod.Name = "grpMethod";
            this.grpMethod.Size = new System.Drawing.Size(281, 131);
            this.grpMethod.TabIndex = 1;
            this.grpMethod.TabStop = false;
            this.grpMethod.Tag = "IDB10008";
            this.grpMethod.Text = "通信仕様";
            // 
            // lblBaudrate
            // 
            this.lblBaudrate.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblBaudrate.Location = new System.Drawing.Point(21, 23);
            this.lblBaudrate.Name = "lblBaudrate";
            this.lblBaudrate.Size = new System.Drawing.Size(83, 12);
            this.lblBaudrate.TabIndex = 0;
            this.lblBaudrate.Tag = "IDB10009";
            this.lblBaudrate.Text = "ボーレート";
            // 
            // cmbBaudrate
            // 
            this.cmbBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudrate.FormattingEnabled = true;
            this.cmbBaudrate.KMSelectedValue = null;
            this.cmbBaudrate.Location = new System.Drawing.Point(110, 20);
            this.cmbBaudrate.Name = "cmbBaudrate";
            this.cmbBaudrate.Size = new System.Drawing.Size(TIME_SLEEP, 20);
            this.cmbBaudrate.TabIndex = 1;
            this.cmbBaudrate.Tag = "IDB10030";
            this.cmbBaudrate.SelectedIndexChanged += new System.EventHandler(this.cmbBaudrate_SelectedIndexChanged);
            // 
            // lblVerticalParity
            // 
            this.lblVerticalParity.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblVerticalParity.Location = new System.Drawing.Point(21, 101);
            this.lblVerticalParity.Name = "lblVerticalParity";
            this.lblVerticalParity.Size = new System.Drawing.Size(83, 12);
            this.lblVerticalParity.TabIndex = 6;
            this.lblVerticalParity.Tag = "IDB10012";
            this.lblVerticalParity.Text = "垂直パリティ";
            // 
            // cmbDatabit
            // 
            this.cmbDatabit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDatabit.FormattingEnabled = true;
            this.cmbDatabit.KMSelectedValue = null;
            this.cmbDatabit.Location = new System.Drawing.Point(110, 46);
            this.cmbDatabit.Name = "cmbDatabit";
            this.cmbDatabit.Size = new System.Drawing.Size(TIME_SLEEP, 20);
            this.cmbDatabit.TabIndex = 3;
            this.cmbDatabit.Tag = "IDB10031";
            this.cmbDatabit.SelectedIndexChanged += new System.EventHandler(this.cmbDatabit_SelectedIndexChanged);
            // 
            // cmbVerticalParity
            // 
            this.cmbVerticalParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVerticalParity.FormattingEnabled = true;
            this.cmbVerticalParity.KMSelectedValue = null;
            this.cmbVerticalParity.Location = new System.Drawing.Point(110, 98);
            this.cmbVerticalParity.Name = "cmbVerticalParity";
            this.cmbVerticalParity.Size = new System.Drawing.Size(TIME_SLEEP, 20);
            this.cmbVerticalParity.TabIndex = 7;
            this.cmbVerticalParity.Tag = "IDB10033";
            this.cmbVerticalParity.SelectedIndexChanged += new System.EventHandler(this.cmbVerticalParity_SelectedIndexChanged);
            // 
            // lblDatabit
            // 
            this.lblDatabit.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDatabit.Location = new System.Drawing.Point(21, 49);
            this.lblDatabit.Name = "lblDatabit";
            this.lblDatabit.Size = new System.Drawing.Size(83, 12);
            this.lblDatabit.TabIndex = 2;
            this.lblDatabit.Tag = "IDB10010";
            this.lblDatabit.Text = "データビット長";
            // 
            // lblStopbit
            // 
            this.lblStopbit.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblStopbit.Location = new System.Drawing.Point(21, 75);
            this.lblStopbit.Name = "lblStopbit";
            this.lblStopbit.Size = new System.Drawing.Size(83, 12);
            this.lblStopbit.TabIndex = 4;
            this.lblStopbit.Tag = "IDB10011";
            this.lblStopbit.Text = "ストップビット長";
            // 
            // cmbStopbit
            // 
            this.cmbStopbit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStopbit.FormattingEnabled = true;
            this.cmbStopbit.KMSelectedValue = null;
            this.cmbStopbit.Location = new System.Drawing.Point(110, 72);
            this.cmbStopbit.Name = "cmbStopbit";
            this.cmbStopbit.Size = new System.Drawing.Size(TIME_SLEEP, 20);
            this.cmbStopbit.TabIndex = 5;
            this.cmbStopbit.Tag = "IDB10032";
            this.cmbStopbit.SelectedIndexChanged += new System.EventHandler(this.cmbStopbit_SelectedIndexChanged);
            // 
            // grpPort
            // 
            this.grpPort.Controls.Add(this.lblPort);
            this.grpPort.Controls.Add(this.cmbPort);
            this.grpPort.Location = new System.Drawing.Point(10, 18);
            this.grpPort.Name = "grpPort";
            this.grpPort.Size = new System.Drawing.Size(281, 60);
            this.grpPort.TabIndex = 0;
            this.grpPort.TabStop = false;
            this.grpPort.Tag = "IDB10007";
            this.grpPort.Text = "通信ポート";
            // 
            // lblPort
            // 
            this.lblPort.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblPort.Location = new System.Drawing.Point(18, 26);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(83, 12);
            this.lblPort.TabIndex = 0;
            this.lblPort.Tag = "IDB10024";
            this.lblPort.Text = "ポート";
            // 
            // cmbPort
            // 
            this.cmbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPort.FormattingEnabled = true;
            this.cmbPort.Items.AddRange(new object[] {
            "COM1",
            "COM2"});
            this.cmbPort.KMSelectedValue = null;
            this.cmbPort.Location = new System.Drawing.Point(107, 23);
            this.cmbPort.Name = "cmbPort";
            this.cmbPort.Size = new System.Drawing.Size(TIME_SLEEP, 20);
            this.cmbPort.TabIndex = 1;
            this.cmbPort.SelectedIndexChanged += new System.EventHandler(this.cmbPort_SelectedIndexChanged);
            // 
            // tpgUnit
            // 
            this.tpgUnit.Controls.Add(this.lblSetMemoUnit);
            this.tpgUnit.Controls.Add(this.grpAllSetUnit);
            this.tpgUnit.Controls.Add(this.lblEtherUnitRight);
            this.tpgUnit.Controls.Add(this.lblEtherUnitLeft);
            this.tpgUnit.Controls.Add(this.lblDeleteRight);
            this.tpgUnit.Controls.Add(this.lblUnitKindRight);
            this.tpgUnit.Controls.Add(this.lblUnit);
            this.tpgUnit.Controls.Add(this.lblObjectRight);
            this.tpgUnit.Controls.Add(this.lblUnitRestValue);
            this.tpgUnit.Controls.Add(this.lblUnitNameRight);
            this.tpgUnit.Controls.Add(this.lblUnitRestString);
            this.tpgUnit.Controls.Add(this.lblUnitNoRight);
            this.tpgUnit.Controls.Add(this.lblDeleteLeft);
            this.tpgUnit.Controls.Add(this.lblUnitKindLeft);
            this.tpgUnit.Controls.Add(this.btnSetUnit);
            this.tpgUnit.Controls.Add(this.lblObjectLeft);
            this.tpgUnit.Controls.Add(this.lblUnitNameLeft);
            this.tpgUnit.Controls.Add(this.lblUnitNoLeft);
            this.tpgUnit.Controls.Add(this.pnlUnit);
            this.tpgUnit.Location = new System.Drawing.Point(4, 22);
            this.tpgUnit.Name = "tpgUnit";
            this.tpgUnit.Size = new System.Drawing.Size(980, 554);
            this.tpgUnit.TabIndex = 10;
            this.tpgUnit.Tag = "IDB20001";
            this.tpgUnit.Text = "ユニット";
            this.tpgUnit.UseVisualStyleBackColor = true;
            // 
            // lblSetMemoUnit
            // 
            this.lblSetMemoUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSetMemoUnit.Location = new System.Drawing.Point(199, 519);
            this.lblSetMemoUnit.Name = "lblSetMemoUnit";
            this.lblSetMemoUnit.Size = new System.Drawing.Size(633, 23);
            this.lblSetMemoUnit.TabIndex = 17;
            this.lblSetMemoUnit.Tag = "IDB20018";
            this.lblSetMemoUnit.Text = "説明";
            this.lblSetMemoUnit.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // grpAllSetUnit
            // 
            this.grpAllSetUnit.Controls.Add(this.lblUnitArea);
            this.grpAllSetUnit.Controls.Add(this.txtUnitAreaUnit);
            this.grpAllSetUnit.Controls.Add(this.btnAllSetUnit);
            this.grpAllSetUnit.Controls.Add(this.lblAllSetEtherUnit);
            this.grpAllSetUnit.Controls.Add(this.lblAllSetUnitKind);
            this.grpAllSetUnit.Controls.Add(this.lblAllSetObject);
            this.grpAllSetUnit.Controls.Add(this.lblAllSetUnitName);
            this.grpAllSetUnit.Controls.Add(this.txtAllSetUnitName);
            this.grpAllSetUnit.Controls.Add(this.cmbAllSetEtherUnit);
            this.grpAllSetUnit.Controls.Add(this.chkAllSetObject);
            this.grpAllSetUnit.Controls.Add(this.cmbAllSetUnitKind);
            this.grpAllSetUnit.Location = new System.Drawing.Point(17, 3);
            this.grpAllSetUnit.Name = "grpAllSetUnit";
            this.grpAllSetUnit.Size = new System.Drawing.Size(666, 65);
            this.grpAllSetUnit.TabIndex = 0;
            this.grpAllSetUnit.TabStop = false;
            this.grpAllSetUnit.Tag = "IDB20002";
            this.grpAllSetUnit.Text = "一括設定";
            // 
            // lblUnitArea
            // 
            this.lblUnitArea.AutoSize = true;
            this.lblUnitArea.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitArea.Location = new System.Drawing.Point(417, 15);
            this.lblUnitArea.Name = "lblUnitArea";
            this.lblUnitArea.Size = new System.Drawing.Size(87, 12);
            this.lblUnitArea.TabIndex = 8;
            this.lblUnitArea.Tag = "IDB20007";
            this.lblUnitArea.Text = "ユニット範囲指定";
            // 
            // txtUnitAreaUnit
            // 
            this.txtUnitAreaUnit.Location = new System.Drawing.Point(417, 30);
            this.txtUnitAreaUnit.MaxLength = RETURN_UNIT;
            this.txtUnitAreaUnit.Name = "txtUnitAreaUnit";
            this.txtUnitAreaUnit.Size = new System.Drawing.Size(146, 19);
            this.txtUnitAreaUnit.TabIndex = 9;
            // 
            // btnAllSetUnit
            // 
            this.btnAllSetUnit.Location = new System.Drawing.Point(569, 26);
            this.btnAllSetUnit.Name = "btnAllSetUnit";
            this.btnAllSetUnit.Size = new System.Drawing.Size(76, 23);
            this.btnAllSetUnit.TabIndex = 10;
            this.btnAllSetUnit.Tag = "IDB20008";
            this.btnAllSetUnit.Text = "一括設定";
            this.btnAllSetUnit.UseVisualStyleBackColor = true;
            this.btnAllSetUnit.Click += new System.EventHandler(this.btnAllSetUnit_Click);
            // 
            // lblAllSetEtherUnit
            // 
            this.lblAllSetEtherUnit.AutoSize = true;
            this.lblAllSetEtherUnit.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAllSetEtherUnit.Location = new System.Drawing.Point(324, 15);
            this.lblAllSetEtherUnit.Name = "lblAllSetEtherUnit";
            this.lblAllSetEtherUnit.Size = new System.Drawing.Size(66, 12);
            this.lblAllSetEtherUnit.TabIndex = 6;
            this.lblAllSetEtherUnit.Tag = "IDB20006";
            this.lblAllSetEtherUnit.Text = "Etherユニット";
            // 
            // lblAllSetUnitKind
            // 
            this.lblAllSetUnitKind.AutoSize = true;
            this.lblAllSetUnitKind.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAllSetUnitKind.Location = new System.Drawing.Point(211, 15);
            this.lblAllSetUnitKind.Name = "lblAllSetUnitKind";
            this.lblAllSetUnitKind.Size = new System.Drawing.Size(53, 12);
            this.lblAllSetUnitKind.TabIndex = 4;
            this.lblAllSetUnitKind.Tag = "IDB20005";
            this.lblAllSetUnitKind.Text = "機器種類";
            // 
            // lblAllSetObject
            // 
            this.lblAllSetObject.AutoSize = true;
            this.lblAllSetObject.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAllSetObject.Location = new System.Drawing.Point(149, 15);
            this.lblAllSetObject.Name = "lblAllSetObject";
            this.lblAllSetObject.Size = new System.Drawing.Size(53, 12);
            this.lblAllSetObject.TabIndex = 2;
            this.lblAllSetObject.Tag = "IDB20004";
            this.lblAllSetObject.Text = "計測対象";
            this.lblAllSetObject.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblAllSetUnitName
            // 
            this.lblAllSetUnitName.AutoSize = true;
            this.lblAllSetUnitName.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblAllSetUnitName.Location = new System.Drawing.Point(8, 15);
            this.lblAllSetUnitName.Name = "lblAllSetUnitName";
            this.lblAllSetUnitName.Size = new System.Drawing.Size(77, 12);
            this.lblAllSetUnitName.TabIndex = 0;
            this.lblAllSetUnitName.Tag = "IDB20003";
            this.lblAllSetUnitName.Text = "設置場所名称";
            // 
            // txtAllSetUnitName
            // 
            this.txtAllSetUnitName.Location = new System.Drawing.Point(8, 30);
            this.txtAllSetUnitName.MaxLength = 20;
            this.txtAllSetUnitName.Name = "txtAllSetUnitName";
            this.txtAllSetUnitName.Size = new System.Drawing.Size(146, 19);
            this.txtAllSetUnitName.TabIndex = 1;
            // 
            // cmbAllSetEtherUnit
            // 
            this.cmbAllSetEtherUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAllSetEtherUnit.FormattingEnabled = true;
            this.cmbAllSetEtherUnit.KMSelectedValue = null;
            this.cmbAllSetEtherUnit.Location = new System.Drawing.Point(324, 30);
            this.cmbAllSetEtherUnit.Name = "cmbAllSetEtherUnit";
            this.cmbAllSetEtherUnit.Size = new System.Drawing.Size(56, 20);
            this.cmbAllSetEtherUnit.TabIndex = 7;
            // 
            // chkAllSetObject
            // 
            this.chkAllSetObject.AutoSize = true;
            this.chkAllSetObject.Location = new System.Drawing.Point(167, 33);
            this.chkAllSetObject.Name = "chkAllSetObject";
            this.chkAllSetObject.Size = new System.Drawing.Size(15, 14);
            this.chkAllSetObject.TabIndex = 3;
            this.chkAllSetObject.UseVisualStyleBackColor = true;
            // 
            // cmbAllSetUnitKind
            // 
            this.cmbAllSetUnitKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAllSetUnitKind.FormattingEnabled = true;
            this.cmbAllSetUnitKind.KMSelectedValue = null;
            this.cmbAllSetUnitKind.Location = new System.Drawing.Point(211, 30);
            this.cmbAllSetUnitKind.Name = "cmbAllSetUnitKind";
            this.cmbAllSetUnitKind.Size = new System.Drawing.Size(98, 20);
            this.cmbAllSetUnitKind.TabIndex = 5;
            // 
            // lblEtherUnitRight
            // 
            this.lblEtherUnitRight.AutoSize = true;
            this.lblEtherUnitRight.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblEtherUnitRight.Location = new System.Drawing.Point(875, 82);
            this.lblEtherUnitRight.Name = "lblEtherUnitRight";
            this.lblEtherUnitRight.Size = new System.Drawing.Size(66, 12);
            this.lblEtherUnitRight.TabIndex = 12;
            this.lblEtherUnitRight.Tag = "IDB20014";
            this.lblEtherUnitRight.Text = "Etherユニット";
            // 
            // lblEtherUnitLeft
            // 
            this.lblEtherUnitLeft.AutoSize = true;
            this.lblEtherUnitLeft.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblEtherUnitLeft.Location = new System.Drawing.Point(398, 82);
            this.lblEtherUnitLeft.Name = "lblEtherUnitLeft";
            this.lblEtherUnitLeft.Size = new System.Drawing.Size(66, 12);
            this.lblEtherUnitLeft.TabIndex = 6;
            this.lblEtherUnitLeft.Tag = "IDB20014";
            this.lblEtherUnitLeft.Text = "Etherユニット";
            // 
            // lblDeleteRight
            // 
            this.lblDeleteRight.AutoSize = true;
            this.lblDeleteRight.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDeleteRight.Location = new System.Drawing.Point(483, 82);
            this.lblDeleteRight.Name = "lblDeleteRight";
            this.lblDeleteRight.Size = new System.Drawing.Size(29, 12);
            this.lblDeleteRight.TabIndex = 7;
            this.lblDeleteRight.Tag = "IDB20009";
            this.lblDeleteRight.Text = "削除";
            // 
            // lblUnitKindRight
            // 
            this.lblUnitKindRight.AutoSize = true;
            this.lblUnitKindRight.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitKindRight.Location = new System.Drawing.Point(768, 82);
            this.lblUnitKindRight.Name = "lblUnitKindRight";
            this.lblUnitKindRight.Size = new System.Drawing.Size(53, 12);
            this.lblUnitKindRight.TabIndex = 11;
            this.lblUnitKindRight.Tag = "IDB20013";
            this.lblUnitKindRight.Text = "機器種類";
            // 
            // lblUnit
            // 
            this.lblUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnit.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnit.Location = new System.Drawing.Point(161, 524);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(61, 12);
            this.lblUnit.TabIndex = 16;
            this.lblUnit.Tag = "IDB20016";
            this.lblUnit.Text = "台";
            // 
            // lblObjectRight
            // 
            this.lblObjectRight.AutoSize = true;
            this.lblObjectRight.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblObjectRight.Location = new System.Drawing.Point(704, 82);
            this.lblObjectRight.Name = "lblObjectRight";
            this.lblObjectRight.Size = new System.Drawing.Size(53, 12);
            this.lblObjectRight.TabIndex = 10;
            this.lblObjectRight.Tag = "IDB20012";
            this.lblObjectRight.Text = "計測対象";
            // 
            // lblUnitRestValue
            // 
            this.lblUnitRestValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUnitRestValue.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitRestValue.Location = new System.Drawing.Point(138, 524);
            this.lblUnitRestValue.Name = "lblUnitRestValue";
            this.lblUnitRestValue.Size = new System.Drawing.Size(17, 12);
            this.lblUnitRestValue.TabIndex = 15;
            this.lblUnitRestValue.Text = "99";
            this.lblUnitRestValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblUnitNameRight
            // 
            this.lblUnitNameRight.AutoSize = true;
            this.lblUnitNameRight.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitNameRight.Location = new System.Drawing.Point(575, 82);
            this.lblUnitNameRight.Name = "lblUnitNameRight";
            this.lblUnitNameRight.Size = new System.Drawing.Size(77, 12);
            this.lblUnitNameRight.TabIndex = 9;
            this.lblUnitNameRight.Tag = "IDB20011";
            this.lblUnitNameRight.Text = "設置場所名称";
            // 
            // lblUnitRestString
            // 
            this.lblUnitRestString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUnitRestString.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitRestString.Location = new System.Drawing.Point(21, 524);
            this.lblUnitRestString.Name = "lblUnitRestString";
            this.lblUnitRestString.Size = new System.Drawing.Size(111, 12);
            this.lblUnitRestString.TabIndex = 14;
            this.lblUnitRestString.Tag = "IDB20015";
            this.lblUnitRestString.Text = "登録可能ユニット残数";
            // 
            // lblUnitNoRight
            // 
            this.lblUnitNoRight.AutoSize = true;
            this.lblUnitNoRight.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitNoRight.Location = new System.Drawing.Point(515, 82);
            this.lblUnitNoRight.Name = "lblUnitNoRight";
            this.lblUnitNoRight.Size = new System.Drawing.Size(55, 12);
            this.lblUnitNoRight.TabIndex = 8;
            this.lblUnitNoRight.Tag = "IDB20010";
            this.lblUnitNoRight.Text = "ユニットNo.";
            // 
            // lblDeleteLeft
            // 
            this.lblDeleteLeft.AutoSize = true;
            this.lblDeleteLeft.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblDeleteLeft.Location = new System.Drawing.Point(17, 82);
            this.lblDeleteLeft.Name = "lblDeleteLeft";
            this.lblDeleteLeft.Size = new System.Drawing.Size(29, 12);
            this.lblDeleteLeft.TabIndex = 1;
            this.lblDeleteLeft.Tag = "IDB20009";
            this.lblDeleteLeft.Text = "削除";
            // 
            // lblUnitKindLeft
            // 
            this.lblUnitKindLeft.AutoSize = true;
            this.lblUnitKindLeft.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitKindLeft.Location = new System.Drawing.Point(301, 82);
            this.lblUnitKindLeft.Name = "lblUnitKindLeft";
            this.lblUnitKindLeft.Size = new System.Drawing.Size(53, 12);
            this.lblUnitKindLeft.TabIndex = 5;
            this.lblUnitKindLeft.Tag = "IDB20013";
            this.lblUnitKindLeft.Text = "機器種類";
            // 
            // btnSetUnit
            // 
            this.btnSetUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetUnit.Location = new System.Drawing.Point(838, 519);
            this.btnSetUnit.Name = "btnSetUnit";
            this.btnSetUnit.Size = new System.Drawing.Size(130, 23);
            this.btnSetUnit.TabIndex = 18;
            this.btnSetUnit.Tag = "IDB20017";
            this.btnSetUnit.Text = "設定";
            this.btnSetUnit.UseVisualStyleBackColor = true;
            this.btnSetUnit.Click += new System.EventHandler(this.btnSetUnit_Click);
            // 
            // lblObjectLeft
            // 
            this.lblObjectLeft.AutoSize = true;
            this.lblObjectLeft.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblObjectLeft.Location = new System.Drawing.Point(239, 82);
            this.lblObjectLeft.Name = "lblObjectLeft";
            this.lblObjectLeft.Size = new System.Drawing.Size(53, 12);
            this.lblObjectLeft.TabIndex = 4;
            this.lblObjectLeft.Tag = "IDB20012";
            this.lblObjectLeft.Text = "計測対象";
            // 
            // lblUnitNameLeft
            // 
            this.lblUnitNameLeft.AutoSize = true;
            this.lblUnitNameLeft.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitNameLeft.Location = new System.Drawing.Point(106, 82);
            this.lblUnitNameLeft.Name = "lblUnitNameLeft";
            this.lblUnitNameLeft.Size = new System.Drawing.Size(77, 12);
            this.lblUnitNameLeft.TabIndex = 3;
            this.lblUnitNameLeft.Tag = "IDB20011";
            this.lblUnitNameLeft.Text = "設置場所名称";
            // 
            // lblUnitNoLeft
            // 
            this.lblUnitNoLeft.AutoSize = true;
            this.lblUnitNoLeft.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblUnitNoLeft.Location = new System.Drawing.Point(49, 82);
            this.lblUnitNoLeft.Name = "lblUnitNoLeft";
            this.lblUnitNoLeft.Size = new System.Drawing.Size(55, 12);
            this.lblUnitNoLeft.TabIndex = 2;
            this.lblUnitNoLeft.Tag = "IDB20010";
            this.lblUnitNoLeft.Text = "ユニットNo.";
            // 
            // pnlUnit
            // 
            this.pnlUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlUnit.AutoScroll = true;
            this.pnlUnit.Controls.Add(this.pnlUnitLeft);
            this.pnlUnit.Controls.Add(this.pnlUnitRight);
            this.pnlUnit.Location = new System.Drawing.Point(16, 97);
            this.pnlUnit.Name = "pnlUnit";
            this.pnlUnit.Size = new System.Drawing.Size(953, 406);
            this.pnlUnit.TabIndex = 13;
            // 
            // pnlUnitLeft
            // 
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_50);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_49);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_48);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_47);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_46);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_45);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_44);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_43);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_42);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_41);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_40);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_39);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_38);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_37);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_36);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_35);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_34);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_33);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_32);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_31);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_30);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_29);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_28);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_27);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_26);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_25);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_24);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_23);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_22);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_21);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_20);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_19);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_18);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_17);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_16);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_15);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_14);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_13);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_12);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_11);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_10);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_09);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_08);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_07);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_06);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_05);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_04);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_03);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_02);
            this.pnlUnitLeft.Controls.Add(this.kmuUnitInfo_01);
            this.pnlUnitLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlUnitLeft.Name = "pnlUnitLeft";
            this.pnlUnitLeft.Size = new System.Drawing.Size(468, 1505);
            this.pnlUnitLeft.TabIndex = 0;
            // 
            // kmuUnitInfo_50
            // 
            this.kmuUnitInfo_50.Blank = false;
            this.kmuUnitInfo_50.DeleteFlg = false;
            this.kmuUnitInfo_50.EditFlg = false;
            this.kmuUnitInfo_50.EtherUnit = "";
            this.kmuUnitInfo_50.EtherUnitItems = null;
            this.kmuUnitInfo_50.Location = new System.Drawing.Point(1, 1471);
            this.kmuUnitInfo_50.MachineType = "";
            this.kmuUnitInfo_50.MachineTypeItems = null;
            this.kmuUnitInfo_50.Name = "kmuUnitInfo_50";
            this.kmuUnitInfo_50.Size = new System.Drawing.Size(466, 31);
            this.kmuUnitInfo_50.TabIndex = RETURN_UNIT;
            this.kmuUnitInfo_50.TargetFlg = false;
            this.kmuUnitInfo_50.UnitName = "";
            this.kmuUnitInfo_50.UnitNo = RETURN_UNIT;
            // 
            // kmuUnitInfo_49
            // 
            this.kmuUnitInfo_49.Blank = false;
            this.kmuUnitInfo_49.DeleteFlg = false;
            this.kmuUnitInfo_49.EditFlg = false;
            this.kmuUnitInfo_49.EtherUnit = "";
            this.kmuUnitInfo_49.EtherUnitItems = null;
            this.kmuUnitInfo_49.Location = new System.Drawing.Point(1, 1441);
            this.kmuUnitInfo_49.MachineType = "";
            this.kmuUnitInfo_49.MachineTypeItems = null;
            this.kmuUnitInfo_49.Name = "kmuUnitInfo_49";
            this.kmuUnitInfo_49.Size = new System.Drawing.Size(466, 31);
            this.kmuUnitInfo_49.TabIndex = 49;
            this.kmuUnitInfo_49.TargetFlg = false;
            this.kmuUnitInfo_49.UnitName = "";
            this.kmuUnitInfo_49.UnitNo = 49;
            // 
            // kmuUnitInfo_48
            // 
            this.kmuUnitInfo_48.Blank = false;
            this.kmuUnitInfo_48.DeleteFlg = false;
            this.kmuUnitInfo_48.EditFlg = false;
            this.kmuUnitInfo_48.EtherUnit = "";
            this.kmuUnitInfo_48.EtherUnitItems = null;
            this.kmuUnitInfo_48.Location = new System.Drawing.Point(1, 1411);
            this.kmuUnitInfo_48.MachineType = "";
            this.kmuUnitInfo_48.MachineTypeItems = null;
            this.kmuUnitInfo_48.Name = "kmuUnitInfo_48";
            this.kmuUnitInfo_48.Size = new System.Drawing.Size(466, 31);
            this.kmuUnitInfo_48.TabIndex = 48;
            this.kmuUnitInfo_48.TargetFlg = false;
            this.kmuUnitInfo_48.UnitName = "";
            this.kmuUnitInfo_48.UnitNo = 48;
            // 
            // kmuUnitInfo_47
            // 
            this.kmuUnitInfo_47.Blank = false;
            this.kmuUnitInfo_47.DeleteFlg = false;
            this.kmuUnitInfo_47.EditFlg = false;
            this.kmuUnitInfo_47.EtherUnit = "";
            this.kmuUnitInfo_47.EtherUnitItems = null;
            this.kmuUnitInfo_47.Location = new System.Drawing.Point(1, 1381);
            this.kmuUnitInfo_47.MachineType = "";
            this.kmuUnitInfo_47.MachineTypeItems = null;
            this.kmuUnitInfo_47.Name = "kmuUnitInfo_47";
            this.kmuUnitInfo_47.Size = new System.Drawing.Size(466, 31);
            this.kmuUnitInfo_47.TabIndex = 47;
            this.kmuUnitInfo_47.TargetFlg = false;
            this.kmuUnitInfo_47.UnitName = "";
            this.kmuUnitInfo_47.UnitNo = 47;
            // 
            // kmuUnitInfo_46
            // 
            this.kmuUnitInfo_46.Blank = false;
            this.kmuUnitInfo_46.DeleteFlg = false;
            this.kmuUnitInfo_46.EditFlg = false;
            this.kmuUnitInfo_46.EtherUnit = "";
            this.kmuUnitInfo_46.EtherUnitItems = null;
            this.kmuUnitInfo_46.Location = new System.Drawing.Point(1, 1351);
            this.kmuUnitInfo_46.MachineType = "";
            this.kmuUnitInfo_46.MachineTypeItems = null;
            this.kmuUnitInfo_46.Name = "kmuUnitInfo_46";
            this.kmuUnitInfo_46.Size = new System.Drawing.Size(466, 31);
            this.kmuUnitInfo_46.TabIndex = 46;
            this.kmuUnitInfo_46.TargetFlg = false;
            this.kmuUnitInfo_46.UnitName = "";
            this.kmuUnitInfo_46.UnitNo = 46;
            // 
            // kmuUnitInfo_45
            // 
            this.kmuUnitInfo_45.Blank = false;
            this.kmuUnitInfo_45.DeleteFlg = false;
            this.kmuUnitInfo_45.EditFlg = false;
            this.kmuUnitInfo_45.EtherUnit = "";
            this.kmuUnitInfo_45.EtherUnitItems = null;
            this.kmuUnitInfo_45.Location = new System.Drawing.Point(1, 1321);
            this.kmuUnitInfo_45.MachineType = "";
            this.kmuUnitInfo_45.MachineTypeItems = null;
            this.kmuUnitInfo_45.Name = "kmuUnitInfo_45";
            this.kmuUnitInfo_45.Size = new System.Drawing.Size(466, 31);
            this.kmuUnitInfo_45.TabIndex = 45;
            this.kmuUnitInfo_45.TargetFlg = false;
            this.kmuUnitInfo_45.UnitName = "";
            this.kmuUnitInfo_45.UnitNo = 45;
            // 
            // kmuUnitInfo_44
            // 
            this.kmuUnitInfo_44.Blank = false;
            this.kmuUnitInfo_44.DeleteFlg = false;
            this.kmuUnitInfo_44.EditFlg = false;
            this.kmuUnitInfo_44.EtherUnit = "";
            this.kmuUnitInfo_44.EtherUnitItems = null;
            this.kmuUnitInfo_44.Location = new System.Drawing.Point(1, 1291);
            this.kmuUnitInfo_44.MachineType = "";
            this.kmuUnitInfo_44.MachineTypeItems = null;
            this.kmuUnitInfo_44.Name = "kmuUnitInfo_44";
            this.kmuUnitInfo_44.Size = new System.Drawing.Size(466, 31);
            this.kmuUnitInfo_44.TabIndex = 44;
            this.kmuUnitInfo_44.TargetFlg = false;
            this.kmuUnitInfo_44.UnitName = "";
            this.kmuUnitInfo_44.UnitNo = 44;
            // 
            // kmuUnitInfo_43
            // 
            this.kmuUnitInfo_43.Blank = false;
            this.kmuUnitInfo_43.DeleteFlg = false;
            this.kmuUnitInfo_43.EditFlg = false;
            this.kmuUnitInfo_43.EtherUnit = "";
            this.kmuUnitInfo_43.EtherUnitItems = null;
            this.kmuUnitInfo_43.Location = new System.Drawing.Point(1, 1261);
            this.kmuUnitInfo_43.MachineType = "";
            this.kmuUnitInfo_43.MachineTypeItems = null;
            this.kmuUnitInfo_43.Name = "kmuUnitInfo_43";
            this.kmuUnitInfo_43.Size = new System.Drawing.Size(466, 31);
            this.kmuUnitInfo_43.TabIndex = 43;
            this.kmuUnitInfo_43.TargetFlg = false;
            this.kmuUnitInfo_43.UnitName = "";
            this.kmuUnitInfo_43.UnitNo = 43;
            // 
            // kmuUnitInfo_42
            // 
            this.kmuUnitInfo_42.Blank = false;
            this.kmuUnitInfo_42.DeleteFlg = false;
            this.kmuUnitInfo_42.EditFlg = false;
            this.kmuUnitInfo_42.EtherUnit = "";
            this.kmuUnitInfo_42.EtherUnitItems = null;
            this.kmuUnitInfo_42.Location = new System.Drawing.Point(1, 1231);
            this.kmuUnitInfo_42.MachineType = "";
            this.kmuUnitInfo_42.MachineTypeItems = null;
            this.kmuUnitInfo_42.Name = "kmuUnitInfo_42";
            this.kmuUnitInfo_42.Size = new System.Drawing.Size(466, 31);
            this.kmuUnitInfo_42.TabIndex = 42;
            this.kmuUnitInfo_42.TargetFlg = false;
            this.kmuUnitInfo_42.UnitName = "";
            this.kmuUnitInfo_42.UnitNo = 42;
            // 
            // kmuUnitInfo_41
            // 
            this.kmuUnitInfo_41.Blank = false;
            this.kmuUnitInfo_41.DeleteFlg = false;
            this.kmuUnitInfo_41.EditFlg = false;
            this.kmuUnitInfo_41.EtherUnit = "";
            this.kmuUnitInfo_41.EtherUnitItems = null;
            this.kmuUnitInfo_41.Location = new System.Drawing.Point(1, 1201);
            this.kmuUnitInfo_41.MachineType = "";
            this.kmuUnitInfo_41.MachineTypeItems = null;
            this.kmuUnitInfo_41.Name = "kmuUnitInfo_41";
            this.kmuUnitInfo_41.Size = new System.Drawing.Size(466, 31);
            this.kmuUnitInfo_41.TabIndex = 41;
            this.kmuUnitInfo_41.TargetFlg = false;
            this.kmuUnitInfo_41.UnitName = "";
            this.kmuUnitInfo_41.UnitNo = 41;
            // 
            // kmuUnitInfo_40
            // 
            this.kmuUnitInfo_40.Blank = false;
            this.kmuUnitInfo_40.DeleteFlg = false;
            this.kmuUnitInfo_40.EditFlg = false;
            this.kmuUnitInfo_40.EtherUnit = "";
            this.kmuUnitInfo_40.EtherUnitItems = null;
            this.kmuUnitInfo_40.Location = new System.Drawing.Point(1, 1171);
            this.kmuUnitInfo_40.MachineType = "";
        }
    }
}
