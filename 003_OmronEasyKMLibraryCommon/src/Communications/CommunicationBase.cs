/*
 * Drives request-and-reply exchanges with measuring units over a serial port or a socket, framed
 * as CompoWayF or Modbus. A lazily built Equipment turns the shared DataSets and a process number
 * into arrays of send records. PrepareCommunication opens the device and returns a delegate that
 * sends one record by index, replacing the compoWayF or modbus field with that exchange. After
 * each call the start methods check _abnormalState, then copy the reply into the unit's
 * CurrentTable, DataExtractionMemory, LoggingMemory or name fields. _regularExecutionFlg links the
 * two entry points: while regular polling is active, an interrupt run over serial leaves the port
 * open.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;

using Omron.EasyKM.Library.Common.Utility;
using Omron.EasyKM.Library.Common.Data.Tables;
using Omron.EasyKM.Library.Common.Communications.Device;
using Omron.EasyKM.Library.Common.Communications.Protocol;
using Omron.EasyKM.Library.Common.Communications.Equipment;
using Omron.EasyKM.Library.Common.Communications.Unit;

namespace Omron.EasyKM.Library.Common.Communications
{
    /// <summary>
    /// Nothing here takes a lock. ProcessState.measureState is the only marker of a run in
    /// progress, and the interrupt path pumps UI messages in the middle of a run, so UI code can
    /// reach this object while a transfer is half done.
    /// </summary>
    public class CommunicationBase
    {
        /// <summary>
        /// Replaced by a new instance on every CompoWayF exchange. Right after a delegate call it
        /// holds that exchange's SendBuffer, SendDataStruct and parsed RecvDataStruct, which the
        /// start methods and the handlers below read.
        /// </summary>
        private CompoWayF compoWayF;
        /// <summary>
        /// Same role as compoWayF for Modbus exchanges. SendModbusKind also reads it, and it stays
        /// set after a run ends.
        /// </summary>
        private Modbus modbus;
        /// <summary>
        /// Created by CheckSocketPortOpen on first use and kept between runs; CommunicationEnd
        /// closes it but does not discard it.
        /// </summary>
        private SocketDevice socket;
        /// <summary>
        /// Created by CheckSerialPortOpen on first use and kept between runs, so a regular poll can
        /// reuse an open port on the next cycle.
        /// </summary>
        private SerialDevice serial;
        /// <summary>
        /// Built on first need by SetPriorityDataId or by either start method, then kept. It
        /// receives every DataSet reference once; afterwards only KMUnit and KMNet are handed to it
        /// again before each run.
        /// </summary>
        private Equipment.Equipment equipment;
        /// <summary>
        /// Chooses device, protocol, timeout and reply waits. The port checks and
        /// PrepareCommunication read it afresh on every run.
        /// </summary>
        private CommunicationConfig.SetupData _communicationParameter;
        /// <summary>
        /// These DataSets are mostly stored and forwarded to Equipment. The exceptions are
        /// _kmLineUp, whose Data table drives unit name matching, and _kmDFrameExt, which feeds
        /// KMDataExtraction.
        /// </summary>
        private DataSet _kmNet;
        private DataSet _kmLineUp;
        private DataSet _kmParam;
        private DataSet _kmDFrameStd;
        private DataSet _kmDFrameExt;
        /// <summary>
        /// Indexed by unitNo. Each unit's UnitMemory must hold a CurrentTable, and also a
        /// PreviousTable before any run that rotates it.
        /// </summary>
        private KMUnit[] _kmUnit;

        /// <summary>
        /// True after a regular run completes and false after CommunicationEnd. An interrupt run
        /// over serial closes the port only while this is false.
        /// </summary>
        private bool _regularExecutionFlg;

        /// <summary>
        /// measureState is Processing from the start of a run until the last line of that run;
        /// early returns leave it at Processing.
        /// </summary>
        private CommunicationConfig.ProcessStateStruct _processState;
        /// <summary>
        /// Error result of the latest run. It is reset to None at each start, then overwritten by a
        /// device error, by DefineFileErr or by the protocol's Analyze result; the loops stop at
        /// the first value other than None.
        /// </summary>
        private CommunicationConfig.AbnormalStateStruct _abnormalState;

        // 禁(杓)
        private int lastDependColumnCount;

        /// <summary>
        /// 送信するModbusコマンド種別
        /// </summary>
        public string SendModbusKind
        {
            // Yields an empty string until the first Modbus exchange has created the modbus field;
            // after that it gives the kind of the last record sent.
            get
            {
                string kind = string.Empty;
                if (null != this.modbus)
                {
                    kind = this.modbus.SendDataStruct.ModbusKind;
                }
                return kind;
            }
        }

        /// <summary>
        /// 禁_g陙
        /// </summary>
        public CommunicationConfig.SetupData CommunicationParameter
        {
            get { return _communicationParameter; }
            // A new value takes effect at the next run, when the port checks compare it with the
            // settings on the open device and reopen the port on any difference.
            set { _communicationParameter = value; }
        }

        /// <summary>
        /// The start methods push this value into Equipment on every run, so a replacement set here
        /// still reaches an existing Equipment; the other DataSets do not.
        /// </summary>
        public DataSet KMNet
        {
            get { return this._kmNet; }
            set { this._kmNet = value; }
        }
        public DataSet KMLineUp
        {
            get { return this._kmLineUp; }
            set { this._kmLineUp = value; }
        }
        public DataSet KMParam
        {
            get { return this._kmParam; }
            set { this._kmParam = value; }
        }
        public DataSet KMDFrameStd
        {
            get { return this._kmDFrameStd; }
            set { this._kmDFrameStd = value; }
        }
        public DataSet KMDFrameExt
        {
            get { return this._kmDFrameExt; }
            set { this._kmDFrameExt = value; }
        }

        /// <summary>
        /// Shared array: Equipment receives the same reference before each run, and the handlers
        /// here write their results into the entry at unitNo.
        /// </summary>
        public KMUnit[] KMUnit
        {
            get { return this._kmUnit; }
            set { this._kmUnit = value; }
        }

        /// <summary>
        /// Read-only from outside. The start methods set it to Processing on entry and to
        /// UnProcessing on normal completion.
        /// </summary>
        public CommunicationConfig.ProcessStateStruct ProcessState
        {
            get { return this._processState; }
        }

        public CommunicationConfig.AbnormalStateStruct AbnormalState
        {
            get { return this._abnormalState; }
        }

        /// <summary>
        /// Lets callers tell whether a regular run has finished since the last CommunicationEnd.
        /// </summary>
        public bool RegularExecutionFlg
        {
            get { return this._regularExecutionFlg; }
        }

        /// <summary>
        /// Only the protocol and device fields are cleared here. Equipment is created on first
        /// need, and the data properties must be set before any run.
        /// </summary>
        public CommunicationBase()
        {
            this.compoWayF = null;
            this.modbus = null;
            this.socket = null;
            this.serial = null;

            this._regularExecutionFlg = false;

            this._abnormalState = new CommunicationConfig.AbnormalStateStruct();
        }

        /// <summary>
        /// Sets which data Equipment should prioritise, creating Equipment first if needed so the
        /// choice is kept for later runs.
        /// </summary>
        public void SetPriorityDataId(Equipment.Equipment.PriorityDataIdKind kind)
        {
            // Same lazy creation as in the start methods; whichever runs first passes the DataSets
            // as they are at that moment.
            if (null == this.equipment)
            {
                this.equipment = new Equipment.Equipment();

                this.equipment.KMNet = this.KMNet;
                this.equipment.KMLineUp = this.KMLineUp;
                this.equipment.KMParam = this.KMParam;
                this.equipment.KMDFrameStd = this.KMDFrameStd;
                this.equipment.KMDFrameExt = this.KMDFrameExt;
            }
            this.equipment.PriorityDataId = kind;
        }

        /// <summary>
        /// SerialDevice陏銊芲z
        /// </summary>
        /// <returns></returns>
        private bool CheckSerialPortOpen()
        {
            // Defaults to true, so a port that is already open with unchanged settings is reported
            // as usable without being touched.
            bool ret = true;

            // First use: create the device and open it with the configured settings. The result of
            // PortOpen becomes the return value.
            if (null == this.serial)
            {
                this.serial = new SerialDevice();
                this.serial.ComSettings = this.CommunicationParameter.SerialSetupData;
                ret = this.serial.PortOpen();
            }
            else if (false == this.serial.IsOpen)
            {
                this.serial.ComSettings = this.CommunicationParameter.SerialSetupData;
                ret = this.serial.PortOpen();
            }
            else
            {//杓禁@p靡
                SerialConfig.PortSettings ps = this.CommunicationParameter.SerialSetupData;
                // The port is open, but the configuration may have changed since. Any difference
                // closes the port and reopens it with the new settings, so a changed port setting
                // applies on the next run without a separate close.
                if (false == (ps.Equals(this.serial.ComSettings))) 
                {//枱纇仃ぇ焊
                    this.serial.PortClose();
                    this.serial.ComSettings = this.CommunicationParameter.SerialSetupData;
                    ret = this.serial.PortOpen();
                }
            }
            return ret;
        }

        /// <summary>
        /// SocketDevice陏銊芲z
        /// </summary>
        /// <returns></returns>
        private bool CheckSocketPortOpen()
        {
            // Same three cases as CheckSerialPortOpen: create and open, reopen a closed device, or
            // reopen when the configured socket settings differ from the device's.
            bool ret = true;

            if (null == this.socket)
            {
                this.socket = new SocketDevice();
                // Initial read timeout only; PrepareCommunication overwrites ReadTimeoutTime with
                // the configured timeOut right after this check succeeds.
                socket.ReadTimeoutTime = 5;
                this.socket.SocketSetupData = this.CommunicationParameter.SocketSetupData;
                ret = this.socket.PortOpen();
            }
            else if (false == this.socket.IsOpen)
            {
                this.socket.SocketSetupData = this.CommunicationParameter.SocketSetupData;
                ret = this.socket.PortOpen();
            }
            else
            {//杓禁@p靡
                SocketConfig.SocketSetupData ps = this.CommunicationParameter.SocketSetupData;
                if (false == (ps.Equals(this.socket.SocketSetupData))) 
                {//枱纇仃ぇ焊
                    this.socket.PortClose();
                    this.socket.SocketSetupData = this.CommunicationParameter.SocketSetupData;
                    ret = this.socket.PortOpen();
                }
            }
            return ret;
        }

        /// <summary>
        /// Serial荁兜禶ずCompoWayF硑场
        /// </summary>
        /// <param name="arrayIndex"></param>
        private void Serial_CompoWayF_Communication(int arrayIndex)
        {
            //砞
            this.compoWayF = new CompoWayF();
            // arrayIndex selects one of the records Equipment prepared for this process, and it
            // must lie within CompoWayFSendDataArray.
            this.compoWayF.SendDataStruct = this.equipment.CompoWayFSendDataArray[arrayIndex];

            // Build must run before the send, because it produces SendBuffer from SendDataStruct.
            // GetCompoWayFCommandKind then classifies the request for DataSend.
            this.compoWayF.Build();
            // 眔ずゑ兜禶
            CommunicationConfig.CommandKind command = GetCompoWayFCommandKind(this.compoWayF.SendDataStruct.ProcessKind);

            // Blocks until the device returns a reply or fails. Unlike the socket path, the
            // protocol's FrameEndCheck is passed along with the buffer and the command kind.
            serial.DataSend(this.compoWayF.SendBuffer, command, this.compoWayF.FrameEndCheck);

            if (CommunicationConfig.ErrState.None != this.serial.AbnormalState.errState)
            {
                // A timeout does not count as an error for an OpeInstractionNoRes request or for
                // NodeNo XX. In those cases _abnormalState stays None, the caller's loop goes on,
                // and Analyze is not run for this exchange.
                if ((CommunicationConfig.ErrState.ResponseTimeOut == this.serial.AbnormalState.errState) && (CommunicationConfig.CompoWayFProcessKind.OpeInstractionNoRes == this.compoWayF.SendDataStruct.ProcessKind))
                {
                    //俱Α眒砆簹tず玥盿皚ネ玡

                }
                else if ((CommunicationConfig.ErrState.ResponseTimeOut == this.serial.AbnormalState.errState) && (this.compoWayF.SendDataStruct.NodeNo == "XX"))
                {
                    //綪楷夹 兜禶いㄓ玥盿皚ネ玡

                }
                else
                {
                    // Any other device error is copied into _abnormalState, which stops the
                    // caller's loop after this call.
                    this._abnormalState = serial.AbnormalState;
                }
            }
            else
            {
                // On success the string reply goes to the parser, and Analyze's result becomes the
                // error state. A reply that Analyze rejects therefore also ends the loop.
                this.compoWayF.RecvBuffer = this.serial.RecvBufferS;
                this._abnormalState.errState = this.compoWayF.Analyze();
            }
        }

        /// <summary>
        /// Serial荁兜禶ずModbus硑场
        /// </summary>
        /// <param name="arrayIndex"></param>
        private void Serial_Modbus_Communication(int arrayIndex)
        {
            //砞
            modbus = new Modbus();
            // Each call makes a new Modbus object holding the record at arrayIndex, so
            // SendModbusKind and the caller see only this exchange.
            modbus.SendDataStruct = this.equipment.ModbusSendDataArray[arrayIndex];

            modbus.Build();
            // 眔ずゑ兜禶
            CommunicationConfig.CommandKind command = GetModbusCommandKind(this.modbus.SendDataStruct.ProcessKind);

            serial.DataSend(this.modbus.SendBuffer, command, this.modbus.FrameEndCheck);

            if (CommunicationConfig.ErrState.None != this.serial.AbnormalState.errState)
            {
                // Slave address 0 is the Modbus broadcast address, to which slaves send no reply,
                // so a timeout there is not recorded as an error.
                if ((CommunicationConfig.ErrState.ResponseTimeOut == this.serial.AbnormalState.errState) && (0 == modbus.SendDataStruct.SlaveAddress))
                {
                    //綪楷夹い Α玥盿皚ネ玡

                }
                else
                {
                    this._abnormalState = serial.AbnormalState;
                }
            }
            else
            {
                // Modbus replies come back as bytes, through RecvBufferB rather than the string
                // buffer used for CompoWayF.
                this.modbus.RecvBuffer = this.serial.RecvBufferB;
                this._abnormalState.errState = this.modbus.Analyze();
            }
        }

        /// <summary>
        /// Socket荁兜禶ずCompoWayF硑场
        /// </summary>
        /// <param name="arrayIndex"></param>
        private void Socket_CompoWayF_Communication(int arrayIndex)
        {
            // Socket counterpart of Serial_CompoWayF_Communication, with the same timeout
            // exceptions; only DataSend differs, as it takes no frame-end check.
            this.compoWayF = new CompoWayF();
            this.compoWayF.SendDataStruct = this.equipment.CompoWayFSendDataArray[arrayIndex];
            compoWayF.Build();
            // 眔ずゑ兜禶
            CommunicationConfig.CommandKind command = GetCompoWayFCommandKind(this.compoWayF.SendDataStruct.ProcessKind);

            socket.DataSend(compoWayF.SendBuffer, command);

            if (CommunicationConfig.ErrState.None != this.socket.AbnormalState.errState)
            {
                if ((CommunicationConfig.ErrState.ResponseTimeOut == this.socket.AbnormalState.errState) && (CommunicationConfig.CompoWayFProcessKind.OpeInstractionNoRes == this.compoWayF.SendDataStruct.ProcessKind))
                {
                    //俱Α眒砆簹tず玥盿皚ネ玡

                }
                else if ((CommunicationConfig.ErrState.ResponseTimeOut == this.socket.AbnormalState.errState) && (this.compoWayF.SendDataStruct.NodeNo == "XX"))
                {
                    //綪楷夹 兜禶いㄓ玥盿皚ネ玡

                }
                else
                {
                    this._abnormalState = socket.AbnormalState;
                }
            }
            else
            {
                // The socket's string receive buffer feeds Analyze exactly as the serial one does.
                this.compoWayF.RecvBuffer = this.socket.RecvBufferS;
                this._abnormalState.errState = this.compoWayF.Analyze();
            }
        }

        /// <summary>
        /// Socket荁兜禶ずModbus硑场
        /// </summary>
        /// <param name="arrayIndex"></param>
        private void Socket_Modbus_Communication(int arrayIndex)
        {
            // Socket counterpart of Serial_Modbus_Communication, with the same broadcast timeout
            // exception.
            this.modbus = new Modbus();
            this.modbus.SendDataStruct = this.equipment.ModbusSendDataArray[arrayIndex];
            modbus.Build();
            // 眔ずゑ兜禶
            CommunicationConfig.CommandKind command = this.GetModbusCommandKind(this.modbus.SendDataStruct.ProcessKind);

            socket.DataSend(modbus.SendBuffer, command);

            if (CommunicationConfig.ErrState.None != this.socket.AbnormalState.errState)
            {
                if ((CommunicationConfig.ErrState.ResponseTimeOut == this.socket.AbnormalState.errState) && (0 == modbus.SendDataStruct.SlaveAddress))
                {
                    //綪楷夹い Α玥盿皚ネ玡

                }
                else
                {
                    this._abnormalState = socket.AbnormalState;
                }
            }
            else
            {
                this.modbus.RecvBuffer = this.socket.RecvBufferB;
                this._abnormalState.errState = this.modbus.Analyze();
            }
        }

        /// <summary>
        /// 纗硿秈メ
        /// </summary>
        /// <returns></returns>
        private DelegateCommunication PrepareCommunication()
        {
            // Returns null when the port fails to open, and the caller then copies the device's
            // error state. A protocol other than the two handled here also leaves dc null.
            DelegateCommunication dc = null;
            switch (this.CommunicationParameter.TransferDevice)
            {
                //┮640Х
                case CommunicationConfig.TransferDevice.Serial:
                    if (false == CheckSerialPortOpen())
                    {//SerialPort陏ア毖
                        return null;
                    }
                    // The timeout and the three reply waits are copied onto the device on every
                    // run, so changes to CommunicationParameter apply even to a port that stays
                    // open.
                    serial.ReadTimeoutTime = this.CommunicationParameter.timeOut;
                    serial.ResVariableReadWait = this.CommunicationParameter.resVariableReadWait;
                    serial.ResParamReadWait = this.CommunicationParameter.resParamReadWait;
                    serial.ResParamWriteWait = this.CommunicationParameter.resParamWriteWait;

                    // The delegate binds device and protocol once, so the loops in the start
                    // methods call dc(index) without further branching.
                    switch (this.CommunicationParameter.TransferProtocol)
                    {
                        case CommunicationConfig.TransferProtocol.CompoWayF:
                            dc = new DelegateCommunication(this.Serial_CompoWayF_Communication);
                            break;
                        case CommunicationConfig.TransferProtocol.Modbus:
                            dc = new DelegateCommunication(this.Serial_Modbus_Communication);
                            break;
                    }
                    break;
                //きな
                case CommunicationConfig.TransferDevice.Socket:
                    if (false == CheckSocketPortOpen())
                    {//SocketPort陏ア毖
                        return null;
                    }
                    socket.ReadTimeoutTime = this.CommunicationParameter.timeOut;
                    socket.ResVariableReadWait = this.CommunicationParameter.resVariableReadWait;
                    socket.ResParamReadWait = this.CommunicationParameter.resParamReadWait;
                    socket.ResParamWriteWait = this.CommunicationParameter.resParamWriteWait;

                    switch (this.CommunicationParameter.TransferProtocol)
                    {
                        case CommunicationConfig.TransferProtocol.CompoWayF:
                            dc = new DelegateCommunication(this.Socket_CompoWayF_Communication);
                            break;
                        case CommunicationConfig.TransferProtocol.Modbus:
                            dc = new DelegateCommunication(this.Socket_Modbus_Communication);
                            break;
                    }
                    break;
            }
            return dc;
        }

        /// <summary>
        /// 眔ずゑ兜禶
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        private CommunicationConfig.CommandKind GetCompoWayFCommandKind(CommunicationConfig.CompoWayFProcessKind kind)
        {
            // Maps a CompoWayF request to one of the three command kinds that DataSend receives.
            // Reads, the echo test, operation requests and log extraction all count as variable
            // reads, and any unlisted kind defaults to a variable read.
            CommunicationConfig.CommandKind command;

            switch (kind)
            {
                case CommunicationConfig.CompoWayFProcessKind.VariableRead:
                case CommunicationConfig.CompoWayFProcessKind.AttributeRead:
                case CommunicationConfig.CompoWayFProcessKind.CtrlStateRead:
                case CommunicationConfig.CompoWayFProcessKind.TimeInfoRead:
                case CommunicationConfig.CompoWayFProcessKind.EchobackTest:
                case CommunicationConfig.CompoWayFProcessKind.OpeInstraction:
                case CommunicationConfig.CompoWayFProcessKind.OpeInstractionNoRes:
                case CommunicationConfig.CompoWayFProcessKind.LogDataExtract:
                    command = CommunicationConfig.CommandKind.VariableReadCommand;
                    break;
                case CommunicationConfig.CompoWayFProcessKind.ParamRead:
                    command = CommunicationConfig.CommandKind.ParamReadCommand;
                    break;
                case CommunicationConfig.CompoWayFProcessKind.ParamWrite:
                case CommunicationConfig.CompoWayFProcessKind.TimeInfoWrite:
                    command = CommunicationConfig.CommandKind.ParamWriteCommand;
                    break;
                default:
                    command = CommunicationConfig.CommandKind.VariableReadCommand;
                    break;
            }
            return command;
        }

        /// <summary>
        /// 眔ずゑ兜禶
        /// </summary>
        /// <param name="kind"></param>
        /// <returns></returns>
        private CommunicationConfig.CommandKind GetModbusCommandKind(CommunicationConfig.ModbusProcessKind kind)
        {
            // Modbus version of the same mapping. VariableWrite counts as a parameter write, and
            // unlisted kinds default to a variable read.
            CommunicationConfig.CommandKind command;

            switch (kind)
            {
                case CommunicationConfig.ModbusProcessKind.VariableRead:
                case CommunicationConfig.ModbusProcessKind.OpeInstracution:
                case CommunicationConfig.ModbusProcessKind.EchobackTest:
                case CommunicationConfig.ModbusProcessKind.AttributeRead:
                case CommunicationConfig.ModbusProcessKind.CtrlStateRead:
                case CommunicationConfig.ModbusProcessKind.TimeInfoRead:
                    command = CommunicationConfig.CommandKind.VariableReadCommand;
                    break;
                case CommunicationConfig.ModbusProcessKind.ParamRead:
                    command = CommunicationConfig.CommandKind.ParamReadCommand;
                    break;
                case CommunicationConfig.ModbusProcessKind.VariableWrite:
                case CommunicationConfig.ModbusProcessKind.ParamWrite:
                    command = CommunicationConfig.CommandKind.ParamWriteCommand;
                    break;
                default:
                    command = CommunicationConfig.CommandKind.VariableReadCommand;
                    break;
            }
            return command;
        }

        /// <summary>
        /// 癹禜厨﹃
        /// </summary>
        public void RegularCommunicationStart(int unitNo, CommunicationConfig.ProcessNo processNo)
        {
            // Runs one polling cycle for one unit: every send record for the process is exchanged
            // in order, and each value read is stored by address in the unit's CurrentTable.
            this._processState.measureState = CommunicationConfig.ProcessState.Processing;
            CommunicationConfig.AbnormalStateStruct temp;

            temp = new CommunicationConfig.AbnormalStateStruct();
            temp.errState = CommunicationConfig.ErrState.None;
            temp.exception = null;
            // Both the unit's error slot and the object's own state are cleared, so an error from
            // an earlier run does not stop this one.
            this.KMUnit[unitNo].AbnormalState = temp;

            this._abnormalState = new CommunicationConfig.AbnormalStateStruct();
            this._abnormalState.errState = CommunicationConfig.ErrState.None;
            this._abnormalState.exception = null;

            // 禱砰矪贺ㄓ丁丁(幛眖ず繷)
            if (null == this.equipment)
            {
                this.equipment = new Equipment.Equipment();

                this.equipment.KMNet = this.KMNet;
                this.equipment.KMLineUp = this.KMLineUp;
                this.equipment.KMParam = this.KMParam;
                this.equipment.KMDFrameStd = this.KMDFrameStd;
                this.equipment.KMDFrameExt = this.KMDFrameExt;
            }

            // KMUnit and KMNet are pushed on every run because they can be replaced between runs;
            // the other DataSets were passed only when Equipment was created.
            this.equipment.KMUnit = this.KMUnit;
            this.equipment.KMNet = this.KMNet;

            //  摆⒐﹃ㄓ笲
            if (false == this.equipment.CommunicationBasic(unitNo, CommunicationParameter, processNo))
            {
                // CommunicationBasic builds the send arrays for this unit and process. If it
                // fails, the run reports DefineFileErr and returns before any port is opened.
                temp = new CommunicationConfig.AbnormalStateStruct();
                temp.errState = CommunicationConfig.ErrState.DefineFileErr;
                temp.exception = null;

                this._abnormalState = temp;
                return;
            }

            // 耞獺礚Θセ
            this.KMUnit[unitNo].UnitMemory.Tables.Remove("PreviousTable");

            // CurrentTable哌PreviousTable﹃
            DataTable previous = this.KMUnit[unitNo].UnitMemory.Tables["CurrentTable"].Copy();
            // Before polling, the old PreviousTable is dropped and a copy of CurrentTable takes
            // its place, so after this run PreviousTable holds the values from the cycle before.
            // Tables.Remove throws ArgumentException when PreviousTable is absent, so the table
            // must exist before the first run.
            previous.TableName = "PreviousTable";
            this.KMUnit[unitNo].UnitMemory.Tables.Add(previous);

            //阜纗硿秈メ
            DelegateCommunication dc = this.PrepareCommunication();
            // The port check failed, so the device's own error state becomes the run's result.
            if (null == dc)
            {
                switch (this.CommunicationParameter.TransferDevice)
                {
                    case CommunicationConfig.TransferDevice.Serial:
                        this._abnormalState = this.serial.AbnormalState;
                        break;
                    case CommunicationConfig.TransferDevice.Socket:
                        this._abnormalState = this.socket.AbnormalState;
                        break;
                }
                return;
            }

            switch (this.CommunicationParameter.TransferProtocol)
            {
                // CompoWayF replies carry each value as 8 text characters, and the values map to
                // consecutive addresses starting at the one in the request.
                case CommunicationConfig.TransferProtocol.CompoWayF:
                    //************ 硑胯 ************

                    for (int index = 0; index < this.equipment.CompoWayFSendDataArray.Length; index++)
                    {
                        //戈秈﹃
                        dc(index);

                        // Stops at the first exchange that set an error; values already stored
                        // from earlier records stay in CurrentTable.
                        if (CommunicationConfig.ErrState.None != this._abnormalState.errState)
                        {
                            break;
                        }

                        // Characters 10-11 of the request are compared with the CKind column, and
                        // characters 12-15 are parsed as a hex start address.
                        string nodeNo = this.compoWayF.SendBuffer.Substring(10, 2);
                        int startAddr = Convert.ToInt32(this.compoWayF.SendBuffer.Substring(12, 4), 16);
                        // Example: a start of 0x0100 with 24 characters of data gives three
                        // values, for addresses 0100, 0101 and 0102. A trailing block shorter than
                        // 8 characters is dropped by the integer division.
                        for (int i = 0; i < this.compoWayF.RecvDataStruct.ReadData.Length / 8; i++)
                        {
                            // 眖 秨竊瘣硑 
                            //  ずΘセ
                            //  杀繷伐
                            //  繧璸理传家Α
                            //  繧硑胯

                            //  硬
                            string convAddr = (startAddr + i).ToString("X4");

                            // A value whose address and kind match no row is skipped; when several
                            // rows match, only the first is updated.
                            DataRow[] targetRows = this.KMUnit[unitNo].UnitMemory.Tables["CurrentTable"].Select(string.Format("{0}='{1}' AND {2}='{3}'", "CAddress", convAddr, "CKind", nodeNo));
                            if (0 != targetRows.Length)
                            {
                                targetRows[0]["Value"] = this.compoWayF.RecvDataStruct.ReadData.Substring(i * 8, 8);
                            }
                        }
                    }

                    break;
                case CommunicationConfig.TransferProtocol.Modbus:
                    //************ Modbus ************

                    for (int index = 0; index < this.equipment.ModbusSendDataArray.Length; index++)
                    {
                        //戈秈﹃
                        dc(index);

                        if (CommunicationConfig.ErrState.None != this._abnormalState.errState)
                        {
                            break;
                        }

                        // Request bytes 2 and 3 are swapped before BitConverter, so on a
                        // little-endian host the bytes 0x01, 0x02 give address 0x0102 = 258.
                        byte[] bt = new byte[2];
                        bt[0] = this.modbus.SendBuffer[3];
                        bt[1] = this.modbus.SendBuffer[2];
                        ushort startAddress = BitConverter.ToUInt16(bt, 0);

                        // Each value takes 4 bytes of ReadData, so 12 bytes yield three values.
                        for (int i = 0; i < this.modbus.RecvDataStruct.ReadData.Length / 4; i++)
                        {
                            //秨竊瘣硑 

                            //  ずΘセ
                            //  杀繷伐
                            //  繧璸理传家Α
                            //  繧硑胯

                            //  1*Word = 2*Byte
                            string convAddress = string.Empty;
                            // ModbusKind 0 steps the address by one per value and kind 1 by two.
                            // From a start of 0x0010, the value with i = 2 lands at 0012 for kind
                            // 0 and at 0014 for kind 1. Any other kind leaves the address empty,
                            // and the lookup then searches for an empty MAddress.
                            switch (this.modbus.SendDataStruct.ModbusKind)
                            {
                                //0:ホ斗禬1:癟ム禬2:禬3:W厩板常
                                case "0": 
                                    convAddress = (startAddress + i).ToString("X4");
                                    break;
                                case "1":
                                    convAddress = (startAddress + i*2).ToString("X4");
                                    break;
                            }

                            // Rows are matched only on MAddress, and the first match receives the
                            // value converted by GetModbusAppValue.
                            DataRow[] targetRows = this.KMUnit[unitNo].UnitMemory.Tables["CurrentTable"].Select(string.Format("{0}='{1}'", "MAddress", convAddress));

                            if (0 != targetRows.Length)
                            {
                                // The 4-byte slice is copied out only when a matching row exists.
                                byte[] bytes = new byte[4];
                                // Modbusボ辘4byte睛纗だ
                                Array.Copy(this.modbus.RecvDataStruct.ReadData, (i * 4), bytes, 0, bytes.Length);
                                targetRows[0]["Value"] = Utility.ValueConvUtility.GetModbusAppValue(bytes);
                            }
                        }
                    }

                    break;
            }

            //阜纗硿秈 flag 簓﹃ㄣ
            this._regularExecutionFlg = true;

            // 计﹃
            this._processState.measureState = CommunicationConfig.ProcessState.UnProcessing;
        }


        /// <summary>
        /// 痐﹃厨﹃
        /// </summary>
        public void InterruptCommunicationStart(int unitNo, CommunicationConfig.ProcessNo processNo)
        {
            // Runs one on-demand process for a unit. It builds the records for processNo,
            // exchanges them in order and dispatches each reply by its process kind. At the end it
            // closes the port unless regular polling or a logging process still needs it.
            this._processState.measureState = CommunicationConfig.ProcessState.Processing;
            CommunicationConfig.AbnormalStateStruct temp;

            // A unitNo of -1 skips only this per-unit reset; every later KMUnit[unitNo] access
            // still uses the value as given.
            if (-1 != unitNo)
            {
                temp = new CommunicationConfig.AbnormalStateStruct();
                temp.errState = CommunicationConfig.ErrState.None;
                temp.exception = null;

                this.KMUnit[unitNo].AbnormalState = temp;
            }
            
            this._abnormalState = new CommunicationConfig.AbnormalStateStruct();
            this._abnormalState.errState = CommunicationConfig.ErrState.None;
            this._abnormalState.exception = null;

            // 禱砰矪贺ㄓ丁丁(幛眖ず繷)
            if (null == this.equipment)
            {
                this.equipment = new Equipment.Equipment();

                this.equipment.KMNet = this.KMNet;
                this.equipment.KMLineUp = this.KMLineUp;
                this.equipment.KMParam = this.KMParam;
                this.equipment.KMDFrameStd = this.KMDFrameStd;
                this.equipment.KMDFrameExt = this.KMDFrameExt;
            }

            this.equipment.KMUnit = this.KMUnit;
            this.equipment.KMNet = this.KMNet;

            //  摆⒐﹃ㄓ笲
            bool ret = false;

            // Process numbers in the first list build their records with CommunicationBasic, and
            // those in the second list with CommunicationExtract. Any number in neither list,
            // Interrupt03 among them, leaves ret false and ends the run with DefineFileErr.
            switch (processNo)
            {
                case CommunicationConfig.ProcessNo.Interrupt01:
                case CommunicationConfig.ProcessNo.Interrupt02:
                case CommunicationConfig.ProcessNo.Interrupt03:
                case CommunicationConfig.ProcessNo.Interrupt04:
                case CommunicationConfig.ProcessNo.Interrupt05:
                case CommunicationConfig.ProcessNo.Interrupt06:
                case CommunicationConfig.ProcessNo.Interrupt11:
                case CommunicationConfig.ProcessNo.Interrupt17:
                case CommunicationConfig.ProcessNo.Interrupt18:
                case CommunicationConfig.ProcessNo.Interrupt19:
                case CommunicationConfig.ProcessNo.Interrupt20:
                case CommunicationConfig.ProcessNo.Interrupt21:
                case CommunicationConfig.ProcessNo.Interrupt22:
                case CommunicationConfig.ProcessNo.Interrupt24:
                case CommunicationConfig.ProcessNo.Interrupt25:
                case CommunicationConfig.ProcessNo.Interrupt26:
                case CommunicationConfig.ProcessNo.Interrupt27:
                case CommunicationConfig.ProcessNo.Interrupt28:
                case CommunicationConfig.ProcessNo.Interrupt29:
                case CommunicationConfig.ProcessNo.Interrupt30:
                case CommunicationConfig.ProcessNo.Interrupt31:
                case CommunicationConfig.ProcessNo.Interrupt32:
                case CommunicationConfig.ProcessNo.Interrupt33:
                case CommunicationConfig.ProcessNo.Interrupt34:
                    ret = this.equipment.CommunicationBasic(unitNo, CommunicationParameter, processNo);
                    break;
                case CommunicationConfig.ProcessNo.Interrupt12:
                case CommunicationConfig.ProcessNo.Interrupt13:
                case CommunicationConfig.ProcessNo.Interrupt14:
                case CommunicationConfig.ProcessNo.Interrupt15:
                case CommunicationConfig.ProcessNo.Interrupt16:
                case CommunicationConfig.ProcessNo.Interrupt23:
                    ret = this.equipment.CommunicationExtract(unitNo, CommunicationParameter, processNo);
                    break;
            }
            if (false == ret)
            {
                temp = new CommunicationConfig.AbnormalStateStruct();
                temp.errState = CommunicationConfig.ErrState.DefineFileErr;
                temp.exception = null;

                this._abnormalState = temp;

                return;
            }

            // Only Interrupt02 and Interrupt18 rotate CurrentTable into PreviousTable, as a
            // regular run does.
            if ((CommunicationConfig.ProcessNo.Interrupt02 == processNo) || (CommunicationConfig.ProcessNo.Interrupt18 == processNo))
            {//耞獺礚Θセ
                this.KMUnit[unitNo].UnitMemory.Tables.Remove("PreviousTable");

                // CurrentTable哌PreviousTable﹃
                DataTable previous = this.KMUnit[unitNo].UnitMemory.Tables["CurrentTable"].Copy();
                previous.TableName = "PreviousTable";
                this.KMUnit[unitNo].UnitMemory.Tables.Add(previous);
            }

            // DoEvents pumps the Windows message queue so the UI keeps responding during long
            // transfers, which means UI handlers can run at each of these calls.
            Application.DoEvents();
            //阜纗硿秈メ
            DelegateCommunication dc = this.PrepareCommunication();
            if (null == dc)
            {
                switch (this.CommunicationParameter.TransferDevice)
                {
                    case CommunicationConfig.TransferDevice.Serial:
                        this._abnormalState = this.serial.AbnormalState;
                        break;
                    case CommunicationConfig.TransferDevice.Socket:
                        this._abnormalState = this.socket.AbnormalState;
                        break;
                }
                return;
            }
            Application.DoEvents();
            // Θセ耞獺
            switch (processNo)
            {
                // Extraction processes get a fresh DataExtractionMemory built from the extended
                // frame definitions for this unit kind and protocol. It replaces any earlier
                // result before the first reply is stored.
                case CommunicationConfig.ProcessNo.Interrupt11:
                case CommunicationConfig.ProcessNo.Interrupt12:
                case CommunicationConfig.ProcessNo.Interrupt13:
                case CommunicationConfig.ProcessNo.Interrupt14:
                case CommunicationConfig.ProcessNo.Interrupt15:
                case CommunicationConfig.ProcessNo.Interrupt16:
                case CommunicationConfig.ProcessNo.Interrupt23:
                    KMDataExtraction exBase = new KMDataExtraction(this._kmDFrameExt);
                    this.KMUnit[unitNo].DataExtractionMemory = exBase.CreateDataExtractionDataSet(this.KMUnit[unitNo].UnitKind, this.CommunicationParameter.TransferProtocol, processNo);
                    Application.DoEvents();
                    break;
            }

            // totalColumnCount grows as the frames advance; DataExtraction uses it to place each
            // frame's columns after those of earlier frames.
            int totalColumnCount = 0;
            // Example: records with FrameNo 1, 1, 2, LastDepend 0 and ColumnCount 3, 3, 4 add 3 at
            // the first record and 4 at the third, because the second record repeats frame 1. A
            // FrameNo must exceed 0 to count at all.
            int oldFrameNo = 0;
            switch (this.CommunicationParameter.TransferProtocol)
            {
                case CommunicationConfig.TransferProtocol.CompoWayF:
                    //************ 硑胯 ************

                    for (int index = 0; index < this.equipment.CompoWayFSendDataArray.Length; )
                    {
                        // The loop header has no increment. The index advances in the body, except
                        // for log extraction, which sends the same record again.
                        Application.DoEvents();

                        //戈秈﹃
                        dc(index);
                        Application.DoEvents();

                        if (CommunicationConfig.ErrState.None != this._abnormalState.errState)
                        {
                            break;
                        }

                        // ネ硑Α

                        switch (processNo)
                        {
                            case CommunicationConfig.ProcessNo.Interrupt11:
                            case CommunicationConfig.ProcessNo.Interrupt12:
                            case CommunicationConfig.ProcessNo.Interrupt13:
                            case CommunicationConfig.ProcessNo.Interrupt14:
                            case CommunicationConfig.ProcessNo.Interrupt15:
                            case CommunicationConfig.ProcessNo.Interrupt16:
                            case CommunicationConfig.ProcessNo.Interrupt23:
                                // Each frame is counted once, on its first record, and a frame
                                // whose LastDepend is not 0 adds no columns.
                                if (oldFrameNo < this.compoWayF.SendDataStruct.ExtractInfo.FrameNo)
                                {
                                    oldFrameNo = this.compoWayF.SendDataStruct.ExtractInfo.FrameNo;

                                    if ("0" == this.compoWayF.SendDataStruct.ExtractInfo.LastDepend)
                                    {
                                        totalColumnCount += this.compoWayF.SendDataStruct.ExtractInfo.ColumnCount;
                                    }
                                }
                                break;
                        }

                        // 眖 礚Θ思 
                        //  璝皌
                        //  杀繷伐
                        //  礚Θ繧璸理
                        //  禴肈

                        bool divergence = false;
                        // AttributeRead updates the unit name, ParamRead stores parameters and the
                        // ParamWrite kinds go to ParameterWrite. Status and operation requests
                        // need no handling, and every other kind is routed by process number.
                        switch (this.compoWayF.SendDataStruct.ProcessKind)
                        {
                            case CommunicationConfig.CompoWayFProcessKind.AttributeRead:
                                this.CommunicationTest(unitNo);
                                break;
                            case CommunicationConfig.CompoWayFProcessKind.ParamRead:
                                this.ParameterRead(unitNo);
                                break;
                            case CommunicationConfig.CompoWayFProcessKind.ParamWrite:
                            case CommunicationConfig.CompoWayFProcessKind.ParamWriteReset:
                                this.ParameterWrite(unitNo);
                                break;
                            case CommunicationConfig.CompoWayFProcessKind.CtrlStateRead:
                            case CommunicationConfig.CompoWayFProcessKind.OpeInstraction:
                            case CommunicationConfig.CompoWayFProcessKind.OpeInstractionNoRes:
                                break;
                            default:
                                divergence = true;
                                break;
                        }

                        // For LogDataExtract the index is not advanced, so the same record is sent
                        // again until a reply with empty ReadData breaks the loop or an error
                        // stops it. That empty final reply is not passed on to
                        // InterruptDivergence.
                        if (divergence && (CommunicationConfig.CompoWayFProcessKind.LogDataExtract != this.compoWayF.SendDataStruct.ProcessKind || 0 != this.compoWayF.RecvDataStruct.ReadData.Length))
                        {
                            InterruptDivergence(unitNo, processNo, totalColumnCount);
                        }

                        // 眖 龄禴
                        if (CommunicationConfig.CompoWayFProcessKind.LogDataExtract != this.compoWayF.SendDataStruct.ProcessKind)
                        {
                            // ネ禴
                            //  どンい肈

                            // 羝瞷跋硂琌lDO籔い0
                            index++;
                        }
                        else
                        {
                            //  杀
                            //  LogData弄禴
                            //  礚Θセ玡楷菲

                            if (0 == this.compoWayF.RecvDataStruct.ReadData.Length)
                            {
                                // LogData弄禴肈

                                break;
                            }
                        }
                    }

                    break;
                case CommunicationConfig.TransferProtocol.Modbus:
                    //************ Modbus ************

                    for (int index = 0; index < this.equipment.ModbusSendDataArray.Length; index++)
                    {
                        // The Modbus loop advances the index every time and has no repeated log
                        // extraction. Handled kinds continue with the next record, and the rest
                        // fall through to InterruptDivergence.
                        Application.DoEvents();

                        //戈秈﹃
                        dc(index);

                        if (CommunicationConfig.ErrState.None != this._abnormalState.errState)
                        {
                            break;
                        }

                        // ネ硑Α

                        switch (processNo)
                        {
                            case CommunicationConfig.ProcessNo.Interrupt11:
                            case CommunicationConfig.ProcessNo.Interrupt12:
                            case CommunicationConfig.ProcessNo.Interrupt13:
                            case CommunicationConfig.ProcessNo.Interrupt14:
                            case CommunicationConfig.ProcessNo.Interrupt15:
                            case CommunicationConfig.ProcessNo.Interrupt16:
                            case CommunicationConfig.ProcessNo.Interrupt23:
                                // Same once-per-frame column counting as the CompoWayF loop.
                                if (oldFrameNo < this.modbus.SendDataStruct.ExtractInfo.FrameNo)
                                {
                                    oldFrameNo = this.modbus.SendDataStruct.ExtractInfo.FrameNo;

                                    if ("0" == this.modbus.SendDataStruct.ExtractInfo.LastDepend)
                                    {
                                        totalColumnCount += this.modbus.SendDataStruct.ExtractInfo.ColumnCount;
                                    }
                                }
                                break;
                        }

                        switch (this.modbus.SendDataStruct.ProcessKind)
                        {
                            case CommunicationConfig.ModbusProcessKind.OpeInstracution:
                                continue;
                            case CommunicationConfig.ModbusProcessKind.CtrlStateRead:
                                continue;
                            case CommunicationConfig.ModbusProcessKind.AttributeRead:
                                this.CommunicationTest(unitNo);
                                continue;
                            case CommunicationConfig.ModbusProcessKind.ParamRead:
                                this.ParameterRead(unitNo);
                                continue;
                            case CommunicationConfig.ModbusProcessKind.ParamWrite:
                            case CommunicationConfig.ModbusProcessKind.ParamWriteReset:
                                this.ParameterWrite(unitNo);
                                continue;
                        }
                        InterruptDivergence(unitNo, processNo, totalColumnCount);
                    }

                    break;
            }

            // Interrupt17 and Interrupt24 always leave the port open; every other process ends the
            // exchange below.
            if ((CommunicationConfig.ProcessNo.Interrupt17 == processNo) || (CommunicationConfig.ProcessNo.Interrupt24 == processNo))
            {
                // Read log 总BMonitoringCommunication矗盘埃

            }
            else
            {
                //阜纗硿秈Ч
                switch (this.CommunicationParameter.TransferDevice)
                {
                    case CommunicationConfig.TransferDevice.Serial:
                        // Over serial the port is shared with regular polling, so it is closed
                        // only when no regular run has completed since the last CommunicationEnd.
                        // A socket is always closed, which also clears _regularExecutionFlg.
                        if (false == this._regularExecutionFlg)
                        {
                            this.CommunicationEnd();
                        }
                        break;
                    case CommunicationConfig.TransferDevice.Socket:
                        this.CommunicationEnd();
                        break;
                }
            }

            // 计﹃
            this._processState.measureState = CommunicationConfig.ProcessState.UnProcessing;
        }

        /// <summary>
        /// Routes one reply by process number to the version read, time read, log row, extraction
        /// cell or logging handler; unlisted numbers are ignored.
        /// </summary>
        private void InterruptDivergence(int unitNo, CommunicationConfig.ProcessNo processNo, int totalColumnCount)
        {
            switch (processNo)
            {
                case CommunicationConfig.ProcessNo.Interrupt01:   // 硑盽靡
                case CommunicationConfig.ProcessNo.Interrupt06:
                    this.VersionInfoRead(unitNo);
                    break;
                case CommunicationConfig.ProcessNo.Interrupt04:   //璶盽靡
                    this.TimeInfoRead(unitNo);
                    break;
                case CommunicationConfig.ProcessNo.Interrupt05:   //盽靡砏
                    this.TimeInfoWrite(unitNo);
                    break;
                case CommunicationConfig.ProcessNo.Interrupt11:   //  over write log,overflow log盽禴
                    // LogDataExtractЧ弄τCommunicationMonitoring摆⒐盿

                    // 盽禴dataseto
                    // 盽禴そ佩
                    this.ReadLogData(unitNo);
                    break;
                case CommunicationConfig.ProcessNo.Interrupt12:   //ぶ庚玥戈盽禴
                case CommunicationConfig.ProcessNo.Interrupt13:   //ぶ庚玥戈盽禴
                case CommunicationConfig.ProcessNo.Interrupt14:   //ぶ庚玥戈盽禴
                case CommunicationConfig.ProcessNo.Interrupt15:   //ぶ庚玥戈盽禴
                case CommunicationConfig.ProcessNo.Interrupt16:   //ぶ庚玥戈盽禴
                case CommunicationConfig.ProcessNo.Interrupt23:   //ぶ庚玥戈盽禴
                    this.DataExtraction(unitNo, totalColumnCount, processNo);
                    break;
                case CommunicationConfig.ProcessNo.Interrupt17:   //  DataExtractionEx Interrupt
                case CommunicationConfig.ProcessNo.Interrupt24:
                    this.Logging(unitNo);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 珊厨代刽
        /// </summary>
        /// <param name="unitNo"></param>
        private void CommunicationTest(int unitNo)
        {
            // Reads the model text the unit reports and replaces it with the matching full name
            // from the lineup table.
            string version = string.Empty;

            // 玥盿皚ネ玡 睲俱Α
            switch (this.CommunicationParameter.TransferProtocol)
            {
                case CommunicationConfig.TransferProtocol.CompoWayF:
                    version = this.compoWayF.RecvDataStruct.Form;
                    break;
                case CommunicationConfig.TransferProtocol.Modbus:
                    // 玥盿皚ネN絅

                    byte[] temp = this.modbus.RecvDataStruct.Form;

                    // The Modbus form arrives as raw bytes: it is decoded as ASCII, and the -FLK
                    // text and any NUL padding are removed before trimming.
                    version = Encoding.ASCII.GetString(temp);

                    // "-FLK"
                    version = version.Replace("-FLK", "");

                    // "/0"
                    version = version.Replace("\0", "");
                    break;
            }

            // 礚Θ眖 眔龄繷璝皌
            this.KMUnit[unitNo].UnitName = version.Trim();

            // 脓獺タ伐
            // kmlu.TableLineup盿與︹ㄏ笲
            // 盿вタ伐肈Α

            DataView dv = new DataView(this._kmLineUp.Tables["Data"]);
            // Sorting by No makes the match order fixed. The lowest-numbered entry whose name
            // appears in the reported text wins, so a short name contained in a longer one takes
            // precedence if its No is lower.
            dv.Sort = "No";
            foreach (DataRowView drv in dv)
            {
                string target = drv["GUIName"].ToString();

                string name = target;

                switch (this.CommunicationParameter.TransferProtocol)
                {
                    case CommunicationConfig.TransferProtocol.Modbus:
                        // Over Modbus only the first 8 characters of GUIName are compared. For
                        // example, a GUIName of ABCDEFGHIJ is searched as ABCDEFGH, and on a match
                        // UnitName becomes the full ABCDEFGHIJ.
                        if (8 < target.Length)
                        {
                            name = target.Substring(0, 8);
                        }
                        break;
                    case CommunicationConfig.TransferProtocol.CompoWayF:
                        //  摆⒐
                        break;
                }

                // With no match, UnitName keeps the trimmed reported text.
                if (-1 != this.KMUnit[unitNo].UnitName.IndexOf(name))
                {
                    this.KMUnit[unitNo].UnitName = target;
                    break;
                }
            }
        }

        /// <summary>
        /// 珊厨代刽
        /// </summary>
        /// <param name="unitNo"></param>
        private void VersionInfoRead(int unitNo)
        {
            // Appends a version suffix to the current UnitName, which CommunicationTest may have
            // set earlier in the same sequence, then normalises the result against the lineup Name
            // column.
            string version = string.Empty;

            // 玥盿皚ネ玡
            switch (this.CommunicationParameter.TransferProtocol)
            {
                case CommunicationConfig.TransferProtocol.CompoWayF:
                    version = this.compoWayF.RecvDataStruct.ReadData;
                    break;
                case CommunicationConfig.TransferProtocol.Modbus:
                    version = Utility.ValueConvUtility.GetModbusAppValue(this.modbus.RecvDataStruct.ReadData);
                    break;
            }

            // "1xx"
            // "2xx"
            int temp = int.Parse(version);
            // The reply must be a decimal integer, or int.Parse throws. The boundary is 200: a
            // reply of 150 gives -V1, and 210 gives -V2.
            if (temp < 200)
            {
                this.KMUnit[unitNo].UnitName = this.KMUnit[unitNo].UnitName + "-V1";
            }
            else
            {
                this.KMUnit[unitNo].UnitName = this.KMUnit[unitNo].UnitName + "-V2";
            }

            // 突澶
            // kmlu.TableLineup盿しА
            // 盿вタ伐之

            DataView dv = new DataView(this._kmLineUp.Tables["Data"]);
            // This view is unsorted, so rows are tried in table order, and the first Name
            // contained in UnitName replaces it.
            foreach (DataRowView drv in dv)
            {
                if (-1 != this.KMUnit[unitNo].UnitName.IndexOf(drv["Name"].ToString()))
                {
                    this.KMUnit[unitNo].UnitName = drv["Name"].ToString();
                    break;
                }
            }
        }

        /// <summary>
        /// 笷瓔
        /// </summary>
        /// <param name="unitNo"></param>
        private void OperationInstruction(int unitNo)
        {
        }

        /// <summary>
        /// 把计弄
        /// </summary>
        /// <param name="unitNo"></param>
        private void ParameterRead(int unitNo)
        {
            // Stores the parameter values read into CurrentTable by address, like the regular run
            // does. Over CompoWayF, however, the kind is 4 characters long and the address starts
            // at position 14.
            int startAddress = 0;

            switch (this.CommunicationParameter.TransferProtocol)
            {
                case CommunicationConfig.TransferProtocol.CompoWayF:
                    //  酶指Τ
                    string nodeNo = this.compoWayF.SendBuffer.Substring(10, 4);
                    // Characters 10-13 of the request are matched against CKind, and characters
                    // 14-17 are parsed as a hex start address. For example, 0x0020 with 16
                    // characters of data fills addresses 0020 and 0021.
                    startAddress = Convert.ToInt32(this.compoWayF.SendBuffer.Substring(14, 4), 16);

                    // 睲俱Α
                    for (int i = 0; i < this.compoWayF.RecvDataStruct.ReadData.Length / 8; i++)
                    {
                        Application.DoEvents();
                        // 眖 秨竊瘣硑 
                        //  ずΘセ
                        //  杀繷伐
                        //  繧璸理传家Α
                        //  繧硑胯

                        //  硬
                        string convAddr = (startAddress + i).ToString("X4");

                        DataRow[] targetRows = this.KMUnit[unitNo].UnitMemory.Tables["CurrentTable"].Select(string.Format("{0}='{1}' AND {2}='{3}'", "CAddress", convAddr, "CKind", nodeNo));
                        if (0 != targetRows.Length)
                        {
                            targetRows[0]["Value"] = this.compoWayF.RecvDataStruct.ReadData.Substring(i * 8, 8);
                        }
                    }
                    break;
                case CommunicationConfig.TransferProtocol.Modbus:
                    //  癟ム

                    byte[] bt = new byte[2];
                    // Same big-endian address extraction as the regular run: on a little-endian
                    // host, bytes 0x00 and 0x40 at positions 2 and 3 give 0x0040.
                    bt[0] = this.modbus.SendBuffer[3];
                    bt[1] = this.modbus.SendBuffer[2];
                    startAddress = BitConverter.ToUInt16(bt, 0);
                    // 睲俱Α
                    for (int i = 0; i < this.modbus.RecvDataStruct.ReadData.Length / 4; i++)
                    {
                        Application.DoEvents();
                        // 秨竊瘣硑 

                        //  ずΘセ
                        //  杀繷伐
                        //  繧璸理传家Α
                        //  繧硑胯

                        //  1*Word = 2*Byte
                        string convAddress = string.Empty;
                        // Same ModbusKind rule as the regular run: kind 0 steps by one per value,
                        // kind 1 by two, and any other kind yields an empty address.
                        switch (this.modbus.SendDataStruct.ModbusKind)
                        {
                            //0:ホ斗禬1:癟ム禬2:禬3:W厩板常
                            case "0":
                                convAddress = (startAddress + i).ToString("X4");
                                break;
                            case "1":
                                convAddress = (startAddress + i * 2).ToString("X4");
                                break;
                        }

                        DataRow[] targetRows = this.KMUnit[unitNo].UnitMemory.Tables["CurrentTable"].Select(string.Format("{0}='{1}'", "MAddress", convAddress));

                        if (0 != targetRows.Length)
                        {
                            byte[] bytes = new byte[4];
                            // modbusボ辘4byte睛纗だ
                            Array.Copy(this.modbus.RecvDataStruct.ReadData, (i * 4), bytes, 0, 4);
                            targetRows[0]["Value"] = Utility.ValueConvUtility.GetModbusAppValue(bytes);
                        }
                    }

                    break;
            }

        }

        /// <summary>
        /// 把计Ω
        /// </summary>
        /// <param name="unitNo"></param>
        private void ParameterWrite(int unitNo)
        {
            string retCode = string.Empty;

            switch (this.CommunicationParameter.TransferProtocol)
            {
                case CommunicationConfig.TransferProtocol.CompoWayF:
                    retCode = this.compoWayF.RecvDataStruct.ResponseCode;
                    break;
                case CommunicationConfig.TransferProtocol.Modbus:
                    string temp = this.modbus.RecvDataStruct.ErrCode.ToString("X2");
                    break;
            }
        }

        /// <summary>
        /// 璶盽靡
        /// </summary>
        /// <param name="unitNo"></param>
        private void TimeInfoRead(int unitNo)
        {
            int year = 0;
            int month = 0;
            int day = 0;
            int hour = 0;
            int minute = 0;
            // second stays 0 because neither reply supplies seconds here, so TimeInfoReadTime
            // always falls on a whole minute.
            int second = 0;

            // CompoWayF fields are decimal text and get parsed, while Modbus fields are already
            // numbers. Both give a two-digit year that has 2000 added, so a year field of n
            // becomes 2000 + n. An impossible month or day makes the DateTime constructor throw.
            switch (this.CommunicationParameter.TransferProtocol)
            {
                case CommunicationConfig.TransferProtocol.CompoWayF:
                    year = Convert.ToInt32(this.compoWayF.RecvDataStruct.Year, 10);
                    month = Convert.ToInt32(this.compoWayF.RecvDataStruct.Month, 10);
                    day = Convert.ToInt32(this.compoWayF.RecvDataStruct.Day, 10);
                    hour = Convert.ToInt32(this.compoWayF.RecvDataStruct.Hour, 10);
                    minute = Convert.ToInt32(this.compoWayF.RecvDataStruct.Minute, 10);
                    break;
                case CommunicationConfig.TransferProtocol.Modbus:
                    year = this.modbus.RecvDataStruct.Year;
                    month = this.modbus.RecvDataStruct.Month;
                    day = this.modbus.RecvDataStruct.Day;
                    hour = this.modbus.RecvDataStruct.Hour;
                    minute = this.modbus.RecvDataStruct.Minute;
                    break;
            }

            // 20xx
            year = year + 2000;

            // PLC羆秖
            this.KMUnit[unitNo].TimeInfoReadTime = new DateTime(year, month, day, hour, minute, second);

            // 机﹚蔼RPCData凝羆垃丁
            this.KMUnit[unitNo].OperationSystemTime = DateTime.Now;
        }

        /// <summary>
        /// お浪盿與uじ
        /// </summary>
        /// <param name="unitNo"></param>
        private void TimeInfoWrite(int unitNo)
        {
        }

        /// <summary>
        /// read log 盽禴
        /// </summary>
        /// <param name="unitNo"></param>
        private void ReadLogData(int unitNo)
        {
            // Interrupt11 handler: each reply becomes one new row of DataExtractionMemory table 0,
            // filling every column in order from 8-character slices of the CompoWayF reply.
            int columnCount = this.KMUnit[unitNo].DataExtractionMemory.Tables[0].Columns.Count;
            DataRow targetRow = this.KMUnit[unitNo].DataExtractionMemory.Tables[0].NewRow();
            for (int i = 0; i < columnCount; i++)
            {
                Application.DoEvents();
                // Column i takes characters i*8 to i*8+7, so the reply must hold at least 8
                // characters per column or Substring throws.
                targetRow[i] = this.compoWayF.RecvDataStruct.ReadData.Substring(i * 8, 8);
            }
            this.KMUnit[unitNo].DataExtractionMemory.Tables[0].Rows.Add(targetRow);
        }

        /// <summary>
        /// ぶ庚玥戈盽禴
        /// </summary>
        /// <param name="unitNo"></param>
        /// <param name="totalColumnCount"></param>
        /// <param name="processNo"></param>
        private void DataExtraction(int unitNo, int totalColumnCount, CommunicationConfig.ProcessNo processNo)
        {
            // Places each value of an extraction reply into a grid cell. The record's ExtractInfo
            // gives the starting column and row, the column count at which rows wrap, and whether
            // the record depends on the last frame's width. totalColumnCount gives the width of
            // all frames so far.
            int columnIndex = 0;
            int rowIndex = 0;

            switch (this.CommunicationParameter.TransferProtocol)
            {
                case CommunicationConfig.TransferProtocol.CompoWayF:
                    // A record with LastDepend 0 stores its width in lastDependColumnCount. Later
                    // records with another LastDepend value use that width for their offset, even
                    // across calls.
                    if ("0" == this.compoWayF.SendDataStruct.ExtractInfo.LastDepend)
                    {
                        // 才Τ
                        this.lastDependColumnCount = this.compoWayF.SendDataStruct.ExtractInfo.ColumnCount;
                    }
                    for (int i = 0; i < this.compoWayF.RecvDataStruct.ReadData.Length / 8; i++)
                    {
                        Application.DoEvents();

                        // b
                        columnIndex = this.compoWayF.SendDataStruct.ExtractInfo.ColumnIndex;
                        rowIndex = this.compoWayF.SendDataStruct.ExtractInfo.RowIndex;

                        // Steps i cells forward from the record's start, wrapping to ColumnIndex
                        // and the next row whenever ColumnCount is reached; for Interrupt23 a wrap
                        // returns to column 0 instead.
                        for (int j = 0; j < i; j++)
                        {
                            Application.DoEvents();

                            columnIndex++;

                            // Example: ColumnIndex 2, ColumnCount 4, RowIndex 0 and i = 3. The
                            // walk moves to column 3, then reaches 4 and wraps to column 2 of row
                            // 1, then moves to column 3, so the value lands at row 1, column 3.
                            if (this.compoWayF.SendDataStruct.ExtractInfo.ColumnCount == columnIndex)
                            {
                                columnIndex = this.compoWayF.SendDataStruct.ExtractInfo.ColumnIndex;

                                //   璶盽靡|)
                                if (CommunicationConfig.ProcessNo.Interrupt23 == this.compoWayF.SendDataStruct.ProcessNo)
                                {
                                    columnIndex = 0;
                                }

                                rowIndex++;
                            }
                        }

                        // 盽禴肚捌
                        if ("0" == this.compoWayF.SendDataStruct.ExtractInfo.LastDepend)
                        {
                            // Shifts the column past earlier frames: with totalColumnCount 10 and
                            // ColumnCount 4, column 3 becomes 10 - 4 + 3 = 9.
                            columnIndex = totalColumnCount - this.compoWayF.SendDataStruct.ExtractInfo.ColumnCount + columnIndex;
                        }
                        else
                        {
                            columnIndex = totalColumnCount - this.lastDependColumnCount + columnIndex;
                        }
                        // DataextractionMemory 北穝糤覆
                        // add row
                        if (this.KMUnit[unitNo].DataExtractionMemory.Tables[0].Rows.Count <= rowIndex)
                        {
                            // Rows are added one at a time, so rowIndex may exceed the current row
                            // count by at most one. For processes other than 23, the new row also
                            // gets its timestamp from GetExtractCurrentTime.
                            DataRow targetRow = this.KMUnit[unitNo].DataExtractionMemory.Tables[0].NewRow();
                            this.KMUnit[unitNo].DataExtractionMemory.Tables[0].Rows.Add(targetRow);

                            if (CommunicationConfig.ProcessNo.Interrupt23 != processNo)
                            {
                                // loopCount is the number of rows past the record's first row; for
                                // example, row 5 with a start row of 3 gives 2.
                                DateTime current = this.GetExtractCurrentTime(this.compoWayF.SendDataStruct.ExtractInfo.RecordDate, this.compoWayF.SendDataStruct.ExtractInfo.RecordFrequency, rowIndex - this.compoWayF.SendDataStruct.ExtractInfo.RowIndex, unitNo);

                                this.KMUnit[unitNo].DataExtractionMemory.Tables[0].Rows[rowIndex][0] = current.ToString("yyyy/MM/dd");

                                switch (processNo)
                                {
                                    case CommunicationConfig.ProcessNo.Interrupt12:   //ぶ庚玥戈盽禴
                                    case CommunicationConfig.ProcessNo.Interrupt13:   //ぶ庚玥戈盽禴
                                        // Only Interrupt12 and Interrupt13 rows get a time column
                                        // here. Their values are written from column offset 2,
                                        // while 14 to 16 use offset 1 after the date alone, and 23
                                        // uses no offset.
                                        this.KMUnit[unitNo].DataExtractionMemory.Tables[0].Rows[rowIndex][1] = current.ToString("HH':'mm':'ss");
                                        break;
                                }
                            }
                        }

                        switch (this.compoWayF.SendDataStruct.ProcessNo)
                        {
                            case CommunicationConfig.ProcessNo.Interrupt12:   //ぶ庚玥戈盽禴
                            case CommunicationConfig.ProcessNo.Interrupt13:   //ぶ庚玥戈盽禴
                                this.KMUnit[unitNo].DataExtractionMemory.Tables[0].Rows[rowIndex][columnIndex + 2] = this.compoWayF.RecvDataStruct.ReadData.Substring(i * 8, 8);
                                break;
                            case CommunicationConfig.ProcessNo.Interrupt14:   //ぶ庚玥戈盽禴
                            case CommunicationConfig.ProcessNo.Interrupt15:   //ぶ庚玥戈盽禴
                            case CommunicationConfig.ProcessNo.Interrupt16:
                                this.KMUnit[unitNo].DataExtractionMemory.Tables[0].Rows[rowIndex][columnIndex + 1] = this.compoWayF.RecvDataStruct.ReadData.Substring(i * 8, 8);
                                break;
                            case CommunicationConfig.ProcessNo.Interrupt23:   //璶盽靡|)
                                this.KMUnit[unitNo].DataExtractionMemory.Tables[0].Rows[rowIndex][columnIndex] = this.compoWayF.RecvDataStruct.ReadData.Substring(i * 8, 8);
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case CommunicationConfig.TransferProtocol.Modbus:
                    // Modbus version of the same placement, with 4-byte values converted by
                    // GetModbusAppValue. Unlike the CompoWayF branch, every new row for processes
                    // other than 23 gets both a date and a time column.
                    if ("0" == this.modbus.SendDataStruct.ExtractInfo.LastDepend)
                    {
                        // 才Τ
                        this.lastDependColumnCount = this.modbus.SendDataStruct.ExtractInfo.ColumnCount;
                    }
                    for (int i = 0; i < this.modbus.RecvDataStruct.ReadData.Length / 4; i++)
                    {
                        Application.DoEvents();

                        // b
                        columnIndex = this.modbus.SendDataStruct.ExtractInfo.ColumnIndex;
                        rowIndex = this.modbus.SendDataStruct.ExtractInfo.RowIndex;

                        // Same wrap walk as the CompoWayF branch.
                        for (int j = 0; j < i; j++)
                        {
                            columnIndex++;

                            if (columnIndex == this.modbus.SendDataStruct.ExtractInfo.ColumnCount)
                            {
                                columnIndex = this.modbus.SendDataStruct.ExtractInfo.ColumnIndex;

                                //   璶盽靡|)
                                if (CommunicationConfig.ProcessNo.Interrupt23 == modbus.SendDataStruct.ProcessNo)
                                {
                                    columnIndex = 0;
                                }

                                rowIndex++;
                            }
                        }

                        // 盽禴肚捌
                        if ("0" == this.modbus.SendDataStruct.ExtractInfo.LastDepend)
                        {
                            // Same frame offset rule; records whose LastDepend is not 0 rely on
                            // the lastDependColumnCount left by an earlier record.
                            columnIndex = totalColumnCount - this.modbus.SendDataStruct.ExtractInfo.ColumnCount + columnIndex;
                        }
                        else
                        {
                            columnIndex = totalColumnCount - this.lastDependColumnCount + columnIndex;
                        }

                        // DataextractionMemory 北穝糤覆
                        // add row
                        if (this.KMUnit[unitNo].DataExtractionMemory.Tables[0].Rows.Count <= rowIndex)
                        {
                            DataRow targetRow = this.KMUnit[unitNo].DataExtractionMemory.Tables[0].NewRow();
                            this.KMUnit[unitNo].DataExtractionMemory.Tables[0].Rows.Add(targetRow);

                            if (CommunicationConfig.ProcessNo.Interrupt23 != processNo)
                            {
                                DateTime current = this.GetExtractCurrentTime(this.modbus.SendDataStruct.ExtractInfo.RecordDate, this.modbus.SendDataStruct.ExtractInfo.RecordFrequency, rowIndex - this.modbus.SendDataStruct.ExtractInfo.RowIndex, unitNo);

                                this.KMUnit[unitNo].DataExtractionMemory.Tables[0].Rows[rowIndex][0] = current.ToString("yyyy/MM/dd");
                                this.KMUnit[unitNo].DataExtractionMemory.Tables[0].Rows[rowIndex][1] = current.ToString("HH':'mm':'ss");
                            }
                        }

                        byte[] bytes = new byte[4];
                        // This switch uses the record's own ProcessNo, while the row creation
                        // above uses the processNo argument.
                        switch (this.modbus.SendDataStruct.ProcessNo)
                        {
                            case CommunicationConfig.ProcessNo.Interrupt12:   //ぶ庚玥戈盽禴
                            case CommunicationConfig.ProcessNo.Interrupt13:   //ぶ庚玥戈盽禴
                                Array.Copy(this.modbus.RecvDataStruct.ReadData, (i * 4), bytes, 0, 4);
                                this.KMUnit[unitNo].DataExtractionMemory.Tables[0].Rows[rowIndex][columnIndex + 2] = Utility.ValueConvUtility.GetModbusAppValue(bytes);
                                break;
                            case CommunicationConfig.ProcessNo.Interrupt14:   //ぶ庚玥戈盽禴
                            case CommunicationConfig.ProcessNo.Interrupt15:   //ぶ庚玥戈盽禴
                            case CommunicationConfig.ProcessNo.Interrupt16:
                                Array.Copy(this.modbus.RecvDataStruct.ReadData, (i * 4), bytes, 0, 4);
                                this.KMUnit[unitNo].DataExtractionMemory.Tables[0].Rows[rowIndex][columnIndex + 1] = Utility.ValueConvUtility.GetModbusAppValue(bytes);
                                break;
                            case CommunicationConfig.ProcessNo.Interrupt23:   //璶盽靡|)
                                Array.Copy(this.modbus.RecvDataStruct.ReadData, (i * 4), bytes, 0, 4);
                                this.KMUnit[unitNo].DataExtractionMemory.Tables[0].Rows[rowIndex][columnIndex] = Utility.ValueConvUtility.GetModbusAppValue(bytes);
                                break;
                            default:
                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 眖 rowИ硂丁丁璶
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="recordFrequency"></param>
        /// <param name="loopCount"></param>
        /// <returns></returns>
        private DateTime GetExtractCurrentTime(DateTime startTime, string recordFrequency, int loopCount, int unitNo)
        {
            // Computes the timestamp for extraction row loopCount from the record's start time and
            // a frequency such as 5m, 1H, 1D or 1M. The frequency is digits followed by one unit
            // letter, and at least one digit must come before the letter or the number conversion
            // fails.
            DateTime result = new DateTime();

            int length = recordFrequency.Length;
            // Example: 15m gives length 3, figure 15 and unit m.
            int figure = Convert.ToInt32(recordFrequency.Substring(0, length - 1), 10);
            string unit = recordFrequency.Substring(length - 1);

            // An unlisted unit leaves result at its default value, and the method then returns
            // DateTime.MinValue.
            switch (unit)
            {
                case "m":
                    result = startTime.AddMinutes(figure * loopCount);
                    break;
                case "H":
                    result = startTime.AddHours(figure * loopCount);
                    break;
                case "D":
                    result = startTime.AddDays(figure * loopCount);
                    break;
                case "M":
                    // Months count backwards: the result is the start minus figure times loopCount
                    // months.
                    result = startTime.AddMonths((figure * loopCount) * -1);    //璶
                    break;
            }

            System.TimeSpan result1 = new System.TimeSpan(result.Ticks);
            System.TimeSpan start1 = new System.TimeSpan(startTime.Ticks);
            // seed is the whole-day difference from start to result: 0 on the same day, -1 when
            // result falls on the next day, and -3 when it falls three days later.
            int seed = (int)start1.TotalDays - (int)result1.TotalDays;

            DateTime temp = DateTime.MinValue;
            switch (unit)
            {
                case "m":
                    // For minutes and hours the result moves back two days per day crossed, then
                    // forward by 5 minutes or 1 hour. A start at 10:00 with 5m and loopCount 3
                    // gives 10:20. A start at 23:50 with 5m and loopCount 3 gives 00:10 on the day
                    // before the start.
                    temp = result.AddDays(seed * 2);
                    temp = temp.AddMinutes(5);
                    break;
                case "H":
                    temp = result.AddDays(seed * 2);
                    temp = temp.AddHours(1);
                    break;
                case "D":
                    // For days, result is the start plus n days and seed * 2 is -2n. The method
                    // therefore returns the start minus figure times loopCount days at the same
                    // time of day; for example, 1D with loopCount 2 gives two days before the
                    // start.
                    temp = result.AddDays(seed * 2);
                    break;
                case "M":
                    temp = result;
                    if (temp.ToString("yyyy/MM/dd") != System.DateTime.Now.ToString("yyyy/MM/dd"))
                    {
                        // Unless the month-shifted date is today, it moves to the last day of its
                        // month. From the 15th of a 30-day month, adding 30 - 15 = 15 days gives
                        // the 30th.
                        temp = temp.AddDays(DateTime.DaysInMonth(temp.Year, temp.Month) - temp.Day);
                    }
                    break;
            }
            return temp;
        }

        /// <summary>
        /// Monitoring elログ盽禴
        /// </summary>
        /// <param name="unitNo"></param>
        private void Logging(int unitNo)
        {
            // Writes a logging reply into LoggingMemory table 0, matching rows by address and kind
            // as the regular run does.
            int startAddress = 0;

            switch (this._communicationParameter.TransferProtocol)
            {
                case CommunicationConfig.TransferProtocol.CompoWayF:
                    //  酶指Τ
                    string nodeNo = this.compoWayF.SendBuffer.Substring(10, 2);
                    // Same request positions as the regular run: characters 10-11 hold the kind
                    // and characters 12-15 the hex start address.
                    startAddress = Convert.ToInt32(this.compoWayF.SendBuffer.Substring(12, 4), 16);

                    // 睲俱Α
                    for (int i = 0; i < this.compoWayF.RecvDataStruct.ReadData.Length / 8; i++)
                    {
                        // 眖 秨竊瘣硑 
                        //  ずΘセ
                        //  杀繷伐
                        //  繧璸理传家Α
                        //  繧硑胯

                        //  硬
                        string convAddr = (startAddress + i).ToString("X4");

                        // A row matches on its current CAddress and CKind, or on OldCAddress and
                        // OldCKind, so rows still keyed by an old address receive values. Only the
                        // first match is written.
                        DataRow[] targetRows = this.KMUnit[unitNo].LoggingMemory.Tables[0].Select(
                            string.Format(
                            "({0}='{1}' AND {2}='{3}') OR ({4}='{1}' AND {5}='{3}')",
                            "CAddress", convAddr, "CKind", nodeNo, "OldCAddress", "OldCKind"));

                        if (0 != targetRows.Length)
                        {
                            targetRows[0]["Value"] = this.compoWayF.RecvDataStruct.ReadData.Substring(i * 8, 8);
                        }
                    }
                    break;
                case CommunicationConfig.TransferProtocol.Modbus:
                    //  癟ム

                    byte[] bt = new byte[2];
                    bt[0] = this.modbus.SendBuffer[3];
                    bt[1] = this.modbus.SendBuffer[2];
                    // Here the Modbus address always advances by one per 4-byte value; ModbusKind
                    // is not consulted.
                    startAddress = BitConverter.ToUInt16(bt, 0);

                    // 睲俱Α
                    for (int i = 0; i < this.modbus.RecvDataStruct.ReadData.Length / 4; i++)
                    {
                        // 秨竊瘣硑 

                        //  ずΘセ
                        //  杀繷伐
                        //  繧璸理传家Α
                        //  繧硑胯

                        //  1*Word = 2*Byte
                        string convAddress = (startAddress + i).ToString("X4");

                        DataRow[] targetRows = this.KMUnit[unitNo].LoggingMemory.Tables[0].Select(string.Format("{0}='{1}'", "MAddress", convAddress));

                        if (0 != targetRows.Length)
                        {
                            byte[] bytes = new byte[4];
                            // Modbusボ辘4byte睛纗だ
                            Array.Copy(this.modbus.RecvDataStruct.ReadData, (i * 4), bytes, 0, bytes.Length);
                            targetRows[0]["Value"] = Utility.ValueConvUtility.GetModbusAppValue(bytes);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// ┮▼いし场
        /// </summary>
        public void CommunicationEnd()
        {
            // Closes only the device selected in the current configuration, and only if it exists
            // and is open; a port of the other kind stays as it is. The flag is cleared either
            // way, so the next interrupt run over serial may close the port again.
            switch (this.CommunicationParameter.TransferDevice)
            {
                case CommunicationConfig.TransferDevice.Serial:
                    if (null != this.serial)
                    {
                        if (this.serial.IsOpen)
                        {
                            this.serial.PortClose();
                        }
                    }
                    break;
                case CommunicationConfig.TransferDevice.Socket:
                    if (null != this.socket)
                    {
                        if (this.socket.IsOpen)
                        {
                            this.socket.PortClose();
                        }
                    }
                    break;
            }

            //癹禜厨﹃いセ
            this._regularExecutionFlg = false;
        }

        /// <summary>
        /// 耞獺玥盿皚ネ
        /// </summary>
        private void CreateTestRecvData()
        {
            switch (this.CommunicationParameter.TransferProtocol)
            {
                case CommunicationConfig.TransferProtocol.CompoWayF:
                    switch (this.compoWayF.SendDataStruct.ProcessNo)
                    {
                        case CommunicationConfig.ProcessNo.Interrupt05:   //盽靡砏
                        case CommunicationConfig.ProcessNo.Interrupt06:
                            break;
                        case CommunicationConfig.ProcessNo.Interrupt01:
                            this.compoWayF.RecvBuffer = "SNoSu00MRSRCodeCompoWay/F0010E" + (char)0x08;
                            break;
                        case CommunicationConfig.ProcessNo.Interrupt02:
                            this.compoWayF.RecvBuffer = "SNoSu00MRSRCodeKindAddrElemRRRRRRRRrrrrrrrrE" + 'K';
                            break;
                        case CommunicationConfig.ProcessNo.Interrupt03:
                            this.compoWayF.RecvBuffer = "SNoSu00MRSRCodeE" + 'q';
                            break;
                        case CommunicationConfig.ProcessNo.Interrupt04:
                            this.compoWayF.RecvBuffer = "SNoSu00MRSRCode1006222013E" + 'v';
                            break;
                        case CommunicationConfig.ProcessNo.Regular01:
                        case CommunicationConfig.ProcessNo.Interrupt11:   //  over write log,overflow log盽禴
                        case CommunicationConfig.ProcessNo.Interrupt12:   //ぶ庚玥戈盽禴
                        case CommunicationConfig.ProcessNo.Interrupt13:   //ぶ庚玥戈盽禴
                        case CommunicationConfig.ProcessNo.Interrupt14:   //ぶ庚玥戈盽禴
                        case CommunicationConfig.ProcessNo.Interrupt15:   //ぶ庚玥戈盽禴
                        case CommunicationConfig.ProcessNo.Interrupt16:   //ぶ庚玥戈盽禴
                        case CommunicationConfig.ProcessNo.Interrupt23:   //璶盽靡|)
                            // 癹禜厨﹃盽禬
                            this.compoWayF.RecvBuffer = "SNoSu00MRSRCodeReadDataReadDat1ReadDat2E" + 'p';
                            break;
                    }
                    break;
                case CommunicationConfig.TransferProtocol.Modbus:
                    switch (this.modbus.SendDataStruct.ProcessNo)
                    {
                        case CommunicationConfig.ProcessNo.Interrupt05:   //盽靡砏
                        case CommunicationConfig.ProcessNo.Interrupt06:
                            break;
                        case CommunicationConfig.ProcessNo.Interrupt01:
                            this.modbus.RecvBuffer = new byte[] { 0xAA, 0xBB, 0x11, 0x11, 0xDD, 0xDD, 0x30, 0x3A };
                            break;
                        case CommunicationConfig.ProcessNo.Interrupt03:
                            this.modbus.RecvBuffer = new byte[] { 0xAA, 0xBB, 0x11, 0x11, 0xEE, 0xEE, 0x64, 0xDF };
                            break;
                        case CommunicationConfig.ProcessNo.Interrupt04:
                            this.modbus.RecvBuffer = new byte[] { 0xAA, 0xBB, 0x0F, 0x00, 0x10, 0x06, 0x16, 0x00, 0x00, 0x17, 0x3B, 0x04, 0x7B };
                            break;
                        case CommunicationConfig.ProcessNo.Regular01:
                        case CommunicationConfig.ProcessNo.Interrupt02:   //enchoack耞獺钡琩
                        case CommunicationConfig.ProcessNo.Interrupt11:   //  over write log,overflow log盽禴
                        case CommunicationConfig.ProcessNo.Interrupt12:   //ぶ庚玥戈盽禴
                        case CommunicationConfig.ProcessNo.Interrupt13:   //ぶ庚玥戈盽禴
                        case CommunicationConfig.ProcessNo.Interrupt14:   //ぶ庚玥戈盽禴
                        case CommunicationConfig.ProcessNo.Interrupt15:   //ぶ庚玥戈盽禴
                        case CommunicationConfig.ProcessNo.Interrupt16:   //ぶ庚玥戈盽禴
                        case CommunicationConfig.ProcessNo.Interrupt23:   //璶盽靡|)
                            // 癹禜厨﹃盽禬
                            this.modbus.RecvBuffer = new byte[] { 0xAA, 0xBB, 0xCC, 0xDD, 0xDD, 0xDD, 0xDD, 0xDD, 0xDD, 0xDD, 0xDD, 0x5A, 0xC0 };
                            break;
                    }
                    break;
            }
        }
    }
}
