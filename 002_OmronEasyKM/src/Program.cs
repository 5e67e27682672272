/*
 * Starts the application. It checks the KMInf configuration file and takes a mutex named after the
 * product, so a second instance stops. It then builds the main form, shows a splash unless the
 * Minimum option is given, and verifies eight configuration files. Next it loads settings in a
 * fixed order, deletes expired measurement, summary and log files, and wires CommunicationManager
 * to the main form. Startup is padded to at least three seconds before Application.Run. Any
 * exception ends in a logged system-error message, and finally releases the mutex only when it was
 * taken.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Omron.EasyKM.Communications;
using Omron.EasyKM.Forms;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.FileIO;
using static Omron.EasyKM.Library.Common.SystemConfig;
using Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM
{
    static class Program
    {
        #region メッセージID
        /// <summary>
        /// 異常終了エラー
        /// </summary>
        private const string ID_MSG_SYSTEM_ERR = "MEZ00001";

        /// <summary>
        /// 起動時の検証エラー
        /// </summary>
        private const string ID_MSG_ENTRY_ERR = "MEZ00002";

        /// <summary>
        /// 二重起動
        /// </summary>
        private const string ID_MSG_DOUBLE_START = "MEZ00003";
        #endregion

        /// <summary>
        /// エラー表示メッセージ(ファイルが見つからない)
        /// </summary>
        private const string MSG_FORMAT_FILE = "FileNotFound[{0}]";

        /// <summary>
        /// エラー
        /// </summary>
        private const string ERROR_MSG = "ERROR";

        /// <summary>
        /// ローカルデータ格納構造体
        /// </summary>
        public struct SettingType
        {
            /// <summary>
            /// Holds the APP_SETTINGS table, whose first row's DAY_FORMAT sets the log date format
            /// at startup.
            /// </summary>
            public System.Data.DataSet KMInf;
            /// <summary>
            /// Holds the BASE table, whose NET_TYPE decides whether the interrupt read sets up a
            /// per-unit socket target.
            /// </summary>
            public System.Data.DataSet KMNet;
            public KMSeries KMSeries;
        }

        /// <summary>
        /// KM-Managerユニット情報
        /// </summary>
        public static KMUnit[] KMUnit = null;

        /// <summary>
        /// 通信マネージャクラス
        /// </summary>
        public static CommunicationManager CommManager = null;

        /// <summary>
        /// アラート監視の管理クラス
        /// </summary>
        public static Alert.AlertManager AlertManager = null;

        /// <summary>
        /// 設定情報
        /// </summary>
        public static SettingType SettingData;

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Mutex mutex = null;
            // Set only once the mutex is held. The double-start return skips the release in
            // finally, while later returns, such as the missing-file exit, do release it.
            bool acquired = false;

            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);


                //起動時の検証(ファイルの存在確認)

                bool hasTmpFile = false;
                var fileArr = new string[8];
                var fileController = FileController.GetInstance(1);
                fileArr[0] = fileController.GetConfigFileInstance(FileController.ConfigKind.KMInf).FilePath;

                // This check runs before the mutex exists, so returning here needs no release. The
                // message is the fixed ERROR text, not a LanguageDefineStorage lookup.
                if (!File.Exists(fileArr[0]))
                {
                    LogOutput.Ope(string.Format(MSG_FORMAT_FILE, fileArr[0]));
                    MessageBox.Show(ERROR_MSG, ERROR_MSG, MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    return;
                }

                //「KM-Managerコンフィグレーション」による編集作業中でないか確認する
                mutex = new Mutex(false, Application.ProductName);
                try
                {
                    // A zero timeout makes WaitOne return at once; false means another holder
                    // already owns the mutex.
                    if (!mutex.WaitOne(0, false))
                    {
                        MessageBox.Show(LanguageDefineStorage.GetInstance().GetMessage(ID_MSG_DOUBLE_START),
                                        ERROR_MSG, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                catch (AbandonedMutexException ex)//異常終了時の捨てMutexを解放して起動できるようにする
                {
                    // An AbandonedMutexException means a previous holder ended without releasing.
                    // The mutex named by the exception, when there is one, is released, and a
                    // zero-timeout wait is tried again before startup continues.
                    if (ex.Mutex != null)
                    {
                        ex.Mutex.ReleaseMutex();
                    }
                    mutex.WaitOne(0, false);
                }
                acquired = true;

                var uiStopWatch = new Stopwatch();

                //スプラッシュを表示する
                var mainForm = new MainForm();
                mainForm.SetOptionParam(args);

                // Bitwise test on the flags filled in by SetOptionParam from the command-line
                // args. The splash is skipped only when the Minimum bit is set.
                if ((mainForm.OptionParamKind & MainForm.OptionParamKinds.Minimum)
                    != MainForm.OptionParamKinds.Minimum)
                {
                    SplashForm.ShowSplash(mainForm);
                }
                
                // Timing starts after the splash decision and covers all of the loading below.
                uiStopWatch.Start();

                //initファイルの存在を確認する
                fileArr[0] = fileController.GetConfigFileInstance(FileController.ConfigKind.KMInf).FilePath;
                fileArr[1] = fileController.GetConfigFileInstance(FileController.ConfigKind.KMNet).FilePath;
                fileArr[2] = fileController.GetConfigFileInstance(FileController.ConfigKind.KMSetup_LineUp).FilePath;
                fileArr[3] = fileController.GetConfigFileInstance(FileController.ConfigKind.KMSetup_Param).FilePath;
                fileArr[4] = fileController.GetConfigFileInstance(FileController.ConfigKind.KMSetup_AddrMap).FilePath;
                fileArr[5] = fileController.GetConfigFileInstance(FileController.ConfigKind.KMSetup_DFrameStd).FilePath;
                fileArr[6] = fileController.GetConfigFileInstance(FileController.ConfigKind.KMSetup_DFrameExt).FilePath;
                fileArr[7] = fileController.GetConfigFileInstance(FileController.ConfigKind.Lang).FilePath;

                // Every missing file is logged before the single error message, so the log lists
                // all of them, not only the first.
                foreach (var file in fileArr)
                {
                    if (!File.Exists(file))
                    {
                        LogOutput.Ope(string.Format(MSG_FORMAT_FILE, file));
                        hasTmpFile = true;
                    }
                }
                if (hasTmpFile)
                {
                    MessageBox.Show(LanguageDefineStorage.GetInstance().GetMessage(ID_MSG_ENTRY_ERR),
                                    ERROR_MSG, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                //設定情報の呼び出し
                var success = true;

                LanguageDefineStorage.GetInstance();

                // Kept before the DAY_FORMAT read below, which indexes row 0 of
                // SettingData.KMInf's APP_SETTINGS table. A missing table or row throws into the
                // outer catch.
                success = AppInit.AppSettingLoad();

                //ログの形式を設定する
                LogOutput.SetDateFormat(SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString());

                //KM-Managerの接続設定情報を呼び出し
                success = AppInit.NetSettingLoad();

                //EasyKM-Managerの登録情報を呼出し
                success = AppInit.KMSettingLoad();

                //EasyKM-Managerの各ユニット毎の設定情報を呼出し
                //KM-Managerの登録情報とユニット情報が紐付き、ユニットを特定する
                //接続設定情報と組み合わせて、IPアドレスを指定する
                success = AppInit.KMUnitLoad();

                //保存期間を過ぎた計測・集計・ログファイルを削除する
                fileController.FileDelete(FileController.FileKind.Mea);
                fileController.FileDelete(FileController.FileKind.Sum);
                fileController.FileDelete(FileController.FileKind.Log);

                //通信マネージャクラスをインスタンス化、通信パラメータをセット
                CommManager = new CommunicationManager();
                CommManager.SetCommParam();

                //通信プロセスからUI処理イベントをコールできるようにMainFormをセットしておく
                CommManager.MainForm = mainForm;
                // The delegate lets the communication side call mainForm.ChangeDispMeasureType.
                // Like MainForm, it is attached before Application.Run shows the form.
                CommManager.MainDelegate = new DelegateChangeMeasureDisp(mainForm.ChangeDispMeasureType);

                //アラート監視マネージャクラスをインスタンス化
                AlertManager = new Alert.AlertManager();

                uiStopWatch.Stop();

                // Pads startup to 3000 ms. If loading took 1200 ms, the thread sleeps 1800 ms; at
                // 3000 ms or more there is no wait. The padding applies even when the Minimum
                // option suppressed the splash.
                if (uiStopWatch.ElapsedMilliseconds < 3000)
                {
                    Thread.Sleep((int)(3000 - uiStopWatch.ElapsedMilliseconds));
                }

                //ここでメインフォームを表示する
                Application.Run(mainForm);

                //ガベコレエラー対応
                GC.KeepAlive(mutex);
            }
            catch (System.Exception ex)
            {
                // The inner try stops a failure while logging or fetching the message text from
                // escaping Main; finally still runs afterwards.
                try
                {
                    LogOutput.Err(ex);
                    MessageBox.Show(LanguageDefineStorage.GetInstance().GetMessage(ID_MSG_SYSTEM_ERR),
                                                ERROR_MSG, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch
                {
                    //何もしない
                }
            }
            finally
            {
                if (acquired)
                {
                    // Reached after Application.Run returns, after an early return past the
                    // acquisition, or after any exception once acquired is true.
                    mutex.ReleaseMutex();
                }
            }
        }
    }
}
