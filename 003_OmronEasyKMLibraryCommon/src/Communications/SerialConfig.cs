/*
 * Serial-port setting helpers for a WinForms settings screen. The nested enums list the choices.
 * The Get...List methods turn each enum into a BindingSource of ComboData items, whose Value is
 * the enum's ordinal and whose Display is its name. The Get...Value methods turn a selected choice
 * or a stored number into the bps value, bit count or System.IO.Ports enum that a SerialPort uses.
 * GetPortNameList builds the port-name choices from the ports present on the machine, in numeric
 * order and led by an empty entry. The class keeps no state, its constructor is private and every
 * method is static.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;

using Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM.Library.Common.Communications
{
    /// <summary>
    /// シリアル通信設定クラス
    /// </summary>
    public class SerialConfig
    {
        #region 定数
        /// <summary>
        /// ボーレート 1200bps
        /// </summary>
        private const int BAUDRATE_1200 = 1200;

        /// <summary>
        /// ボーレート 2400bps
        /// </summary>
        private const int BAUDRATE_2400 = 2400;

        /// <summary>
        /// ボーレート 4800bps
        /// </summary>
        private const int BAUDRATE_4800 = 4800;

        /// <summary>
        /// ボーレート 9600bps
        /// </summary>
        private const int BAUDRATE_9600 = 9600;

        /// <summary>
        /// ボーレート 19200bps
        /// </summary>
        private const int BAUDRATE_19200 = 19200;

        /// <summary>
        /// ボーレート 38400bps
        /// </summary>
        private const int BAUDRATE_38400 = 38400;

        /// <summary>
        /// データビット 7
        /// </summary>
        private const int DATABITS_7 = 7;

        /// <summary>
        /// データビット 8
        /// </summary>
        private const int DATABITS_8 = 8;
        #endregion

        #region プロパティ

        #region 列挙型
        /// <summary>
        /// ボーレート
        /// </summary>
        public enum BaudRate
        {
            /// <summary>
            /// Ordinals run from 0 (Br1200) to 5 (Br38400). GetBaudRateList uses them as combo
            /// Values and GetBaudRateValue maps them back, e.g. 3 → Br9600 → 9600 bps.
            /// </summary>
            Br1200,
            Br2400,
            Br4800,
            Br9600,
            Br19200,
            Br38400,
        }

        /// <summary>
        /// データーのビット数
        /// </summary>
        public enum DataBits
        {
            /// <summary>
            /// Db7 is 0 and Db8 is 1 as combo Values; GetDataBitsValue turns them into 7 and 8 data
            /// bits.
            /// </summary>
            Db7,
            Db8
        }

        /// <summary>
        /// パリティービット
        /// </summary>
        public enum Parity
        {
            /// <summary>
            /// As combo Values built by GetParityList, None is 0, Odd is 1 and Even is 2.
            /// </summary>
            None,
            Odd,
            Even
        }

        /// <summary>
        /// ストップビット
        /// </summary>
        public enum StopBits
        {
            /// <summary>
            /// As combo Values built by GetStopBitsList, One is 0 and Two is 1.
            /// </summary>
            One,
            Two
        }

        /// <summary>
        /// ハンドシェイク
        /// </summary>
        public enum Handshake
        {
            /// <summary>
            /// None is the only member, so GetHandshakeList yields a single item and
            /// GetHandshakeValue returns Handshake.None for it.
            /// </summary>
            None,
        }

        /// <summary>
        /// プロトコルの操作モード
        /// </summary>
        public enum OperationType
        {
            Server,
            Client
        }
        #endregion
        #region 構造体
        /// <summary>
        /// PortSettings構造体
        /// </summary>
        public struct PortSettings
        {
            /// <summary>
            /// BaudRate, DataBits, Parity and StopBits are plain ints, so they hold whatever number
            /// the caller stores; GetParityValue and GetStopBitsValue take such ints directly, not
            /// these enums.
            /// </summary>
            public string PortName;
            public int BaudRate;
            public int DataBits;
            public int Parity;
            public int StopBits;
            public Handshake Handshake;
        }

        /// <summary>
        /// PortSettingsEx構造体
        /// </summary>
        public struct PortSettingsEx
        {
            public System.Text.Encoding Encoding;
            public int ReadBufferSize;
            public int ReadTimeout;
            public int ReceivedBytesThreshold;
            public int WriteBufferSize;
            public int WriteTimeout;
        }

        /// <summary>
        /// PortStatus構造体
        /// </summary>
        public struct PortStatus
        {
            public bool RtsEnable;
            public bool CtsHolding;
            public bool DsrHolding;
            public bool DtrEnable;
            public bool CDHolding;
        }
        #endregion
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private SerialConfig()
        {
        }

        /// <summary>
        /// ポート名をコンボボックス表示用に変換する
        /// </summary>
        /// <returns>変換後文字列配列</returns>
        public static string[] GetPortNameList()
        {
            // Names are sorted by their number so COM10 comes after COM9, not after COM1.
            // Only "COM" plus digits is a port name here (Mono on Linux also lists /dev/tty* names).
            string[] ns = Array.FindAll(System.IO.Ports.SerialPort.GetPortNames(), n => n.StartsWith("COM"));

            // Replace strips every "COM" from the name, leaving the digits that int.Parse turns
            // into the sort key, e.g. "COM10" → "10" → 10.
            int[] ni = new int[ns.Length];
            for (int index = 0; index < ns.Length; index++)
            {
                ns[index] = ns[index].Replace("COM", "");
                ni[index] = int.Parse(ns[index]);
            }

            // Sorting the numbers puts COM3 before COM10, where an ordinal string sort would put
            // "COM10" first.
            Array.Sort<int>(ni);
            // The new array is one longer than the port count: slot 0 is an empty entry and the
            // sorted names follow from slot 1. For ports COM10 and COM3 the result is {"", "COM3",
            // "COM10"}; with no COM ports it is just {""}.
            ns = new string[ni.Length + 1];
            ns[0] = "";
            for (int index = 0; index < ni.Length; index++)
            {
                // Names are rebuilt from the parsed numbers, so a leading zero in a port number is
                // dropped ("COM03" → 3 → "COM3").
                ns[index + 1] = "COM" + ni[index];
            }

            return ns;
        }

        /// <summary>
        /// ビットレートをコンボボックス表示用に変換する
        /// </summary>
        /// <returns>変換後リスト</returns>
        public static BindingSource GetBaudRateList()
        {
            // Setting DataSource to the ComboData type makes the BindingSource's list typed to
            // ComboData before any item is added, so a combo box can bind its display and value
            // members to the Display and Value properties.
            BindingSource bs = new BindingSource();
            bs.DataSource = typeof(ComboData);
            foreach (String s in Enum.GetNames(typeof(BaudRate)))
            {
                // Enum.GetNames returns the names in order of their values, so the items start at
                // Br1200. Each name is parsed back to get the ordinal stored as Value.
                BaudRate br = (BaudRate)Enum.Parse(typeof(BaudRate), s);
                ComboData cb = new ComboData((int)br, s);
                bs.Add(cb);
            }
            return bs;
        }

        /// <summary>
        /// データービットをコンボボックス表示用に変換する
        /// </summary>
        /// <returns>変換後リスト</returns>
        public static BindingSource GetDataBitsList()
        {
            BindingSource bs = new BindingSource();
            bs.DataSource = typeof(ComboData);
            foreach (String s in Enum.GetNames(typeof(DataBits)))
            {
                // Same pattern as GetBaudRateList: Db7 gives Value 0 and Db8 gives Value 1.
                DataBits db = (DataBits)Enum.Parse(typeof(DataBits), s);
                ComboData cb = new ComboData((int)db, s);
                bs.Add(cb);
            }
            return bs;
        }

        /// <summary>
        /// パリティービットをコンボボックス表示用に変換する
        /// </summary>
        /// <returns>変換後リスト</returns>
        public static BindingSource GetParityList()
        {
            BindingSource bs = new BindingSource();
            bs.DataSource = typeof(ComboData);
            foreach (String s in Enum.GetNames(typeof(Parity)))
            {
                // Items come out as None 0, Odd 1 and Even 2.
                Parity psb = (Parity)Enum.Parse(typeof(Parity), s);
                ComboData cb = new ComboData((int)psb, s);
                bs.Add(cb);
            }
            return bs;
        }

        /// <summary>
        /// ストップビットをコンボボックス表示用に変換する
        /// </summary>
        /// <returns>変換後リスト</returns>
        public static BindingSource GetStopBitsList()
        {
            BindingSource bs = new BindingSource();
            bs.DataSource = typeof(ComboData);
            foreach (String s in Enum.GetNames(typeof(StopBits)))
            {
                // Items come out as One 0 and Two 1.
                StopBits sp = (StopBits)Enum.Parse(typeof(StopBits), s);
                ComboData cb = new ComboData((int)sp, s);
                bs.Add(cb);
            }
            return bs;
        }

        /// <summary>
        /// ハンドシェイクをコンボボックス表示用に変換する
        /// </summary>
        /// <returns>変換後リスト</returns>
        public static BindingSource GetHandshakeList()
        {
            BindingSource bs = new BindingSource();
            bs.DataSource = typeof(ComboData);
            foreach (String s in Enum.GetNames(typeof(Handshake)))
            {
                // Yields a single None item with Value 0.
                Handshake hs = (Handshake)Enum.Parse(typeof(Handshake), s);
                ComboData cb = new ComboData((int)hs, s);
                bs.Add(cb);
            }
            return bs;
        }

        /// <summary>
        /// コンボボックスの選択値からビットレートに変換する
        /// </summary>
        /// <param name="value">コンボボックスの選択値</param>
        /// <returns>ビットレート</returns>
        public static int GetBaudRateValue(BaudRate value)
        {
            int baudrate = 0;

            // A value outside the six members, such as (BaudRate)9 cast from an int, falls to
            // default and gives 9600 bps.
            switch (value)
            {
                case BaudRate.Br1200:
                    baudrate = BAUDRATE_1200;
                    break;
                case BaudRate.Br2400:
                    baudrate = BAUDRATE_2400;
                    break;
                case BaudRate.Br4800:
                    baudrate = BAUDRATE_4800;
                    break;
                case BaudRate.Br9600:
                    baudrate = BAUDRATE_9600;
                    break;
                case BaudRate.Br19200:
                    baudrate = BAUDRATE_19200;
                    break;
                case BaudRate.Br38400:
                    baudrate = BAUDRATE_38400;
                    break;
                default:
                    baudrate = BAUDRATE_9600;
                    break;
            }

            return baudrate;
        }

        /// <summary>
        /// コンボボックスの選択値からデータビットに変換する
        /// </summary>
        /// <param name="value">コンボボックスの選択値</param>
        /// <returns>データビット</returns>
        public static int GetDataBitsValue(DataBits value)
        {
            int databit = 0;

            // An undefined value falls back to 7 data bits.
            switch (value)
            {
                case DataBits.Db7:
                    databit = DATABITS_7;
                    break;
                case DataBits.Db8:
                    databit = DATABITS_8;
                    break;
                default:
                    databit = DATABITS_7;
                    break;
            }

            return databit;
        }

        /// <summary>
        /// 設定値からパリティービットに変換する
        /// </summary>
        /// <param name="value">設定値（0:なし、1:偶数、2:奇数）</param>
        /// <returns>パリティービット</returns>
        public static System.IO.Ports.Parity GetParityValue(int value)
        {
            // Stored numbers map 0 → None, 1 → Even and 2 → Odd. Any other number, such as 5 or
            // -1, gives Even, which is also the starting value.
            System.IO.Ports.Parity parity = System.IO.Ports.Parity.Even;

            switch (value)
            {
                case 0:
                    parity = System.IO.Ports.Parity.None;
                    break;
                case 2:
                    parity = System.IO.Ports.Parity.Odd;
                    break;
                case 1:
                    parity = System.IO.Ports.Parity.Even;
                    break;
                default:
                    parity = System.IO.Ports.Parity.Even;
                    break;
            }

            return parity;
        }

        /// <summary>
        /// 設定値からストップビットに変換する
        /// </summary>
        /// <param name="value">ストップビット数</param>
        /// <returns>ストップビット</returns>
        public static System.IO.Ports.StopBits GetStopBitsValue(int value)
        {
            System.IO.Ports.StopBits stopbits = System.IO.Ports.StopBits.Two;

            // The argument is the stop-bit count itself: 1 gives One, and 2 or any other number,
            // including 0, gives Two.
            switch (value)
            {
                case 1:
                    stopbits = System.IO.Ports.StopBits.One;
                    break;
                case 2:
                    stopbits = System.IO.Ports.StopBits.Two;
                    break;
                default:
                    stopbits = System.IO.Ports.StopBits.Two;
                    break;
            }

            return stopbits;
        }

        /// <summary>
        /// コンボボックスの選択値からハンドシェイクに変換する
        /// </summary>
        /// <param name="value">コンボボックスの選択値</param>
        /// <returns>ハンドシェイク</returns>
        public static System.IO.Ports.Handshake GetHandshakeValue(Handshake value)
        {
            System.IO.Ports.Handshake handshake = System.IO.Ports.Handshake.None;

            // Both branches give the same result, so every input, defined or not, returns
            // Handshake.None.
            switch (value)
            {
                case Handshake.None:
                    handshake = System.IO.Ports.Handshake.None;
                    break;
                default:
                    handshake = System.IO.Ports.Handshake.None;
                    break;
            }

            return handshake;
        }

        /// <summary>
        /// 定義ファイルに記載されているポートが存在するかのチェック
        /// </summary>
        /// <returns>チェック結果</returns>
        public static bool CheckPortExists()
        {
            string[] confPorts = System.IO.Ports.SerialPort.GetPortNames();

            return true;
        }

        /// <summary>
        /// ポート名のチェック
        /// </summary>
        /// <param name="value">チェック対象値</param>
        /// <returns>チェック結果(true:異常, false:正常)</returns>
        public static bool IsPortName(string value)
        {
            bool flg = false;

            return flg;
        }

        /// <summary>
        /// ビットレートのチェック
        /// </summary>
        /// <param name="value">チェック対象値</param>
        /// <returns>チェック結果(true:異常, false:正常)</returns>
        public static bool IsBaudRate(int value)
        {
            bool flg = false;

            return flg;
        }

        /// <summary>
        /// データビット数のチェック
        /// </summary>
        /// <param name="value">チェック対象値</param>
        /// <returns>チェック結果(true:異常, false:正常)</returns>
        public static bool IsDataBits(int value)
        {
            bool flg = false;

            return flg;
        }

        /// <summary>
        /// パリティーのチェック
        /// </summary>
        /// <param name="value">チェック対象値</param>
        /// <returns>チェック結果(true:異常, false:正常)</returns>
        public static bool IsParity(int value)
        {
            bool flg = false;

            return flg;
        }

        /// <summary>
        /// ストップビットのチェック
        /// </summary>
        /// <param name="value">チェック対象値</param>
        /// <returns>チェック結果(true:異常, false:正常)</returns>
        public static bool IsStopBits(float value)
        {
            bool flg = false;

            return flg;
        }

        /// <summary>
        /// フローコントロールのチェック
        /// </summary>
        /// <param name="value">チェック対象値</param>
        /// <returns>チェック結果(true:異常, false:正常)</returns>
        public static bool IsHandshake(int value)
        {
            bool flg = false;

            return flg;
        }
    }

    /// <summary>
    /// コンボボックス用ハンドリングクラス
    /// </summary>
    public class ComboData
    {
        /// <summary>
        /// 変数
        /// </summary>
        private int _mintValue;
        /// <summary>
        /// Holds the label shown in the list; _mintValue holds the number handed back when the item
        /// is chosen.
        /// </summary>
        private string _mstrDisplay;

        /// <summary>
        /// プロパティ
        /// </summary>
        public int Value
        {
            // These are properties and not public fields because WinForms data binding reads
            // properties; the SerialConfig list methods fill Value with an enum ordinal and
            // Display with its name.
            get { return _mintValue; }
            set { _mintValue = value; }
        }

        /// <summary>
        /// プロパティ
        /// </summary>
        public string Display
        {
            get { return _mstrDisplay; }
            set { _mstrDisplay = value; }
        }

        /// <summary>
        /// コンストラクト
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="display">表示文字列</param>
        public ComboData(int value, string display)
        {
            // Setting both values through the properties leaves the item ready to be added to a
            // BindingSource.
            this.Value = value;
            this.Display = display;
        }
    }
}
