/*
 * Loads the language configuration into a DataSet and answers text lookups from its Resource and
 * Message tables. A single static instance is built when the class is first used. GetInstance
 * returns that instance, ReLoad rereads the file into the same instance, and ReloadInstance swaps
 * in a new instance. Resource lookups go through a DataView sorted on ID, which is rebuilt
 * whenever DataSetInfo is assigned. Message lookups filter the Message table by ID on each call.
 * Every returned resource Value or message has the two-character text backslash-n replaced with
 * Environment.NewLine.
 */
using System;
using System.Data;

using Omron.EasyKM.Library.Common.FileIO;

namespace Omron.EasyKM.Library.Common.Utility
{
    /// <summary>
    /// The default value has SubID, Font and Value all null. Lookups return it when no row matches.
    /// </summary>
    public struct ResourceData
    {
        public string SubID;
        public string Font;
        public string Value;
        public ResourceData(string subID, string font, string value)
        {
            this.SubID = subID;
            this.Font = font;
            this.Value = value;
        }
    }

    public class LanguageDefineStorage
    {
        /// <summary>
        /// These are column positions in the Resource table, and rows are read by index rather than
        /// by name. Reordering the columns in the file shifts every field.
        /// </summary>
        enum ResourceIndex
        { 
            id = 0,subId,font, value
        }
            
        /// <summary>
        /// Row filter template. The ID sits inside single quotes, so GetMessage doubles any quote
        /// in the ID before inserting it.
        /// </summary>
        private const string RETRIEVAL_CHARCTER = "ID = '{0}'";
        private DataSet _DsInfo;
        private DataView _DvResource;
        public DataSet DataSetInfo {
            set { 
                this._DsInfo = value;
                // Assigning null skips the rebuild, so the previous resource view stays in use.
                if (_DsInfo != null)
                {
                    this._DvResource = new DataView(_DsInfo.Tables["Resource"]);
                    // Sorting on ID is required because DataView.Find and FindRows search by the
                    // sort key. Without it, every resource lookup fails.
                    this._DvResource.Sort = "ID";
                }
            }
            get { return this._DsInfo; }
        }

        /// <summary>
        /// Column positions in the Message table: the ID is at 0 and the text at 1.
        /// </summary>
        enum MessageIndex { id = 0, value = 1 }

        private static LanguageDefineStorage _Instance = new LanguageDefineStorage();

        private LanguageDefineStorage() { 
            DataSetting();
        }

        public void ReLoad()
        {
            this.DataSetting();
        }

        private void DataSetting()
        {
            FileController fileController = FileController.GetInstance(1);
            AbstractFileReadWriter fileReadWriter = fileController.GetConfigFileInstance(FileController.ConfigKind.Lang);
                // Assigning through the property rather than the field rebuilds the sorted
                // resource view for the new data.
                this.DataSetInfo = fileReadWriter.ReadAll();
        }


        //インスタンス作成メソッド.
        public static LanguageDefineStorage GetInstance()
        {
            if (_Instance == null)
            {
                _Instance = new LanguageDefineStorage();
            }
            return _Instance;
        }

        //インスタンス作成メソッド.
        public static LanguageDefineStorage ReloadInstance()
        {
            // Code that obtained the old instance keeps reading the old data. Only later calls to
            // GetInstance see the reloaded instance.
            _Instance = null;
            _Instance = new LanguageDefineStorage();
            return _Instance;
        }


        /// <summary>
        /// Returns every row sharing the ID, in view order. When none exists, the result still
        /// holds one element with null fields, so ret[0] can be read without a length check.
        /// </summary>
        public ResourceData[] GetResourceAll(string id)
        {
            ResourceData[] ret;
            DataView dv = this._DvResource;


            DataRowView[] row = dv.FindRows(id);
            if (row.Length == 0)
            {
                // The foreach below does not run when no rows were found, so this element keeps
                // its null fields.
                ret = new ResourceData[]{new ResourceData(), };
            }
            else
            {
                ret = new ResourceData[row.Length];
            }

            int ind = 0;
            foreach (DataRowView r in row)
            {
                ret[ind].SubID = r[(int)ResourceIndex.subId].ToString();
                ret[ind].Font = r[(int)ResourceIndex.font].ToString();
                // For example, stored text "Line1\nLine2" (a literal backslash and n) comes back
                // as Line1, a line break, then Line2.
                ret[ind].Value = r[(int)ResourceIndex.value].ToString().Replace("\\n", Environment.NewLine);
                ind++;
            }
            return ret;
        }


        public ResourceData GetResource(string id)
        {
            ResourceData ret;
            DataView dv = this._DvResource;
            // Find returns -1 when the ID is absent; the result then has all fields null.
            int row = dv.Find(id);
            if (row < 0)
            {
                return new ResourceData();
            }

            // Only the single row that Find located is read, even when several rows share the ID.
            // The subId overload or GetResourceAll picks out the others.
            ret.SubID = dv[row][(int)ResourceIndex.subId].ToString();
            ret.Font = dv[row][(int)ResourceIndex.font].ToString();
            ret.Value = dv[row][(int)ResourceIndex.value].ToString().Replace("\\n", Environment.NewLine);
            return ret;
        }

        public ResourceData GetResource(string id, string subId)
        {
            ResourceData ret;
            DataView dv = this._DvResource;

            DataRowView[] row = dv.FindRows(id);
            ret = new ResourceData();
            
            // The loop does not stop at a match, so when several rows have the same SubID, the
            // last one in view order wins. With no match, all fields stay null.
            foreach (DataRowView r in row)
            {
                if (r[(int)ResourceIndex.subId].ToString() == subId)
                {
                    ret.SubID = r[(int)ResourceIndex.subId].ToString();
                    ret.Font = r[(int)ResourceIndex.font].ToString();
                    ret.Value = r[(int)ResourceIndex.value].ToString().Replace("\\n", Environment.NewLine);
                }
            }

            return ret;
        }

        /// <summary>
        /// メッセージを指定する
        /// </summary>
        /// <param name="id">メッセージのID</param>
        /// <returns>メッセージ</returns>
        public string GetMessage(string id)
        {
            string value = "";

            // A new view is built on each call, which makes messages slower to look up than
            // resources.
            DataView dv = new DataView(this.DataSetInfo.Tables["Message"]);
            // For example, the id O'K becomes the filter ID = 'O''K', and a null id searches for
            // an empty ID.
            dv.RowFilter = string.Format(RETRIEVAL_CHARCTER, (id ?? string.Empty).Replace("'", "''"));

            foreach (DataRowView r in dv)
            {
                value = r[(int)MessageIndex.value].ToString();
                // Only the first matching row is used. With no match, value stays "" and an empty
                // string is returned.
                break;
            }
            return value.Replace("\\n", Environment.NewLine);
        }

        /// <summary>
        /// 前提　C#標準の糖衣構文をつかって要素が可変、かつSQLプレースホルダのように使う<br/>
        /// </summary>
        /// <param name="id">メッセージのID</param>
        /// <param name="contents">可変引数</param>
        /// <returns>メッセージ内の可変要素</returns>
        public string GetMessage(string id, params string[] contents)
        {
            string value = "";
            value = GetMessage(id);
            // For example, the message "File {0} missing" with contents "a.csv" gives "File a.csv
            // missing". Literal braces in a message must be doubled, or string.Format throws
            // FormatException.
            value = string.Format(value, contents);
            return value;
        }

    }
}
