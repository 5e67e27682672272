/*
 * Builds an empty ADO.NET DataSet named UnitMeasure that holds one UnitMeasure table whose columns
 * depend on the machine type passed in. CreateDataSet creates the set and the table, hands the
 * table to one of two private column builders chosen by MachineType, then attaches the table and
 * returns the set. Every column is typed as string and no rows are added, so callers get a layout
 * to fill. The class has only static members and cannot be instantiated.
 */
using System;

namespace Omron.EasyKM.Library.Common.Data.Tables
{
    public class UnitMeasure
    {
        #region field

        /// <summary>
        /// Selects which column layout CreateDataSet builds. The values are explicit, so an integer
        /// maps to a layout by casting: 0 gives the single-unit layout and 1 gives the multi-unit
        /// layout.
        /// </summary>
        public enum MachineType
        {
            Single  = 0,
            Multi   = 1
        }

        #region Dataset and Table Name

        /// <summary>
        /// Name given to the returned DataSet. It is the same text as TABLE_NAME, so the set and
        /// its table both read UnitMeasure.
        /// </summary>
        public const string DATASET_NAME = "UnitMeasure";
        /// <summary>
        /// Name of the only table in the set, so callers can fetch it with ds.Tables[TABLE_NAME] as
        /// well as ds.Tables[0].
        /// </summary>
        public const string TABLE_NAME = "UnitMeasure";

        #endregion

        #endregion # field

        #region method

        /// <summary>
        /// Private so no instance can be made; everything is reached through the static
        /// CreateDataSet.
        /// </summary>
        private UnitMeasure()
        {

        }

        /// <summary>
        /// Returns a new DataSet on each call, so one caller filling it does not affect another.
        /// The table has columns but no rows, constraints or primary key. For example,
        /// CreateDataSet(MachineType.Multi) gives one table with 35 string columns, starting
        /// IGZ00001, IGZ00002, IGZ00073.
        /// </summary>
        public static System.Data.DataSet CreateDataSet(MachineType type)
        {
            System.Data.DataSet ds = new System.Data.DataSet(DATASET_NAME);
            System.Data.DataTable table = new System.Data.DataTable(TABLE_NAME);

            // There is no default branch. A value other than Single or Multi, such as
            // (MachineType)2, skips both builders, and the set comes back with a table that has no
            // columns and no exception is thrown.
            switch (type)
            {
                case MachineType.Single:
                    CreateColumnForSingleUnit(ref table);
                    break;
                case MachineType.Multi:
                    CreateColumnForMultiUnit(ref table);
                    break;
            }
            // The table is attached only after its columns are in place, so the set is complete
            // when it is returned.
            ds.Tables.Add(table);

            return ds;
        }

        /// <summary>
        /// Adds the 65 single-unit columns in a fixed order: IGZ00001 to IGZ00060 without IGZ00035
        /// (59 columns), then INZ00006 to INZ00009, then INZ00001 and INZ00002. Column indexes
        /// follow this order. Code that reads values by position or fills rows through ItemArray
        /// depends on it, and inserting or reordering a line shifts every later index.
        /// </summary>
        private static void CreateColumnForSingleUnit(ref System.Data.DataTable table)
        {
            // Type.GetType with the full name System.String resolves to the same type as
            // typeof(string), so each column stores strings. Names must be unique within the
            // table, because adding a name already present throws DuplicateNameException.
            table.Columns.Add(new System.Data.DataColumn("IGZ00001", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00002", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00003", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00004", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00005", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00006", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00007", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00008", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00009", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00010", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00011", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00012", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00013", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00014", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00015", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00016", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00017", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00018", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00019", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00020", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00021", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00022", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00023", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00024", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00025", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00026", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00027", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00028", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00029", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00030", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00031", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00032", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00033", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00034", Type.GetType("System.String")));
            // The sequence goes from IGZ00034 at index 33 straight to IGZ00036 at index 34. From
            // here on a column's index is its suffix minus two; for example, IGZ00060 sits at
            // index 58.
            table.Columns.Add(new System.Data.DataColumn("IGZ00036", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00037", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00038", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00039", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00040", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00041", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00042", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00043", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00044", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00045", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00046", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00047", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00048", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00049", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00050", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00051", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00052", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00053", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00054", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00055", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00056", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00057", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00058", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00059", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00060", Type.GetType("System.String")));
            // The INZ columns follow the IGZ block, starting at index 59. INZ00006 to INZ00009 are
            // placed ahead of INZ00001 and INZ00002, and INZ00002 is last at index 64.
            table.Columns.Add(new System.Data.DataColumn("INZ00006", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("INZ00007", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("INZ00008", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("INZ00009", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("INZ00001", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("INZ00002", Type.GetType("System.String")));
        }

        /// <summary>
        /// Adds the 35 multi-unit columns. Some names are shared with the single-unit layout, but
        /// they come in a different order and sit at different indexes, and this layout has no INZ
        /// columns. Code reading the table must therefore know which MachineType built it. For
        /// example, IGZ00006 is index 5 in the single-unit table and index 8 here.
        /// </summary>
        private static void CreateColumnForMultiUnit(ref System.Data.DataTable table)
        {

            table.Columns.Add(new System.Data.DataColumn("IGZ00001", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00002", Type.GetType("System.String")));
            // IGZ00073 to IGZ00078 sit at indexes 2 to 7, ahead of the lower-numbered IGZ00006, so
            // a numeric suffix does not give a position in this layout.
            table.Columns.Add(new System.Data.DataColumn("IGZ00073", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00074", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00075", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00076", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00077", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00078", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00006", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00007", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00008", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00009", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00010", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00011", Type.GetType("System.String")));
            // IGZ00012 is not in this layout. IGZ00011 at index 13 is followed by IGZ00013 at
            // index 14, then IGZ00060 and IGZ00079 at 15 and 16.
            table.Columns.Add(new System.Data.DataColumn("IGZ00013", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00060", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00079", Type.GetType("System.String")));
            // Only the odd-numbered IGZ00037 to IGZ00045 appear here, at indexes 17 to 21.
            table.Columns.Add(new System.Data.DataColumn("IGZ00037", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00039", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00041", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00043", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00045", Type.GetType("System.String")));
            // IGZ00080 to IGZ00092 close the layout at indexes 22 to 34, so IGZ00092 is the last
            // column and the table has 35 columns in total.
            table.Columns.Add(new System.Data.DataColumn("IGZ00080", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00081", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00082", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00083", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00084", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00085", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00086", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00087", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00088", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00089", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00090", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00091", Type.GetType("System.String")));
            table.Columns.Add(new System.Data.DataColumn("IGZ00092", Type.GetType("System.String")));
        }

        #endregion #method

    }
}
