/*
 * Drives all unit communication: a periodic timer runs a measure-then-summarize cycle over the
 * targeted units, and one-shot interrupt operations (test, reads, writes, mode shifts, resets,
 * extraction logging) suspend that cycle while they talk to the units. Each interrupt method marks
 * the interrupt state as Processing and calls PrepareInterrupt to wait out an in-flight cycle and
 * park the timer. It then runs its worker, and RegularMeasureRestart rearms the timer at the next
 * aligned slot. All workers receive the one CommunicationBase built in the constructor and
 * refreshed by SetCommParam. MainForm and MainDelegate must be set before an interrupt runs while
 * regular measurement is active, since pausing and resuming invoke them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.Communications;
using static Omron.EasyKM.Library.Common.Communications.CommunicationConfig;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Forms;
using static Omron.EasyKM.Library.Common.SystemConfig;
using Timer = System.Threading.Timer;

namespace Omron.EasyKM.Communications
{
    /// <summary>
    /// Public Exec methods run on the caller's thread, except the test, which runs on its own
    /// background thread. The two timer callbacks run on thread-pool threads and the logging stop
    /// runs on another thread, so the state fields below are read and written from several threads.
    /// </summary>
    public class CommunicationManager
    {
        //# Arrangement of declaration of the local variable (modification for high-speed operation)
        private bool regTempStopFlg = false;        // Flag of temporary suspenses of regular measurement

        /// <summary>
        /// Holds the measure, summary and interrupt states. IntervalMeasure sets measure and
        /// summary, and the interrupt methods set the interrupt state. PrepareInterrupt and the
        /// Stop path read measure and summary to decide whether to wait or to defer cleanup.
        /// </summary>
        private ProcessStateStruct _procState = new ProcessStateStruct();	// State value of process execution

        /// <summary>
        /// Single connection object handed to each worker in the constructor; SetCommParam updates
        /// its settings in place rather than replacing it.
        /// </summary>
        private CommunicationBase _commBase;

        /// <summary>
        /// Regular measurement timer, where null means stopped. While an interrupt runs it stays
        /// non-null but is parked with an infinite due time, so a non-null value does not mean it
        /// is firing.
        /// </summary>
        private Timer _measureTimer = null;
        /// <summary>
        /// Extraction logging timer. Non-null means a logging session is active, and
        /// ExecInterruptLoggingStart returns early while it is set.
        /// </summary>
        private Timer _interruptTimer = null;

        private CommRegularMeasure _commRegularMeasure;
        private CommRegularSummary _commRegularSummary;
        /// <summary>
        /// Each interrupt worker below is paired with one Exec method and gets the shared
        /// connection in the constructor.
        /// </summary>
        private CommInterruptTest _commInterruptTest;
        private CommInterruptParamRead _commInterruptParamRead;
        private CommInterruptParamWrite _commInterruptParamWrite;
        private CommInterruptTimeRead _commInterruptTimeRead;
        private CommInterruptIVSelRead _commInterruptIVSelRead;
        private CommInterruptExtract _commInterruptExtract;
        private CommInterruptAttributeRead _commInterruptAttributeRead;
        private CommInterruptLogging _commInterruptLogging;
        private CommInterruptThresholdRead _commInterruptThresholdRead;
        private CommInterruptThresholdWrite _commInterruptThresholdWrite;
        private CommInterruptThreeStateCalcRead _commInterruptThreeStateCalcRead;
        private CommInterruptApplicationCircuitRead _commInterruptApplicationCircuitRead;
        private CommInterruptTimeWrite _commInterruptTimeWrite;
        private CommInterruptOpeShiftSettingMode _commInterruptOpeShiftSettingMode;
        private CommInterruptOpeShiftMeasureMode _commInterruptOpeShiftMeasureMode;
        private CommInterruptMeasureValReset _commInterruptMeasureValReset;


        
        /// <summary>
        /// Cancel request read by the test thread before each targeted unit and by IntervalLogging
        /// before each pass. The test thread and LoggingEndProc set it back to false when they
        /// finish.
        /// </summary>
        private bool _execCancel = false;
        /// <summary>
        /// Written by ExecInterruptTest before its thread starts, and overwritten by the thread
        /// only when the run is cancelled.
        /// </summary>
        private int _cancelUnitNo = 0;

        /// <summary>
        /// Replaced with a new list at the start of each test run, then filled with the unit
        /// numbers whose test reported failure. Read it only after InterruptState returns to
        /// UnProcessing.
        /// </summary>
        private List<int> _failedGetUnitList;

        /// <summary>
        /// PrepareInterrupt and RegularMeasureRestart call Invoke on this form, which blocks the
        /// calling thread until the UI thread has run the delegate.
        /// </summary>
        private KMFormBase _mainForm;
        /// <summary>
        /// Called with a MeasureDispType value: TemporaryStop when the timer is parked, and
        /// Executing when it is rearmed.
        /// </summary>
        private Delegate _mainDelegate;

        #region Properties

        public ProcessState MeasureState
        {
            get { return _procState.measureState; }
        }

        public ProcessState SummaryState
        {
            get { return _procState.summaryState; }
        }

        public ProcessState InterruptState
        {
            get { return _procState.InterruptState; }
        }

        /// <summary>
        /// Set up for cancellation instruction.
        /// </summary>
        public bool ExecCancel
        {
            // Setting true makes the test thread stop before its next targeted unit, and makes
            // IntervalLogging skip its pass and leave its timer parked.
            set { _execCancel = value; }
        }

        public int CancelUnitNo
        {
            get { return _cancelUnitNo; }
        }

        public List<int> FailedGetUnitList
        {
            // Returns the list object itself, so it reflects a running test while that test fills
            // it.
            get { return _failedGetUnitList; }
        }
        
        /// <summary>
        /// Main form
        /// </summary>
        public KMFormBase MainForm
        {
            set { _mainForm = value; }
        }

        /// <summary>
        /// Main screen delegate method
        /// </summary>
        public Delegate MainDelegate
        {
            set { _mainDelegate = value; }
        }

        /// <summary>
        /// Aligned time at which the next regular pass should start. IntervalMeasure sleeps until
        /// this time when the timer fires early, because the due time may have been shortened by a
        /// whole cycle.
        /// </summary>
        private DateTime measureTargetTime = DateTime.MinValue;
        /// <summary>
        /// Whole-second time at which the next log pass should start. It is reset to MinValue at
        /// each logging start, so the first pass does not wait.
        /// </summary>
        private DateTime loggingTargetTime = DateTime.MinValue;

        private bool _autoMeasureFlg;
        /// <summary>
        /// One-shot request. The next regular pass checks the units for DiffTypeAssumable errors,
        /// raises AutoMeasureError if it finds any, then clears the flag.
        /// </summary>
        public bool AutoMeasureFlg
        {
            get { return _autoMeasureFlg; }
            set { _autoMeasureFlg = value; }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Copies series, unit and network settings from Program into the shared connection, then
        /// creates every worker and gives it that connection. Only the regular measure and test
        /// workers also get the unit array directly. Program.SettingData and Program.KMUnit must be
        /// loaded before construction, and CommunicationParameter is not set here, only in
        /// SetCommParam.
        /// </summary>
        public CommunicationManager()
        {
            _commBase = new CommunicationBase();
            _commBase.KMLineUp = Program.SettingData.KMSeries.KMLineUp;
            _commBase.KMParam = Program.SettingData.KMSeries.KMParam;
            _commBase.KMDFrameStd = Program.SettingData.KMSeries.KMDFrameStd;
            _commBase.KMDFrameExt = Program.SettingData.KMSeries.KMDFrameExt;
            _commBase.KMUnit = Program.KMUnit;
            _commBase.KMNet = Program.SettingData.KMNet;

            _commRegularMeasure = new CommRegularMeasure();
            _commRegularMeasure.CommBase = _commBase;
            _commRegularMeasure.KMUnit = Program.KMUnit;
            _commRegularSummary = new  CommRegularSummary();

            _commInterruptTest = new CommInterruptTest();
            _commInterruptTest.CommBase = _commBase;
            _commInterruptTest.KMUnit = Program.KMUnit;

            _commInterruptParamRead = new CommInterruptParamRead();
            _commInterruptParamRead.CommBase = _commBase;

            _commInterruptParamWrite = new CommInterruptParamWrite();
            _commInterruptParamWrite.CommBase = _commBase;

            _commInterruptTimeRead = new CommInterruptTimeRead();
            _commInterruptTimeRead.CommBase = _commBase;

            _commInterruptExtract = new CommInterruptExtract();
            _commInterruptExtract.CommBase = _commBase;

            _commInterruptAttributeRead = new CommInterruptAttributeRead();
            _commInterruptAttributeRead.CommBase = _commBase;

            _commInterruptLogging = new CommInterruptLogging();
            _commInterruptLogging.CommBase = _commBase;

            _commInterruptThresholdRead = new CommInterruptThresholdRead();
            _commInterruptThresholdRead.CommBase = _commBase;

            _commInterruptThresholdWrite = new CommInterruptThresholdWrite();
            _commInterruptThresholdWrite.CommBase = _commBase;

            _commInterruptThreeStateCalcRead = new CommInterruptThreeStateCalcRead();
            _commInterruptThreeStateCalcRead.CommBase = _commBase;

            _commInterruptApplicationCircuitRead = new CommInterruptApplicationCircuitRead();
            _commInterruptApplicationCircuitRead.CommBase = _commBase;
            
            _commInterruptIVSelRead = new CommInterruptIVSelRead();
            _commInterruptIVSelRead.CommBase = _commBase;

            _commInterruptTimeWrite = new CommInterruptTimeWrite();
            _commInterruptTimeWrite.CommBase = _commBase;

            _commInterruptOpeShiftSettingMode = new CommInterruptOpeShiftSettingMode();
            _commInterruptOpeShiftSettingMode.CommBase = _commBase;

            _commInterruptOpeShiftMeasureMode = new CommInterruptOpeShiftMeasureMode();
            _commInterruptOpeShiftMeasureMode.CommBase = _commBase;
               
            _commInterruptMeasureValReset = new CommInterruptMeasureValReset();
            _commInterruptMeasureValReset.CommBase = _commBase;
        }
        #endregion Constructor

        #region Public method

        /// <summary>
        /// [High-speed operation] Re-set up of connection information
        /// </summary>
        public void SetCommParam()
        {
            // Builds a fresh SetupData from row 0 of the network setting tables and installs it on
            // the shared connection. Each numeric cell that fails to parse falls back to a fixed
            // default instead of throwing.
            SetupData data = new SetupData();

            // <Transfer protocol>
            string protocol = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["PROTOCOL"].ToString();
            // Only the codes "0" and "1" select a protocol; any other value leaves the SetupData
            // default untouched. The device code below follows the same rule.
            switch (protocol)
            {
                case "0":
                    data.TransferProtocol = TransferProtocol.CompoWayF;
                    break;
                case "1":
                    data.TransferProtocol = TransferProtocol.Modbus;
                    break;
                default:
                    break;
            }

            // <Connection equipment>
            string device = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["NET_TYPE"].ToString();
            switch (device)
            {
                case "0":
                    data.TransferDevice = TransferDevice.Serial;
                    break;
                case "1":
                    data.TransferDevice = TransferDevice.Socket;
                    break;
                default:
                    break;
            }

            // <RS232C tab> <Port>
            data.SerialSetupData.PortName = Program.SettingData.KMNet.Tables["RS232C"].Rows[0]["PORT"].ToString();

            // <RS232C tab> <Baud rate>
            int val_int = 0;
            // TryParse leaves val_int at 0 on failure, but the else branch overwrites it, so a
            // blank or non-numeric cell gives 9600. The data bits, parity and stop bits below fall
            // back the same way to 7, 1 and 2.
            if (int.TryParse(Program.SettingData.KMNet.Tables["RS232C"].Rows[0]["BAUD_RATE"].ToString(), out val_int))
            {
                data.SerialSetupData.BaudRate = val_int;
            }
            else
            {
                data.SerialSetupData.BaudRate = 9600;
            }

            // <RS232C tab> <Data bit length>
            if (int.TryParse(Program.SettingData.KMNet.Tables["RS232C"].Rows[0]["DATA_BITS"].ToString(), out val_int))
            {
                data.SerialSetupData.DataBits = val_int;
            }
            else
            {
                data.SerialSetupData.DataBits = 7;
            }

            // <RS232C tab> <Parity>
            if (int.TryParse(Program.SettingData.KMNet.Tables["RS232C"].Rows[0]["PARITY"].ToString(), out val_int))
            {
                data.SerialSetupData.Parity = val_int;
            }
            else
            {
                data.SerialSetupData.Parity = 1;
            }

            // <RS232C tab> <Stop bit length>
            if (int.TryParse(Program.SettingData.KMNet.Tables["RS232C"].Rows[0]["STOP_BITS"].ToString(), out val_int))
            {
                data.SerialSetupData.StopBits = val_int;
            }
            else
            {
                data.SerialSetupData.StopBits = 2;
            }

            // <Ethernet tab> <IP address>
            data.SocketSetupData.LocalAddress = Program.SettingData.KMNet.Tables["ETHERNET_IP"].Rows[0]["00"].ToString();

            // <Communication setup> <Reply monitoring time>
            string strtimeout = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["TIME_OUT"].ToString();
            // Same parse-or-default pattern: an unparsable TIME_OUT cell gives 3.
            if (int.TryParse(strtimeout, out val_int))
            {
                data.timeOut = val_int;
            }
            else
            {
                data.timeOut = 3;
            }

            // <Communication setup> <Variable area read wait>
            string strvData = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["RES_VARIABLE_READ_WAIT"].ToString();
            // Defaults when a cell is unparsable: 20 for the variable-area read wait, 300 for the
            // parameter read wait and 400 for the parameter write wait.
            if (int.TryParse(strvData, out val_int))
            {
                data.resVariableReadWait = val_int;
            }
            else
            {
                data.resVariableReadWait = 20;
            }
            // <Communication setup> <Parameter reading waiting time>
            string strpData = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["RES_PARAM_READ_WAIT"].ToString();
            if (int.TryParse(strpData, out val_int))
            {
                data.resParamReadWait = val_int;
            }
            else
            {
                data.resParamReadWait = 300;
            }

            // <Communication setup> <Parameter write wait [ms]>
            string strwData = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["RES_PARAM_WRITE_WAIT"].ToString();
            if (int.TryParse(strwData, out val_int))
            {
                data.resParamWriteWait = val_int;
            }
            else
            {
                data.resParamWriteWait = 400;
            }

            // Installs the new parameters and re-points the network table and unit array at
            // Program's current objects, so a replaced settings object or unit array is picked up.
            _commBase.CommunicationParameter = data;
            _commBase.KMNet = Program.SettingData.KMNet;

            _commBase.KMUnit = Program.KMUnit;
        }

        /// <summary>
        /// Measurement mode setup
        /// </summary>
        /// <param name="comKind"></param>
        /// <param name="measureKind"></param>
        public void SetMeasureMode(MeasureModeCommKind comKind, string measureKind)
        {
            // Only the Logging kind is handled, and any other comKind is ignored. The value goes
            // into row 0 of MEASURE_KIND in the connection's network table.
            switch (comKind)
            {
                case MeasureModeCommKind.Logging:
                    _commBase.KMNet.Tables["MEASURE_KIND"].Rows[0]["LOGGING"] = measureKind;
                    break;
            }
        }

        /// <summary>
        /// Execution of Regular measurement
        /// </summary>
        /// <param name="execType">Instruction classification</param>
        /// <returns>Always true</returns>
        public bool ExecRegularMeasure(InstructionType execType)
        {
            // Start does nothing while a timer exists, including a parked one. Stop skips the
            // timer when there is none, but still runs cleanup if no cycle is busy.
            switch (execType)
            {
                case InstructionType.Start:
                    if (_measureTimer != null)
                    { return true; }    // Already running
                    _procState.measureState = ProcessState.Standby;
                    _procState.summaryState = ProcessState.Standby;

                    //# Reset the error state of the target units

                    for (int i = 1; i <= Program.KMUnit.Length - 1; i++)
                    {
                        // Index 0 of the unit array is not walked. Column i-1 of the OBJECT row
                        // flags unit i, and only units flagged "1" get their times cleared and
                        // their error state reset to None.
                        object o = Program.SettingData.KMInf.Tables["OBJECT"].Rows[0].ItemArray[i - 1];
                        if (o.ToString().Equals("1"))
                        {
                            Program.KMUnit[i].CurrentTime = DateTime.MinValue;
                            Program.KMUnit[i].PreviousTime = DateTime.MinValue;
                            AbnormalStateStruct ab = new AbnormalStateStruct();
                            ab.errState = ErrState.None;
                            ab.exception = null;
                            Program.KMUnit[i].AbnormalState = ab;
                        }
                    }

                    TimerCallback timer = new TimerCallback(IntervalMeasure);
                    // MONI_CYCLE is the cycle in seconds. Unlike the connection settings, it is
                    // parsed with int.Parse and has no default, so it must hold an integer.
                    int interval = int.Parse(Program.SettingData.KMNet.Tables["BASE"].Rows[0]["MONI_CYCLE"].ToString());

                    DateTime currentTime = DateTime.Now;
                    // Converting the ticks to seconds since DateTime.MinValue, modulo the cycle,
                    // gives the seconds already spent in the current slot. The first run is the
                    // next slot boundary plus 5 seconds, with milliseconds dropped. Example with a
                    // 60 s cycle at 10:00:42.300: 42 seconds into the slot, 18 to go, so
                    // 10:00:42.300 plus 23 s gives 10:01:05.300, truncated to 10:01:05.000.
                    TimeSpan intervalTimeSpan = new TimeSpan(currentTime.Ticks);
                    int witIntervalValue = (int)(intervalTimeSpan.TotalSeconds % interval);
                    int elapsedIntrValue = interval - witIntervalValue;
                    DateTime firstExecTime = currentTime.AddSeconds(elapsedIntrValue + 5);
                    firstExecTime  = firstExecTime .AddMilliseconds(firstExecTime .Millisecond * -1);

                    // Due time in ms, which is 22700 in the example above. If it spans a whole
                    // cycle or more, it is cut by one cycle. With a 5 s cycle at 10:00:01.000 the
                    // target is 10:00:10.000, so 9000 ms becomes 4000, and IntervalMeasure then
                    // sleeps from about 10:00:05 until measureTargetTime.
                    int firstExecInterval = (int)(firstExecTime  - currentTime).TotalMilliseconds;
                    if ( (firstExecInterval / 1000) >= interval)
                    {
                        firstExecInterval = firstExecInterval - (interval * 1000);
                    }
                    // Raising a zero or negative due time to 10 ms keeps the timer from getting a
                    // non-positive value, since -1 would mean never fire.
                    if (firstExecInterval <= 0)
                    {
                        firstExecInterval = 10;
                    }
                    measureTargetTime = firstExecTime;
                    // The period is one cycle, but IntervalMeasure re-aligns the timer with Change
                    // on every pass.
                    _measureTimer = new Timer(timer, null, firstExecInterval, interval * 1000);
                    break;

                case InstructionType.Stop:
                    if (_measureTimer != null)
                    {
                        // The timer is set to infinite before Dispose so no further callback is
                        // queued. A callback already running continues and finds the field null.
                        _measureTimer.Change(Timeout.Infinite, Timeout.Infinite);
                        _measureTimer.Dispose();
                        _measureTimer = null;
                    }
                    // If a pass is mid-flight, cleanup is left to IntervalMeasure, which checks
                    // for a null timer after summarizing. Otherwise the states go to UnProcessing,
                    // the connection is closed and the units are reset here.
                    if (_procState.measureState != ProcessState.Processing
                        && _procState.summaryState != ProcessState.Processing)
                    {
                        _procState.measureState = ProcessState.UnProcessing;
                        _procState.summaryState = ProcessState.UnProcessing;
                        _commBase.CommunicationEnd();
                        AppInit.KMUnitReset(true);
                    }
                    
                    break;
            }
            return true;
        }

        /// <summary>
        /// Instructs performing Interrupt check.
        /// </summary>
        /// <returns></returns>
        public bool ExecInterruptTest()
        {
            // Processing is set before PrepareInterrupt, so the interrupt state reads busy for the
            // whole wait. The method returns at once while the background thread tests the units;
            // that thread restores regular measurement and sets UnProcessing itself.
            _procState.InterruptState = ProcessState.Processing;

            PrepareInterrupt();

            // Preset so that CancelUnitNo keeps this value when the run is not cancelled.
            _cancelUnitNo = 99999999;

            Thread th = new Thread(ExecInterruptTestThread);
            // A background thread does not keep the process alive at exit.
            th.IsBackground = true;
            th.Start();

            return true;
        }

        /// <summary>
        /// Instruction of Interrupt parameter read
        /// </summary>
        /// <param name="unitNo"></param>
        /// <returns></returns>
        public bool ExecInterruptParamRead(int unitNo)
        {
            // Runs synchronously on the caller's thread: the read completes before the regular
            // timer is rearmed and the interrupt state is cleared. Most Exec methods below follow
            // this same sequence with their own worker.
            _procState.InterruptState = ProcessState.Processing;

            PrepareInterrupt();

            _commInterruptParamRead.Execute(unitNo);

            if(regTempStopFlg)
            {
                RegularMeasureRestart();
                regTempStopFlg = false;
            }

            _procState.InterruptState = ProcessState.UnProcessing;
            return true;
        }

        /// <summary>
        /// Instruction of Interrupt parameter write
        /// </summary>
        /// <returns></returns>
        public bool ExecInterruptParamWrite(int[] unitNo)
        {
            _procState.InterruptState = ProcessState.Processing;

            PrepareInterrupt();

            _commInterruptParamWrite.Execute(unitNo);
            
            if (regTempStopFlg)
            {
                RegularMeasureRestart();
                regTempStopFlg = false;
            }

            // After rearming regular measurement, this blocks for REBOOT_WAIT milliseconds (3000
            // when unparsable). InterruptState stays Processing throughout, while the rearmed
            // regular timer can already fire during the wait.
            string strrebootWait = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["REBOOT_WAIT"].ToString();
            int rebootWait = 0;
            if (!int.TryParse(strrebootWait, out rebootWait))
            {
                rebootWait = 3000;
            }
            // Pumps pending UI messages before and after the sleep; the UI does not respond during
            // the Sleep itself.
            Application.DoEvents();
            Thread.Sleep(rebootWait);
            Application.DoEvents();
            
            _procState.InterruptState = ProcessState.UnProcessing;
            return true;
        }

        /// <summary>
        /// Instruction of Interrupt time read
        /// </summary>
        /// <returns></returns>
        public bool ExecInterruptTimeRead(int[] unitNo)
        {
            _procState.InterruptState = ProcessState.Processing;

            PrepareInterrupt();

            _commInterruptTimeRead.Execute(unitNo);
            
            if (regTempStopFlg)
            {
                RegularMeasureRestart();
                regTempStopFlg = false;
            }
            _procState.InterruptState = ProcessState.UnProcessing;
            return true;
        }

        /// <summary>
        /// Instruction of Interrupt time write
        /// </summary>
        /// <returns></returns>
        public bool ExecInterruptTimeWrite(int unitNo)
        {
            _procState.InterruptState = ProcessState.Processing;

            PrepareInterrupt();

            _commInterruptTimeWrite.Execute(unitNo);

            if (regTempStopFlg)
            {
                RegularMeasureRestart();
                regTempStopFlg = false;
            }

            _procState.InterruptState = ProcessState.UnProcessing;
            return true;
        }

        /// <summary>
        /// Instruction of Special operation shift (Move to set-up mode) 
        /// </summary>
        /// <returns></returns>
        public bool ExecInterruptOpeShiftSettingMode(int[] unitNo)
        {
            _procState.InterruptState = ProcessState.Processing;

            PrepareInterrupt();

            _commInterruptOpeShiftSettingMode.Execute(unitNo);

            if (regTempStopFlg)
            {
                RegularMeasureRestart();
                regTempStopFlg = false;
            }

            _procState.InterruptState = ProcessState.UnProcessing;
            return true;
        }

        /// <summary>
        /// InterruptSpecialOperationShift(Measurement mode transition) 
        /// </summary>
        /// <param name="unitNo"></param>
        /// <returns></returns>
        public bool ExecInterruptOpeShiftMeasureMode(int[] unitNo)
        {
            _procState.InterruptState = ProcessState.Processing;

            PrepareInterrupt();

            _commInterruptOpeShiftMeasureMode.Execute(unitNo);

            if (regTempStopFlg)
            {
                RegularMeasureRestart();
                regTempStopFlg = false;
            }

            _procState.InterruptState = ProcessState.UnProcessing;
            return true;
        }

        /// <summary>
        /// InterruptMeasurevalueReset
        /// </summary>
        /// <param name="unitNo"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public bool ExecInterruptMeasureValReset(int[] unitNo, MeasureValResetKind kind)
        {
            _procState.InterruptState = ProcessState.Processing;

            PrepareInterrupt();

            _commInterruptMeasureValReset.Execute(unitNo, kind);

            if (regTempStopFlg)
            {
                RegularMeasureRestart();
                regTempStopFlg = false;
            }

            _procState.InterruptState = ProcessState.UnProcessing;
            return true;
        }

        /// <summary>
        /// Instruction of Interrupt measurement state check
        /// </summary>
        /// <returns></returns>
        public bool ExecInterruptIVSelRead(int unitNo)
        {
            _procState.InterruptState = ProcessState.Processing;
            PrepareInterrupt();
            _commInterruptIVSelRead.Execute(unitNo);

            if (regTempStopFlg)
            {
                RegularMeasureRestart();
                regTempStopFlg = false;
            }

            _procState.InterruptState = ProcessState.UnProcessing;
            return true;
        }

        /// <summary>
        /// Instruction of Interrupt special measurement basic screen
        /// </summary>
        /// <returns></returns>
        public bool ExecInterruptExtract(int unitNo, ProcessNo processNo)
        {
            _procState.InterruptState = ProcessState.Processing;

            PrepareInterrupt();

            _commInterruptExtract.Execute(unitNo, processNo);

            if (regTempStopFlg)
            {
                RegularMeasureRestart();
                regTempStopFlg = false;
            }
            _procState.InterruptState = ProcessState.UnProcessing;
            return true;
        }

        /// <summary>
        /// Interrupt each attribute
        /// </summary>
        /// <param name="unitNo">UnitNo</param>
        /// <returns></returns>
        public bool ExecInterruptAttributeRead(int[] unitNo)
        {
            _procState.InterruptState = ProcessState.Processing;

            PrepareInterrupt();

            _commInterruptAttributeRead.Execute(unitNo);

            if (regTempStopFlg)
            {
                RegularMeasureRestart();
                regTempStopFlg = false;
            }

            _procState.InterruptState = ProcessState.UnProcessing;
            return true;
        }

        /// <summary>
        /// InterruptExtractionLogstart 
        /// </summary>
        /// <param name="interval">Measurement interval [sec]</param>
        /// <returns></returns>
        public bool ExecInterruptLoggingStart(int interval, int[] unitNo, KMFormBase form, DelegateFormRequest del)
        {
            // Only one logging session runs at a time. A second start while the timer exists
            // returns true and ignores the new interval, units, form and delegate.
            if (_interruptTimer != null)
            {
                return true;
            }

            _procState.InterruptState = ProcessState.Processing;

            PrepareInterrupt();

            int maxMeasureTime = 0;

            // The form's Name picks the setting: LOGGING for a form named LoggingForm, 3STATE for
            // any other form. Hours convert to ms, so 12 gives 12*1000*60*60 = 43200000, which is
            // also the default when the cell is not an integer. The int product wraps for values
            // above 596 hours.
            if (form.Name == "LoggingForm")
            {
                if (int.TryParse(Program.SettingData.KMInf.Tables["MEASURE_TIME"].Rows[0]["LOGGING"].ToString(), out maxMeasureTime))
                {
                    maxMeasureTime = maxMeasureTime * 1000 * 60 * 60;
                }
                else
                {
                    maxMeasureTime = 43200000; //12h
                }
            }
            else
            {
                if (int.TryParse(Program.SettingData.KMInf.Tables["MEASURE_TIME"].Rows[0]["3STATE"].ToString(), out maxMeasureTime))
                {
                    maxMeasureTime = maxMeasureTime * 1000 * 60 * 60;
                }
                else
                {
                    maxMeasureTime = 43200000; //12h
                }
            }

            _commInterruptLogging.LoggingMaxMeasurementTime = maxMeasureTime;
            // Reset to ProcContinue so the end-state checks in IntervalLogging and LoggingEndWait
            // do not see the previous session's outcome.
            _commInterruptLogging.ExecEndState = CommInterruptLogging.LoggingEndState.ProcContinue;

            loggingTargetTime = DateTime.MinValue;                              // Deletion from target time of last time 
            _commInterruptLogging.RequestDelegate = del;                        // Screen method of delegate
            _commInterruptLogging.RequestForm = form;                           // Screen
            _commInterruptLogging.ContinuousnessFailedCount = 0;                // Connection setup failure count

            TimerCallback timer = new TimerCallback(IntervalLogging);

            // Stopping and older log execution time measurements init

            if (_commInterruptLogging.LoggingElapsedTime != null)
            {
                if (_commInterruptLogging.LoggingElapsedTime.IsRunning)
                {
                    _commInterruptLogging.LoggingElapsedTime.Stop();
                }
                // The stopwatch from the last session is stopped and dropped, so no elapsed time
                // carries over.
                _commInterruptLogging.LoggingElapsedTime = null;
            }

            DateTime startTime = DateTime.Now;
            // Example: a start at 10:00:00.250 gives a due time of 750 ms.
            int firstTimerInterval = 1000 - startTime.Millisecond;    // First run at the next full second after the start time

            // ExtractLog

            LoggingStruct log = new LoggingStruct();
            log.interval = interval;
            log.unitNo = unitNo;
            // The boxed LoggingStruct is the timer state for every callback, so the interval stays
            // fixed for the session. Its unit array is the caller's array held by reference, not a
            // copy.
            _interruptTimer = new Timer(timer, log, firstTimerInterval, interval*1000);

            return true;
        }

        /// <summary>
        ///[Interruption process]Extraction log stops
        /// </summary>
        /// <returns></returns>
        public bool ExecInterruptLoggingEnd()
        {
            // Returns immediately. Setting _execCancel stops IntervalLogging from running or
            // rescheduling further passes, and a separate foreground thread waits for the current
            // pass before tearing down.
            _execCancel = true;
            Thread th = new Thread(LoggingEndWait);
            th.Start();

            return true;
        }

        /// <summary>
        /// Teardown shared by the user stop and by the timer's own end states. It kills the logging
        /// timer, drops the stopwatch, restores or closes the connection, clears the interrupt
        /// state and resets the cancel flag.
        /// </summary>
        private bool LoggingEndProc()
        {
            if (_interruptTimer != null)
            {
                _interruptTimer.Change(Timeout.Infinite, Timeout.Infinite);
                _interruptTimer.Dispose();
                _interruptTimer = null;
            }

            if (_commInterruptLogging.LoggingElapsedTime != null)
            {
                if (_commInterruptLogging.LoggingElapsedTime.IsRunning)
                {
                    _commInterruptLogging.LoggingElapsedTime.Stop();
                }

                _commInterruptLogging.LoggingElapsedTime = null;
            }

            // regTempStopFlg is true only if a regular timer existed when logging started. In that
            // case the timer is rearmed and the connection is kept for it; otherwise the
            // connection is closed.
            if (regTempStopFlg)
            {
                RegularMeasureRestart();
                regTempStopFlg = false;
            }
            else
            {
                _commBase.CommunicationEnd();
            }

            _procState.InterruptState = ProcessState.UnProcessing;

            _execCancel = false;

            return true;
        }

        /// <summary>
        /// InterruptThresholdvalueRead  
        /// </summary>
        /// <param name="unitNo">UnitNo</param>
        /// <returns></returns>
        public bool ExecInterruptThresholdRead(int unitNo)
        {
            _procState.InterruptState = ProcessState.Processing;

            PrepareInterrupt();

            _commInterruptThresholdRead.Execute(unitNo);

            if (regTempStopFlg)
            {
                RegularMeasureRestart();
                regTempStopFlg = false;
            }
            _procState.InterruptState = ProcessState.UnProcessing;
            return true;
        }

        /// <summary>
        /// InterruptThreshold write in    
        /// </summary>
        /// <param name="unitNo"></param>
        /// <returns></returns>
        public bool ExecInterruptThresholdWrite(int unitNo)
        {
            _procState.InterruptState = ProcessState.Processing;

            PrepareInterrupt();

            // Threshold write uses the same REBOOT_WAIT pause as parameter write, after regular
            // measurement is rearmed.
            _commInterruptThresholdWrite.Execute(unitNo);

            if (regTempStopFlg)
            {
                RegularMeasureRestart();
                regTempStopFlg = false;
            }

            string strrebootWait = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["REBOOT_WAIT"].ToString();
            int rebootWait = 0;
            if (!int.TryParse(strrebootWait, out rebootWait))
            {
                rebootWait = 3000;
            }
            Application.DoEvents();
            Thread.Sleep(rebootWait);
            Application.DoEvents();
            _procState.InterruptState = ProcessState.UnProcessing;
            return true;
        }

        /// <summary>
        /// 3StateCalculationConditions read
        /// </summary>
        /// <param name="unitNo"></param>
        /// <returns></returns>
        public bool ExecInterruptThreeStateCalcRead(int unitNo)
        {
            _procState.InterruptState = ProcessState.Processing;

            PrepareInterrupt();

            _commInterruptThreeStateCalcRead.Execute(unitNo);

            if (regTempStopFlg)
            {
                RegularMeasureRestart();
                regTempStopFlg = false;
            }
            _procState.InterruptState = ProcessState.UnProcessing;
            return true;
        }

        /// <summary>
        /// InterruptApplicationcircuitRead
        /// </summary>
        /// <param name="unitNo"></param>
        /// <returns></returns>
        public bool ExecInterruptApplicationCircuitRead(int[] unitNo)
        {
            _procState.InterruptState = ProcessState.Processing;

            PrepareInterrupt();

            _commInterruptApplicationCircuitRead.Execute(unitNo);

            if (regTempStopFlg)
            {
                RegularMeasureRestart();
                regTempStopFlg = false;
            }
            _procState.InterruptState = ProcessState.UnProcessing;
            return true;
        }
        #endregion Public method

        #region private method

        /// <summary>
        /// Preparation of processes start of Interrupt
        /// </summary>
        private void PrepareInterrupt()
        {
            // Does nothing when regular measurement is stopped. Otherwise it polls once a second,
            // pumping UI messages, until neither measure nor summary is Processing. It then parks
            // the timer without disposing it, so RegularMeasureRestart can Change it back.
            if (_measureTimer != null)
            {
                if (_procState.measureState == ProcessState.Processing || _procState.summaryState == ProcessState.Processing)
                {
                    do
                    {
                        Application.DoEvents();
                        Thread.Sleep(1000);  //#1 Change in consideration of delay of instruction execution with other tabs 
                    }
                    while (_procState.measureState == ProcessState.Processing || _procState.summaryState == ProcessState.Processing);
                }
                _measureTimer.Change(Timeout.Infinite, Timeout.Infinite);
                // Marks that this interrupt parked the timer; the caller must restart the timer
                // and clear the flag.
                regTempStopFlg = true;
                // Blocks until the UI thread has run the delegate, so the display shows the pause
                // before the interrupt worker starts.
                _mainForm.Invoke(_mainDelegate, MeasureDispType.TemporaryStop);
            }
        }

        /// <summary>
        /// Regular measurement return
        /// </summary>
        private void RegularMeasureRestart()
        {
            // Rearms the parked timer at the next aligned slot using the same rule as Start in
            // ExecRegularMeasure, resets measureTargetTime to match, and tells the main form that
            // measurement is executing again. _measureTimer must be non-null here.
            int interval = int.Parse(Program.SettingData.KMNet.Tables["BASE"].Rows[0]["MONI_CYCLE"].ToString());

            DateTime currentTime = DateTime.Now;
            TimeSpan intervalTimeSpan = new TimeSpan(currentTime.Ticks);
            int witIntervalValue = (int)(intervalTimeSpan.TotalSeconds % interval);
            int elapsedIntrValue = interval - witIntervalValue;
            DateTime firstExecTime = currentTime.AddSeconds(elapsedIntrValue + 5);
            firstExecTime = firstExecTime.AddMilliseconds(firstExecTime .Millisecond * -1);

            int firstExecInterval = (int)(firstExecTime - currentTime).TotalMilliseconds;
            if ((firstExecInterval / 1000) >= interval)
            {
                firstExecInterval = firstExecInterval - (interval * 1000);
            }
            if (firstExecInterval <= 0)
            {
                firstExecInterval = 10;
            }

            measureTargetTime = firstExecTime;
            _measureTimer.Change(firstExecInterval, interval * 1000);
            _mainForm.Invoke(_mainDelegate, MeasureDispType.Executing);
        }

        /// <summary>
        /// Interrupt check process
        /// </summary>
        private void ExecInterruptTestThread()
        {
            // Tests each targeted unit in index order on the background thread and records units
            // whose test reports a failure. An exception for one unit is logged, and the loop
            // moves on to the next unit.
            _failedGetUnitList = new List<int>();

            for (int i = 1; i < Program.KMUnit.Length; i++)
            {
                try
                {
                    object o = Program.SettingData.KMInf.Tables["OBJECT"].Rows[0].ItemArray[i - 1];
                    if (o.ToString().Equals("1"))
                    {
                        // Cancellation is checked before each targeted unit, so a unit already
                        // being tested finishes first. Example: cancel during unit 3 with units 3
                        // and 5 targeted. Unit 3 completes, unit 4 is skipped as untargeted, and
                        // at unit 5 the loop stops with _cancelUnitNo set to 4.
                        if (!_execCancel)
                        {
                            _commInterruptTest.Execute(i);

                            if (_commInterruptTest.FailedGetUnitFlg)
                            {
                                _failedGetUnitList.Add(i);
                            }
                        }
                        else
                        {
                            // Records the display row (unit number - 1) of the first unit left untested,
                            // where the test result display stops.
                            _cancelUnitNo = i - 1;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                   LogOutput.Err(ex);
                }
            }

            if (regTempStopFlg)
            {
                RegularMeasureRestart();
                regTempStopFlg = false;
            }

            // Cleared here so a cancel request does not carry into the next test or logging
            // session.
            _execCancel = false;

            // Set last, after the timer restart, so a caller polling InterruptState sees the
            // failed list complete.
            _procState.InterruptState = ProcessState.UnProcessing;
        }

        /// <summary>
        /// Stopping of InterruptLog client 
        /// </summary>
        private void LoggingEndWait()
        {
            // Polls every 100 ms until the worker's current pass ends.
            while (_commInterruptLogging.Executing)
            {
                Thread.Sleep(100);
            }

            // If the pass ended with MeasurementPassageEnd or FailedEnd, IntervalLogging has
            // already run LoggingEndProc and the matching end handler. Teardown therefore runs
            // here only while the state is still ProcContinue.
            if (_commInterruptLogging.ExecEndState == CommInterruptLogging.LoggingEndState.ProcContinue)
            {
                LoggingEndProc();
                _commInterruptLogging.ExecuteEnd();
            }
        }

        #endregion private method

        /// <summary>
        /// Interval measurement regular timer
        /// </summary>
        /// <param name="o"></param>
        private void IntervalMeasure(object o)
        {
            // Timer callback for one regular cycle: wait for the aligned start, measure,
            // summarize, then reschedule to the next aligned slot. A callback that finds a pass
            // already Processing skips the work and only reschedules.
            DateTime currentTime = DateTime.Now;
            if (currentTime < measureTargetTime)
            {
                TimeSpan wait = measureTargetTime - currentTime;
                Thread.Sleep((int)wait.TotalMilliseconds);
            }

            if (_procState.measureState != ProcessState.Processing
                && _procState.summaryState != ProcessState.Processing)
            {
                DateTime nowTime = DateTime.Now;
                // Measurements are stamped with the minute and the seconds dropped, so a pass
                // starting at 10:01:05.020 uses 10:01:00.
                DateTime targetTime = new DateTime(nowTime.Year, nowTime.Month, nowTime.Day, nowTime.Hour, nowTime.Minute,0);
                _procState.measureState = ProcessState.Processing;
                _commRegularMeasure.Execute(targetTime);
                if (_autoMeasureFlg)
                {
                    // Display of error state when automatic measurement
                    bool errFlag = false;
                    foreach (KMUnit unit in _commRegularMeasure.CommBase.KMUnit)
                    {
                        if (unit != null)
                        {
                            // Stops at the first unit with DiffTypeAssumable, and null slots in
                            // the unit array are skipped.
                            if (unit.AbnormalState.errState == ErrState.DiffTypeAssumable)
                            {
                                errFlag = true;
                                break;
                            }
                        }
                    }
                    if (errFlag)
                    {
                        // Raised from this timer thread; OnAutoMeasureError marshals the call to
                        // the UI thread when needed.
                        OnAutoMeasureError(new EventArgs());
                    }
                    _autoMeasureFlg = false;
                }
                // Summary is marked Processing before measure drops to Standby. Both are never
                // idle between the two steps, so PrepareInterrupt keeps waiting across the
                // hand-off.
                _procState.summaryState = ProcessState.Processing;
                _procState.measureState = ProcessState.Standby;
                _commRegularSummary.Execute(targetTime);
                _procState.summaryState = ProcessState.Standby;

                if (_measureTimer == null) // Regular measurement termination instruction negotiation during processing
                {
                    // Stop ran during this pass and skipped cleanup because a state was
                    // Processing. The cleanup is finished here, and the method returns without
                    // rescheduling.
                    _procState.measureState = ProcessState.UnProcessing;
                    _procState.summaryState = ProcessState.UnProcessing;
                    _commBase.CommunicationEnd();
                    AppInit.KMUnitReset(true);
                    return;
                }
            }
            //# Reset up of measurement time 
            int interval = int.Parse(Program.SettingData.KMNet.Tables["BASE"].Rows[0]["MONI_CYCLE"].ToString());

            // The next aligned slot is recomputed from the current time with the same rule as
            // Start, so a slow pass moves on to a later slot. With a 60 s cycle, a pass ending at
            // 10:02:10 is rescheduled for 10:03:05.
            currentTime = DateTime.Now;
            TimeSpan intervalTimeSpan = new TimeSpan(currentTime.Ticks);
            int witIntervalValue = (int)(intervalTimeSpan.TotalSeconds % interval);
            int elapsedIntrValue = interval - witIntervalValue;
            DateTime nextExecTime = currentTime.AddSeconds(elapsedIntrValue + 5);
            nextExecTime = nextExecTime.AddMilliseconds(nextExecTime.Millisecond * -1);

            int nextExecInterval = (int)(nextExecTime - currentTime).TotalMilliseconds;
            if ((nextExecInterval / 1000) >= interval)
            {
                nextExecInterval = nextExecInterval - (interval * 1000);
            }
            if (nextExecInterval <= 0)
            {
                nextExecInterval = 10;
            }

            measureTargetTime = nextExecTime;
            // Copied to a local so a concurrent Stop that nulls the field cannot cause a null
            // dereference. If Stop disposes the timer in between, Change throws
            // ObjectDisposedException, which is ignored.
            Timer measureTimer = _measureTimer;
            if (measureTimer == null)
            {
                return;
            }
            try
            {
                measureTimer.Change(nextExecInterval, interval * 1000);
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// [Interruption process] Timer of the [extraction log] is a fixed-rate interval. 
        /// </summary>
        /// <param name="o"></param>
        private void IntervalLogging(object o)
        {
            // Logging timer callback. It parks its own timer first so a slow pass cannot overlap
            // the next tick, and rearms it only when the session continues.
            Timer interruptTimer = _interruptTimer;
            if (interruptTimer == null)
            {
                return;
            }
            try
            {
                interruptTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }
            catch (ObjectDisposedException)
            {
                // A disposed timer means LoggingEndProc has already torn the session down.
                return;
            }

            DateTime currentTime = DateTime.Now;
            if (currentTime < loggingTargetTime)
            {
                // Wait until the target time, rounding the wait up to a whole millisecond
                int tmp = 0;
                TimeSpan wait = loggingTargetTime - currentTime;
                double waitTotalMSec = wait.TotalMilliseconds;

                // Example: 249.3 ms remaining has a fractional part, so tmp is 1 and the sleep is
                // 250 ms.
                if (0 < waitTotalMSec - ((int)(waitTotalMSec)))
                {
                    tmp = 1;
                }
                Thread.Sleep((int)waitTotalMSec + tmp);
            }
            DateTime startTime = DateTime.Now;
            // Started at 10:00:01.004 with a 10 s interval, the target is 10:00:11.004, truncated
            // to 10:00:11.000.
            DateTime targetTime = startTime.AddSeconds(((LoggingStruct)o).interval);
            if (targetTime.Millisecond != 0)    //# Truncate milliseconds of the target time of the log
            {
                targetTime = targetTime.AddMilliseconds(-targetTime.Millisecond);
            }
            loggingTargetTime = targetTime;

            // Once a cancel is pending, the pass neither runs nor rearms the timer, leaving it
            // parked for LoggingEndProc.
            if (!_execCancel)
            {
                _commInterruptLogging.Execute(((LoggingStruct)o).unitNo, startTime);
                switch (_commInterruptLogging.ExecEndState)
                {
                    case CommInterruptLogging.LoggingEndState.ProcContinue:

                        // Calculate the next execution timer interval and re-set up

                        startTime = DateTime.Now;
                        if (loggingTargetTime < startTime)    // The present time has passed the next execution target time
                        {
                            TimeSpan extra = startTime - loggingTargetTime;
                            // Example with a 10 s interval, a target of 10:00:10 and a current
                            // time of 10:00:33.4: extra is 23.4 s and (int)23.4/10 = 2. The next
                            // target is therefore 10:00:40 and the due time 6600 ms. Both branches
                            // equal the target plus the interval times (count + 1).
                            int diversionOver = (int)extra.TotalSeconds / ((LoggingStruct)o).interval; //  Number of whole measurement intervals between the last target time and the present time

                            if (diversionOver == 0)
                            {
                                targetTime = loggingTargetTime.AddSeconds(((LoggingStruct)o).interval); // Time just is specified the following instruction
                            }
                            else
                            {
                                targetTime = loggingTargetTime.AddSeconds(((LoggingStruct)o).interval * (diversionOver + 1));   //Specify the log time a unit time after
                            }

                            if (targetTime.Millisecond != 0)    // Truncate milliseconds of the next target time of the log
                            {
                                targetTime = targetTime.AddMilliseconds(-targetTime.Millisecond);
                            }

                            loggingTargetTime = targetTime;
                        }

                        // When the pass finished early, targetTime is still the value set before
                        // the pass, so the due time is what remains until it.
                        int nextInterval = (int)(targetTime - startTime).TotalMilliseconds;
                        if (nextInterval <= 0)
                        {
                            nextInterval = 10;
                        }

                        // Checked again because a stop can arrive during Execute; rearming then
                        // would start another pass after the stop.
                        if (!_execCancel)
                        {
                            _interruptTimer.Change(nextInterval, ((LoggingStruct)o).interval * 1000);
                        }
                        break;

                    case CommInterruptLogging.LoggingEndState.MeasurementPassageEnd:
                        // Both non-continue states tear down here on the timer thread, then call
                        // the worker's matching end handler. LoggingEndWait later skips teardown
                        // because the state is no longer ProcContinue.
                        LoggingEndProc();
                        _commInterruptLogging.ExecuteMeasurementPassageEnd();
                        break;

                    case CommInterruptLogging.LoggingEndState.FailedEnd:    // Connection to the units failed repeatedly
                        LoggingEndProc();
                        _commInterruptLogging.ExecuteFailedEnd();
                        break;
                }
            }
        }

        /// <summary>
        /// Auto measurement error notification processing
        /// </summary>
        public event EventHandler AutoMeasureError;

        /// <summary>
        /// Auto measurement error notification processing
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnAutoMeasureError(EventArgs e)
        {
            // Does nothing without subscribers. From a non-UI thread, the handlers run on the main
            // form's thread through a blocking Invoke, so _mainForm must be set whenever a
            // subscriber exists.
            if (AutoMeasureError != null)
            {
                if (_mainForm.InvokeRequired)
                {
                    _mainForm.Invoke(AutoMeasureError, this, e);
                }
                else
                {
                    AutoMeasureError(this, e);
                }
            }
        }

        /// <summary>
        /// Timer state for one logging session: the interval in seconds and the units to log.
        /// </summary>
        private struct LoggingStruct
        {
            public int interval;
            public int[] unitNo;
        }
    }
}
