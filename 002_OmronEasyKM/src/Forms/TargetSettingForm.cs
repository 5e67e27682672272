/*
 * Edits target values for measurement units and groups, plus conversion-value names, on a four-tab
 * settings form. The three unit-based tabs build their controls only when selected. They split the
 * controls into pages by the running count of measurement points, 100 points per page, and a
 * per-tab combo swaps the chosen page into a scrolling panel. When the tab changes, ReleaseObject
 * disposes the controls of every unit-based tab that is not shown. Edits survive tab switches
 * through dsSpecKMInf, a working copy of Program.SettingData.KMInf: the Selecting handler writes
 * control values into it before SelectedIndexChanged rebuilds the new tab from it. Each Set button
 * validates, asks for confirmation, writes the KMInf INI sections, reloads the settings and takes
 * a fresh copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM.Forms
{
  #region TargetSettingForm Class
  /// <summary>
  /// 目標/換算値名称設定画面
  /// </summary>
  /// <remarks>
  /// </remarks>
  public class TargetSettingForm : KMFormBase
  {

    #region Constants

    /// <summary> ユニット回路番号下限値 </summary>
    private const int iMIN_UNIT_NUM = 1;

    /// <summary> ユニット回路番号上限値 </summary>
    private const int iMAX_UNIT_NUM = 99;

    /// <summary> グループ番号下限値 </summary>
    private const int iMIN_GROUP_NUM = 1;

    /// <summary> グループ番号上限値 </summary>
    private const int iMAX_GROUP_NUM = 50;

    /// <summary> 目標値フォーマットチェック（整数部） </summary>
    private const int INTEGER_PART_MAX = 7;

    /// <summary> 目標値フォーマットチェック（小数部） </summary>
    private const int FRACTION_PART_MAX = 2;

    /// <summary> 目標値フォーマットチェック（小数部） </summary>
    private const int FRACTION_PART_INTEGRAL_MAX = 1;

    /// <summary> ページ用コンボにエラーがないときの値 </summary>
    private const string PAGE_ERR_VALUE = "1";

    /// <summary> ページ用コンボのフォーマット用リソースID </summary>
    private const string RES_ID_PAGE_COMBO = "IDD00002";

    /// <summary> ページ用コンボのエラー識別用文字列取得用リソースID </summary>
    private const string RES_ID_PAGE_COMBO_ERR_IDENTIFIER = "IDD00003";

    /// <summary> 瞬時電力値エラーメッセージID（単体） </summary>
    private const string MOMENTTARGET_INPUTERR_STAND_ALONE_MSG = "MED10001";

    /// <summary> 瞬時電力値エラーメッセージID（マスタ） </summary>
    private const string MOMENTTARGET_INPUTERR_MASTER_MSG = "MED10002";

    /// <summary> 積算値エラーメッセージID（ユニット/回路・単体） </summary>
    private const string UNITCIRCUITTOTALTARGET_INPUTERR_STAND_ALONE_MSG = "MED20002";

    /// <summary> 積算値エラーメッセージID（ユニット/回路・マスタ） </summary>
    private const string UNITCIRCUITTOTALTARGET_INPUTERR_MASTER_MSG = "MED20003";

    /// <summary> 換算値名称エラーメッセージID（単体） </summary>
    private const string CONVVALNAME_INPUTERR_STAND_ALONE_MSG = "MED40001";

    /// <summary> 換算値名称エラーメッセージID（マスタ） </summary>
    private const string CONVVALNAME_INPUTERR_MASTER_MSG = "MED40002";

    /// <summary> 積算値エラーメッセージID（グループ） </summary>
    private const string GROUP_ERRMSG_ID = "MED20001";

    /// <summary> 積算値定期計測ラベルメッセージ用リソースID </summary>
    private const string TARGETSETTING_TARGET_REGULAR_LABEL_MSG_ID = "IDD20006";

    /// <summary> 設定時の区切り文字 </summary>
    private const char CHAR_COMMA = ',';

    /// <summary> 計測出力条件のデータテーブルの使用のカラム名 </summary>
    private const string TERMINAL_LIST_COL_USE = "Use";

    /// <summary> 設定値の変更を開始する際の確認メッセージID </summary>
    private const string START_CONFIGURATION_MSG_ID = "MQZ00001";

    /// <summary> 設定値の変更を終了した旨の情報メッセージID </summary>
    private const string END_CONFIGURATION_MSG_ID = "MIZ00001";

    /// <summary> 計測停止中に、換算値を書き換える際の情報メッセージ </summary>
    private const string CONVVAL_MEASURE_STOP_INF_MSG_ID = "MQZ00002";


    #endregion //Constants

    #region Variables

    /// <summary> フォームの初期化を行うためのデザイナー</summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Designer-created controls. The three panels pnlFlash, pnlAccUnit and pnlConvValSetting are
    /// later replaced at run time by ReleaseObject, so code must always reach them through these
    /// fields and never through a reference kept from earlier.
    /// </summary>
    private System.Windows.Forms.TabControl tctrlTargetSetting;
    private System.Windows.Forms.TabPage tpgFlash;
    private System.Windows.Forms.Label lblExplanationFlash;
    private System.Windows.Forms.TabPage tpgAccUnit;
    private System.Windows.Forms.TabPage tpgAccGroup;
    private System.Windows.Forms.Label lblUnitNameFlash;
    private System.Windows.Forms.Label lblUnitNoFlash;
    private Omron.EasyKM.Library.Common.Controls.KMButton btnSetFlash;
    private System.Windows.Forms.Label lblTargetFlash;
    private System.Windows.Forms.Panel pnlFlash;
    private System.Windows.Forms.Label lblUnitNoAccUnit;
    private System.Windows.Forms.Label lblExplanationAccUnit;
    private System.Windows.Forms.Panel pnlAccUnit;
    private System.Windows.Forms.Label lblDayAccUnit;
    private System.Windows.Forms.Label lblHourAccUnit;
    private System.Windows.Forms.Label lblMinutesAccUnit;
    private System.Windows.Forms.Label lblRegularAccUnit;
    private System.Windows.Forms.Label lblTargetAccUnit;
    private System.Windows.Forms.Label lblUnitNameAccUnit;
    private Omron.EasyKM.Library.Common.Controls.KMButton btnSetAccUnit;
    private System.Windows.Forms.Label lblRegularLeftAccGroup;
    private System.Windows.Forms.Label lblTargetLeftAccGroup;
    private System.Windows.Forms.Label lblGroupNameLeftAccGroup;
    private System.Windows.Forms.Label lblGroupNoLeftAccGroup;
    private System.Windows.Forms.Label lblExplanationAccGroup;
    private System.Windows.Forms.Label lblDayLeftAccGroup;
    private System.Windows.Forms.Label lblHourLeftAccGroup;
    private System.Windows.Forms.Label lbMinutesLeftAccGroup;
    private System.Windows.Forms.Panel pnlAccGroup;
    private Omron.EasyKM.Library.Common.Controls.KMButton btnSetAccGroup;
    /// <summary>
    /// The group tab uses exactly 50 fixed controls, one per group number from iMIN_GROUP_NUM to
    /// iMAX_GROUP_NUM. ReleaseObject never rebuilds them; they are reached by two-digit key through
    /// kmtGroupTarget_List.
    /// </summary>
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_01;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_50;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_49;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_48;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_47;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_46;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_45;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_44;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_43;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_42;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_41;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_40;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_39;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_38;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_37;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_36;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_35;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_34;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_33;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_32;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_31;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_30;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_29;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_28;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_27;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_26;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_25;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_24;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_23;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_22;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_21;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_20;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_19;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_18;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_17;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_16;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_15;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_14;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_13;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_12;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_11;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_10;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_09;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_08;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_07;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_06;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_05;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_04;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_03;
    private Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue kmtGroupTarget_02;
    private System.Windows.Forms.TabPage tpgConvVal;
    private System.Windows.Forms.Panel pnlConvValSetting;
    private System.Windows.Forms.Label lblUnitNameTitle;
    private System.Windows.Forms.Label lblUnitNoTitle;
    private System.Windows.Forms.Label lblExp;
    private Omron.EasyKM.Library.Common.Controls.KMButton btnSetConvName;
    private System.Windows.Forms.Label lblCircuitEventNo;
    private System.Windows.Forms.Label lblTerminalName;
    private System.Windows.Forms.Label lblConvVal;
    private System.Windows.Forms.Label lblConvValNameTitle;
    private System.Windows.Forms.Label lblCircuitNameFlash;
    private System.Windows.Forms.Label lblCircuitNoFlash;
    private System.Windows.Forms.Label lblCircuitNameAccUnit;
    private System.Windows.Forms.Label lblCircuitNoAccUnit;
    /// <summary>
    /// Error labels under each paged tab. They are shown only after a failed Set and only when the
    /// page combo is visible, that is, when the tab has more than one page.
    /// </summary>
    private System.Windows.Forms.Label lblMomentInputErr;
    /// <summary>
    /// Page combos are owner-drawn. Each item's KMListItem.Value is empty for a clean page or
    /// PAGE_ERR_VALUE for a page with an input error, and cmbPage_DrawItem turns that value into a
    /// red marker.
    /// </summary>
    private Omron.EasyKM.Library.Common.Controls.KMCombo cmbMomentPage;
    private System.Windows.Forms.Label lblAccUnitInputErr;
    private System.Windows.Forms.Label lblConvNameInputErr;
    private Omron.EasyKM.Library.Common.Controls.KMCombo cmbAccUnitPage;
    private Omron.EasyKM.Library.Common.Controls.KMCombo cmbConvPage;

    /// <summary> 選択中のタブのIndex </summary>
    private int iSelectTab;

    /// <summary> 計測設定情報のテーブル </summary>
    private DataTableCollection KMInf_Tables;

    /// <summary> 瞬時電力値の表示済みフラグ </summary>
    private bool blnFlash;

    /// <summary> 積算値（ユニット/回路）の表示済みフラグ </summary>
    private bool blnAccUnit;

    /// <summary> 積算値（グループ）の表示済みフラグ </summary>
    private bool blnAccGroup;

    /// <summary> 換算値名称設定の表示済みフラグ </summary>
    private bool blnConvValNameSetting;

    /// <summary> 瞬時電力値ユーザコントロールのページ別リスト </summary>
    private Dictionary<int, List<KMMomentTargetValue>> momentValList;

    /// <summary> 積算値（ユニット/回路）ユーザコントロールのページ別リスト </summary>
    private Dictionary<int, List<KMUnitCircuitTotalTargetValue>> accUnitList;

    /// <summary> 換算値名称ユーザコントロールのページ別リスト </summary>
    private Dictionary<int, List<KMConvValNameSettingUnit>> convValNameList;

    /// <summary> 瞬時電力値の選択ページ </summary>
    private int momentValPageIndex;

    /// <summary> 積算値（ユニット/回路）の選択ページ </summary>
    private int accUnitPageIndex;

    /// <summary> 換算値名称の選択ページ </summary>
    private int convValNamePageIndex;

    /// <summary> 瞬時電力値のスクロール位置 </summary>
    private Point momentValScrollPos;

    /// <summary> 積算値（ユニット/回路）のスクロール位置 </summary>
    private Point accUnitScrollPos;

    /// <summary> 換算値名称のスクロール位置 </summary>
    private Point convValScrollPos;

    /// <summary> 一時保存用の計測設定情報 </summary>
    private DataSet dsSpecKMInf;

    /// <summary> 瞬時電力値タブ切り替え済みフラグ </summary>
    private bool tabChgMomentValue;

    /// <summary> 積算値（ユニット/回路）タブ切り替え済みフラグ </summary>
    private bool tabChgAccUnit;

    /// <summary> デザイナサポートに必要なメソッド </summary>
    protected override void Dispose(bool disposing)
    {
      // Only the designer container is disposed here. The dynamically built page controls are
      // disposed separately in ReleaseObject when their tab is left.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #endregion //Variables

    #region ユーザ定義変数
    /// <summary> 現在選択中のタブページのIndexの定義 </summary>  
    private enum CurrentTabIndex : int
    {
      /// <summary>
      /// These values must match the order in which the tab pages are added to tctrlTargetSetting:
      /// flash, unit, group, conversion name. Every switch on SelectedIndex and on iSelectTab
      /// relies on that order.
      /// </summary>
      ActivePower = 0, // 瞬時電力値タブ
      Integral_Unit = 1, // 積算タブ（ユニット）
      Integral_Group = 2, // 積算タブ（グループ）
      ConvValName = 3 // 換算値名称設定量タブ
    };

    /// <summary> 目標値の下限 </summary>
    private static readonly decimal TARGET_INTEGRAL_MIN = 0.0m;

    /// <summary> 目標値の上限 </summary>
    private static readonly decimal TARGET_INTEGRAL_MAX = 9999999.9m;

    /// <summary> グループ範囲で使用するハイフン </summary>
    private const char cHYPHEN = '-';

    /// <summary> グループ範囲でのグループの開始番号のIndex </summary>
    private const int iGROUP_FROM = 0;

    #endregion ユーザ定義変数

    #region Windows Form 開発：コンポーネント

    #region InitializeComponent

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
    /// コードエディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      this.tctrlTargetSetting = new System.Windows.Forms.TabControl();
      this.tpgFlash = new System.Windows.Forms.TabPage();
      this.lblMomentInputErr = new System.Windows.Forms.Label();
      this.cmbMomentPage = new Omron.EasyKM.Library.Common.Controls.KMCombo();
      this.lblCircuitNameFlash = new System.Windows.Forms.Label();
      this.lblCircuitNoFlash = new System.Windows.Forms.Label();
      this.btnSetFlash = new Omron.EasyKM.Library.Common.Controls.KMButton();
      this.lblTargetFlash = new System.Windows.Forms.Label();
      this.lblUnitNameFlash = new System.Windows.Forms.Label();
      this.lblUnitNoFlash = new System.Windows.Forms.Label();
      this.pnlFlash = new System.Windows.Forms.Panel();
      this.lblExplanationFlash = new System.Windows.Forms.Label();
      this.tpgAccUnit = new System.Windows.Forms.TabPage();
      this.cmbAccUnitPage = new Omron.EasyKM.Library.Common.Controls.KMCombo();
      this.lblAccUnitInputErr = new System.Windows.Forms.Label();
      this.lblCircuitNameAccUnit = new System.Windows.Forms.Label();
      this.lblCircuitNoAccUnit = new System.Windows.Forms.Label();
      this.btnSetAccUnit = new Omron.EasyKM.Library.Common.Controls.KMButton();
      this.pnlAccUnit = new System.Windows.Forms.Panel();
      this.lblDayAccUnit = new System.Windows.Forms.Label();
      this.lblHourAccUnit = new System.Windows.Forms.Label();
      this.lblMinutesAccUnit = new System.Windows.Forms.Label();
      this.lblRegularAccUnit = new System.Windows.Forms.Label();
      this.lblTargetAccUnit = new System.Windows.Forms.Label();
      this.lblUnitNameAccUnit = new System.Windows.Forms.Label();
      this.lblUnitNoAccUnit = new System.Windows.Forms.Label();
      this.lblExplanationAccUnit = new System.Windows.Forms.Label();
      this.tpgAccGroup = new System.Windows.Forms.TabPage();
      this.btnSetAccGroup = new Omron.EasyKM.Library.Common.Controls.KMButton();
      this.pnlAccGroup = new System.Windows.Forms.Panel();
      this.kmtGroupTarget_50 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_49 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_48 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_47 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_46 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_45 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_44 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_43 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_42 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_41 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_40 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_39 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_38 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_37 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_36 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_35 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_34 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_33 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_32 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_31 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_30 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_29 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_28 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_27 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_26 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_25 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_24 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_23 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_22 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_21 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_20 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_19 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_18 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_17 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_16 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_15 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_14 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_13 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_12 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_11 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_10 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_09 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_08 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_07 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_06 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_05 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_04 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_03 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_02 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.kmtGroupTarget_01 = new Omron.EasyKM.Library.Common.Controls.KMTotalTargetValue();
      this.lblDayLeftAccGroup = new System.Windows.Forms.Label();
      this.lblHourLeftAccGroup = new System.Windows.Forms.Label();
      this.lbMinutesLeftAccGroup = new System.Windows.Forms.Label();
      this.lblRegularLeftAccGroup = new System.Windows.Forms.Label();
      this.lblTargetLeftAccGroup = new System.Windows.Forms.Label();
      this.lblGroupNameLeftAccGroup = new System.Windows.Forms.Label();
      this.lblGroupNoLeftAccGroup = new System.Windows.Forms.Label();
      this.lblExplanationAccGroup = new System.Windows.Forms.Label();
      this.tpgConvVal = new System.Windows.Forms.TabPage();
      this.cmbConvPage = new Omron.EasyKM.Library.Common.Controls.KMCombo();
      this.lblConvNameInputErr = new System.Windows.Forms.Label();
      this.lblConvValNameTitle = new System.Windows.Forms.Label();
      this.lblConvVal = new System.Windows.Forms.Label();
      this.lblTerminalName = new System.Windows.Forms.Label();
      this.lblCircuitEventNo = new System.Windows.Forms.Label();
      this.pnlConvValSetting = new System.Windows.Forms.Panel();
      this.lblUnitNameTitle = new System.Windows.Forms.Label();
      this.lblUnitNoTitle = new System.Windows.Forms.Label();
      this.lblExp = new System.Windows.Forms.Label();
      this.btnSetConvName = new Omron.EasyKM.Library.Common.Controls.KMButton();
      this.tctrlTargetSetting.SuspendLayout();
      this.tpgFlash.SuspendLayout();
      this.tpgAccUnit.SuspendLayout();
      this.tpgAccGroup.SuspendLayout();
      this.pnlAccGroup.SuspendLayout();
      this.tpgConvVal.SuspendLayout();
      this.SuspendLayout();
      // 
      // tctrlTargetSetting
      // 
      this.tctrlTargetSetting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.tctrlTargetSetting.Controls.Add(this.tpgFlash);
      this.tctrlTargetSetting.Controls.Add(this.tpgAccUnit);
      this.tctrlTargetSetting.Controls.Add(this.tpgAccGroup);
      this.tctrlTargetSetting.Controls.Add(this.tpgConvVal);
      this.tctrlTargetSetting.Location = new System.Drawing.Point(12, 12);
      this.tctrlTargetSetting.Name = "tctrlTargetSetting";
      this.tctrlTargetSetting.SelectedIndex = 0;
      this.tctrlTargetSetting.Size = new System.Drawing.Size(990, 594);
      this.tctrlTargetSetting.TabIndex = 0;
      this.tctrlTargetSetting.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tctrlTargetSetting_Selecting);
      this.tctrlTargetSetting.SelectedIndexChanged += new System.EventHandler(this.tctrlTargetSetting_SelectedIndexChanged);
      // 
      // tpgFlash
      // 
      this.tpgFlash.Controls.Add(this.lblMomentInputErr);
      this.tpgFlash.Controls.Add(this.cmbMomentPage);
      this.tpgFlash.Controls.Add(this.lblCircuitNameFlash);
      this.tpgFlash.Controls.Add(this.lblCircuitNoFlash);
      this.tpgFlash.Controls.Add(this.btnSetFlash);
      this.tpgFlash.Controls.Add(this.lblTargetFlash);
      this.tpgFlash.Controls.Add(this.lblUnitNameFlash);
      this.tpgFlash.Controls.Add(this.lblUnitNoFlash);
      this.tpgFlash.Controls.Add(this.pnlFlash);
      this.tpgFlash.Controls.Add(this.lblExplanationFlash);
      this.tpgFlash.Location = new System.Drawing.Point(4, 22);
      this.tpgFlash.Name = "tpgFlash";
      this.tpgFlash.Padding = new System.Windows.Forms.Padding(3);
      this.tpgFlash.Size = new System.Drawing.Size(982, 568);
      this.tpgFlash.TabIndex = 0;
      this.tpgFlash.Tag = "IDD10001";
      this.tpgFlash.Text = "瞬時電力値";
      this.tpgFlash.UseVisualStyleBackColor = true;
      // 
      // lblMomentInputErr
      // 
      this.lblMomentInputErr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.lblMomentInputErr.Location = new System.Drawing.Point(123, 531);
      this.lblMomentInputErr.Name = "lblMomentInputErr";
      this.lblMomentInputErr.Size = new System.Drawing.Size(600, 17);
      this.lblMomentInputErr.TabIndex = 7;
      this.lblMomentInputErr.Tag = "IDD00001";
      this.lblMomentInputErr.Text = "ErrMsg";
      this.lblMomentInputErr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.lblMomentInputErr.Visible = false;
      // 
      // cmbMomentPage
      // 
      this.cmbMomentPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbMomentPage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbMomentPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbMomentPage.FormattingEnabled = true;
      this.cmbMomentPage.KMSelectedValue = null;
      this.cmbMomentPage.Location = new System.Drawing.Point(729, 530);
      this.cmbMomentPage.Name = "cmbMomentPage";
      this.cmbMomentPage.Size = new System.Drawing.Size(100, 20);
      this.cmbMomentPage.TabIndex = 8;
      this.cmbMomentPage.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbPage_DrawItem);
      this.cmbMomentPage.SelectedIndexChanged += new System.EventHandler(this.cmbPage_Changed);
      // 
      // lblCircuitNameFlash
      // 
      this.lblCircuitNameFlash.AutoSize = true;
      this.lblCircuitNameFlash.Location = new System.Drawing.Point(393, 51);
      this.lblCircuitNameFlash.Name = "lblCircuitNameFlash";
      this.lblCircuitNameFlash.Size = new System.Drawing.Size(53, 12);
      this.lblCircuitNameFlash.TabIndex = 4;
      this.lblCircuitNameFlash.Tag = "IDD10008";
      this.lblCircuitNameFlash.Text = "回路名称";
      this.lblCircuitNameFlash.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblCircuitNoFlash
      // 
      this.lblCircuitNoFlash.AutoSize = true;
      this.lblCircuitNoFlash.Location = new System.Drawing.Point(298, 51);
      this.lblCircuitNoFlash.Name = "lblCircuitNoFlash";
      this.lblCircuitNoFlash.Size = new System.Drawing.Size(45, 12);
      this.lblCircuitNoFlash.TabIndex = 3;
      this.lblCircuitNoFlash.Tag = "IDD10007";
      this.lblCircuitNoFlash.Text = "回路No.";
      this.lblCircuitNoFlash.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // btnSetFlash
      // 
      this.btnSetFlash.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSetFlash.Location = new System.Drawing.Point(845, 528);
      this.btnSetFlash.Name = "btnSetFlash";
      this.btnSetFlash.Size = new System.Drawing.Size(130, 23);
      this.btnSetFlash.TabIndex = 9;
      this.btnSetFlash.Tag = "IDD10006";
      this.btnSetFlash.Text = "設定";
      this.btnSetFlash.UseVisualStyleBackColor = true;
      this.btnSetFlash.Click += new System.EventHandler(this.btnSetFlash_Click);
      // 
      // lblTargetFlash
      // 
      this.lblTargetFlash.AutoSize = true;
      this.lblTargetFlash.Location = new System.Drawing.Point(585, 51);
      this.lblTargetFlash.Name = "lblTargetFlash";
      this.lblTargetFlash.Size = new System.Drawing.Size(41, 12);
      this.lblTargetFlash.TabIndex = 5;
      this.lblTargetFlash.Tag = "IDD10005";
      this.lblTargetFlash.Text = "目標値";
      this.lblTargetFlash.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblUnitNameFlash
      // 
      this.lblUnitNameFlash.AutoSize = true;
      this.lblUnitNameFlash.Location = new System.Drawing.Point(73, 51);
      this.lblUnitNameFlash.Name = "lblUnitNameFlash";
      this.lblUnitNameFlash.Size = new System.Drawing.Size(77, 12);
      this.lblUnitNameFlash.TabIndex = 2;
      this.lblUnitNameFlash.Tag = "IDD10004";
      this.lblUnitNameFlash.Text = "設置場所名称";
      this.lblUnitNameFlash.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblUnitNoFlash
      // 
      this.lblUnitNoFlash.AutoSize = true;
      this.lblUnitNoFlash.Location = new System.Drawing.Point(9, 51);
      this.lblUnitNoFlash.Name = "lblUnitNoFlash";
      this.lblUnitNoFlash.Size = new System.Drawing.Size(55, 12);
      this.lblUnitNoFlash.TabIndex = 1;
      this.lblUnitNoFlash.Tag = "IDD10003";
      this.lblUnitNoFlash.Text = "ユニットNo.";
      this.lblUnitNoFlash.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pnlFlash
      // 
      this.pnlFlash.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)));
      this.pnlFlash.AutoScroll = true;
      this.pnlFlash.BackColor = System.Drawing.Color.Transparent;
      this.pnlFlash.Location = new System.Drawing.Point(11, 67);
      this.pnlFlash.Name = "pnlFlash";
      this.pnlFlash.Size = new System.Drawing.Size(954, 437);
      this.pnlFlash.TabIndex = 6;
      // 
      // lblExplanationFlash
      // 
      this.lblExplanationFlash.Location = new System.Drawing.Point(10, 8);
      this.lblExplanationFlash.Name = "lblExplanationFlash";
      this.lblExplanationFlash.Size = new System.Drawing.Size(926, 36);
      this.lblExplanationFlash.TabIndex = 0;
      this.lblExplanationFlash.Tag = "IDD10002";
      this.lblExplanationFlash.Text = "説明）";
      // 
      // tpgAccUnit
      // 
      this.tpgAccUnit.Controls.Add(this.cmbAccUnitPage);
      this.tpgAccUnit.Controls.Add(this.lblAccUnitInputErr);
      this.tpgAccUnit.Controls.Add(this.lblCircuitNameAccUnit);
      this.tpgAccUnit.Controls.Add(this.lblCircuitNoAccUnit);
      this.tpgAccUnit.Controls.Add(this.btnSetAccUnit);
      this.tpgAccUnit.Controls.Add(this.pnlAccUnit);
      this.tpgAccUnit.Controls.Add(this.lblDayAccUnit);
      this.tpgAccUnit.Controls.Add(this.lblHourAccUnit);
      this.tpgAccUnit.Controls.Add(this.lblMinutesAccUnit);
      this.tpgAccUnit.Controls.Add(this.lblRegularAccUnit);
      this.tpgAccUnit.Controls.Add(this.lblTargetAccUnit);
      this.tpgAccUnit.Controls.Add(this.lblUnitNameAccUnit);
      this.tpgAccUnit.Controls.Add(this.lblUnitNoAccUnit);
      this.tpgAccUnit.Controls.Add(this.lblExplanationAccUnit);
      this.tpgAccUnit.Location = new System.Drawing.Point(4, 22);
      this.tpgAccUnit.Name = "tpgAccUnit";
      this.tpgAccUnit.Padding = new System.Windows.Forms.Padding(3);
      this.tpgAccUnit.Size = new System.Drawing.Size(982, 568);
      this.tpgAccUnit.TabIndex = 1;
      this.tpgAccUnit.Tag = "IDD20001";
      this.tpgAccUnit.Text = "積算電力量（ユニット）";
      this.tpgAccUnit.UseVisualStyleBackColor = true;
      // 
      // cmbAccUnitPage
      // 
      this.cmbAccUnitPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbAccUnitPage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbAccUnitPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbAccUnitPage.FormattingEnabled = true;
      this.cmbAccUnitPage.KMSelectedValue = null;
      this.cmbAccUnitPage.Location = new System.Drawing.Point(720, 531);
      this.cmbAccUnitPage.Name = "cmbAccUnitPage";
      this.cmbAccUnitPage.Size = new System.Drawing.Size(100, 20);
      this.cmbAccUnitPage.TabIndex = 12;
      this.cmbAccUnitPage.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbPage_DrawItem);
      this.cmbAccUnitPage.SelectedIndexChanged += new System.EventHandler(this.cmbPage_Changed);
      // 
      // lblAccUnitInputErr
      // 
      this.lblAccUnitInputErr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.lblAccUnitInputErr.Location = new System.Drawing.Point(114, 532);
      this.lblAccUnitInputErr.Name = "lblAccUnitInputErr";
      this.lblAccUnitInputErr.Size = new System.Drawing.Size(600, 17);
      this.lblAccUnitInputErr.TabIndex = 11;
      this.lblAccUnitInputErr.Tag = "IDD00001";
      this.lblAccUnitInputErr.Text = "ErrMsg";
      this.lblAccUnitInputErr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.lblAccUnitInputErr.Visible = false;
      // 
      // lblCircuitNameAccUnit
      // 
      this.lblCircuitNameAccUnit.AutoSize = true;
      this.lblCircuitNameAccUnit.Location = new System.Drawing.Point(393, 51);
      this.lblCircuitNameAccUnit.Name = "lblCircuitNameAccUnit";
      this.lblCircuitNameAccUnit.Size = new System.Drawing.Size(53, 12);
      this.lblCircuitNameAccUnit.TabIndex = 4;
      this.lblCircuitNameAccUnit.Tag = "IDD20012";
      this.lblCircuitNameAccUnit.Text = "回路名称";
      this.lblCircuitNameAccUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblCircuitNoAccUnit
      // 
      this.lblCircuitNoAccUnit.AutoSize = true;
      this.lblCircuitNoAccUnit.Location = new System.Drawing.Point(298, 51);
      this.lblCircuitNoAccUnit.Name = "lblCircuitNoAccUnit";
      this.lblCircuitNoAccUnit.Size = new System.Drawing.Size(45, 12);
      this.lblCircuitNoAccUnit.TabIndex = 3;
      this.lblCircuitNoAccUnit.Tag = "IDD20011";
      this.lblCircuitNoAccUnit.Text = "回路No.";
      this.lblCircuitNoAccUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // btnSetAccUnit
      // 
      this.btnSetAccUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSetAccUnit.Location = new System.Drawing.Point(835, 529);
      this.btnSetAccUnit.Name = "btnSetAccUnit";
      this.btnSetAccUnit.Size = new System.Drawing.Size(130, 23);
      this.btnSetAccUnit.TabIndex = 13;
      this.btnSetAccUnit.Tag = "IDD20010";
      this.btnSetAccUnit.Text = "設定";
      this.btnSetAccUnit.UseVisualStyleBackColor = true;
      this.btnSetAccUnit.Click += new System.EventHandler(this.btnSetAccUnit_Click);
      // 
      // pnlAccUnit
      // 
      this.pnlAccUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)));
      this.pnlAccUnit.AutoScroll = true;
      this.pnlAccUnit.Location = new System.Drawing.Point(11, 67);
      this.pnlAccUnit.Name = "pnlAccUnit";
      this.pnlAccUnit.Size = new System.Drawing.Size(954, 437);
      this.pnlAccUnit.TabIndex = 10;
      // 
      // lblDayAccUnit
      // 
      this.lblDayAccUnit.AutoSize = true;
      this.lblDayAccUnit.Location = new System.Drawing.Point(825, 51);
      this.lblDayAccUnit.Name = "lblDayAccUnit";
      this.lblDayAccUnit.Size = new System.Drawing.Size(23, 12);
      this.lblDayAccUnit.TabIndex = 9;
      this.lblDayAccUnit.Tag = "IDD20009";
      this.lblDayAccUnit.Text = "1日";
      this.lblDayAccUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblHourAccUnit
      // 
      this.lblHourAccUnit.AutoSize = true;
      this.lblHourAccUnit.Location = new System.Drawing.Point(746, 51);
      this.lblHourAccUnit.Name = "lblHourAccUnit";
      this.lblHourAccUnit.Size = new System.Drawing.Size(35, 12);
      this.lblHourAccUnit.TabIndex = 8;
      this.lblHourAccUnit.Tag = "IDD20008";
      this.lblHourAccUnit.Text = "1時間";
      this.lblHourAccUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblMinutesAccUnit
      // 
      this.lblMinutesAccUnit.AutoSize = true;
      this.lblMinutesAccUnit.Location = new System.Drawing.Point(665, 51);
      this.lblMinutesAccUnit.Name = "lblMinutesAccUnit";
      this.lblMinutesAccUnit.Size = new System.Drawing.Size(29, 12);
      this.lblMinutesAccUnit.TabIndex = 7;
      this.lblMinutesAccUnit.Tag = "IDD20007";
      this.lblMinutesAccUnit.Text = "30分";
      this.lblMinutesAccUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblRegularAccUnit
      // 
      this.lblRegularAccUnit.AutoSize = true;
      this.lblRegularAccUnit.Location = new System.Drawing.Point(586, 51);
      this.lblRegularAccUnit.Name = "lblRegularAccUnit";
      this.lblRegularAccUnit.Size = new System.Drawing.Size(23, 12);
      this.lblRegularAccUnit.TabIndex = 6;
      this.lblRegularAccUnit.Tag = "IDD20006";
      this.lblRegularAccUnit.Text = "1分";
      this.lblRegularAccUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblTargetAccUnit
      // 
      this.lblTargetAccUnit.Location = new System.Drawing.Point(585, 31);
      this.lblTargetAccUnit.Name = "lblTargetAccUnit";
      this.lblTargetAccUnit.Size = new System.Drawing.Size(320, 16);
      this.lblTargetAccUnit.TabIndex = 5;
      this.lblTargetAccUnit.Tag = "IDD20005";
      this.lblTargetAccUnit.Text = "目標値";
      this.lblTargetAccUnit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblUnitNameAccUnit
      // 
      this.lblUnitNameAccUnit.AutoSize = true;
      this.lblUnitNameAccUnit.Location = new System.Drawing.Point(73, 51);
      this.lblUnitNameAccUnit.Name = "lblUnitNameAccUnit";
      this.lblUnitNameAccUnit.Size = new System.Drawing.Size(77, 12);
      this.lblUnitNameAccUnit.TabIndex = 2;
      this.lblUnitNameAccUnit.Tag = "IDD20004";
      this.lblUnitNameAccUnit.Text = "設置場所名称";
      this.lblUnitNameAccUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblUnitNoAccUnit
      // 
      this.lblUnitNoAccUnit.AutoSize = true;
      this.lblUnitNoAccUnit.Location = new System.Drawing.Point(9, 51);
      this.lblUnitNoAccUnit.Name = "lblUnitNoAccUnit";
      this.lblUnitNoAccUnit.Size = new System.Drawing.Size(55, 12);
      this.lblUnitNoAccUnit.TabIndex = 1;
      this.lblUnitNoAccUnit.Tag = "IDD20003";
      this.lblUnitNoAccUnit.Text = "ユニットNo.";
      this.lblUnitNoAccUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblExplanationAccUnit
      // 
      this.lblExplanationAccUnit.Location = new System.Drawing.Point(10, 8);
      this.lblExplanationAccUnit.Name = "lblExplanationAccUnit";
      this.lblExplanationAccUnit.Size = new System.Drawing.Size(926, 20);
      this.lblExplanationAccUnit.TabIndex = 0;
      this.lblExplanationAccUnit.Tag = "IDD20002";
      this.lblExplanationAccUnit.Text = "説明)";
      // 
      // tpgAccGroup
      // 
      this.tpgAccGroup.Controls.Add(this.btnSetAccGroup);
      this.tpgAccGroup.Controls.Add(this.pnlAccGroup);
      this.tpgAccGroup.Controls.Add(this.lblDayLeftAccGroup);
      this.tpgAccGroup.Controls.Add(this.lblHourLeftAccGroup);
      this.tpgAccGroup.Controls.Add(this.lbMinutesLeftAccGroup);
      this.tpgAccGroup.Controls.Add(this.lblRegularLeftAccGroup);
      this.tpgAccGroup.Controls.Add(this.lblTargetLeftAccGroup);
      this.tpgAccGroup.Controls.Add(this.lblGroupNameLeftAccGroup);
      this.tpgAccGroup.Controls.Add(this.lblGroupNoLeftAccGroup);
      this.tpgAccGroup.Controls.Add(this.lblExplanationAccGroup);
      this.tpgAccGroup.Location = new System.Drawing.Point(4, 22);
      this.tpgAccGroup.Name = "tpgAccGroup";
      this.tpgAccGroup.Size = new System.Drawing.Size(982, 568);
      this.tpgAccGroup.TabIndex = 2;
      this.tpgAccGroup.Tag = "IDD30001";
      this.tpgAccGroup.Text = "積算電力量（グループ）";
      this.tpgAccGroup.UseVisualStyleBackColor = true;
      // 
      // btnSetAccGroup
      // 
      this.btnSetAccGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSetAccGroup.Location = new System.Drawing.Point(825, 531);
      this.btnSetAccGroup.Name = "btnSetAccGroup";
      this.btnSetAccGroup.Size = new System.Drawing.Size(130, 23);
      this.btnSetAccGroup.TabIndex = 9;
      this.btnSetAccGroup.Tag = "IDD30010";
      this.btnSetAccGroup.Text = "設定";
      this.btnSetAccGroup.UseVisualStyleBackColor = true;
      this.btnSetAccGroup.Click += new System.EventHandler(this.btnSetAccGroup_Click);
      // 
      // pnlAccGroup
      // 
      this.pnlAccGroup.AutoScroll = true;
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_50);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_49);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_48);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_47);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_46);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_45);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_44);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_43);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_42);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_41);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_40);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_39);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_38);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_37);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_36);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_35);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_34);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_33);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_32);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_31);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_30);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_29);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_28);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_27);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_26);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_25);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_24);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_23);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_22);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_21);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_20);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_19);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_18);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_17);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_16);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_15);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_14);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_13);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_12);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_11);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_10);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_09);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_08);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_07);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_06);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_05);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_04);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_03);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_02);
      this.pnlAccGroup.Controls.Add(this.kmtGroupTarget_01);
      this.pnlAccGroup.Location = new System.Drawing.Point(11, 67);
      this.pnlAccGroup.Name = "pnlAccGroup";
      this.pnlAccGroup.Size = new System.Drawing.Size(954, 438);
      this.pnlAccGroup.TabIndex = 8;
      // 
      // kmtGroupTarget_50
      // 
      this.kmtGroupTarget_50.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_50.DayTarget = "";
      this.kmtGroupTarget_50.ErrorString = "";
      this.kmtGroupTarget_50.HourTarget = "";
      this.kmtGroupTarget_50.Location = new System.Drawing.Point(0, 1372);
      this.kmtGroupTarget_50.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_50.MinutesTarget = "";
      this.kmtGroupTarget_50.Name = "kmtGroupTarget_50";
      this.kmtGroupTarget_50.No = ((short)(50));
      this.kmtGroupTarget_50.RegularTarget = "";
      this.kmtGroupTarget_50.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_50.TabIndex = 49;
      this.kmtGroupTarget_50.UnitGroupName = "";
      // 
      // kmtGroupTarget_49
      // 
      this.kmtGroupTarget_49.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_49.DayTarget = "";
      this.kmtGroupTarget_49.ErrorString = "";
      this.kmtGroupTarget_49.HourTarget = "";
      this.kmtGroupTarget_49.Location = new System.Drawing.Point(0, 1344);
      this.kmtGroupTarget_49.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_49.MinutesTarget = "";
      this.kmtGroupTarget_49.Name = "kmtGroupTarget_49";
      this.kmtGroupTarget_49.No = ((short)(49));
      this.kmtGroupTarget_49.RegularTarget = "";
      this.kmtGroupTarget_49.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_49.TabIndex = 48;
      this.kmtGroupTarget_49.UnitGroupName = "";
      // 
      // kmtGroupTarget_48
      // 
      this.kmtGroupTarget_48.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_48.DayTarget = "";
      this.kmtGroupTarget_48.ErrorString = "";
      this.kmtGroupTarget_48.HourTarget = "";
      this.kmtGroupTarget_48.Location = new System.Drawing.Point(0, 1316);
      this.kmtGroupTarget_48.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_48.MinutesTarget = "";
      this.kmtGroupTarget_48.Name = "kmtGroupTarget_48";
      this.kmtGroupTarget_48.No = ((short)(48));
      this.kmtGroupTarget_48.RegularTarget = "";
      this.kmtGroupTarget_48.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_48.TabIndex = 47;
      this.kmtGroupTarget_48.UnitGroupName = "";
      // 
      // kmtGroupTarget_47
      // 
      this.kmtGroupTarget_47.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_47.DayTarget = "";
      this.kmtGroupTarget_47.ErrorString = "";
      this.kmtGroupTarget_47.HourTarget = "";
      this.kmtGroupTarget_47.Location = new System.Drawing.Point(0, 1288);
      this.kmtGroupTarget_47.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_47.MinutesTarget = "";
      this.kmtGroupTarget_47.Name = "kmtGroupTarget_47";
      this.kmtGroupTarget_47.No = ((short)(47));
      this.kmtGroupTarget_47.RegularTarget = "";
      this.kmtGroupTarget_47.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_47.TabIndex = 46;
      this.kmtGroupTarget_47.UnitGroupName = "";
      // 
      // kmtGroupTarget_46
      // 
      this.kmtGroupTarget_46.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_46.DayTarget = "";
      this.kmtGroupTarget_46.ErrorString = "";
      this.kmtGroupTarget_46.HourTarget = "";
      this.kmtGroupTarget_46.Location = new System.Drawing.Point(0, 1260);
      this.kmtGroupTarget_46.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_46.MinutesTarget = "";
      this.kmtGroupTarget_46.Name = "kmtGroupTarget_46";
      this.kmtGroupTarget_46.No = ((short)(46));
      this.kmtGroupTarget_46.RegularTarget = "";
      this.kmtGroupTarget_46.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_46.TabIndex = 45;
      this.kmtGroupTarget_46.UnitGroupName = "";
      // 
      // kmtGroupTarget_45
      // 
      this.kmtGroupTarget_45.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_45.DayTarget = "";
      this.kmtGroupTarget_45.ErrorString = "";
      this.kmtGroupTarget_45.HourTarget = "";
      this.kmtGroupTarget_45.Location = new System.Drawing.Point(0, 1232);
      this.kmtGroupTarget_45.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_45.MinutesTarget = "";
      this.kmtGroupTarget_45.Name = "kmtGroupTarget_45";
      this.kmtGroupTarget_45.No = ((short)(45));
      this.kmtGroupTarget_45.RegularTarget = "";
      this.kmtGroupTarget_45.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_45.TabIndex = 44;
      this.kmtGroupTarget_45.UnitGroupName = "";
      // 
      // kmtGroupTarget_44
      // 
      this.kmtGroupTarget_44.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_44.DayTarget = "";
      this.kmtGroupTarget_44.ErrorString = "";
      this.kmtGroupTarget_44.HourTarget = "";
      this.kmtGroupTarget_44.Location = new System.Drawing.Point(0, 1204);
      this.kmtGroupTarget_44.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_44.MinutesTarget = "";
      this.kmtGroupTarget_44.Name = "kmtGroupTarget_44";
      this.kmtGroupTarget_44.No = ((short)(44));
      this.kmtGroupTarget_44.RegularTarget = "";
      this.kmtGroupTarget_44.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_44.TabIndex = 43;
      this.kmtGroupTarget_44.UnitGroupName = "";
      // 
      // kmtGroupTarget_43
      // 
      this.kmtGroupTarget_43.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_43.DayTarget = "";
      this.kmtGroupTarget_43.ErrorString = "";
      this.kmtGroupTarget_43.HourTarget = "";
      this.kmtGroupTarget_43.Location = new System.Drawing.Point(0, 1176);
      this.kmtGroupTarget_43.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_43.MinutesTarget = "";
      this.kmtGroupTarget_43.Name = "kmtGroupTarget_43";
      this.kmtGroupTarget_43.No = ((short)(43));
      this.kmtGroupTarget_43.RegularTarget = "";
      this.kmtGroupTarget_43.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_43.TabIndex = 42;
      this.kmtGroupTarget_43.UnitGroupName = "";
      // 
      // kmtGroupTarget_42
      // 
      this.kmtGroupTarget_42.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_42.DayTarget = "";
      this.kmtGroupTarget_42.ErrorString = "";
      this.kmtGroupTarget_42.HourTarget = "";
      this.kmtGroupTarget_42.Location = new System.Drawing.Point(0, 1148);
      this.kmtGroupTarget_42.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_42.MinutesTarget = "";
      this.kmtGroupTarget_42.Name = "kmtGroupTarget_42";
      this.kmtGroupTarget_42.No = ((short)(42));
      this.kmtGroupTarget_42.RegularTarget = "";
      this.kmtGroupTarget_42.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_42.TabIndex = 41;
      this.kmtGroupTarget_42.UnitGroupName = "";
      // 
      // kmtGroupTarget_41
      // 
      this.kmtGroupTarget_41.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_41.DayTarget = "";
      this.kmtGroupTarget_41.ErrorString = "";
      this.kmtGroupTarget_41.HourTarget = "";
      this.kmtGroupTarget_41.Location = new System.Drawing.Point(0, 1120);
      this.kmtGroupTarget_41.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_41.MinutesTarget = "";
      this.kmtGroupTarget_41.Name = "kmtGroupTarget_41";
      this.kmtGroupTarget_41.No = ((short)(41));
      this.kmtGroupTarget_41.RegularTarget = "";
      this.kmtGroupTarget_41.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_41.TabIndex = 40;
      this.kmtGroupTarget_41.UnitGroupName = "";
      // 
      // kmtGroupTarget_40
      // 
      this.kmtGroupTarget_40.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_40.DayTarget = "";
      this.kmtGroupTarget_40.ErrorString = "";
      this.kmtGroupTarget_40.HourTarget = "";
      this.kmtGroupTarget_40.Location = new System.Drawing.Point(0, 1092);
      this.kmtGroupTarget_40.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_40.MinutesTarget = "";
      this.kmtGroupTarget_40.Name = "kmtGroupTarget_40";
      this.kmtGroupTarget_40.No = ((short)(40));
      this.kmtGroupTarget_40.RegularTarget = "";
      this.kmtGroupTarget_40.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_40.TabIndex = 39;
      this.kmtGroupTarget_40.UnitGroupName = "";
      // 
      // kmtGroupTarget_39
      // 
      this.kmtGroupTarget_39.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_39.DayTarget = "";
      this.kmtGroupTarget_39.ErrorString = "";
      this.kmtGroupTarget_39.HourTarget = "";
      this.kmtGroupTarget_39.Location = new System.Drawing.Point(0, 1064);
      this.kmtGroupTarget_39.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_39.MinutesTarget = "";
      this.kmtGroupTarget_39.Name = "kmtGroupTarget_39";
      this.kmtGroupTarget_39.No = ((short)(39));
      this.kmtGroupTarget_39.RegularTarget = "";
      this.kmtGroupTarget_39.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_39.TabIndex = 38;
      this.kmtGroupTarget_39.UnitGroupName = "";
      // 
      // kmtGroupTarget_38
      // 
      this.kmtGroupTarget_38.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_38.DayTarget = "";
      this.kmtGroupTarget_38.ErrorString = "";
      this.kmtGroupTarget_38.HourTarget = "";
      this.kmtGroupTarget_38.Location = new System.Drawing.Point(0, 1036);
      this.kmtGroupTarget_38.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_38.MinutesTarget = "";
      this.kmtGroupTarget_38.Name = "kmtGroupTarget_38";
      this.kmtGroupTarget_38.No = ((short)(38));
      this.kmtGroupTarget_38.RegularTarget = "";
      this.kmtGroupTarget_38.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_38.TabIndex = 37;
      this.kmtGroupTarget_38.UnitGroupName = "";
      // 
      // kmtGroupTarget_37
      // 
      this.kmtGroupTarget_37.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_37.DayTarget = "";
      this.kmtGroupTarget_37.ErrorString = "";
      this.kmtGroupTarget_37.HourTarget = "";
      this.kmtGroupTarget_37.Location = new System.Drawing.Point(0, 1008);
      this.kmtGroupTarget_37.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_37.MinutesTarget = "";
      this.kmtGroupTarget_37.Name = "kmtGroupTarget_37";
      this.kmtGroupTarget_37.No = ((short)(37));
      this.kmtGroupTarget_37.RegularTarget = "";
      this.kmtGroupTarget_37.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_37.TabIndex = 36;
      this.kmtGroupTarget_37.UnitGroupName = "";
      // 
      // kmtGroupTarget_36
      // 
      this.kmtGroupTarget_36.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_36.DayTarget = "";
      this.kmtGroupTarget_36.ErrorString = "";
      this.kmtGroupTarget_36.HourTarget = "";
      this.kmtGroupTarget_36.Location = new System.Drawing.Point(0, 980);
      this.kmtGroupTarget_36.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_36.MinutesTarget = "";
      this.kmtGroupTarget_36.Name = "kmtGroupTarget_36";
      this.kmtGroupTarget_36.No = ((short)(36));
      this.kmtGroupTarget_36.RegularTarget = "";
      this.kmtGroupTarget_36.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_36.TabIndex = 35;
      this.kmtGroupTarget_36.UnitGroupName = "";
      // 
      // kmtGroupTarget_35
      // 
      this.kmtGroupTarget_35.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_35.DayTarget = "";
      this.kmtGroupTarget_35.ErrorString = "";
      this.kmtGroupTarget_35.HourTarget = "";
      this.kmtGroupTarget_35.Location = new System.Drawing.Point(0, 952);
      this.kmtGroupTarget_35.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_35.MinutesTarget = "";
      this.kmtGroupTarget_35.Name = "kmtGroupTarget_35";
      this.kmtGroupTarget_35.No = ((short)(35));
      this.kmtGroupTarget_35.RegularTarget = "";
      this.kmtGroupTarget_35.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_35.TabIndex = 34;
      this.kmtGroupTarget_35.UnitGroupName = "";
      // 
      // kmtGroupTarget_34
      // 
      this.kmtGroupTarget_34.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_34.DayTarget = "";
      this.kmtGroupTarget_34.ErrorString = "";
      this.kmtGroupTarget_34.HourTarget = "";
      this.kmtGroupTarget_34.Location = new System.Drawing.Point(0, 924);
      this.kmtGroupTarget_34.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_34.MinutesTarget = "";
      this.kmtGroupTarget_34.Name = "kmtGroupTarget_34";
      this.kmtGroupTarget_34.No = ((short)(34));
      this.kmtGroupTarget_34.RegularTarget = "";
      this.kmtGroupTarget_34.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_34.TabIndex = 33;
      this.kmtGroupTarget_34.UnitGroupName = "";
      // 
      // kmtGroupTarget_33
      // 
      this.kmtGroupTarget_33.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_33.DayTarget = "";
      this.kmtGroupTarget_33.ErrorString = "";
      this.kmtGroupTarget_33.HourTarget = "";
      this.kmtGroupTarget_33.Location = new System.Drawing.Point(0, 896);
      this.kmtGroupTarget_33.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_33.MinutesTarget = "";
      this.kmtGroupTarget_33.Name = "kmtGroupTarget_33";
      this.kmtGroupTarget_33.No = ((short)(33));
      this.kmtGroupTarget_33.RegularTarget = "";
      this.kmtGroupTarget_33.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_33.TabIndex = 32;
      this.kmtGroupTarget_33.UnitGroupName = "";
      // 
      // kmtGroupTarget_32
      // 
      this.kmtGroupTarget_32.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_32.DayTarget = "";
      this.kmtGroupTarget_32.ErrorString = "";
      this.kmtGroupTarget_32.HourTarget = "";
      this.kmtGroupTarget_32.Location = new System.Drawing.Point(0, 868);
      this.kmtGroupTarget_32.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_32.MinutesTarget = "";
      this.kmtGroupTarget_32.Name = "kmtGroupTarget_32";
      this.kmtGroupTarget_32.No = ((short)(32));
      this.kmtGroupTarget_32.RegularTarget = "";
      this.kmtGroupTarget_32.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_32.TabIndex = 31;
      this.kmtGroupTarget_32.UnitGroupName = "";
      // 
      // kmtGroupTarget_31
      // 
      this.kmtGroupTarget_31.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_31.DayTarget = "";
      this.kmtGroupTarget_31.ErrorString = "";
      this.kmtGroupTarget_31.HourTarget = "";
      this.kmtGroupTarget_31.Location = new System.Drawing.Point(0, 840);
      this.kmtGroupTarget_31.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_31.MinutesTarget = "";
      this.kmtGroupTarget_31.Name = "kmtGroupTarget_31";
      this.kmtGroupTarget_31.No = ((short)(31));
      this.kmtGroupTarget_31.RegularTarget = "";
      this.kmtGroupTarget_31.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_31.TabIndex = 30;
      this.kmtGroupTarget_31.UnitGroupName = "";
      // 
      // kmtGroupTarget_30
      // 
      this.kmtGroupTarget_30.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_30.DayTarget = "";
      this.kmtGroupTarget_30.ErrorString = "";
      this.kmtGroupTarget_30.HourTarget = "";
      this.kmtGroupTarget_30.Location = new System.Drawing.Point(0, 812);
      this.kmtGroupTarget_30.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_30.MinutesTarget = "";
      this.kmtGroupTarget_30.Name = "kmtGroupTarget_30";
      this.kmtGroupTarget_30.No = ((short)(30));
      this.kmtGroupTarget_30.RegularTarget = "";
      this.kmtGroupTarget_30.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_30.TabIndex = 29;
      this.kmtGroupTarget_30.UnitGroupName = "";
      // 
      // kmtGroupTarget_29
      // 
      this.kmtGroupTarget_29.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_29.DayTarget = "";
      this.kmtGroupTarget_29.ErrorString = "";
      this.kmtGroupTarget_29.HourTarget = "";
      this.kmtGroupTarget_29.Location = new System.Drawing.Point(0, 784);
      this.kmtGroupTarget_29.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_29.MinutesTarget = "";
      this.kmtGroupTarget_29.Name = "kmtGroupTarget_29";
      this.kmtGroupTarget_29.No = ((short)(29));
      this.kmtGroupTarget_29.RegularTarget = "";
      this.kmtGroupTarget_29.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_29.TabIndex = 28;
      this.kmtGroupTarget_29.UnitGroupName = "";
      // 
      // kmtGroupTarget_28
      // 
      this.kmtGroupTarget_28.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_28.DayTarget = "";
      this.kmtGroupTarget_28.ErrorString = "";
      this.kmtGroupTarget_28.HourTarget = "";
      this.kmtGroupTarget_28.Location = new System.Drawing.Point(0, 756);
      this.kmtGroupTarget_28.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_28.MinutesTarget = "";
      this.kmtGroupTarget_28.Name = "kmtGroupTarget_28";
      this.kmtGroupTarget_28.No = ((short)(28));
      this.kmtGroupTarget_28.RegularTarget = "";
      this.kmtGroupTarget_28.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_28.TabIndex = 27;
      this.kmtGroupTarget_28.UnitGroupName = "";
      // 
      // kmtGroupTarget_27
      // 
      this.kmtGroupTarget_27.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_27.DayTarget = "";
      this.kmtGroupTarget_27.ErrorString = "";
      this.kmtGroupTarget_27.HourTarget = "";
      this.kmtGroupTarget_27.Location = new System.Drawing.Point(0, 728);
      this.kmtGroupTarget_27.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_27.MinutesTarget = "";
      this.kmtGroupTarget_27.Name = "kmtGroupTarget_27";
      this.kmtGroupTarget_27.No = ((short)(27));
      this.kmtGroupTarget_27.RegularTarget = "";
      this.kmtGroupTarget_27.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_27.TabIndex = 26;
      this.kmtGroupTarget_27.UnitGroupName = "";
      // 
      // kmtGroupTarget_26
      // 
      this.kmtGroupTarget_26.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_26.DayTarget = "";
      this.kmtGroupTarget_26.ErrorString = "";
      this.kmtGroupTarget_26.HourTarget = "";
      this.kmtGroupTarget_26.Location = new System.Drawing.Point(0, 700);
      this.kmtGroupTarget_26.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_26.MinutesTarget = "";
      this.kmtGroupTarget_26.Name = "kmtGroupTarget_26";
      this.kmtGroupTarget_26.No = ((short)(26));
      this.kmtGroupTarget_26.RegularTarget = "";
      this.kmtGroupTarget_26.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_26.TabIndex = 25;
      this.kmtGroupTarget_26.UnitGroupName = "";
      // 
      // kmtGroupTarget_25
      // 
      this.kmtGroupTarget_25.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_25.DayTarget = "";
      this.kmtGroupTarget_25.ErrorString = "";
      this.kmtGroupTarget_25.HourTarget = "";
      this.kmtGroupTarget_25.Location = new System.Drawing.Point(0, 672);
      this.kmtGroupTarget_25.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_25.MinutesTarget = "";
      this.kmtGroupTarget_25.Name = "kmtGroupTarget_25";
      this.kmtGroupTarget_25.No = ((short)(25));
      this.kmtGroupTarget_25.RegularTarget = "";
      this.kmtGroupTarget_25.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_25.TabIndex = 24;
      this.kmtGroupTarget_25.UnitGroupName = "";
      // 
      // kmtGroupTarget_24
      // 
      this.kmtGroupTarget_24.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_24.DayTarget = "";
      this.kmtGroupTarget_24.ErrorString = "";
      this.kmtGroupTarget_24.HourTarget = "";
      this.kmtGroupTarget_24.Location = new System.Drawing.Point(0, 644);
      this.kmtGroupTarget_24.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_24.MinutesTarget = "";
      this.kmtGroupTarget_24.Name = "kmtGroupTarget_24";
      this.kmtGroupTarget_24.No = ((short)(24));
      this.kmtGroupTarget_24.RegularTarget = "";
      this.kmtGroupTarget_24.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_24.TabIndex = 23;
      this.kmtGroupTarget_24.UnitGroupName = "";
      // 
      // kmtGroupTarget_23
      // 
      this.kmtGroupTarget_23.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_23.DayTarget = "";
      this.kmtGroupTarget_23.ErrorString = "";
      this.kmtGroupTarget_23.HourTarget = "";
      this.kmtGroupTarget_23.Location = new System.Drawing.Point(0, 616);
      this.kmtGroupTarget_23.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_23.MinutesTarget = "";
      this.kmtGroupTarget_23.Name = "kmtGroupTarget_23";
      this.kmtGroupTarget_23.No = ((short)(23));
      this.kmtGroupTarget_23.RegularTarget = "";
      this.kmtGroupTarget_23.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_23.TabIndex = 22;
      this.kmtGroupTarget_23.UnitGroupName = "";
      // 
      // kmtGroupTarget_22
      // 
      this.kmtGroupTarget_22.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_22.DayTarget = "";
      this.kmtGroupTarget_22.ErrorString = "";
      this.kmtGroupTarget_22.HourTarget = "";
      this.kmtGroupTarget_22.Location = new System.Drawing.Point(0, 588);
      this.kmtGroupTarget_22.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_22.MinutesTarget = "";
      this.kmtGroupTarget_22.Name = "kmtGroupTarget_22";
      this.kmtGroupTarget_22.No = ((short)(22));
      this.kmtGroupTarget_22.RegularTarget = "";
      this.kmtGroupTarget_22.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_22.TabIndex = 21;
      this.kmtGroupTarget_22.UnitGroupName = "";
      // 
      // kmtGroupTarget_21
      // 
      this.kmtGroupTarget_21.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_21.DayTarget = "";
      this.kmtGroupTarget_21.ErrorString = "";
      this.kmtGroupTarget_21.HourTarget = "";
      this.kmtGroupTarget_21.Location = new System.Drawing.Point(0, 560);
      this.kmtGroupTarget_21.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_21.MinutesTarget = "";
      this.kmtGroupTarget_21.Name = "kmtGroupTarget_21";
      this.kmtGroupTarget_21.No = ((short)(21));
      this.kmtGroupTarget_21.RegularTarget = "";
      this.kmtGroupTarget_21.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_21.TabIndex = 20;
      this.kmtGroupTarget_21.UnitGroupName = "";
      // 
      // kmtGroupTarget_20
      // 
      this.kmtGroupTarget_20.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_20.DayTarget = "";
      this.kmtGroupTarget_20.ErrorString = "";
      this.kmtGroupTarget_20.HourTarget = "";
      this.kmtGroupTarget_20.Location = new System.Drawing.Point(0, 532);
      this.kmtGroupTarget_20.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_20.MinutesTarget = "";
      this.kmtGroupTarget_20.Name = "kmtGroupTarget_20";
      this.kmtGroupTarget_20.No = ((short)(20));
      this.kmtGroupTarget_20.RegularTarget = "";
      this.kmtGroupTarget_20.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_20.TabIndex = 19;
      this.kmtGroupTarget_20.UnitGroupName = "";
      // 
      // kmtGroupTarget_19
      // 
      this.kmtGroupTarget_19.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_19.DayTarget = "";
      this.kmtGroupTarget_19.ErrorString = "";
      this.kmtGroupTarget_19.HourTarget = "";
      this.kmtGroupTarget_19.Location = new System.Drawing.Point(0, 504);
      this.kmtGroupTarget_19.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_19.MinutesTarget = "";
      this.kmtGroupTarget_19.Name = "kmtGroupTarget_19";
      this.kmtGroupTarget_19.No = ((short)(19));
      this.kmtGroupTarget_19.RegularTarget = "";
      this.kmtGroupTarget_19.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_19.TabIndex = 18;
      this.kmtGroupTarget_19.UnitGroupName = "";
      // 
      // kmtGroupTarget_18
      // 
      this.kmtGroupTarget_18.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_18.DayTarget = "";
      this.kmtGroupTarget_18.ErrorString = "";
      this.kmtGroupTarget_18.HourTarget = "";
      this.kmtGroupTarget_18.Location = new System.Drawing.Point(0, 476);
      this.kmtGroupTarget_18.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_18.MinutesTarget = "";
      this.kmtGroupTarget_18.Name = "kmtGroupTarget_18";
      this.kmtGroupTarget_18.No = ((short)(18));
      this.kmtGroupTarget_18.RegularTarget = "";
      this.kmtGroupTarget_18.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_18.TabIndex = 17;
      this.kmtGroupTarget_18.UnitGroupName = "";
      // 
      // kmtGroupTarget_17
      // 
      this.kmtGroupTarget_17.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_17.DayTarget = "";
      this.kmtGroupTarget_17.ErrorString = "";
      this.kmtGroupTarget_17.HourTarget = "";
      this.kmtGroupTarget_17.Location = new System.Drawing.Point(0, 448);
      this.kmtGroupTarget_17.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_17.MinutesTarget = "";
      this.kmtGroupTarget_17.Name = "kmtGroupTarget_17";
      this.kmtGroupTarget_17.No = ((short)(17));
      this.kmtGroupTarget_17.RegularTarget = "";
      this.kmtGroupTarget_17.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_17.TabIndex = 16;
      this.kmtGroupTarget_17.UnitGroupName = "";
      // 
      // kmtGroupTarget_16
      // 
      this.kmtGroupTarget_16.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_16.DayTarget = "";
      this.kmtGroupTarget_16.ErrorString = "";
      this.kmtGroupTarget_16.HourTarget = "";
      this.kmtGroupTarget_16.Location = new System.Drawing.Point(0, 420);
      this.kmtGroupTarget_16.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_16.MinutesTarget = "";
      this.kmtGroupTarget_16.Name = "kmtGroupTarget_16";
      this.kmtGroupTarget_16.No = ((short)(16));
      this.kmtGroupTarget_16.RegularTarget = "";
      this.kmtGroupTarget_16.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_16.TabIndex = 15;
      this.kmtGroupTarget_16.UnitGroupName = "";
      // 
      // kmtGroupTarget_15
      // 
      this.kmtGroupTarget_15.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_15.DayTarget = "";
      this.kmtGroupTarget_15.ErrorString = "";
      this.kmtGroupTarget_15.HourTarget = "";
      this.kmtGroupTarget_15.Location = new System.Drawing.Point(0, 392);
      this.kmtGroupTarget_15.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_15.MinutesTarget = "";
      this.kmtGroupTarget_15.Name = "kmtGroupTarget_15";
      this.kmtGroupTarget_15.No = ((short)(15));
      this.kmtGroupTarget_15.RegularTarget = "";
      this.kmtGroupTarget_15.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_15.TabIndex = 14;
      this.kmtGroupTarget_15.UnitGroupName = "";
      // 
      // kmtGroupTarget_14
      // 
      this.kmtGroupTarget_14.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_14.DayTarget = "";
      this.kmtGroupTarget_14.ErrorString = "";
      this.kmtGroupTarget_14.HourTarget = "";
      this.kmtGroupTarget_14.Location = new System.Drawing.Point(0, 364);
      this.kmtGroupTarget_14.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_14.MinutesTarget = "";
      this.kmtGroupTarget_14.Name = "kmtGroupTarget_14";
      this.kmtGroupTarget_14.No = ((short)(14));
      this.kmtGroupTarget_14.RegularTarget = "";
      this.kmtGroupTarget_14.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_14.TabIndex = 13;
      this.kmtGroupTarget_14.UnitGroupName = "";
      // 
      // kmtGroupTarget_13
      // 
      this.kmtGroupTarget_13.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_13.DayTarget = "";
      this.kmtGroupTarget_13.ErrorString = "";
      this.kmtGroupTarget_13.HourTarget = "";
      this.kmtGroupTarget_13.Location = new System.Drawing.Point(0, 336);
      this.kmtGroupTarget_13.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_13.MinutesTarget = "";
      this.kmtGroupTarget_13.Name = "kmtGroupTarget_13";
      this.kmtGroupTarget_13.No = ((short)(13));
      this.kmtGroupTarget_13.RegularTarget = "";
      this.kmtGroupTarget_13.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_13.TabIndex = 12;
      this.kmtGroupTarget_13.UnitGroupName = "";
      // 
      // kmtGroupTarget_12
      // 
      this.kmtGroupTarget_12.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_12.DayTarget = "";
      this.kmtGroupTarget_12.ErrorString = "";
      this.kmtGroupTarget_12.HourTarget = "";
      this.kmtGroupTarget_12.Location = new System.Drawing.Point(0, 308);
      this.kmtGroupTarget_12.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_12.MinutesTarget = "";
      this.kmtGroupTarget_12.Name = "kmtGroupTarget_12";
      this.kmtGroupTarget_12.No = ((short)(12));
      this.kmtGroupTarget_12.RegularTarget = "";
      this.kmtGroupTarget_12.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_12.TabIndex = 11;
      this.kmtGroupTarget_12.UnitGroupName = "";
      // 
      // kmtGroupTarget_11
      // 
      this.kmtGroupTarget_11.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_11.DayTarget = "";
      this.kmtGroupTarget_11.ErrorString = "";
      this.kmtGroupTarget_11.HourTarget = "";
      this.kmtGroupTarget_11.Location = new System.Drawing.Point(0, 280);
      this.kmtGroupTarget_11.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_11.MinutesTarget = "";
      this.kmtGroupTarget_11.Name = "kmtGroupTarget_11";
      this.kmtGroupTarget_11.No = ((short)(11));
      this.kmtGroupTarget_11.RegularTarget = "";
      this.kmtGroupTarget_11.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_11.TabIndex = 10;
      this.kmtGroupTarget_11.UnitGroupName = "";
      // 
      // kmtGroupTarget_10
      // 
      this.kmtGroupTarget_10.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_10.DayTarget = "";
      this.kmtGroupTarget_10.ErrorString = "";
      this.kmtGroupTarget_10.HourTarget = "";
      this.kmtGroupTarget_10.Location = new System.Drawing.Point(0, 252);
      this.kmtGroupTarget_10.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_10.MinutesTarget = "";
      this.kmtGroupTarget_10.Name = "kmtGroupTarget_10";
      this.kmtGroupTarget_10.No = ((short)(10));
      this.kmtGroupTarget_10.RegularTarget = "";
      this.kmtGroupTarget_10.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_10.TabIndex = 9;
      this.kmtGroupTarget_10.UnitGroupName = "";
      // 
      // kmtGroupTarget_09
      // 
      this.kmtGroupTarget_09.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_09.DayTarget = "";
      this.kmtGroupTarget_09.ErrorString = "";
      this.kmtGroupTarget_09.HourTarget = "";
      this.kmtGroupTarget_09.Location = new System.Drawing.Point(0, 224);
      this.kmtGroupTarget_09.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_09.MinutesTarget = "";
      this.kmtGroupTarget_09.Name = "kmtGroupTarget_09";
      this.kmtGroupTarget_09.No = ((short)(9));
      this.kmtGroupTarget_09.RegularTarget = "";
      this.kmtGroupTarget_09.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_09.TabIndex = 8;
      this.kmtGroupTarget_09.UnitGroupName = "";
      // 
      // kmtGroupTarget_08
      // 
      this.kmtGroupTarget_08.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_08.DayTarget = "";
      this.kmtGroupTarget_08.ErrorString = "";
      this.kmtGroupTarget_08.HourTarget = "";
      this.kmtGroupTarget_08.Location = new System.Drawing.Point(0, 196);
      this.kmtGroupTarget_08.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_08.MinutesTarget = "";
      this.kmtGroupTarget_08.Name = "kmtGroupTarget_08";
      this.kmtGroupTarget_08.No = ((short)(8));
      this.kmtGroupTarget_08.RegularTarget = "";
      this.kmtGroupTarget_08.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_08.TabIndex = 7;
      this.kmtGroupTarget_08.UnitGroupName = "";
      // 
      // kmtGroupTarget_07
      // 
      this.kmtGroupTarget_07.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_07.DayTarget = "";
      this.kmtGroupTarget_07.ErrorString = "";
      this.kmtGroupTarget_07.HourTarget = "";
      this.kmtGroupTarget_07.Location = new System.Drawing.Point(0, 168);
      this.kmtGroupTarget_07.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_07.MinutesTarget = "";
      this.kmtGroupTarget_07.Name = "kmtGroupTarget_07";
      this.kmtGroupTarget_07.No = ((short)(7));
      this.kmtGroupTarget_07.RegularTarget = "";
      this.kmtGroupTarget_07.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_07.TabIndex = 6;
      this.kmtGroupTarget_07.UnitGroupName = "";
      // 
      // kmtGroupTarget_06
      // 
      this.kmtGroupTarget_06.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_06.DayTarget = "";
      this.kmtGroupTarget_06.ErrorString = "";
      this.kmtGroupTarget_06.HourTarget = "";
      this.kmtGroupTarget_06.Location = new System.Drawing.Point(0, 140);
      this.kmtGroupTarget_06.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_06.MinutesTarget = "";
      this.kmtGroupTarget_06.Name = "kmtGroupTarget_06";
      this.kmtGroupTarget_06.No = ((short)(6));
      this.kmtGroupTarget_06.RegularTarget = "";
      this.kmtGroupTarget_06.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_06.TabIndex = 5;
      this.kmtGroupTarget_06.UnitGroupName = "";
      // 
      // kmtGroupTarget_05
      // 
      this.kmtGroupTarget_05.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_05.DayTarget = "";
      this.kmtGroupTarget_05.ErrorString = "";
      this.kmtGroupTarget_05.HourTarget = "";
      this.kmtGroupTarget_05.Location = new System.Drawing.Point(0, 112);
      this.kmtGroupTarget_05.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_05.MinutesTarget = "";
      this.kmtGroupTarget_05.Name = "kmtGroupTarget_05";
      this.kmtGroupTarget_05.No = ((short)(5));
      this.kmtGroupTarget_05.RegularTarget = "";
      this.kmtGroupTarget_05.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_05.TabIndex = 4;
      this.kmtGroupTarget_05.UnitGroupName = "";
      // 
      // kmtGroupTarget_04
      // 
      this.kmtGroupTarget_04.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_04.DayTarget = "";
      this.kmtGroupTarget_04.ErrorString = "";
      this.kmtGroupTarget_04.HourTarget = "";
      this.kmtGroupTarget_04.Location = new System.Drawing.Point(0, 84);
      this.kmtGroupTarget_04.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_04.MinutesTarget = "";
      this.kmtGroupTarget_04.Name = "kmtGroupTarget_04";
      this.kmtGroupTarget_04.No = ((short)(4));
      this.kmtGroupTarget_04.RegularTarget = "";
      this.kmtGroupTarget_04.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_04.TabIndex = 3;
      this.kmtGroupTarget_04.UnitGroupName = "";
      // 
      // kmtGroupTarget_03
      // 
      this.kmtGroupTarget_03.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_03.DayTarget = "";
      this.kmtGroupTarget_03.ErrorString = "";
      this.kmtGroupTarget_03.HourTarget = "";
      this.kmtGroupTarget_03.Location = new System.Drawing.Point(0, 56);
      this.kmtGroupTarget_03.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_03.MinutesTarget = "";
      this.kmtGroupTarget_03.Name = "kmtGroupTarget_03";
      this.kmtGroupTarget_03.No = ((short)(3));
      this.kmtGroupTarget_03.RegularTarget = "";
      this.kmtGroupTarget_03.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_03.TabIndex = 2;
      this.kmtGroupTarget_03.UnitGroupName = "";
      // 
      // kmtGroupTarget_02
      // 
      this.kmtGroupTarget_02.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_02.DayTarget = "";
      this.kmtGroupTarget_02.ErrorString = "";
      this.kmtGroupTarget_02.HourTarget = "";
      this.kmtGroupTarget_02.Location = new System.Drawing.Point(0, 28);
      this.kmtGroupTarget_02.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_02.MinutesTarget = "";
      this.kmtGroupTarget_02.Name = "kmtGroupTarget_02";
      this.kmtGroupTarget_02.No = ((short)(2));
      this.kmtGroupTarget_02.RegularTarget = "";
      this.kmtGroupTarget_02.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_02.TabIndex = 1;
      this.kmtGroupTarget_02.UnitGroupName = "";
      // 
      // kmtGroupTarget_01
      // 
      this.kmtGroupTarget_01.BackColor = System.Drawing.Color.LightGray;
      this.kmtGroupTarget_01.DayTarget = "";
      this.kmtGroupTarget_01.ErrorString = "";
      this.kmtGroupTarget_01.HourTarget = "";
      this.kmtGroupTarget_01.Location = new System.Drawing.Point(0, 0);
      this.kmtGroupTarget_01.Margin = new System.Windows.Forms.Padding(0);
      this.kmtGroupTarget_01.MinutesTarget = "";
      this.kmtGroupTarget_01.Name = "kmtGroupTarget_01";
      this.kmtGroupTarget_01.No = ((short)(1));
      this.kmtGroupTarget_01.RegularTarget = "";
      this.kmtGroupTarget_01.Size = new System.Drawing.Size(463, 29);
      this.kmtGroupTarget_01.TabIndex = 0;
      this.kmtGroupTarget_01.UnitGroupName = "グループ名称";
      this.kmtGroupTarget_01.ValueChanged += new System.EventHandler(this.kmtGroupTarget_ValueChanged);
      // 
      // lblDayLeftAccGroup
      // 
      this.lblDayLeftAccGroup.Location = new System.Drawing.Point(398, 51);
      this.lblDayLeftAccGroup.Name = "lblDayLeftAccGroup";
      this.lblDayLeftAccGroup.Size = new System.Drawing.Size(75, 14);
      this.lblDayLeftAccGroup.TabIndex = 7;
      this.lblDayLeftAccGroup.Tag = "IDD30009";
      this.lblDayLeftAccGroup.Text = "1日";
      this.lblDayLeftAccGroup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblHourLeftAccGroup
      // 
      this.lblHourLeftAccGroup.Location = new System.Drawing.Point(329, 51);
      this.lblHourLeftAccGroup.Name = "lblHourLeftAccGroup";
      this.lblHourLeftAccGroup.Size = new System.Drawing.Size(75, 14);
      this.lblHourLeftAccGroup.TabIndex = 6;
      this.lblHourLeftAccGroup.Tag = "IDD30008";
      this.lblHourLeftAccGroup.Text = "1時間";
      this.lblHourLeftAccGroup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lbMinutesLeftAccGroup
      // 
      this.lbMinutesLeftAccGroup.Location = new System.Drawing.Point(259, 51);
      this.lbMinutesLeftAccGroup.Name = "lbMinutesLeftAccGroup";
      this.lbMinutesLeftAccGroup.Size = new System.Drawing.Size(75, 14);
      this.lbMinutesLeftAccGroup.TabIndex = 5;
      this.lbMinutesLeftAccGroup.Tag = "IDD30007";
      this.lbMinutesLeftAccGroup.Text = "30分";
      this.lbMinutesLeftAccGroup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblRegularLeftAccGroup
      // 
      this.lblRegularLeftAccGroup.Location = new System.Drawing.Point(188, 51);
      this.lblRegularLeftAccGroup.Name = "lblRegularLeftAccGroup";
      this.lblRegularLeftAccGroup.Size = new System.Drawing.Size(75, 14);
      this.lblRegularLeftAccGroup.TabIndex = 4;
      this.lblRegularLeftAccGroup.Tag = "IDD30006";
      this.lblRegularLeftAccGroup.Text = "1分";
      this.lblRegularLeftAccGroup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblTargetLeftAccGroup
      // 
      this.lblTargetLeftAccGroup.Location = new System.Drawing.Point(190, 32);
      this.lblTargetLeftAccGroup.Name = "lblTargetLeftAccGroup";
      this.lblTargetLeftAccGroup.Size = new System.Drawing.Size(283, 16);
      this.lblTargetLeftAccGroup.TabIndex = 3;
      this.lblTargetLeftAccGroup.Tag = "IDD30005";
      this.lblTargetLeftAccGroup.Text = "目標値";
      this.lblTargetLeftAccGroup.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblGroupNameLeftAccGroup
      // 
      this.lblGroupNameLeftAccGroup.Location = new System.Drawing.Point(77, 51);
      this.lblGroupNameLeftAccGroup.Name = "lblGroupNameLeftAccGroup";
      this.lblGroupNameLeftAccGroup.Size = new System.Drawing.Size(110, 14);
      this.lblGroupNameLeftAccGroup.TabIndex = 2;
      this.lblGroupNameLeftAccGroup.Tag = "IDD30004";
      this.lblGroupNameLeftAccGroup.Text = "グループ名称";
      this.lblGroupNameLeftAccGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblGroupNoLeftAccGroup
      // 
      this.lblGroupNoLeftAccGroup.Location = new System.Drawing.Point(8, 51);
      this.lblGroupNoLeftAccGroup.Name = "lblGroupNoLeftAccGroup";
      this.lblGroupNoLeftAccGroup.Size = new System.Drawing.Size(65, 14);
      this.lblGroupNoLeftAccGroup.TabIndex = 1;
      this.lblGroupNoLeftAccGroup.Tag = "IDD30003";
      this.lblGroupNoLeftAccGroup.Text = "グループNo.";
      this.lblGroupNoLeftAccGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblExplanationAccGroup
      // 
      this.lblExplanationAccGroup.Location = new System.Drawing.Point(10, 8);
      this.lblExplanationAccGroup.Name = "lblExplanationAccGroup";
      this.lblExplanationAccGroup.Size = new System.Drawing.Size(926, 20);
      this.lblExplanationAccGroup.TabIndex = 0;
      this.lblExplanationAccGroup.Tag = "IDD30002";
      this.lblExplanationAccGroup.Text = "説明)";
      // 
      // tpgConvVal
      // 
      this.tpgConvVal.Controls.Add(this.cmbConvPage);
      this.tpgConvVal.Controls.Add(this.lblConvNameInputErr);
      this.tpgConvVal.Controls.Add(this.lblConvValNameTitle);
      this.tpgConvVal.Controls.Add(this.lblConvVal);
      this.tpgConvVal.Controls.Add(this.lblTerminalName);
      this.tpgConvVal.Controls.Add(this.lblCircuitEventNo);
      this.tpgConvVal.Controls.Add(this.pnlConvValSetting);
      this.tpgConvVal.Controls.Add(this.lblUnitNameTitle);
      this.tpgConvVal.Controls.Add(this.lblUnitNoTitle);
      this.tpgConvVal.Controls.Add(this.lblExp);
      this.tpgConvVal.Controls.Add(this.btnSetConvName);
      this.tpgConvVal.Location = new System.Drawing.Point(4, 22);
      this.tpgConvVal.Name = "tpgConvVal";
      this.tpgConvVal.Padding = new System.Windows.Forms.Padding(3);
      this.tpgConvVal.Size = new System.Drawing.Size(982, 568);
      this.tpgConvVal.TabIndex = 3;
      this.tpgConvVal.Tag = "IDB70001";
      this.tpgConvVal.Text = "換算値名称設定";
      this.tpgConvVal.UseVisualStyleBackColor = true;
      // 
      // cmbConvPage
      // 
      this.cmbConvPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbConvPage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.cmbConvPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbConvPage.FormattingEnabled = true;
      this.cmbConvPage.KMSelectedValue = null;
      this.cmbConvPage.Location = new System.Drawing.Point(709, 535);
      this.cmbConvPage.Name = "cmbConvPage";
      this.cmbConvPage.Size = new System.Drawing.Size(100, 20);
      this.cmbConvPage.TabIndex = 9;
      this.cmbConvPage.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbPage_DrawItem);
      this.cmbConvPage.SelectedIndexChanged += new System.EventHandler(this.cmbPage_Changed);
      // 
      // lblConvNameInputErr
      // 
      this.lblConvNameInputErr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.lblConvNameInputErr.Location = new System.Drawing.Point(103, 536);
      this.lblConvNameInputErr.Name = "lblConvNameInputErr";
      this.lblConvNameInputErr.Size = new System.Drawing.Size(600, 17);
      this.lblConvNameInputErr.TabIndex = 8;
      this.lblConvNameInputErr.Tag = "IDD00001";
      this.lblConvNameInputErr.Text = "ErrMsg";
      this.lblConvNameInputErr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.lblConvNameInputErr.Visible = false;
      // 
      // lblConvValNameTitle
      // 
      this.lblConvValNameTitle.AutoSize = true;
      this.lblConvValNameTitle.Location = new System.Drawing.Point(732, 50);
      this.lblConvValNameTitle.Name = "lblConvValNameTitle";
      this.lblConvValNameTitle.Size = new System.Drawing.Size(65, 12);
      this.lblConvValNameTitle.TabIndex = 6;
      this.lblConvValNameTitle.Tag = "IDB70012";
      this.lblConvValNameTitle.Text = "換算値名称";
      // 
      // lblConvVal
      // 
      this.lblConvVal.AutoSize = true;
      this.lblConvVal.Location = new System.Drawing.Point(552, 50);
      this.lblConvVal.Name = "lblConvVal";
      this.lblConvVal.Size = new System.Drawing.Size(41, 12);
      this.lblConvVal.TabIndex = 5;
      this.lblConvVal.Tag = "IDB70011";
      this.lblConvVal.Text = "換算値";
      // 
      // lblTerminalName
      // 
      this.lblTerminalName.AutoSize = true;
      this.lblTerminalName.Location = new System.Drawing.Point(348, 50);
      this.lblTerminalName.Name = "lblTerminalName";
      this.lblTerminalName.Size = new System.Drawing.Size(95, 12);
      this.lblTerminalName.TabIndex = 4;
      this.lblTerminalName.Tag = "IDB70010";
      this.lblTerminalName.Text = "回路/イベント名称";
      // 
      // lblCircuitEventNo
      // 
      this.lblCircuitEventNo.Location = new System.Drawing.Point(260, 32);
      this.lblCircuitEventNo.Name = "lblCircuitEventNo";
      this.lblCircuitEventNo.Size = new System.Drawing.Size(87, 30);
      this.lblCircuitEventNo.TabIndex = 3;
      this.lblCircuitEventNo.Tag = "IDB70009";
      this.lblCircuitEventNo.Text = "Measurement\r\npoints";
      this.lblCircuitEventNo.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      // 
      // pnlConvValSetting
      // 
      this.pnlConvValSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)));
      this.pnlConvValSetting.AutoScroll = true;
      this.pnlConvValSetting.Location = new System.Drawing.Point(11, 67);
      this.pnlConvValSetting.Name = "pnlConvValSetting";
      this.pnlConvValSetting.Size = new System.Drawing.Size(954, 438);
      this.pnlConvValSetting.TabIndex = 7;
      // 
      // lblUnitNameTitle
      // 
      this.lblUnitNameTitle.AutoSize = true;
      this.lblUnitNameTitle.Location = new System.Drawing.Point(68, 50);
      this.lblUnitNameTitle.Name = "lblUnitNameTitle";
      this.lblUnitNameTitle.Size = new System.Drawing.Size(63, 12);
      this.lblUnitNameTitle.TabIndex = 2;
      this.lblUnitNameTitle.Tag = "IDB70004";
      this.lblUnitNameTitle.Text = "ユニット名称";
      // 
      // lblUnitNoTitle
      // 
      this.lblUnitNoTitle.AutoSize = true;
      this.lblUnitNoTitle.Location = new System.Drawing.Point(9, 50);
      this.lblUnitNoTitle.Name = "lblUnitNoTitle";
      this.lblUnitNoTitle.Size = new System.Drawing.Size(55, 12);
      this.lblUnitNoTitle.TabIndex = 1;
      this.lblUnitNoTitle.Tag = "IDB70003";
      this.lblUnitNoTitle.Text = "ユニットNo.";
      // 
      // lblExp
      // 
      this.lblExp.Location = new System.Drawing.Point(12, 12);
      this.lblExp.Name = "lblExp";
      this.lblExp.Size = new System.Drawing.Size(797, 17);
      this.lblExp.TabIndex = 0;
      this.lblExp.Tag = "IDB70002";
      this.lblExp.Text = "アプリケーションで使用している単位が更新された場合、定期計測ファイルが分割されますのでご注意下さい。";
      // 
      // btnSetConvName
      // 
      this.btnSetConvName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSetConvName.Location = new System.Drawing.Point(827, 533);
      this.btnSetConvName.Name = "btnSetConvName";
      this.btnSetConvName.Size = new System.Drawing.Size(130, 23);
      this.btnSetConvName.TabIndex = 10;
      this.btnSetConvName.Tag = "IDB70008";
      this.btnSetConvName.Text = "設定";
      this.btnSetConvName.UseVisualStyleBackColor = true;
      this.btnSetConvName.Click += new System.EventHandler(this.btnSetConvName_Click);
      // 
      // TargetSettingForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(1012, 616);
      this.Controls.Add(this.tctrlTargetSetting);
      this.Name = "TargetSettingForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Tag = "IDA10033";
      this.Text = "TargetSettingForm";
      this.Load += new System.EventHandler(this.TargetSettingForm_Load);
      this.SizeChanged += new System.EventHandler(this.TargetSettingForm_SizeChanged);
      this.tctrlTargetSetting.ResumeLayout(false);
      this.tpgFlash.ResumeLayout(false);
      this.tpgFlash.PerformLayout();
      this.tpgAccUnit.ResumeLayout(false);
      this.tpgAccUnit.PerformLayout();
      this.tpgAccGroup.ResumeLayout(false);
      this.pnlAccGroup.ResumeLayout(false);
      this.tpgConvVal.ResumeLayout(false);
      this.tpgConvVal.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion
    /// <summary>
    /// 集約総合目標値のリストを初期化する
    /// </summary>
    private void InitializeKmtGroupTargetList()
    {
      // リストへのKmcとIndex
      kmtGroupTarget_List.Add("01", this.kmtGroupTarget_01);
      // Keys are the two-digit strings "01" to "50", the same text produced by
      // string.Format("{0:D2}", i) in the group read, write and check loops. A key built any other
      // way fails the lookup.
      kmtGroupTarget_List.Add("02", this.kmtGroupTarget_02);
      kmtGroupTarget_List.Add("03", this.kmtGroupTarget_03);
      kmtGroupTarget_List.Add("04", this.kmtGroupTarget_04);
      kmtGroupTarget_List.Add("05", this.kmtGroupTarget_05);
      kmtGroupTarget_List.Add("06", this.kmtGroupTarget_06);
      kmtGroupTarget_List.Add("07", this.kmtGroupTarget_07);
      kmtGroupTarget_List.Add("08", this.kmtGroupTarget_08);
      kmtGroupTarget_List.Add("09", this.kmtGroupTarget_09);
      kmtGroupTarget_List.Add("10", this.kmtGroupTarget_10);
      kmtGroupTarget_List.Add("11", this.kmtGroupTarget_11);
      kmtGroupTarget_List.Add("12", this.kmtGroupTarget_12);
      kmtGroupTarget_List.Add("13", this.kmtGroupTarget_13);
      kmtGroupTarget_List.Add("14", this.kmtGroupTarget_14);
      kmtGroupTarget_List.Add("15", this.kmtGroupTarget_15);
      kmtGroupTarget_List.Add("16", this.kmtGroupTarget_16);
      kmtGroupTarget_List.Add("17", this.kmtGroupTarget_17);
      kmtGroupTarget_List.Add("18", this.kmtGroupTarget_18);
      kmtGroupTarget_List.Add("19", this.kmtGroupTarget_19);
      kmtGroupTarget_List.Add("20", this.kmtGroupTarget_20);
      kmtGroupTarget_List.Add("21", this.kmtGroupTarget_21);
      kmtGroupTarget_List.Add("22", this.kmtGroupTarget_22);
      kmtGroupTarget_List.Add("23", this.kmtGroupTarget_23);
      kmtGroupTarget_List.Add("24", this.kmtGroupTarget_24);
      kmtGroupTarget_List.Add("25", this.kmtGroupTarget_25);
      kmtGroupTarget_List.Add("26", this.kmtGroupTarget_26);
      kmtGroupTarget_List.Add("27", this.kmtGroupTarget_27);
      kmtGroupTarget_List.Add("28", this.kmtGroupTarget_28);
      kmtGroupTarget_List.Add("29", this.kmtGroupTarget_29);
      kmtGroupTarget_List.Add("30", this.kmtGroupTarget_30);
      kmtGroupTarget_List.Add("31", this.kmtGroupTarget_31);
      kmtGroupTarget_List.Add("32", this.kmtGroupTarget_32);
      kmtGroupTarget_List.Add("33", this.kmtGroupTarget_33);
      kmtGroupTarget_List.Add("34", this.kmtGroupTarget_34);
      kmtGroupTarget_List.Add("35", this.kmtGroupTarget_35);
      kmtGroupTarget_List.Add("36", this.kmtGroupTarget_36);
      kmtGroupTarget_List.Add("37", this.kmtGroupTarget_37);
      kmtGroupTarget_List.Add("38", this.kmtGroupTarget_38);
      kmtGroupTarget_List.Add("39", this.kmtGroupTarget_39);
      kmtGroupTarget_List.Add("40", this.kmtGroupTarget_40);
      kmtGroupTarget_List.Add("41", this.kmtGroupTarget_41);
      kmtGroupTarget_List.Add("42", this.kmtGroupTarget_42);
      kmtGroupTarget_List.Add("43", this.kmtGroupTarget_43);
      kmtGroupTarget_List.Add("44", this.kmtGroupTarget_44);
      kmtGroupTarget_List.Add("45", this.kmtGroupTarget_45);
      kmtGroupTarget_List.Add("46", this.kmtGroupTarget_46);
      kmtGroupTarget_List.Add("47", this.kmtGroupTarget_47);
      kmtGroupTarget_List.Add("48", this.kmtGroupTarget_48);
      kmtGroupTarget_List.Add("49", this.kmtGroupTarget_49);
      kmtGroupTarget_List.Add("50", this.kmtGroupTarget_50);

      // イベントの追加
      kmtGroupTarget_01.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      // Every group control reports edits to kmtGroupTarget_ValueChanged, which only raises
      // EditFlg once blnAccGroup says the tab has been filled.
      kmtGroupTarget_02.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_03.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_04.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_05.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_06.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_07.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_08.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_09.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_10.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_11.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_12.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_13.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_14.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_15.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_16.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_17.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_18.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_19.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_20.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_21.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_22.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_23.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_24.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_25.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_26.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_27.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_28.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_29.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_30.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_31.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_32.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_33.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_34.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_35.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_36.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_37.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_38.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_39.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_40.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_41.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_42.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_43.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_44.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_45.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_46.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_47.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_48.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_49.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
      kmtGroupTarget_50.ValueChanged += new EventHandler(this.kmtGroupTarget_ValueChanged);
    }

    #endregion //Windows Form 開発：コンポーネント

    #region ユーザ定義メソッド
    /// <summary>
    /// グループ積算値の目標値ユーザコントロールのリスト（キー：グループNo.）
    /// </summary>
    private Dictionary<string, KMTotalTargetValue> kmtGroupTarget_List = new Dictionary<string, KMTotalTargetValue>();

    /// <summary> ページ用コンボの表示フォーマット </summary>
    private string pageComboFormat = string.Empty;

    /// <summary> ページ用コンボのエラー識別用文字列 </summary>
    private string pageComboErrIdentifier = string.Empty;

    #region TargetSettingForm（コンストラクタ）
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <remarks>
    /// </remarks>
    public TargetSettingForm()
    {
      // Copies the thread's formatting culture into the UI culture before the designer runs, so
      // resources looked up during construction use the same culture.
      System.Globalization.CultureInfo useCultureName = System.Threading.Thread.CurrentThread.CurrentCulture;
      System.Threading.Thread.CurrentThread.CurrentUICulture = useCultureName;
      this.InitializeComponent();
      // KMInf is set here before the group list is built. The second constructor does not set it.
      this.KMInf = Program.SettingData.KMInf;
      // Must come after InitializeComponent, because it stores references to the designer-created
      // group controls.
      this.InitializeKmtGroupTargetList();

      // Zero means the flash tab, which TargetSettingForm_Load fills directly because the designer
      // already selects index 0.
      iSelectTab = 0;
      blnFlash = false; // 瞬時電力値
      blnAccUnit = false; // 積算値（ユニット/回路）
      blnAccGroup = false; // 積算値（グループ）
      blnConvValNameSetting = false;
      momentValList = new Dictionary<int, List<KMMomentTargetValue>>();
      accUnitList = new Dictionary<int, List<KMUnitCircuitTotalTargetValue>>();
      convValNameList = new Dictionary<int, List<KMConvValNameSettingUnit>>();

      // The page format takes the page number as argument 0 and an error marker as argument 1. The
      // identifier is the text inserted as that marker on pages with errors.
      LanguageDefineStorage resStore = LanguageDefineStorage.GetInstance();
      this.pageComboFormat = resStore.GetResource(RES_ID_PAGE_COMBO).Value;
      this.pageComboErrIdentifier = resStore.GetResource(RES_ID_PAGE_COMBO_ERR_IDENTIFIER).Value;
      // Working copy that the paged tabs are built from and that SaveSpecValueOneTime writes into.
      // Saved settings stay untouched until a Set button writes the INI file.
      this.dsSpecKMInf = Program.SettingData.KMInf.Copy();
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="selectIndex">選択Index</param>
    public TargetSettingForm(int selectIndex)
    {
      // Variant that opens on a chosen tab. TargetSettingForm_Load selects selectIndex, which
      // raises SelectedIndexChanged to build that tab.
      this.InitializeComponent();
      this.InitializeKmtGroupTargetList();
      // Also acts as the "tab being left" index that the Selecting handler reads, so it has to
      // name the tab that is actually shown.
      iSelectTab = selectIndex;
      blnFlash = false; // 瞬時電力値
      blnAccUnit = false; // 積算値（ユニット/回路）
      blnAccGroup = false; // 積算値（グループ）
      blnConvValNameSetting = false;
      momentValList = new Dictionary<int, List<KMMomentTargetValue>>();
      accUnitList = new Dictionary<int, List<KMUnitCircuitTotalTargetValue>>();
      convValNameList = new Dictionary<int, List<KMConvValNameSettingUnit>>();

      LanguageDefineStorage resStore = LanguageDefineStorage.GetInstance();
      this.pageComboFormat = resStore.GetResource(RES_ID_PAGE_COMBO).Value;
      this.pageComboErrIdentifier = resStore.GetResource(RES_ID_PAGE_COMBO_ERR_IDENTIFIER).Value;
      // Same working copy as in the default constructor; each Set button retakes it after writing.
      this.dsSpecKMInf = Program.SettingData.KMInf.Copy();
    }

    #endregion

    #region SaveSpecValueOneTime
    /// <summary>
    /// すべての空画面の値を一時的保存一挙する
    /// </summary>
    /// <remarks>
    /// </remarks>
    private void SaveSpecValueOneTime()
    {

      // Runs from the Selecting handler, so iSelectTab still names the tab being left. Only that
      // tab's controls are copied back, before ReleaseObject disposes them. The group tab is not
      // copied because its controls are never disposed.
      switch (this.iSelectTab)
      {
        case (int)CurrentTabIndex.ActivePower:
          {
            // Each settings table holds a single row with one column per unit number, for example
            // column "03" for unit 3. The same layout applies to every table written below.
            var dt = dsSpecKMInf.Tables["TARGET"];

            // 瞬時電力値
            foreach (var momentVal in momentValList)
            {
              foreach (var kmmMomentTarget in momentVal.Value)
              {

                // Copies from every page of the dictionary, not just the page on screen, since
                // off-page controls still hold their edits.
                dt.Rows[0][kmmMomentTarget.UnitNo] = (object)kmmMomentTarget.MomentTarget;
              }
            }
          }
          break;
        case (int)CurrentTabIndex.Integral_Unit:
          {
            // ユニット回路積算値
            var unitRegularDt = dsSpecKMInf.Tables["UNIT_REGULAR"];
            var unitMinDt = dsSpecKMInf.Tables["UNIT_MINUTE"];
            var unitHourDt = dsSpecKMInf.Tables["UNIT_HOUR"];
            var unitDayDt = dsSpecKMInf.Tables["UNIT_DAY"];

            // The four unit tables receive the regular, 30-minute, hourly and daily targets of
            // each unit control in the same pass.
            foreach (var accUnit in accUnitList)
            {
              foreach (var kmmUnitTarget in accUnit.Value)
              {
                var unitNo = kmmUnitTarget.UnitNo;
                unitRegularDt.Rows[0][unitNo] = (object)kmmUnitTarget.RegularTarget;
                unitMinDt.Rows[0][unitNo] = (object)kmmUnitTarget.MinutesTarget;
                unitHourDt.Rows[0][unitNo] = (object)kmmUnitTarget.HourTarget;
                unitDayDt.Rows[0][unitNo] = (object)kmmUnitTarget.DayTarget;
              }
            }
          }
          break;
        // Conversion names are copied the same way, into three tables keyed by unit number.
        case (int)CurrentTabIndex.ConvValName:
          {
            // 換算値名称設定
            var convVal1 = dsSpecKMInf.Tables["CONVVAL1_NAME"];
            var convVal2 = dsSpecKMInf.Tables["CONVVAL2_NAME"];
            var convValTotal = dsSpecKMInf.Tables["CONVVAL_TOTAL_NAME"];

            foreach (var val in convValNameList)
            {
              foreach (var convValNameUnit in val.Value)
              {
                var unitNo = convValNameUnit.UnitNo;
                convVal1.Rows[0][unitNo] = convValNameUnit.ConvVal1Name;
                convVal2.Rows[0][unitNo] = convValNameUnit.ConvVal2Name;
                convValTotal.Rows[0][unitNo] = convValNameUnit.ConvValTotalName;
              }
            }
          }
          break;
        // The group tab reaches here. Its values stay in the persistent group controls rather than
        // in the working copy.
        default:
          break;
      }
    }
    #endregion

    #region 瞬時電力値
    #region GetMomentValues
    /// <summary>
    /// 瞬時電力値の初期と生成
    /// </summary>
    /// <remarks>
    /// </remarks>
    private void GetMomentValues()
    {
      // Reads from the working copy, so a rebuild after a tab switch shows unsaved edits kept by
      // SaveSpecValueOneTime.
      var dsList = this.dsSpecKMInf;
      var unitNo = 1; // ユニットNo.
      var top = 0; // 目標値ユーザコントロールの上端座標
      int controlCount = 0; // 生成したユーザコントロールの総数
      int pageCount = 0;    // ページ用カウンタ
      // This local list collects the current page and shadows the momentValList field. Code below
      // that writes to the dictionary uses this.momentValList explicitly.
      var momentValList = new List<KMMomentTargetValue>();

      // ユニット情報数分ループ
      foreach (DataColumn dcUnitInfo in dsList.Tables["UNIT_NAME"].Columns)
      {
        // Column names are two-digit unit numbers. The third UNIT_NAME column gives "03",
        // regardless of the column's own name; UNIT_NAME only sets how many units are visited.
        var unitNoFormat = string.Format("{0:D2}", unitNo);
        var kindNo = dsList.Tables["UNIT_KIND"].Rows[0][unitNoFormat].ToString(); // 機種No.

        // A unit with no model number is unconfigured and gets no control. unitNo still advances
        // so later units keep their numbers.
        if (string.IsNullOrEmpty(kindNo))
        {
          // ユニットNo.インクリメント
          unitNo++;
          // Continue For
          continue;
        }

        var objectKind = dsList.Tables["OBJECT"].Rows[0][unitNoFormat].ToString(); // オブジェクト
        // An OBJECT value of "0" excludes the unit from this screen.
        if (string.Equals(objectKind, "0"))
        {
          // ユニットNo.インクリメント
          unitNo++;
          // Continue For
          continue;
        }

        // Finds the model row in the product lineup by its No column. The filter quotes kindNo as
        // a string literal.
        DataTable dtKind = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
        DataView dvKind = new DataView(dtKind);
        dvKind.RowFilter = string.Format("{0} = '{1}'", "No", kindNo);

        var termList = new DataTable();
        var isShow = false;
        // An unknown model leaves isShow false, which also keeps the later dvKind[0] access from
        // running on an empty view.
        if (dvKind.Count != 0)
        {
          var dv = dvKind;
          // Model type "0" is always shown. Other types are shown only if at least one effective
          // CT terminal is both a power terminal and marked in use.
          if (string.Equals(dv[0]["Type"].ToString(), "0"))
          {
            isShow = true;
          }
          else
          {
            // termList is passed by reference into the control below; for type "0" models it stays
            // an empty table.
            termList = AppCommon.GetTerminalList(unitNo, AppCommon.TerminalKind.CT, AppCommon.TerminalExtractKind.Effective);
            var viewIsCTPower = new DataView(termList);
            viewIsCTPower.RowFilter = viewIsCTPower.RowFilter
                  = string.Format("{0} = {1} AND {2} = {3}",
                                  "ElectricPower", "1",
                                  TERMINAL_LIST_COL_USE, "1");
            if (viewIsCTPower.Count != 0)
            {
              isShow = true;
            }
          }
        }

        if (isShow)
        {
          // The last argument is false on the first build after the form opens and true after any
          // later build, because tabChgMomentValue is set only after this method returns.
          var KMMomentTargetValueControl = new KMMomentTargetValue(unitNoFormat, ref dsList, dvKind[0]["Type"].ToString(), ref termList, this.tabChgMomentValue);
          KMMomentTargetValueControl.ValueChanged += new EventHandler(this.kmmMomentTarget_ValueChanged);
          KMMomentTargetValueControl.Location = new Point(0, top);

          // Pages are chosen from the running point total. With controls of 40, 40 and 30 points,
          // the totals are 40 and 80 (page 0), then 110, and (110 - 1) / 100 = 1 moves the third
          // control to page 1.
          controlCount += KMMomentTargetValueControl.MeasurePoint;
          int page = (controlCount - 1) / 100;
          if (pageCount != page)
          {
            // Closes the previous page under its key and starts a fresh list at the top of the
            // panel for the control that crossed the boundary.
            this.momentValList.Add(pageCount, momentValList);
            pageCount = page;
            momentValList = new List<KMMomentTargetValue>();
            top = 0;
            KMMomentTargetValueControl.Location = new Point(0, top);
          }
          // 目標値ユーザコントロールのリストを追加
          momentValList.Add(KMMomentTargetValueControl);
          // Stepping by height minus one makes each control overlap the one above by one pixel.
          top = top + KMMomentTargetValueControl.Size.Height - 1;
        }
        // ユニットNo.インクリメント
        unitNo++;
      }

      // The last page is only stored here, since the loop closes pages only when a boundary is
      // crossed.
      if (momentValList.Count != 0)
      {
        this.momentValList.Add(pageCount, momentValList);
      }

      if (this.momentValList.Count != 0)
      {
        // The handler is detached while the items are rebuilt, so clearing and adding items does
        // not make cmbPage_Changed index into a half-built dictionary.
        this.cmbMomentPage.SelectedIndexChanged -= new System.EventHandler(this.cmbPage_Changed);
        this.cmbMomentPage.SelectedIndex = -1;
        this.cmbMomentPage.Items.Clear();

        foreach (var v in this.momentValList)
        {
          KMListItem item = new KMListItem();
          // The marker argument is left empty here. cmbPage_DrawItem draws the item text itself
          // from each item's Value.
          item.Text = string.Format(this.pageComboFormat, (v.Key + 1).ToString(), string.Empty);
          item.Value = string.Empty;
          this.cmbMomentPage.Items.Add(item);
        }
        // Reattaching first lets the SelectedIndex assignment raise cmbPage_Changed, which loads
        // the remembered page into the panel. Because the index was set to -1 above, the
        // assignment always counts as a change.
        this.cmbMomentPage.SelectedIndexChanged += new System.EventHandler(this.cmbPage_Changed);
        this.cmbMomentPage.SelectedIndex = momentValPageIndex;
        // Restores the scroll offset saved by the Selecting handler. That handler stores it as
        // positive values, the form this setter expects.
        this.pnlFlash.AutoScrollPosition = this.momentValScrollPos;
        // 明細ページ用コンボの可視情報
        if (this.momentValList.Count == 1)
        {
          // With a single page there is nothing to choose, so the combo is hidden, and the error
          // label stays hidden on a failed Set.
          this.cmbMomentPage.Visible = false;
        }
        else
        {
          this.cmbMomentPage.Visible = true;
        }
        this.btnSetFlash.Enabled = true; // 設定ボタン使用可
      }
      else
      {
        // No unit qualified, so the tab shows no rows and the Set button is disabled.
        this.cmbMomentPage.Visible = false;
        this.btnSetFlash.Enabled = false; // 設定ボタン使用不可
      }
    }
    #endregion
    #endregion

    #region 積算値（ユニット/回路）
    #region GetTotalUnitCircuitValues
    /// <summary>
    /// ユニット回路積算値の初期と生成
    /// </summary>
    /// <remarks>
    /// </remarks>
    private void GetTotalUnitCircuitValues()
    {
      // Same build-and-page scheme as GetMomentValues, applied to the four accumulated targets of
      // each unit.
      var dsList = this.dsSpecKMInf;
      var unitNo = 1; // ユニットNo.
      var top = 0; // 目標値ユーザコントロールの上端座標
      int controlCount = 0; // 生成したユーザコントロールの総数
      int pageCount = 0;    // ページ用カウンタ

      // ユーザコントロールの定期計測有無用ラベルの文字列を設定する
      var dsLib = Program.SettingData.KMNet;
      // Picks the header text for the regular-interval column from the resource entries whose
      // SubID matches the configured MONI_CYCLE value. If none matches, the designer text stays.
      var regularInterval = dsLib.Tables["BASE"].Rows[0]["MONI_CYCLE"].ToString();
      var resourceAry = LanguageDefineStorage.GetInstance().GetResourceAll(TARGETSETTING_TARGET_REGULAR_LABEL_MSG_ID);
      foreach (var resource in resourceAry)
      {
        if (resource.SubID == regularInterval)
        {
          this.lblRegularAccUnit.Text = resource.Value;
          break;
        }
      }

      // Local page list that shadows the accUnitList field, as in GetMomentValues.
      var accUnitList = new List<KMUnitCircuitTotalTargetValue>(); // 目標値ユーザコントロールのリスト

      // ユニット情報数分ループ
      foreach (DataColumn dcUnitInfo in dsList.Tables["UNIT_NAME"].Columns)
      {
        var unitNoFormat = string.Format("{0:D2}", unitNo);
        var kindNo = dsList.Tables["UNIT_KIND"].Rows[0][unitNoFormat].ToString(); // 機種No.

        if (string.IsNullOrEmpty(kindNo))
        {
          // ユニットNo.インクリメント
          unitNo++;
          // Continue For
          continue;
        }

        var objectKind = dsList.Tables["OBJECT"].Rows[0][unitNoFormat].ToString(); // オブジェクト
        if (objectKind == "0")
        {
          // ユニットNo.インクリメント
          unitNo++;
          // Continue For
          continue;
        }

        DataTable dtKind = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
        DataView dvKind = new DataView(dtKind);
        dvKind.RowFilter = string.Format("{0} = '{1}'", "No", kindNo);

        var termList = new DataTable();
        var isShow = false;
        if (dvKind.Count != 0)
        {
          var dv = dvKind;
          if (string.Equals(dv[0]["Type"].ToString(), "0"))
          {
            isShow = true;
          }
          else
          {
            // Unlike the flash tab, the filter here does not require the terminal to be in use.
            // Any effective CT terminal flagged as a power terminal qualifies.
            termList = AppCommon.GetTerminalList(unitNo, AppCommon.TerminalKind.CT, AppCommon.TerminalExtractKind.Effective);
            DataView viewIsAccPower = new DataView(termList);
            viewIsAccPower.RowFilter = viewIsAccPower.RowFilter
                    = string.Format("{0} = {1}", "ElectricPower", "1");
            if (viewIsAccPower.Count != 0)
            {
              isShow = true;
            }

            // Scans the same rows again for an ElectricPower value of "1". It can only set isShow
            // to true, never clear it.
            if (termList.Rows.Count != 0)
            {
              foreach (DataRow row in termList.Rows)
              {
                if (string.Equals(row["ElectricPower"].ToString(), "1"))
                {
                  isShow = true;
                  break;
                }
              }
            }
          }
        }

        if (isShow)
        {
          var KmUnitTargetValueControl = new KMUnitCircuitTotalTargetValue(unitNoFormat, ref dsList, dvKind[0]["Type"].ToString(), ref termList, this.tabChgAccUnit);
          // A control reporting zero measurement points is dropped without subscribing to it or
          // giving it a page slot.
          if (KmUnitTargetValueControl.MeasurePoint != 0)
          {
            KmUnitTargetValueControl.ValueChanged += new EventHandler(this.kmtUnitTarget_ValueChanged);
            KmUnitTargetValueControl.Location = new Point(0, top);
            controlCount += KmUnitTargetValueControl.MeasurePoint;
            // Same page arithmetic as the flash tab: cumulative points minus one, divided by 100.
            int page = (controlCount - 1) / 100;
            if (pageCount != page)
            {
              this.accUnitList.Add(pageCount, accUnitList);
              pageCount = page;
              accUnitList = new List<KMUnitCircuitTotalTargetValue>();
              top = 0;
              KmUnitTargetValueControl.Location = new Point(0, top);
            }
            // 目標値ユーザコントロールのリストを追加
            accUnitList.Add(KmUnitTargetValueControl);

            top = top + KmUnitTargetValueControl.Size.Height - 1;
          }
        }

        // ユニットNo.インクリメント
        unitNo++;
      }

      if (accUnitList.Count != 0)
      {
        this.accUnitList.Add(pageCount, accUnitList);
      }

      // Combo rebuild mirrors GetMomentValues. The handler is detached during the rebuild and
      // reattached before the saved page is selected.
      if (this.accUnitList.Count != 0)
      {
        this.cmbAccUnitPage.SelectedIndexChanged -= new System.EventHandler(this.cmbPage_Changed);
        this.cmbAccUnitPage.SelectedIndex = -1;
        this.cmbAccUnitPage.Items.Clear();

        foreach (var val in this.accUnitList)
        {
          KMListItem item = new KMListItem();
          item.Text = string.Format(this.pageComboFormat, (val.Key + 1).ToString(), string.Empty);
          item.Value = string.Empty;
          this.cmbAccUnitPage.Items.Add(item);
        }
        this.cmbAccUnitPage.SelectedIndexChanged += new System.EventHandler(this.cmbPage_Changed);
        // Selecting this index loads that page through cmbPage_Changed. The Selecting handler
        // stores 0 instead of -1 for this tab.
        this.cmbAccUnitPage.SelectedIndex = accUnitPageIndex;
        this.pnlAccUnit.AutoScrollPosition = this.accUnitScrollPos;
        // 明細ページ用コンボの可視情報
        if (this.accUnitList.Count == 1)
        {
          this.cmbAccUnitPage.Visible = false;
        }
        else
        {
          this.cmbAccUnitPage.Visible = true;
        }
        this.btnSetAccUnit.Enabled = true; // 設定ボタン使用可
      }
      else
      {
        this.cmbAccUnitPage.Visible = false;
        this.btnSetAccUnit.Enabled = false; // 設定ボタン使用不可
      }
    }
    #endregion
    #endregion

    #region 積算値（グループ）
    #region GetTotalGroupValues
    /// <summary>
    /// グループ積算値の初期と生成
    /// </summary>
    /// <remarks>
    /// </remarks>
    private void GetTotalGroupValues()
    {
      // 計測設定情報
      KMInf_Tables = Program.SettingData.KMInf.Tables;
      // Unlike the paged tabs, the group tab reads the saved settings directly rather than the
      // working copy, so unsaved group edits live only in the controls.
      string key = null;
      string value = null;
      string[] splitStr = null;
      string strObject = null;
      bool isExistObject = false;

      // Same lookup as for the unit tab: the regular-interval header follows MONI_CYCLE through
      // the resource SubIDs.
      string regularInterval = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["MONI_CYCLE"].ToString();
      var resourceAry = LanguageDefineStorage.GetInstance().GetResourceAll(TARGETSETTING_TARGET_REGULAR_LABEL_MSG_ID);
      foreach (var resource in resourceAry)
      {
        if (resource.SubID == regularInterval)
        {
          this.lblRegularLeftAccGroup.Text = resource.Value;
          break;
        }
      }

      // Visits every group from 1 to 50, filling name and targets, then decides whether the row is
      // enabled.
      for (int i = iMIN_GROUP_NUM; i <= iMAX_GROUP_NUM; i++)
      {
        key = string.Format("{0:D2}", i);
        try
        {
          // A failing read, such as a missing column or a cell that is not a string, is logged and
          // treated as an empty value. A null cell clears the field through the else branch.
          value = (string)KMInf_Tables["GROUP_NAME"].Rows[0][key];
        }
        catch (Exception ex)
        {
          value = string.Empty;
          LogOutput.Err(ex);
        }
        // The group name is shown without validation. An empty name later disables the row.
        if (value != null)
        {
          this.kmtGroupTarget_List[key].UnitGroupName = value;
        }
        else
        {
          this.kmtGroupTarget_List[key].UnitGroupName = string.Empty;
        }

        try
        {
          value = (string)KMInf_Tables["GROUP_REGULAR"].Rows[0][key];
        }
        catch (Exception ex)
        {
          value = string.Empty;
          LogOutput.Err(ex);
        }
        if (value != null)
        {
          try
          {
            // A stored target that fails FormatCheckerIntegral is treated like a failed read: the
            // field is cleared and the error logged. The throw only routes this case into the
            // catch.
            if (this.FormatCheckerIntegral(value))
            {
              this.kmtGroupTarget_List[key].RegularTarget = value;
            }
            else
            {
              // Raised only to reach the shared catch below, which blanks the field.
              throw new FormatException();
            }
          }
          catch (Exception ex)
          {
            this.kmtGroupTarget_List[key].RegularTarget = string.Empty;
            LogOutput.Err(ex);
          }
        }
        else
        {
          this.kmtGroupTarget_List[key].RegularTarget = string.Empty;
        }

        try
        {
          value = (string)KMInf_Tables["GROUP_MINUTE"].Rows[0][key];
        }
        catch (Exception ex)
        {
          value = string.Empty;
          LogOutput.Err(ex);
        }
        if (value != null)
        {
          try
          {
            if (this.FormatCheckerIntegral(value))
            {
              this.kmtGroupTarget_List[key].MinutesTarget = value;
            }
            else
            {
              throw new FormatException();
            }
          }
          catch (Exception ex)
          {
            this.kmtGroupTarget_List[key].MinutesTarget = string.Empty;
            LogOutput.Err(ex);
          }
        }
        else
        {
          this.kmtGroupTarget_List[key].MinutesTarget = string.Empty;
        }

        try
        {
          value = (string)KMInf_Tables["GROUP_HOUR"].Rows[0][key];
        }
        catch (Exception ex)
        {
          value = string.Empty;
          LogOutput.Err(ex);
        }
        if (value != null)
        {
          try
          {
            if (this.FormatCheckerIntegral(value))
            {
              this.kmtGroupTarget_List[key].HourTarget = value;
            }
            else
            {
              throw new FormatException();
            }
          }
          catch (Exception ex)
          {
            this.kmtGroupTarget_List[key].HourTarget = string.Empty;
            LogOutput.Err(ex);
          }
        }
        else
        {
          this.kmtGroupTarget_List[key].HourTarget = string.Empty;
        }

        try
        {
          value = (string)KMInf_Tables["GROUP_DAY"].Rows[0][key];
        }
        catch (Exception ex)
        {
          value = string.Empty;
          LogOutput.Err(ex);
        }
        if (value != null)
        {
          try
          {
            if (this.FormatCheckerIntegral(value))
            {
              kmtGroupTarget_List[key].DayTarget = value;
            }
            else
            {
              throw new FormatException();
            }
          }
          catch (Exception ex)
          {
            this.kmtGroupTarget_List[key].DayTarget = string.Empty;
            LogOutput.Err(ex);
          }
        }
        else
        {
          this.kmtGroupTarget_List[key].DayTarget = string.Empty;
        }

        // 表示非表示、活性非活性の処理
        if (this.kmtGroupTarget_List[key].UnitGroupName.Equals(string.Empty))
        {
          // グループ名称が存在しない場合
          this.kmtGroupTarget_List[key].Enabled = false;
          this.kmtGroupTarget_List[key].RegularTarget = string.Empty;
          this.kmtGroupTarget_List[key].MinutesTarget = string.Empty;
          this.kmtGroupTarget_List[key].HourTarget = string.Empty;
          this.kmtGroupTarget_List[key].DayTarget = string.Empty;
        }

        // GROUPING lists the units in a group, separated by commas. A range such as "03-05" is
        // represented by its first unit.
        splitStr = KMInf_Tables["GROUPING"].Rows[0][key].ToString().Split(CHAR_COMMA);
        isExistObject = false;
        // Split always returns at least one element. An empty GROUPING gives one empty entry,
        // which is skipped, so the group ends with isExistObject false and is disabled.
        if (splitStr.Length != 0)
        {
          foreach (var unit in splitStr)
          {
            if (unit.Length != 0)
            {
              var assignUnitNo = string.Empty;
              if (unit.IndexOf(cHYPHEN) != -1)
              {
                // Takes the two characters before the hyphen: "03-05" yields "03". Only the first
                // unit of a range is checked against OBJECT.
                assignUnitNo = unit.Substring(iGROUP_FROM, 2);
              }
              else
              {
                assignUnitNo = unit;
              }
              strObject = KMInf_Tables["OBJECT"].Rows[0][assignUnitNo].ToString();
              // A group stays active if any listed unit has OBJECT equal to "1".
              if (strObject.Equals("1"))
              {
                isExistObject = true;
              }
            }
          }
          // With no active unit the whole row is blanked, including its name, and disabled.
          if (!isExistObject)
          {
            this.kmtGroupTarget_List[key].Enabled = false;
            this.kmtGroupTarget_List[key].UnitGroupName = string.Empty;
            this.kmtGroupTarget_List[key].RegularTarget = string.Empty;
            this.kmtGroupTarget_List[key].MinutesTarget = string.Empty;
            this.kmtGroupTarget_List[key].HourTarget = string.Empty;
            this.kmtGroupTarget_List[key].DayTarget = string.Empty;
          }
        }
      }
    }
    #endregion
    #endregion

    #region WriteMomentValues
    /// <summary>
    /// 瞬時電力値の書込み
    /// </summary>
    /// <returns>なし</returns>
    /// <remarks>
    /// </remarks>
    private void WriteMomentValues()
    {
      // Writes the target of every control on every page, edited or not, into the TARGET section
      // keyed by unit number.
      FileController fileCtrl = FileController.GetInstance(1);
      AbstractFileReadWriter iniFile = fileCtrl.GetConfigFileInstance(FileController.ConfigKind.KMInf);

      foreach (var momentVal in this.momentValList)
      {
        foreach (var kmmMomentTarget in momentVal.Value)
        {
          string unitNo = kmmMomentTarget.UnitNo;
          string moment = string.Empty;

          moment = kmmMomentTarget.MomentTarget;
          // The value is written as the control returns it. btnSetFlash_Click has already run
          // CheckInput on the edited controls.
          iniFile.WriteAppoint("TARGET", unitNo, moment);

          // Clears the per-control edit mark, so the next Set validates only controls changed
          // after this write.
          kmmMomentTarget.EditFlg = false;
        }
      }
    }
    #endregion

    #region WriteTotalUnitCircuitValues
    /// <summary>
    /// ユニット/回路積算で使用する目標値ユーザコントロールの値を書込む
    /// </summary>
    /// <returns>なし</returns>
    /// <remarks>
    /// </remarks>
    private void WriteTotalUnitCircuitValues()
    {
      // ファイル出力
      FileController fileCtrl = FileController.GetInstance(1);
      // As for the flash tab, all four targets of every unit control are written, regardless of
      // edit state.
      AbstractFileReadWriter iniFile = fileCtrl.GetConfigFileInstance(FileController.ConfigKind.KMInf);

      foreach (var TargetValues in this.accUnitList)
      {
        foreach (var kmmUnitTarget in TargetValues.Value)
        {
          string unitNo = kmmUnitTarget.UnitNo;
          string regular = string.Empty;
          string min = string.Empty;
          string hour = string.Empty;
          string day = string.Empty;

          regular = kmmUnitTarget.RegularTarget;
          min = kmmUnitTarget.MinutesTarget;
          hour = kmmUnitTarget.HourTarget;
          day = kmmUnitTarget.DayTarget;

          // One INI section per target period, each keyed by the two-digit unit number.
          iniFile.WriteAppoint("UNIT_REGULAR", unitNo, regular);
          iniFile.WriteAppoint("UNIT_MINUTE", unitNo, min);
          iniFile.WriteAppoint("UNIT_HOUR", unitNo, hour);
          iniFile.WriteAppoint("UNIT_DAY", unitNo, day);

          kmmUnitTarget.EditFlg = false;
        }
      }
    }
    #endregion

    #region WriteTotalGroupValues
    /// <summary>
    /// グループ積算用の目標値を書き込む
    /// </summary>
    /// <returns></returns>
    /// <remarks>
    /// </remarks>
    private void WriteTotalGroupValues()
    {
      string key = null;
      // ファイル出力
      FileController fileCtrl = FileController.GetInstance(1);
      IniFileReadWriter iniFile = null;

      // The cast requires the KMInf config reader to be an IniFileReadWriter. Any other reader
      // type throws here, before anything is written.
      iniFile = (IniFileReadWriter)fileCtrl.GetConfigFileInstance(FileController.ConfigKind.KMInf);

      // All 50 groups are written, including disabled rows, whose fields were blanked and so are
      // written as empty strings.
      for (int i = iMIN_GROUP_NUM; i <= iMAX_GROUP_NUM; i++)
      {
        key = string.Format("{0:D2}", i);

        // 設定値をファイルに書き込む
        iniFile.WriteAppoint("GROUP_REGULAR", key, kmtGroupTarget_List[key].RegularTarget);
        iniFile.WriteAppoint("GROUP_MINUTE", key, kmtGroupTarget_List[key].MinutesTarget);
        iniFile.WriteAppoint("GROUP_HOUR", key, kmtGroupTarget_List[key].HourTarget);
        iniFile.WriteAppoint("GROUP_DAY", key, kmtGroupTarget_List[key].DayTarget);
      }

    }
    #endregion

    #region CheckTotalGroupValues
    /// <summary>
    /// グループ積算用の目標値入力ボックスの入力値をチェックする
    /// </summary>
    /// <returns>true: 正常　false：異常</returns>
    /// <remarks>
    /// </remarks>
    private bool CheckTotalGroupValues()
    {
      string key = null;
      // Stops at the first bad field of the lowest-numbered group and reports that group's key, so
      // only one error is shown per Set.
      for (int i = iMIN_GROUP_NUM; i <= iMAX_GROUP_NUM; i++)
      {
        // The key has to come out as the two-digit form used by kmtGroupTarget_List, or the lookup
        // below throws.
        key = string.Format(AppCommon.FORMAT_NUMCHAR2, i);
        // An empty field passes, so leaving a target blank is allowed.
        if (!FormatCheckerIntegral(kmtGroupTarget_List[key].RegularTarget))
        {
          this.DispMsg(GROUP_ERRMSG_ID, key);
          return false;
        }
        if (!FormatCheckerIntegral(kmtGroupTarget_List[key].MinutesTarget))
        {
          this.DispMsg(GROUP_ERRMSG_ID, key);
          return false;
        }
        if (!FormatCheckerIntegral(kmtGroupTarget_List[key].HourTarget))
        {
          this.DispMsg(GROUP_ERRMSG_ID, key);
          return false;
        }
        if (!FormatCheckerIntegral(kmtGroupTarget_List[key].DayTarget))
        {
          this.DispMsg(GROUP_ERRMSG_ID, key);
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// 文字列が目標値用整数として
    /// </summary>
    /// <returns>true: 正常　false：異常</returns>
    /// <remarks>
    /// </remarks>
    private bool FormatCheckerIntegral(string strValue)
    {
      // Empty input is accepted as "no target". A null string would throw here instead.
      if (strValue.Length == 0)
      {
        return true;
      }

      var targetValue = new decimal();
      // Parsing uses the current culture, while the digit-count checks below look for a literal
      // "." as the separator.
      if (decimal.TryParse(strValue, out targetValue))
      {
        // 整数部が7文字以上あるかの確認
        if (strValue.IndexOf(".") < 0)
        {
          // Without a separator, at most INTEGER_PART_MAX digits are allowed: "1234567" passes and
          // "12345678" fails.
          if (strValue.Length > INTEGER_PART_MAX)
          {
            return false;
          }
        }

        // 小数部が2文字以上あるかの確認
        if (strValue.IndexOf(".") >= 0)
        {
          // With a separator, up to seven digits before it and FRACTION_PART_INTEGRAL_MAX (one)
          // after it are allowed: "9999999.9" passes, while "12.34" fails on its two decimals.
          if (((strValue.Substring(0, strValue.IndexOf(".")).Length > INTEGER_PART_MAX))
                  || (strValue.Substring(strValue.IndexOf(".") + 1).Length > FRACTION_PART_INTEGRAL_MAX))
          {
            return false;
          }
        }

        // 定義された範囲内の値があるかの確認
        if ((TARGET_INTEGRAL_MIN <= targetValue) && (targetValue <= TARGET_INTEGRAL_MAX))
        {
          // Last gate after the length checks: a negative value such as "-1" parses and passes the
          // length checks, but fails the lower bound of zero.
          return true;
        }
      }

      // Reached when parsing fails or the value is outside the range from 0.0 to 9999999.9.
      return false;
    }
    #endregion

    #region 換算値名称設定
    #region GetConvNameInformation
    /// <summary>
    /// 換算値名称設定タブ用の内容を取得する
    /// </summary>
    /// <returns>なし</returns>
    /// <remarks>
    /// </remarks>
    private void GetConvNameInformation()
    {
      // Same build-and-page scheme as the other unit tabs, applied to the three conversion-value
      // names per unit.
      var dsList = this.dsSpecKMInf;
      var unitNo = 1; // ユニットNo.
      var top = 0; // 目標値ユーザコントロールの上端座標
      int controlCount = 0; // 生成したユーザコントロールの総数
      int pageCount = 0;    // ページ用カウンタ
      var listNameValues = new List<KMConvValNameSettingUnit>(); // KMUnitCircuitValueNameControl のリストを保持する変数

      // ユニット名称情報数分ループ
      foreach (DataColumn dcUnitInfo in dsList.Tables["UNIT_NAME"].Columns)
      {
        var unitNoFormat = string.Format("{0:D2}", unitNo);
        var kindNo = dsList.Tables["UNIT_KIND"].Rows[0][unitNoFormat].ToString(); // 機種No.

        if (string.IsNullOrEmpty(kindNo))
        {
          // ユニットNo.インクリメント
          ++unitNo;
          // Continue For
          continue;
        }

        var objectKind = dsList.Tables["OBJECT"].Rows[0][unitNoFormat].ToString(); // オブジェクト
        if (objectKind == "0")
        {
          // ユニットNo.インクリメント
          ++unitNo;
          // Continue For
          continue;
        }

        DataTable dtKind = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
        DataView dvKind = new DataView(dtKind);
        dvKind.RowFilter = string.Format("{0} = '{1}'", "No", kindNo);

        var termList = new DataTable();
        var isShow = false;
        if (dvKind.Count != 0)
        {
          var drKind = dvKind;
          if (string.Equals(drKind[0]["Type"].ToString(), "0"))
          {
            // A type "0" model appears here only if the lineup marks it as a pulse-conversion
            // target.
            if (string.Equals(drKind[0]["PulseConvTarget"].ToString(), "1"))
            {
              isShow = true;
            }
          }
          else
          {
            // Other models draw on all effective terminals, not just CT ones. A unit qualifies
            // with any power terminal or any pulse-count terminal.
            termList = AppCommon.GetTerminalList(unitNo, AppCommon.TerminalKind.All, AppCommon.TerminalExtractKind.Effective);
            var viewIsCtPower = new DataView(termList);
            viewIsCtPower.RowFilter = string.Format("{0} = {1} OR {2} = {3}", "ElectricPower", "1", "PulseCount", "1");
            if (viewIsCtPower.Count != 0)
            {
              isShow = true;
            }
          }
        }

        if (isShow)
        {
          // Unlike the target controls, this constructor takes no first-build flag.
          var KmUnitTargetValueControl = new KMConvValNameSettingUnit(unitNoFormat, ref dsList, dvKind[0]["Type"].ToString(), ref termList);
          if (KmUnitTargetValueControl.MeasurePoint != 0)
          {
            KmUnitTargetValueControl.ValueChanged += new EventHandler(this.ConvValNameUnits_Changed);
            KmUnitTargetValueControl.Location = new Point(0, top);

            controlCount += KmUnitTargetValueControl.MeasurePoint;
            int page = (controlCount - 1) / 100;
            if (pageCount != page)
            {
              this.convValNameList.Add(pageCount, listNameValues);
              pageCount = page;
              listNameValues = new List<KMConvValNameSettingUnit>();
              top = 0;
              KmUnitTargetValueControl.Location = new Point(0, top);
            }
            // KMUnitCircuitValueNameControl のリストを追加
            listNameValues.Add(KmUnitTargetValueControl);
            top = top + KmUnitTargetValueControl.Size.Height - 1;
          }
        }
        // ユニットNo.インクリメント
        ++unitNo;
      }

      if (listNameValues.Count != 0)
      {
        this.convValNameList.Add(pageCount, listNameValues);
      }

      if (this.convValNameList.Count != 0)
      {
        this.cmbConvPage.SelectedIndexChanged -= new System.EventHandler(this.cmbPage_Changed);
        this.cmbConvPage.SelectedIndex = -1;
        this.cmbConvPage.Items.Clear();

        foreach (var v in this.convValNameList)
        {
          KMListItem item = new KMListItem();
          item.Text = string.Format(this.pageComboFormat, (v.Key + 1).ToString(), string.Empty);
          item.Value = string.Empty;
          this.cmbConvPage.Items.Add(item);
        }
        this.cmbConvPage.SelectedIndexChanged += new System.EventHandler(this.cmbPage_Changed);
        this.cmbConvPage.SelectedIndex = convValNamePageIndex;
        this.pnlConvValSetting.AutoScrollPosition = this.convValScrollPos;
        // 明細ページ用コンボの可視情報
        if (this.convValNameList.Count == 1)
        {
          this.cmbConvPage.Visible = false;
        }
        else
        {
          this.cmbConvPage.Visible = true;
        }
        this.btnSetConvName.Enabled = true; // 設定ボタン使用可
      }
      else
      {
        this.cmbConvPage.Visible = false;
        this.btnSetConvName.Enabled = false; // 設定ボタン使用不可
      }
    }
    #endregion

    #region WriteConvValName
    /// <summary>
    /// 換算値名称設定で使用するコントロールの入力値を書込む
    /// </summary>
    /// <returns>なし</returns>
    /// <remarks>
    /// </remarks>
    private void WriteConvValName()
    {
      // ファイル出力
      FileController fileCtrl = FileController.GetInstance(1);
      // Same INI target as the other write methods: the KMInf config file.
      AbstractFileReadWriter iniFile = fileCtrl.GetConfigFileInstance(FileController.ConfigKind.KMInf);

      try
      {
        // Compares against the saved settings, not the working copy, so a name counts as changed
        // only relative to what was last written.
        var dsList = Program.SettingData.KMInf;
        bool blWriteFile = false;

        foreach (var val in this.convValNameList)
        {
          foreach (var convValNameUnit in val.Value)
          {
            string unitNo = convValNameUnit.UnitNo;
            blWriteFile = false;
            string convVal1Name = string.Empty;
            string convVal2Name = string.Empty;
            string convValTotalName = string.Empty;

            convVal1Name = convValNameUnit.ConvVal1Name;
            convVal2Name = convValNameUnit.ConvVal2Name;
            convValTotalName = convValNameUnit.ConvValTotalName;

            // Any difference in one of the three names marks the unit. The names themselves are
            // always rewritten.
            if (!string.Equals(convVal1Name, dsList.Tables["CONVVAL1_NAME"].Rows[0][unitNo].ToString()))
            {
              blWriteFile = true;
            }
            if (!string.Equals(convVal2Name, dsList.Tables["CONVVAL2_NAME"].Rows[0][unitNo].ToString()))
            {
              blWriteFile = true;
            }
            if (!string.Equals(convValTotalName, dsList.Tables["CONVVAL_TOTAL_NAME"].Rows[0][unitNo].ToString()))
            {
              blWriteFile = true;
            }

            // Written for every unit on every page, whether or not the control was edited.
            iniFile.WriteAppoint("CONVVAL1_NAME", unitNo, convVal1Name);
            iniFile.WriteAppoint("CONVVAL2_NAME", unitNo, convVal2Name);
            iniFile.WriteAppoint("CONVVAL_TOTAL_NAME", unitNo, convValTotalName);
            if (blWriteFile)
            {
              // For units whose names changed, this flag is also written with the value "1". The
              // tab's explanation text warns that a change of units splits the regular measurement
              // file.
              iniFile.WriteAppoint("REG_FILE_RECREATE_NEED", unitNo, "1");
            }

            convValNameUnit.EditFlg = false;
          }
        }
      }
      catch
      {
        // Rethrows unchanged, so a write failure reaches btnSetConvName_Click's ExceptionHandling
        // with its original stack.
        throw;
      }
    }
    #endregion
    #endregion

    #region ReleaseObject
    /// <summary>
    /// ガベージコレクション促進処理
    /// </summary>
    private void ReleaseObject()
    {
      // Runs after the selection has changed, so each block frees the controls of a tab that is
      // not the one now shown. The group tab is never released.
      if (tctrlTargetSetting.SelectedIndex != (int)CurrentTabIndex.ActivePower)
      {
        // 瞬時
        foreach (var momentVal in momentValList)
        {
          foreach (var m in momentVal.Value)
          {
            m.ValueChanged -= new EventHandler(this.kmmMomentTarget_ValueChanged);
            m.Dispose();
          }
        }
        // A fresh dictionary replaces the released one, so later loops over it see no pages rather
        // than disposed controls.
        this.momentValList = null;
        this.momentValList = new Dictionary<int, List<KMMomentTargetValue>>();

        // Size and location are captured before disposal so the replacement panel takes the same
        // place on the tab page.
        Size pnlFlashSize = this.pnlFlash.Size;
        var pnlFlashSize2 = new Point(pnlFlashSize.Width, this.pnlFlash.Size.Height);
        Point pnlFlashLoc = this.pnlFlash.Location;
        var pnlFlashLoc2 = new Point(pnlFlashLoc.X, this.pnlFlash.Location.Y);

        // The whole panel is replaced rather than just cleared. The replacement has its four
        // anchors, size, location and AutoScroll set again here.
        this.tpgFlash.Controls.Remove(this.pnlFlash);
        this.pnlFlash.Dispose();
        this.pnlFlash = null;
        this.pnlFlash = new Panel();
        this.pnlFlash.Size = new Size(pnlFlashSize2);
        this.pnlFlash.Location = pnlFlashLoc2;
        // The replacement is anchored on all four sides and gets no explicit BackColor.
        this.pnlFlash.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.pnlFlash.AutoScroll = true;
        this.tpgFlash.Controls.Add(this.pnlFlash);
        // Clearing the built flag makes SelectedIndexChanged rebuild this tab from the working
        // copy the next time it is chosen.
        this.blnFlash = false;

        // A forced collection after releasing each tab's controls. Up to three collections run per
        // tab switch.
        System.GC.Collect();
      }
      // Same release as for the flash tab, applied to the unit accumulated-value controls and
      // panel.
      if (tctrlTargetSetting.SelectedIndex != (int)CurrentTabIndex.Integral_Unit)
      {
        // 積算(ユニット)
        foreach (var accUnit in accUnitList)
        {
          foreach (var m in accUnit.Value)
          {
            m.ValueChanged -= new EventHandler(this.kmtUnitTarget_ValueChanged);
            m.Dispose();
          }
        }
        this.accUnitList = null;
        this.accUnitList = new Dictionary<int, List<KMUnitCircuitTotalTargetValue>>();

        Size pnlAccUnitSize = this.pnlAccUnit.Size;
        var pnlAccUnitSize2 = new Point(pnlAccUnitSize.Width, this.pnlAccUnit.Size.Height);
        Point pnlAccUnitLoc = this.pnlAccUnit.Location;
        var pnlAccUnitLoc2 = new Point(pnlAccUnitLoc.X, this.pnlAccUnit.Location.Y);

        this.tpgAccUnit.Controls.Remove(this.pnlAccUnit);
        this.pnlAccUnit.Dispose();
        this.pnlAccUnit = null;
        this.pnlAccUnit = new Panel();
        this.pnlAccUnit.Size = new Size(pnlAccUnitSize2);
        this.pnlAccUnit.Location = pnlAccUnitLoc2;
        this.pnlAccUnit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.pnlAccUnit.AutoScroll = true;
        this.tpgAccUnit.Controls.Add(this.pnlAccUnit);
        this.blnAccUnit = false;

        System.GC.Collect();
      }

      // Same release, applied to the conversion-name controls and panel.
      if (tctrlTargetSetting.SelectedIndex != (int)CurrentTabIndex.ConvValName)
      {
        // 換算値名称設定
        foreach (var valNameVal in convValNameList)
        {
          foreach (var c in valNameVal.Value)
          {
            c.ValueChanged -= new EventHandler(this.ConvValNameUnits_Changed);
            c.Dispose();
          }
        }
        this.convValNameList = null;
        this.convValNameList = new Dictionary<int, List<KMConvValNameSettingUnit>>();

        Size pnlConvValSettingSize = this.pnlConvValSetting.Size;
        var pnlConvValSettingSize2 = new Point(pnlConvValSettingSize.Width, this.pnlConvValSetting.Size.Height);
        Point pnlConvValSettingLoc = this.pnlConvValSetting.Location;
        var pnlConvValSettingLoc2 = new Point(pnlConvValSettingLoc.X, this.pnlConvValSetting.Location.Y);

        this.tpgConvVal.Controls.Remove(this.pnlConvValSetting);
        this.pnlConvValSetting.Dispose();
        this.pnlConvValSetting = null;
        this.pnlConvValSetting = new Panel();
        this.pnlConvValSetting.Size = new Size(pnlConvValSettingSize2);
        this.pnlConvValSetting.Location = pnlConvValSettingLoc2;
        this.pnlConvValSetting.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.pnlConvValSetting.AutoScroll = true;
        this.tpgConvVal.Controls.Add(this.pnlConvValSetting);
        this.blnConvValNameSetting = false;

        System.GC.Collect();
      }
    }
    #endregion

    #region マウスホィールイベント
    /// <summary>
    /// マウスホイール処理
    /// </summary>
    /// <remarks>
    /// </remarks>
    public override void Form_MouseWheel(object sender, MouseEventArgs e)
    {
      // Deltas smaller than one wheel notch (120) are ignored entirely, including the base
      // handler.
      if (Math.Abs(e.Delta) < 120)
      {
        return;
      }
      Panel pnlTgt = null;

      // Selects the scroll panel of the tab on screen. The switch covers all four tab indexes.
      switch (tctrlTargetSetting.SelectedIndex)
      {
        case (int)CurrentTabIndex.ActivePower:
          pnlTgt = this.pnlFlash;
          break;
        case (int)CurrentTabIndex.Integral_Unit:
          pnlTgt = this.pnlAccUnit;
          break;
        case (int)CurrentTabIndex.Integral_Group:
          pnlTgt = this.pnlAccGroup;
          break;
        case (int)CurrentTabIndex.ConvValName:
          pnlTgt = this.pnlConvValSetting;
          break;
      }

      if (pnlTgt != null)
      {
        // AppCommon.CalcScrollOffset turns the wheel delta into the new vertical offset, and the
        // horizontal position is reset to zero.
        int offset = AppCommon.CalcScrollOffset(pnlTgt, e.Delta, -1);
        ScrollableControl scrollTgt = pnlTgt;
        scrollTgt.AutoScrollPosition = new Point(0, offset);
      }

      // The base handler runs after the panel has scrolled.
      base.Form_MouseWheel(sender, e);
    }
    #endregion

    #endregion //ユーザ定義メソッド

    #region イベント

    #region TargetSetting_Load 定期計測ファイル記録下限値設定ページロード時処理
    /// <summary>
    /// 定期計測ファイル記録下限値設定ページロード時処理
    /// </summary>
    /// <remarks>
    /// </remarks>
    private void TargetSettingForm_Load(object sender, EventArgs e)
    {
      try
      {
        // The empty SizeChanged handler is called here and again after each tab switch.
        TargetSettingForm_SizeChanged(sender, e);
        // Setting SelectedIndex to another tab raises SelectedIndexChanged, which builds that tab.
        // Index 0 is already selected and raises no event, so the flash tab is built directly.
        if (iSelectTab != (int)CurrentTabIndex.ActivePower)
        {
          this.tctrlTargetSetting.SelectedIndex = iSelectTab;
        }
        else
        {
          // Builds first, then marks the tab as built, so ValueChanged events raised during
          // construction do not set EditFlg.
          this.GetMomentValues();                   // 瞬時電力値の取得
          this.tabChgMomentValue = true;             // 瞬時電力値編集可
          this.blnFlash = true;
        }
      }
      catch (Exception ex)
      {
        this.ExceptionHandling(ex);
      }
    }
    #endregion

    #region btnSet_Click 瞬時電力値の設定
    /// <summary>
    /// 瞬時電力値の設定
    /// </summary>
    /// <remarks>
    /// </remarks>
    private void btnSetFlash_Click(object sender, EventArgs e)
    {
      // エラーが起きた
      var momentValErr = new List<int>();

      // Validation runs only on controls whose EditFlg is set. CheckInput returning true means the
      // control has an error.
      try
      {
        this.Cursor = Cursors.WaitCursor;

        var pageInndex = 0;
        var errTypeInit = string.Empty;
        string[] errorMsgInit = null;
        Control focusControlInit = null;

        // ユーザコントロールの入力チェック処理
        foreach (var momentVal in this.momentValList)
        {
          var pageMomentVal = momentVal.Key;

          foreach (var kmmMomentTarget in momentVal.Value)
          {
            // Untouched controls are skipped, so stored values that were never edited are not
            // checked again.
            if (kmmMomentTarget.EditFlg)
            {
              string[] errMsg = new string[] { };
              // errMsg is filled by the control and later passed as the arguments of the error
              // message.
              if (kmmMomentTarget.CheckInput(ref errMsg))
              {
                // Only the first error found, in page and control order, supplies the message,
                // model type and focus target. Later errors only mark their pages.
                if (errTypeInit.Length == 0)
                {
                  pageInndex = pageMomentVal;
                  errTypeInit = kmmMomentTarget.Type;
                  errorMsgInit = errMsg;
                  focusControlInit = kmmMomentTarget.FocusControl;
                }

                // Each page with an error is listed once. The finally block uses this list to flag
                // those pages in the combo.
                if (!(momentValErr.Contains(pageMomentVal)))
                {
                  momentValErr.Add(pageMomentVal);
                }
              }
            }
          }
        }

        // A Set succeeds only if no edited control on any page failed.
        if (momentValErr.Count == 0)
        {
          this.lblMomentInputErr.Visible = false;
          // ファイル出力
          if (this.DispMsg(START_CONFIGURATION_MSG_ID) != DialogResult.Yes)
          {
            return;
          }
          // Writes the INI file only after the user confirms. Declining returns with nothing
          // written, while the finally block still runs.
          this.WriteMomentValues();
          this.EditFlg = false;           // 編集状態を更新ボタンクリック時の状態に設定
          // Holding the built flag false while the message and reload run makes
          // kmmMomentTarget_ValueChanged ignore any change events raised meanwhile, so EditFlg
          // stays cleared.
          this.blnFlash = false;
          this.DispMsg(END_CONFIGURATION_MSG_ID);
          // The working copy is retaken from Program.SettingData.KMInf after
          // AppInit.AppSettingLoad, so later rebuilds of the paged tabs start from it.
          AppInit.AppSettingLoad();
          // Replaces the whole working copy, which also drops unsaved edits that
          // SaveSpecValueOneTime had kept for other paged tabs.
          dsSpecKMInf = Program.SettingData.KMInf.Copy();
          this.blnFlash = true;
        }
        else
        {
          // A model type of "0" selects the first message ID. Any other type selects the second.
          if (errTypeInit == "0")
          {
            this.DispMsg(MOMENTTARGET_INPUTERR_STAND_ALONE_MSG, errorMsgInit);
          }
          else
          {
            this.DispMsg(MOMENTTARGET_INPUTERR_MASTER_MSG, errorMsgInit);
          }
          // Switching the combo to the error page makes cmbPage_Changed load it, so the focus
          // target is on screen before Focus is called.
          cmbMomentPage.SelectedIndex = pageInndex;
          focusControlInit.Focus();
          // The label is only useful when several pages exist, because then the page combo also
          // shows which pages are flagged.
          if (this.cmbMomentPage.Visible)
          {
            lblMomentInputErr.Visible = true;
          }
        }
      }
      catch (Exception ex)
      {
        this.ExceptionHandling(ex);
      }
      finally
      {
        // Runs on success, failure, cancel and exception. Pages not in the error list get an empty
        // Value, so a clean Set clears earlier red markers.
        for (int i = 0; i < cmbMomentPage.Items.Count; i++)
        {
          var val = string.Empty;
          if (momentValErr.Contains(i))
          {
            val = PAGE_ERR_VALUE;
          }
          else
          {
            val = string.Empty;
          }
          ((KMListItem)cmbMomentPage.Items[i]).Value = val;
        }
        // Forces the owner-drawn combo to repaint with the updated marks.
        cmbMomentPage.Refresh();
        this.Cursor = Cursors.Default;
      }
    }
    #endregion

    #region btnSetAccUnit_Click ユニット回路積算値の設定
    /// <summary>
    /// ユニット回路積算値の設定
    /// </summary>
    /// <remarks>
    /// </remarks>
    private void btnSetAccUnit_Click(object sender, EventArgs e)
    {
      // エラーが起きた
      var accValErr = new List<int>();

      // Same validate, confirm, write, reload sequence as btnSetFlash_Click, applied to the unit
      // accumulated targets.
      try
      {
        this.Cursor = Cursors.WaitCursor;

        var pageInndex = 0;
        var errTypeInit = string.Empty;
        string[] errorMsgInit = null;
        Control focusControlInit = null;

        // ユーザコントロールの入力チェック処理
        foreach (var val in this.accUnitList)
        {
          var pageAccVal = val.Key;

          foreach (var kmtTargetVal in val.Value)
          {
            if (kmtTargetVal.EditFlg)
            {
              string[] errMsg = new string[] { };
              if (kmtTargetVal.CheckInput(ref errMsg))
              {
                if (errTypeInit.Length == 0)
                {
                  pageInndex = pageAccVal;
                  errTypeInit = kmtTargetVal.Type;
                  errorMsgInit = errMsg;
                  focusControlInit = kmtTargetVal.FocusControl;
                }

                if (!(accValErr.Contains(pageAccVal)))
                {
                  accValErr.Add(pageAccVal);
                }
              }
            }
          }
        }

        if (accValErr.Count == 0)
        {
          this.lblAccUnitInputErr.Visible = false;
          if (this.DispMsg(START_CONFIGURATION_MSG_ID) != DialogResult.Yes)
          {
            return;
          }

          this.WriteTotalUnitCircuitValues();
          this.EditFlg = false;           // 編集状態を更新ボタンクリック時の状態に設定
          this.blnAccUnit = false;

          this.DispMsg(END_CONFIGURATION_MSG_ID);
          AppInit.AppSettingLoad();
          dsSpecKMInf = Program.SettingData.KMInf.Copy();
          this.blnAccUnit = true;
        }
        else
        {
          if (errTypeInit == "0")
          {
            this.DispMsg(UNITCIRCUITTOTALTARGET_INPUTERR_STAND_ALONE_MSG, errorMsgInit);
          }
          else
          {
            this.DispMsg(UNITCIRCUITTOTALTARGET_INPUTERR_MASTER_MSG, errorMsgInit);
          }
          // Moves to the page of the first error so its control can take focus.
          cmbAccUnitPage.SelectedIndex = pageInndex;
          focusControlInit.Focus();
          if (this.cmbAccUnitPage.Visible)
          {
            lblAccUnitInputErr.Visible = true;
          }
        }
      }
      catch (Exception ex)
      {
        this.ExceptionHandling(ex);
      }
      finally
      {
        // エラーが起きたフラグをユーザコントロールにそれぞれ設定する
        for (int i = 0; i < cmbAccUnitPage.Items.Count; i++)
        {
          var val = string.Empty;
          if (accValErr.Contains(i))
          {
            val = PAGE_ERR_VALUE;
          }
          else
          {
            val = string.Empty;
          }
          ((KMListItem)cmbAccUnitPage.Items[i]).Value = val;
        }
        cmbAccUnitPage.Refresh();
        this.Cursor = Cursors.Default;
      }
    }
    #endregion

    #region btnSetAccgroup_Click グループ積算値の設定
    /// <summary>
    /// グループ積算値の設定
    /// </summary>
    /// <remarks>
    /// </remarks>
    private void btnSetAccGroup_Click(object sender, EventArgs e)
    {
      // The group tab has no per-control validation or paging. CheckTotalGroupValues shows its own
      // message and stops on the first bad field.
      try
      {
        this.Cursor = Cursors.WaitCursor;

        // 設定値のフォーマットチェック
        if (!this.CheckTotalGroupValues())
        {
          return;
        }

        // A declined confirmation leaves the file untouched and EditFlg still set.
        if (this.DispMsg(START_CONFIGURATION_MSG_ID) != DialogResult.Yes)
        {
          return;
        }
        this.WriteTotalGroupValues();
        this.EditFlg = false;           // 編集状態を更新ボタンクリック時の状態に設定
        this.blnAccGroup = false;

        this.DispMsg(END_CONFIGURATION_MSG_ID);
        AppInit.AppSettingLoad();
        dsSpecKMInf = Program.SettingData.KMInf.Copy();
        this.blnAccGroup = true;
      }
      catch (Exception ex)
      {
        this.ExceptionHandling(ex);
      }
      finally
      {
        this.Cursor = Cursors.Default;
      }
    }
    #endregion

    #region tctrlTargetSetting_Selecting タブを切り替えるときの処理
    /// <summary>
    ///  タブを切り替えるときの処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tctrlTargetSetting_Selecting(object sender, TabControlCancelEventArgs e)
    {
      try
      {
        var msgId = string.Empty;
        // iSelectTab still holds the tab being left, so the message ID asks about discarding edits
        // on that tab.
        switch (iSelectTab)
        {
          case (int)CurrentTabIndex.ActivePower: // 瞬時電力値
            msgId = "MQD10002";
            break;

          case (int)CurrentTabIndex.Integral_Unit: // 積算値（ユニット/回路）
            msgId = "MQD20002";
            break;

          case (int)CurrentTabIndex.Integral_Group: // 積算値（グループ）
            msgId = "MQD30002";
            break;

          case (int)CurrentTabIndex.ConvValName: // 換算値名称設定
            msgId = "MQZ00003";
            break;

          default:
            msgId = "MQD10002";
            break;
        }

        // EditFlg is form-wide, raised by any tab's ValueChanged handler and cleared after a
        // successful Set or an accepted discard.
        if (this.EditFlg)
        {
          if (this.DispMsg(msgId) == DialogResult.Yes)
          {
            this.EditFlg = false;
          }
          else
          {
            // Cancelling keeps the current tab, so no save, release or rebuild happens.
            e.Cancel = true;
            return;
          }
        }

        // Copies the leaving tab's control values into the working copy before
        // SelectedIndexChanged releases those controls. Runs even when the user chose to discard
        // edits.
        SaveSpecValueOneTime();


        ScrollableControl tgtPnl = null;
        switch (iSelectTab)
        {
          case (int)CurrentTabIndex.ActivePower: // 瞬時電力値
            this.momentValPageIndex = cmbMomentPage.SelectedIndex;
            tgtPnl = this.pnlFlash;
            // AutoScrollPosition reads back negative coordinates while its setter expects positive
            // ones, so the stored values are made absolute for the later restore.
            this.momentValScrollPos = new Point(Math.Abs(tgtPnl.AutoScrollPosition.X), Math.Abs(tgtPnl.AutoScrollPosition.Y));
            break;

          case (int)CurrentTabIndex.Integral_Unit: // 積算値（ユニット/回路）
            // An empty unit tab leaves SelectedIndex at -1, which is stored as page 0.
            if (this.cmbAccUnitPage.SelectedIndex == -1)
            {
              this.accUnitPageIndex = 0;
            }
            else
            {
              this.accUnitPageIndex = cmbAccUnitPage.SelectedIndex;
            }
            tgtPnl = this.pnlAccUnit;
            this.accUnitScrollPos = new Point(Math.Abs(tgtPnl.AutoScrollPosition.X), Math.Abs(tgtPnl.AutoScrollPosition.Y));
            break;

          case (int)CurrentTabIndex.ConvValName: // 換算値名称設定
            this.convValNamePageIndex = cmbConvPage.SelectedIndex;
            tgtPnl = this.pnlConvValSetting;
            this.convValScrollPos = new Point(Math.Abs(tgtPnl.AutoScrollPosition.X), Math.Abs(tgtPnl.AutoScrollPosition.Y));
            break;
        }
      }
      catch (Exception ex)
      {
        this.ExceptionHandling(ex);
      }
    }
    #endregion

    #region tpgTargetSetting_SelectedIndexChanged タブ切り替え時の処理
    /// <summary>
    /// タブ切り替え時の処理
    /// </summary>
    /// <remarks>
    /// </remarks>
    private void tctrlTargetSetting_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        // Frees the controls of every unit-based tab other than the one now selected, before the
        // selected one is built if needed.
        ReleaseObject(); // ガベージコレクション

        int sampleControlIndex = 0;

        switch (tctrlTargetSetting.SelectedIndex)
        {
          case (int)CurrentTabIndex.ActivePower: // 瞬時電力値
            // Rebuilds only if the built flag is clear. ReleaseObject clears the flags of tabs
            // left earlier, so returning to a tab builds it again from the working copy.
            if (!this.blnFlash)
            {
              this.GetMomentValues();                           // 瞬時電力値の取得
              this.iSelectTab = (int)CurrentTabIndex.ActivePower;
              this.blnFlash = true;
            }
            // Set after the first build, so later constructions of flash controls receive true.
            tabChgMomentValue = true;
            sampleControlIndex = this.lblTargetFlash.TabIndex;
            ++sampleControlIndex;
            // Places the panel right after the header label in tab order.
            this.pnlFlash.TabIndex = sampleControlIndex;
            break;

          case (int)CurrentTabIndex.Integral_Unit: // 積算値（ユニット/回路）
            if (!this.blnAccUnit)
            {
              this.GetTotalUnitCircuitValues();             // ユニット回路積算値の取得
              // 選択値を記録
              this.iSelectTab = (int)CurrentTabIndex.Integral_Unit;
              this.blnAccUnit = true;
            }
            tabChgAccUnit = true;
            sampleControlIndex = this.lblDayAccUnit.TabIndex;
            ++sampleControlIndex;
            this.pnlAccUnit.TabIndex = sampleControlIndex;
            break;

          case (int)CurrentTabIndex.Integral_Group: // 積算値（グループ）
            // The group controls persist, so after the first visit their values are not re-read
            // from the settings when the tab is shown again.
            if (!this.blnAccGroup)
            {
              this.GetTotalGroupValues();                 // グループ積算値の取得
              // 選択値を記録
              this.iSelectTab = (int)CurrentTabIndex.Integral_Group;
              this.blnAccGroup = true;
            }
            break;

          case (int)CurrentTabIndex.ConvValName: //換算値名称
            if (!this.blnConvValNameSetting)
            {
              this.iSelectTab = (int)CurrentTabIndex.ConvValName;
              this.GetConvNameInformation();             // 換算値名称
              this.blnConvValNameSetting = true;
            }
            sampleControlIndex = this.lblConvValNameTitle.TabIndex;
            ++sampleControlIndex;
            this.pnlConvValSetting.TabIndex = sampleControlIndex;
            break;
        }

        // Currently a no-op, since TargetSettingForm_SizeChanged has an empty body.
        TargetSettingForm_SizeChanged(sender, e);
      }
      catch (Exception ex)
      {
        this.ExceptionHandling(ex);
      }
    }
    #endregion

    /// <summary>
    /// Called from the load and tab-change handlers, but does nothing.
    /// </summary>
    private void TargetSettingForm_SizeChanged(object sender, EventArgs e)
    {
    }

    #region kmmMonentTarget_ValueChanged
    /// <summary>
    /// ユーザコントロールの値の編集を監視して編集フラグに編集状態を設定
    /// </summary>
    /// <remarks>
    /// </remarks>
    private void kmmMomentTarget_ValueChanged(object sender, EventArgs e)
    {
      // Edits raise EditFlg only while blnFlash is set. Events raised during construction or
      // during the post-Set reload are ignored.
      try
      {
        // 編集状態に設定
        if (this.blnFlash)
        {
          this.EditFlg = true;
        }
      }
      catch (Exception ex)
      {
        this.ExceptionHandling(ex);
      }
    }
    #endregion

    #region kmtUnitTarget_ValueChanged
    /// <summary>
    /// ユーザコントロールの値の編集を監視して編集フラグに編集状態を設定
    /// </summary>
    /// <remarks>
    /// </remarks>
    private void kmtUnitTarget_ValueChanged(object sender, EventArgs e)
    {
      // Same guard for the unit accumulated tab, using blnAccUnit.
      try
      {
        // 編集状態に設定
        if (this.blnAccUnit)
        {
          this.EditFlg = true;
        }
      }
      catch (Exception ex)
      {
        this.ExceptionHandling(ex);
      }
    }
    #endregion

    #region kmtGroupTarget_ValueChanged
    /// <summary>
    /// ユーザコントロールの値の編集を監視して編集フラグに編集状態を設定
    /// </summary>
    /// <remarks>
    /// </remarks>
    private void kmtGroupTarget_ValueChanged(object sender, EventArgs e)
    {
      // Same guard for the group tab, using blnAccGroup, which is set after GetTotalGroupValues
      // fills the controls.
      try
      {
        // 編集状態に設定
        if (this.blnAccGroup)
        {
          this.EditFlg = true;
        }
      }
      catch (Exception ex)
      {
        this.ExceptionHandling(ex);
      }
    }
    #endregion

    #region 換算値名称設定
    #region btnSetConvName_Click
    /// <summary>
    /// 換算値名称設定の設定
    /// </summary>
    /// <remarks>
    /// </remarks>
    private void btnSetConvName_Click(object sender, EventArgs e)
    {
      // エラーが起きた
      var convValErr = new List<int>();
      // Same validation scheme as the other paged tabs, but a successful Set may also stop
      // measurement and afterwards reloads units and communication parameters.
      try
      {
        this.Cursor = Cursors.WaitCursor;

        var pageInndex = 0;
        var errTypeInit = string.Empty;
        string[] errorMsgInit = null;
        Control focusControlInit = null;

        // ユーザコントロールの入力チェック処理
        foreach (var val in this.convValNameList)
        {
          var pageConvVal = val.Key;

          foreach (var convValNameUnit in val.Value)
          {
            if (convValNameUnit.EditFlg)
            {
              string[] errMsg = new string[] { };
              if (convValNameUnit.CheckInput(ref errMsg))
              {
                if (errTypeInit.Length == 0)
                {
                  pageInndex = pageConvVal;
                  errTypeInit = convValNameUnit.Type;
                  errorMsgInit = errMsg;
                  focusControlInit = convValNameUnit.FocusControl;
                }

                if (!(convValErr.Contains(pageConvVal)))
                {
                  convValErr.Add(pageConvVal);
                }
              }
            }
          }
        }

        if (convValErr.Count == 0)
        {
          this.lblConvNameInputErr.Visible = false;

          ((MainForm)this.MdiParent).SettingFlg = true;
          // The tab control is disabled and SettingFlg raised on the MDI parent for the rest of
          // the operation. The finally block restores both, even after a cancel or error.
          this.tctrlTargetSetting.Enabled = false;

          // If measurement, summary or interrupt processing is running, the user must agree to
          // stop measurement before the names are written.
          if (Program.CommManager.MeasureState != CommunicationConfig.ProcessState.UnProcessing
              || Program.CommManager.SummaryState != CommunicationConfig.ProcessState.UnProcessing
              || Program.CommManager.InterruptState != CommunicationConfig.ProcessState.UnProcessing)
          {
            // Declining here writes nothing. MeasureWaitStop on the parent form runs only after a
            // Yes.
            if (this.DispMsg(CONVVAL_MEASURE_STOP_INF_MSG_ID) == DialogResult.No)
            {
              return;
            }
            ((MainForm)this.ParentForm).MeasureWaitStop();
          }
          else
          {
            if (this.DispMsg(START_CONFIGURATION_MSG_ID) == DialogResult.No)
            {
              return;
            }
          }

          // ファイル出力
          this.WriteConvValName();
          // Same sequence as the other Set buttons: the edit state is cleared and the built flag
          // held false while the message and reloads run.
          this.EditFlg = false;           // 編集状態を更新ボタンクリック時の状態に設定
          this.blnConvValNameSetting = false;
          this.DispMsg(END_CONFIGURATION_MSG_ID);
          AppInit.AppSettingLoad();
          // Besides the settings, units are reloaded and the communication parameters are reset,
          // since the conversion names are part of what units and communication use.
          AppInit.KMUnitLoad();
          dsSpecKMInf = Program.SettingData.KMInf.Copy();
          // Called after the working copy is refreshed, so the communication manager works from
          // the reloaded settings.
          Program.CommManager.SetCommParam();
          this.blnConvValNameSetting = true;
        }
        else
        {
          if (errTypeInit == "0")
          {
            this.DispMsg(CONVVALNAME_INPUTERR_STAND_ALONE_MSG, errorMsgInit);
          }
          else
          {
            this.DispMsg(CONVVALNAME_INPUTERR_MASTER_MSG, errorMsgInit);
          }
          cmbConvPage.SelectedIndex = pageInndex;
          focusControlInit.Focus();
          if (this.cmbConvPage.Visible)
          {
            lblConvNameInputErr.Visible = true;
          }
        }
      }
      catch (Exception ex)
      {
        this.ExceptionHandling(ex);
      }
      finally
      {
        // エラーが起きたフラグをユーザコントロールにそれぞれ設定する
        for (int i = 0; i < cmbConvPage.Items.Count; i++)
        {
          var val = string.Empty;
          if (convValErr.Contains(i))
          {
            val = PAGE_ERR_VALUE;
          }
          else
          {
            val = string.Empty;
          }
          ((KMListItem)cmbConvPage.Items[i]).Value = val;
        }
        cmbConvPage.Refresh();
        this.Cursor = Cursors.Default;

        // Re-enables the tabs and clears SettingFlg regardless of how the Set ended.
        this.tctrlTargetSetting.Enabled = true;
        ((MainForm)this.MdiParent).SettingFlg = false;
      }
    }

    #endregion

    /// <summary>
    /// ユーザコントロールの値の編集を監視して編集フラグに編集状態を設定
    /// </summary>
    /// <remarks>
    /// </remarks>
    private void ConvValNameUnits_Changed(object sender, EventArgs e)
    {
      // Same edit guard for the conversion-name tab, using blnConvValNameSetting.
      try
      {
        // 編集状態に設定
        if (this.blnConvValNameSetting == true)
        {
          this.EditFlg = true;
        }
      }
      catch (Exception ex)
      {
        this.ExceptionHandling(ex);
      }
    }

    #endregion

    #region ページコンボ用イベント群

    #region cmbPage_Changed
    /// <summary>
    /// 積算・瞬時電力画面のコンボボックスが切り替わった時の処理
    /// </summary>
    /// <remarks>
    /// </remarks>
    void cmbPage_Changed(object sender, EventArgs e)
    {
      // Shared by all three page combos. It acts on the tab that is selected, not on the sender.
      int showPageIndex = 0;

      ScrollableControl tgtPnl = null;

      switch (tctrlTargetSetting.SelectedIndex)
      {
        case (int)CurrentTabIndex.ActivePower: // 瞬時電力値
          tgtPnl = this.pnlFlash;
          // Scrolls to the top before swapping pages, so a new page does not open at the old
          // page's offset.
          tgtPnl.AutoScrollPosition = new Point(0, 0);

          this.pnlFlash.SuspendLayout();
          // Clear removes the previous page's controls without disposing them. They stay alive in
          // the dictionary, keeping their edits, until ReleaseObject disposes them.
          this.pnlFlash.Controls.Clear();
          showPageIndex = cmbMomentPage.SelectedIndex;
          this.pnlFlash.Controls.AddRange(momentValList[showPageIndex].ToArray());
          this.pnlFlash.ResumeLayout();
          break;

        case (int)CurrentTabIndex.Integral_Unit: // 積算値（ユニット/回路）
          tgtPnl = this.pnlAccUnit;
          tgtPnl.AutoScrollPosition = new Point(0, 0);

          this.pnlAccUnit.SuspendLayout();
          this.pnlAccUnit.Controls.Clear();
          showPageIndex = cmbAccUnitPage.SelectedIndex;
          this.pnlAccUnit.Controls.AddRange(accUnitList[showPageIndex].ToArray());
          this.pnlAccUnit.ResumeLayout();
          break;

        case (int)CurrentTabIndex.ConvValName: //換算値名称
          tgtPnl = this.pnlConvValSetting;
          tgtPnl.AutoScrollPosition = new Point(0, 0);

          this.pnlConvValSetting.SuspendLayout();
          this.pnlConvValSetting.Controls.Clear();
          showPageIndex = cmbConvPage.SelectedIndex;
          this.pnlConvValSetting.Controls.AddRange(convValNameList[showPageIndex].ToArray());
          this.pnlConvValSetting.ResumeLayout();
          break;
      }
    }
    #endregion

    #region cmbPage_DrawItem
    /// <summary>
    /// 積算・瞬時電力画面のコンボボックスDrawItem用イベント
    /// </summary>
    /// <remarks>
    /// </remarks>
    private void cmbPage_DrawItem(object sender, DrawItemEventArgs e)
    {
      // An index of -1 occurs when the combo has no selected item, and nothing is drawn.
      if (e.Index != -1)
      {
        KMCombo c = (KMCombo)sender;
        Brush br = null;
        var s = string.Empty;
        // A non-empty Value marks an error page. The identifier fills the format's second
        // argument, so page 2 with an error draws as the page format with "2" and the identifier.
        var curIdentifier = ((KMListItem)c.Items[e.Index]).Value.Length == 0 ? string.Empty : pageComboErrIdentifier;
        s = string.Format(pageComboFormat, (e.Index + 1).ToString(), curIdentifier);

        // A selected item uses the highlight text color even if it is an error page. Otherwise
        // error pages are red and clean pages black.
        if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
        {
          br = System.Drawing.SystemBrushes.HighlightText;
        }
        else
        {
          if (curIdentifier.Length != 0)
          {
            br = System.Drawing.Brushes.Red;
          }
          else
          {
            br = System.Drawing.Brushes.Black;
          }
        }

        // Draws the background first, then the text at the item's top-left corner, then the focus
        // rectangle.
        e.DrawBackground();
        e.Graphics.DrawString(s, e.Font, br, e.Bounds.X, e.Bounds.Y);
        e.DrawFocusRectangle();
      }
    }
    #endregion

    #endregion
    #endregion //イベント
  }
  #endregion
}
