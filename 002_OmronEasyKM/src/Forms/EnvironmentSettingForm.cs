/*
 * Holds the declarations for one part of the partial EnvironmentSettingForm, a KMFormBase window
 * whose controls are spread over seven tab pages: network, unit, group, file output, communication
 * test, application and terminal name. Settings defaults are kept as strings, for example "60" for
 * the interval and "9600" for the baud rate, so any numeric use of them needs a parse first. Seven
 * bool flags are named one per tab, and several arrays are typed for the custom row controls:
 * partner, unit, group, grouping, communication state and terminal. The numbered control fields
 * are separate declarations from those arrays. Each array field is null until something assigns
 * it.
 */
using System.ComponentModel;
using System.IO.Ports;
using System.Resources;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;

using Library = Omron.EasyKM.Library;

namespace Omron.EasyKM.Forms
{
    public partial class EnvironmentSettingForm : KMFormBase
    {
        /// <summary>
        /// ネットワーク種類(デフォルト値)
        /// </summary>
        private const string DEF_NETTYPE = "0";
        /// <summary>
        /// プロトコル(デフォルト値)
        /// </summary>
        private const string DEF_PROTOCOL = "0";
        /// <summary>
        /// 通信間隔(デフォルト値)
        /// </summary>
        private const string DEF_INTERVAL = "60";
        /// <summary>
        /// 警報使用(デフォルト値)
        /// </summary>
        private const string DEF_ALERT_OFF = "0";
        /// <summary>
        /// 警報使用(デフォルト値)
        /// </summary>
        private const string DEF_ALERT_ON = "1";
        /// <summary>
        /// 通常測定モード(デフォルト値)
        /// </summary>
        private const string DEF_REGULAR_MEASURE_STANDARD_MODE = "0";
        /// <summary>
        /// 通常測定モード(デフォルト値)
        /// </summary>
        private const string DEF_REGULAR_MEASURE_LIGHT_MODE = "1";
        /// <summary>
        /// 記録ONモード(デフォルト値)
        /// </summary>
        private const string DEF_LOGGING_STANDARD_MODE = "0";
        /// <summary>
        /// 記録ONモード(デフォルト値)
        /// </summary>
        private const string DEF_LOGGING_LIGHT_MODE = "1";
        /// <summary>
        /// 3状態判別モード(デフォルト値)
        /// </summary>
        private const string DEF_3STATE_STANDARD_MODE = "0";
        /// <summary>
        /// 3状態判別モード(デフォルト値)
        /// </summary>
        private const string DEF_3STATE_LIGHT_MODE = "1";
        /// <summary>
        /// ボーレート(デフォルト値)
        /// </summary>
        private const string DEF_BAUDRATE = "9600";
        /// <summary>
        /// データビット(デフォルト値)
        /// </summary>
        private const string DEF_DATABIT = "7";
        /// <summary>
        /// ストップビット(デフォルト値)
        /// </summary>
        private const string DEF_STOPBIT = "2";
        /// <summary>
        /// 垂直パリティ(デフォルト値)
        /// </summary>
        private const string DEF_VERTICALPARITY = "1";
        /// <summary>
        /// TAG監視機能(デフォルト値)
        /// </summary>
        private const string DEF_OBJECT_OFF = "0";
        /// <summary>
        /// TAG監視機能(デフォルト値)
        /// </summary>
        private const string DEF_OBJECT_ON = "1";
        /// <summary>
        /// 保存先(デフォルト値)
        /// </summary>
        private const string DEF_OUTPUT_N = "0";
        /// <summary>
        /// 保存先(デフォルト値)
        /// </summary>
        private const string DEF_OUTPUT_U = "1";
        /// <summary>
        /// 出力タイミング(デフォルト値)
        /// </summary>
        private const string DEF_OUTPUT_CYCLE = "0";
        /// <summary>
        /// テキストコラム名
        /// </summary>
        private const string COL_NAME_TEXT = "text";
        /// <summary>
        /// バリューコラム名
        /// </summary>
        private const string COL_NAME_VALUE = "value";
        /// <summary>
        /// ウエイト時間
        /// </summary>
        private const int TIME_SLEEP = 100;
        /// <summary>
        /// 通信テスト実施用表示ウエイト時間
        /// </summary>
        private const int COMM_TEST_EXEC_DISP_TIME_SLEEP = 1000;
        /// <summary>
        /// デフォルト画面背景色
        /// </summary>
        private const string DEF_COLOR_BACKGROUND = "DimGray";
        /// <summary>
        /// 復帰単位
        /// </summary>
        private const int RETURN_UNIT = 50;

