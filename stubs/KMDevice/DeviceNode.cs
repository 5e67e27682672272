// Stand-in for a power meter on the line: the memory, clock and model of one unit (one
// CompoWay/F node or Modbus slave). Every value a reply carries is computed here from that
// memory and the time; nothing is canned.
using System;
using System.Collections.Generic;

namespace KMDevice
{
    /// <summary>
    /// One unit's memory, one 32-bit value per address.
    /// Live area (0000-0FFF), with base(a) = (a * 1009 + node * 97) % 10000 and t = tenths of a
    /// second since midnight of the day the stand-in started:
    /// an instantaneous item of the model (SINGLE_INSTANT, TWO_CIRCUIT_INSTANT: voltage, current,
    /// power, power factor, frequency, temperature, leakage) = centre + round(swing * sin(2 pi (t + base(a)) /
    /// WAVE_PERIOD)), centre and swing those of its kind (QUANTITIES, inside the item's AddrMap
    /// MinValue/MaxValue); a hold of the single model (maximum or minimum) is the highest or lowest value
    /// of its own swing since that midnight or its reset, over one period at most;
    /// every other address is an integral value (energy, time, count):
    /// value(a) = base(a) + rate(a) * tenths of a second since since(a), where rate(a) = a % 5 + 1
    /// and since(a) = that midnight, until a measured-value reset sets base(a) to 0 and since(a)
    /// to that moment.
    /// Record areas, on the unit's clock, one record per row (address = row * items + item), each item
    /// taken from the live address RECORD_SOURCES gives it: area 1 the 288 five minutes of the clock's
    /// day, 7 items; area 2 its 24 hours, 2 items; area 3 the last 31 days, today first, 17 items;
    /// area 4 the last 12 months, this month first, 2 items: each item the increase of its address
    /// over that span at rate(a) (so far for the running one, 0 for one still to come; a measured-
    /// value reset takes no record back); STATES_TOTAL is the sum of the three state energies
    /// (IGZ00022/26/30). Area 5 the 24 hours of the day, 2 items: the live values at the end of
    /// that hour, 0 for an hour still to come. Area 6 holds the last ten
    /// hours, newest first, three items each (address = row * 3 + item): date 00yyMMdd, time 0000HHmm
    /// and live address 0000 at the start of that hour. A history reset empties them all (0) up to
    /// that moment.
    /// Parameters: kind 1000 and up, address 0000-0FFF; addr % 2 until written, but the two-circuit
    /// model's phase-wire settings (kind 1000, addresses 0000 and 0001) start at 2, three-phase 3-wire.
    /// Log: one record per minute since that midnight or the last log reset (oldest dropped past 32):
    /// date and time written in decimal digits (00yyMMdd, 0000HHmm: 13 Dec 2026 is 00261213) and the
    /// live addresses of LOG_SOURCES at that minute.
    /// </summary>
    public class DeviceNode
    {
        #region 定数

        /// <summary>Receive buffer size given by the attribute read: header 15 + 25 values + ETX + BCC</summary>
        public const int BUFFER_SIZE = 217;

        /// <summary>Version 2.01, kept so that its hex digits read as the decimal 201 (a version 2 unit)</summary>
        public const uint VERSION = 0x00000201;

        /// <summary>Live addresses 0000 to 0FFF</summary>
        public const int LIVE_SIZE = 0x1000;

        /// <summary>Phase-wire setting the two-circuit model starts with: three-phase 3-wire</summary>
        public const uint PHASE_WIRE_DEFAULT = 2;

        /// <summary>Lowest parameter kind; each kind has addresses 0000 to 0FFF</summary>
        public const int PARAM_KIND_FIRST = 0x1000;

        /// <summary>Record areas 1 to 5 (five minutes, hours, days, months, hours) and 6 (the last ten hours)</summary>
        public const int RECORD_AREAS = 6;

        /// <summary>Operation commands: instruction code (related information)</summary>
        private const int INSTRUCTION_SETTING = 0x01;
        private const int INSTRUCTION_MEASURING = 0x02;
        private const int INSTRUCTION_RESET = 0x10;

