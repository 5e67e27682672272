/*
 * Starts the interrupt read under process number Interrupt27 for each listed unit, one unit after
 * another. For every unit it first lets the UI handle pending messages. When the BASE table's
 * NET_TYPE is "1", it points the shared CommBase socket settings at that unit's Ethernet address
 * and port before starting the communication. An error state reported by CommBase, or any
 * exception, is stored in that unit's AbnormalState in Program.KMUnit, and the loop moves on to
 * the next unit. CommBase must be assigned before Execute is called.
 */
using System;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.FileIO;


namespace Omron.EasyKM.Communications
{
    #region Comment

    /// <summary>
    /// 割込み通信機種固有レジスタ読込み
    /// Interrupt communication model-specific register read
    /// Type           :  IN   :  unitNumbers:ユニット番号　　　　　　　　　　　　　
    ///                    IN   :	unitNumbers:Unit number
    ///                
    /// Type           :  OUT  :   None
    /// 
    /// Function       :   
    /// Interrupt communication model-specific register read
    /// </summary>
    #endregion

    public class CommInterruptApplicationCircuitRead
    {
        /// <summary>
        /// One communication object serves every unit in an Execute call, and its socket parameters
        /// are rewritten for each unit.
        /// </summary>
        private CommunicationBase _commBase;

        public CommunicationBase CommBase
        {
            get { return this._commBase; }
            set { this._commBase = value; }
        }

        public CommInterruptApplicationCircuitRead()
        {
        }

        public void Execute(int[] unitNumbers)
        {
            // The try/catch sits inside the loop, so for units {0, 2} an exception on unit 0 is
            // recorded and unit 2 is still processed.
            foreach (int i in unitNumbers)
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
                        work.RemoteAddress = Program.KMUnit[i].EthernetIPAddr;
                        work.RemotePort = Program.KMUnit[i].EthernetPortNo;
                        work.LocalPort = 0;

                        // The edited socket settings take effect only once the whole parameter set
                        // is assigned back through the CommunicationParameter setter.
                        CommunicationConfig.SetupData setup = this.CommBase.CommunicationParameter;
                        setup.SocketSetupData = work;
                        this.CommBase.CommunicationParameter = setup;
                    }

                    CommBase.InterruptCommunicationStart(i, CommunicationConfig.ProcessNo.Interrupt27);
                    // When the call reports no error, the unit's existing AbnormalState is left as
                    // it was rather than reset.
                    if (CommBase.AbnormalState.errState != CommunicationConfig.ErrState.None)
                    {
                        // エラー情報構造体に、通信のエラー情報構造体の内容を設定
                        Program.KMUnit[i].AbnormalState = CommBase.AbnormalState;
                    }

                }
                catch (Exception exp)
                {
                    LogOutput.Err(exp);
                    // Any exception, including one caused by an unassigned CommBase, is recorded
                    // as OtherError with the exception attached.
                    errorState = new CommunicationConfig.AbnormalStateStruct();
                    errorState.errState = CommunicationConfig.ErrState.OtherError;
                    errorState.exception = exp;
                    Program.KMUnit[i].AbnormalState = errorState;
                }
            }
        }
    }
}
