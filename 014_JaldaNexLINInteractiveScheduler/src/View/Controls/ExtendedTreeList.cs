/*
 * A tree list that adds a focused "cloneable object" selection, layout persistence, stored
 * expand/collapse state and in-cell validation errors on top of the grid's built-in behaviour.
 * When the focused node changes, RaiseFocusedNodeChanged resolves the node's record through the
 * ResolveCloneableObject event and raises FocusedCloneableObjectChanged when the result differs.
 * SetTreeListSettings applies stored column layout and selection, then subscribes to the settings'
 * Serializing event so SettingsSerializing can write the current layout back. Editor conversion
 * failures are stored as FormatError entries in the validator and are drawn during cell painting.
 * They are cleared when the editor closes. Mouse, keyboard, focus, popup and appearance work is
 * handed to two helper services.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Handler;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraVerticalGrid.Data;
using Vector.Common.DevExpress;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Model.View;
using JaldaNex.LIN.InteractiveScheduler.Utilities;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Validation;
using JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems;
using JaldaNex.LIN.InteractiveScheduler.View.Settings;
using JaldaNex.LIN.InteractiveScheduler.View.Utilities;
using Vector.ValidationFramework;

namespace JaldaNex.LIN.InteractiveScheduler.View.Controls
{
    /// <summary>
    /// Implements IServiceProvider so that each DescriptorContext created with this control as its
    /// provider can reach the current IViewSettings.
    /// </summary>
    public class ExtendedTreeList : TreeList, IViewSettingsSink, IServiceProvider
    {
        #region Private Fields

        /// <summary>
        /// These backing delegates sit behind the custom event accessors below. The On/Raise
        /// methods null-check them and invoke them directly.
        /// </summary>
        private EventHandler<ResolveCloneableObjectEventArgs> m_ResolveCloneableObject;
        private EventHandler m_FocusedCloneableObjectChanged;
        private EventHandler m_ViewSettingsChanging;
        private EventHandler m_ViewSettingsChanged;
        private EventHandler<PropertyChangedEventArgs> m_ViewSettingsPropertyChanged;
        /// <summary>
        /// Mouse, focus, popup, drawing and appearance callbacks are forwarded to this service. The
        /// keyboard service below gets only key-down events.
        /// </summary>
        private readonly XtraTreeListGeneralService mTreeListService;
        private readonly XtraTreeListKeyboardNavigationService mTreeListKeyboardService;
        /// <summary>
        /// Holds one type descriptor context per column. It is filled lazily by
        /// GetColumnTypeDescriptorContext and is never cleared in this class.
        /// </summary>
        private readonly Dictionary<TreeListColumn, ITypeDescriptorContext> mColumnTypeDescriptorContexts;
        /// <summary>
        /// It is attached to the data source whenever the source changes, and it is disposed
        /// together with the control.
        /// </summary>
        private readonly EventTriggeredValidator mValidator;
        /// <summary>
        /// The layout is read from this object when it is assigned and written back on its
        /// Serializing event. It is null while no settings are attached.
        /// </summary>
        private TreeListSettings mSettings;
        /// <summary>
        /// Only RaiseFocusedNodeChanged writes this field, so it always reflects the last focus
        /// change rather than the last value assigned to the property.
        /// </summary>
        private ICloneableObject mFocusedCloneableObject;
        private IViewSettings mViewSettings;

        #endregion

        #region Public Events

        public event EventHandler<ResolveCloneableObjectEventArgs> ResolveCloneableObject
        {
            add { this.m_ResolveCloneableObject += value; }
            remove { this.m_ResolveCloneableObject -= value; }
        }

        public event EventHandler FocusedCloneableObjectChanged
        {
            add { this.m_FocusedCloneableObjectChanged += value; }
            remove { this.m_FocusedCloneableObjectChanged -= value; }
        }

        /// <summary>
        /// Raised BEFORE the old ViewSettings object is exchanged by a new one.
        /// </summary>
        public event EventHandler ViewSettingsChanging
        {
            add { this.m_ViewSettingsChanging += value; }
            remove { this.m_ViewSettingsChanging -= value; }
        }

        /// <summary>
        /// Raised AFTER the old ViewSettings object has been exchanged by a new one. If the new ViewSettings object has
        /// been assigned to null, no additional ViewSettingsPropertyChanged events will be raised.
        /// </summary>
        public event EventHandler ViewSettingsChanged
        {
            add { this.m_ViewSettingsChanged += value; }
            remove { this.m_ViewSettingsChanged -= value; }
        }

        /// <summary>
        /// Raised after a property of the current ViewSettings object has been changed.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs> ViewSettingsPropertyChanged
        {
            add { this.m_ViewSettingsPropertyChanged += value; }
            remove { this.m_ViewSettingsPropertyChanged -= value; }
        }

        #endregion

        #region Public Properties

        public ICloneableObject FocusedCloneableObject
        {
            get { return this.mFocusedCloneableObject; }
            // The setter never stores the value. It moves node focus, and the focus-changed
            // override then resolves and stores the object. If no node's record carries a matching
            // Guid, focus and this field stay unchanged.
            set
            {
                if (value == null)
                {
                    this.FocusedNode = null;
                    return;
                }

                if (this.mFocusedCloneableObject == value)
                {
                    return;
                }

                this.FocusNodeByGuid(value.Guid);
            }
        }

        public IViewSettings ViewSettings
        {
            get { return this.mViewSettings; }
            // SetViewSettings moves the PropertyChanged subscription and raises the Changing and
            // Changed events around the swap.
            set { this.SetViewSettings(value); }
        }

        #endregion

        #region Constructors

        public ExtendedTreeList()
        {
            this.mTreeListService = new XtraTreeListGeneralService(this);
            this.mTreeListKeyboardService = new XtraTreeListKeyboardNavigationService(this);
            this.mColumnTypeDescriptorContexts = new Dictionary<TreeListColumn, ITypeDescriptorContext>();
            this.mValidator = new EventTriggeredValidator();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A blank Guid, which SettingsSerializing stores when nothing was focused, leaves focus
        /// unchanged. Otherwise each node's record is compared by Guid. The second delegate returns
        /// false once a match has been focused.
        /// </summary>
        public void FocusNodeByGuid(string guid)
        {
            if (string.IsNullOrWhiteSpace(guid))
            {
                return;
            }

            bool found = false;

            this.NodesIterator.DoOperation(new ExtendedTreeListOperation(delegate(TreeListNode node)
            {
                ITreeListItem item = this.GetDataRecordByNode(node) as ITreeListItem;
                if (item != null && item.Guid == guid)
                {
                    found = true;
                    this.FocusedNode = node;
                }
            }, node => !found, null));
        }

        #endregion

        #region Internal Methods

        internal void SetTreeListSettings(TreeListSettings treeListSettings)
        {
            // The old settings object is unsubscribed first so that its serialization no longer
            // reads this list. Passing null only detaches, which is how Dispose uses this method.
            if (this.mSettings != null)
            {
                this.mSettings.Serializing -= this.SettingsSerializing;
            }

            this.mSettings = treeListSettings;

            if (this.mSettings == null)
            {
                return;
            }

            // BeginUpdate batches the column changes into a single relayout at EndUpdate.
            this.BeginUpdate();

            bool sortReset = false;

            foreach (TreeListColumn column in this.Columns)
            {
                // Stored entries are matched to columns by Name. A column that has no stored entry
                // gets a new entry built from its current state, so the next serialization already
                // has a place for it.
                TreeListColumnSettings settings = this.mSettings.ColumnSettings.FirstOrDefault(s => s.Name == column.Name);
                if (settings != null)
                {
                    column.VisibleIndex = settings.VisibleIndex;
                    column.Visible = settings.Visible;
                    column.Width = settings.Width;
                    column.SortIndex = settings.SortIndex;

                    // Existing sorting is cleared once, just before the first stored sort order is
                    // applied to a sortable column. Old sorts therefore do not mix with restored
                    // ones. If no sortable column has a stored entry, the current sorting is kept.
                    // For example, with stored "Name" Ascending and "Id" None, ClearSorting runs
                    // once at "Name" and then each order is applied.
                    if (column.OptionsColumn.AllowSort)
                    {
                        if (!sortReset)
                        {
                            sortReset = true;
                            this.ClearSorting();
                        }

                        column.SortOrder = settings.SortOrder;
                    }
                }
                else
                {
                    this.mSettings.ColumnSettings.Add(new TreeListColumnSettings(column));
                }
            }

            this.EndUpdate();

            // Focus is restored only after EndUpdate, because the nodes must reflect the restored
            // layout first.
            this.FocusNodeByGuid(this.mSettings.SelectedElementGuid);

            // Subscribing last means the Serializing handler only runs against settings that have
            // been fully applied to the columns.
            this.mSettings.Serializing += this.SettingsSerializing;
        }

        #endregion

        #region Protected Methods

        protected override TreeListData CreateData()
        {
            // A list data source gets the extended data implementation. Any other source falls
            // back to the default.
            if (this.DataSource is IList)
            {
                return new ExtendedTreeListData(this, (IList)this.DataSource);
            }

            return base.CreateData();
        }

        protected override TreeListHandler CreateHandler()
        {
            return new ExtendedTreeListHandler(this);
        }

        protected override void Dispose(bool disposing)
        {
            // After base disposal, SetTreeListSettings(null) removes the Serializing subscription
            // so the settings object stops calling into this disposed control.
            base.Dispose(disposing);

            if (disposing)
            {
                this.SetTreeListSettings(null);
                this.mValidator.Dispose();
            }
        }

        protected override void DoDataSourceChanged()
        {
            // The validator is attached before the base rebinds. A source that does not implement
            // IValidationErrorProvider is passed as null.
            this.mValidator.AttachValidationErrorProvider(this.DataSource as IValidationErrorProvider);

            base.DoDataSourceChanged();

            // The freshly built nodes get their expanded state from each item's Collapsed flag.
            this.ReloadNodeExpandedState();
        }

        protected override void OnAfterChangeExpanded(TreeListNode node, int prevIndex)
        {
            base.OnAfterChangeExpanded(node, prevIndex);

            // ReloadNodeExpandedState changes node.Expanded inside BeginUpdate. This guard keeps
            // that programmatic restore from writing back into the items; only changes made
            // outside an update lock are stored.
            if (this.IsLockUpdate)
            {
                return;
            }

            ITreeListItem treeListItem = this.GetDataRecordByNode(node) as ITreeListItem;
            if (treeListItem != null)
            {
                treeListItem.Collapsed = !node.Expanded;
            }
        }

        protected override void OnDataListChanged(object sender, ListChangedEventArgs e)
        {
            base.OnDataListChanged(sender, e);

            // Only additions re-run the restore. The whole tree is walked again, not just the new
            // node.
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                this.ReloadNodeExpandedState();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Key handling runs the base behaviour first and the keyboard service second. The
            // mouse overrides below run their service before the base.
            base.OnKeyDown(e);
            this.mTreeListKeyboardService.KeyDown(e);
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();

            // Appearance setup runs only at runtime, not on the designer surface.
            if (!this.DesignMode)
            {
                this.mTreeListService.InitAppearance();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.mTreeListService.MouseDown(e);
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.mTreeListService.MouseUp(e);
            base.OnMouseUp(e);
        }

        protected virtual void OnViewSettingsChanging()
        {
            if (this.m_ViewSettingsChanging != null)
            {
                this.m_ViewSettingsChanging(this, EventArgs.Empty);
            }
        }

        protected virtual void OnViewSettingsChanged()
        {
            if (this.m_ViewSettingsChanged != null)
            {
                this.m_ViewSettingsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The sender passed on is the settings object, not this control. Any cell edit in progress
        /// is discarded and the list is redrawn so cells reflect the new settings.
        /// </summary>
        protected virtual void OnViewSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.m_ViewSettingsPropertyChanged != null)
            {
                this.m_ViewSettingsPropertyChanged(sender, e);
            }

            this.CancelCurrentEdit();
            this.Refresh();
        }

        protected override void RaiseCustomDrawNodeCell(CustomDrawNodeCellEventArgs e)
        {
            ITreeListItem item = this.GetDataRecordByNode(e.Node) as ITreeListItem;

            if (item != null)
            {
                IActivatable activatableObject = item as IActivatable;

                // IsCellReadOnlyAtAll returns false for every cell. A cell is drawn disabled when
                // its item is inactive or when the content check reports read-only, for example
                // because the field name is blank or the item marks the property read-only.
                bool readOnly = this.IsCellReadOnlyAtAll(item, e.Column);
                bool disabled = (activatableObject != null && !activatableObject.Active)
                    || this.IsCellReadOnlyByCellContent(item, e.Column);

                this.mTreeListService.CustomDrawCellReadOnlyInactiveState(e, readOnly, disabled);

                if (this.DataSource is IList)
                {
                    // The item's index in the data source list is used as the row handle for error
                    // display. A record that is not in that list (index -1) gets no error
                    // painting.
                    int rowHandle = ((IList)this.DataSource).IndexOf(item);

                    if (rowHandle >= 0)
                    {
                        // validation
                        ModelElementCollection element = new ModelElementCollection();
                        element.AddModelElement(item, e.Column.FieldName);

                        this.mValidator.Validator.TreeList.DisplayErrorWithoutMapping(e.Column, rowHandle, e, element);
                    }
                }
            }

            // The base custom-draw event is raised after the service and the validator have
            // adjusted the arguments, so external handlers see those changes.
            base.RaiseCustomDrawNodeCell(e);
        }

        protected override void RaiseEditorKeyDown(KeyEventArgs e)
        {
            base.RaiseEditorKeyDown(e);
            this.mTreeListKeyboardService.EditorKeyDown(e);
        }

        protected override void RaiseFocusedColumnChanged(int newVisibleIndex, int oldVisibleIndex)
        {
            base.RaiseFocusedColumnChanged(newVisibleIndex, oldVisibleIndex);

            TreeListColumn newFocusedColumn = base.GetColumnByVisibleIndex(newVisibleIndex);
            TreeListColumn oldFocusedColumn = base.GetColumnByVisibleIndex(oldVisibleIndex);

            this.mTreeListService.FocusedColumnChanged(new FocusedColumnChangedEventArgs(newFocusedColumn, oldFocusedColumn));
        }

        protected override void RaiseFocusedNodeChanged(TreeListNode oldNode, TreeListNode newNode)
        {
            // The resolve and change check below always runs, even when the service is not
            // notified.
            base.RaiseFocusedNodeChanged(oldNode, newNode);

            // A null new node while the list still has rows is treated as transient, so the
            // tree service keeps the last real selection instead of being cleared.
            if (!(newNode == null && this.DataSource is IList && ((IList)this.DataSource).Count > 0))
            {
                this.mTreeListService.FocusedNodeChanged(new FocusedNodeChangedEventArgs(oldNode, newNode));
            }

            // Set as well focused CloneableObject
            ITreeListItem treeListItem = this.GetDataRecordByNode(newNode) as ITreeListItem;
            ICloneableObject cloneableObject = this.DoResolveCloneableObject(treeListItem);

            // Change is detected by reference. Moving between two nodes that resolve to the same
            // object raises no event.
            if (this.mFocusedCloneableObject != cloneableObject)
            {
                this.mFocusedCloneableObject = cloneableObject;
                this.RaiseFocusedCloneableObjectChanged();
            }
        }

        protected virtual void RaiseFocusedCloneableObjectChanged()
        {
            if (this.m_FocusedCloneableObjectChanged != null)
            {
                this.m_FocusedCloneableObjectChanged(this, EventArgs.Empty);
            }
        }

        protected override void RaiseGetCustomNodeCellEdit(GetCustomNodeCellEditEventArgs e, ref DevExpress.XtraEditors.Repository.RepositoryItem item)
        {
            base.RaiseGetCustomNodeCellEdit(e, ref item);

            // Per-cell custom editors that convert through a type converter receive the column's
            // cached context.
            if (item is ITypeConverterRepositoryItem)
            {
                ((ITypeConverterRepositoryItem)item).TypeDescriptorContext = this.GetColumnTypeDescriptorContext(e.Column, e.Node);
            }
        }

        protected override void RaiseHiddenEditor()
        {
            // Every FormatError entry is removed, not only the one for the closing cell. This
            // happens before the base raises its event.
            this.mValidator.Validator.ResultCollector.ResetAllErrorsOfClass(ValidationErrorClasses.FormatError);

            base.RaiseHiddenEditor();
        }

        protected override void RaiseInvalidValueException(DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            // When a focused record exists, the default exception handling is replaced. The error
            // text is stored as a FormatError for that record and field. Then the focused row is
            // invalidated so RaiseCustomDrawNodeCell paints the error. Without a record, the
            // default handling applies.
            if (this.FocusedNode != null && this.FocusedColumn != null && this.ActiveEditor != null)
            {
                ITreeListItem focusRecord = this.GetDataRecordByNode(this.FocusedNode) as ITreeListItem;

                if (focusRecord != null)
                {
                    e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;

                    this.mValidator.Validator.ResultCollector.SetErrorText(
                        ValidationErrorClasses.FormatError, focusRecord, this.FocusedColumn.FieldName, e.ErrorText);

                    this.InvalidateFocusedRowCells();
                }
            }

            base.RaiseInvalidValueException(e);
        }

        protected override void RaisePopupMenuShowing(PopupMenuShowingEventArgs e)
        {
            base.RaisePopupMenuShowing(e);
            this.mTreeListService.PopupMenuShowing(e);
        }

        protected virtual void RaiseResolveCloneableObject(ResolveCloneableObjectEventArgs e)
        {
            if (this.m_ResolveCloneableObject != null)
            {
                this.m_ResolveCloneableObject(this, e);
            }
        }

        protected override void RaiseShowingEditor(ref bool cancel)
        {
            base.RaiseShowingEditor(ref cancel);

            // The service decides separately whether the focused cell may be edited, using the two
            // read-only checks. A cancel from either the base or the service blocks the editor.
            CancelEventArgs e = new CancelEventArgs();

            this.mTreeListService.ShowingEditor(
                e, this.GetDataRecordByNode(this.FocusedNode) as ITreeListItem, this.FocusedColumn,
                this.IsCellReadOnlyAtAll, this.IsCellReadOnlyByCellContent);

            cancel = cancel || e.Cancel;

            // The converter context is set on the column's own editor only when editing will
            // actually proceed.
            if (!cancel && this.FocusedColumn != null && this.FocusedColumn.ColumnEdit is ITypeConverterRepositoryItem)
            {
                ((ITypeConverterRepositoryItem)this.FocusedColumn.ColumnEdit).TypeDescriptorContext =
                    this.GetColumnTypeDescriptorContext(this.FocusedColumn, this.FocusedNode);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A handler supplies its answer by setting Handled and Result. Unhandled, the item itself
        /// is used if it implements ICloneableObject, otherwise null. A null item therefore yields
        /// null unless a handler supplies something.
        /// </summary>
        private ICloneableObject DoResolveCloneableObject(ITreeListItem treeListItem)
        {
            ResolveCloneableObjectEventArgs e = new ResolveCloneableObjectEventArgs(treeListItem);
            this.RaiseResolveCloneableObject(e);

            if (!e.Handled)
            {
                return treeListItem as ICloneableObject;
            }

            return e.Result;
        }

        private ITypeDescriptorContext GetColumnTypeDescriptorContext(TreeListColumn column, TreeListNode node)
        {
            ITypeDescriptorContext context;

            // The cache key is the column alone, so the record of the first node asked for decides
            // the property descriptor for the whole column. If that record is null, a context with
            // a null descriptor is cached and reused.
            if (!this.mColumnTypeDescriptorContexts.TryGetValue(column, out context))
            {
                object item = this.GetDataRecordByNode(node);
                PropertyDescriptor propertyDescriptor = (item != null) ? TypeDescriptor.GetProperties(item)[column.FieldName] : null;

                context = new DescriptorContext(null, propertyDescriptor, this);
                this.mColumnTypeDescriptorContexts.Add(column, context);
            }

            return context;
        }

        private bool IsCellReadOnlyAtAll(ITreeListItem item, TreeListColumn column)
        {
            return false;
        }

        private bool IsCellReadOnlyByCellContent(ITreeListItem item, TreeListColumn column)
        {
            // A missing item or a blank field name also counts as read-only, so such cells are
            // drawn disabled.
            return (item == null || string.IsNullOrWhiteSpace(column.FieldName) || item.IsPropertyReadOnly(column.FieldName));
        }

        private void ReloadNodeExpandedState()
        {
            // An empty tree skips the update lock entirely.
            if (this.AllNodesCount == 0)
            {
                return;
            }

            this.BeginUpdate();

            try
            {
                this.NodesIterator.DoOperation(new ExtendedTreeListOperation(delegate(TreeListNode node)
                {
                    ITreeListItem item = this.GetDataRecordByNode(node) as ITreeListItem;
                    // Nodes whose record is not an ITreeListItem are expanded. For example, an
                    // item with Collapsed true is collapsed and one with Collapsed false is
                    // expanded.
                    node.Expanded = (item == null || !item.Collapsed);
                }, null, null));
            }
            finally
            {
                // EndUpdate sits in finally so that an exception from an item cannot leave the
                // list locked.
                this.EndUpdate();
            }
        }

        private void SetViewSettings(IViewSettings settings)
        {
            // Assigning the same reference again raises no events.
            if (this.mViewSettings == settings)
            {
                return;
            }

            if (this.mViewSettings != null)
            {
                // The old object is unsubscribed before ViewSettingsChanging. Its later changes
                // are therefore not forwarded, while Changing handlers can still read it through
                // ViewSettings.
                this.mViewSettings.PropertyChanged -= this.OnViewSettingsPropertyChanged;
            }

            this.OnViewSettingsChanging();
            this.mViewSettings = settings;
            this.OnViewSettingsChanged();

            // The new object is subscribed only after ViewSettingsChanged. A null value leaves no
            // subscription, so no further property-changed events follow.
            if (this.mViewSettings != null)
            {
                this.mViewSettings.PropertyChanged += this.OnViewSettingsPropertyChanged;
            }
        }

        private void SettingsSerializing(object sender, EventArgs e)
        {
            foreach (TreeListColumn column in this.Columns)
            {
                // Columns with a blank Name are skipped here. SetTreeListSettings, by contrast,
                // adds an entry for any column without a match.
                if (!string.IsNullOrWhiteSpace(column.Name))
                {
                    TreeListColumnSettings settings = this.mSettings.ColumnSettings.FirstOrDefault(s => s.Name == column.Name);
                    if (settings != null)
                    {
                        settings.VisibleIndex = column.VisibleIndex;
                        settings.Visible = column.Visible;
                        settings.Width = column.Width;
                        settings.SortIndex = column.SortIndex;
                        settings.SortOrder = column.SortOrder;
                    }
                    else
                    {
                        this.mSettings.ColumnSettings.Add(new TreeListColumnSettings(column));
                    }
                }
            }

            // When nothing is focused, an empty string is stored, which FocusNodeByGuid ignores on
            // the next restore.
            this.mSettings.SelectedElementGuid = (this.FocusedCloneableObject != null) ? this.FocusedCloneableObject.Guid : string.Empty;
        }

        #endregion

        #region IServiceProvider Members

        object IServiceProvider.GetService(Type serviceType)
        {
            // The current view settings are served directly, including null. Any other service
            // type goes to the component's own GetService.
            if (serviceType == typeof(IViewSettings))
            {
                return this.mViewSettings;
            }

            return this.GetService(serviceType);
        }

        #endregion
    }
}
