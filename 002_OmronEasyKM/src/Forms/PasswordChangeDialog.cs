/*
 * Accepts a new password only after the old one matches the password passed to the constructor.
 * When Next is pressed, the checks run in a fixed order: old password, then the new password's
 * length and characters, then that the new password differs from the old, then that the
 * confirmation matches. The first failed check shows its message through DispMsg and clears all
 * three boxes. On success DialogResult becomes OK, and the value is read through NewPassword.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.Forms;

namespace Omron.EasyKM.Forms
{
    public partial class PasswordChangeDialog : KMFormBase
    {
        #region 定数

        /// <summary>
        /// Message IDs passed to DispMsg, one for each failing check in btnNext_Click.
        /// </summary>
        private const string ID_MSG_INPUT_CHECK_ERROR = "MEA10006";
        private const string ID_MSG_CONFIRMATION_MISMATCH = "MEA10007";
        private const string ID_MSG_PASSWORD_MISMATCH = "MEA10008";
        private const string ID_MSG_NEW_OLD_PASSWORD_MATCH = "MEA10009";

        /// <summary>
        /// These are inclusive length bounds: 4 and 10 characters pass, while 3 and 11 fail.
        /// </summary>
        private const int PASSWORD_LENGTH_MIN = 4;
        private const int PASSWORD_LENGTH_MAX = 10;

        #endregion

        /// <summary>
        /// Reads the text box at the moment of the call; after a failed attempt the box has been
        /// cleared, so it returns an empty string.
        /// </summary>
        public string NewPassword
        {
            get { return this.txtNewPassword.Text; }
        }

        /// <summary>
        /// Current password; btnNext_Click compares it with an exact, case-sensitive string
        /// comparison.
        /// </summary>
        private string password = string.Empty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PasswordChangeDialog(string password)
        {
            InitializeComponent();

            this.password = password;
        }

        /// <summary>
        /// 入力パスワード文字数チェック
        /// </summary>
        private bool InputPasswordCheck()
        {
            if (txtNewPassword.Text.Length < PASSWORD_LENGTH_MIN
                || txtNewPassword.Text.Length > PASSWORD_LENGTH_MAX)
            {
                return false;
            }
            // Every character must lie between space and U+007F, so any non-ASCII character fails;
            // the length check already keeps an empty string from reaching here.
            return Regex.IsMatch(txtNewPassword.Text, "^[ -\x007F]+$");
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            bool isErrorDisp = false;

            if (txtOldPassword.Text.Equals(password) == true)
            {
                if (InputPasswordCheck() == true)
                {
                    // This runs before the confirmation check, so reusing the old password is
                    // reported even when the confirmation also differs.
                    if (txtOldPassword.Text.Equals(txtNewPassword.Text) == true)
                    {
                        DispMsg(ID_MSG_NEW_OLD_PASSWORD_MATCH);
                        isErrorDisp = true;
                    }
                    else if (txtNewPassword.Text.Equals(txtPasswordCheck.Text) == true)
                    {
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        DispMsg(ID_MSG_CONFIRMATION_MISMATCH);
                        isErrorDisp = true;
                    }
                }
                else
                {
                    DispMsg(ID_MSG_INPUT_CHECK_ERROR);
                    isErrorDisp = true;
                }
            }
            else
            {
                DispMsg(ID_MSG_PASSWORD_MISMATCH);
                isErrorDisp = true;
            }

            if (isErrorDisp == true)
            {
                // Clearing all three boxes makes the user retype the old password as well,
                // whichever check failed.
                txtOldPassword.Clear();
                txtNewPassword.Clear();
                txtPasswordCheck.Clear();

                txtOldPassword.Focus();
            }
        }

        private void PasswordChangeDialog_Shown(object sender, EventArgs e)
        {
            // Places the cursor in the old-password box when the dialog first appears.
            txtOldPassword.Focus();
        }
    }
}
