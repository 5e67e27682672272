/*
 * Combo box whose selection can be read and set by a KMListItem's value rather than by the item
 * object itself.
 */
using System.Windows.Forms;
using Omron.EasyKM.Library.Common.Utility;

namespace Omron.EasyKM.Library.Common.Controls
{
    /// <summary>
    /// コンボボックスコントロールクラス（項目はKMListItem）
    /// </summary>
    public class KMCombo : ComboBox
    {
        #region プロパティ

        /// <summary>
        /// 選択中の項目の値（KMListItem.Value、文字列の項目はその文字列）。設定すると値が一致する項目を選択する。
        /// </summary>
        public object KMSelectedValue
        {
            get
            {
                KMListItem item = this.SelectedItem as KMListItem;
                // Items that are not KMListItem are returned as they are, and null comes back when
                // nothing is selected.
                return (item == null) ? this.SelectedItem : item.Value;
            }
            set
            {
                for (int i = 0; i < this.Items.Count; i++)
                {
                    KMListItem item = this.Items[i] as KMListItem;
                    // The value is compared as value.ToString(), so 3 looks for an item whose
                    // Value is "3". The first match wins, and items that are not KMListItem never
                    // match.
                    if (item != null && value != null && item.Value == value.ToString())
                    {
                        this.SelectedIndex = i;
                        return;
                    }
                }
                // A null value or no match clears the selection.
                this.SelectedIndex = -1;
            }
        }

        #endregion
    }
}
