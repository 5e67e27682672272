/*
 * Connects to a remote TCP endpoint as a client, or listens on a local endpoint as a server, and
 * exchanges byte or ASCII frames with the other side. In client mode PortOpen connects through
 * ClientStart. Each DataSend writes one request, sleeps for a delay chosen by command kind, then
 * reads the reply into RecvBufferB or RecvBufferS. A failed exchange disconnects and drops the
 * client, so the next DataSend reconnects. In server mode PortOpen starts a background thread
 * running ThreadListener, which stores each received chunk in the receive fields, calls the
 * SlaveProcRecieve delegate, and writes back whatever the send fields then hold.
 * CommunicationSetup must supply addresses and ports before PortOpen, and errors reach callers
 * only through AbnormalState and the log.
 */
using System;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Threading;

using Omron.EasyKM.Library.Common;
using Omron.EasyKM.Library.Common.FileIO;

using LogKind = Omron.EasyKM.Library.Common.FileIO.LogOutput.ComKind;
using LogDirection = Omron.EasyKM.Library.Common.FileIO.LogOutput.ComDirection;

namespace Omron.EasyKM.Library.Common.Communications.Device
{
    /// <summary>
    /// OperationMode can be changed through its property after construction, and PortOpen and
    /// PortClose read it again on every call to choose between the client and server paths.
    /// </summary>
    public class SocketDevice
    {
        #region メンバ変数の定義部

        /// <summary>
        /// Read only by the server listener. Ascii decodes received bytes into _recvBufferS and
        /// encodes _sendBufferS for the reply; any other value passes raw bytes through
        /// _recvBufferB and _sendBufferB. The client DataSend overloads ignore it and pick the
        /// format from their argument type.
        /// </summary>
        private CommunicationConfig.TransferMode _transferMode;

        /// <summary>
        /// Created on the first ThreadListener run from LocalAddress and LocalPort, and reused if
        /// the thread body runs again.
        /// </summary>
        private TcpListener listener;
        /// <summary>
        /// Client-mode connection. It is set to null after a failed connect or a failed exchange,
        /// and _isOpen then goes false, which makes the next DataSend call ClientStart again.
        /// </summary>
        private TcpClient client;
        /// <summary>
        /// ServerStart creates and starts a listener thread only while this is null, so repeated
        /// PortOpen calls in server mode start at most one thread per instance.
        /// </summary>
        private Thread thread;

        private SocketConfig.ProtocolType _protocolType;
        private SocketConfig.OperationType _operationType;
        /// <summary>
        /// Supplies LocalAddress, LocalPort, RemoteAddress and RemotePort. It must be set through
        /// CommunicationSetup or the property before PortOpen or the first DataSend.
        /// </summary>
        private SocketConfig.SocketSetupData _socketSetupData;

        /// <summary>
        /// Reply data for server mode. The SlaveProcRecieve callback is expected to fill one of
        /// these, and ThreadListener sends it after the callback returns. The buffers are not
        /// cleared between requests, so a callback that leaves them untouched makes the previous
        /// reply go out again.
        /// </summary>
        private byte[] _sendBufferB;
        private string _sendBufferS;

        /// <summary>
        /// Received data. DataSend resets the buffer that matches its overload to empty before
        /// reading, and ThreadListener replaces the buffer with each chunk it reads.
        /// </summary>
        private byte[] _recvBufferB;
        private string _recvBufferS;

        /// <summary>
        /// Mirrors client.Connected after each connect, disconnect and DataSend, and DataSend
        /// reconnects whenever it is false. The server path never sets it.
        /// </summary>
        private bool _isOpen;

        /// <summary>
        /// Read timeout in seconds. It is multiplied by 1000 for the connect timeout and for
        /// NetworkStream.ReadTimeout, which take milliseconds, so 5 becomes 5000 ms.
        /// </summary>
        private int _readTimeOutTime;
        
        /// <summary>
        /// Delays in milliseconds, one per command kind, passed to Thread.Sleep between sending a
        /// request and reading its reply.
        /// </summary>
        private int _resVariableReadWait;
        private int _resParamReadWait;
        private int _resParamWriteWait;

        //応答状態のエラー
        private CommunicationConfig.AbnormalStateStruct _abnormalState;