        /// <summary>Measured-value reset kinds (related information of INSTRUCTION_RESET)</summary>
        private const int RESET_INTEGRAL = 0x00;
        private const int RESET_ARBITRARY = 0x01;
        private const int RESET_HISTORY = 0x02;
        private const int RESET_LOG = 0x03;
        private const int RESET_MAX = 0x04;
        private const int RESET_MIN = 0x05;

        /// <summary>Model names whose live layout the resets know</summary>
        private const string SINGLE_MODEL = "EKMS1";
        private const string TWO_CIRCUIT_MODEL = "EKMM2";

        /// <summary>Second circuit of the two-circuit model starts here</summary>
        private const int CIRCUIT2 = 0x40;

        /// <summary>Decimal-point parameter of the single model (kind 1000): 0 to 3</summary>
        private const int DECIMAL_POINT_ADDR = 0x0002;
        private const uint DECIMAL_POINT_MAX = 3;

        /// <summary>
        /// Live addresses each reset clears, from KMSetup_AddrMap.XML. Single model: integral =
        /// IGZ00016/19/22/26/30/39/47/50/53/55/56/57/61-72 (the counters the program takes
        /// differences of), arbitrary = IGZ00017, max = IGZ00040/42/44, min = IGZ00046 (the items
        /// the language file names maximum and minimum). Two-circuit model, each circuit: integral =
        /// IGZ00037/39/80/82/84/87/89/90/91/92, max = IGZ00041/43, min = IGZ00045, no arbitrary
        /// integral; it has no item named max or min: those are this stand-in's choice.
        /// </summary>
        private static readonly int[] SINGLE_INTEGRAL = { 0x0D, 0x10, 0x13, 0x17, 0x1B, 0x23, 0x2B, 0x2E, 0x31, 0x33, 0x34, 0x35,
            0x39, 0x3A, 0x3B, 0x3C, 0x3D, 0x3E, 0x3F, 0x40, 0x41, 0x42, 0x43, 0x44 };
        private static readonly int[] SINGLE_ARBITRARY = { 0x0E };
        private static readonly int[] SINGLE_MAX = { 0x24, 0x26, 0x28 };
        private static readonly int[] SINGLE_MIN = { 0x2A };
        private static readonly int[] TWO_CIRCUIT_INTEGRAL = { 0x0F, 0x10, 0x14, 0x16, 0x18, 0x1B, 0x1D, 0x1E, 0x1F, 0x20 };
        private static readonly int[] TWO_CIRCUIT_MAX = { 0x11, 0x12 };
        private static readonly int[] TWO_CIRCUIT_MIN = { 0x13 };

        /// <summary>Single model's state energies H, M and L (IGZ00022, IGZ00026, IGZ00030)</summary>
        private static readonly int[] STATES = { 0x13, 0x17, 0x1B };

        /// <summary>Source that stands for the sum of the three state energies</summary>
        private const int STATES_TOTAL = -1;

        /// <summary>
        /// Live addresses recorded by areas 1 to 5, in the items order of KMSetup_DFrameExt.XML's frames
        /// 22 to 26 (single model): 5 minutes IGZ00018/19/30/26/22, ING10008/10010; hours IGZ00018/16;
        /// days IGZ00018/16/34/19/17, then IGZ00030-33, 26-29, 22-25; months IGZ00018/16; hours IGZ00003/06.
        /// </summary>
        private static readonly int[][] RECORD_SOURCES = {
            new int[] { 0x0F, 0x10, 0x1B, 0x17, 0x13, STATES_TOTAL, STATES_TOTAL },
            new int[] { 0x0F, STATES_TOTAL },
            new int[] { 0x0F, STATES_TOTAL, 0x1F, 0x10, 0x0E, 0x1B, 0x1C, 0x1D, 0x1E, 0x17, 0x18, 0x19, 0x1A, 0x13, 0x14, 0x15, 0x16 },
            new int[] { 0x0F, STATES_TOTAL },
            new int[] { 0x00, 0x03 } };

        /// <summary>Records areas 1 to 5 hold</summary>
        private static readonly int[] RECORD_ROWS = { 288, 24, 31, 12, 24 };

        /// <summary>Area whose items are values at the end of the hour</summary>
        private const int AREA_HOUR_VALUES = 5;

        private const int ALARM_ROWS = 10;
        private const int ALARM_ITEMS = 3;

