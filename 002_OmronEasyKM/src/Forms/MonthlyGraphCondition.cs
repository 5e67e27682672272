namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// 月グラフ参照条件
    /// </summary>
    public struct MonthlyGraphCondition
    {
        /// <summary>
        /// グループNo
        /// </summary>
        public string GroupNo;

        /// <summary>
        /// 請求明細表示No
        /// </summary>
        public string PageNo;
    }
}
