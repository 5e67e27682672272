/*
 * Sends process Interrupt04 to each listed unit in turn and records any error on that unit in
 * Program.KMUnit. Each unit runs in its own try, so an exception is logged and stored as that
 * unit's OtherError while the loop goes on with the next unit. CommBase must be set before
 * Execute, since its socket settings are rewritten per unit when NET_TYPE is "1".
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;

using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Communications
{
    /// <summary>
    /// 時刻読込クラス
    /// </summary>
    [PermissionSetAttribute(SecurityAction.LinkDemand, Name = "FullTrust")]
    [PermissionSetAttribute(SecurityAction.InheritanceDemand, Name = "FullTrust")]
    public class CommInterruptTimeRead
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
        public CommInterruptTimeRead()
        {
        }
        
        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="unitNums"></param>
        public void Execute(int[] unitNums) 
        {
            CommunicationConfig.AbnormalStateStruct abnormalState;

            foreach (int unitNo in unitNums)
            {
                try
                {
                    // Pending window messages are processed before each unit, so the form can
                    // repaint and react between exchanges.
                    Application.DoEvents();
                    string SetNetType = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["NET_TYPE"].ToString(); 

                    if (SetNetType.Equals("1"))
                    {
                        // Address and port come from this unit's entry in Program.KMUnit and the
                        // local port is set to 0; the parameter set is assigned back onto CommBase
                        // so Interrupt04 goes to this unit.
                        var sparam = CommBase.CommunicationParameter.SocketSetupData;
                        sparam.RemoteAddress = Program.KMUnit[unitNo].EthernetIPAddr;
                        sparam.RemotePort = Program.KMUnit[unitNo].EthernetPortNo;
                        sparam.LocalPort = 0;
                        var param = CommBase.CommunicationParameter;
                        param.SocketSetupData = sparam;
                        CommBase.CommunicationParameter = param;
                    }
                    CommBase.InterruptCommunicationStart(unitNo, CommunicationConfig.ProcessNo.Interrupt04);
                    // A nonzero errState is assigned to the unit; a success leaves its earlier
                    // AbnormalState in place.
                    if (CommBase.AbnormalState.errState != 0)
                    {
                        Program.KMUnit[unitNo].AbnormalState = CommBase.AbnormalState;
                    }
                }
                catch (Exception ex)
                {
                    LogOutput.Err(ex);
                    // An exception is recorded as OtherError with the exception attached, so
                    // callers see it the same way as a communication error.
                    abnormalState = new CommunicationConfig.AbnormalStateStruct();
                    abnormalState.errState = CommunicationConfig.ErrState.OtherError;
                    abnormalState.exception = ex;
                    Program.KMUnit[unitNo].AbnormalState = abnormalState;
                }
            }
        }
    }
}
