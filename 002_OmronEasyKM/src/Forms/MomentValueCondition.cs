namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// 瞬時値判定条件
    /// </summary>
    public struct MomentValueCondition
    {
        /// <summary>
        /// グループNo
        /// </summary>
        public string GroupNo;
    }
}
