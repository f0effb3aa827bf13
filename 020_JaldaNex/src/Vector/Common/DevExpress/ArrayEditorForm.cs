/*
 * Edits an array of start values in a two-column grid of index and value, and on OK writes the
 * values back to Array as one string. On load, Array.StringAsArray is split into ArrayElement rows
 * held in a BindingList, which feeds both the grid and the DX error provider. Validity is
 * recomputed from the grid's per-row error text each time an editor closes. The mValid flag gates
 * both the OK write-back and closing: FormClosing is canceled while it is false, and Cancel or
 * Escape reset it to true so the dialog can be left without saving. Helper services handle grid
 * appearance, multi-cell editing of the Value column and keyboard navigation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTreeList;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.ComponentModel;
using DevExpress.XtraEditors.Controls;
using JaldaNex.StartValues.ArrayEdit;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.LookAndFeel;
using CellValueChangedEventArgs = DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs;
using FocusedColumnChangedEventArgs = DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs;

namespace Vector.Common.DevExpress
{
  /// <summary>
  /// This class implements a simple array-editor for the multidimensional start values
  /// </summary>
  public partial class ArrayEditorForm : Form
  {
    private readonly XtraGridGeneralService mXtraGridSvc2;

    /// <summary>
    /// Functionality for multiple edit columns.
    /// </summary>
    private XtraGridMultiSelectEditService mMultiSelectEditService;

    /// <summary>
    /// Functionality for keyboard navigation navigation.
    /// </summary>
    private XtraGridKeyboardNavigationService mKeyboardNavigationService;

    /// <summary>
    /// General members
    /// </summary>
    private System.ComponentModel.BindingList<ArrayElement> mList = new System.ComponentModel.BindingList<ArrayElement>();

    /// <summary>
    /// False while any row has error text; it blocks the OK write-back and cancels FormClosing.
    /// </summary>
    private bool mValid = true;

    /// <summary>
    /// Init dialog
    /// </summary>
    public ArrayEditorForm()
    {
      InitializeComponent();
      // Load reads Array without a null check, so the caller must assign it before the form is
      // shown.
      Array = null;
      this.mXtraGridSvc2 = new XtraGridGeneralService(this.mGridView);
      this.mXtraGridSvc2.InitAppearance();

      // Set the icon of the error providers to the same Icon as in the ErrorForm.
      global::DevExpress.XtraEditors.BaseEdit.DefaultErrorIcon = (Image)errorProvider1.Icon.ToBitmap();

      // Functionality for multiple edit columns.
      this.mMultiSelectEditService = new XtraGridMultiSelectEditService(this.mGridView, new GridColumn[] { this.ValueColumn });

      // Functionality for keyboard navigation navigation.
      this.mKeyboardNavigationService = new XtraGridKeyboardNavigationService(this.mGridView);

      // This is a static event, so the handler is added once per constructed form; it hands back
      // the DefaultErrorIcon set above.
      DXErrorProvider.GetErrorIcon += new GetErrorIconEventHandler(DXErrorProvider_GetErrorIcon);
    }

    private void DXErrorProvider_GetErrorIcon(GetErrorIconEventArgs e)
    {
      e.ErrorIcon = global::DevExpress.XtraEditors.BaseEdit.DefaultErrorIcon;
    }

    /// <summary>
    /// The array to edit
    /// </summary>
    public ArrayEditValue Array { get; set; }

    private void ArrayEditorForm_Load(object sender, EventArgs e)
    {
      this.mXtraGridSvc2.InitAppearance();

      this.mGridControl.DataSource = mList;
      this.mDxErrorProvider.DataSource = this.mList;
      this.mDxErrorProvider.ContainerControl = this;
      // Each element is told whether the array holds integers.
      bool isIntArray = Array.ArrayType == ArrayEditValue.EnumArrayType.eIntArray;

      int index = 0;
      foreach (string value in Array.StringAsArray)
      {
        ArrayElement arrayElement = new ArrayElement(isIntArray);
        // Labels use invariant formatting, so the third element shows as "[2]".
        arrayElement.Index = "[" + index.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "]";
        arrayElement.Value = value;
        mList.Add(arrayElement);
        index++;
      }

      // Validating right after loading means invalid stored data already blocks OK.
      this.mValid = IsValid();
    }

    private bool IsValid()
    {
      bool valid = true;
      for (int i = 0; i < this.mList.Count; i++)
      {
        // Row handle i matches list position because sorting, grouping and filtering are disabled
        // on the view. Any non-empty error text makes the whole array invalid, and an empty list
        // counts as valid.
        string error = mGridView.DataController.GetErrorText(i, "Value");
        if (error != "")
        {
          valid = false;
          break;
        }
      }
      return valid;
    }

    private void mOKButton_Click(object sender, EventArgs e)
    {
      // Commits the value still open in an editor before the rows are read.
      this.mGridView.PostEditor();
      // The OK button's DialogResult still closes the form, but FormClosing cancels that while
      // mValid is false, so the dialog stays open after the message.
      if (!this.mValid)
      {
        System.Windows.Forms.MessageBox.Show(ResourceArrayEdit.Error_Hint, ResourceArrayEdit.Error_Title,
          MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      else
      {
        int i = 0;
        string[] strArray = new string[this.mList.Count];
        foreach (ArrayElement element in this.mList)
        {
          strArray[i] = element.Value;
          i++;
        }
        // Values are taken in list order and joined by ArrayEditHelper.ConvertToString.
        this.Array.ArrayAsString = ArrayEditHelper.ConvertToString(strArray);
      }
    }

    private void mCloseWithoutSaveButton_Click(object sender, EventArgs e)
    {
      this.mGridView.PostEditor();
      // Forcing valid lets FormClosing accept this close, and nothing is written to Array.
      this.mValid = true;
    }

    private void ArrayEditorForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (!this.mValid)
      {
        e.Cancel = true;
      }
    }

    #region Multiple Edit

    private void mGridView_MouseUp(object sender, MouseEventArgs e)
    {
      this.mMultiSelectEditService.MouseUp(e);
    }

    private void mGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
    {
      this.mMultiSelectEditService.CellValueChanged(e);
    }

    private void mGridView_MouseDown(object sender, MouseEventArgs e)
    {
      this.mMultiSelectEditService.MouseDown(e);
    }

    #endregion // Multiple Edit

    private void mToolTipController_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
    {
      e.IconType = ToolTipIconType.WindLogo;
    }

    private void mGridView_KeyDown(object sender, KeyEventArgs e)
    {
      // Escape only counts when no editor is open, so inside an editor it still cancels just the
      // edit; otherwise it closes the form like Cancel.
      if (e.KeyCode == Keys.Escape && mGridView.ActiveEditor == null)
      {
        e.Handled = true;
        this.mValid = true;
        this.Close();
      }
    }

    private void mGridView_HiddenEditor(object sender, EventArgs e)
    {
      // Each finished edit re-evaluates the whole list.
      this.mValid = IsValid();
    }

    private void mGridView_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
    {
      // Commas become dots before the value is stored, so "1,5" is saved as "1.5".
      e.Value = e.Value.ToString().Replace(',', '.');
    }

    #region mGridView_FocusedRowChanged

    private void mGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
    {
      this.mXtraGridSvc2.FocusedRowChanged(e);
    }

    private void mGridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
    {
      this.mXtraGridSvc2.FocusedColumnChanged(e);
    }

    #endregion // mGridView_FocusedRowChanged

    private void mGridView_ShownEditor(object sender, EventArgs e)
    {
      this.mKeyboardNavigationService.GridViewShownEditor();
    }

    private void mGridControl_ProcessGridKey(object sender, KeyEventArgs e)
    {
      this.mKeyboardNavigationService.GridControlProcessGridKey(e);
    }

    private void mGridControl_EditorKeyDown(object sender, KeyEventArgs e)
    {
      this.mKeyboardNavigationService.GridControlEditorKeyDown(e);
    }
  }

}
