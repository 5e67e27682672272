/*
 * Creates the empty in-memory table layout for KM values. CreateDataSet returns a DataSet named
 * KMMemory holding CurrentTable and PreviousTable. Each table is built by its own CreateTable
 * call, gets the same nine string columns from CreateColumn, and starts with no rows. Callers use
 * the public constants to find tables and columns by name, so those constants must stay in step
 * with the columns created here. The class keeps no state and cannot be instantiated.
 */
using System;

using System.Data;

namespace Omron.EasyKM.Library.Common.Data.Tables
{
    /// <summary>
    /// KMメモリテーブルクラス
    /// </summary>
    public class KMMemory
    {

        #region　定数
        /// <summary>
        /// データセット名
        /// </summary>
        public const string DATASET_NAME = "KMMemory";

        /// <summary>
        /// テーブル名（現在）
        /// </summary>
        public const string CURRENT_TABLE_NAME = "CurrentTable";

        /// <summary>
        /// テーブル名（過去）
        /// </summary>
        public const string PREVIOUS_TABLE_NAME = "PreviousTable";

        /// <summary>
        /// カラム名（測定項目ID）
        /// </summary>
        public const string COLUMN_NAME_ITEM_ID = "ItemID";

        /// <summary>
        /// カラム名（変更前通信変数種類定義ID）
        /// </summary>
        public const string COLUMN_NAME_OLD_C_KIND = "OldCKind";

        /// <summary>
        /// カラム名（変更前通信変数アドレス）
        /// </summary>
        public const string COLUMN_NAME_OLD_C_ADDRESS = "OldCAddress";

        /// <summary>
        /// カラム名（通信変数種類定義ID）
        /// </summary>
        public const string COLUMN_NAME_C_KIND = "CKind";

        /// <summary>
        /// カラム名（通信変数アドレス）
        /// </summary>
        public const string COLUMN_NAME_C_ADDRESS = "CAddress";

        /// <summary>
        /// カラム名（メモリアドレス）
        /// </summary>
        public const string COLUMN_NAME_M_ADDRESS = "MAddress";

        /// <summary>
        /// カラム名（値）
        /// </summary>
        public const string COLUMN_NAME_VALUE = "Value";

        /// <summary>
        /// カラム名（表示フォーマット）
        /// </summary>
        public const string COLUMN_NAME_FORMAT = "Format";

        /// <summary>
        /// カラム名（変更前表示フォーマット）
        /// </summary>
        public const string COLUMN_NAME_OLD_FORMAT = "OldFormat";

        /// <summary>
        /// デフォルトの値
        /// </summary>
        public const string DEFAULT_VALUE = "";
        #endregion

        #region　コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private KMMemory()
        {
        }
        #endregion


        #region　データセット作成
        /// <summary>
        /// データセットを作成する
        /// </summary>
        /// <returns>データセット</returns>
        public static DataSet CreateDataSet()
        {
            // データセット作成
            DataSet dset = new DataSet(DATASET_NAME);

            // 現在テーブル作成
            DataTable currentTable = CreateTable(CURRENT_TABLE_NAME);
            if (currentTable != null)
            {
                // CurrentTable is added first, so it is Tables[0]; PreviousTable becomes
                // Tables[1].
                dset.Tables.Add(currentTable);
            }
            else
            {
                dset.Dispose();
                return dset;
            }

            // 過去テーブル作成
            DataTable pastTable = CreateTable(PREVIOUS_TABLE_NAME);
            if (pastTable != null)
            {
                // PreviousTable comes from a separate CreateTable call rather than a copy of
                // CurrentTable, yet it has the same nine columns in the same order, so rows can be
                // matched between the two tables column by column.
                dset.Tables.Add(pastTable);
            }
            else
            {
                dset.Dispose();
                return dset;
            }

            // データセットを返す
            return dset;
        }
        #endregion


        #region　テーブル作成
        /// <summary>
        /// テーブルを作成する
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <returns>テーブル</returns>
        private static DataTable CreateTable(string tableName)
        {
            int resCreateColumn;

            // テーブル作成
            DataTable table = new DataTable(tableName);

            // テーブルにカラムを作成
            resCreateColumn = CreateColumn(ref table);
            if (resCreateColumn < 0)
            {
                table.Dispose();
            }

            // Each call creates a fresh DataTable with its own DataColumn objects, so the two
            // tables never share a column instance.
            return table;
        }
        #endregion


        #region　列作成
        /// <summary>
        /// テーブルに列を作成する
        /// ※同じ列を複数テーブルに登録することはできないため、
        /// 同じ列を別テーブルに登録する場合は都度列を作成しなければならない
        /// </summary>
        /// <param name="table">テーブル</param>
        /// <returns>処理結果（0:正常、-1:異常）</returns>
        private static int CreateColumn(ref DataTable table)
        {
            // ---------- 項目ID ----------
            table.Columns.Add(
                    new DataColumn(COLUMN_NAME_ITEM_ID, Type.GetType("System.String"))
                );

            // ---------- 変更前通信変数種類定義 ----------
            table.Columns.Add(
                    new DataColumn(COLUMN_NAME_OLD_C_KIND, Type.GetType("System.String"))
                );

            // ---------- 変更前通信変数アドレス ----------
            table.Columns.Add(
                    new DataColumn(COLUMN_NAME_OLD_C_ADDRESS, Type.GetType("System.String"))
                );

            // ---------- 通信変数種類定義 ----------
            table.Columns.Add(
                    new DataColumn(COLUMN_NAME_C_KIND, Type.GetType("System.String"))
                );

            // ---------- 通信変数アドレス ----------
            table.Columns.Add(
                    new DataColumn(COLUMN_NAME_C_ADDRESS, Type.GetType("System.String"))
                );

            // ---------- メモリアドレス ----------
            table.Columns.Add(
                    new DataColumn(COLUMN_NAME_M_ADDRESS, Type.GetType("System.String"))
                );

            // ---------- 値 ----------
            table.Columns.Add(
                    new DataColumn(COLUMN_NAME_VALUE, Type.GetType("System.String"))
                );

            // ---------- 表示フォーマット ----------
            table.Columns.Add(
                    new DataColumn(COLUMN_NAME_FORMAT, Type.GetType("System.String"))
                );

            // ---------- 変更前表示フォーマット ----------
            table.Columns.Add(
                    new DataColumn(COLUMN_NAME_OLD_FORMAT, Type.GetType("System.String"))
                );

            // Columns are added in a fixed order (ItemID, OldCKind, OldCAddress, CKind, CAddress,
            // MAddress, Value, Format, OldFormat), so positions 0 to 8 follow that order. The
            // method returns 0 once all nine are added.
            return 0;
        }
        #endregion
    }
}
