/*
 * Runs one interrupt exchange with a KM unit and records the outcome on that unit. When NET_TYPE
 * in the KMNet BASE table is "1", it first points the shared CommunicationBase at the unit's
 * Ethernet address and port, then starts interrupt process Interrupt02. Any error state reported
 * by the communication object, or any exception raised along the way, is written to
 * Program.KMUnit[unitNo].AbnormalState. CommBase must be assigned before Execute is called.
 */
using System;
using System.Windows.Forms;

using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.Utility;
using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Communications
{
    /// <summary>
    /// [Class]割込みパラメータリードクラスです。
    /// </summary>
    public  class CommInterruptParamRead
    {
        //--- プロパティ宣言 ---

        /// <summary>
        /// 通信用クラス
        /// </summary>
        private CommunicationBase _commBase;
        /// <summary>
        /// 通信用クラス
        /// </summary>
        public CommunicationBase CommBase
        {
            get{ return _commBase; }
            set{ _commBase = value; }
        }

        //--- メソッド宣言 ---

        /// <summary>
        /// [Method]コンストラクタです。
        /// </summary>
        public CommInterruptParamRead() { }

        /// <summary>
        /// 通信スレッド処理。
        /// 引数の機器No.の対象機器へ割込みパラメータ要求して、
        /// 戻った電流情報を更新する処理を実行します。
        /// </summary>
        /// <param name="unitNo">機器No.</param>
        public void Execute(int unitNo)
        {
            // A null CommBase raises an exception inside this try and ends up as OtherError on the
            // unit instead of reaching the caller.
            try
            {
                // 他処理を可能にする
                Application.DoEvents();

                #region 通信設定

                string netType =
                    Program.SettingData.KMNet.Tables[ "BASE" ].Rows[0][ "NET_TYPE" ].ToString();

                // For any other NET_TYPE the communication parameters are left as they are.
                if ( netType.Equals( "1" ) )
                {
                    SocketConfig.SocketSetupData socketData = _commBase.CommunicationParameter.SocketSetupData;
                    socketData.RemoteAddress = Program.KMUnit[ unitNo ].EthernetIPAddr;
                    socketData.RemotePort = Program.KMUnit[ unitNo ].EthernetPortNo;
                    socketData.LocalPort = 0;

                    // The updated socket data is put into the setup and the setup assigned back to
                    // CommunicationParameter, so the change reaches the communication object
                    // rather than staying in local variables.
                    CommunicationConfig.SetupData commSetup = _commBase.CommunicationParameter;
                    commSetup.SocketSetupData = socketData;
                    _commBase.CommunicationParameter = commSetup;
                }

                #endregion

                // Afterwards the unit's AbnormalState is overwritten only when an error is
                // reported; a clean run leaves any earlier state on the unit as it was.
                _commBase.InterruptCommunicationStart( 
                    unitNo, CommunicationConfig.ProcessNo.Interrupt02 );

                // KM機器クラスへの異常情報更新
                if ( _commBase.AbnormalState.errState != CommunicationConfig.ErrState.None )
                    Program.KMUnit[ unitNo ].AbnormalState = _commBase.AbnormalState;
            }
            catch ( Exception ex )
            {
                // ログ出力
                LogOutput.Err( ex );

                // 通信例外によるプログラムエラーの場合はエラー発生通信フラグをセット。
                // ※上位側の異常チェック処理エラーとならないように。
                CommunicationConfig.AbnormalStateStruct errState = new CommunicationConfig.AbnormalStateStruct();
                // The exception is kept in the state so the caller's error check finds OtherError
                // together with its cause.
                errState.errState = CommunicationConfig.ErrState.OtherError;
                errState.exception = ex;
                Program.KMUnit[ unitNo ].AbnormalState = errState;
            }
        }
    }
}
