namespace Omron.EasyKM.Forms
{
    public partial class EnvironmentSettingForm : Omron.EasyKM.Library.Common.Forms.KMFormBase
    {
        private void InitializeComponent()
        {
            this.tctrlEnvSetup = new System.Windows.Forms.TabControl();
            this.tpgApplication = new System.Windows.Forms.TabPage();
            this.btnSetApp = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.grpTimeDifference = new System.Windows.Forms.GroupBox();
            this.lblTimeDifference = new System.Windows.Forms.Label();
            this.numTimeDifference = new System.Windows.Forms.NumericUpDown();
            this.lblMinute = new System.Windows.Forms.Label();
            this.grpDateFormat = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDateFormat = new System.Windows.Forms.Label();
            this.cmbDateFormat = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.grpLanguage = new System.Windows.Forms.GroupBox();
            this.cmbLanguage = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.tpgNetWorkSetup = new System.Windows.Forms.TabPage();
            this.grpMeasurementMode = new System.Windows.Forms.GroupBox();
            this.grpRegularMeasure = new System.Windows.Forms.GroupBox();
            this.rdoRegularMeasureLightMode = new System.Windows.Forms.RadioButton();
            this.rdoRegularMeasureStandardMode = new System.Windows.Forms.RadioButton();
            this.lblSetMemoCom = new System.Windows.Forms.Label();
            this.lblInterval = new System.Windows.Forms.Label();
            this.cmbInterval = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.lblProtocol = new System.Windows.Forms.Label();
            this.cmbProtocol = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.btnSetCom = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.grpAlert = new System.Windows.Forms.GroupBox();
            this.rdoAlertOff = new System.Windows.Forms.RadioButton();
            this.rdoAlertOn = new System.Windows.Forms.RadioButton();
            this.grpEthernet = new System.Windows.Forms.GroupBox();
            this.grpPartner = new System.Windows.Forms.GroupBox();
            this.pnlEtherInf = new System.Windows.Forms.Panel();
            this.kmePartner_20 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_19 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_18 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_17 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_16 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_15 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_14 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_13 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_12 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_11 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_10 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_09 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_08 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_07 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_06 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_05 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_04 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_03 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_02 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.kmePartner_01 = new Omron.EasyKM.Library.Common.Controls.KMEtherInfomation();
            this.lblEthernetName = new System.Windows.Forms.Label();
            this.lblPartnerNo = new System.Windows.Forms.Label();
            this.lblPartnerPortNo = new System.Windows.Forms.Label();
            this.lblPartnerIP = new System.Windows.Forms.Label();
            this.grpPCSide = new System.Windows.Forms.GroupBox();
            this.cmbPCSideIP = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.txtPCSidePortNo = new System.Windows.Forms.TextBox();
            this.lblPCSidePortNo = new System.Windows.Forms.Label();
            this.lblPCSideIP = new System.Windows.Forms.Label();
            this.lblNetworkType = new System.Windows.Forms.Label();
            this.cmbNetworkType = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.grpRS232C = new System.Windows.Forms.GroupBox();
            this.grpMethod = new System.Windows.Forms.GroupBox();
            this.lblBaudrate = new System.Windows.Forms.Label();
            this.cmbBaudrate = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.lblVerticalParity = new System.Windows.Forms.Label();
            this.cmbDatabit = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.cmbVerticalParity = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.lblDatabit = new System.Windows.Forms.Label();
            this.lblStopbit = new System.Windows.Forms.Label();
            this.cmbStopbit = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.grpPort = new System.Windows.Forms.GroupBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.cmbPort = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.tpgUnit = new System.Windows.Forms.TabPage();
            this.lblSetMemoUnit = new System.Windows.Forms.Label();
            this.grpAllSetUnit = new System.Windows.Forms.GroupBox();
            this.lblUnitArea = new System.Windows.Forms.Label();
            this.txtUnitAreaUnit = new System.Windows.Forms.TextBox();
            this.btnAllSetUnit = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.lblAllSetEtherUnit = new System.Windows.Forms.Label();
            this.lblAllSetUnitKind = new System.Windows.Forms.Label();
            this.lblAllSetObject = new System.Windows.Forms.Label();
            this.lblAllSetUnitName = new System.Windows.Forms.Label();
            this.txtAllSetUnitName = new System.Windows.Forms.TextBox();
            this.cmbAllSetEtherUnit = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.chkAllSetObject = new System.Windows.Forms.CheckBox();
            this.cmbAllSetUnitKind = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.lblEtherUnitRight = new System.Windows.Forms.Label();
            this.lblEtherUnitLeft = new System.Windows.Forms.Label();
            this.lblDeleteRight = new System.Windows.Forms.Label();
            this.lblUnitKindRight = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblObjectRight = new System.Windows.Forms.Label();
            this.lblUnitRestValue = new System.Windows.Forms.Label();
            this.lblUnitNameRight = new System.Windows.Forms.Label();
            this.lblUnitRestString = new System.Windows.Forms.Label();
            this.lblUnitNoRight = new System.Windows.Forms.Label();
            this.lblDeleteLeft = new System.Windows.Forms.Label();
            this.lblUnitKindLeft = new System.Windows.Forms.Label();
            this.btnSetUnit = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.lblObjectLeft = new System.Windows.Forms.Label();
            this.lblUnitNameLeft = new System.Windows.Forms.Label();
            this.lblUnitNoLeft = new System.Windows.Forms.Label();
            this.pnlUnit = new System.Windows.Forms.Panel();
            this.pnlUnitLeft = new System.Windows.Forms.Panel();
            this.kmuUnitInfo_50 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_49 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_48 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_47 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_46 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_45 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_44 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_43 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_42 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_41 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_40 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_39 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_38 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_37 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_36 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_35 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_34 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_33 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_32 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_31 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_30 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_29 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_28 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_27 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_26 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_25 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_24 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_23 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_22 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_21 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_20 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_19 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_18 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_17 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_16 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_15 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_14 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_13 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_12 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_11 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_10 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_09 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_08 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_07 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_06 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_05 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_04 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_03 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_02 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_01 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.pnlUnitRight = new System.Windows.Forms.Panel();
            this.kmuUnitInfo_99 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_98 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_97 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_96 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_95 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_94 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_93 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_92 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_91 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_90 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_89 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_88 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_87 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_86 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_85 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_84 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_83 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_82 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_81 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_80 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_79 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_78 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_77 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_76 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_75 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_74 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_73 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_72 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_71 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_70 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_69 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_68 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_67 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_66 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_65 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_64 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_63 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_62 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_61 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_60 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_59 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_58 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_57 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_56 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_55 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_54 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_53 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_52 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.kmuUnitInfo_51 = new Omron.EasyKM.Library.Common.Controls.KMUnitInfomation();
            this.tpgKM1TarminalName = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSetTerminal = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.pnlTarminalName = new System.Windows.Forms.Panel();
            this.lblTerminalName = new System.Windows.Forms.Label();
            this.lblTerminalUse = new System.Windows.Forms.Label();
            this.lblTerminalNo = new System.Windows.Forms.Label();
            this.lblPhaseWire = new System.Windows.Forms.Label();
            this.lblUnitKind = new System.Windows.Forms.Label();
            this.lblUnitName = new System.Windows.Forms.Label();
            this.lblUnitNo = new System.Windows.Forms.Label();
            this.tpgGroup = new System.Windows.Forms.TabPage();
            this.lblSetMemoGroup = new System.Windows.Forms.Label();
            this.grpAllSetGroup = new System.Windows.Forms.GroupBox();
            this.lblGroupNoGroup = new System.Windows.Forms.Label();
            this.cmbGroupNoGroup = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.lblUnitAreaGroup = new System.Windows.Forms.Label();
            this.txtUnitAreaGroup = new System.Windows.Forms.TextBox();
            this.btnAllSetGroup = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.grpGrouping = new System.Windows.Forms.GroupBox();
            this.lblGroupNo = new System.Windows.Forms.Label();
            this.lblCircuitNameGrouping = new System.Windows.Forms.Label();
            this.lblCircuitNoGrouping = new System.Windows.Forms.Label();
            this.lblUnitNameGrouping = new System.Windows.Forms.Label();
            this.lblUnitGrouping = new System.Windows.Forms.Label();
            this.pnlGrouping = new System.Windows.Forms.Panel();
            this.btnSetGroup = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.grpGroupNameSetting = new System.Windows.Forms.GroupBox();
            this.pnlScroll = new System.Windows.Forms.Panel();
            this.pnlGroup = new System.Windows.Forms.Panel();
            this.kmgGroupInfo_50 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_49 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_48 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_47 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_46 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_45 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_44 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_43 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_42 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_41 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_40 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_39 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_38 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_37 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_36 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_35 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_34 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_33 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_32 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_31 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_30 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_29 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_28 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_27 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_26 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_25 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_24 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_23 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_22 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_21 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_20 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_19 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_18 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_17 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_16 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_15 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_14 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_13 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_12 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_11 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_10 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_09 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_08 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_07 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_06 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_05 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_04 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_03 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_02 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.kmgGroupInfo_01 = new Omron.EasyKM.Library.Common.Controls.KMGroupInfomation();
            this.lblDeleteSetting = new System.Windows.Forms.Label();
            this.lblGroupNoSetting = new System.Windows.Forms.Label();
            this.lblGroupNameSetting = new System.Windows.Forms.Label();
            this.tpgFileOutput = new System.Windows.Forms.TabPage();
            this.lblExplanation = new System.Windows.Forms.Label();
            this.btnSetting = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnReference = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.txtOutput = new System.Windows.Forms.TextBox();
            this.lblOutput = new System.Windows.Forms.Label();
            this.lblTiming = new System.Windows.Forms.Label();
            this.cmbTiming = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.chkFileOutput = new System.Windows.Forms.CheckBox();
            this.tpgCommTest = new System.Windows.Forms.TabPage();
            this.lblTestSts = new System.Windows.Forms.Label();
            this.btnTestStop = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnTestStart = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.grpType = new System.Windows.Forms.GroupBox();
            this.pnlKE1ZCT8E = new System.Windows.Forms.Panel();
            this.lblKE1ZCT8E = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlKM1PMU1_2A = new System.Windows.Forms.Panel();
            this.lblKM1PMU1_2A = new System.Windows.Forms.Label();
            this.pnlKM1EMU8A = new System.Windows.Forms.Panel();
            this.lblKM1EMU8A = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pnlKE1PGR1C = new System.Windows.Forms.Panel();
            this.lblKE1PGR1C = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.pnlKE1CTD8E = new System.Windows.Forms.Panel();
            this.lblKE1CTD8E = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.pnlKM50E = new System.Windows.Forms.Panel();
            this.lblKM50E = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.pnlKM50C = new System.Windows.Forms.Panel();
            this.lblKM50C = new System.Windows.Forms.Label();
            this.pnlKM2040B = new System.Windows.Forms.Panel();
            this.lblKM2040B = new System.Windows.Forms.Label();
            this.pnlKM100 = new System.Windows.Forms.Panel();
            this.lblKM100 = new System.Windows.Forms.Label();
            this.grpConnectStatus = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlMismatch = new System.Windows.Forms.Panel();
            this.lblMismatch = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.pnlUnconnected = new System.Windows.Forms.Panel();
            this.lblUnconnected = new System.Windows.Forms.Label();
            this.pnlConnectFailure = new System.Windows.Forms.Panel();
            this.lblConnectFailure = new System.Windows.Forms.Label();
            this.pnlConnectSuccess = new System.Windows.Forms.Panel();
            this.lblConnectSuccess = new System.Windows.Forms.Label();
            this.pnlMainFrame = new System.Windows.Forms.FlowLayoutPanel();
            this.cboTiming = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.comboBox36 = new Omron.EasyKM.Library.Common.Controls.KMCombo();
            this.tctrlEnvSetup.SuspendLayout();
            this.tpgApplication.SuspendLayout();
            this.grpTimeDifference.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeDifference)).BeginInit();
            this.grpDateFormat.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpLanguage.SuspendLayout();
            this.tpgNetWorkSetup.SuspendLayout();
            this.grpMeasurementMode.SuspendLayout();
            this.grpRegularMeasure.SuspendLayout();
            this.grpAlert.SuspendLayout();
            this.grpEthernet.SuspendLayout();
            this.grpPartner.SuspendLayout();
            this.pnlEtherInf.SuspendLayout();
            this.grpPCSide.SuspendLayout();
            this.grpRS232C.SuspendLayout();
            this.grpMethod.SuspendLayout();
            this.grpPort.SuspendLayout();
            this.tpgUnit.SuspendLayout();
            this.grpAllSetUnit.SuspendLayout();
            this.pnlUnit.SuspendLayout();
            this.pnlUnitLeft.SuspendLayout();
            this.pnlUnitRight.SuspendLayout();
            this.tpgKM1TarminalName.SuspendLayout();
            this.tpgGroup.SuspendLayout();
            this.grpAllSetGroup.SuspendLayout();
            this.grpGrouping.SuspendLayout();
            this.grpGroupNameSetting.SuspendLayout();
            this.pnlScroll.SuspendLayout();
            this.pnlGroup.SuspendLayout();
            this.tpgFileOutput.SuspendLayout();
            this.tpgCommTest.SuspendLayout();
            this.grpType.SuspendLayout();
            this.pnlKE1ZCT8E.SuspendLayout();
            this.pnlKM1PMU1_2A.SuspendLayout();
            this.pnlKM1EMU8A.SuspendLayout();
            this.pnlKE1PGR1C.SuspendLayout();
            this.pnlKE1CTD8E.SuspendLayout();
            this.pnlKM50E.SuspendLayout();
            this.pnlKM50C.SuspendLayout();
            this.pnlKM2040B.SuspendLayout();
            this.pnlKM100.SuspendLayout();
            this.grpConnectStatus.SuspendLayout();
            this.pnlMismatch.SuspendLayout();
            this.pnlUnconnected.SuspendLayout();
            this.pnlConnectFailure.SuspendLayout();
            this.pnlConnectSuccess.SuspendLayout();
            this.SuspendLayout();
            // 
            // tctrlEnvSetup
            // 
            this.tctrlEnvSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
|System.Windows.Forms.AnchorStyles.Left) 
|System.Windows.Forms.AnchorStyles.Right)));
            this.tctrlEnvSetup.Controls.Add(this.tpgApplication);
            this.tctrlEnvSetup.Controls.Add(this.tpgNetWorkSetup);
            this.tctrlEnvSetup.Controls.Add(this.tpgUnit);
            this.tctrlEnvSetup.Controls.Add(this.tpgKM1TarminalName);
            this.tctrlEnvSetup.Controls.Add(this.tpgGroup);
            this.tctrlEnvSetup.Controls.Add(this.tpgFileOutput);
            this.tctrlEnvSetup.Controls.Add(this.tpgCommTest);
            this.tctrlEnvSetup.Location = new System.Drawing.Point(17, 18);
            this.tctrlEnvSetup.Multiline = true;
            this.tctrlEnvSetup.Name = "tctrlEnvSetup";
            this.tctrlEnvSetup.SelectedIndex = 0;
            this.tctrlEnvSetup.Size = new System.Drawing.Size(988, 580);
            this.tctrlEnvSetup.TabIndex = 0;
            this.tctrlEnvSetup.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tctrlEnvSetup_Selecting);
            this.tctrlEnvSetup.SelectedIndexChanged += new System.EventHandler(this.tctrlEnvSetup_SelectedIndexChanged);
            // 
            // tpgApplication
            // 
            this.tpgApplication.Controls.Add(this.btnSetApp);
            this.tpgApplication.Controls.Add(this.grpTimeDifference);
            this.tpgApplication.Controls.Add(this.grpDateFormat);
            this.tpgApplication.Controls.Add(this.grpLanguage);
            this.tpgApplication.Location = new System.Drawing.Point(4, 22);
            this.tpgApplication.Name = "tpgApplication";
            this.tpgApplication.Size = new System.Drawing.Size(980, 554);
            this.tpgApplication.TabIndex = 14;
            this.tpgApplication.Tag = "IDB60001";
            this.tpgApplication.Text = "アプリケーション設定";
            this.tpgApplication.UseVisualStyleBackColor = true;
            // 
            // btnSetApp
            // 
            this.btnSetApp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetApp.Location = new System.Drawing.Point(838, 519);
            this.btnSetApp.Name = "btnSetApp";
            this.btnSetApp.Size = new System.Drawing.Size(130, 23);
            this.btnSetApp.TabIndex = 4;
            this.btnSetApp.Tag = "IDB60004";
            this.btnSetApp.Text = "設定";
            this.btnSetApp.UseVisualStyleBackColor = true;
            this.btnSetApp.Click += new System.EventHandler(this.btnSetApp_Click);
            // 
            // grpTimeDifference
            // 
            this.grpTimeDifference.Controls.Add(this.lblTimeDifference);
            this.grpTimeDifference.Controls.Add(this.numTimeDifference);
            this.grpTimeDifference.Controls.Add(this.lblMinute);
            this.grpTimeDifference.Location = new System.Drawing.Point(16, 168);
            this.grpTimeDifference.Name = "grpTimeDifference";
            this.grpTimeDifference.Size = new System.Drawing.Size(344, 56);
            this.grpTimeDifference.TabIndex = 2;
            this.grpTimeDifference.TabStop = false;
            this.grpTimeDifference.Tag = "IDB60008";
            this.grpTimeDifference.Text = "時刻設定";
            // 
            // lblTimeDifference
            // 
            this.lblTimeDifference.AutoSize = true;
            this.lblTimeDifference.Location = new System.Drawing.Point(8, 19);
            this.lblTimeDifference.Name = "lblTimeDifference";
            this.lblTimeDifference.Size = new System.Drawing.Size(77, 12);
            this.lblTimeDifference.TabIndex = 0;
            this.lblTimeDifference.Tag = "IDB60009";
            this.lblTimeDifference.Text = "時差許容範囲";
            // 
            // numTimeDifference
            // 
            this.numTimeDifference.Location = new System.Drawing.Point(107, 15);
            this.numTimeDifference.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numTimeDifference.Name = "numTimeDifference";
            this.numTimeDifference.Size = new System.Drawing.Size(53, 19);
            this.numTimeDifference.TabIndex = 1;
            this.numTimeDifference.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numTimeDifference.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numTimeDifference.ValueChanged += new System.EventHandler(this.numTimeDifference_ValueChanged);
            // 
            // lblMinute
            // 
            this.lblMinute.AutoSize = true;
            this.lblMinute.Location = new System.Drawing.Point(163, 19);
            this.lblMinute.Name = "lblMinute";
            this.lblMinute.Size = new System.Drawing.Size(17, 12);
            this.lblMinute.TabIndex = 2;
            this.lblMinute.Tag = "IDB60010";
            this.lblMinute.Text = "分";
            // 
            // grpDateFormat
            // 
            this.grpDateFormat.Controls.Add(this.panel1);
            this.grpDateFormat.Controls.Add(this.cmbDateFormat);
            this.grpDateFormat.Location = new System.Drawing.Point(16, 72);
            this.grpDateFormat.Name = "grpDateFormat";
            this.grpDateFormat.Size = new System.Drawing.Size(344, 88);
            this.grpDateFormat.TabIndex = 1;
            this.grpDateFormat.TabStop = false;
            this.grpDateFormat.Tag = "IDB60005";
            this.grpDateFormat.Text = "日付形式";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblDateFormat);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 40);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.panel1.Size = new System.Drawing.Size(338, 45);
            this.panel1.TabIndex = 3;
            // 
            // lblDateFormat
            // 
            this.lblDateFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDateFormat.Location = new System.Drawing.Point(8, 0);
            this.lblDateFormat.Name = "lblDateFormat";
            this.lblDateFormat.Size = new System.Drawing.Size(322, 45);
            this.lblDateFormat.TabIndex = 0;
            this.lblDateFormat.Tag = "IDB60007";
            this.lblDateFormat.Text = "日付形式を変更すると、計測データ内の日付形式が切り替わり、変更前に計測されたデータは参照できなくなります。";
            // 
            // cmbDateFormat
            // 
            this.cmbDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDateFormat.FormattingEnabled = true;
            this.cmbDateFormat.KMSelectedValue = null;
            this.cmbDateFormat.Location = new System.Drawing.Point(8, 18);
            this.cmbDateFormat.Name = "cmbDateFormat";
            this.cmbDateFormat.Size = new System.Drawing.Size(121, 20);
            this.cmbDateFormat.TabIndex = 0;
            this.cmbDateFormat.Tag = "";
            this.cmbDateFormat.SelectedIndexChanged += new System.EventHandler(this.cmbDateFormat_SelectedIndexChanged);
            // 
            // grpLanguage
            // 
            this.grpLanguage.Controls.Add(this.cmbLanguage);
            this.grpLanguage.Location = new System.Drawing.Point(16, 8);
            this.grpLanguage.Name = "grpLanguage";
            this.grpLanguage.Size = new System.Drawing.Size(344, 53);
            this.grpLanguage.TabIndex = 0;
            this.grpLanguage.TabStop = false;
            this.grpLanguage.Tag = "IDB60002";
            this.grpLanguage.Text = "言語";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.KMSelectedValue = null;
            this.cmbLanguage.Location = new System.Drawing.Point(8, 16);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(132, 20);
            this.cmbLanguage.TabIndex = 0;
            this.cmbLanguage.Tag = "IDB60003";
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
            // 
            // tpgNetWorkSetup
            // 
            this.tpgNetWorkSetup.BackColor = System.Drawing.Color.Transparent;
            this.tpgNetWorkSetup.Controls.Add(this.grpMeasurementMode);
            this.tpgNetWorkSetup.Controls.Add(this.lblSetMemoCom);
            this.tpgNetWorkSetup.Controls.Add(this.lblInterval);
            this.tpgNetWorkSetup.Controls.Add(this.cmbInterval);
            this.tpgNetWorkSetup.Controls.Add(this.lblProtocol);
            this.tpgNetWorkSetup.Controls.Add(this.cmbProtocol);
            this.tpgNetWorkSetup.Controls.Add(this.btnSetCom);
            this.tpgNetWorkSetup.Controls.Add(this.grpAlert);
            this.tpgNetWorkSetup.Controls.Add(this.grpEthernet);
            this.tpgNetWorkSetup.Controls.Add(this.lblNetworkType);
            this.tpgNetWorkSetup.Controls.Add(this.cmbNetworkType);
            this.tpgNetWorkSetup.Controls.Add(this.grpRS232C);
            this.tpgNetWorkSetup.Location = new System.Drawing.Point(4, 22);
            this.tpgNetWorkSetup.Name = "tpgNetWorkSetup";
            this.tpgNetWorkSetup.Size = new System.Drawing.Size(980, 554);
            this.tpgNetWorkSetup.TabIndex = 8;
            this.tpgNetWorkSetup.Tag = "IDB10021";
            this.tpgNetWorkSetup.Text = "通信設定";
            this.tpgNetWorkSetup.UseVisualStyleBackColor = true;
            // 
            // grpMeasurementMode
            // 
            this.grpMeasurementMode.Controls.Add(this.grpRegularMeasure);
            this.grpMeasurementMode.Location = new System.Drawing.Point(659, 52);
            this.grpMeasurementMode.Name = "grpMeasurementMode";
            this.grpMeasurementMode.Size = new System.Drawing.Size(309, 167);
            this.grpMeasurementMode.TabIndex = 8;
            this.grpMeasurementMode.TabStop = false;
            this.grpMeasurementMode.Tag = "IDB10034";
            this.grpMeasurementMode.Text = "計測モード";
            // 
            // grpRegularMeasure
            // 
            this.grpRegularMeasure.Controls.Add(this.rdoRegularMeasureLightMode);
            this.grpRegularMeasure.Controls.Add(this.rdoRegularMeasureStandardMode);
            this.grpRegularMeasure.Location = new System.Drawing.Point(25, 16);
            this.grpRegularMeasure.Name = "grpRegularMeasure";
            this.grpRegularMeasure.Size = new System.Drawing.Size(278, 61);
            this.grpRegularMeasure.TabIndex = 0;
            this.grpRegularMeasure.TabStop = false;
            this.grpRegularMeasure.Tag = "IDB10035";
            this.grpRegularMeasure.Text = "定期計測";
            // 
            // rdoRegularMeasureLightMode
            // 
            this.rdoRegularMeasureLightMode.AutoSize = true;
            this.rdoRegularMeasureLightMode.Location = new System.Drawing.Point(17, 39);
            this.rdoRegularMeasureLightMode.Name = "rdoRegularMeasureLightMode";
            this.rdoRegularMeasureLightMode.Size = new System.Drawing.Size(103, 16);
            this.rdoRegularMeasureLightMode.TabIndex = 1;
            this.rdoRegularMeasureLightMode.TabStop = true;
            this.rdoRegularMeasureLightMode.Tag = "IDB10037";
            this.rdoRegularMeasureLightMode.Text = "データ限定モード";
            this.rdoRegularMeasureLightMode.UseVisualStyleBackColor = true;
            this.rdoRegularMeasureLightMode.CheckedChanged += new System.EventHandler(this.rdoRegularMeasureLightMode_CheckedChanged);
            // 
            // rdoRegularMeasureStandardMode
            // 
            this.rdoRegularMeasureStandardMode.AutoSize = true;
            this.rdoRegularMeasureStandardMode.Location = new System.Drawing.Point(17, 18);
            this.rdoRegularMeasureStandardMode.Name = "rdoRegularMeasureStandardMode";
            this.rdoRegularMeasureStandardMode.Size = new System.Drawing.Size(111, 16);
            this.rdoRegularMeasureStandardMode.TabIndex = 0;
            this.rdoRegularMeasureStandardMode.TabStop = true;
            this.rdoRegularMeasureStandardMode.Tag = "IDB10036";
            this.rdoRegularMeasureStandardMode.Text = "全項目計測モード";
            this.rdoRegularMeasureStandardMode.UseVisualStyleBackColor = true;
            this.rdoRegularMeasureStandardMode.CheckedChanged += new System.EventHandler(this.rdoRegularMeasureStandardMode_CheckedChanged);
            // 
            // lblSetMemoCom
            // 
            this.lblSetMemoCom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