        //Serverが返信するときにコールする関数
        private DelegateSlaveProcRecieve _SlaveProcRecieve;

        #endregion

        #region プロパティ定義部

        /// <summary>
        /// Runs on the listener thread after each received chunk. It reads RecvBufferS or
        /// RecvBufferB and sets SendBufferS or SendBufferB to the reply. It is called without a
        /// null check, so it must be assigned before a client connects in server mode.
        /// </summary>
        public DelegateSlaveProcRecieve SlaveProcRecieve
        {
            get { return _SlaveProcRecieve; }
            set { _SlaveProcRecieve = value; }
        }

        public CommunicationConfig.TransferMode TransferMode
        {
            get { return _transferMode; }
            set { _transferMode = value; }
        }
        public SocketConfig.ProtocolType Protocol
        {
            get { return _protocolType; }
            set { _protocolType = value; }
        }

        public SocketConfig.OperationType OperationMode
        {
            get { return _operationType; }
            set { _operationType = value; }
        }

        public SocketConfig.SocketSetupData SocketSetupData
        {
            get { return _socketSetupData; }
            set { _socketSetupData = value; }
        }

        public byte[] SendBufferB
        {
            get { return _sendBufferB; }
            set { _sendBufferB = value; }
        }

        public string SendBufferS
        {
            get { return _sendBufferS; }
            set { _sendBufferS = value; }
        }

        public byte[] RecvBufferB
        {
            get { return _recvBufferB; }
            set { _recvBufferB = value; }
        }

        public string RecvBufferS
        {
            get { return _recvBufferS; }
            set { _recvBufferS = value; }
        }

        /// <summary>
        /// Read-only to callers, and updated only by the client-mode connect, disconnect and
        /// DataSend paths.
        /// </summary>
        public bool IsOpen
        {
            get { return this._isOpen; }
        }

        public int ReadTimeoutTime
        {
            get { return _readTimeOutTime; }
            set { _readTimeOutTime = value; }
        }

        public int ResVariableReadWait
        {
            get { return _resVariableReadWait; }
            set { _resVariableReadWait = value; }
        }

        public int ResParamReadWait
        {
            get { return _resParamReadWait; }
            set { _resParamReadWait = value; }
        }

        public int ResParamWriteWait
        {
            get { return _resParamWriteWait; }
            set { _resParamWriteWait = value; }
        }

        /// <summary>
        /// Holds the last error class and its exception. A successful ClientStart replaces it with
        /// a fresh None state, while a successful DataSend leaves any earlier error in place.
        /// </summary>
        public CommunicationConfig.AbnormalStateStruct AbnormalState
        {
            get { return _abnormalState; }
        }

        #endregion

        #region 　　コンストラクタ

        public SocketDevice()
        {
            Protocol = SocketConfig.ProtocolType.Tcp;
            OperationMode = SocketConfig.OperationType.Client;
            _isOpen = false;
            _abnormalState = new CommunicationConfig.AbnormalStateStruct();
        }

        public SocketDevice(SocketConfig.ProtocolType protocol)
        {
            Protocol = protocol;
            OperationMode = SocketConfig.OperationType.Client;
            _abnormalState = new CommunicationConfig.AbnormalStateStruct();
        }

        /// <summary>
        /// OperationType.Client makes PortOpen connect out; any other value makes it start the
        /// listener thread.
        /// </summary>
        public SocketDevice(SocketConfig.ProtocolType protocol, SocketConfig.OperationType operation)
        {
            Protocol = protocol;
            OperationMode = operation;
            _abnormalState = new CommunicationConfig.AbnormalStateStruct();
        }

        #endregion

        #region 通信設定

        /// <summary>
        /// Only stores the settings; nothing connects until PortOpen or DataSend.
        /// </summary>
        public void CommunicationSetup(SocketConfig.SocketSetupData data)
        {
            SocketSetupData = data;
        }

        #endregion

        #region ポート操作

