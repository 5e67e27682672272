/*
 * Provides a tab page that reads and writes the clock of units numbered 1 to 99, either for the
 * one unit picked in the combo box or, when its blank entry is picked, for every unit that allows
 * time setting. InitSetting must be called after construction: it builds one KMTimeSettingUnit row
 * per unit number, fills the combo with the settable numbers, reads the date format and starts the
 * clock display. Reading runs at once on click, while writing is armed by btnWriteStart_Click,
 * which stores the next full minute in stop and enables tmWrite; its tick performs the write once
 * that moment has passed, unless btnWriteCancel_Click stops it first. Each operation reads unit
 * attributes through Program.CommManager and then judges success from
 * Program.KMUnit[n].AbnormalState. Units whose TimeSettingVal is "2" are switched to shift setting
 * mode before the write and back to shift measure mode afterwards, with broadcast failures kept in
 * shared lists for the final message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.Utility;
using Omron.EasyKM.Forms;
using Omron.EasyKM.Library.Common.Forms;

namespace Omron.EasyKM.Controls
{
    /// <summary>
    /// ユニット毎時刻設定調整市タブページコントロール
    /// </summary>
    public partial class TimeSettingControl : UserControl
    {
        #region メッセージID

        /// <summary>時刻設定確認メッセージ</summary>
        public const string WRITE_CONFIRM_QUE_MSG_ID = "MQZ00001";
        /// <summary>レギュラーORNT測定停止確認メッセージ</summary>
        public const string READ_REG_MEASURE_STOP_INF_MSG_ID = "MQC10009";
        /// <summary>レギュラーORNT測定停止確認メッセージ</summary>
        public const string WRITE_REG_MEASURE_STOP_INF_MSG_ID = "MQC10010";
        /// <summary>時刻情報読込完了メッセージ</summary>
        public const string READ_TIME_INFO_INF_MSG_ID = "MIC80001";
        /// <summary>時刻情報書込完了メッセージ</summary>
        public const string WRITE_TIME_INFO_INF_MSG_ID = "MIC80002";
        /// <summary>時刻情報書込中止完了メッセージ</summary>
        public const string CANSEL_WRITE_TIME_INFO_INF_MSG_ID = "MIC80004";
        /// <summary>単体シフト調整モード設定失敗エラーメッセージ</summary>
        public const string SINGLE_SHIFT_SETTING_MODE_ERR_MSG_ID = "MEC80001";
        /// <summary>同報シフト調整モード設定失敗エラーメッセージ</summary>
        public const string BROADCAST_SHIFT_SETTING_MODE_ERR_MSG_ID = "MEC80002";
        /// <summary>単体時刻情報書込失敗メッセージ</summary>
        public const string SINGLE_WRITE_TIME_INFO_ERR_MSG_ID = "MEC80003";
        /// <summary>単体シフト測定モード設定失敗エラーメッセージ</summary>
        public const string SINGLE_SHIFT_MEASURE_MODE_ERR_MSG_ID = "MEC80004";
        /// <summary>単体時刻書込及びシフト測定モード設定失敗エラーメッセージ</summary>
        public const string SINGLE_WRITE_AND_SHIFT_MEA_ERR_MSG_ID = "MEC80005";
        /// <summary>同報シフト測定モード設定失敗エラーメッセージ</summary>
        public const string BROADCAST_SHIFT_MEASURE_MODE_ERR_MSG_ID = "MEC80006";
        /// <summary>同報シフト調整モード設定同報シフト測定モード設定失敗エラーメッセージ</summary>
        public const string BROADCAST_SHIFT_SET_AND_MEA_ERR_MSG_ID = "MEC80007";

        /// <summary>残り時間リソースID</summary>
        public const string WAIT_TIME_SEC_RES_ID = "IDC80007";


        /// <summary>シフト調整モード⇒シフト測定モード待ち時間</summary>
        public const int SHIFT_OPE_MEASURE_MODE_WAIT_TIME = 4000;// 4秒

        #endregion

        /// <summary>
        /// Holds one row per unit number 1 to 99 in ascending order, so unit n is always at index n
        /// - 1; it stays null until InitTimeSetting runs, which cmbUnitNo_SelectedIndexChanged
        /// checks for.
        /// </summary>
        List<KMTimeSettingUnit> listTimeUnits = null;
        /// <summary>
        /// Date format from the system settings with " HH:mm:ss" appended, used for the first clock
        /// text and by tmNow_Tick; a DAY_FORMAT of "yyyy/MM/dd" gives "yyyy/MM/dd HH:mm:ss".
        /// </summary>
        string szDateFormat;
        /// <summary>
        /// Moment the write was accepted; it is only used to derive stop.
        /// </summary>
        DateTime start;
        /// <summary>
        /// Target write moment, second 0 of the minute after start; tmWrite_Tick counts down to it
        /// and writes once it has passed.
        /// </summary>
        DateTime stop;
        /// <summary>
        /// Localized seconds suffix for the countdown; it stays null if the resource has no value,
        /// and concatenating a null string adds nothing.
        /// </summary>
        string szSec;
        /// <summary>
        /// Broadcast targets whose TimeSettingVal is "2"; filled by btnWriteStart_Click and read
        /// again when the write fires or is cancelled, so it must keep its contents in between.
        /// </summary>
        List<Int32> shiftUnitList = new List<Int32>();
        /// <summary>
        /// Broadcast units that failed to enter shift setting mode, or null when none failed; set
        /// by btnWriteStart_Click and used by the messages of tmWrite_Tick and
        /// btnWriteCancel_Click.
        /// </summary>
        List<Int32> errShiftSettingModeUnit;
        /// <summary>
        /// Broadcast units that failed to return to shift measure mode, or null when none failed;
        /// set when the write fires or is cancelled.
        /// </summary>
        List<Int32> errShiftMeasureModeUnit;

        public TimeSettingControl()
        {
            // Builds only the designer controls; the unit rows, combo entries and running clock
            // come from InitSetting, which the owner must call afterwards.
            InitializeComponent();
        }

        /// <summary>
        /// 初期設定値セット
        /// </summary>
        public void InitSetting()
        {
            // Rows and combo entries are built first, so the buttons are enabled for settable
            // units before the clock starts.
            InitTimeSetting();

            // システム設定の日付フォーマットを取得
            szDateFormat = Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString()
                                    + " HH:mm:ss";
            // 現在時刻の表示
            lblNow.Text = DateTime.Now.ToString(szDateFormat);

            // Same resource ID as the Tag of lblRemainderSec; the first returned entry supplies
            // the suffix.
            ResourceData[] resList = LanguageDefineStorage.GetInstance().GetResourceAll(WAIT_TIME_SEC_RES_ID);
            if (resList[0].Value != null)
            {
                szSec = resList[0].Value;
            }

            // tmNow ticks every 500 ms, so the shown seconds lag real time by at most about half a
            // second.
            tmNow.Enabled = true;
        }

        /// <summary>
        /// 時刻設定可能ユニットを取得し、コンボとパネルを設定する
        /// </summary>
        private void InitTimeSetting()
        {
            // 時刻設定に必要なデータを取得
            DataSet ds = Program.SettingData.KMInf;
            // Both data sets are handed to each KMTimeSettingUnit, which derives its name, kind
            // and CanTimeSetting from them.
            DataSet kmlines = Program.SettingData.KMSeries.KMLineUp;

            // The blank first entry stands for all units and is the selection after every
            // initialization.
            cmbUnitNo.Items.Clear();
            cmbUnitNo.Items.Add("");
            cmbUnitNo.SelectedIndex = 0;

            // 時刻設定に必要なユニットのコンストラクタ
            listTimeUnits = new List<KMTimeSettingUnit>();

            KMTimeSettingUnit item;

            // Every number from 1 to 99 gets a row even when it cannot be set, which keeps the
            // index arithmetic unitNo - 1 valid throughout this class.
            for(int unitNo = 1; unitNo < 100; unitNo++)
            {
                item = new KMTimeSettingUnit(ds, kmlines);

                // Keeps the 99 rows out of the keyboard tab order.
                item.TabStop = false;

                item.InitDisplay();
                item.UnitNo = unitNo;
                listTimeUnits.Add(item);

                // Rows start 18 pixels high and lose one pixel except units 50 and 99, so unit 1
                // to 49 and 51 to 98 are 17 pixels; cmbUnitNo_SelectedIndexChanged repeats exactly
                // these sizes when the blank entry is chosen.
                item.Size = new System.Drawing.Size(item.InitSize.Width, 18);
                switch (unitNo)
                {
                    case 50:
                    case 99:
                        break;

                    default:
                        item.Height-=1;
                        break;
                }
                // Rows above 50 also lose one pixel of width and get their back panel shifted down
                // by one pixel.
                if (unitNo > 50)
                {
                    item.Width -= 1;
                    item.BackPnlLocation = new Point(0, 1);
                }

                // The tooltip shows the full unit name on the row's name label, only when the name
                // is not empty.
                if (item.UnitName.Length > 0)
                {
                    ttUnits.SetToolTip(item.LblUnitName, item.UnitName);
                }

                // 時刻設定が可能な場合、コンボと読込、書込ボタンを有効
                if (item.CanTimeSetting)
                {
                    // The buttons start disabled in the designer and become usable once at least
                    // one unit allows time setting; the combo lists only such units, as two-digit
                    // text such as "07".
                    btnRead.Enabled = true;
                    btnWriteStart.Enabled = true;
                    cmbUnitNo.Items.Add(unitNo.ToString("00"));
                }
            }

            // All rows are added in one AddRange call after the loop, so the flow panel lays them
            // out together.
            this.flpTimeSettingUnits.Controls.AddRange(this.listTimeUnits.ToArray());
        }

        /// <summary>
        /// ユニット時刻設定部のパネルのスクロール位置を変更する
        /// </summary>
        /// <param name="delta">マウスホイールの回転距離</param>
        public void SetUnitPanelScrollPosition(int delta)
        {
            // AppCommon.CalcScrollOffset turns the wheel delta into a vertical offset; the
            // horizontal scroll position is always set to 0.
            int nowPosition = AppCommon.CalcScrollOffset(pnlTimeSettingUnits, delta, -1);

            pnlTimeSettingUnits.AutoScrollPosition = new Point(0, nowPosition);
        }

        /// <summary>
        /// 通信の状態をチェックする
        /// </summary>
        /// <param name="isRead">読込処理であるかどうか</param>
        /// <returns>実行可能であるか:true</returns>
        private bool CheckCommunication(bool isRead)
        {
            // Any of measurement, summary or interrupt processing still running means the line is
            // busy; the user is then asked whether to stop it, with a separate message for reading
            // and for writing.
            if (Program.CommManager.MeasureState != CommunicationConfig.ProcessState.UnProcessing ||
                Program.CommManager.SummaryState != CommunicationConfig.ProcessState.UnProcessing ||
                Program.CommManager.InterruptState != CommunicationConfig.ProcessState.UnProcessing)
            {
                String msgKey;
                if (isRead)
                {
                    msgKey = READ_REG_MEASURE_STOP_INF_MSG_ID;
                }
                else
                {
                    msgKey = WRITE_REG_MEASURE_STOP_INF_MSG_ID;
                }

                // The owning form is two levels up, the ParentForm of this control's form, cast to
                // KMFormBase to show the message; answering No aborts the operation.
                if(((KMFormBase)this.ParentForm.ParentForm).CallDispMsgForCustomCtrl(msgKey) ==
                                                    System.Windows.Forms.DialogResult.No)
                {
                    return false;
                }

                // The running measurement is stopped only when that form is a MainForm;
                // MeasureWaitStop handles the wait for the measurement.
                MainForm mainForm = this.ParentForm.ParentForm as MainForm;
                if (mainForm != null)
                {
                    // レギュラーORNT測定待ち無限ループ処理
                    mainForm.MeasureWaitStop();
                }
            }
            else if (!isRead)
            {
                // When nothing is running, writing still needs explicit confirmation, while
                // reading proceeds without any question.
                if (((KMFormBase)this.ParentForm.ParentForm).CallDispMsgForCustomCtrl(WRITE_CONFIRM_QUE_MSG_ID)
                                                        == System.Windows.Forms.DialogResult.No)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 同報設定時のエラーメッセージ用エラiユニット番号文字列を生成する
        /// </summary>
        /// <param name="unitArray">エラーのあるユニット番号リスト</param>
        private string GetBroadCastErrMsgString(Int32[] unitArray)
        {
            // Appends "NN," per unit and drops the last character at the end; units 3 and 7 give
            // "03,07," returned as "03,07". Callers pass only lists already checked to hold at
            // least one unit.
            StringBuilder rtnVal = new StringBuilder();
            Int32 cnt = 1;
            foreach (Int32 unitNo in unitArray)
            {
                rtnVal.Append(String.Format("{0},", unitNo.ToString("D2")));
                // cnt starts at 1, so a line break follows the 10th, 20th and later entries; units
                // 1 to 12 give "01,02,...,10,\n11,12".
                if( (cnt % 10) == 0)
                {
                    rtnVal.Append("\n");
                }
                cnt++;
            }
            return rtnVal.ToString().Substring(0, rtnVal.ToString().Length - 1);
        }

        private void TimeSettingControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 現在時刻表示タイマー
        /// </summary>
        private void tmNow_Tick(object sender, EventArgs e)
        {
            lblNow.Text = DateTime.Now.ToString(szDateFormat);
        }

        /// <summary>
        /// 00秒に時刻書込のタイマー
        /// </summary>
        private void tmWrite_Tick(object sender, EventArgs e)
        {
            // ミリ秒を取得
            int count = DateTime.Now.Millisecond;
            // ミリ秒を100で割り、その数+1で100を掛けて100で割った余りが100ならミリ秒足す
            int finish = ((count/100*100)+100-count);

            // finish is the milliseconds to the next 100 ms boundary, from 1 to 100: at 237 ms it
            // is 200 + 100 - 237 = 63, so the tick sleeps 63 ms and resumes near 300 ms, while at
            // 260 ms it is 40 and no sleep happens.
            if( finish > 50 )
            {
                System.Threading.Thread.Sleep(finish);
            }

            // The time is read again after the optional sleep, so countdown and comparison use the
            // aligned moment.
            DateTime nowDateTime = DateTime.Now;

            TimeSpan span = stop - nowDateTime;
            // Format "#0" rounds to whole seconds, so 12.4 s left shows "12" followed by szSec.
            lblRemainderSec.Text = span.TotalSeconds.ToString("#0") + szSec;

            // The write fires on the first tick after stop; tmWrite keeps the Windows Forms
            // default interval of 100 ms, so with the alignment above this is normally within
            // about a tenth of a second after second 0.
            if (span.TotalMilliseconds < 0)
            {
                // The timer is stopped before any communication or message box, since modal
                // dialogs pump messages and further ticks would otherwise run the write again.
                btnWriteCancel.Enabled = false;
                this.tmWrite.Enabled = false;

                // Flags for the single-unit case: 1 when the time write failed, 2 when the switch
                // to shift measure mode failed, 3 when both failed; the value picks the message
                // below.
                int intWriteError = 0;

                // A blank selection means broadcast; otherwise the two-digit text is parsed back
                // to the unit number.
                string szUnitNo = (string)cmbUnitNo.SelectedItem;

                // The broadcast branch passes -1 to write every unit in one call, and no per-unit
                // error check follows that write.
                if (szUnitNo.Length > 0)
                {
                    // 割り込み時刻設定
                    Program.CommManager.ExecInterruptTimeWrite(Int32.Parse(szUnitNo));

                    // Success is judged from the error state that the communication call leaves in
                    // Program.KMUnit for that number.
                    if (Program.KMUnit[Int32.Parse(szUnitNo)].AbnormalState.errState != CommunicationConfig.ErrState.None)
                    {
                        // 時刻設定エラーフラグを建てる
                        intWriteError += 1;
                    }
                }
                else
                {
                    //全部に対して時刻調整する
                    Program.CommManager.ExecInterruptTimeWrite(-1);
                }

                if(szUnitNo.Length > 0)
                {
                    // A unit with TimeSettingVal "2" was put into shift setting mode before the
                    // countdown and is returned to shift measure mode now.
                    if (listTimeUnits[Int32.Parse(szUnitNo) - 1].TimeSettingVal == "2")
                    {
                        // オペレーションモード（シフト測定モード）
                        Program.CommManager.ExecInterruptOpeShiftMeasureMode(new int[] { Int32.Parse(szUnitNo) });
                        // A failed switch adds 2 to the flags and skips the wait.
                        if (Program.KMUnit[Int32.Parse(szUnitNo)].AbnormalState.errState != CommunicationConfig.ErrState.None)
                        {
                            // 時刻設定エラーフラグを建てる
                            intWriteError += 2;
                        }
                        else
                        {
                            // After a successful switch the tick waits
                            // SHIFT_OPE_MEASURE_MODE_WAIT_TIME, 4 s, on the UI thread before the
                            // result message appears.
                            System.Threading.Thread.Sleep(SHIFT_OPE_MEASURE_MODE_WAIT_TIME);
                        }
                    }
                }
                else
                {
                    // シフト測定モード設定
                    Program.CommManager.ExecInterruptOpeShiftMeasureMode(shiftUnitList.ToArray());
                    // Collects the shift units that report an error after the switch; an empty
                    // result is stored as null, so the message logic only needs null checks.
                    List<Int32> lsRtnVal = new List<Int32>();
                    foreach (Int32 unitNo in shiftUnitList)
                    {
                        if (Program.KMUnit[unitNo].AbnormalState.errState != CommunicationConfig.ErrState.None)
                        {
                            lsRtnVal.Add(unitNo);
                        }
                    }
                    if (lsRtnVal.Count != 0)
                    {
                        errShiftMeasureModeUnit = lsRtnVal;
                    }
                    else
                    {
                        errShiftMeasureModeUnit = null;
                    }

                    // In the broadcast case the 4 s wait happens whether or not any unit failed.
                    System.Threading.Thread.Sleep(SHIFT_OPE_MEASURE_MODE_WAIT_TIME);
                }

                if(szUnitNo.Length > 0)
                {
                    // Values 0 to 3 cover every combination of the two flags.
                    switch (intWriteError)
                    {
                        case 0:
                            ((KMFormBase)this.ParentForm.ParentForm).CallDispMsgForCustomCtrl(WRITE_TIME_INFO_INF_MSG_ID);
                            break;

                        case 1:
                            ((KMFormBase)this.ParentForm.ParentForm).CallDispMsgForCustomCtrl(SINGLE_WRITE_TIME_INFO_ERR_MSG_ID, szUnitNo);
                            break;

                        case 2:
                            ((KMFormBase)this.ParentForm.ParentForm).CallDispMsgForCustomCtrl(SINGLE_SHIFT_MEASURE_MODE_ERR_MSG_ID, szUnitNo);
                            break;

                        case 3:
                            ((KMFormBase)this.ParentForm.ParentForm).CallDispMsgForCustomCtrl(SINGLE_WRITE_AND_SHIFT_MEA_ERR_MSG_ID, szUnitNo);
                            break;
                    }
                    
                }
                else
                {
                    // The four combinations of the two broadcast lists pick the message; when both
                    // are set, both unit strings are passed together as message arguments.
                    if (errShiftSettingModeUnit == null && errShiftMeasureModeUnit == null)
                    {
                        ((KMFormBase)this.ParentForm.ParentForm).CallDispMsgForCustomCtrl(WRITE_TIME_INFO_INF_MSG_ID);
                    }
                    else if (errShiftSettingModeUnit != null && errShiftMeasureModeUnit == null)
                    {
                        ((KMFormBase)this.ParentForm.ParentForm).CallDispMsgForCustomCtrl(
                                                BROADCAST_SHIFT_SETTING_MODE_ERR_MSG_ID, GetBroadCastErrMsgString(errShiftSettingModeUnit.ToArray()));
                    }
                    else if (errShiftSettingModeUnit == null && errShiftMeasureModeUnit != null)
                    {
                        ((KMFormBase)this.ParentForm.ParentForm).CallDispMsgForCustomCtrl(
                                                BROADCAST_SHIFT_MEASURE_MODE_ERR_MSG_ID, GetBroadCastErrMsgString(errShiftMeasureModeUnit.ToArray()));
                    }
                    else
                    {
                        // First argument lists the shift setting failures, second the shift
                        // measure failures.
                        string[] errStr = new String[2] { GetBroadCastErrMsgString(errShiftSettingModeUnit.ToArray()),
                                                          GetBroadCastErrMsgString(errShiftMeasureModeUnit.ToArray())};
                        ((KMFormBase)this.ParentForm.ParentForm).CallDispMsgForCustomCtrl(
                                                BROADCAST_SHIFT_SET_AND_MEA_ERR_MSG_ID, errStr);
                    }
                }

                ((MainForm)this.ParentForm.ParentForm).TimeWriteWaitFlg = false;

                // After MainForm's TimeWriteWaitFlg is cleared, controls return to the idle state:
                // everything usable except cancel, and the countdown hidden.
                this.cmbUnitNo.Enabled = true;
                btnRead.Enabled = true;
                btnWriteCancel.Enabled = false;
                btnWriteStart.Enabled = true;

                this.lblRemainder.Visible = false;
                this.lblRemainderSec.Visible = false;
            }
        }

        private void cmbUnitNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On the first initialization the selection changes before the row list exists, so the
            // handler only clears the name label then.
            if (listTimeUnits == null ||listTimeUnits.Count == 0 )
            {
                lblUnitName.Text = "";

                return;
            }

            // The blank entry shows every row again with the same sizes InitTimeSetting gives
            // them.
            if (cmbUnitNo.SelectedIndex == 0)
            {
                lblUnitName.Text = "";
                // Suspending layout around the loop lets the flow panel rearrange once instead of
                // after each of the 99 rows.
                this.flpTimeSettingUnits.SuspendLayout();
                foreach (KMTimeSettingUnit item in listTimeUnits)
                {
                    item.Visible = true;
                    item.Size = new System.Drawing.Size(item.InitSize.Width, 18);
                    switch (item.UnitNo)
                    {
                        case 50:
                        case 99:
                            break;

                        default:
                            item.Height -= 1;
                            break;
                    }

                    if (item.UnitNo > 50)
                    {
                        item.Width -= 1;
                        item.BackPnlLocation = new Point(0, 1);
                    }
                }
                this.flpTimeSettingUnits.ResumeLayout();
            }
            else
            {
                // Convert turns a two-digit entry such as "05" into 5 for the comparison with
                // UnitNo.
                int unitNo = Convert.ToInt32(cmbUnitNo.SelectedItem);
                this.flpTimeSettingUnits.SuspendLayout();
                foreach (KMTimeSettingUnit item in listTimeUnits)
                {
                    if (item.UnitNo == unitNo)
                    {
                        // Only the chosen row stays visible, at the full 18-pixel height with its
                        // back panel at (1, 1), and its name goes to lblUnitName.
                        lblUnitName.Text = item.UnitName;

                        item.Visible = true;
                        item.Size = new System.Drawing.Size(item.InitSize.Width, 18);
                        item.BackPnlLocation = new Point(1, 1);
                    }
                    else
                    {
                        item.Visible = false;
                    }
                }
                this.flpTimeSettingUnits.ResumeLayout();
            }
        }

        /// <summary>
        /// 時刻読込ボタンをクリックしたときの処理
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            // Reading proceeds without a question when the line is idle; see CheckCommunication.
            if (!CheckCommunication(true))
            {
                return;
            }


            // All controls stay disabled during the synchronous reads and are restored at the end.
            this.cmbUnitNo.Enabled = false;
            btnRead.Enabled = false;
            btnWriteStart.Enabled = false;
            btnWriteCancel.Enabled = false;

            // SelectedItem is the combo text; an empty string selects the broadcast branch.
            string szUnitNo = ((string)cmbUnitNo.SelectedItem).ToString();
            if (szUnitNo.Length > 0)
            {
                // Attributes are read first, so the unit name the device reports can be compared
                // with the expected kind name before its time is trusted.
                Int32 val = Int32.Parse(szUnitNo);
                
                //属性取得
                Program.CommManager.ExecInterruptAttributeRead(new int[] { val });

                if (Program.KMUnit[val].AbnormalState.errState == CommunicationConfig.ErrState.None)
                {
                    // A name mismatch marks the row FormatErr with the name the unit actually
                    // reported; a communication error marks it CommErr with an empty text.
                    if (String.Equals(listTimeUnits[val - 1].UnitKindName, Program.KMUnit[val].UnitName))
                {

                    // 時刻読込
                    Program.CommManager.ExecInterruptTimeRead(new int[] { val });

                        // ResTime is the PC time right after the answer and UnitTime the unit's
                        // clock, so SetResponseTime can show both side by side.
                        listTimeUnits[val - 1].ResTime = DateTime.Now;
                        listTimeUnits[val - 1].UnitTime = Program.KMUnit[val].TimeInfoReadTime;
                        listTimeUnits[val - 1].AbnormalSts = Program.KMUnit[val].AbnormalState;
                        // レスポンスの時間を設定。
                        listTimeUnits[val - 1].SetResponseTime();
                    }
                    else
                    {
                    listTimeUnits[val - 1].SetState(KMTimeSettingUnit.ErrState.FormatErr,
                                                    Program.KMUnit[val].UnitName);
                }
            }
                else
                {
                    listTimeUnits[val - 1].SetState(KMTimeSettingUnit.ErrState.CommErr, string.Empty);
                }
            }
            else
            {
                // SettingVal gets every settable visible unit for the attribute read; listVal
                // keeps only those that answered without error and whose name matches, and only
                // these get their time read.
                List<Int32> SettingVal = new List<Int32>();
                List<Int32> listVal = new List<Int32>();
                foreach (KMTimeSettingUnit item in listTimeUnits)
                {
                    if (item.CanTimeSetting && item.Visible == true)
                    {
                        SettingVal.Add(item.UnitNo);
                    }
                }
                if (SettingVal.Count != 0)
                {
                    // 属性取得
                    Program.CommManager.ExecInterruptAttributeRead(SettingVal.ToArray());
                    foreach (Int32 unitNo in SettingVal)
                    {
                        if (Program.KMUnit[unitNo].AbnormalState.errState == CommunicationConfig.ErrState.None)
                        {
                            //ユニット名が同じかチェック
                            if (String.Equals(listTimeUnits[unitNo - 1].UnitKindName,
                            Program.KMUnit[unitNo].UnitName))
                            {
                            listVal.Add(unitNo);
                        }
                            else
                            {
                                listTimeUnits[unitNo - 1].SetState(KMTimeSettingUnit.ErrState.FormatErr,
                                                                Program.KMUnit[unitNo].UnitName);
                            }

                        }
                        else
                        {
                            listTimeUnits[unitNo-1].SetState(KMTimeSettingUnit.ErrState.CommErr, string.Empty);
                        }

                    }
                    if (listVal.Count != 0)
                    {
                        Program.CommManager.ExecInterruptTimeRead(listVal.ToArray());
                        // One timestamp serves the whole batch, since all its units are answered
                        // by a single call.
                        DateTime resTime = DateTime.Now;
                        foreach (Int32 unitNo in listVal)
                        {
                            listTimeUnits[unitNo-1].ResTime = resTime ;
                            listTimeUnits[unitNo-1].UnitTime = Program.KMUnit[unitNo].TimeInfoReadTime;
                            listTimeUnits[unitNo-1].AbnormalSts = Program.KMUnit[unitNo].AbnormalState;
                            // レスポンスの時間を設定。
                            listTimeUnits[unitNo-1].SetResponseTime();
                        }
                    }
                }
            }

            ((KMFormBase)this.ParentForm.ParentForm).CallDispMsgForCustomCtrl(READ_TIME_INFO_INF_MSG_ID);
            // The completion message appears in every case, after the rows already show any
            // per-unit error; then the controls are restored.
            this.cmbUnitNo.Enabled = true;
            btnRead.Enabled = true;
            btnWriteStart.Enabled = true;
            btnWriteCancel.Enabled = false;
        }

        /// <summary>
        /// 00秒に時刻書込ボタンをクリックしたときの処理
        /// </summary>
        private void btnWriteStart_Click(object sender, EventArgs e)
        {
            // Writing always asks for confirmation first; see CheckCommunication.
            if (!CheckCommunication(false))
            {
                return;
            }

            // ボタンの状態変更
            this.cmbUnitNo.Enabled = false;
            // Buttons are disabled and the countdown shown before communication starts; each early
            // return below restores exactly this state.
            btnRead.Enabled = false;
            btnWriteStart.Enabled = false;    //　書込開始
            btnWriteCancel.Enabled = false;

            this.lblRemainder.Visible = true;
            this.lblRemainderSec.Visible = true;

            // Cleared at each start, so units from an earlier broadcast are not switched again.
            shiftUnitList.Clear();

            string szUnitNo = (string)cmbUnitNo.SelectedItem;

            if (szUnitNo.Length > 0)
            {
                Int32 val = Int32.Parse(szUnitNo);
                
                //属性取得
                Program.CommManager.ExecInterruptAttributeRead(new int[] { val });

                // Same attribute and name check as in btnRead_Click; any failure marks the row and
                // aborts without arming the timer.
                if (Program.KMUnit[val].AbnormalState.errState == CommunicationConfig.ErrState.None)
                {
                    //ユニット名が同じかチェック
                    if (String.Equals(listTimeUnits[val - 1].UnitKindName, Program.KMUnit[val].UnitName))
                    {
                        // A unit with TimeSettingVal "2" must enter shift setting mode before the
                        // write; if that fails, an error is shown and the start is aborted.
                        if (listTimeUnits[Int32.Parse(szUnitNo) - 1].TimeSettingVal == "2")
                        {
                            // オペレーションモード（シフト設定モード）
                            Program.CommManager.ExecInterruptOpeShiftSettingMode(new int[] { Int32.Parse(szUnitNo) });
                            if (Program.KMUnit[Int32.Parse(szUnitNo)].AbnormalState.errState != CommunicationConfig.ErrState.None)
                            {
                                ((KMFormBase)this.ParentForm.ParentForm).CallDispMsgForCustomCtrl(
                                                                        SINGLE_SHIFT_SETTING_MODE_ERR_MSG_ID, szUnitNo);
                                this.cmbUnitNo.Enabled = true;
                                btnRead.Enabled = true;
                                btnWriteStart.Enabled = true;
                                btnWriteCancel.Enabled = false;

                                this.lblRemainder.Visible = false;
                                this.lblRemainderSec.Visible = false;
                                return;
                            }
                        }

                    }
                    else
                    {
                        // The row shows the name the unit reported, so the mismatch is visible.
                        listTimeUnits[val - 1].SetState(KMTimeSettingUnit.ErrState.FormatErr, Program.KMUnit[val].UnitName);

                        this.cmbUnitNo.Enabled = true;
                        btnRead.Enabled = true;
                        btnWriteStart.Enabled = true;
                        btnWriteCancel.Enabled = false;

                        this.lblRemainder.Visible = false;
                        this.lblRemainderSec.Visible = false;
                        return;
                    }
                }
                else
                {
                    listTimeUnits[val - 1].SetState(KMTimeSettingUnit.ErrState.CommErr, string.Empty);
                    this.cmbUnitNo.Enabled = true;
                    btnRead.Enabled = true;
                    btnWriteStart.Enabled = true;
                    btnWriteCancel.Enabled = false;

                    this.lblRemainder.Visible = false;
                    this.lblRemainderSec.Visible = false;
                    return;
                }
            }
            else
            {
                // timeVal collects every target whose TimeSettingVal is "1" or "2", shiftUnitList
                // only the "2" ones; units with any other value are left out of both.
                List<Int32> timeVal = new List<Int32>();
                List<Int32> SettingVal = new List<Int32>();
                foreach (KMTimeSettingUnit item in listTimeUnits)
                {
                    if (item.CanTimeSetting && item.Visible == true)
                    {
                        SettingVal.Add(item.UnitNo);
                    }
                }
                if (SettingVal.Count != 0)
                {
                    // 属性取得
                    Program.CommManager.ExecInterruptAttributeRead(SettingVal.ToArray());
                    foreach (Int32 unitNo in SettingVal)
                    {
                        if (Program.KMUnit[unitNo].AbnormalState.errState == CommunicationConfig.ErrState.None)
                        {
                            //ユニット名が同じかチェック
                            if (String.Equals(listTimeUnits[unitNo - 1].UnitKindName,
                            Program.KMUnit[unitNo].UnitName))
                            {
                                if (listTimeUnits[unitNo-1].TimeSettingVal == "2")
                                {
                                    shiftUnitList.Add(unitNo);
                                    timeVal.Add(unitNo);
                                }
                                else if(listTimeUnits[unitNo-1].TimeSettingVal == "1")
                                {
                                    timeVal.Add(unitNo);
                                }
                            }
                            else
                            {
                                listTimeUnits[unitNo-1].SetState(KMTimeSettingUnit.ErrState.FormatErr, Program.KMUnit[unitNo].UnitName);
                            }

                        }
                        else
                        {
                            listTimeUnits[unitNo-1].SetState(KMTimeSettingUnit.ErrState.CommErr, string.Empty);
                        }

                    }
                }

                // shiftUnitList is a subset of timeVal, so equal counts mean every target is a
                // shift unit and all of them failed, leaving nothing to write; with partial
                // failure the failures are remembered and the write still goes ahead.
                if (shiftUnitList.Count != 0)
                {
                    List<Int32> lsRtn = new List<int>();
                    // オペレーションモード（シフト調整モード）
                    Program.CommManager.ExecInterruptOpeShiftSettingMode(shiftUnitList.ToArray());
                    foreach (Int32 unitNo in shiftUnitList)
                    {
                        if (Program.KMUnit[unitNo].AbnormalState.errState != CommunicationConfig.ErrState.None)
                        {
                            lsRtn.Add(unitNo);
                        }
                    }
                    if (lsRtn.Count != 0)
                    {
                        if (lsRtn.Count == timeVal.Count)
                        {
                            ((KMFormBase)this.ParentForm.ParentForm).CallDispMsgForCustomCtrl(
                            BROADCAST_SHIFT_SETTING_MODE_ERR_MSG_ID, GetBroadCastErrMsgString(lsRtn.ToArray()));
                            this.cmbUnitNo.Enabled = true;
                            btnRead.Enabled = true;
                            btnWriteStart.Enabled = true;
                            btnWriteCancel.Enabled = false;

                            this.lblRemainder.Visible = false;
                            this.lblRemainderSec.Visible = false;
                            return;
                        }
                        errShiftSettingModeUnit = lsRtn;
                    }
                    else
                    {
                        // Null signals that every shift unit entered shift setting mode.
                        errShiftSettingModeUnit = null;
                    }
                }
                else if (timeVal.Count != 0)
                {
                    // Only "1" units: no mode switch, the write is still scheduled.
                    errShiftSettingModeUnit = null;
                }
                else
                {
                    // No unit qualified, so the controls are restored and nothing is armed.
                    this.cmbUnitNo.Enabled = true;
                    btnRead.Enabled = true;
                    btnWriteStart.Enabled = true;
                    btnWriteCancel.Enabled = false;

                    this.lblRemainder.Visible = false;
                    this.lblRemainderSec.Visible = false;
                    return;
                }
            }

            // 書込開始時間と書込残り時間の計算
            start = DateTime.Now;
            // stop is second 0 of the next minute: a start at 14:35:48 gives 14:36:00, and a start
            // at 23:59:30 gives 00:00:00 of the next day, since AddMinutes is applied after
            // truncation.
            stop = new DateTime(start.Year, start.Month, start.Day, start.Hour, start.Minute, 0, 0).AddMinutes(1);

            ((MainForm)this.ParentForm.ParentForm).TimeWriteWaitFlg = true;
            // MainForm's TimeWriteWaitFlg marks the waiting state; cancel becomes usable only once
            // stop is set and the timer is about to run.
            this.btnWriteCancel.Enabled = true;
            this.tmWrite.Enabled = true;
        }

        /// <summary>
        /// 書込中止ボタンをクリックしたときの処理
        /// </summary>
        private void btnWriteCancel_Click(object sender, EventArgs e)
        {
            // ボタンの状態変更
            this.btnWriteCancel.Enabled = false;
            // The timer is stopped first, so no tick can fire the write during the mode switch
            // below.
            this.tmWrite.Enabled = false;

            // Records whether the single unit failed to return to shift measure mode.
            bool err = false;
            string szUnitNo = (string)cmbUnitNo.SelectedItem;

            if(szUnitNo.Length > 0)
            {
                // Shift units put into shift setting mode at start are returned to shift measure
                // mode, since the write that would otherwise do this will not run.
                if (listTimeUnits[Int32.Parse(szUnitNo) - 1].TimeSettingVal == "2")
                {
                    // オペレーションモード（シフト測定モード）
                    Program.CommManager.ExecInterruptOpeShiftMeasureMode(new int[] { Int32.Parse(szUnitNo) });
                    if (Program.KMUnit[Int32.Parse(szUnitNo)].AbnormalState.errState != CommunicationConfig.ErrState.None)
                    {
                        err = true;
                    }
                    else
                    {
                        // After a successful switch the same 4 s wait as after a write follows.
                        System.Threading.Thread.Sleep(SHIFT_OPE_MEASURE_MODE_WAIT_TIME);
                    }
            }
            }
            else
            {
                // オペレーションモード（シフト測定モード）
                Program.CommManager.ExecInterruptOpeShiftMeasureMode(shiftUnitList.ToArray());
                // Failures are collected per unit, and an empty result is stored as null.
                List<Int32> lsRtnVal = new List<Int32>();
                foreach (Int32 unitNo in shiftUnitList)
                {
                    if (Program.KMUnit[unitNo].AbnormalState.errState != CommunicationConfig.ErrState.None)
                    {
                        lsRtnVal.Add(unitNo);
                    }
                }
                if (lsRtnVal.Count != 0)
                {
                    errShiftMeasureModeUnit = lsRtnVal;
                }
                else
                {
                    errShiftMeasureModeUnit = null;
                }

                System.Threading.Thread.Sleep(SHIFT_OPE_MEASURE_MODE_WAIT_TIME);
            }

            if(szUnitNo.Length > 0)
            {
                if (err)
                {
                    ((KMFormBase)this.ParentForm.ParentForm).CallDispMsgForCustomCtrl(
                                                        SINGLE_SHIFT_MEASURE_MODE_ERR_MSG_ID, szUnitNo);
                }
                else
                {
                    ((KMFormBase)this.ParentForm.ParentForm).CallDispMsgForCustomCtrl(CANSEL_WRITE_TIME_INFO_INF_MSG_ID);
                }
            }
            else
            {
                // Broadcast cancellation reports success when neither list is set, and the shift
                // measure failures when there are any.
                if ( errShiftSettingModeUnit == null && errShiftMeasureModeUnit == null)
                {
                    ((KMFormBase)this.ParentForm.ParentForm).CallDispMsgForCustomCtrl(CANSEL_WRITE_TIME_INFO_INF_MSG_ID);
                }
                else if (errShiftMeasureModeUnit != null)
                {
                    ((KMFormBase)this.ParentForm.ParentForm).CallDispMsgForCustomCtrl(
                                                BROADCAST_SHIFT_MEASURE_MODE_ERR_MSG_ID, GetBroadCastErrMsgString(errShiftMeasureModeUnit.ToArray()));
                }
            }

            ((MainForm)this.ParentForm.ParentForm).TimeWriteWaitFlg = false;

            // Cancel was already disabled at the top; the remaining controls are restored and the
            // countdown hidden.
            cmbUnitNo.Enabled = true;
            btnRead.Enabled = true;
            btnWriteStart.Enabled = true;

            this.lblRemainder.Visible = false;
            this.lblRemainderSec.Visible = false;
        }

    }
}