|System.Windows.Forms.AnchorStyles.Right)));
            this.lblSetMemoCom.Location = new System.Drawing.Point(12, 519);
            this.lblSetMemoCom.Name = "lblSetMemoCom";
            this.lblSetMemoCom.Size = new System.Drawing.Size(806, 23);
            this.lblSetMemoCom.TabIndex = 10;
            this.lblSetMemoCom.Tag = "IDB10022";
            this.lblSetMemoCom.Text = "説明";
            this.lblSetMemoCom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblInterval
            // 
            this.lblInterval.BackColor = System.Drawing.Color.Transparent;
            this.lblInterval.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblInterval.Location = new System.Drawing.Point(427, 25);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(55, 12);
            this.lblInterval.TabIndex = 4;
            this.lblInterval.Tag = "IDB10003";
            this.lblInterval.Text = "通信間隔";
            // 
            // cmbInterval
            // 
            this.cmbInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInterval.FormattingEnabled = true;
            this.cmbInterval.Items.AddRange(new object[] {
            "1分",
            "5分",
            "10分"});
            this.cmbInterval.KMSelectedValue = null;
            this.cmbInterval.Location = new System.Drawing.Point(486, 22);
            this.cmbInterval.Name = "cmbInterval";
            this.cmbInterval.Size = new System.Drawing.Size(76, 20);
            this.cmbInterval.TabIndex = 5;
            this.cmbInterval.Tag = "IDB10029";
            this.cmbInterval.SelectedIndexChanged += new System.EventHandler(this.cmbInterval_SelectedIndexChanged);
            // 
            // lblProtocol
            // 
            this.lblProtocol.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblProtocol.Location = new System.Drawing.Point(225, 25);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Size = new System.Drawing.Size(55, 12);
            this.lblProtocol.TabIndex = 2;
            this.lblProtocol.Tag = "IDB10002";
            this.lblProtocol.Text = "プロトコル";
            // 
            // cmbProtocol
            // 
            this.cmbProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProtocol.FormattingEnabled = true;
            this.cmbProtocol.KMSelectedValue = null;
            this.cmbProtocol.Location = new System.Drawing.Point(286, 22);
            this.cmbProtocol.Name = "cmbProtocol";
            this.cmbProtocol.Size = new System.Drawing.Size(TIME_SLEEP, 20);
            this.cmbProtocol.TabIndex = 3;
            this.cmbProtocol.Tag = "IDB10028";
            this.cmbProtocol.SelectedIndexChanged += new System.EventHandler(this.cmbProtocol_SelectedIndexChanged);
            // 
            // btnSetCom
            // 
            this.btnSetCom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetCom.Location = new System.Drawing.Point(838, 519);
            this.btnSetCom.Name = "btnSetCom";
            this.btnSetCom.Size = new System.Drawing.Size(130, 23);
            this.btnSetCom.TabIndex = 11;
            this.btnSetCom.Tag = "IDB10020";
            this.btnSetCom.Text = "設定";
            this.btnSetCom.UseVisualStyleBackColor = true;
            this.btnSetCom.Click += new System.EventHandler(this.btnSetCom_Click);
            // 
            // grpAlert
            // 
            this.grpAlert.Controls.Add(this.rdoAlertOff);
            this.grpAlert.Controls.Add(this.rdoAlertOn);
            this.grpAlert.Location = new System.Drawing.Point(659, 14);
            this.grpAlert.Name = "grpAlert";
            this.grpAlert.Size = new System.Drawing.Size(172, 32);
            this.grpAlert.TabIndex = 6;
            this.grpAlert.TabStop = false;
            this.grpAlert.Tag = "IDB10004";
            this.grpAlert.Text = "警告音";
            // 
            // rdoAlertOff
            // 
            this.rdoAlertOff.Location = new System.Drawing.Point(92, 11);
            this.rdoAlertOff.Name = "rdoAlertOff";
            this.rdoAlertOff.Size = new System.Drawing.Size(74, 16);
            this.rdoAlertOff.TabIndex = 1;
            this.rdoAlertOff.TabStop = true;
            this.rdoAlertOff.Tag = "IDB10006";
            this.rdoAlertOff.Text = "なし";
            this.rdoAlertOff.UseVisualStyleBackColor = true;
            this.rdoAlertOff.CheckedChanged += new System.EventHandler(this.rdoAlertOff_CheckedChanged);
            // 
            // rdoAlertOn
            // 
            this.rdoAlertOn.Location = new System.Drawing.Point(8, 11);
            this.rdoAlertOn.Name = "rdoAlertOn";
            this.rdoAlertOn.Size = new System.Drawing.Size(78, 16);
            this.rdoAlertOn.TabIndex = 0;
            this.rdoAlertOn.TabStop = true;
            this.rdoAlertOn.Tag = "IDB10005";
            this.rdoAlertOn.Text = "あり";
            this.rdoAlertOn.UseVisualStyleBackColor = true;
            this.rdoAlertOn.CheckedChanged += new System.EventHandler(this.rdoAlertOn_CheckedChanged);
            // 
            // grpEthernet
            // 
            this.grpEthernet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
