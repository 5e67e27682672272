/*
 * Builds the empty column layout for data read from a KM unit. It starts from a frame-definition
 * DataSet and follows a chain of lookups, Protocol → FrameData → Frames → Items. It returns a
 * DataSet holding one table, ReadData, whose string columns are zero, one or two leading columns
 * plus one column per measurement item. The constructor only stores the DataSet, and
 * CreateDataExtractionDataSet reads it on each call without changing it.
 */
using System;
using System.Data;
using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Library.Common.Data.Tables
{
    /// <summary>
    /// データ抽出テーブルクラス
    /// </summary>
    public class KMDataExtraction
    {

        #region 変数
        /// <summary>
        /// 通信フレーム定義データセット
        /// </summary>
        private DataSet _kmDFrameExt;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="kmDFrameExt">通信フレーム定義データセット</param>
        public KMDataExtraction(DataSet kmDFrameExt)
        {
            _kmDFrameExt = kmDFrameExt;
        }
        #endregion

        #region 処理
        /// <summary>
        /// 指定された装置およびプロセスに該当する抽出データテーブルを作成する処理
        /// </summary>
        /// <param name="unitKind">装置種別</param>
        /// <param name="protocol">使用プロトコル</param>
        /// <param name="processNo">プロセスNo.</param>
        /// <returns>抽出データセット</returns>
        public DataSet CreateDataExtractionDataSet(int unitKind, Omron.EasyKM.Library.Common.Communications.CommunicationConfig.TransferProtocol protocol, Omron.EasyKM.Library.Common.Communications.CommunicationConfig.ProcessNo processNo)
        {
            DataView view = new DataView(_kmDFrameExt.Tables["Protocol"]);
            // Column 2 is matched against the unit kind and column 0 against the protocol's
            // number, both as quoted strings; e.g. unit kind 3 with Modbus filters on '3' and '1'.
            // Column 1 of the first match is the definition file ID, and with no match view[0]
            // throws.
            view.RowFilter = string.Format("{0}='{1}' AND {2}='{3}'", view.Table.Columns[2].ColumnName, unitKind, view.Table.Columns[0].ColumnName, (int)protocol);
            string definitionFileID = view[0][1].ToString();

            view = new DataView(_kmDFrameExt.Tables["FrameData"]);
            // The same pattern runs on FrameData with the definition file ID and the process
            // number, e.g. Interrupt12 filters on '22'. Column 1 of the first match identifies the
            // frame table.
            view.RowFilter = string.Format("{0}='{1}' AND {2}='{3}'", view.Table.Columns[2].ColumnName, definitionFileID, view.Table.Columns[0].ColumnName, (int)processNo);
            string frameDataTableID = view[0][1].ToString();

            view = new DataView(_kmDFrameExt.Tables["Frames"]);
            // view now holds the matching Frames rows and stays on them for the loop below, which
            // reads columns 9 and 10 of each frame.
            view.RowFilter = string.Format("{0}='{1}'", view.Table.Columns[11].ColumnName, frameDataTableID);
            int framesCount = view.Count;

            DataSet dataExtraction = new DataSet("DataExtraction");

            // 抽出データテーブル作成
            DataTable dataRead = new DataTable("ReadData");
            // Interrupt11 and Interrupt23 get no leading column. Interrupt12 and Interrupt13 get
            // ING19001 and then ING19002. Every other process gets ING19001 only.
            switch (processNo)
            {
                // 割込み11、23は異常発生事象なので、その情報列を追加する必要なし
                case CommunicationConfig.ProcessNo.Interrupt11: break;
                case CommunicationConfig.ProcessNo.Interrupt23: break;
                default:
                    dataRead.Columns.Add(new DataColumn("ING19001", Type.GetType("System.String")));
                    // 割込み12, 割込み13の場合のみ割込み通信レスポンスを追加する
                    switch (processNo)
                    {
                        case CommunicationConfig.ProcessNo.Interrupt12: // 割込み通信レスポンス取得日時
                        case CommunicationConfig.ProcessNo.Interrupt13:
                            dataRead.Columns.Add(new DataColumn("ING19002", Type.GetType("System.String")));
                            break;
                        default: break;
                    }
                    break;
            }
            
            for (int i = 0; i < framesCount; i++)
            {
                // Column 10 is the ID used to find this frame's items in Items. A frame whose
                // column 9 is not "0" adds no columns at all.
                string itemDefinitionTableID = view[i][10].ToString();
                // 測定項目の並べ替えを行わない場合のみ、測定項目名（記述文字列）をセットする
                if (view[i][9].ToString() == "0")
                {
                    // 測定項目定義テーブル情報IDから測定項目情報IDを探す
                    DataView itemView = new DataView(_kmDFrameExt.Tables["Items"]);
                    itemView.RowFilter = string.Format("{0}='{1}'", itemView.Table.Columns[2].ColumnName, itemDefinitionTableID);
                    int itemViewCnt = itemView.Count; 
                    for (int viewIndex = 0; viewIndex < itemViewCnt; viewIndex++)
                    {
                        // 測定項目情報IDを取得して、抽出データテーブルの列名に指定する（記述文字列）
                        string itemID = itemView[viewIndex][0].ToString();
                        // Item columns follow the leading columns, in frame order and then item
                        // order. An item ID already present as a column makes Add throw
                        // DuplicateNameException.
                        dataRead.Columns.Add(new DataColumn(itemID, Type.GetType("System.String")));
                    }
                }
            }

            dataExtraction.Tables.Add(dataRead);

            return dataExtraction;
        }
        #endregion
    }
}