        /// <summary>
        /// Returns false when the client connect fails, or in server mode when LocalAddress is
        /// empty. In server mode true means only that the listener thread was started or already
        /// existed, not that the port has been bound.
        /// </summary>
        public bool PortOpen()
        {
            bool returnProcResult = true;

            if (OperationMode == SocketConfig.OperationType.Client)
            {
                //クライアント起動
                returnProcResult = ClientStart();
            }
            else
            {
                //サーバ起動
                returnProcResult = ServerStart();
            }

            return returnProcResult;
        }

        /// <summary>
        /// In server mode this returns true and leaves the listener thread running.
        /// </summary>
        public bool PortClose()
        {
            bool returnProcResult = true;

            if (OperationMode == SocketConfig.OperationType.Client)
            {
                //クライアント停止
                returnProcResult = ClientStop();
            }
            else
            {
                //サーバは閉じることはしない
            }

            return returnProcResult;
        }

        #endregion

        #region 通信操作

        /// <summary>
        /// Parses LocalAddress as the local endpoint and passes it, with the remote address, the
        /// remote port and the timeout in milliseconds, to KMTcpClient.Connect. Every exception
        /// class caught below records DeviceError with the exception, logs it and returns false.
        /// For example, an unparsable LocalAddress raises FormatException from IPAddress.Parse, and
        /// a null one raises ArgumentNullException.
        /// </summary>
        private bool ClientStart()
        {
            bool returnProcResult = true;

            //ログ出力
            LogOutput.Com(LogKind.Setting, LogDirection.Send, "Open");

            try
            {
                //クライアント起動
                IPAddress ipaddress = IPAddress.Parse(SocketSetupData.LocalAddress);
                // Port 0 leaves the local port unspecified, so only the local interface is fixed.
                IPEndPoint ipep = new IPEndPoint(ipaddress, 0);
                client = (new KMTcpClient()).Connect(ipep
                                                   , SocketSetupData.RemoteAddress
                                                   , SocketSetupData.RemotePort
                                                   , ReadTimeoutTime * 1000);

                // A new struct clears any error left from an earlier attempt before the fields are
                // set.
                _abnormalState = new CommunicationConfig.AbnormalStateStruct();

                _abnormalState.errState = CommunicationConfig.ErrState.None;
                _abnormalState.exception = null;
            }
            catch (ArgumentNullException ex)
            {
                _abnormalState.errState = CommunicationConfig.ErrState.DeviceError;
                _abnormalState.exception = ex;

                LogOutput.Err(ex);

                returnProcResult = false;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                _abnormalState.errState = CommunicationConfig.ErrState.DeviceError;
                _abnormalState.exception = ex;

                LogOutput.Err(ex);

                returnProcResult = false;
            }
            catch (SocketException ex)
            {
                _abnormalState.errState = CommunicationConfig.ErrState.DeviceError;
                _abnormalState.exception = ex;

                LogOutput.Err(ex);

                returnProcResult = false;
            }
            catch (ObjectDisposedException ex)
            {
                _abnormalState.errState = CommunicationConfig.ErrState.DeviceError;
                _abnormalState.exception = ex;

                LogOutput.Err(ex);

                returnProcResult = false;
            }
            catch (TimeoutException ex)
            {
                _abnormalState.errState = CommunicationConfig.ErrState.DeviceError;
                _abnormalState.exception = ex;

                LogOutput.Err(ex);

                returnProcResult = false;
            }
            catch (FormatException ex)
            {
                _abnormalState.errState = CommunicationConfig.ErrState.DeviceError;
                _abnormalState.exception = ex;

                LogOutput.Err(ex);

                returnProcResult = false;
            }

            //エラーが発生した場合はnullを格納
            if (returnProcResult == false)
            {
                // With client null and _isOpen false, the next DataSend calls ClientStart again.
                client = null;
                _isOpen = false;
            }
            else
            {
                // Success still reports the actual socket state rather than assuming true.
                _isOpen = client.Connected;
            }

            return returnProcResult;
        }

        /// <summary>
        /// Does not wait for the listener to start. Failures inside ThreadListener are only logged,
        /// so this can return true even though the port never opens.
        /// </summary>
        private bool ServerStart()
        {
            bool returnProcResult = true;

            //既にスレッドが立ち上がっているのかのチェック
            if (thread == null)
            {
                //ローカルアドレスが設定されているのかのチェック
                if (SocketSetupData.LocalAddress.Equals(""))
                {
                    returnProcResult = false;
                }
                else
                {
                    //サーバ用のスレッドのインスタンスを作成
                    thread = new Thread(new ThreadStart(ThreadListener));

                    //スレッドをバックグラウンドで起動する
                    thread.IsBackground = true;

                    //スレッドの起動
                    thread.Start();
                }
            }

            return returnProcResult;
        }

