/*
 * Shows one unit's clock as a row: unit number, name, date and time, and the response time,
 * coloured by whether the clock is within a tolerance. The constructor reads the date format and
 * tolerance in minutes from the settings DataSet. Setting UnitNo to 1–99, or calling InitDisplay,
 * runs InitUnit to look up the name and kind and decide whether the unit may be time-set, then
 * InitToolTipText to build the tooltip. Callers set UnitTime, ResTime and AbnormalSts, then call
 * SetResponseTime. It uses whatever values those setters last stored; until they are set, both
 * times are DateTime.MinValue.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM.Library.Common.Controls
{
    public partial class KMTimeSettingUnit : UserControl
    {
        /// <summary>
        /// Drives SetState: None shows the date/time panel, and both error values hide it and show
        /// a message on a red background.
        /// </summary>
        public enum ErrState
        {
            None = 0,
            CommErr,
            FormatErr
        };

        /// <summary>
        /// Resource IDs looked up in LanguageDefineStorage; the format-mismatch text is used as a
        /// String.Format pattern whose {0} receives the unit kind.
        /// </summary>
        public const string COMMUNICATION_ERR_RES_ID = "IDC80012";
        public const string FORMAT_MISMATCH_RES_ID = "IDC80015";

        /// <summary>
        /// Zero means no unit assigned; the UnitNo setter only accepts 1–99.
        /// </summary>
        private int nUnitNo;
        /// <summary>
        /// True only when InitUnit runs to its end.
        /// </summary>
        private bool canTimeSetting;
        private String szUnitName;
        private String _unitKindName;
        private String szToolTipText;
        private DateTime dtUnitTime;
        private DateTime dtResTime;
        private DataSet kmInf;
        private DataSet kmLineUp;
        private String strDateFormat;
        private int nPermissible;
        private Omron.EasyKM.Library.Common.Communications.CommunicationConfig.AbnormalStateStruct abnormalSts;
        /// <summary>
        /// Stays null until InitUnit reaches the lineup row's TimeSetting column.
        /// </summary>
        private String timeSettingVal;
        /// <summary>
        /// Taken in the constructor right after InitializeComponent, so it holds the designer size,
        /// not later resizes.
        /// </summary>
        private Size szInitSize;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="KMInf">DataSet形式の、EasyKMInformation.xmlの値</param>
        /// <param name="KMLineUp">DataSet形式の、KMLineUp.xmlの値</param>
        public KMTimeSettingUnit(DataSet KMInf, DataSet KMLineUp)
        {
            // Must run first, because every following label and panel access uses controls it
            // creates.
            InitializeComponent();

            this.kmInf = KMInf;
            this.kmLineUp = KMLineUp;

            this.nUnitNo = 0;
            this.canTimeSetting = false;
            this.szUnitName = String.Empty;
            this.szToolTipText = String.Empty;
            this.dtUnitTime = DateTime.MinValue;
            this.dtResTime = DateTime.MinValue;

            // Clears the designer placeholder texts; the labels stay empty until InitUnit or
            // SetResponseTime fill them.
            this.lblUnitNo.Text = String.Empty;
            this.lblUnitName.Text = String.Empty;
            this.lblUnitDate.Text = String.Empty;
            this.lblUnitTime.Text = String.Empty;
            this.lblResponseTime.Text = String.Empty;

            // Grey number and name mark a unit that cannot be time-set; InitUnit turns them black
            // only on success.
            this.lblUnitNo.ForeColor = System.Drawing.Color.DarkGray;
            this.lblUnitName.ForeColor = System.Drawing.Color.DarkGray;

            this.pnlDateTime.Visible = false;
            this.lblMessage.Visible = false;

            if (kmInf != null)
            {
                // Only the first row is read. A missing table makes the indexer return null and
                // throws, and an empty table throws on Rows[0].
                this.strDateFormat = kmInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString();

                String temp = kmInf.Tables["SETTING_TIME"].Rows[0]["PERMISSIBLE_TIME"].ToString();
                // An empty value falls back to 10 minutes; non-numeric text makes Convert.ToInt32
                // throw.
                if (String.IsNullOrEmpty(temp))
                {
                    this.nPermissible = 10;
                }
                else
                {
                    this.nPermissible = Convert.ToInt32(temp);
                }
            } 
            else
            {
                // Without settings, uses a year/month/day pattern with quoted slash literals, so
                // the separator does not follow the culture.
                this.strDateFormat = "yyyy'/'MM'/'dd";
                this.nPermissible = 10;
            }

            szInitSize = new Size(this.Size.Width,this.Size.Height);
        }

        /// <summary>
        /// 表示初期化
        /// フォームの Load で呼ぶ
        /// </summary>
        public void InitDisplay()
        {
            // Language setup always runs. If UnitNo was already set, InitUnit and InitToolTipText
            // run a second time, overwriting the same fields and labels.
            ControlLangageSetting(this);
            if ((nUnitNo > 0) && (nUnitNo < 100))
            {
                InitUnit();
                InitToolTipText();
            }
        }

        /// <summary>
        /// 状態設定
        /// </summary>
        /// <param name="state">状態</param>
        public void SetState(ErrState state, String unitkind)
        {
            // unitkind is only read by FormatErr. None does not reset the date and time label
            // colours set by SetResponseTime.
            switch (state)
            {
                case ErrState.None:
                    this.pnlDateTime.Visible = true;
                    this.pnlBack.BackColor = System.Drawing.SystemColors.Menu;
                    this.lblMessage.Text = String.Empty;
                    this.lblMessage.Visible = false;
                    break;
                case ErrState.CommErr:
                    this.pnlDateTime.Visible = false;
                    this.pnlBack.BackColor = System.Drawing.Color.Red;
                    this.lblMessage.Text = LanguageDefineStorage.GetInstance().GetResource(COMMUNICATION_ERR_RES_ID).Value;
                    this.lblMessage.Visible = true;
                    break;
                case ErrState.FormatErr:
                    this.pnlDateTime.Visible = false;
                    this.pnlBack.BackColor = System.Drawing.Color.Red;
                    this.lblMessage.Text = String.Format(LanguageDefineStorage.GetInstance().GetResource(FORMAT_MISMATCH_RES_ID).Value, unitkind);
                    this.lblMessage.Visible = true;
                    break;
                default:
                    break;
            }
        }

        public void SetResponseTime()
        {
            // Any communication error wins over the stored times, which are then not shown at all.
            if (this.abnormalSts.errState != Omron.EasyKM.Library.Common.Communications.CommunicationConfig.ErrState.None)
            {
                //通信異常
                this.SetState(ErrState.CommErr, String.Empty);
            }
            else
            {
                this.lblUnitDate.Text = this.dtUnitTime.ToString(this.strDateFormat);
                this.lblUnitTime.Text = this.dtUnitTime.ToString("HH':'mm");
                this.lblResponseTime.Text = this.dtResTime.ToString("HH':'mm':'ss");

                this.pnlDateTime.Visible = true;
                this.lblMessage.Visible = false;

                // Drops the response time's seconds so it is compared at the minute precision the
                // unit time is shown with.
                DateTime dtBaseTime
                    = new DateTime(this.dtResTime.Year, this.dtResTime.Month, this.dtResTime.Day
                                    , this.dtResTime.Hour, this.dtResTime.Minute, 0);
                // Example: response 10:15:42 gives base 10:15:00. Against a unit time of 10:04:00
                // that is 11 minutes, which is over a tolerance of 10, so the row turns yellow.
                // Against 10:05:30 it is 9.5 minutes, truncated to 9, so the row stays normal.
                TimeSpan tsTime = dtBaseTime - dtUnitTime;

                // Abs treats a unit clock ahead or behind the same way; a difference exactly equal
                // to nPermissible still counts as within tolerance.
                int nDiffTime = Convert.ToInt32(Math.Truncate(Math.Abs(tsTime.TotalMinutes)));

                if (nDiffTime > this.nPermissible)
                {
                    //合わせこみ推奨
                    this.pnlBack.BackColor = System.Drawing.Color.Yellow;
                    this.lblUnitDate.ForeColor = System.Drawing.Color.Red;
                    this.lblUnitTime.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.pnlBack.BackColor = System.Drawing.SystemColors.Menu;
                    this.lblUnitDate.ForeColor = System.Drawing.Color.Black;
                    this.lblUnitTime.ForeColor = System.Drawing.Color.Black;
                }
            }
        }

        /// <summary>
        /// UnitNo
        /// </summary>
        [Browsable(true)]
        public int UnitNo
        {
            get { return nUnitNo; }
            set
            {
                // Rejects 0, negatives, 100 and above, and the current value, so assigning the
                // same number again does not re-initialise.
                if ((nUnitNo != value) && (value > 0) && (value < 100))
                {
                    nUnitNo = value;
                    InitUnit();
                    InitToolTipText();
                }
            }
        }

        /// <summary>
        /// timesettable
        /// </summary>
        [Browsable(false)]
        public bool CanTimeSetting
        {
            get { return this.canTimeSetting; }
        }

        /// <summary>
        /// UnitName
        /// </summary>
        [Browsable(false)]
        public String UnitName
        {
            get { return this.szUnitName; }
        }

        [Browsable(false)]
        public String UnitKindName
        {
            get { return this._unitKindName; }
        }

        /// <summary>
        /// ToolTipText
        /// </summary>
        [Browsable(false)]
        public String ToolTipText
        {
            get { return this.szToolTipText; }
        }

        /// <summary>
        /// UnitTime
        /// </summary>
        [Browsable(false)]
        public System.DateTime UnitTime
        {
            // Only stores the value; nothing is redrawn until SetResponseTime.
            set { dtUnitTime = value; }
        }

        /// <summary>
        /// ResTime
        /// </summary>
        [Browsable(false)]
        public System.DateTime ResTime
        {
            set { dtResTime = value; }
        }

        /// <summary>
        /// AbnormalSts
        /// </summary>
        [Browsable(false)]
        public Omron.EasyKM.Library.Common.Communications.CommunicationConfig.AbnormalStateStruct AbnormalSts
        {
            set { abnormalSts = value; }
        }

        /// <summary>
        /// After InitUnit reaches the TimeSetting column it holds "0" for a unit that cannot be
        /// time-set, or that column's other text.
        /// </summary>
        public String TimeSettingVal
        {
            get { 
                return timeSettingVal; 
            }
        }

        /// <summary>
        /// LblUnitName
        /// </summary>
        public System.Windows.Forms.Label LblUnitName
        {
            get { return this.lblUnitName; }
        }
        
        /// <summary>
        /// pnlBackLocation
        /// </summary>
        public System.Drawing.Point BackPnlLocation
        {
            // Moves only the inner panel; the control's own size is unchanged.
            set { this.pnlBack.Location = value; }
        }
 

        /// <summary>
        /// InitSize
        /// </summary>
        public Size InitSize 
        { 
            get { return this.szInitSize;} 
        }
        /// <summary>
        /// Initialize
        /// </summary>
        private void InitUnit()
        {
            // Resets to the non-settable look first, so each early return below leaves
            // canTimeSetting false. The name label, _unitKindName and timeSettingVal are not
            // cleared, so an early return keeps what an earlier call set.
            this.lblUnitNo.ForeColor = System.Drawing.Color.DarkGray;
            this.lblUnitName.ForeColor = System.Drawing.Color.DarkGray;
            this.pnlDateTime.Visible = false;
            this.lblMessage.Visible = false;
            this.canTimeSetting = false;

            if ((kmInf == null) || (kmLineUp == null))
            {
                return;
            }

            // Two-digit format, e.g. unit 7 gives "07".
            this.lblUnitNo.Text = this.nUnitNo.ToString("00");

            // Throws if the resource lookup returns an empty array.
            ResourceData[] resource = LanguageDefineStorage.GetInstance().GetResourceAll("IDC80011");
            String strUnitName = String.Empty;
            if (resource[0].Value != null)
            {
                strUnitName = resource[0].Value;
            }
            // Default name is the resource prefix plus the two-digit number; a configured name
            // below replaces it.
            this.szUnitName = strUnitName + nUnitNo.ToString("00");

            String unit_name = String.Empty;
            // Column names are two-digit unit numbers, e.g. unit 7 reads column "07". The string
            // cast throws if the cell holds DBNull.
            unit_name = (String)kmInf.Tables["UNIT_NAME"].Rows[0][String.Format("{0:D2}", this.nUnitNo)];
            if (!String.IsNullOrEmpty(unit_name))
            {
                this.szUnitName = unit_name;
                this.lblUnitName.Text = unit_name;
            }
            
            String unit_kind = String.Empty;
            unit_kind = (String)kmInf.Tables["UNIT_KIND"].Rows[0][String.Format("{0:D2}", this.nUnitNo)];
            if (String.IsNullOrEmpty(unit_kind))
            {
                return;
            }

            // Builds a filter such as "No=3" from the raw kind text, so that text must be a valid
            // filter literal.
            DataTable LineupDt = kmLineUp.Tables["Data"];
            StringBuilder where = new StringBuilder();
            where.Append("No");
            where.Append("=");
            where.Append(unit_kind);
            DataRow[] Lineups = LineupDt.Select(where.ToString());
            // No match or several matches both leave the unit non-settable.
            if (Lineups.Length != 1)
            {
                return;
            }
            _unitKindName = Lineups[0]["Name"].ToString();
            // The variable is reused here to hold the TimeSetting value.
            unit_kind = Lineups[0]["TimeSetting"].ToString();
            if (String.IsNullOrEmpty(unit_kind))
            {
               this.timeSettingVal = String.Empty;
                return;
            }
            else
            {
                // "0" is recorded but returns before enabling; any other non-empty value enables
                // time setting.
                if (unit_kind.Equals("0"))
                {
                    this.timeSettingVal = unit_kind;
                    return;
                }

               this.timeSettingVal = unit_kind;
            }

            this.lblUnitNo.ForeColor = System.Drawing.Color.Black;
            this.lblUnitName.ForeColor = System.Drawing.Color.Black;
            this.canTimeSetting = true;
        }

        /// <summary>
        /// Initialize ToolTipText
        /// </summary>
        private void InitToolTipText()
        {
            //ToolTipを作る
            ResourceData[] resource = LanguageDefineStorage.GetInstance().GetResourceAll("IDC80011");

            // Example: unit 5 with configured name "Press" gives the prefix followed by
            // "05:Press".
            this.szToolTipText = resource[0].Value + nUnitNo.ToString("00");
            if (!String.IsNullOrEmpty(this.szUnitName))
            {
                this.szToolTipText = this.szToolTipText + ":" + this.szUnitName;
            }
        }

        /// <summary>
        /// ControlLangageSetting
        /// 再帰的に呼び出す
        /// </summary>
        /// <param name="top">selfを指定する</param>
        private void ControlLangageSetting(Control top)
        {
            // Without settings, no text or font is replaced anywhere in the tree.
            if ((kmInf == null) || (kmLineUp == null))
            {
                return;
            }

            foreach (Control target in top.Controls)
            {
                // TAG 未設定で TextBox の場合は 常に IDZ00001 とする
                if ((target.Tag != null) && (0 < target.Tag.ToString().Length))
                {
                    // A non-empty Tag is used as the resource ID. The exact type-name check means
                    // classes derived from TextBox get no default ID.
                    InitControl(target, target.Tag.ToString());
                }
                else if (target.GetType().Name == "TextBox")
                {
                    InitControl(target, "IDZ00001");
                }

                // Recurses depth-first into every child, whether or not the child itself was
                // updated.
                ControlLangageSetting(target);
            }

            return;
        }

        /// <summary>
        /// 制御文字置換
        /// </summary>
        private void InitControl(Control target, String id)
        {
            ResourceData[] resource = LanguageDefineStorage.GetInstance().GetResourceAll(id);
            // A null first value leaves the control's font and text unchanged.
            if (resource[0].Value == null)
            {
                return;
            }
            // Only the font family comes from the resource; size and style are kept.
            target.Font = new Font(resource[0].Font, target.Font.Size, target.Font.Style);
            switch (target.GetType().Name)
            {
                case "TextBox":
                    break;
                case "ComboBox":
                // Refilled with every resource entry as a KMListItem; the cast requires KMCombo to
                // be a ComboBox.
                case "KMCombo":
                    ((ComboBox)target).Items.Clear();
                    foreach (ResourceData data in resource)
                    {
                        ((ComboBox)target).Items.Add(new KMListItem(data.Value, data.SubID));
                    }
                    break;
                default:
                    // $DayFormat is checked first, so text holding both placeholders only gets the
                    // day one replaced.
                    if (resource[0].Value.IndexOf("$DayFormat") != -1)
                    {
                        String strDayFormat = kmInf.Tables["APP_SETTINGS"].Rows[0]["DAY_FORMAT"].ToString();
                        // Quotes are stripped for display, e.g. yyyy'/'MM'/'dd shows as
                        // yyyy/MM/dd.
                        strDayFormat = strDayFormat.Replace("'", "");
                        target.Text = resource[0].Value.Replace("$DayFormat", strDayFormat);
                    }
                    else if (resource[0].Value.IndexOf("$MonthFormat") != -1)
                    {
                        String strMonthFormat = kmInf.Tables["APP_SETTINGS"].Rows[0]["MONTH_FORMAT"].ToString();
                        strMonthFormat = strMonthFormat.Replace("'", "");
                        target.Text = resource[0].Value.Replace("$MonthFormat", strMonthFormat);
                    }
                    else
                    {
                        target.Text = resource[0].Value;
                    }
                    break;
            }
            return;
        }
    }
}
