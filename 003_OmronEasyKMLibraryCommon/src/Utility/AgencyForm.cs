/*
 * Shows message dialogs and handles form exceptions. DispMsg picks the buttons and icon from the
 * second character of the message ID, then gets the text and title from LanguageDefineStorage and
 * shows a MessageBox. ExceptionHandling logs the exception through LogOutput, then shows the fixed
 * message MEZ00001, and swallows any error raised in either step.
 */
using System;
using Omron.EasyKM.Library.Common.FileIO;
using System.Windows.Forms;

namespace Omron.EasyKM.Library.Common.Utility
{
    /// <summary>
    /// 機能フォームの代行処理を提供するユーティリティクラス
    /// </summary>
    public static class AgencyForm
    {
        /// <summary>
        /// メッセージダイアログを表示
        /// </summary>
        /// <param name="id">メッセージID</param>
        /// <param name="contents">差替文字</param>
        /// <returns>ユーザ選択結果</returns>
        public static DialogResult DispMsg(string id, params string[] contents)
        {
            MessageBoxButtons _mb;
            MessageBoxIcon _mi;

            // The second character of the ID picks the dialog type, e.g. "MEZ00001" → "E" → OK
            // with an error icon, while a Q or W ID gives Yes/No. An ID shorter than two
            // characters makes Substring throw, and an unknown letter falls to OK with an
            // information icon.
            switch (id.Substring(1, 1))
            {
                case "I":
                    _mb = MessageBoxButtons.OK;
                    _mi = MessageBoxIcon.Information;
                    break;

                case "Q":
                    _mb = MessageBoxButtons.YesNo;
                    _mi = MessageBoxIcon.Question;
                    break;

                case "W":
                    _mb = MessageBoxButtons.YesNo;
                    _mi = MessageBoxIcon.Warning;
                    break;

                case "E":
                    _mb = MessageBoxButtons.OK;
                    _mi = MessageBoxIcon.Error;
                    break;

                default:
                    _mb = MessageBoxButtons.OK;
                    _mi = MessageBoxIcon.Information;
                    break;
            }

            // メッセージIDが不正な値の場合は案内型を設定する
            return DispMsg(id, _mb, _mi, contents);
        }

        /// <summary>
        /// メッセージ表示
        /// </summary>
        /// <param name="id">メッセージID</param>
        /// <param name="mb">選択ボタン</param>
        /// <param name="mi">選択アイコン</param>
        /// <param name="contents">差替文字</param>
        /// <returns>ユーザ選択結果</returns>
        public static DialogResult DispMsg(string id, MessageBoxButtons mb, MessageBoxIcon mi, params string[] contents)
        {
            // メッセージ取得
            string message = LanguageDefineStorage.GetInstance().GetMessage(id, contents);

            // タイトル設定
            string title = LanguageDefineStorage.GetInstance().GetResource("IDZ00000").Value;

            // Returns the button the user pressed, e.g. DialogResult.Yes or No for a Q or W ID.
            DialogResult result = MessageBox.Show(message, title, mb, mi);

            return result;
        }

        /// <summary>
        /// 例外操作 ログ出力 及び ユーザー通知
        /// </summary>
        /// <param name="formName">フォーム名</param>
        /// <param name="ex">例外</param>
        public static void ExceptionHandling(string formName, Exception ex)
        {
            try
            {
                // ログ出力
                //PGからログ情報を取得する機能は色々と問題が多く実装が難しいためExceptionのみの出力とする
                LogOutput.Ope(formName, "Error", ex.Message);
                // Ope runs first; if it throws, Err is skipped and the catch below swallows the
                // error.
                LogOutput.Err(ex);
            }
            catch
            {
                // ここでエラーが発生するとやばい
                // 握りつぶす
            }
            finally
            {
                try
                {
                    // This runs in finally, so the dialog appears even when logging failed; the E
                    // in MEZ00001 gives an OK button with an error icon.
                    DispMsg("MEZ00001");
                }
                catch
                {
                    // ここでエラーが発生するとやばい
                    // 握りつぶす
                }
            }
        }
    }
}
