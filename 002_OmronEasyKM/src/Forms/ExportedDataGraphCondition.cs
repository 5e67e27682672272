using System;

namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// In a default instance, ColumnKind and LineKind hold their first enum members, not None.
    /// DataPath is null, and CycleMinutes and DataKind are 0.
    /// </summary>
    public struct ExportedDataGraphCondition
    {

        /// <summary>
        /// グラフ表示状態
        /// </summary>
        public bool GraphVisible;
        
        /// <summary>
        /// データ種別
        /// </summary>
        public int DataKind;

        /// <summary>
        /// ファイル格納パス
        /// </summary>
        public string DataPath;

        /// <summary>
        /// 棒グラフ表示状態
        /// </summary>
        public SelectCondition.ExportedDataGraphColumnKind ColumnKind;

        /// <summary>
        /// 折輪グラフ表状態
        /// </summary>
        public SelectCondition.ExportedDataGraphLineKind LineKind;

        /// <summary>
        /// グラフ生成周期
        /// </summary>
        public int CycleMinutes;

        /// <summary>
        /// グラフ日付
        /// </summary>
        public DateTime TargetDate;
    }
}
