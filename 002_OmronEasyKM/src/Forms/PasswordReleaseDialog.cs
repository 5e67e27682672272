using Omron.EasyKM.Library.Common.Communications;
using Omron.EasyKM.Library.Common.Communications.Unit;
using Omron.EasyKM.Library.Common.Controls;
using Omron.EasyKM.Library.Common.FileIO;
using Omron.EasyKM.Library.Common.Forms;
using Omron.EasyKM.Library.Common.Utility;
using System;
using System.Windows.Forms;
namespace Omron.EasyKM.Forms
{
    /// <summary>
    /// Display a password manually.
    /// </summary>
    public partial class PasswordReleaseDialog : KMFormBase
    {
        /// <summary>
        /// Resource ID
        /// パスワードが違います。
        /// </summary>
        private const string ID_MSG_PASSWORD_MISMATCH = "MEA10011";
        /// <summary>
        /// Resource ID
        /// 上下限加熱遮断値の書込みを行うには、設定変更モードをONにする必要があります。/n設定変更モードをONにして下さい。
        /// </summary>
        private const string ID_SETUP_UNLOCK = "IDA10044";
        /// <summary>
        /// Resource ID
        /// パスワードを削除する場合は、現在のパスワードを入力して下さい。
        /// </summary>
        private const string ID_PASSWORD_DELETE = "IDA10061";
        /// <summary>
        /// password
        /// </summary>
        private string password = string.Empty;
        /// <summary>
        /// Initializes a new instance of the PasswordReleaseDialog class.
        /// </summary>
        /// <param name="password">password</param>
        /// <param name="isSetupUnlock">true=上下限加熱遮断値の書込みを行うには、設定変更モードをONにする必要があります。/n設定変更モードをONにして下さい。/n/n設定変更モードをONにしてから書き込みを行って下さい。 false=パスワードを削除する場合は、パスワードを入力して下さい。</param>
        public PasswordReleaseDialog(string password, bool isSetupUnlock)
        {
            this.InitializeComponent();

            // 設定変更モードでパスワード解除するか、パスワード入力で削除するかで、表示文言を切り替える
            if (isSetupUnlock)
            {
                // 文言設定
                lblMessage.Text = LanguageDefineStorage.GetInstance().GetResource(ID_SETUP_UNLOCK).Value;
            }
            else
            {
                lblMessage.Text = LanguageDefineStorage.GetInstance().GetResource(ID_PASSWORD_DELETE).Value;
            }

            this.password = password;
        }

        /// <summary>
        /// It is event when button click.
        /// </summary>
        /// <param name="sender">
        /// Sender object.
        /// </param>
        /// <param name="e">
        /// Parameters for event.
        /// </param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // パスワード確認
            if (txtPassword.Text.Equals(this.password))
            {
                // Setting DialogResult closes the modal dialog. Cancel is handled by CancelButton
                // without any check.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // On a mismatch the dialog stays open, and the field is cleared and focused so the
                // user can retry.
                base.DispMsg(ID_MSG_PASSWORD_MISMATCH, new string[0]);
                txtPassword.Clear();
                txtPassword.Focus();
            }
        }

        /// <summary>
        /// It is event when "ShowDialog" method was called.
        /// </summary>
        /// <param name="sender">
        /// Sender object.
        /// </param>
        /// <param name="e">
        /// Parameters for event.
        /// </param>
        private void PasswordReleaseDialog_Shown(object sender, EventArgs e)
        {
            // Focus is set once the dialog is shown, because setting it in the constructor has no
            // effect before display.
            txtPassword.Focus();
        }
    }
}
