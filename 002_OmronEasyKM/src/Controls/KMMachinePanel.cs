/*
 * Builds a settings panel that loads the parameters of one unit into generated KMMachineSetting
 * controls, and writes edited values to chosen units of the same GUINo lineup family. Construction
 * localizes the captions, fills the unit and group combos from the KMInf dataset, and creates one
 * control for each top-level Params row of the lineup. A read runs an attribute read, then a
 * timer-polled parameter read that ends in ReadParam. A write picks target units, checks them and
 * stores converted values in each unit's CurrentTable. After confirmation, a timer-polled write
 * ends in a summary of units that were limited, mismatched, blocked or unreachable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Linq;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Utility;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Forms;

namespace Omron.EasyKM.Controls
{
    /// <summary>
    /// ユニット設定パネルコントロール
    /// </summary>
    public class KMMachinePanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Source name passed to AgencyForm.ExceptionHandling by every handler in this control that
        /// catches exceptions.
        /// </summary>
        private const string UNITSETTING_FORM = "UnitSettingForm";   //[No.P11]
        /// <summary>
        /// InputEnable codes read from the Params table. "0" makes a control permanently read-only
        /// and "1" makes it editable. Any other value, or an empty one, aborts control generation
        /// with MEC10009.
        /// </summary>
        private const string Enable_FALSE = "0"; // 数値入力不可[No.P11]
        private const string Enable_TRUE = "1"; // 数値入力可[No.P11]
        /// <summary>
        /// InputType codes from the Params table: "0" is a text box, "1" a combo box and "2" radio
        /// buttons. Any other code aborts control generation with MEC10009.
        /// </summary>
        private const string CONTROL_TEXT = "0"; // InputTypeがテキストボックスの設定[No.P11]
        private const string CONTROL_COMBO = "1"; //InputTypeがコンボボックスの設定[No.P11]
        private const string CONTROL_RADIO = "2"; // InputTypeがラジオボタンの設定[No.P11]
        /// <summary>
        /// CommentPos codes that place the explanation to the right ("0") or below ("1") the input.
        /// The column is required even when there is no explanation text.
        /// </summary>
        private const string POS_RIGHT = "0"; // CommentPosが右側[No.P11]
        private const string POS_BOTTOM = "1"; // CommentPosが下側[No.P11]
        /// <summary>
        /// Format string that marks a clock-time item. Its "HH:MM" limits are turned into a
        /// four-digit number, so "07:30" becomes 730.
        /// </summary>
        private const string INPUT_FORMAT_TIME = "HH:MM"; // 画面表示用時刻形式 [No.P11]
        /// <summary>
        /// Only formats whose first character equals this letter may have empty limits; for them an
        /// empty limit becomes 0 instead of aborting generation.
        /// </summary>
        private const string INPUT_FORMAT_STR = "X"; // ASCIIコード [No.P11]

        /// <summary>
        /// 設定読込resourceID
        /// </summary>
        private const string KMMACHINEPANEL_SETTINGREAD_RESOURCE_ID = "IDC10002";

        /// <summary>
        /// ユニットNo.resourceID
        /// </summary>
        private const string KMMACHINEPANEL_UNIT_NO_RESOURCE_ID = "IDC10003";

        /// <summary>
        /// 読込resourceID
        /// </summary>
        private const string KMMACHINEPANEL_READ_RESOURCE_ID = "IDC10004";

        /// <summary>
        /// 設定書込resourceID
        /// </summary>
        private const string KMMACHINEPANEL_SETTINGWRITE_RESOURCE_ID = "IDC10005";

        /// <summary>
        /// 指定したユニットresourceID
        /// </summary>
        private const string KMMACHINEPANEL_SPECIFIED_UNIT_RESOURCE_ID = "IDC10006";

        /// <summary>
        /// 同一グループの同一形式のユニットresourceID
        /// </summary>
        private const string KMMACHINEPANEL_SAMEGROUP_SAMEFORM_UNIT_RESOURCE_ID = "IDC10007";

        /// <summary>
        /// 同一形式の全ユニットresourceID
        /// </summary>
        private const string KMMACHINEPANEL_ALL_UNIT_RESOURCE_ID = "IDC10008";

        /// <summary>
        /// ユニットNo.resourceID
        /// </summary>
        private const string KMMACHINEPANEL_UNITNO_WRITE_RESOURCE_ID = "IDC10009";

        /// <summary>
        /// グループNo.resourceID
        /// </summary>
        private const string KMMACHINEPANEL_GROUPNO_WRITE_RESOURCE_ID = "IDC10010";

        /// <summary>
        /// 書込resourceID
        /// </summary>
        private const string KMMACHINEPANEL_WRITE_RESOURCE_ID = "IDC10011";

        /// <summary>
        /// 注釈説明resourceID
        /// </summary>
        private const string KMMACHINEPANEL_EXP_RESOURCE_ID = "IDC00001";

        /// <summary>
        /// 属性変更失敗メッセージID
        /// </summary>
        private const string KMMACHINEPANEL_WRITE_ATRRIBUTE_ERR_MES_ID = "IGC00001";

        /// <summary>
        /// 機種優先度機能OFF設定メッセージID
        /// </summary>
        private const string KMMACHINEPANEL_WRITE_PRIORITY_KIND_ERR_MES_ID = "IGC00002";

        /// <summary>
        /// 通信不可メッセージID
        /// </summary>
        private const string KMMACHINEPANEL_WRITE_COMM_ERR_MES_ID = "IGC00003";

        /// <summary>
        /// 書込み制限ユニットメッセージID
        /// </summary>
        private const string KMMACHINEPANEL_WRITE_LIMIT_MES_ID = "IGC00004";

        /// <summary>
        /// 自SVの下限値 ＜ 自SVの上限値の相関NGメッセージID
        /// </summary>
        private const string KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_0 = "MEC10045";

        /// <summary>
        /// 自SVの下限値 ≦ 自SVの上限値の相関NGメッセージID
        /// </summary>
        private const string KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_1 = "MEC10046";

        /// <summary>
        /// 自入力項目の値 ≦ 他入力項目の値の相関NGメッセージID
        /// </summary>
        private const string KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_2 = "MEC10047";

        /// <summary>
        /// 自入力項目の値 ＜ 他入力項目の値の相関NGメッセージID
        /// </summary>
        private const string KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_3 = "MEC10048";

        /// <summary>
        /// 自入力項目の値 ≧ 他入力項目の値の相関NGメッセージID
        /// </summary>
        private const string KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_4 = "MEC10049";

        /// <summary>
        /// 自入力項目の値 ＞ 他入力項目の値の相関NGメッセージID
        /// </summary>
        private const string KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_5 = "MEC10050";

        /// <summary>
        /// Interval in milliseconds of the read and write polling timers. Each tick only checks the
        /// communication manager's state, so this sets how quickly the end of an exchange is
        /// noticed.
        /// </summary>
        private const int TIME_SLEEP = 100;                          // 通信チェック用時間
        /// <summary>
        /// DateTime cannot represent 24:00 as a time of day, so a limit written this way is mapped
        /// straight to the number 2400 instead of going through DateTime.TryParse.
        /// </summary>
        private const string CONV_FORMAT_TIME_2400 = "24:00";        // 画面表示用の時刻形式の最大値
        private const string TIMEVALUE_2400 = "2400";                // 通信データ用の時刻形式の最大値

        /// <summary>
        /// Designer container that owns the tooltip; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;      //[No.P11]
        private Panel pnlSetting;
        private FlowLayoutPanel fpnlLeft;
        private FlowLayoutPanel fpnlRight;
        private GroupBox grpWrite;
        private KMButton btnWrite;
        private Label lblWriteGroupName;
        private ComboBox cmbWriteUnitNo5;
        private ComboBox cmbWriteUnitNo4;
        private ComboBox cmbWriteUnitNo3;
        private ComboBox cmbWriteUnitNo2;
        private ComboBox cmbWriteGroupNo;
        private ComboBox cmbWriteUnitNo1;
        private Label lblWriteGroupNo;
        private Label lblWriteUnitNo;
        private RadioButton rdoAllUnit;
        private RadioButton rdoGroupUnit;
        private RadioButton rdoUnit;
        private GroupBox grpRead;
        private KMButton btnRead;
        private Label lblReadUnitName;
        private ComboBox cmbReadUnitNo;
        private Label lblReadUnitNo;
        private Panel panel1;
        private ToolTip ttipMachinePanel;
        private Label lblExp;
        /// <summary>
        /// Stays false until InitForm has finished. While it is false, InitForm runs its steps and
        /// the two combo SelectedIndexChanged handlers ignore the change events that data binding
        /// raises.
        /// </summary>
        private bool blnInit; //初期化除外用フラグ

        /// <summary>
        /// GROUPING table from KMInf. It has one column per group number, and row 0 holds a
        /// comma-separated list of member unit numbers. btnWrite_Click reads the chosen group's
        /// members from column groupNo − 1.
        /// </summary>
        private DataTable dtGrouping = null;
        /// <summary>
        /// Sorted unit numbers that belong to at least one listed group and whose kind is in this
        /// panel's GUINo family. SetComboItemGroupNo builds it, and btnWrite_Click uses it to
        /// filter a group's members.
        /// </summary>
        private int[] unitNoGroup = null;
        /// <summary>
        /// ユニットNo.格納リスト
        /// </summary>
        private List<int> unitList;
        /// <summary>
        /// Number of units in unitList, recorded just before each WriteParam call.
        /// </summary>
        private int unitListCount = 0;
        /// <summary>
        /// Number of generated parameter controls. CheckControlValue walks this many entries of
        /// kmsParams, and the left/right column split is derived from it.
        /// </summary>
        private int controlNum = 0;
        /// <summary>
        /// Lineup number given to the constructor. It selects the Data_Id of the parameter set, the
        /// lineup row used for captions, and through GUINo the family of unit kinds offered in the
        /// combos.
        /// </summary>
        private int lineupType = 0;
        /// <summary>
        /// Generated parameter controls in creation order. Each Tag holds the parameter's NameID,
        /// which ReadParam and WriteParam match against the ItemID column of a unit's CurrentTable.
        /// </summary>
        private KMMachineSetting[] kmsParams;
        /// <summary>
        /// Comma-joined unit numbers entered in single-unit mode, such as "03,07". They are shown
        /// in the write confirmation and cleared once the user confirms.
        /// </summary>
        private string TargetUnitNo = "";
        /// <summary>
        /// A new timer instance is created for every read and every write, and each one is stopped
        /// by its own Tick handler once the exchange ends.
        /// </summary>
        private System.Windows.Forms.Timer timerRead;
        private System.Windows.Forms.Timer timerWrite;
        /// <summary>
        /// True from the tick that starts an interrupt exchange until a later idle tick finishes
        /// it. The read and write timers share this flag, so both depend on it being reset at the
        /// end of each exchange.
        /// </summary>
        private bool blnInterruptCommunicationFlg = false;
        /// <summary>
        /// WriteParam recreates these result lists on every call and timerWrite_Tick turns them
        /// into the error summary. The _attributeErrUnit list holds kind mismatches,
        /// _priorityKindErrUnit holds units refused by the priority check, _commErrUnit holds
        /// unreachable units and _writeTargetUnit holds the units actually sent.
        /// </summary>
        private List<int> _attributeErrUnit;
        private List<int> _priorityKindErrUnit;
        private List<int> _commErrUnit;
        private List<int> _writeTargetUnit;
        /// <summary>
        /// 書き込み制限対象ユニットリスト
        /// </summary>
        private List<int> _writeLimitUnit;

        ///<summary>
        ///読込時のユニット機種
        ///</summary>
        int _readUnitKind = -1;

        /// <summary>
        /// 読み込みフラグ
        /// </summary>
        private bool _ReadFlg = false;

        /// <summary>
        /// フォームを閉じる破棄されるリソースを使用しているコンポーネントのリスト [No.P11]
        /// </summary>
        /// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; base.Dispose handles the control tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード [No.P11]

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容
        /// をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlSetting = new System.Windows.Forms.Panel();
            this.fpnlRight = new System.Windows.Forms.FlowLayoutPanel();
            this.fpnlLeft = new System.Windows.Forms.FlowLayoutPanel();
            this.grpWrite = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdoAllUnit = new System.Windows.Forms.RadioButton();
            this.rdoGroupUnit = new System.Windows.Forms.RadioButton();
            this.rdoUnit = new System.Windows.Forms.RadioButton();
            this.lblWriteGroupName = new System.Windows.Forms.Label();
            this.cmbWriteUnitNo5 = new System.Windows.Forms.ComboBox();
            this.cmbWriteUnitNo4 = new System.Windows.Forms.ComboBox();
            this.cmbWriteUnitNo3 = new System.Windows.Forms.ComboBox();
            this.cmbWriteUnitNo2 = new System.Windows.Forms.ComboBox();
            this.cmbWriteGroupNo = new System.Windows.Forms.ComboBox();
            this.cmbWriteUnitNo1 = new System.Windows.Forms.ComboBox();
            this.lblWriteGroupNo = new System.Windows.Forms.Label();
            this.lblWriteUnitNo = new System.Windows.Forms.Label();
            this.grpRead = new System.Windows.Forms.GroupBox();
            this.lblReadUnitName = new System.Windows.Forms.Label();
            this.cmbReadUnitNo = new System.Windows.Forms.ComboBox();
            this.lblReadUnitNo = new System.Windows.Forms.Label();
            this.ttipMachinePanel = new System.Windows.Forms.ToolTip(this.components);
            this.lblExp = new System.Windows.Forms.Label();
            this.btnWrite = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.btnRead = new Omron.EasyKM.Library.Common.Controls.KMButton();
            this.pnlSetting.SuspendLayout();
            this.grpWrite.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpRead.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSetting
            // 
            this.pnlSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlSetting.AutoScroll = true;
            this.pnlSetting.BackColor = System.Drawing.Color.Transparent;
            this.pnlSetting.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSetting.Controls.Add(this.fpnlRight);
            this.pnlSetting.Controls.Add(this.fpnlLeft);
            this.pnlSetting.Location = new System.Drawing.Point(3, 90);
            this.pnlSetting.Name = "pnlSetting";
            this.pnlSetting.Size = new System.Drawing.Size(975, 400);
            this.pnlSetting.TabIndex = 7;
            // 
            // fpnlRight
            // 
            this.fpnlRight.AutoSize = true;
            this.fpnlRight.BackColor = System.Drawing.Color.Transparent;
            this.fpnlRight.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.fpnlRight.Location = new System.Drawing.Point(490, 10);
            this.fpnlRight.Name = "fpnlRight";
            this.fpnlRight.Size = new System.Drawing.Size(375, 380);
            this.fpnlRight.TabIndex = 3;
            //
            // fpnlLeft
            // 
            this.fpnlLeft.AutoSize = true;
            this.fpnlLeft.BackColor = System.Drawing.Color.Transparent;
            this.fpnlLeft.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.fpnlLeft.Location = new System.Drawing.Point(2, 10);
            this.fpnlLeft.Name = "fpnlLeft";
            this.fpnlLeft.Size = new System.Drawing.Size(375, 380);
            this.fpnlLeft.TabIndex = 0;
            // 
            // grpWrite
            // 
            this.grpWrite.BackColor = System.Drawing.Color.Transparent;
            this.grpWrite.Controls.Add(this.panel1);
            this.grpWrite.Controls.Add(this.btnWrite);
            this.grpWrite.Controls.Add(this.lblWriteGroupName);
            this.grpWrite.Controls.Add(this.cmbWriteUnitNo5);
            this.grpWrite.Controls.Add(this.cmbWriteUnitNo4);
            this.grpWrite.Controls.Add(this.cmbWriteUnitNo3);
            this.grpWrite.Controls.Add(this.cmbWriteUnitNo2);
            this.grpWrite.Controls.Add(this.cmbWriteGroupNo);
            this.grpWrite.Controls.Add(this.cmbWriteUnitNo1);
            this.grpWrite.Controls.Add(this.lblWriteGroupNo);
            this.grpWrite.Controls.Add(this.lblWriteUnitNo);
            this.grpWrite.Location = new System.Drawing.Point(357, 3);
            this.grpWrite.Name = "grpWrite";
            this.grpWrite.Size = new System.Drawing.Size(613, 80);
            this.grpWrite.TabIndex = 1;
            this.grpWrite.TabStop = false;
            this.grpWrite.Tag = KMMACHINEPANEL_SETTINGWRITE_RESOURCE_ID;
            this.grpWrite.Text = "設定書込";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdoAllUnit);
            this.panel1.Controls.Add(this.rdoGroupUnit);
            this.panel1.Controls.Add(this.rdoUnit);
            this.panel1.Location = new System.Drawing.Point(6, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(225, 67);
            this.panel1.TabIndex = 0;
            // 
            // rdoAllUnit
            // 
            this.rdoAllUnit.Location = new System.Drawing.Point(12, 45);
            this.rdoAllUnit.Name = "rdoAllUnit";
            this.rdoAllUnit.Size = new System.Drawing.Size(208, 16);
            this.rdoAllUnit.TabIndex = 2;
            this.rdoAllUnit.TabStop = true;
            this.rdoAllUnit.Tag = KMMACHINEPANEL_ALL_UNIT_RESOURCE_ID;
            this.rdoAllUnit.Text = "同一形式の全ユニット";
            this.rdoAllUnit.UseVisualStyleBackColor = true;
            this.rdoAllUnit.CheckedChanged += new System.EventHandler(this.rdoAllUnit_CheckedChanged);
            // 
            // rdoGroupUnit
            // 
            this.rdoGroupUnit.Location = new System.Drawing.Point(12, 25);
            this.rdoGroupUnit.Name = "rdoGroupUnit";
            this.rdoGroupUnit.Size = new System.Drawing.Size(208, 16);
            this.rdoGroupUnit.TabIndex = 1;
            this.rdoGroupUnit.TabStop = true;
            this.rdoGroupUnit.Tag = KMMACHINEPANEL_SAMEGROUP_SAMEFORM_UNIT_RESOURCE_ID;
            this.rdoGroupUnit.Text = "同一グループの同一形式のユニット";
            this.rdoGroupUnit.UseVisualStyleBackColor = true;
            this.rdoGroupUnit.CheckedChanged += new System.EventHandler(this.rdoGroupUnit_CheckedChanged);
            // 
            // rdoUnit
            // 
            this.rdoUnit.Location = new System.Drawing.Point(12, 4);
            this.rdoUnit.Name = "rdoUnit";
            this.rdoUnit.Size = new System.Drawing.Size(208, 16);
            this.rdoUnit.TabIndex = 0;
            this.rdoUnit.TabStop = true;
            this.rdoUnit.Tag = KMMACHINEPANEL_SPECIFIED_UNIT_RESOURCE_ID;
            this.rdoUnit.Text = "指定したユニット";
            this.rdoUnit.UseVisualStyleBackColor = true;
            this.rdoUnit.CheckedChanged += new System.EventHandler(this.rdoUnit_CheckedChanged);
            // 
            // lblWriteGroupName
            // 
            this.lblWriteGroupName.Location = new System.Drawing.Point(369, 39);
            this.lblWriteGroupName.Name = "lblWriteGroupName";
            this.lblWriteGroupName.Size = new System.Drawing.Size(168, 12);
            this.lblWriteGroupName.TabIndex = 10;
            this.lblWriteGroupName.Text = "グループ名称";
            // 
            // cmbWriteUnitNo5
            // 
            this.cmbWriteUnitNo5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWriteUnitNo5.FormattingEnabled = true;
            this.cmbWriteUnitNo5.Location = new System.Drawing.Point(543, 12);
            this.cmbWriteUnitNo5.MaxLength = 2;
            this.cmbWriteUnitNo5.Name = "cmbWriteUnitNo5";
            this.cmbWriteUnitNo5.Size = new System.Drawing.Size(52, 20);
            this.cmbWriteUnitNo5.TabIndex = 6;
            // 
            // cmbWriteUnitNo4
            // 
            this.cmbWriteUnitNo4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWriteUnitNo4.FormattingEnabled = true;
            this.cmbWriteUnitNo4.Location = new System.Drawing.Point(485, 12);
            this.cmbWriteUnitNo4.MaxLength = 2;
            this.cmbWriteUnitNo4.Name = "cmbWriteUnitNo4";
            this.cmbWriteUnitNo4.Size = new System.Drawing.Size(52, 20);
            this.cmbWriteUnitNo4.TabIndex = 5;
            // 
            // cmbWriteUnitNo3
            // 
            this.cmbWriteUnitNo3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWriteUnitNo3.FormattingEnabled = true;
            this.cmbWriteUnitNo3.Location = new System.Drawing.Point(427, 12);
            this.cmbWriteUnitNo3.MaxLength = 2;
            this.cmbWriteUnitNo3.Name = "cmbWriteUnitNo3";
            this.cmbWriteUnitNo3.Size = new System.Drawing.Size(52, 20);
            this.cmbWriteUnitNo3.TabIndex = 4;
            // 
            // cmbWriteUnitNo2
            // 
            this.cmbWriteUnitNo2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWriteUnitNo2.FormattingEnabled = true;
            this.cmbWriteUnitNo2.Location = new System.Drawing.Point(369, 12);
            this.cmbWriteUnitNo2.MaxLength = 2;
            this.cmbWriteUnitNo2.Name = "cmbWriteUnitNo2";
            this.cmbWriteUnitNo2.Size = new System.Drawing.Size(52, 20);
            this.cmbWriteUnitNo2.TabIndex = 3;
            // 
            // cmbWriteGroupNo
            // 
            this.cmbWriteGroupNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWriteGroupNo.FormattingEnabled = true;
            this.cmbWriteGroupNo.Location = new System.Drawing.Point(311, 36);
            this.cmbWriteGroupNo.MaxLength = 2;
            this.cmbWriteGroupNo.Name = "cmbWriteGroupNo";
            this.cmbWriteGroupNo.Size = new System.Drawing.Size(52, 20);
            this.cmbWriteGroupNo.TabIndex = 9;
            this.cmbWriteGroupNo.SelectedIndexChanged += new System.EventHandler(this.cmbWriteGroupNo_SelectedIndexChanged);
            // 
            // cmbWriteUnitNo1
            // 
            this.cmbWriteUnitNo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWriteUnitNo1.FormattingEnabled = true;
            this.cmbWriteUnitNo1.Location = new System.Drawing.Point(311, 12);
            this.cmbWriteUnitNo1.MaxLength = 2;
            this.cmbWriteUnitNo1.Name = "cmbWriteUnitNo1";
            this.cmbWriteUnitNo1.Size = new System.Drawing.Size(52, 20);
            this.cmbWriteUnitNo1.TabIndex = 2;
            // 
            // lblWriteGroupNo
            // 
            this.lblWriteGroupNo.Location = new System.Drawing.Point(237, 39);
            this.lblWriteGroupNo.Name = "lblWriteGroupNo";
            this.lblWriteGroupNo.Size = new System.Drawing.Size(68, 12);
            this.lblWriteGroupNo.TabIndex = 8;
            this.lblWriteGroupNo.Tag = KMMACHINEPANEL_GROUPNO_WRITE_RESOURCE_ID;
            this.lblWriteGroupNo.Text = "グループNo.";
            // 
            // lblWriteUnitNo
            // 
            this.lblWriteUnitNo.Location = new System.Drawing.Point(237, 16);
            this.lblWriteUnitNo.Name = "lblWriteUnitNo";
            this.lblWriteUnitNo.Size = new System.Drawing.Size(68, 12);
            this.lblWriteUnitNo.TabIndex = 1;
            this.lblWriteUnitNo.Tag = KMMACHINEPANEL_UNITNO_WRITE_RESOURCE_ID;
            this.lblWriteUnitNo.Text = "ユニットNo.";
            // 
            // grpRead
            // 
            this.grpRead.BackColor = System.Drawing.Color.Transparent;
            this.grpRead.Controls.Add(this.btnRead);
            this.grpRead.Controls.Add(this.lblReadUnitName);
            this.grpRead.Controls.Add(this.cmbReadUnitNo);
            this.grpRead.Controls.Add(this.lblReadUnitNo);
            this.grpRead.Location = new System.Drawing.Point(3, 3);
            this.grpRead.Name = "grpRead";
            this.grpRead.Size = new System.Drawing.Size(348, 80);
            this.grpRead.TabIndex = 0;
            this.grpRead.TabStop = false;
            this.grpRead.Tag = KMMACHINEPANEL_SETTINGREAD_RESOURCE_ID;
            this.grpRead.Text = "設定読込";
            // 
            // lblReadUnitName
            // 
            this.lblReadUnitName.AutoSize = true;
            this.lblReadUnitName.Location = new System.Drawing.Point(134, 26);
            this.lblReadUnitName.Name = "lblReadUnitName";
            this.lblReadUnitName.Size = new System.Drawing.Size(63, 12);
            this.lblReadUnitName.TabIndex = 2;
            this.lblReadUnitName.Tag = "";
            this.lblReadUnitName.Text = "ユニット名称";
            // 
            // cmbReadUnitNo
            // 
            this.cmbReadUnitNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReadUnitNo.FormattingEnabled = true;
            this.cmbReadUnitNo.Location = new System.Drawing.Point(74, 23);
            this.cmbReadUnitNo.MaxLength = 2;
            this.cmbReadUnitNo.Name = "cmbReadUnitNo";
            this.cmbReadUnitNo.Size = new System.Drawing.Size(52, 20);
            this.cmbReadUnitNo.TabIndex = 1;
            this.cmbReadUnitNo.SelectedIndexChanged += new System.EventHandler(this.cmbReadUnitNo_SelectedIndexChanged);
            // 
            // lblReadUnitNo
            // 
            this.lblReadUnitNo.Location = new System.Drawing.Point(6, 26);
            this.lblReadUnitNo.Name = "lblReadUnitNo";
            this.lblReadUnitNo.Size = new System.Drawing.Size(64, 12);
            this.lblReadUnitNo.TabIndex = 0;
            this.lblReadUnitNo.Tag = KMMACHINEPANEL_UNIT_NO_RESOURCE_ID;
            this.lblReadUnitNo.Text = "ユニットNo.";
            // 
            // lblExp
            // 
            this.lblExp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblExp.AutoSize = true;
            this.lblExp.Location = new System.Drawing.Point(10, 507);
            this.lblExp.Name = "lblExp";
            this.lblExp.Size = new System.Drawing.Size(35, 12);
            this.lblExp.TabIndex = 8;
            this.lblExp.Tag = KMMACHINEPANEL_EXP_RESOURCE_ID;
            this.lblExp.Text = "label1";
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new System.Drawing.Point(464, 52);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(130, 23);
            this.btnWrite.TabIndex = 10;
            this.btnWrite.Tag = KMMACHINEPANEL_WRITE_RESOURCE_ID;
            this.btnWrite.Text = "書込";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnRead
            // 
            this.btnRead.Location = new System.Drawing.Point(6, 52);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(130, 23);
            this.btnRead.TabIndex = 3;
            this.btnRead.Tag = KMMACHINEPANEL_READ_RESOURCE_ID;
            this.btnRead.Text = "読込";
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // KMMachinePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Menu;
            this.Controls.Add(this.lblExp);
            this.Controls.Add(this.pnlSetting);
            this.Controls.Add(this.grpWrite);
            this.Controls.Add(this.grpRead);
            this.Name = "KMMachinePanel";
            this.Size = new System.Drawing.Size(959, 545);
            this.pnlSetting.ResumeLayout(false);
            this.pnlSetting.PerformLayout();
            this.grpWrite.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.grpRead.ResumeLayout(false);
            this.grpRead.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Constructor

        /// <summary>
        /// タイプを設定してコントロールを生成する
        /// </summary>
        /// <param name="type">タイプ</param>
        public KMMachinePanel(int type)
        {
            // Copies the thread's formatting culture into its UI culture before any control or
            // resource is created, so UI-culture lookups on this thread follow the current
            // culture.
            System.Globalization.CultureInfo ci =
                System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci; 

            InitializeComponent();//[No.P11]

            // lineupType must be set before InitForm, which uses it to pick the lineup row, the
            // parameter Data_Id and the GUINo family for the combos.
            lineupType = type;
            // InitForm builds only while this is false, so this must be set before the call.
            this.blnInit = false;

            InitForm();
        }

        #endregion

        #region Public Method

        /// <summary>
        /// フォーム初期化
        /// </summary>
        public void InitForm()
        {
            // Runs its steps once. They stay in this order because the captions and combos depend
            // on lineupType, and SetParamControlSetting creates the controls that reading and
            // writing walk. An exception is reported through AgencyForm and leaves blnInit false,
            // so a later call runs all steps again.
            try
            {
                if (!blnInit)
                {
                    SetControlTagID();

                    //各パーツ初期化
                    InitControls();

                    //コントロールにアイテムを設定
                    SetComboItems(Program.SettingData.KMInf);

                    //パラメータコントロール生成
                    SetParamControlSetting(Program.SettingData.KMSeries.KMParam);

                    // Set only after every step has succeeded. From here on, the combo handlers
                    // update the name labels when the selection changes.
                    blnInit = true;

                }
            }
            catch (Exception ex)
            {
                AgencyForm.ExceptionHandling(UNITSETTING_FORM, ex);
            }
        }

        /// <summary>
        /// 各コントロール初期化
        /// </summary>
        private void InitControls()
        {

            // Clears leftover items; SetComboItems rebinds every combo to a new DataTable right
            // after this.
            cmbReadUnitNo.Items.Clear();
            cmbWriteUnitNo1.Items.Clear();
            cmbWriteUnitNo2.Items.Clear();
            cmbWriteUnitNo3.Items.Clear();
            cmbWriteUnitNo4.Items.Clear();
            cmbWriteUnitNo5.Items.Clear();
            cmbWriteGroupNo.Items.Clear();

            //設定書込ラジオボタン初期化
            rdoUnit.Checked = true;
            rdoGroupUnit.Checked = false;
            rdoAllUnit.Checked = false;

            lblReadUnitName.Text = "";
            cmbReadUnitNo.Enabled = true;
            // Disables the write-mode radios, the unit and group combos, and the write button.
            // Only a completed read calls AllChangeControlState(true) again, so nothing can be
            // written before values have been loaded.
            this.AllChangeControlState(false);
            lblWriteGroupName.Text = "";
        }

        #endregion
        /// <summary>
        /// 機種固有設定パネルのスクロール位置を設定する
        /// </summary>
        /// <param name="delta">ホイールした量</param>
        public void SetItemPanelScrollPosition(int delta)
        {
            // AppCommon.CalcScrollOffset turns the wheel delta into a vertical offset for
            // pnlSetting, and the horizontal position is reset to 0.
            int pos = AppCommon.CalcScrollOffset(this.pnlSetting, delta, -1);
            this.pnlSetting.AutoScrollPosition = new System.Drawing.Point(0, pos);
        }

        /// <summary>
        /// 画面部品のTagを言語更新対象のリソースIDで上書きする
        /// </summary>
        private void SetControlTagID()
        {
            // 設定読込
            this.grpRead.Text = LanguageDefineStorage.GetInstance().GetResource(KMMACHINEPANEL_SETTINGREAD_RESOURCE_ID).Value;
            // ユニットNo.
            this.lblReadUnitNo.Text = LanguageDefineStorage.GetInstance().GetResource(KMMACHINEPANEL_UNIT_NO_RESOURCE_ID).Value;
            // 読込
            this.btnRead.Text = LanguageDefineStorage.GetInstance().GetResource(KMMACHINEPANEL_READ_RESOURCE_ID).Value;
            // 設定書込
            this.grpWrite.Text = LanguageDefineStorage.GetInstance().GetResource(KMMACHINEPANEL_SETTINGWRITE_RESOURCE_ID).Value;
            // 指定したユニット
            this.rdoUnit.Text = LanguageDefineStorage.GetInstance().GetResource(KMMACHINEPANEL_SPECIFIED_UNIT_RESOURCE_ID).Value;
            // 同一グループの同一形式のユニット
            this.rdoGroupUnit.Text = LanguageDefineStorage.GetInstance().GetResource(KMMACHINEPANEL_SAMEGROUP_SAMEFORM_UNIT_RESOURCE_ID).Value;
            // 同一形式の全ユニット
            this.rdoAllUnit.Text = LanguageDefineStorage.GetInstance().GetResource(KMMACHINEPANEL_ALL_UNIT_RESOURCE_ID).Value;
            //ユニットNo.
            this.lblWriteUnitNo.Text = LanguageDefineStorage.GetInstance().GetResource(KMMACHINEPANEL_UNITNO_WRITE_RESOURCE_ID).Value;
            //グループNo.
            this.lblWriteGroupNo.Text = LanguageDefineStorage.GetInstance().GetResource(KMMACHINEPANEL_GROUPNO_WRITE_RESOURCE_ID).Value;
            //書込
            this.btnWrite.Text = LanguageDefineStorage.GetInstance().GetResource(KMMACHINEPANEL_WRITE_RESOURCE_ID).Value;


            // [No.P11]
            System.Data.DataTable dtLineup1 = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
            // Despite the method's name, it replaces the captions (Text) with localized resources.
            // The explanation line is shown only when the lineup row at position lineupType has
            // UnitAcquisition "1"; the Data table is indexed by row position here, not by its No
            // column.
            if (dtLineup1.Rows[this.lineupType]["UnitAcquisition"].ToString() == "1")
            {
                this.lblExp.Text = LanguageDefineStorage.GetInstance().GetResource(KMMACHINEPANEL_EXP_RESOURCE_ID).Value;
            }
            else
            {
                this.lblExp.Text = string.Empty;
            }
        }

        #region フォーム初期設定

        /// <summary>
        /// 書込み設定部ラジオボタンの有効化制御 [No.P11]
        /// </summary>
        /// <param name="bState">状態 (true = 有効、false = 無効)</param>
        private void AllChangeControlState(bool bState)
        {
            // The three radios follow bState directly, but each combo is enabled only when its own
            // write mode is checked and is forced off otherwise. For example, bState true with
            // rdoGroupUnit checked enables the group combo and keeps all five unit combos
            // disabled.
            this.rdoUnit.Enabled = bState;
            this.rdoGroupUnit.Enabled = bState;
            this.rdoAllUnit.Enabled = bState;

            if (this.rdoUnit.Checked == true)
            {
                this.cmbWriteUnitNo1.Enabled = bState;
                this.cmbWriteUnitNo2.Enabled = bState;
                this.cmbWriteUnitNo3.Enabled = bState;
                this.cmbWriteUnitNo4.Enabled = bState;
                this.cmbWriteUnitNo5.Enabled = bState;
            }
            else
            {
                this.cmbWriteUnitNo1.Enabled = false;
                this.cmbWriteUnitNo2.Enabled = false;
                this.cmbWriteUnitNo3.Enabled = false;
                this.cmbWriteUnitNo4.Enabled = false;
                this.cmbWriteUnitNo5.Enabled = false;
            }
            if (this.rdoGroupUnit.Checked == true)
            {
                this.cmbWriteGroupNo.Enabled = bState;
            }
            else
            {
                this.cmbWriteGroupNo.Enabled = false;
            }
            // The write button follows bState whatever mode is checked.
            this.btnWrite.Enabled = bState;
        }

        /// <summary>
        /// データセットよりコントロールの設定を行なう  [No.P11]
        /// </summary>
        /// <param name="ds">使用データセット</param>
        private void SetParamControlSetting(DataSet ds)
        {
            // Builds one KMMachineSetting for each top-level parameter of this lineup from the
            // tables of ds. Any malformed attribute shows MEC10009 and returns at once, so
            // kmsParams is not assigned and no control reaches the flow panels.
            DataTable dtData = ds.Tables["Data"];
            DataTable dtParams = ds.Tables["Params"];
            DataTable dtSelList = ds.Tables["SelList"];
            string strId = "";
            string strNameId = "";
            string strInputEnable = "";
            string strInputType = "";
            string strInputFormat = "";
            string strCommentId = "";
            string strCommentPos = "";
            string strInputLimitUp = "";
            string strInputLimitLw = "";
            string strRelationID = "";
            string strRelationCompare = "";
            string tempControlID = String.Empty;

            int iVal;
            // Finds the Data row whose Data_Id equals lineupType. A non-numeric Data_Id met before
            // the match aborts the build. If no row matches, tempControlID stays empty, no Params
            // rows are selected and the loop below creates no controls.
            foreach (DataRow drData in dtData.Rows)
            {
                iVal = 0;
                strId = drData["Data_Id"].ToString();
                if (!int.TryParse(strId, out iVal))
                {
                    AgencyForm.DispMsg("MEC10009");
                    return;
                }
                if (this.lineupType == iVal)
                {
                    tempControlID = drData["Data_Id"].ToString();
                    break;
                }
            }
            // Keeps the Params rows of this Data_Id whose Homage is 0 or 1. Rows with a higher
            // Homage get no control of their own and are reached through their parent's
            // SubordinationID when reading and writing. int.Parse throws on a non-numeric Homage,
            // and InitForm's handler reports it.
            List<DataRow> parentRows = new List<DataRow>(from param in dtParams.Rows.OfType<DataRow>() where param["Data_Id"].ToString().Equals(tempControlID) && int.Parse(param["Homage"].ToString()) <= 1 select param);//[No.P11]

            // controlNum counts the selected rows, not the controls that were actually built, so
            // it only matches kmsParams when every row passes validation.
            this.controlNum = parentRows.Count;
            int controlNo = 0;

            //KMマシンコントロールの生成と設定
            LanguageDefineStorage languageData = LanguageDefineStorage.GetInstance();

            //KMParamデータセット取得
            DataSet dsKMParam = Program.SettingData.KMSeries.KMParam;

            // Views over the whole Params and SelList tables, sorted so that FindRows can look up
            // by NameID and by Params_Id.
            DataView dvParams = new DataView(dsKMParam.Tables["Params"]);
            dvParams.Sort = "NameID";

            DataView dvSelList = new DataView(dsKMParam.Tables["SelList"]);
            dvSelList.Sort = "Params_Id";

            //リスト形式で、KMマシンコントロールを作る
            List<KMMachineSetting> kmsetctrls = new List<KMMachineSetting>();

            // Layout is suspended while the controls are created and added, and resumed once after
            // both columns are filled.
            this.fpnlLeft.SuspendLayout();
            this.fpnlRight.SuspendLayout();
            this.pnlSetting.SuspendLayout();
            this.SuspendLayout();

            //休止伸ばしの生成を除外する指定をしている属性を除いたDataRowListにして作成[No.P11]
            foreach (DataRow drParam in parentRows)
            {
                strNameId = drParam["NameID"].ToString();
                strInputEnable = drParam["InputEnable"].ToString();
                strInputType = drParam["InputType"].ToString();
                strInputFormat = drParam["InputFormat"].ToString();
                strCommentId = drParam["CommentID"].ToString();
                strCommentPos = drParam["CommentPos"].ToString();
                strInputLimitUp = drParam["InputLimitUp"].ToString();
                strInputLimitLw = drParam["InputLimitLw"].ToString();
                strRelationID = drParam["RelationID"].ToString();
                strRelationCompare = drParam["RelationCompare"].ToString();

                KMMachineSetting kmsetctrl = new KMMachineSetting();
                kmsetctrl.SuspendLayout();

                // Names are zero-padded by position, so the fourth control becomes kmsParamSet_03.
                kmsetctrl.Name = string.Format("kmsParamSet_{0:D2}", controlNo);
                // CheckRelationValue reads RelationID and RelationCompare to compare this control
                // with another one during writing.
                kmsetctrl.RelationID = strRelationID;
                kmsetctrl.RelationCompare = strRelationCompare;

                //パラメータ名称
                if (!string.IsNullOrEmpty(strNameId))
                {
                    // Tag keeps the NameID. Every later lookup of this control, in Params and in a
                    // unit's CurrentTable, matches on it.
                    kmsetctrl.Tag = strNameId;
                    kmsetctrl.ItemName = languageData.GetResource(strNameId).Value;
                }
                else
                {
                    AgencyForm.DispMsg("MEC10009");
                    return;
                }

                //書式
                kmsetctrl.Format = "";

                //有効／無効
                if (!string.IsNullOrEmpty(strInputEnable))
                {
                    // Enable_TRUE makes the control editable. Enable_FALSE disables it and sets
                    // PerpetuityEnabled. ReadParam then keeps the control disabled after every
                    // read, and WriteParam uses the flag to tell a fixed read-only item apart from
                    // one that was missing on the unit that was read.
                    if (strInputEnable.Equals(Enable_TRUE))
                    {
                        kmsetctrl.Enabled = true;
                        kmsetctrl.PerpetuityEnabled = false;
                    }
                    else if (strInputEnable.Equals(Enable_FALSE))
                    {
                        kmsetctrl.Enabled = false;
                        kmsetctrl.PerpetuityEnabled = true;
                    }
                    else
                    {
                        AgencyForm.DispMsg("MEC10009");
                        return;
                    }
                }
                else
                {
                    AgencyForm.DispMsg("MEC10009");
                    return;
                }

                //書式が有効であれば、種類を設定する。
                if (strInputType.Equals(CONTROL_TEXT))
                {
                    kmsetctrl.ControlType = KMMachineSetting.ControlTypeList.Text;

                    // FindRows returns every Params row with this NameID across all Data_Ids, and
                    // only the first is used.
                    DataRowView[] rowParams = dvParams.FindRows(kmsetctrl.Tag);
                    string paramid = rowParams[0]["Params_Id"].ToString();
                    //コントロールの数値範囲の設定
                    if (kmsetctrl.Enabled)
                    {
                        //コントロールの書式設定
                        if (strInputFormat.Length != 0)
                        {
                            // An editable text control must have a format. Read-only text controls
                            // skip the format and limit setup entirely and keep the defaults of
                            // KMMachineSetting.
                            kmsetctrl.Format = strInputFormat;
                        }
                        else
                        {
                            AgencyForm.DispMsg("MEC10009");
                            return;
                        }

                        //コントロールの数値(最大値)設定
                        if (strInputLimitUp.Length != 0)
                        {
                            // For HH:MM items the limit text becomes an HHmm number: "07:30"
                            // parses to 07:30, formats as "0730" and is stored as 730. The text
                            // "24:00" is taken as 2400 directly.
                            if (strInputFormat == INPUT_FORMAT_TIME)
                            {
                                if (strInputLimitUp.Equals(CONV_FORMAT_TIME_2400))
                                {
                                    kmsetctrl.MaxValue = decimal.Parse(TIMEVALUE_2400);
                                }
                                else
                                {
                                    DateTime time;
                                    if (!DateTime.TryParse(strInputLimitUp, out time))
                                    {
                                        AgencyForm.DispMsg("MEC10009");
                                        return;
                                    }
                                    kmsetctrl.MaxValue = decimal.Parse(time.ToString("HHmm"));
                                }
                            }
                            else
                            {
                                // Other formats take the limit as a plain decimal, and a parse
                                // failure aborts generation.
                                try
                                {
                                    kmsetctrl.MaxValue = decimal.Parse(strInputLimitUp);
                                }
                                catch
                                {
                                    AgencyForm.DispMsg("MEC10009");
                                    return;
                                }
                            }
                        }
                        else if (strInputFormat.Substring(0, INPUT_FORMAT_STR.Length) == INPUT_FORMAT_STR)
                        {
                            // An empty upper limit is accepted only for formats that start with
                            // the INPUT_FORMAT_STR letter. The format is known to be non-empty at
                            // this point, so Substring(0, 1) stays in range.
                            kmsetctrl.MaxValue = 0;
                        }
                        else
                        {
                            AgencyForm.DispMsg("MEC10009");
                            return;
                        }

                        //コントロールの数値(最小値)設定
                        if (strInputLimitLw.Length != 0)
                        {
                            // The lower limit follows the same rules as the upper limit: time
                            // conversion, the 24:00 special case, plain decimals, and 0 for empty
                            // limits of letter formats.
                            if (strInputFormat == INPUT_FORMAT_TIME)
                            {
                                if (strInputLimitLw.Equals(CONV_FORMAT_TIME_2400))
                                {
                                    kmsetctrl.MinValue = decimal.Parse(TIMEVALUE_2400);
                                }
                                else
                                {
                                    DateTime time;
                                    if (!DateTime.TryParse(strInputLimitLw, out time))
                                    {
                                        AgencyForm.DispMsg("MEC10009");
                                        return;
                                    }
                                    kmsetctrl.MinValue = decimal.Parse(time.ToString("HHmm"));
                                }
                            }
                            else
                            {
                                try
                                {
                                    kmsetctrl.MinValue = decimal.Parse(strInputLimitLw);
                                }
                                catch
                                {
                                    AgencyForm.DispMsg("MEC10009");
                                    return;
                                }
                            }
                        }
                        else if (strInputFormat.Substring(0, INPUT_FORMAT_STR.Length) == INPUT_FORMAT_STR)
                        {
                            kmsetctrl.MinValue = 0;
                        }
                        else
                        {
                            AgencyForm.DispMsg("MEC10009");
                            return;
                        }
                    }
                }
                else if (strInputType.Equals(CONTROL_COMBO) || strInputType.Equals(CONTROL_RADIO))
                {
                    // Combo and radio items come from language resources. The chain is NameID,
                    // then Params_Id from the first Params row, then the ItemID of the first
                    // SelList row, then every resource under that ItemID. Each resource's SubID
                    // becomes an item value and its text the caption.
                    string id = null;
                    string itemId = null;
                    ResourceData[] UIDefDataAll = null;

                    DataRowView[] rowParams = dvParams.FindRows(kmsetctrl.Tag);
                    id = rowParams[0]["Params_Id"].ToString();

                    DataRowView[] rows = dvSelList.FindRows(id);
                    itemId = rows[0]["ItemID"].ToString();

                    UIDefDataAll = languageData.GetResourceAll(itemId);

                    List<KMListItem> listItems = new List<KMListItem>();
                    foreach (ResourceData resData in UIDefDataAll)
                    {
                        KMListItem listItem = new KMListItem();
                        listItem.Value = resData.SubID;
                        listItem.Text = resData.Value;
                        listItems.Add(listItem);
                    }

                    // Code "1" gives a combo box; the only other code that reaches this branch,
                    // "2", gives radio buttons.
                    if (strInputType.Equals(CONTROL_COMBO))
                    {
                        kmsetctrl.ControlType = KMMachineSetting.ControlTypeList.Combo;
                    }
                    else
                    {
                        kmsetctrl.ControlType = KMMachineSetting.ControlTypeList.Radio;
                    }
                    kmsetctrl.Items = listItems.ToArray();
                }
                else
                {
                    AgencyForm.DispMsg("MEC10009");
                    return;
                }

                //説明
                if (strCommentId.Length != 0)
                {
                    // The explanation is optional: with an empty CommentID, no explanation is set.
                    kmsetctrl.Explanation = languageData.GetResource(strCommentId).Value;
                }

                //説明の位置
                if (strCommentPos.Length != 0)
                {

                    // A position is required even without an explanation. An empty or unknown code
                    // aborts generation.
                    if (strCommentPos.Equals(POS_RIGHT))
                    {
                        kmsetctrl.ExpPosition = KMMachineSetting.ExplanationPosition.Right;
                    }
                    else if (strCommentPos.Equals(POS_BOTTOM))
                    {
                        kmsetctrl.ExpPosition = KMMachineSetting.ExplanationPosition.Bottom;
                    }
                    else
                    {
                        AgencyForm.DispMsg("MEC10009");
                        return;
                    }
                }
                else
                {
                    AgencyForm.DispMsg("MEC10009");
                    return;
                }

                //イベント追加
                kmsetctrl.ValueChanged += new EventHandler(kmsParmSets_ValueChanged);

                // The control is collected only after every check has passed, so kmsetctrls holds
                // only valid controls in Params row order.
                kmsetctrl.ResumeLayout();
                kmsetctrls.Add(kmsetctrl);
                controlNo++;
            }

            // The array is stored before the column split, so reading and writing see every
            // control in creation order whichever column it sits in.
            this.kmsParams = kmsetctrls.ToArray();

            //半分の数を取得

            int halfcontNum = this.controlNum / 2 + 1;

            // The left column takes controlNum / 2 + 1 controls and the right column takes the
            // rest. With 7 controls, 7 / 2 + 1 = 4 go left and 3 go right; with 8, 5 go left and 3
            // go right.
            List<KMMachineSetting> ctrlsLeft = kmsetctrls.GetRange(0, halfcontNum);
            List<KMMachineSetting> ctrlsRight = kmsetctrls.GetRange(halfcontNum, kmsetctrls.Count - halfcontNum);
            this.fpnlLeft.Controls.AddRange(ctrlsLeft.ToArray());
            this.fpnlRight.Controls.AddRange(ctrlsRight.ToArray());
            this.fpnlLeft.ResumeLayout();
            this.fpnlRight.ResumeLayout();
            this.pnlSetting.ResumeLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns, as strings, the No of every lineup row that shares the GUINo of the row whose
        /// No equals lineupType. For example, if lineups 3 and 4 both have GUINo 2 and lineupType
        /// is 3, the result is "3" and "4". These are the unit kinds this panel lists for reading
        /// and writing.
        /// </summary>
        List<string>  GetGUILineupList()
        {
            DataTable dtLinup = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
            // Select compares No as text. The row for lineupType must exist, because drows[0] is
            // read without a check.
            DataRow[] drows = dtLinup.Select(String.Format("{0}='{1}'", "No", this.lineupType.ToString()));

            string gui = drows[0]["GUINo"].ToString();

            drows = dtLinup.Select(String.Format("{0}='{1}'", "GUINo", gui));

            List<string> sameGUExists = new List<string>();
            foreach (DataRow row in drows)
            {
                sameGUExists.Add(row["No"].ToString());
            }
            return sameGUExists;
        
        }
        /// <summary>
        /// コンボボックスデータセット生成
        /// </summary>
        /// <param name="ds">ユニット情報データセット</param>
        /// <param name="dtUnitNo">ユニットNo. データテーブル</param>
        /// <param name="cmbUnitNo">ユニットNo. コンボボックス</param>
        private void SetComboItemsUnitNo(DataSet ds, DataTable dtUnitNo, ComboBox cmbUnitNo)
        {
            // Builds a two-column table whose first row is blank, so each combo starts with
            // nothing selected and empty Text means "no unit".
            dtUnitNo.Columns.Add("text", typeof(string));
            dtUnitNo.Columns.Add("value", typeof(string));
            DataRow dRow = dtUnitNo.NewRow();
            dRow["text"] = "";
            dRow["value"] = "";
            dtUnitNo.Rows.Add(dRow);

            List<string> sameGUExists = GetGUILineupList();
            // UNIT_NAME has one column per unit, named by unit number, with the unit's name in row
            // 0. UNIT_KIND uses the same column order and holds each unit's lineup No. A unit is
            // listed only when its kind is one of the GUINo family's Nos.
            for (int i = 0; i < ds.Tables["UNIT_NAME"].Columns.Count; i++)
            {
                dRow = dtUnitNo.NewRow();
                dRow["text"] = ds.Tables["UNIT_NAME"].Rows[0][i].ToString();
                dRow["value"] = ds.Tables["UNIT_NAME"].Columns[i].ColumnName;
                foreach (string strGUI in sameGUExists)
                {
                    if (ds.Tables["UNIT_KIND"].Rows[0][i].ToString().Equals(string.Format("{0}", strGUI)))
                    {
                        dtUnitNo.Rows.Add(dRow);
                    }
                }
            }

            // DisplayMember is the "value" column (the unit number) and ValueMember is the "text"
            // column (the name). Text therefore yields the number that int.Parse reads elsewhere,
            // and SelectedValue yields the name shown in lblReadUnitName.
            cmbUnitNo.DataSource = dtUnitNo;
            cmbUnitNo.DisplayMember = "value";
            cmbUnitNo.ValueMember = "text";
        }

        /// <summary>
        /// コンボボックスデータセット生成
        /// </summary>
        /// <param name="ds">ユニット情報データセット</param>
        /// <param name="dtGroupNo">グループNo. データテーブル</param>
        private void SetComboItemGroupNo(DataSet ds, DataTable dtGroupNo)
        {
            // Kept in a field for btnWrite_Click, which later reads the member list of the chosen
            // group from it.
            dtGrouping = ds.Tables["GROUPING"];

            dtGroupNo.Columns.Add("text", typeof(string));
            dtGroupNo.Columns.Add("value", typeof(string));
            DataRow dRow = dtGroupNo.NewRow();
            dRow["text"] = "";
            dRow["value"] = "";
            dtGroupNo.Rows.Add(dRow);

            bool blnAdded = false;
            List<string> existsGUIUnits = new List<string>();

            List<string> sameGUExists = GetGUILineupList();

            // A group is listed when at least one unit of the GUINo family appears in its GROUPING
            // member list. blnAdded stops the group row from being added twice, and each matching
            // unit number is collected once in existsGUIUnits.
            for (int i = 0; i < ds.Tables["GROUP_NAME"].Columns.Count; i++)
            {
                dRow = dtGroupNo.NewRow();
                dRow["text"] = ds.Tables["GROUP_NAME"].Rows[0][i].ToString();
                dRow["value"] = ds.Tables["GROUP_NAME"].Columns[i].ColumnName;

                blnAdded = false;
                for (int iGroup = 0; iGroup < dtGrouping.Columns.Count; iGroup++)
                {
                    // The GROUPING column is matched by the same group-number column name that
                    // GROUP_NAME uses.
                    if (dtGrouping.Columns[iGroup].ColumnName.Equals(dRow["value"]))
                    {
                        string[] groupUnitArray = dtGrouping.Rows[0][iGroup].ToString().Split(new char[] { ',' });
                        for (int iUnitKind = 0; iUnitKind < ds.Tables["UNIT_KIND"].Columns.Count; iUnitKind++)
                        {
                            string unitKind = ds.Tables["UNIT_KIND"].Rows[0][iUnitKind].ToString();
                            string unitIndex = ds.Tables["UNIT_KIND"].Columns[iUnitKind].ToString();
                            foreach (string strGUI in sameGUExists)
                            {
                                if (unitKind.Equals(string.Format("{0}", strGUI)))
                                {
                                    for (int i2 = 0; i2 < groupUnitArray.Length; i2++)
                                    {
                                        // Members are compared with the unit's column name as
                                        // text, so the spellings must be identical; "03" does not
                                        // match "3".
                                        if (groupUnitArray[i2].Equals(unitIndex))
                                        {
                                            // 重複するユニットNo.の対応
                                            if (!( existsGUIUnits.Contains(unitIndex)))
                                            {
                                                  existsGUIUnits.Add(unitIndex);
                                            }
                                            if (!blnAdded)
                                            {
                                                  dtGroupNo.Rows.Add(dRow);
                                                   blnAdded = true;
                                            }
                                            break;
                                        }
                                        
                                    }
                               }
                            }
                        }
                    }
                }
                
            }
            // The collected unit names are sorted as strings and then parsed. A name that is not
            // an integer is reported and leaves 0 in its slot.
            existsGUIUnits.Sort();
            unitNoGroup = new int[existsGUIUnits.Count];
            for (int ar = 0; ar < unitNoGroup.Length; ar++)
            {
                try
                {
                    unitNoGroup[ar] = int.Parse(existsGUIUnits[ar]);
                }
                catch (Exception ex)
                {
                    AgencyForm.ExceptionHandling(UNITSETTING_FORM, ex);
                }
            }
            // Same binding as the unit combos: Text is the group number and SelectedValue is the
            // group name shown in lblWriteGroupName.
            cmbWriteGroupNo.DataSource = dtGroupNo;
            cmbWriteGroupNo.DisplayMember = "value";
            cmbWriteGroupNo.ValueMember = "text";
        }

        /// <summary>
        /// 読込用ユニットNo.コンボと書込用ユニットNo. , グループNo.コンボにアイテムを設定する
        /// </summary>
        /// <param name="dsKMInf">KM情報データセット</param>
        private void SetComboItems(DataSet dsKMInf)
        {
            // ユニットNo.コンボボックス
            DataTable dtUnitNo = new DataTable();
            // Each combo gets its own DataTable. Combos bound to one shared list would share a
            // single current position and so always show the same selection.
            this.SetComboItemsUnitNo(dsKMInf, dtUnitNo, this.cmbReadUnitNo);

            // 書込ユニットNo1コンボボックス
            DataTable dtWriteUnitNo1 = new DataTable();
            this.SetComboItemsUnitNo(dsKMInf, dtWriteUnitNo1, this.cmbWriteUnitNo1);

            // 書込ユニットNo2コンボボックス
            DataTable dtWriteUnitNo2 = new DataTable();
            this.SetComboItemsUnitNo(dsKMInf, dtWriteUnitNo2, this.cmbWriteUnitNo2);

            // 書込ユニットNo3コンボボックス
            DataTable dtWriteUnitNo3 = new DataTable();
            this.SetComboItemsUnitNo(dsKMInf, dtWriteUnitNo3, this.cmbWriteUnitNo3);

            // 書込ユニットNo4コンボボックス
            DataTable dtWriteUnitNo4 = new DataTable();
            this.SetComboItemsUnitNo(dsKMInf, dtWriteUnitNo4, this.cmbWriteUnitNo4);

            // 書込ユニットNo5コンボボックス
            DataTable dtWriteUnitNo5 = new DataTable();
            this.SetComboItemsUnitNo(dsKMInf, dtWriteUnitNo5, this.cmbWriteUnitNo5);

            //グループNo.コンボボックス
            DataTable dtGroupNo = new DataTable();
            // Filling the group combo also sets dtGrouping and unitNoGroup, which the group write
            // mode depends on.
            this.SetComboItemGroupNo(dsKMInf, dtGroupNo);
        }

        /// <summary>
        /// コントロールの値チェック
        /// </summary>
        /// <returns>true:正常 false:エラー</returns>
        private bool CheckControlValue()
        {
            // Checks only enabled controls, in creation order, and stops at the first empty value.
            // That control gets the focus and the message names its ItemName.
            for (int i = 0; i < this.controlNum; i++)
            {
                if (this.kmsParams[i].Enabled)
                {


                    if (this.kmsParams[i].ControlType == KMMachineSetting.ControlTypeList.Combo)
                    {
                        if (this.kmsParams[i].Value.Equals(""))
                        {
                            AgencyForm.DispMsg("MEC10002", kmsParams[i].ItemName);
                            this.kmsParams[i].Focus();
                            return false;
                        }
                    }
                    else
                    {
                        // Text and radio controls report an empty value with MEC10011; combo boxes
                        // use MEC10002.
                        if (this.kmsParams[i].Value.Equals(""))
                        {
                            AgencyForm.DispMsg("MEC10011", kmsParams[i].ItemName);
                            this.kmsParams[i].Focus();
                            return false;
                        }
                    }

                }
            }
            return true;
        }

        ///<summary>
        ///設定読込
        ///</summary>
        private void ReadParam() // [No.P11]
        {
            // Enables the write section now that there are values to write; the combos follow the
            // checked mode.
            AllChangeControlState(true);
            // 要求ユニットの状態取得
            int unitNo = 0;
            // The combo's Text is the unit number (see SetComboItemsUnitNo). The unit's kind is
            // kept in _readUnitKind for WriteParam, which stamps it on units whose write is
            // limited.
            unitNo = int.Parse(this.cmbReadUnitNo.Text);
            int unitKind = Program.KMUnit[unitNo].UnitKind;
            _readUnitKind = unitKind;
  
            KMUnit kmunit = Program.KMUnit[unitNo];
            // CurrentTable holds the unit's last read parameters as rows of ItemID and raw Value.
            // Every control is filled from the row whose ItemID equals its Tag.
            DataTable dtCur = kmunit.UnitMemory.Tables["CurrentTable"];
            string strValue = "";
            DataRow[] rows = null;
            string ret = null;
            // Suppresses kmsParmSets_ValueChanged while values are assigned, so loading does not
            // report a user change to the parent.
            _ReadFlg = true;

            // KMParamデータセット取得
            DataSet dsKMParam = Program.SettingData.KMSeries.KMParam;

            DataView dvParams = new DataView(dsKMParam.Tables["Params"]);
            DataView dvSelList = new DataView(dsKMParam.Tables["SelList"]);
            DataView dvSubList = new DataView(dsKMParam.Tables["SubList"]);

            // Picks the Params rows of the Data_Id that matches the read unit's kind, sorted by
            // NameID so Find can locate each control's Tag. The read unit's kind may differ from
            // lineupType within the GUINo family, so some controls may have no row.
            DataView dvData = new DataView(Program.SettingData.KMSeries.KMParam.Tables["Data"]);
            dvData.Sort = "Data_Id";
            string strDataId = dvData.FindRows(unitKind)[0]["Data_Id"].ToString();
            dvData = new DataView(Program.SettingData.KMSeries.KMParam.Tables["Params"]);
            dvData.RowFilter = String.Format("{0}='{1}'", "Data_Id", strDataId);
            dvData.Sort = "NameID";

            LanguageDefineStorage languageData = LanguageDefineStorage.GetInstance();

            decimal maxLimit = 0;
            decimal minLimit = 0;

            foreach (KMMachineSetting ctrl in this.kmsParams)
            {
                // Find returns the row index in the sorted, filtered view, or −1 when this unit
                // kind has no such parameter.
                int findCount = dvData.Find(ctrl.Tag);
                if (findCount != -1)
                {
                    // 最上下限取得
                    if (decimal.TryParse(dvData[findCount]["InputLimitLw"].ToString(), out minLimit))
                    {
                        ctrl.MinValue = minLimit;
                    }
                    if (decimal.TryParse(dvData[findCount]["InputLimitUp"].ToString(), out maxLimit))
                    {
                        ctrl.MaxValue = maxLimit;
                    }
                    // 説明取得
                    if (dvData[findCount]["CommentID"].ToString().Length != 0)
                    {
                        ctrl.Explanation = languageData.GetResource(dvData[findCount]["CommentID"].ToString()).Value;
                    }
                    // 入力可
                    if (ctrl.PerpetuityEnabled)
                    {
                        // Permanently read-only controls stay disabled. Every other control found
                        // for this kind becomes editable, even one that an earlier read of another
                        // kind had disabled.
                        ctrl.Enabled = false;
                    }
                    else
                    {
                        ctrl.Enabled = true;
                    }
                    // リスト形式生成
                    if (ctrl.ControlType == KMMachineSetting.ControlTypeList.Combo)
                    {
                        // Combo items are rebuilt for this unit kind from SelList. Each row's
                        // Value is hexadecimal and becomes the decimal sub ID of the resource, so
                        // "0A" becomes 10 and resource (ItemID, "10") is used.
                        List<KMListItem> listItems = new List<KMListItem>();
                        
                        {
                            int parentDataID = dvData.Find(ctrl.Tag);
                            string parentRowsID = dvData[parentDataID]["Params_Id"].ToString();
                            DataView dvNameID = new DataView(Program.SettingData.KMSeries.KMParam.Tables["SelList"]);
                            dvNameID.Sort = "Params_Id";
                            DataRowView[] drwNameID = dvNameID.FindRows(parentRowsID);

                            foreach (DataRowView row in drwNameID)
                            {
                                string strItemID = row["ItemID"].ToString();                                
                                string strValueNumeric = row["Value"].ToString();
                                int numericValue = int.Parse(strValueNumeric, NumberStyles.HexNumber);
                                strValueNumeric = numericValue.ToString();
                                ResourceData defData =
                                    LanguageDefineStorage.GetInstance().GetResource(strItemID, strValueNumeric);
                                KMListItem kmListItem = new KMListItem(defData.Value, defData.SubID);
                                    
                                listItems.Add(kmListItem);
                            }
                        }
                        ctrl.Items = listItems.ToArray();
                    }
                    // 値の表示
                    if (ctrl.ControlType == KMMachineSetting.ControlTypeList.Text)
                    {
                        // For text controls the raw value is first located by ItemID; the Params
                        // row then decides how it is shown.
                        rows = dtCur.Select(String.Format("{0}='{1}'", "ItemID", ctrl.Tag));
                        dvParams.RowFilter = String.Format("{0}='{1}'", "NameID", (string)ctrl.Tag);
                        string paramsId = dvParams[0]["Params_Id"].ToString();
                        dvSelList.RowFilter = String.Format("{0}='{1}'", "Params_Id", paramsId);
                        // A text control whose parameter has SelList entries shows the resource
                        // text whose SubID equals the converted raw value. If no resource matches,
                        // the previous value stays; if the ItemID has no resources, the converted
                        // value itself is shown.
                        if (dvSelList.Count != 0)
                        {
                            string itemId = dvSelList[0]["ItemID"].ToString();
                            ResourceData[] resources = LanguageDefineStorage.GetInstance().GetResourceAll(itemId);
                            if (resources.Length != 0)
                            {
                                rows = dtCur.Select(String.Format("{0}='{1}'", "ItemID", ctrl.Tag));
                                ret = ValueConvUtility.GetUIValue(rows[0]["Value"].ToString(), ctrl.Format);
                                for (int k = 0; k < resources.Length; k++)
                                {
                                    if (ret == resources[k].SubID)
                                    {
                                        ctrl.Value = resources[k].Value;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                strValue = ValueConvUtility.GetUIValue(rows[0]["Value"].ToString(), ctrl.Format);
                                ctrl.Value = strValue;
                            }
                        }
                        else
                        {
                            // Without SelList entries, a parameter with Homage 1 is scaled by its
                            // subordinate parameter. The subordinate's raw value, converted with
                            // its own InputFormat, selects a SubList row whose ConvVal is a number
                            // format.
                            dvParams.RowFilter = String.Format("{0}='{1}'", "NameID", (string)ctrl.Tag);
                            if (dvParams[0]["Homage"].ToString() == 1.ToString())
                            {
                                string subordinationID = dvParams[0]["SubordinationID"].ToString();
                                dvParams.RowFilter = String.Format("{0}='{1}'", "NameID", subordinationID);
                                string subParamsId = dvParams[0]["Params_Id"].ToString();
                                string parentValue = ValueConvUtility.GetUIValue(rows[0]["Value"].ToString(), ctrl.Format);
                                DataRow[] subRows = dtCur.Select(String.Format("{0}='{1}'", "ItemID", subordinationID));
                                string childValue = ValueConvUtility.GetUIValue(subRows[0]["Value"].ToString(), dvParams[0]["InputFormat"].ToString());
                                int iHomage = int.Parse(dvParams[0]["Homage"].ToString());
                                // Only a subordinate with Homage 2 changes the display; with any
                                // other value the control keeps what it showed before.
                                if (iHomage == 2)
                                {
                                    dvSubList.RowFilter = String.Format("{0}='{1}'", "Params_Id", subParamsId);
                                    string convFormat = null;
                                    foreach (DataRowView convRow in dvSubList)
                                    {
                                        if (childValue == convRow["FormerVal"].ToString())
                                        {
                                            convFormat = convRow["ConvVal"].ToString();
                                        }
                                    }
                                    // decimalIndex is the number of digits after the last point
                                    // plus one. ConvVal "0.00" gives 4 − 1 = 3, so the loop runs
                                    // for j = 1 and 2 and divisor becomes 100, and a parent value
                                    // of 1234 displays as "12.34". A ConvVal without a point gives
                                    // −1 and a divisor of 1.
                                    int decimalIndex = (convFormat.LastIndexOf('.') == -1) ? -1 : convFormat.Length - convFormat.LastIndexOf('.');
                                    decimal divisor = 1;
                                    for (int j = 1; j < decimalIndex; j++)
                                    {
                                        divisor *= 10;
                                    }
                                    ctrl.Value = (decimal.Parse(parentValue) / divisor).ToString(convFormat);
                                }
                            }
                            else
                            {
                                strValue = ValueConvUtility.GetUIValue(rows[0]["Value"].ToString(), ctrl.Format);
                                ctrl.Value = strValue;
                            }
                        }
                    }
                    else
                    {
                        // Combo and radio controls receive the converted raw value directly; their
                        // Format is empty because generation sets it only for text controls.
                        rows = dtCur.Select(String.Format("{0}='{1}'", "ItemID", ctrl.Tag));
                        ret = ValueConvUtility.GetUIValue(rows[0]["Value"].ToString(), ctrl.Format);
                        ctrl.Value = ret;
                    }
                }
                else
                {
                    // A control with no row for this unit kind is disabled and reset. WriteParam
                    // later treats such a disabled, non-permanent control as a write limit on
                    // target units that do have the item.
                    ctrl.Enabled = false;
                    ctrl.InitializeValue();
                }
            }

            // 単位別（℃or℉）設定保存[No.P00]
            DataTable dtLineup = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
            // For lineups with UnitAcquisition "1", looked up by row position UnitKind, the values
            // of the listed tags are copied into the unit's unit-of-measure properties.
            // AppInit.CheckUpdateUnit is called once if any value was copied.
            if (dtLineup.Rows[Program.KMUnit[unitNo].UnitKind]["UnitAcquisition"].ToString() == "1")
            {
                bool blnSave = false;
                foreach (KMMachineSetting ctrl in this.kmsParams)
                {
                    if (ctrl.Enabled)
                    {
                        // 温度単位 [No.P00]
                        switch ((string)ctrl.Tag)
                        {
                            case "IDC70162":
                            case "IDC60162":
                                // A value of "0" maps to "C", and every other value maps to "F".
                                if (ctrl.Value == "0")
                                {
                                    Program.KMUnit[unitNo].TempratureUnit = "C";
                                }
                                else
                                {
                                    Program.KMUnit[unitNo].TempratureUnit = "F";
                                }
                                blnSave = true;
                                break;
                            case "IDC70178":
                            case "IDC60178":
                                Program.KMUnit[unitNo].ConvVal1Unit = ctrl.Value;
                                blnSave = true;
                                break;
                            case "IDC70180":
                            case "IDC60180":
                                Program.KMUnit[unitNo].ConvVal2Unit = ctrl.Value;
                                blnSave = true;
                                break;
                            case "IDC70168":
                            case "IDC60168":
                                Program.KMUnit[unitNo].ChargeValUnit = ctrl.Value;
                                blnSave = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
                if (blnSave)
                {
                    AppInit.CheckUpdateUnit(unitNo);
                }
                  
            }

            // Re-enables change notification now that all values are in place.
            _ReadFlg = false;
        }

        ///<summary>
        ///設定書込
        ///</summary>
        ///<returns >true:正常 false:エラー</returns>
        private bool WriteParam()
        {
            KMUnit kmunit;
            DataTable dtCur = null;
            string ret = null;
            bool bln = false;



            // Takes a copy of unitList as an array. The loop indexes both the copy and unitList
            // with i, so the two must stay in the same order while this method runs.
            int[] iWriteParamUnitNo = unitList.ToArray();
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // 属性, 機種優先度,通信エラー,書き込み制限リストを初期化
            _attributeErrUnit = new List<int>();
            // Every result list is recreated on each call, so timerWrite_Tick reports only on this
            // write.
            _priorityKindErrUnit = new List<int>();
            _commErrUnit = new List<int>();
            _writeTargetUnit = new List<int>();
            _writeLimitUnit = new List<int>();

            // KMParamデータセット取得
            DataSet dsKMParam = Program.SettingData.KMSeries.KMParam;
            DataView dvParams = new DataView(dsKMParam.Tables["Params"]);

            DataView dvSubList = new DataView(dsKMParam.Tables["SubList"]);

            // unitListのデータ数分loop
            for (int i = 0; i < iWriteParamUnitNo.Length; i++)
            {
                bool bWriteFlg = true; // [No.P11]
                // 属性チェック [No.P11]
                if (!CheckAttribute(iWriteParamUnitNo[i]))
                {
                    // CheckAttribute performs its own attribute read, so each unit is queried
                    // before anything is stored. A unit that reports a different kind is skipped
                    // and listed.
                    _attributeErrUnit.Add(unitList[i]);//リストに追加
                    bWriteFlg = false;
                }
                // 通信チェック [No.P11]
                if (bWriteFlg && Program.KMUnit[iWriteParamUnitNo[i]].AbnormalState.errState != CommunicationConfig.ErrState.None && this._commErrUnit.IndexOf(iWriteParamUnitNo[i]) == -1)
                {
                    // A unit left in communication error by the attribute read is skipped. IndexOf
                    // keeps it from being listed twice.
                    _commErrUnit.Add(unitList[i]);//リストに追加
                    bWriteFlg = false;
                }
                // 機種優先度チェック [No.P11]
                if (bWriteFlg && !CheckPriorityKind(iWriteParamUnitNo[i]))
                {
                    // CheckPriorityKind reads the unit's parameters and returns true when that
                    // read fails. The else-if below then catches such units through their error
                    // state.
                    _priorityKindErrUnit.Add(iWriteParamUnitNo[i]);//リストに追加
                    bWriteFlg = false;
                }
                else if (bWriteFlg && Program.KMUnit[iWriteParamUnitNo[i]].AbnormalState.errState != CommunicationConfig.ErrState.None && this._commErrUnit.IndexOf(iWriteParamUnitNo[i]) == -1)
                {
                    _commErrUnit.Add(unitList[i]);//リストに追加
                    bWriteFlg = false;
                }
                if (bWriteFlg)
                {
                    _writeTargetUnit.Add(unitList[i]);
                    // 書込み対象ユニットの状態取得
                    kmunit = Program.KMUnit[iWriteParamUnitNo[i]];
                    dtCur = kmunit.UnitMemory.Tables["CurrentTable"];


                    //KMParamデータセット取得  

                    DataView dvData = new DataView(Program.SettingData.KMSeries.KMParam.Tables["Data"]);
                    dvData.Sort = "Data_Id";

                    // The Params rows for this target unit's kind, filtered by Data_Id and sorted
                    // by NameID, decide which controls apply to it.
                    string strDataId = dvData.FindRows(Program.KMUnit[unitList[i]].UnitKind)[0]["Data_Id"].ToString();

                    dvData = new DataView(Program.SettingData.KMSeries.KMParam.Tables["Params"]);
                    dvData.RowFilter = String.Format("{0}='{1}'", "Data_Id", strDataId);
                    dvData.Sort = "NameID";

                   
                    // 書込み制限チェックに使用する変数を初期化
                    DataRow[] rowsAttribute = null;

                    // 対象ユニットのパラメータ書込み処理
                    foreach (KMMachineSetting setCtrl in this.kmsParams)
                    {
                        // When the item exists for this unit's kind, an enabled control is
                        // validated and converted into the unit's CurrentTable. A disabled,
                        // non-permanent control marks the unit as write-limited instead.
                        if (dvData.Find(setCtrl.Tag) != -1)
                        {
                            // 有効時
                            if (setCtrl.Enabled)
                            {
                                dvParams.RowFilter = String.Format("{0}='{1}'", "NameID", setCtrl.Tag);
                                // A parameter with a subordinate (Homage 1) is written as a pair.
                                // GetDigitNumCorrectionVal splits the entered decimal into the
                                // parent's integer value and the subordinate's selector, and they
                                // are stored in the two rows.
                                if (dvParams[0]["Homage"].ToString() == 1.ToString())
                                {
                                    string bit1 = null;
                                    string bit2 = null;
                                    string subordinationID = dvParams[0]["SubordinationID"].ToString();
                                    dvParams.RowFilter = String.Format("{0}='{1}'", "NameID", subordinationID);
                                    int iHomage = int.Parse(dvParams[0]["Homage"].ToString());
                                    dvSubList.RowFilter = String.Format("{0}='{1}'", "Params_Id", dvParams[0]["Params_Id"].ToString());

                                    switch(iHomage)
                                    {
                                        case 2:
                                            if (!GetDigitNumCorrectionVal(setCtrl, subordinationID, dvParams[0], dvSubList, out bit1, out bit2))
                                            {
                                                AgencyForm.DispMsg("MEC10003", setCtrl.ItemName);
                                                setCtrl.Focus();
                                                return false;
                                            }
                                            break;

                                        default:
                                            break;

                                    }
                                    // The relation check runs after the value has been converted,
                                    // and any failure stops the whole write at this point.
                                    if (!CheckRelationValue(setCtrl))
                                    {
                                        return false;
                                    }

                                    //自パラメータ設定
                                    rowsAttribute = dtCur.Select(String.Format("{0}='{1}'", "ItemID", setCtrl.Tag));
                                    rowsAttribute[0]["Value"] = bit1;

                                    //関連パラメータ設定
                                    rowsAttribute = dtCur.Select(String.Format("{0}='{1}'", "ItemID", subordinationID));
                                    rowsAttribute[0]["Value"] = bit2;
                                }
                                else
                                {

                                    // GetKMValue converts the displayed value into the unit's
                                    // stored form using the control's format and limits. Its out
                                    // flag is true on error, and a null result is also treated as
                                    // an error.
                                    ret = ValueConvUtility.GetKMValue(setCtrl.Value, setCtrl.Format, setCtrl.MaxValue, setCtrl.MinValue, out bln);
                                    if (bln)
                                    {
                                        AgencyForm.DispMsg("MEC10003", setCtrl.ItemName);
                                        setCtrl.Focus();
                                        return false;
                                    }
                                    if (!CheckRelationValue(setCtrl))
                                    {
                                        return false;
                                    }

                                    //kmunitデータ設定
                                    if (ret != null)
                                    {
                                       
                                            // Values go straight into this unit's CurrentTable,
                                            // before the confirmation dialog below. A later
                                            // failure returns false and leaves the values already
                                            // stored for earlier controls and units in place.
                                            rowsAttribute = dtCur.Select(String.Format("{0}='{1}'", "ItemID", setCtrl.Tag));
                                            rowsAttribute[0]["Value"] = ret;
                                        
                                    }
                                    else
                                    {
                                        AgencyForm.DispMsg("MEC10003", setCtrl.ItemName);
                                        setCtrl.Focus();
                                        return false;
                                    }


                                }
                            }
                            else
                            {
                                // 無効時
                                // 更新不可属性取得とチェック

                                if (!setCtrl.PerpetuityEnabled)
                                {
                                    // The write-limited unit is recorded once and stamped with the
                                    // kind of the unit that was last read.
                                    if (!_writeLimitUnit.Contains(unitList[i]))
                                    {
                                        _writeLimitUnit.Add(unitList[i]);
                                        Program.KMUnit[unitList[i]].LimitedUnitKind = this._readUnitKind;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The control is enabled but its item is absent for this unit's kind,
                            // so the unit is listed as write-limited without a LimitedUnitKind
                            // stamp.
                            if (setCtrl.Enabled)
                            {
                                //指定したユニット
                                if (!_writeLimitUnit.Contains(unitList[i]))
                                {
                                    _writeLimitUnit.Add(unitList[i]);
                                }
                            }
                        }

                    }
                }
            }


            // 書き込み確認
            StringBuilder sb = new StringBuilder();
            // Logs every requested unit as two-digit numbers, including units that the checks
            // above skipped.
            foreach (int iunitNo in iWriteParamUnitNo)
            {
                sb.Append(string.Format("{0:D2}", iunitNo));
                sb.Append(" ");
            }
            LogOutput.Ope(string.Format("Unit: {0}", sb.ToString()));
            // Starts as No, so if no mode were checked the write would be abandoned.
            DialogResult res = System.Windows.Forms.DialogResult.No; // ユーザー選択結果

            if (this.rdoUnit.Checked)
            {
                res = AgencyForm.DispMsg("MQC10001", //[No.P11]
                    TargetUnitNo);
            }
            else if (this.rdoGroupUnit.Checked == true)
            {
                res = AgencyForm.DispMsg("MQC10002", // [No.P11]
                    cmbWriteGroupNo.Text);
            }
            else if (this.rdoAllUnit.Checked == true)
            {
                res = AgencyForm.DispMsg("MQC10003"); // [No.P11]
            }
            // Declining returns false and clears the LimitedUnitKind stamps; the values stored in
            // CurrentTable are left as they are.
            if (res == System.Windows.Forms.DialogResult.No)
            {
                //書き込み制限を解除して中止
                foreach (int iunitNo in _writeLimitUnit)
                {
                    Program.KMUnit[iunitNo].LimitedUnitKind = -1;
                }
                return false;
            }
            // 繰り返し書き込み対策処理
            TargetUnitNo = "";

            // Read and write stay disabled until timerWrite_Tick finishes. btnWrite_Click's
            // finally block re-enables the buttons only when this method returns false.
            this.btnWrite.Enabled = false;
            this.cmbReadUnitNo.Enabled = false;
            this.btnRead.Enabled = false;

            // 書き込みを実行
            if (Program.CommManager.InterruptState == CommunicationConfig.ProcessState.UnProcessing)
            {
                // Polling starts only when no interrupt exchange is running. Otherwise false is
                // returned and nothing is sent.
                this.timerWrite = new System.Windows.Forms.Timer();
                this.timerWrite.Interval = TIME_SLEEP;
                this.timerWrite.Enabled = true;
                this.timerWrite.Tick += new System.EventHandler(timerWrite_Tick);
            }
            else
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Splits a decimal entry into the parent's stored integer and the subordinate's selector.
        /// The number of decimals in the entry picks the SubList row whose ConvVal has the same
        /// count, and that row's FormerVal is the selector. Returns false if the entry is not a
        /// number, no row matches, the value is out of range or a conversion fails.
        /// </summary>
        private bool GetDigitNumCorrectionVal(KMMachineSetting kmsParam, string subID, DataRowView childParamsRView, DataView childSubListView, out string parentVal, out string childVal)
        {
            parentVal = null;
            childVal = null;
            decimal setVal = 0;
            if (!decimal.TryParse(kmsParam.Value, out setVal))
            {
                return false;
            }
            // Uses the same measure as ReadParam: decimals plus one, or −1 when there is no point.
            // "12.34" gives 5 − 2 = 3.
            int parentDecimalIndex = (kmsParam.Value.LastIndexOf('.') == -1) ? -1 : kmsParam.Value.Length - kmsParam.Value.LastIndexOf('.');
            string childFormFrm = null;

            foreach (DataRowView convTable in childSubListView)
            {
                string tempString = convTable["ConvVal"].ToString();
                int childDecimalIndex = (tempString.LastIndexOf('.') == -1) ? -1 : tempString.Length - tempString.LastIndexOf('.');
                if (parentDecimalIndex == childDecimalIndex)
                {
                    childFormFrm = convTable["FormerVal"].ToString();
                    break;
                }
            }
            if (childFormFrm == null)
            {
                return false;
            }
            // temp becomes 10 raised to the number of decimals: an index of 3 runs j = 1 and 2,
            // giving 100.
            decimal temp = 1; 
            for (int j = 1; j < parentDecimalIndex; j++)
            {
                temp *= 10;
            }
            // The limits are integer units and are scaled down before the comparison. MaxValue
            // 9999 with temp 100 allows entries up to 99.99.
            if ((kmsParam.MaxValue / temp < decimal.Parse(kmsParam.Value))
                || (decimal.Parse(kmsParam.Value) < (kmsParam.MinValue / temp)))
            {
                return false;
            }
            bool ret = true;
            // The entry is scaled back to an integer, so 12.34 × 100 gives "1234", and is then
            // converted with the parent's format and limits.
            parentVal = ValueConvUtility.GetKMValue((decimal.Parse(kmsParam.Value) * temp).ToString("0"), kmsParam.Format, kmsParam.MaxValue, kmsParam.MinValue, out ret);
            if (ret)
            {
                return false;
            }
            // The selector is converted with the subordinate's own InputFormat and no limits (0,
            // 0).
            childVal = ValueConvUtility.GetKMValue(childFormFrm, childParamsRView["InputFormat"].ToString(), 0, 0, out ret);
            if (ret)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 書込み値関係チェック(開始時刻 ≦ 終了時刻)
        /// </summary>
        /// <param name="kmSetCtrl">書込み判断項目</param>
        /// <returns>true:正常 false:関係NG</returns>
        private bool CheckRelationValue(KMMachineSetting kmSetCtrl)
        {
            // Compares this control's value with the control whose Tag equals RelationID, as
            // RelationCompare directs. If either field is empty, the check passes.
            bool checkOK = true;
            if (kmSetCtrl.RelationID.Length != 0 && kmSetCtrl.RelationCompare.Length != 0)
            {
                int relationIndex = -1; // 関連する項目のパラメータインデックス
                // The last control with a matching Tag is used. If none matches, the check passes.
                for (int i = 0; i < this.kmsParams.Length; i++)
                {
                    if ((string)this.kmsParams[i].Tag == kmSetCtrl.RelationID)
                    {
                        relationIndex = i;
                    }
                }
                if (relationIndex != -1)
                {
                    try
                    {
                        // The case code says when to reject: "0" rejects values that differ, "1"
                        // equal values, "2" self greater than other, "3" self greater or equal,
                        // "4" self less, and "5" self not greater. Numbers compare as Double, and
                        // cases "0" and "1" compare the text.
                        switch (kmSetCtrl.RelationCompare)
                        {
                            case "0":
                                if (kmSetCtrl.Value != this.kmsParams[relationIndex].Value)
                                {
                                    AgencyForm.DispMsg(KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_0, kmSetCtrl.ItemName, this.kmsParams[relationIndex].ItemName);
                                    kmSetCtrl.Focus();
                                    checkOK = false;
                                }
                                break;
                            case "1":
                                if (kmSetCtrl.Value == this.kmsParams[relationIndex].Value)
                                {
                                    AgencyForm.DispMsg(KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_1, kmSetCtrl.ItemName, this.kmsParams[relationIndex].ItemName);
                                    kmSetCtrl.Focus();
                                    checkOK = false;
                                }
                                break;
                            case "2":
                                // HH:MM values compare the hours in the first two characters, then
                                // the two minute digits after the colon. For example, case "2"
                                // with "08:30" against "08:15" has equal hours and 30 > 15, so the
                                // value is rejected.
                                if (kmSetCtrl.Format == INPUT_FORMAT_TIME)
                                {
                                    if (int.Parse(kmSetCtrl.Value.Substring(0, 2)) > int.Parse(this.kmsParams[relationIndex].Value.Substring(0, 2)))
                                    {
                                        AgencyForm.DispMsg(KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_2, kmSetCtrl.ItemName, this.kmsParams[relationIndex].ItemName);
                                        kmSetCtrl.Focus();
                                        checkOK = false;
                                    }
                                    else if (int.Parse(kmSetCtrl.Value.Substring(0, 2)) == int.Parse(this.kmsParams[relationIndex].Value.Substring(0, 2))
                                        && int.Parse(kmSetCtrl.Value.Substring(kmSetCtrl.Value.IndexOf(':',0)+1, 2)) > int.Parse(this.kmsParams[relationIndex].Value.Substring(this.kmsParams[relationIndex].Value.IndexOf(':',0) + 1, 2)))
                                    {
                                        AgencyForm.DispMsg(KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_2, kmSetCtrl.ItemName, this.kmsParams[relationIndex].ItemName);
                                        kmSetCtrl.Focus();
                                        checkOK = false;
                                    }
                                }
                                else
                                {
                                    if (Double.Parse(kmSetCtrl.Value) > Double.Parse(this.kmsParams[relationIndex].Value))
                                    {
                                        AgencyForm.DispMsg(KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_2, kmSetCtrl.ItemName, this.kmsParams[relationIndex].ItemName);
                                        kmSetCtrl.Focus();
                                        checkOK = false;
                                    }
                                }
                                break;
                            case "3":
                                if (kmSetCtrl.Format == INPUT_FORMAT_TIME)
                                {
                                    if (int.Parse(kmSetCtrl.Value.Substring(0, 2)) > int.Parse(this.kmsParams[relationIndex].Value.Substring(0, 2)))
                                    {
                                        AgencyForm.DispMsg(KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_3, kmSetCtrl.ItemName, kmsParams[relationIndex].ItemName);
                                        kmSetCtrl.Focus();
                                        checkOK = false;
                                    }
                                    else if (int.Parse(kmSetCtrl.Value.Substring(0, 2)) == int.Parse(this.kmsParams[relationIndex].Value.Substring(0, 2))
                                        && int.Parse(kmSetCtrl.Value.Substring(kmSetCtrl.Value.IndexOf(':', 0) + 1, 2)) >= int.Parse(this.kmsParams[relationIndex].Value.Substring(this.kmsParams[relationIndex].Value.IndexOf(':', 0) + 1, 2)))
                                    {
                                        AgencyForm.DispMsg(KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_3, kmSetCtrl.ItemName, this.kmsParams[relationIndex].ItemName);
                                        kmSetCtrl.Focus();
                                        checkOK = false;
                                    }
                                }
                                else
                                {
                                    if (Double.Parse(kmSetCtrl.Value) >= Double.Parse(this.kmsParams[relationIndex].Value))
                                    {
                                        AgencyForm.DispMsg(KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_3, kmSetCtrl.ItemName, this.kmsParams[relationIndex].ItemName);
                                        kmSetCtrl.Focus();
                                        checkOK = false;
                                    }
                                }
                                break;
                            case "4":
                                if (kmSetCtrl.Format == INPUT_FORMAT_TIME)
                                {
                                    if (int.Parse(kmSetCtrl.Value.Substring(0, 2)) < int.Parse(this.kmsParams[relationIndex].Value.Substring(0, 2)))
                                    {
                                        AgencyForm.DispMsg(KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_4, kmSetCtrl.ItemName, this.kmsParams[relationIndex].ItemName);
                                        kmSetCtrl.Focus();
                                        checkOK = false;
                                    }
                                    else if (int.Parse(kmSetCtrl.Value.Substring(0, 2)) == int.Parse(this.kmsParams[relationIndex].Value.Substring(0, 2))
                                        && int.Parse(kmSetCtrl.Value.Substring(kmSetCtrl.Value.IndexOf(':', 0) + 1, 2)) < int.Parse(this.kmsParams[relationIndex].Value.Substring(this.kmsParams[relationIndex].Value.IndexOf(':', 0) + 1, 2)))
                                    {
                                        AgencyForm.DispMsg(KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_4, kmSetCtrl.ItemName, this.kmsParams[relationIndex].ItemName);
                                        kmSetCtrl.Focus();
                                        checkOK = false;
                                    }
                                }
                                else
                                {
                                    if (Double.Parse(kmSetCtrl.Value) < Double.Parse(this.kmsParams[relationIndex].Value))
                                    {
                                        AgencyForm.DispMsg(KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_4, kmSetCtrl.ItemName, this.kmsParams[relationIndex].ItemName);
                                        kmSetCtrl.Focus();
                                        checkOK = false;
                                    }
                                }
                                break;
                            case "5":
                                if (kmSetCtrl.Format == INPUT_FORMAT_TIME)
                                {
                                    if (int.Parse(kmSetCtrl.Value.Substring(0, 2)) < int.Parse(this.kmsParams[relationIndex].Value.Substring(0, 2)))
                                    {
                                        AgencyForm.DispMsg(KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_5, kmSetCtrl.ItemName, this.kmsParams[relationIndex].ItemName);
                                        kmSetCtrl.Focus();
                                        checkOK = false;
                                    }
                                    else if (int.Parse(kmSetCtrl.Value.Substring(0, 2)) == int.Parse(this.kmsParams[relationIndex].Value.Substring(0, 2))
                                        && int.Parse(kmSetCtrl.Value.Substring(kmSetCtrl.Value.IndexOf(':', 0) + 1, 2)) <= int.Parse(this.kmsParams[relationIndex].Value.Substring(this.kmsParams[relationIndex].Value.IndexOf(':', 0) + 1, 2)))
                                    {
                                        AgencyForm.DispMsg(KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_5, kmSetCtrl.ItemName, this.kmsParams[relationIndex].ItemName);
                                        kmSetCtrl.Focus();
                                        checkOK = false;
                                    }
                                }
                                else
                                {
                                    if (!(Double.Parse(kmSetCtrl.Value) > Double.Parse(this.kmsParams[relationIndex].Value)))
                                    {
                                        AgencyForm.DispMsg(KMMACHINEPANEL_WRITE_RELATION_CHECK_ERR_5, kmSetCtrl.ItemName, this.kmsParams[relationIndex].ItemName);
                                        kmSetCtrl.Focus();
                                        checkOK = false;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Parse errors are only logged. checkOK keeps its value, so a pair that
                        // cannot be parsed is not rejected.
                        LogOutput.Err(ex);
                    }
                }
            }
            return checkOK;
        }

        #endregion

        #region コントロールイベント
        /// <summary>
        /// 値が変更されたときに発生
        /// </summary>
        private event EventHandler ControlValueChanged;

        /// <summary>
        /// エラーが発生したときに発生する
        /// </summary>
        private event EventHandler ControlValueChangeCancel;

        /// <summary>
        /// ユニットNo.値が変更されたとき発生 [No.P10]
        /// </summary>
        public EventHandler ControlValueChengedEvent
        {
            // The property returns and replaces the whole delegate, so assigning it overwrites any
            // earlier handler instead of adding one.
            get { return this.ControlValueChanged; }
            set { this.ControlValueChanged = value; }
        }

        /// <summary>
        /// データベースからの取得、登録するときのエラー発生 [No.P10]
        /// </summary>
        public EventHandler ControlValueChangeCancelEvent
        {
            get { return this.ControlValueChangeCancel; }
            set { this.ControlValueChangeCancel = value; }
        }

        /// <summary>
        /// 値が変更されたとき発生 [No.P10]
        /// </summary>
        /// <param name="e">イベント</param>
        protected virtual void OnControlValueChanged(EventArgs e)
        {
            // Raises the event only if a handler has been assigned through
            // ControlValueChengedEvent.
            if (this.ControlValueChanged != null)
            {
                this.ControlValueChanged(this, e);
            }
        }

        /// <summary>
        /// エラーが発生したとき発生 [No.P10]
        /// </summary>
        /// <param name="e">イベント</param>
        protected virtual void OnControlValueChangeCancel(EventArgs e)
        {
            if (this.ControlValueChangeCancel != null)
            {
                this.ControlValueChangeCancel(this, e);
            }
        }
        /// <summary>
        /// 読込ボタンクリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnRead_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The combo's first row is blank, so empty Text means no unit was chosen.
                if (this.cmbReadUnitNo.Text.Length == 0)
                {
                    // ユニットNo.が未選択
                    AgencyForm.DispMsg("MEC10001");
                    return;
                }

                // The panel must sit in a UnitSettingForm whose ParentForm is the MainForm, or
                // these casts throw. When MeasureCheck returns true, the user must confirm before
                // MeasureWaitStop is called, and declining cancels the read.
                if (((MainForm)((UnitSettingForm)this.ParentForm).ParentForm).MeasureCheck())
                {
                    if (AgencyForm.DispMsg("MQC10009") == DialogResult.No)
                    {
                        return;
                    }
                    ((MainForm)((UnitSettingForm)this.ParentForm).ParentForm).MeasureWaitStop();
                }


                // 通信可能状態かを判断
                if (Program.CommManager.InterruptState == CommunicationConfig.ProcessState.UnProcessing)
                {
                    // 選択したユニットNo.を取得
                    int[] units = new int[1];
                    units[0] = int.Parse(this.cmbReadUnitNo.Text);


                    // コントロールの無効化
                    this.cmbReadUnitNo.Enabled = false;
                    this.btnRead.Enabled = false;
                    this.btnWrite.Enabled = false;

                    // カーソルを砂時計に
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                    ///////////////////////////////
                    // 属性読み出し
                    Program.CommManager.ExecInterruptAttributeRead(units);

                    // After the attribute read, the lineup row for the unit's stored kind supplies
                    // the Name that the unit's reported UnitName must contain.
                    DataView dvRelation = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
                    dvRelation.RowFilter = String.Format("{0}='{1}'", "No", Program.KMUnit[units[0]].UnitKind);
 

                    // 属性エラーチェック
                    string tempProg = dvRelation[0]["Name"].ToString();
                    
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    if (Program.KMUnit[units[0]].AbnormalState.errState == CommunicationConfig.ErrState.None)
                    {
                        // A name that does not contain the Name is still accepted when
                        // AppInit.CheckRelationalUnit approves the unit.
                        if (Program.KMUnit[units[0]].UnitName.IndexOf(tempProg) == -1 && !AppInit.CheckRelationalUnit(units[0]))
                        {
                            string selecteItem = dvRelation[0]["GUIName"].ToString();
                            // Finds the lineup with the longest Name contained in the reported
                            // unit name, to name it in the message. If none is found, the unit
                            // name itself is shown.
                            dvRelation.RowFilter = string.Empty;
                            string reportedName = Program.KMUnit[units[0]].UnitName;
                            string readItem = reportedName;
                            int matchedLength = 0;
                            foreach (DataRowView drvLineup in dvRelation)
                            {
                                string lineupName = drvLineup["Name"].ToString();
                                if (lineupName.Length > matchedLength && reportedName.IndexOf(lineupName) != -1)
                                {
                                    readItem = drvLineup["GUIName"].ToString();
                                    matchedLength = lineupName.Length;
                                }
                            }

                            // MEC10014 receives the expected GUIName first and the matched
                            // GUIName, or the raw unit name, second. The read controls are
                            // re-enabled because no read timer starts on this path.
                            string[] param = { selecteItem, readItem };
                            AgencyForm.DispMsg("MEC10014", param);
                            this.Cursor = System.Windows.Forms.Cursors.Default;
                            this.btnRead.Enabled = true;
                            this.cmbReadUnitNo.Enabled = true;
                            return;
                        }
                        // A pending CommNeed flag is cleared in memory, in the KMInf dataset and
                        // in the KMInf configuration file through WriteAppoint, keyed by the unit
                        // number text.
                        if (Program.KMUnit[units[0]].CommNeed == "1")
                        {
                            // 通信要求解除する
                            Program.SettingData.KMInf.Tables["COMMUNICATION_NEED"].Rows[0][this.cmbReadUnitNo.Text] = "0";
                            Program.KMUnit[units[0]].CommNeed = "0";

                            AbstractFileReadWriter writer = FileController.GetInstance(1).GetConfigFileInstance(FileController.ConfigKind.KMInf);
                            writer.WriteAppoint("COMMUNICATION_NEED", this.cmbReadUnitNo.Text, "0");
                        }
                    }
                    else
                    {
                        // 通信エラー
                        AgencyForm.DispMsg("MEC10016");
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                        this.btnRead.Enabled = true;
                        this.cmbReadUnitNo.Enabled = true;
                        return;
                    }

                    // タイマ起動
                    this.timerRead = new System.Windows.Forms.Timer();
                    this.timerRead.Interval = TIME_SLEEP;
                    this.timerRead.Enabled = true;
                    this.timerRead.Tick += new System.EventHandler(timerRead_Tick);

                }
                else
                {
                    // 通信中
                    AgencyForm.DispMsg("MEC10013");
                    return;
                }
                // Raised once polling has started, before the read has completed.
                this.OnControlValueChangeCancel(e); 
            }
            catch (Exception ex)
            {
                AgencyForm.ExceptionHandling(UNITSETTING_FORM, ex);
            }
        }

        /// <summary>
        /// 読込タイマー処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void timerRead_Tick(object sender, System.EventArgs e)
        {
            // Ticks do nothing while the manager is Processing. The first idle tick starts
            // ExecInterruptParamRead and sets the flag, and the next idle tick treats the exchange
            // as finished. For example, tick 1 is idle and starts the read, ticks 2 to 4 see
            // Processing and wait, and tick 5 is idle and calls ReadParam.
            try
            {
                // 通信可能状態かを判断
                if (Program.CommManager.InterruptState != CommunicationConfig.ProcessState.Processing)
                {
                    // 割り込み通信をキックしていない時
                    if (!blnInterruptCommunicationFlg)
                    {
                        // 選択したユニットNo.を取得
                        int unitsRead = 0;
                        bool blnResult = false;
                        // The unit number is read from the combo again. btnRead_Click disabled the
                        // combo, so the number cannot have changed since the click.
                        unitsRead = int.Parse(this.cmbReadUnitNo.Text);

                        // パラメータ読み出し
                        blnResult = Program.CommManager.ExecInterruptParamRead(unitsRead);

                        // 割り込み通信をキックしていることにする
                        blnInterruptCommunicationFlg = true;
                    }
                    else
                    {
                        // 割り込み通信終了のため、タイマ停止
                        this.timerRead.Enabled = false;
                        // The shared flag is reset so that the next read or write timer starts
                        // with a fresh exchange.
                        this.blnInterruptCommunicationFlg = false;

                        // コントロールの使用可
                        this.btnRead.Enabled = true;
                        this.cmbReadUnitNo.Enabled = true;

                        // カーソルを砂時計から元に戻す
                        this.Cursor = System.Windows.Forms.Cursors.Default;

                        int unitsRead = 0;
                        unitsRead = int.Parse(this.cmbReadUnitNo.Text);

                        // Values are shown only when the parameter read left the unit without an
                        // error; otherwise the fields keep their previous content.
                        if (Program.KMUnit[unitsRead].AbnormalState.errState == CommunicationConfig.ErrState.None)
                        {
                            // パラメータ表示
                            this.ReadParam();
                        }
                        else
                        {
                            // 通信エラー
                            AgencyForm.DispMsg("MEC10009");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AgencyForm.ExceptionHandling(UNITSETTING_FORM, ex);
            }
        }

        /// <summary>
        /// 指定したユニットチェック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void rdoUnit_CheckedChanged(object sender, System.EventArgs e)
        {
            // コントロールを入力真に設定
            this.cmbWriteUnitNo1.Enabled = true;
            // These handlers set enablement without looking at the radio's new Checked value, and
            // they run on every change, including the ones InitControls makes.
            this.cmbWriteUnitNo2.Enabled = true;
            this.cmbWriteUnitNo3.Enabled = true;
            this.cmbWriteUnitNo4.Enabled = true;
            this.cmbWriteUnitNo5.Enabled = true;
            this.cmbWriteGroupNo.Enabled = false;
        }

        /// <summary>
        /// 同一グループの同一形式のユニットチェック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void rdoGroupUnit_CheckedChanged(object sender, System.EventArgs e)
        {
            // コントロールを入力偽に設定
            this.cmbWriteUnitNo1.Enabled = false;
            this.cmbWriteUnitNo2.Enabled = false;
            this.cmbWriteUnitNo3.Enabled = false;
            this.cmbWriteUnitNo4.Enabled = false;
            this.cmbWriteUnitNo5.Enabled = false;
            this.cmbWriteGroupNo.Enabled = true;
        }

        /// <summary>
        /// 同一形式の全ユニットチェック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void rdoAllUnit_CheckedChanged(object sender, System.EventArgs e)
        {
            // コントロールを入力偽に設定
            this.cmbWriteUnitNo1.Enabled = false;
            this.cmbWriteUnitNo2.Enabled = false;
            this.cmbWriteUnitNo3.Enabled = false;
            this.cmbWriteUnitNo4.Enabled = false;
            this.cmbWriteUnitNo5.Enabled = false;
            this.cmbWriteGroupNo.Enabled = false;
        }

        /// <summary>
        /// 書込ボタンクリック処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void btnWrite_Click(object sender, System.EventArgs e)
        {
            // IsFinished becomes true only after a write has been started. The finally block
            // re-enables read and write on every other exit, including validation failures,
            // cancellations and exceptions.
            bool IsFinished = false;
            try
            {
                //フォーカス設定
                this.grpWrite.Focus();
                //コントロールの無効化
                this.btnRead.Enabled = false;
                this.btnWrite.Enabled = false;

                //入力値チェック
                if (!CheckControlValue())
                {
                    return;
                }

                // 書込設定
                if (this.rdoUnit.Checked)
                {
                    // 書込中断の判断時に使用

                    StringBuilder sbTrgt = new StringBuilder();
                    // unitList is rebuilt on every click, so an earlier selection never carries
                    // over.
                    this.unitList = new List<int>();

                    // ユニット指定時、ユニット1～5が全て未選択ならその旨MSG
                    if (this.cmbWriteUnitNo1.Text.Length == 0
                        && this.cmbWriteUnitNo2.Text.Length == 0
                        && this.cmbWriteUnitNo3.Text.Length == 0
                        && this.cmbWriteUnitNo4.Text.Length == 0
                        && this.cmbWriteUnitNo5.Text.Length == 0)
                    {
                        // ユニットNo.未選択
                        AgencyForm.DispMsg("MEC10004");
                        return;
                    }

                    // ユニット1～5の情報を格納し、未入力同士の重複なら未入力をリストに格納
                    ComboBox[] arrCmbUnitNo = {this.cmbWriteUnitNo1, this.cmbWriteUnitNo2,
                                                  this.cmbWriteUnitNo3, this.cmbWriteUnitNo4,
                                                  this.cmbWriteUnitNo5};
                    // Each non-empty combo text is appended to sbTrgt (giving "03,07," for
                    // example) and parsed as short.
                    short result = 0;
                    for (int i = 0; i < 5; i++)
                    {
                        if (arrCmbUnitNo[i].Text.Length != 0)
                        {
                            // テキストボックスの文字列が未入力でなければ、表示しているユニットNo.を連結
                            sbTrgt.Append(arrCmbUnitNo[i].Text);
                            sbTrgt.Append(",");

                            // shortへ変換し、unitListに格納
                            // 変換できないならエラー
                            if (!short.TryParse(arrCmbUnitNo[i].Text, out result))
                            {
                                AgencyForm.DispMsg("MEC10007", arrCmbUnitNo[i].Text);
                                return;
                            }
                            this.unitList.Add((int)result);
                        }
                    }

                    // unitListに格納されたデータを比較し、重複していたらエラーメッセージ
                    Dictionary<int, Object> removeDupUnitList = new Dictionary<int, object>();
                    // A repeated unit number is rejected with MEC10005. A unit number of 0 is
                    // skipped and so never enters the final list.
                    foreach (int unitNo in this.unitList)
                    {
                        if (unitNo != 0)
                        {
                            if (!removeDupUnitList.ContainsKey(unitNo))
                            {
                                removeDupUnitList.Add(unitNo, null);
                            }
                            else
                            {
                                AgencyForm.DispMsg("MEC10005");
                                return;
                            }
                        }
                    }
                    if (((MainForm)((UnitSettingForm)this.ParentForm).ParentForm).MeasureCheck())
                    {
                        if (AgencyForm.DispMsg("MQC10010") == DialogResult.No)
                        {
                            return;
                        }
                        ((MainForm)((UnitSettingForm)this.ParentForm).ParentForm).MeasureWaitStop();
                    }
                    //表示文字列の最後に,が連結されているので削除する
                    sbTrgt.Remove(sbTrgt.Length - 1, 1);

                    // unitList is rebuilt from the keys of the duplicate-free dictionary.
                    int[] uList = new int[removeDupUnitList.Count];
                    int j = 0;
                    foreach (int key in removeDupUnitList.Keys)
                    {
                        uList[j] = key;
                        j++;
                    }

                    // With the trailing comma removed, the text reads "03,07" in the confirmation
                    // message.
                    this.TargetUnitNo = sbTrgt.ToString();
                    this.unitList = new List<int>();
                    foreach (int k in uList)
                    {
                        this.unitList.Add(k);
                    }
                    // 対象書き込みユニットリストのカウントを格納
                    unitListCount = this.unitList.Count();
                    // 書き込み処理
                    if (!this.WriteParam())
                    {
                        return;
                    }
                }
                else if (this.rdoGroupUnit.Checked == true)
                {
                    if (this.cmbWriteGroupNo.Text.Length == 0)
                    {
                        // グループNo.未選択
                        AgencyForm.DispMsg("MEC10006");
                        return;
                    }

                    //グループNo.をshortへ変換
                    //変換できないならエラー
                    short result = 0;
                    if (!short.TryParse(this.cmbWriteGroupNo.Text, out result))
                    {
                        AgencyForm.DispMsg("MEC10008", this.cmbWriteGroupNo.Text);
                        return;
                    }
                    if (((MainForm)((UnitSettingForm)this.ParentForm).ParentForm).MeasureCheck())
                    {
                        if (AgencyForm.DispMsg("MQC10010") == DialogResult.No)
                        {
                            return;
                        }
                        ((MainForm)((UnitSettingForm)this.ParentForm).ParentForm).MeasureWaitStop();
                    }
                    //対象グループに属しているユニット情報を取得
                    int groupNo = int.Parse(this.cmbWriteGroupNo.Text);
                    // Group numbers start at 1 and map to GROUPING column groupNo − 1, so group 3
                    // reads column index 2. Its members form a comma-separated list.
                    string[] arrGroupUnit = dtGrouping.Rows[0][groupNo - 1].ToString().Split(new char[] { ',' });
                    unitList = new List<int>();

                    //グループユニットNo. == ユニットNo.
                    //対象グループに属しているユニットNo.格納リスト作成
                    int num = 0;
                    // Members containing '-' are skipped, and the others are kept only if they
                    // appear in unitNoGroup. For example, members "1,3,5" with unitNoGroup {1, 5}
                    // give unitList {1, 5}.
                    for (int i = 0; i < arrGroupUnit.Length; i++)
                    {
                        for (int j = 0; j < this.unitNoGroup.Length; j++)
                        {
                            if (arrGroupUnit[i].IndexOf('-') == -1)
                            {
                                num = int.Parse(arrGroupUnit[i]);
                                if (num == unitNoGroup[j])
                                {
                                    this.unitList.Add(unitNoGroup[j]);
                                }
                            }
                        }
                    }
                    // 対象となる書き込みユニットリストのカウントを格納
                    unitListCount = unitList.Count();

                    // 書き込み処理
                    if (!this.WriteParam())
                    {
                        return;
                    }
                }

                else if (this.rdoAllUnit.Checked == true)
                {
                    unitList = new List<int>();
                    DataTable dtWriteAllUnitNo1 = new DataTable();
                    dtWriteAllUnitNo1.Columns.Add("text", typeof(string));
                    dtWriteAllUnitNo1.Columns.Add("value", typeof(string));
                    DataRow dRow = dtWriteAllUnitNo1.NewRow();
                    dRow["text"] = "";
                    dRow["value"] = "";
                    dtWriteAllUnitNo1.Rows.Add(dRow);
                    string strWriteAllUnitNo = null;
                    int unit1 = 0;

                    if (((MainForm)((UnitSettingForm)this.ParentForm).ParentForm).MeasureCheck())
                    {
                        if (AgencyForm.DispMsg("MQC10010") == DialogResult.No)
                        {
                            return;
                        }
                        ((MainForm)((UnitSettingForm)this.ParentForm).ParentForm).MeasureWaitStop();
                    }
                    // 書込み選択されているユニットNo.取得
                    List<string> sameGUExists = GetGUILineupList();
                    // Every unit whose UNIT_KIND is in the GUINo family becomes a target, in
                    // UNIT_NAME column order.
                    for (int iUnitKind = 0; iUnitKind < Program.SettingData.KMInf.Tables["UNIT_NAME"].Columns.Count; iUnitKind++)
                    {
                        strWriteAllUnitNo = Program.SettingData.KMInf.Tables["UNIT_NAME"].Columns[iUnitKind].ColumnName;
                        foreach (string strGUI in sameGUExists)
                        {
                            if (Program.SettingData.KMInf.Tables["UNIT_KIND"].Rows[0][iUnitKind].ToString().Equals(string.Format("{0}",strGUI)))
                            {
                                unit1 = int.Parse(strWriteAllUnitNo);
                                unitList.Add(unit1);
                            }
                        }
                    }
                    // 対象となる書き込みユニットリストのカウントを格納
                    unitListCount = this.unitList.Count();

                    // 書き込み処理
                    if (!this.WriteParam())
                    {
                        return;
                    }
                }
                
                // ControlValueChangeCancel is raised once a write has been started, before its
                // result is known.
                this.OnControlValueChangeCancel(e); //[No.P11]
                IsFinished = true; //[No.P11]
            }
            catch (Exception ex)
            {
                AgencyForm.ExceptionHandling(UNITSETTING_FORM, ex);
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                if (!IsFinished)
                {
                    //コントロールの有効化
                    this.btnRead.Enabled = true;
                    this.btnWrite.Enabled = true;
                }
            }
        }

        /// <summary>
        /// ユニットの属性チェック [No.P11]
        /// </summary>
        /// <param name="unitNo">書込み対象のユニット</param>
        /// <returns>true = 正常、false = 異常(属性違い)</returns>
        private bool CheckAttribute(int unitNo)
        {
            // Runs an attribute read for this one unit. It fails only when communication
            // succeeded, the reported name lacks the lineup Name and AppInit.CheckRelationalUnit
            // rejects the unit. A communication error returns true, and WriteParam catches it with
            // its own check.
            bool retFlg = true;

            DataView dvRelation = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
            dvRelation.RowFilter = String.Format("{0}='{1}'", "No", Program.KMUnit[unitNo].UnitKind);
            string tempProg = dvRelation[0]["Name"].ToString();

            int[] units = new int[1];
            units[0] = unitNo;

            Program.CommManager.ExecInterruptAttributeRead(units);

            // 属性エラーチェック
            if (Program.KMUnit[unitNo].AbnormalState.errState == CommunicationConfig.ErrState.None
                && Program.KMUnit[unitNo].UnitName.IndexOf(tempProg) == -1 && !AppInit.CheckRelationalUnit(unitNo))
            {
                retFlg = false;
            }
            // The CommNeed key is the two-digit unit number, so unit 3 becomes "03" in both the
            // dataset and the file.
            if (retFlg && Program.KMUnit[unitNo].CommNeed == "1")
            {
                // 通信要求解除する
                Program.SettingData.KMInf.Tables["COMMUNICATION_NEED"].Rows[0][unitNo.ToString("00")] = "0";
                Program.KMUnit[unitNo].CommNeed = "0";

                AbstractFileReadWriter writer = FileController.GetInstance(1).GetConfigFileInstance(FileController.ConfigKind.KMInf);
                writer.WriteAppoint("COMMUNICATION_NEED", unitNo.ToString("00"), "0");
            }
            return retFlg;
        }

        /// <summary>
        /// 機種優先度チェック [No.P11]
        /// </summary>
        /// <param name="unitNo">書込み対象のユニット</param>
        /// <returns>true = 正常、false = 異常(ONは書込み不可)</returns>
        private bool CheckPriorityKind(int unitNo)
        {
            // Re-reads the unit's parameters so the check sees its current state. A failed read
            // returns true and leaves the error for WriteParam to catch.
            bool retFlg = true;
            string idValue;
            // 最新のパラメータ取得
            Program.CommManager.ExecInterruptParamRead(unitNo);

            // パラメータ読み取りOKなら
            if (Program.KMUnit[unitNo].AbnormalState.errState == CommunicationConfig.ErrState.None)
            {
                // テーブルから対象項目の値を取得
                DataView dv = new DataView(Program.KMUnit[unitNo].UnitMemory.Tables["CurrentTable"]);
                dv.RowFilter = string.Format("{0}='{1}'", "ItemID", "IDZ10001");
                if (dv.Count != 0)
                {
                    DataRowView dr = dv[0];
                    // The item's raw value is converted with format "0". If the unit has no such
                    // item, it passes the check.
                    idValue = ValueConvUtility.GetUIValue(dr["Value"].ToString(), "0");
                   // 機種優先度が設定ON（書込み不可）なら属性チェックは失敗、フラグFalse
                    if (idValue.Equals("0"))
                    {
                        retFlg = false;
                    }
                }
            }
            return retFlg;
        }

        /// <summary>
        /// 書き込みタイマー処理
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void timerWrite_Tick(object sender, System.EventArgs e)
        {
            // Uses the same two-phase polling as timerRead_Tick. The first idle tick sends
            // ExecInterruptParamWrite for _writeTargetUnit, and the next idle tick collects the
            // results.
            try
            {
                // 通信可能状態かを判断
                if (Program.CommManager.InterruptState != CommunicationConfig.ProcessState.Processing)
                {
                    // 割り込み通信をキックしていない時
                    if (!blnInterruptCommunicationFlg)
                    {
                        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                        // パラメータ書き込み
                        bool blnResult = Program.CommManager.ExecInterruptParamWrite(_writeTargetUnit.ToArray());

                        // 割り込み通信をキックしていることにする
                        blnInterruptCommunicationFlg = true;
                    }
                    else
                    {
                        // 割り込み通信終了のため、タイマ停止
                        this.timerWrite.Enabled = false;
                        this.blnInterruptCommunicationFlg = false;

                        // コントロールの有効化
                        this.btnWrite.Enabled = true;
                        this.btnRead.Enabled = true;
                        this.cmbReadUnitNo.Enabled = true;

                        this.Cursor = System.Windows.Forms.Cursors.Default;

                        // 書き込み成功ユニットリスト作成
                        List<int> writeSuccessList = new List<int>();
                        StringBuilder sbIndex;
                        // 書き込み対象となったユニットのNOを降ってループ
                        foreach (int writeUnitNo in _writeTargetUnit)
                        {
                            // 対象ユニットの通信正常／異常判定
                            if (Program.KMUnit[writeUnitNo].AbnormalState.errState != CommunicationConfig.ErrState.None)
                            {
                                // 通信異常なら通信不可リストに格納
                                _commErrUnit.Add(writeUnitNo);
                            }
                            else
                            {
                                // 書き込み成功リストに情報を格納
                                    writeSuccessList.Add(writeUnitNo);
                            }
                        }

                        // The unit-of-measure values come from this panel's controls, not from
                        // each unit. A tag with no enabled control leaves an empty string. The
                        // four values are applied together to every unit that was written
                        // successfully and whose lineup has UnitAcquisition "1".
                        string tempratureUnit = string.Empty;
                        string convVal1Unit = string.Empty;
                        string convVal2Unit = string.Empty;
                        string chargeValUnit = string.Empty;
                        // 温度単位 [No.P00]
                        bool blnChangesave = false;
                        foreach (KMMachineSetting ctrl in this.kmsParams)
                        {
                            if (ctrl.Enabled)
                            {
                                switch ((string)ctrl.Tag)
                                {
                                    case "IDC70162":
                                    case "IDC60162":
                                        if (ctrl.Value == "0")
                                        {
                                            tempratureUnit = "C";
                                        }
                                        else
                                        {
                                            tempratureUnit = "F";
                                        }
                                        blnChangesave = true;
                                        break;
                                    case "IDC70178":
                                    case "IDC60178":
                                        convVal1Unit = ctrl.Value;
                                        blnChangesave = true;
                                        break;
                                    case "IDC70180":
                                    case "IDC60180":
                                        convVal2Unit = ctrl.Value;
                                        blnChangesave = true;
                                        break;
                                    case "IDC70168":
                                    case "IDC60168":
                                        chargeValUnit = ctrl.Value;
                                        blnChangesave = true;
                                        break;

                                    default:
                                        break;
                                }
                            }
                        }
                        if (blnChangesave)
                        {

                            DataTable dtLineup = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
                            foreach (int unitNo in writeSuccessList)
                            {
                                if (dtLineup.Rows[Program.KMUnit[unitNo].UnitKind]["UnitAcquisition"].ToString() == "1")
                                {
                                    Program.KMUnit[unitNo].TempratureUnit = tempratureUnit;
                                    Program.KMUnit[unitNo].ConvVal1Unit = convVal1Unit;
                                    Program.KMUnit[unitNo].ConvVal2Unit = convVal2Unit;
                                    Program.KMUnit[unitNo].ChargeValUnit = chargeValUnit;
                                    AppInit.CheckUpdateUnit(unitNo);
                                }
                            }
                        }
                        
                        StringBuilder sb = new StringBuilder(String.Empty);

                        // Stamps on write-limited units are cleared. Units that also failed
                        // communication are then dropped from the limit list, so they appear only
                        // under the communication message.
                        if (_writeLimitUnit.Count != 0)
                        {
                            // 書き込み制限リストが０でないなら制限フラグを解除する
                            foreach (int unitNo in _writeLimitUnit)
                            {
                                // 対象のユニットのLimitUnitKindを-1にする
                                Program.KMUnit[unitNo].LimitedUnitKind = -1;
                            }
                            sbIndex = new StringBuilder(string.Empty);
                            int i = 0;
                            foreach (int unitNo in _commErrUnit)
                            {
                                if (_writeLimitUnit.Contains(unitNo))
                                {
                                    _writeLimitUnit.Remove(unitNo);
                                }
                            }
                            // Numbers are listed as two digits separated by commas, with a line
                            // break before the 11th, 21st and so on. Twelve units give
                            // "01,…,10,\n11,12,", and Substring removes the final comma.
                            foreach (int index in _writeLimitUnit)
                            {
                                if (i == 10)
                                {
                                    sbIndex.Append("\n");
                                    i = 0;
                                }
                                sbIndex.Append(index.ToString("D2"));
                                sbIndex.Append(",");
                                i++;
                            }
                            // The limit list can be empty after the communication-error units are
                            // removed; in that case no limit message is added.
                            if (sbIndex.Length != 0)
                            {
                                String message = LanguageDefineStorage.GetInstance().GetResource(KMMACHINEPANEL_WRITE_LIMIT_MES_ID).Value;
                                sb.Append(String.Format(message, sbIndex.ToString().Substring(0, sbIndex.ToString().Length - 1)));
                            }
                        }
                        // 属性対象ユニットNO表示リスト
                        if (_attributeErrUnit.Count != 0)
                        {
                            // Each further section starts after a blank line, and the message
                            // resource gets the unit list as its single format argument.
                            if (sb.ToString().Length != 0)
                            {
                                sb.Append("\n\n");
                            }
                            sbIndex = new StringBuilder(string.Empty);
                            int i = 0;
                            foreach (int index in _attributeErrUnit)
                            {
                                if (i == 10)
                                {
                                    sbIndex.Append("\n");
                                    i = 0;
                                }
                                sbIndex.Append(index.ToString("D2"));
                                sbIndex.Append(",");
                                i++;
                            }
                            String message = LanguageDefineStorage.GetInstance().GetResource(KMMACHINEPANEL_WRITE_ATRRIBUTE_ERR_MES_ID).Value;
                            sb.Append(String.Format(message, sbIndex.ToString().Substring(0, sbIndex.ToString().Length - 1)));

                        }
                        // 機種優先度ONになっているユニットNOを表示するリスト
                        if (_priorityKindErrUnit.Count != 0)
                        {
                            if (sb.ToString().Length != 0)
                            {
                                sb.Append("\n\n");
                            }
                            sbIndex = new StringBuilder(string.Empty);
                            int i = 0;
                            foreach (int index in _priorityKindErrUnit)
                            {
                                if (i == 10)
                                {
                                    sbIndex.Append("\n");
                                    i = 0;
                                }
                                sbIndex.Append(index.ToString("D2"));
                                sbIndex.Append(",");
                                i++;
                            }
                            String message = LanguageDefineStorage.GetInstance().GetResource(KMMACHINEPANEL_WRITE_PRIORITY_KIND_ERR_MES_ID).Value;
                            sb.Append(String.Format(message, sbIndex.ToString().Substring(0, sbIndex.ToString().Length - 1)));
                        }
                        // 通信不可ユニットNOを表示するリスト
                        if (_commErrUnit.Count != 0)
                        {
                            if (sb.ToString().Length != 0)
                            {
                                sb.Append("\n\n");
                            }
                            sbIndex = new StringBuilder(string.Empty);
                            int i = 0;
                            foreach (int index in _commErrUnit)
                            {
                                if (i == 10)
                                {
                                    sbIndex.Append("\n");
                                    i = 0;
                                }
                                sbIndex.Append(index.ToString("D2"));
                                sbIndex.Append(",");
                                i++;
                            }

                            String message = LanguageDefineStorage.GetInstance().GetResource(KMMACHINEPANEL_WRITE_COMM_ERR_MES_ID).Value;
                            sb.Append(string.Format(message, sbIndex.ToString().Substring(0, sbIndex.ToString().Length - 1)));
                        }

                        // Any problem that was collected shows one error box containing every
                        // section. Only when nothing was collected is the success message shown.
                        if (sb.ToString().Length != 0)
                        {
                            String title = LanguageDefineStorage.GetInstance().GetResource("IDZ00000").Value;
                            MessageBox.Show(sb.ToString(), title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            // 書込み成功
                            AgencyForm.DispMsg("MIC10002");
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during the exchange or the summary shows MEC10010 before the
                // exception is reported.
                AgencyForm.DispMsg("MEC10010");
                AgencyForm.ExceptionHandling(UNITSETTING_FORM, ex);
            }
        }

        /// <summary>
        /// ユニットNo.選択変更処理 [No.P11]
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void cmbReadUnitNo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                // SelectedValue is the unit name from the "text" column. This is ignored during
                // InitForm, because data binding raises the event while the combos are filled.
                if (this.blnInit)
                {
                    this.lblReadUnitName.Text = this.cmbReadUnitNo.SelectedValue.ToString();
                    this.ttipMachinePanel.SetToolTip(this.lblReadUnitName, this.cmbReadUnitNo.SelectedValue.ToString());
                }
            }
            catch (Exception ex)
            {
                AgencyForm.ExceptionHandling(UNITSETTING_FORM, ex);
            }
        }

        /// <summary>
        /// グループNo.選択変更処理 [No.P11]
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void cmbWriteGroupNo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.blnInit)
                {
                    this.lblWriteGroupName.Text = this.cmbWriteGroupNo.SelectedValue.ToString();
                    this.ttipMachinePanel.SetToolTip(this.lblWriteGroupName, this.cmbWriteGroupNo.SelectedValue.ToString());
                }
            }
            catch (Exception ex)
            {
                AgencyForm.ExceptionHandling(UNITSETTING_FORM, ex);
            }
        }

        /// <summary>
        /// KMパラメータ設定コントロールイベント
        /// </summary>
        /// <param name="sender">パラメータを保有するコントロール</param>
        /// <param name="e">イベント</param>
        private void kmsParmSets_ValueChanged(object sender, System.EventArgs e)
        {
            // 読み込み中にイベントを発生させない
            if (!this._ReadFlg)
            {
                // Forwarded only for changes made outside ReadParam, so the parent hears about
                // edits and not about loading.
                this.OnControlValueChanged(e);
            }
        }
        #endregion

    }

}
