namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Host service, registered in the ServiceContainer.
    /// </summary>
    public interface IDialogService
    {
        System.Windows.Forms.DialogResult ShowMessageBox(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon);
    }
}
