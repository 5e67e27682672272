/*
 * Runs one interrupt communication with a single unit for a process number chosen by the caller.
 * CommBase must be assigned before Execute is called. When NET_TYPE is "1", the unit's Ethernet
 * address and port are copied into the socket settings first. Any error reported by CommBase, or
 * any exception, is stored on that unit's AbnormalState, and exceptions are logged rather than
 * rethrown.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;

using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Communications {
    public class CommInterruptExtract {

        public CommunicationBase CommBase {
            get { return this._commBase; }
            set { this._commBase = value; }
        }
        private CommunicationBase _commBase;

        public CommInterruptExtract() {
        }

        public void Execute(int unitNo, CommunicationConfig.ProcessNo processNo) {

            try {
            
                Application.DoEvents();

                // 通信マネージャ情報設定

                string netType = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["NET_TYPE"].ToString();
                if (netType.Equals("1")) {
                    SocketConfig.SocketSetupData socketData = CommBase.CommunicationParameter.SocketSetupData;
                    socketData.RemoteAddress = Program.KMUnit[unitNo].EthernetIPAddr;
                    socketData.RemotePort = Program.KMUnit[unitNo].EthernetPortNo;
                    socketData.LocalPort = 0;
                    // The changed socket data is assigned back through CommunicationParameter, not
                    // edited in place, so CommBase gets the new target.
                    CommunicationConfig.SetupData communication = this.CommBase.CommunicationParameter;
                    communication.SocketSetupData = socketData;
                    this.CommBase.CommunicationParameter = communication;
                }

                // 通信開始
                CommBase.InterruptCommunicationStart(unitNo, processNo);

                // Only an error overwrites the unit's state; after a successful call, any earlier
                // AbnormalState is left as it was.
                if (CommBase.AbnormalState.errState != CommunicationConfig.ErrState.None) {
                    Program.KMUnit[unitNo].AbnormalState = CommBase.AbnormalState;
                }
            } catch (Exception e) {
                LogOutput.Err(e);

                // An exception is recorded as OtherError and carries the exception itself.
                CommunicationConfig.AbnormalStateStruct abnormal = new CommunicationConfig.AbnormalStateStruct();

                abnormal.errState = CommunicationConfig.ErrState.OtherError;
                abnormal.exception = e;

                Program.KMUnit[unitNo].AbnormalState = abnormal;
            }

        }
    }
}
