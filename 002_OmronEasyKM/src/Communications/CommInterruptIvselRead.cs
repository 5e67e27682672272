/*
 * Reads from one unit with a fixed interrupt process, Interrupt19, through CommBase, which must be
 * set before Execute. When NET_TYPE is "1", the socket target is first set to that unit's Ethernet
 * address and port. Errors from CommBase or any caught exception are written to the unit's
 * AbnormalState, and exceptions are logged instead of rethrown.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;

using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Communications {
    /// <summary>
    /// Code that links to or derives from this class must have full trust.
    /// </summary>
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    [PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
    public class CommInterruptIVSelRead {
        public CommunicationBase CommBase {
            get { return this._commBase; }
            set { this._commBase = value; }
        }
        private CommunicationBase _commBase;

        public CommInterruptIVSelRead() {
        }
        
        public void Execute(int unitNo) {

            try {
                Application.DoEvents();

                // 通信マネージャ情報設定
                string netType = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["NET_TYPE"].ToString();
                if (netType.Equals("1")) {
                    SocketConfig.SocketSetupData socketData = CommBase.CommunicationParameter.SocketSetupData;
                    socketData.RemoteAddress = Program.KMUnit[unitNo].EthernetIPAddr;
                    socketData.RemotePort = Program.KMUnit[unitNo].EthernetPortNo;
                    socketData.LocalPort = 0;
                    // The socket data is written back through CommunicationParameter so CommBase
                    // uses the unit's address and port.
                    CommunicationConfig.SetupData communication = this.CommBase.CommunicationParameter;
                    communication.SocketSetupData = socketData;
                    this.CommBase.CommunicationParameter = communication;
                }
                
                // 通信開始
                CommBase.InterruptCommunicationStart(unitNo, CommunicationConfig.ProcessNo.Interrupt19);

                // A call with no error keeps the unit's previous AbnormalState unchanged.
                if (CommBase.AbnormalState.errState != CommunicationConfig.ErrState.None) {
                    Program.KMUnit[unitNo].AbnormalState = CommBase.AbnormalState;
                }


            } catch (Exception e) {

                LogOutput.Err(e);
                // Caught exceptions become OtherError, with the exception kept for later
                // inspection.
                CommunicationConfig.AbnormalStateStruct abnormal = new CommunicationConfig.AbnormalStateStruct();

                abnormal.errState = CommunicationConfig.ErrState.OtherError;
                abnormal.exception = e;

                Program.KMUnit[unitNo].AbnormalState = abnormal;
                
            }

        }
    }
}
