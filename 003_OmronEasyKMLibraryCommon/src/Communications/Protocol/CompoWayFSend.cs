/*
 * Holds two containers for text frames, both built on CompoWayFBaseStruct for NodeNo, SubAddress,
 * STX and ETX. CompoWayFSendData holds the fields of a request, and its ToString joins them into
 * one frame string, the form that SerialDevice.DataSend(string) writes out. CompoWayFRecvData
 * holds the fields of a reply, and its ToString joins them back into one frame string in a fixed
 * order. Every string field starts empty, so unset fields add nothing. Values are appended without
 * separators or padding, so each one must already have the exact width the frame needs.
 */
using System.Linq;
using System.Text;
using Omron.EasyKM.Library.Common.Communications.Device;
using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Library.Common.Communications.Protocol
{
    /// <summary>
    /// 送信データ構造体
    /// </summary>
    public class CompoWayFSendData : CompoWayFBaseStruct
    {
        /// <summary>
        /// The SID is appended right after SubAddress; an empty SID adds nothing to the frame.
        /// </summary>
        private string _sid;
        private string _commandText;

        /// <summary>
        /// These three values are not part of the ToString output; they travel with the request
        /// object only.
        /// </summary>
        private CommunicationConfig.ProcessNo _processNo;
        private CommunicationConfig.CompoWayFProcessKind _processKind;
        private CommunicationConfig.ExtractInfo _extractInfo;

        public string SID
        {
            get { return _sid; }
            set { _sid = value; }
        }
        public string CommandText
        {
            get { return _commandText; }
            set { _commandText = value; }
        }
        public CommunicationConfig.ProcessNo ProcessNo
        {
            get { return _processNo; }
            set { _processNo = value; }
        }
        public CommunicationConfig.CompoWayFProcessKind ProcessKind
        {
            get { return _processKind; }
            set { _processKind = value; }
        }
        public CommunicationConfig.ExtractInfo ExtractInfo
        {
            get { return _extractInfo; }
            set { _extractInfo = value; }
        }

        /// <summary>
        /// 送信データ構造体	コンストラクタ
        /// </summary>
        public CompoWayFSendData()
        {
            // A new object renders as STX, NodeNo, SubAddress and ETX only, until SID and
            // CommandText are set.
            SID = string.Empty;
            CommandText = string.Empty;
        }

        /// <summary>
        /// "STX + NodeNo + SubAddress + SID + CommandText + ETX"を戻す
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // StringBuilder.Append of a null string adds nothing, so a field set to null behaves
            // the same as an empty one.
            StringBuilder strb = new StringBuilder(string.Empty);

            // STX and ETX are cast to char so that each adds one character instead of the text of
            // its number.
            strb.Append((char)STX);
            strb.Append(NodeNo);
            strb.Append(SubAddress);
            // SID comes before CommandText, and neither is checked for length, so a wrong-width
            // value shifts every following character.
            strb.Append(SID);
            strb.Append(CommandText);
            // ETX always closes the string, even when every field is empty.
            strb.Append((char)ETX);

            return strb.ToString();
        }
    }


    /// <summary>
    /// 受信データ構造体
    /// </summary>
    public class CompoWayFRecvData : CompoWayFBaseStruct
    {
        /// <summary>
        /// Each field holds one segment of a reply as text; only the segments that are set
        /// contribute to ToString.
        /// </summary>
        private string _exitCode;
        private string _mrc;
        private string _src;
        private string _responseCode;
        private string _instructionCode;
        private string _prameterKind;
        private string _form;
        private string _bufferSize;
        private string _operationInfo;
        private string _relatedInfo;
        /// <summary>
        /// Date and time parts are kept as separate strings and appended one after another, Year
        /// first and Minute last.
        /// </summary>
        private string _year;
        private string _month;
        private string _day;
        private string _hour;
        private string _minute;
        private string _readStartAddress;
        /// <summary>
        /// Elements, ReadData and TestData are the last segments before ETX in the joined string.
        /// </summary>
        private string _elements;
        private string _readData;
        private string _testData;

        public string ExitCode
        {
            get { return _exitCode; }
            set { _exitCode = value; }
        }
        public string MRC
        {
            get { return _mrc; }
            set { _mrc = value; }
        }
        public string SRC
        {
            get { return _src; }
            set { _src = value; }
        }
        public string ResponseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }
        public string InstructionCode
        {
            get { return _instructionCode; }
            set { _instructionCode = value; }
        }
        public string ParameterKind
        {
            get { return _prameterKind; }
            set { _prameterKind = value; }
        }
        public string Form
        {
            get { return _form; }
            set { _form = value; }
        }
        public string BufferSize
        {
            get { return _bufferSize; }
            set { _bufferSize = value; }
        }
        public string OperationInfo
        {
            get { return _operationInfo; }
            set { _operationInfo = value; }
        }
        public string RelatedInfo
        {
            get { return _relatedInfo; }
            set { _relatedInfo = value; }
        }
        public string Year
        {
            get { return _year; }
            set { _year = value; }
        }
        public string Month
        {
            get { return _month; }
            set { _month = value; }
        }
        public string Day
        {
            get { return _day; }
            set { _day = value; }
        }
        public string Hour
        {
            get { return _hour; }
            set { _hour = value; }
        }
        public string Minute
        {
            get { return _minute; }
            set { _minute = value; }
        }
        public string ReadStartAddress
        {
            get { return _readStartAddress; }
            set { _readStartAddress = value; }
        }
        public string Elements
        {
            get { return _elements; }
            set { _elements = value; }
        }
        public string ReadData
        {
            get { return _readData; }
            set { _readData = value; }
        }
        public string TestData
        {
            get { return _testData; }
            set { _testData = value; }
        }

        /// <summary>
        /// 受信データ構造体	コンストラクタ
        /// </summary>
        public CompoWayFRecvData()
        {
            // Every segment starts empty, so a new object renders as STX, NodeNo, SubAddress and
            // ETX.
            ExitCode = string.Empty;
            MRC = string.Empty;
            SRC = string.Empty;
            ResponseCode = string.Empty;
            InstructionCode = string.Empty;
            ParameterKind = string.Empty;
            Form = string.Empty;
            BufferSize = string.Empty;
            OperationInfo = string.Empty;
            RelatedInfo = string.Empty;
            Year = string.Empty;
            Month = string.Empty;
            Day = string.Empty;
            Hour = string.Empty;
            Minute = string.Empty;
            ReadStartAddress = string.Empty;
            Elements = string.Empty;
            ReadData = string.Empty;
            TestData = string.Empty;
        }

        /// <summary>
        /// "STX + NodeNo + SubAddress + ExitCode + MRC + SRC + ResponseCode + InstructionCode + 
        ///  ParameterKind + Form + BufferSize + OperationInfo + RelatedInfo + Year + Month + 
        ///  Day + Hour + Minute + ReadStartAddress + Elements + ReadData + TestData + ETX"を戻す
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The segments are joined in declaration order, with nothing between them.
            StringBuilder strb = new StringBuilder(string.Empty);

            // The cast to char adds the single STX character rather than its numeric text.
            strb.Append((char)STX);
            strb.Append(NodeNo);
            strb.Append(SubAddress);
            // ExitCode is the first segment after the address fields; each later segment follows
            // immediately, so every width must match the frame layout.
            strb.Append(ExitCode);
            strb.Append(MRC);
            strb.Append(SRC);
            strb.Append(ResponseCode);
            strb.Append(InstructionCode);
            strb.Append(ParameterKind);
            strb.Append(Form);
            strb.Append(BufferSize);
            strb.Append(OperationInfo);
            strb.Append(RelatedInfo);
            strb.Append(Year);
            strb.Append(Month);
            strb.Append(Day);
            strb.Append(Hour);
            strb.Append(Minute);
            strb.Append(ReadStartAddress);
            strb.Append(Elements);
            strb.Append(ReadData);
            strb.Append(TestData);
            // ETX closes the string whatever the segments contain.
            strb.Append((char)ETX);

            return strb.ToString();
        }
    }
}
