/*
 * Runs the Interrupt20 communication for one unit through the CommunicationBase that the caller
 * must assign to CommBase before calling Execute. When NET_TYPE in the KMNet BASE table is "1",
 * the socket settings are first pointed at the unit's IP address and port from Program.KMUnit. A
 * non-None error state reported by CommBase, or any exception (logged and recorded as OtherError),
 * is copied into the unit's AbnormalState. On success the unit's previous state is left unchanged.
 */
using System;
using System.Windows.Forms;
using Omron.EasyKM;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM.Communications
{
    /// <summary>
    /// It performs the threshold writing communication.
    /// </summary>
    public class CommInterruptThresholdWrite
    {
        /// <summary>
        /// The communication base instance.
        /// </summary>
        private CommunicationBase _commBase;
        /// <summary>
        /// Gets or sets the communication base instance.
        /// </summary>
        public CommunicationBase CommBase
        {
            get { return _commBase; }
            set { _commBase = value; }
        }
        /// <summary>
        /// Initializes a new instance of the CommInterruptThresholdWrite class.
        /// </summary>
        public CommInterruptThresholdWrite()
        {
        }
        /// <summary>
        /// Executes this process.
        /// </summary>
        /// <param name="unitNo">
        /// The unit number.
        /// </param>
        public void Execute(int unitNo)
        {
            CommunicationConfig.AbnormalStateStruct commAbnormalState;

            try
            {
                // Lets pending window messages run before the communication starts.
                Application.DoEvents();

                // Socket通信時、ソケット情報の接続先アドレスとポート、および自機側ポート番号を更新
                string netType = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["NET_TYPE"].ToString();
                if (netType.Equals("1"))
                {
                    // The socket settings and the whole parameter set are read into locals,
                    // edited, and then assigned back in turn, so the new target reaches CommBase
                    // through its CommunicationParameter setter.
                    SocketConfig.SocketSetupData sockSetup = CommBase.CommunicationParameter.SocketSetupData;
                    sockSetup.RemoteAddress = Program.KMUnit[unitNo].EthernetIPAddr;
                    sockSetup.RemotePort = Program.KMUnit[unitNo].EthernetPortNo;
                    sockSetup.LocalPort = 0;
                    CommunicationConfig.SetupData commSetup = CommBase.CommunicationParameter;
                    commSetup.SocketSetupData = sockSetup;
                    CommBase.CommunicationParameter = commSetup;
                }

                CommBase.InterruptCommunicationStart(unitNo, CommunicationConfig.ProcessNo.Interrupt20);
                // Only a failed state is copied to the unit, so a success does not clear an
                // earlier error; the reset methods in AppInit do that.
                if (CommBase.AbnormalState.errState != CommunicationConfig.ErrState.None)
                {
                    Program.KMUnit[unitNo].AbnormalState = CommBase.AbnormalState;
                }
            }
            catch (Exception except)
            {
                // 例外発生時は例外通信エラーをセット
                LogOutput.Err(except);
                // A fresh state object is built so the unit records OtherError together with the
                // caught exception.
                commAbnormalState = new CommunicationConfig.AbnormalStateStruct();
                commAbnormalState.errState = CommunicationConfig.ErrState.OtherError;
                commAbnormalState.exception = except;
                Program.KMUnit[unitNo].AbnormalState = commAbnormalState;
            }
        }
    }
}
