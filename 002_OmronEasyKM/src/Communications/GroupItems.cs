namespace Omron.EasyKM.Communications
{
    /// <summary>
    /// グループ集計項目
    /// </summary>
    public struct GroupItems
    {
        /// <summary>
        /// 合計値
        /// </summary>
        public decimal sumValue;

        /// <summary>
        /// 件数
        /// </summary>
        public int count;

        /// <summary>
        /// 書式
        /// </summary>
        public string format;
    }
}