        #region ネットワークパートナー種類設定用定義

        /// <summary>
        /// COMPOWAY-Fプロトコル名
        /// </summary>
        private const string COMPOWAY_F = "0";

        #endregion

        #region ネットワークPC側設定情報

        /// <summary>
        /// PCの環境変数「システムドライブ」パス
        /// </summary>
        private const string ENV_SYSTEM_DRIVE = @"SystemDrive";
        /// <summary>
        /// PCの環境変数「システムルート」パス
        /// </summary>
        private const string ENV_SYSTEM_ROOT = @"SystemRoot";

        #endregion

        #region 通信テスト用定義

        /// <summary>
        /// 通信テスト正常終了メッセージID
        /// </summary>
        private const string COMM_TEST_MSG_ID_END = "MIB50001";
        /// <summary>
        /// 通信テスト中止完了メッセージID
        /// </summary>
        private const string COMM_TEST_MSG_ID_CANCEL = "MIB50002";

        #endregion

        #region ユニット情報設定用定義

        /// <summary>
        /// 通信タイムアウトメッセージID
        /// </summary>
        private const string ID_TOOLTIP_COMM_TIMEOUT = "IDB50012";
        /// <summary>
        /// ユニット情報取得失敗メッセージID
        /// </summary>
        private const string ID_TOOLTIP_FAILED_GET_UNIT = "IDB50018";
        /// <summary>
        /// ユニット種類不一致メッセージID
        /// </summary>
        private const string ID_TOOLTIP_UNIT_KIND_MISMATCH = "IDB50025";
        /// <summary>
        /// 相線不一致メッセージID
        /// </summary>
        private const string ID_TOOLTIP_PHASE_WIRE_MISMATCH = "IDB50026";
        /// <summary>
        /// アプリ表示の1相2線のトーキングデフォルト値
        /// </summary>
        private const string ID_APP_PHASE_WIRE_1 = "IDB50027";
        /// <summary>
        /// アプリ表示の1相3線のトーキングデフォルト値
        /// </summary>
        private const string ID_APP_PHASE_WIRE_2 = "IDB50028";
        /// <summary>
        /// アプリ表示の相線(測定用結線1)のトーキングデフォルト値
        /// </summary>
        private const string ID_MEASURE_SYN_BLOCK_1 = "IDB50029";
        /// <summary>
        /// アプリ表示の相線(測定用結線2)のトーキングデフォルト値
        /// </summary>
        private const string ID_MEASURE_SYN_BLOCK_2 = "IDB50030";
        /// <summary>
        /// 取得対象パラメータ
        /// </summary>
        private const string ID_APP_PHASE_WIRE_TYPE = "IDB50031";

        #endregion ユニット情報設定用定義

        #region 言語対応用定義

        /// <summary>
        /// 言語自動選択
        /// </summary>
        private const string LANGUAGE_CODE_AUTO = "auto";
        /// <summary>
        /// 英語
        /// </summary>
        private const string LANGUAGE_CODE_EN = "en";
        /// <summary>
        /// 日本語
        /// </summary>
        private const string LANGUAGE_CODE_JA = "ja";
        /// <summary>
        /// 韓国語
        /// </summary>
        private const string LANGUAGE_CODE_KO = "ko";
        /// <summary>
        /// 中国語(簡体字)      
        /// </summary>
        private const string LANGUAGE_CODE_ZH_CH = "zh-cn";
        /// <summary>
        /// 中国語(繁体字)  
        /// </summary>
        private const string LANGUAGE_CODE_ZH_TW = "zh-tw";
        #endregion 言語対応用定義

        #region 50E対応用定義
        /// <summary>KM50Eのユニット名</summary>
        private const string KMUNITCONTROL_NAME = "kmuUnitInfo_{0}";
        #endregion

        #region  端子名称設定用定義

        /// <summary>デフォルトの単相2線の値</summary>
        private const string DEFULT_SINGLE_APPLICABLE_PHASE_WIRE = "2";
        /// <summary>デフォルトの単相3線の値</summary>
        private const string DEFULT_DOUBLE_APPLICABLE_PHASE_WIRE = "2,2";
        /// <summary>区切り文字</summary>
        private const char CHAR_COMMA = ',';

        #endregion 

        /// <summary>
        /// LINEUPデータ列：単体ユニット番号
        /// </summary>
        private const string KMSETUP_LINEUP_DATA_COL_INTGUINO = "INTGUINO";

