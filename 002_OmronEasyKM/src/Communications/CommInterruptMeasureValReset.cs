/*
 * Sends a measured-value reset request to each listed unit as an interrupt communication, choosing
 * one interrupt process number from the reset kind. CommBase must be set before Execute is called,
 * since every send goes through it. For each unit, when the network type setting is "1", the
 * socket target is first pointed at that unit's Ethernet address and port. An error status from
 * the send, or any exception thrown, is stored on that unit's AbnormalState and the loop moves on,
 * so one failing unit does not stop the others.
 */
using System;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.Communications;
using static Omron.EasyKM.Library.Common.SystemConfig;
using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Communications
{
    /// <summary>
    /// 中断通信(計測値リセット)
    /// Interrupted communication (Measure value reset))
    /// </summary>
    public class CommInterruptMeasureValReset
    {
        #region//*** クラス変数初期設定  Class Variable initializing ***
        /// <summary>
        /// If this is never set, accessing it inside the loop throws, and that unit is recorded as
        /// OtherError.
        /// </summary>
        private CommunicationBase _commBase;
        #endregion

        #region//*** クラスプロパティ  Class property ***
        public CommunicationBase CommBase
        {
            get { return _commBase; }
            set { _commBase = value; }
        }
        #endregion

        #region//*** コンストラクタ Constructor ***
        public CommInterruptMeasureValReset()
        {
        }
        #endregion

        #region//*** クラスメソッド   Class method ***
        /// <summary>
        /// メソッド概略(Method summary):
        /// 通信対象ユニット毎に中断処理で「計測値リセット」実行要求を伝える
        /// Inform "Measured value reset" start request in suspended state
        /// </summary>
        public void Execute(int[] unitNo, MeasureValResetKind kind)
        {
            // Starts as the integral reset number, so a kind not handled by the switch sends an
            // integral reset.
            CommunicationConfig.ProcessNo processNo = CommunicationConfig.ProcessNo.Interrupt29;

            //計測値リセット区分毎の中断番号を設定
            switch (kind)
            {
                case MeasureValResetKind.Integral:
                    processNo = CommunicationConfig.ProcessNo.Interrupt29;
                    break;
                case MeasureValResetKind.Arbitrary:
                    processNo = CommunicationConfig.ProcessNo.Interrupt30;
                    break;
                case MeasureValResetKind.History:
                    processNo = CommunicationConfig.ProcessNo.Interrupt31;
                    break;
                case MeasureValResetKind.Log:
                    processNo = CommunicationConfig.ProcessNo.Interrupt32;
                    break;
                case MeasureValResetKind.Max:
                    processNo = CommunicationConfig.ProcessNo.Interrupt33;
                    break;
                case MeasureValResetKind.Min:
                    processNo = CommunicationConfig.ProcessNo.Interrupt34;
                    break;
            }

            // An empty array sends nothing, and a null array throws here, outside the per-unit try
            // block.
            foreach (int unit in unitNo)
            {
                try
                {
                    // Lets the window process pending messages between units, so the UI stays
                    // responsive while many units are handled.
                    Application.DoEvents();

                    //-----------------------------------------------
                    // ネット種別を読み込む 
                    //-----------------------------------------------
                    string sNetType = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["NET_TYPE"].ToString();
                    // Only for network type "1" is the remote target changed; for any other value
                    // the current communication parameters are used as they are.
                    if (sNetType.Equals("1"))
                    {
                        #region//*** 送信前に通信先をセットする ***
                        // The setup is read, edited and then assigned back through the
                        // CommunicationParameter setter, so the new target reaches CommBase even
                        // if these values are copies.
                        SocketConfig.SocketSetupData socket = CommBase.CommunicationParameter.SocketSetupData;
                        socket.RemoteAddress = Program.KMUnit[unit].EthernetIPAddr;
                        socket.RemotePort = Program.KMUnit[unit].EthernetPortNo;
                        socket.LocalPort = 0;
                        CommunicationConfig.SetupData communicationParameter = CommBase.CommunicationParameter;
                        communicationParameter.SocketSetupData = socket;
                        CommBase.CommunicationParameter = communicationParameter;
                        #endregion
                    }

                    //中断通信開始処理
                    CommBase.InterruptCommunicationStart(unit, processNo);

                    //異常状態をユニットにセット
                    if (CommBase.AbnormalState.errState != CommunicationConfig.ErrState.None)
                    {
                        // Only an error status is copied; after a successful send the unit keeps
                        // whatever AbnormalState it already had.
                        Program.KMUnit[unit].AbnormalState = CommBase.AbnormalState;
                    }
                }
                catch (Exception e)
                {
                    LogOutput.Err(e);   //エラーログ出力

                    //中断通信開始処理失敗(想定外のエラー)
                    CommunicationConfig.AbnormalStateStruct abnormalState = new CommunicationConfig.AbnormalStateStruct();
                    // Unexpected exceptions are recorded as OtherError with the exception
                    // attached, so the caller can inspect the cause per unit.
                    abnormalState.errState = CommunicationConfig.ErrState.OtherError;
                    abnormalState.exception = e;
                    Program.KMUnit[unit].AbnormalState = abnormalState;
                }
            }
        }
        #endregion
    }
}
