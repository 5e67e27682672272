/*
 * Loads the configuration files into the shared Program.SettingData data sets, builds the
 * Program.KMUnit array from them, and keeps each unit's in-memory tables in step with its unit
 * kind. KMUnitLoad reads KMInf, KMNet and KMSeries, so AppSettingLoad, NetSettingLoad and
 * KMSettingLoad must have filled those first. Each unit's CurrentTable and logging table are built
 * from the KMSeries parameter and address-map rows whose Data_Id equals the unit's kind.
 * CheckRelationalUnit and CheckUpdateUnit compare a unit with the KMInf data set; on a change they
 * update memory and write back just that entry through the KMInf reader-writer. The Reset methods
 * blank the Value column of those tables and can also clear the stored error state.
 */
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.FileIO;
using System;
using System.Data;
using System.Windows.Forms;
namespace Omron.EasyKM
{
    /// <summary>
    /// アプリケーション初期化クラス
    /// </summary>
    public class AppInit
    {
        /// <summary>
        /// 生成を防ぐ
        /// </summary>
        private AppInit() { }

        /// <summary>
        /// アプリケーション設定を読み込む
        /// </summary>
        /// <returns>true:正常 false:異常</returns>
        public static bool AppSettingLoad()
        {
            // The same argument 1 is passed to FileController.GetInstance in every method of this
            // class, so every read and write of the configuration files goes through the same kind
            // of call.
            FileController fs = FileController.GetInstance(1);
            AbstractFileReadWriter rw;

            rw = fs.GetConfigFileInstance(FileController.ConfigKind.KMInf);

            // Only missing-directory and missing-file errors are turned into a false result here;
            // any other exception from ReadAll reaches the caller.
            try
            {
                // ReadAll's result replaces KMInf as a whole. If ReadAll throws, the assignment
                // never happens and the previously loaded data set stays in place.
                Program.SettingData.KMInf = rw.ReadAll();
            }
            catch (System.IO.DirectoryNotFoundException e)
            {
                // ディレクトリがない
                LogOutput.Err(e);
                // After logging, false is returned and Program.SettingData.KMInf keeps whatever it
                // held before.
                return false;
            }
            catch (System.IO.FileNotFoundException e)
            {
                // ファイルがない
                LogOutput.Err(e);
                return false;
            }

            return true;
        }
        /// <summary>
        /// アプリケーション設定を再読み込む
        /// </summary>
        /// <returns>true:正常 false:異常</returns>
        public static bool AppSettingReload()
        {
            bool iRet = false;

            // A reload is the same full read as the first load, and its result is passed through
            // unchanged.
            iRet = AppInit.AppSettingLoad();

            return iRet;
        }
        /// <summary>
        /// ネットデバイス設定を読み込む
        /// </summary>
        /// <returns>true:正常 false:異常</returns>
        public static bool NetSettingLoad()
        {
            FileController fs = FileController.GetInstance(1);
            AbstractFileReadWriter rw;

            rw = fs.GetConfigFileInstance(FileController.ConfigKind.KMNet);

            try
            {
                // The same rules as for KMInf apply: the whole KMNet data set is replaced only
                // when ReadAll returns, and the old one stays on a missing file or directory.
                Program.SettingData.KMNet = rw.ReadAll();
            }
            catch (System.IO.DirectoryNotFoundException e)
            {
                // ディレクトリがない
                LogOutput.Err(e);
                return false;
            }
            catch (System.IO.FileNotFoundException e)
            {
                // ファイルがない
                LogOutput.Err(e);
                return false;
            }

            return true;
        }
        /// <summary>
        /// ネットデバイス設定を再読み込む
        /// </summary>
        /// <returns>true:正常 false:異常</returns>
        public static bool NetSettingReload()
        {
            bool iRet = false;

            // Reloading network settings is a plain repeat of NetSettingLoad.
            iRet = AppInit.NetSettingLoad();

            return iRet;
        }
        /// <summary>
        /// 形式違い設定を読み込む
        /// </summary>
        /// <returns>true:正常 false:異常</returns>
        public static bool KMSettingLoad()
        {
            FileController fs = FileController.GetInstance(1);

            AbstractFileReadWriter lineUpReader;
            AbstractFileReadWriter paramReader;
            AbstractFileReadWriter addrMapReader;
            AbstractFileReadWriter dFrameStdReader;
            AbstractFileReadWriter dFrameExtReader;

            // All five reader-writers are obtained before the try block, so an exception from
            // GetConfigFileInstance is not caught by the handlers below.
            lineUpReader = fs.GetConfigFileInstance(FileController.ConfigKind.KMSetup_LineUp);
            paramReader = fs.GetConfigFileInstance(FileController.ConfigKind.KMSetup_Param);
            addrMapReader = fs.GetConfigFileInstance(FileController.ConfigKind.KMSetup_AddrMap);
            dFrameStdReader = fs.GetConfigFileInstance(FileController.ConfigKind.KMSetup_DFrameStd);
            dFrameExtReader = fs.GetConfigFileInstance(FileController.ConfigKind.KMSetup_DFrameExt);

            try
            {
                // A new KMSeries is assigned before any file is read. If one of the later reads
                // throws, SettingData.KMSeries keeps this new object with only the tables read so
                // far, not the previous series.
                Program.SettingData.KMSeries = new KMSeries();
                Program.SettingData.KMSeries.KMLineUp = lineUpReader.ReadAll();
                Program.SettingData.KMSeries.KMParam = paramReader.ReadAll();
                Program.SettingData.KMSeries.KMAddrMap = addrMapReader.ReadAll();
                Program.SettingData.KMSeries.KMDFrameStd = dFrameStdReader.ReadAll();
                Program.SettingData.KMSeries.KMDFrameExt = dFrameExtReader.ReadAll();

            }
            catch (System.IO.DirectoryNotFoundException e)
            {
                // ディレクトリがない
                LogOutput.Err(e);
                return false;
            }
            catch (System.IO.FileNotFoundException e)
            {
                // ファイルがない
                LogOutput.Err(e);
                return false;
            }

            return true;
        }
        /// <summary>
        /// 形式違い設定を再読み込む
        /// </summary>
        /// <returns>true:正常 false:異常</returns>
        public static bool KMSettingReload()
        {
            bool iRet = false;

            // Reloading the series definitions is a plain repeat of KMSettingLoad.
            iRet = AppInit.KMSettingLoad();

            return iRet;
        }
        /// <summary>
        /// 指定号機の関連ユニットとの接続関係を確認し、変更されているユニットのみ情報を更新する
        /// </summary>
        /// <param name="unitNo">指定ユニット号機</param>
        /// <returns>false=更新なし true=更新あり</returns>
        public static bool CheckRelationalUnit(int unitNo)
        {
            bool bRet = false;
            // The unit's current kind is looked up in the line-up table's No column. foundRow[0]
            // requires that a matching row exists; with no match the indexer throws.
            DataTable dt = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
            DataRow[] foundRow = dt.Select(string.Format("{0}='{1}'", "No", Program.KMUnit[unitNo].UnitKind));
            // RelationalUnit holds comma-separated kind numbers. For example "3,5," splits into
            // "3", "5" and "", and the empty entry is skipped below.
            string[] relationals = foundRow[0]["RelationalUnit"].ToString().Split(',');
            foreach (string relational in relationals)
            {
                if (relational.Length == 0)
                {
                    continue;
                }
                // int.Parse throws on any entry that is not a whole number; only empty entries are
                // tolerated.
                int unitKind = int.Parse(relational);
                // The kind number is used as a row position in the line-up table, not matched
                // against No, so row order must follow kind numbers. The match is a substring
                // test: a unit name that contains the line-up Name anywhere counts as that kind.
                if (Program.KMUnit[unitNo].UnitName.IndexOf(dt.Rows[unitKind]["Name"].ToString()) != -1)
                {
                    // UnitKind must be set before ReloadKMUnitMemory, because that method filters
                    // the parameter and address-map rows by Program.KMUnit[unitNo].UnitKind.
                    Program.KMUnit[unitNo].UnitKind = unitKind;
                    // Units are numbered from 1 while KMInf columns are indexed from 0, hence
                    // unitNo - 1.
                    Program.SettingData.KMInf.Tables["UNIT_KIND"].Rows[0][unitNo - 1] = unitKind.ToString();
                    AppInit.ReloadKMUnitMemory(unitNo);

                    FileController fs = FileController.GetInstance(1);
                    AbstractFileReadWriter rw = fs.GetConfigFileInstance(FileController.ConfigKind.KMInf);
                    // The file key is the unit number padded to two digits, e.g. unit 3 gives
                    // "03". The loop does not stop here, so if several related names match, each
                    // rewrites the kind and the last match wins.
                    rw.WriteAppoint("UNIT_KIND", unitNo.ToString("00"), unitKind.ToString());

                    bRet = true;
                }
            }

            // True means at least one related kind matched and the unit's kind, memory tables and
            // KMInf entry were rewritten.
            return bRet;
        }
        /// <summary>
        /// ユニット情報の更新を確認し、変更されているユニットのみ情報を更新する
        /// </summary>
        /// <param name="unitNo">指定ユニット号機</param>
        /// <returns>false=更新なし true=更新あり</returns>
        public static bool CheckUpdateUnit(int unitNo)
        {
            bool bRet = false;
            FileController fs = FileController.GetInstance(1);
            AbstractFileReadWriter rw = fs.GetConfigFileInstance(FileController.ConfigKind.KMInf);
            DataSet dsInf = Program.SettingData.KMInf;
            // The four unit strings are trimmed before comparing. Trim is called on each property,
            // so none of them may be null.
            string convVal1Unit = Program.KMUnit[unitNo].ConvVal1Unit.Trim();
            string convVal2Unit = Program.KMUnit[unitNo].ConvVal2Unit.Trim();
            string tempUnit = Program.KMUnit[unitNo].TempratureUnit.Trim();
            string chargeUnit = Program.KMUnit[unitNo].ChargeValUnit.Trim();
            // アプリケーション設定２変更対応に伴い、DataGridViewで編集したセルはSetterを経由して設定されるため、
            // 数値入力欄での前後の空白除去処理を追加
            Program.KMUnit[unitNo].ConvVal1Unit = convVal1Unit;
            Program.KMUnit[unitNo].ConvVal2Unit = convVal2Unit;
            Program.KMUnit[unitNo].TempratureUnit = tempUnit;
            Program.KMUnit[unitNo].ChargeValUnit = chargeUnit;

            // Each stored KMInf value is compared as an exact, case-sensitive string. Only a
            // differing field is updated in the data set and written to the file under its section
            // and the two-digit unit key.
            if (!dsInf.Tables["CONVVAL1_UNIT"].Rows[0][unitNo - 1].ToString().Equals(convVal1Unit))
            {
                dsInf.Tables["CONVVAL1_UNIT"].Rows[0][unitNo - 1] = convVal1Unit;
                rw.WriteAppoint("CONVVAL1_UNIT", unitNo.ToString("00"), convVal1Unit);
                bRet = true;
            }

            if (!dsInf.Tables["CONVVAL2_UNIT"].Rows[0][unitNo - 1].ToString().Equals(convVal2Unit))
            {
                dsInf.Tables["CONVVAL2_UNIT"].Rows[0][unitNo - 1] = convVal2Unit;
                rw.WriteAppoint("CONVVAL2_UNIT", unitNo.ToString("00"), convVal2Unit);
                bRet = true;
            }

            if (!dsInf.Tables["TEMPERATURE_UNIT"].Rows[0][unitNo - 1].ToString().Equals(tempUnit))
            {
                dsInf.Tables["TEMPERATURE_UNIT"].Rows[0][unitNo - 1] = tempUnit;
                rw.WriteAppoint("TEMPERATURE_UNIT", unitNo.ToString("00"), tempUnit);
                bRet = true;
            }

            if (!dsInf.Tables["CHARGEVAL_UNIT"].Rows[0][unitNo - 1].ToString().Equals(chargeUnit))
            {
                dsInf.Tables["CHARGEVAL_UNIT"].Rows[0][unitNo - 1] = chargeUnit;
                rw.WriteAppoint("CHARGEVAL_UNIT", unitNo.ToString("00"), chargeUnit);
                bRet = true;
            }

            // Any change to one of the four units sets the recreate flag to "1" in all three
            // places: the unit, the KMInf data set and the file.
            if (bRet)
            {
                Program.KMUnit[unitNo].RegFileRecreateNeed = "1";
                dsInf.Tables["REG_FILE_RECREATE_NEED"].Rows[0][unitNo - 1] = "1";
                rw.WriteAppoint("REG_FILE_RECREATE_NEED", unitNo.ToString("00"), "1");
            }

            // True means at least one unit string differed from the stored value and was saved.
            return bRet;
        }
        /// <summary>
        /// 形式違い情報を読み込む
        /// </summary>
        /// <returns>true:正常 false:異常</returns>
        public static bool KMUnitLoad()
        {
            // Rebuilds Program.KMUnit from the loaded data sets. The unit name, kind and network
            // number come from the first row of their KMInf tables, one column per unit.
            DataRowCollection dtrc = null;
            DataRow unitNameRow = null;
            DataRow unitKindRow = null;
            DataRow unitEthernetNoRow = null;
            object unitName = null;
            object unitKind = null;
            object unitEthernetNo = null;
            int intVal = 0;

            dtrc = Program.SettingData.KMInf.Tables["UNIT_NAME"].Rows;
            unitNameRow = dtrc[0];
            dtrc = Program.SettingData.KMInf.Tables["UNIT_KIND"].Rows;
            unitKindRow = dtrc[0];
            dtrc = Program.SettingData.KMInf.Tables["UNIT_ETHERNET_NO"].Rows;
            unitEthernetNoRow = dtrc[0];

            // The array is one longer than the number of columns so that index 0 stays unused and
            // unit numbers start at 1. For example, 8 name columns give an array of length 9, and
            // KMUnit[1] is built from column 0.
            Program.KMUnit = new KMUnit[unitNameRow.ItemArray.Length + 1];
            for (int i = 0; i <= unitNameRow.ItemArray.Length - 1; i++)
            {
                unitName = unitNameRow.ItemArray[i];
                unitKind = unitKindRow.ItemArray[i];
                unitEthernetNo = unitEthernetNoRow.ItemArray[i];

                // A unit with an empty or null name gets a null slot. The reset methods below skip
                // null slots. The cell is cast to string, so it must hold a string value.
                if (string.IsNullOrEmpty((string)unitName))
                {
                    Program.KMUnit[i + 1] = null;
                }
                else
                {
                    Program.KMUnit[i + 1] = new KMUnit();
                    // 再作成要否
                    Program.KMUnit[i + 1].RegFileRecreateNeed = Program.SettingData.KMInf.Tables["REG_FILE_RECREATE_NEED"].Rows[0][i].ToString();
                    // 通信要否
                    Program.KMUnit[i + 1].CommNeed = Program.SettingData.KMInf.Tables["COMMUNICATION_NEED"].Rows[0][i].ToString();
                    // 換算値1名称
                    Program.KMUnit[i + 1].ConvVal1Name = Program.SettingData.KMInf.Tables["CONVVAL1_NAME"].Rows[0][i].ToString();
                    // 換算値2名称
                    Program.KMUnit[i + 1].ConvVal2Name = Program.SettingData.KMInf.Tables["CONVVAL2_NAME"].Rows[0][i].ToString();
                    // 換算値合計名称
                    Program.KMUnit[i + 1].ConvValTotalName = Program.SettingData.KMInf.Tables["CONVVAL_TOTAL_NAME"].Rows[0][i].ToString();
                    // 充電電流単位
                    Program.KMUnit[i + 1].ChargeValUnit = Program.SettingData.KMInf.Tables["CHARGEVAL_UNIT"].Rows[0][i].ToString();
                    // 換算値1単位
                    Program.KMUnit[i + 1].ConvVal1Unit = Program.SettingData.KMInf.Tables["CONVVAL1_UNIT"].Rows[0][i].ToString();
                    // 換算値2単位
                    Program.KMUnit[i + 1].ConvVal2Unit = Program.SettingData.KMInf.Tables["CONVVAL2_UNIT"].Rows[0][i].ToString();
                    // 温度単位
                    Program.KMUnit[i + 1].TempratureUnit = Program.SettingData.KMInf.Tables["TEMPERATURE_UNIT"].Rows[0][i].ToString();
                    // 異常端子名称
                    Program.KMUnit[i + 1].TerminalName = Program.SettingData.KMInf.Tables["TERMINAL_NAME"].Rows[0][i].ToString();
                    // 端子使用設定
                    Program.KMUnit[i + 1].TerminalUse = Program.SettingData.KMInf.Tables["TERMINAL_USE"].Rows[0][i].ToString();
                    // 適用電線相
                    Program.KMUnit[i + 1].AppPhaseWire = Program.SettingData.KMInf.Tables["APPLICABLE_PHASE_WIRE"].Rows[0][i].ToString();

                    // ネットユニット
                    if (!((string)unitEthernetNo).Equals(string.Empty))
                    {
                        // The network number is used as a column name into the KMNet tables, not
                        // as a numeric index, so it must match a column name there exactly.
                        Program.KMUnit[i + 1].EtherUnitName = Program.SettingData.KMNet.Tables["ETHERNET_NAME"].Rows[0][(string)unitEthernetNo].ToString();
                        Program.KMUnit[i + 1].EthernetIPAddr = Program.SettingData.KMNet.Tables["ETHERNET_IP"].Rows[0][(string)unitEthernetNo].ToString();
                        int portNo;
                        // A port that does not parse as an integer is stored as 0, the same value
                        // used when no network unit is set.
                        if (int.TryParse(Program.SettingData.KMNet.Tables["ETHERNET_PORT"].Rows[0][(string)unitEthernetNo].ToString(), out portNo))
                        {
                            Program.KMUnit[i + 1].EthernetPortNo = portNo;
                        }
                        else
                        {
                            Program.KMUnit[i + 1].EthernetPortNo = 0;
                        }
                    }
                    else
                    {
                        Program.KMUnit[i + 1].EtherUnitName = string.Empty;
                        Program.KMUnit[i + 1].EthernetIPAddr = string.Empty;
                        Program.KMUnit[i + 1].EthernetPortNo = 0;
                    }

                    // 号機形式
                    if (int.TryParse((string)unitKind, out intVal))
                    {
                        Program.KMUnit[i + 1].UnitKind = intVal;
                        DataView unitKindView;
                        DataRow datarow;
                        // The parameter rows whose Data_Id equals the kind, e.g. Data_Id='12' for
                        // kind 12, go only into CurrentTable. Their ItemID comes from NameID and
                        // Format from InputFormat, and the Old columns are not filled.
                        unitKindView = new DataView(Program.SettingData.KMSeries.KMParam.Tables["Params"]);
                        unitKindView.RowFilter = string.Format("{0}='{1}'", unitKindView.Table.Columns["Data_Id"].ColumnName, Program.KMUnit[i + 1].UnitKind);
                        // DataTable.Select()だとincludeしている設定値が抜けてしまうのでDataViewで作成する
                        for (int j = 0; j < unitKindView.Count; j++)
                        {
                            datarow = Program.KMUnit[i + 1].UnitMemory.Tables["CurrentTable"].NewRow();
                            datarow["ItemID"] = unitKindView[j]["NameID"];
                            datarow["CKind"] = unitKindView[j]["CType"];
                            datarow["CAddress"] = unitKindView[j]["CAddress"];
                            datarow["MAddress"] = unitKindView[j]["MAddress"];
                            datarow["Value"] = string.Empty;
                            datarow["Format"] = unitKindView[j]["InputFormat"];
                            Program.KMUnit[i + 1].UnitMemory.Tables["CurrentTable"].Rows.Add(datarow);
                        }
                        // Address-map rows for the same kind are added to CurrentTable after the
                        // parameter rows and also to logging table 0. Every row starts with an
                        // empty Value.
                        unitKindView = new DataView(Program.SettingData.KMSeries.KMAddrMap.Tables["AddrMaps"]);
                        unitKindView.RowFilter = string.Format("{0}='{1}'", unitKindView.Table.Columns["Data_Id"].ColumnName, Program.KMUnit[i + 1].UnitKind);
                        // DataTable.Select()だとincludeしている設定値が抜けてしまうのでDataViewで作成する
                        for (int j = 0; j < unitKindView.Count; j++)
                        {
                            datarow = Program.KMUnit[i + 1].UnitMemory.Tables["CurrentTable"].NewRow();
                            datarow["ItemID"] = unitKindView[j]["ItemID"];
                            datarow["OldCKind"] = unitKindView[j]["OldCType"];
                            datarow["OldCAddress"] = unitKindView[j]["OldCAddress"];
                            datarow["CKind"] = unitKindView[j]["CType"];
                            datarow["CAddress"] = unitKindView[j]["CAddress"];
                            datarow["MAddress"] = unitKindView[j]["MAddress"];
                            datarow["Value"] = string.Empty;
                            datarow["Format"] = unitKindView[j]["Format"];
                            datarow["OldFormat"] = unitKindView[j]["OldFormat"];
                            Program.KMUnit[i + 1].UnitMemory.Tables["CurrentTable"].Rows.Add(datarow);

                            datarow = Program.KMUnit[i + 1].LoggingMemory.Tables[0].NewRow();
                            datarow["ItemID"] = unitKindView[j]["ItemID"];
                            datarow["OldCKind"] = unitKindView[j]["OldCType"];
                            datarow["OldCAddress"] = unitKindView[j]["OldCAddress"];
                            datarow["CKind"] = unitKindView[j]["CType"];
                            datarow["CAddress"] = unitKindView[j]["CAddress"];
                            datarow["MAddress"] = unitKindView[j]["MAddress"];
                            datarow["Value"] = string.Empty;
                            datarow["Format"] = unitKindView[j]["Format"];
                            datarow["OldFormat"] = unitKindView[j]["OldFormat"];
                            Program.KMUnit[i + 1].LoggingMemory.Tables[0].Rows.Add(datarow);
                        }
                    }
                }
            }

            // The method reports success in every case; a missing table or column throws instead
            // of returning false.
            return true;
        }

