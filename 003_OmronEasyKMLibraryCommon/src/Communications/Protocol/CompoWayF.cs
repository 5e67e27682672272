/*
 * Builds outgoing CompoWayF command frames and parses the matching response frames, both held as
 * strings. Build takes the text of SendDataStruct, XORs every character after the first into a
 * block check byte, appends it and stores the result in SendBuffer. Analyze reads RecvBuffer at
 * fixed character offsets (0 STX, 1–2 node, 3–4 sub address, 5–6 exit code, 7–8 MRC, 9–10 SRC,
 * 11–14 response code, body from 15, ETX and block check as the last two characters). It verifies
 * the block check, fills a fresh RecvDataStruct through the per-kind helpers and maps the outcome
 * to an ErrState. SendDataStruct must be set before either call, and RecvBuffer before Analyze.
 */
using System;
using System.Text;

namespace Omron.EasyKM.Library.Common.Communications.Protocol
{
    /// <summary>
    /// コンポウェイFプロトコルクラス
    /// </summary>
    public class CompoWayF
    {
        /// <summary>BCC計算エラー</summary>
        public const string EXITCODE_BCCCALC_ERR = "FF";

        #region プロパティ

        /// <summary>
        /// 送信情報クラス構造体
        /// </summary>
        public CompoWayFSendData SendDataStruct
        {
            // Build and Analyze both dereference this, so it must be assigned first; Analyze also
            // reads its NodeNo, ProcessKind and CommandText.
            get { return _sendDataStruct; }
            set { _sendDataStruct = value; }
        }
        /// <summary>送信情報クラス構造体</summary>
        private CompoWayFSendData _sendDataStruct;

        /// <summary>
        /// 送信バッファプロパティ
        /// </summary>
        public string SendBuffer
        {
            // Holds the last frame produced by Build, including the appended block check
            // character.
            get { return _sendBuffer; }
            set { _sendBuffer = value; }
        }
        /// <summary>送信バッファ</summary>
        private string _sendBuffer;

        /// <summary>
        /// 受信情報クラス構造体
        /// </summary>
        public CompoWayFRecvData RecvDataStruct
        {
            // Analyze replaces this with a new instance on each call unless the sent node number
            // is the literal XX, so a reference kept from an earlier call still shows the old
            // values.
            get { return _recvDataStruct; }
            set { _recvDataStruct = value; }
        }
        /// <summary>受信情報クラス構造体</summary>
        private CompoWayFRecvData _recvDataStruct;

        /// <summary>
        /// 受信バッファプロパティ
        /// </summary>
        public string RecvBuffer
        {
            // Nothing in this class assigns it; the caller stores the received frame here before
            // calling Analyze, which reads every field from it by character offset.
            get { return _recvBuffer; }
            set { _recvBuffer = value; }
        }
        /// <summary>受信バッファ</summary>
        private string _recvBuffer;

        #endregion

        #region メソッド

        /// <summary>
        /// コンポウェイFコマンドパケットデータを作成
        /// </summary>
        public string Build()
        {
            // The block check skips the leading character of the frame text and covers all the
            // rest.
            StringBuilder tmpBuilder = new StringBuilder(this.SendDataStruct.ToString());

            //１バイトからの文字を渡し、BBCを計算する
            string tmpSendData = tmpBuilder.ToString().Substring(1);
            // For example, a remainder of "AB" gives 0x41 XOR 0x42 = 0x03.
            byte bbc = BCCCalculates(tmpSendData);
            // The byte is appended as one char with the same code, so the frame grows by one
            // character; GetBCC expects the check in exactly that last position.
            tmpBuilder.Append((char)bbc);

            this.SendBuffer = tmpBuilder.ToString();
            return this.SendBuffer;
        }

