/*
 * Turns the latest and previous readings of each monitored unit into summary files. Execute picks
 * each unit that is flagged in the OBJECT settings, has a previous reading time and has no error.
 * For it, Execute writes one raw record holding instantaneous values and the differences of
 * cumulative counters. On the half hour, the hour and at midnight it rolls records up into
 * 30-minute, hourly and daily files, and each level reads the file the level below wrote earlier
 * in the same call, so raw, 30-minute, hourly and daily must run in that order. Single-layout
 * units use the 31-column DataCollectColumn record, while multi-layout units write one 24-column
 * record per used terminal. Afterwards each configured group merges its members' records for the
 * same timestamp into group files, with all state shared through Program.SettingData,
 * Program.KMUnit and FileController.
 */
using static Omron.EasyKM.Library.Common.Communications.CommunicationConfig;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.FileIO;
using static Omron.EasyKM.Library.Common.SystemConfig;
using Omron.EasyKM.Library.Common.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace Omron.EasyKM.Communications {
    /// <summary>
    /// 集計処理クラス
    /// </summary>
    public class CommRegularSummary {
        /// <summary>
        /// Ordinals of the single-unit record. They match, one for one, the order in which
        /// CreateCollectDataSetForSingle adds its 31 columns (IGZ00001 at 0, errorFlg at 18,
        /// INZ00011 at 30). CreateUnitFileForSingle casts column indexes to this enum to pick an
        /// aggregation, and CreateGroupFile sizes its subtotal array by its member count. Inserting
        /// or reordering a member shifts every column index that depends on it.
        /// </summary>
        private enum DataCollectColumn {
            /// <summary> 計測日時 </summary>
            MesurementDate = 0,
            /// <summary> 計測時刻 </summary>
            MesurementTime = 1,
            /// <summary> 電圧1 </summary>
            Voltage1 = 2,
            /// <summary> 電圧2 </summary>
            Voltage2 = 3,
            /// <summary> 電圧3 </summary>
            Voltage3 = 4,
            /// <summary> 電流1 </summary>
            Ampere1 = 5,
            /// <summary> 電流2 </summary>
            Ampere2 = 6,
            /// <summary> 電流3 </summary>
            Ampere3 = 7,
            /// <summary> 有効電力 </summary>
            EffectiveElectricity = 8,
            /// <summary> 無効電力 </summary>
            InvalidityElectricity = 9,
            /// <summary> 力率 </summary>
            PowerFactor = 10,
            /// <summary> 周波数 </summary>
            Hertz = 11,
            /// <summary> 積算値 </summary>
            MultiElectricEnergy = 12,
            /// <summary> 選択積算値 </summary>
            OptionalMultiElectricEnergy = 13,
            /// <summary> パルスカウント値 </summary>
            PulseCount = 14,
            /// <summary> 状態積算値(H) </summary>
            HighMultiElectricEnergy = 15,
            /// <summary> 状態積算値(M) </summary>
            MiddleMultiElectricEnergy = 16,
            /// <summary> 状態積算値(L) </summary>
            LowMultiElectricEnergy = 17,
            /// <summary> エラーフラグ </summary>
            ErrFlg = 18,
            /// <summary> パルス入力値1 </summary>
            PulseInput1 = 19,
            /// <summary> パルス入力値2 </summary>
            PulseInput2 = 20,
            /// <summary> 換算値1 </summary>
            ConvVal1 = 21,
            /// <summary> 換算値2 </summary>
            ConvVal2 = 22,
            /// <summary> 合算換算値 </summary>
            TotalConvVal = 23,
            /// <summary> 復電積算電力 </summary>
            ResurrectionMultiElectricEnergy = 24,
            /// <summary> 充電換算値 </summary>
            ChargeConvVal = 25,
            /// <summary> 充電換算値(H) </summary>
            HighChargeConvVal = 26,
            /// <summary> 充電換算値(M) </summary>
            MiddleChargeConvVal = 27,
            /// <summary> 充電換算値(L) </summary>
            LowChargeConvVal = 28,
            /// <summary> 温度 </summary>
            Temperature = 29,
            /// <summary>ユニット要求</summary>
            UnitRequirement = 30
        }

        /// <summary>
        /// Ordinals and column names of the multi-unit record. CreateCollectDataSetForMulti adds
        /// one column per member, named by the member name, in this order (24 columns).
        /// CreateUnitFileForMulti switches on the raw ordinals 0 to 23, and
        /// GetIndexAssocietedGroupForMulti maps them to single-layout ordinals. Any change here
        /// must be mirrored in both of those switches.
        /// </summary>
        private enum DataCollectColumnForMulti {
            /// <summary> 計測日 </summary>
            Date = 0,
            /// <summary> 計測時刻 </summary>
            Time = 1,
            /// <summary> エラーフラグ </summary>
            ErrFlg = 2,
            /// <summary> 電圧1 </summary>
            Voltage1 = 3,
            /// <summary> 電圧2 </summary>
            Voltage2 = 4,
            /// <summary> 電圧3 </summary>
            Voltage3 = 5,
            /// <summary> 電流1 </summary>
            Ampere1 = 6,
            /// <summary> 電流2 </summary>
            Ampere2 = 7,
            /// <summary> 電流3 </summary>
            Ampere3 = 8,
            /// <summary> 力率 </summary>
            PowerFactor = 9,
            /// <summary> 有効電力 </summary>
            ActivePower = 10,
            /// <summary> 無効電力 </summary>
            ReActivePower = 11,
            /// <summary> 温度 </summary>
            Temperature = 12,
            /// <summary> 短絡回数 </summary>
            ShortCircuit = 13,
            /// <summary> 積算電力量 </summary>
            IntegralPower = 14,
            /// <summary> 積算回生電力量 </summary>
            IntegralRegeneratedPower = 15,
            /// <summary> 積算電力量(H) </summary>
            HighIntegralPower = 16,
            /// <summary> 積算電力量(M) </summary>
            MiddleIntegralPower = 17,
            /// <summary> 積算電力量(L) </summary>
            LowIntegralPower = 18,
            /// <summary> パルスカウント値 </summary>
            PulseCount = 19,
            /// <summary> 積算換算値整数部 </summary>
            IntegralConv_Integral = 20,
            /// <summary> 積算換算値小数部 </summary>
            IntegralConv_Fractional = 21,
            /// <summary> パルス換算値整数部 </summary>
            PulseConv_Integral = 22,
            /// <summary> パルス換算値小数部 </summary>
            PulseConv_Fractional = 23,
        }

        /// <summary> 集計対象のユニット種類 </summary>
        private enum UnitSummaryKind {
            /// <summary> シングルユニット </summary>
            Single = 0,
            /// <summary> マルチユニット </summary>
            Multi = 1,

            /// <summary> 不明なユニット </summary>
            UnKnown = 2
        }

        #region フィールド ***************************************************

        /// <summary> アドレスマップの小数点位置  </summary>
        private string[] DOUBLE_FORMAT =
                            new string[]{"0", "0.0", "0.00", "0.000"};

        /// <summary> 積算初期値ヘックスデータ </summary>
        private string INTEGRATED_VALUE_HEX_MIN = "00000001";
        #endregion

        #region コンストラクタ ***********************************************
        /// <summary>
        /// Holds no state of its own; every method reads Program.SettingData, Program.KMUnit and
        /// the summary files at call time, so one instance can serve every call.
        /// </summary>
        public CommRegularSummary() { }
        #endregion

        #region メソッド *****************************************************
        /// <summary>集計処理</summary>
        /// <param name="timeStamp">集計時刻</param>
        public void Execute(DateTime timeStamp) {
            // Becomes true once at least one unit qualifies below. Group files are built only when
            // it is true, because group files read the unit files written in this call.
            bool exeSummary = false;
            // Start is logged only when the OBJECT table exists. End is logged whenever the method
            // reaches its end.
            if (Program.SettingData.KMInf.Tables["OBJECT"] != null) {
                LogOutput.Ope("Start");
            }
            // Line-up table holding one row per unit kind. Its "Type" column decides whether a
            // unit uses the single or the multi record layout.
            DataTable dtKMLineData
                        = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
            DataRow[] workDataRows = null;
            // Reassigned for every qualifying unit before use, so this initial value only matters
            // when no unit qualifies.
            UnitSummaryKind unitSymmaryKind = UnitSummaryKind.Single;
            // Program.KMUnit slot 0 is never visited: OBJECT column i is paired with KMUnit[i +
            // 1]. For example, with KMUnit.Length 17, i runs 0 to 15 and units 1 to 16 are
            // checked.
            for (int i = 0; i < Program.KMUnit.Length - 1; i++) {
                // Lets pending UI messages run between units so the form stays responsive during a
                // long summary. Other handlers may therefore run in the middle of this loop.
                Application.DoEvents();
                // Rechecked on every pass because the settings can change while DoEvents runs
                // other handlers. If the table is gone, the method returns at once with no group
                // files and no End log.
                if (Program.SettingData.KMInf.Tables["OBJECT"] == null) {
                    return;
                }
                // Reads cell i of the first OBJECT row. The direct cast to String throws
                // InvalidCastException if the cell holds a non-string value such as DBNull.
                object obj
                          = Program.SettingData.KMInf.Tables["OBJECT"].Rows[0].ItemArray[i];
                // Only the exact string "1" selects the unit; any other text, including an empty
                // string, skips it.
                if (((String)obj).Equals("1")) {
                    //ユニット情報を取得
                    KMUnit kmUnit = Program.KMUnit[i+1];
                    // A unit is summarized only if it has a previous reading time (not
                    // DateTime.MinValue) and no abnormal state. The raw record needs a previous
                    // sample to compute counter differences.
                    if (kmUnit.PreviousTime != DateTime.MinValue &&
                        kmUnit.AbnormalState.errState == ErrState.None) {
                        exeSummary = true;
                        // Finds the line-up row whose No equals the unit kind. The table must
                        // contain such a row: if it does not, indexing [0] below throws and the
                        // exception leaves Execute.
                        workDataRows = dtKMLineData.Select(string.Format("{0}='{1}'",
                                                                    "No", kmUnit.UnitKind));
                        // Type "0" selects the single layout; "1" and "2" both select the multi
                        // layout. Anything else becomes UnKnown, which matches no case below, so
                        // that unit gets no files even though exeSummary is already true.
                        switch (workDataRows[0]["Type"].ToString()) {
                            case "0":
                                unitSymmaryKind = UnitSummaryKind.Single;
                                break;
                            case "1":
                            case "2":
                                unitSymmaryKind = UnitSummaryKind.Multi;
                                break;
                            default:
                                unitSymmaryKind = UnitSummaryKind.UnKnown;
                                break;
                        }

                        //集計データ作成処理
                        switch (unitSymmaryKind) {
                            // The raw record is written first because the 30-minute summary run
                            // later in this call reads it back from the Regular file.
                            case UnitSummaryKind.Single:
                                CreateRegularCollectFileForSingle(i + 1, timeStamp);
                                break;
                            case UnitSummaryKind.Multi:
                                CreateRegularCollectFileForMulti(i + 1, timeStamp);
                                break;
                        }

                        //集計編纂ファイル作成処理
                        //30分編纂ファイル作成
                        if (timeStamp.Minute == 30 || timeStamp.Minute == 0) {
                            // Runs at minute 0 or 30. At 10:30 only the raw and 30-minute files
                            // are made; at 11:00 the hourly one follows; at 00:00 the daily one
                            // follows too, each reading the file the previous step just wrote.
                            switch (unitSymmaryKind) {
                                case UnitSummaryKind.Single:
                                    CreateUnitFileForSingle(i + 1, FileController.CycleKind.Min30, timeStamp);
                                    break;
                                case UnitSummaryKind.Multi:
                                    CreateUnitFileForMulti(i + 1, FileController.CycleKind.Min30, timeStamp);
                                    break;
                            }
                        }
                        //1時間編纂ファイル作成
                        if (timeStamp.Minute == 0) {
                            // Hourly summaries read the 30-minute file, so they must come after
                            // the 30-minute step above for the same timestamp.
                            switch (unitSymmaryKind) {
                                case UnitSummaryKind.Single:
                                    CreateUnitFileForSingle(i + 1, FileController.CycleKind.Hour1, timeStamp);
                                    break;
                                case UnitSummaryKind.Multi:
                                    CreateUnitFileForMulti(i + 1, FileController.CycleKind.Hour1, timeStamp);  
                                    break;
                            }
                        }
                        //1日編纂ファイル作成
                        if (timeStamp.Hour == 0 && timeStamp.Minute == 0) {
                            // Runs only at 00:00. GetOutputDate then files the result under the
                            // previous day, and the daily summary reads that day's hourly file.
                            switch (unitSymmaryKind) {
                                case UnitSummaryKind.Single:
                                    CreateUnitFileForSingle(i + 1, FileController.CycleKind.Day1, timeStamp);
                                    break;
                                case UnitSummaryKind.Multi:
                                   CreateUnitFileForMulti(i + 1, FileController.CycleKind.Day1, timeStamp);
                                    break;
                            }
                        }


                    }
                }
            }

            //各グループの編纂ファイルを作成 
            if (exeSummary) {
                // Walks every GROUP_NAME column. Column i of GROUP_NAME and of GROUPING both
                // describe group number i + 1.
                for (int i = 0;
                    i < Program.SettingData.KMInf.Tables["GROUP_NAME"].Rows[0].ItemArray.Length;
                    i++) {
                    Application.DoEvents();
                    // Cast as in the unit loop: a non-string cell throws here.
                    object obj
                            = Program.SettingData.KMInf.Tables["GROUP_NAME"].Rows[0].ItemArray[i];
                    // A group with an empty name is skipped even if it has targets.
                    if (!((String) obj).Equals(string.Empty)) {
                        // GROUPING cell i holds a comma-separated target list, either unit numbers
                        // or unit-terminal pairs, which CreateGroupFile parses.
                        obj
                            = Program.SettingData.KMInf.Tables["GROUPING"].Rows[0].ItemArray[i];
                        // A named group without targets produces no files.
                        if (!((String) obj).Equals("")) {
                            //生データ編纂ファイル作成
                            CreateGroupFile(i + 1, FileController.CycleKind.Regular, timeStamp);

                            //30分編纂ファイル作成
                            if (timeStamp.Minute == 30 || timeStamp.Minute == 0) {
                                // Each group cycle reads the member unit files of the same cycle
                                // kind, so the unit files for this cycle must already exist. The
                                // unit loop above wrote them in this call.
                                CreateGroupFile(i + 1, FileController.CycleKind.Min30, timeStamp);
                            }

                            //1時間編纂ファイル作成
                            if (timeStamp.Minute == 0) {
                                // Same condition as for units: only at minute 0.
                                CreateGroupFile(i + 1, FileController.CycleKind.Hour1, timeStamp);
                            }

                            //1日編纂ファイル作成
                            if (timeStamp.Hour == 0 && timeStamp.Minute == 0) {
                                // At 00:00 the group files, like the unit files, are written under
                                // the previous day.
                                CreateGroupFile(i + 1, FileController.CycleKind.Day1, timeStamp);
                            }
                        }
                    }

                }

            }
            // Reached only if the unit loop did not return early. End can therefore be logged
            // without Start when the OBJECT table is missing but the loop had no units to check.
            LogOutput.Ope("End");
        }

        /// <summary>
        /// 集計開始日判定処理
        /// </summary>
        /// <param name="timeStamp">現在日時</param>
        /// <param name="outputDate">出力日</param>
        /// <returns>日付変更（TRUE:変更あり、FALSE:変更なし）</returns>
        /// <remarks>00:00のとき、1日前を返却する</remarks>
        private bool GetOutputDate(DateTime timeStamp, out DateTime outputDate) {
            // Returns true only for a timestamp at 00:00. The out date is then one day earlier, so
            // the record taken at midnight closes and is stored with the day that just ended.
            bool dateChg = false;
            outputDate = DateTime.MinValue;

            // Compares hours and minutes only: 00:00:45 also counts as midnight, while 00:01:00
            // does not.
            if (timeStamp.ToString(@"HH\:mm").Equals("00:00")) {
                // For a timestamp at 00:00 on day D, outputDate becomes 00:00 on day D-1. Callers
                // use its date to choose the file.
                outputDate = timeStamp.AddDays(-1);
                dateChg = true;
            }
            else {
                outputDate = timeStamp;
            }
            return dateChg;
        }

        /// <summary>値から小数点以下のゼロ埋め用元書式作成</summary>
        /// <param name="value">値</param>
        /// <returns>小数点以下のゼロ埋め用元書式</returns>
        private string GetFormatFromValue(string value) {
            // Builds a numeric format with as many decimal places as the given text shows.
            // "12.340" gives "0.000", "5" gives "0", and "-3.5" gives "0.0".
            StringBuilder format = new StringBuilder("0");
            // An empty string has no point and yields "0".
            int idxOfPoint = value.IndexOf('.');

            if (idxOfPoint != -1) {
                format.Append(".");
                // Digits after the point are counted as text, so trailing zeros count: "1.50"
                // gives two places.
                for (int j = 0; j < value.Length - idxOfPoint - 1; j++) {
                    format.Append("0");
                }
            }
            return format.ToString();
        }
        /// <summary>ユニット系算出時の編纂ファイル作成対象データ編纂ファイル区分の取得</summary>
        /// <param name="destKind">編纂ファイル出力周期</param>
        /// <returns>ユニット系算出時の編纂ファイル作成対象データ編纂ファイル区分</returns>
        private FileController.CycleKind GetUnitSourceCycleKind(
                                                    FileController.CycleKind destKind) {
            // Each summary level is built from the level below: Min30 from Regular, Hour1 from
            // Min30, Day1 from Hour1. Any other kind, Regular included, falls back to Regular.
            FileController.CycleKind sourceCycleKind = FileController.CycleKind.Regular;

            // No case covers Regular; it keeps the default set above.
            switch (destKind) {
                case FileController.CycleKind.Min30:
                    sourceCycleKind = FileController.CycleKind.Regular;
                    break;
                case FileController.CycleKind.Hour1:
                    sourceCycleKind = FileController.CycleKind.Min30;
                    break;
                case FileController.CycleKind.Day1:
                    sourceCycleKind = FileController.CycleKind.Hour1;
                    break;
            }
            return sourceCycleKind;
        }

        /// <summary>指定区分編纂ファイル作成時の集計開始日を取得</summary>
        /// <param name="kind">編纂ファイル出力周期</param>
        /// <param name="timeStamp">現在時刻</param>
        /// <returns>指定区分編纂ファイル作成時の集計開始日</returns>
        private DateTime GetSummaryFromDate(FileController.CycleKind kind, DateTime timeStamp) {
            // Start of the window a summary covers, ending at timeStamp. Kinds with no case return
            // DateTime.MinValue.
            DateTime fromDate = DateTime.MinValue;
            int addMinutes;

            switch (kind) {
                case FileController.CycleKind.Min30:    // 30分編纂ファイルは  0,  30
                    // 通信周期の値は秒なので分に変換
                    addMinutes = int.Parse(Program.SettingData.KMNet.Tables["BASE"].Rows[0]["MONI_CYCLE"].ToString());
                    // MONI_CYCLE is in seconds and the integer division truncates: 60 gives 1
                    // minute, 90 also gives 1, and 30 gives 0.
                    addMinutes = addMinutes / 60;

                    // With a 60-second cycle at 10:30, this gives 10:01, so the 10:00 record,
                    // which closed the previous half hour, is left out. With a 30-second cycle the
                    // offset is 0 and the window starts at 10:00.
                    fromDate = timeStamp.AddMinutes(-30 + addMinutes);
                    break;
                case FileController.CycleKind.Hour1:
                    // Hourly windows take the two 30-minute records: at 11:00 the window is 10:30
                    // to 11:00.
                    fromDate = timeStamp.AddMinutes(-30);    //  30 分前
                    break;
                case FileController.CycleKind.Day1:
                    // 1380 minutes is 23 hours. At 00:00 this gives 01:00 on the previous day, so
                    // the window spans the 24 hourly records from 01:00 to the midnight record.
                    fromDate = timeStamp.AddMinutes(-1380);   //1380 分前
                    break;
            }
            return fromDate;
        }

        /// <summary>指定区分の集計期間の先頭・末尾データが揃っているか判定</summary>
        /// <param name="kind">編纂ファイル出力周期</param>
        /// <param name="fromDate">先頭データの計測日時</param>
        /// <param name="toDate">末尾データの計測日時</param>
        /// <returns>TRUE:揃っている、FALSE:期間割れ</returns>
        private bool JudgeStartAndEndSummaryDataExists(FileController.CycleKind kind, DateTime fromDate, DateTime toDate) {
            // Checks only the first and last records of a window, not whether the records between
            // them are present.
            bool exists = false;
            int durationMinutes = 0;
            int intervalMinutes;

            switch (kind) {
                case FileController.CycleKind.Min30:
                    // 通信周期の値は秒なので分に変換
                    intervalMinutes = int.Parse(Program.SettingData.KMNet.Tables["BASE"].Rows[0]["MONI_CYCLE"].ToString());
                    intervalMinutes = intervalMinutes / 60;
                    // Expected distance between the first and last record of a 30-minute window.
                    // With a 60-second cycle, 30 - 1 = 29, and 10:01 to 10:30 matches.
                    durationMinutes = 30 - intervalMinutes;
                    break;
                case FileController.CycleKind.Hour1:
                    durationMinutes = 30;
                    break;
                case FileController.CycleKind.Day1:
                    durationMinutes = 1380;
                    break;
            }

            // Exact equality of double minutes. A window whose first or last record is missing or
            // shifted, for example starting at 10:02, fails and makes callers set every error flag
            // bit.
            if ((toDate - fromDate).TotalMinutes == durationMinutes) {
                exists = true;
            }
            else {
                exists = false;
            }
            return exists;
        }

        /// <summary>指定区分編纂ファイル作成時のユニット系集計編纂抽出条件を取得</summary>
        /// <param name="kind">編纂ファイル出力周期</param>
        /// <param name="fromDate">抽出条件に使用する開始日(00:00～23:30)</param>
        /// <param name="toDate">抽出条件に使用する終了日(00:00～23:00)</param>
        /// <param name="colNameDate">抽出条件に使用するユニット系集計編纂ファイル日付列名</param>
        /// <param name="colNameTime">抽出条件に使用するユニット系集計編纂ファイル時刻列名</param>
        /// <param name="dateChg">日付変更用判定用フラグ</param>
        /// <returns>指定区分編纂ファイル作成時のユニット部集計編纂抽出条件</returns> 
        private string GetUnitSummaryExtractConditions(FileController.CycleKind kind, DateTime fromDate, DateTime toDate,
                                                                            string colNameDate, string colNameTime, bool dateChg) {
            // Builds a DataView/DataTable filter that selects the window's rows by comparing date
            // and time as strings. Kinds other than Min30, Hour1 and Day1 get an empty string,
            // which as a filter selects every row.
            string extractConditions = string.Empty;
            // The date is compared as text in the configured DAY_FORMAT, so the files must store
            // dates in the same format.
            string dayFormat = Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString();
            string timeFormat = @"HH\:mm\:ss";

            switch (kind) {
                case FileController.CycleKind.Min30:
                case FileController.CycleKind.Hour1:
                case FileController.CycleKind.Day1:
                    // Only fromDate's date is used, and time text compares correctly because
                    // HH:mm:ss sorts like the times it shows. An upper bound of 00:00:00 becomes
                    // 24:00:00 so that every time on the start date passes. Example for Min30 at
                    // 00:00 on day D with a 60-second cycle: (date='D-1' AND '23:31:00'<=time AND
                    // time<='24:00:00').
                    extractConditions
                                = string.Format("({0}='{1}' AND '{3}'<={2} AND {2}<='{4}')",
                                                                    colNameDate, fromDate.ToString(dayFormat),
                                                                    colNameTime, fromDate.ToString(timeFormat),
                                                                    toDate.ToString(timeFormat).Replace("00:00:00","24:00:00"));
                    // At midnight the raw record is stamped with the new date and 00:00:00 but
                    // stored in the previous day's file. This OR clause adds that record: date='D'
                    // AND time='00:00:00'.
                    if (dateChg) {
                        extractConditions
                                    += string.Format(" OR ({0}='{1}' AND {2}='00:00:00')",
                                                                        colNameDate, toDate.ToString(dayFormat),
                                                                        colNameTime, toDate.ToString(timeFormat));
                    }
                    break;
            }
            return extractConditions;
        }

        /// <summary> 積算値差異を求めるメソッド
        /// </summary>
        /// <param name="colName">対象項目ID</param>
        /// <param name="value">今回値 - 前回値</param>
        /// <param name="result">差異</param>
        /// <returns>エラーフラグ</returns>
        private int GetMultiDifferenceVal(string colName, ref decimal value, out decimal result) {
            // Turns a counter difference into the amount to store. A non-negative value is
            // returned as is with flag 0. A negative value means the counter either wrapped past
            // its maximum or was reset, and the two are told apart by how large the wrapped result
            // would be.
            int errFlg = 0;

            // Zero counts as a normal difference, so an unchanged counter stores 0.
            if (value >= 0) {
                result = value;
            }
            else {
                // 積算換算基準値
                decimal convVal = 0;
                // 理論最大値
                decimal dmMaxVal = 0;
                // アドレスマップの最大値(文字列)
                string maxVal = string.Empty;

                // Address map rows carry each item's MaxValue as text. Each case below filters
                // this view and reads row [0], so the item must exist in the map or the lookup
                // throws.
                DataView dvAddrMap = new DataView(Program.SettingData.KMSeries.KMAddrMap.Tables["AddrMaps"]);

                switch (colName) {
                    // 積算電力量の換算値
                    case "IGZ00016":
                        // The RESET_TARGET_ITEM settings are percentages; 50, for example, becomes
                        // a factor of 0.5 after the division further down.
                        convVal = decimal.Parse(Program.SettingData.KMInf.Tables["RESET_TARGET_ITEM"].Rows[0]["TOTAL_INTEGRAL_POWER"].ToString());

                        // Item IDs without a case leave the factor at 0 and the maximum at 0.
                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", colName);
                        maxVal = dvAddrMap[0]["MaxValue"].ToString();
                        dmMaxVal = decimal.Parse(maxVal);
                        break;

                    // 積算電力量（任意がある方）の換算値
                    case "IGZ00017":
                        convVal = decimal.Parse(Program.SettingData.KMInf.Tables["RESET_TARGET_ITEM"].Rows[0]["ARBITRARY_INTEGRAL_POWER"].ToString());

                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", colName);
                        maxVal = dvAddrMap[0]["MaxValue"].ToString();
                        dmMaxVal = decimal.Parse(maxVal);
                        break;

                    // 積算回生電力量
                    case "IGZ00019":
                    // パルスカウント値（積算）
                    case "IGZ00057":
                    // パルス換算値（積算）
                    case "IGZ00055":
                    // パルス換算値（充電）
                    case "IGZ00056":
                        convVal = decimal.Parse(Program.SettingData.KMInf.Tables["PULSE_COUNT"].Rows[0]["CONV_PERCENT"].ToString());

                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", colName);
                        maxVal = dvAddrMap[0]["MaxValue"].ToString();
                        dmMaxVal = decimal.Parse(maxVal);
                        break;

                    // パルス入力値1
                    case "INZ00003":
                        convVal = decimal.Parse(Program.SettingData.KMInf.Tables["PULSE_COUNT"].Rows[0]["CONV_PERCENT"].ToString());

                        // Split counters have a separate MaxValue for the high and the low part.
                        // The two texts are joined, not added: a high "99" and a low "999999" give
                        // "99999999".
                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00069");
                        maxVal = dvAddrMap[0]["MaxValue"].ToString();
                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00070");
                        // The joined text decides the decimal places counted below, so a point in
                        // either part becomes part of the combined maximum.
                        maxVal += dvAddrMap[0]["MaxValue"].ToString();

                        dmMaxVal = decimal.Parse(maxVal);
                        break;

                    // パルス入力値2
                    case "INZ00004":
                        convVal = decimal.Parse(Program.SettingData.KMInf.Tables["PULSE_COUNT"].Rows[0]["CONV_PERCENT"].ToString());

                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00071");
                        maxVal = dvAddrMap[0]["MaxValue"].ToString();
                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00072");
                        maxVal += dvAddrMap[0]["MaxValue"].ToString();

                        dmMaxVal = decimal.Parse(maxVal);
                        break;

                    // 状態積算電力量（状態H）
                    case "IGZ00022":
                        convVal = decimal.Parse(Program.SettingData.KMInf.Tables["RESET_TARGET_ITEM"].Rows[0]["HIGH_STATE_POWER"].ToString());

                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", colName);
                        maxVal = dvAddrMap[0]["MaxValue"].ToString();
                        dmMaxVal = decimal.Parse(maxVal);
                        break;

                    // 状態積算電力量（状態M）
                    case "IGZ00026":
                        convVal = decimal.Parse(Program.SettingData.KMInf.Tables["RESET_TARGET_ITEM"].Rows[0]["MIDDLE_STATE_POWER"].ToString());

                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", colName);
                        maxVal = dvAddrMap[0]["MaxValue"].ToString();
                        dmMaxVal = decimal.Parse(maxVal);
                        break;

                    // 状態積算電力量（状態L）
                    case "IGZ00030":
                        convVal = decimal.Parse(Program.SettingData.KMInf.Tables["RESET_TARGET_ITEM"].Rows[0]["LOW_STATE_POWER"].ToString());

                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", colName);
                        maxVal = dvAddrMap[0]["MaxValue"].ToString();
                        dmMaxVal = decimal.Parse(maxVal);
                        break;

                    // 復電積算電力量
                    case "IGZ00039":
                        convVal = decimal.Parse(Program.SettingData.KMInf.Tables["RESET_TARGET_ITEM"].Rows[0]["RESURRECTION_ELECTRIC_POWER"].ToString());

                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", colName);
                        maxVal = dvAddrMap[0]["MaxValue"].ToString();
                        dmMaxVal = decimal.Parse(maxVal);
                        break;

                    // 400A状態積算値(H)
                    case "IGZ00047":
                        convVal = decimal.Parse(Program.SettingData.KMInf.Tables["RESET_TARGET_ITEM"].Rows[0]["HIGH_STATE_POWER"].ToString());

                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", colName);
                        maxVal = dvAddrMap[0]["MaxValue"].ToString();
                        dmMaxVal = decimal.Parse(maxVal);
                        break;

                    // 400A状態積算値(M)
                    case "IGZ00050":
                        convVal = decimal.Parse(Program.SettingData.KMInf.Tables["RESET_TARGET_ITEM"].Rows[0]["MIDDLE_STATE_POWER"].ToString());

                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", colName);
                        maxVal = dvAddrMap[0]["MaxValue"].ToString();
                        dmMaxVal = decimal.Parse(maxVal);
                        break;

                    // 400A状態積算値(L)
                    case "IGZ00053":
                        convVal = decimal.Parse(Program.SettingData.KMInf.Tables["RESET_TARGET_ITEM"].Rows[0]["LOW_STATE_POWER"].ToString());

                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", colName);
                        maxVal = dvAddrMap[0]["MaxValue"].ToString();
                        dmMaxVal = decimal.Parse(maxVal);
                        break;

                    // 充電換算値
                    case "INZ00006":
                        convVal = decimal.Parse(Program.SettingData.KMInf.Tables["RESET_TARGET_ITEM"].Rows[0]["CHARGE_CONV_VAL"].ToString());

                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00061");
                        maxVal = dvAddrMap[0]["MaxValue"].ToString();
                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00062");
                        maxVal += dvAddrMap[0]["MaxValue"].ToString();

                        dmMaxVal = decimal.Parse(maxVal);
                        break;

                    // 充電換算値(H)
                    case "INZ00007":
                        convVal = decimal.Parse(Program.SettingData.KMInf.Tables["RESET_TARGET_ITEM"].Rows[0]["HIGH_CHARGE_CONV_VAL"].ToString());

                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00063");
                        maxVal = dvAddrMap[0]["MaxValue"].ToString();
                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00064");
                        maxVal += dvAddrMap[0]["MaxValue"].ToString();

                        dmMaxVal = decimal.Parse(maxVal);
                        break;

                    // 充電換算値(M)
                    case "INZ00008":
                        convVal = decimal.Parse(Program.SettingData.KMInf.Tables["RESET_TARGET_ITEM"].Rows[0]["MIDDLE_CHARGE_CONV_VAL"].ToString());

                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00065");
                        maxVal = dvAddrMap[0]["MaxValue"].ToString();
                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00066");
                        maxVal += dvAddrMap[0]["MaxValue"].ToString();

                        dmMaxVal = decimal.Parse(maxVal);
                        break;

                    // 充電換算値(L)
                    case "INZ00009":
                        convVal = decimal.Parse(Program.SettingData.KMInf.Tables["RESET_TARGET_ITEM"].Rows[0]["LOW_CHARGE_CONV_VAL"].ToString());

                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00067");
                        maxVal = dvAddrMap[0]["MaxValue"].ToString();
                        dvAddrMap.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00068");
                        maxVal += dvAddrMap[0]["MaxValue"].ToString();

                        dmMaxVal = decimal.Parse(maxVal);
                        break;
                }
                // 換算基準値(%)を倍率に変換
                convVal = convVal / 100;

                // 小数部の桁数
                int dmLength = maxVal.IndexOf(".");
                // Counts decimal places of the maximum. "999999.9" gives 1; a maximum without a
                // point gives 0.
                int dmIntLen = 0;
                // The step added below is one unit in the last decimal place: 10 to the power of
                // minus that count, so 0.1 for one place and 1 for none.
                if (dmLength != -1) {
                    dmIntLen = maxVal.Substring(dmLength + 1).Length;
                }
                // 積算判定の加算値生成
                decimal PlusData = 1 * (decimal)Math.Pow(10, dmIntLen * -1);
                //理論最大値 + 加算値 + 差分
                decimal dmResultVal = dmMaxVal + PlusData + value;

                // The ref value is overwritten with the wrapped figure, or with 0 on reset below,
                // so the caller's variable no longer holds the raw difference.
                value = dmResultVal;

                // 理論最大値 × 換算基準値 以下であれば桁あふれとして差分を採用
                if (dmResultVal <= dmMaxVal * convVal) {
                    // Wrap case. Take MaxValue 999999.9, factor 50, previous 999999.5 and current
                    // 0.3: the difference is -999999.2, plus 999999.9 and 0.1 gives 0.8, which is
                    // at most 499999.95, so 0.8 is stored.
                    result = dmResultVal;
                }
                // 上回っていればリセットとみなす
                else {
                    // Reset case. Previous 500, current 100 and maximum 999999.9 give 999600,
                    // which is above 499999.95, so the stored difference becomes 0.
                    value = 0;
                    result = 0;
                    // Only IGZ00016 and IGZ00039 report a reset through the error flag; every
                    // other item returns 0 here even when its difference was zeroed.
                    switch (colName) {
                        case "IGZ00016":
                            errFlg = (int)ErrFlg.IntegralPowerErr;
                            break;
                        case "IGZ00039":
                            errFlg = (int)ErrFlg.IntegralRegeneratedPower;
                            break;
                    }
                }
            }
            return errFlg;

        }

        /// <summary>
        /// シングル用生データ編纂ファイル作成
        /// </summary>
        /// <param name="unitNo">ユニット番号</param>
        /// <param name="timeStamp">集計時刻</param>
        /// <returns>処理結果</returns>
        private bool CreateRegularCollectFileForSingle(int unitNo, DateTime timeStamp) {
            //30分出力判定
            DateTime outputDate;
            // Only the file date comes from here: at 00:00 the record goes into the previous day's
            // Regular file while its own date columns carry timeStamp.
            GetOutputDate(timeStamp, out outputDate);

            //ユニット情報を取得
            KMUnit kmUnit = Program.KMUnit[unitNo];

            // 生データ編纂ファイル作成用データセット作成
            DataSet dsGenData = CreateCollectDataSetForSingle();
            // 生データ編纂ファイル作成用データレコード作成
            DataRow drRecordGenData = dsGenData.Tables[0].NewRow();

            //前回・今回の値取得テーブル
            DataTable dtCurrent = kmUnit.UnitMemory.Tables["CurrentTable"];
            // Current and previous tables are read by the same row index i below. The previous row
            // at index i must hold the same item as the current row, or the differences mix items.
            DataTable dtPrevious = kmUnit.UnitMemory.Tables["PreviousTable"];

            //通信異常判定
            //通信周期[秒]
            int intervalSeconds = int.Parse(Program.SettingData.KMNet.Tables["BASE"].Rows[0]["MONI_CYCLE"].ToString());
            // The two readings must be exactly one MONI_CYCLE apart. With a 60-second cycle,
            // readings 120 seconds apart mark the record as CommError. The flag is set before any
            // other, and later flags are OR-ed into it.
            if ((kmUnit.CurrentTime - kmUnit.PreviousTime).TotalSeconds != intervalSeconds) {
                drRecordGenData["errorFlg"] = (int)ErrFlg.CommError;

            }

            // Date and time columns use the summary timeStamp, not the unit's own reading time.
            // The rollups later filter on this text.
            drRecordGenData["IGZ00001"]
                    = timeStamp.ToString(Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"]
                                                                                                .ToString());
            drRecordGenData["IGZ00002"]
                    = timeStamp.ToString(@"HH\:mm\:ss");

            #region 生データ編纂ファイル 計測データ部設定

            // Scratch value shared by every counter case below; each case assigns it before use.
            decimal nowOptElect = 0.0m;     // 今回値 - 前回値 格納用

            // パルス入力値（上位・下位）
            String pulseInput1High = null;
            // High and low halves of split counters arrive as separate item rows in any order.
            // They are only collected during the loop and combined after it, once both halves are
            // known.
            String pulseInput1Low = null;
            String pulseInput2High = null;
            String pulseInput2Low = null;
            String prevPulseInput1High = null;
            String prevPulseInput1Low = null;
            String prevPulseInput2High = null;
            String prevPulseInput2Low = null;

            // 充電換算値（上位・下位）
            String conv1High = null;
            // Four high/low pairs for INZ00006 to INZ00009, each paired with the previous reading,
            // combined after the loop like the pulse inputs.
            String conv1Low = null;
            String prevConv1High = null;
            String prevConv1Low = null;
            String conv2High = null;
            String conv2Low = null;
            String prevConv2High = null;
            String prevConv2Low = null;
            String conv3High = null;
            String conv3Low = null;
            String prevConv3High = null;
            String prevConv3Low = null;
            String conv4High = null;
            String conv4Low = null;
            String prevConv4High = null;
            String prevConv4Low = null;

            // One pass over the current items. Each item ID picks its target column, and item IDs
            // with no case are ignored.
            for (int i = 0; i < dtCurrent.Rows.Count; i++) {
                DataRow row = dtCurrent.Rows[i];
                // Column 0 of the current table is taken to hold the item ID.
                switch (row[0].ToString()) {

                    // 電圧
                    case "IGZ00003":
                        // Each conversion sits in its own try with an empty catch, so a bad value
                        // leaves that one column empty instead of losing the whole record.
                        try {
                            // 小数データを格納    電圧1   0.0
                            drRecordGenData["IGZ00003"]
                                = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                        }
                        catch {
                        }
                        break;
                    case "IGZ00004":
                        try {
                            // 小数データを格納    電圧2   0.0
                            drRecordGenData["IGZ00004"]
                                = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                        }
                        catch {
                        }
                        break;
                    case "IGZ00005":
                        try {
                            // 小数データを格納    電圧3   0.0
                            drRecordGenData["IGZ00005"]
                                = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                        }
                        catch {
                        }
                        break;

                    // 電流
                    case "IGZ00006":
                        // Current values are forced to three decimals through double: a UI value
                        // "1.5" is stored as "1.500".
                        try {
                            // 小数データを格納    電流1   0.000
                            drRecordGenData["IGZ00006"]
                                = double.Parse(ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString())).ToString(DOUBLE_FORMAT[3]);
                        }
                        catch {
                        }
                        break;
                    case "IGZ00007":
                        try {
                            // 小数データを格納    電流2   0.000
                            drRecordGenData["IGZ00007"]
                                = double.Parse(ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString())).ToString(DOUBLE_FORMAT[3]);
                        }
                        catch {
                        }
                        break;
                    case "IGZ00008":
                        try {
                            // 小数データを格納    電流3   0.000
                            drRecordGenData["IGZ00008"]
                                = double.Parse(ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString())).ToString(DOUBLE_FORMAT[3]);
                        }
                        catch {
                        }
                        break;

                    // 有効電力
                    case "IGZ00012":
                        try {
                            drRecordGenData["IGZ00012"]
                                = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                        }
                        catch {
                        }
                        break;

                    // 無効電力
                    case "IGZ00014":
                        try {
                            drRecordGenData["IGZ00014"]
                                = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                        }
                        catch {
                        }
                        break;

                    // 力率
                    case "IGZ00009":
                        try {
                            drRecordGenData["IGZ00009"]
                                = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                        }
                        catch {
                        }
                        break;

                    // 周波数
                    case "IGZ00010":
                        try {
                            drRecordGenData["IGZ00010"]
                                = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                        }
                        catch {
                        }
                        break;

                    //積算値
                    case "IGZ00016":
                        // Counter case: the difference between current and previous UI values is
                        // rounded, passed through GetMultiDifferenceVal, and written with the
                        // item's own format. The previous value is converted with the current
                        // row's format. Example: 1234.5 and 1230.2 give 4.3.
                        try {
                            //積算値 今回値 - 前回値
                            nowOptElect = decimal.Parse(ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString()))
                                   - decimal.Parse(ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), row["Format"].ToString()));

                            //小数点以下第一位で四捨五入
                            nowOptElect = decimal.Round(nowOptElect, 1, MidpointRounding.AwayFromZero);

                            // Receives the stored difference from GetMultiDifferenceVal: the plain
                            // difference, the wrapped amount or 0 on reset.
                            decimal outOptElectNow = 0m;

                            //積算値差異判定メソッド
                            int errFlgTmp = GetMultiDifferenceVal("IGZ00016", ref nowOptElect, out outOptElectNow);

                            //積算値
                            drRecordGenData["IGZ00016"]
                                = outOptElectNow.ToString(row["Format"].ToString());

                            // エラーフラグゲット判定
                            if (errFlgTmp != 0) {
                                // エラーフラグを合成する
                                int errFlgGet = 0;
                                // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                                if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out errFlgGet)) {
                                    // An errorFlg cell that already holds a number, such as
                                    // CommError, keeps its bits and gains the new one. Existing
                                    // flag 1 and new flag 4 store 5.
                                    drRecordGenData["errorFlg"] = errFlgGet | errFlgTmp;
                                }
                                else {
                                    // An empty cell does not parse as an int, so the new flag is
                                    // stored alone.
                                    drRecordGenData["errorFlg"] = errFlgTmp;
                                }
                            }
                        }
                        catch {
                        }
                        break;

                    // 選択積算値
                    case "IGZ00017":
                        // Same flow as IGZ00016 for IGZ00017, with its own reset percentage.
                        try {
                            //選択積算値 今回値 - 前回値
                            nowOptElect = decimal.Parse(ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString()))
                                   - decimal.Parse(ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), row["Format"].ToString()));

                            //小数点以下第一位で四捨五入
                            nowOptElect = decimal.Round(nowOptElect, 1, MidpointRounding.AwayFromZero);

                            decimal outOptElectNow = 0m;

                            //積算値差異判定メソッド
                            int errFlgTmp = GetMultiDifferenceVal("IGZ00017", ref nowOptElect, out outOptElectNow);

                            //選択積算値
                            drRecordGenData["IGZ00017"]
                                = outOptElectNow.ToString(row["Format"].ToString());

                            // エラーフラグゲット判定
                            if (errFlgTmp != 0) {
                                // エラーフラグを合成する
                                int errFlgGet = 0;
                                // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                                if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out errFlgGet)) {
                                    drRecordGenData["errorFlg"] = errFlgGet | errFlgTmp;
                                }
                                else {
                                    drRecordGenData["errorFlg"] = errFlgTmp;
                                }
                            }
                        }
                        catch {
                        }
                        break;

                    // パルスカウント値
                    case "IGZ00057":
                        // Pulse counts are rounded to whole numbers before the wrap check.
                        try {
                            //パルスカウント値 今回値 - 前回値
                            nowOptElect = decimal.Parse(ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString()))
                                   - decimal.Parse(ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), row["Format"].ToString()));

                            //小数点以下で四捨五入
                            nowOptElect = decimal.Round(nowOptElect, 0, MidpointRounding.AwayFromZero);

                            decimal outOptElectNow = 0m;

                            //積算値差異判定メソッド
                            int errFlgTmp = GetMultiDifferenceVal("IGZ00057", ref nowOptElect, out outOptElectNow);

                            //パルスカウント値
                            drRecordGenData["IGZ00057"]
                                = outOptElectNow.ToString(row["Format"].ToString());

                            // エラーフラグゲット判定
                            if (errFlgTmp != 0) {
                                // エラーフラグを合成する
                                int errFlgGet = 0;
                                // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                                if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out errFlgGet)) {
                                    drRecordGenData["errorFlg"] = errFlgGet | errFlgTmp;
                                }
                                else {
                                    drRecordGenData["errorFlg"] = errFlgTmp;
                                }
                            }
                        }
                        catch {
                        }
                        break;

                    // 積算回生電力量（パルスカウント使用時のみパルスカウント値として格納）
                    case "IGZ00019":
                        // IGZ00019 is used only for units whose line-up row has PulseCount "1" and
                        // PulseConvTarget "0". Its difference is written to the IGZ00057 column,
                        // so whichever of IGZ00057 and IGZ00019 comes later in the table sets that
                        // column.
                        try {
                            // A new view per row of this item; the filter uses the unit kind as
                            // text.
                            DataView dvLineUp = new DataView(Program.SettingData.KMSeries.KMLineUp.Tables["Data"]);
                            dvLineUp.RowFilter = string.Format("{0} = '{1}'", "No", kmUnit.UnitKind.ToString());
                            // Without a line-up row, or with other settings, the item is skipped
                            // and adds nothing.
                            if (dvLineUp.Count > 0 && dvLineUp[0]["PulseCount"].ToString() == "1"
                                    && dvLineUp[0]["PulseConvTarget"].ToString() == "0") {
                                // 今回値 - 前回値
                                nowOptElect = decimal.Parse(ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString()))
                                       - decimal.Parse(ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), row["Format"].ToString()));

                                //小数点以下で四捨五入
                                nowOptElect = decimal.Round(nowOptElect, 0, MidpointRounding.AwayFromZero);

                                decimal outOptElectNow = 0m;

                                //積算値差異判定メソッド
                                int errFlgTmp = GetMultiDifferenceVal("IGZ00019", ref nowOptElect, out outOptElectNow);

                                //パルスカウント値
                                drRecordGenData["IGZ00057"]
                                    = outOptElectNow.ToString(row["Format"].ToString());

                                // エラーフラグゲット判定
                                if (errFlgTmp != 0) {
                                    // エラーフラグを合成する
                                    int errFlgGet = 0;
                                    // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                                    if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out errFlgGet)) {
                                        drRecordGenData["errorFlg"] = errFlgGet | errFlgTmp;
                                    }
                                    else {
                                        drRecordGenData["errorFlg"] = errFlgTmp;
                                    }
                                }
                            }
                        }
                        catch {
                        }
                        break;

                    // 状態積算電力量（状態H）
                    case "IGZ00022":
                        // IGZ00022 is filled only while still empty, because the IGZ00047 case
                        // further down also writes this column. If IGZ00047 came first, its value
                        // is kept; if it comes later, it overwrites this one.
                        if (drRecordGenData["IGZ00022"].ToString().Length == 0) {
                            try {
                                //状態積算電力量（状態H） 今回値 - 前回値
                                nowOptElect = decimal.Parse(ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString()))
                                       - decimal.Parse(ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), row["Format"].ToString()));

                                // 小数点以下第三位で四捨五入
                                nowOptElect = decimal.Round(nowOptElect, 3, MidpointRounding.AwayFromZero);

                                decimal outOptElectNow = 0m;

                                // 積算値差異判定メソッド
                                int errFlgTmp = GetMultiDifferenceVal("IGZ00022", ref nowOptElect, out outOptElectNow);

                                // 状態積算電力量（状態H）
                                drRecordGenData["IGZ00022"]
                                    = outOptElectNow.ToString(row["Format"].ToString());

                                // エラーフラグゲット判定
                                if (errFlgTmp != 0) {
                                    // エラーフラグを合成する
                                    int errFlgGet = 0;

                                    // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                                    if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out errFlgGet)) {
                                        drRecordGenData["errorFlg"] = errFlgGet | errFlgTmp;
                                    }
                                    else {
                                        drRecordGenData["errorFlg"] = errFlgTmp;
                                    }
                                }
                            }
                            catch {
                            }
                        }
                        break;

                    // 状態積算電力量（状態M）
                    case "IGZ00026":
                        if (drRecordGenData["IGZ00026"].ToString().Length == 0) {
                            try {
                                //状態積算電力量（状態M） 今回値 - 前回値
                                nowOptElect = decimal.Parse(ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString()))
                                       - decimal.Parse(ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), row["Format"].ToString()));

                                // 小数点以下第三位で四捨五入
                                nowOptElect = decimal.Round(nowOptElect, 3, MidpointRounding.AwayFromZero);

                                decimal outOptElectNow = 0m;

                                // 積算値差異判定メソッド
                                int errFlgTmp = GetMultiDifferenceVal("IGZ00026", ref nowOptElect, out outOptElectNow);

                                // 状態積算電力量（状態M）
                                drRecordGenData["IGZ00026"]
                                    = outOptElectNow.ToString(row["Format"].ToString());

                                // エラーフラグゲット判定
                                if (errFlgTmp != 0) {
                                    // エラーフラグを合成する
                                    int errFlgGet = 0;

                                    // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                                    if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out errFlgGet)) {
                                        drRecordGenData["errorFlg"] = errFlgGet | errFlgTmp;
                                    }
                                    else {
                                        drRecordGenData["errorFlg"] = errFlgTmp;
                                    }
                                }
                            }
                            catch {
                            }
                        }
                        break;

                    // 状態積算電力量（状態L）
                    case "IGZ00030":
                        if (drRecordGenData["IGZ00030"].ToString().Length == 0) {
                            try {
                                //状態積算電力量（状態L） 今回値 - 前回値
                                nowOptElect = decimal.Parse(ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString()))
                                       - decimal.Parse(ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), row["Format"].ToString()));

                                // 小数点以下第三位で四捨五入
                                nowOptElect = decimal.Round(nowOptElect, 3, MidpointRounding.AwayFromZero);

                                decimal outOptElectNow = 0m;

                                // 積算値差異判定メソッド
                                int errFlgTmp = GetMultiDifferenceVal("IGZ00030", ref nowOptElect, out outOptElectNow);

                                // 状態積算電力量（状態L）
                                drRecordGenData["IGZ00030"]
                                    = outOptElectNow.ToString(row["Format"].ToString());

                                // エラーフラグゲット判定
                                if (errFlgTmp != 0) {
                                    // エラーフラグを合成する
                                    int errFlgGet = 0;

                                    // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                                    if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out errFlgGet)) {
                                        drRecordGenData["errorFlg"] = errFlgGet | errFlgTmp;
                                    }
                                    else {
                                        drRecordGenData["errorFlg"] = errFlgTmp;
                                    }
                                }
                            }
                            catch {
                            }
                        }
                        break;

                    // パルス入力値1
                    case "IGZ00055":
                        // IGZ00055 and IGZ00056 are whole-number counters checked with their own
                        // address map maximum.
                        try {
                            // 今回値 - 前回値
                            nowOptElect = decimal.Parse(ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString()))
                                   - decimal.Parse(ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), row["Format"].ToString()));

                            //小数点以下で四捨五入
                            nowOptElect = decimal.Round(nowOptElect, 0, MidpointRounding.AwayFromZero);

                            decimal outOptElectNow = 0m;

                            //積算値差異判定メソッド
                            int errFlgTmp = GetMultiDifferenceVal("IGZ00055", ref nowOptElect, out outOptElectNow);

                            drRecordGenData["IGZ00055"]
                                = outOptElectNow.ToString(row["Format"].ToString());

                            // エラーフラグゲット判定
                            if (errFlgTmp != 0) {
                                // エラーフラグを合成する
                                int errFlgGet = 0;
                                // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                                if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out errFlgGet)) {
                                    drRecordGenData["errorFlg"] = errFlgGet | errFlgTmp;
                                }
                                else {
                                    drRecordGenData["errorFlg"] = errFlgTmp;
                                }
                            }
                        }
                        catch {
                        }
                        break;

                    // パルス入力値2
                    case "IGZ00056":
                        try {
                            // 今回値 - 前回値
                            nowOptElect = decimal.Parse(ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString()))
                                   - decimal.Parse(ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), row["Format"].ToString()));

                            //小数点以下で四捨五入
                            nowOptElect = decimal.Round(nowOptElect, 0, MidpointRounding.AwayFromZero);

                            decimal outOptElectNow = 0m;

                            //積算値差異判定メソッド
                            int errFlgTmp = GetMultiDifferenceVal("IGZ00056", ref nowOptElect, out outOptElectNow);

                            drRecordGenData["IGZ00056"]
                                = outOptElectNow.ToString(row["Format"].ToString());

                            // エラーフラグゲット判定
                            if (errFlgTmp != 0) {
                                // エラーフラグを合成する
                                int errFlgGet = 0;
                                // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                                if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out errFlgGet)) {
                                    drRecordGenData["errorFlg"] = errFlgGet | errFlgTmp;
                                }
                                else {
                                    drRecordGenData["errorFlg"] = errFlgTmp;
                                }
                            }
                        }
                        catch {
                        }
                        break;

                    // パルス入力値1（上位）
                    case "IGZ00069":
                        // 値取得
                        pulseInput1High = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                        // 1つ前の値取得
                        prevPulseInput1High = ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), dtPrevious.Rows[i]["Format"].ToString());
                        break;
                    // パルス入力値1（下位）
                    case "IGZ00070":
                        // 値取得
                        pulseInput1Low = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                        // 1つ前の値取得
                        prevPulseInput1Low = ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), dtPrevious.Rows[i]["Format"].ToString());
                        break;
                    // パルス入力値2（上位）
                    case "IGZ00071":
                        // 値取得
                        pulseInput2High = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                        // 1つ前の値取得
                        prevPulseInput2High = ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), dtPrevious.Rows[i]["Format"].ToString());
                        break;
                    // パルス入力値2（下位）
                    case "IGZ00072":
                        // 値取得
                        pulseInput2Low = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                        // 1つ前の値取得
                        prevPulseInput2Low = ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), dtPrevious.Rows[i]["Format"].ToString());
                        break;

                    // 復電積算電力量
                    case "IGZ00039":
                        // IGZ00039 differences are whole numbers and are stored in INZ00010, not
                        // in a column of their own ID.
                        try {
                            // 今回値 - 前回値
                            nowOptElect = decimal.Parse(ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString()))
                                   - decimal.Parse(ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), row["Format"].ToString()));

                            // 小数点以下で四捨五入
                            nowOptElect = decimal.Round(nowOptElect, 0, MidpointRounding.AwayFromZero);

                            // The stored value is the difference divided by 1000 with three
                            // decimals: 1500 gives "1.500".
                            decimal outOptElectNow = 0m;

                            // 積算値差異判定メソッド
                            int errFlgTmp = GetMultiDifferenceVal("IGZ00039", ref nowOptElect, out outOptElectNow);

                            // 復電積算電力量
                            drRecordGenData["INZ00010"]
                                = (outOptElectNow / 1000).ToString(DOUBLE_FORMAT[3]);

                            // エラーフラグゲット判定
                            if (errFlgTmp != 0) {
                                // エラーフラグを合成する
                                int errFlgGet = 0;

                                // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                                if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out errFlgGet)) {
                                    drRecordGenData["errorFlg"] = errFlgGet | errFlgTmp;
                                }
                                else {
                                    drRecordGenData["errorFlg"] = errFlgTmp;
                                }
                            }
                        }
                        catch {
                        }
                        break;

                    // 充電換算値（上位）
                    case "IGZ00061":
                        // Only the UI texts are kept here; the arithmetic happens after the loop
                        // once both halves are known.
                        try {
                            conv1High = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                            prevConv1High = ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), dtPrevious.Rows[i]["Format"].ToString());
                        }
                        catch {
                        }
                        break;

                    // 充電換算値（下位）
                    case "IGZ00062":
                        try {
                            conv1Low = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                            prevConv1Low = ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), dtPrevious.Rows[i]["Format"].ToString());
                        }
                        catch {
                        }
                        break;

                    // 充電換算値(H)（上位）
                    case "IGZ00063":
                        try {
                            conv2High = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                            prevConv2High = ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), dtPrevious.Rows[i]["Format"].ToString());
                        }
                        catch {
                        }
                        break;

                    // 充電換算値(H)（下位）
                    case "IGZ00064":
                        try {
                            conv2Low = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                            prevConv2Low = ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), dtPrevious.Rows[i]["Format"].ToString());
                        }
                        catch {
                        }
                        break;

                    // 充電換算値(M)（上位）
                    case "IGZ00065":
                        try {
                            conv3High = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                            prevConv3High = ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), dtPrevious.Rows[i]["Format"].ToString());
                        }
                        catch {
                        }
                        break;

                    // 充電換算値(M)（下位）
                    case "IGZ00066":
                        try {
                            conv3Low = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                            prevConv3Low = ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), dtPrevious.Rows[i]["Format"].ToString());
                        }
                        catch {
                        }
                        break;

                    // 充電換算値(L)（上位）
                    case "IGZ00067":
                        try {
                            conv4High = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                            prevConv4High = ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), dtPrevious.Rows[i]["Format"].ToString());
                        }
                        catch {
                        }
                        break;

                    // 充電換算値(L)（下位）
                    case "IGZ00068":
                        try {
                            conv4Low = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                            prevConv4Low = ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), dtPrevious.Rows[i]["Format"].ToString());
                        }
                        catch {
                        }
                        break;

                    // 温度
                    case "IGZ00060":
                        // No try here: a failing conversion of this item leaves the method and
                        // Execute with the exception.
                        drRecordGenData["IGZ00060"]
                            = ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString());
                        break;

                    // 400A状態積算値(H)
                    case "IGZ00047":
                        // Writes into the IGZ00022 column divided by 1000. Unlike the IGZ00022
                        // case, it writes even when the column is already filled.
                        try {
                            // 今回値 - 前回値
                            nowOptElect = decimal.Parse(ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString()))
                                   - decimal.Parse(ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), row["Format"].ToString()));

                            // 小数点以下第三位で四捨五入
                            nowOptElect = decimal.Round(nowOptElect, 3, MidpointRounding.AwayFromZero);

                            // Three decimal places before the wrap check, then divided by 1000:
                            // 2500.000 gives "2.500".
                            decimal outOptElectNow = 0m;

                            // 積算値差異判定メソッド
                            int errFlgTmp = GetMultiDifferenceVal("IGZ00047", ref nowOptElect, out outOptElectNow);

                            // 状態積算電力量（状態H）
                            drRecordGenData["IGZ00022"]
                                = (outOptElectNow / 1000).ToString(DOUBLE_FORMAT[3]);

                            // エラーフラグゲット判定
                            if (errFlgTmp != 0) {
                                // エラーフラグを合成する
                                int errFlgGet = 0;

                                // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                                if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out errFlgGet)) {
                                    drRecordGenData["errorFlg"] = errFlgGet | errFlgTmp;
                                }
                                else {
                                    drRecordGenData["errorFlg"] = errFlgTmp;
                                }
                            }
                        }
                        catch {
                        }
                        break;

                    // 400A状態積算値(M)
                    case "IGZ00050":
                        try {
                            // 今回値 - 前回値
                            nowOptElect = decimal.Parse(ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString()))
                                   - decimal.Parse(ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), row["Format"].ToString()));

                            // 小数点以下第三位で四捨五入
                            nowOptElect = decimal.Round(nowOptElect, 3, MidpointRounding.AwayFromZero);

                            decimal outOptElectNow = 0m;

                            // 積算値差異判定メソッド
                            int errFlgTmp = GetMultiDifferenceVal("IGZ00050", ref nowOptElect, out outOptElectNow);

                            // 状態積算電力量（状態M）
                            drRecordGenData["IGZ00026"]
                                = (outOptElectNow / 1000).ToString(DOUBLE_FORMAT[3]);

                            // エラーフラグゲット判定
                            if (errFlgTmp != 0) {
                                // エラーフラグを合成する
                                int errFlgGet = 0;

                                // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                                if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out errFlgGet)) {
                                    drRecordGenData["errorFlg"] = errFlgGet | errFlgTmp;
                                }
                                else {
                                    drRecordGenData["errorFlg"] = errFlgTmp;
                                }
                            }
                        }
                        catch {
                        }
                        break;

                    // 400A状態積算値(L)
                    case "IGZ00053":
                        try {
                            // 今回値 - 前回値
                            nowOptElect = decimal.Parse(ValueConvUtility.GetUIValue(row["Value"].ToString(), row["Format"].ToString()))
                                   - decimal.Parse(ValueConvUtility.GetUIValue(dtPrevious.Rows[i]["Value"].ToString(), row["Format"].ToString()));

                            // 小数点以下第三位で四捨五入
                            nowOptElect = decimal.Round(nowOptElect, 3, MidpointRounding.AwayFromZero);

                            decimal outOptElectNow = 0m;

                            // 積算値差異判定メソッド
                            int errFlgTmp = GetMultiDifferenceVal("IGZ00053", ref nowOptElect, out outOptElectNow);

                            // 状態積算電力量（状態L）
                            drRecordGenData["IGZ00030"]
                                = (outOptElectNow / 1000).ToString(DOUBLE_FORMAT[3]);

                            // エラーフラグゲット判定
                            if (errFlgTmp != 0) {
                                // エラーフラグを合成する
                                int errFlgGet = 0;

                                // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                                if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out errFlgGet)) {
                                    drRecordGenData["errorFlg"] = errFlgGet | errFlgTmp;
                                }
                                else {
                                    drRecordGenData["errorFlg"] = errFlgTmp;
                                }
                            }
                        }
                        catch {
                        }
                        break;

                    // Item IDs without a case, including date and time items, contribute nothing
                    // to the raw record.
                    default:
                        break;
                }
            }

            #endregion

            #region 生データ編纂ファイル 計測データ部　パルス換算値1,2設定

            // パルス入力値1取得判定
            if (!string.IsNullOrEmpty(pulseInput1High) && !string.IsNullOrEmpty(pulseInput1Low)) {
                // 上位・下位を結合した現在値
                decimal pusleNowVal = decimal.Parse(pulseInput1High) * 1000000;
                // The high part counts in millions: high "12" and low "345678" give 12345678. The
                // low part is assumed to stay below 1,000,000.
                pusleNowVal += decimal.Parse(pulseInput1Low);
                // 上位・下位を結合した1つ前の値
                decimal pusleTmpVal = decimal.Parse(prevPulseInput1High) * 1000000;
                // The previous halves are combined the same way. Both previous halves must be
                // parseable, since only the current halves are checked for empty text.
                pusleTmpVal += decimal.Parse(prevPulseInput1Low);

                // 現在値-1つ前の値
                decimal pusleSubVal = pusleNowVal - pusleTmpVal;

                // Receives the wrapped or reset result from GetMultiDifferenceVal, which uses the
                // joined IGZ00069 and IGZ00070 maximum for INZ00003.
                decimal pusleOut = 0m;

                // Uses INZ00003 settings: CONV_PERCENT and the joined maximum of IGZ00069 and
                // IGZ00070.
                int errFlgTmp = GetMultiDifferenceVal("INZ00003", ref pusleSubVal, out pusleOut);

                // 出力値の小数位判定
                DataView dvSet = new DataView(Program.SettingData.KMSeries.KMAddrMap.Tables["AddrMaps"]);

                // Decimal places and output format come from the low half's address map Format.
                dvSet.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00070");

                // The AddrMaps table must contain IGZ00070, or dvSet[0] throws.
                String iLate = dvSet[0]["Format"].ToString();

                // Places after the last point: "0.00" gives 4 - 1 - 1 = 2. A format without a
                // point, such as "0", gives its full length, here 1, but the final ToString with
                // that format still drops the fraction.
                int iPoint = iLate.Length - iLate.LastIndexOf('.') - 1;

                // Rounding half away from zero: 2.345 at two places becomes 2.35.
                pusleOut = decimal.Round(pusleOut, iPoint, MidpointRounding.AwayFromZero);

                // 換算値1に結果格納
                drRecordGenData["INZ00003"] = pusleOut.ToString(dvSet[0]["Format"].ToString());

                //エラーフラグゲット判定
                if (errFlgTmp != 0) {
                    // エラーフラグを合成する
                    int optionalErrFlgGet = 0;

                    // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                    if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out optionalErrFlgGet)) {
                        // Same merge as in the loop: existing bits stay and the new flag is OR-ed
                        // in.
                        drRecordGenData["errorFlg"] = optionalErrFlgGet | errFlgTmp;
                    }
                    else {
                        drRecordGenData["errorFlg"] = errFlgTmp;
                    }
                }
            }

            // パルス入力値2取得判定
            if (!string.IsNullOrEmpty(pulseInput2High) && !string.IsNullOrEmpty(pulseInput2Low)) {
                // 上位・下位を結合した現在値
                decimal pusleNowVal = decimal.Parse(pulseInput2High) * 1000000;
                // Second pulse input, built the same way from IGZ00071 and IGZ00072.
                pusleNowVal += decimal.Parse(pulseInput2Low);
                // 上位・下位を結合した1つ前の値
                decimal pusleTmpVal = decimal.Parse(prevPulseInput2High) * 1000000;
                pusleTmpVal += decimal.Parse(prevPulseInput2Low);

                // 現在値-1つ前の値
                decimal pusleSubVal = pusleNowVal - pusleTmpVal;

                decimal pusleOut = 0m;

                // Uses INZ00004 settings, whose maximum joins IGZ00071 and IGZ00072.
                int errFlgTmp = GetMultiDifferenceVal("INZ00004", ref pusleSubVal, out pusleOut);

                // 出力値の小数位判定
                DataView dvSet = new DataView(Program.SettingData.KMSeries.KMAddrMap.Tables["AddrMaps"]);

                // Format for the second input comes from IGZ00072.
                dvSet.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00072");

                String iLate = dvSet[0]["Format"].ToString();

                int iPoint = iLate.Length - iLate.LastIndexOf('.') - 1;

                pusleOut = decimal.Round(pusleOut, iPoint, MidpointRounding.AwayFromZero);

                // 換算値2に結果格納
                drRecordGenData["INZ00004"] = pusleOut.ToString(dvSet[0]["Format"].ToString());

                //エラーフラグゲット判定
                if (errFlgTmp != 0) {
                    // エラーフラグを合成する
                    int optionalErrFlgGet = 0;

                    // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                    if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out optionalErrFlgGet)) {
                        drRecordGenData["errorFlg"] = optionalErrFlgGet | errFlgTmp;
                    }
                    else {
                        drRecordGenData["errorFlg"] = errFlgTmp;
                    }
                }
            }
            // 換算値1,2 取得判定
            // INZ00003,4が空でない場合、処理する
            if (drRecordGenData["INZ00003"].ToString().Length !=0 && drRecordGenData["INZ00004"].ToString().Length != 0 ) {
                // 出力値の小数位判定
                DataView dvSet = new DataView(dtCurrent);

                // INZ00005 is written only when both INZ00003 and INZ00004 were filled, as their
                // sum. Its format comes from the current reading table, whose rows are filtered by
                // an ItemID column, and the table must contain an IGZ00072 row.
                dvSet.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00072");

                // 合算換算値に結果格納
                drRecordGenData["INZ00005"] = ( decimal.Parse(drRecordGenData["INZ00003"].ToString()) + decimal.Parse(drRecordGenData["INZ00004"].ToString()) )
                                                .ToString(dvSet[0]["Format"].ToString());
            }

            #endregion

            #region 生データ編纂ファイル 計測データ部　充電換算値1～4設定

            // 充電換算値 取得判定
            if (!string.IsNullOrEmpty(conv1High) && !string.IsNullOrEmpty(conv1Low)) {
                // 上位・下位を結合した現在値
                decimal pulseoBel = decimal.Parse(conv1High) * 1000000;
                // Charge values use the same layout as the pulse inputs: high times 1,000,000 plus
                // low.
                pulseoBel += decimal.Parse(conv1Low);
                // 上位・下位を結合した1つ前の値
                decimal pulseoBelGet = decimal.Parse(prevConv1High) * 1000000;
                pulseoBelGet += decimal.Parse(prevConv1Low);
                // 現在値 - 1つ前の値
                decimal minMinus = pulseoBel - pulseoBelGet;
                // 計算後格納用
                decimal minMinusGet = 0m;

                // INZ00006 uses the CHARGE_CONV_VAL percentage and the joined maximum of IGZ00061
                // and IGZ00062.
                int errFlgTmp = GetMultiDifferenceVal("INZ00006", ref minMinus, out minMinusGet);

                // 出力値の小数位判定
                DataView dvSet = new DataView(Program.SettingData.KMSeries.KMAddrMap.Tables["AddrMaps"]);

                // Rounding and format follow IGZ00062, the low half.
                dvSet.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00062");

                String iDecimalPointGet = dvSet[0]["Format"].ToString();

                // Same place count as for the pulse inputs: "0.000" gives 3.
                int decimalPointGet = iDecimalPointGet.Length - iDecimalPointGet.LastIndexOf('.') - 1;

                minMinusGet = decimal.Round(minMinusGet, decimalPointGet, MidpointRounding.AwayFromZero);

                // 充電換算値に結果格納
                drRecordGenData["INZ00006"] = minMinusGet.ToString(dvSet[0]["Format"].ToString());

                //エラーフラグゲット判定
                if (errFlgTmp != 0) {
                    // エラーフラグを合成する
                    int optionalErrFlgGet = 0;

                    // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                    if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out optionalErrFlgGet)) {
                        drRecordGenData["errorFlg"] = optionalErrFlgGet | errFlgTmp;
                    }
                    else {
                        drRecordGenData["errorFlg"] = errFlgTmp;
                    }
                }
            }
            // 充電換算値(H) 取得判定
            if (!string.IsNullOrEmpty(conv2High) && !string.IsNullOrEmpty(conv2Low)) {
                // 上位・下位を結合した現在値
                decimal pulseoBel = decimal.Parse(conv2High) * 1000000;
                pulseoBel += decimal.Parse(conv2Low);
                // 上位・下位を結合した1つ前の値
                decimal pulseoBelGet = decimal.Parse(prevConv2High) * 1000000;
                pulseoBelGet += decimal.Parse(prevConv2Low);
                // 現在値 - 1つ前の値
                decimal minMinus = pulseoBel - pulseoBelGet;
                // 計算後格納用
                decimal minMinusGet = 0m;

                // Same flow for INZ00007 with HIGH_CHARGE_CONV_VAL; format from IGZ00064.
                int errFlgTmp = GetMultiDifferenceVal("INZ00007", ref minMinus, out minMinusGet);

                // 出力値の小数位判定
                DataView dvSet = new DataView(Program.SettingData.KMSeries.KMAddrMap.Tables["AddrMaps"]);

                dvSet.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00064");

                String iDecimalPointGet = dvSet[0]["Format"].ToString();

                int decimalPointGet = iDecimalPointGet.Length - iDecimalPointGet.LastIndexOf('.') - 1;

                minMinusGet = decimal.Round(minMinusGet, decimalPointGet, MidpointRounding.AwayFromZero);

                // 充電換算値(H)に結果格納
                drRecordGenData["INZ00007"] = minMinusGet.ToString(dvSet[0]["Format"].ToString());

                //エラーフラグゲット判定
                if (errFlgTmp != 0) {
                    // エラーフラグを合成する
                    int optionalErrFlgGet = 0;

                    // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                    if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out optionalErrFlgGet)) {
                        drRecordGenData["errorFlg"] = optionalErrFlgGet | errFlgTmp;
                    }
                    else {
                        drRecordGenData["errorFlg"] = errFlgTmp;
                    }
                }
            }
            // 充電換算値(M) 取得判定
            if (!string.IsNullOrEmpty(conv3High) && !string.IsNullOrEmpty(conv3Low)) {
                // 上位・下位を結合した現在値
                decimal pulseoBel = decimal.Parse(conv3High) * 1000000;
                pulseoBel += decimal.Parse(conv3Low);
                // 上位・下位を結合した1つ前の値
                decimal pulseoBelGet = decimal.Parse(prevConv3High) * 1000000;
                pulseoBelGet += decimal.Parse(prevConv3Low);
                // 現在値 - 1つ前の値
                decimal minMinus = pulseoBel - pulseoBelGet;
                // 計算後格納用
                decimal minMinusGet = 0m;

                // Same flow for INZ00008 with MIDDLE_CHARGE_CONV_VAL; format from IGZ00066.
                int errFlgTmp = GetMultiDifferenceVal("INZ00008", ref minMinus, out minMinusGet);

                // 出力値の小数位判定
                DataView dvSet = new DataView(Program.SettingData.KMSeries.KMAddrMap.Tables["AddrMaps"]);

                dvSet.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00066");

                String iDecimalPointGet = dvSet[0]["Format"].ToString();

                int decimalPointGet = iDecimalPointGet.Length - iDecimalPointGet.LastIndexOf('.') - 1;

                minMinusGet = decimal.Round(minMinusGet, decimalPointGet, MidpointRounding.AwayFromZero);

                // 充電換算値(M)に結果格納
                drRecordGenData["INZ00008"] = minMinusGet.ToString(dvSet[0]["Format"].ToString());

                //エラーフラグゲット判定
                if (errFlgTmp != 0) {
                    // エラーフラグを合成する
                    int optionalErrFlgGet = 0;

                    // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                    if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out optionalErrFlgGet)) {
                        drRecordGenData["errorFlg"] = optionalErrFlgGet | errFlgTmp;
                    }
                    else {
                        drRecordGenData["errorFlg"] = errFlgTmp;
                    }
                }
            }
            // 充電換算値(L) 取得判定
            if (!string.IsNullOrEmpty(conv4High) && !string.IsNullOrEmpty(conv4Low)) {
                // 上位・下位を結合した現在値
                decimal pulseoBel = decimal.Parse(conv4High) * 1000000;
                pulseoBel += decimal.Parse(conv4Low);
                // 上位・下位を結合した1つ前の値
                decimal pulseoBelGet = decimal.Parse(prevConv4High) * 1000000;
                pulseoBelGet += decimal.Parse(prevConv4Low);
                // 現在値 - 1つ前の値
                decimal minMinus = pulseoBel - pulseoBelGet;
                // 計算後格納用
                decimal minMinusGet = 0m;

                // Same flow for INZ00009 with LOW_CHARGE_CONV_VAL; format from IGZ00068.
                int errFlgTmp = GetMultiDifferenceVal("INZ00009", ref minMinus, out minMinusGet);

                // 出力値の小数位判定
                DataView dvSet = new DataView(Program.SettingData.KMSeries.KMAddrMap.Tables["AddrMaps"]);

                dvSet.RowFilter = string.Format("{0}='{1}'", "ItemID", "IGZ00068");

                String iDecimalPointGet = dvSet[0]["Format"].ToString();

                int decimalPointGet = iDecimalPointGet.Length - iDecimalPointGet.LastIndexOf('.') - 1;

                minMinusGet = decimal.Round(minMinusGet, decimalPointGet, MidpointRounding.AwayFromZero);

                // 充電換算値(L)に結果格納
                drRecordGenData["INZ00009"] = minMinusGet.ToString(dvSet[0]["Format"].ToString());

                //エラーフラグゲット判定
                if (errFlgTmp != 0) {
                    // エラーフラグを合成する
                    int optionalErrFlgGet = 0;

                    // エラーフラグがIntに変換できるかできないかによりエラー格納方法分岐
                    if (int.TryParse(drRecordGenData["errorFlg"].ToString(), out optionalErrFlgGet)) {
                        drRecordGenData["errorFlg"] = optionalErrFlgGet | errFlgTmp;
                    }
                    else {
                        drRecordGenData["errorFlg"] = errFlgTmp;
                    }
                }
            }
            #endregion

            // The raw file gets exactly one new row per call.
            dsGenData.Tables[0].Rows.Add(drRecordGenData);

            // 生データ編纂ファイル作成
            FileController fc = new FileController(1, System.Globalization.CultureInfo.CurrentCulture.Name);
            // The Regular unit file for outputDate, so the midnight record lands in the previous
            // day's file that the rollups read.
            AbstractFileReadWriter writer = fc.GetSumFileInstance(FileController.UnitKind.Unit,
                                                                    FileController.CycleKind.Regular, unitNo, outputDate);
            // Write errors are swallowed and the method still returns true; Execute ignores the
            // return value in any case.
            try {
                writer.WriteAll(dsGenData);
            }
            catch {
            }
            return true;
        }

        /// <summary>
        /// シングルの集計生データ入れ物を生成して返す
        /// </summary>
        /// <returns>新規作成した集計生データ入れ物</returns>
        private DataSet CreateCollectDataSetForSingle() {
            // Creates an empty single-layout record. Columns are added in the order
            // DataCollectColumn assumes, so every index-based access in this class depends on this
            // order.
            DataSet dsGenData = new DataSet();
            DataTable dtGenData = new DataTable();
            #region 生データのｶﾗﾑ設定

            dtGenData.Columns.Add("IGZ00001");
            dtGenData.Columns.Add("IGZ00002");

            dtGenData.Columns.Add("IGZ00003");
            dtGenData.Columns.Add("IGZ00004");
            dtGenData.Columns.Add("IGZ00005");
            dtGenData.Columns.Add("IGZ00006");
            dtGenData.Columns.Add("IGZ00007");
            dtGenData.Columns.Add("IGZ00008");
            dtGenData.Columns.Add("IGZ00012");
            dtGenData.Columns.Add("IGZ00014");
            dtGenData.Columns.Add("IGZ00009");
            dtGenData.Columns.Add("IGZ00010");
            dtGenData.Columns.Add("IGZ00016");
            dtGenData.Columns.Add("IGZ00017");
            dtGenData.Columns.Add("IGZ00057");
            dtGenData.Columns.Add("IGZ00022");
            dtGenData.Columns.Add("IGZ00026");
            dtGenData.Columns.Add("IGZ00030");
            // The error flags column sits at ordinal 18, as DataCollectColumn.ErrFlg and
            // CreateGroupFile's case 18 expect.
            dtGenData.Columns.Add("errorFlg");
            dtGenData.Columns.Add("IGZ00055");
            dtGenData.Columns.Add("IGZ00056");
            dtGenData.Columns.Add("INZ00003");
            dtGenData.Columns.Add("INZ00004");
            dtGenData.Columns.Add("INZ00005");
            dtGenData.Columns.Add("INZ00010");
            dtGenData.Columns.Add("INZ00006");
            dtGenData.Columns.Add("INZ00007");
            dtGenData.Columns.Add("INZ00008");
            dtGenData.Columns.Add("INZ00009");
            dtGenData.Columns.Add("IGZ00060");
            // INZ00011 at ordinal 30 matches UnitRequirement; no method in this class writes a
            // value into it.
            dtGenData.Columns.Add("INZ00011");
            #endregion
            // All columns are untyped, so values are stored as text, and empty cells read back as
            // empty strings in the rollups.
            dsGenData.Tables.Add(dtGenData);
            return dsGenData;
        }

        /// <summary>
        /// シングル用集計編纂ファイルを作成
        /// </summary>
        /// <param name="unitNo">ユニット番号</param>
        /// <param name="cycleKind">編纂ﾌｧｲﾙ区分</param>
        /// <param name="timeStamp">集計時刻</param>
        /// <returns>処理結果</returns>
        private bool CreateUnitFileForSingle(int unitNo, FileController.CycleKind cycleKind, DateTime timeStamp) {
            // Rolls the records of the next lower level into one summary row for the given cycle.
            // It returns false on setting, read or date-parse problems, and true when written or
            // when no rows fall in the window.
            DataSet rdSrcDs = null;
            DataSet wtDestDs = null;
            AbstractFileReadWriter rd = null;
            AbstractFileReadWriter wt = null;

            // True only at 00:00. It switches on the extra filter clause for the record dated the
            // new day.
            bool dateChg = false;
            DateTime outputDate;

            // 通信周期[秒]
            string intervalSeconds = Program.SettingData.KMNet.Tables["BASE"].Rows[0]["MONI_CYCLE"].ToString();
            int intervalMinutes = 0;
            // A MONI_CYCLE that is not an integer ends the method with false before any file is
            // touched.
            if (!int.TryParse(intervalSeconds, out intervalMinutes)) {
                return false;
            }
            // Seconds to whole minutes, truncating.
            intervalMinutes = intervalMinutes / 60;


            // 30分出力判定、日付変更判定
            dateChg = GetOutputDate(timeStamp, out outputDate);

            //集計元データ読み込みファイルの取得
            FileController fc = new FileController(1, System.Globalization.CultureInfo.CurrentCulture.Name);
            // Reads the level below: a Min30 call reads the Regular file, Hour1 reads Min30, Day1
            // reads Hour1.
            FileController.CycleKind cycleKindSource = GetUnitSourceCycleKind(cycleKind);
            try {
                // The source file is chosen by outputDate, so at 00:00 the previous day's file is
                // read.
                rd
                    = fc.GetSumFileInstance(FileController.UnitKind.Unit,
                                            cycleKindSource, unitNo, outputDate);
            }
            catch (Exception e) {
                LogOutput.Err(e);
                return false;
            }

            //集計元編纂ファイルデータ取得
            try {
                // A read failure is logged and ends the summary of this unit.
                rdSrcDs = rd.ReadAll();
            }
            catch (Exception e) {
                LogOutput.Err(e);
                return false;
            }

            // 集計編纂データ作成
            DataView dv = new DataView(rdSrcDs.Tables[0]);
            // Window end is timeStamp itself; GetSummaryFromDate gives the start.
            DateTime fromDate = GetSummaryFromDate(cycleKind, timeStamp);

            // Columns 0 and 1 of the source file supply the date and time column names for the
            // filter.
            string extractConditions
                = GetUnitSummaryExtractConditions(cycleKind, fromDate, timeStamp, dv.Table.Columns[0].ColumnName,
                                                    dv.Table.Columns[1].ColumnName, dateChg);

            // The view keeps the file's row order, so dv[0] and dv[Count - 1] are the first and
            // last rows of the window as written.
            dv.RowFilter = extractConditions;

            // An empty window writes nothing but counts as success.
            if (dv.Count == 0) {
                return true;               // 集計データがない場合は処理終了
            }
            //日付データ取得
            wtDestDs = CreateCollectDataSetForSingle();

            // Every aggregate lands in this single row; columns left unset stay empty in the file.
            DataRow drRecordDest = wtDestDs.Tables[0].NewRow();
            // The summary row takes the date and time of the window's last record. At 10:30 that
            // is the 10:30:00 record.
            drRecordDest[((int)DataCollectColumn.MesurementDate)] = dv[dv.Count - 1][((int)DataCollectColumn.MesurementDate)].ToString();
            drRecordDest[((int)DataCollectColumn.MesurementTime)] = dv[dv.Count - 1][((int)DataCollectColumn.MesurementTime)].ToString();

            //先頭データレコードの計測日時から開始日時を取得
            string strStartDate
                     = string.Format("{0} {1}"
                                        , dv[0][((int)DataCollectColumn.MesurementDate)].ToString()
                                        , dv[0][((int)DataCollectColumn.MesurementTime)].ToString());
            DateTime start = DateTime.MinValue;
            // Date and time text is parsed with the current culture. A DAY_FORMAT it cannot read
            // makes the method return false with no output.
            if (!DateTime.TryParse(strStartDate, out start)) {
                return false;
            }

            //終了データレコードの計測日時から終了日時を取得
            string strEndDate
                     = string.Format(
                            "{0} {1}"
                            , dv[dv.Count - 1][((int)DataCollectColumn.MesurementDate)].ToString()
                            , dv[dv.Count - 1][((int)DataCollectColumn.MesurementTime)].ToString());
            DateTime end = DateTime.MinValue;
            if (!DateTime.TryParse(strEndDate,out end)) {
                return false;
            }

            //指定期間データが揃っているか判定
            if (JudgeStartAndEndSummaryDataExists(cycleKind, start, end)) {
                // Complete window: only the flags of the first and last records are OR-ed in.
                // Flags of the records in between do not reach the summary.
                int errFlg = 0;
                int get = 0;
                // Empty or non-numeric flag cells add nothing.
                if (int.TryParse(dv[0][((int)DataCollectColumn.ErrFlg)].ToString(), out get)) {
                    errFlg |= get;
                }
                if (int.TryParse(dv[dv.Count - 1][((int)DataCollectColumn.ErrFlg)].ToString(), out get)) {
                    errFlg |= get;
                }
                if (errFlg != 0) {
                    drRecordDest[((int)DataCollectColumn.ErrFlg)] = errFlg;
                }
            }
            else {
                // 指定された期間割れがおきている場合、エラーフラグを全て立てておく
                int errFlg = 0;

                // Incomplete window: every ErrFlg value is OR-ed in, marking the row as
                // unreliable.
                foreach (ErrFlg e in Enum.GetValues(typeof(ErrFlg))) {
                    errFlg |= (int)e;
                }

                drRecordDest[((int)DataCollectColumn.ErrFlg)] = errFlg;
            }

            // Counts come from the source table, so the loop covers whatever columns the file
            // holds, normally the same 31.
            int colCount = dv.Table.Columns.Count;
            int rowCount = dv.Count;
            // Starts at 2 because ordinals 0 and 1 are the date and time.
            for (int colIndex = 2; colIndex < colCount; colIndex++) {   // 日時以外は2からスタート
                // Values of one column over all rows of the window.
                List<decimal> listColValues = new List<decimal>();      // 集計データ1行分
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++) {
                    decimal value;
                    // Empty or non-numeric cells are skipped, so averages divide only by the
                    // values present. Values 100 and empty give an average of 100, not 50.
                    try {
                        value = decimal.Parse(dv[rowIndex][colIndex].ToString());
                        listColValues.Add(value);
                    }
                    catch {
                    }
                }

                // 集計データ1行分取得完了
                // カラムごとに結果出力
                decimal resultVal = 0.0m;
                // The column ordinal picks the aggregation. Ordinal 18, the flags, has no case
                // here; it was handled above.
                switch ((DataCollectColumn)colIndex) {
                    // Column 30 is never aggregated.
                    case DataCollectColumn.UnitRequirement:
                        break;
                    // Averages rounded to one place: 100.1 and 100.3 give "100.2".
                    case DataCollectColumn.Temperature:
                    case DataCollectColumn.Voltage1:
                    case DataCollectColumn.Voltage2:
                    case DataCollectColumn.Voltage3:
                    case DataCollectColumn.Hertz:
                        // 平均値 小数１位まで
                        resultVal = 0.0m;
                        // A column with no values stays empty rather than showing 0.
                        if (listColValues.Count == 0) {
                            break;
                        }
                        foreach (decimal val in listColValues) {
                            resultVal += val;
                        }

                        drRecordDest[colIndex]
                                   = Math.Round(resultVal / (decimal)listColValues.Count,
                                                 1, MidpointRounding.AwayFromZero).ToString(DOUBLE_FORMAT[1]);
                        break;
                    // Averages rounded to three places: 1.2345 and 1.2355 average 1.235.
                    case DataCollectColumn.Ampere1:
                    case DataCollectColumn.Ampere2:
                    case DataCollectColumn.Ampere3:
                        // 平均値 小数３位まで
                        resultVal = 0.0m;
                        if (listColValues.Count == 0) {
                            break;
                        }
                        foreach (decimal val in listColValues) {
                            resultVal += val;
                        }

                        drRecordDest[colIndex]
                                   = Math.Round(resultVal / (decimal)listColValues.Count,
                                                 3, MidpointRounding.AwayFromZero).ToString(DOUBLE_FORMAT[3]);
                        break;
                    // Averages rounded to two places.
                    case DataCollectColumn.EffectiveElectricity:
                    case DataCollectColumn.InvalidityElectricity:
                    case DataCollectColumn.PowerFactor:
                        // 平均値 小数２位まで
                        resultVal = 0.0m;
                        if (listColValues.Count == 0) {
                            break;
                        }
                        foreach (decimal val in listColValues) {
                            resultVal += val;
                        }

                        drRecordDest[colIndex]
                            = Math.Round(resultVal / (decimal)listColValues.Count,
                                          2, MidpointRounding.AwayFromZero).ToString(DOUBLE_FORMAT[2]);
                        break;
                    // Raw rows hold per-interval differences, so their sum is the consumption of
                    // the whole window: 0.5 plus 0.7 gives "1.2".
                    case DataCollectColumn.MultiElectricEnergy:
                    case DataCollectColumn.OptionalMultiElectricEnergy:
                        // 合計値 小数１位まで
                        resultVal = 0.0m;
                        if (listColValues.Count == 0) {
                            break;
                        }
                        foreach (decimal val in listColValues) {
                            resultVal += val;
                        }

                        drRecordDest[colIndex]
                            = Math.Round(resultVal,
                                          1, MidpointRounding.AwayFromZero).ToString(DOUBLE_FORMAT[1]);
                        break;
                    // Sums of whole-number counters; a sum of 12.5 rounds to "13".
                    case DataCollectColumn.PulseCount:
                    case DataCollectColumn.PulseInput1:
                    case DataCollectColumn.PulseInput2:
                        // 合計値 小数点以下出力なし
                        resultVal = 0.0m;
                        if (listColValues.Count == 0) {
                            break;
                        }

                        foreach (decimal val in listColValues) {
                            resultVal += val;
                        }

                        drRecordDest[colIndex]
                            = Math.Round(resultVal,
                                          0, MidpointRounding.AwayFromZero).ToString(DOUBLE_FORMAT[0]);
                        break;

                    // Three-decimal sums for the state counters, the conversion values and the
                    // values already divided by 1000.
                    case DataCollectColumn.HighMultiElectricEnergy:
                    case DataCollectColumn.MiddleMultiElectricEnergy:
                    case DataCollectColumn.LowMultiElectricEnergy:
                    case DataCollectColumn.ConvVal1:
                    case DataCollectColumn.ConvVal2:
                    case DataCollectColumn.TotalConvVal:
                    case DataCollectColumn.ResurrectionMultiElectricEnergy:
                    case DataCollectColumn.ChargeConvVal:
                    case DataCollectColumn.HighChargeConvVal:
                    case DataCollectColumn.MiddleChargeConvVal:
                    case DataCollectColumn.LowChargeConvVal:
                        // 合計値 小数３位まで
                        resultVal = 0.0m;
                        if (listColValues.Count == 0) {
                            break;
                        }
                        foreach (decimal val in listColValues) {
                            resultVal += val;
                        }

                        drRecordDest[colIndex]
                            = Math.Round(resultVal, 3, MidpointRounding.AwayFromZero).ToString(DOUBLE_FORMAT[3]);
                        break;
                }
            }

            // Written to the file of the requested cycle for outputDate, the same date the source
            // was read from.
            wtDestDs.Tables[0].Rows.Add(drRecordDest);

            // 集計ﾌｧｲﾙ作成区分
            wt = fc.GetSumFileInstance(FileController.UnitKind.Unit,
                                                    cycleKind, unitNo, outputDate);
            // Write errors are swallowed and true is still returned.
            try {
                wt.WriteAll(wtDestDs);
            }
            catch {
            }

            return true;
        }

        /// <summary>
        /// マルチの集計生データ入れ物を生成して返す
        /// </summary>
        /// <returns>新規作成した集計生データ入れ物</returns>
        private DataSet CreateCollectDataSetForMulti() {
            // One untyped column per DataCollectColumnForMulti member, named after it, in ordinal
            // order.
            DataSet dsGenData = new DataSet();
            DataTable dtGenData = new DataTable();
            // Enum.GetValues returns members sorted by value, which here matches declaration
            // order.
            foreach (DataCollectColumnForMulti column in Enum.GetValues(typeof(DataCollectColumnForMulti))) {
                dtGenData.Columns.Add(column.ToString());
            }
            dsGenData.Tables.Add(dtGenData);
            return dsGenData;
        }

        /// <summary>
        /// マルチ用生データ編纂ファイルを作成する
        /// </summary>
        /// <param name="unitNo">ユニット番号</param>
        /// <param name="timeStamp">集計時刻</param>
        private void CreateRegularCollectFileForMulti(int unitNo, DateTime timeStamp) {

            // Int32.Parse throws on a missing or non-numeric MONI_CYCLE, and nothing catches it
            // before Execute.
            int intervalSeconds = Int32.Parse(
                                    Program.SettingData.KMNet.Tables["BASE"].Rows[0]["MONI_CYCLE"].ToString()
                                 );

            //ユニット情報を取得
            KMUnit kmUnit = Program.KMUnit[unitNo];

            //前回・今回の値取得テーブル
            DataTable dtAddrMapConvValCrntMulti = kmUnit.UnitMemory.Tables["CurrentTable"];
            // Current and previous values are matched by ItemID, not by row index as in the single
            // layout.
            DataTable dtAddrMapConvValPrvsMulti = kmUnit.UnitMemory.Tables["PreviousTable"];

            // 計測日
            string dateString
              = timeStamp.ToString(Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString());

            // 計測時刻
            string timeString
              = timeStamp.ToString(@"HH\:mm\:ss");

            // 出力日付
            DateTime outputDate;

            // 30分出力-日付変更判定
            GetOutputDate(timeStamp, out outputDate);

            // 所属ユニット
            DataTable dtKMLineData
                                        = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];

            // The unit's line-up row must exist; its Data_Id links to the terminal rows.
            DataRow[] drUnitRows = dtKMLineData.Select(string.Format("{0}='{1}'",
                                                        "No", kmUnit.UnitKind));

            // Data_Id selects this unit kind's terminal rows in the line-up.
            string dataId = drUnitRows[0]["Data_Id"].ToString();
            DataTable dtLineTerminalInfo
                                     = Program.SettingData.KMSeries.KMLineUp.Tables["TerminalInfo"];
            // Terminal rows sorted by Order. Position k of this array must describe the same
            // terminal as position k of the unit's TerminalUse list.
            DataRow[] terminalRows = dtLineTerminalInfo.Select(string.Format("{0}='{1}'",
                                                "Data_Id", dataId),
                                                "Order");
            DataTable dtAppPhaseWireInfo
                            = Program.SettingData.KMSeries.KMLineUp.Tables["AppPhaseWireInfo"];
            // Reassigned for each terminal inside the loop.
            DataRow[] appPhaseWireRows = null;
            DataTable dtMeasureItemList
                            = Program.SettingData.KMSeries.KMLineUp.Tables["MeasureItemList"];

            DataRow[] measureItemRows = null;

            // ユニットの最大系統数
            string[] terminalUse = kmUnit.TerminalUse.Split(new char[] { ',' });

            // ユニットの結線
            string[] appPhaseWire = kmUnit.AppPhaseWire.Split(new char[] { ',' });

            // 集計ファイル操作用
            FileController fc = FileController.GetInstance(1);
            // One writer is obtained per terminal, since each terminal has its own file number.
            AbstractFileReadWriter genDataWrite = null;

            // 編纂ﾌｧｲﾙ帯
            int fileIdIndex = 0;

            // 最大系統数でループ
            foreach (string telminalUse in terminalUse) {
                // 使用している系のみ処理
                if (telminalUse == "1") {
                    //集計編纂ファイルNo取得
                    int TermSumIndex = Int32.Parse(terminalRows[fileIdIndex]["FileNo"].ToString());

                    //系のエラーフラグ
                    int errFlg = 0;

                    //結線種類名
                    string strWire = terminalRows[fileIdIndex]["System"].ToString();
                    // The terminal's System column picks an entry of the unit's AppPhaseWire list:
                    // "0" the first, "1" the second, "N" none.
                    string wire = string.Empty;

                    // A value without a case also leaves wire empty, the same as "N".
                    switch (strWire) {
                        case "0":
                            wire = appPhaseWire[0];
                            break;
                        case "1":
                            wire = appPhaseWire[1];
                            break;
                        // An empty wire only matches AppPhaseWireInfo rows whose AppPhaseWire is
                        // empty.
                        case "N":
                            wire = string.Empty;
                            break;
                    }

                    //系
                    string strTerminal = terminalRows[fileIdIndex]["TerminalInfo_Id"].ToString();

                    // 系と結線に該当する結線情報を取得
                    appPhaseWireRows =
                                    dtAppPhaseWireInfo.Select(string.Format("{0}='{1}' AND {2}='{3}'",
                                        "TerminalInfo_Id", strTerminal,
                                        "AppPhaseWire", wire));

                    //結線IDを格納
                    string strApp = appPhaseWireRows[0]["AppPhaseWireInfo_Id"].ToString();
                    //結線IDに該当するLineのMeasureItemを取得
                    measureItemRows =
                        dtMeasureItemList.Select(string.Format(
                                                "{0}='{1}' AND {2}<>''",
                                                "AppPhaseWireInfo_Id", strApp, "SumFileIndex"));

                    //集計値が保存される生データ出力用データセット
                    DataSet outDs = CreateCollectDataSetForMulti();
                    // A fresh record per terminal, so values never carry over between terminals.
                    DataRow outRow = outDs.Tables[0].NewRow();

                    // Stamped with the summary time, as in the single layout.
                    outRow[DataCollectColumnForMulti.Date.ToString()] = dateString;
                    outRow[DataCollectColumnForMulti.Time.ToString()] = timeString;

                    // Address map used only to read MaxValue for the cumulative items.
                    DataTable dtAddrMapAddrMap = Program.SettingData.KMSeries.KMAddrMap.Tables["AddrMaps"];

                    // アドレスマップの該当行
                    DataRow[] alocateRows = null;

                    // Only measure items with a non-empty SumFileIndex are written; that index is
                    // the output column ordinal.
                    foreach (DataRow earchRow in measureItemRows) {
                        // 計測値ID
                        string measureItemId= earchRow["MeasureItemID"].ToString();

                        // 指定MeasureItemIdに関連付けされているAddrNameIdを取得
                        string addrNameId = earchRow["AddrNameID"].ToString();

                        // 生データ編纂ファイルに設定する列のインデックスを取得
                        int ColIndex = Int32.Parse(earchRow["SumFileIndex"].ToString());
                        // 今回計測値取得
                        DataRow[] currentRows = dtAddrMapConvValCrntMulti.Select(string.Format("{0}='{1}'",
                                                                "ItemID", addrNameId));
                        // An item absent from the current readings leaves its column empty.
                        if (currentRows.Length != 0) {
                            // Format is the current row's; the previous value is converted with it
                            // too.
                            string currentValue = currentRows[0]["Value"].ToString();
                            // 計測値の書式を取得
                            string format = currentRows[0]["Format"].ToString();
                            // 今回計測値に書式を設定したもの
                            string uiCurrentValue = ValueConvUtility.GetUIValue(currentValue, format);

                            // 出力値
                            decimal outValue = 0.0m;

                            // 表示用に変換した値
                            decimal calcGuiValue = 0.0m;
                            // 表示用に変換する場合の書式
                            string calcGuiFormat = string.Empty;

                            // 積算値は前回値との差分を計算
                            switch (measureItemId) {
                                // These item IDs are cumulative counters. They are stored as the
                                // difference from the previous reading, with wrap and reset
                                // handled by CalcIntegratedValueForMulti.
                                case "IGZ00037":
                                case "IGZ00039":
                                case "IGZ00080":
                                case "IGZ00082":
                                case "IGZ00084":
                                case "IGZ00087":
                                case "IGZ00089":
                                case "IGZ00090":
                                case "IGZ00091":
                                case "IGZ00092":
                                    // 前回計測値取得
                                    DataRow[] prevRows = dtAddrMapConvValPrvsMulti.Select(
                                                                    string.Format("{0}='{1}'",
                                                                    "ItemID", addrNameId));

                                    // 生値を取得
                                    string prevValue = prevRows[0]["Value"].ToString();
                                    // 計測値の小数点位置を元に表示形式整形
                                    string uiPrevValue = ValueConvUtility.GetUIValue(prevValue, format);

                                    // Maxを取得
                                    alocateRows = dtAddrMapAddrMap.Select(string.Format("{0}='{1}'",
                                                                            "ItemID", addrNameId));
                                    // The previous table must contain the item, and the address
                                    // map must list it, or indexing [0] throws out of this method.
                                    string strMaxValue = alocateRows[0]["MaxValue"].ToString();

                                    // True only when the drop was judged a reset, in which case
                                    // outValue is 0.
                                    bool isZeroCross =
                                        CalcIntegratedValueForMulti(
                                            measureItemId,
                                            uiCurrentValue,
                                            uiPrevValue,
                                            strMaxValue,
                                            format,
                                            out outValue);

                                    // Only IGZ00037 and IGZ00039 turn a reset into an error flag;
                                    // other counters drop to 0 silently.
                                    if (isZeroCross) {
                                        switch (measureItemId) {
                                            case "IGZ00037":    // 積算電力量
                                                errFlg |= (int)ErrFlg.IntegralPowerErr;
                                                break;
                                            case "IGZ00039":    // 復電積算電力量
                                                errFlg |= (int)ErrFlg.IntegralRegeneratedPower;
                                                break;
                                        }
                                    }
                                    break;

                                // 今回計測値をそのまま使用
                                default:
                                    // Instantaneous items are stored as read. decimal.Parse throws
                                    // if the UI value is not numeric.
                                    outValue = decimal.Parse(uiCurrentValue);
                                    break;
                            }

                            // 特定の計測値は表示用に変換
                            calcGuiFormat = GetGuiValue(measureItemId, outValue, out calcGuiValue);
                            // Every item passes through GetGuiValue; items it does not list come
                            // back unchanged.
                            outValue = calcGuiValue;

                            // 変換時の書式があれば切り替える
                            if (calcGuiFormat.Length != 0) {
                                format = calcGuiFormat;
                            }

                            // 編纂ﾌｧｲﾙに設定するカラムのインデックスで設定
                            outRow[ColIndex] = outValue.ToString(format);
                        }
                    }

                    // 通信周期が一致しない場合エラーフラグを全て立てる
                    if ((kmUnit.CurrentTime - kmUnit.PreviousTime).TotalSeconds !=
                                                                        intervalSeconds) {
                        // A gap different from MONI_CYCLE sets every ErrFlg bit on this terminal,
                        // unlike the single layout, which sets only CommError.
                        foreach (ErrFlg e in Enum.GetValues(typeof(ErrFlg))) {
                            errFlg |= (int)e;
                        }
                    }

                    // The flag column stays empty when no bit is set.
                    if (errFlg != 0) {
                        outRow[DataCollectColumnForMulti.ErrFlg.ToString()] = errFlg;
                    }

                    // 書込
                    genDataWrite
                        = fc.GetSumFileInstance(unitNo, TermSumIndex,
                                                FileController.CycleKind.Regular, outputDate);

                    // FileIOClass例外チェック
                    try {
                        // A failing write is logged, and the loop goes on with the next terminal.
                        outDs.Tables[0].Rows.Add(outRow);
                        genDataWrite.WriteAll(outDs);
                    }
                    catch (Exception e) {
                        LogOutput.Err(e);
                    }
                }
                //次の系へ
                fileIdIndex++;
            }
        }
        /// <summary>
        /// 積算値の今回値と前回値の差分を求める。
        /// 差分が負の場合は最大値を越えて一周したものとして補正する
        /// </summary>
        /// <param name="measureItemId">対象MeasureItemID</param>
        /// <param name="uiCurrnetValue">小数点位置変換済の現在値</param>
        /// <param name="uiPreviousValue">小数点位置変換済の前回値</param>
        /// <param name="strMaxValue">計量値の最大値</param>
        /// <param name="format">小数点位置</param>
        /// <param name="resultValue">差分</param>
        /// <returns>TRUE:リセットとみなした</returns>
        private bool CalcIntegratedValueForMulti(
                        string measureItemId,
                        string uiCurrnetValue,
                        string uiPreviousValue,
                        string strMaxValue,
                        string format,
                        out Decimal resultValue) {
            // Returns true when a counter drop is judged a reset and the result is 0. It returns
            // false for normal growth or a wrap past the maximum.
            bool isZeroCrossFlg = false;

            decimal curValue = decimal.Parse(uiCurrnetValue);
            decimal preValue = decimal.Parse(uiPreviousValue);
            decimal maxValue = decimal.Parse(strMaxValue);
            resultValue = 0.0M;
            // Positive or zero differences are returned directly.
            decimal valueDiff = curValue - preValue;

            // Negative difference: the counter either wrapped or was reset.
            if (valueDiff < 0.0M) {
                DataTable dtResetTargetItem = Program.SettingData.KMInf.Tables["RESET_TARGET_ITEM"];
                DataTable dtPulseCount = Program.SettingData.KMInf.Tables["PULSE_COUNT"];

                string strConvValue = string.Empty;
                // Each counter has its own percentage setting; item IDs without a case keep an
                // empty string and use the default below.
                switch (measureItemId) {
                    case "IGZ00037":
                        strConvValue = dtResetTargetItem.Rows[0]["TOTAL_INTEGRAL_POWER"].ToString();
                        break;
                    case "IGZ00039":
                        strConvValue = dtResetTargetItem.Rows[0]["RESURRECTION_ELECTRIC_POWER"].ToString();
                        break;
                    case "IGZ00080":
                        strConvValue = dtResetTargetItem.Rows[0]["HIGH_STATE_POWER"].ToString();
                        break;
                    case "IGZ00082":
                        strConvValue = dtResetTargetItem.Rows[0]["MIDDLE_STATE_POWER"].ToString();
                        break;
                    case "IGZ00084":
                        strConvValue = dtResetTargetItem.Rows[0]["LOW_STATE_POWER"].ToString();
                        break;
                    case "IGZ00087":
                        strConvValue = dtPulseCount.Rows[0]["CONV_PERCENT"].ToString();
                        break;
                    case "IGZ00089":
                    case "IGZ00090":
                        strConvValue = dtResetTargetItem.Rows[0]["INTEGRAL_CONV_VAL"].ToString();
                        break;
                    case "IGZ00091":
                    case "IGZ00092":
                        strConvValue = dtResetTargetItem.Rows[0]["PULSE_CONV_VAL"].ToString();
                        break;
                    default:
                        break;
                }
                decimal convValue = 0.0m;
                // A missing or non-numeric percentage falls back to 50.
                if(!decimal.TryParse(strConvValue, out convValue)){
                    // The fallback value 50 means the threshold is half the maximum.
                    convValue = decimal.Parse("50");
                }

                // 換算基準値(%)を倍率に変換
                convValue = convValue / 100.0M;
                // Threshold for deciding between a wrap and a reset: with maximum 999999.9 and 50
                // percent it is 499999.95.
                decimal maxConvValue = maxValue * convValue;    //  最大値 × 換算基準値

                // 最大値 + 差分が上限を越えていればリセットとみなす
                if ((maxValue + valueDiff) >= maxConvValue) {
                    // Reset: previous 500, current 100 and maximum 999999.9 give 999999.9 - 400 =
                    // 999599.9, which is at or above the threshold, so the result is 0.
                    resultValue = 0.0M;
                    isZeroCrossFlg = true;
                }
                else {
                    // 最小単位の値作成
                    string valueForAccumulationMin
                                = ValueConvUtility.GetUIValue(INTEGRATED_VALUE_HEX_MIN, format);
                    // INTEGRATED_VALUE_HEX_MIN goes through GetUIValue with the item's format, and
                    // the result is added once to account for the step from the maximum back to
                    // zero.
                    decimal valueForAccumulationMinDec = decimal.Parse(valueForAccumulationMin);

                    // 最大値 - 前回計測値 + 今回計測値 + 最小単位
                    resultValue = maxValue - preValue + curValue + valueForAccumulationMinDec;
                }
            }
            else {
                // Normal growth: current 120.5 and previous 100.0 give 20.5.
                resultValue = valueDiff;
            }
            return isZeroCrossFlg;
        }

        /// <summary>
        /// 渡された計測値を特定書式の必要な値かどうかを判定して値を返す
        /// </summary>
        /// <param name="measureItemId">計測値Id</param>
        /// <param name="beforeValue">変換前の値</param>
        /// <param name="afterValue">変換後の値</param>
        /// <returns>変換後の書式（変換しない場合は空文字）</returns>
        private  string GetGuiValue(string measureItemId, decimal beforeValue, out decimal afterValue) {
            // Rescales selected items for display and returns the format to use. An empty result
            // tells the caller to keep the item's own format.
            string format = string.Empty;

            afterValue = 0.0M;
            // afterValue is always set, either scaled or copied.
            switch (measureItemId) {
                case "IGZ00037":    // 積算電力量
                case "IGZ00039":    // 復電積算電力量
                case "IGZ00080":    // 積算電力量(H)
                case "IGZ00082":    // 積算電力量(M)
                case "IGZ00084":    // 積算電力量(L)
                    afterValue = beforeValue * 0.001M;
                    format = "0.000";
                    break;

                // These two IDs are also divided by 1000 but shown with four places: 12345 gives
                // 12.345 shown as "12.3450".
                case "IGZ00011":
                case "IGZ00013":
                    afterValue = beforeValue * 0.001M;
                    format = "0.0000";
                    break;

                // All other items pass through unchanged with no format override.
                default:
                    afterValue = beforeValue;
                    break;
            }

            return format;
        }

        /// <summary>
        /// マルチ用集計編纂ファイルを作成する
        /// </summary>
        /// <param name="unitNo">ユニット番号</param>
        /// <param name="kind">編纂ﾌｧｲﾙ区分</param>
        /// <param name="timeStamp">計測時刻</param>
        private void CreateUnitFileForMulti(int unitNo, FileController.CycleKind kind, DateTime timeStamp) {
            //ユニット情報を取得
            KMUnit kmUnit = Program.KMUnit[unitNo];

            // 所属ユニット
            DataTable dtKMLineData
                            = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];

            // Same lookup chain as the raw multi file: line-up row, Data_Id, terminal rows by
            // Order.
            DataRow[] drUnitRows = dtKMLineData.Select(string.Format("{0}='{1}'",
                                            "No", kmUnit.UnitKind));

            //Data_idを格納
            string dataId = drUnitRows[0]["Data_Id"].ToString();

            //系
            DataTable dtLineTerminalInfo
                                     = Program.SettingData.KMSeries.KMLineUp.Tables["TerminalInfo"];
            // Positions in this array must line up with the unit's TerminalUse list.
            DataRow[] terminalRows = dtLineTerminalInfo.Select(string.Format("{0}='{1}'",
                                                "Data_Id", dataId),
                                                "Order");

            // ユニットの最大系統数
            string[] terminalUse = kmUnit.TerminalUse.Split(new char[] { ',' });

            //30分集計
            DateTime outputDate;

            // Output date and time use timeStamp, not the window's last record as in the single
            // layout.
            string dayFormat = Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString();
            string timeFormat = @"HH\:mm\:ss";

            //集計開始日
            DateTime fromDate = GetSummaryFromDate(kind, timeStamp);
            // At 00:00 the previous day's source file is read and the result is filed there too.
            bool dateChg = GetOutputDate(timeStamp, out outputDate);

            //集計元ファイル区分
            FileController.CycleKind cycleKindSource = GetUnitSourceCycleKind(kind);
            //抽出条件
            string extractConditions = string.Empty;

            // 集計ファイル操作用
            FileController fc = FileController.GetInstance(1);
            // Reused first as the reader of the source file and then as the writer of the
            // destination.
            AbstractFileReadWriter genDataRead = null;

            // 編纂ﾌｧｲﾙ帯
            int fileIdIndex = 0;

            // 最大系統数でループ
            foreach (string telminalUse in terminalUse) {
                // 使用している系のみ処理
                if (telminalUse == "1") {
                    //集計編纂ファイルNo取得
                    int TermSumIndex = Int32.Parse(terminalRows[fileIdIndex]["FileNo"].ToString());

                    // Any failure inside, such as a missing file, no matching rows or an
                    // unparseable date, is logged, and only this terminal is skipped.
                    try {
                        //集計値が保存される出力用データセット
                        DataSet outDs = CreateCollectDataSetForMulti();
                        DataRow outRow = outDs.Tables[0].NewRow();

                        // 集計元編纂ファイル
                        genDataRead
                                    = fc.GetSumFileInstance(unitNo, TermSumIndex,
                                                            cycleKindSource, outputDate);
                        // Reads the terminal's file of the level below for outputDate.
                        DataSet wSrcDs = genDataRead.ReadAll();

                        //抽出条件の作成
                        if (extractConditions.Length == 0) {
                            // Built once, from the first processed terminal's column names, and
                            // reused for every terminal, which all share the multi layout.
                            extractConditions
                                        = GetUnitSummaryExtractConditions(
                                                            kind, fromDate, timeStamp,
                                                            wSrcDs.Tables[0].Columns[0].ColumnName,
                                                            wSrcDs.Tables[0].Columns[1].ColumnName,
                                                            dateChg);
                        }

                        // Select keeps the table's row order, so dr[0] is the earliest record and
                        // the last element the latest.
                        DataRow[] dr = wSrcDs.Tables[0].Select(extractConditions);

                        // Date and time are written in the same text form the rollups and groups
                        // filter on.
                        outRow[0] = timeStamp.ToString(dayFormat);
                        outRow[1] = timeStamp.ToString(timeFormat);

                        int errFlg = 0;
                        // If the window is empty, dr[0] throws; the catch logs it and this
                        // terminal gets no record.
                        string strStartDate
                            = string.Format("{0} {1}"
                                                , dr[0][0].ToString()
                                                , dr[0][1].ToString());
                        // Parsed with the current culture; a date text it cannot read throws into
                        // the catch.
                        DateTime start = DateTime.Parse(strStartDate);

                        string strEndDate
                            = string.Format(
                                    "{0} {1}"
                                    , dr[dr.Length - 1][0].ToString()
                                    , dr[dr.Length - 1][1].ToString());
                        DateTime end = DateTime.Parse(strEndDate);
                        //指定期間データがあるか
                        if (JudgeStartAndEndSummaryDataExists(kind, start, end)) {
                            int get = 0;
                            if (int.TryParse(dr[0][2].ToString(), out get)) {
                                errFlg |= get;
                            }
                            if (int.TryParse(dr[dr.Length - 1][2].ToString(), out get)) {
                                errFlg |= get;
                            }
                        }
                        else {
                            // Incomplete window: every ErrFlg bit is set.
                            foreach (ErrFlg e in Enum.GetValues(typeof(ErrFlg))) {
                                errFlg |= (int)e;
                            }
                        }
                        // Flags go into ordinal 2 only when non-zero.
                        if (errFlg != 0) {
                            outRow[2] = errFlg;
                        }

                        // カラムごとに集計
                        foreach (DataColumn colrow in wSrcDs.Tables[0].Columns) {
                            // Per column: value is the running sum, output the maximum seen, count
                            // the parsed values, and format is taken from the first parsed value.
                            decimal value = 0.0M;
                            decimal output = 0.0M;
                            int count = 0;
                            string format = string.Empty;

                            // Ordinals 0 to 2, the date, time and flags, are not aggregated here.
                            switch (colrow.Ordinal) {
                                case 0:
                                case 1:
                                case 2:
                                    break;
                                default:

                                    // All filtered rows contribute to every other column.
                                    foreach (DataRow row in dr) {
                                        // Empty cells are skipped, so they count neither toward
                                        // the sum nor the average.
                                        if (row[colrow].ToString().Length != 0) {
                                            var temp = 0.0M;
                                            if(decimal.TryParse(row[colrow].ToString(), out temp)) {
                                                value += temp;

                                                // The maximum starts at 0, so when all values are
                                                // negative the reported maximum stays 0.
                                                if (output < temp) {
                                                    output = temp;
                                                }
                                                count++;

                                                // Decimal places follow the first parsed cell:
                                                // "1.25" gives "0.00" for the whole column.
                                                if (format.Length == 0) {
                                                    format
                                                        = GetFormatFromValue(row[colrow].ToString());
                                                }
                                            }
                                        }
                                    }
                                    break;
                            }

                            // データ有りとするか
                            if (count != 0) {
                                // 平均値
                                decimal div = 0.0M;
                                // 小数点以下の桁数
                                int decimalPoint = 0;

                                switch (colrow.Ordinal) {
                                    // 平均値
                                    case 3:
                                    case 4:
                                    case 5:
                                    case 6:
                                    case 7:
                                    case 8:
                                    case 9:
                                    case 10:
                                    case 11:
                                    case 12:
                                        // Averages for ordinals 3 to 12. For 1.25 and 1.30 with
                                        // format "0.00", the average is 1.275.
                                        div = value / (decimal)count;
                                        // Places in the format: "0.00" gives 2, so 1.275 rounds
                                        // away from zero to 1.28.
                                        decimalPoint = format.IndexOf('.') != -1 ? format.Length - format.IndexOf('.') - 1 : 0;
                                        outRow[colrow.Ordinal]
                                            = Math.Round(div, decimalPoint, MidpointRounding.AwayFromZero).ToString(format);
                                        break;

                                    // 最大値
                                    case 13:
                                        // Ordinal 13 reports the largest value of the window
                                        // instead of a sum or an average.
                                        outRow[colrow.Ordinal]
                                            = output.ToString(format);
                                        break;

                                    // 合計値
                                    case 14:
                                    case 15:
                                    case 16:
                                    case 17:
                                    case 18:
                                    case 19:
                                    case 20:
                                    case 21:
                                    case 22:
                                    case 23:
                                        // Ordinals 14 to 23 hold per-interval differences or
                                        // counts, so their total over the window is written
                                        // unrounded in the first value's format.
                                        outRow[colrow.Ordinal]
                                            = value.ToString(format);
                                        break;
                                }
                            }
                        }

                        //書込み種類
                        genDataRead
                            = fc.GetSumFileInstance(unitNo, TermSumIndex, kind, outputDate);

                        //書込み処理
                        outDs.Tables[0].Rows.Add(outRow);
                        // Writes one summary row to this terminal's file of the requested cycle
                        // for outputDate.
                        genDataRead.WriteAll(outDs);
                    }
                    catch (Exception e) {
                        // Logged per terminal; other terminals continue.
                        LogOutput.Err(e);
                    }
                }
                //次の系へ
                fileIdIndex++;
            }
        }

        #region Group関連

        /// <summary>
        /// １グループ分の集計編纂ファイルを作成
        /// </summary>
        /// <param name="groupNo">グループ番号</param>
        /// <param name="cycleKind">編纂ﾌｧｲﾙ区分</param>
        /// <param name="timeStamp">計測時刻</param>
        /// <returns>処理結果</returns>
        private bool CreateGroupFile(int groupNo, FileController.CycleKind cycleKind, DateTime timeStamp) {
            // Builds one group row for exactly timeStamp from the members' files of the same
            // cycle. Single members are added column by column; multi terminals are mapped onto
            // single-layout columns.
            string dayFormat = Program.SettingData.KMInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString();
            string timeFormat = @"HH\:mm\:ss";

            // 00:00 の場合は前日のファイルを対象とする
            DateTime fromDate = DateTime.MinValue;
            // 30分出力判定、日付変更判定
            GetOutputDate(timeStamp, out fromDate);

            //所属ユニット
            DataTable dtKMLineData
                            = Program.SettingData.KMSeries.KMLineUp.Tables["Data"];
            // Filled only for multi members, to find the terminal's file number.
            DataRow[] drUnitRows = null;
            //系
            DataTable dtLineTerminalInfo
                            = Program.SettingData.KMSeries.KMLineUp.Tables["TerminalInfo"];
            DataRow[] terminalRows = null;
            
            // 集計ファイル操作用
            FileController fc = FileController.GetInstance(1);
            // Used as the reader for each member and finally as the writer of the group file.
            AbstractFileReadWriter genDataRead = null;
            // 取込みデータ格納用
            DataSet wSrcDs = null;
            // 探した結果使用するデータセット
            DataRow[] findTrueRows = null;

            // グループ設定対象
            String[] targets
                        = ((String)Program.SettingData.KMInf.Tables["GROUPING"].Rows[0].ItemArray[groupNo - 1]).Split(new char[] { ',' });

            //集計用の配列
            GroupItems[] subtotals
                          = new GroupItems[Enum.GetValues(typeof(DataCollectColumn)).Length];
            // One accumulator per single-layout column (31), each starting with sum 0, count 0 and
            // no format.
            for (int i = 0; i < subtotals.Length; i++) {
                subtotals[i].sumValue = 0.0M;
                subtotals[i].count = 0;
                subtotals[i].format = string.Empty;
            }

            // 集計対象データが存在したか
            bool existsData = false;

            // Targets without '-' name a unit, such as "5". Targets with '-' name a unit and a
            // terminal, such as "03-01".
            foreach (string target in targets) {
                int unitNo = 0;
                int fileId = 0;
                int fileIdIndex = 0;

                // A bad target, missing file or parse error skips that member silently, with no
                // log.
                try {
                    // 計量対象ユニット種類をチェック
                    UnitSummaryKind unitSymmaryKind = UnitSummaryKind.UnKnown;

                    // The mere presence of '-' decides the layout; the unit's own line-up Type is
                    // not consulted.
                    if (target.IndexOf('-') == -1) {
                        unitSymmaryKind = UnitSummaryKind.Single;
                    }
                    else {
                        unitSymmaryKind = UnitSummaryKind.Multi;
                    }

                    switch (unitSymmaryKind) {
                        case UnitSummaryKind.Single:
                            // Int32.Parse accepts a whole target like "5"; anything else throws
                            // into the empty catch.
                            unitNo = Int32.Parse(target);
                            fileId = 0;
                            // Index 1 makes the filter below use columns 0 and 1 as date and time.
                            fileIdIndex = 1;

                            // Reads the member's unit file of the same cycle for the group's
                            // output date (the previous day at 00:00).
                            genDataRead
                                        = fc.GetSumFileInstance(
                                                            FileController.UnitKind.Unit,
                                                            cycleKind, unitNo, fromDate);
                            wSrcDs = genDataRead.ReadAll();

                            break;
                        case UnitSummaryKind.Multi:
                            // ユニット番号、系番号を取得
                            unitNo = Int32.Parse(target.Substring(0, 2));
                            // Substring throws for targets shorter than five characters; the catch
                            // skips them.
                            String targetSuffix = target.Substring(3, 2);
                            drUnitRows
                                = dtKMLineData.Select(string.Format("{0}='{1}'",
                                                        "No", Program.KMUnit[unitNo].UnitKind));

                            string dataId = drUnitRows[0]["Data_Id"].ToString();

                            // Terminal row chosen by the unit kind's Data_Id and the target's No.
                            terminalRows
                                = dtLineTerminalInfo.Select(string.Format("{0}='{1}' AND {2}='{3}'",
                                                    "Data_Id", dataId, "No", targetSuffix));

                            // The terminal's FileNo selects its own summary file.
                            fileId = Int32.Parse(terminalRows[0]["FileNo"].ToString());
                            fileIdIndex = 1;

                            genDataRead
                                        = fc.GetSumFileInstance(unitNo, fileId, cycleKind, fromDate);
                            wSrcDs = genDataRead.ReadAll();

                            break;
                    }
                    // グループ設定対象ユニットの集計編纂ファイルから指定日時のデータを取得
                    findTrueRows
                            = wSrcDs.Tables[0].Select(
                                                    string.Format("{0}='{1}' AND {2}='{3}'",
                                                            wSrcDs.Tables[0].Columns[fileIdIndex - 1].ColumnName
                                                            , timeStamp.ToString(dayFormat)
                                                            , wSrcDs.Tables[0].Columns[fileIdIndex].ColumnName
                                                            , timeStamp.ToString(timeFormat)));

                    //日付・時刻カラムはスルー
                    if (findTrueRows.Length != 0) {
                        // Marks that the group has data once any member has a row at exactly
                        // timeStamp; only the first matching row of each member is used.
                        existsData = true;
                        switch (unitSymmaryKind) {
                            case UnitSummaryKind.Single:
                                foreach (DataColumn column in wSrcDs.Tables[0].Columns) {
                                    switch (column.Ordinal) {
                                        case 0:
                                        case 1:
                                            continue;
                                        // Flags are merged as bits in the sum slot: 1 then 4 gives
                                        // 5. The count is not raised, so flags never affect
                                        // averages.
                                        case 18:
                                            if (findTrueRows[0][column].ToString().Length != 0) {
                                                subtotals[column.Ordinal].sumValue
                                                    = decimal.ToInt32(subtotals[column.Ordinal].sumValue)
                                                        | int.Parse(findTrueRows[0][column].ToString());
                                            }
                                            break;
                                        default:
                                            // Single members map ordinal to ordinal, since their
                                            // file uses the same 31-column layout.
                                            if (findTrueRows[0][column].ToString().Length != 0) {
                                                subtotals[column.Ordinal].sumValue
                                                    += decimal.Parse(findTrueRows[0][column].ToString());
                                                subtotals[column.Ordinal].count
                                                    += 1;

                                                string format
                                                    = GetFormatFromValue(findTrueRows[0][column].ToString());

                                                // The format with the most characters wins: "0.0"
                                                // then "0.00" keeps "0.00", so no member's places
                                                // are cut.
                                                if (subtotals[column.Ordinal].format.Length < format.Length) {
                                                    subtotals[column.Ordinal].format = format;
                                                }
                                            }
                                            break;
                                    }
                                }
                                break;
                            case UnitSummaryKind.Multi:
                                // Multi columns are mapped onto single-layout slots.
                                int subtotalSumIndex = -1;
                                foreach (DataColumn column in wSrcDs.Tables[0].Columns) {
                                    switch (column.Ordinal) {
                                        case (int)DataCollectColumnForMulti.ErrFlg:
                                            if (findTrueRows[0][column].ToString().Length == 0)
                                                continue;
                                            // The multi flags column (ordinal 2) maps to slot 18
                                            // and is OR-ed like single flags.
                                            subtotalSumIndex = GetIndexAssocietedGroupForMulti(column.Ordinal);
                                            subtotals[subtotalSumIndex].sumValue
                                                = decimal.ToInt32(subtotals[subtotalSumIndex].sumValue)
                                                    | int.Parse(findTrueRows[0][column].ToString());
                                            break;
                                        case 0:
                                        case 1:
                                            continue;
                                        default:
                                            subtotalSumIndex = GetIndexAssocietedGroupForMulti(column.Ordinal);

                                            // Unmapped multi columns, such as ordinal 13 and 20 to
                                            // 23, are left out of the group.
                                            if (subtotalSumIndex==-1) {
                                                continue;
                                            }

                                            if (findTrueRows[0][column].ToString().Length != 0) {
                                                subtotals[subtotalSumIndex].sumValue
                                                    += decimal.Parse(findTrueRows[0][column].ToString());
                                                subtotals[subtotalSumIndex].count
                                                    += 1;

                                                // Same widest-format rule as for single members.
                                                string format = GetFormatFromValue(findTrueRows[0][column].ToString());
                                                if (subtotals[subtotalSumIndex].format.Length < format.Length) {
                                                    subtotals[subtotalSumIndex].format = format;
                                                }
                                            }
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                }
                catch{
                }
            }

            // If no member had a row at timeStamp, no group file is written, yet true is still
            // returned.
            if (existsData) {
                // 集計編纂ファイルに格納するDataSetを作成
                DataSet wtDs = CreateCollectDataSetForSingle();
                // Group rows use the single-layout columns whatever mix of members fed them.
                DataRow drRecordDest = wtDs.Tables[0].NewRow();

                // Stamped with timeStamp, the same value the member rows were matched on.
                drRecordDest[0] = timeStamp.ToString(dayFormat);
                drRecordDest[1] = timeStamp.ToString(timeFormat);

                // sumIndex follows the slot position, which equals the DataCollectColumn ordinal.
                int sumIndex = 0;
                foreach (GroupItems items in subtotals) {
                    switch (sumIndex) {
                        case 0:
                            //日付
                            break;
                        case 1:
                            //時刻
                            break;
                        case 30:
                            //ユニット要求設定
                            break;
                        // A zero flag leaves the column empty.
                        case 18:
                            // エラーフラグ
                            int errFlg = decimal.ToInt32(items.sumValue);
                            if (errFlg == 0) {
                                break;
                            }
                            drRecordDest[sumIndex] = errFlg;
                            break;
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 29:
                            // 平均値
                            // データが無ければ設定しない
                            if (items.count == 0) {
                                break;
                            }
                            else {
                                // Averages across members. Three members summing 300.6 with format
                                // "0.0" give 100.2.
                                int decimalPoint = items.format.IndexOf('.') != -1 ? items.format.Length - items.format.IndexOf('.') - 1 : 0;
                                drRecordDest[sumIndex]
                                            = Math.Round(items.sumValue / (decimal)items.count, decimalPoint,
                                                MidpointRounding.AwayFromZero).ToString(items.format);
                            }
                            break;
                        // Sums across members. Unlike averages, these are written even when no
                        // member supplied a value, so the zero sum appears instead of an empty
                        // cell.
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                        case 17:
                        case 19:
                        case 20:
                        case 21:
                        case 22:
                        case 23:
                        case 24:
                        case 25:
                        case 26:
                        case 27:
                        case 28:
                            // 合計値
                            drRecordDest[sumIndex] = items.sumValue.ToString(items.format);
                            break;
                    }
                    // Advanced for every slot, including the ones that are skipped, to keep it
                    // equal to the column index.
                    sumIndex++;
                }
                //保存先を指定
                genDataRead
                            = fc.GetSumFileInstance(FileController.UnitKind.Group, cycleKind, groupNo, fromDate);
                //ファイルに書き込み
                wtDs.Tables[0].Rows.Add(drRecordDest);
                // A failing write is logged and the method still returns true.
                try {
                    genDataRead.WriteAll(wtDs);
                }
                catch (Exception e) {
                    LogOutput.Err(e);
                }
            }
            // True is returned even when nothing was written.
            return true;
        }

        /// <summary>マルチデータの積み上げ集計を行う用途のｲﾝﾃﾞｯｸｽを取得</summary>
        /// <param name="colMulti">計量値種類</param>
        /// <returns>計量値種類に該当する集計ｶﾗﾑｲﾝﾃﾞｯｸｽ</returns>
        private int GetIndexAssocietedGroupForMulti(int colMulti) {
            // Maps a multi-layout ordinal to the matching single-layout ordinal for group totals,
            // or -1 when none exists. The two layouts order columns differently.
            int subtotalSumIndex = 0;
            switch (colMulti) {
                // 電圧1
                case 3:
                    // Voltages and currents are shifted by one: multi ordinals 3 to 8 become 2 to
                    // 7.
                    subtotalSumIndex = 2;
                    break;
                // 電圧2
                case 4:
                    subtotalSumIndex = 3;
                    break;
                // 電圧3
                case 5:
                    subtotalSumIndex = 4;
                    break;
                // 電流1
                case 6:
                    subtotalSumIndex = 5;
                    break;
                // 電流2
                case 7:
                    subtotalSumIndex = 6;
                    break;
                // 電流3
                case 8:
                    subtotalSumIndex = 7;
                    break;
                // 有効電力
                case 10:
                    subtotalSumIndex = 8;
                    break;
                // 無効電力
                case 11:
                    subtotalSumIndex = 9;
                    break;
                // 力率
                case 9:
                    // The two layouts swap power factor and powers: multi 9 goes to 10, while 10
                    // and 11 go to 8 and 9.
                    subtotalSumIndex = 10;
                    break;
                // 積算電力量
                case 14:
                    // Multi 14 adds into single 12, the first counter difference column.
                    subtotalSumIndex = 12;
                    break;
                // 積算回生電力量
                case 15:
                    // Multi 15 goes to 24, the slot that raw single records fill from IGZ00039.
                    subtotalSumIndex = 24;
                    break;
                // 積算電力量(H)
                case 16:
                    subtotalSumIndex = 15;
                    break;
                // 積算電力量(M)
                case 17:
                    subtotalSumIndex = 16;
                    break;
                // 積算電力量(L)
                case 18:
                    subtotalSumIndex = 17;
                    break;
                // パルスカウント値
                case 19:
                    subtotalSumIndex = 14;
                    break;
                // 温度
                case 12:
                    subtotalSumIndex = 29;
                    break;
                // エラーフラグ
                case 2:
                    subtotalSumIndex = 18;
                    break;

                // Every other ordinal, including 0 and 1 (date and time), returns -1; callers skip
                // -1 before indexing.
                default:
                    subtotalSumIndex = -1;
                    break;
            }
            return subtotalSumIndex;

        }
        #endregion



        #endregion


    }
}