|System.Windows.Forms.AnchorStyles.Left)));
            this.grpEthernet.Controls.Add(this.grpPartner);
            this.grpEthernet.Controls.Add(this.grpPCSide);
            this.grpEthernet.Enabled = false;
            this.grpEthernet.Location = new System.Drawing.Point(11, 225);
            this.grpEthernet.Name = "grpEthernet";
            this.grpEthernet.Size = new System.Drawing.Size(957, 275);
            this.grpEthernet.TabIndex = 9;
            this.grpEthernet.TabStop = false;
            this.grpEthernet.Tag = "IDB10025";
            this.grpEthernet.Text = "Ethernet";
            // 
            // grpPartner
            // 
            this.grpPartner.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
|System.Windows.Forms.AnchorStyles.Left)));
            this.grpPartner.Controls.Add(this.pnlEtherInf);
            this.grpPartner.Controls.Add(this.lblEthernetName);
            this.grpPartner.Controls.Add(this.lblPartnerNo);
            this.grpPartner.Controls.Add(this.lblPartnerPortNo);
            this.grpPartner.Controls.Add(this.lblPartnerIP);
            this.grpPartner.Location = new System.Drawing.Point(338, 22);
            this.grpPartner.Name = "grpPartner";
            this.grpPartner.Size = new System.Drawing.Size(613, 240);
            this.grpPartner.TabIndex = 1;
            this.grpPartner.TabStop = false;
            this.grpPartner.Tag = "IDB10016";
            this.grpPartner.Text = "通信相手側";
            // 
            // pnlEtherInf
            // 
            this.pnlEtherInf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
