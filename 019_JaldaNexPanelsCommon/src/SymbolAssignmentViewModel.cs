using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// View model of one named symbol assignment of a control (a property of a multi-symbol
    /// control); its parent is the control's view model.
    /// </summary>
    public class SymbolAssignmentViewModel : SymbolAssignmentBaseViewModel
    {
        public SymbolAssignmentViewModel(IPanelControl control, string propertyName)
            : base(control)
        {
            PropertyName = propertyName;
            ControlTypeWithPropertyName = Utility.GetControlTypeName(control as Control, propertyName);
            Name = propertyName;
        }

        public override bool ShowControlImage
        {
            get { return false; }
        }

        public override bool IsNameEditable
        {
            get { return false; }
        }
    }
}
