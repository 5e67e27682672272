/*
 * Runs a connectivity check against one unit and, when it passes, reads the unit's settings back
 * into the shared Program.KMUnit entry. Execute first points the socket parameters at the unit
 * when the network type is "1", then runs Interrupt01 through CommBase. When the MC-protocol
 * device reports a parameter-number error, it retries once with Interrupt06. A failed check is
 * copied to the unit's AbnormalState; a passing one may go on to Interrupt18 and store the
 * temperature unit, conversion constants and charge unit price from the unit's CurrentTable.
 * CommBase must be set before Execute is called, and exceptions are logged and stored on the unit
 * as OtherError.
 */
using System;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.Utility;
using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Communications
{
    /// <summary>
    /// 割り込み処理：疎通確認処理   
    /// </summary>
    public class CommInterruptTest
    {

        #region "***** メンバ変数 *****"

        private CommunicationBase _commBase = null;                  // 通信基本クラス
        private KMUnit[] _kmUnit = null;                            // ユニット

        /// <summary>
        /// Becomes true only when the Interrupt18 unit-information read reports an error, and is
        /// cleared at the start of each Execute, so it describes the latest call alone.
        /// </summary>
        private bool _failedGetUnitFlg = false;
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

        /// <summary>
        ///　ユニット
        /// </summary>
        public KMUnit[] KMUnit
        {
            get { return this._kmUnit; }
            set { this._kmUnit = value; }
        }

        /// <summary>
        ///　ユニット情報取得失敗有無
        /// </summary>
        public bool FailedGetUnitFlg
        {
            get { return this._failedGetUnitFlg; }
        }

        #endregion

        /// <summary>
        /// コンストラクタ  
        /// </summary>
        public CommInterruptTest()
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
                _failedGetUnitFlg = false; 

                #region ネットワークタイプによる設定

                // Reads NET_TYPE from the first row of the BASE table; only the value "1" rewrites
                // the socket endpoint, and other types use CommBase's parameters as they are.
                string NetType = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["NET_TYPE"].ToString();

                if (NetType.Equals("1"))
                {
                    // The socket data and the whole parameter set are read, changed and assigned
                    // back through CommunicationParameter, so the new endpoint reaches CommBase
                    // even if these types are copied on read; address and port come from the
                    // target unit's Ethernet settings.
                    Library.Common.Communications.SocketConfig.SocketSetupData socketSetupData = CommBase.CommunicationParameter.SocketSetupData;
                    socketSetupData.RemoteAddress = Program.KMUnit[unitNo].EthernetIPAddr;
                    socketSetupData.RemotePort = Program.KMUnit[unitNo].EthernetPortNo;
                    socketSetupData.LocalPort = 0;
                    Library.Common.Communications.CommunicationConfig.SetupData kmUnitSetting = CommBase.CommunicationParameter;
                    kmUnitSetting.SocketSetupData = socketSetupData;
                    CommBase.CommunicationParameter = kmUnitSetting;
                }
                #endregion

                #region 通信処理

                // First connectivity attempt; its outcome is read afterwards from
                // CommBase.AbnormalState rather than from a return value.
                CommBase.InterruptCommunicationStart(unitNo, CommunicationConfig.ProcessNo.Interrupt01);

                //省エネナビ（MCプロトコル）でパラメータ番号エラーの場合
                if (CommBase.CommunicationParameter.TransferProtocol == CommunicationConfig.TransferProtocol.SmartEnergyNaviEtherNetMC
                    && CommBase.AbnormalState.errState == CommunicationConfig.ErrState.BusinessERR_ParamNo)
                {
                    // 送信種別に応じて優先データIDを切り替える
                    switch (CommBase.SendModbusKind)
                    {
                        // Both send kinds select PriorityDataIdKind.Nothing before the retry; any
                        // other SendModbusKind leaves the priority data ID as it was.
                        case "0":
                            // 機器データ    
                            CommBase.SetPriorityDataId(Library.Common.Communications.Equipment.Equipment.PriorityDataIdKind.Nothing);
                            break;

                        case "1":
                            // 盤設定
                            CommBase.SetPriorityDataId(Library.Common.Communications.Equipment.Equipment.PriorityDataIdKind.Nothing);
                            break;
                    }

                    // 疎通確認処理
                    CommBase.InterruptCommunicationStart(unitNo, CommunicationConfig.ProcessNo.Interrupt06);
                    // データＩＤを通常リードに戻す
                    CommBase.SetPriorityDataId(Library.Common.Communications.Equipment.Equipment.PriorityDataIdKind.Nothing);
                }

                // Checked after the optional retry, so when Interrupt06 ran, its result replaces
                // that of Interrupt01; for example, a parameter-number error followed by a clean
                // retry counts as success and continues to the lineup checks.
                if (CommBase.AbnormalState.errState != CommunicationConfig.ErrState.None)
                {
                    Program.KMUnit[unitNo].AbnormalState = CommBase.AbnormalState;
                }
                else
                {     
                    // ユニット名に機種名が含まれるか確認する
                    System.Data.DataView dv = new System.Data.DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
                    // Finds the lineup row whose No equals the unit's kind; if no row matches,
                    // dv[0] throws and the catch records OtherError.
                    dv.RowFilter = string.Format("{0}='{1}'", "No", Program.KMUnit[unitNo].UnitKind);
                    string Name = dv[0]["Name"].ToString();
                    // Unless the unit name contains the lineup model name or
                    // AppInit.CheckRelationalUnit accepts the unit, the call ends here counted as
                    // a pass, and no unit information is read or stored.
                    if (Program.KMUnit[unitNo].UnitName.IndexOf(Name) == -1 && !AppInit.CheckRelationalUnit(unitNo))
                    {
                        return;
                    }

                    // ユニット情報取得する？
                    dv = new System.Data.DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
                    dv.RowFilter = string.Format("{0}='{1}'", "No", Program.KMUnit[unitNo].UnitKind);
                    // Only a lineup UnitAcquisition value of "1" triggers the Interrupt18 read;
                    // any other value ends the call with the check counted as passed.
                    if (dv[0]["UnitAcquisition"].ToString() == "1")         // ユニット情報取得する
                    {
                        // ユニット情報取得する
                        CommBase.InterruptCommunicationStart(unitNo, CommunicationConfig.ProcessNo.Interrupt18);
                        if( CommBase.AbnormalState.errState != CommunicationConfig.ErrState.None)
                        {
                            Program.KMUnit[unitNo].AbnormalState = CommBase.AbnormalState;
                            _failedGetUnitFlg = true;   // ユニット情報取得失敗
                        }
                        else
                        {
                            // 取得したデータの格納
                            dv = new System.Data.DataView(Program.KMUnit[unitNo].UnitMemory.Tables["CurrentTable"]);

                            // 温度単位
                            dv.RowFilter = string.Format("{0}='{1}' OR {0}='{2}'", "ItemID", "IDC70162", "IDC60162");
                            // Each lookup accepts either of two item IDs and uses the first
                            // matching row; when neither exists the unit keeps its previous value,
                            // and GetUIValue converts the raw value using that row's Format.
                            if (dv.Count != 0)
                            {
                                string tempkind = ValueConvUtility.GetUIValue(dv[0]["Value"].ToString(), dv[0]["Format"].ToString());
                                // A converted value of "0" selects "C"; every other value selects
                                // "F".
                                if (tempkind == "0") Program.KMUnit[unitNo].TempratureUnit = "C";
                                else Program.KMUnit[unitNo].TempratureUnit = "F";
                            }

                            // 変換量１単位定数
                            dv.RowFilter = string.Format("{0}='{1}' OR {0}='{2}'", "ItemID", "IDC70178", "IDC60178");
                            if (dv.Count != 0)
                            {
                                Program.KMUnit[unitNo].ConvVal1Unit = ValueConvUtility.GetUIValue(dv[0]["Value"].ToString(), dv[0]["Format"].ToString());  // データフォーマットより UI 値に変換して格納する
                            }

                            // 変換量２単位定数
                            dv.RowFilter = string.Format("{0}='{1}' OR {0}='{2}'", "ItemID", "IDC70180", "IDC60180");
                            if (dv.Count != 0)
                            {
                                Program.KMUnit[unitNo].ConvVal2Unit = ValueConvUtility.GetUIValue(dv[0]["Value"].ToString(), dv[0]["Format"].ToString());  // データフォーマットより UI 値に変換して格納する
                            }

                            // 料金単位単価
                            dv.RowFilter = string.Format("{0}='{1}' OR {0}='{2}'", "ItemID", "IDC70168", "IDC60168");

                            if (dv.Count != 0)
                            {
                                Program.KMUnit[unitNo].ChargeValUnit = ValueConvUtility.GetUIValue(dv[0]["Value"].ToString(), dv[0]["Format"].ToString());  // データフォーマットより UI 値に変換して格納する
                            }
                            //温度単位更新
                            dv.RowFilter = string.Format("{0}='{1}'", "ItemID", "IDC90005");
                            // Read after the first temperature lookup, so when IDC90005 is present
                            // its value overrides the unit set above.
                            if (dv.Count != 0)
                            {
                                string tempkind = ValueConvUtility.GetUIValue(dv[0]["Value"].ToString(), dv[0]["Format"].ToString());
                                if (tempkind == "0") Program.KMUnit[unitNo].TempratureUnit = "C";
                                else Program.KMUnit[unitNo].TempratureUnit = "F";
                            }

                            //接点割付
                            AppInit.CheckUpdateUnit(unitNo);
                        }
                    }
                }
                #endregion
            }
            catch (Exception err)
            {            
                // The exception is logged and then stored as OtherError on the unit, so callers
                // see it through AbnormalState just like a communication error; FailedGetUnitFlg
                // keeps whatever value it had when the throw happened.
                LogOutput.Err(err);

                Library.Common.Communications.CommunicationConfig.AbnormalStateStruct abnormalData = new Library.Common.Communications.CommunicationConfig.AbnormalStateStruct();
                abnormalData.errState = Library.Common.Communications.CommunicationConfig.ErrState.OtherError;

                abnormalData.exception = err;

                Program.KMUnit[unitNo].AbnormalState = abnormalData;
            }
        }
    }

}
