/*
 * Sends the time-setting request (Interrupt05) through CommBase, either to one unit or, when
 * unitNo is -1, to every configured unit. For the Ethernet network type with unitNo -1, it gathers
 * the distinct IP and port pairs of named units whose lineup entry enables time setting, then
 * sends once per pair. With a real unit number, it points the socket at that unit before sending.
 * Other network types send a single request with unitNo passed through unchanged. Errors and
 * exceptions are copied to Program.KMUnit only when unitNo is a real index; exceptions are always
 * logged.
 */
using System;
using System.Collections.Generic;
using Omron.EasyKM.Library.Common.Communications;

namespace Omron.EasyKM.Communications
{
    /// <summary>
    /// 割り込み処理：時刻設定処理
    /// </summary>
    public class CommInterruptTimeWrite
    {

        #region "***** メンバ変数 *****"
        private CommunicationBase _commBase = null;                  // 通信基本クラス
        #endregion

        #region "***** プロパティ *****"

        /// <summary>
        ///　通信基本クラス
        /// </summary>
        public CommunicationBase CommBase
        {
            get { return this._commBase; }
            set { this._commBase = value; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommInterruptTimeWrite()
        {
            // なし
        }

        /// <summary>
        /// 処理実行する
        /// </summary>
        /// <param name="unitNo">ユニット番号</param>
        public void Execute(int unitNo)
        {
            try
            {
                // Lets the Windows Forms message loop process pending events before the blocking
                // communication starts.
                System.Windows.Forms.Application.DoEvents();

                #region ネットワークタイプによる設定

                // ネットワークタイプを取得する
                string NetType = Program.SettingData.KMNet.Tables["BASE"].Rows[ 0 ]["NET_TYPE"].ToString();
                // Only NET_TYPE "1" sets socket endpoints here; inside it, unitNo -1 selects the
                // all-units path, and any other value is used directly as an index into
                // Program.KMUnit.
                if (NetType.Equals("1"))     // Ethernet
                {
                    // 全ユニットループ
                    if (unitNo == -1)
                    {
                        // IP設定列情報を含む列リストを作成（重複しない）
                        List<EtherCommInfo> commList = new List<EtherCommInfo>();
                        
                        // One lineup view is reused, and its RowFilter is replaced for each unit
                        // column.
                        System.Data.DataView dv = new System.Data.DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
                        
                        //全ユニットループ
                        foreach (System.Data.DataColumn Column in Program.SettingData.KMInf.Tables["UNIT_NAME"].Columns)
                        {
                            // 列にユニット名が入っているか?
                            if (Program.SettingData.KMInf.Tables["UNIT_NAME"].Rows[ 0 ][Column].ToString().Length != 0)
                            {
                                // Each UNIT_NAME column name is parsed as a unit number, so a
                                // non-numeric name makes int.Parse throw into the catch; a unit
                                // kind with no lineup row, or with TimeSetting "0", is skipped.
                                dv.RowFilter = string.Format("{0}='{1}'", "No", Program.KMUnit[int.Parse(Column.ColumnName)].UnitKind.ToString());
                                if (dv.Count != 0 && dv[0]["TimeSetting"].ToString() != "0")       // 時刻設定処理＝有無
                                {
                                    EtherCommInfo info = new EtherCommInfo();
                                    info.ipAddr = Program.KMUnit[int.Parse(Column.ColumnName)].EthernetIPAddr;
                                    info.portNo = Program.KMUnit[int.Parse(Column.ColumnName)].EthernetPortNo;

                                    //リストに登録されてなければ追加
                                    int cnt = 0;
                                    // Linear scan for an entry with the same IP and port, where
                                    // cnt only serves as a found flag; for example, two units on
                                    // the same IP and port produce one entry, so that endpoint
                                    // gets one request.
                                    foreach (EtherCommInfo pair in commList)
                                    {
                                        // IPとポートが一致していれば同じもの
                                        if (pair.ipAddr == info.ipAddr && pair.portNo == info.portNo)
                                        {
                                            cnt = 1;
                                            break;
                                        }
                                    }

                                    //みつからなかったら
                                    if (cnt == 0)
                                    {
                                        //ペアをリストに登録する
                                        commList.Add(info);
                                    }
                                }
                            }
                        }

                        // IP設定をペアでループ
                        foreach (EtherCommInfo pair in commList)
                        {
                            // ソケット通信の設定を行う
                            Library.Common.Communications.SocketConfig.SocketSetupData socketSetupData = 
                                CommBase.CommunicationParameter.SocketSetupData;
                            // Each pair rewrites the remote endpoint before its Interrupt05 call,
                            // and after the loop CommunicationParameter still holds the last
                            // pair's endpoint.
                            socketSetupData.RemoteAddress = pair.ipAddr;
                            socketSetupData.RemotePort = pair.portNo;
                            socketSetupData.LocalPort = 0;
                            Library.Common.Communications.CommunicationConfig.SetupData kmUnitSetting = CommBase.CommunicationParameter;
                            kmUnitSetting.SocketSetupData = socketSetupData;
                            CommBase.CommunicationParameter = kmUnitSetting;
                            // unitNo stays -1 here, and no AbnormalState is copied inside this
                            // loop, so send errors on the all-units path are not stored on any
                            // unit.
                            CommBase.InterruptCommunicationStart(unitNo, CommunicationConfig.ProcessNo.Interrupt05);
                        }
                    }
                    else
                    {
                        // ソケット通信の設定を行う
                        Library.Common.Communications.SocketConfig.SocketSetupData socketSetupData = 
                            CommBase.CommunicationParameter.SocketSetupData;
                        // Same read, change and write-back of the parameters as in the loop, using
                        // the single unit's address and port.
                        socketSetupData.RemoteAddress = Program.KMUnit[unitNo].EthernetIPAddr;
                        socketSetupData.RemotePort = Program.KMUnit[unitNo].EthernetPortNo;
                        socketSetupData.LocalPort = 0;
                        Library.Common.Communications.CommunicationConfig.SetupData kmUnitSetting = CommBase.CommunicationParameter;
                        kmUnitSetting.SocketSetupData = socketSetupData;
                        CommBase.CommunicationParameter = kmUnitSetting;

                        // 処理実行する
                        CommBase.InterruptCommunicationStart(unitNo, CommunicationConfig.ProcessNo.Interrupt05);

                        // 電文送信エラーありか?
                        if (CommBase.AbnormalState.errState != CommunicationConfig.ErrState.None)
                        {
                            Program.KMUnit[unitNo].AbnormalState = CommBase.AbnormalState;
                        }
                    }
                }
                else
                {
                    #region 通信処理

                    // 処理実行する
                    CommBase.InterruptCommunicationStart(unitNo, CommunicationConfig.ProcessNo.Interrupt05);

                    // 電文送信エラーありか?
                    if (CommBase.AbnormalState.errState != CommunicationConfig.ErrState.None && unitNo != -1)
                    {
                        // The -1 check in the condition guards this index, because -1 is not a
                        // position in Program.KMUnit; an all-units request on this path therefore
                        // leaves errors unrecorded.
                        Program.KMUnit[unitNo].AbnormalState = CommBase.AbnormalState;
                    }
                    #endregion

                }
                #endregion
            }
            catch (Exception err)
            {
                Library.Common.FileIO.LogOutput.Err(err);

                Library.Common.Communications.CommunicationConfig.AbnormalStateStruct abnormalData = new Library.Common.Communications.CommunicationConfig.AbnormalStateStruct();
                abnormalData.errState = Library.Common.Communications.CommunicationConfig.ErrState.OtherError;

                abnormalData.exception = err;

                // Skipped for -1 for the same reason; the exception has already been logged above.
                if (unitNo != -1)
                {
                    Program.KMUnit[unitNo].AbnormalState = abnormalData;
                }
            }
        }
        /// <summary>
        /// IPアドレスとポート番号を持つ構造体
        /// </summary>
        private struct EtherCommInfo
        {
            /// <summary>
            /// Compared field by field in the duplicate check, so two entries count as the same
            /// endpoint only when both the IP string and the port match exactly.
            /// </summary>
            public string ipAddr;   //IPアドレス
            public int portNo;      //ポート番号
        }
    }
}
