// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemComboBox (third-party DevExpress): a combo box's items.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemComboBox : RepositoryItemPopupBaseAutoSearchEdit
    {
        public override string EditorTypeName => "ComboBoxEdit";

        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();

        public bool Sorted { get; set; }
    
        /// <summary>Raised for each item as the drop-down list paints it.</summary>
        public event ListBoxDrawItemEventHandler DrawItem;

        /// <summary>Paints an item of the drop-down list through DrawItem; true when the handler painted it.</summary>
        public bool RaiseDrawItem(ListBoxDrawItemEventArgs e)
        {
            DrawItem?.Invoke(this, e);
            return e.Handled;
        }
    
        /// <summary>Raised when the editor's selected item changes (the sender is the editor).</summary>
        public event System.EventHandler SelectedIndexChanged;

        public void RaiseSelectedIndexChanged(object sender)
        {
            SelectedIndexChanged?.Invoke(sender, System.EventArgs.Empty);
        }

        public DevExpress.Utils.DefaultBoolean AllowNullInput { get; set; }
        public bool AutoComplete { get; set; } = true;
        public bool ImmediatePopup { get; set; }

        /// <summary>Raised with SelectedIndexChanged when the editor's selected item changes.</summary>
        public event System.EventHandler SelectedValueChanged
        {
            add { SelectedIndexChanged += value; }
            remove { SelectedIndexChanged -= value; }
        }

        public int DropDownRows { get; set; } = 7;
        public DevExpress.Utils.AppearanceObject AppearanceDisabled { get; } = new DevExpress.Utils.AppearanceObject();

        public DevExpress.XtraEditors.Controls.ShowDropDown ShowDropDown { get; set; }
    }
}