        private bool ClientStop()
        {
            // Calling this when no client is connected does nothing and still returns true.
            if ((client != null) && (client.Connected))
            {
                //ログ出力
                LogOutput.Com(LogKind.Setting, LogDirection.Send, "Close");

                // Disconnect(false) does not allow the socket to be reused, and Connected reads
                // false afterwards.
                client.Client.Disconnect(false);
                this._isOpen = client.Connected;
                client = null;
            }

            return true;
        }

        /// <summary>
        /// データ送信(Byte)
        /// クライアント動作時のみ動作
        /// </summary>
        /// <param name="value">送信データ(Byte列)</param>
        /// <param name="commandKind">コマンド種類</param>
        public void DataSend(byte[] value, CommunicationConfig.CommandKind commandKind)
        {
            // Each Read takes at most 260 bytes, so a longer reply is gathered over several reads.
            const int BUFF_LENGTH = 260;

            try
            {
                //ログ出力
                LogOutput.Com(LogKind.Setting, LogDirection.Send, value);

                //通信ポートを開く
                if ((_isOpen == false) && (ClientStart() == false)) return;

                //送受信の準備
                byte[] tmpRecvBuffer = new byte[BUFF_LENGTH];
                // Reached only with a live client. A closed port was reopened just above; if that
                // failed, the method already returned with AbnormalState holding the connect
                // error.
                NetworkStream stream = client.GetStream();

                //送信
                stream.Write(value, 0, value.Length);
                stream.Flush();

                //受信バッファの初期化
                RecvBufferB = new byte[0];

                //送受信の設定
                stream.ReadTimeout = ReadTimeoutTime * 1000;
 
                //待ち時間の設定
                //応答なしなら待たない
                byte tmpFINSSID = value[0];
                int readStrLength;
                byte[] tmpRecvData;

                // Sleeps for the command kind's delay so that the reply has time to arrive before
                // reading; any other command kind reads at once. A first byte of zero marks a
                // command with no reply. Then a parameter write skips its delay, and the read loop
                // below is skipped too, leaving RecvBufferB empty.
                switch (commandKind)
                {
                    //変数読込み
                    case CommunicationConfig.CommandKind.VariableReadCommand:
                        Thread.Sleep(_resVariableReadWait);
                        break;

                    //パラメータ読込み
                    case CommunicationConfig.CommandKind.ParamReadCommand:
                        Thread.Sleep(_resParamReadWait);
                        break;

                    //パラメータ書込み
                    case CommunicationConfig.CommandKind.ParamWriteCommand:
                        if (tmpFINSSID != 0)
                        {
                            Thread.Sleep(_resParamWriteWait);
                        }
                        break;
                }
                
                //応答なしコマンドなら受信を待たない
                if (tmpFINSSID != 0)
                {
                    // 受信するデータがなくなるまで受信用の領域にバイトデータを読み込み続ける
                    do
                    {
                        // 受信バッファをクリアし
                        Array.Clear(tmpRecvBuffer, 0, tmpRecvBuffer.Length);
                        // Blocks up to ReadTimeout, and a timeout raises IOException, which is
                        // handled below as ResponseTimeOut. The loop continues while more bytes
                        // are already buffered. A 300-byte reply that has fully arrived is read as
                        // 260 and then 40 bytes and stacked into 300.
                        readStrLength = stream.Read(tmpRecvBuffer, 0, tmpRecvBuffer.Length);

                        // 受信データ無し
                        if( readStrLength == 0 )
                        {
                            // The peer closed the connection. Returning here skips the receive log
                            // and the _isOpen update at the end of the method, and RecvBufferB
                            // keeps any chunks already stacked.
                            return;
                        }

                        // Copies only the bytes actually read, so the trailing zeros of the
                        // 260-byte buffer never reach RecvBufferB.
                        tmpRecvData = new byte[readStrLength];
                        Array.Copy(tmpRecvBuffer, tmpRecvData, tmpRecvData.Length);

                        // 受信データをスタックしていく
                        RecvBufferB = (_recvBufferB).Concat(tmpRecvData).ToArray();

                    } while (stream.DataAvailable);

                    //ログ出力
                    LogOutput.Com(LogKind.Setting, LogDirection.Receive, _recvBufferB);
                }
            }
            catch (ArgumentNullException ex)
            {
                // Each handler records an error class, logs the exception, then disconnects and
                // drops the client so the next call reconnects. Argument errors are recorded as
                // SendCommandErr, IOException (including read timeouts) as ResponseTimeOut, and
                // ObjectDisposedException as PortOpenErr.
                _abnormalState.errState = CommunicationConfig.ErrState.SendCommandErr;
                _abnormalState.exception = ex;

                LogOutput.Err(ex);

                //ログ出力
                LogOutput.Com(LogKind.Setting, LogDirection.Send, "Close");

                //エラーが発生したら、Socketを閉じる
                client.Client.Disconnect(false);
                client = null;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                _abnormalState.errState = CommunicationConfig.ErrState.SendCommandErr;
                _abnormalState.exception = ex;

                LogOutput.Err(ex);

                //ログ出力
                LogOutput.Com(LogKind.Setting, LogDirection.Send, "Close");

                //エラーが発生したら、Socketを閉じる
                client.Client.Disconnect(false);
                client = null;
            }
            catch (System.IO.IOException ex)
            {
                _abnormalState.errState = CommunicationConfig.ErrState.ResponseTimeOut;
                _abnormalState.exception = ex;

                LogOutput.Err(ex);

                //ログ出力
                LogOutput.Com(LogKind.Setting, LogDirection.Send, "Close");

                //エラーが発生したら、Socketを閉じる
                client.Client.Disconnect(false);
                client = null;
            }
            catch (ObjectDisposedException ex)
            {
                _abnormalState.errState = CommunicationConfig.ErrState.PortOpenErr;
                _abnormalState.exception = ex;

                LogOutput.Err(ex);

                //ログ出力
                LogOutput.Com(LogKind.Setting, LogDirection.Send, "Close");

                //エラーが発生したら、Socketを閉じる
                client.Client.Disconnect(false);
                client = null;
            }

            // Runs after normal completion and after any handler. A null client left by a handler
            // sets _isOpen false, which forces a reconnect on the next call.
            if (client != null)
            {
                _isOpen = client.Connected;
            }
            else
            {
                _isOpen = false;
            }
        }

