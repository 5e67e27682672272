/*
 * Sends process Interrupt22 to each listed unit in turn and records any error on that unit in
 * Program.KMUnit. Each unit is handled in its own try, so a failing unit is logged and marked
 * while the rest are still processed; nothing is returned and no failure count is kept. CommBase
 * must be set first, since its socket settings are rewritten per unit when NET_TYPE is "1".
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Communications
{
    /// <summary>
    /// 計測モード切換処理クラス
    /// </summary>
    [PermissionSetAttribute(SecurityAction.LinkDemand, Name = "FullTrust")]
    [PermissionSetAttribute(SecurityAction.InheritanceDemand, Name = "FullTrust")]
    public class CommInterruptOpeShiftMeasureMode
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
        public CommInterruptOpeShiftMeasureMode()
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
                    // repaint and handle input between exchanges.
                    Application.DoEvents();
                    string SetNetType = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["NET_TYPE"].ToString(); 

                    if (SetNetType.Equals("1"))
                    {
                        // The address and port come from this unit and the local port is set to 0;
                        // assigning the parameter set back onto CommBase makes the next call go to
                        // this unit.
                        var sparam = CommBase.CommunicationParameter.SocketSetupData;
                        sparam.RemoteAddress = Program.KMUnit[unitNo].EthernetIPAddr;
                        sparam.RemotePort = Program.KMUnit[unitNo].EthernetPortNo;
                        sparam.LocalPort = 0;
                        var param = CommBase.CommunicationParameter;
                        param.SocketSetupData = sparam;
                        CommBase.CommunicationParameter = param;
                    }
                    
                    CommBase.InterruptCommunicationStart(unitNo, CommunicationConfig.ProcessNo.Interrupt22);
                    // Only a nonzero errState is stored, so a unit whose call succeeds keeps
                    // whatever AbnormalState it already had.
                    if (CommBase.AbnormalState.errState != 0)
                    {
                        Program.KMUnit[unitNo].AbnormalState = CommBase.AbnormalState;
                    }
                }
                catch (Exception ex)
                {
                    LogOutput.Err(ex);
                    // A thrown exception is turned into an OtherError state carrying the exception,
                    // the same form used for communication errors.
                    abnormalState = new CommunicationConfig.AbnormalStateStruct();
                    abnormalState.errState = CommunicationConfig.ErrState.OtherError;
                    abnormalState.exception = ex;
                    Program.KMUnit[unitNo].AbnormalState = abnormalState;
                }
            }
        }
    }
}
