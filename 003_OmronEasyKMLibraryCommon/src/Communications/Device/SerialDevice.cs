/*
 * Drives one serial port in one of two ways: as a client that sends a request and collects the
 * reply, or as a server whose background thread waits for requests and answers them. Settings are
 * held in _comSettings and copied onto the KMSerialPort by CommunicationSetup or by a client-mode
 * PortOpen. PortOpen chooses the path from OperationMode, so OperationMode and ComSettings must be
 * set before it is called. Both DataSend overloads write a frame and wait a delay that depends on
 * the command kind. They then poll the port until a caller-supplied frame-end check succeeds or
 * ReadTimeoutTime seconds pass, and the reply is left in RecvBufferS or RecvBufferB. In server
 * mode, ThreadListener fills the receive buffers, calls SlaveProcRecieve, and writes back whatever
 * that delegate placed in the send buffers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO.Ports;
using System.Diagnostics;
using Omron.EasyKM.Library.Common.Utility;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Controls;

namespace Omron.EasyKM.Library.Common.Communications.Device
{
    /// <summary>
    /// SerialPortのデバイスを処理するクラス
    /// </summary>
    public class SerialDevice
    {
        /// <summary>
        /// 通信メソッド
        /// </summary>
        CommunicationConfig.TransferMode _transferMode;

        /// <summary>
        /// 通信制御用スレッド
        /// </summary>
        private Thread thread;

        /// <summary>
        /// 通信タイプ（マスター/スレーブ）
        /// </summary>
        SerialConfig.OperationType _operationType;

        /// <summary>
        /// 通信参照クラス
        /// </summary>
        KMSerialPort _comPort;

        /// <summary>
        /// シリアル設定
        /// </summary>
        SerialConfig.PortSettings _comSettings;

        /// <summary>
        /// シリアル設定（拡張）
        /// </summary>
        SerialConfig.PortSettingsEx _comSettingsEx;

        /// <summary>
        /// シリアル通信ステータス
        /// </summary>
        SerialConfig.PortStatus _comStatus;

        /// <summary>
        /// データ送信バッファ
        /// </summary>
        private byte[] _sendBufferB;
        /// <summary>
        /// String form of the outgoing frame: DataSend(string) stores the frame here, and in ASCII
        /// server mode ThreadListener sends this string after SlaveProcRecieve returns.
        /// </summary>
        private string _sendBufferS;

        /// <summary>
        /// データ受信バッファ
        /// </summary>
        private byte[] _recvBufferB;
        /// <summary>
        /// DataSend(string) resets this to empty and appends each chunk it reads; in ASCII server
        /// mode ThreadListener replaces it with the whole received message.
        /// </summary>
        private string _recvBufferS;

        /// <summary>
        /// 読込みタイムアウト時間
        /// </summary>
        private int _readTimeOutTime;

        /// <summary>
        /// 通信遅延時間（変数エリア読出）
        /// </summary>
        private int _resVariableReadWait;

        /// <summary>
        /// 通信遅延時間（パラメータエリア読出）
        /// </summary>
        private int _resParamReadWait;

        /// <summary>
        /// 通信遅延時間（パラメータエリア書込み）
        /// </summary>
        private int _resParamWriteWait;

        /// <summary>
        /// 通信部で管理するエラー
        /// </summary>
        CommunicationConfig.AbnormalStateStruct _abnormalState;


        /// <summary>
        /// ThreadListener calls this once per received message without a null check, so it must be
        /// set before a server-mode PortOpen; data goes in and out only through the buffer
        /// properties.
        /// </summary>
        private DelegateSlaveProcRecieve _SlaveProcRecieve;
        /// <summary>
        /// スレーブで使用する関数を登録
        /// </summary>
        public DelegateSlaveProcRecieve SlaveProcRecieve
        {
            get { return _SlaveProcRecieve; }
            set { _SlaveProcRecieve = value; }
        }

        /// <summary>
        /// 通信メソッド
        /// </summary>
        public CommunicationConfig.TransferMode TransferMode
        {
            // Only ThreadListener reads this; it chooses between the string and byte buffers for
            // both the request and the reply.
            get { return _transferMode; }
            set { _transferMode = value; }
        }
        /// <summary>
        /// 通信タイプ（マスター/スレーブ）
        /// </summary>
        public SerialConfig.OperationType OperationMode
        {
            // PortOpen reads this: Client opens the port directly, and any other value goes
            // through ServerStart.
            get { return _operationType; }
            set { _operationType = value; }
        }
        /// <summary>
        /// シリアル設定
        /// </summary>
        public SerialConfig.PortSettings ComSettings
        {
            // The setter only stores the values; a client-mode PortOpen copies them onto the port,
            // while CommunicationSetup applies them immediately.
            get { return _comSettings; }
            set { _comSettings = value; }
        }
        /// <summary>
        ///  シリアル設定（拡張）
        /// </summary>
        public SerialConfig.PortSettingsEx ComSettingsEx
        {
            get { return _comSettingsEx; }
            set { _comSettingsEx = value; }
        }
        /// <summary>
        /// シリアル通信ステータス
        /// </summary>
        public SerialConfig.PortStatus ComStatus
        {
            get { return _comStatus; }
            set { }
        }

        /// <summary>
        /// データ送信バッファ
        /// </summary>
        public byte[] SendBufferB
        {
            // DataSend(byte[]) stores a copy of the outgoing frame here; in binary server mode the
            // reply bytes are taken from it.
            get { return _sendBufferB; }
            set { _sendBufferB = value; }
        }
        public string SendBufferS
        {
            get { return _sendBufferS; }
            set { _sendBufferS = value; }
        }

        /// <summary>
        /// データ受信バッファ
        /// </summary>
        public byte[] RecvBufferB
        {
            // DataSend(byte[]) rebuilds this from empty on each call; in binary server mode
            // ThreadListener sets it to the trimmed request.
            get { return _recvBufferB; }
            set { _recvBufferB = value; }
        }
        public string RecvBufferS
        {
            get { return _recvBufferS; }
            set { _recvBufferS = value; }
        }

        /// <summary>
        /// ポートオープンステータス
        /// </summary>
        public bool IsOpen
        {
            get { return _comPort.IsOpen; }
        }
        /// <summary>
        /// 読込みタイムアウト時間
        /// </summary>
        public int ReadTimeoutTime
        {
            // Value is in seconds: DataSend multiplies it by 1000 for both the port's ReadTimeout
            // and the stopwatch limit, so 3 gives 3000 ms.
            get { return _readTimeOutTime; }
            set { _readTimeOutTime = value; }
        }

        /// <summary>
        /// 通信遅延時間（変数エリア読出）
        /// </summary>
        public int ResVariableReadWait
        {
            // Milliseconds to sleep after sending a VariableReadCommand, before polling for the
            // reply.
            get { return _resVariableReadWait; }
            set { _resVariableReadWait = value; }
        }
        /// <summary>
        /// 通信遅延時間（パラメータエリア読出）
        /// </summary>
        public int ResParamReadWait
        {
            // Milliseconds to sleep after sending a ParamReadCommand, before polling for the
            // reply.
            get { return _resParamReadWait; }
            set { _resParamReadWait = value; }
        }
        /// <summary>
        /// 通信遅延時間（パラメータエリア書込み）
        /// </summary>
        public int ResParamWriteWait
        {
            // Milliseconds to sleep after a ParamWriteCommand; skipped when the frame expects no
            // reply (SID "XX", or a first byte of 0).
            get { return _resParamWriteWait; }
            set { _resParamWriteWait = value; }
        }

        /// <summary>
        /// 通信部で管理するエラー
        /// </summary>
        public CommunicationConfig.AbnormalStateStruct AbnormalState
        {
            // PortOpen and both DataSend overloads write to this; check it after a call, because
            // those methods record failures here instead of rethrowing them.
            get { return _abnormalState; }
        }

        /// <summary>
        /// シリアル通信制御 コンストラクタ（マスター指定）
        /// </summary>
        public SerialDevice()
        {
            // The default is client mode, and PortName starts as null, so a port name must be
            // supplied through ComSettings or CommunicationSetup before PortOpen.
            _comPort = new KMSerialPort();
            _comSettings = new SerialConfig.PortSettings();
            _comSettingsEx = new SerialConfig.PortSettingsEx();
            _comStatus = new SerialConfig.PortStatus();
            _comSettings.PortName = null;
            _operationType = SerialConfig.OperationType.Client;
            _abnormalState = new CommunicationConfig.AbnormalStateStruct();
        }

        /// <summary>
        /// シリアル通信制御　コンストラクタ（アプリで制御）
        /// </summary>
        /// <param name="operation"></param>
        public SerialDevice(SerialConfig.OperationType operation)
        {
            // Same setup as the default constructor, but the caller chooses the mode; a non-Client
            // mode makes PortOpen start the listener thread.
            _operationType = operation;
            _comPort = new KMSerialPort();
            _comSettings = new SerialConfig.PortSettings();
            _comSettingsEx = new SerialConfig.PortSettingsEx();
            _comStatus = new SerialConfig.PortStatus();
            _comSettings.PortName = null;
            _abnormalState = new CommunicationConfig.AbnormalStateStruct();
        }

        /// <summary>
        /// 通信の設定処理（通信の設定を指定してください）
        /// </summary>
        public void CommunicationSetup(SerialConfig.PortSettings value)
        {
            // The port is closed first because an open SerialPort's port name cannot be changed;
            // it is reopened only if it was open on entry, so a closed port stays closed.
            bool openStatu = false;

            if (_comPort.IsOpen)
            {
                openStatu = true;
                _comPort.Close();
            }

            // キャプチャーしたデバイスの通信設定値をセットする。
            _comPort.PortName = value.PortName;
            _comPort.BaudRate = value.BaudRate;
            _comPort.DataBits = value.DataBits;
            _comPort.Parity = SerialConfig.GetParityValue(value.Parity);
            _comPort.StopBits = SerialConfig.GetStopBitsValue(value.StopBits);
            // Flow control is always set to none, whatever the settings passed in.
            _comPort.Handshake = Handshake.None;

            if (openStatu)
            {
                // The port reopens with the new settings applied.
                _comPort.Open();
            }

            // 通信設定の設定値の更新
            _comSettings = value;
        }

        /// <summary>
        /// ポートオープン処理
        /// </summary>
        /// <returns>処理結果が入ります</returns>
        public bool PortOpen()
        {
            // Stays true when the client port is already open, so a repeated call reports success
            // without reopening.
            bool result = true;

            // Exceptions thrown inside ServerStart are not caught here and reach the caller.
            if (OperationMode == SerialConfig.OperationType.Client)
            {
                if (_comPort != null)
                {
                    if (!_comPort.IsOpen)
                    {
                        try
                        {
                            LogOutput.Com(LogOutput.ComKind.Setting, LogOutput.ComDirection.Send, "Open");
                            // Values are copied from _comSettings on every open, so changes made
                            // through ComSettings take effect at this point.
                            _comPort.PortName = _comSettings.PortName;
                            _comPort.BaudRate = _comSettings.BaudRate;
                            _comPort.DataBits = _comSettings.DataBits;
                            _comPort.Parity = SerialConfig.GetParityValue(_comSettings.Parity);
                            _comPort.StopBits = SerialConfig.GetStopBitsValue(_comSettings.StopBits);
                            _comPort.Handshake = Handshake.None;

                            _comPort.Open();
                            // Discarding both buffers right after opening drops any leftover
                            // bytes, so the first reply read belongs to the first request.
                            _comPort.DiscardInBuffer();
                            _comPort.DiscardOutBuffer();

                            // A successful open clears any earlier error.
                            _abnormalState.errState = CommunicationConfig.ErrState.None;
                            _abnormalState.exception = null;
                        }
                        catch (InvalidOperationException ex)
                        {
                            // Each failure logs the exception, records it as DeviceError and makes
                            // the method return false.
                            LogOutput.Err(ex);
                            _abnormalState.errState = CommunicationConfig.ErrState.DeviceError;
                            _abnormalState.exception = ex;
                            result = false;
                        }
                        catch (ArgumentOutOfRangeException ex)
                        {
                            // This catch must come before the ArgumentException catch, because
                            // ArgumentOutOfRangeException derives from ArgumentException and C#
                            // rejects a base catch placed ahead of a derived one.
                            LogOutput.Err(ex);
                            _abnormalState.errState = CommunicationConfig.ErrState.DeviceError;
                            _abnormalState.exception = ex;
                            result = false;
                        }
                        catch (ArgumentException ex)
                        {
                            LogOutput.Err(ex);
                            _abnormalState.errState = CommunicationConfig.ErrState.DeviceError;
                            _abnormalState.exception = ex;
                            result = false;
                        }
                        catch (System.IO.IOException ex)
                        {
                            LogOutput.Err(ex);
                            _abnormalState.errState = CommunicationConfig.ErrState.DeviceError;
                            _abnormalState.exception = ex;
                            // For I/O and access failures, the port object is also disposed.
                            _comPort.Dispose();
                            result = false;
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            LogOutput.Err(ex);
                            _abnormalState.errState = CommunicationConfig.ErrState.DeviceError;
                            _abnormalState.exception = ex;
                            _comPort.Dispose();
                            result = false;
                        }
                    }
                }
                else
                {
                    // A null port reports failure.
                    result = false;
                }
            }
            else
            {
                result = ServerStart();
            }

            return result;
        }


        /// <summary>
        /// ポートクローズ処理
        /// </summary>
        /// <returns>処理結果が入ります</returns>
        public bool PortClose()
        {
            // Closing an already-closed port counts as success; only a null port or a failed Close
            // returns false.
            bool result = true;

            if (_comPort != null)
            {
                if (_comPort.IsOpen)
                {
                    try
                    {
                        LogOutput.Com(LogOutput.ComKind.Setting, LogOutput.ComDirection.Send, "Close");
                        _comPort.Close();
                    }
                    catch (InvalidOperationException ex)
                    {
                        LogOutput.Err(ex);
                        result = false;
                    }
                }
            }
            else
            {
                result = false;
            }

            return result;
        }


        /// <summary>
        /// シリアル送信処理(String)
        /// </summary>
        /// <param name="sendData">送信データ</param>
        /// <param name="commandKind">通信コマンド種別</param>
        public void DataSend(string sendData, CommunicationConfig.CommandKind commandKind, DelegateFrameEndCheck frameEndCheck)
        {
            // Every exception, including one thrown by the frame-end delegate, is caught below and
            // recorded in AbnormalState, so the caller must check AbnormalState and RecvBufferS.
            try
            {
                bool result;
                // Scratch buffer for each Read, holding up to 1024 bytes per call; the full reply
                // is built up in _recvBufferS.
                byte[] recvBytes = new byte[1024];
                int readByte = 0;
                Stopwatch recvTiming = new Stopwatch();

                _comPort.ReadTimeout = ReadTimeoutTime * 1000;

                LogOutput.Com(LogOutput.ComKind.Setting, LogOutput.ComDirection.Send, sendData);
                _sendBufferS = sendData;
                // The stopwatch starts before Write, so the timeout covers sending, the fixed wait
                // and all the reads together.
                recvTiming.Start();
                _comPort.Write(sendData);

                // Takes the two characters after the first one, and "XX" means no reply is
                // expected. A frame shorter than three characters, already sent by then, throws
                // ArgumentOutOfRangeException, which the last catch records as PortOpenErr.
                string sid = sendData.Substring(1, 2);
                result = true;
                _recvBufferS = string.Empty;

                // The fixed wait gives the device time to answer before polling begins; other
                // command kinds skip it.
                switch (commandKind)
                {
                    case CommunicationConfig.CommandKind.VariableReadCommand:
                        Thread.Sleep(_resVariableReadWait);
                        break;
                    case CommunicationConfig.CommandKind.ParamReadCommand:
                        Thread.Sleep(_resParamReadWait);
                        break;
                    case CommunicationConfig.CommandKind.ParamWriteCommand:
                        if (sid != "XX")
                        {
                            // 無応答送信時は、待ち時間は不要
                            Thread.Sleep(_resParamWriteWait);
                        }
                        break;
                }
                        
                // SIDが"XX"ではない場合受信が必要
                if (sid != "XX")
                {
                    do
                    {
                        // While nothing is pending, the loop keeps checking without sleeping until
                        // data arrives or the timeout passes.
                        if (_comPort.BytesToRead > 0)
                        {

                            Array.Clear(recvBytes, 0, recvBytes.Length);
                            readByte = _comPort.Read(recvBytes, 0, recvBytes.Length);

                            // Only the bytes read this time are decoded; ASCII decoding turns any
                            // byte above 0x7F into '?'.
                            _recvBufferS += Encoding.ASCII.GetString(recvBytes, 0, readByte);

                            // The 20 ms pause lets more of the frame arrive; the end check runs
                            // only if nothing is pending afterwards, so a frame split across reads
                            // is checked once it is whole.
                            Thread.Sleep(20);
                            if (_comPort.BytesToRead == 0)
                            {
                                // The whole accumulated text is re-encoded, so the check sees the
                                // reply from its first byte rather than only the last chunk.
                                byte[] cutBuffer = new byte[_recvBufferS.Length];
                                cutBuffer = Encoding.ASCII.GetBytes(_recvBufferS);
                                if (frameEndCheck(cutBuffer))
                                {
                                    // ETXに達した
                                    result = false;
                                }
                            }
                        }

                        // A timeout ends the loop without an exception and without changing
                        // AbnormalState; for example, with ReadTimeoutTime 2 the loop stops at
                        // 2000 ms and keeps whatever partial reply it has.
                        if (recvTiming.ElapsedMilliseconds >= (ReadTimeoutTime * 1000))
                        {
                            result = false;
                        }

                    } while (result);

                    // Nothing is logged when no bytes arrived.
                    if(_recvBufferS.Length > 0)
                    {
                        LogOutput.Com(LogOutput.ComKind.Setting, LogOutput.ComDirection.Receive, _recvBufferS);
                    }
                }
            }

            catch (InvalidOperationException ex)
            {
                // SerialPort throws InvalidOperationException when the port is not open; this is
                // recorded as PortOpenErr and the port object is disposed.
                _abnormalState.errState = CommunicationConfig.ErrState.PortOpenErr;
                _abnormalState.exception = ex;
                LogOutput.Err(ex);
                _comPort.Dispose();
            }
            catch (ArgumentNullException ex)
            {
                _abnormalState.errState = CommunicationConfig.ErrState.SendCommandErr;
                _abnormalState.exception = ex;
                LogOutput.Err(ex);
            }
            catch (TimeoutException ex)
            {
                // A port timeout is recorded as ResponseTimeOut.
                _abnormalState.errState = CommunicationConfig.ErrState.ResponseTimeOut;
                _abnormalState.exception = ex;
                LogOutput.Err(ex);
            }
            catch (Exception ex)
            {
                // Any other exception is treated as a port failure; Dispose is wrapped so that a
                // second failure cannot escape the method.
                _abnormalState.errState = CommunicationConfig.ErrState.PortOpenErr;
                _abnormalState.exception = ex;
                try
                {
                    _comPort.Dispose();
                }
                catch { }
                LogOutput.Err(ex);
            }
        }

        /// <summary>
        /// シリアル送信処理(Byte)
        /// </summary>
        /// <param name="sendData">送信データ</param>
        /// <param name="commandKind">通信コマンド種別</param>
        public void DataSend(byte[] sendData, CommunicationConfig.CommandKind commandKind, DelegateFrameEndCheck frameEndCheck)
        {
            // Same flow as the string overload, but on raw bytes: the SID is the first byte, and 0
            // means no reply is expected.
            try
            {
                bool result;
                // Each Read takes at most 260 bytes; the reply is accumulated in _recvBufferB.
                byte[] recvBytes = new byte[260];
                int readByte = 0;
                Stopwatch recvTiming = new Stopwatch();

                _comPort.ReadTimeout = ReadTimeoutTime * 1000;

                LogOutput.Com(LogOutput.ComKind.Setting, LogOutput.ComDirection.Send, sendData);
                // A copy is kept, so later changes to the caller's array do not alter SendBufferB.
                _sendBufferB = new byte[sendData.Length];
                sendData.CopyTo(_sendBufferB, 0);

                recvTiming.Start();
                // GetLength(0) equals Length for a one-dimensional array.
                _comPort.Write(sendData, 0, sendData.GetLength(0));

                // An empty array throws IndexOutOfRangeException here, after Write; the final
                // catch records it as PortOpenErr.
                byte sid = sendData[0];
                result = true;
                // Reset to empty so that Concat below starts fresh instead of adding to the
                // previous reply.
                _recvBufferB = new byte[0];

                switch (commandKind)
                {
                    case CommunicationConfig.CommandKind.VariableReadCommand:
                        Thread.Sleep(_resVariableReadWait);
                        break;
                    case CommunicationConfig.CommandKind.ParamReadCommand:
                        Thread.Sleep(_resParamReadWait);
                        break;
                    case CommunicationConfig.CommandKind.ParamWriteCommand:
                        if (sid != 0)
                        {
                            // 無応答送信時は、待ち時間は不要
                            Thread.Sleep(_resParamWriteWait);
                        }
                        break;
                }

                // SIDが"XX"ではない場合受信が必要
                if (sid != 0)
                {
                    do
                    {
                        if (_comPort.BytesToRead > 0)
                        {

                            Array.Clear(recvBytes, 0, recvBytes.Length);
                            readByte = _comPort.Read(recvBytes, 0, recvBytes.Length);

                            // Only the bytes actually received are kept: a Read of 17 bytes adds
                            // 17 bytes, not 260.
                            byte[] cutBuffer = new byte[readByte];
                            Array.Copy(recvBytes, cutBuffer, cutBuffer.Length);

                            // Concat builds a new array for every chunk, so the receive buffer
                            // always holds the whole reply so far.
                            _recvBufferB = _recvBufferB.Concat(cutBuffer).ToArray();

                            // The pause here is 10 ms, compared with 20 ms in the string overload,
                            // before checking whether more bytes are pending.
                            Thread.Sleep(10);
                            if (_comPort.BytesToRead == 0)
                            {
                                // The delegate receives the entire accumulated reply; returning
                                // true ends the loop.
                                if(frameEndCheck(_recvBufferB))
                                {
                                    // ETXに達した
                                    result = false;
                                }
                            }
                        }

                        // The timeout leaves any partial reply in _recvBufferB and does not change
                        // AbnormalState.
                        if (recvTiming.ElapsedMilliseconds >= (ReadTimeoutTime * 1000))
                        {
                            result = false;
                        }

                    } while (result);

                    if (_recvBufferB.Length > 0)
                    {
                        LogOutput.Com(LogOutput.ComKind.Setting, LogOutput.ComDirection.Receive, _recvBufferB);
                    }
                }
            }
            catch (ArgumentNullException ex)
            {
                // ArgumentNullException and ArgumentOutOfRangeException both derive from
                // ArgumentException, so they must be caught before it; all three are recorded as
                // SendCommandErr.
                _abnormalState.errState = CommunicationConfig.ErrState.SendCommandErr;
                _abnormalState.exception = ex;
                LogOutput.Err(ex);
            }
            catch (InvalidOperationException ex)
            {
                // A closed port is recorded as PortOpenErr, and the port object is disposed.
                _abnormalState.errState = CommunicationConfig.ErrState.PortOpenErr;
                _abnormalState.exception = ex;
                LogOutput.Err(ex);
                _comPort.Dispose();
            }
            catch (ArgumentOutOfRangeException ex)
            {
                _abnormalState.errState = CommunicationConfig.ErrState.SendCommandErr;
                _abnormalState.exception = ex;
                LogOutput.Err(ex);
            }
            catch (ArgumentException ex)
            {
                _abnormalState.errState = CommunicationConfig.ErrState.SendCommandErr;
                _abnormalState.exception = ex;
                LogOutput.Err(ex);
            }
            catch (TimeoutException ex)
            {
                _abnormalState.errState = CommunicationConfig.ErrState.ResponseTimeOut;
                _abnormalState.exception = ex;
                LogOutput.Err(ex);
            }
            catch (Exception ex)
            {
                // Any other exception is treated as a port failure, and a failing Dispose is
                // swallowed.
                _abnormalState.errState = CommunicationConfig.ErrState.PortOpenErr;
                _abnormalState.exception = ex;
                try
                {
                    _comPort.Dispose();
                }
                catch { }

                LogOutput.Err(ex);
            }
        }


        #region Slave関連

        /// <summary>
        /// サーバーの起動
        /// </summary>
        /// <returns>処理結果が入ります</returns>
        private bool ServerStart()
        {
            // No line changes this value, so the method returns true whenever Open does not throw;
            // an exception from Open goes up to PortOpen's caller.
            bool result = true;

            // The port is reopened if it was closed, and the listener is started again if the
            // previous loop has ended.
            if (!_comPort.IsOpen)
            {
                // Opens with the settings already on the port, as left by CommunicationSetup or an
                // earlier open.
                _comPort.Open();
            }
            if (thread == null || !thread.IsAlive)
            {
                thread = new Thread(ThreadListener);
                // A background thread does not keep the process alive when the application exits.
                thread.IsBackground = true;
                thread.Start();
            }

            return result;
        }

        /// <summary>
        /// 待ち受けスレッド
        /// </summary>
        public void ThreadListener()
        {
            // Runs until the port closes: wait for data, read one message, pass it to
            // SlaveProcRecieve, then write the reply from the send buffers.
            try
            {
                byte[] sendBytes = null;
                byte[] recvBytes = null;
                int readByte = 0;

                do
                {
                    try
                    {
                        // readByte is reset at the start of each message.
                        readByte = 0;

                        // If the port is closed while waiting, BytesToRead throws
                        // InvalidOperationException; the outer catch logs it and the thread ends.
                        do
                        {
                            // Checks every 100 ms for the first byte of a request.
                            Thread.Sleep(100);
                        } while (_comPort.BytesToRead == 0);

                        // A new 260-byte buffer is used for each message.
                        recvBytes = new byte[260];
                        // Each Read appends after the bytes already read; reading stops once a
                        // 10 ms pause leaves nothing pending.
                        do
                        {
                            Thread.Sleep(10);
                            readByte += _comPort.Read(recvBytes, readByte, recvBytes.Length - readByte);
                        } while (_comPort.BytesToRead > 0);

                        // Trims the buffer to the counted length.
                        Array.Resize<byte>(ref recvBytes, readByte);

                        // In ASCII mode the request is exposed as RecvBufferS, and _recvBufferB
                        // gets a zeroed array of the same length rather than the data.
                        if (_transferMode == CommunicationConfig.TransferMode.Ascii)
                        {
                            _recvBufferB = new byte[recvBytes.Length];
                            RecvBufferS = Encoding.ASCII.GetString(recvBytes);
                            LogOutput.Com(LogOutput.ComKind.Setting, LogOutput.ComDirection.Receive, _recvBufferS);
                        }
                        else
                        {
                            _recvBufferB = new byte[recvBytes.Length];
                            // Binary mode hands over the trimmed array itself.
                            _recvBufferB = recvBytes;
                            LogOutput.Com(LogOutput.ComKind.Setting, LogOutput.ComDirection.Receive, _recvBufferB);
                        }

                        SlaveProcRecieve();

                        // Short pause before the reply is built and written.
                        Thread.Sleep(20);

                        // The reply comes from SendBufferS or SendBufferB according to
                        // TransferMode; whatever SlaveProcRecieve left there is sent.
                        if (_transferMode == CommunicationConfig.TransferMode.Ascii)
                        {
                            sendBytes = new byte[_sendBufferS.Length];
                            sendBytes = Encoding.ASCII.GetBytes(_sendBufferS);
                            LogOutput.Com(LogOutput.ComKind.Setting, LogOutput.ComDirection.Send, _sendBufferS);
                        }
                        else
                        {
                            sendBytes = new byte[_sendBufferB.Length];
                            sendBytes = _sendBufferB;
                            LogOutput.Com(LogOutput.ComKind.Setting, LogOutput.ComDirection.Send, _sendBufferB);
                        }

                        // A zero-length reply writes nothing, which lets the delegate leave a
                        // request unanswered.
                        if (sendBytes != null && sendBytes.Length > 0)
                        {
                            _comPort.Write(sendBytes, 0, sendBytes.Length);
                        }
                    }
                    catch (System.IO.IOException ex)
                    {
                        // An I/O error on one message is logged, and the loop goes on to the next
                        // message while the port stays open.
                        LogOutput.Err(ex);
                    }

                } while (_comPort.IsOpen);
            }
            catch (InvalidOperationException ex)
            {
                // These exceptions end the listener; a later server-mode PortOpen starts a new
                // thread because this one is no longer alive.
                LogOutput.Err(ex);
            }
            catch (FormatException ex)
            {
                LogOutput.Err(ex);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                LogOutput.Err(ex);
            }
        }
        #endregion

        #region delegate
        /// <summary>
        /// Receives the bytes collected so far and returns true when they form a complete frame,
        /// which ends the DataSend polling loop.
        /// </summary>
        public delegate bool DelegateFrameEndCheck(byte[] frame);
        /// <summary>
        /// Takes no arguments; the request and reply pass through the buffer properties.
        /// </summary>
        public delegate void DelegateSlaveProcRecieve();
        #endregion

    }
}
