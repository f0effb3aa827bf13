/*
 * Exposes the dialog as a Windows Forms control plus a function-bus availability flag.
 */
namespace JaldaNex.MappingDialog.Interfaces
{
    public interface IMappingDialog
    {
        bool IsFunctionBusAvailable { get; }
        System.Windows.Forms.Control DialogControl { get; }
    }
}