        /// <summary>
        /// 形式違い情報を再読み込む
        /// </summary>
        /// <returns>true:正常 false:異常</returns>
        public static bool KMUnitReload()
        {
            bool iRet = false;

            // Reloading rebuilds the whole unit array, so previous KMUnit objects and their stored
            // values are replaced.
            iRet = AppInit.KMUnitLoad();

            return iRet;
        }

        /// <summary>
        /// [I/F]型式に対応する設定値取込み先テーブルを[I/F]レジスタマップに合わせて更新する
        /// </summary>
        /// <param name="unitNo">[I/F]ユニットの号機</param>
        /// <returns></returns>
        public static bool ReloadKMUnitMemory(int unitNo)
        {
            int iRow;
            int iRows;

            // Delete CurrentTable
            iRows = Program.KMUnit[unitNo].UnitMemory.Tables["CurrentTable"].Rows.Count;
            // Rows are removed from the last index down so that each RemoveAt leaves the indexes
            // still to be removed unchanged.
            for (iRow = iRows; 0 < iRow; iRow--)
            {
                Program.KMUnit[unitNo].UnitMemory.Tables["CurrentTable"].Rows.RemoveAt(iRow - 1);
            }
            // Delete RunHistory
            iRows = Program.KMUnit[unitNo].LoggingMemory.Tables[0].Rows.Count;
            for (iRow = iRows; 0 < iRow; iRow--)
            {
                Program.KMUnit[unitNo].LoggingMemory.Tables[0].Rows.RemoveAt(iRow - 1);
            }

            DataView unitKindView;
            DataRow datarow;

            // The rebuild uses the same filters and column mapping as KMUnitLoad, so a unit
            // reloaded here gets the same table layout as one built at load time. The two must be
            // changed together.
            unitKindView = new DataView(Program.SettingData.KMSeries.KMParam.Tables["Params"]);
            unitKindView.RowFilter = string.Format("{0}='{1}'", unitKindView.Table.Columns["Data_Id"].ColumnName, Program.KMUnit[unitNo].UnitKind);
            // DataTable.Select()だとincludeしている設定値が抜けてしまうのでDataViewで作成する
            for (int i = 0; i < unitKindView.Count; i++)
            {
                datarow = Program.KMUnit[unitNo].UnitMemory.Tables["CurrentTable"].NewRow();
                datarow["ItemID"] = unitKindView[i]["NameID"];
                datarow["CKind"] = unitKindView[i]["CType"];
                datarow["CAddress"] = unitKindView[i]["CAddress"];
                datarow["MAddress"] = unitKindView[i]["MAddress"];
                datarow["Value"] = string.Empty;
                datarow["Format"] = unitKindView[i]["InputFormat"];
                Program.KMUnit[unitNo].UnitMemory.Tables["CurrentTable"].Rows.Add(datarow);
            }
            unitKindView = new DataView(Program.SettingData.KMSeries.KMAddrMap.Tables["AddrMaps"]);
            unitKindView.RowFilter = string.Format("{0}='{1}'", unitKindView.Table.Columns["Data_Id"].ColumnName, Program.KMUnit[unitNo].UnitKind);
            // DataTable.Select()だとincludeしている設定値が抜けてしまうのでDataViewで作成する
            for (int i = 0; i < unitKindView.Count; i++)
            {
                datarow = Program.KMUnit[unitNo].UnitMemory.Tables["CurrentTable"].NewRow();
                datarow["ItemID"] = unitKindView[i]["ItemID"];
                datarow["OldCKind"] = unitKindView[i]["OldCType"];
                datarow["OldCAddress"] = unitKindView[i]["OldCAddress"];
                datarow["CKind"] = unitKindView[i]["CType"];
                datarow["CAddress"] = unitKindView[i]["CAddress"];
                datarow["MAddress"] = unitKindView[i]["MAddress"];
                datarow["Value"] = string.Empty;
                datarow["Format"] = unitKindView[i]["Format"];
                datarow["OldFormat"] = unitKindView[i]["OldFormat"];
                Program.KMUnit[unitNo].UnitMemory.Tables["CurrentTable"].Rows.Add(datarow);

                datarow = Program.KMUnit[unitNo].LoggingMemory.Tables[0].NewRow();
                datarow["ItemID"] = unitKindView[i]["ItemID"];
                datarow["OldCKind"] = unitKindView[i]["OldCType"];
                datarow["OldCAddress"] = unitKindView[i]["OldCAddress"];
                datarow["CKind"] = unitKindView[i]["CType"];
                datarow["CAddress"] = unitKindView[i]["CAddress"];
                datarow["MAddress"] = unitKindView[i]["MAddress"];
                datarow["Value"] = string.Empty;
                datarow["Format"] = unitKindView[i]["Format"];
                datarow["OldFormat"] = unitKindView[i]["OldFormat"];
                Program.KMUnit[unitNo].LoggingMemory.Tables[0].Rows.Add(datarow);
            }

            // Always returns true; errors surface as exceptions.
            return true;
        }

