/*
 * Extends SerialPort so that a port which was opened and later stopped being open still has its
 * stream closed on disposal. Open records its success and keeps the BaseStream it produced.
 * Dispose closes that stream itself when the flag is set but IsOpen is false, then lets the base
 * class dispose.
 */
using System;
using System.IO;
using System.IO.Ports;

using Omron.EasyKM.Library.Common.FileIO;


namespace Omron.EasyKM.Library.Common.Controls
{
    /// <summary>
    /// シリアルポートクラス。MicrosoftのSerialPortクラスを継承。<br />
    /// </summary>
    internal class KMSerialPort : SerialPort
    {
        # region メンバ変数

        bool    userOpen;
        Stream  SafeBaseStream;

        # endregion

        # region シリアルポート操作メソッド

        /// <summary>
        /// Declared with new, so it runs only through a KMSerialPort reference; a call through a
        /// SerialPort reference neither sets the flag nor keeps the stream.
        /// </summary>
        public new void Open()
        {
            base.Open();
            // 通信ポートを開いたら、フラグをセットします。
            userOpen    = true;
            // 通信ポートを開いたときのストリームを活かしておきます。
            SafeBaseStream  = BaseStream;
        }

        protected override void Dispose(bool disposing)
        {
            // IOExceptionの後にアクセスすると、
            // IOExceptionは上がらずに、
            // FileStreamにアクセスしてから例外が上がります

            // 通信ポートを開いた後で閉じられていたら・・・
            if (userOpen && !IsOpen)
            {
                try
                {
                    // もう一度管理しません。
                    userOpen    = false;

                    if (disposing)
                    {
                        SafeBaseStream.Close();
                    }
                }
                catch (UnauthorizedAccessException ex)
                {
                    LogOutput.Err(ex);
                }
            }

            base.Dispose(disposing);
        }

        # endregion
    }
}
