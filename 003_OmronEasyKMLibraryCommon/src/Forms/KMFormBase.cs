/*
 * Base Windows Forms form that prepares itself during Load: it translates controls whose Tag holds
 * a resource ID using LanguageDefineStorage, attaches a mouse-wheel handler to every control, and
 * records the sizes of its top-level TabControls, which are put back when the form is first shown.
 * Messages go through DispMsg, which picks buttons and icon from the message ID, brings the window
 * (or its MDI parent) to the front, and parks a minimized window off-screen while the box is open.
 * ExceptionHandling logs an error and shows a single error notice, using a flag to avoid stacking
 * dialogs. KMInf is read only when a translated text contains a date or month placeholder, and
 * TaskTrayCtrl is optional.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.Utility;
using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Library.Common.Forms
{
    /// <summary>
    /// EasyKM共通フォームクラス
    /// </summary>
    public partial class KMFormBase : Form
    {
        /// <summary>
        /// タブの安全なサイズ情報
        /// </summary>
        private struct TabSizeInfoStruct
        {
            /// <summary>
            /// タブ名
            /// </summary>
            public string TabName;
            /// <summary>
            /// タブサイズ
            /// </summary>
            public System.Drawing.Size TabSize;
        }
        /// <summary>
        /// フォーム名
        /// </summary>
        private string _formName;

        /// <summary>
        /// 画面編集中フラグ
        /// </summary>
        private bool _editFlg;

        /// <summary>
        /// システム異常発生フラグ
        /// </summary>
        private bool _systemErrFlg;

        /// <summary>
        /// KM基本情報
        /// </summary>
        private DataSet _kmInf;

        /// <summary>
        /// Tray icon whose ContextMenuStrip is disabled while DispMsg shows a message box; when it
        /// is null, the tray step is skipped.
        /// </summary>
        private NotifyIcon _taskTrayCtrl;


        //タブの安全なサイズ情報
        List<TabSizeInfoStruct> TabSizeInfo;

        //---プロパティ---------------------
        /// <summary>
        /// フォーム名
        /// </summary>
        private string FormName
        {
            //---SET---
            set
            {
                this._formName = value;
            }
            //---GET---
            get
            {
                return this._formName;
            }
        }

        /// <summary>
        /// 画面編集中フラグ
        /// </summary>
        public bool EditFlg
        {
            //---SET---
            set
            {
                this._editFlg = value;
            }
            //---GET---
            get
            {
                return this._editFlg;
            }
        }

        /// <summary>
        /// システム異常発生フラグ
        /// </summary>
        private bool SystemErrFlg
        {
            //---SET---
            set
            {
                // Set to true while the error notice from ExceptionHandling is pending. It stays
                // true if that notice does not return OK, which blocks further notices until Load
                // resets it.
                this._systemErrFlg = value;
            }
            //---GET---
            get
            {
                return this._systemErrFlg;
            }
        }

        /// <summary>
        /// KM基本情報
        /// </summary>
        public DataSet KMInf
        {
            //---SET---
            set
            {
                // Write-only. The DataSet is read only through _kmInf in InitControl, where it
                // must contain an APP_SETTINGS table with at least one row.
                this._kmInf = value;
            }
        }

        /// <summary>
        /// Write-only. Forms that are never given a tray icon just skip the menu disabling in
        /// DispMsg.
        /// </summary>
        public NotifyIcon TaskTrayCtrl
        {
            //---SET---
            set
            {
                this._taskTrayCtrl = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KMFormBase()
        {
            this.InitializeComponent();
            // DoubleBuffer, UserPaint and AllPaintingInWmPaint together make the form paint into
            // an off-screen buffer during WM_PAINT only, which reduces flicker.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        #region イベント
        /// <summary>
        /// マウスホイールイベント
        /// フォーム全体のスクロールに対して処理するテキストにもイベントを通知する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void Form_MouseWheel(object sender, MouseEventArgs e)
        {
            // The exact runtime type name is compared, so a ComboBox subclass with any other name
            // keeps its drop-down open.
            if (sender.GetType().Name == "ComboBox" ||
                sender.GetType().Name == "KMCombo")
            {
                ((ComboBox)sender).DroppedDown = false;
            }
            // Mono passes a plain MouseEventArgs, which has no Handled flag to set.
            if (e is HandledMouseEventArgs)
            {
                ((HandledMouseEventArgs)e).Handled = true;
            }
        }

        #endregion

        /// <summary>
        /// Controlの多言語表示設定
        /// </summary>
        /// <remarks>
        /// 共通翻訳ID対応のためサブルーチン化
        /// </remarks>
        /// <param name="top"></param>
        protected void ControlLangageSetting(Control top)
        {
            // Only direct children are handled here; grandchildren are reached through the
            // recursive call below. A control that has a Tag is translated and still has its own
            // children visited.
            foreach (Control control in top.Controls)
            {
                //IDを持っている場合
                if (control.Tag != null && control.Tag.ToString().Length != 0)
                {
                    InitControl(control, control.Tag.ToString());
                }
                //IDを持っていないテキストボックス
                else if (control.GetType().Name == "TextBox")
                {
                    // A TextBox without an ID gets the common ID IDZ00001, which at least sets its
                    // font from the resource.
                    InitControl(control, "IDZ00001");
                }

                //ユーザコントロール内には言語設定処理を追加しないため、スルーする。
                //但し、KMMachinePanel内のLabelは設定する。
                if (control.GetType().Name.Substring(0, 2) != "KM" || control.GetType().Name == "KMMachinePanel")
                {
                    // Recursion skips controls whose type name starts with "KM", apart from
                    // KMMachinePanel. Those user controls keep their own texts, but the labels
                    // inside KMMachinePanel are translated.
                    this.ControlLangageSetting(control);
                }
            }
        }

        /// <summary>
        /// マウスホイールイベント設定
        /// </summary>
        /// <remarks>
        /// フォーム全体のスクロールに対して処理するテキストにもイベントを通知する
        /// 共通翻訳ID対応のためサブルーチン化
        /// </remarks>
        /// <param name="top"></param>
        protected void ControlMouseWheelEventsSetting(Control top)
        {
            //フォームに適用
            top.MouseWheel += new MouseEventHandler(this.Form_MouseWheel);

            // Every descendant is hooked, not just direct children. Each call adds handlers again,
            // so calling this twice on the same tree runs Form_MouseWheel twice per wheel event.
            foreach (Control control in top.Controls)
            {
                //コントロール上のマウスホイールイベントをフォームイベントへオーバーライド
                control.MouseWheel += new MouseEventHandler(this.Form_MouseWheel);
                this.ControlMouseWheelEventsSetting(control);
            }
        }

        #region 制御
        /// <summary>
        /// コントロールの初期化処理
        /// </summary>
        /// <param name="target">対象のコントロールクラス</param>
        /// <param name="id">メッセージID</param>
        protected void InitControl(Control target, string id)
        {
            //翻訳データ取得
            ResourceData[] res = LanguageDefineStorage.GetInstance().GetResourceAll(id);

            // Only the first entry decides. If it has no Value, the control keeps its current font
            // and text.
            if (res[0].Value == null)
            {
                return;
            }
            // A failure here, such as a missing APP_SETTINGS row or a bad font name, is passed to
            // ExceptionHandling, which logs it and shows the error notice.
            try
            {
                //フォント設定
                target.Font = new Font(res[0].Font, target.Font.Size, target.Font.Style); 

                //コントロール種類毎に初期化処理
                switch (target.GetType().Name)
                {
                    //部品の初期化
                    case "TextBox":
                        { break; }
                    // Each resource entry for the ID becomes one list item, pairing the displayed
                    // Value with its SubID. The list is cleared first so repeated initialization
                    // does not duplicate items.
                    case "ComboBox":
                    case "KMCombo":
                        {
                            ((ComboBox)target).Items.Clear();
                            foreach (ResourceData r in res)
                            {
                                ((ComboBox)target).Items.Add(new KMListItem(r.Value, r.SubID));
                            }
                            break;
                        }
                    // Any other control type gets the first entry's text. Only one placeholder
                    // kind is replaced: when $DayFormat is present, $MonthFormat is left as is.
                    default:
                        //特殊データ
                        if (res[0].Value.IndexOf("$DayFormat") != -1)
                        {
                            // Single quotes are stripped from the configured format. For example,
                            // DAY_FORMAT "yyyy'/'MM'/'dd" turns "Date ($DayFormat)" into "Date
                            // (yyyy/MM/dd)".
                            string DayFormat = this._kmInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString(); DayFormat = DayFormat.Replace("'", "");
                            target.Text = res[0].Value.Replace("$DayFormat", DayFormat);
                        }
                        else if (res[0].Value.IndexOf("$MonthFormat") != -1)
                        {
                            string MonthFormat = this._kmInf.Tables["APP_SETTINGS"].Rows[0]["MONTH_FORMAT"].ToString(); MonthFormat = MonthFormat.Replace("'", "");
                            target.Text = res[0].Value.Replace("$MonthFormat", MonthFormat);
                        }
                        else
                        {
                            target.Text = res[0].Value;
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                this.ExceptionHandling(ex);
            }
        }

        #endregion

        /// <summary>
        /// Public entry point so custom controls can show messages through the protected DispMsg,
        /// with buttons and icon chosen from the ID.
        /// </summary>
        public DialogResult CallDispMsgForCustomCtrl(string id, params string[] contents)
        {
            return this.DispMsg(id, contents);
        }

        /// <summary>
        /// メッセージ表示処理
        /// </summary>
        /// <param name="id">メッセージID</param>
        /// <param name="contents">メッセージに埋め込む対象データ</param>
        /// <returns>メッセージ戻り値</returns>
        protected DialogResult DispMsg(string id, params string[] contents)
        {
            MessageBoxButtons mb;
            MessageBoxIcon mi;

            //自動選択
            switch (id.Substring(1, 1))
            {
                case "I":
                    {
                        mb = MessageBoxButtons.OK;
                        mi = MessageBoxIcon.Information;
                        break;
                    }
                // Questions and warnings both offer Yes/No, so callers must compare the result
                // against DialogResult.Yes.
                case "Q":
                    {
                        mb = MessageBoxButtons.YesNo;
                        mi = MessageBoxIcon.Question;
                        break;
                    }
                case "W":
                    {
                        mb = MessageBoxButtons.YesNo;
                        mi = MessageBoxIcon.Warning;
                        break;
                    }
                case "E":
                    {
                        mb = MessageBoxButtons.OK;
                        mi = MessageBoxIcon.Error;
                        break;
                    }
                default:
                    {
                        mb = MessageBoxButtons.OK;
                        mi = MessageBoxIcon.Information;
                        break;
                    }
            }

            return this.DispMsg(id, mb, mi, contents);
        }

        /// <summary>
        /// メッセージ表示処理
        /// </summary>
        /// <param name="id">メッセージID</param>
        /// <param name="contents">メッセージに埋め込む対象データ</param>
        /// <returns>メッセージ戻り値</returns>
        protected DialogResult DispMsg(string id, MessageBoxButtons mb, MessageBoxIcon mi, params string[] contents)
        {
            try
            {
                // The message text has contents embedded, and the dialog title always comes from
                // the common resource IDZ00000.
                string msg = LanguageDefineStorage.GetInstance().GetMessage(id, contents);
                string title = LanguageDefineStorage.GetInstance().GetResource("IDZ00000").Value;

                // These hold the window geometry so it can be restored after the dialog. They stay
                // empty when nothing is minimized, because then nothing is restored.
                System.Drawing.Size MinSize = new Size();
                System.Drawing.Size Size = new Size();
                System.Drawing.Point Location = new Point();

                if (this.MdiParent != null)
                {
                    //MdiParentが最小化されている場合
                    if (this.MdiParent.WindowState == FormWindowState.Minimized)
                    {
                        //メッセージボックスの表示位置を画面外に逃がす
                        //バッファ

                        MinSize = this.MdiParent.MinimumSize;
                        Size = this.MdiParent.Size;
                        Location = this.MdiParent.Location;

                        // MinimumSize is lowered before Size because Size is clamped to
                        // MinimumSize, so reversing the order would leave the window at its old
                        // minimum. Toggling TopMost around DoEvents brings the window forward
                        // without leaving it permanently on top.
                        this.MdiParent.Location = new Point(-100, -100);
                        this.MdiParent.MinimumSize = new Size(1, 1);
                        this.MdiParent.Size = new Size(1, 1);
                        this.MdiParent.TopMost = true;
                        Application.DoEvents();
                        this.MdiParent.TopMost = false;
                    }
                    else
                    {
                        this.MdiParent.TopMost = true;
                        Application.DoEvents();
                        this.MdiParent.TopMost = false;
                    }
                }
                //自フォームが最小化されている場合
                else if (this.WindowState == FormWindowState.Minimized)
                {
                    //メッセージボックスの表示位置を画面外に逃がす

                    MinSize = this.MinimumSize;
                    Size = this.Size;
                    Location = this.Location;

                    this.Location = new Point(-100, -100);
                    this.MinimumSize = new Size(1, 1);
                    this.Size = new Size(1, 1);
                    this.TopMost = true;
                    Application.DoEvents();
                    this.TopMost = false;
                }
                //自フォームが通常表示状態の場合
                else
                {
                    // A normally displayed form is only raised to the front, so the message box
                    // opens over it.
                    this.TopMost = true;
                    Application.DoEvents();
                    this.TopMost = false;
                }


                //通知中は最小化を禁止するため、タスクトレイメニューをグレーアウト
                if (_taskTrayCtrl != null)
                {
                    _taskTrayCtrl.ContextMenuStrip.Enabled = false;
                }

                // Modal call. Execution stays here until the user answers.
                DialogResult recival = MessageBox.Show(msg, title, mb, mi);
                
                //通知終了後、タスクトレイメニューを有効に戻す
                if (_taskTrayCtrl != null)
                {
                    _taskTrayCtrl.ContextMenuStrip.Enabled = true;
                }

                //フォームを元の表示状態に戻す

                if (this.MdiParent != null)
                {
                    //MdiParentが最小化されている場合
                    if (this.MdiParent.WindowState == FormWindowState.Minimized)
                    {
                        //MdiParentを元の状態にする
                        //表示
                        this.MdiParent.Size = Size;
                        //最小値
                        this.MdiParent.MinimumSize = MinSize;
                        //表示位置
                        this.MdiParent.Location = Location;
                    }
                }
                //自フォームが最小化されている場合
                else if (this.WindowState == FormWindowState.Minimized)
                {
                    //表示
                    this.Size = Size;
                    //最小値
                    this.MinimumSize = MinSize;
                    //表示位置
                    this.Location = Location;
                }


                return recival;
            }
            //処理制御中の例外
            catch (Exception) { }

            // Any failure while showing the dialog or restoring the window yields No, so callers
            // checking for Yes or OK treat it as a negative answer.
            return DialogResult.No;
        }

        /// <summary>
        /// Logs the exception as an operation log entry under the form name and as an error log
        /// entry, then shows the error notice. Failures while logging are ignored so the notice is
        /// still attempted.
        /// </summary>
        protected void ExceptionHandling(Exception ex)
        {
            try
            {
                LogOutput.Ope(this.FormName, "Error", ex.Message);
                LogOutput.Err(ex);
            }
            catch
            {
                //エラーハンドリングは何もしない。
            }
            finally
            {
                //1度しか表示しない。遷移状態によってはオブジェクト解放後の参照で例外が発生する
                try
                {
                    // Only one notice is open at a time. MEZ00001 has an OK button, so a normal
                    // close returns OK and re-arms the flag. If DispMsg fails and returns No, the
                    // flag stays set and later errors are logged without a dialog.
                    if (this.SystemErrFlg == false)
                    {
                        SystemErrFlg = true;

                        //エラー通知メッセージ
                        DialogResult ret = this.DispMsg("MEZ00001");
                        if (ret == DialogResult.OK)
                        {
                            SystemErrFlg = false;
                        }
                    }
                }
                catch
                {
                    //エラーを潰す。フレームワーク上、メソッド化していることで対応の難しい例外が多数ある
                }
            }
        }

        /// <summary>
        /// LockState切替通知処理
        /// </summary>
        public virtual void LockStateChange()
        {
        }

        /// <summary>
        /// Does nothing at design time, so the designer does not translate, log or touch the tray.
        /// </summary>
        private void BaseForm_Load(object sender, EventArgs e)
        {
            if (this.DesignMode == false)
            {
                // The name of the form raising Load becomes the tag used in every log entry of
                // this form.
                this.FormName = ((Form)sender).Name;
                LogOutput.Ope(this.FormName, "Form_Load");

                //画面内翻訳処理
                if (this.Tag != null && this.Tag.ToString().Length != 0)
                {
                    // The form's own Tag ID translates its caption and font before its controls
                    // are processed.
                    InitControl(this, this.Tag.ToString());
                }
                ControlLangageSetting(this);
  
                //マウスホイールイベントの設定
                ControlMouseWheelEventsSetting(this);

                //編集フラグを解除
                this.EditFlg = false;

                this.SystemErrFlg = false;

                // A new list on each Load, so sizes from an earlier load are dropped.
                this.TabSizeInfo = new List<TabSizeInfoStruct>();

                // A struct is a value type, so each Add stores a copy and reusing one variable
                // keeps the entries independent.
                TabSizeInfoStruct TabInfo;

                //タブ情報格納
                foreach (Control con in this.Controls)
                {
                    //タブのサイズ情報を保持する
                    if (con.GetType() == typeof(TabControl))
                    {
                        // Only direct children whose exact type is TabControl are recorded;
                        // subclasses and nested tab controls are not.
                        TabInfo.TabName = con.Name;
                        TabInfo.TabSize = con.Size;

                        this.TabSizeInfo.Add(TabInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the close entry under the name captured at Load.
        /// </summary>
        private void BaseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DesignMode == false)
            {
                LogOutput.Ope(this.FormName, "Form_FormClosed");
            }
        }

        /// <summary>
        /// Runs at the first display and puts back the sizes recorded at Load, undoing any size
        /// change made to those tab controls in between.
        /// </summary>
        private void KMFormBase_Shown(object sender, EventArgs e)
        {
            if (this.DesignMode == false)
            {
                //タブコントロールのサイズを元に戻す
                foreach (TabSizeInfoStruct t in this.TabSizeInfo)
                {
                    // Each tab control is found again by its recorded name among the form's direct
                    // children.
                    this.Controls[t.TabName].Size = t.TabSize;
                }
            }
        }

    }
}