        /// <summary>
        /// コンポウェイFコマンドパケットの受信データの規格判定
        /// </summary>
        /// <returns>異常の種別</returns>
        public CommunicationConfig.ErrState Analyze()
        {
            // A sent node number of literally XX skips all parsing and yields None, leaving
            // RecvDataStruct untouched.
            if (this.SendDataStruct.NodeNo != "XX")
            {
                // Fresh instance so no field from a previous response carries over into this one.
                this.RecvDataStruct = new CompoWayFRecvData();

                // For this process kind no response is read at all, so RecvBuffer may be null or
                // stale and the result is still None.
                if (this.SendDataStruct.ProcessKind == CommunicationConfig.CompoWayFProcessKind.OpeInstractionNoRes)
                {
                    return CommunicationConfig.ErrState.None;
                }

                // Guards null and very short buffers before the exit code is cut from positions 5
                // and 6.
                if (RecvBuffer == null || RecvBuffer.Length < 6)
                {
                    return CommunicationConfig.ErrState.ResponseErr;
                }

                // Any exit code other than the normal two-character value goes to AnalyzeExitCode;
                // in that branch only the header through the exit code is copied and the block
                // check is not verified.
                string exitCode = RecvBuffer.Substring(5, 2);

                //正常ではない時には、エラー内容を返却する
                if (!exitCode.Equals(Encoding.ASCII.GetString(new byte[] { 0x30, 0x30 })))
                {
                    this.RecvDataStruct.STX = Encoding.ASCII.GetBytes(RecvBuffer.Substring(0, 1))[0];
                    this.RecvDataStruct.NodeNo = RecvBuffer.Substring(1, 2);
                    this.RecvDataStruct.SubAddress = RecvBuffer.Substring(3, 2);
                    this.RecvDataStruct.ExitCode = RecvBuffer.Substring(5, 2);

                    return this.AnalyzeExitCode();
                }
                else
                {
                    // Normal responses must pass the block check before any field past the header
                    // is read; on a mismatch ExitCode is set to EXITCODE_BCCCALC_ERR.
                    if (!GetBCC(RecvBuffer))
                    {
                        RecvDataStruct.ExitCode = CompoWayF.EXITCODE_BCCCALC_ERR;
                        return CommunicationConfig.ErrState.ResponseErr;
                    }

                    //コンポウェイFコマンドパケットの受信データの規格判定
                    if (this.SendDataStruct.ProcessKind != CommunicationConfig.CompoWayFProcessKind.OpeInstractionNoRes)
                    {
                        // Fills the common fields, including MRC and SRC, which the command echo
                        // check below compares.
                        this.AnalyzeFixedValue();
                    }
                    string responseCode = RecvBuffer.Substring(7, 4);

                    // Each read kind parses its body from offset 15; write and operation kinds
                    // have no body, and kinds not listed here fall through with only the fixed
                    // fields set.
                    switch (this.SendDataStruct.ProcessKind)
                    {
                        case CommunicationConfig.CompoWayFProcessKind.VariableRead:
                            //変数タイプ読み出し
                            this.AnalyzeVariableRead();
                            break;
                        case CommunicationConfig.CompoWayFProcessKind.ParamRead:
                            //パラメータエリア読み出し
                            this.AnalyzeParameterRead();
                            break;
                        case CommunicationConfig.CompoWayFProcessKind.AttributeRead:
                            //機種・属性の読み出し
                            this.AnalyzeAttributeRead();
                            break;
                        case CommunicationConfig.CompoWayFProcessKind.CtrlStateRead:
                            //コントローラ底運転情報の読み出し
                            this.AnalyzeStatusRead();
                            break;
                        case CommunicationConfig.CompoWayFProcessKind.TimeInfoRead:
                            //制御期間の読み出し
                            this.AnalyzeTimeInfoRead();
                            break;
                        case CommunicationConfig.CompoWayFProcessKind.EchobackTest:
                            //エコーバックテスト
                            this.AnalyzeEchobackTest();
                            break;
                        case CommunicationConfig.CompoWayFProcessKind.LogDataExtract:
                            //ログデータ抽出
                            this.AnalyzeLogDataRead();
                            break;
                        case CommunicationConfig.CompoWayFProcessKind.ParamWrite:
                        case CommunicationConfig.CompoWayFProcessKind.TimeInfoWrite:
                        case CommunicationConfig.CompoWayFProcessKind.OpeInstraction:
                            break;
                    }

                    // The response must come from the node that was addressed.
                    if (!this.SendDataStruct.NodeNo.Equals(this.RecvDataStruct.NodeNo))
                    {
                        return CommunicationConfig.ErrState.ResponseErr;
                    }

                    // The first four characters of the sent command text must equal the echoed MRC
                    // followed by SRC; a command text starting "0101" needs MRC "01" and SRC "01".
                    if (!this.SendDataStruct.CommandText.Substring(0, 4).Equals(this.RecvDataStruct.MRC + this.RecvDataStruct.SRC))
                    {
                        return CommunicationConfig.ErrState.ResponseErr;
                    }
                }
            }
            return CommunicationConfig.ErrState.None;
        }