        /// <summary>
        /// データ送信(Char)
        /// クライアント動作時のみ動作
        /// </summary>
        /// <param name="value">送信データ(文字列)</param>
        /// <param name="commandKind">コマンド種類</param>
        public void DataSend(string value, CommunicationConfig.CommandKind commandKind)
        {
            const int BUFF_LENGTH = 260;

            try
            {
                //ログ出力
                LogOutput.Com(LogKind.Setting, LogDirection.Send, value);

                //通信ポートを開く
                if ((_isOpen == false) && (ClientStart() == false)) return;

                //送受信の準備
                byte[] tmpRecvBuffer = new byte[BUFF_LENGTH];
                // Follows the same sequence as the byte overload, but the text is encoded as
                // ASCII, so any character outside ASCII is sent as '?'.
                NetworkStream stream = client.GetStream();
                byte[] tmpSendBuffer = Encoding.ASCII.GetBytes(value);

                //送信
                stream.Write(tmpSendBuffer, 0, tmpSendBuffer.Length);
                stream.Flush();

                //受信バッファの初期化
                RecvBufferS = "";

                //送受信の設定
                stream.ReadTimeout = ReadTimeoutTime * 1000;
  
                //待ち時間の設定
                //応答なしなら待たない
                String tmpCommand = value.Substring(1, 2);
                int readStrLength;
                byte[] tmpRecvData;

                // Characters 1 and 2 of the text decide whether a reply is expected. "XX" there,
                // as in "AXXB", skips a parameter write's delay and the read loop, leaving
                // RecvBufferS empty. Text shorter than three characters makes Substring throw
                // ArgumentOutOfRangeException after the request has already been written, and that
                // ends in the SendCommandErr handler.
                switch (commandKind)
                {
                    //変数読込み
                    case CommunicationConfig.CommandKind.VariableReadCommand:
                        Thread.Sleep(_resVariableReadWait);
                        break;

                    //パラメータ読込み
                    case CommunicationConfig.CommandKind.ParamReadCommand:
                        Thread.Sleep(_resParamReadWait);
                        break;

                    //パラメータ書込み
                    case CommunicationConfig.CommandKind.ParamWriteCommand:
                        if (tmpCommand != "XX")
                        {
                            Thread.Sleep(_resParamWriteWait);
                        }
                        break;
                }

                //応答なしコマンドなら受信を待たない
                if (tmpCommand != "XX")
                {
                    // 受信するデータがなくなるまで受信用の領域にバイトデータを読み込み続ける
                    do
                    {
                        // 受信バッファをクリアし
                        Array.Clear(tmpRecvBuffer, 0, tmpRecvBuffer.Length);
                        // A timeout raises IOException as in the byte overload. Each chunk is
                        // decoded on its own, which is exact because ASCII uses one byte per
                        // character.
                        readStrLength = stream.Read(tmpRecvBuffer, 0, tmpRecvBuffer.Length);

                        // 受信データ有り？
                        if (readStrLength != 0)
                        {
                            // Unlike the byte overload, a zero-byte read does not return. The loop
                            // ends once no data is buffered, and the receive log is still written.
                            tmpRecvData = new byte[readStrLength];
                            Array.Copy(tmpRecvBuffer, tmpRecvData, tmpRecvData.Length);

                            // 受信データをスタックしていく
                            RecvBufferS += Encoding.ASCII.GetString(tmpRecvData);
                        }

                    } while (stream.DataAvailable);

                    //ログ出力
                    LogOutput.Com(LogKind.Setting, LogDirection.Receive, _recvBufferS);
                }
            }
            catch (ArgumentNullException ex)
            {
                _abnormalState.errState = CommunicationConfig.ErrState.SendCommandErr;
                _abnormalState.exception = ex;

                LogOutput.Err(ex);

                //ログ出力
                LogOutput.Com(LogKind.Setting, LogDirection.Send, "Close");

                //エラーが発生したら、Socketを閉じる
                client.Client.Disconnect(false);
                client = null;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                _abnormalState.errState = CommunicationConfig.ErrState.SendCommandErr;
                _abnormalState.exception = ex;

                LogOutput.Err(ex);

                //ログ出力
                LogOutput.Com(LogKind.Setting, LogDirection.Send, "Close");

                //エラーが発生したら、Socketを閉じる
                client.Client.Disconnect(false);
                client = null;
            }
            catch (System.IO.IOException ex)
            {
                _abnormalState.errState = CommunicationConfig.ErrState.ResponseTimeOut;
                _abnormalState.exception = ex;

                LogOutput.Err(ex);

                //ログ出力
                LogOutput.Com(LogKind.Setting, LogDirection.Send, "Close");

                //エラーが発生したら、Socketを閉じる
                client.Client.Disconnect(false);
                client = null;
            }
            catch (ObjectDisposedException ex)
            {
                _abnormalState.errState = CommunicationConfig.ErrState.PortOpenErr;
                _abnormalState.exception = ex;

                LogOutput.Err(ex);

                //ログ出力
                LogOutput.Com(LogKind.Setting, LogDirection.Send, "Close");

                //エラーが発生したら、Socketを閉じる
                client.Client.Disconnect(false);
                client = null;
            }

            if (client != null)
            {
                _isOpen = client.Connected;
            }
            else
            {
                _isOpen = false;
            }
        }

