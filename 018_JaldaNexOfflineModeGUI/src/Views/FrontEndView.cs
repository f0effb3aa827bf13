/*
 * Shows offline sources in a multi-select tree list with a toolbar, context menu, file drop, a
 * collapsible metadata panel and a status strip, all wired to an IFrontEndViewModel. Each non-null
 * assignment of DataContext runs EstablishDataBindings, which routes buttons, keys, drops and menu
 * items to the view model's commands, binds labels and layout values, and runs a first validation.
 * Tree list events decide per row whether the target column gets a lookup editor, and fill that
 * editor's popup with targets marked selectable or not. ValidateInput compares top-level active
 * sources that share a target and records the results in a GUIValidator, which paints them into
 * cells and routes them to the error and warning providers set up in the constructor.
 */
namespace JaldaNex.OfflineMode.GUI.Views
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils;
    using DevExpress.Utils.Menu;
    using DevExpress.Utils.Win;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Popup;
    using DevExpress.XtraEditors.StyleFormatConditions;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Data;
    using DevExpress.XtraTreeList.Localization;
    using DevExpress.XtraTreeList.Menu;
    using JaldaNex.OfflineMode.GUI.Controls;
    using JaldaNex.OfflineMode.GUI.Converters;
    using JaldaNex.OfflineMode.GUI.Helpers;
    using JaldaNex.OfflineMode.GUI.Helpers.Mvvm;
    using JaldaNex.OfflineMode.GUI.Resources;
    using JaldaNex.OfflineMode.GUI.Validators;
    using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
    using Vector.Common.Forms;
    using Vector.ValidationFramework;
    using Vector.ValidationFramework.TreeList;
    using Vector.WinFormsMvvm;


    public class FrontEndView : FlickerFreeUserControl
    {
        /// <summary>
        /// Passed as the delay argument when the selected rows are bound to the metadata view's
        /// DataContext.
        /// </summary>
        private const int PropertySettingDelay = 200;
        /// <summary>
        /// Used in two ways in the target popup: as the cap on the row count in GetHeight, and as
        /// extra pixels added to the width and height in mRepositoryItemTreeListLookUpEdit_Popup.
        /// </summary>
        private const int MaxPopupHeight = 10;

        /// <summary>
        /// Built empty in the constructor; its items are filled in EstablishDataBindings and it is
        /// then attached as the tree list's ContextMenuStrip.
        /// </summary>
        private readonly MvvmContextMenu mContextMenu;
        /// <summary>
        /// Collects validation results for the whole view. ValidateInput resets and refills it, and
        /// the CustomDrawNodeCell handler reads it back per cell.
        /// </summary>
        private readonly GUIValidator mGuiValidator;
        private IFrontEndViewModel mDataContext;

        /// <summary>
        /// Setting null only clears the field and leaves existing bindings in place; every non-null
        /// assignment runs EstablishDataBindings again.
        /// </summary>
        internal IFrontEndViewModel DataContext
        {
            get
            {
                return mDataContext;
            }
            set
            {
                mDataContext = value;

                if (value != null)
                {
                    EstablishDataBindings();
                }
            }
        }

        /// <summary>
        /// Format errors and local model errors go to the error provider, and general and local
        /// model warnings go to the warning provider, so the ErrorClass chosen in
        /// ValidateOverlapping and ValidateIfSameMeasurement decides which icon a row gets.
        /// </summary>
        public FrontEndView()
        {
            InitializeComponent();
            mExpandableSplitter.Expanded = true;
            // Expanded is set to true and then to false, so the splitter passes through the
            // expanded state and ends collapsed, the same final value InitializeComponent sets.
            mExpandableSplitter.Expanded = false;

            mContextMenu = new MvvmContextMenu();
            mGuiValidator = new GUIValidator();
            mGuiValidator.General.RegisterErrorProviderForErrorClass(ValidationErrorClass.FormatError, mErrorProviderError);
            mGuiValidator.General.RegisterErrorProviderForErrorClass(ValidationErrorClass.GeneralModelWarning, mErrorProviderWarning);
            mGuiValidator.General.RegisterErrorProviderForErrorClass(ValidationErrorClass.LocalModelError, mErrorProviderError);
            mGuiValidator.General.RegisterErrorProviderForErrorClass(ValidationErrorClass.LocalModelWarning, mErrorProviderWarning);
        }

        /// <summary>
        /// Needs a non-null DataContext, which the setter guarantees, because several properties
        /// are read directly here rather than through expressions. The method binds commands, the
        /// context menu, column and layout state, row images and tooltips, and the status labels,
        /// then subscribes to change notifications and validates once at the end.
        /// </summary>
        private void EstablishDataBindings()
        {
            Expression<Func<object>> offlineSourceList = () => mTreeListOfflineSource.SynchronizedDataSource;
            // The expression for the tree list's SynchronizedDataSource is held in a variable and
            // passed as the target, with OfflineSources as the source path.
            DataBinding.BindToPropertyPathOneWay(offlineSourceList, () => DataContext.OfflineSources);

            DataBinding.BindClickToCommand(mAddOfflineSourceButton,
                                           () => DataContext.LetUserChooseOfflineSourcesCommand);

            DataBinding.BindClickToCommand(mAddDirectoryButton,
                                           () => DataContext.LetUserChooseDirectoryCommand);

            // Remove and Remove all share RemoveOfflineSourcesCommand and differ only in the
            // parameter: the current selection here, every node's data record below.
            DataBinding.BindClickToCommand(mRemoveOfflineSourceButton,
                                           () => DataContext.RemoveOfflineSourcesCommand,
                                           () => mTreeListOfflineSource.Selection.ToEnumerable<IOfflineSourceViewModel>());

            // GetNodeList is mapped to data records and cast to IOfflineSourceViewModel, so every
            // row in the list is passed to the command, child rows included.
            DataBinding.BindClickToCommand(mRemoveAllOfflineSourcesButton,
                                           () => DataContext.RemoveOfflineSourcesCommand,
                                           () => mTreeListOfflineSource
                                               .GetNodeList()
                                               .Select(node => mTreeListOfflineSource.GetDataRecordByNode(node))
                                               .Cast<IOfflineSourceViewModel>());

            DataBinding.BindClickToCommand(mReplaceAllOfflineSourcesButton,
                                           () => DataContext.LetUserReplaceAllOfflineSourcesCommand);

            DataBinding.BindClickToCommand(mConfigureButton,
                                           () => DataContext.LetUserConfigureOfflineModeCommand);

            // Delete on the tree list runs the same command with the same selection parameter as
            // the Remove button.
            DataBinding.BindKeyDownToCommand(mTreeListOfflineSource,
                                             Keys.Delete,
                                             () => DataContext.RemoveOfflineSourcesCommand,
                                             () => mTreeListOfflineSource.Selection.ToEnumerable<IOfflineSourceViewModel>());

            DataBinding.BindKeyDownToCommand(mTreeListOfflineSource,
                                             Keys.F1,
                                             () => DataContext.ShowOnlineHelpCommand);

            mTreeListOfflineSource.HideSpecifiedColumnHeaderContextMenuItems(TreeListStringId.MenuColumnClearSorting,
                                                                             TreeListStringId.MenuColumnSortAscending,
                                                                             TreeListStringId.MenuColumnSortDescending);

            // A plain drop is bound to the add command with a Link effect, and a drop with Shift
            // held is bound to replace-all with a Move effect.
            DataBinding.BindFilesDropToCommands(mTreeListOfflineSource,
                                                new[]
                                                {
                                                    new DropBindingDefinition(DragDropEffects.Link,
                                                                              DragAndDropKeyStates.None,
                                                                              () => DataContext.AddOfflineSourcesViaDropCommand),
                                                    new DropBindingDefinition(DragDropEffects.Move,
                                                                              DragAndDropKeyStates.ShiftKey,
                                                                              () => DataContext.ReplaceAllOfflineSourcesCommand),
                                                });

            // The menu has three sections (add, replace, remove and remove all) plus a standalone
            // open-folder item. The commands are read from DataContext now, whereas the bindings
            // above receive expressions. The open-folder parameter is the first selected source,
            // or null when nothing is selected.
            mContextMenu.MenuItems = new List<ContextMenuItemBase>
                {
                    new ContextMenuSection(new List<ContextMenuItemDefinition>
                        {
                            new ContextMenuItemDefinition(Texts.AddOfflineSourceMenuItem,
                                                          DataContext.LetUserChooseOfflineSourcesCommand,
                                                          null,
                                                          ImageResources.AddSource)
                        }),
                    new ContextMenuSection(new List<ContextMenuItemDefinition>
                        {
                            new ContextMenuItemDefinition(Texts.ReplaceAllOfflineSourcesMenuItem,
                                                          DataContext.LetUserReplaceAllOfflineSourcesCommand,
                                                          null,
                                                          ImageResources.ReplaceSource)
                        }),
                    new ContextMenuSection(new List<ContextMenuItemDefinition>
                        {
                            new ContextMenuItemDefinition(Texts.RemoveOfflineSourceMenuItem,
                                                          DataContext.RemoveOfflineSourcesCommand,
                                                          () => mTreeListOfflineSource.Selection.ToEnumerable<IOfflineSourceViewModel>(),
                                                          ImageResources.DeleteSource),
                            new ContextMenuItemDefinition(Texts.RemoveAllOfflineSourcesMenuItem,
                                                          DataContext.RemoveOfflineSourcesCommand,
                                                          () => mTreeListOfflineSource
                                                                    .GetNodeList()
                                                                    .Select(node => mTreeListOfflineSource
                                                                                        .GetDataRecordByNode(node))
                                                                    .Cast<IOfflineSourceViewModel>(),
                                                          ImageResources.DeleteAllSources)
                        }),
                    new ContextMenuItemDefinition(Texts.OpenContainingFolderMenuItem,
                                                  DataContext.OpenContainingFolderCommand,
                                                  () => mTreeListOfflineSource.Selection
                                                                .ToEnumerable<IOfflineSourceViewModel>()
                                                                .FirstOrDefault(),
                                                  ImageResources.FolderOpen)
                };

            mTreeListOfflineSource.ContextMenuStrip = mContextMenu;

            // Column layout is taken from ColumnStates once, then later column changes flow back
            // into it.
            mTreeListOfflineSource.BindTreeListColumnsOnceThenOneWayToSource(DataContext.ColumnStates);
            // The metadata panel's Size is set from ExtensibleMetadataHeight through
            // SizeHeightToIntConverter, and its height is written back to the view model
            // afterwards.
            DataBinding.BindToPropertyPathOncePerSourcePathChangeThenOneWayToSource(() => mExtendedMetadataView.Size,
                                                                                    () => DataContext.ExtensibleMetadataHeight,
                                                                                    new SizeHeightToIntConverter(),
                                                                                    () => mExtendedMetadataView.Size);
            // The splitter's Expanded state is kept in step with IsExtensibleMetadataExpanded in
            // the same once-then-back pattern.
            DataBinding.BindToPropertyPathOncePerSourcePathChangeThenOneWayToSource(() => mExpandableSplitter.Expanded,
                                                                                    () => DataContext.IsExtensibleMetadataExpanded);
            mBestFitAllColumns.Click += (s, e) => mTreeListOfflineSource.BestFitColumns();

            // Icons for the file title column. The conditions are invalid source; ASCII, BLF and
            // MF4 short format names, video and image-sequence models, each only for non-group
            // rows; and group rows. An invalid source also matches a format condition, so which
            // image wins depends on how SetConditionalContextImages treats the entries.
            mTreeListOfflineSource.SetConditionalContextImages<IOfflineSourceViewModel>(new ConditionValueList<IOfflineSourceViewModel, Image>
                                                                                        {
                                                                                            { offlineSource => offlineSource.IsInvalid,
                                                                                              ImageResources.InvalidSource },
                                                                                            { offlineSource => !(offlineSource is IOfflineSourceGroupViewModel) &&
                                                                                              offlineSource.FormatShortName == Texts.AsciiExtension,
                                                                                              ImageResources.AsciiFile },
                                                                                            { offlineSource => !(offlineSource is IOfflineSourceGroupViewModel) &&
                                                                                              offlineSource.FormatShortName == Texts.BlfExtension,
                                                                                              ImageResources.BlfFile },
                                                                                            { offlineSource => !(offlineSource is IOfflineSourceGroupViewModel) &&
                                                                                              offlineSource.FormatShortName == Texts.Mf4Extension,
                                                                                              ImageResources.Mf4File },
                                                                                            { offlineSource => !(offlineSource is IOfflineSourceGroupViewModel) &&
                                                                                              offlineSource.Model is IVideoOfflineSource,
                                                                                              ImageResources.VideoFile },
                                                                                            { offlineSource => !(offlineSource is IOfflineSourceGroupViewModel) &&
                                                                                              offlineSource.Model is IImageSequenceOfflineSource,
                                                                                              ImageResources.ImageFolder },
                                                                                            { offlineSource => offlineSource is IOfflineSourceGroupViewModel,
                                                                                              ImageResources.Group }
                                                                                        },
                                                                 mFileTitleColumn.AbsoluteIndex);

            // Cells of invalid sources get the invalid-log-file tooltip text.
            mTreeListToolTipController.SetConditionalCellToolTip<IOfflineSourceViewModel>(mTreeListOfflineSource,
                                                                                          logFile => logFile.IsInvalid,
                                                                                          Texts.InvalidLogFileToolTip);

            // The merge mode enum is turned into label text through a list that pairs each of the
            // two modes with its display string.
            DataBinding.BindToPropertyPathOneWay(() => mToolStripStatusLabelMergeMode.Text,
                                                                    () => DataContext.MergeMode,
                                                                    new MergeModeToStringConverter(),
                                                                    () => new List<Tuple<OfflineSourceMergeMode, string>>
                                                                        {
                                                                            Tuple.Create(OfflineSourceMergeMode.RelativeTime, Texts.RelativeTime),
                                                                            Tuple.Create(OfflineSourceMergeMode.WallClockTime, Texts.WallClockTime)
                                                                        });

            DataBinding.BindToPropertyPathOneWay(() => mToolStripStatusLabelInterval.Text,
                                                                   () => DataContext.IntervalDigest);
            // The interval label is hidden whenever IntervalDigest is null or empty.
            DataBinding.BindToPropertyPathOneWay(() => mToolStripStatusLabelInterval.Visible,
                                                                   () => DataContext.IntervalDigest,
                                                                   new StringIsNotNullOrEmptyConverter());

            // The converter receives a two-entry list, with the active text first and an empty
            // string second, for turning the flag into text. Visibility is bound to the same flag
            // below.
            DataBinding.BindToPropertyPathOneWay(() => mToolStripStatusLabelChannelMapping.Text,
                                                                         () => DataContext.HasChannelMappingsActive,
                                                                         new ConditionalTextConverter(),
                                                                         () => new List<String>
                                                                             {
                                                                                 Texts.ChannelMappingsActive,
                                                                                 String.Empty
                                                                             });
            DataBinding.BindToPropertyPathOneWay(() => mToolStripStatusLabelChannelMapping.Visible,
                                                                         () => DataContext.HasChannelMappingsActive);

            DataBinding.BindToPropertyPathOneWay(() => mToolStripStatusLabelBreakPoints.Text,
                                                                      () => DataContext.HasBreakPointsActive,
                                                                      new ConditionalTextConverter(),
                                                                      () => new List<String>
                                                                          {
                                                                              Texts.BreakPointsActive,
                                                                              String.Empty
                                                                          });
            DataBinding.BindToPropertyPathOneWay(() => mToolStripStatusLabelBreakPoints.Visible,
                                                                      () => DataContext.HasBreakPointsActive);

            // The metadata panel's DataContext is built from the current selection by
            // AggregatedMetadataConverter. The null argument and PropertySettingDelay fill the
            // remaining two parameters.
            DataBinding.BindToPropertyPathOneWay(() => mExtendedMetadataView.DataContext,
                                                           () => mTreeListOfflineSource.SelectedItems,
                                                           new AggregatedMetadataConverter(),
                                                           null,
                                                           PropertySettingDelay);

            // The view model asks for validation by raising IsValidationRequired, which
            // DataContextIsValidationRequired_Changed handles.
            PropertyChangedHelper.TrySubscribe(() => DataContext.IsValidationRequired, DataContextIsValidationRequired_Changed);
            // Command availability can depend on the focused row, so the focused-node handler asks
            // for a requery.
            mTreeListOfflineSource.FocusedNodeChanged += mTreeListOfflineSource_FocusedNodeChanged;

            // Validates once so warnings show as soon as the bindings are in place.
            ValidateInput();
        }

        /// <summary>
        /// When the metadata panel is taller than the space left between the toolbar and the status
        /// strip, it is cut to half that space. Example: Height 500, toolbar 25 and status strip 22
        /// leave 453; a 480-high panel becomes 453 / 2 = 226 (integer division). A panel that
        /// already fits is left alone.
        /// </summary>
        private void FrontEndView_SizeChanged(object sender, EventArgs e)
        {
            if (mExtendedMetadataView.Height > Height - mToolBar.Height - mStatusStrip.Height)
            {
                mExtendedMetadataView.Height = (Height - mToolBar.Height - mStatusStrip.Height) / 2;
            }
        }

        /// <summary>
        /// Runs only when the flag is true. The flag is then reset to false, and if that reset
        /// raises the change again, the early return ends it. Refresh repaints the rows so the
        /// CustomDrawNodeCell handler shows the new validator results.
        /// </summary>
        private void DataContextIsValidationRequired_Changed()
        {
            if (!DataContext.IsValidationRequired)
            {
                return;
            }

            ValidateInput();
            DataContext.IsValidationRequired = false;
            mTreeListOfflineSource.Refresh();
        }

        /// <summary>
        /// Rows in the target popup are Tuple&lt;name, id, selectable&gt; items built in
        /// mTreeListOfflineSource_ShownEditor. Rows whose third item is false are drawn in gray
        /// text.
        /// </summary>
        private void mRepositoryItemTreeListLookUpEditTreeList_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            var treeList = sender as TreeList;
            if (treeList == null || e.Node == null)
            {
                return;
            }

            var currentItem = (Tuple<string, string, bool>)treeList.GetDataRecordByNode(e.Node);
            if (currentItem != null && !currentItem.Item3)
            {
                e.Appearance.ForeColor = Color.FromName("GrayText");
            }
        }

        /// <summary>
        /// Pairs with the gray styling above: a row whose third tuple item is false cannot take
        /// focus, so it cannot be picked.
        /// </summary>
        void mRepositoryItemTreeListLookUpEditTreeList_BeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            var treeList = sender as TreeList;
            if (treeList == null || e.Node == null)
            {
                return;
            }

            var currentItem = (Tuple<string, string, bool>)treeList.GetDataRecordByNode(e.Node);
            if (currentItem != null && !currentItem.Item3)
            {
                e.CanFocus = false;
            }
        }

        /// <summary>
        /// Wired to both the lookup editor and the plain text editor of the target column. Null
        /// shows "None", an empty string shows nothing, and any other value is looked up by Id in
        /// AvailableTargets and shows that target's ReadableName, or "None" when no Id matches.
        /// </summary>
        private void mRepositoryItemTreeListLookUpEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            try
            {
                if (e.Value == null)
                {
                    e.DisplayText = "None";
                    return;
                }

                // The empty-string check comes before the lookup so an empty id shows a blank cell
                // rather than "None".
                if (string.Equals((string)e.Value, string.Empty))
                {
                    e.DisplayText = string.Empty;
                    return;
                }

                string valueString = e.Value.ToString();
                IOfflineTarget target = DataContext.AvailableTargets.FirstOrDefault(t => t.Id == valueString);

                e.DisplayText = target != null ? target.ReadableName : "None";
            }
            finally
            {
                // In the finally block, so validation runs after every display-text request,
                // including the early returns above.
                ValidateInput();
            }
        }

        /// <summary>
        /// Applies only to the target column. Editing is refused for child rows (ParentId set), for
        /// non-group rows whose model is a log-file source, and for groups whose children are all
        /// log-file sources. All() is true for no children, so an empty group is refused too.
        /// </summary>
        void mTreeListOfflineSource_ShowingEditor(object sender, CancelEventArgs e)
        {
            var tree = (TreeList)sender;
            bool cancel = false;

            if (tree.FocusedColumn == mSelectedTargetColumn)
            {
                IOfflineSourceViewModel viewModel = (IOfflineSourceViewModel)mTreeListOfflineSource.GetDataRecordByNode(mTreeListOfflineSource.FocusedNode);
                IOfflineSourceGroupViewModel currentViewModelGroup = viewModel as IOfflineSourceGroupViewModel;
                if (currentViewModelGroup != null)
                {
                    cancel = currentViewModelGroup.Children.All(child => child.Model is ILogFileOfflineSource);
                }
                else
                {
                    cancel = viewModel.Model is ILogFileOfflineSource;
                }

                cancel = cancel || viewModel.ParentId != null;
            }

            e.Cancel = cancel;
        }

        /// <summary>
        /// Refills the target popup each time the editor opens, because the list depends on the
        /// focused row's model. The rows are tuples of readable name, id and IsValidTarget, which
        /// the designer maps to DisplayMember Item1 and ValueMember Item2.
        /// </summary>
        private void mTreeListOfflineSource_ShownEditor(object sender, EventArgs e)
        {
            var tree = (TreeList)sender;

            if (tree.FocusedColumn == mSelectedTargetColumn)
            {
                var editor = (TreeListLookUpEdit)tree.ActiveEditor;
                // The row comes from the focused node, the one whose editor is open.
                IOfflineSourceViewModel currentViewModel = mTreeListOfflineSource.GetDataRecordByNode(tree.FocusedNode) as IOfflineSourceViewModel;
                if (currentViewModel == null)
                {
                    return;
                }
                // Only targets whose IsSourceSupported accepts this model are offered at all. The
                // others are dropped, not grayed out.
                var specificTargets = DataContext.AvailableTargets.Where(target => target.IsSourceSupported(currentViewModel.Model));
                var validTargets = specificTargets.Select(item => Tuple.Create(item.ReadableName,
                                                                               item.Id,
                                                                               IsValidTarget(item, currentViewModel.Model)))
                                                  .ToList();
                // "None" with a null id is always first and always selectable. That null id is
                // what the display-text handler shows as "None".
                validTargets.Insert(0, Tuple.Create("None", (string)null, true));

                editor.Properties.DataSource = validTargets;

            }
        }

        /// <summary>
        /// Any model that is not a video source is checked as an image sequence. An image-sequence
        /// model is refused by a target that already holds a different source. Example: a target
        /// holding one video source, checked against an image sequence it does not contain, returns
        /// false at the first check. Otherwise every source already in the target must pass
        /// GeneralUtil.CompareTypes against the chosen type, and a target with no sources passes.
        /// </summary>
        private bool IsValidTarget(IOfflineTarget target, IOfflineSource model)
        {
            Type modelType = model is IVideoOfflineSource ? typeof(IVideoOfflineSource) : typeof(IImageSequenceOfflineSource);

            // if an image sequence source is already in the target don't display/allow the target
            if (modelType == typeof(IImageSequenceOfflineSource)
                && target.OfflineSources.Count >= 1
                && !target.OfflineSources.Contains(model))
            {
                return false;
            }

            return target.OfflineSources.All(sources => GeneralUtil.CompareTypes(modelType, sources.GetType()));
        }

        /// <summary>
        /// The new check state is written to every selected row, not only the edited one, so
        /// toggling one box in a multi-selection switches them all.
        /// </summary>
        private void mRepositoryItemCheckEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            foreach (IOfflineSourceViewModel offlineSource in mTreeListOfflineSource.SelectedItems)
            {
                offlineSource.IsActive = (bool?)e.NewValue;
            }
        }

        /// <summary>
        /// PostEditor pushes the edited value into the bound row before ValidateInput runs, so
        /// validation sees the new target or active state.
        /// </summary>
        private void mRepositoryItem_EditValueChanged(object sender, EventArgs e)
        {
            mTreeListOfflineSource.PostEditor();
            ValidateInput();
        }

        /// <summary>
        /// Only column-header menus are changed. A Hide column item is put at the top when a header
        /// was hit; it is disabled for the column at absolute index 0, which is mIsActiveColumn in
        /// the designer order. Group separators are removed from every item, and the best-fit item
        /// gets its icon.
        /// </summary>
        private void mTreeListOfflineSource_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.Menu.MenuType != TreeListMenuType.Column)
            {
                return;
            }

            TreeListColumn column = mTreeListOfflineSource.CalcHitInfo(e.Point).Column;
            if (column != null)
            {
                // The click handler keeps the menu event args and calls HideColumn, which
                // hit-tests the stored point again. The item exists only when that point hit a
                // column.
                var miHideColumn = new DXMenuItem(Texts.HideColumn, (eventArgs, s) => HideColumn(e))
                    {
                        Enabled = column.AbsoluteIndex != 0
                    };
                e.Menu.Items.Insert(0, miHideColumn);
            }

            foreach (DXMenuItem item in e.Menu.Items)
            {
                item.BeginGroup = false;
                if (item.Tag != null && item.Tag.Equals(TreeListStringId.MenuColumnBestFitAllColumns))
                {
                    item.Image = ImageResources.BestFitAllColumns;
                }
            }
        }

        /// <summary>
        /// An image index of -1 means no image is chosen for dragged nodes.
        /// </summary>
        private void mTreeListOfflineSource_CalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
        {
            e.ImageIndex = -1;
        }

        /// <summary>
        /// Only siblings under the same non-null parent are ordered, by
        /// FileSplittingInfo.OrderField; top-level rows and rows under different parents compare
        /// equal. Example: OrderField 2 against 5 gives -1 ascending and 1 descending. Rows without
        /// splitting info also compare equal.
        /// </summary>
        private void mTreeListOfflineSource_CompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            if (e.Node1.ParentNode == null || e.Node2.ParentNode == null || e.Node1.ParentNode != e.Node2.ParentNode)
            {
                e.Result = 0;
                return;
            }

            IOfflineSourceViewModel sourceNode1 = mTreeListOfflineSource.GetDataRecordByNode(e.Node1) as IOfflineSourceViewModel;
            IOfflineSourceViewModel sourceNode2 = mTreeListOfflineSource.GetDataRecordByNode(e.Node2) as IOfflineSourceViewModel;

            if (sourceNode1 == null || sourceNode2 == null || sourceNode1.FileSplittingInfo == null || sourceNode2.FileSplittingInfo == null)
            {
                e.Result = 0;
            }
            else if (sourceNode1.FileSplittingInfo.OrderField < sourceNode2.FileSplittingInfo.OrderField)
            {
                e.Result = e.SortOrder == SortOrder.Ascending ? -1 : 1;
            }
            else if (sourceNode1.FileSplittingInfo.OrderField > sourceNode2.FileSplittingInfo.OrderField)
            {
                e.Result = e.SortOrder == SortOrder.Ascending ? 1 : -1;
            }
            else
            {
                e.Result = 0;
            }
        }

        /// <summary>
        /// For the file title header only, the header's inner elements are cleared before default
        /// drawing, and Handled stops the standard header paint.
        /// </summary>
        void mTreeListOfflineSource_CustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
            if (e.Column != mFileTitleColumn)
            {
                return;
            }

            DevExpress.XtraTreeList.ViewInfo.ColumnInfo ci = e.ObjectArgs as DevExpress.XtraTreeList.ViewInfo.ColumnInfo;
            if (ci == null)
            {
                return;
            }
            ci.InnerElements.Clear();
            mTreeListOfflineSource.Painter.DefaultPaintHelper.DrawColumn(e);
            e.Handled = true;
        }

        /// <summary>
        /// Top-level rows that are groups, or whose model is not a log-file source, get the lookup
        /// editor; all other rows get the plain text editor, which still shows the target name
        /// through the shared display-text handler. A group whose children are all log-file sources
        /// gets the lookup editor here, but mTreeListOfflineSource_ShowingEditor refuses to open
        /// it.
        /// </summary>
        private void mTreeListOfflineSource_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column != mSelectedTargetColumn)
            {
                return;
            }

            IOfflineSourceViewModel viewModel = mTreeListOfflineSource.GetDataRecordByNode(e.Node) as IOfflineSourceViewModel;
            if (viewModel != null && viewModel.ParentId == null && (viewModel is IOfflineSourceGroupViewModel || !(viewModel.Model is ILogFileOfflineSource)))
            {
                e.RepositoryItem = mRepositoryItemTreeListLookUpEdit;
            }
            else
            {
                e.RepositoryItem = mRepositoryItemTextEdit;
            }
        }

        /// <summary>
        /// The popup is only ever shrunk: if it is wider than the editor it becomes editor width
        /// plus MaxPopupHeight, and if it is taller than GetHeight it becomes that height plus
        /// MaxPopupHeight. Example: editor 120 wide and popup 200 wide gives 130.
        /// </summary>
        private void mRepositoryItemTreeListLookUpEdit_Popup(object sender, EventArgs e)
        {
            var popupControl = sender as IPopupControl;
            if (popupControl == null)
            {
                return;
            }

            var popupForm = popupControl.PopupWindow as TreeListLookUpEditPopupForm;
            int minWidth = GetWidth(sender as TreeListLookUpEdit);

            if (popupForm != null && popupForm.Width > minWidth)
            {
                popupForm.Width = minWidth + MaxPopupHeight;
            }

            int minHeight = GetHeight(sender as TreeListLookUpEdit);
            if (popupForm != null && popupForm.Height > minHeight)
            {
                popupForm.Height = minHeight + MaxPopupHeight;
            }
        }

        /// <summary>
        /// Focus moves change the selection that command parameters read, so CommandManager is
        /// asked to re-query.
        /// </summary>
        private void mTreeListOfflineSource_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            CommandManager.SuggestRequery();
        }

        /// <summary>
        /// CalcHitInfo runs again on the point stored in the menu event, so this relies on the
        /// point still hitting the column it hit when the menu opened.
        /// </summary>
        private void HideColumn(PopupMenuShowingEventArgs e)
        {
            TreeListHitInfo hitInfo = mTreeListOfflineSource.CalcHitInfo(e.Point);
            hitInfo.Column.Visible = false;
        }

        /// <summary>
        /// A null editor gives width 0, so in the popup handler any non-zero popup width is then
        /// cut to MaxPopupHeight.
        /// </summary>
        private int GetWidth(Control editor)
        {
            if (editor != null)
            {
                return editor.Width;
            }

            return 0;
        }

        /// <summary>
        /// The row count is the popup's node count plus one, capped at MaxPopupHeight. Example:
        /// three nodes give min(10, 4) = 4 rows; with a minimum editor height of 20 that is 80, and
        /// the popup handler adds 10 to make 90.
        /// </summary>
        private int GetHeight(TreeListLookUpEdit editor)
        {
            if (editor == null)
            {
                return 0;
            }

            int rowCount = Math.Min(MaxPopupHeight, editor.Properties.TreeList.Nodes.Count + 1);
            return editor.CalcMinHeight() * rowCount;
        }

        /// <summary>
        /// For the start, end and target columns the cell's model property is added to the
        /// collection, and the validator draws any recorded result for that property in the cell,
        /// keyed by the node id. Other columns are passed an empty collection.
        /// </summary>
        private void mTreeListOfflineSource_CustomDrawNodeCellValidator(object sender, CustomDrawNodeCellEventArgs e)
        {
            IOfflineSourceViewModel viewModel = mTreeListOfflineSource.GetDataRecordByNode(e.Node) as IOfflineSourceViewModel;
            if (viewModel == null)
            {
                return;
            }

            int id = e.Node.Id;
            var modelElementCollection = new ModelElementCollection();

            if (e.Column == mMeasurementStartColumn)
            {
                modelElementCollection.AddModelElement(viewModel,
                                                       () => viewModel.MeasurementStart);

            }
            else if (e.Column == mMeasurementEndColumn)
            {
                modelElementCollection.AddModelElement(viewModel,
                                                       () => viewModel.MeasurementEnd);
            }

            if (e.Column == mSelectedTargetColumn)
            {
                modelElementCollection.AddModelElement(viewModel,
                                                       () => viewModel.CurrentTargetId);
            }

            mGuiValidator.TreeList.DisplayErrorWithoutMapping(e.Column, id, e, modelElementCollection);
        }

        /// <summary>
        /// Clears earlier results first, so nothing is left over when the list is empty. Because
        /// &amp;&amp; binds tighter than ||, the filter keeps groups that have children and no
        /// log-file child, plus any row whose model is not a log-file source.
        /// </summary>
        private void ValidateInput()
        {
            mGuiValidator.General.Reset(true, true);

            if (DataContext == null || DataContext.OfflineSources == null || !DataContext.OfflineSources.Any())
            {
                return;
            }

            List<IOfflineSourceViewModel> dataContexts = DataContext.OfflineSources.Where(item => (item is IOfflineSourceGroupViewModel) && ((IOfflineSourceGroupViewModel)item).Children.Any() && !((IOfflineSourceGroupViewModel)item).Children.Any(child => child.Model is ILogFileOfflineSource) || !(item.Model is ILogFileOfflineSource)).ToList();

            // Each pair is visited in both orders and the result is always set on otherViewModel,
            // so both rows of a clashing pair get marked. Example: top-level A and B, both active
            // and both targeting the same id: A marks B, then B marks A.
            foreach (IOfflineSourceViewModel viewModel in dataContexts)
            {
                // A partner must be a different row that is not explicitly inactive (null counts
                // as active), top-level like this row, not in a group-child relation with it, and
                // have a non-blank target equal to this row's target.
                foreach (IOfflineSourceViewModel otherViewModel in dataContexts.Where(vm =>
                                                              {
                                                                  var group = viewModel as IOfflineSourceGroupViewModel;
                                                                  if (group != null
                                                                      && group.Children.Contains(vm))
                                                                  {
                                                                      return false;
                                                                  }

                                                                  var vmGroup = vm as IOfflineSourceGroupViewModel;
                                                                  if (vmGroup != null
                                                                      && vmGroup.Children.Contains(viewModel))
                                                                  {
                                                                      return false;
                                                                  }

                                                                  bool sameGroupOrNoGroup = viewModel.ParentId == null && vm.ParentId == null;
                                                                  if (vm != viewModel
                                                                      && vm.IsActive != false && viewModel.IsActive != false
                                                                      && sameGroupOrNoGroup
                                                                      && (!string.IsNullOrWhiteSpace(vm.CurrentTargetId) && !string.IsNullOrWhiteSpace(viewModel.CurrentTargetId)))
                                                                  {
                                                                      return vm.CurrentTargetId == viewModel.CurrentTargetId;
                                                                  }

                                                                  return false;
                                                              }))
                {
                    ValidateIfSameMeasurement(viewModel, otherViewModel);
                    ValidateOverlapping(viewModel, otherViewModel);
                }
            }
        }

        /// <summary>
        /// In relative-time merge mode any shared target is reported as an error. In other modes it
        /// is a warning, given only when a display timestamp is blank or the model intervals
        /// overlap.
        /// </summary>
        private void ValidateOverlapping(IOfflineSourceViewModel viewModel, IOfflineSourceViewModel otherViewModel)
        {
            if (DataContext.MergeMode == OfflineSourceMergeMode.RelativeTime)
            {
                mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelError,
                                                           otherViewModel,
                                                           () => otherViewModel.CurrentTargetId,
                                                           Messages.WarningSourceOverlapPropable);
            }
            else
            {
                bool noTimeStampForComparsion = string.IsNullOrWhiteSpace(viewModel.MeasurementStart)
                                                    || string.IsNullOrWhiteSpace(otherViewModel.MeasurementStart)
                                                    || string.IsNullOrWhiteSpace(viewModel.MeasurementEnd)
                                                    || string.IsNullOrWhiteSpace(otherViewModel.MeasurementEnd);
                // The intervals overlap when one starts at or before the other's start and ends
                // after it, or starts inside the other. Example: A 0..10 and B 5..15 overlap,
                // because 0 <= 5 and 10 > 5. A 0..5 and B 5..15 do not, because 5 > 5 is false and
                // 0 >= 5 is false, so touching ends are allowed.
                var overlappingStart = !noTimeStampForComparsion && (viewModel.Model.MeasurementStart <= otherViewModel.Model.MeasurementStart
                                                                         && viewModel.Model.LastTimeStamp > otherViewModel.Model.MeasurementStart
                                                                         ||
                                                                         viewModel.Model.MeasurementStart >= otherViewModel.Model.MeasurementStart
                                                                         && viewModel.Model.MeasurementStart
                                                                            < otherViewModel.Model.LastTimeStamp);
                if (noTimeStampForComparsion || overlappingStart)
                {
                    mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelWarning,
                                                              otherViewModel,
                                                              () => otherViewModel.CurrentTargetId,
                                                              Messages.WarningSourceOverlapPropable);
                }
            }
        }

        /// <summary>
        /// Warns only when both rows carry FileSplittingInfo and their GroupIds differ. If either
        /// row has no splitting info, no warning is set.
        /// </summary>
        private void ValidateIfSameMeasurement(IOfflineSourceViewModel viewModel, IOfflineSourceViewModel otherViewModel)
        {
            if (viewModel.FileSplittingInfo != null
                && otherViewModel.FileSplittingInfo != null
                && viewModel.FileSplittingInfo.GroupId != otherViewModel.FileSplittingInfo.GroupId)
            {
                mGuiValidator.ResultCollector.SetErrorText(ValidationErrorClass.LocalModelWarning,
                                                          otherViewModel,
                                                          () => otherViewModel.CurrentTargetId,
                                                          Messages.WarningVideosFromMultipleMeasurements);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip controller and both error providers created in
            // InitializeComponent, so disposing it releases them with the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrontEndView));
            DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRule treeListFormatRule1 = new DevExpress.XtraTreeList.StyleFormatConditions.TreeListFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleValue formatConditionRuleValue1 = new DevExpress.XtraEditors.FormatConditionRuleValue();
            this.mIsActiveColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.mTreeListToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.mToolBar = new System.Windows.Forms.ToolStrip();
            this.mAddOfflineSourceButton = new System.Windows.Forms.ToolStripButton();
            this.mAddDirectoryButton = new System.Windows.Forms.ToolStripButton();
            this.mRemoveOfflineSourceButton = new System.Windows.Forms.ToolStripButton();
            this.mRemoveAllOfflineSourcesButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mReplaceAllOfflineSourcesButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mConfigureButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mBestFitAllColumns = new System.Windows.Forms.ToolStripButton();
            this.mExpandableSplitter = new Vector.Common.Forms.ExpandableSplitter();
            this.mExtendedMetadataView = new JaldaNex.OfflineMode.GUI.Views.ExtendedMetadataView();
            this.mStatusStrip = new System.Windows.Forms.StatusStrip();
            this.mToolStripStatusLabelMergeMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.mToolStripStatusLabelInterval = new System.Windows.Forms.ToolStripStatusLabel();
            this.mToolStripStatusLabelChannelMapping = new System.Windows.Forms.ToolStripStatusLabel();
            this.mToolStripStatusLabelBreakPoints = new System.Windows.Forms.ToolStripStatusLabel();
            this.mRepositoryItemImageTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mTreeListOfflineSource = new JaldaNex.OfflineMode.GUI.Controls.OfflineSourceTreeList();
            this.mFileTitleColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mMeasurementStartColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mMeasurementEndColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mLogFileFormatColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mFileSizeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mUncompressedSizeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mLogFileCreatorColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mNumberOfObjectsColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mFullPathColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mRepositoryItemPathButtonEdit = new Vector.Common.DevExpress.RepositoryItemPathButtonEdit();
            this.mLogFilesFormatVersionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mIndexFieldColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mSelectedTargetColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mRepositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.mRepositoryItemTreeListLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit();
            this.mRepositoryItemTreeListLookUpEditTreeList = new DevExpress.XtraTreeList.TreeList();
            this.mTreeListColumnTargetName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.mErrorProviderError = new System.Windows.Forms.ErrorProvider(this.components);
            this.mErrorProviderWarning = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemCheckEdit)).BeginInit();
            this.mToolBar.SuspendLayout();
            this.mStatusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemImageTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTreeListOfflineSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemPathButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTreeListLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTreeListLookUpEditTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // mIsActiveColumn
            // 
            resources.ApplyResources(this.mIsActiveColumn, "mIsActiveColumn");
            this.mIsActiveColumn.ColumnEdit = this.mRepositoryItemCheckEdit;
            this.mIsActiveColumn.FieldName = "IsActive";
            this.mIsActiveColumn.Name = "mIsActiveColumn";
            this.mIsActiveColumn.OptionsColumn.AllowMove = false;
            this.mIsActiveColumn.OptionsColumn.AllowSort = false;
            // 
            // mRepositoryItemCheckEdit
            // 
            resources.ApplyResources(this.mRepositoryItemCheckEdit, "mRepositoryItemCheckEdit");
            this.mRepositoryItemCheckEdit.Name = "mRepositoryItemCheckEdit";
            this.mRepositoryItemCheckEdit.EditValueChanged += new System.EventHandler(this.mRepositoryItem_EditValueChanged);
            this.mRepositoryItemCheckEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.mRepositoryItemCheckEdit_EditValueChanging);
            // 
            // mToolBar
            // 
            this.mToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.mToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mAddOfflineSourceButton,
            this.mAddDirectoryButton,
            this.mRemoveOfflineSourceButton,
            this.mRemoveAllOfflineSourcesButton,
            this.toolStripSeparator1,
            this.mReplaceAllOfflineSourcesButton,
            this.toolStripSeparator2,
            this.mConfigureButton,
            this.toolStripSeparator3,
            this.mBestFitAllColumns});
            resources.ApplyResources(this.mToolBar, "mToolBar");
            this.mToolBar.Name = "mToolBar";
            // 
            // mAddOfflineSourceButton
            // 
            this.mAddOfflineSourceButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mAddOfflineSourceButton.DoubleClickEnabled = true;
            this.mAddOfflineSourceButton.Image = global::JaldaNex.OfflineMode.GUI.ImageResources.AddSource;
            resources.ApplyResources(this.mAddOfflineSourceButton, "mAddOfflineSourceButton");
            this.mAddOfflineSourceButton.Name = "mAddOfflineSourceButton";
            // 
            // mAddDirectoryButton
            // 
            this.mAddDirectoryButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mAddDirectoryButton.Image = global::JaldaNex.OfflineMode.GUI.ImageResources.AddFolder;
            resources.ApplyResources(this.mAddDirectoryButton, "mAddDirectoryButton");
            this.mAddDirectoryButton.Name = "mAddDirectoryButton";
            // 
            // mRemoveOfflineSourceButton
            // 
            this.mRemoveOfflineSourceButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mRemoveOfflineSourceButton.Image = global::JaldaNex.OfflineMode.GUI.ImageResources.DeleteSource;
            resources.ApplyResources(this.mRemoveOfflineSourceButton, "mRemoveOfflineSourceButton");
            this.mRemoveOfflineSourceButton.Name = "mRemoveOfflineSourceButton";
            // 
            // mRemoveAllOfflineSourcesButton
            // 
            this.mRemoveAllOfflineSourcesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mRemoveAllOfflineSourcesButton.Image = global::JaldaNex.OfflineMode.GUI.ImageResources.DeleteAllSources;
            resources.ApplyResources(this.mRemoveAllOfflineSourcesButton, "mRemoveAllOfflineSourcesButton");
            this.mRemoveAllOfflineSourcesButton.Name = "mRemoveAllOfflineSourcesButton";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mReplaceAllOfflineSourcesButton
            // 
            this.mReplaceAllOfflineSourcesButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mReplaceAllOfflineSourcesButton.DoubleClickEnabled = true;
            this.mReplaceAllOfflineSourcesButton.Image = global::JaldaNex.OfflineMode.GUI.ImageResources.ReplaceSource;
            resources.ApplyResources(this.mReplaceAllOfflineSourcesButton, "mReplaceAllOfflineSourcesButton");
            this.mReplaceAllOfflineSourcesButton.Name = "mReplaceAllOfflineSourcesButton";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mConfigureButton
            // 
            this.mConfigureButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mConfigureButton.Image = global::JaldaNex.OfflineMode.GUI.ImageResources.Configuration;
            resources.ApplyResources(this.mConfigureButton, "mConfigureButton");
            this.mConfigureButton.Name = "mConfigureButton";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // mBestFitAllColumns
            // 
            this.mBestFitAllColumns.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mBestFitAllColumns.Image = global::JaldaNex.OfflineMode.GUI.ImageResources.BestFitAllColumns;
            resources.ApplyResources(this.mBestFitAllColumns, "mBestFitAllColumns");
            this.mBestFitAllColumns.Name = "mBestFitAllColumns";
            // 
            // mExpandableSplitter
            // 
            this.mExpandableSplitter.AnimationTime = 0;
            this.mExpandableSplitter.BackColor = System.Drawing.SystemColors.Control;
            this.mExpandableSplitter.BackColor2 = System.Drawing.SystemColors.ControlDarkDark;
            this.mExpandableSplitter.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ExplorerBarBackground;
            this.mExpandableSplitter.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ExplorerBarBackground;
            resources.ApplyResources(this.mExpandableSplitter, "mExpandableSplitter");
            this.mExpandableSplitter.ExpandableControl = this.mExtendedMetadataView;
            this.mExpandableSplitter.Expanded = false;
            this.mExpandableSplitter.ExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mExpandableSplitter.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ExplorerBarBackground;
            this.mExpandableSplitter.ExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mExpandableSplitter.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.mExpandableSplitter.GripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mExpandableSplitter.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.mExpandableSplitter.GripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.mExpandableSplitter.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ExplorerBarBackground;
            this.mExpandableSplitter.HotBackColor = System.Drawing.SystemColors.ActiveCaption;
            this.mExpandableSplitter.HotBackColor2 = System.Drawing.SystemColors.ControlLightLight;
            this.mExpandableSplitter.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ExplorerBarBackground;
            this.mExpandableSplitter.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ExplorerBarBackground;
            this.mExpandableSplitter.HotExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mExpandableSplitter.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ExplorerBarBackground;
            this.mExpandableSplitter.HotExpandLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mExpandableSplitter.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.mExpandableSplitter.HotGripDarkColor = System.Drawing.SystemColors.ControlDarkDark;
            this.mExpandableSplitter.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ExplorerBarBackground;
            this.mExpandableSplitter.HotGripLightColor = System.Drawing.SystemColors.ControlLightLight;
            this.mExpandableSplitter.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ExplorerBarBackground;
            this.mExpandableSplitter.Name = "mExpandableSplitter";
            this.mExpandableSplitter.Style = DevComponents.DotNetBar.eSplitterStyle.Metro;
            this.mExpandableSplitter.TabStop = false;
            // 
            // mExtendedMetadataView
            // 
            this.mExtendedMetadataView.DataContext = null;
            resources.ApplyResources(this.mExtendedMetadataView, "mExtendedMetadataView");
            this.mExtendedMetadataView.Name = "mExtendedMetadataView";
            // 
            // mStatusStrip
            // 
            this.mStatusStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.mStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mToolStripStatusLabelMergeMode,
            this.mToolStripStatusLabelInterval,
            this.mToolStripStatusLabelChannelMapping,
            this.mToolStripStatusLabelBreakPoints});
            resources.ApplyResources(this.mStatusStrip, "mStatusStrip");
            this.mStatusStrip.Name = "mStatusStrip";
            // 
            // mToolStripStatusLabelMergeMode
            // 
            this.mToolStripStatusLabelMergeMode.Name = "mToolStripStatusLabelMergeMode";
            resources.ApplyResources(this.mToolStripStatusLabelMergeMode, "mToolStripStatusLabelMergeMode");
            // 
            // mToolStripStatusLabelInterval
            // 
            this.mToolStripStatusLabelInterval.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.mToolStripStatusLabelInterval.Name = "mToolStripStatusLabelInterval";
            resources.ApplyResources(this.mToolStripStatusLabelInterval, "mToolStripStatusLabelInterval");
            // 
            // mToolStripStatusLabelChannelMapping
            // 
            this.mToolStripStatusLabelChannelMapping.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.mToolStripStatusLabelChannelMapping.Name = "mToolStripStatusLabelChannelMapping";
            resources.ApplyResources(this.mToolStripStatusLabelChannelMapping, "mToolStripStatusLabelChannelMapping");
            // 
            // mToolStripStatusLabelBreakPoints
            // 
            this.mToolStripStatusLabelBreakPoints.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.mToolStripStatusLabelBreakPoints.Name = "mToolStripStatusLabelBreakPoints";
            resources.ApplyResources(this.mToolStripStatusLabelBreakPoints, "mToolStripStatusLabelBreakPoints");
            // 
            // mRepositoryItemImageTextEdit
            // 
            resources.ApplyResources(this.mRepositoryItemImageTextEdit, "mRepositoryItemImageTextEdit");
            this.mRepositoryItemImageTextEdit.ContextImageOptions.Image = global::JaldaNex.OfflineMode.GUI.ImageResources.OfflineSource;
            this.mRepositoryItemImageTextEdit.Name = "mRepositoryItemImageTextEdit";
            // 
            // mTreeListOfflineSource
            // 
            this.mTreeListOfflineSource.AllowDrop = true;
            this.mTreeListOfflineSource.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("mTreeListOfflineSource.Appearance.EvenRow.BackColor")));
            this.mTreeListOfflineSource.Appearance.EvenRow.Options.UseBackColor = true;
            this.mTreeListOfflineSource.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mTreeListOfflineSource.Appearance.FixedLine.BackColor")));
            this.mTreeListOfflineSource.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("mTreeListOfflineSource.Appearance.FixedLine.ForeColor")));
            this.mTreeListOfflineSource.Appearance.FixedLine.Options.UseBackColor = true;
            this.mTreeListOfflineSource.Appearance.FixedLine.Options.UseForeColor = true;
            this.mTreeListOfflineSource.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mTreeListOfflineSource.Appearance.HorzLine.BackColor")));
            this.mTreeListOfflineSource.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("mTreeListOfflineSource.Appearance.HorzLine.ForeColor")));
            this.mTreeListOfflineSource.Appearance.HorzLine.Options.UseBackColor = true;
            this.mTreeListOfflineSource.Appearance.HorzLine.Options.UseForeColor = true;
            this.mTreeListOfflineSource.Appearance.TreeLine.Options.UseBackColor = true;
            this.mTreeListOfflineSource.Appearance.TreeLine.Options.UseForeColor = true;
            this.mTreeListOfflineSource.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("mTreeListOfflineSource.Appearance.VertLine.BackColor")));
            this.mTreeListOfflineSource.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("mTreeListOfflineSource.Appearance.VertLine.ForeColor")));
            this.mTreeListOfflineSource.Appearance.VertLine.Options.UseBackColor = true;
            this.mTreeListOfflineSource.Appearance.VertLine.Options.UseForeColor = true;
            this.mTreeListOfflineSource.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mTreeListOfflineSource.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.mIsActiveColumn,
            this.mFileTitleColumn,
            this.mMeasurementStartColumn,
            this.mMeasurementEndColumn,
            this.mLogFileFormatColumn,
            this.mFileSizeColumn,
            this.mUncompressedSizeColumn,
            this.mLogFileCreatorColumn,
            this.mNumberOfObjectsColumn,
            this.mFullPathColumn,
            this.mLogFilesFormatVersionColumn,
            this.mIndexFieldColumn,
            this.mSelectedTargetColumn});
            this.mTreeListOfflineSource.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.mTreeListOfflineSource, "mTreeListOfflineSource");
            this.mTreeListOfflineSource.FixedLineWidth = 1;
            treeListFormatRule1.ApplyToRow = true;
            treeListFormatRule1.Column = this.mIsActiveColumn;
            treeListFormatRule1.Name = "DeactivatedRow";
            formatConditionRuleValue1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("resource.ForeColor")));
            formatConditionRuleValue1.Appearance.Options.UseForeColor = true;
            formatConditionRuleValue1.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            formatConditionRuleValue1.Value1 = false;
            treeListFormatRule1.Rule = formatConditionRuleValue1;
            this.mTreeListOfflineSource.FormatRules.Add(treeListFormatRule1);
            this.mTreeListOfflineSource.KeyFieldName = "Id";
            this.mTreeListOfflineSource.Name = "mTreeListOfflineSource";
            this.mTreeListOfflineSource.OptionsCustomization.AllowFilter = false;
            this.mTreeListOfflineSource.OptionsFilter.AllowColumnMRUFilterList = false;
            this.mTreeListOfflineSource.OptionsFilter.AllowFilterEditor = false;
            this.mTreeListOfflineSource.OptionsFilter.AllowMRUFilterList = false;
            this.mTreeListOfflineSource.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.mTreeListOfflineSource.OptionsSelection.MultiSelect = true;
            this.mTreeListOfflineSource.OptionsSelection.SelectNodesOnRightClick = true;
            this.mTreeListOfflineSource.OptionsView.AutoWidth = false;
            this.mTreeListOfflineSource.OptionsView.EnableAppearanceEvenRow = true;
            this.mTreeListOfflineSource.OptionsView.ShowIndicator = false;
            this.mTreeListOfflineSource.ParentFieldName = "ParentId";
            this.mTreeListOfflineSource.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.mRepositoryItemImageTextEdit,
            this.mRepositoryItemTextEdit,
            this.mRepositoryItemPathButtonEdit,
            this.mRepositoryItemTreeListLookUpEdit,
            this.mRepositoryItemCheckEdit});
            this.mTreeListOfflineSource.SynchronizedDataSource = null;
            this.mTreeListOfflineSource.ToolTipController = this.mTreeListToolTipController;
            this.mTreeListOfflineSource.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.mTreeListOfflineSource_CompareNodeValues);
            this.mTreeListOfflineSource.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.mTreeListOfflineSource_CustomNodeCellEdit);
            this.mTreeListOfflineSource.CalcNodeDragImageIndex += new DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler(this.mTreeListOfflineSource_CalcNodeDragImageIndex);
            this.mTreeListOfflineSource.ShownEditor += new System.EventHandler(this.mTreeListOfflineSource_ShownEditor);
            this.mTreeListOfflineSource.CustomDrawColumnHeader += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.mTreeListOfflineSource_CustomDrawColumnHeader);
            this.mTreeListOfflineSource.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.mTreeListOfflineSource_CustomDrawNodeCellValidator);
            this.mTreeListOfflineSource.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.mTreeListOfflineSource_PopupMenuShowing);
            this.mTreeListOfflineSource.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.mTreeListOfflineSource_ShowingEditor);
            // 
            // mFileTitleColumn
            // 
            resources.ApplyResources(this.mFileTitleColumn, "mFileTitleColumn");
            this.mFileTitleColumn.ColumnEdit = this.mRepositoryItemImageTextEdit;
            this.mFileTitleColumn.FieldName = "FileTitle";
            this.mFileTitleColumn.Name = "mFileTitleColumn";
            this.mFileTitleColumn.OptionsColumn.AllowEdit = false;
            this.mFileTitleColumn.OptionsColumn.AllowMove = false;
            this.mFileTitleColumn.OptionsColumn.AllowSort = false;
            this.mFileTitleColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // mMeasurementStartColumn
            // 
            resources.ApplyResources(this.mMeasurementStartColumn, "mMeasurementStartColumn");
            this.mMeasurementStartColumn.FieldName = "MeasurementStart";
            this.mMeasurementStartColumn.Name = "mMeasurementStartColumn";
            this.mMeasurementStartColumn.OptionsColumn.AllowEdit = false;
            this.mMeasurementStartColumn.OptionsColumn.AllowSort = false;
            // 
            // mMeasurementEndColumn
            // 
            resources.ApplyResources(this.mMeasurementEndColumn, "mMeasurementEndColumn");
            this.mMeasurementEndColumn.FieldName = "MeasurementEnd";
            this.mMeasurementEndColumn.Name = "mMeasurementEndColumn";
            this.mMeasurementEndColumn.OptionsColumn.AllowEdit = false;
            this.mMeasurementEndColumn.OptionsColumn.AllowSort = false;
            // 
            // mLogFileFormatColumn
            // 
            resources.ApplyResources(this.mLogFileFormatColumn, "mLogFileFormatColumn");
            this.mLogFileFormatColumn.FieldName = "FileFormat";
            this.mLogFileFormatColumn.Name = "mLogFileFormatColumn";
            this.mLogFileFormatColumn.OptionsColumn.AllowEdit = false;
            this.mLogFileFormatColumn.OptionsColumn.AllowSort = false;
            // 
            // mFileSizeColumn
            // 
            this.mFileSizeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.mFileSizeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mFileSizeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.mFileSizeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.mFileSizeColumn, "mFileSizeColumn");
            this.mFileSizeColumn.FieldName = "FileSize";
            this.mFileSizeColumn.Name = "mFileSizeColumn";
            this.mFileSizeColumn.OptionsColumn.AllowEdit = false;
            this.mFileSizeColumn.OptionsColumn.AllowSort = false;
            // 
            // mUncompressedSizeColumn
            // 
            this.mUncompressedSizeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.mUncompressedSizeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mUncompressedSizeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.mUncompressedSizeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.mUncompressedSizeColumn, "mUncompressedSizeColumn");
            this.mUncompressedSizeColumn.FieldName = "UncompressedSize";
            this.mUncompressedSizeColumn.Name = "mUncompressedSizeColumn";
            this.mUncompressedSizeColumn.OptionsColumn.AllowEdit = false;
            this.mUncompressedSizeColumn.OptionsColumn.AllowSort = false;
            // 
            // mLogFileCreatorColumn
            // 
            resources.ApplyResources(this.mLogFileCreatorColumn, "mLogFileCreatorColumn");
            this.mLogFileCreatorColumn.FieldName = "FileCreatorId";
            this.mLogFileCreatorColumn.Name = "mLogFileCreatorColumn";
            this.mLogFileCreatorColumn.OptionsColumn.AllowEdit = false;
            this.mLogFileCreatorColumn.OptionsColumn.AllowSort = false;
            // 
            // mNumberOfObjectsColumn
            // 
            this.mNumberOfObjectsColumn.AppearanceCell.Options.UseTextOptions = true;
            this.mNumberOfObjectsColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mNumberOfObjectsColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.mNumberOfObjectsColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.mNumberOfObjectsColumn, "mNumberOfObjectsColumn");
            this.mNumberOfObjectsColumn.FieldName = "NumberOfObjects";
            this.mNumberOfObjectsColumn.Name = "mNumberOfObjectsColumn";
            this.mNumberOfObjectsColumn.OptionsColumn.AllowEdit = false;
            this.mNumberOfObjectsColumn.OptionsColumn.AllowSort = false;
            // 
            // mFullPathColumn
            // 
            this.mFullPathColumn.AppearanceCell.Options.UseTextOptions = true;
            this.mFullPathColumn.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            resources.ApplyResources(this.mFullPathColumn, "mFullPathColumn");
            this.mFullPathColumn.ColumnEdit = this.mRepositoryItemPathButtonEdit;
            this.mFullPathColumn.FieldName = "FileName";
            this.mFullPathColumn.Name = "mFullPathColumn";
            this.mFullPathColumn.OptionsColumn.AllowEdit = false;
            this.mFullPathColumn.OptionsColumn.AllowSort = false;
            // 
            // mRepositoryItemPathButtonEdit
            // 
            resources.ApplyResources(this.mRepositoryItemPathButtonEdit, "mRepositoryItemPathButtonEdit");
            this.mRepositoryItemPathButtonEdit.Name = "mRepositoryItemPathButtonEdit";
            // 
            // mLogFilesFormatVersionColumn
            // 
            resources.ApplyResources(this.mLogFilesFormatVersionColumn, "mLogFilesFormatVersionColumn");
            this.mLogFilesFormatVersionColumn.FieldName = "FormatVersion";
            this.mLogFilesFormatVersionColumn.Name = "mLogFilesFormatVersionColumn";
            this.mLogFilesFormatVersionColumn.OptionsColumn.AllowEdit = false;
            this.mLogFilesFormatVersionColumn.OptionsColumn.AllowSort = false;
            // 
            // mIndexFieldColumn
            // 
            resources.ApplyResources(this.mIndexFieldColumn, "mIndexFieldColumn");
            this.mIndexFieldColumn.FieldName = "IndexField";
            this.mIndexFieldColumn.Name = "mIndexFieldColumn";
            this.mIndexFieldColumn.OptionsColumn.AllowEdit = false;
            this.mIndexFieldColumn.OptionsColumn.AllowSort = false;
            // 
            // mSelectedTargetColumn
            // 
            resources.ApplyResources(this.mSelectedTargetColumn, "mSelectedTargetColumn");
            this.mSelectedTargetColumn.FieldName = "DisplayTargetId";
            this.mSelectedTargetColumn.Name = "mSelectedTargetColumn";
            this.mSelectedTargetColumn.OptionsColumn.AllowSort = false;
            this.mSelectedTargetColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
            // 
            // mRepositoryItemTextEdit
            // 
            resources.ApplyResources(this.mRepositoryItemTextEdit, "mRepositoryItemTextEdit");
            this.mRepositoryItemTextEdit.Name = "mRepositoryItemTextEdit";
            this.mRepositoryItemTextEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.mRepositoryItemTreeListLookUpEdit_CustomDisplayText);
            // 
            // mRepositoryItemTreeListLookUpEdit
            // 
            this.mRepositoryItemTreeListLookUpEdit.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.False;
            this.mRepositoryItemTreeListLookUpEdit.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
            this.mRepositoryItemTreeListLookUpEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mRepositoryItemTreeListLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mRepositoryItemTreeListLookUpEdit.Buttons"))))});
            this.mRepositoryItemTreeListLookUpEdit.DisplayMember = "Item1";
            this.mRepositoryItemTreeListLookUpEdit.Name = "mRepositoryItemTreeListLookUpEdit";
            resources.ApplyResources(this.mRepositoryItemTreeListLookUpEdit, "mRepositoryItemTreeListLookUpEdit");
            this.mRepositoryItemTreeListLookUpEdit.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Flat;
            this.mRepositoryItemTreeListLookUpEdit.PopupSizeable = false;
            this.mRepositoryItemTreeListLookUpEdit.ShowFooter = false;
            this.mRepositoryItemTreeListLookUpEdit.TreeList = this.mRepositoryItemTreeListLookUpEditTreeList;
            this.mRepositoryItemTreeListLookUpEdit.ValueMember = "Item2";
            this.mRepositoryItemTreeListLookUpEdit.Popup += new System.EventHandler(this.mRepositoryItemTreeListLookUpEdit_Popup);
            this.mRepositoryItemTreeListLookUpEdit.EditValueChanged += new System.EventHandler(this.mRepositoryItem_EditValueChanged);
            this.mRepositoryItemTreeListLookUpEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.mRepositoryItemTreeListLookUpEdit_CustomDisplayText);
            // 
            // mRepositoryItemTreeListLookUpEditTreeList
            // 
            this.mRepositoryItemTreeListLookUpEditTreeList.Appearance.TreeLine.Options.UseBackColor = true;
            this.mRepositoryItemTreeListLookUpEditTreeList.Appearance.TreeLine.Options.UseForeColor = true;
            resources.ApplyResources(this.mRepositoryItemTreeListLookUpEditTreeList, "mRepositoryItemTreeListLookUpEditTreeList");
            this.mRepositoryItemTreeListLookUpEditTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.mRepositoryItemTreeListLookUpEditTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.mTreeListColumnTargetName});
            this.mRepositoryItemTreeListLookUpEditTreeList.Name = "mRepositoryItemTreeListLookUpEditTreeList";
            this.mRepositoryItemTreeListLookUpEditTreeList.OptionsBehavior.ResizeNodes = false;
            this.mRepositoryItemTreeListLookUpEditTreeList.OptionsFilter.AllowColumnMRUFilterList = false;
            this.mRepositoryItemTreeListLookUpEditTreeList.OptionsFilter.AllowFilterEditor = false;
            this.mRepositoryItemTreeListLookUpEditTreeList.OptionsFilter.AllowMRUFilterList = false;
            this.mRepositoryItemTreeListLookUpEditTreeList.OptionsView.ShowColumns = false;
            this.mRepositoryItemTreeListLookUpEditTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.mRepositoryItemTreeListLookUpEditTreeList.OptionsView.ShowIndicator = false;
            this.mRepositoryItemTreeListLookUpEditTreeList.OptionsView.ShowRoot = false;
            this.mRepositoryItemTreeListLookUpEditTreeList.TreeLevelWidth = 12;
            this.mRepositoryItemTreeListLookUpEditTreeList.TreeLineStyle = DevExpress.XtraTreeList.LineStyle.Percent50;
            this.mRepositoryItemTreeListLookUpEditTreeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.mRepositoryItemTreeListLookUpEditTreeList_NodeCellStyle);
            this.mRepositoryItemTreeListLookUpEditTreeList.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.mRepositoryItemTreeListLookUpEditTreeList_BeforeFocusNode);
            // 
            // mTreeListColumnTargetName
            // 
            resources.ApplyResources(this.mTreeListColumnTargetName, "mTreeListColumnTargetName");
            this.mTreeListColumnTargetName.FieldName = "Item1";
            this.mTreeListColumnTargetName.Name = "mTreeListColumnTargetName";
            this.mTreeListColumnTargetName.OptionsColumn.AllowSort = false;
            this.mTreeListColumnTargetName.OptionsFilter.AllowAutoFilter = false;
            this.mTreeListColumnTargetName.OptionsFilter.AllowFilter = false;
            // 
            // mErrorProviderError
            // 
            this.mErrorProviderError.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mErrorProviderError.ContainerControl = this;
            resources.ApplyResources(this.mErrorProviderError, "mErrorProviderError");
            // 
            // mErrorProviderWarning
            // 
            this.mErrorProviderWarning.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mErrorProviderWarning.ContainerControl = this;
            resources.ApplyResources(this.mErrorProviderWarning, "mErrorProviderWarning");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTreeListOfflineSource);
            this.Controls.Add(this.mExpandableSplitter);
            this.Controls.Add(this.mExtendedMetadataView);
            this.Controls.Add(this.mStatusStrip);
            this.Controls.Add(this.mToolBar);
            this.MinimumSize = new System.Drawing.Size(260, 100);
            this.Name = "FrontEndView";
            this.SizeChanged += new System.EventHandler(this.FrontEndView_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemCheckEdit)).EndInit();
            this.mToolBar.ResumeLayout(false);
            this.mToolBar.PerformLayout();
            this.mStatusStrip.ResumeLayout(false);
            this.mStatusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemImageTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTreeListOfflineSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemPathButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTreeListLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepositoryItemTreeListLookUpEditTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProviderWarning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #region Other Member Variables
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Attached to the tree list in the designer; EstablishDataBindings gives it the
        /// conditional tooltip for invalid sources.
        /// </summary>
        private DevExpress.Utils.ToolTipController mTreeListToolTipController;
        private ToolStrip mToolBar;
        private ToolStripButton mAddOfflineSourceButton;
        private ToolStripButton mRemoveOfflineSourceButton;
        private ToolStripButton mRemoveAllOfflineSourcesButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton mReplaceAllOfflineSourcesButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton mConfigureButton;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton mBestFitAllColumns;

        /// <summary>
        /// Receives the conditional row icons, and it is the only header that
        /// mTreeListOfflineSource_CustomDrawColumnHeader redraws.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn mFileTitleColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mMeasurementStartColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mMeasurementEndColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mLogFileFormatColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mFileSizeColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mUncompressedSizeColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mLogFileCreatorColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mNumberOfObjectsColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mFullPathColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mLogFilesFormatVersionColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mIndexFieldColumn;
        /// <summary>
        /// Bound to DisplayTargetId. Editor choice, editing permission, popup contents and cell
        /// validation all check for this column.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn mSelectedTargetColumn;
        /// <summary>
        /// The non-editable fallback editor for the target column, sharing the display-text handler
        /// with the lookup editor.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mRepositoryItemTextEdit;
        #endregion
        /// <summary>
        /// Shows format errors and local model errors; it never blinks and is contained by this
        /// control.
        /// </summary>
        private ErrorProvider mErrorProviderError;
        /// <summary>
        /// Shows general and local model warnings, with the same settings as the error provider.
        /// </summary>
        private ErrorProvider mErrorProviderWarning;
        /// <summary>
        /// Collapses and expands mExtendedMetadataView. Its state is kept in step with
        /// IsExtensibleMetadataExpanded.
        /// </summary>
        private ExpandableSplitter mExpandableSplitter;
        /// <summary>
        /// Its DataContext comes from the selected rows through AggregatedMetadataConverter, and
        /// its height is limited in the SizeChanged handler.
        /// </summary>
        private ExtendedMetadataView mExtendedMetadataView;
        private StatusStrip mStatusStrip;
        private ToolStripStatusLabel mToolStripStatusLabelMergeMode;
        private ToolStripStatusLabel mToolStripStatusLabelInterval;
        private ToolStripStatusLabel mToolStripStatusLabelChannelMapping;
        private ToolStripStatusLabel mToolStripStatusLabelBreakPoints;
        private ToolStripButton mAddDirectoryButton;
        private Vector.Common.DevExpress.RepositoryItemPathButtonEdit mRepositoryItemPathButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTreeListLookUpEdit mRepositoryItemTreeListLookUpEdit;
        /// <summary>
        /// The tree shown inside the target popup, with a single column on Item1 and no column
        /// headers. Its NodeCellStyle and BeforeFocusNode handlers gray out and block rows that are
        /// not selectable.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList mRepositoryItemTreeListLookUpEditTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn mTreeListColumnTargetName;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit mRepositoryItemImageTextEdit;
        /// <summary>
        /// Uses Id and ParentId as key and parent fields to build group hierarchies, and allows
        /// multiple selection and file drops.
        /// </summary>
        private OfflineSourceTreeList mTreeListOfflineSource;
        /// <summary>
        /// Bound to IsActive; the designer's row rule restyles the whole row when the value equals
        /// false.
        /// </summary>
        private TreeListColumn mIsActiveColumn;
        /// <summary>
        /// Its changing handler applies the new state to all selected rows, and its changed handler
        /// commits the edit and validates again.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit mRepositoryItemCheckEdit;
    }
}
