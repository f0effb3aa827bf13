/*
 * Binds a combo box entry to an IIOControl and a selection callback.
 */
namespace JaldaNex.IO.View
{
    internal interface IComboBoxItem
    {
        IIOControl IOControl { get; }
        void OnSelectItem();
    }
}
