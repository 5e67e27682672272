namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// 日グラフ参照条件
    /// </summary>
    public struct DailyGraphCondition
    {

        /// <summary>
        /// スケール
        /// </summary>
        public SelectCondition.Scalekind Scale;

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
