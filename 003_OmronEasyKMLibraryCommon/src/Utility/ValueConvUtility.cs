/*
 * Converts values between the text shown in the UI and the hexadecimal strings exchanged with the
 * device, and between hex strings and Modbus byte arrays. GetUIValue decodes a device hex string
 * into display text according to a format string: plain integer, date, time, month-day-time, up to
 * four ASCII characters, or a fixed-point number. GetKMValue does the reverse, encoding display
 * text into hex with the same format strings, and can also check the value against a min/max
 * range. GetModbusAppValue and GetModbusNetValue convert in both directions between a hex string
 * and a byte array with the most significant byte first. The class is static and keeps no state,
 * so calls can be made in any order.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Omron.EasyKM.Library.Common.Utility
{
    /// <summary>
    /// UI表示値⇔書込み・読込み値への変換用ユーティリティ
    /// </summary>
    public static class ValueConvUtility
    {
        #region ■定数定義

        /// <summary>日付整形フォーマット</summary>
        private const string CONV_FORMAT = @"^[0-2][0-3]:[0-5][0-9]$";

        /// <summary>日付整形フォーマット(日付用)</summary>
        private const string CONV_FORMAT_DATE = "YY/MM/DD";

        /// <summary>日付整形フォーマット(時刻用)</summary>
        private const string CONV_FORMAT_TIME = "HH:MM";

        /// <summary>日付整形フォーマット(時刻用)[24:00]</summary>
        private const string CONV_FORMAT_TIME_2400 = "24:00";

        /// <summary>日付整形フォーマット(日時用)</summary>
        private const string CONV_FORMAT_DATETIME = "MM/DD HH:MM";

        /// <summary>文字列用フォーマット（バイト数指定可）</summary>
        private const string CONV_FORMAT_STR = "X";

        /// <summary>文字列で使用可能な文字[0-9-/ A-Z]</summary>
        private const string CONV_FORMAT_STR_REGEXP = "[-/ 0-9A-Z]";

        #endregion

        #region ■メソッド(public)

        /// <summary>
        /// 読込みデータからUI表示フォーマットに整形する
        /// </summary>
        /// <param name="value">読込みデータ</param>
        /// <param name="format">フォーマット</param>
        /// <returns>UI表示値</returns>
        public static string GetUIValue(string value, string format)
        {
            // Despite its name, okFlag marks failure: any field that fails to parse or validate
            // sets it, and the method then returns null instead of a partial result.
            bool okFlag = false;
            string fmt = null;
            string returnValue = null;

            // Every field of value is parsed as hexadecimal with the invariant culture; an
            // eight-digit field such as "FFFFFFFF" parses into int as -1, so full-width values are
            // read as signed 32-bit two's complement.
            System.Globalization.CultureInfo info = System.Globalization.CultureInfo.InvariantCulture;
            System.Globalization.NumberStyles styles = System.Globalization.NumberStyles.HexNumber;

            // A null or empty value returns null before format is examined.
            if (String.IsNullOrEmpty(value))
            {
                return null;
            }

            //フォーマットが空の場合は小数点計算無しとして値をそのまま返す
            if (String.IsNullOrEmpty(format))
            {
                // With no format the whole string is one hex integer shown in decimal, e.g.
                // "0000000A" gives "10".
                int resultInt = 0;
                if (!int.TryParse(value, styles, info, out resultInt))
                {
                    okFlag = true;
                    resultInt = 0;
                }

                returnValue = resultInt.ToString();
            }
            else
            {
                if (format == CONV_FORMAT_DATE)
                {
                    string tempYear = null;
                    string tempMonth = null;
                    string tempDay = null;
                    int resultYear = 0;
                    int resultMonth = 0;
                    int resultDay = 0;
                    // The layout is ??YYMMDD in hex, and the first two characters are ignored;
                    // value must be at least 8 characters long or Substring throws
                    // ArgumentOutOfRangeException, which is not caught here. Example: "00180C1F"
                    // gives year 0x18=24, month 12, day 31, so "2024/12/31".
                    tempYear = value.Substring(2, 2);
                    tempMonth = value.Substring(4, 2);
                    tempDay = value.Substring(6, 2);
                    if (!int.TryParse(tempYear, styles, info, out resultYear))
                    {
                        okFlag = true;
                        resultYear = 0;
                    }

                    // Two hex digits give at most 255, so this branch always applies and the year
                    // becomes 2000 to 2255.
                    if (resultYear < 1000)
                        resultYear = 2000 + resultYear;

                    if (!int.TryParse(tempMonth, styles, info, out resultMonth))
                    {
                        okFlag = true;
                        resultMonth = 0;
                    }
                    if (!int.TryParse(tempDay, styles, info, out resultDay))
                    {
                        okFlag = true;
                        resultDay = 0;
                    }
                    returnValue = resultYear.ToString("0000") + @"/" + resultMonth.ToString("00") + @"/" + resultDay.ToString("00");
                }
                else if (format == CONV_FORMAT_TIME)
                {
                    string tempHour = null;
                    string tempMinute = null;
                    int resultHour = 0;
                    int resultMinute = 0;
                    // Hour and minute sit in characters 4–7, matching the "0000HHMM" that
                    // GetKMValue writes; e.g. "0000173B" gives "23:59". Hour and minute are not
                    // range-checked here.
                    tempHour = value.Substring(4, 2);
                    tempMinute = value.Substring(6, 2);
                    if (!int.TryParse(tempHour, styles, info, out resultHour))
                    {
                        okFlag = true;
                        resultHour = 0;
                    }
                    if (!int.TryParse(tempMinute, styles, info, out resultMinute))
                    {
                        okFlag = true;
                        resultMinute = 0;
                    }
                    returnValue = resultHour.ToString("00") + @":" + resultMinute.ToString("00");
                }
                else if (format == CONV_FORMAT_DATETIME)
                {
                    //文字列から目的の情報を抜き出し
                    string tempMonth = null;
                    string tempDay = null;
                    string tempHour = null;
                    string tempMinute = null;
                    int resultMonth = 0;
                    int resultDay = 0;
                    int resultHour = 0;
                    int resultMinute = 0;
                    // The layout is MMDDHHMM, two hex digits each; e.g. "0C1F0A05" gives "12/31
                    // 10:05".
                    tempMonth = value.Substring(0, 2);
                    tempDay = value.Substring(2, 2);
                    tempHour = value.Substring(4, 2);
                    tempMinute = value.Substring(6, 2);
                    if (!int.TryParse(tempMonth, styles, info, out resultMonth))
                    {
                        okFlag = true;
                        resultMonth = 0;
                    }
                    if (!int.TryParse(tempDay, styles, info, out resultDay))
                    {
                        okFlag = true;
                        resultDay = 0;
                    }
                    if (!int.TryParse(tempHour, styles, info, out resultHour))
                    {
                        okFlag = true;
                        resultHour = 0;
                    }
                    if (!int.TryParse(tempMinute, styles, info, out resultMinute))
                    {
                        okFlag = true;
                        resultMinute = 0;
                    }

                    //月が1～12以外の場合は無効値とする
                    if ((resultMonth < 1) || (resultMonth > 12))
                    {
                        // A month outside 1–12 yields null; the day is checked only when the month
                        // passes, because of the else-if, and hour and minute are never
                        // range-checked.
                        okFlag = true;
                    }
                    //日が1～31以外の場合は無効値とする
                    else if ((resultDay < 1) || (resultDay > 31))
                    {
                        okFlag = true;
                    }
                    if (!okFlag)
                    {
                        returnValue = resultMonth.ToString("00") + @"/" + resultDay.ToString("00") +
                            " " + resultHour.ToString("00") + @":" + resultMinute.ToString("00");
                    }
                }
                else if (format.Substring(0, 1) == CONV_FORMAT_STR.Substring(0, 1))
                {
                    // The length of format sets how many bytes are read, capped at four by i < 8;
                    // e.g. "XX" reads two bytes and "XXXX" reads four. Value must hold two hex
                    // characters for each byte read, so "41422D31" with "XXXX" gives "AB-1".
                    byte numbyte = 0;
                    for (int i = 0; i < 8; i += 2)
                    {
                        // バイト数外なら終了
                        if (i >= (format.Length * 2))
                        {
                            break;
                        }
                        // A non-hex pair stops the loop and makes the whole result null, even if
                        // characters were already appended.
                        if (!byte.TryParse(value.Substring(i, 2), styles, info, out numbyte))
                        {
                            okFlag = true;
                            break;
                        }
                        else
                        {
                            // 使用可能文字以外は半角スペースに置き換えてから表示用文字列に追加
                            char c = (char)numbyte;
                            // Each byte is taken as a character code; anything outside digits,
                            // capital letters, '-', '/' and space shows as a space, e.g. 0x61
                            // ('a') becomes " ".
                            if (Regex.IsMatch(c.ToString(), CONV_FORMAT_STR_REGEXP))
                            {
                                returnValue += ((char)numbyte).ToString();
                            }
                            else
                            {
                                returnValue += " ";
                            }
                        }
                    }
                }
                else
                {
                    // Fixed-point display: value is a hex integer, and the count of digits after
                    // the dot in format says how far to shift the decimal point.
                    int resultInt = 0;
                    double resultDouble = 0;
                    int resultKeta = 0;
                    int PointPosition = 0;
                    if (!int.TryParse(value, styles, info, out resultInt))
                    {
                        okFlag = true;
                        resultInt = 0;
                    }
                    resultDouble = resultInt;
                    PointPosition = format.IndexOf(".");
                    if (PointPosition >= 0)
                    {
                        // For "0.00" the dot is at index 1 and the length is 4, so keta = 3 - 1 =
                        // 2; a format with no dot, such as "0", gives 0.
                        resultKeta = (format.Length - 1) - PointPosition;
                    }
                    else
                    {
                        resultKeta = 0;
                    }

                    //小数点桁数部分のフォーマット作成
                    if (resultKeta > 0)
                    {
                        fmt = "0" + "." + (new string('0', resultKeta));
                    }
                    else
                    {
                        fmt = "0";
                    }
                    //指定された小数点桁数により計算
                    resultDouble = resultDouble / Math.Pow(10, resultKeta);
                    // Example: "000004D2" with "0.00" is 1234, divided by 100 gives 12.34, shown
                    // as "12.34"; "FFFFFFF1" with "0.0" is -15, which gives "-1.5".
                    returnValue = resultDouble.ToString(fmt);
                }
            }

            if (okFlag)
            {
                return null;
            }

            return returnValue;
        }

        /// <summary>
        /// UI表示値から書込み用フォーマットに整形する
        /// </summary>
        /// <param name="value">書込み値</param>
        /// <param name="format">フォーマット</param>
        /// <returns>データベース用値</returns>
        public static string GetKMValue(string value, string format)
        {
            // Bounds of 0 and 0 switch off every range check in the full overload, and outOfRange
            // is discarded, so callers see null both for bad input and for values that do not fit
            // in Int32.
            bool isError = false;
            return GetKMValue(value, format, 0, 0, out isError);
        }

        /// <summary>
        /// UI表示値から書込み用フォーマットに整形する
        /// </summary>
        /// <param name="value">書込み値</param>
        /// <param name="format">フォーマット</param>
        /// <param name="maxValue">最大値</param>
        /// <param name="minValue">最小値</param>
        /// <param name="outOfRange">値域外ならtrue</param>
        /// <returns>データベース用値</returns>
        public static string GetKMValue(string value, string format, decimal maxValue, decimal minValue, out bool outOfRange)
        {
            // outOfRange lets callers tell a range failure apart from a format failure, though
            // both return null; as in GetUIValue, okFlag set means failure, and some branches
            // return null directly without reaching the end.
            outOfRange = false;
            bool okFlag = false;
            string returnValue = null;

            if (String.IsNullOrEmpty(value))
            {
                return null;
            }

            //フォーマットが空の場合は整形処理を行わない
            if (String.IsNullOrEmpty(format))
            {
                int inputInt = 0;
                // Here the input is decimal, not hex, and the result is eight hex digits in two's
                // complement: "10" gives "0000000A" and "-1" gives "FFFFFFFF", the reverse of
                // GetUIValue's empty-format branch.
                if (!int.TryParse(value, out inputInt))
                {
                    okFlag = true;
                    inputInt = 0;
                    returnValue = string.Empty;
                }
                else
                {
                    returnValue = inputInt.ToString("X8");
                }
            }
            else
            {
                if (format == CONV_FORMAT_TIME)
                {   //格納用時刻"00HHMM"
                    decimal timeComData = 0;
                    DateTime dtTime;
                    Int32 inputHour = 0;
                    Int32 inputMinute = 0;

                    // "24:00" is matched literally because DateTime cannot parse hour 24; it is
                    // written as "00001800" (24 = 0x18) and compared as 2400.
                    if (value.Equals(CONV_FORMAT_TIME_2400))
                    {
                        inputHour = 24;
                        inputMinute = 0;
                        returnValue = "0000" + inputHour.ToString("X2") + inputMinute.ToString("X2");
                        timeComData = 2400;
                    }
                    else
                    {
                        // DateTime.TryParse accepts any time text the current culture allows; only
                        // hour and minute are kept, so "23:59" becomes "0000173B".
                        if (!DateTime.TryParse(value, out dtTime))
                        {
                            okFlag = true;
                            returnValue = String.Empty;
                            return null;
                        }

                        // For the range check, hour and minute are also joined as decimal HHMM,
                        // e.g. 23:59 becomes 2359, so min and max must be given in the same HHMM
                        // form, such as 800 to 1730.
                        inputHour = dtTime.Hour;
                        inputMinute = dtTime.Minute;
                        returnValue = "0000" + inputHour.ToString("X2") + inputMinute.ToString("X2");

                        //格納用時刻と、高速転送時刻(値域)の比較用DecimalValueを生成(HHMM)
                        if (!Decimal.TryParse(String.Format("{0:D2}{1:D2}", inputHour, inputMinute), out timeComData))
                        {
                            okFlag = true;
                            returnValue = String.Empty;
                            return null;
                        }
                    }

                    //値域が設定されている場合は値域チェック(時刻)
                    if (((minValue != 0) || (maxValue != 0)) && ((timeComData < minValue) || (timeComData > maxValue)))
                    {
                        // 値域外
                        okFlag = true;
                        // The range check runs when either bound is non-zero; with min 0 and max
                        // 1200, "12:01" (1201) is rejected.
                        outOfRange = true;
                        returnValue = String.Empty;
                    }
                }
                else if (format == CONV_FORMAT_DATETIME)
                {
                    //格納用日時"MMDDHHMM"
                    decimal dateTimeComData = 0;
                    DateTime dtTime;
                    Int32 inputMonth = 0;
                    Int32 inputDay = 0;
                    Int32 inputHour = 0;
                    Int32 inputMinute = 0;

                    // The entry must be date and time separated by a single space; no space, or
                    // two spaces, gives a part count other than two and returns null.
                    string[] inputData = value.Split(" ".ToCharArray());

                    if (inputData.Length != 2)
                    {
                        okFlag = true;
                        returnValue = String.Empty;
                        return null;
                    }

                    // The current year is put in front of "MM/DD" only so that DateTime can check
                    // the day; "02/29" therefore parses only when the current year is a leap year.
                    // "12/31" becomes "0C1F".
                    if (!DateTime.TryParse(DateTime.Now.Year.ToString() + "/" + inputData[0], out dtTime))
                    {
                        okFlag = true;
                        returnValue = String.Empty;
                        return null;
                    }

                    inputMonth = dtTime.Month;
                    inputDay = dtTime.Day;
                    returnValue = inputMonth.ToString("X2") + inputDay.ToString("X2");

                    // Same literal handling of "24:00" as in the time branch, appending "1800".
                    if (inputData[1].Equals(CONV_FORMAT_TIME_2400))
                    {
                        inputHour = 24;
                        inputMinute = 0;
                        returnValue += inputHour.ToString("X2") + inputMinute.ToString("X2");
                        dateTimeComData = 2400;
                    }
                    else
                    {
                        if (!DateTime.TryParse(inputData[1], out dtTime))
                        {
                            okFlag = true;
                            returnValue = String.Empty;
                            return null;
                        }

                        // Only hour and minute go into dateTimeComData, so month and day play no
                        // part in the range check; "12/31 10:05" is compared as 1005.
                        inputHour = dtTime.Hour;
                        inputMinute = dtTime.Minute;
                        returnValue += inputHour.ToString("X2") + inputMinute.ToString("X2");

                        //格納用日時と、高速転送日時(値域)の比較用DecimalValueを生成(HHMM)
                        if (!Decimal.TryParse(String.Format("{0:D2}{1:D2}", inputHour, inputMinute), out dateTimeComData))
                        {
                            okFlag = true;
                            returnValue = String.Empty;
                            return null;
                        }
                    }

                    //値域が設定されている場合は値域チェック(時刻)
                    if (((minValue != 0) || (maxValue != 0)) && ((dateTimeComData < minValue) || (dateTimeComData > maxValue)))
                    {
                        // 値域外
                        okFlag = true;
                        outOfRange = true;
                        returnValue = String.Empty;
                    }
                }
                else if (format.Substring(0, 1) == CONV_FORMAT_STR.Substring(0, 1))
                {
                    // formatCnt counts characters that are not allowed.
                    int formatCnt = 0;
                    // フォーマットの桁数より入力文字列が多い場合は値域外とする
                    if(value.Length > format.Length)
                    {
                        // A value longer than format is flagged as out of range, but processing
                        // goes on; okFlag makes the method return null at the end.
                        okFlag = true;
                        outOfRange = true;
                        returnValue = String.Empty;
                    }
                    // 文字列入力欄は4文字固定(書込み値は8桁固定)
                    value = (value + "    ").Substring(0, 4);
                    for (int i = 0; i < value.Length; i++)
                    {
                        // Any character outside digits, capital letters, '-', '/' and space,
                        // lowercase letters included, is a format error and leaves outOfRange
                        // false.
                        if (!Regex.IsMatch(value.Substring(i, 1), CONV_FORMAT_STR_REGEXP))
                        {
                            ++formatCnt;
                        }
                    }
                    if (formatCnt > 0)
                    {
                        okFlag = true;
                        returnValue = String.Empty;
                    }
                    if (!okFlag)
                    {
                        // Each character's code becomes two hex digits, so "AB  " gives
                        // "41422020"; the allowed characters are all ASCII, so the byte cast loses
                        // nothing.
                        byte strByte = (byte)value.ToCharArray(0, 1)[0];
                        returnValue += strByte.ToString("X2");
                        returnValue += ((byte)value.ToCharArray(1, 1)[0]).ToString("X2");
                        returnValue += ((byte)value.ToCharArray(2, 1)[0]).ToString("X2");
                        returnValue += ((byte)value.ToCharArray(3, 1)[0]).ToString("X2");
                    }
                }
                else
                {
                    // keta is the count of digits after the dot in format, worked out as in
                    // GetUIValue, e.g. 2 for "0.00".
                    decimal inputDecimal = 0;
                    int keta = 0;
                    int PointPosition = 0;
                    string tempString = string.Empty;
                    int ChackIndex = 0;
                    PointPosition = format.IndexOf(".");
                    if (PointPosition >= 0)
                    {
                        keta = (format.Length - 1) - PointPosition;
                    }
                    else
                    {
                        keta = 0;
                    }
                    if (!decimal.TryParse(value, out inputDecimal))
                    {
                        okFlag = true;
                        inputDecimal = 0;
                        returnValue = string.Empty;
                    }
                    else
                    {
                        // Scaling by 10 to the number of digits after the dot turns the entry into
                        // the integer the device stores. With format "0.00", "12.34" becomes 1234,
                        // written as "000004D2", and "-1.5" with one digit becomes -15, written as
                        // "FFFFFFF1". A scaled value outside the Int32 range is treated as out of
                        // range.
                        inputDecimal = inputDecimal * Convert.ToDecimal(Math.Pow(10, keta));
                        if ((inputDecimal < Int32.MinValue) || (inputDecimal > Int32.MaxValue))
                        {
                            outOfRange = true;
                            return null;
                        }
                        // The cast drops any fraction; the dot check that follows rejects entries
                        // with too many decimals, e.g. "12.345" with "0.00" scales to 1234.5,
                        // renders as "1234.5", and returns null.
                        Int32 parseValue = (Int32)inputDecimal;
                        returnValue = parseValue.ToString("X8");
                        tempString = inputDecimal.ToString("0.#");
                        ChackIndex = tempString.IndexOf(".");
                        if (ChackIndex >= 0)
                        {
                            okFlag = true;
                            returnValue = string.Empty;
                        }

                        //値域にプロパティ値が設定されている場合のみ比較
                        inputDecimal = inputDecimal / Convert.ToDecimal(Math.Pow(10, keta));
                        // The value is divided back so that min and max are compared in display
                        // units; with max 100, "150.0" sets outOfRange and returns null.
                        if ((minValue != 0) || (maxValue != 0))
                        {
                            //値域チェック
                            if ((inputDecimal < minValue) || (maxValue < inputDecimal))
                            {
                                // 値域外
                                okFlag = true;
                                outOfRange = true;
                                returnValue = string.Empty;
                            }
                        }
                    }
                }
            }

            // Every failure path above that did not return early ends here with null.
            if (okFlag)
            {
                return null;
            }

            return returnValue;
        }

        /// <summary>
        /// PC側のModbusプロトコル値の整形(byte配列→16進文字列、VS2005上はLE)
        /// </summary>
        /// <param name="value">PC側のModbusプロトコル値</param>
        /// <returns>整形された文字列</returns>
        public static string GetModbusAppValue(byte[] value)
        {
            // Any exception inside the try is swallowed, and the method then returns null.
            string returnValue = null;

            try
            {
                Int32 dataSize = 0;

                if (value == null)
                {
                    return null;
                }

                //両端を置き換え
                Array.Reverse(value);

                dataSize = value.Length * 2;
                string fmt = "X" + dataSize.ToString();

                // Array.Reverse above reverses the caller's array in place, so it stays reversed
                // after the call. The bytes are taken as most-significant-first and reversed so
                // that BitConverter, reading in host order, builds the value; on a little-endian
                // host {0x12, 0x34} gives "1234". Only lengths 2, 4 and 8 produce a result; every
                // other length returns null.
                switch (value.Length)
                {
                    case 2:
                        UInt16 wdData = 0;
                        wdData = BitConverter.ToUInt16(value, 0);
                        returnValue = wdData.ToString("X4");
                        break;
                    case 4:
                        //float fomatの場合は考慮の事
                        UInt32 dwData = 0;
                        dwData = BitConverter.ToUInt32(value, 0);
                        returnValue = dwData.ToString("X8");
                        break;
                    case 8:
                        //float fomatの場合は考慮の事
                        UInt64 lwdData = 0;
                        lwdData = BitConverter.ToUInt64(value, 0);
                        returnValue = lwdData.ToString("X16");
                        break;
                    case 3:
                        //不要ケースのためケアしない
                        break;
                    default:
                        break;
                }
            }
            catch
            {
            }
            return returnValue;
        }

        /// <summary>
        /// PC側のModbusプロトコル値の整形(16進文字列→byte配列、VS2005上はLE)
        /// </summary>
        /// <param name="value">byte配列からの16進文字列</param>
        /// <returns>整形されたbyte配列</returns>
        public static byte[] GetModbusNetValue(string value)
        {
            // This is the reverse of GetModbusAppValue: 4, 8 or 16 hex characters become 2, 4 or 8
            // bytes, and any other length returns null. Text that is not valid hex makes Convert
            // throw FormatException, which is caught, so the method returns null.
            byte[] returnValue = null;

            try
            {
                if (value == null)
                {
                    return null;
                }

                switch (value.Length)
                {
                    case 4:
                        UInt16 wdData = 0;
                        wdData = Convert.ToUInt16(value, 16);
                        returnValue = BitConverter.GetBytes(wdData);
                        break;
                    case 8:
                        //float fomatの場合は考慮の事
                        UInt32 dwData = 0;
                        dwData = Convert.ToUInt32(value, 16);
                        returnValue = BitConverter.GetBytes(dwData);
                        break;
                    case 16:
                        //float fomatの場合は考慮の事
                        UInt64 lwdData = 0;
                        lwdData = Convert.ToUInt64(value, 16);
                        returnValue = BitConverter.GetBytes(lwdData);
                        break;
                    default:
                        break;
                }

                // BitConverter.GetBytes produces bytes in host order; the reversal below puts the
                // most significant byte first on a little-endian host, so "1234" gives {0x12,
                // 0x34}.
                if (returnValue == null)
                {
                    return null;
                }

                //両端を置き換え
                Array.Reverse(returnValue);
            }
            catch
            {
            }
            return returnValue;
        }

        #endregion

    }
}
