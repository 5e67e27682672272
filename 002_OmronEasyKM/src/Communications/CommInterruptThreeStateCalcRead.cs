/*
 * Runs the interrupt communication with process number Interrupt26 for a single unit. It pumps
 * pending UI messages and, when the BASE table's NET_TYPE is "1", aims the shared CommBase socket
 * at that unit's Ethernet address and port. It then starts the communication. A non-None error
 * state from CommBase, or any exception, is copied into Program.KMUnit[unitNo].AbnormalState.
 * CommBase must be set beforehand.
 */
using System;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Communications
{
    #region Comment

    /// <summary>
    /// 3シスタレジスタデータ演算処理
    /// 3stateregister data calculation
    /// Type           :  IN   :  i:ユニット番号　　　　　　　　　　　　　
    ///                    IN   :	unit number 
    ///                
    /// Type           :  OUT  :   None
    /// 
    /// Function       :   
        ///3stateregister data calculation
    /// </summary>
    #endregion

    public class CommInterruptThreeStateCalcRead
    {
        /// <summary>
        /// Connection object supplied by the caller; its socket parameters are replaced on each
        /// call when NET_TYPE is "1".
        /// </summary>
        private CommunicationBase _commBase;

        public CommunicationBase CommBase
        {
            get { return this._commBase; }
            set { this._commBase = value; }
        }


        public CommInterruptThreeStateCalcRead()
        {
        }

        public void Execute(int unitNo)
        {
            CommunicationConfig.AbnormalStateStruct errorState;
            try
            {
                System.Windows.Forms.Application.DoEvents();

                // 親機ネットの場合、ｿｹｯﾄ設定値を編集
                string netType = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["NET_TYPE"].ToString();
                if (netType.Equals("1"))  // 親機ネットの場合
                {
                    SocketConfig.SocketSetupData work = CommBase.CommunicationParameter.SocketSetupData;
                    work.RemoteAddress = Program.KMUnit[unitNo].EthernetIPAddr;
                    work.RemotePort = Program.KMUnit[unitNo].EthernetPortNo;
                    work.LocalPort = 0;

                    // Reassigning the whole parameter set is what makes the new remote address and
                    // port visible to CommBase.
                    CommunicationConfig.SetupData setup = this.CommBase.CommunicationParameter;
                    setup.SocketSetupData = work;
                    this.CommBase.CommunicationParameter = setup;
                }

                CommBase.InterruptCommunicationStart(unitNo, CommunicationConfig.ProcessNo.Interrupt26);
                // On success nothing is written, so any earlier AbnormalState for the unit
                // remains.
                if (CommBase.AbnormalState.errState != CommunicationConfig.ErrState.None)
                {
                    // エラー情報構造体に、通信のエラー情報構造体の内容を設定
                    Program.KMUnit[unitNo].AbnormalState = CommBase.AbnormalState;
                }
            }
            catch (Exception e)
            {
                LogOutput.Err(e);
                // Exceptions are recorded as OtherError with the exception attached instead of
                // being rethrown.
                errorState = new CommunicationConfig.AbnormalStateStruct();
                errorState.errState = CommunicationConfig.ErrState.OtherError;
                errorState.exception = e;
                Program.KMUnit[unitNo].AbnormalState = errorState;
            }
        }
    }
}