        /// <summary>Source that stands for the mean of the three sources before it</summary>
        private const int LOG_AVERAGE = -1;

        /// <summary>
        /// Live addresses a log record holds after its date and time, in the items order of frame 21
        /// (two-circuit model): voltages 1-3 and their mean, currents 1-3 and their mean, active power
        /// and reactive power of circuits 1 and 2, integrated active and reactive energy, power factor,
        /// frequency.
        /// </summary>
        private static readonly int[] LOG_SOURCES = { 0x00, 0x01, 0x02, LOG_AVERAGE, 0x06, 0x07, 0x08, LOG_AVERAGE,
            0x0B, CIRCUIT2 + 0x0B, 0x0C, CIRCUIT2 + 0x0C, 0x0F, 0x11, 0x09, 0x0A };

        /// <summary>Records the log keeps</summary>
        private const int LOG_RECORDS = 32;

        /// <summary>Ticks in a tenth of a second</summary>
        private const long TICKS_PER_STEP = TimeSpan.TicksPerSecond / 10;

        /// <summary>Kinds of instantaneous item (rows of QUANTITIES)</summary>
        private const int VOLTAGE = 0;
        private const int CURRENT = 1;
        private const int POWER = 2;
        private const int KILO_POWER = 3;
        private const int POWER_FACTOR = 4;
        private const int FREQUENCY = 5;
        private const int TEMPERATURE = 6;
        private const int LEAKAGE = 7;
        private const int VOLTAGE_WHOLE = 8;
        private const int CURRENT_WHOLE = 9;

        /// <summary>
        /// Centre and swing of each kind, in the raw units of the item's Format in KMSetup_AddrMap.XML:
        /// voltage 200.0 V +- 10.0 V (0.1 V), current 0.600 A +- 0.200 A (0.001 A, inside the rated
        /// current 1 A that parameter 0001 starts with), power 200 +- 60 (W, var), 2 +- 1 (kW, kvar,
        /// kVA), power factor 0.95 +- 0.04 (0.01), frequency 50.0 Hz +- 0.2 Hz (0.1 Hz), temperature
        /// 25.0 +- 5.0 (0.1 degree), leakage current 20.0 mA +- 15.0 mA (0.1 mA), voltage 200 V +- 10 V and
        /// current 1 A +- 1 A (whole units)
        /// </summary>
        private static readonly int[][] QUANTITIES = {
            new int[] { 2000, 100 },
            new int[] { 600, 200 },
            new int[] { 200, 60 },
            new int[] { 2, 1 },
            new int[] { 95, 4 },
            new int[] { 500, 2 },
            new int[] { 250, 50 },
            new int[] { 200, 150 },
            new int[] { 200, 10 },
            new int[] { 1, 1 } };

        /// <summary>
        /// Instantaneous items of each model, from KMSetup_AddrMap.XML: first live address, number of
        /// addresses, kind, and for a hold 1 (maximum) or -1 (minimum). Single model: IGZ00003-05
        /// voltages, IGZ00006-08 currents, IGZ00009 power factor, IGZ00010 frequency, IGZ00011 W,
        /// IGZ00012 kW, IGZ00013 var, IGZ00014 kvar, IGZ00015 kVA, IGZ00060 temperature; the holds
        /// IGZ00040 maximum kW, IGZ00042 maximum current, IGZ00044 maximum and IGZ00046 minimum voltage. Two-circuit model, each circuit (the second at CIRCUIT2 +
        /// address): IGZ00073-78 line and phase voltages, IGZ00006-08 currents, IGZ00009 power factor,
        /// IGZ00010 frequency, IGZ00011 W, IGZ00013 var, IGZ00060 temperature; then the leakage current
        /// IGZ00079_3 of its third terminal (ZCT).
        /// </summary>
        private static readonly int[][] SINGLE_INSTANT = {
            new int[] { 0x00, 3, VOLTAGE },
            new int[] { 0x03, 3, CURRENT },
            new int[] { 0x06, 1, POWER_FACTOR },
            new int[] { 0x07, 1, FREQUENCY },
            new int[] { 0x08, 1, POWER },
            new int[] { 0x09, 1, KILO_POWER },
            new int[] { 0x0A, 1, POWER },
            new int[] { 0x0B, 2, KILO_POWER },
            new int[] { 0x38, 1, TEMPERATURE },
            new int[] { 0x24, 1, KILO_POWER, 1 },
            new int[] { 0x26, 1, CURRENT_WHOLE, 1 },
            new int[] { 0x28, 1, VOLTAGE_WHOLE, 1 },
            new int[] { 0x2A, 1, VOLTAGE_WHOLE, -1 } };
        private static readonly int[][] TWO_CIRCUIT_INSTANT = {
            new int[] { 0x00, 6, VOLTAGE },
            new int[] { 0x06, 3, CURRENT },
            new int[] { 0x09, 1, POWER_FACTOR },
            new int[] { 0x0A, 1, FREQUENCY },
            new int[] { 0x0B, 2, POWER },
            new int[] { 0x0D, 1, TEMPERATURE },
            new int[] { 0x80, 1, LEAKAGE } };

