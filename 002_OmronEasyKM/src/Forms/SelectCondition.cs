using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.Communications;

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// 各情報画面参照データ条件
    /// </summary>
    public struct SelectCondition
    {
        /// <summary>
        /// 瞬時値判定選択条件
        /// </summary>
        public MomentValueCondition MomentValue;
        
        /// <summary>
        /// 履歴
        /// </summary>
        public HistoricalCondition Historical;
        
        /// <summary>
        /// ショートグラフ選択条件
        /// </summary>
        public ShortGraphCondition ShortGraph;

        /// <summary>
        /// 日グラフ参照選択条件
        /// </summary>
        public DailyGraphCondition DailyGraph;

        /// <summary>
        /// 月グラフ参照選択条件
        /// </summary>
        public MonthlyGraphCondition MonthlyGraph;

        /// <summary>
        /// 個別参照グラフ選択条件
        /// </summary>
        public IndividualGraphCondition IndividualGraph;

        /// <summary>
        /// エクスポートされたデータグラフ選択条件
        /// </summary>
        public ExportedDataGraphCondition ExportedDataGraph;

        /// <summary>
        /// 個別グラフ 未選択ユニットNo表示種別
        /// </summary>
        public LineUnitUnSelectUnitDispKind UnSelectUnitDispKind;

        
        /// <summary>
        /// グラフ参照種別区分
        /// </summary>
        public enum GraphTypeKind
        {
            /// <summary>
            /// 日参照
            /// </summary>
            Daily,
            /// <summary>
            /// 月参照
            /// </summary>
            Monthly
        }

        /// <summary>
        /// モニタ対象区分
        /// </summary>
        public enum MonitorTypeKind
        {
            /// <summary>
            /// ユニット
            /// </summary>
            Unit,
            /// <summary>
            /// グループ
            /// </summary>
            Group
        }

        /// <summary>
        /// スケール区分
        /// </summary>
        public enum Scalekind
        {
            /// <summary>
            /// 1時間値
            /// </summary>
            Hour1,
            /// <summary>
            /// 30分値
            /// </summary>
            Min30,
            /// <summary>
            /// 1分値
            /// </summary>
            Min1
        }

        /// <summary>
        /// 個別ユニット 未選択ユニットNo表示種別
        /// </summary>
        public enum LineUnitUnSelectUnitDispKind
        {
            /// <summary>
            /// 未設定
            /// </summary>
            UnSetting,
            /// <summary>
            /// 表示
            /// </summary>
            Display,
            /// <summary>
            /// 非表示
            /// </summary>
            NoDisplay
        }

        /// <summary>
        /// 個別指標参照 折れ線グラフ区分 
        /// </summary>
        public enum MeasurementItemKind
        {
            /// <summary>
            /// 瞬時電カ
            /// </summary>
            MomentPower,
            /// <summary>
            /// 瞬時電圧
            /// </summary>
            Voltage,
            /// <summary>
            /// 瞬時電流
            /// </summary>
            Current,
            /// <summary>
            /// 瞬時無効電カ
            /// </summary>
            Invalidity,
            /// <summary>
            /// 瞬時力率
            /// </summary>
            MomentForce
        }

        /// <summary>
        /// エクスポートされたデータ！折れ線区分 
        /// </summary>
        public enum ExportedDataGraphLineKind
        {
            /// <summary>
            /// 総計時間電カ
            /// </summary>
            AccumulationIntegralPowerConsumption,
            /// <summary>
            /// 瞬時電圧
            /// </summary>
            Voltage,
            /// <summary>
            /// 瞬時電流
            /// </summary>
            Current,
            /// <summary>
            /// 瞬時電カ
            /// </summary>
            Electricity,
            /// <summary>
            /// 瞬時無効電カ
            /// </summary>
            InvalidPower,
            /// <summary>
            /// 瞬時力率
            /// </summary>
            PowerFactor,
            /// <summary>
            /// 選択なし
            /// </summary>
            None
        }

        /// <summary>
        /// エクスポートされたデータ！棒グラフ区分 
        /// </summary>
        public enum ExportedDataGraphColumnKind
        {
            /// <summary>
            /// 積算時間電カ
            /// </summary>
            IntegralPowerConsumption,
            /// <summary>
            /// ３色表示
            /// </summary>
            ThreeStates,
            /// <summary>
            /// 選択なし
            /// </summary>
            None

        }
    }
}
