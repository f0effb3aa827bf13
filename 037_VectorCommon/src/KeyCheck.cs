using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;

namespace Vector.Common
{
    /// <summary>
    /// Classifies keys for the keyboard navigation services.
    /// </summary>
    public static class KeyCheck
    {
        /// <summary>
        /// True for keys that type a character: letters, digits, numpad digits and operators, space and the OEM
        /// punctuation keys. Modifiers in the key data are ignored.
        /// </summary>
        public static bool IsPrintable(Keys key)
        {
            Keys code = key & Keys.KeyCode;
            return (code >= Keys.A && code <= Keys.Z)
                || (code >= Keys.D0 && code <= Keys.D9)
                || (code >= Keys.NumPad0 && code <= Keys.Divide && code != Keys.Separator)
                || code == Keys.Space
                || (code >= Keys.Oem1 && code <= Keys.Oem102);
        }

        /// <summary>
        /// True for the four arrow keys. Modifiers in the key data are ignored.
        /// </summary>
        public static bool IsArrowKey(Keys key)
        {
            Keys code = key & Keys.KeyCode;
            return code == Keys.Left || code == Keys.Right || code == Keys.Up || code == Keys.Down;
        }

        /// <summary>
        /// True for a cell editor that takes a typed key in quick-edit mode: a text editor that is not read-only and,
        /// of the drop-downs, only one that searches as you type.
        /// </summary>
        public static bool TakesTypedKey(RepositoryItem item)
        {
            return item is RepositoryItemTextEdit && !item.ReadOnly
                && (!(item is RepositoryItemPopupBase) || item is RepositoryItemPopupBaseAutoSearchEdit);
        }
    }
}
