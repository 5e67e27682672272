using System.Windows.Forms;

namespace Omron.EasyKM.Library.Common.Controls
{
    /// <summary>
    /// ボタンコントロールクラス（表示文字列はTagのリソースIDからKMFormBaseが設定する）
    /// </summary>
    public class KMButton : Button
    {
    }
}
