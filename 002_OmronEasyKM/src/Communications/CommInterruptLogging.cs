/*
 * Runs one logging pass over the given unit numbers and reports the result to the requesting form.
 * For each unit it may point the shared CommBase socket at that unit, stamps the unit's
 * LoggingTime, starts an interrupt communication and records any error on that unit in
 * Program.KMUnit. After the loop it updates the consecutive-failure count, invokes the form
 * delegate with ExecutionCompletion and sets ExecEndState. CommBase, RequestForm, RequestDelegate
 * and LoggingMaxMeasurementTime must be set before Execute, and the Stopwatch and failure count
 * carry over between passes.
 */
using System;
using System.Windows.Forms;

using Omron.EasyKM.Library.Common.Communications;
using static Omron.EasyKM.Library.Common.SystemConfig;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Forms;
using System.Diagnostics;

namespace Omron.EasyKM.Communications
{
    /// <summary>
    /// 監視開始ログ取得クラス
    /// </summary>
    public class CommInterruptLogging
    {
        /// <summary>
        /// 処理終了状態列挙体
        /// </summary>
        public enum LoggingEndState
        {
            /// <summary>
            /// 処理継続
            /// </summary>
            ProcContinue = 0,
            /// <summary>
            /// 強制終了
            /// </summary>
            FailedEnd = 1,
            /// <summary>
            /// 計測到達時間終了
            /// </summary>
            MeasurementPassageEnd = 2
        }

        /// <summary>
        /// 設定クラス
        /// </summary>
        private CommunicationBase _commBase;

        /// <summary>
        /// 呼び出し画面デリゲート
        /// </summary>
        private DelegateFormRequest _delegateFormRequest;
        /// <summary>
        /// 呼び出し画面
        /// </summary>
        private KMFormBase _requestForm;

        /// <summary>
        /// 連続NGカウント
        /// </summary>
        private int _continuousnessFailedCount = 0;

        /// <summary>
        /// 実行中フラグ
        /// </summary>
        private bool _executing = false;

        /// <summary>
        /// ログ経過時間
        /// </summary>
        private Stopwatch _loggingElapsedTime;

        /// <summary>
        /// ログ最大計測時間
        /// </summary>
        private int _loggingMaxMeasureTime;

        /// <summary>
        /// 処理終了状態
        /// </summary>
        private LoggingEndState _execEndState;

        /// <summary>
        /// 設定クラスプロパティ
        /// </summary>
        public CommunicationBase CommBase
        {
            set { _commBase = value; }
            get { return (_commBase); }
        }

        /// <summary>
        /// デリゲートプロパティ
        /// </summary>
        public DelegateFormRequest RequestDelegate
        {
            set { _delegateFormRequest = value; }
        }
        /// <summary>
        /// 呼び出し画面プロパティ
        /// </summary>
        public KMFormBase RequestForm
        {
            set { _requestForm = value; }
        }

        /// <summary>
        /// 連続NGカウンタプロパティ
        /// </summary>
        public int ContinuousnessFailedCount
        {
            // Each Execute pass with any failing unit adds 1 and a fully successful pass resets it
            // to 0; Execute reports FailedEnd once it reaches 5.
            get { return this._continuousnessFailedCount; }
            set { this._continuousnessFailedCount = value; }
        }

        /// <summary>
        /// 実行中フラグ
        /// </summary>
        public bool Executing
        {
            get { return _executing; }
        }

        /// <summary>
        /// ログ経過時間プロパティ
        /// </summary>
        public Stopwatch LoggingElapsedTime
        {
            // Null until the first Execute creates and starts it; later passes reuse it, so time
            // is measured from the first pass, and setting it to null restarts the timer on the
            // next Execute.
            get { return _loggingElapsedTime; }
            set { _loggingElapsedTime = value; }
        }

        /// <summary>
        /// 計測最大時間
        /// </summary>
        public int LoggingMaxMeasurementTime
        {
            // Compared in milliseconds with the Stopwatch after each pass; left at its default of
            // 0, every pass that is not FailedEnd ends as MeasurementPassageEnd.
            set { _loggingMaxMeasureTime = value; }
        }

