/*
 * Builds an empty DataSet holding one table for logged measurements: a log start time, a log stop
 * time and 32 measured values, each column typed as string. CreateDataSet creates the set,
 * CreateTable creates the named table, and CreateColumn adds the columns to that table in a fixed
 * order. The class cannot be instantiated and is used only through the static CreateDataSet.
 */
using System;
using System.Data;

namespace Omron.EasyKM.Library.Common.Data.Tables
{
    public class LoggingMeasure
    {

        #region DataSet Table Column Name
        /// <summary>
        /// ログ開始・ストップ時刻
        /// </summary>
        public const string DATASET_NAME = "LoggingMeasure";

        public const string TABLE_NAME = "LoggingMeasure";
        #endregion


        #region コンストラクタ
        /// <summary>
        /// Private so that the class serves only as a holder of the name constants and the static
        /// factory.
        /// </summary>
        private LoggingMeasure() { }
        #endregion

        #region DataSet Initializing
        /// <summary>
        /// The DataSet and its table share the name LoggingMeasure, so callers can reach the table
        /// with Tables[TABLE_NAME].
        /// </summary>
        public static DataSet CreateDataSet()
        {
            DataSet dts = new DataSet(DATASET_NAME);

            DataTable dtTable = CreateTable(TABLE_NAME);
            // When the table is null, the set is disposed and returned with no tables rather than
            // as null, so callers receive a non-null object in either case.
            if (dtTable != null)
            {
                dts.Tables.Add(dtTable);
            }
            else
            {
                dts.Dispose();
                return dts;
            }
            return dts;
        }

        /// <summary>
        /// Tableを作成する
        /// </summary>
        /// <returns></returns>
        private static DataTable CreateTable(string tableName)
        {
            // CreateColumn signals failure with a negative value; in that case the table is
            // disposed but still returned, not null.
            int ret;
            DataTable table = new DataTable(tableName);

            // Columnを作成
            ret = CreateColumn(ref table);
            if (0 > ret)
            {
                // テーブル作成を失敗したら処理を中止する。
                table.Dispose();
                return table;
            }
            return table;
        }


        /// <summary>
        /// Columns are added in order, so their ordinals are fixed. IDZ10107 is 0 and IDZ10108 is
        /// 1, and numbered value n goes to the IGZ column whose number is n+2: value 1 is IGZ00003
        /// at ordinal 2, and value 32 is IGZ00034 at ordinal 33. Measured values are kept as text,
        /// so any decimal point is part of the string. Adding a name that already exists would make
        /// DataColumnCollection.Add throw DuplicateNameException.
        /// </summary>
        private static int CreateColumn(ref DataTable table)
        {  
            //ログ開始時刻
            table.Columns.Add(new DataColumn("IDZ10107", Type.GetType("System.String")));

            //ログストップ時刻
            table.Columns.Add(new DataColumn("IDZ10108", Type.GetType("System.String")));

            // 1  計測値 ※小数点付
            table.Columns.Add(new DataColumn("IGZ00003", Type.GetType("System.String")));

            // 2
            table.Columns.Add(new DataColumn("IGZ00004", Type.GetType("System.String")));

            // 3
            table.Columns.Add(new DataColumn("IGZ00005", Type.GetType("System.String")));

            // 4
            table.Columns.Add(new DataColumn("IGZ00006", Type.GetType("System.String")));

            // 5
            table.Columns.Add(new DataColumn("IGZ00007", Type.GetType("System.String")));

            // 6
            table.Columns.Add(new DataColumn("IGZ00008", Type.GetType("System.String")));

            // 7
            table.Columns.Add(new DataColumn("IGZ00009", Type.GetType("System.String")));

            // 8
            table.Columns.Add(new DataColumn("IGZ00010", Type.GetType("System.String")));

            // 9
            table.Columns.Add(new DataColumn("IGZ00011", Type.GetType("System.String")));

            // 10
            table.Columns.Add(new DataColumn("IGZ00012", Type.GetType("System.String")));

            // 11
            table.Columns.Add(new DataColumn("IGZ00013", Type.GetType("System.String")));

            // 12
            table.Columns.Add(new DataColumn("IGZ00014", Type.GetType("System.String")));

            // 13
            table.Columns.Add(new DataColumn("IGZ00015", Type.GetType("System.String")));

            // 14
            table.Columns.Add(new DataColumn("IGZ00016", Type.GetType("System.String")));

            // 15
            table.Columns.Add(new DataColumn("IGZ00017", Type.GetType("System.String")));

            // 16
            table.Columns.Add(new DataColumn("IGZ00018", Type.GetType("System.String")));

            // 17
            table.Columns.Add(new DataColumn("IGZ00019", Type.GetType("System.String")));

            // 18
            table.Columns.Add(new DataColumn("IGZ00020", Type.GetType("System.String")));

            // 19
            table.Columns.Add(new DataColumn("IGZ00021", Type.GetType("System.String")));

            // 20
            table.Columns.Add(new DataColumn("IGZ00022", Type.GetType("System.String")));

            // 21
            table.Columns.Add(new DataColumn("IGZ00023", Type.GetType("System.String")));

            // 22
            table.Columns.Add(new DataColumn("IGZ00024", Type.GetType("System.String")));

            // 23
            table.Columns.Add(new DataColumn("IGZ00025", Type.GetType("System.String")));

            // 24
            table.Columns.Add(new DataColumn("IGZ00026", Type.GetType("System.String")));

            // 25
            table.Columns.Add(new DataColumn("IGZ00027", Type.GetType("System.String")));

            // 26
            table.Columns.Add(new DataColumn("IGZ00028", Type.GetType("System.String")));

            // 27
            table.Columns.Add(new DataColumn("IGZ00029", Type.GetType("System.String")));

            // 28
            table.Columns.Add(new DataColumn("IGZ00030", Type.GetType("System.String")));

            // 29
            table.Columns.Add(new DataColumn("IGZ00031", Type.GetType("System.String")));

            // 30
            table.Columns.Add(new DataColumn("IGZ00032", Type.GetType("System.String")));

            // 31
            table.Columns.Add(new DataColumn("IGZ00033", Type.GetType("System.String")));

            // 32  計測値 ※小数点付
            table.Columns.Add(new DataColumn("IGZ00034", Type.GetType("System.String")));


            // Returns 0 once all 34 columns have been added.
            return 0;
        }
        #endregion





    }
}
