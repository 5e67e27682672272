/*
 * Sends process Interrupt25 to a single unit and records any error on that unit in Program.KMUnit.
 * Unlike the other interrupt classes here it takes one unit number rather than an array. CommBase
 * must be set before Execute; exceptions inside the try are logged and stored on the unit instead
 * of reaching the caller.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;

using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Communications
{
    /// <summary>
    /// 閾値設定（二値化）読込クラス
    /// </summary>
    [PermissionSetAttribute(SecurityAction.LinkDemand, Name = "FullTrust")]
    [PermissionSetAttribute(SecurityAction.InheritanceDemand, Name = "FullTrust")]
    public class CommInterruptThresholdRead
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
        public CommInterruptThresholdRead()
        {
        }

        /// <summary>
        /// 実行処理
        /// </summary>
        /// <param name="unitNo"></param>
        public void Execute(int unitNo)
        {
            try
            {
                // Window messages are processed before the exchange starts.
                Application.DoEvents();
                // When NET_TYPE in the first BASE row is "1", the socket target is set to this
                // unit's Ethernet address and port, with local port 0, and written back onto
                // CommBase before the call.
                string SetNetType = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["NET_TYPE"].ToString();

                if (SetNetType.Equals("1"))
                {
                    var sparam = CommBase.CommunicationParameter.SocketSetupData;
                    sparam.RemoteAddress = Program.KMUnit[unitNo].EthernetIPAddr;
                    sparam.RemotePort = Program.KMUnit[unitNo].EthernetPortNo;
                    sparam.LocalPort = 0;
                    var param = CommBase.CommunicationParameter;
                    param.SocketSetupData = sparam;
                    CommBase.CommunicationParameter = param;
                }
                //判定指標用の閾値を取得
                CommBase.InterruptCommunicationStart(unitNo, CommunicationConfig.ProcessNo.Interrupt25);

                // Only a nonzero errState is stored, so a successful read leaves the unit's
                // earlier AbnormalState unchanged.
                if (CommBase.AbnormalState.errState != 0)
                {
                    Program.KMUnit[unitNo].AbnormalState = CommBase.AbnormalState;
                }
            }
            catch (Exception ex)
            {
                LogOutput.Err(ex);
                // An exception is stored as OtherError along with the exception, the same form
                // used for a communication error.
                var abnormalState = new CommunicationConfig.AbnormalStateStruct();
                abnormalState.errState = CommunicationConfig.ErrState.OtherError;
                abnormalState.exception = ex;
                Program.KMUnit[unitNo].AbnormalState = abnormalState;
            }
        }
    }
}