|System.Windows.Forms.AnchorStyles.Left)));
            this.pnlEtherInf.AutoScroll = true;
            this.pnlEtherInf.Controls.Add(this.kmePartner_20);
            this.pnlEtherInf.Controls.Add(this.kmePartner_19);
            this.pnlEtherInf.Controls.Add(this.kmePartner_18);
            this.pnlEtherInf.Controls.Add(this.kmePartner_17);
            this.pnlEtherInf.Controls.Add(this.kmePartner_16);
            this.pnlEtherInf.Controls.Add(this.kmePartner_15);
            this.pnlEtherInf.Controls.Add(this.kmePartner_14);
            this.pnlEtherInf.Controls.Add(this.kmePartner_13);
            this.pnlEtherInf.Controls.Add(this.kmePartner_12);
            this.pnlEtherInf.Controls.Add(this.kmePartner_11);
            this.pnlEtherInf.Controls.Add(this.kmePartner_10);
            this.pnlEtherInf.Controls.Add(this.kmePartner_09);
            this.pnlEtherInf.Controls.Add(this.kmePartner_08);
            this.pnlEtherInf.Controls.Add(this.kmePartner_07);
            this.pnlEtherInf.Controls.Add(this.kmePartner_06);
            this.pnlEtherInf.Controls.Add(this.kmePartner_05);
            this.pnlEtherInf.Controls.Add(this.kmePartner_04);
            this.pnlEtherInf.Controls.Add(this.kmePartner_03);
            this.pnlEtherInf.Controls.Add(this.kmePartner_02);
            this.pnlEtherInf.Controls.Add(this.kmePartner_01);
            this.pnlEtherInf.Location = new System.Drawing.Point(22, 40);
            this.pnlEtherInf.Name = "pnlEtherInf";
            this.pnlEtherInf.Size = new System.Drawing.Size(550, 200);
            this.pnlEtherInf.TabIndex = 4;
            // 
            // kmePartner_20
            // 
            this.kmePartner_20.BeforeEtherName = null;
            this.kmePartner_20.BeforeIPAddress = null;
            this.kmePartner_20.BeforePortNo = null;
            this.kmePartner_20.EtherName = "";
            this.kmePartner_20.EtherNo = 20;
            this.kmePartner_20.IPOctet1 = "";
            this.kmePartner_20.IPOctet2 = "";
            this.kmePartner_20.IPOctet3 = "";
            this.kmePartner_20.IPOctet4 = "";
            this.kmePartner_20.Location = new System.Drawing.Point(1, 532);
            this.kmePartner_20.Name = "kmePartner_20";
            this.kmePartner_20.PortNo = "";
            this.kmePartner_20.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_20.TabIndex = 19;
            // 
            // kmePartner_19
            // 
            this.kmePartner_19.BeforeEtherName = null;
            this.kmePartner_19.BeforeIPAddress = null;
            this.kmePartner_19.BeforePortNo = null;
            this.kmePartner_19.EtherName = "";
            this.kmePartner_19.EtherNo = 19;
            this.kmePartner_19.IPOctet1 = "";
            this.kmePartner_19.IPOctet2 = "";
            this.kmePartner_19.IPOctet3 = "";
            this.kmePartner_19.IPOctet4 = "";
            this.kmePartner_19.Location = new System.Drawing.Point(1, 504);
            this.kmePartner_19.Name = "kmePartner_19";
            this.kmePartner_19.PortNo = "";
            this.kmePartner_19.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_19.TabIndex = 18;
            // 
            // kmePartner_18
            // 
            this.kmePartner_18.BeforeEtherName = null;
            this.kmePartner_18.BeforeIPAddress = null;
            this.kmePartner_18.BeforePortNo = null;
            this.kmePartner_18.EtherName = "";
            this.kmePartner_18.EtherNo = 18;
            this.kmePartner_18.IPOctet1 = "";
            this.kmePartner_18.IPOctet2 = "";
            this.kmePartner_18.IPOctet3 = "";
            this.kmePartner_18.IPOctet4 = "";
            this.kmePartner_18.Location = new System.Drawing.Point(1, 476);
            this.kmePartner_18.Name = "kmePartner_18";
            this.kmePartner_18.PortNo = "";
            this.kmePartner_18.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_18.TabIndex = 17;
            // 
            // kmePartner_17
            // 
            this.kmePartner_17.BeforeEtherName = null;
            this.kmePartner_17.BeforeIPAddress = null;
            this.kmePartner_17.BeforePortNo = null;
            this.kmePartner_17.EtherName = "";
            this.kmePartner_17.EtherNo = 17;
            this.kmePartner_17.IPOctet1 = "";
            this.kmePartner_17.IPOctet2 = "";
            this.kmePartner_17.IPOctet3 = "";
            this.kmePartner_17.IPOctet4 = "";
            this.kmePartner_17.Location = new System.Drawing.Point(1, 448);
            this.kmePartner_17.Name = "kmePartner_17";
            this.kmePartner_17.PortNo = "";
            this.kmePartner_17.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_17.TabIndex = 16;
            // 
            // kmePartner_16
            // 
            this.kmePartner_16.BeforeEtherName = null;
            this.kmePartner_16.BeforeIPAddress = null;
            this.kmePartner_16.BeforePortNo = null;
            this.kmePartner_16.EtherName = "";
            this.kmePartner_16.EtherNo = 16;
            this.kmePartner_16.IPOctet1 = "";
            this.kmePartner_16.IPOctet2 = "";
            this.kmePartner_16.IPOctet3 = "";
            this.kmePartner_16.IPOctet4 = "";
            this.kmePartner_16.Location = new System.Drawing.Point(1, 420);
            this.kmePartner_16.Name = "kmePartner_16";
            this.kmePartner_16.PortNo = "";
            this.kmePartner_16.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_16.TabIndex = 15;
            // 
            // kmePartner_15
            // 
            this.kmePartner_15.BeforeEtherName = null;
            this.kmePartner_15.BeforeIPAddress = null;
            this.kmePartner_15.BeforePortNo = null;
            this.kmePartner_15.EtherName = "";
            this.kmePartner_15.EtherNo = 15;
            this.kmePartner_15.IPOctet1 = "";
            this.kmePartner_15.IPOctet2 = "";
            this.kmePartner_15.IPOctet3 = "";
            this.kmePartner_15.IPOctet4 = "";
            this.kmePartner_15.Location = new System.Drawing.Point(1, 392);
            this.kmePartner_15.Name = "kmePartner_15";
            this.kmePartner_15.PortNo = "";
            this.kmePartner_15.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_15.TabIndex = 14;
            // 
            // kmePartner_14
            // 
            this.kmePartner_14.BeforeEtherName = null;
            this.kmePartner_14.BeforeIPAddress = null;
            this.kmePartner_14.BeforePortNo = null;
            this.kmePartner_14.EtherName = "";
            this.kmePartner_14.EtherNo = 14;
            this.kmePartner_14.IPOctet1 = "";
            this.kmePartner_14.IPOctet2 = "";
            this.kmePartner_14.IPOctet3 = "";
            this.kmePartner_14.IPOctet4 = "";
            this.kmePartner_14.Location = new System.Drawing.Point(1, 364);
            this.kmePartner_14.Name = "kmePartner_14";
            this.kmePartner_14.PortNo = "";
            this.kmePartner_14.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_14.TabIndex = 13;
            // 
            // kmePartner_13
            // 
            this.kmePartner_13.BeforeEtherName = null;
            this.kmePartner_13.BeforeIPAddress = null;
            this.kmePartner_13.BeforePortNo = null;
            this.kmePartner_13.EtherName = "";
            this.kmePartner_13.EtherNo = 13;
            this.kmePartner_13.IPOctet1 = "";
            this.kmePartner_13.IPOctet2 = "";
            this.kmePartner_13.IPOctet3 = "";
            this.kmePartner_13.IPOctet4 = "";
            this.kmePartner_13.Location = new System.Drawing.Point(1, 336);
            this.kmePartner_13.Name = "kmePartner_13";
            this.kmePartner_13.PortNo = "";
            this.kmePartner_13.Size = new System.Drawing.Size(532, 29);
            this.kmePartner_13.TabIndex = 12;
            // 
            // kmePartner_12
            // 
            this.kmePartner_12.BeforeEtherName = null;
            this.kmePartner_12.BeforeIPAddress = null;
            this.kmePartner_12.BeforePortNo = null;
            this.kmePartner_12.EtherName = "";
            this.kmePartner_12.EtherNo = 12;
            this.kmePartner_12.IPOctet1 = "";
            this.kmePartner_12.IPOctet2 = "";
            this.kmePartner_12.IPOctet3 = "";
            this.kmePartner_12.IPOctet4 = "";
            this.kmePartner_12.Location = new System.Drawing.Point(1, 308);
            this.kmePartner_12.Name = "kmePartner_12";
            this.kmePartner_12.PortNo = "";
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
            this.InitializeComponentPart5();
        }
    }
}