        /// <summary>
        /// 終了コードの規格判定
        /// </summary>
        /// <returns>異常の種別</returns>
        private CommunicationConfig.ErrState AnalyzeExitCode()
        {
            // Maps the two-character exit code onto an ErrState; any code not matched by one of
            // the four fixed values becomes SendCommandErr.
            CommunicationConfig.ErrState tmpState = CommunicationConfig.ErrState.None;

            string exitCode = RecvBuffer.Substring(5, 2);

            if (exitCode == Encoding.ASCII.GetString(new byte[] { 0x30, 0x46 }))
            {
                // For the first code, the four-character response code at offsets 11–14 decides
                // the result: one specific value gives UnitOpeErr and any other gives
                // SendCommandErr, while a frame under 15 characters, too short to hold it, gives
                // ResponseErr.
                if (15 <= RecvBuffer.Length)
                {
                    string resCode = RecvBuffer.Substring(11, 4);

                    if (resCode == Encoding.ASCII.GetString(new byte[] { 0x32, 0x32, 0x30, 0x33 }))
                    {
                        tmpState = CommunicationConfig.ErrState.UnitOpeErr;
                    }
                    else
                    {
                        tmpState = CommunicationConfig.ErrState.SendCommandErr;
                    }
                }
                else
                {
                    tmpState = CommunicationConfig.ErrState.ResponseErr;
                }
            }
            else if (exitCode == Encoding.ASCII.GetString(new byte[] { 0x31, 0x30 }))
            {
                // The next three codes map one to one to parity, framing and overrun errors.
                tmpState = CommunicationConfig.ErrState.ParityDisagreement;
            }
            else if (exitCode == Encoding.ASCII.GetString(new byte[] { 0x31, 0x31 }))
            {
                tmpState = CommunicationConfig.ErrState.FlamingErr;
            }
            else if (exitCode == Encoding.ASCII.GetString(new byte[] { 0x31, 0x32 }))
            {
                tmpState = CommunicationConfig.ErrState.OverrunErr;
            }
            else
            {
                tmpState = CommunicationConfig.ErrState.SendCommandErr;
            }
            return tmpState;
        }

        /// <summary>
        /// 固定データの規格判定
        /// </summary>
        private void AnalyzeFixedValue()
        {
            // Reads the header and command echo by fixed offset, so the frame needs at least 15
            // characters for these Substring calls.
            this.RecvDataStruct.STX = Encoding.ASCII.GetBytes(RecvBuffer.Substring(0, 1))[0];
            this.RecvDataStruct.NodeNo = RecvBuffer.Substring(1, 2);
            this.RecvDataStruct.SubAddress = RecvBuffer.Substring(3, 2);
            this.RecvDataStruct.ExitCode = RecvBuffer.Substring(5, 2);
            this.RecvDataStruct.MRC = RecvBuffer.Substring(7, 2);
            this.RecvDataStruct.SRC = RecvBuffer.Substring(9, 2);
            this.RecvDataStruct.ResponseCode = RecvBuffer.Substring(11, 4);
            // ETX is taken from the second-to-last character because the last one is the block
            // check.
            this.RecvDataStruct.ETX = Encoding.ASCII.GetBytes(RecvBuffer.Substring(RecvBuffer.Length - 2, 1))[0];
        }

        /// <summary>
        /// 変数タイプ読み出し応答の規格判定
        /// </summary>
        private void AnalyzeVariableRead()
        {
            // The body runs from offset 15 up to the ETX, so its length is Length - 17; a
            // 25-character frame gives 8 data characters.
            this.RecvDataStruct.ReadData = this.RecvBuffer.Substring(15, this.RecvBuffer.Length - 17);
        }

        /// <summary>
        /// PF3Fパラメータエリア読み出し応答の規格判定
        /// </summary>
        private void AnalyzeParameterRead()
        {
            // Four-character fields sit at 15, 19 and 23, then data runs from 27 to the ETX with
            // length Length - 29; a 37-character frame gives 8.
            this.RecvDataStruct.ParameterKind = this.RecvBuffer.Substring(15, 4);
            this.RecvDataStruct.ReadStartAddress = this.RecvBuffer.Substring(19, 4);
            this.RecvDataStruct.Elements = this.RecvBuffer.Substring(23, 4);
            this.RecvDataStruct.ReadData = this.RecvBuffer.Substring(27, this.RecvBuffer.Length - 29);
        }

        /// <summary>
        /// PF3Iパラメータエリア書き込み応答の規格判定
        /// </summary>
        private void AnalyzeParameterWrite()
        {
        }

