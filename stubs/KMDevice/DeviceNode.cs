// Stand-in for a power meter on the line: the memory, clock and model of one unit (one
// CompoWay/F node or Modbus slave). Every value a reply carries is computed here from that
// memory and the time; nothing is canned.
using System;
using System.Collections.Generic;

namespace KMDevice
{
    /// <summary>
    /// One unit's memory.
    /// Live area: value(a) = base(a) + rate(a) * tenths of a second since since(a), where
    /// base(a) = (a * 1009 + node * 97) % 10000, rate(a) = a % 5 + 1 and since(a) = start or
    /// last reset, until a write sets base(a) to the written value and since(a) to that moment.
    /// Record area n: value = ((n * 65536 + a) * 131 + days of the clock date since 2000-01-01 * 7)
    /// % 100000, unless written. Parameters: (a * 7 + kind) % 100 unless written.
    /// Log: one record per minute since start (oldest dropped past 32), each holding the live
    /// values of addresses 0 to 23 at its minute.
    /// </summary>
    public class DeviceNode
    {
        #region 定数

        /// <summary>Receive buffer size given by the attribute read: header 15 + 25 values + ETX + BCC</summary>
        public const int BUFFER_SIZE = 217;

        /// <summary>Version 2.00, kept so that its hex digits read as the decimal 200</summary>
        public const uint VERSION = 0x00000200;

        /// <summary>Values in one log record</summary>
        public const int LOG_WIDTH = 24;

        /// <summary>Records the log keeps</summary>
        private const int LOG_RECORDS = 32;

        /// <summary>Ticks in a tenth of a second</summary>
        private const long TICKS_PER_STEP = TimeSpan.TicksPerSecond / 10;

        #endregion

        #region 変数

        private readonly int _nodeNo;
        private string _model;
        private TimeSpan _clockOffset;
        private bool _stopped;
        private int _lastInstruction;
        private int _lastRelated;
        private DateTime _liveStart;
        private DateTime _logStart;
        private int _logCursor;
        private readonly Dictionary<int, uint> _liveBase = new Dictionary<int, uint>();
        private readonly Dictionary<int, DateTime> _liveSince = new Dictionary<int, DateTime>();
        private readonly Dictionary<long, uint> _records = new Dictionary<long, uint>();
        private readonly Dictionary<long, uint> _params = new Dictionary<long, uint>();

        #endregion

        #region プロパティ

        /// <summary>Unit number (CompoWay/F node, Modbus slave address)</summary>
        public int NodeNo
        {
            get { return _nodeNo; }
        }

        /// <summary>Model name given by the attribute read</summary>
        public string Model
        {
            get { return _model; }
            set { _model = value; }
        }

        /// <summary>True after a stop command: the live area then answers with an operation error</summary>
        public bool Stopped
        {
            get { return _stopped; }
        }

        /// <summary>Last operation command (instruction code, related information)</summary>
        public int LastInstruction
        {
            get { return _lastInstruction; }
        }

        /// <summary>Related information of the last operation command</summary>
        public int LastRelated
        {
            get { return _lastRelated; }
        }

        /// <summary>The unit's clock: runs with the PC clock from wherever a time write set it</summary>
        public DateTime Clock
        {
            get { return DateTime.Now + _clockOffset; }
            set { _clockOffset = value - DateTime.Now; }
        }

        #endregion

        #region コンストラクタ

        public DeviceNode(int nodeNo, string model)
        {
            _nodeNo = nodeNo;
            _model = model;
            _clockOffset = TimeSpan.Zero;
            _liveStart = DateTime.Now;
            _logStart = _liveStart;
        }

        #endregion

        #region メソッド

        /// <summary>Live value of an address now</summary>
        public uint ReadLive(int addr)
        {
            return LiveAt(addr, DateTime.Now);
        }

        /// <summary>Live value of an address at a given time</summary>
        private uint LiveAt(int addr, DateTime time)
        {
            uint value;
            DateTime since;
            if (!_liveBase.TryGetValue(addr, out value))
            {
                value = (uint)((addr * 1009L + _nodeNo * 97L) % 10000);
                since = _liveStart;
            }
            else
            {
                since = _liveSince[addr];
            }
            long steps = Math.Max(0, (time - since).Ticks / TICKS_PER_STEP);
            return unchecked(value + (uint)((addr % 5 + 1) * steps));
        }

        /// <summary>A live value restarts from the written value</summary>
        public void WriteLive(int addr, uint value)
        {
            _liveBase[addr] = value;
            _liveSince[addr] = DateTime.Now;
        }

        /// <summary>Record area n (1 = the first record area)</summary>
        public uint ReadRecord(int area, int addr)
        {
            long key = ((long)area << 16) | (uint)addr;
            uint value;
            if (_records.TryGetValue(key, out value))
            {
                return value;
            }
            long day = (Clock.Date - new DateTime(2000, 1, 1)).Days;
            return (uint)(((key * 131) + day * 7) % 100000);
        }

        public void WriteRecord(int area, int addr, uint value)
        {
            _records[((long)area << 16) | (uint)addr] = value;
        }

        /// <summary>Parameter of a kind (0x0000 to 0xFFFF) at an address</summary>
        public uint ReadParam(int kind, int addr)
        {
            uint value;
            if (_params.TryGetValue(((long)kind << 16) | (uint)addr, out value))
            {
                return value;
            }
            return (uint)((addr * 7 + kind) % 100);
        }

        public void WriteParam(int kind, int addr, uint value)
        {
            _params[((long)kind << 16) | (uint)addr] = value;
        }

        /// <summary>
        /// Operation command. 01 = run (related 00) / stop (related 01), 06 = software reset
        /// (live values and log restart), 0B = parameters back to their initial values; other
        /// codes are accepted with no effect. Returns false when the unit does not answer (reset).
        /// </summary>
        public bool Operate(int instruction, int related)
        {
            _lastInstruction = instruction;
            _lastRelated = related;
            switch (instruction)
            {
                case 0x01:
                    _stopped = (related == 0x01);
                    break;
                case 0x06:
                    _liveBase.Clear();
                    _liveSince.Clear();
                    _liveStart = DateTime.Now;
                    _logStart = _liveStart;
                    _logCursor = 0;
                    _stopped = false;
                    return false;
                case 0x0B:
                    _params.Clear();
                    break;
            }
            return true;
        }

        /// <summary>
        /// Next log record, oldest first; null once all were read, and the next call starts
        /// again from the oldest.
        /// </summary>
        public uint[] NextLogRecord()
        {
            DateTime now = DateTime.Now;
            int total = (int)((now - _logStart).Ticks / TimeSpan.TicksPerMinute) + 1;
            int first = Math.Max(0, total - LOG_RECORDS);
            if (_logCursor >= total - first)
            {
                _logCursor = 0;
                return null;
            }
            DateTime time = _logStart.AddMinutes(first + _logCursor);
            _logCursor++;
            uint[] record = new uint[LOG_WIDTH];
            for (int i = 0; i < LOG_WIDTH; i++)
            {
                record[i] = LiveAt(i, time);
            }
            return record;
        }

        /// <summary>Log clear: the log starts again with a record of now</summary>
        public void ClearLog()
        {
            _logStart = DateTime.Now;
            _logCursor = 0;
        }

        #endregion
    }
}