        /// <summary>
        /// 測定用結線_回路1
        /// </summary>
        private const string MEAS_SYN_BLOCK_VAL_WIRE1 = "0";

        /// <summary>
        /// 測定用結線_回路2
        /// </summary>
        private const string MEAS_SYN_BLOCK_VAL_WIRE2 = "1";

        /// <summary>
        /// タブ「ネットワーク設定」を開いたとき
        /// </summary>
        private bool blnTabNetWorkSetup;
        /// <summary>
        /// タブ「ユニット情報設定」を開いたとき
        /// </summary>
        private bool blnTabUnit;
        /// <summary>
        /// タブ「グループ情報設定」を開いたとき
        /// </summary>
        private bool blnTabGroup;
        /// <summary>
        /// タブ「ファイル出力」を開いたとき
        /// </summary>
        private bool blnTabFileOutput;
        /// <summary>
        /// タブ「通信テスト」を開いたとき
        /// </summary>
        private bool blnTabCommTest;
        /// <summary>
        /// タブ「アプリ設定」を開いたとき
        /// </summary>
        private bool blnTabAppSetting;
        /// <summary>
        /// タブ「端子名称設定」を開いたとき
        /// </summary>
        private bool blnTabTarmnalName;

        /// <summary>
        /// ネットワークパートナー情報コントロール配列
        /// </summary>
        private KMEtherInfomation[] kmEtherInfoList;
        /// <summary>
        /// ユニット情報コントロール配列
        /// </summary>
        private KMUnitInfomation[] kmUnitInfoList;
        /// <summary>
        /// グループ情報コントロール配列
        /// </summary>
        private KMGroupInfomation[] kmGroupInfoList;
        /// <summary>
        /// ユニットグルーピングコントロール配列
        /// </summary>
        private KMUnitGrouping[] kmUnitGroupingList;
        /// <summary>
        /// ユニット通信状態表示コントロール配列
        /// </summary>
        private KMComStateDisplay[] kmComStateList;
        /// <summary>
        /// 端子名称表示コントロール配列
        /// </summary>
        private KMTerminalInfo[] kmTerminalInfoList;
        /// <summary>
        /// ユニットKMListItem配列
        /// </summary>
        private KMListItem[] kmUnitItemList;
        /// <summary>
        /// ネットワークパートナーKMListItem配列
        /// </summary>
        private KMListItem[] kmEtherItemList;
        /// <summary>
        /// 通信テストの通信割り込み制御用
        /// true:割り込み
        /// falase:割込みなし
        /// </summary>
        private bool blnInterruptCommunicationFlg = false;

