/*
 * Shows one IPropertyList in an ExtendedPropertyGridControl and keeps the grid in step with it.
 * Assigning PropertyObject moves the PropertyChanged, Disposing and validator subscriptions to the
 * new object, and also to its parent when that parent is an IPropertyListContainer. It then
 * rebinds the grid and restores which rows are expanded. Later changes to the object, its
 * container, the view settings or the value command call RefreshProperties, which rebinds unless
 * an in-place editor is open. Row expansion is mirrored both ways with ITreeListItem.Collapsed,
 * and format errors from invalid input are kept in the validator until the editor closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.TypeConverters;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Validation;
using JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems;
using JaldaNex.LIN.InteractiveScheduler.View.Utilities;
using Vector.ValidationFramework;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
    /// <summary>
    /// User control with a property grid for displaying an <see cref="IPropertyList"/>.
    /// </summary>
    public partial class CustomPropertyGridControl : UserControl
    {
        #region Data Members

        /// <summary>
        /// Object currently bound to the grid; null leaves the grid empty.
        /// </summary>
        private IPropertyList mPropertyObject;

        /// <summary>
        /// Set only when the bound object's parent implements IPropertyListContainer; kept so its
        /// ListChanged handler can be detached later.
        /// </summary>
        private IPropertyListContainer mPropertyObjectContainer;

        /// <summary>
        /// True between ShownEditor and HiddenEditor; while it is set, RefreshProperties does not
        /// rebind, so the value being typed is not lost.
        /// </summary>
        private bool mEditorShown;

        /// <summary>
        /// Set while ReloadRowExpandedState changes rows, so RowChanged does not write the grid's
        /// temporary expand-all state back into the items' Collapsed flags.
        /// </summary>
        private bool mIsReloadingExpandedState;

        /// <summary>
        /// Carries validation errors for the bound object and draws them in the cells; disposed
        /// with the control.
        /// </summary>
        private readonly EventTriggeredValidator mValidator;

        #endregion

        #region Properties

        /// <summary>
        /// Gets/Sets the <see cref="IPropertyList"/> to be displayed.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPropertyList PropertyObject
        {
            get
            {
                return mPropertyObject;
            }

            set
            {
                // Assigning the reference already shown does nothing, because SelectPropertyObject
                // returns early.
                SelectPropertyObject(value);
            }
        }

        #endregion

        #region Constructors and Destructor

        public CustomPropertyGridControl()
        {
            InitializeComponent();

            mPropertyGridControl.ExternalRepository = RepositoryItemManager.PersistentRepository;
            // Values of type IFrameTrigger are edited with the item named
            // "repositoryItemTriggerMode", looked up in the shared persistent repository.
            mPropertyGridControl.DefaultEditors.Add(typeof(IFrameTrigger),
                               RepositoryItemManager.PersistentRepository.Items["repositoryItemTriggerMode"]);

            mValidator = new EventTriggeredValidator();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                // Deselecting first detaches the handlers from the object and its container; it
                // must come before mValidator.Dispose because SelectPropertyObject detaches the
                // validator.
                if (PropertyObject != null) PropertyObject = null;
                mValidator.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Methods

        #region General Helpers

        private void RefreshProperties()
        {
            if (!mEditorShown)
            {
                // Clearing and then reassigning the same object rebuilds the rows, which loses
                // their expanded state, so the state is restored right after.
                mPropertyGridControl.SelectedObject = null;
                mPropertyGridControl.SelectedObject = mPropertyObject;
                ReloadRowExpandedState();
            }
        }

        private void ReloadRowExpandedState()
        {
            try
            {
                mIsReloadingExpandedState = true;
                    
                mPropertyGridControl.BeginUpdate();
                // Every row starts expanded, so only rows backed by an expandable property-list
                // item can end up collapsed.
                mPropertyGridControl.ExpandAllRows();

                // Nested rows are moved after the walk rather than while RowsIterator is still
                // visiting them.
                Queue<EditorRow> nestedPropertyListRows = new Queue<EditorRow>();

                // 1st step: Expand/Collapse all expandable property objects (and remember nested objects)
                mPropertyGridControl.RowsIterator.DoOperation(new ExtendedRowOperation(delegate(BaseRow row)
                {
                    if (!(row is EditorRow)) return;
                    PropertyDescriptor descriptor = mPropertyGridControl.GetPropertyDescriptor(row);
                    // Only rows whose converter is an ExpandablePropertyListObjectConverter and
                    // whose value is an ITreeListItem are handled; all other rows stay expanded.
                    if (descriptor == null || !(descriptor.Converter is ExpandablePropertyListObjectConverter)) return;

                    ITreeListItem item = descriptor.GetValue(mPropertyObject) as ITreeListItem;
                    if (item == null) return;

                    if (descriptor.Converter is NestedPropertyListObjectConverter)
                    {
                        nestedPropertyListRows.Enqueue((EditorRow)row);
                    }
                    else
                    {
                        // For example, an item with Collapsed = true gives Expanded = false.
                        row.Expanded = !item.Collapsed;
                    }
                }, null, null));

                // 2nd step: Replace nested objects by their property list children
                while (nestedPropertyListRows.Count > 0)
                {
                    EditorRow nestedRow = nestedPropertyListRows.Dequeue();
                    foreach (BaseRow child in nestedRow.ChildRows)
                    {
                        if (!(child is EditorRow)) continue;

                        // Each editor child is copied into a new row and appended to the nested
                        // row's parent. If parent P holds nested row N with children A and B, P
                        // ends with A and B added after its existing rows and N removed.
                        EditorRow editorRow = new EditorRow(child.Properties.FieldName);
                        child.Properties.AssignTo(editorRow.Properties);

                        nestedRow.ParentRow.ChildRows.Add(editorRow);
                    }

                    nestedRow.ParentRow.ChildRows.Remove(nestedRow);
                }
            }
            finally
            {
                // Runs even if the reload throws, so grid updates resume and RowChanged write-back
                // is switched on again.
                mPropertyGridControl.EndUpdate();
                mIsReloadingExpandedState = false;
            }
        }

        private void SelectPropertyObject(IPropertyList obj)
        {
            // Same reference: no resubscription and no rebind.
            if (obj == mPropertyObject) return;

            if (mPropertyObject != null)
            {
                mPropertyObject.PropertyChanged -= PropertyObjectPropertyChanged;
                mPropertyObject.Disposing -= PropertyObjectDisposing;
                // The validator is detached from the old object before it is attached to the new
                // one.
                mValidator.DetachValidationErrorProvider();
            }
            if (mPropertyObjectContainer != null)
            {
                mPropertyObjectContainer.ListChanged -= PropertyObjectContainerChanged;
                mPropertyObjectContainer = null;
            }

            mPropertyObject = obj;

            if (mPropertyObject != null)
            {
                mPropertyObject.PropertyChanged += PropertyObjectPropertyChanged;
                mPropertyObject.Disposing += PropertyObjectDisposing;
                mValidator.AttachValidationErrorProvider(mPropertyObject);

                if (mPropertyObject.Parent is IPropertyListContainer)
                {
                    mPropertyObjectContainer = (IPropertyListContainer)mPropertyObject.Parent;
                    mPropertyObjectContainer.ListChanged += PropertyObjectContainerChanged;
                }
            }

            // Also runs for null, which clears the grid; column widths are then fitted to the new
            // rows.
            mPropertyGridControl.SelectedObject = mPropertyObject;
            ReloadRowExpandedState();
            mPropertyGridControl.BestFit();
        }

        #endregion

        #region Event handlers

        private void ChangePropertyValueCommand_CanExecuteChanged(object sender, EventArgs e)
        {
            // Closing the editor first clears mEditorShown through the HiddenEditor handler, so
            // the refresh below is not skipped.
            mPropertyGridControl.HideEditor();
            RefreshProperties();
        }

        private void mPropertyGridControl_CustomDrawRowValueCell(object sender, CustomDrawRowValueCellEventArgs e)
        {
            // Update error image
            ModelElementCollection mapping = new ModelElementCollection();
            // Errors are looked up by the row's field name on the bound object, so each value cell
            // shows its own field's error image.
            mapping.AddModelElement(mPropertyObject, e.Row.Properties.FieldName);
            mValidator.Validator.PropertyGrid.DisplayErrorWithoutMapping(e.Row, e, mapping);
        }

        private void mPropertyGridControl_CustomRecordCellEdit(object sender, GetCustomRowCellEditEventArgs e)
        {
            RepositoryItemComboBox repositoryItemComboBox = e.RepositoryItem as RepositoryItemComboBox;
            // In read-only combo boxes the first button is hidden.
            if (repositoryItemComboBox != null && repositoryItemComboBox.ReadOnly)
                repositoryItemComboBox.Buttons[0].Visible = false;
        } 

        private void mPropertyGridControl_Enter(object sender, EventArgs e)
        {
            // If no row has focus when the grid is entered, the first visible row gets it, so the
            // keyboard has a target.
            if (mPropertyGridControl.FocusedRow == null && mPropertyGridControl.Rows.HasVisibleItems)
            {
                mPropertyGridControl.FocusedRow = mPropertyGridControl.Rows.FirstVisible;
            }
        }

        private void mPropertyGridControl_HiddenEditor(object sender, EventArgs e)
        {
            mEditorShown = false;

            // Clears every format error, not only the focused row's, including those stored by
            // InvalidValueException.
            mValidator.Validator.ResultCollector.ResetAllErrorsOfClass(ValidationErrorClasses.FormatError);
        }

        private void mPropertyGridControl_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            // Show invalid values in PropertyGrid
            if (mPropertyObject == null || mPropertyGridControl.FocusedRow == null || mPropertyGridControl.ActiveEditor == null) return;

            // NoAction suppresses the grid's own error handling; the text is stored as a format
            // error on the focused field instead, and invalidating the row redraws it with the
            // error image.
            e.ExceptionMode = ExceptionMode.NoAction;
            mValidator.Validator.ResultCollector.SetErrorText(ValidationErrorClasses.FormatError, 
                mPropertyObject, 
                mPropertyGridControl.FocusedRow.Properties.FieldName, 
                e.ErrorText);
            mPropertyGridControl.InvalidateRow(mPropertyGridControl.FocusedRow);
        }

        private void mPropertyGridControl_RowChanged(object sender, RowChangedEventArgs e)
        {
            // Only expand or collapse changes made by the user are written back, never those from
            // a reload.
            if (mIsReloadingExpandedState || e.ChangeType != RowChangeTypeEnum.Expanded) return;

            PropertyDescriptor descriptor = mPropertyGridControl.GetPropertyDescriptor(e.Row);
            if (descriptor != null && descriptor.Converter is ExpandablePropertyListObjectConverter)
            {
                ITreeListItem obj = descriptor.GetValue(mPropertyObject) as ITreeListItem;
                // A user collapsing a row sets Collapsed = true, so the next reload keeps that row
                // collapsed.
                if (obj != null) obj.Collapsed = !e.Row.Expanded;
            }
        }

        private void mPropertyGridControl_ShownEditor(object sender, EventArgs e)
        {
            mEditorShown = true;
        }

        private void mPropertyGridControl_ViewSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            mPropertyGridControl.HideEditor();
            RefreshProperties();
        }

        private void mPropertyGridControl_ViewSettingsChanging(object sender, EventArgs e)
        {
            // Detaches from the outgoing settings' command before the swap; ViewSettingsChanged
            // attaches to the new one afterwards, so only the current command's CanExecuteChanged
            // is observed.
            if (mPropertyGridControl.ViewSettings != null)
                mPropertyGridControl.ViewSettings.CommandManager.ChangePropertyValueCommand.CanExecuteChanged -=
                    ChangePropertyValueCommand_CanExecuteChanged;
        }

        private void mPropertyGridControl_ViewSettingsChanged(object sender, EventArgs e)
        {
            if (mPropertyGridControl.ViewSettings != null)
                mPropertyGridControl.ViewSettings.CommandManager.ChangePropertyValueCommand.CanExecuteChanged +=
                    ChangePropertyValueCommand_CanExecuteChanged;
        }

        private void PropertyObjectContainerChanged(object sender, ListChangedEventArgs e)
        {
            RefreshProperties();
        }

        private void PropertyObjectDisposing(object sender, EventArgs e)
        {
            // When the bound object is being disposed, it is deselected: all handlers are detached
            // and the grid is cleared.
            SelectPropertyObject(null);
        }

        private void PropertyObjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RefreshProperties();
        }
        #endregion

        #endregion
    }
}
