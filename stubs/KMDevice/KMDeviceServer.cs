// Stand-in for the power meters the program reaches over Ethernet: a TCP server on 127.0.0.1
// that answers CompoWay/F and Modbus RTU frames from each unit's own memory (DeviceNode).
// Tests can start it in-process; Program.Main starts it from the command line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace KMDevice
{
    /// <summary>Protocol the server speaks</summary>
    public enum DeviceProtocol
    {
        /// <summary>Per frame: STX followed by a node digit or 'X' = CompoWay/F, anything else = Modbus RTU</summary>
        Auto,
        CompoWayF,
        Modbus
    }

    /// <summary>
    /// Units 0 to 247, each with its own memory; a unit made silent never answers (the program
    /// sees a time-out). Each client connection gets one write per response.
    /// </summary>
    public class KMDeviceServer
    {
        #region 定数

        /// <summary>Highest unit number (Modbus slave address)</summary>
        private const int MAX_NODE = 247;

        /// <summary>Model name of a unit given none</summary>
        private const string DEFAULT_MODEL = "METER";

        private const byte STX = 0x02;
        private const byte ETX = 0x03;

        /// <summary>A partial frame with nothing more arriving for this long (microseconds) is dropped</summary>
        private const int PARTIAL_FRAME_WAIT = 200000;

        #endregion

        #region 変数

        private readonly object _lock = new object();
        private readonly DeviceNode[] _nodes = new DeviceNode[MAX_NODE + 1];
        private readonly HashSet<int> _silent = new HashSet<int>();
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        private DeviceProtocol _protocol = DeviceProtocol.Auto;
        private TcpListener _listener;
        private Thread _acceptThread;

        #endregion

        #region プロパティ

        /// <summary>Protocol spoken (default Auto)</summary>
        public DeviceProtocol Protocol
        {
            get { return _protocol; }
            set { _protocol = value; }
        }

        #endregion

        #region コンストラクタ

        public KMDeviceServer()
        {
            for (int i = 0; i <= MAX_NODE; i++)
            {
                _nodes[i] = new DeviceNode(i, DEFAULT_MODEL);
            }
        }

        #endregion

        #region メソッド

        /// <summary>Model name a unit gives in the attribute read</summary>
        public void SetModel(int node, string model)
        {
            lock (_lock)
            {
                _nodes[node].Model = model;
            }
        }

        /// <summary>The unit never answers</summary>
        public void SetSilent(int node)
        {
            lock (_lock)
            {
                _silent.Add(node);
            }
        }

        /// <summary>Listens on 127.0.0.1:port (0 = any free port); returns the port</summary>
        public int Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            _acceptThread = new Thread(Accept);
            _acceptThread.IsBackground = true;
            _acceptThread.Start();
            return ((IPEndPoint)_listener.LocalEndpoint).Port;
        }

        /// <summary>Stops listening and closes every connection</summary>
        public void Stop()
        {
            _listener.Stop();
            lock (_clients)
            {
                foreach (TcpClient client in _clients)
                {
                    client.Close();
                }
                _clients.Clear();
            }
            _acceptThread.Join();
        }

        /// <summary>A unit that answers, or null (out of range or silent)</summary>
        internal DeviceNode FindNode(int node)
        {
            if (node < 0 || node > MAX_NODE || _silent.Contains(node))
            {
                return null;
            }
            return _nodes[node];
        }

        /// <summary>Units a broadcast reaches</summary>
        internal IEnumerable<DeviceNode> ServedNodes()
        {
            for (int i = 1; i <= MAX_NODE; i++)
            {
                if (!_silent.Contains(i))
                {
                    yield return _nodes[i];
                }
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    lock (_clients)
                    {
                        _clients.Add(client);
                    }
                    Thread thread = new Thread(Serve);
                    thread.IsBackground = true;
                    thread.Start(client);
                }
            }
            catch (SocketException)
            {
                // Stop() closed the listener
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>Reads frames from one connection and writes each response in one write</summary>
        private void Serve(object state)
        {
            TcpClient client = (TcpClient)state;
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] chunk = new byte[1024];
                List<byte> pending = new List<byte>();
                while (true)
                {
                    if (pending.Count > 0 && !client.Client.Poll(PARTIAL_FRAME_WAIT, SelectMode.SelectRead))
                    {
                        pending.Clear();
                        continue;
                    }
                    int read = stream.Read(chunk, 0, chunk.Length);
                    if (read == 0)
                    {
                        break;
                    }
                    for (int i = 0; i < read; i++)
                    {
                        pending.Add(chunk[i]);
                    }
                    bool compoWayF;
                    byte[] frame;
                    while ((frame = TakeFrame(pending, out compoWayF)) != null)
                    {
                        byte[] reply;
                        lock (_lock)
                        {
                            reply = compoWayF ? CompoWayFResponder.Respond(this, frame) : ModbusResponder.Respond(this, frame);
                        }
                        if (reply != null)
                        {
                            stream.Write(reply, 0, reply.Length);
                            stream.Flush();
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                lock (_clients)
                {
                    _clients.Remove(client);
                }
                client.Close();
            }
        }

        /// <summary>
        /// Takes the first whole frame off the received bytes; null while it is incomplete.
        /// CompoWay/F ends one byte (BCC) after ETX. Modbus: 8 bytes for functions 1 to 6,
        /// 9 + byte count for 15 and 16, otherwise everything received once its CRC is right;
        /// a frame with a wrong CRC is dropped unanswered.
        /// </summary>
        private byte[] TakeFrame(List<byte> pending, out bool compoWayF)
        {
            compoWayF = false;
            while (pending.Count > 0)
            {
                switch (_protocol)
                {
                    case DeviceProtocol.CompoWayF:
                        compoWayF = true;
                        break;
                    case DeviceProtocol.Modbus:
                        compoWayF = false;
                        break;
                    default:
                        if (pending[0] == STX && pending.Count < 2)
                        {
                            return null;
                        }
                        compoWayF = pending[0] == STX && ((pending[1] >= '0' && pending[1] <= '9') || pending[1] == 'X');
                        break;
                }

                int length;
                if (compoWayF)
                {
                    if (pending[0] != STX)
                    {
                        pending.RemoveAt(0);
                        continue;
                    }
                    int etx = pending.IndexOf(ETX, 1);
                    if (etx < 0 || etx + 1 >= pending.Count)
                    {
                        return null;
                    }
                    length = etx + 2;
                }
                else
                {
                    if (pending.Count < 4)
                    {
                        return null;
                    }
                    byte function = pending[1];
                    if (function >= 1 && function <= 6)
                    {
                        length = 8;
                    }
                    else if (function == 15 || function == 16)
                    {
                        if (pending.Count < 7)
                        {
                            return null;
                        }
                        length = 9 + pending[6];
                    }
                    else
                    {
                        if (!CrcOk(pending, pending.Count))
                        {
                            return null;
                        }
                        length = pending.Count;
                    }
                    if (pending.Count < length)
                    {
                        return null;
                    }
                    if (!CrcOk(pending, length))
                    {
                        pending.RemoveRange(0, length);
                        continue;
                    }
                }
                byte[] frame = pending.GetRange(0, length).ToArray();
                pending.RemoveRange(0, length);
                return frame;
            }
            return null;
        }

        private static bool CrcOk(List<byte> bytes, int length)
        {
            byte[] body = bytes.GetRange(0, length - 2).ToArray();
            ushort crc = ModbusResponder.Crc(body);
            return bytes[length - 2] == (byte)(crc & 0xFF) && bytes[length - 1] == (byte)(crc >> 8);
        }

        #endregion
    }
}
