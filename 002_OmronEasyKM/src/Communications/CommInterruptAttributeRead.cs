/*
 * Runs the interrupt attribute read (process Interrupt28) for each listed unit through the shared
 * CommBase and stores each unit's result in Program.KMUnit[unit].AbnormalState. When the BASE
 * table's NET_TYPE is "1", the socket target is first pointed at that unit's Ethernet address and
 * port. A Modbus transaction-ID error leads to one retry, with the priority data ID set to
 * Nothing. Any exception is logged and stored as an OtherError state, so one failing unit does not
 * stop the loop over the rest.
 */
using System;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Communications.Equipment;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Communications
{
    /// <summary>
    /// 割り込み属性読み取りクラス
    /// </summary>
    internal class CommInterruptAttributeRead
    {
        /// <summary>
        /// 通信用クラス
        /// </summary>
        private CommunicationBase _commBase;

        /// <summary>
        /// 通信用クラス
        /// </summary>
        public CommunicationBase CommBase
        {
            get { return _commBase; }
            set { _commBase = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommInterruptAttributeRead()
        {
        }

        /// <summary>
        /// 割り込み属性読み取りを行う。
        /// </summary>
        /// <param name="unitNumbers"></param>
        public void Execute(int[] unitNumbers)
        {
            // CommBase must be assigned before Execute. If it is null, every unit throws inside
            // the try and ends up with OtherError.
            string strNetType;

            // A null array throws here, outside the per-unit try. An empty array changes nothing.
            foreach (var unitNumber in unitNumbers)
            {
                try
                {
                    // Processes pending UI messages before each unit's read.
                    Application.DoEvents();

                    //ネットワーク種別を取得
                    strNetType = Program.SettingData.KMNet.Tables["BASE"]
                       .Rows[0]["NET_TYPE"].ToString();
                    // NET_TYPE is read from row 0 on every pass. Only "1" rewrites the socket
                    // target; any other value reuses the current CommunicationParameter as it is.
                    if (strNetType.Equals("1"))
                    {
                        //Emethodのソケットパラメータを作成

                        var sendSocketSetupData = CommBase.CommunicationParameter.SocketSetupData;
                        sendSocketSetupData.RemoteAddress = Program.KMUnit[unitNumber].EthernetIPAddr;
                        sendSocketSetupData.RemotePort = Program.KMUnit[unitNumber].EthernetPortNo;
                        sendSocketSetupData.LocalPort = 0;

                        // The whole parameter is written back through the property setter. This
                        // makes the new socket data take effect even if CommunicationParameter or
                        // SocketSetupData hands out copies rather than references.
                        var commParam = CommBase.CommunicationParameter;
                        commParam.SocketSetupData = sendSocketSetupData;
                        CommBase.CommunicationParameter = commParam;

                    }

                    //割り込み属性読み取りシーケンスを実行
                    CommBase.InterruptCommunicationStart(unitNumber, CommunicationConfig.ProcessNo.Interrupt28);

                    //トランザクションIDエラー発生時
                    if ((CommBase.CommunicationParameter.TransferProtocol == CommunicationConfig.TransferProtocol.Modbus)
                        && (CommBase.AbnormalState.errState == CommunicationConfig.ErrState.TransactionId))
                    {
                        //一斉送信の応答確認で使用する優先データIDを決定する
                        switch (CommBase.SendModbusKind)
                        {
                            // Both "1" and "0" select Nothing. Any other SendModbusKind skips the
                            // switch, but the retry below still runs.
                            case "1": //一斉送信機能ON(最終)
                                CommBase.SetPriorityDataId(Equipment.PriorityDataIdKind.Nothing);
                                break;
                            case "0": //一斉送信機能OFF
                                CommBase.SetPriorityDataId(Equipment.PriorityDataIdKind.Nothing);
                                break;
                        }

                        //エラー発生ユニット単体の割り込み属性読み取りシーケンスを実行
                        CommBase.InterruptCommunicationStart(unitNumber, CommunicationConfig.ProcessNo.Interrupt28);

                        //割り込み属性読み取り後、通常監視用の優先データIDに戻しておく
                        CommBase.SetPriorityDataId(Equipment.PriorityDataIdKind.Nothing);
                    }

                    //通信異常情報にセットする
                    Program.KMUnit[unitNumber].AbnormalState = CommBase.AbnormalState;
                }
                catch (Exception ex)
                {
                    //通信異常情報へ
                    LogOutput.Err(ex);
                    // The exception is kept alongside OtherError so the unit's state carries the
                    // cause. If unitNumber is out of range for Program.KMUnit, the assignment
                    // below throws out of Execute.
                    var status = new CommunicationConfig.AbnormalStateStruct
                    {
                        errState = CommunicationConfig.ErrState.OtherError,
                        exception = ex
                    };
                    Program.KMUnit[unitNumber].AbnormalState = status;
                }
            }
        }
    }
}
