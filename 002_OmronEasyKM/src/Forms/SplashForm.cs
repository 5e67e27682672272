/*
 * Shows a plain splash window on a separate STA thread that runs its own message loop, so the
 * calling thread can keep loading. ShowSplash blocks on a ManualResetEvent until the splash's
 * Shown event fires, then hooks the main form's Shown event. That handler closes the splash on its
 * own thread and activates the main form. The static fields are shared by both threads.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// 起動中表示（スプラッシュ）画面
    /// </summary>
    /// <remarks>
    /// 言語・設定の読込み前に表示するため、翻訳を使わない普通のフォームとする。
    /// メインスレッドが読込みを続けられるよう専用のUIスレッドで表示し、メイン画面の表示時に閉じる。
    /// </remarks>
    public partial class SplashForm : Form
    {
        /// <summary>
        /// 表示中のスプラッシュ画面
        /// </summary>
        private static SplashForm _splash;

        /// <summary>
        /// スプラッシュ画面の表示完了通知
        /// </summary>
        private static ManualResetEvent _shownEvent;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SplashForm()
        {
            this.InitializeComponent();
            // The product name comes from assembly attributes, so no language file is needed yet.
            this.lblTitle.Text = Application.ProductName;
        }

        /// <summary>
        /// スプラッシュ画面の表示
        /// </summary>
        /// <param name="mainForm">表示されたときにスプラッシュを閉じるメイン画面</param>
        public static void ShowSplash(MainForm mainForm)
        {
            _shownEvent = new ManualResetEvent(false);

            Thread thread = new Thread(new ThreadStart(SplashThread));
            // 起動に失敗してメイン画面を表示しないまま終了する場合も、プロセスを残さない
            thread.IsBackground = true;
            // Windows Forms needs an STA thread to run a message loop.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            // 表示されてから閉じる要求を受け付ける
            _shownEvent.WaitOne();

            mainForm.Shown += new EventHandler(MainForm_Shown);
        }

        /// <summary>
        /// スプラッシュ画面のUIスレッド
        /// </summary>
        private static void SplashThread()
        {
            _splash = new SplashForm();
            _splash.Shown += new EventHandler(SplashForm_Shown);
            Application.Run(_splash);
        }

        /// <summary>
        /// スプラッシュ画面の表示完了
        /// </summary>
        private static void SplashForm_Shown(object sender, EventArgs e)
        {
            _shownEvent.Set();
        }

        /// <summary>
        /// メイン画面の表示（スプラッシュ画面を閉じる）
        /// </summary>
        private static void MainForm_Shown(object sender, EventArgs e)
        {
            // This runs on the main thread, so Close is marshalled to the splash thread; closing
            // the form ends the Application.Run there.
            _splash.Invoke(new MethodInvoker(_splash.Close));
            ((Form)sender).Activate();
        }
    }
}