        /// <summary>
        /// 処理終了状態プロパティ
        /// </summary>
        public LoggingEndState ExecEndState
        {
            set { _execEndState = value; }
            get { return _execEndState; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommInterruptLogging()
        {
        }

        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="unitNo"></param>
        /// <param name="timeStamp">EasyKMManagerの収集基準データの発生日</param>
        public void Execute(int[] unitNo, DateTime timeStamp)
        {
            //連続NGカウント
            bool isFailed = false;
            _executing = true;

            //初回取得時は計時スタート
            if (_loggingElapsedTime == null)
            {
                _loggingElapsedTime = new Stopwatch();
                _loggingElapsedTime.Start();
            }

            foreach (int unitNos in unitNo)
            {
                try
                {                  
                    // NET_TYPE is read from the first BASE row inside the try for each unit, so a
                    // missing table or row becomes that unit's OtherError instead of stopping the
                    // loop.
                    string SetNetType = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["NET_TYPE"].ToString();
                    if (SetNetType.Equals("1"))

                    {
                        // When NET_TYPE is "1", the remote address and port are taken from this
                        // unit, the local port is set to 0, and the parameter set is assigned back
                        // onto CommBase so the next interrupt call goes to this unit.
                        var sparam = CommBase.CommunicationParameter.SocketSetupData;
                        sparam.RemoteAddress = Program.KMUnit[unitNos].EthernetIPAddr;
                        sparam.RemotePort = Program.KMUnit[unitNos].EthernetPortNo;
                        sparam.LocalPort = 0;
                        var param = CommBase.CommunicationParameter;
                        param.SocketSetupData = sparam;
                        CommBase.CommunicationParameter = param;
                    }

                    //監視状態モニタで確定した収集基準データの発生日時
                    Program.KMUnit[unitNos].LoggingTime = timeStamp;
                    // The calling form's Name picks the process. "LoggingForm" gets Interrupt17, which
                    // uses the LOGGING measure kind it sets; every other form gets Interrupt24.
                    if (_requestForm.Name == "LoggingForm")
                    {
                        _commBase.InterruptCommunicationStart(unitNos, CommunicationConfig.ProcessNo.Interrupt17);
                    }
                    else
                    {
                        _commBase.InterruptCommunicationStart(unitNos, CommunicationConfig.ProcessNo.Interrupt24);
                    }

                    // A nonzero errState marks a communication error and the CommBase state is
                    // stored on the unit; a successful call leaves the unit's earlier
                    // AbnormalState as it was.
                    if (_commBase.AbnormalState.errState != 0)
                    {
                        Program.KMUnit[unitNos].AbnormalState = CommBase.AbnormalState;
                        isFailed = true;
                    }
                        
                }
                catch (Exception ex)
                {
                    // An exception in any step for this unit is logged, stored on the unit as
                    // OtherError with the exception, and counts as a failure for the pass; the
                    // loop then goes on.
                    LogOutput.Err(ex);
                    var abnormalState = new CommunicationConfig.AbnormalStateStruct();
                    abnormalState.errState = CommunicationConfig.ErrState.OtherError;
                    abnormalState.exception = ex;
                    Program.KMUnit[unitNos].AbnormalState = abnormalState;

                    isFailed = true;
                }
             }

            //1回でも異常が発生したらNGカウント+1
            if (isFailed)
            {
                // Example: passes that fail, fail, then succeed give counts 1, 2, 0. An empty unit
                // array has no failures, so it also resets the count to 0.
                _continuousnessFailedCount++;
            }
            else
            {
                _continuousnessFailedCount = 0;
            }

            if (_requestForm.Visible == false)
            {
                Application.DoEvents();
            }
            // Control.Invoke runs the delegate on the form's UI thread and waits for it, so the
            // completion notice is handled before the end state is decided.
            _requestForm.Invoke(_delegateFormRequest, LoggingExecKind.ExecutionCompletion);

            //処理終了判定

            if (_continuousnessFailedCount >= 5)
            {
                // The failure check comes first, so a fifth failing pass in a row ends with
                // FailedEnd even when the maximum time has also passed.
                _execEndState = LoggingEndState.FailedEnd;
            }
            else if (_loggingMaxMeasureTime <= _loggingElapsedTime.ElapsedMilliseconds)
            {
                _execEndState = LoggingEndState.MeasurementPassageEnd;
            }
            else
            {
                _execEndState = LoggingEndState.ProcContinue;
            }

            _executing = false;
        }

        /// <summary>
        /// Endの呼び出し処理
        /// </summary>
        public void ExecuteEnd()
        {
            // Each of these three methods only sends its own LoggingExecKind to the form through
            // the same delegate and leaves the logging state unchanged.
            _requestForm.Invoke(_delegateFormRequest, LoggingExecKind.ExecuteEnd);
        }

        /// <summary>
        /// MeasurementPassageEndの呼び出し処理
        /// </summary>
        public void ExecuteMeasurementPassageEnd()
        {
            _requestForm.Invoke(_delegateFormRequest, LoggingExecKind.ExecuteMeasurementPassageEnd);
        }

        /// <summary>
        /// FailedEndの呼び出し処理
        /// </summary>
        public void ExecuteFailedEnd()
        {
            _requestForm.Invoke(_delegateFormRequest, LoggingExecKind.ExecuteFailedEnd);
        }


    }
}
