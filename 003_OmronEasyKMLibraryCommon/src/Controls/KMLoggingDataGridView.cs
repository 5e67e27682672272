/*
 * Shows sampled measurement values in a read-only grid, one row per unit per update, and writes
 * the same values to one CSV writer per unit. Callers first set the write-only properties (unit
 * array, unit numbers, lineup, settings data sets, CSV path, display kind, measure mode), call
 * CreateColumns once to build the grid columns and the bound DataTable, call UpdateLogging on each
 * sampling step, and call FileClose when done. Each data column name is also an ItemID looked up
 * in a unit's LoggingMemory table, so one key drives the grid cell, the CSV cell and the header's
 * resource text. FilteringUnitNoToGrid narrows the view to one unit and, through
 * ApplicationCircuitVal, swaps the voltage and current headers for circuit-specific labels.
 * SetControlState switches which scroll bars are shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Omron.EasyKM.Library.Common.Utility;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.Data.Tables;
using System.IO;

namespace Omron.EasyKM.Library.Common.Controls
{
    /// <summary>
    /// グラフのサブコントロールです。
    /// </summary>
    public class KMLoggingDataGridView : DataGridView
    {

        /// <summary>
        /// LoggingDataGridViewの制御状態を示す列挙型です。
        /// </summary>
        public enum LoggingGridState
        {
            /// <summary>
            /// 初期化中
            /// </summary>
            Initialization,
            /// <summary>
            /// 実行中
            /// </summary>
            Executing,
            /// <summary>
            /// 実行終了
            /// </summary>
            ExecuteEnd
        }

        /// <summary>
        /// 表示するデータの測定モードを示す列挙体です。
        /// </summary>
        public enum MeasureMode
        {
            /// <summary>
            /// 計測中に試験結果表示を行わない項目も表示します。
            /// </summary>
            All = 0,
            /// <summary>
            /// 試験結果表示を行うデータのみ表示します。
            /// </summary>
            Limited = 1
        }

        #region 属性
        /// <summary>
        /// Supplies only the header text: the column itself is named with
        /// UNITMEMORY_VARIABLE_INSTANTANEOUS_POWER, so its name equals the ItemID that
        /// UpdateLogging looks up.
        /// </summary>
        private const string GRID_COLUMN_INSTANTANEOUS_POWER = "IDZ10109";
        /// <summary>
        /// Each voltage and current key names the grid column and the bound table column and
        /// supplies the default header. ChangeColumnsDependApplicationCircuit swaps these headers
        /// in the grid, and GetApplicationCircuitColumnCSV swaps them in the CSV.
        /// </summary>
        private const string GRID_COLUMN_VOLTAGE1 = "IGZ00003";
        private const string GRID_COLUMN_VOLTAGE2 = "IGZ00004";
        private const string GRID_COLUMN_VOLTAGE3 = "IGZ00005";
        private const string GRID_COLUMN_AMPERE1 = "IGZ00006";
        private const string GRID_COLUMN_AMPERE2 = "IGZ00007";
        private const string GRID_COLUMN_AMPERE3 = "IGZ00008";
        /// <summary>
        /// Keys passed to GetResourceAll. The entry whose SubID equals the numeric circuit value
        /// supplies the header for the matching VOLTAGE or AMPERE column.
        /// </summary>
        private const string GRID_COLUMN_APPLICATION_CIRCUIT_V1 = "IDZ10101";
        private const string GRID_COLUMN_APPLICATION_CIRCUIT_V2 = "IDZ10102";
        private const string GRID_COLUMN_APPLICATION_CIRCUIT_V3 = "IDZ10103";
        private const string GRID_COLUMN_APPLICATION_CIRCUIT_A1 = "IDZ10104";
        private const string GRID_COLUMN_APPLICATION_CIRCUIT_A2 = "IDZ10105";
        private const string GRID_COLUMN_APPLICATION_CIRCUIT_A3 = "IDZ10106";
        /// <summary>
        /// Like the instantaneous power key, this supplies only the header; the column is named
        /// UNITMEMORY_VARIABLE_REACTIVE_POWER.
        /// </summary>
        private const string GRID_COLUMN_REACTIVE_POWER = "IDZ10110";
        private const string GRID_COLUMN_POWER_FACTOR = "IGZ00009";

        /// <summary>
        /// These two values name the power columns so that each column name matches the ItemID of
        /// the LoggingMemory row whose value fills the cell.
        /// </summary>
        private const string UNITMEMORY_VARIABLE_INSTANTANEOUS_POWER = "IGZ00012";
        private const string UNITMEMORY_VARIABLE_REACTIVE_POWER = "IGZ00014";

        /// <summary>
        /// A non-numeric marker. Passed as a unit number it clears the row filter, and as a circuit
        /// value it fails int.TryParse, so the default headers are used.
        /// </summary>
        public const string VAL_APPLICATION_CIRCUIT_DEFAULT = "DEFAULT";

        /// <summary>
        /// Holds every displayed row; all columns are strings, so formatted values are stored
        /// exactly as shown. CreateColumns creates it, UpdateLogging appends to it and
        /// InitializationGrid clears it.
        /// </summary>
        private DataTable _bindingTable;
        /// <summary>
        /// This is the grid's DataSource. Its RowFilter on the first column limits the display to
        /// one unit without removing rows from _bindingTable.
        /// </summary>
        private DataView _bindingView;
        /// <summary>
        /// A view over the lineup's Data table, refiltered by No to find a unit kind's Name. It
        /// stays null until KMLineUp is set, so KMLineUp must be set before FilteringUnitNoToGrid
        /// or UpdateLogging reaches the lineup lookup.
        /// </summary>
        private DataView _kmLineUp = null;
        /// <summary>
        /// Indexed directly by unit number, so every number in _unitNums must be a valid index into
        /// this array.
        /// </summary>
        private KMUnit[] _kmUnit;
        private DataSet _kmInf = null;
        private DataSet _kmNet = null;

        /// <summary>
        /// The units handled by each UpdateLogging call, in this order. The CSV writer set is built
        /// from this list only on the first call after construction or FileClose.
        /// </summary>
        private List<int> _unitNums;
        private string _csvFilePath;
        private string _applicationCircuitVal = "";

        /// <summary>
        /// Selects the logging kind the CSV writers are opened with; it is read only when the
        /// writers are created.
        /// </summary>
        private SystemConfig.LoggingDataGridViewDispKind _dispKind;
        /// <summary>
        /// Holds one CSV writer per unit number. Null means no files are open: UpdateLogging
        /// creates the writers lazily, and FileClose closes them and resets this field to null.
        /// </summary>
        private Dictionary<int, AbstractFileReadWriter> _rwArray;

        /// <summary>
        /// Read for each cell in UpdateLogging: All always formats with the Format column, while
        /// Limited may use OldFormat instead.
        /// </summary>
        private MeasureMode _loggingMeasureMode;
        #endregion

        #region プロパティ
        /// <summary>
        /// 機種情報のセットを設定します。
        /// </summary>
        public DataSet KMLineUp
        {
            set
            {
                // Keeps only the Data table, wrapped in a view that later calls refilter by unit
                // kind.
                _kmLineUp = new DataView(value.Tables["Data"]);
            }
        }

        /// <summary>
        /// KMの通信クラスのインスタンスを取得または設定します。
        /// </summary>
        public KMUnit[] KMUnit
        {
            set
            {
                // Stores the array reference, so UpdateLogging reads each unit's state as it is at
                // the time of the call.
                _kmUnit = value;
            }
        }

        /// <summary>
        /// KMInfのコピーを取得または設定します。
        /// </summary>
        public DataSet KMInf
        {
            set
            {
                // Only row 0 of APP_SETTINGS is read. Its DAY_FORMAT prefixes the time-of-day
                // pattern in every timestamp cell of the grid and the CSV.
                _kmInf = value;
            }
        }

        /// <summary>
        /// KMNetのコピーを取得または設定します。
        /// </summary>
        public DataSet KMNet
        {
            set
            {
                // Only row 0 of BASE is read. Its PROTOCOL must be the text "0" for Limited mode
                // to take the OldFormat branch.
                _kmNet = value;
            }
        }

        /// <summary>
        /// 回路方式の値を取得または設定します
        /// </summary>
        public string ApplicationCircuitVal
        {
            set 
            {
                // Store the value first, because the header rework reads the field rather than the
                // argument.
                _applicationCircuitVal = value;
                // Rewrites six headers, so the columns from CreateColumns must already exist;
                // otherwise the Columns lookups return null and the header assignment throws.
                ChangeColumnsDependApplicationCircuit();
            }
        }

        /// <summary>
        /// 表示するユニット番号を取得または設定します
        /// </summary>
        public int[] UnitNo
        {
            set 
            {
                // Copies the values into a new list, so later changes to the caller's array are
                // not seen.
                _unitNums = new List<int>(value);
            }
        }

        /// <summary>
        /// CSVファイルパスを取得または設定します
        /// </summary>
        public string CsvFilePath
        {
            set
            {
                // Passed to the FileController only when the writers are created, so a new path
                // takes effect only after FileClose.
                _csvFilePath = value;
            }
        }

        /// <summary>
        /// GridViewの表示の種別を取得または設定します
        /// </summary>
        public SystemConfig.LoggingDataGridViewDispKind DispKind
        {
            set
            {
                _dispKind = value;
            }
        }

        /// <summary>
        /// データロギング時の計測表示モードを取得または設定します。
        /// </summary>
        public MeasureMode LoggingMeasureMode
        {
            set
            {
                _loggingMeasureMode = value;
            }
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// KMLoggingDataGridViewコンストラクタ
        /// </summary>
        public KMLoggingDataGridView()
        {
            // Applies the designer settings, such as the row template height, before the control
            // setup below.
            InitializeComponent();
            // ResizeRedraw repaints the whole control when it is resized, and double buffering
            // reduces flicker while rows are added on every update.
            SetStyle(ControlStyles.ResizeRedraw, true);
            DoubleBuffered = true;
            // コントロールの初期化
            InitControls();
            // 初期状態の制御
            SetControlState(LoggingGridState.Initialization);
        }

        /// <summary>
        /// KMLoggingDataGridViewコンストラクタ
        /// </summary>
        /// <param name="container"></param>
        public KMLoggingDataGridView(IContainer container)
        {
            ///
            /// Windows フォーム デザイナ サポートに必要です。
            ///
            container.Add(this);

            // Same setup as the parameterless constructor, done after registering with the
            // container so the control is disposed along with it.
            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw, true);
            DoubleBuffered = true;
            // コントロールの初期化
            InitControls();
            // 初期状態の制御
            SetControlState(LoggingGridState.Initialization);

        }

        #endregion
        #region コントロールの制御

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void InitControls()
        {
            //自動列作成無効
            AutoGenerateColumns = false;
            // 集計用データグリッドは読み取り専用
            ReadOnly = true;
            // ユーザによる明示的な行の削除を無効
            AllowUserToDeleteRows = false;
            // ユーザによる行のドラッグ＆ドロップ操作を無効
            AllowDrop = false;

            // ユーザによる行の追加操作を無効
            AllowUserToAddRows = false;

            // ユーザによるカラムの移動を無効
            AllowUserToOrderColumns = false;

            // カラムのユーザによるサイズ変更の可否
            AllowUserToResizeColumns = true;

            // 行のユーザによるサイズ変更の可否
            AllowUserToResizeRows = true;

            // 行の選択モードをセット
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Fill mode shares the width among the columns, but never below each MinimumWidth set
            // in CreateColumns. Rows are auto-sized only for displayed cells, so sizing does not
            // scan the whole table.
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;

        }


        /// <summary>
        /// DataGridViewの状態に応じた制御を行います。
        /// </summary>
        /// <param name="state">DataGridViewの状態</param>
        public void SetControlState(LoggingGridState state)
        {
            // Scroll bars are horizontal only during initialization, hidden while executing and
            // both shown once execution ends. A value outside the three cases leaves them
            // unchanged.
            switch (state)
            {
                case LoggingGridState.Initialization:
                    ScrollBars = ScrollBars.Horizontal;
                    break;
                case LoggingGridState.Executing:
                    ScrollBars = ScrollBars.None;
                    break;
                case LoggingGridState.ExecuteEnd:
                    ScrollBars = ScrollBars.Both;
                    break;
            }
        }
        #endregion
        /// <summary>
        /// ロギングデータを表示するカラムを作成
        /// </summary>
        public void CreateColumns()
        {
            // Call this once before the other grid methods. It creates _bindingTable and
            // _bindingView, which InitializationGrid, UpdateLogging and FilteringUnitNoToGrid use
            // without null checks.
            ResourceData result;
            // Addressの追加
            result = LanguageDefineStorage.GetInstance().GetResource("IDZ10107");
            // The same key is both the column name and the resource key; the resource's Value
            // becomes the header text.
            Columns.Add("IDZ10107", result.Value);
            Columns["IDZ10107"].MinimumWidth = 65;
            //時刻の追加
            result = LanguageDefineStorage.GetInstance().GetResource("IDZ10108");
            Columns.Add("IDZ10108", result.Value);
            Columns["IDZ10108"].MinimumWidth = 130;

            //瞬時電力の追加

            result = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_INSTANTANEOUS_POWER);
            // Numeric columns are right-aligned and given a 98 pixel minimum, so Fill mode cannot
            // squeeze them below that width.
            Columns.Add(UNITMEMORY_VARIABLE_INSTANTANEOUS_POWER, result.Value);
            Columns[UNITMEMORY_VARIABLE_INSTANTANEOUS_POWER].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Columns[UNITMEMORY_VARIABLE_INSTANTANEOUS_POWER].MinimumWidth = 98;

            //電流U相
            result = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_AMPERE1);
            Columns.Add(GRID_COLUMN_AMPERE1, result.Value);
            Columns[GRID_COLUMN_AMPERE1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Columns[GRID_COLUMN_AMPERE1].MinimumWidth = 98;
            //電流V相
            result = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_AMPERE2);
            Columns.Add(GRID_COLUMN_AMPERE2, result.Value);
            Columns[GRID_COLUMN_AMPERE2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Columns[GRID_COLUMN_AMPERE2].MinimumWidth = 98;
            //電流W相
            result = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_AMPERE3);
            Columns.Add(GRID_COLUMN_AMPERE3, result.Value);
            Columns[GRID_COLUMN_AMPERE3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Columns[GRID_COLUMN_AMPERE3].MinimumWidth = 98;
            //電圧UV相
            result = LanguageDefineStorage.GetInstance().GetResource( GRID_COLUMN_VOLTAGE1);
            Columns.Add(GRID_COLUMN_VOLTAGE1, result.Value);
            Columns[GRID_COLUMN_VOLTAGE1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Columns[GRID_COLUMN_VOLTAGE1].MinimumWidth = 98;
            //電圧VW相
            result = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_VOLTAGE2);
            Columns.Add(GRID_COLUMN_VOLTAGE2, result.Value);
            Columns[GRID_COLUMN_VOLTAGE2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Columns[GRID_COLUMN_VOLTAGE2].MinimumWidth = 98;
            //電圧WU相
            result = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_VOLTAGE3);
            Columns.Add( GRID_COLUMN_VOLTAGE3, result.Value);
            Columns[GRID_COLUMN_VOLTAGE3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Columns[GRID_COLUMN_VOLTAGE3].MinimumWidth = 98;

            //無効電力
            result = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_REACTIVE_POWER);
            Columns.Add( UNITMEMORY_VARIABLE_REACTIVE_POWER, result.Value);
            Columns[UNITMEMORY_VARIABLE_REACTIVE_POWER].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Columns[UNITMEMORY_VARIABLE_REACTIVE_POWER].MinimumWidth = 98;
            //力率
            result = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_POWER_FACTOR);
            Columns.Add(GRID_COLUMN_POWER_FACTOR, result.Value);
            Columns[GRID_COLUMN_POWER_FACTOR].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Columns[GRID_COLUMN_POWER_FACTOR].MinimumWidth = 98;

            // String columns in the same order as the grid columns above; the loop below relies on
            // that order.
            _bindingTable = new DataTable();

            _bindingTable.Columns.Add("IDZ10107", typeof(string));
            _bindingTable.Columns.Add("IDZ10108", typeof(string));
            _bindingTable.Columns.Add( UNITMEMORY_VARIABLE_INSTANTANEOUS_POWER, typeof(string));
            _bindingTable.Columns.Add(GRID_COLUMN_AMPERE1, typeof(string));
            _bindingTable.Columns.Add(GRID_COLUMN_AMPERE2, typeof(string));
            _bindingTable.Columns.Add(GRID_COLUMN_AMPERE3, typeof(string));
            _bindingTable.Columns.Add(GRID_COLUMN_VOLTAGE1, typeof(string));
            _bindingTable.Columns.Add(GRID_COLUMN_VOLTAGE2, typeof(string));
            _bindingTable.Columns.Add(GRID_COLUMN_VOLTAGE3, typeof(string));
            _bindingTable.Columns.Add( UNITMEMORY_VARIABLE_REACTIVE_POWER, typeof(string));
            _bindingTable.Columns.Add(GRID_COLUMN_POWER_FACTOR, typeof(string));
            // カラム番号に対して表示されるデータを明示（デザイナで設定してもよい）
            for (int i = 0; i < Columns.Count; i++)
            {
                // Columns are paired by position: grid column i reads table column i. Adding a
                // column to one list but not the other, or at a different place, breaks every
                // later mapping.
                Columns[i].DataPropertyName = _bindingTable.Columns[i].ColumnName;
                // Sorting is disabled so the displayed order stays equal to the table's insertion
                // order, which the front trimming and last-row selection in UpdateLogging assume.
                Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            _bindingView = new DataView(_bindingTable);
            // The grid is bound through the view rather than the table, so FilteringUnitNoToGrid
            // can filter without changing the data.
            DataSource = _bindingView;
        }

        private void ChangeColumnsDependApplicationCircuit()
        {
            ResourceData[] result = null;
            ResourceData defautRes;
            
            // Non-numeric values such as DEFAULT take the else branch and reset all six headers.
            int applicationCircuit = 0;
            if (int.TryParse(_applicationCircuitVal, out applicationCircuit))
            {
                #region Voltage1
                // Voltageの列の項目名の変更
                bool findflg = false;
                // Scans every entry, and each entry whose SubID equals the circuit value
                // overwrites the header, so the last match wins. Example: circuit "2" with SubIDs
                // 1, 2 and 3 picks the SubID 2 text. Every SubID must parse as an integer, or
                // int.Parse throws.
                result = LanguageDefineStorage.GetInstance().GetResourceAll(GRID_COLUMN_APPLICATION_CIRCUIT_V1);
                foreach(ResourceData rd in result)
                {
                    if (int.Parse(rd.SubID) == applicationCircuit)
                    {
                        // 基本的にLABELの変更で対応できる
                        Columns[GRID_COLUMN_VOLTAGE1].HeaderText = rd.Value;
                        findflg = true;
                    }
                }

                // 機種依存機種選定情報に モノの情報が存在しない
                // 何かしらの異常が発生
                if (!findflg)
                {
                    // No entry matched the circuit value, so the header falls back to the default
                    // text that CreateColumns also uses.
                    defautRes = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_VOLTAGE1);
                    Columns[GRID_COLUMN_VOLTAGE1].HeaderText = defautRes.Value;
                }
                #endregion

                #region Voltage2
                // Voltageの列の項目名の変更
                findflg = false;
                // Same match-then-fallback search as Voltage1, using the V2 key for the second
                // voltage column.
                result = LanguageDefineStorage.GetInstance().GetResourceAll(GRID_COLUMN_APPLICATION_CIRCUIT_V2);
                foreach (ResourceData rd in result)
                {
                    if (int.Parse(rd.SubID) == applicationCircuit)
                    {
                        // 基本的にLABELの変更で対応できる
                        Columns[GRID_COLUMN_VOLTAGE2].HeaderText = rd.Value;
                        findflg = true;
                    }
                }

                // 機種依存機種選定情報に モノの情報が存在しない
                // 何かしらの異常が発生
                if (!findflg)
                {
                    defautRes = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_VOLTAGE2);
                    Columns[GRID_COLUMN_VOLTAGE2].HeaderText = defautRes.Value;
                }
                #endregion

                #region Voltage3
                // Voltageの列の項目名の変更
                findflg = false;
                // Same search again, using the V3 key for the third voltage column.
                result = LanguageDefineStorage.GetInstance().GetResourceAll(GRID_COLUMN_APPLICATION_CIRCUIT_V3);
                foreach (ResourceData rd in result)
                {
                    if (int.Parse(rd.SubID) == applicationCircuit)
                    {
                        // 基本的にLABELの変更で対応できる
                        Columns[GRID_COLUMN_VOLTAGE3].HeaderText = rd.Value;
                        findflg = true;
                    }
                }

                // 機種依存機種選定情報に モノの情報が存在しない
                // 何かしらの異常が発生
                if (!findflg)
                {
                    defautRes = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_VOLTAGE3);
                    Columns[GRID_COLUMN_VOLTAGE3].HeaderText = defautRes.Value;
                }
                #endregion

                #region Ampere1
                // Ampereの列の項目名の変更
                findflg = false;
                // The current columns follow the same pattern, using the A1 to A3 keys.
                result = LanguageDefineStorage.GetInstance().GetResourceAll(GRID_COLUMN_APPLICATION_CIRCUIT_A1);
                foreach (ResourceData rd in result)
                {
                    if (int.Parse(rd.SubID) == applicationCircuit)
                    {
                        // 基本的にLABELの変更で対応できる
                        Columns[GRID_COLUMN_AMPERE1].HeaderText = rd.Value;
                        findflg = true;
                    }
                }

                // 機種依存機種選定情報に モノの情報が存在しない
                // 何かしらの異常が発生
                if (!findflg)
                {
                    defautRes = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_AMPERE1);
                    Columns[GRID_COLUMN_AMPERE1].HeaderText = defautRes.Value;
                }
                #endregion

                #region Ampere2
                // Ampereの列の項目名の変更
                findflg = false;
                result = LanguageDefineStorage.GetInstance().GetResourceAll(GRID_COLUMN_APPLICATION_CIRCUIT_A2);
                foreach (ResourceData rd in result)
                {
                    if (int.Parse(rd.SubID) == applicationCircuit)
                    {
                        // 基本的にLABELの変更で対応できる
                        Columns[GRID_COLUMN_AMPERE2].HeaderText = rd.Value;
                        findflg = true;
                    }
                }

                // 機種依存機種選定情報に モノの情報が存在しない
                // 何かしらの異常が発生
                if (!findflg)
                {
                    defautRes = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_AMPERE2);
                    Columns[GRID_COLUMN_AMPERE2].HeaderText = defautRes.Value;
                }
                #endregion

                #region Ampere3
                // Ampereの列の項目名の変更
                findflg = false;
                result = LanguageDefineStorage.GetInstance().GetResourceAll(GRID_COLUMN_APPLICATION_CIRCUIT_A3);
                foreach (ResourceData rd in result)
                {
                    if (int.Parse(rd.SubID) == applicationCircuit)
                    {
                        // 基本的にLABELの変更で対応できる
                        Columns[GRID_COLUMN_AMPERE3].HeaderText = rd.Value;
                        findflg = true;
                    }
                }

                // 機種依存機種選定情報に モノの情報が存在しない
                // 何かしらの異常が発生
                if (!findflg)
                {
                    defautRes = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_AMPERE3);
                    Columns[GRID_COLUMN_AMPERE3].HeaderText = defautRes.Value;
                }
                #endregion
            }
            else
            {
                // 基本的にLABELの変更で対応できる
                defautRes = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_VOLTAGE1);
                // Restores the headers that CreateColumns assigned, undoing any circuit-specific
                // labels left from an earlier unit.
                Columns[GRID_COLUMN_VOLTAGE1].HeaderText = defautRes.Value;

                // 基本的にLABELの変更で対応できる
                defautRes = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_VOLTAGE2);
                Columns[GRID_COLUMN_VOLTAGE2].HeaderText = defautRes.Value;
                // 基本的にLABELの変更で対応できる
                defautRes = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_VOLTAGE3);
                Columns[GRID_COLUMN_VOLTAGE3].HeaderText = defautRes.Value;
                // 基本的にLABELの変更で対応できる
                defautRes = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_AMPERE1);
                Columns[GRID_COLUMN_AMPERE1].HeaderText = defautRes.Value;
                // 基本的にLABELの変更で対応できる
                defautRes = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_AMPERE2);
                Columns[GRID_COLUMN_AMPERE2].HeaderText = defautRes.Value;
                // 基本的にLABELの変更で対応できる
                defautRes = LanguageDefineStorage.GetInstance().GetResource(GRID_COLUMN_AMPERE3);
                Columns[GRID_COLUMN_AMPERE3].HeaderText = defautRes.Value;
            }
        }

        /// <summary>
        /// 計測データの表示を初期化します
        /// </summary>
        public void InitializationGrid()
        {
            // Clear removes all rows but keeps the columns, so the view binding and the
            // DataPropertyName mappings stay valid.
            _bindingTable.Clear();
            // DEFAULT fails int.TryParse, which clears the row filter and restores the default
            // headers.
            FilteringUnitNoToGrid(VAL_APPLICATION_CIRCUIT_DEFAULT);
        }

        /// <summary>
        /// 最新の計測結果を表示し
        /// データロギングが指定されている場合は
        /// CSVファイルに対し計測データの記録を行います
        /// </summary>
        public void UpdateLogging()
        {
            // CSV書き込み用のFileReadWriter
            FileController fc;
            AbstractFileReadWriter rw;

            // Writers are opened only on the first call after construction or FileClose, and later
            // calls reuse them. The file set is therefore fixed by the _unitNums, display kind and
            // path current at that first call.
            if (_rwArray == null)
            {
                _rwArray = new Dictionary<int, AbstractFileReadWriter>();

                fc = FileController.GetInstance(1);
                foreach (int index in _unitNums)
                {
                    rw = null;

                    // FileReadWriterの取得
                    switch (_dispKind)
                    {
                        // 設定用の画面ならば、しきい値管理で保存する
                        case SystemConfig.LoggingDataGridViewDispKind.ThresholdSetting:
                            // The writer is obtained from the logging kind, the unit's LoggingTime
                            // at this first call, the unit number and the CSV path.
                            rw = fc.GetLoggingFileInstance(FileController.LoggingKind.ThresholdSetting, _kmUnit[index].LoggingTime, index, _csvFilePath);

                            // 既に同ファイル存在したら削除
                            if (File.Exists(rw.FilePath))
                            {
                                // Threshold-setting output starts fresh: an existing file at the
                                // writer's path is deleted before any row is written.
                                File.Delete(rw.FilePath);
                            }
                            break;
                        // ロギングならば、結果管理で保存する
                        case SystemConfig.LoggingDataGridViewDispKind.Logging:
                            // The Logging kind does not delete an existing file at the path.
                            rw = fc.GetLoggingFileInstance(FileController.LoggingKind.Logging, _kmUnit[index].LoggingTime, index, _csvFilePath);
                            break;
                    }
                    ((CsvFileReadWriter)rw).ExistTitle = true;
                    ((CsvFileReadWriter)rw).KeepStreamWriter = true;

                    // KeepStreamWriter is paired with StreamWriterClose in FileClose. Add throws
                    // if _unitNums holds the same unit number twice.
                    _rwArray.Add(index, rw);
                }
            }

            // データの追加
            DataRow newRow;
            DataView dv;
            int i;
            string val;
            string tmpValType;
            
            // Trims before appending: once the grid shows 3600 or more rows, the 100 oldest table
            // rows are removed, so 3600 shown becomes 3500 before this call's rows are added.
            // Rows.Count counts what the filtered view shows, while removal is from the front of
            // the whole table.
            if (3600 <= Rows.Count)
            {
                for (int index = 0; index < 100;index ++ )
                {
                    _bindingTable.Rows.RemoveAt(0);
                }
            }

            // Adds one grid row per unit per call, in _unitNums order.
            foreach (int index in _unitNums)
            {
                // おなじフォーマットのデータが作れる
                newRow = _bindingTable.NewRow();

                // Measured values are looked up only when errState is 0. Otherwise the row holds
                // just the unit number and time, and its other cells stay empty.
                if ((int)_kmUnit[index].AbnormalState.errState == 0)
                {
                    // A new view over the first table of the unit's LoggingMemory; its RowFilter
                    // is reset for each column below.
                    dv = new DataView(_kmUnit[index].LoggingMemory.Tables[0]);
                    // 列の数だけループ
                    for (i = 0; i < newRow.Table.Columns.Count; i++)
                    {
                        if (newRow.Table.Columns[i].ToString() == "IDZ10107")
                        {
                            // The unit number is padded to two digits, for example 3 becomes "03".
                            // FilteringUnitNoToGrid must be given the same text for its filter to
                            // match.
                            newRow[i] = index.ToString("D2");
                        }
                        else if (newRow.Table.Columns[i].ToString() == "IDZ10108")
                        {
                            // 秒単位でフォーマットしたものを加える(機器別DAY_FORMATを使用)
                            newRow[i] = _kmUnit[index].LoggingTime.ToString(string.Format("{0} HH':'mm':'ss",_kmInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString()));
                        }
                        else
                        {
                            // Every other column name is an ItemID. The filter selects that item's
                            // row, and if the item is missing the cell stays empty.
                            dv.RowFilter = string.Format("{0}='{1}'", "ItemID", newRow.Table.Columns[i].ToString());
                            if (dv.Count != 0)
                            {

                                switch (_loggingMeasureMode)
                                {
                                    case MeasureMode.All:
                                        // All mode formats the raw Value with the row's Format.
                                        newRow[i] = ValueConvUtility.GetUIValue(dv[0]["Value"].ToString(), dv[0]["Format"].ToString());
                                        break;
                                    case MeasureMode.Limited:
                                        // Limited mode uses OldFormat only when the row has a
                                        // non-empty OldCAddress and OldCKind and the BASE PROTOCOL
                                        // is the text "0". Otherwise it formats with Format, as
                                        // All mode does.
                                        tmpValType = _kmNet.Tables["BASE"].Rows[0]["PROTOCOL"].ToString();
                                        // 電力量データは新データ部の場合、現在値をそのまま表示
                                        if (dv[0]["OldCAddress"].ToString().Length != 0 &&
                                            dv[0]["OldCKind"].ToString().Length != 0 &&
                                            tmpValType == "0")
                                        {
                                            val = ValueConvUtility.GetUIValue(dv[0]["Value"].ToString(), dv[0]["OldFormat"].ToString());
                                            newRow[i] = val;
                                        }
                                        else
                                        {
                                            newRow[i] = ValueConvUtility.GetUIValue(dv[0]["Value"].ToString(), dv[0]["Format"].ToString());
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The error path still fills the address and the time, so the failed sample
                    // appears as its own row.
                    newRow["IDZ10107"] = index.ToString("D2");
                    newRow["IDZ10108"] = _kmUnit[index].LoggingTime.ToString(string.Format("{0} HH':'mm':'ss", _kmInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString()));
                }

                // データの追加
                _bindingTable.Rows.Add(newRow);
                #region bm生きてるか問題対応

                if (_bindingView.Count > 0)
                {
                    // Makes column 0 of the last visible row the current cell, which scrolls it
                    // into view. This is skipped when the filter shows no rows, because
                    // CurrentCell needs a valid row.
                    CurrentCell = this[0, _bindingView.Count - 1];
                }
                // Forces a repaint right after each unit's row is added, instead of waiting for
                // the message loop.
                this.Refresh();
                #endregion
            }

            // ファイル出力用のStreamに対するファイルの書き込み
            DataSet ds;
            DataRow csvRow;
            DataView kmunitCsvDv;

            // CSV output covers every unit that has an open writer, separately from the grid rows
            // added above.
            foreach (KeyValuePair<int, AbstractFileReadWriter> kvp in _rwArray)
            {
                // The loop below reads each column's original name as an ItemID and then renames
                // the column to its display text.
                ds = LoggingMeasure.CreateDataSet();

                csvRow = ds.Tables[0].NewRow();
                // A view over the same LoggingMemory table that the grid row used.
                kmunitCsvDv = new DataView(_kmUnit[kvp.Key].LoggingMemory.Tables[0]);

                // i tracks the position of dc, so Columns[i] is the column being visited and
                // csvRow[i] is its cell.
                i = 0;

                foreach (DataColumn dc in csvRow.Table.Columns)
                {
                    #region 　全量ロギング処理
                    if (dc.ColumnName == "IDZ10107")
                    {
                        // Renaming changes dc.ColumnName itself, so each comparison and lookup on
                        // the name happens before the rename in the same iteration.
                        ds.Tables[0].Columns[i].ColumnName = LanguageDefineStorage.GetInstance().GetResource(dc.ColumnName).Value;
                        csvRow[i] = kvp.Key.ToString("D2");
                    }
                    else if (dc.ColumnName == "IDZ10108")
                    {
                        ds.Tables[0].Columns[i].ColumnName = LanguageDefineStorage.GetInstance().GetResource(dc.ColumnName).Value;
                        // 秒単位でフォーマットしたものを加える(機器別DAY_FORMATを使用)
                        csvRow[i] = _kmUnit[kvp.Key].LoggingTime.ToString(string.Format("{0} HH':'mm':'ss", _kmInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString()));
                    }
                    else
                    {
                        // Filters on the name before any rename in this iteration.
                        kmunitCsvDv.RowFilter = string.Format("{0}='{1}'", "ItemID", dc.ColumnName);
                        if (kmunitCsvDv.Count != 0)
                        {
                            // エラーが発生していない場合は
                            // 取得したメモリマップを表示
                            if ((int)_kmUnit[kvp.Key].AbnormalState.errState == 0)
                            {
                                switch (_loggingMeasureMode)
                                {
                                    case MeasureMode.All:
                                        csvRow[i] = ValueConvUtility.GetUIValue(kmunitCsvDv[0]["Value"].ToString(), kmunitCsvDv[0]["Format"].ToString());
                                        break;
                                    case MeasureMode.Limited:
                                        tmpValType = _kmNet.Tables["BASE"].Rows[0]["PROTOCOL"].ToString();
                                        // 電力量データは新データ部の場合、現在値をそのまま表示
                                        if (kmunitCsvDv[0]["OldCAddress"].ToString().Length != 0 &&
                                            kmunitCsvDv[0]["OldCKind"].ToString().Length != 0 &&
                                            tmpValType == "0")
                                        {
                                            val = ValueConvUtility.GetUIValue(kmunitCsvDv[0]["Value"].ToString(), kmunitCsvDv[0]["OldFormat"].ToString());
                                            csvRow[i] = val;
                                        }
                                        else
                                        {
                                            csvRow[i] = ValueConvUtility.GetUIValue(kmunitCsvDv[0]["Value"].ToString(), kmunitCsvDv[0]["Format"].ToString());
                                        }
                                        break;
                                }

                            }
                            // 機種が KM50-MFBの場合は 回路方式に合わせた入力電圧、出力電流が Outputすること
                            _kmLineUp.RowFilter = string.Format("{0}='{1}'", "No", _kmUnit[kvp.Key].UnitKind.ToString());
                            // Looks up the unit kind by No in the lineup. If no lineup row
                            // matches, the column keeps its raw ItemID as its name.
                            if (_kmLineUp.Count != 0)
                            {
                                // When the model Name contains the tested text, the six voltage
                                // and current columns get circuit-specific headers, and every
                                // other column gets its standard resource text.
                                if (_kmLineUp[0]["Name"].ToString().IndexOf("KM50") != -1)
                                {
                                    switch (dc.ColumnName)
                                    {
                                        case GRID_COLUMN_VOLTAGE1:
                                        case GRID_COLUMN_VOLTAGE2:
                                        case GRID_COLUMN_VOLTAGE3:
                                        case GRID_COLUMN_AMPERE1:
                                        case GRID_COLUMN_AMPERE2:
                                        case GRID_COLUMN_AMPERE3:
                                            // 回路方式がほしいので目的の行を含んだDVを作成
                                            DataView dvApplication = new DataView(_kmUnit[kvp.Key].UnitMemory.Tables["CurrentTable"]);
                                            // 回路方式
                                            dvApplication.RowFilter = string.Format("{0}='{1}' OR {0}='{2}' OR {0}='{3}' OR {0}='{4}'", "ItemID", "IDC30001", "IDC40001", "IDC70001", "IDC60001");
                                            // With no circuit row in CurrentTable, the column
                                            // keeps its raw ItemID name.
                                            if(dvApplication.Count == 0)
                                            {
                                                break;
                                            }
                                            // The first circuit row in view order supplies the
                                            // value; the order of terms in the OR filter does not
                                            // change which row that is.
                                            var pColumnText = GetApplicationCircuitColumnCSV(dc.ColumnName, dvApplication[0]["Value"].ToString());
                                            ds.Tables[0].Columns[i].ColumnName = pColumnText;
                                            break;
                                        default:
                                            ds.Tables[0].Columns[i].ColumnName = LanguageDefineStorage.GetInstance().GetResource(dc.ColumnName).Value;
                                            break;
                                    }
                                }
                                else
                                {
                                    ds.Tables[0].Columns[i].ColumnName = LanguageDefineStorage.GetInstance().GetResource(dc.ColumnName).Value;
                                }
                            }
                        }
                        else
                        {
                            // The item is missing from LoggingMemory, so the cell stays empty but
                            // the header still gets its resource text.
                            ds.Tables[0].Columns[i].ColumnName = LanguageDefineStorage.GetInstance().GetResource(dc.ColumnName).Value;
                        }
                    }
                    i++;
                }
                // The single row is appended only after every column has been visited and named.
                ds.Tables[0].Rows.Add(csvRow);
                // Passes the data set, with its renamed columns and single row, to the unit's
                // writer.
                kvp.Value.WriteAll(ds);

#endregion
            }

            }

        /// <summary>
        /// ファイルをクローズする
        /// </summary>
        public void FileClose()
        {
            // A second call does nothing, because the field is already null.
            if (_rwArray != null)
            {
                foreach (KeyValuePair<int, AbstractFileReadWriter> kvp in _rwArray)
                {
                    ((CsvFileReadWriter)kvp.Value).StreamWriterClose();
                }

                // Clearing and nulling the dictionary makes the next UpdateLogging open a new
                // writer set; in threshold-setting mode, that deletes and recreates the files.
                _rwArray.Clear();
                _rwArray = null;
            }
        }

        /// <summary>
        /// 回路方式に応じたカラム名を取得
        /// </summary>
        /// <param name="defColID">デフォルトのカラムID</param>
        /// <param name="applicationCircuitVal">回路方式</param>
        /// <returns></returns>
        private string GetApplicationCircuitColumnCSV(string defColID, string applicationCircuitVal)
        {
            ResourceData[] result = null;
            // Maps one of the six voltage or current column IDs to its circuit-specific resource
            // list; any other ID leaves result null and yields an empty string.
            switch (defColID)
            {
                case GRID_COLUMN_VOLTAGE1:
                    result = LanguageDefineStorage.GetInstance().GetResourceAll(GRID_COLUMN_APPLICATION_CIRCUIT_V1);
                    break;
                case GRID_COLUMN_VOLTAGE2:
                    result = LanguageDefineStorage.GetInstance().GetResourceAll(GRID_COLUMN_APPLICATION_CIRCUIT_V2);
                    break;
                case GRID_COLUMN_VOLTAGE3:
                    result = LanguageDefineStorage.GetInstance().GetResourceAll(GRID_COLUMN_APPLICATION_CIRCUIT_V3);
                    break;
                case GRID_COLUMN_AMPERE1:
                    result = LanguageDefineStorage.GetInstance().GetResourceAll(GRID_COLUMN_APPLICATION_CIRCUIT_A1);
                    break;
                case GRID_COLUMN_AMPERE2:
                    result = LanguageDefineStorage.GetInstance().GetResourceAll(GRID_COLUMN_APPLICATION_CIRCUIT_A2);
                    break;
                case GRID_COLUMN_AMPERE3:
                    result = LanguageDefineStorage.GetInstance().GetResourceAll(GRID_COLUMN_APPLICATION_CIRCUIT_A3);
                    break;
                default:
                    break;
            }

            if (result != null)
            {
                foreach (ResourceData rd in result)
                {
                    // Returns the first entry whose SubID equals the circuit value, unlike the
                    // grid version, where the last match wins. Both strings must parse as
                    // integers, or int.Parse throws. Example: circuit "3" with SubIDs 1 and 3
                    // returns the SubID 3 text.
                    if (int.Parse(rd.SubID) == int.Parse(applicationCircuitVal))
                    {
                        return rd.Value;
                    }
                }
            }
            // No list or no match gives an empty string, which the caller assigns as the column
            // name as it is.
            return "";
        }

        /// <summary>
        /// 特定の機器番号のみを表示するようフィルタをかける
        /// Kmunitのロギングメモリを直接参照し回路方式の把握を行う
        /// </summary>
        /// <param name="unitNo"></param>
        public void FilteringUnitNoToGrid(string unitNo)
        {
            int unitNoVal = 0;
            // Numeric text limits the view to one unit; anything else, such as DEFAULT, shows all
            // units.
            if (int.TryParse(unitNo, out unitNoVal))
            {
                // The filter compares text against the padded first column, so "03" matches unit
                // 3's rows while "3" matches none, even though both parse to 3 for indexing
                // _kmUnit.
                _bindingView.RowFilter = string.Format("{0}='{1}'", "IDZ10107", unitNo);

                // Looks up the unit's model by kind to decide whether circuit headers apply; with
                // no lineup match, the headers stay as they were.
                _kmLineUp.RowFilter = string.Format("{0}='{1}'", "No", _kmUnit[unitNoVal].UnitKind.ToString());
                if (_kmLineUp.Count != 0)
                {
                    if (_kmLineUp[0]["Name"].ToString().IndexOf("KM50") != -1)
                    {
                        // 回路方式がほしいので目的の行を含んだDVを作成
                        DataView dvApplication = new DataView(_kmUnit[unitNoVal].UnitMemory.Tables["CurrentTable"]);
                        // 回路方式
                        dvApplication.RowFilter = string.Format("{0}='{1}' OR {0}='{2}' OR {0}='{3}' OR {0}='{4}'", "ItemID", "IDC40001", "IDC30001", "IDC70001", "IDC60001");
                        // With no circuit row, the current headers stay unchanged.
                        if (dvApplication.Count != 0)
                        {
                            // Setting the property relabels the six voltage and current headers
                            // from this value.
                            this.ApplicationCircuitVal = dvApplication[0]["Value"].ToString();
                        }
                    }
                    else
                    {
                        // Other models always show the default headers.
                        this.ApplicationCircuitVal = VAL_APPLICATION_CIRCUIT_DEFAULT;
                    }
                }
            }
            else
            {
                // An empty filter shows every row in the table.
                _bindingView.RowFilter = "";
                this.ApplicationCircuitVal = VAL_APPLICATION_CIRCUIT_DEFAULT;
            }
        }

        #region コンポーネント デザイナで生成されたコード 

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, while base.Dispose always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewEx1
            // 
            this.RowTemplate.Height = 21;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