        /// <summary>
        /// Body of the server thread. It binds LocalAddress and LocalPort, then serves one accepted
        /// client at a time until that client disconnects, and only then accepts the next. A
        /// SocketException, FormatException or ArgumentOutOfRangeException from binding or
        /// accepting is logged and ends the thread. An IOException during a client's exchange is
        /// logged, and the same client is served again while it stays connected.
        /// </summary>
        public void ThreadListener()
        {
            try
            {
                //Listener用の変数の宣言
                if (listener == null)
                {
                    // Bound once per instance. An invalid LocalPort throws
                    // ArgumentOutOfRangeException and an invalid LocalAddress throws
                    // FormatException, and both are caught at the end of the method.
                    listener = new TcpListener(IPAddress.Parse(SocketSetupData.LocalAddress), SocketSetupData.LocalPort);
                }

                //Listenerの起動
                listener.Start();

                do
                {
                    //Listenerが受信するまで待つ and アクセプトされたクライアントの情報を取得する
                    TcpClient AcceptClient = listener.AcceptTcpClient();

                    NetworkStream networkStream = AcceptClient.GetStream();
                    Byte[] readBuffer = null;
                    int readBufferCount = 0;
                    Byte[] writeData = null;
                    bool KeepOpen = true;


                    // Serves the accepted client until it is no longer connected. KeepOpen stays
                    // true here, so the socket state alone ends the loop.
                    do
                    {
                        try
                        {
                            // 受信するデータがなくなるまで受信用の領域にバイトデータを読み込み続ける
                            do
                            {
                                // 受信バッファ
                                readBuffer = new byte[260];
                                // Each read is treated as one request of at most 260 bytes, so a
                                // request split across reads reaches the callback in pieces.
                                readBufferCount = networkStream.Read(readBuffer, 0, readBuffer.Length);

                                // クライアントが切断
                                if (readBufferCount == 0)
                                {
                                    // Zero bytes means the client closed its side, so the client
                                    // is closed and the inner loop is left.
                                    AcceptClient.Close();
                                    break;
                                }

                                if (_transferMode == CommunicationConfig.TransferMode.Ascii)
                                {
                                    // Decodes only the readBufferCount bytes actually read.
                                    _recvBufferS = System.Text.Encoding.ASCII.GetString(readBuffer, 0, readBufferCount);
                                    //ログ出力
                                    LogOutput.Com(LogKind.Setting, LogDirection.Receive, _recvBufferS);
                                }
                                else
                                {
                                    // Trims the array to the bytes read, so a 12-byte request
                                    // gives a 12-element _recvBufferB.
                                    Array.Resize(ref readBuffer, readBufferCount);
                                    _recvBufferB = readBuffer;
                                    //ログ出力
                                    LogOutput.Com(LogKind.Setting, LogDirection.Receive, _recvBufferB);
                                }

                                //受信処理         
                                SlaveProcRecieve();

                                // Waits 20 ms after the callback returns and before the reply is
                                // taken from the send fields.
                                Thread.Sleep(20);

                                if (_transferMode == CommunicationConfig.TransferMode.Ascii)
                                {
                                    writeData = System.Text.Encoding.ASCII.GetBytes(_sendBufferS);
                                }
                                else
                                {
                                    writeData = _sendBufferB;
                                }

                                // データ送信
                                if ((writeData != null) && (writeData.Length > 0))
                                {
                                    //ログ出力
                                    if (_transferMode == CommunicationConfig.TransferMode.Ascii)
                                    {
                                        LogOutput.Com(LogKind.Setting, LogDirection.Send, _sendBufferS);
                                    }
                                    else
                                    {
                                        LogOutput.Com(LogKind.Setting, LogDirection.Send, _sendBufferB);
                                    }

                                    //何らかの応答をServerプログラムから返信する
                                    networkStream.Write(writeData, 0, writeData.Length);
                                    networkStream.Flush();
                                }

                            } while (networkStream.DataAvailable);
                        }
                        catch (System.IO.IOException ex)
                        {
                            LogOutput.Err(ex);
                        }
                    } while ((KeepOpen == true) && ((AcceptClient != null) && (AcceptClient.Connected)));

                    // Closes the finished client before waiting for the next connection.
                    if (AcceptClient != null)
                    {
                        AcceptClient.Close();
                        AcceptClient = null;
                    }
                } while (listener != null);

                listener.Stop();
                listener = null;
            }
            catch (SocketException ex)
            {
                LogOutput.Err(ex);
            }
            catch (System.FormatException ex)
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
        //Serverが返信するときにコールする関数
        public delegate void DelegateSlaveProcRecieve();
        #endregion

    }
}