        /// <summary>
        /// 機種・属性読み出し応答の規格判定
        /// </summary>
        private void AnalyzeAttributeRead()
        {
            // A ten-character model field followed by a four-character buffer size, ending at
            // offset 28.
            this.RecvDataStruct.Form = this.RecvBuffer.Substring(15, 10);
            this.RecvDataStruct.BufferSize = this.RecvBuffer.Substring(25, 4);
        }

        /// <summary>
        /// コントローラ部動作情報読み出し応答の規格判定
        /// </summary>
        private void AnalyzeStatusRead()
        {
            // Two two-character status fields at offsets 15 and 17.
            this.RecvDataStruct.OperationInfo = this.RecvBuffer.Substring(15, 2);
            this.RecvDataStruct.RelatedInfo = this.RecvBuffer.Substring(17, 2);
        }

        /// <summary>
        /// 制御期間読み出し応答の規格判定
        /// </summary>
        private void AnalyzeTimeInfoRead()
        {
            // Five consecutive two-character fields from offset 15 through 24, in year, month,
            // day, hour, minute order.
            this.RecvDataStruct.Year = this.RecvBuffer.Substring(15, 2);
            this.RecvDataStruct.Month = this.RecvBuffer.Substring(17, 2);
            this.RecvDataStruct.Day = this.RecvBuffer.Substring(19, 2);
            this.RecvDataStruct.Hour = this.RecvBuffer.Substring(21, 2);
            this.RecvDataStruct.Minute = this.RecvBuffer.Substring(23, 2);
        }

        /// <summary>
        /// 制御期間書き込み応答の規格判定
        /// </summary>
        private void AnalyzeTimeInfoWrite()
        {
        }

        /// <summary>
        /// エコーバック試験応答の規格判定
        /// </summary>
        private void AnalyzeEchobackTest()
        {
            // Same slicing as a variable read: everything between offset 15 and the ETX is the
            // echoed test data.
            this.RecvDataStruct.TestData = this.RecvBuffer.Substring(15, this.RecvBuffer.Length - 17);
        }

        /// <summary>
        /// コントローラ運転応答の規格判定
        /// </summary>
        private void AnalyzeOperation()
        {
        }

        /// <summary>
        /// ログデータ抽出応答の規格判定
        /// </summary>
        private void AnalyzeLogDataRead()
        {
            // Unlike the other helpers, an exception from a too-short frame is swallowed here, so
            // InstructionCode may be set while ReadData stays unset.
            try
            {
                this.RecvDataStruct.InstructionCode = this.RecvBuffer.Substring(15, 2);
                this.RecvDataStruct.ReadData = this.RecvBuffer.Substring(17, this.RecvBuffer.Length - 19);
            }
            catch
            {
            }
        }

        /// <summary>
        /// BCCの値の計算
        /// </summary>
        /// <returns></returns>
        public static bool GetBCC(string value)
        {
            //Step 0x02 - 0x03
            string tmpString = value.Substring(1, value.Length - 2);
            // The check covers characters 1 through Length - 2 and is compared with the final
            // character; for a 20-character frame, characters 1–18 are XORed and matched against
            // character 19.
            if (BCCCalculates(tmpString) == (byte)value[value.Length - 1])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// BCCの値の計算
        /// </summary>
        public static byte BCCCalculates(string value)
        {
            byte bbc = 0x00;

            // Encoding.ASCII turns any non-ASCII character into '?' before the bytes are XORed.
            byte[] buffer = Encoding.ASCII.GetBytes(value);

            //全体とのXOR演算
            for (int i = 0; i < buffer.Length; i++)
            {
                // An empty string gives 0x00, and because XOR is order-independent, the result
                // depends only on which bytes occur and how often.
                bbc ^= buffer[i];
            }
            return bbc;
        }

        /// <summary>
        /// フレーム終端チェック
        /// </summary>
        /// <param name="frame"></param>
        /// <returns></returns>
        public bool FrameEndCheck(byte[] frame)
        {
            bool resutl = false;

            // A frame counts as complete only when the first 0x03 byte has at least one byte, the
            // block check, after it; in a 10-byte array, 0x03 at index 8 passes but 0x03 at index
            // 9 does not.
            int ix = Array.IndexOf(frame, (byte)0x03);
            if ((ix != -1) && (frame.Length > (ix + 1)))
            {
                resutl = true;
            }

            return resutl;
        }

        #endregion
    }
}
