using Omron.EasyKM.Library.Common.Controls;

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// 個別グラフ参照条件
    /// </summary>
    public struct IndividualGraphCondition
    {
        /// <summary>
        /// グラフ参照種別
        /// </summary>
        public SelectCondition.GraphTypeKind GraphType;

        /// <summary>
        /// 監視対象
        /// </summary>
        public SelectCondition.MonitorTypeKind MonitorType;

        /// <summary>
        /// スケール
        /// </summary>
        public SelectCondition.Scalekind Scale;

        /// <summary>
        /// 棒グラフの表示方法
        /// </summary>
        public KMChart.BarChartType BarGraph;

        /// <summary>
        /// 折れ線グラフの表示方法
        /// </summary>
        public KMChart.LineChartType LineGraph;

        /// <summary>
        /// 計測場所（ユニットごと）
        /// </summary>
        public string MeasurePlaceUnit;

        /// <summary>
        /// 回路No
        /// </summary>
        public string CircuitNo;

        /// <summary>
        /// 計測場所（グループごと）
        /// </summary>
        public string MeasurePlaceGroup;

        /// <summary>
        /// 折れ線グラフのユニットNo（スケール 30分値 の場合に選択）
        /// </summary>
        public string LineUnitNo;

        /// <summary>
        /// イベントNO
        /// </summary>
        public string EventNo;

        /// <summary>
        /// 対象日
        /// </summary>
        public string SelectDate;
    }
}
