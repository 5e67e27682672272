/*
 * Declares only private nested enums that the other parts of the form use as named integer values:
 * tab indices, drawing and measuring states, three-state output targets, combo box positions, CSV
 * column positions, CT types, interval seconds, the simple measurement switch, VT primary voltage
 * and threshold graph series. Target3State and cmbIndex hold the same four choices in different
 * orders, with None last (3) in one and first (0) in the other, so converting between them has to
 * go by name rather than by casting the integer.
 */
using Omron.EasyKM.Library.Common.Forms;

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// ユニット設定フォーム
    /// </summary>
    public partial class UnitSettingForm : KMFormBase
    {
        /// <summary>現在の画面表示設定</summary>
        private enum CurrentTabIndex
        {
            /// <summary>計測時間・計測間隔の設定</summary>
            TimeSetting = 0,

            /// <summary>使用個数の設定(KM100)</summary>
            Setup_KM100,

            /// <summary>使用個数の設定(KM20)</summary>
            Setup_KM20,

            /// <summary>使用個数の設定(KM50C)</summary>
            Setup_KM50C,

            /// <summary>使用個数の設定(KM50E)</summary>
            Setup_KM50E,

            /// <summary>３状態出力の設定</summary>
            ThreeStateSetting,

            /// <summary>リセット</summary>
            Reset,
        }

        /// <summary>描画状態</summary>
        private enum GraphDispState
        {
            /// <summary>描画開始</summary>
            PrepareDisp = 0,
            /// <summary>描画終了</summary>
            DispProcessingEnd,
        }

        /// <summary>計測状態</summary>
        private enum MeasureState
        {
            /// <summary>計測停止中</summary>
            Unmeasurement = 0,
            /// <summary>計測前動作行っている</summary>
            PrepareMeasurement,
            /// <summary>計測中</summary>
            Measuring,
        }

        /// <summary>３状態出力結果保存先</summary>
        private enum Target3State
        {
            /// <summary>ｍｗ有効電力</summary>
            EffectiveElectricity = 0,
            /// <summary>A:(a),アンペア</summary>
            Ampere,
            /// <summary>V:(V),ボルト</summary>
            Voltage,
            /// <summary>使用しない</summary>
            None,
        }

        /// <summary>コンボボックスインデックス</summary>
        private enum cmbIndex
        {
            /// <summary>０番目</summary>
            None,
            /// <summary>１番目</summary>
            EffectiveElectricity,
            /// <summary>２番目</summary>
            Ampere,
            /// <summary>３番目</summary>
            Voltage,
        }

        /// <summary>CSVカラム位置</summary>
        private enum csvColIndex
        {
            /// <summary>
            /// No member sets an explicit value, so numbering starts at zero with UnitNo = 0 and
            /// rises by one per line to Status = 33, giving 34 column positions. Inserting,
            /// removing or reordering a member shifts the position of every member after it.
            /// </summary>
            UnitNo,
            date,
            /// <summary>
            /// The three voltage phases take positions 2 to 4, and the three current phases follow
            /// at 5 to 7.
            /// </summary>
            Voltage1,
            Voltage2,
            Voltage3,
            Ampere1,
            Ampere2,
            Ampere3,
            PowerFactor,
            Hertz,
            /// <summary>
            /// Each power and energy reading appears in adjacent base-unit and kilo-unit columns.
            /// For example, active power in W is at 10 and in kW at 11; the W and kW columns for
            /// the item named Invalidity follow at 12 and 13.
            /// </summary>
            EffectiveElectricityW,
            EffectiveElectricityKw,
            InvalidityElectricityW,
            InvalidityElectricityKw,
            /// <summary>
            /// Wh sits at 14 and kWh at 15. The optional energy, CO2, pulse and unit-requirement
            /// columns follow at 16 to 20.
            /// </summary>
            MultiElectricEnergyWh,
            MultiElectricEnergyKwh,
            OptionalMultiElectricEnergy,
            Co2Correspondingvalue,
            PulseInputCount,
            ElectricPowerUnitRequirement,
            PulseInputOnTime,
            /// <summary>
            /// The High, Middle and Low groups each take four consecutive positions in the same
            /// order: energy, ratio, time, ratio time. High starts at 21, Middle at 25 and Low at
            /// 29, so matching members of adjacent groups are always four apart.
            /// </summary>
            HighMultiElectricEnergy,
            HighMultiElectricEnergyRatio,
            HighMultiElectricEnergyTime,
            HighMultiElectricEnergyRatioTime,
            MiddleMultiElectricEnergy,
            MiddleMultiElectricEnergyRatio,
            MiddleMultiElectricEnergyTime,
            MiddleMultiElectricEnergyRatioTime,
            LowMultiElectricEnergy,
            LowMultiElectricEnergyRatio,
            LowMultiElectricEnergyTime,
            LowMultiElectricEnergyRatioTime,
            /// <summary>
            /// As the last member, Status takes position 33. It is the highest index, so a row
            /// needs at least 34 fields to reach it.
            /// </summary>
            Status,
        }

        /// <summary>KM50C,KM50E専用CT変流比</summary>
        private enum exclusiveuseCTType
        {
            /// <summary>KM20-CTF-5A</summary>
            KM20_CTF_5A = 0,
            /// <summary>KM20-CTF-50A</summary>
            KM20_CTF_50A,
            /// <summary>KM20-CTF-100A</summary>
            KM20_CTF_100A,
            /// <summary>KM20-CTF-200A</summary>
            KM20_CTF_200A,
            /// <summary>KM20-CTF-400A</summary>
            KM20_CTF_400A,
            /// <summary>KM20-CTF-600A</summary>
            KM20_CTF_600A,
        }

        /// <summary>計測間隔時間</summary>
        private enum intervalSecond
        {
            /// <summary>1秒</summary>
            Second1 = 1,
            /// <summary>5秒</summary>
            Second5 = 5,
            /// <summary>10秒</summary>
            Second10 = 10,
            /// <summary>15秒</summary>
            Second15 = 15,
            /// <summary>30秒</summary>
            Second30 = 30,
        }

        /// <summary>簡易計測</summary>
        private enum simpleMeasurement
        {
            /// <summary>オフ</summary>
            off = 0,
            /// <summary>オン</summary>
            on = 1,
        }

        /// <summary>VT一次電圧設定</summary>
        private enum vtVoltageValue
        {
            /// <summary>設定しない</summary>
            non = 0,
            /// <summary>V220</summary>
            V220 = 1,
            /// <summary>V440</summary>
            V440 = 2,
            /// <summary>V3300</summary>
            V3300 = 3,
            /// <summary>V6600</summary>
            V6600 = 4,
        }

        /// <summary>閾値グラフの計測値系列</summary>
        private enum SeriesIndex
        {
            /// <summary>有効電力</summary>
            Series0 = 0,
            /// <summary>電流1</summary>
            SerieseCurrent1,
            /// <summary>電流2</summary>
            SerieseCurrent2,
            /// <summary>電流3</summary>
            SerieseCurrent3,
            /// <summary>電圧1</summary>
            SerieseCurrent4,
            /// <summary>電圧2</summary>
            SerieseCurrent5,
            /// <summary>電圧3</summary>
            SerieseCurrent6,
        }
    }
}
