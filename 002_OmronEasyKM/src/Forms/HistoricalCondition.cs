namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// 履歴条件
    /// </summary>
    public struct HistoricalCondition
    {
        /// <summary>
        /// モニタ対象
        /// </summary>
        public bool MonitorType;

        /// <summary>
        /// ユニットNo
        /// </summary>
        public string UnitNo;

        /// <summary>
        /// 回路No
        /// </summary>
        public string CircuitNo;

        /// <summary>
        /// グループNo
        /// </summary>
        public string GroupNo;

        /// <summary>
        /// 計測項目
        /// </summary>
        public SelectCondition.MeasurementItemKind MeasurementItem;
    }
}
