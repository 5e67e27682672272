/*
 * Hosts every screen of the application as a single maximized MDI child and owns periodic
 * measurement, the settings lock, the lock password and the tray icon. FormChange first closes the
 * current child through ChildFormClose and only then creates the next one. ChildForm_FormClosed
 * clears _childForm, and that is how ChildFormClose learns the close went through. A non-empty
 * InterruptMsgId, together with a busy interrupt state in Program.CommManager, blocks screen
 * changes, user closes of a child and application exit, and each of these shows that message.
 * Measurement starts by itself in Shown, and every close request is confirmed in WndProc at
 * WM_CLOSE, before any child receives FormClosing.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// メイン画面（MDI親フォーム）
    /// </summary>
    /// <remarks>
    /// 各画面を1枚ずつ最大化した子フォームとして表示し、定期計測の開始・停止、設定ロック、
    /// タスクトレイ、終了確認を受け持つ。
    /// コンストラクタは設定・言語・通信マネージャの読込み前に呼ばれるため、それらに触れない。
    /// </remarks>
    public partial class MainForm : KMFormBase
    {
        #region 定数
        /// <summary>
        /// Resource ID
        /// 計測開始
        /// </summary>
        private const string ID_MEASURE_START = "IDA10037";

        /// <summary>
        /// Resource ID
        /// 計測停止
        /// </summary>
        private const string ID_MEASURE_STOP = "IDA10038";

        /// <summary>
        /// Resource ID
        /// 計測中
        /// </summary>
        private const string ID_MEASURE_EXECUTING = "IDA10039";

        /// <summary>
        /// Resource ID
        /// 計測一時停止中
        /// </summary>
        private const string ID_MEASURE_TEMPORARY_STOP = "IDA10040";

        /// <summary>
        /// Resource ID
        /// 計測停止中
        /// </summary>
        private const string ID_MEASURE_STOPPED = "IDA10041";

        /// <summary>
        /// Resource ID
        /// 設定ロック
        /// </summary>
        private const string ID_SETUP_LOCK = "IDA10042";

        /// <summary>
        /// Resource ID
        /// 設定ロック解除
        /// </summary>
        private const string ID_SETUP_UNLOCK = "IDA10043";

        /// <summary>
        /// Resource ID
        /// 終了
        /// </summary>
        private const string ID_EXIT = "IDA10047";

        /// <summary>
        /// Resource ID
        /// 表示（タスクトレイメニュー）
        /// </summary>
        private const string ID_TASK_TRAY_DISPLAY = "IDA10048";

        /// <summary>
        /// Message ID
        /// 自動計測で設定と異なる機種のユニットを検出しました。
        /// </summary>
        private const string ID_MSG_AUTO_MEASURE_ERROR = "MEA10001";

        /// <summary>
        /// ウィンドウを閉じる要求のメッセージ
        /// </summary>
        private const int WM_CLOSE = 0x0010;
        #endregion

        #region 列挙型
        /// <summary>
        /// 起動オプション
        /// </summary>
        [Flags]
        public enum OptionParamKinds
        {
            /// <summary>
            /// 指定なし
            /// </summary>
            None = 0,

            /// <summary>
            /// 最小化で起動する（スプラッシュを表示しない）
            /// </summary>
            Minimum = 1
        }

        /// <summary>
        /// 画面切替ボタン
        /// </summary>
        public enum buttonIndex
        {
            /// <summary>
            /// 環境設定
            /// </summary>
            Environment,

            /// <summary>
            /// ユニット設定
            /// </summary>
            Unit,

            /// <summary>
            /// 目標値設定
            /// </summary>
            Target,

            /// <summary>
            /// モニタリング
            /// </summary>
            Monitoring,

            /// <summary>
            /// グラフ表示
            /// </summary>
            Graph,

            /// <summary>
            /// データ出力
            /// </summary>
            DataExport,

            /// <summary>
            /// 測定値記録
            /// </summary>
            Logging
        }
        #endregion

        #region メンバ変数
        /// <summary>
        /// 起動オプション
        /// </summary>
        private OptionParamKinds _optionParamKind = OptionParamKinds.None;

        /// <summary>
        /// 画面切替時に表示するメッセージID（割込み通信中）
        /// </summary>
        private string _interruptMsgId = string.Empty;

        /// <summary>
        /// 設定ロック状態
        /// </summary>
        private bool _isSetupLock = true;

        /// <summary>
        /// 各画面の選択条件
        /// </summary>
        private SelectCondition _selectingInfo;

        /// <summary>
        /// 設定書込み中フラグ
        /// </summary>
        private bool _settingFlg;

        /// <summary>
        /// 時刻書込み待ちフラグ
        /// </summary>
        private bool _timeWriteWaitFlg;

        /// <summary>
        /// 表示中の子フォーム
        /// </summary>
        private KMFormBase _childForm;

        /// <summary>
        /// 表示中の子フォームの画面
        /// </summary>
        private buttonIndex _childIndex;
        #endregion

        #region プロパティ
        /// <summary>
        /// 起動オプション
        /// </summary>
        public OptionParamKinds OptionParamKind
        {
            // Set only by SetOptionParam; it stays None when no recognised argument was passed.
            get { return this._optionParamKind; }
        }

        /// <summary>
        /// 画面切替時に表示するメッセージID（空文字で解除）
        /// </summary>
        public string InterruptMsgId
        {
            get { return this._interruptMsgId; }
            // An empty string turns the interrupt guard off, because ChildFormClose,
            // ChildForm_FormClosing and CloseConfirm all test IsNullOrEmpty before they look at
            // CommManager.InterruptState.
            set { this._interruptMsgId = value; }
        }

        /// <summary>
        /// 設定ロック状態（true:ロック中）
        /// </summary>
        public bool IsSetupLock
        {
            // Starts as true, and only SetupLockChange changes it; that method also updates the
            // buttons and notifies the open children.
            get { return this._isSetupLock; }
        }

        /// <summary>
        /// 各画面の選択条件
        /// </summary>
        public SelectCondition SelectingInfo
        {
            get { return this._selectingInfo; }
            // Kept on the parent so that a child screen can store its choices here and restore
            // them when FormChange creates it again, as MonitoringForm does for its waveform
            // graph.
            set { this._selectingInfo = value; }
        }

        /// <summary>
        /// 設定書込み中フラグ
        /// </summary>
        public bool SettingFlg
        {
            get { return this._settingFlg; }
            set { this._settingFlg = value; }
        }

        /// <summary>
        /// 時刻書込み待ちフラグ
        /// </summary>
        public bool TimeWriteWaitFlg
        {
            get { return this._timeWriteWaitFlg; }
            set { this._timeWriteWaitFlg = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MainForm()
        {
            this.InitializeComponent();
        }

        #region 公開メソッド
        /// <summary>
        /// 起動オプションの設定
        /// </summary>
        /// <param name="args">コマンドライン引数（"/Minimum" または "-Minimum"、大文字小文字を区別しない）</param>
        public void SetOptionParam(string[] args)
        {
            // Arguments that do not match are ignored. Repeating the option has no further effect
            // because the flag is ORed in.
            foreach (string arg in args)
            {
                // TrimStart removes every leading '/' or '-' and the comparison ignores case, so
                // "/Minimum", "-minimum" and "--MINIMUM" all match, while "Min" does not.
                if (string.Compare(arg.TrimStart('/', '-'), OptionParamKinds.Minimum.ToString(), true) == 0)
                {
                    this._optionParamKind |= OptionParamKinds.Minimum;
                }
            }

            // The window state is set from the collected flag after the loop, so it is applied
            // once however many times the option appears.
            if ((this._optionParamKind & OptionParamKinds.Minimum) == OptionParamKinds.Minimum)
            {
                this.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// 計測状態の表示切替
        /// </summary>
        /// <remarks>
        /// 通信マネージャが割込み処理の前後に定期計測を一時停止・再開したときに呼ばれる。
        /// </remarks>
        /// <param name="type">計測状態</param>
        public void ChangeDispMeasureType(SystemConfig.MeasureDispType type)
        {
            // Only the two running states are handled. Any other value leaves the label as it is;
            // MeasureWaitStop sets the stopped text itself.
            switch (type)
            {
                case SystemConfig.MeasureDispType.Executing:
                    // SetControlText also stores the resource ID in the label's Tag, so
                    // ReloadDisplayLanguage shows the current state in the new language.
                    this.SetControlText(this.lblMeasureState, ID_MEASURE_EXECUTING);
                    break;
                case SystemConfig.MeasureDispType.TemporaryStop:
                    this.SetControlText(this.lblMeasureState, ID_MEASURE_TEMPORARY_STOP);
                    break;
            }
        }

        /// <summary>
        /// 画面切替
        /// </summary>
        /// <param name="index">表示する画面</param>
        /// <param name="selectIndex">目標値設定画面で選択するタブ（1:ユニット 2:グループ、0:既定）</param>
        public void FormChange(buttonIndex index, int selectIndex)
        {
            try
            {
                // The wait cursor is reset in the finally block, which also covers the early
                // return when the current screen refuses to close.
                Cursor.Current = Cursors.WaitCursor;

                // 表示中の画面を閉じられない場合は切り替えない
                if (!this.ChildFormClose())
                {
                    return;
                }

                KMFormBase form = null;
                switch (index)
                {
                    case buttonIndex.Environment:
                        form = new EnvironmentSettingForm();
                        break;
                    case buttonIndex.Unit:
                        form = new UnitSettingForm();
                        break;
                    case buttonIndex.Target:
                        // Every button handler passes 0, so only a caller that passes 1 or 2 opens
                        // TargetSettingForm on a given tab; the other screens ignore selectIndex.
                        if (selectIndex == 0)
                        {
                            form = new TargetSettingForm();
                        }
                        else
                        {
                            form = new TargetSettingForm(selectIndex);
                        }
                        break;
                    case buttonIndex.Monitoring:
                        form = new MonitoringForm();
                        break;
                    case buttonIndex.Graph:
                        form = new GraphDisplayForm();
                        break;
                    case buttonIndex.DataExport:
                        form = new DataExportForm();
                        break;
                    case buttonIndex.Logging:
                        form = new LoggingForm();
                        break;
                }

                // The new form is wired up before Show, so its close events already reach this
                // form when the form first appears.
                form.MdiParent = this;
                form.TaskTrayCtrl = this.nicTaskTray;
                form.WindowState = FormWindowState.Maximized;
                // FormClosing lets the interrupt guard cancel a user close, and FormClosed clears
                // _childForm, which is the signal ChildFormClose relies on.
                form.FormClosing += new FormClosingEventHandler(this.ChildForm_FormClosing);
                form.FormClosed += new FormClosedEventHandler(this.ChildForm_FormClosed);
                // Only one child is tracked. ChildFormClose has just emptied this slot, so the
                // previous screen is already closed.
                this._childForm = form;
                this._childIndex = index;
                form.Show();
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// 定期計測中か
        /// </summary>
        /// <returns>true:定期計測中（割込みによる一時停止を含む）</returns>
        public bool MeasureCheck()
        {
            // Any state other than UnProcessing counts, so a measurement paused for interrupt
            // communication still reports true. btnMeasure_Click then stops it instead of starting
            // a second one.
            return Program.CommManager.MeasureState != CommunicationConfig.ProcessState.UnProcessing;
        }

        /// <summary>
        /// 定期計測を停止し、実行中の計測・集計の終了を待つ
        /// </summary>
        public void MeasureWaitStop()
        {
            Cursor.Current = Cursors.WaitCursor;

            // The stop is only requested here; the communication manager finishes the cycle in
            // progress by itself.
            Program.CommManager.ExecRegularMeasure(SystemConfig.InstructionType.Stop);

            // 実行中の周期は通信マネージャが終了時に後始末するので、それを待つ
            while (Program.CommManager.MeasureState != CommunicationConfig.ProcessState.UnProcessing
                || Program.CommManager.SummaryState != CommunicationConfig.ProcessState.UnProcessing)
            {
                // DoEvents keeps the window painting and lets queued messages for this form, such
                // as the manager's Invoke calls, run while the loop waits.
                Application.DoEvents();
                // Polls every 100 ms with no timeout. The loop ends only when both the measurement
                // state and the summary state are UnProcessing.
                Thread.Sleep(100);
            }

            // The labels change only after the wait, so the screen does not show the stopped text
            // while a cycle is still running.
            this.SetControlText(this.btnMeasure, ID_MEASURE_START);
            this.SetControlText(this.lblMeasureState, ID_MEASURE_STOPPED);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// 表示言語の再読込み
        /// </summary>
        /// <remarks>
        /// LanguageDefineStorage.ReloadInstance() の後に環境設定画面から呼ばれる。
        /// </remarks>
        public void ReloadDisplayLanguage()
        {
            // Text is applied again from the resource IDs kept in each Tag. The measurement and
            // lock texts chosen by SetControlText therefore come back in their current state, not
            // as the designer defaults.
            this.InitControl(this, this.Tag.ToString());
            this.ControlLangageSetting(this.pnlMenu);
            this.ControlLangageSetting(this.pnlState);
            // The tray icon text and its menu items are not in the control tree, so they are set
            // separately from the resource store.
            this.TaskTrayLangageSetting();
        }
        #endregion

        #region イベント
        /// <summary>
        /// 画面ロード
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.KMInf = Program.SettingData.KMInf;
                this.TaskTrayCtrl = this.nicTaskTray;

                // The tray icon reuses the form's icon and is made visible only after its texts
                // are set.
                this.nicTaskTray.Icon = this.Icon;
                this.TaskTrayLangageSetting();
                this.nicTaskTray.Visible = true;

                Program.CommManager.AutoMeasureError += new EventHandler(this.CommManager_AutoMeasureError);

                // Every run starts locked, whatever state the last run ended in; this also
                // disables the three settings buttons.
                this.SetupLockChange(true);
                // Delete is offered only when a password is stored, and WritePassword keeps this
                // in step afterwards.
                this.btnPasswordDelete.Enabled = (this.ReadPassword().Length != 0);
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 画面表示
        /// </summary>
        /// <remarks>
        /// 通信マネージャはこのフォームへ Invoke するため、ハンドル作成後のここで定期計測を自動開始する。
        /// </remarks>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // Starting here rather than in Load means the window handle already exists. An
                // error only shows a message and leaves the form open.
                this.MeasureStart();
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 画面を閉じた後（定期計測停止）
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                this.nicTaskTray.Visible = false;
                // Only a stop request is sent here, without the wait loop that MeasureWaitStop
                // uses.
                Program.CommManager.ExecRegularMeasure(SystemConfig.InstructionType.Stop);
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 子フォームを閉じる前
        /// </summary>
        /// <remarks>
        /// 子フォーム自身の閉じる操作（Ctrl+F4 など）でも、割込み通信中は画面を離れられない。
        /// </remarks>
        private void ChildForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes made by the user are blocked. Closes for other reasons, such as
            // CloseReason.MdiFormClosing when the parent closes, go through even during interrupt
            // communication.
            if (e.CloseReason == CloseReason.UserClosing && !string.IsNullOrEmpty(this._interruptMsgId)
                && Program.CommManager.InterruptState != CommunicationConfig.ProcessState.UnProcessing)
            {
                this.DispMsg(this._interruptMsgId);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 子フォームを閉じた後
        /// </summary>
        private void ChildForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The reference is cleared only if the closed form is still the tracked one, so
            // ChildFormClose sees null only once that form is really gone.
            if (sender == this._childForm)
            {
                this._childForm = null;
            }
        }

        /// <summary>
        /// 自動計測エラー通知（通信マネージャがUIスレッドで呼ぶ）
        /// </summary>
        private void CommManager_AutoMeasureError(object sender, EventArgs e)
        {
            this.DispMsg(ID_MSG_AUTO_MEASURE_ERROR);
        }

        private void btnEnvironmentSetting_Click(object sender, EventArgs e)
        {
            this.FormChange(buttonIndex.Environment, 0);
        }

        private void btnUnitSetting_Click(object sender, EventArgs e)
        {
            this.FormChange(buttonIndex.Unit, 0);
        }

        private void btnTargetSetting_Click(object sender, EventArgs e)
        {
            // Like the other screen buttons this passes 0, so the target screen opens on its
            // default tab.
            this.FormChange(buttonIndex.Target, 0);
        }

        private void btnMonitoring_Click(object sender, EventArgs e)
        {
            this.FormChange(buttonIndex.Monitoring, 0);
        }

        private void btnGraphDisplay_Click(object sender, EventArgs e)
        {
            this.FormChange(buttonIndex.Graph, 0);
        }

        private void btnDataExport_Click(object sender, EventArgs e)
        {
            this.FormChange(buttonIndex.DataExport, 0);
        }

        private void btnLogging_Click(object sender, EventArgs e)
        {
            this.FormChange(buttonIndex.Logging, 0);
        }

        /// <summary>
        /// 終了ボタン押下
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Close sends WM_CLOSE, so the exit button goes through the same CloseConfirm check in
            // WndProc as the title bar and the tray menu.
            this.Close();
        }

        /// <summary>
        /// 計測開始／停止ボタン押下
        /// </summary>
        private void btnMeasure_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.MeasureCheck())
                {
                    // This handler blocks inside MeasureWaitStop until the manager is idle.
                    this.MeasureWaitStop();
                }
                else
                {
                    this.MeasureStart();
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 設定ロック／ロック解除ボタン押下
        /// </summary>
        private void btnSetupLock_Click(object sender, EventArgs e)
        {
            try
            {
                // When _isSetupLock is true the click unlocks; the button text set by
                // SetupLockChange names the next action.
                if (this._isSetupLock)
                {
                    // パスワードが登録されている場合のみ確認する
                    string password = this.ReadPassword();
                    if (password.Length != 0)
                    {
                        using (PasswordReleaseDialog dialog = new PasswordReleaseDialog(password, true))
                        {
                            dialog.TaskTrayCtrl = this.nicTaskTray;
                            // Any result other than OK, including closing the dialog, keeps the
                            // lock.
                            if (dialog.ShowDialog(this) != DialogResult.OK)
                            {
                                return;
                            }
                        }
                    }
                    this.SetupLockChange(false);
                }
                else
                {
                    // 設定画面を表示中の場合は閉じてからロックする
                    if (this._childForm != null && this.IsSettingForm(this._childIndex) && !this.ChildFormClose())
                    {
                        // If a settings screen is open and cannot be closed, for example during
                        // interrupt communication, the form stays unlocked. Other screens stay
                        // open when locking.
                        return;
                    }
                    this.SetupLockChange(true);
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// パスワード変更ボタン押下
        /// </summary>
        private void btnPasswordChange_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog receives the stored password, which is an empty string when none is
                // registered.
                using (PasswordChangeDialog dialog = new PasswordChangeDialog(this.ReadPassword()))
                {
                    dialog.TaskTrayCtrl = this.nicTaskTray;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // The new password is stored only on OK, and WritePassword then enables
                        // the delete button.
                        this.WritePassword(dialog.NewPassword);
                    }
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// パスワード削除ボタン押下
        /// </summary>
        private void btnPasswordDelete_Click(object sender, EventArgs e)
        {
            try
            {
                using (PasswordReleaseDialog dialog = new PasswordReleaseDialog(this.ReadPassword(), false))
                {
                    dialog.TaskTrayCtrl = this.nicTaskTray;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // Deleting writes the encrypted form of an empty string instead of
                        // removing the registry value, and it disables the delete button.
                        this.WritePassword(string.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// タスクトレイアイコンのダブルクリック
        /// </summary>
        private void nicTaskTray_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.DisplayRestore();
        }

        /// <summary>
        /// タスクトレイメニュー「表示」
        /// </summary>
        private void tsmDisplay_Click(object sender, EventArgs e)
        {
            this.DisplayRestore();
        }

        /// <summary>
        /// タスクトレイメニュー「終了」
        /// </summary>
        private void tsmExit_Click(object sender, EventArgs e)
        {
            // Goes through WM_CLOSE and CloseConfirm like the exit button.
            this.Close();
        }
        #endregion

        #region 内部処理
        /// <summary>
        /// ウィンドウメッセージ処理
        /// </summary>
        /// <remarks>
        /// 閉じる要求（終了ボタン、タイトルバー、タスクトレイ）は、子フォームの FormClosing より前に
        /// 終了確認を行うため、WM_CLOSE の時点で確認する。
        /// </remarks>
        protected override void WndProc(ref Message m)
        {
            // Returning without calling base.WndProc drops the message, so no FormClosing or
            // FormClosed runs for this form or for its children.
            if (m.Msg == WM_CLOSE && !this.CloseConfirm())
            {
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// 終了確認
        /// </summary>
        /// <returns>true:終了する</returns>
        private bool CloseConfirm()
        {
            try
            {
                // 割込み通信中は終了しない
                if (!string.IsNullOrEmpty(this._interruptMsgId)
                    && Program.CommManager.InterruptState != CommunicationConfig.ProcessState.UnProcessing)
                {
                    // Exit is refused with the same message that blocks screen changes.
                    this.DispMsg(this._interruptMsgId);
                    return false;
                }

                // 終了確認画像が設定されていない場合は確認しない
                string imagePath = Program.SettingData.KMInf.Tables[SystemConfig.KMINF_APP_SETTINGS]
                    .Rows[0][SystemConfig.KMINF_APP_SETTINGS_CLOSE_INFO_IMAGE].ToString();
                // An empty path in row 0 of APP_SETTINGS turns the dialog off. A missing table or
                // row throws, and the catch below then lets the application close.
                if (imagePath.Length == 0)
                {
                    return true;
                }

                using (CloseDialog dialog = new CloseDialog(imagePath))
                {
                    dialog.TaskTrayCtrl = this.nicTaskTray;
                    // Only Yes closes the application; No, or closing the dialog, keeps it
                    // running.
                    return (dialog.ShowDialog(this) == DialogResult.Yes);
                }
            }
            catch (Exception ex)
            {
                // 確認画面を出せない場合は、終了できなくならないよう確認なしで終了する
                this.ExceptionHandling(ex);
                return true;
            }
        }

        /// <summary>
        /// 定期計測の開始
        /// </summary>
        private void MeasureStart()
        {
            // 開始後の最初の周期で機種の相違を確認する
            Program.CommManager.AutoMeasureFlg = true;
            Program.CommManager.ExecRegularMeasure(SystemConfig.InstructionType.Start);

            // The button now offers Stop, and the state label shows the running text through
            // ChangeDispMeasureType.
            this.SetControlText(this.btnMeasure, ID_MEASURE_STOP);
            this.ChangeDispMeasureType(SystemConfig.MeasureDispType.Executing);
        }

        /// <summary>
        /// 表示中の子フォームを閉じる
        /// </summary>
        /// <returns>true:子フォームなし（閉じた）、false:割込み通信中または子フォームが閉じるのを取り消した</returns>
        private bool ChildFormClose()
        {
            // 割込み通信中は画面を離れられない
            if (!string.IsNullOrEmpty(this._interruptMsgId)
                && Program.CommManager.InterruptState != CommunicationConfig.ProcessState.UnProcessing)
            {
                this.DispMsg(this._interruptMsgId);
                return false;
            }

            if (this._childForm != null)
            {
                // Close raises FormClosing first. If the child or ChildForm_FormClosing cancels,
                // FormClosed never fires and _childForm stays set.
                this._childForm.Close();
            }

            // True both when no child was open and when the close completed.
            return (this._childForm == null);
        }

        /// <summary>
        /// 設定ロック状態の切替
        /// </summary>
        /// <param name="isLock">true:ロック</param>
        private void SetupLockChange(bool isLock)
        {
            this._isSetupLock = isLock;

            // ボタンには次に行う操作を表示する
            this.SetControlText(this.btnSetupLock, isLock ? ID_SETUP_UNLOCK : ID_SETUP_LOCK);

            // Only the three settings screens are disabled; monitoring, graph, export and logging
            // stay available while locked. An open settings screen is closed by btnSetupLock_Click
            // before this runs.
            this.btnEnvironmentSetting.Enabled = !isLock;
            this.btnUnitSetting.Enabled = !isLock;
            this.btnTargetSetting.Enabled = !isLock;

            // Every open child that derives from KMFormBase receives LockStateChange, so it can
            // follow the new lock without being reopened.
            foreach (Form form in this.MdiChildren)
            {
                KMFormBase child = form as KMFormBase;
                if (child != null)
                {
                    child.LockStateChange();
                }
            }
        }

        /// <summary>
        /// 設定ロック中に開けない画面か
        /// </summary>
        private bool IsSettingForm(buttonIndex index)
        {
            // Matches the three buttons that SetupLockChange disables.
            return (index == buttonIndex.Environment || index == buttonIndex.Unit || index == buttonIndex.Target);
        }

        /// <summary>
        /// 登録済みパスワードの読込み
        /// </summary>
        /// <returns>パスワード（未登録の場合は空文字）</returns>
        private string ReadPassword()
        {
            object value = null;
            try
            {
                // The value is read from the current user's registry hive, so each Windows user
                // has a separate lock password.
                value = AppCommon.ReadRegistry(SystemConfig.RegistryBaseDir.CurrentUser, RegistryValueKind.String,
                                               SystemConfig.REGISTRY_PATH_LOCK_PASSWORD);
            }
            catch (Exception)
            {
                // レジストリキーが無い場合は、パスワード未登録
            }

            // A missing value arrives either as null or as a swallowed exception; both mean no
            // password is registered.
            if (value == null)
            {
                return string.Empty;
            }
            // The stored text is decrypted before use, matching PasswordEncryption in
            // WritePassword.
            return AppCommon.PasswordDecryption(value.ToString());
        }

        /// <summary>
        /// パスワードの登録（空文字で削除）
        /// </summary>
        /// <param name="password">パスワード</param>
        private void WritePassword(string password)
        {
            // The password is written in encrypted form under the current user's hive.
            AppCommon.WriteRegistry(SystemConfig.RegistryBaseDir.CurrentUser, RegistryValueKind.String,
                                    SystemConfig.REGISTRY_PATH_LOCK_PASSWORD, AppCommon.PasswordEncryption(password));
            this.btnPasswordDelete.Enabled = (password.Length != 0);
        }

        /// <summary>
        /// コントロールの表示文言をリソースIDで切り替える（言語の再読込みでも同じIDを使う）
        /// </summary>
        private void SetControlText(Control target, string id)
        {
            // The ID goes into Tag before the text is applied, so ReloadDisplayLanguage can apply
            // the current wording again later.
            target.Tag = id;
            this.InitControl(target, id);
        }

        /// <summary>
        /// タスクトレイの多言語表示設定
        /// </summary>
        private void TaskTrayLangageSetting()
        {
            LanguageDefineStorage storage = LanguageDefineStorage.GetInstance();
            // The tray icon's tooltip shows the system title.
            this.nicTaskTray.Text = storage.GetResource(SystemConfig.SYSTEM_TITLE_ID).Value;
            this.tsmDisplay.Text = storage.GetResource(ID_TASK_TRAY_DISPLAY).Value;
            this.tsmExit.Text = storage.GetResource(ID_EXIT).Value;
        }

        /// <summary>
        /// 最小化から元に戻す
        /// </summary>
        private void DisplayRestore()
        {
            // Only a minimized window is restored. A normal or maximized window keeps its size and
            // is only brought to the front.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            this.Activate();
        }
        #endregion
    }
}