        /// <summary>Tenths of a second an instantaneous item takes to swing once (ten minutes)</summary>
        private const double WAVE_PERIOD = 6000;

        #endregion

        #region 変数

        private readonly int _nodeNo;
        private string _model;
        private TimeSpan _clockOffset;
        private bool _settingMode;
        private readonly DateTime _liveStart;
        private DateTime _logStart;
        private DateTime _historyCleared;
        private int _logCursor;
        private readonly Dictionary<int, uint> _liveBase = new Dictionary<int, uint>();
        private readonly Dictionary<int, DateTime> _liveSince = new Dictionary<int, DateTime>();
        private readonly Dictionary<long, uint> _params = new Dictionary<long, uint>();

        #endregion

        #region プロパティ

        /// <summary>Model name given by the attribute read</summary>
        public string Model
        {
            get { return _model; }
            set { _model = value; }
        }

        /// <summary>True in setting mode: the live area then answers with an operation error</summary>
        public bool SettingMode
        {
            get { return _settingMode; }
        }

        /// <summary>The unit's clock: runs with the PC clock from wherever a time write set it</summary>
        public DateTime Clock
        {
            get { return DateTime.Now + _clockOffset; }
            set { _clockOffset = value - DateTime.Now; }
        }

        /// <summary>Records the log holds now</summary>
        public int LogRecords
        {
            get { return Math.Min(LOG_RECORDS, (int)((DateTime.Now - _logStart).Ticks / TimeSpan.TicksPerMinute) + 1); }
        }

        #endregion

        #region コンストラクタ