        /// <summary>
        /// 通信テスト中止ボタンを押下後の初期値設定用
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Holds the form's non-visual components. Disposing the container disposes every component
        /// that was added to it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Hosts the seven TabPage fields below. Each page pairs by name with a blnTab* flag:
        /// tpgNetWorkSetup with blnTabNetWorkSetup, tpgUnit with blnTabUnit, tpgGroup with
        /// blnTabGroup, tpgFileOutput with blnTabFileOutput, tpgCommTest with blnTabCommTest,
        /// tpgApplication with blnTabAppSetting, and tpgKM1TarminalName with blnTabTarmnalName.
        /// </summary>
        private TabControl tctrlEnvSetup;
        /// <summary>
        /// Network settings page. The fields declared from here up to tpgUnit are named for
        /// interval, protocol, alert, Ethernet and RS-232C settings.
        /// </summary>
        private TabPage tpgNetWorkSetup;
        private Label lblInterval;
        /// <summary>
        /// Communication interval choice. Its named default, DEF_INTERVAL, is the string "60"
        /// rather than a number.
        /// </summary>
        private KMCombo cmbInterval;
        private Label lblProtocol;
        /// <summary>
        /// Protocol choice. DEF_PROTOCOL and COMPOWAY_F are both "0", so the default protocol value
        /// and the COMPOWAY-F code are the same string.
        /// </summary>
        private KMCombo cmbProtocol;
        private KMButton btnSetCom;
        private GroupBox grpAlert;
        /// <summary>
        /// Alert off/on pair. Radio buttons in the same container are mutually exclusive in Windows
        /// Forms, so checking one unchecks the other. The named defaults are DEF_ALERT_OFF "0" and
        /// DEF_ALERT_ON "1".
        /// </summary>
        private RadioButton rdoAlertOff;
        private RadioButton rdoAlertOn;
        /// <summary>
        /// Ethernet settings, split into a partner group and a PC-side group, each with its own IP
        /// and port fields.
        /// </summary>
        private GroupBox grpEthernet;
        private GroupBox grpPartner;
        private Label lblEthernetName;
        private Label lblPartnerNo;
        private Label lblPartnerPortNo;
        private Label lblPartnerIP;
        private GroupBox grpPCSide;
        /// <summary>
        /// PC-side IP is a combo, while the PC-side port is a free TextBox. A TextBox's Text can be
        /// empty or non-numeric, so reading it as a port number needs a parse that can fail.
        /// </summary>
        private KMCombo cmbPCSideIP;
        private TextBox txtPCSidePortNo;
        private Label lblPCSidePortNo;
        private Label lblPCSideIP;
        private Label lblNetworkType;
        /// <summary>
        /// Network type choice, with named default DEF_NETTYPE "0".
        /// </summary>
        private KMCombo cmbNetworkType;
        /// <summary>
        /// RS-232C settings. The serial defaults are strings: DEF_BAUDRATE "9600", DEF_DATABIT "7",
        /// DEF_STOPBIT "2" and DEF_VERTICALPARITY "1".
        /// </summary>
        private GroupBox grpRS232C;
        private GroupBox grpMethod;
        private Label lblBaudrate;
        private KMCombo cmbBaudrate;
        private Label lblVerticalParity;
        private KMCombo cmbDatabit;
        private KMCombo cmbVerticalParity;
        private Label lblDatabit;
        private Label lblStopbit;
        private KMCombo cmbStopbit;
        private GroupBox grpPort;
        private Label lblPort;
        /// <summary>
        /// Port choice inside grpPort, kept apart from the transmission settings in grpMethod.
        /// </summary>
        private KMCombo cmbPort;
        /// <summary>
        /// Unit settings page, with a bulk-setting group on top and a two-column list of unit rows
        /// below.
        /// </summary>
        private TabPage tpgUnit;
        private GroupBox grpAllSetUnit;
        private Label lblUnitArea;
        /// <summary>
        /// Unit range entered as free text for the bulk setting. It can be empty or hold text that
        /// is not a number.
        /// </summary>
        private TextBox txtUnitAreaUnit;
        private KMButton btnAllSetUnit;
        private Label lblAllSetEtherUnit;
        private Label lblAllSetUnitKind;
        private Label lblAllSetObject;
        private Label lblAllSetUnitName;
        private TextBox txtAllSetUnitName;
        private KMCombo cmbAllSetEtherUnit;
        /// <summary>
        /// Bulk-setting object checkbox. Its named defaults are DEF_OBJECT_OFF "0" and
        /// DEF_OBJECT_ON "1".
        /// </summary>
        private CheckBox chkAllSetObject;
        private KMCombo cmbAllSetUnitKind;
        /// <summary>
        /// Column headings come in Left/Right pairs for unit number, name, object, kind, Ethernet
        /// unit and delete. This matches the two column panels pnlUnitLeft and pnlUnitRight.
        /// </summary>
        private Label lblEtherUnitRight;
        private Label lblEtherUnitLeft;
        private Label lblDeleteRight;
        private Label lblUnitKindRight;
        private Label lblUnit;
        private Label lblObjectRight;
        private Label lblUnitRestValue;
        private Label lblUnitNameRight;
        private Label lblUnitRestString;
        private Label lblUnitNoRight;
        private Label lblDeleteLeft;
        private Label lblUnitKindLeft;
        private KMButton btnSetUnit;
        private Label lblObjectLeft;
        private Label lblUnitNameLeft;
        private Label lblUnitNoLeft;
        /// <summary>
        /// Panel for the unit rows. The kmUnitInfoList array is typed for KMUnitInfomation, the
        /// same type as the kmuUnitInfo_NN fields.
        /// </summary>
        private Panel pnlUnit;
        /// <summary>
        /// Group settings page, with bulk assignment of a group number to a unit range, a grouping
        /// list and a group name list.
        /// </summary>
        private TabPage tpgGroup;
        private GroupBox grpAllSetGroup;
        private Label lblGroupNoGroup;
        /// <summary>
        /// Group number picked for the bulk group assignment. The unit range beside it is free
        /// text, so it may be empty or not numeric.
        /// </summary>
        private KMCombo cmbGroupNoGroup;
        private Label lblUnitAreaGroup;
        private TextBox txtUnitAreaGroup;
        private KMButton btnAllSetGroup;
        private GroupBox grpGrouping;
        private Label lblGroupNo;
        private Label lblCircuitNameGrouping;
        private Label lblCircuitNoGrouping;
        private Label lblUnitNameGrouping;
        private Label lblUnitGrouping;
        /// <summary>
        /// Panel for grouping rows. The kmUnitGroupingList array is typed for KMUnitGrouping
        /// controls.
        /// </summary>
        private Panel pnlGrouping;
        private KMButton btnSetGroup;
        private GroupBox grpGroupNameSetting;
        private Label lblDeleteSetting;
        private Label lblGroupNoSetting;
        private Label lblGroupNameSetting;
        /// <summary>
        /// File output page. It has a checkbox, a timing combo whose named default is
        /// DEF_OUTPUT_CYCLE "0", and a destination text box with a reference button. DEF_OUTPUT_N
        /// "0" and DEF_OUTPUT_U "1" are the two named destination defaults.
        /// </summary>
        private TabPage tpgFileOutput;
        private Label lblExplanation;
        private KMButton btnSetting;
        private KMButton btnReference;
        private TextBox txtOutput;
        private Label lblOutput;
        private Label lblTiming;
        private KMCombo cmbTiming;
        private CheckBox chkFileOutput;
        private Label lblSetMemoCom;
        /// <summary>
        /// Communication test page, with start and stop buttons, a status label, and legend-style
        /// panel and label pairs for unit kinds and connection states.
        /// </summary>
        private TabPage tpgCommTest;
        private KMCombo cboTiming;
        private KMCombo comboBox36;
        private Panel pnlEtherInf;
        private Label lblSetMemoUnit;
        private Panel pnlUnitRight;
        private Panel pnlUnitLeft;
        private Label lblSetMemoGroup;
        private Panel pnlGroup;
        /// <summary>
        /// Unit kind group, with one Panel and Label pair per kind: KM50E, KM50C, KM2040B and
        /// KM100. The KE1PGR1C, KE1CTD8E, KM1EMU8A, KM1PMU1_2A and KE1ZCT8E pairs are declared
        /// further down.
        /// </summary>
        private GroupBox grpType;
        /// <summary>
        /// Connection status group, with one Panel and Label pair each for unconnected, connection
        /// failure and connection success.
        /// </summary>
        private GroupBox grpConnectStatus;
        /// <summary>
        /// A FlowLayoutPanel places its children in the order of its Controls collection and wraps
        /// them as space runs out. Positions therefore follow insertion order, not set coordinates.
        /// </summary>
        private FlowLayoutPanel pnlMainFrame;
        private Panel pnlKM50E;
        private Label lblKM50E;
        private Panel pnlKM50C;
        private Label lblKM50C;
        private Panel pnlKM2040B;
        private Label lblKM2040B;
        private Panel pnlKM100;
        private Label lblKM100;
        private Panel pnlUnconnected;
        private Label lblUnconnected;
        private Panel pnlConnectFailure;
        private Label lblConnectFailure;
        private Panel pnlConnectSuccess;
        private Label lblConnectSuccess;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label12;
        private Label label14;
        private Label label13;
        private KMButton btnTestStart;
        /// <summary>
        /// Scrolling panel. The kmComStateList array is typed for KMComStateDisplay controls.
        /// </summary>
        private Panel pnlScroll;
        /// <summary>
        /// Twenty partner controls, numbered 01 to 20. They are declared out of order (01, then 08
        /// down to 02, then 20 down to 09), so declaration order gives no numbering; only the
        /// suffix in each name does. The kmEtherInfoList array is typed for this control type.
        /// </summary>
        private KMEtherInfomation kmePartner_01;
        private KMEtherInfomation kmePartner_08;
        private KMEtherInfomation kmePartner_07;
        private KMEtherInfomation kmePartner_06;
        private KMEtherInfomation kmePartner_05;
        private KMEtherInfomation kmePartner_04;
        private KMEtherInfomation kmePartner_03;
        private KMEtherInfomation kmePartner_02;
        private KMEtherInfomation kmePartner_20;
        private KMEtherInfomation kmePartner_19;
        private KMEtherInfomation kmePartner_18;
        private KMEtherInfomation kmePartner_17;
        private KMEtherInfomation kmePartner_16;
        private KMEtherInfomation kmePartner_15;
        private KMEtherInfomation kmePartner_14;
        private KMEtherInfomation kmePartner_13;
        private KMEtherInfomation kmePartner_12;
        private KMEtherInfomation kmePartner_11;
        private KMEtherInfomation kmePartner_10;
        private KMEtherInfomation kmePartner_09;
        /// <summary>
        /// Ninety-nine unit controls, kmuUnitInfo_01 to kmuUnitInfo_99, declared out of order.
        /// Their names follow KMUNITCONTROL_NAME "kmuUnitInfo_{0}" only when {0} is filled with two
        /// digits. For example, "07" gives "kmuUnitInfo_07", while an unpadded 7 gives
        /// "kmuUnitInfo_7", which matches no field.
        /// </summary>
        private KMUnitInfomation kmuUnitInfo_01;
        private KMUnitInfomation kmuUnitInfo_02;
        private KMUnitInfomation kmuUnitInfo_03;
        private KMUnitInfomation kmuUnitInfo_04;
        private KMUnitInfomation kmuUnitInfo_07;
        private KMUnitInfomation kmuUnitInfo_06;
        private KMUnitInfomation kmuUnitInfo_05;
        private KMUnitInfomation kmuUnitInfo_14;
        private KMUnitInfomation kmuUnitInfo_13;
        private KMUnitInfomation kmuUnitInfo_12;
        private KMUnitInfomation kmuUnitInfo_11;
        private KMUnitInfomation kmuUnitInfo_10;
        private KMUnitInfomation kmuUnitInfo_09;
        private KMUnitInfomation kmuUnitInfo_08;
        private KMUnitInfomation kmuUnitInfo_44;
        private KMUnitInfomation kmuUnitInfo_43;
        private KMUnitInfomation kmuUnitInfo_42;
        private KMUnitInfomation kmuUnitInfo_41;
        private KMUnitInfomation kmuUnitInfo_40;
        private KMUnitInfomation kmuUnitInfo_39;
        private KMUnitInfomation kmuUnitInfo_38;
        private KMUnitInfomation kmuUnitInfo_37;
        private KMUnitInfomation kmuUnitInfo_36;
        private KMUnitInfomation kmuUnitInfo_35;
        private KMUnitInfomation kmuUnitInfo_34;
        private KMUnitInfomation kmuUnitInfo_33;
        private KMUnitInfomation kmuUnitInfo_32;
        private KMUnitInfomation kmuUnitInfo_31;
        private KMUnitInfomation kmuUnitInfo_30;
        private KMUnitInfomation kmuUnitInfo_29;
        private KMUnitInfomation kmuUnitInfo_28;
        private KMUnitInfomation kmuUnitInfo_27;
        private KMUnitInfomation kmuUnitInfo_26;
        private KMUnitInfomation kmuUnitInfo_25;
        private KMUnitInfomation kmuUnitInfo_24;
        private KMUnitInfomation kmuUnitInfo_23;
        private KMUnitInfomation kmuUnitInfo_22;
        private KMUnitInfomation kmuUnitInfo_21;
        private KMUnitInfomation kmuUnitInfo_20;
        private KMUnitInfomation kmuUnitInfo_19;
        private KMUnitInfomation kmuUnitInfo_18;
        private KMUnitInfomation kmuUnitInfo_17;
        private KMUnitInfomation kmuUnitInfo_16;
        private KMUnitInfomation kmuUnitInfo_15;
        private KMUnitInfomation kmuUnitInfo_50;
        private KMUnitInfomation kmuUnitInfo_49;
        private KMUnitInfomation kmuUnitInfo_48;
        private KMUnitInfomation kmuUnitInfo_47;
        private KMUnitInfomation kmuUnitInfo_46;
        private KMUnitInfomation kmuUnitInfo_45;
        private KMUnitInfomation kmuUnitInfo_99;
        private KMUnitInfomation kmuUnitInfo_98;
        private KMUnitInfomation kmuUnitInfo_97;
        private KMUnitInfomation kmuUnitInfo_96;
        private KMUnitInfomation kmuUnitInfo_95;
        private KMUnitInfomation kmuUnitInfo_94;
        private KMUnitInfomation kmuUnitInfo_93;
        private KMUnitInfomation kmuUnitInfo_92;
        private KMUnitInfomation kmuUnitInfo_91;
        private KMUnitInfomation kmuUnitInfo_90;
        private KMUnitInfomation kmuUnitInfo_89;
        private KMUnitInfomation kmuUnitInfo_88;
        private KMUnitInfomation kmuUnitInfo_87;
        private KMUnitInfomation kmuUnitInfo_86;
        private KMUnitInfomation kmuUnitInfo_85;
        private KMUnitInfomation kmuUnitInfo_84;
        private KMUnitInfomation kmuUnitInfo_83;
        private KMUnitInfomation kmuUnitInfo_82;
        private KMUnitInfomation kmuUnitInfo_81;
        private KMUnitInfomation kmuUnitInfo_80;
        private KMUnitInfomation kmuUnitInfo_79;
        private KMUnitInfomation kmuUnitInfo_78;
        private KMUnitInfomation kmuUnitInfo_77;
        private KMUnitInfomation kmuUnitInfo_76;
        private KMUnitInfomation kmuUnitInfo_75;
        private KMUnitInfomation kmuUnitInfo_74;
        private KMUnitInfomation kmuUnitInfo_73;
        private KMUnitInfomation kmuUnitInfo_72;
        private KMUnitInfomation kmuUnitInfo_71;
        private KMUnitInfomation kmuUnitInfo_70;
        private KMUnitInfomation kmuUnitInfo_69;
        private KMUnitInfomation kmuUnitInfo_68;
        private KMUnitInfomation kmuUnitInfo_67;
        private KMUnitInfomation kmuUnitInfo_66;
        private KMUnitInfomation kmuUnitInfo_65;
        private KMUnitInfomation kmuUnitInfo_64;
        private KMUnitInfomation kmuUnitInfo_63;
        private KMUnitInfomation kmuUnitInfo_62;
        private KMUnitInfomation kmuUnitInfo_61;
        private KMUnitInfomation kmuUnitInfo_60;
        private KMUnitInfomation kmuUnitInfo_59;
        private KMUnitInfomation kmuUnitInfo_58;
        private KMUnitInfomation kmuUnitInfo_57;
        private KMUnitInfomation kmuUnitInfo_56;
        private KMUnitInfomation kmuUnitInfo_55;
        private KMUnitInfomation kmuUnitInfo_54;
        private KMUnitInfomation kmuUnitInfo_53;
        private KMUnitInfomation kmuUnitInfo_52;
        private KMUnitInfomation kmuUnitInfo_51;
        /// <summary>
        /// Fifty group controls, kmgGroupInfo_01 to kmgGroupInfo_50, declared in a mixed order. The
        /// kmGroupInfoList array is typed for this control type.
        /// </summary>
        private KMGroupInfomation kmgGroupInfo_01;
        private KMGroupInfomation kmgGroupInfo_10;
        private KMGroupInfomation kmgGroupInfo_09;
        private KMGroupInfomation kmgGroupInfo_08;
        private KMGroupInfomation kmgGroupInfo_07;
        private KMGroupInfomation kmgGroupInfo_06;
        private KMGroupInfomation kmgGroupInfo_05;
        private KMGroupInfomation kmgGroupInfo_04;
        private KMGroupInfomation kmgGroupInfo_03;
        private KMGroupInfomation kmgGroupInfo_02;
        private KMGroupInfomation kmgGroupInfo_20;
        private KMGroupInfomation kmgGroupInfo_19;
        private KMGroupInfomation kmgGroupInfo_18;
        private KMGroupInfomation kmgGroupInfo_17;
        private KMGroupInfomation kmgGroupInfo_16;
        private KMGroupInfomation kmgGroupInfo_15;
        private KMGroupInfomation kmgGroupInfo_14;
        private KMGroupInfomation kmgGroupInfo_13;
        private KMGroupInfomation kmgGroupInfo_12;
        private KMGroupInfomation kmgGroupInfo_11;
        private KMGroupInfomation kmgGroupInfo_40;
        private KMGroupInfomation kmgGroupInfo_39;
        private KMGroupInfomation kmgGroupInfo_38;
        private KMGroupInfomation kmgGroupInfo_37;
        private KMGroupInfomation kmgGroupInfo_36;
        private KMGroupInfomation kmgGroupInfo_35;
        private KMGroupInfomation kmgGroupInfo_34;
        private KMGroupInfomation kmgGroupInfo_33;
        private KMGroupInfomation kmgGroupInfo_32;
        private KMGroupInfomation kmgGroupInfo_31;
        private KMGroupInfomation kmgGroupInfo_30;
        private KMGroupInfomation kmgGroupInfo_29;
        private KMGroupInfomation kmgGroupInfo_28;
        private KMGroupInfomation kmgGroupInfo_27;
        private KMGroupInfomation kmgGroupInfo_26;
        private KMGroupInfomation kmgGroupInfo_25;
        private KMGroupInfomation kmgGroupInfo_24;
        private KMGroupInfomation kmgGroupInfo_23;
        private KMGroupInfomation kmgGroupInfo_22;
        private KMGroupInfomation kmgGroupInfo_21;
        private KMGroupInfomation kmgGroupInfo_50;
        private KMGroupInfomation kmgGroupInfo_49;
        private KMGroupInfomation kmgGroupInfo_48;
        private KMGroupInfomation kmgGroupInfo_47;
        private KMGroupInfomation kmgGroupInfo_46;
        private KMGroupInfomation kmgGroupInfo_45;
        private KMGroupInfomation kmgGroupInfo_44;
        private KMGroupInfomation kmgGroupInfo_43;
        private KMGroupInfomation kmgGroupInfo_42;
        private KMGroupInfomation kmgGroupInfo_41;
        /// <summary>
        /// Stop button for the communication test. blnInterruptCommunicationFlg is true for an
        /// interrupt and false for none, and COMM_TEST_MSG_ID_CANCEL names the stop-complete
        /// message.
        /// </summary>
        private KMButton btnTestStop;
        /// <summary>
        /// Status text for the communication test. COMM_TEST_MSG_ID_END and COMM_TEST_MSG_ID_CANCEL
        /// name the normal end and cancel-complete messages.
        /// </summary>
        private Label lblTestSts;
        /// <summary>
        /// Application settings page, holding language, date format, measurement mode and time
        /// difference.
        /// </summary>
        private TabPage tpgApplication;
        private GroupBox grpLanguage;
        /// <summary>
        /// Language choice. Six codes are declared for it: "auto", "en", "ja", "ko", "zh-cn" and
        /// "zh-tw". The Chinese codes are lowercase with a hyphen.
        /// </summary>
        private KMCombo cmbLanguage;
        private KMButton btnSetApp;
        private Panel pnlKE1PGR1C;
        private Label lblKE1PGR1C;
        private Label label16;
        private Panel pnlKE1CTD8E;
        private Label lblKE1CTD8E;
        private Label label15;
        private GroupBox grpDateFormat;
        private KMCombo cmbDateFormat;
        private GroupBox grpMeasurementMode;
        private GroupBox grpRegularMeasure;
        /// <summary>
        /// Regular measurement mode pair in one group box, so the two buttons are mutually
        /// exclusive. The named defaults are DEF_REGULAR_MEASURE_STANDARD_MODE "0" and
        /// DEF_REGULAR_MEASURE_LIGHT_MODE "1".
        /// </summary>
        private RadioButton rdoRegularMeasureLightMode;
        private RadioButton rdoRegularMeasureStandardMode;
        private GroupBox grpTimeDifference;
        /// <summary>
        /// Time difference, with lblMinute beside it. NumericUpDown.Value is a decimal, and
        /// assigning a value outside Minimum to Maximum throws ArgumentOutOfRangeException, so a
        /// stored value has to be in range before it is set.
        /// </summary>
        private NumericUpDown numTimeDifference;
        private Label lblMinute;
        private Panel panel1;
        private Label lblDateFormat;
        private Label lblTimeDifference;
        /// <summary>
        /// Terminal name page, with one row per unit showing number, name, kind and phase wire. The
        /// default phase-wire strings are split on CHAR_COMMA: "2" yields one entry {"2"}, and
        /// "2,2" yields two entries {"2","2"}.
        /// </summary>
        private TabPage tpgKM1TarminalName;
        private Label lblPhaseWire;
        private Label lblUnitKind;
        private Label lblUnitName;
        private Label lblUnitNo;
        /// <summary>
        /// Panel for terminal rows. The kmTerminalInfoList array is typed for KMTerminalInfo
        /// controls.
        /// </summary>
        private Panel pnlTarminalName;
        private Label lblTerminalName;
        private Label lblTerminalUse;
        private Label lblTerminalNo;
        private Label label1;
        private KMButton btnSetTerminal;
        private Label label2;
        /// <summary>
        /// Mismatch indicator pair. IDB50025 and IDB50026 are declared as the unit-kind and
        /// phase-wire mismatch message IDs.
        /// </summary>
        private Panel pnlMismatch;
        private Label lblMismatch;
        private Panel pnlKM1EMU8A;
        private Label lblKM1EMU8A;
        private Label label4;
        private Label label6;
        private Panel pnlKM1PMU1_2A;
        private Label lblKM1PMU1_2A;
        private Panel pnlKE1ZCT8E;
        private Label lblKE1ZCT8E;
        private Label label7;

        /// <summary>
        /// 通信テスト中止ボタン押下後の通信テスト実施表示用アニメーション用
        /// </summary>
        private Timer commTestExecDispTimer;
    }
}
