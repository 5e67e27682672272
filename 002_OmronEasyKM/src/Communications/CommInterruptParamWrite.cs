/*
 * Sends process Interrupt03 to each listed unit and records any error on that unit in
 * Program.KMUnit. Units are handled one after another, each in its own try, so an exception for
 * one unit is logged and stored without stopping the others. CommBase must be set before Execute.
 */
using System;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Communications
{
    /// <summary>
    /// 監視開始処理（パラメータ一括設定）クラス
    /// </summary>
    public class CommInterruptParamWrite
    {
        /// <summary>
        /// 設定クラス
        /// </summary>
        private CommunicationBase _commBase;

        /// <summary>
        /// 設定クラスプロパティ
        /// </summary>
        public CommunicationBase CommBase
        {
            set { _commBase = value; }
            get { return (_commBase); }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommInterruptParamWrite()
        {
        }

        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="unitNo"></param>
        public void Execute(int[] unitNo)
        {
            CommunicationConfig.AbnormalStateStruct abnormalState;
  
            foreach (int unitNos in unitNo)
            {
                try
                {
                    // Pending window messages are processed before each unit's exchange.
                    Application.DoEvents();
                    // The first BASE row is read per unit; when NET_TYPE is "1" the socket target
                    // is switched to this unit's Ethernet address and port before the call.
                    string SetNetType = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["NET_TYPE"].ToString(); 

                    if (SetNetType.Equals("1"))
                    {
                        var sparam = CommBase.CommunicationParameter.SocketSetupData;
                        sparam.RemoteAddress = Program.KMUnit[unitNos].EthernetIPAddr;
                        sparam.RemotePort = Program.KMUnit[unitNos].EthernetPortNo;
                        sparam.LocalPort = 0;
                        var param = CommBase.CommunicationParameter;
                        param.SocketSetupData = sparam;
                        CommBase.CommunicationParameter = param;
                    }
                    
                    CommBase.InterruptCommunicationStart(unitNos, CommunicationConfig.ProcessNo.Interrupt03);
                    // A nonzero errState assigns the CommBase state to the unit; a successful call
                    // leaves the unit's previous state untouched, and an empty array does nothing
                    // at all.
                    if (CommBase.AbnormalState.errState != 0)
                    {
                        Program.KMUnit[unitNos].AbnormalState = CommBase.AbnormalState;
                    }
                }
                catch (Exception ex)
                {
                    LogOutput.Err(ex);
                    // Exceptions are stored on the unit as OtherError together with the exception
                    // itself.
                    abnormalState = new CommunicationConfig.AbnormalStateStruct();
                    abnormalState.errState = CommunicationConfig.ErrState.OtherError;
                    abnormalState.exception = ex;
                    Program.KMUnit[unitNos].AbnormalState = abnormalState;
                }
            }
        }
    }
}
