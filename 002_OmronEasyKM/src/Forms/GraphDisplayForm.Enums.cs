/*
 * Declares GraphDisplayForm's private nested enumerations. They name tab positions, CSV and table
 * column positions, the selectable line and bar graph items, cycle interval kinds and alert
 * states. Most members rely on C# numbering each one a step above the previous, so inserting or
 * reordering a member shifts every later value and the column or item it stands for.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Data.SqlTypes;
using System.Data.SqlClient;

using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Utility;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Communications.Unit;

using System.Windows.Forms.DataVisualization.Charting;


namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// グラフ表示画面クラス
    /// </summary>
    public partial class GraphDisplayForm : KMFormBase
    {

        #region 列挙型

        /// <summary>
        /// タブのインデックス
        /// </summary>
        enum CurrentTabIndex
        {
            /// <summary>
            /// Zero-based and consecutive, 0 to 2, unlike TargetTabIndex, which starts at 1.
            /// </summary>
            Daily = 0,
            Monthly = 1,
            Individual = 2
        }

        /// <summary>
        /// 対象種類
        /// </summary>
        enum TargetTabIndex
        {
            /// <summary>
            /// Starts at 1, so 0 is not a defined member, and casting a zero-based index to this
            /// type gives an unnamed value.
            /// </summary>
            Unit = 1,
            Group = 2
        }

        /// <summary>
        /// CSV ヘッダ情報 列Index
        /// </summary>
        enum csvColIndex
        {
            /// <summary>
            /// Implicit numbering covers columns 0 to 15 of the CSV header, ending with
            /// IntegralPowerConversion_Dec at 15.
            /// </summary>
            date = 0,
            time,
            AbnormalityFlg,
            IntegralPowerConsumption,
            AccumulationIntegralPowerConsumption,
            HighStateIntegralPowerConsumption,
            MiddleStateIntegralPowerConsumption,
            LowStateIntegralPowerConsumption,
            RegenerativeElectricPower,
            AccumulationRegenerativeElectricPower,
            MoneyConversion,
            HighIntegralPowerConsumptionBillConversion,
            MiddleIntegralPowerConsumptionBillConversion,
            LowIntegralPowerConsumptionBillConversion,
            IntegralPowerConversion_Int,
            IntegralPowerConversion_Dec
        }

        /// <summary>
        /// CSV ヘッダ情報　折れ線グラフ項目列インデックス（一般型）
        /// </summary>
        enum csvColKMLineIndex
        {
            /// <summary>
            /// Starts at 16, right after csvColIndex ends, so these line-graph columns follow the
            /// common ones, from PulseInputCount at 16 through BasicUnit at 23.
            /// </summary>
            PulseInputCount = 16,
            PulseInput1,
            PulseInput2,
            ConvVal1,
            ConvVal2,
            ConvValTotal,
            Temperature,
            BasicUnit
        }

        /// <summary>
        /// CSV ヘッダ情報　折れ線グラフ項目列インデックス（KM1／KE1型）
        /// </summary>
        enum csvColKM1_KE1LineIndex
        {
            /// <summary>
            /// Also starts at 16 but holds fewer columns, so the same name sits at a different
            /// position for each model family: Temperature is 19 here and 22 in csvColKMLineIndex.
            /// </summary>
            PulseInputCount = 16,
            PulseConv_Int,
            PulseConv_Dec,
            Temperature,
            BasicUnit
        }

        /// <summary>
        /// 表示データ（表形式） 列インデックス
        /// </summary>
        enum colIndex
        {
            /// <summary>
            /// The order differs from the CSV layout; for example, AbnormalityFlg is 18 here but 2
            /// in csvColIndex, and implicit members run up to AccumulationIntegralPowerConsumption
            /// at 32.
            /// </summary>
            date = 0,
            time,
            Voltage1,
            Voltage2,
            Voltage3,
            Current1,
            Current2,
            Current3,
            ActiveElectricPower,
            InvalidElectricPower,       //無効電力・力率
            MomentOfForce,
            Frequency,
            IntegralPowerConsumption,
            ArbitraryMultiplicationElectricPower,
            PulseInputCount,
            HighStateIntegralPowerConsumption,
            MiddleStateIntegralPowerConsumption,
            LowStateIntegralPowerConsumption,
            AbnormalityFlg,
            PulseInput1,
            PulseInput2,
            ConvVal1,
            ConvVal2,
            ConvValTotal,
            RegenerativeElectricPower,
            MoneyConversion,
            HighIntegralPowerConsumptionBillConversion,
            MiddleIntegralPowerConsumptionBillConversion,
            LowIntegralPowerConsumptionBillConversion,
            Temperature,
            BasicUnit,
            IntegralPowerConsumptionTarget,                 //積算電力量（順方向＋逆方向）
            AccumulationIntegralPowerConsumption,
            /// <summary>
            /// Explicit values leave 33 to 48 and 50 to 56 without a name; any member added after
            /// one of these would continue counting from it.
            /// </summary>
            AccumulationRegenerativeElectricPower = 49,
            AbnormalityFlgData = 57,                        //異常発生フラグ（HH）
            AbnormalityRegenerativeElectricPower = 58
        }

        /// <summary>
        /// 折れ線グラフ項目（KM1／KE1、一般型）
        /// </summary>
        enum LineGraphItems
        {
            /// <summary>
            /// One list holds items for both model families, numbered 0 to 10 in declared order.
            /// </summary>
            Temperature = 0,
            BasicUnit,
            PulseInputTotal,
            PulseInput1,
            PulseInput2,
            ConversionValTotal,
            ConversionVal1,
            ConversionVal2,
            PulseInputCount,
            PulseConversion_Int,
            PulseConversion_Dec
        }

        /// <summary>
        /// 棒グラフ項目（一般型）
        /// </summary>
        enum BarGraphItems
        {
            /// <summary>
            /// Values 0 to 10 in declared order; the money conversion for the three states is split
            /// into separate all, high, middle and low items.
            /// </summary>
            IntegralPower = 0,
            RegenerativePower,
            IntegralPowerAndRegenerativePower,
            ThreeStateIntegralPower,
            MoneyConversion,
            ThreeStateMoneyConversion_All,
            ThreeStateMoneyConversion_High,
            ThreeStateMoneyConversion_Middle,
            ThreeStateMoneyConversion_Low,
            IntegralPowerConversion_Int,
            IntegralPowerConversion_Dec
        }

        /// <summary>
        /// CycleInterval用 列挙型
        /// </summary>
        enum cycleIntervalType
        {
            /// <summary>
            /// Minute10 and Minute5 equal their minute counts, and Regular is 1; the values are
            /// neither consecutive nor ascending in declared order.
            /// </summary>
            Minute10 = 10,
            Minute5 = 5,
            Regular = 1,
        }

        /// <summary>
        /// 異常の種類
        /// </summary>
        enum AlertState
        {
            /// <summary>
            /// 0 means no alert, and the two alert kinds take 1 and 2.
            /// </summary>
            None = 0,           //無し
            abnormality = 1,    //異常あり
            TargetOver = 2,     //目標超過あり
        }

        #endregion
    }
}
