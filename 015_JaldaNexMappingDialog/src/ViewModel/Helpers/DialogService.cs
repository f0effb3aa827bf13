using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex.CommonDialogs.WarnInfoDialog;
using JaldaNex.MappingDialog.Helpers;
using JaldaNex.MappingDialog.ImEx;
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.MappingDialog.Properties;
using JaldaNex.MappingDialog.Views;
using Vector.SymbolSelection.Controls;
using Vector.ValidationFramework;

namespace JaldaNex.MappingDialog.ViewModel.Helpers
{
  /// <summary>
  /// Shows the modal dialogs of the mapping dialog, owned by the dialog's window.
  /// </summary>
  public class DialogService : IDialogService
  {
    private readonly IApplication mApplication;

    public DialogService(IApplication application)
    {
      mApplication = application;
    }

    private static IWin32Window Owner
    {
      get { return MappingHelper.GetInstance() == null ? null : MappingHelper.GetInstance().ParentControl; }
    }

    /// <summary>
    /// Gives the focus back to the owner's active control once a modal dialog has closed, as Windows does when it
    /// activates the owner again. Mono leaves that activation to the window manager; without one (Xvfb) no control has
    /// the focus afterwards, and a click on OK then makes it the active control without focusing it, so the dialog's
    /// focus check turned the click down and the dialog closed as Cancel.
    /// </summary>
    private static DialogResult RestoreFocus(DialogResult result)
    {
      Control control = Owner as Control;
      Form form = control == null ? null : control.FindForm();
      if (form != null && form.Visible && !form.ContainsFocus)
      {
        control = form;
        while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null)
        {
          control = ((ContainerControl)control).ActiveControl;
        }
        control.Focus();
      }
      return result;
    }

    /// <summary>
    /// Opens the host's symbol selection dialog for the given symbol types; Apply and OK hand the selected items to
    /// onApply.
    /// </summary>
    public DialogResult ShowSymbolSelectionDialog(SymbolTypes selectableSymbolTypes, Action<IEnumerable> onApply)
    {
      SymbolSelectionDialog dialog = MappingHelper.GetInstance().GetSymbolSelectionDialog();
      if (dialog == null)
      {
        return DialogResult.Cancel;
      }
      dialog.SelectableSymbolTypes = selectableSymbolTypes;
      dialog.Options.MultiSelect = true;
      DialogAppliedEventHandler applied = delegate { onApply(dialog.SelectedItems); };
      dialog.DialogApplied += applied;
      try
      {
        DialogResult result = RestoreFocus(dialog.ShowDialog(Owner));
        if (result == DialogResult.OK)
        {
          onApply(dialog.SelectedItems);
        }
        return result;
      }
      finally
      {
        dialog.DialogApplied -= applied;
      }
    }

    /// <summary>
    /// Shows the formula assistant; OK stores its factor and offset in the relation.
    /// </summary>
    public DialogResult ShowFormulaDialog(IMappingRelationModel selectedMappingRelation)
    {
      using (FormulaDialog dialog = new FormulaDialog(selectedMappingRelation))
      {
        DialogResult result = RestoreFocus(dialog.ShowDialog(Owner));
        if (result == DialogResult.OK)
        {
          dialog.StoreValues();
        }
        return result;
      }
    }

    /// <summary>
    /// Tells of the validation result: an error blocks (OK only), a warning asks whether to go on.
    /// </summary>
    public DialogResult ShowValidationResultDialog(bool handleAsError, Control ParentControl, string DialogText)
    {
      return RestoreFocus(MessageBox.Show(ParentControl, DialogText,
        handleAsError ? Resources.GeneralError_Title : Resources.GeneralWarning_Title,
        handleAsError ? MessageBoxButtons.OK : MessageBoxButtons.YesNo,
        handleAsError ? MessageBoxIcon.Error : MessageBoxIcon.Warning));
    }

    public DialogResult ShowSaveFileDialog(string filter, bool addExtension, string defaultExtension, out string dialogFileName)
    {
      using (SaveFileDialog dialog = new SaveFileDialog())
      {
        dialog.Filter = filter;
        dialog.AddExtension = addExtension;
        dialog.DefaultExt = defaultExtension;
        DialogResult result = RestoreFocus(dialog.ShowDialog(Owner));
        dialogFileName = dialog.FileName;
        return result;
      }
    }

    public DialogResult ShowOpenFileDialog(string filter, bool addExtension, string defaultExtension, bool checkFileExists, bool multiselect, out string dialogFileName)
    {
      using (OpenFileDialog dialog = new OpenFileDialog())
      {
        dialog.Filter = filter;
        dialog.AddExtension = addExtension;
        dialog.DefaultExt = defaultExtension;
        dialog.CheckFileExists = checkFileExists;
        dialog.Multiselect = multiselect;
        DialogResult result = RestoreFocus(dialog.ShowDialog(Owner));
        dialogFileName = dialog.FileName;
        return result;
      }
    }

    public DialogResult ShowWarnInfoDialog(WarnInfoDialog.DlgStyles dlgStyle, string iniKey, string checkBoxText, string dialogText, string caption, out bool isCheckBoxChecked)
    {
      using (WarnInfoDialog dialog = new WarnInfoDialog(dlgStyle, iniKey, checkBoxText, dialogText, caption))
      {
        DialogResult result = RestoreFocus(dialog.ShowDialog(Owner));
        isCheckBoxChecked = dialog.IsCheckBoxChecked;
        return result;
      }
    }

    public DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons button, MessageBoxIcon icon)
    {
      return RestoreFocus(MessageBox.Show(Owner, text, caption, button, icon));
    }

    /// <summary>
    /// Offers Import, Append and Cancel at the drop point; Import replaces the groups with the file's, Append adds
    /// them; then the mappings are validated.
    /// </summary>
    public void ImportMappingRelationsUsingFileDropContextMenu(IMainModel mainModel, Importer importer, IValidationService validationService, string filePath, Point point)
    {
      ContextMenuStrip menu = new ContextMenuStrip();
      menu.Items.Add(Resources.FileDropImport, null, (sender, e) => Import(mainModel, importer, validationService, filePath, false));
      menu.Items.Add(Resources.FileDropAppend, null, (sender, e) => Import(mainModel, importer, validationService, filePath, true));
      menu.Items.Add(new ToolStripSeparator());
      menu.Items.Add(Resources.FileDropCancel);
      menu.Show(point);
    }

    /// <summary>
    /// Imports or appends the file's groups and validates the result.
    /// </summary>
    internal void Import(IMainModel mainModel, Importer importer, IValidationService validationService, string filePath, bool append)
    {
      int mappingRelationsAdded;
      string errorMessage;
      if (importer.ImportGroups(mainModel.Groups, append, filePath, out mappingRelationsAdded, out errorMessage) && !string.IsNullOrEmpty(errorMessage))
      {
        ShowMessageBox(errorMessage, Resources.GeneralError_Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      validationService.Validate(ValidationDisplayDepth.AllErrors, true);
    }
  }
}
