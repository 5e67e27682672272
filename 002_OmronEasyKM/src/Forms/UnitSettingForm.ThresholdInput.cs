/*
 * Checks the threshold CSV path typed into the form and loads threshold-related settings for a
 * unit into the form. DisplayInputChk validates the path, reads the file and accepts it only if it
 * has 34 columns, at least one row, one value in the first column on every row, and that value
 * matches an entry in the unit combo box. It returns true after showing a message when a check
 * fails, and false when all pass. SetThreshold reads the unit's CurrentTable, fills the setting
 * fields, and sets the circuit target label; each lookup accepts either of two item IDs.
 */
namespace Omron.EasyKM.Forms
{
    using Omron.EasyKM.Library.Common.FileIO;
    using Omron.EasyKM.Library.Common.Forms;
    using Omron.EasyKM.Library.Common.Utility;
    using System;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    public partial class UnitSettingForm : KMFormBase
    {

        /// <summary>
        /// Returns true for invalid input. The empty-text check runs first, so the path methods
        /// below never receive an empty string. Path failures also move focus back to the text box.
        /// </summary>
        private Boolean DisplayInputChk()
        {
            if (txtThresholdCsvOutput.Text.Length == 0) 
            {
                base.DispMsg(UnitSettingForm.MSG_READ_CSV_EMPTY, new string[0]);
                this.txtThresholdCsvOutput.Focus();
                return true;
            }
            // Only the folder is checked here. A missing file surfaces later as
            // FileNotFoundException from the reader.
            if (!Directory.Exists(Path.GetDirectoryName(this.txtThresholdCsvOutput.Text))) 
            {
                base.DispMsg(UnitSettingForm.MSG_READ_CSV_EXIST_FILE, new string[0]);
                this.txtThresholdCsvOutput.Focus();
                return true;
            }
            // A path ending in a separator, such as "C:\data\", has an empty file name and is
            // rejected.
            if (Path.GetFileName(this.txtThresholdCsvOutput.Text).Length == 0) 
            {
                base.DispMsg(UnitSettingForm.MSG_READ_CSV_NOT_FILENAME, new string[0]);
                this.txtThresholdCsvOutput.Focus();
                return true;
            }
            // ToUpper makes the extension test case-insensitive, so "a.csv" and "a.Csv" both pass.
            if (Path.GetExtension(this.txtThresholdCsvOutput.Text).ToUpper() != ".CSV") 
            {
                base.DispMsg(UnitSettingForm.MSG_READ_CSV_EXTENSION_NOT_CSV, new string[0]);
                this.txtThresholdCsvOutput.Focus();
                return true;
            }
            DataSet dataSet = null;
            try 
            {
                dataSet = new CsvFileReadWriter(this.txtThresholdCsvOutput.Text) 
                {
                    ExistTitle = true
                }.ReadAll();
                // Any column count other than exactly 34 is treated as not a measurement file.
                if (dataSet.Tables[0].Columns.Count != 34) 
                {
                    base.DispMsg(UnitSettingForm.MSG_NOT_MEASUREMENT_FILE, new string[0]);
                    return true;
                }
                if (dataSet.Tables[0].Rows.Count == 0) 
                {
                    base.DispMsg(UnitSettingForm.MSG_EMPTY_DATA, new string[0]);
                    return true;
                }
                DataView dataView = new DataView(dataSet.Tables[0]);
                // Keeps only rows whose first column differs from the first row's value. Single
                // quotes are doubled so a value such as O'x does not break the filter syntax. For
                // first-column values "1", "1", "2", one row remains and the file is rejected.
                dataView.RowFilter = string.Format("[{0}] <> '{1}'", dataView.Table.Columns[0].ColumnName, dataSet.Tables[0].Rows[0][0].ToString().Replace("'", "''"));
                if (dataView.Count != 0) 
                {
                    base.DispMsg(UnitSettingForm.MSG_NOT_MEASUREMENT_FILE, new string[0]);
                    return true;
                }
            }
            catch (FileNotFoundException exception) 
            {
                // A missing file gets the same message as a missing folder.
                LogOutput.Err(exception);
                base.DispMsg(UnitSettingForm.MSG_READ_CSV_EXIST_FILE, new string[0]);
                return true;
            }
            catch (DirectoryNotFoundException exception2) 
            {
                LogOutput.Err(exception2);
                base.DispMsg(UnitSettingForm.MSG_READ_CSV_EXIST_FILE, new string[0]);
                return true;
            }
            // Looks for a combo box entry whose row column 1 equals the file's first-column value.
            // For file value "3" and entries "1" and "2", the scan ends with flag false and shows
            // that value in the message.
            Boolean flag = false;
            int num = 0;
            while (true) 
            {
                if (num >= this.cmbThresholdUnitNo.Items.Count) 
                {
                    if (!flag) 
                    {
                        base.DispMsg(MSG_NOT_3STATE_OR_NOT_MEASUREMENT_OBJECT, new string[] { dataSet.Tables[0].Rows[0][0].ToString() });
                        return true;
                    }
                    break;
                }
                if (dataSet.Tables[0].Rows[0][0].ToString() == ((DataRowView)this.cmbThresholdUnitNo.Items[num]).Row.ItemArray[1].ToString()) 
                {
                    flag = true;
                    break;
                }
                num++;
            }
            // Reached only after a matching unit entry has been found.
            return false;
        }

        /// <summary>
        /// int.Parse requires unitNoCsv to hold a number that indexes Program.KMUnit. For each
        /// setting, the first matching row's Value is converted by GetUIValue using that row's
        /// Format and then parsed. A setting with no matching row gets its default.
        /// </summary>
        private void SetThreshold() 
        {
            DataView view = new DataView(Program.KMUnit[int.Parse(this.unitNoCsv)].UnitMemory.Tables["CurrentTable"]);
            // The same view is reused, and each RowFilter assignment replaces the previous filter.
            view.RowFilter = string.Format("{0} = '{1}' OR {0} = '{2}'", "ItemID", EXCLUSIVEUSE_CT_TYPE_ID, EXCLUSIVEUSE_CT_TYPE_ID_V2);
            if (view.Count != 0)
            {
              subIdExclusiveuseCTType = int.Parse(ValueConvUtility.GetUIValue(view[0]["Value"].ToString(), view[0]["Format"].ToString()));
            }else{
              subIdExclusiveuseCTType = 0;
            }
            view.RowFilter = string.Format("{0} = '{1}' OR {0} = '{2}'", "ItemID", SIMPLE_MEASUREMENT_ID, SIMPLE_MEASUREMENT_ID_V2);
            if (view.Count != 0){
              subIdSimpleMeasurement = int.Parse(ValueConvUtility.GetUIValue(view[0]["Value"].ToString(), view[0]["Format"].ToString()));
            } else {
              subIdSimpleMeasurement = 0;
            }
            view.RowFilter = string.Format("{0} = '{1}' OR {0}='{2}'", "ItemID", SIMPLICITY_VOLTAGE_ID, SIMPLICITY_VOLTAGE_ID_V2);
            if (view.Count != 0) {
              simplicityVoltage = double.Parse(ValueConvUtility.GetUIValue(view[0]["Value"].ToString(), view[0]["Format"].ToString()));
            }else{
              simplicityVoltage = 0;
            }
            view.RowFilter = string.Format("{0} = '{1}' OR {0}='{2}'", "ItemID", VT_VOLTAGE_VALUE_ID, VT_VOLTAGE_VALUE_ID_V2);
            if (view.Count != 0){
              subIdVtVoltageValue = int.Parse(ValueConvUtility.GetUIValue(view[0]["Value"].ToString(), view[0]["Format"].ToString()));
            }else{
              subIdVtVoltageValue = 0;
            }
            view.RowFilter = string.Format("{0} = '{1}' OR {0}='{2}'", "ItemID", HYSTERESIS_VALUE_ID, HYSTERESIS_VALUE_ID_V2);
            if (view.Count != 0){
              hysteresisValue = double.Parse(ValueConvUtility.GetUIValue(view[0]["Value"].ToString(), view[0]["Format"].ToString()));
            }else{
              hysteresisValue = 0;
            }
            view.RowFilter = string.Format("{0} = '{1}' OR {0}='{2}'", "ItemID", RATINGS_CURRENT_VALUE_ID, RATINGS_CURRENT_VALUE_ID_V2);
            if (view.Count != 0){
              ratingsCurrentValue = int.Parse(ValueConvUtility.GetUIValue(view[0]["Value"].ToString(), view[0]["Format"].ToString()));
            } else {
              ratingsCurrentValue = 0;
            }
            // The high threshold defaults to 0.1 when neither ID is present, while the low
            // threshold below defaults to 0.0.
            view.RowFilter = string.Format("{0} = '{1}' OR {0}='{2}'", "ItemID", "IDC30040", "IDC60040");
            if (view.Count != 0)
            {
              ThresholdValueHigh = double.Parse(ValueConvUtility.GetUIValue(view[0]["Value"].ToString(), view[0]["Format"].ToString()));
            }else{
              ThresholdValueHigh = 0.1;
            }
            view.RowFilter = string.Format("{0} = '{1}' OR {0}='{2}'", "ItemID", "IDC30042", "IDC60042");
            if (view.Count != 0){
              ThresholdValueLow = double.Parse(ValueConvUtility.GetUIValue(view[0]["Value"].ToString(), view[0]["Format"].ToString()));
            }else{
              ThresholdValueLow = 0.0;
            }
            view.RowFilter = string.Format("{0} = '{1}' OR {0}='{2}'", "ItemID", THRESHOLD_CIRCUIT_TARGET_ID, THRESHOLD_CIRCUIT_TARGET_ID_V2);
            if (view.Count != 0) {
              string uIValue = ValueConvUtility.GetUIValue(view[0]["Value"].ToString(), view[0]["Format"].ToString());
              // Matches the converted value against the SubIDs of the "INC30001" resources and
              // shows the matching resource's Value. If no SubID matches, the label keeps its
              // previous text.
              ResourceData[] resourceAll = LanguageDefineStorage.GetInstance().GetResourceAll("INC30001");
              for (int i = 0; i < resourceAll.Length; i++) {
                if (resourceAll[i].SubID == uIValue)
                {
                  this.lblThresholdCircuitTarget.Text = resourceAll[i].Value;
                 break;
                }
              }
            }else{
              // The label is cleared only when the circuit target item is absent from the table.
              this.lblThresholdCircuitTarget.Text = "";
            }
        }
    }
}