        public DeviceNode(int nodeNo, string model)
        {
            _nodeNo = nodeNo;
            _model = model;
            _clockOffset = TimeSpan.Zero;
            _liveStart = DateTime.Today;
            _logStart = _liveStart;
            _historyCleared = DateTime.MinValue;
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
            int[] item = InstantItem(addr);
            if (item != null)
            {
                long step = (time - _liveStart).Ticks / TICKS_PER_STEP;
                int swing = Swing(addr, item[2], step);
                if (item.Length > 3)
                {
                    // A hold: the highest (lowest) value of its swing since the start or its reset, over one period at most
                    long first = _liveSince.TryGetValue(addr, out since) ? (since - _liveStart).Ticks / TICKS_PER_STEP : 0;
                    for (long past = Math.Max(first, step - (long)WAVE_PERIOD); past < step; past++)
                    {
                        swing = (item[3] > 0) ? Math.Max(swing, Swing(addr, item[2], past)) : Math.Min(swing, Swing(addr, item[2], past));
                    }
                }
                return unchecked((uint)swing);
            }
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

        /// <summary>Value of an instantaneous item of a kind at an address, a step (tenth of a second) after the start day's midnight</summary>
        private int Swing(int addr, int kind, long step)
        {
            double turn = (step + (addr * 1009L + _nodeNo * 97L) % 10000) / WAVE_PERIOD;
            return QUANTITIES[kind][0] + (int)Math.Round(QUANTITIES[kind][1] * Math.Sin(2 * Math.PI * turn));
        }

        /// <summary>Row of the instantaneous item at a live address of this model, null for an integral value</summary>
        private int[] InstantItem(int addr)
        {
            int[][] items = (_model == SINGLE_MODEL) ? SINGLE_INSTANT : (_model == TWO_CIRCUIT_MODEL) ? TWO_CIRCUIT_INSTANT : new int[0][];
            if (_model == TWO_CIRCUIT_MODEL && addr < 2 * CIRCUIT2)
            {
                addr %= CIRCUIT2;
            }
            foreach (int[] item in items)
            {
                if (addr >= item[0] && addr < item[0] + item[1])
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>Items an area holds (area 1 to 6)</summary>
        public static int RecordSize(int area)
        {
            return (area < RECORD_AREAS) ? RECORD_ROWS[area - 1] * RECORD_SOURCES[area - 1].Length : ALARM_ROWS * ALARM_ITEMS;
        }

        /// <summary>Item of a record area (1 to 6) at an address below RecordSize(area)</summary>
        public uint ReadRecord(int area, int addr)
        {
            DateTime clock = Clock;
            if (area < RECORD_AREAS)
            {
                int[] sources = RECORD_SOURCES[area - 1];
                int row = addr / sources.Length;
                DateTime start;
                DateTime end;
                switch (area)
                {
                    case 1:
                        start = clock.Date.AddMinutes(row * 5);
                        end = start.AddMinutes(5);
                        break;
                    case 3:
                        start = clock.Date.AddDays(-row);
                        end = start.AddDays(1);
                        break;
                    case 4:
                        start = new DateTime(clock.Year, clock.Month, 1).AddMonths(-row);
                        end = start.AddMonths(1);
                        break;
                    default:
                        start = clock.Date.AddHours(row);
                        end = start.AddHours(1);
                        break;
                }
                DateTime from = start - _clockOffset;
                DateTime to = end - _clockOffset;
                int source = sources[addr % sources.Length];
                if (area == AREA_HOUR_VALUES)
                {
                    return (to > DateTime.Now || to <= _historyCleared) ? 0 : LiveAt(source, to);
                }
                if (from < _historyCleared)
                {
                    from = _historyCleared;
                }
                if (to > DateTime.Now)
                {
                    to = DateTime.Now;
                }
                return (from < to) ? Increase(source, from, to) : 0;
            }
            DateTime time = clock.Date.AddHours(clock.Hour - addr / ALARM_ITEMS);
            int item = addr % ALARM_ITEMS;
            DateTime real = time - _clockOffset;
            if (real > DateTime.Now || real <= _historyCleared)
            {
                return 0;
            }
            switch (item)
            {
                case 0:
                    return DateValue(time);
                case 1:
                    return TimeValue(time);
                default:
                    return LiveAt(0, real);
            }
        }

        /// <summary>Increase of a live address (or of the three state energies together) at its rate from one time to another</summary>
        private static uint Increase(int source, DateTime from, DateTime to)
        {
            if (source == STATES_TOTAL)
            {
                return Increase(STATES[0], from, to) + Increase(STATES[1], from, to) + Increase(STATES[2], from, to);
            }
            return (uint)((source % 5 + 1) * ((to - from).Ticks / TICKS_PER_STEP));
        }

        /// <summary>Parameter of a kind (1000 and up) at an address</summary>
        public uint ReadParam(int kind, int addr)
        {
            uint value;
            if (_params.TryGetValue(((long)kind << 16) | (uint)addr, out value))
            {
                return value;
            }
            if (_model == TWO_CIRCUIT_MODEL && kind == PARAM_KIND_FIRST && addr < 2)
            {
                return PHASE_WIRE_DEFAULT;
            }
            return (uint)(addr % 2);
        }

        /// <summary>False for a value the parameter can't take (the single model's decimal point above 3)</summary>
        public bool ParamAllowed(int kind, int addr, uint value)
        {
            return !(_model == SINGLE_MODEL && kind == PARAM_KIND_FIRST && addr == DECIMAL_POINT_ADDR && value > DECIMAL_POINT_MAX);
        }

        public void WriteParam(int kind, int addr, uint value)
        {
            _params[((long)kind << 16) | (uint)addr] = value;
        }

        /// <summary>Clock date 00yyMMdd (word 0) or time 0000HHmm (word 1)</summary>
        public uint ReadClock(int word)
        {
            return (word == 0) ? DateValue(Clock) : TimeValue(Clock);
        }

        /// <summary>Sets the clock from a date 00yyMMdd and a time 0000HHmm; false when they are no time</summary>
        public bool SetClock(uint date, uint time)
        {
            try
            {
                Clock = new DateTime(2000 + (int)((date >> 16) & 0xFF), (int)((date >> 8) & 0xFF), (int)(date & 0xFF),
                    (int)((time >> 8) & 0xFF), (int)(time & 0xFF), 0);
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Operation command: 01 setting mode, 02 measuring mode, 10 measured-value reset of the
        /// kind in the related information (00 integral, 01 arbitrary integral, 02 history,
        /// 03 log, 04 max, 05 min). False for any other command.
        /// </summary>
        public bool Operate(int instruction, int related)
        {
            switch (instruction)
            {
                case INSTRUCTION_SETTING:
                    _settingMode = true;
                    return true;
                case INSTRUCTION_MEASURING:
                    _settingMode = false;
                    return true;
                case INSTRUCTION_RESET:
                    return Reset(related);
            }
            return false;
        }

        /// <summary>Clears the values of a reset kind: counters and holds restart from 0</summary>
        private bool Reset(int kind)
        {
            int[] addresses;
            switch (kind)
            {
                case RESET_HISTORY:
                    _historyCleared = DateTime.Now;
                    return true;
                case RESET_LOG:
                    _logStart = DateTime.Now;
                    _logCursor = 0;
                    return true;
                case RESET_INTEGRAL:
                    addresses = (_model == SINGLE_MODEL) ? SINGLE_INTEGRAL : TWO_CIRCUIT_INTEGRAL;
                    break;
                case RESET_ARBITRARY:
                    addresses = (_model == SINGLE_MODEL) ? SINGLE_ARBITRARY : new int[0];
                    break;
                case RESET_MAX:
                    addresses = (_model == SINGLE_MODEL) ? SINGLE_MAX : TWO_CIRCUIT_MAX;
                    break;
                case RESET_MIN:
                    addresses = (_model == SINGLE_MODEL) ? SINGLE_MIN : TWO_CIRCUIT_MIN;
                    break;
                default:
                    return false;
            }
            int circuits = (_model == SINGLE_MODEL) ? 1 : (_model == TWO_CIRCUIT_MODEL) ? 2 : 0;
            DateTime now = DateTime.Now;
            for (int circuit = 0; circuit < circuits; circuit++)
            {
                foreach (int addr in addresses)
                {
                    _liveBase[circuit * CIRCUIT2 + addr] = 0;
                    _liveSince[circuit * CIRCUIT2 + addr] = now;
                }
            }
            return true;
        }

        /// <summary>
        /// Next log record, oldest first; null once all were read, and the next call starts
        /// again from the oldest.
        /// </summary>
        public uint[] NextLogRecord()
        {
            int total = (int)((DateTime.Now - _logStart).Ticks / TimeSpan.TicksPerMinute) + 1;
            int first = Math.Max(0, total - LOG_RECORDS);
            if (_logCursor >= total - first)
            {
                _logCursor = 0;
                return null;
            }
            DateTime time = _logStart.AddMinutes(first + _logCursor);
            _logCursor++;
            DateTime clock = time + _clockOffset;
            uint[] record = new uint[2 + LOG_SOURCES.Length];
            record[0] = Digits(clock, "yyMMdd");
            record[1] = Digits(clock, "HHmm");
            for (int i = 2; i < record.Length; i++)
            {
                record[i] = (LOG_SOURCES[i - 2] == LOG_AVERAGE)
                    ? (uint)(((ulong)record[i - 1] + record[i - 2] + record[i - 3]) / 3)
                    : LiveAt(LOG_SOURCES[i - 2], time);
            }
            return record;
        }

        private static uint DateValue(DateTime time)
        {
            return (uint)(((time.Year % 100) << 16) | (time.Month << 8) | time.Day);
        }

        private static uint TimeValue(DateTime time)
        {
            return (uint)((time.Hour << 8) | time.Minute);
        }

        /// <summary>A date or time in decimal digits, each digit one hex digit of the value</summary>
        private static uint Digits(DateTime time, string format)
        {
            return Convert.ToUInt32(time.ToString(format, System.Globalization.CultureInfo.InvariantCulture), 16);
        }

        #endregion
    }
}
