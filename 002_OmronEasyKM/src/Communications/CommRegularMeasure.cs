/*
 * Runs one regular-measurement cycle over the configured measuring units and writes each
 * successful reading to CSV measurement files. Execute walks the units. For each unit in measuring
 * mode it retargets CommBase to that unit when the network is Ethernet and starts regular
 * communication. On success it rolls the unit's timestamps and hands off to a single-unit or
 * multi-unit writer, chosen by the lineup table's Type: the first writes one row of fixed item
 * columns plus high/low pairs combined into counters, and the second writes one file per enabled
 * terminal with columns taken from the lineup's terminal, phase-wire and item tables. Failures are
 * stored on the unit's AbnormalState rather than thrown, and once every unit has been visited the
 * measurement files may be copied to a user folder on the configured cycle. CommBase and KMUnit
 * must be assigned before Execute, and all other state is read from and written to Program.KMUnit
 * and Program.SettingData.
 */
namespace Omron.EasyKM.Communications
{
    using Omron.EasyKM.Library.Common;
    using Omron.EasyKM.Library.Common.Communications;
    using Omron.EasyKM.Library.Common.Data.Tables;
    using Omron.EasyKM.Library.Common.FileIO;
    using Omron.EasyKM.Library.Common.Utility;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    internal class CommRegularMeasure
    {
        /// <summary>
        /// Shared by every unit in turn: Execute rewrites its socket parameters for each Ethernet
        /// unit and reads its AbnormalState right after each RegularCommunicationStart call to
        /// decide that unit's outcome.
        /// </summary>
        private Omron.EasyKM.Library.Common.Communications.CommunicationBase _commBase;
        /// <summary>
        /// Execute uses only this array's Length, as the loop bound; the unit objects it reads and
        /// updates come from Program.KMUnit at the same index.
        /// </summary>
        private Omron.EasyKM.Library.Common.Communications.Unit.KMUnit[] _kmUnit;

        public Omron.EasyKM.Library.Common.Communications.CommunicationBase CommBase
        {
            get { return this._commBase; }
            set { this._commBase = value; }
        }

        public Omron.EasyKM.Library.Common.Communications.Unit.KMUnit[] KMUnit
        {
            get { return this._kmUnit; }
            set { this._kmUnit = value; }
        }

        /// <summary>
        /// Leaves both fields null: KMUnit must be set before Execute reads its Length, and
        /// CommBase before the first unit in measuring mode is reached.
        /// </summary>
        public CommRegularMeasure()
        {
        }

        /// <summary>
        /// Execute regular measure
        /// </summary>
        /// <param name="timeStamp"></param>
        public void Execute(DateTime timeStamp)
        {
            // Holds the writer's result for the unit being processed; a false result marks that
            // unit with a Writing error after the switch.
            bool retFileOutput = false;

            // Lineup table that maps a unit kind, held in column No, to its Type, which picks the
            // writer below; it is fetched once per Execute call and searched per unit.
            DataTable dtMeasInf = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
            DataRow[] rows = null;

            // Index 0 is skipped, so units are numbered from 1. The same index selects the unit in
            // Program.KMUnit, column i-1 of the OBJECT mode row, and is passed to
            // RegularCommunicationStart and the writers as the unit number. Example: with an array
            // of length 4, units 1, 2 and 3 are processed and mode columns 0, 1 and 2 are read.
            for (int i = 1; i <= this._kmUnit.Length - 1; i++)
            {
                // Each unit has its own try, so an exception for one unit is logged and recorded
                // on that unit while the loop goes on to the next.
                try
                {
                    // Lets the Windows Forms message queue run between units, so the UI keeps
                    // handling messages while the cycle walks through the units.
                    Application.DoEvents();

                    // 測定ユニット情報を開く
                    Omron.EasyKM.Library.Common.Communications.Unit.KMUnit unit = Program.KMUnit[i];

                    // Without the OBJECT table no unit's mode can be read, so the problem is
                    // reported and the break stops the loop for all remaining units; the user-file
                    // copy after the loop still runs.
                    if (Program.SettingData.KMInf.Tables["OBJECT"] == null)
                    {
                        Omron.EasyKM.Library.Common.Utility.AgencyForm.ExceptionHandling("CommRegularMeasure", new NullReferenceException());
                        break;
                    }
                    // 接続モードが"計測"。
                    Object modeOnline = Program.SettingData.KMInf.Tables["OBJECT"].Rows[0].ItemArray[i - 1];

                    // 計測モードが"計測"の場合
                    if (modeOnline.ToString().Equals("1"))
                    {
                        // ネットワーク区分取得
                        string strNetType = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["NET_TYPE"].ToString();

                        // Ethernetの場合
                        if (strNetType.Equals("1"))
                        {
                            // Ethernet only: the socket settings are read from CommBase, the
                            // remote endpoint is replaced with this unit's IP address and port,
                            // and the result is assigned back through CommunicationParameter so
                            // the following RegularCommunicationStart targets this unit. For any
                            // other network type the parameters are left as they are.
                            SocketConfig.SocketSetupData sockSetup = this.CommBase.CommunicationParameter.SocketSetupData;
                            sockSetup.RemoteAddress = Program.KMUnit[i].EthernetIPAddr;
                            sockSetup.RemotePort = Program.KMUnit[i].EthernetPortNo;
                            sockSetup.LocalPort = 0;
                            CommunicationConfig.SetupData st = this.CommBase.CommunicationParameter;
                            st.SocketSetupData = sockSetup;
                            this.CommBase.CommunicationParameter = st;
                        }

                        // 定周期通信を開始する
                        _commBase.RegularCommunicationStart(i,CommunicationConfig.ProcessNo.Regular01);

                        // タイムアウト状態判定
                        if (this.CommBase.AbnormalState.errState != CommunicationConfig.ErrState.None)
                        {
                            // 異常状態を保持
                            Program.KMUnit[i].AbnormalState = this._commBase.AbnormalState;
                        }
                        else
                        {
                            // 前回測定時刻を取得
                            Program.KMUnit[i].PreviousTime = Program.KMUnit[i].CurrentTime;

                            // 現在測定時刻を取得
                            Program.KMUnit[i].CurrentTime = timeStamp;

                            // 測定機器テーブルの●番目のデータの型式を取得する
                            int kind = Program.KMUnit[i].UnitKind;

                            // テンプレートテーブルの種別を確認する
                            rows = dtMeasInf.Select(string.Format("{0}='{1}'", "No", kind));
                            // rows[0] throws when no lineup row has No equal to the unit kind; the
                            // catch below then marks the unit with a Writing error that carries
                            // the exception.
                            string measKind = rows[0]["Type"].ToString();

                            // Type 0 uses the fixed single-unit layout, while Types 1 and 2 share
                            // the per-terminal multi-unit writer. Any other value runs neither
                            // writer.
                            switch (measKind)
                            {
                                case "0":
                                    // 定周期測定テーブルに追加する
                                    retFileOutput = this.OutputCurrentRecordForSingleUnit(i, timeStamp);
                                    break;
                                case "1":
                                case "2":
                                    // 定周期測定テーブルに追加する
                                    retFileOutput = this.OutputCurrentRecordForMultiUnit(i, timeStamp);
                                    break;
                            }

                            // A writer returns false when a backup rename or a CSV write failed;
                            // the unit then gets a Writing state with no exception attached. A
                            // successful write leaves the unit's existing AbnormalState untouched.
                            if (retFileOutput == false)
                            {
                                CommunicationConfig.AbnormalStateStruct abnormal = new CommunicationConfig.AbnormalStateStruct();
                                abnormal.errState = CommunicationConfig.ErrState.Writing;
                                abnormal.exception = null;
                                Program.KMUnit[i].AbnormalState = abnormal;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception in this unit's step, whether from a settings lookup, the
                    // communication start or value parsing inside a writer, is logged and stored
                    // together with the exception as a Writing error on the unit.
                    LogOutput.Err(e);

                    CommunicationConfig.AbnormalStateStruct abnormal = new CommunicationConfig.AbnormalStateStruct();
                    abnormal.errState = CommunicationConfig.ErrState.Writing;
                    abnormal.exception = e;
                    Program.KMUnit[i].AbnormalState = abnormal;
                }
            }

            // 計測ファイルのコピー出力
            // OUTPUT_CYCLE is the environment screen's timing: 0 every measurement, 1 every 30
            // minutes, 2 every hour, 3 every day, at the moments CommRegularSummary writes those
            // summary files.
            DataRow userFile = Program.SettingData.KMInf.Tables[SystemConfig.KMINF_USER_FILE].Rows[0];
            // These settings reads sit outside any try, so a missing user-file table or row throws
            // to Execute's caller after all units have been handled.
            string cycle = userFile[SystemConfig.KMINF_USER_FILE_OUTPUT_CYCLE].ToString();
            // Copying happens only when the OUTPUT flag is "1" and the timestamp's hour and minute
            // match the cycle; seconds are not checked. Example: with cycle 1, stamps at 14:30 and
            // 15:00 copy while 14:45 does not; with cycle 2 only whole hours copy; with cycle 3
            // only 00:00 copies.
            if (userFile[SystemConfig.KMINF_USER_FILE_OUTPUT].ToString().Equals("1")
                && (cycle.Equals("0")
                    || (cycle.Equals("1") && (timeStamp.Minute == 30 || timeStamp.Minute == 0))
                    || (cycle.Equals("2") && timeStamp.Minute == 0)
                    || (cycle.Equals("3") && timeStamp.Hour == 0 && timeStamp.Minute == 0)))
            {
                // Destination folder from the user-file settings, handed to RcvFileCopy together
                // with the same timestamp that decided the cycle.
                string directory = userFile[SystemConfig.KMINF_USER_FILE_DIRECTORY].ToString();
                try
                {
                    // RcvFileCopy would create a missing folder: one that no longer exists is
                    // skipped and logged like the other file errors.
                    if (!Directory.Exists(directory))
                    {
                        throw new DirectoryNotFoundException(directory);
                    }
                    FileController.GetInstance(1).RcvFileCopy(directory, timeStamp);
                }
                catch (Exception e)
                {
                    // Copy failures are only logged: they change no unit's AbnormalState and are
                    // not rethrown.
                    LogOutput.Err(e);
                }
            }
        }

        /// <summary>
        /// 定周期測定テーブルに新規レコードを追加する
        /// </summary>
        /// <param name="unitNo">測定機器番号</param>
        /// <param name="timeStamp">測定時刻</param>
        /// <returns>録取成功：true/録取失敗：false</returns>
        private bool OutputCurrentRecordForSingleUnit(int unitNo, DateTime timeStamp)
        {
            // レコードの追加が成功判定
            bool retFile = true;
            
            // ユニット測定DataSetを作成する
            DataSet measDataSet = UnitMeasure.CreateDataSet(UnitMeasure.MachineType.Single);
            // Builds one row of the single-unit layout from the unit's CurrentTable memory,
            // creates a display title for every column, and writes the row with WriteAll to the
            // unit's measurement CSV for the directory date. It returns false if the backup rename
            // or the write fails; exceptions elsewhere, such as from decimal.Parse, are not caught
            // here and reach Execute's catch.
            DataRow dataRow = measDataSet.Tables["UnitMeasure"].NewRow();

            Omron.EasyKM.Library.Common.Communications.Unit.KMUnit unit = Program.KMUnit[unitNo];

            // CurrentTable holds the latest raw values of the unit as rows of ItemID, Value and
            // Format, the three columns the loop below reads.
            DataTable unitMem = unit.UnitMemory.Tables["CurrentTable"];

            // データ格納用のディレクトリの日付を決定する
            DateTime dirSetTime = timeStamp.Date;
            // A reading stamped at 00:00 closes the day that just ended, so its file goes under
            // the previous date, while 00:01 of the same day goes under that day. The check
            // ignores seconds, so a stamp at 00:00:45 is also filed under the previous date.
            if (timeStamp.ToString("HH:mm").Equals("00:00"))
            {
                dirSetTime = timeStamp.Date.AddDays(-1);
            }

            // 年月日項目をセットする
            dataRow["IGZ00001"] = timeStamp.ToString(Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString());

            // 時分秒項目をセットする
            dataRow["IGZ00002"] = timeStamp.ToString("HH':'mm':'ss");
            
            // 変数を定義
            string pwm1_spsA = null;
            // These hold the formatted halves of six counter pairs, each later combined as high
            // times 1,000,000 plus low; a half that never appears in CurrentTable stays null, and
            // then its combined column is left as NewRow created it.
            string pwm1_spsB = null;
            string pwm1_spsC = null;
            string pwm1_spsD = null;
            string pwm1_spsE = null;
            string pwm1_spsF = null;
            string pwm2_spsC = null;
            string pwm2_spsD = null;
            string pwm2_spsE = null;
            string pwm2_spsF = null;
            string pwm2_spsK = null;
            string pwm2_spsL = null;
            // The flags record which optional columns actually received a value, so the title step
            // adds the configured unit in brackets only for those and writes empty brackets
            // otherwise.
            bool flgIGZ00060 = false;
            bool flgValue1 = false;
            bool flgValue2 = false;
            bool flgChargeValue1 = false;
            bool flgChargeValue2 = false;
            bool flgChargeValue3 = false;
            bool flgChargeValue4 = false;

            // 通信生データから手動リアルタイム1の項目IDを比較する
            for (int i = 0; i < unitMem.Rows.Count; i++)
            {
                // Each raw row is matched by ItemID; items not named in the switch are ignored,
                // and if an ItemID appears twice the later row overwrites the earlier one.
                string itemid = unitMem.Rows[i]["ItemID"].ToString();
                // IGZ00003 to IGZ00060 (IGZ00035 is not listed) go straight into the same-named
                // column after GetUIValue formats the raw value with its Format; IGZ00061 to
                // IGZ00072 are kept in locals for combining below.
                switch (itemid)
                {
                    case "IGZ00003":
                        dataRow["IGZ00003"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00004":
                        dataRow["IGZ00004"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00005":
                        dataRow["IGZ00005"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00006":
                        dataRow["IGZ00006"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00007":
                        dataRow["IGZ00007"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00008":
                        dataRow["IGZ00008"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00009":
                        dataRow["IGZ00009"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00010":
                        dataRow["IGZ00010"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00011":
                        dataRow["IGZ00011"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00012":
                        dataRow["IGZ00012"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00013":
                        dataRow["IGZ00013"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00014":
                        dataRow["IGZ00014"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00015":
                        dataRow["IGZ00015"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00016":
                        dataRow["IGZ00016"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00017":
                        dataRow["IGZ00017"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00018":
                        dataRow["IGZ00018"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00019":
                        dataRow["IGZ00019"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00020":
                        dataRow["IGZ00020"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00021":
                        dataRow["IGZ00021"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00022":
                        dataRow["IGZ00022"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00023":
                        dataRow["IGZ00023"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00024":
                        dataRow["IGZ00024"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00025":
                        dataRow["IGZ00025"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00026":
                        dataRow["IGZ00026"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00027":
                        dataRow["IGZ00027"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00028":
                        dataRow["IGZ00028"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00029":
                        dataRow["IGZ00029"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00030":
                        dataRow["IGZ00030"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00031":
                        dataRow["IGZ00031"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00032":
                        dataRow["IGZ00032"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00033":
                        dataRow["IGZ00033"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00034":
                        dataRow["IGZ00034"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00036":
                        dataRow["IGZ00036"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00037":
                        dataRow["IGZ00037"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00038":
                        dataRow["IGZ00038"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00039":
                        dataRow["IGZ00039"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00040":
                        dataRow["IGZ00040"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00041":
                        dataRow["IGZ00041"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00042":
                        dataRow["IGZ00042"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00043":
                        dataRow["IGZ00043"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00044":
                        dataRow["IGZ00044"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00045":
                        dataRow["IGZ00045"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00046":
                        dataRow["IGZ00046"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00047":
                        dataRow["IGZ00047"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00048":
                        dataRow["IGZ00048"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00049":
                        dataRow["IGZ00049"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00050":
                        dataRow["IGZ00050"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00051":
                        dataRow["IGZ00051"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00052":
                        dataRow["IGZ00052"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00053":
                        dataRow["IGZ00053"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00054":
                        dataRow["IGZ00054"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00055":
                        dataRow["IGZ00055"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00056":
                        dataRow["IGZ00056"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00057":
                        dataRow["IGZ00057"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00058":
                        dataRow["IGZ00058"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00059":
                        dataRow["IGZ00059"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00060":
                        dataRow["IGZ00060"] = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        // Marks that the IGZ00060 column was filled, so its title gets the unit's
                        // temperature unit in brackets.
                        flgIGZ00060 = true;
                        break;
                    case "IGZ00061":
                        // Pairing used below: pwm1 A/B, C/D and E/F feed INZ00006, INZ00007 and
                        // INZ00008; pwm2 C/D feeds INZ00009; pwm2 E/F and K/L feed INZ00001 and
                        // INZ00002.
                        pwm1_spsA = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00062":
                        pwm1_spsB = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00063":
                        pwm1_spsC = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00064":
                        pwm1_spsD = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00065":
                        pwm1_spsE = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00066":
                        pwm1_spsF = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00067":
                        pwm2_spsC = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00068":
                        pwm2_spsD = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00069":
                        pwm2_spsE = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00070":
                        pwm2_spsF = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00071":
                        pwm2_spsK = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                    case "IGZ00072":
                        pwm2_spsL = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(unitMem.Rows[i]["Value"].ToString(),
                                       unitMem.Rows[i]["Format"].ToString());
                        break;
                }
            }

            // 1次積算流量瞬時値を単位変換する
            if (!string.IsNullOrEmpty(pwm2_spsE) && !string.IsNullOrEmpty(pwm2_spsF))
            {
                // Both halves must be present; the high part is scaled by one million and the low
                // part added. Example: "12" and "345678" give 12345678. decimal.Parse uses the
                // current culture and throws on text that is not a number in it, which propagates
                // out of this method.
                decimal value1;
                value1 = decimal.Parse(pwm2_spsE);
                value1 *= 1000000M;
                value1 += decimal.Parse(pwm2_spsF);
                // The combined value is stored as text formatted with the current culture, and the
                // flag lets the title step attach ConvVal1Unit.
                dataRow["INZ00001"] = value1.ToString();
                flgValue1 = true;
            }

            // 2次積算流量瞬時値を単位変換する
            if (!string.IsNullOrEmpty(pwm2_spsK) && !string.IsNullOrEmpty(pwm2_spsL))
            {
                // Same combination for the second flow counter: K is the high part and L the low
                // part, written to INZ00002.
                decimal value2;
                value2 = decimal.Parse(pwm2_spsK);
                value2 *= 1000000M;
                value2 += decimal.Parse(pwm2_spsL);
                dataRow["INZ00002"] = value2.ToString();
                flgValue2 = true;
            }

            // 1次積算電力充電項目を単位変換する
            if (!string.IsNullOrEmpty(pwm1_spsA) && !string.IsNullOrEmpty(pwm1_spsB))
            {
                // First charge counter: pwm1 A is the high part and B the low part.
                decimal normalChargeValue1;
                normalChargeValue1 = decimal.Parse(pwm1_spsA);
                normalChargeValue1 *= 1000000M;
                normalChargeValue1 += decimal.Parse(pwm1_spsB);
                dataRow["INZ00006"] = normalChargeValue1.ToString();
                flgChargeValue1 = true;
            }

            // 2次積算電力項目を単位変換する
            if (!string.IsNullOrEmpty(pwm1_spsC) && !string.IsNullOrEmpty(pwm1_spsD))
            {
                // Second charge counter from pwm1 C (high) and D (low), written to INZ00007.
                decimal normalChargeValue1;
                normalChargeValue1 = decimal.Parse(pwm1_spsC);
                normalChargeValue1 *= 1000000M;
                normalChargeValue1 += decimal.Parse(pwm1_spsD);
                dataRow["INZ00007"] = normalChargeValue1.ToString();
                flgChargeValue2 = true;
            }

            // 3次積算電力項目を単位変換する
            if (!string.IsNullOrEmpty(pwm1_spsE) && !string.IsNullOrEmpty(pwm1_spsF))
            {
                // Third charge counter from pwm1 E (high) and F (low), written to INZ00008.
                decimal normalChargeValue1;
                normalChargeValue1 = decimal.Parse(pwm1_spsE);
                normalChargeValue1 *= 1000000M;
                normalChargeValue1 += decimal.Parse(pwm1_spsF);
                dataRow["INZ00008"] = normalChargeValue1.ToString();
                flgChargeValue3 = true;
            }

            // 4次積算電力項目を単位変換する
            if (!string.IsNullOrEmpty(pwm2_spsC) && !string.IsNullOrEmpty(pwm2_spsD))
            {
                // Fourth charge counter from pwm2 C (high) and D (low), written to INZ00009; the
                // pwm2 E and F halves feed INZ00001 above, not this column.
                decimal normalChargeValue1;
                normalChargeValue1 = decimal.Parse(pwm2_spsC);
                normalChargeValue1 *= 1000000M;
                normalChargeValue1 += decimal.Parse(pwm2_spsD);
                dataRow["INZ00009"] = normalChargeValue1.ToString();
                flgChargeValue4 = true;
            }

            // The row is added only after every column has been set, so the table holds exactly
            // one complete record for WriteAll.
            measDataSet.Tables["UnitMeasure"].Rows.Add(dataRow);

            // Create Title
            List<string> lstCategory = new List<string>();
            // One title is produced per column, in column order, so TitleList lines up with the
            // columns WriteAll writes.
            foreach (DataColumn dcCol in measDataSet.Tables["UnitMeasure"].Columns)
            {
                string name = string.Empty;

                switch (dcCol.ColumnName)
                {
                    // The temperature title always ends in brackets, which hold the unit's
                    // temperature unit only when a value was read.
                    case "IGZ00060":
                        name = LanguageDefineStorage.GetInstance().GetResource(dcCol.ColumnName).Value;
                        if (flgIGZ00060 == true)
                        {
                            name += String.Format("[{0}]", Program.KMUnit[unitNo].TempratureUnit);
                        }
                        else
                        {
                            name += String.Format("[{0}]", string.Empty);
                        }
                        break;

                    // INZ00001 uses the unit's own ConvVal1Name when that is set and a value was
                    // combined, otherwise the language resource; the brackets hold ConvVal1Unit
                    // only when a value exists. Example: with an empty ConvVal1Name and a value
                    // present, the title is the resource text followed by ConvVal1Unit in
                    // brackets.
                    case "INZ00001":
                        if (flgValue1 == true)
                        {
                            if (Program.KMUnit[unitNo].ConvVal1Name.Length != 0)
                            {
                                name = Program.KMUnit[unitNo].ConvVal1Name;
                            }
                            else
                            {
                                name = LanguageDefineStorage.GetInstance().GetResource(dcCol.ColumnName).Value;
                            }

                            name += String.Format("[{0}]", Program.KMUnit[unitNo].ConvVal1Unit);
                        }
                        else
                        {
                            name = LanguageDefineStorage.GetInstance().GetResource(dcCol.ColumnName).Value;
                            name += String.Format("[{0}]", string.Empty);
                        }
                        break;

                    // Same rule as INZ00001, using ConvVal2Name and ConvVal2Unit and the second
                    // flow flag.
                    case "INZ00002":
                        if (flgValue2 == true)
                        {
                            if (Program.KMUnit[unitNo].ConvVal2Name.Length != 0)
                            {
                                name = Program.KMUnit[unitNo].ConvVal2Name;
                            }
                            else
                            {
                                name = LanguageDefineStorage.GetInstance().GetResource(dcCol.ColumnName).Value;
                            }

                            name += String.Format("[{0}]", Program.KMUnit[unitNo].ConvVal2Unit);
                        }
                        else
                        {
                            name = LanguageDefineStorage.GetInstance().GetResource(dcCol.ColumnName).Value;
                            name += String.Format("[{0}]", string.Empty);
                        }
                        break;

                    // All four charge columns share ChargeValUnit, each adding it only when its
                    // own pair was combined.
                    case "INZ00006":
                        name = LanguageDefineStorage.GetInstance().GetResource(dcCol.ColumnName).Value;
                        if (flgChargeValue1 == true)
                        {
                            name += String.Format("[{0}]", Program.KMUnit[unitNo].ChargeValUnit);
                        }
                        else
                        {
                            name += String.Format("[{0}]", string.Empty);
                        }
                        break;

                    case "INZ00007":
                        name = LanguageDefineStorage.GetInstance().GetResource(dcCol.ColumnName).Value;
                        if (flgChargeValue2 == true)
                        {
                            name += String.Format("[{0}]", Program.KMUnit[unitNo].ChargeValUnit);
                        }
                        else
                        {
                            name += String.Format("[{0}]", string.Empty);
                        }
                        break;

                    case "INZ00008":
                        name = LanguageDefineStorage.GetInstance().GetResource(dcCol.ColumnName).Value;
                        if (flgChargeValue3 == true)
                        {
                            name += String.Format("[{0}]", Program.KMUnit[unitNo].ChargeValUnit);
                        }
                        else
                        {
                            name += String.Format("[{0}]", string.Empty);
                        }
                        break;

                    case "INZ00009":
                        name = LanguageDefineStorage.GetInstance().GetResource(dcCol.ColumnName).Value;
                        if (flgChargeValue4 == true)
                        {
                            name += String.Format("[{0}]", Program.KMUnit[unitNo].ChargeValUnit);
                        }
                        else
                        {
                            name += String.Format("[{0}]", string.Empty);
                        }
                        break;

                    // Every other column, including the date and time columns, takes its language
                    // resource text unchanged.
                    default:
                        name = LanguageDefineStorage.GetInstance().GetResource(dcCol.ColumnName).Value;
                        break;
                }

                lstCategory.Add(name);
            }

            // ファイルディレクトリ作成
            FileController fileCtrl = new FileController(1, CultureInfo.CurrentCulture.Name);

            // The measurement file is chosen by unit number and directory date, so a 00:00 reading
            // goes into the previous day's file.
            CsvFileReadWriter csvMeasure = (CsvFileReadWriter)fileCtrl.GetMeasureFileInstance(unitNo, dirSetTime);
            // Set only when the recreate request was handled without error; it decides whether the
            // request is cleared after a successful write.
            bool retRecreate = false;                       // 再作成要求フラグ

            // 第１系
            if (Program.KMUnit[unitNo].RegFileRecreateNeed == "1")    // 再作成要求フラグ
            {
                // When recreation is requested, an existing file is renamed to the first free name
                // of the form name_bakN with the original extension, counting N from 1. Example:
                // with data.csv and data_bak1.csv present, data.csv becomes data_bak2.csv. A
                // missing file needs no rename but still counts as handled.
                try
                {
                    if (File.Exists(csvMeasure.FilePath))
                    {
                        string BackupFileName = string.Empty;
                        int backupno = 1;

                        // The loop ends only through a successful move or an exception from
                        // File.Move, which the catch below turns into a false result.
                        while (true)
                        {
                            BackupFileName = Path.Combine(Path.GetDirectoryName(csvMeasure.FilePath), Path.GetFileNameWithoutExtension(csvMeasure.FilePath));
                            BackupFileName += string.Format("_bak{0}", backupno.ToString());
                            BackupFileName = BackupFileName + Path.GetExtension(csvMeasure.FilePath);
                            if (!File.Exists(BackupFileName))
                            {
                                File.Move(csvMeasure.FilePath, BackupFileName);
                                break;
                            }
                            backupno++;
                        }
                    }
                    retRecreate = true;
                }
                catch
                {
                    // A failed rename makes the result false and leaves retRecreate false, so the
                    // request stays set; the write below is still attempted.
                    retFile = false;
                }
            }

            // The title settings must be in place before WriteAll so that the header uses
            // lstCategory.
            csvMeasure.ExistTitle = true;
            csvMeasure.UseTitleList = true;
            csvMeasure.TitleList = lstCategory;

            try
            {
                csvMeasure.WriteAll(measDataSet);
                // The request is cleared only after the write succeeded, in three places that must
                // stay in step: the unit object, the in-memory KMInf table and the KMInf file
                // through WriteAppoint. The column key is the unit number in two digits, for
                // example unit 3 gives "03".
                if (retRecreate == true)    // 再作成要求フラグ
                {
                    Program.KMUnit[unitNo].RegFileRecreateNeed = "0";
                    Program.SettingData.KMInf.Tables["REG_FILE_RECREATE_NEED"].Rows[0][unitNo.ToString("00")] = "0";
                    AbstractFileReadWriter csvSet = fileCtrl.GetConfigFileInstance(FileController.ConfigKind.KMInf);
                    csvSet.WriteAppoint("REG_FILE_RECREATE_NEED", unitNo.ToString("00"), "0");
                }
            }
            catch
            {
                // If WriteAll throws, the request is not cleared, so the next cycle renames the
                // file again to the next free _bak name before writing.
                retFile = false;
            }
            // True unless the rename or the write failed.
            return retFile;
        }

        /// <summary>
        /// 定周期測定テーブルに新規レコードを追加する
        /// </summary>
        /// <param name="unitNo">測定機器番号</param>
        /// <param name="timeStamp">測定時刻</param>
        /// <returns>録取成功：true/録取失敗：false</returns>
        private bool OutputCurrentRecordForMultiUnit(int unitNo, DateTime timeStamp)
        {
            // レコードの追加が成功判定
            bool retFile = true;

            // Writes one CSV record per enabled terminal of the unit, each to the file chosen by
            // that terminal's FileNo. The directory date follows the single-unit rule, so a
            // reading at 00:00 goes under the previous date. It returns false if any terminal's
            // rename or write failed, but it still processes the remaining terminals.
            DateTime dirSetTime = timeStamp.Date;
            if (timeStamp.ToString("HH:mm").Equals("00:00"))
            {
                dirSetTime = timeStamp.Date.AddDays(-1);
            }

            // REGULAR_MEASURE "1" limits the written items to those with a non-empty SumFileIndex;
            // any other value writes every item configured for the terminal's phase-wire entry.
            string multiMeasKind = Program.SettingData.KMNet.Tables["MEASURE_KIND"].Rows[0]["REGULAR_MEASURE"].ToString();

            Omron.EasyKM.Library.Common.Communications.Unit.KMUnit unit = Program.KMUnit[unitNo];

            // Copied once before the loop because the flag on Program.KMUnit[unitNo] is cleared
            // after the first successful terminal write; the copy keeps the backup-and-recreate
            // step active for every enabled terminal in this call.
            string reg_file_recreate_need = unit.RegFileRecreateNeed;

            DataTable unitMem = unit.UnitMemory.Tables["CurrentTable"];

            DataTable dtMeasInf = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
            DataRow[] rows = dtMeasInf.Select(string.Format("{0}='{1}'", "No", unit.UnitKind));
            // rows[0] throws if the unit kind has no lineup row; the exception reaches Execute's
            // catch.
            string measId = rows[0]["Data_Id"].ToString();

            DataTable dtTmlInf = Program.SettingData.KMSeries.KMLineUp.Tables["TerminalInfo"];
            // Terminal rows for this model, sorted by Order; the n-th row pairs with the n-th
            // comma-separated entry of TerminalUse, TerminalName and ConvVal1Name.
            DataRow[] drTmlInf = dtTmlInf.Select(string.Format("{0}='{1}'", "Data_Id", measId), "Order");

            DataTable dtAppInf = Program.SettingData.KMSeries.KMLineUp.Tables["AppPhaseWireInfo"];
            DataRow[] drAppInf = null;

            DataTable dtExeInf = Program.SettingData.KMSeries.KMLineUp.Tables["MeasureItemList"];
            DataRow[] drExeInf = null;

            // 接続端子情報を取得
            string[] terminalUse = unit.TerminalUse.Split(new char[] { ',' });

            // 適用系と現象を取得
            string[] appPhaseWire = unit.AppPhaseWire.Split(new char[] { ',' });

            // ファイルディレクトリ作成
            FileController fileCtrl = FileController.GetInstance(1);

            // NumFile
            int num = 0;

            // Each TerminalUse entry is "1" for an enabled terminal. Example: "1,0,1" writes the
            // terminals at positions 0 and 2 and skips position 1.
            foreach (string isUse in terminalUse)
            {
                if (isUse == "1")
                {
                    // FileNo selects which measurement file receives this terminal's record.
                    int fileNo = int.Parse(drTmlInf[num]["FileNo"].ToString());
                    string strAppPhaseWire = drTmlInf[num]["System"].ToString();
                    string appSystem = string.Empty;

                    // 対象系
                    switch (strAppPhaseWire)
                    {
                        // System "0" and "1" pick the first or second AppPhaseWire entry of the
                        // unit, and "N" matches an empty AppPhaseWire value in the lookup below;
                        // any other System value also leaves appSystem empty.
                        case "0":
                            appSystem = appPhaseWire[0];
                            break;
                        case "1":
                            appSystem = appPhaseWire[1];
                            break;
                        case "N":
                            appSystem = string.Empty;
                            break;
                    }

                    // PulseCount decides which column pair, IGZ00089/90 or IGZ00091/92, may carry
                    // the converted-value name in the titles.
                    string pulseCount = drTmlInf[num]["PulseCount"].ToString();
                    string terminalId = drTmlInf[num]["TerminalInfo_Id"].ToString();
                    drAppInf = dtAppInf.Select(string.Format("{0}='{1}' AND {2}='{3}'", "TerminalInfo_Id",
                                                                                        terminalId,
                                                                                        "AppPhaseWire",
                                                                                        appSystem));

                    // drAppInf[0] throws if no phase-wire row matches this terminal and system;
                    // that exception leaves this method and reaches Execute's catch.
                    string appInfId = drAppInf[0]["AppPhaseWireInfo_Id"].ToString();

                    if (multiMeasKind == "1")       // 複数測定対応
                    {
                        drExeInf = dtExeInf.Select(string.Format("{0}='{1}' AND {2}<>''", "AppPhaseWireInfo_Id",
                                                                            appInfId, "SumFileIndex"));
                    }
                    else
                    {
                        drExeInf = dtExeInf.Select(string.Format("{0}='{1}'", "AppPhaseWireInfo_Id",
                                                                    appInfId));
                    }

                    // A fresh one-row dataset is built for each terminal, so each file gets only
                    // its own terminal's values.
                    DataSet dataSet = UnitMeasure.CreateDataSet(UnitMeasure.MachineType.Multi);
                    DataRow dataRow = dataSet.Tables["UnitMeasure"].NewRow();

                    // 年月日項目をセットする
                    dataRow["IGZ00001"] = timeStamp.ToString(Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString());

                    // 時分秒項目をセットする
                    dataRow["IGZ00002"] = timeStamp.ToString("HH':'mm':'ss");

                    // MeasureItemID names the output column and AddrNameID names the raw ItemID in
                    // CurrentTable; an item with no raw value leaves its column unset, and an item
                    // ID that is not a column of the multi layout makes the indexer throw.
                    foreach (DataRow dr in drExeInf)
                    {
                        string itemId = dr["MeasureItemID"].ToString();
                        string addr = dr["AddrNameID"].ToString();
                        DataRow[] drMeasData = unitMem.Select(string.Format("{0}='{1}'", "ItemID", addr));
                        if (drMeasData.Length != 0)
                        {
                            string value = drMeasData[0]["Value"].ToString();
                            string format = drMeasData[0]["Format"].ToString();
                            string uiValue = Omron.EasyKM.Library.Common.Utility.ValueConvUtility.GetUIValue(value, format);

                            dataRow[itemId] = uiValue;
                        }
                    }

                    // 測定テーブルにレコードを追加する
                    dataSet.Tables["UnitMeasure"].Rows.Add(dataRow);

                    // 名称を取得する

                    string terminalName = unit.TerminalName.Split(new char[] { ',' })[num];
                    // 一部改行した形の名称を組み立てる
                    terminalName = StringUtility.ConvertNameToSeparator(terminalName);

                    // 換算値1の名称を取得する
                    string conv1 = string.Empty;
                    // A set ConvVal1Name is a comma-separated list indexed by terminal position
                    // and must have an entry at num, as TerminalName must; an empty ConvVal1Name
                    // leaves conv1 empty for every terminal.
                    if (unit.ConvVal1Name.Length != 0)
                    {
                        conv1 = unit.ConvVal1Name.Split(new char[] { ',' })[num];
                    }

                    // Titles are rebuilt for each terminal because the terminal name and the
                    // converted-value name differ between terminals.
                    List<string> lstCategory = new List<string>();
                    conv1 = StringUtility.ConvertNameToSeparator(conv1); // 一部改行した形の名称を組み立てる
                    LanguageDefineStorage lang = LanguageDefineStorage.GetInstance();
                    foreach (DataColumn dcCol in dataSet.Tables["UnitMeasure"].Columns)
                    {
                        string title = string.Empty;
                        string itemname = string.Empty;

                        switch (dcCol.ColumnName)
                        {
                            // Unlike the single-unit writer, the temperature unit is appended here
                            // whether or not a value was read.
                            case "IGZ00060":
                                title = string.Format("{0}[{1}]", lang.GetResource(dcCol.ColumnName).Value, unit.TempratureUnit);
                                break;

                            // These four columns are titled as a base name followed directly by a
                            // suffix resource: IGZ00093 for 89 and 91, IGZ00094 for 90 and 92. The
                            // base is conv1 only for the pair matching PulseCount: "0" for 89/90
                            // and "1" for 91/92. Example: PulseCount "1" with conv1 "Water" titles
                            // IGZ00091 as Water plus the IGZ00093 text, while IGZ00089 keeps its
                            // resource name.
                            case "IGZ00089":
                            case "IGZ00090":
                            case "IGZ00091":
                            case "IGZ00092":

                                string value = string.Empty;
                                string value2 = string.Empty;
                                string valuename = string.Empty;

                                switch (dcCol.ColumnName)
                                {
                                    case "IGZ00089":
                                    case "IGZ00090":
                                        if (conv1.Length != 0 && pulseCount == "0")
                                        {
                                            value = conv1;
                                        }
                                        else
                                        {
                                            value = lang.GetResource(dcCol.ColumnName).Value;
                                        }
                                        valuename = dcCol.ColumnName == "IGZ00089" ? "IGZ00093" : "IGZ00094";
                                        value2 = lang.GetResource(valuename).Value;
                                        break;

                                    case "IGZ00091":
                                    case "IGZ00092":
                                        if (conv1.Length != 0 && pulseCount == "1")
                                        {
                                            value = conv1;
                                        }
                                        else
                                        {
                                            value = lang.GetResource(dcCol.ColumnName).Value;
                                        }
                                        valuename = dcCol.ColumnName == "IGZ00091" ? "IGZ00093" : "IGZ00094";
                                        value2 = lang.GetResource(valuename).Value;
                                        break;
                                }

                                title = string.Format("{0}{1}", value, value2);
                                break;

                            default:
                                // リソースを取得する
                                title = lang.GetResource(dcCol.ColumnName).Value;
                                break;
                        }

                        // Date and time titles stay bare; every other title is prefixed with the
                        // terminal name and a space, so columns from different terminals can be
                        // told apart.
                        switch (dcCol.ColumnName)
                        {
                            case "IGZ00001":
                            case "IGZ00002":
                                itemname = title;
                                break;

                            default:
                                itemname = string.Format("{0} {1}", terminalName, title);
                                break;
                        }

                        lstCategory.Add(itemname);
                    }

                    // The file is located by unit number, the terminal's FileNo and the directory
                    // date.
                    CsvFileReadWriter csvMeasure = (CsvFileReadWriter)fileCtrl.GetMeasureFileInstance(unitNo, fileNo, dirSetTime);
                    bool retRecreate = false;                       // 再作成要求フラグ

                    // 第１系
                    if (reg_file_recreate_need == "1")
                    {
                        // Same backup rule as the single-unit writer: an existing file is renamed
                        // to the first free _bakN name before the new file is written.
                        try
                        {
                            if (File.Exists(csvMeasure.FilePath))
                            {
                                string BackupFileName = string.Empty;
                                int backupno = 1;

                                while (true)
                                {
                                    BackupFileName = Path.Combine(Path.GetDirectoryName(csvMeasure.FilePath), Path.GetFileNameWithoutExtension(csvMeasure.FilePath));
                                    BackupFileName += string.Format("_bak{0}", backupno.ToString());
                                    BackupFileName = BackupFileName + Path.GetExtension(csvMeasure.FilePath);
                                    if (!File.Exists(BackupFileName))
                                    {
                                        File.Move(csvMeasure.FilePath, BackupFileName);
                                        break;
                                    }
                                    backupno++;
                                }
                            }
                            retRecreate = true;
                        }
                        catch
                        {
                            // A failed rename makes the whole result false but stops neither this
                            // terminal's write nor the later terminals.
                            retFile = false;
                        }
                    }

                    csvMeasure.ExistTitle = true;
                    csvMeasure.UseTitleList = true;
                    csvMeasure.TitleList = lstCategory;

                    try
                    {
                        csvMeasure.WriteAll(dataSet);
                        // The shared request is cleared after the first terminal that writes
                        // successfully; later terminals still follow the local copy and repeat the
                        // same clear.
                        if (reg_file_recreate_need == "1" &&
                           retRecreate == true)    // 再作成要求フラグ
                        {
                            Program.KMUnit[unitNo].RegFileRecreateNeed = "0";
                            Program.SettingData.KMInf.Tables["REG_FILE_RECREATE_NEED"].Rows[0][unitNo.ToString("00")] = "0";
                            AbstractFileReadWriter csvSet = fileCtrl.GetConfigFileInstance(FileController.ConfigKind.KMInf);
                            csvSet.WriteAppoint("REG_FILE_RECREATE_NEED", unitNo.ToString("00"), "0");
                        }
                    }
                    catch
                    {
                        // A failed write makes the result false; the request stays set only if no
                        // earlier terminal in this call has already cleared it.
                        retFile = false;
                    }
                }
                // num advances for unused terminals too, keeping the lineup rows and the
                // comma-separated name lists aligned.
                num++;
            }
            // True when every enabled terminal was written without a caught failure, and also when
            // no terminal is enabled.
            return retFile;
        }
    }
}