        /// <summary>
        /// 指定ユニット状態を初期化する
        /// </summary>
        /// <param name="memoryOnly">true:メモリデータのみ初期化 false:メモリデータと状態の両方初期化</param>
        /// <returns>初期化した</returns>
        public static bool KMUnitReset(bool memoryOnly)
        {
            // bRet is never changed, so the method returns false in every case.
            bool bRet = false;
            // 全てのユニットの状態を初期化する
            for (int i = 1; i < Program.KMUnit.Length; i++)
            {
                if (Program.KMUnit[i] != null)
                {
                    // データの初期化
                    if (!memoryOnly)
                    {
                        // The error state is read into a local, edited and assigned back through
                        // the AbnormalState property as a whole.
                        CommunicationConfig.AbnormalStateStruct abnormalstate = Program.KMUnit[i].AbnormalState;
                        abnormalstate.errState = Omron.EasyKM.Library.Common.Communications.CommunicationConfig.ErrState.None;
                        abnormalstate.exception = null;
                        Program.KMUnit[i].AbnormalState = abnormalstate;
                    }

                    // 参照テーブルの初期化
                    DataTable dt = Program.KMUnit[i].UnitMemory.Tables["CurrentTable"];
                    // Only CurrentTable values are blanked here; the logging table is left as it
                    // is.
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        DataRow row = dt.Rows[j];
                        row["Value"] = string.Empty;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// 指定ユニットの可変領域を初期化する
        /// </summary>
        /// <param name="memoryOnly">true:メモリデータのみ初期化 false:メモリデータと状態の両方初期化</param>
        /// <param name="unitNums">ユニット番号</param>
        /// <returns>初期化した</returns>
        public static bool KMUnitVariableAreaReset(bool memoryOnly, int[] unitNums)
        {
            bool bRet = false;
            // 全てのユニットの状態を初期化する
            foreach (int unitNo in unitNums)
            {
                // Unit numbers must lie within the array; null slots are skipped.
                if (Program.KMUnit[unitNo] != null)
                {
                    // データの初期化
                    if (!memoryOnly)
                    {
                        CommunicationConfig.AbnormalStateStruct abnormalstate = Program.KMUnit[unitNo].AbnormalState;
                        abnormalstate.errState = CommunicationConfig.ErrState.None;
                        abnormalstate.exception = null;
                        Program.KMUnit[unitNo].AbnormalState = abnormalstate;
                    }

                    // アドレスマップ
                    DataView dv = new DataView(Program.SettingData.KMSeries.KMAddrMap.Tables["AddrMaps"]);
                    // Only rows whose ItemID appears in the address map for the unit's kind are
                    // blanked, so values of parameter-only rows are kept.
                    dv.RowFilter = string.Format("{0}='{1}'", "Data_Id", Program.KMUnit[unitNo].UnitKind);

                    // 参照テーブルの初期化
                    DataTable dt = Program.KMUnit[unitNo].UnitMemory.Tables["CurrentTable"];
                    foreach (DataRowView drv in dv)
                    {
                        DataRow[] foundRows = dt.Select(string.Format("{0}='{1}'", "ItemID", drv["ItemID"].ToString()));
                        if (foundRows.Length == 0)
                        {
                            continue;
                        }
                        // Only the first row that Select returns for each ItemID is blanked.
                        // ItemIDs with no row in CurrentTable are skipped.
                        foundRows[0]["Value"] = string.Empty;
                    }
                }
            }

            // Returns false in every case.
            return bRet;
        }

        /// <summary>
        /// 指定ユニットのロギング領域を初期化する
        /// </summary>
        /// <param name="memoryOnly">true:メモリデータのみ初期化 false:メモリデータと状態の両方初期化</param>
        /// <param name="unitNums">ユニット番号</param>
        /// <returns>初期化した</returns>
        public static bool KMUnitLoggingAreaReset(bool memoryOnly, int[] unitNums)
        {
            bool bRet = false;
            // 全てのユニットの状態を初期化する
            foreach (int unitNo in unitNums)
            {
                if (Program.KMUnit[unitNo] != null)
                {
                    // ロギングメモリの初期化
                    foreach (DataRow dr in Program.KMUnit[unitNo].LoggingMemory.Tables[0].Rows)
                    {
                        // Every Value in logging table 0 is blanked; CurrentTable and the error
                        // state are not touched.
                        dr["Value"] = string.Empty;
                    }
                }
            }

            // Returns false in every case.
            return bRet;
        }
    }
}
