using Omron.EasyKM.Library.Common.Controls;

namespace Omron.EasyKM.Forms
{
    ///<summary>
    /// ショートグラフ参照条件
    ///</summary>
    public struct ShortGraphCondition
    {
        /// <summary>
        /// グラフ参照種別
        /// </summary>
        public KMShortChart.ShortGprahType GraphType;
        /// <summary>
        /// ユニットNo
        /// </summary>
        public string UnitNo;
        /// <summary>
        /// ぶら下げ形番
        /// </summary>
        public string ZctNo;
    }
}
