/*
 * Yes/No dialog that shows an image loaded from the path given to the constructor. It sizes itself
 * around that image and the button panel, then centres itself on its owner or, when it has no
 * owner, on the primary screen. The buttons set DialogResult to Yes or No, which closes the dialog
 * when it is shown modally.
 */
using System;
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.Forms;

namespace Omron.EasyKM.Forms
{
    public partial class CloseDialog : KMFormBase
    {
        /// <summary>
        /// Path of the image file that is loaded into picImage when the form loads.
        /// </summary>
        private string m_iniPath;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CloseDialog(string iniPath)
        {
            InitializeComponent();
            KMInf = Program.SettingData.KMInf;
            this.m_iniPath = iniPath;
        }

        /// <summary>
        /// はいボタン押下
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// いいえボタン押下
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        private void CloseDialog_Load(object sender, EventArgs e)
        {
            // The image has to be loaded before SetForm runs, because picImage auto-sizes to the
            // image and SetForm measures picImage.
            this.picImage.Image = System.Drawing.Image.FromFile(this.m_iniPath);
            this.SetForm();
        }

        /// <summary>
        /// 画面の位置と大きさを調整する
        /// </summary>
        private void SetForm()
        {
            int width = 0;
            int height = 0;
            // 画面の横幅を画像の大きさに合わせる
            if (picImage.Width > pnlBtn.Width)
            {
                // Keeps the image's left margin on both sides: an image 400 wide at Left 14 gives
                // a width of 428.
                width = picImage.Width + (picImage.Left * 2);
            }
            else
            {
                // A narrower image is centred over the 292-wide panel: a 200-wide image gets Left
                // 46, and the height is then 12 + image height + 50.
                picImage.Left = (pnlBtn.Width - picImage.Width) / 2;
                width = pnlBtn.Width;
            }
            // 画面の縦幅を画像とボタンの大きさに合わせる
            height = picImage.Top + picImage.Height + pnlBtn.Height;
            // 画面サイズの調整
            this.ClientSize = new System.Drawing.Size(width, height);

            // 親フォームが無い時は画面の中央に表示する
            if (this.Owner == null)
            {
                // Centring uses the outer Width and Height, which already reflect the ClientSize
                // set just above.
                this.Left = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
                this.Top = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - this.Height) / 2;
            }
            else
            {
                // 親フォームの中央に表示する
                this.Left = this.Owner.Left + (this.Owner.Width - this.Width) / 2;
                this.Top = this.Owner.Top + (this.Owner.Height - this.Height) / 2;
            }
        }
    }
}
