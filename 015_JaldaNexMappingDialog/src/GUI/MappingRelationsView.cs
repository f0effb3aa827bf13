/*
 * Shows the mapping relations of the focused group in an editable grid and turns user actions into
 * commands on the bound view models. The constructor builds the controls, Load creates the grid
 * helper services, and Initialize stores the product flags, binds the grid's data source, new-row
 * position and drop marker to MappingsViewModel, wires keys, toolbar and drops to commands, and
 * configures three lazily built symbol providers. Setting MappingsViewModel rebuilds the context
 * menu and subscribes to its change and validation events; grid handlers then pick editors, block
 * read-only cells, draw errors and shortened names, and run row drag and drop. Most handlers use
 * mMappingsViewModel directly, so it has to be assigned before the user works with the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Specialized;
using DevComponents.DotNetBar;
using DevExpress.LookAndFeel;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using JaldaNex.BasicTypes;
using JaldaNex.DataExchange;
using JaldaNex.CommonDialogsContracts;
using JaldaNex.DataExchangeServer;
using JaldaNex.MappingDialog.DataModel;
using JaldaNex.MappingDialog.Converter;
using JaldaNex.MappingDialog.Helpers;
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.MappingDialog.ViewModel;
using JaldaNex.MappingDialog.Validation;
using ValidationErrorClass = JaldaNex.MappingDialog.Validation.ValidationErrorClass;
using JaldaNex.MappingDialog.Properties;
using Vector.Common.DevExpress;
using Vector.PopupList.Editors;
using Vector.PopupList.Data;
using Vector.SymbolSelection.Controls;
using Vector.ValidationFramework;
using Vector.WinFormsMvvm;
using JaldaNex.InternalExchangeDataServer;

using SymbolTypes = Vector.SymbolSelection.Controls.SymbolTypes;

namespace JaldaNex.MappingDialog.GUI
{
    public partial class MappingRelationsView : UserControl
    {
        #region Fields

        #region Data Provider

        /// <summary>
        /// Each provider is created and configured on first read of its matching property and then
        /// kept; this one backs the name editor for rows whose mapping type is eSymbolMapping.
        /// </summary>
        private SymbolListDataProvider mSymbolListDataProvider = null;
        /// <summary>
        /// Offers only namespaces; it backs the name editor for rows whose mapping type is neither
        /// eNone nor eSymbolMapping.
        /// </summary>
        private SymbolListDataProvider mNamespaceListDataProvider = null;
        /// <summary>
        /// Offers namespaces plus the allowed symbol types; it backs the name editor for new rows,
        /// rows without a model and eNone rows, and every picked symbol or namespace is added to
        /// its MRU list.
        /// </summary>
        private SymbolListDataProvider mAllDataProvider = null;

        #endregion

        /// <summary>
        /// Created in the Load handler rather than the constructor, so the event handlers that
        /// forward to these services depend on Load having run first.
        /// </summary>
        private XtraGridGeneralService mXtraGridService = null;
        private XtraGridMultiSelectEditService mMultiSelectEditService = null;
        private XtraGridKeyboardNavigationService mKeyboardNavigationService = null;

        /// <summary>
        /// Set by a left press on a data cell and by DragEnter; cleared by MouseUp, DragDrop,
        /// DragLeave and ShowingEditor. MouseMove starts a drag only while this is true.
        /// </summary>
        private bool mDragActive = false;
        
        /// <summary>
        /// Built once; its item list is replaced in CreateContextMenu each time a new
        /// MappingsViewModel is assigned.
        /// </summary>
        private MappingRelationsViewContextMenu mContextMenu = null;
        /// <summary>
        /// When true, Ctrl+E and the Add Variable entry offer environment variables as well as
        /// system variables.
        /// </summary>
        private bool mIsCANoe;
        private bool mIsCANoePEX;
        /// <summary>
        /// Decides whether the Add Function Bus Value entry is visible in the context menu.
        /// </summary>
        private bool mIsFunctionBusAvailable;
        /// <summary>
        /// Searches only the destination and source name columns.
        /// </summary>
        private GridViewSearchHelper mSearchHelper = null;
        #endregion

        #region Constructor

        public MappingRelationsView()
        {
            // Has to run first, because the search helper below takes the grid view and its
            // columns.
            InitializeComponent();

            mSearchHelper = new GridViewSearchHelper(mGridView, new List<GridColumn> { mColDestName, mColSourceName });
            mContextMenu = new MappingRelationsViewContextMenu();
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// The services get the fully built grid; multi-select editing is limited to the Active,
        /// Offset, Factor and Mapping columns.
        /// </summary>
        private void MappingRelationsView_Load(object sender, EventArgs e)
        {
            mXtraGridService = new XtraGridGeneralService(mGridView);
            mXtraGridService.InitAppearance();

            mMultiSelectEditService = new XtraGridMultiSelectEditService(mGridView, new GridColumn[] {mColSelect, mColOffset, mColFactor, mColMapping});
            mKeyboardNavigationService = new XtraGridKeyboardNavigationService(mGridView);
        }

        /// <summary>
        /// Raised after every change of MappingsViewModel, including a change to null.
        /// </summary>
        public event EventHandler MappingsViewModelChanged;

        #endregion

        #region Data Provider

        /// <summary>
        /// The flags are stored before SetBindings, because SetShortcutBindings reads mIsCANoe once
        /// when it computes the allowed types for Ctrl+E. Changing the flags after this call does
        /// not change that shortcut.
        /// </summary>
        internal void Initialize(bool isCANoe, bool isCANoePEX, bool isFunctionBusAvailable)
        {
            mIsCANoe = isCANoe;
            mIsCANoePEX = isCANoePEX;
            mIsFunctionBusAvailable = isFunctionBusAvailable;

            SetBindings();

            //initialize images
            InitTypeImageList();

            // Last step, so that the editors get their providers only after the bindings and the
            // image list exist.
            CreateAndConfigureDataProvider();
        }

        /// <summary>
        /// Swaps the designer image list for the shared one, then adds one combo item per image
        /// whose value equals its index. For example a DestTypeIndex of 3 shows image 3. Items are
        /// appended, so every call adds another full set.
        /// </summary>
        private void InitTypeImageList()
        {
            mTypeImageList = MappingHelper.MappingRelationViewImageList;

            mRepositoryItemImageComboBox1.SmallImages = mTypeImageList;
            mRepositoryItemImageComboBox2.SmallImages = mTypeImageList;

            for (int i = 0; i < mTypeImageList.Images.Count; i++)
            {
                mRepositoryItemImageComboBox1.Items.Add(new ImageComboBoxItem(String.Empty, i, i));
                mRepositoryItemImageComboBox2.Items.Add(new ImageComboBoxItem(String.Empty, i, i));
            }
        }

        /// <summary>
        /// Forward search runs on Enter in the search box, F3 in the grid and the next button;
        /// Shift+F3 and the previous button pass false to search backward. Each lambda reads the
        /// combo box text when the command runs. With no SearchViewModel nothing is bound.
        /// </summary>
        private void SetSearchBindings()
        {
            if (mSearchViewModel != null)
            {
                DataBinding.BindKeyUpToCommand(mComboBoxSearch, Keys.Enter, () => mSearchViewModel.SearchCommand, () => Tuple.Create(mSearchHelper, true, mComboBoxSearch.Text));
                DataBinding.BindKeyDownToCommand(mGridView, Keys.F3, () => mSearchViewModel.SearchCommand, () => Tuple.Create(mSearchHelper, true, mComboBoxSearch.Text));
                DataBinding.BindKeyDownToCommand(mGridView, Keys.F3 | Keys.Shift, () => mSearchViewModel.SearchCommand, () => Tuple.Create(mSearchHelper, false, mComboBoxSearch.Text));
                DataBinding.BindClickToCommand(mBtnSearchNext, () => mSearchViewModel.SearchCommand, () => Tuple.Create(mSearchHelper, true, mComboBoxSearch.Text));
                DataBinding.BindClickToCommand(mBtnSearchPrevious, () => mSearchViewModel.SearchCommand, () => Tuple.Create(mSearchHelper, false, mComboBoxSearch.Text));

                // Used to copy each newly added search text into the combo box history.
                mSearchViewModel.SearchItems.CollectionChanged += SearchItems_CollectionChanged;
            }
        }

        private void CreateAndConfigureDataProvider()
        {
            // Each property getter creates and configures its provider on first use, so this also
            // builds all three providers.
            mRepositoryItemPopupListEdit.DataProvider = SymbolListDataProvider;
            mNsRepositoryItemPopupListEdit.DataProvider = NamespaceListDataProvider;
            mAllRepositoryItemPopupListEdit.DataProvider = AllDataProvider;
        }

        /// <summary>
        /// If ConfigureDataProvider returns early because no MappingHelper instance exists, the
        /// bare provider is still cached and configuration is not tried again on later reads.
        /// </summary>
        private PopupListDataProvider SymbolListDataProvider
        {
            get
            {
                if (mSymbolListDataProvider == null)
                {
                    mSymbolListDataProvider = new SymbolListDataProvider();
                    ConfigureDataProvider(mSymbolListDataProvider);
                }

                return mSymbolListDataProvider;
            }
        }

        /// <summary>
        /// isNamespace makes the provider select namespaces only and skips the block that applies
        /// symbol access settings.
        /// </summary>
        private PopupListDataProvider NamespaceListDataProvider
        {
            get
            {
                if (mNamespaceListDataProvider == null)
                {
                    mNamespaceListDataProvider = new SymbolListDataProvider();
                    ConfigureDataProvider(mNamespaceListDataProvider, isNamespace: true);
                }

                return mNamespaceListDataProvider;
            }
        }

        /// <summary>
        /// all selects namespaces and then adds every symbol type allowed by the settings.
        /// </summary>
        private PopupListDataProvider AllDataProvider
        {
            get
            {
                if (mAllDataProvider == null)
                {
                    mAllDataProvider = new SymbolListDataProvider();
                    ConfigureDataProvider(mAllDataProvider, all: true);
                }

                return mAllDataProvider;
            }
        }

        /// <summary>
        /// The flag pairs give three setups. Both false: namespaces are not selected here and the
        /// allowed symbol types are added to the provider's own defaults. isNamespace: only
        /// VNamespace. all: VNamespace plus allowed types. With null settings, the namespace and
        /// all providers offer only namespaces. The early return happens before SuspendUpdate, so
        /// no suspension is left open.
        /// </summary>
        private void ConfigureDataProvider(SymbolListDataProvider dataProvider, bool isNamespace = false, bool all = false)
        {
            MappingHelper mappingHelper = MappingHelper.GetInstance();
            if (mappingHelper == null)
            {
                return;
            }

            // Paired with ResumeUpdate at the end of the method; every option change in between
            // sits inside this bracket.
            dataProvider.SuspendUpdate();
            dataProvider.DataSources.AdviseDataSource(mappingHelper.GetSymbolAccess());

            var settings = mappingHelper.SymbolAccessSettings;

            if (isNamespace || all)
            {
                dataProvider.SelectableSymbolTypes = Vector.PopupList.Data.SymbolTypes.VNamespace;
            }

            // True for the plain and the all provider when settings exist, and false for the
            // namespace provider.
            if (settings != null && (!isNamespace || all))
            {
                // Uses |= so the all provider keeps the VNamespace value set just above.
                dataProvider.SelectableSymbolTypes |= settings.AllowedVSymbolTypes;
                dataProvider.Options.VisibleSignalDataTypes = settings.AllowedVSignalDataTypes;
                dataProvider.Options.VisibleEnvVarDataTypes = settings.AllowedVEnvVarDataTypes;
                dataProvider.Options.VisibleSysVarDataTypes = settings.AllowedVSysVarDataTypes;
                // Both access directions are always shown, whatever the settings say.
                dataProvider.Options.VisibleEnvVarAccessTypes = EnvVarAccessTypes.Get | EnvVarAccessTypes.Set;
                dataProvider.Options.VisibleSysVarAccessTypes = SysVarAccessTypes.Get | SysVarAccessTypes.Set;
                dataProvider.Options.VisibleBusTypes = settings.AllowedSignalBusFilterTypes;
                dataProvider.Options.VisibleSysVarAnlyzLocalModes = settings.AllowedVSysVarAnlyzLocalMode;
                dataProvider.Options.ShowSymbolsWithoutTxNode = settings.ShowSymbolsWithoutTxNode;
                dataProvider.Options.VisibleFunctionBusVEDataTypes = settings.AllowedVFbVeDataTypes;
            }

            dataProvider.AdviseSymbolSelectionDialog(mappingHelper.GetSymbolSelectionDialog());
            // The visible MRU items are walked from last to first and items that are not
            // SymbolSelectionItem are dropped. For example visible items A, B, C reach
            // InsertMRUSymbols as C, B, A.
            var symbolMRUList = mappingHelper.GetSymbolMRUList();
            if (symbolMRUList != null)
            {
                var symbolSelectionItems = new List<SymbolSelectionItem>();
                var items = symbolMRUList.GetVisibleItems();
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    SymbolSelectionItem item = items[i] as SymbolSelectionItem;
                    if (item != null)
                    {
                        symbolSelectionItems.Add(item);
                    }
                }
                dataProvider.InsertMRUSymbols(symbolSelectionItems.ToArray());
            }
            dataProvider.ResumeUpdate();
        }

        #endregion

        #region Properties

        private MappingsViewModel mMappingsViewModel;
        /// <summary>
        /// Assigning the same instance returns at once and raises no event.
        /// </summary>
        public MappingsViewModel MappingsViewModel
        {
            get
            {
                return mMappingsViewModel;
            }
            set
            {
                if (mMappingsViewModel == value)
                {
                    return;
                }

                // Unsubscribes from the old model first, so its property and validation events
                // stop reaching this grid.
                if (mMappingsViewModel != null)
                {
                    mMappingsViewModel.PropertyChanged -= mMainViewModel_PropertyChanged;
                    mMappingsViewModel.Validated -= mMappingsViewModel_Validated;
                }

                mMappingsViewModel = value;

                if (mMappingsViewModel != null)
                {
                    // The menu takes the command objects of this model as values, so it has to be
                    // rebuilt for every new model.
                    CreateContextMenu();
                    mMappingsViewModel.PropertyChanged += mMainViewModel_PropertyChanged;
                    mMappingsViewModel.Validated += mMappingsViewModel_Validated;
                }

                FireMappingsViewModelChanged();
            }
        }

        private void FireMappingsViewModelChanged()
        {
            if (MappingsViewModelChanged != null)
            {
                MappingsViewModelChanged(this, EventArgs.Empty);
            }
        }

        private SearchViewModel mSearchViewModel;
        /// <summary>
        /// Each new instance re-runs SetSearchBindings; a null value leaves the existing bindings
        /// and subscriptions as they are.
        /// </summary>
        public SearchViewModel SearchViewModel
        {
            get
            {
                return mSearchViewModel;
            }
            set
            {
                if (mSearchViewModel == value)
                {
                    return;
                }

                mSearchViewModel = value;
                SetSearchBindings();
            }
        }

        /// <summary>
        /// One list is reused for every drag; StartDragDrop clears and refills it with the selected
        /// rows, and MouseUp, ShowingEditor and a cancelled drop clear it again.
        /// </summary>
        private IList<MappingRelationViewModel> mDragSource = new List<MappingRelationViewModel>();

        private int mDropTargetRowHandle;
        /// <summary>
        /// Bound one-way from the view model. A negative value means no marker, and the paint
        /// handler returns early for it. Equal values skip the refresh.
        /// </summary>
        public int DropTargetRowHandle
        {
            get
            {
                return mDropTargetRowHandle;
            }
            set
            {
                if (mDropTargetRowHandle == value)
                {
                    return;
                }
                mDropTargetRowHandle = value;
                // Refresh repaints the grid, so mGridControl_Paint redraws the insertion marker at
                // the new row.
                mGridControl.Refresh();
            }
        }



        #endregion

        #region Private Members

        /// <summary>
        /// Without a MappingHelper instance none of the bindings, shortcuts or toolbar commands are
        /// set up. Editability is decided once here from the measurement state and the PEX flag,
        /// and it is not updated later by this code.
        /// </summary>
        private void SetBindings()
        {
            if (MappingHelper.GetInstance() == null)
            {
                return;
            }

            mGridView.OptionsBehavior.Editable = (!MappingHelper.GetInstance().IsMeasurementRunning 
                                                  && !MappingHelper.GetInstance().IsCANoePEX);

            // Path binding, so the grid follows whichever group becomes CurrentFocusedGroup and
            // its relation list.
            DataBinding.BindToPropertyPathOneWay(() => mGridControl.DataSource, () => MappingsViewModel.CurrentFocusedGroup.MappingRelationsViewModelList);

            DataBinding.BindToPropertyPathOneWay(() => mGridView.OptionsView.NewItemRowPosition, () => MappingsViewModel.CurrentFocusedGroup, new SpecialConverter());

            // Lets the view model move the drop marker; the setter above repaints.
            DataBinding.BindToPropertyPathOneWay(() => DropTargetRowHandle, () => MappingsViewModel.DropTargetRowHandle);

            // command handlung mit selections
            mGridView.SelectionChanged += mGridView_SelectionChanged;

            // The three definitions offer two move commands and one copy command for dropped data.
            // DataObject2ViewModelConverter turns the dropped data object into command input, and
            // the grid view lambda supplies the target view.
            DataBinding.BindObjectsDropToCommands(mGridView.GridControl,
                new[] 
                {
                    new DropBindingDefinition(DragDropEffects.Move, DragAndDropKeyStates.None, () => MappingsViewModel.MoveMappingRelationInternallyCommand),
                    new DropBindingDefinition(DragDropEffects.Move, DragAndDropKeyStates.None, () => MappingsViewModel.AssignSymbolCommand),
                    new DropBindingDefinition(DragDropEffects.Copy, DragAndDropKeyStates.None, () => MappingsViewModel.DragFileCommand),
                },
                new DataObject2ViewModelConverter(),
                () => mGridView);

            SetShortcutBindings();
            SetToolStripBindings();
        }

        /// <summary>
        /// RefreshData reloads rows only when the validation asks for it; Invalidate always runs so
        /// CustomDrawCell redraws the error marks.
        /// </summary>
        private void mMappingsViewModel_Validated(object sender, ValidatedEventArgs e)
        {
            // validations may have switched sub logical groups depending on view's model
            if (e.DataRefreshRequired)
            {
                mGridView.RefreshData();
            }
            mGridView.Invalidate();
        }

        #region Bindings

        /// <summary>
        /// The lambdas build command parameters at key time, so they always use the current group,
        /// selection, focused row and focused column. The add commands take an object array of
        /// symbol type, group, focused row and column.
        /// </summary>
        private void SetShortcutBindings()
        {
            DataBinding.BindKeyDownToCommand(mGridView, Keys.Delete, () => MappingsViewModel.DeleteMappingRelationsCommand, 
                () => Tuple.Create(MappingsViewModel.CurrentLogicalGroup, GetSelectedItems()));

            // Computed once at binding time and captured by the Ctrl+E lambda.
            SymbolTypes sysVarAllowedSymbolTypes = (mIsCANoe ? SymbolTypes.VEnvVar | SymbolTypes.VSysVar : SymbolTypes.VSysVar);

            DataBinding.BindKeyDownToCommand(mGridView, Keys.Control | Keys.I, () => MappingsViewModel.AddSymbolCommand, 
                () => new object[] { SymbolTypes.VSignal, MappingsViewModel.CurrentLogicalGroup, GetFocusedItem(), mGridView.FocusedColumn });
            DataBinding.BindKeyDownToCommand(mGridView, Keys.Control | Keys.E, () => MappingsViewModel.AddSymbolCommand, 
                () => new object[] { sysVarAllowedSymbolTypes, mMappingsViewModel.CurrentLogicalGroup, GetFocusedItem(), mGridView.FocusedColumn });

            DataBinding.BindKeyDownToCommand(mGridView, Keys.Control | Keys.X, () => MappingsViewModel.CutMappingRelationCommand,
                () => Tuple.Create(mMappingsViewModel.CurrentLogicalGroup, GetSelectedItems()));
            DataBinding.BindKeyDownToCommand(mGridView, Keys.Control | Keys.C, () => MappingsViewModel.CopyMappingRelationCommand,
                GetSelectedItems);
            DataBinding.BindKeyDownToCommand(mGridView, Keys.Control | Keys.V, () => MappingsViewModel.PasteCommand, 
                () => Tuple.Create(mMappingsViewModel.CurrentLogicalGroup, GetFocusedItem(), mGridView.FocusedColumn));
        }

        /// <summary>
        /// Activate all gets every row, insert gets the group and the focused row, delete gets the
        /// selected rows, and the formula assistant gets only the focused row.
        /// </summary>
        private void SetToolStripBindings()
        {
            DataBinding.BindClickToCommand(mBtnActivateAllRelations, () => MappingsViewModel.ActivateCommand, GetAllItems);
            DataBinding.BindClickToCommand(mBtnInsertRelation, () => MappingsViewModel.InsertNewRelationCommand,
                () => Tuple.Create(mMappingsViewModel.CurrentLogicalGroup, GetFocusedItem()));
            DataBinding.BindClickToCommand(mBtnDeleteRelations, () => MappingsViewModel.DeleteMappingRelationsCommand,
                () => Tuple.Create(mMappingsViewModel.CurrentLogicalGroup, GetSelectedItems()));
            DataBinding.BindClickToCommand(mBtnFormulaAssistant, () => MappingsViewModel.ShowFormulaAssistantCommand, GetFocusedItem);
        }

        /// <summary>
        /// Builds seven sections of menu entries. Each entry gets a command, a parameter lambda
        /// evaluated when it is used, and a predicate; most predicates require a current logical
        /// group. The commands are read from MappingsViewModel here, which is why the setter calls
        /// this again for each new model.
        /// </summary>
        private void CreateContextMenu()
        {
            if (MappingsViewModel == null)
            {
                return;
            }

            // Same rule as in SetShortcutBindings: with mIsCANoe set, Add Variable also offers
            // environment variables.
            SymbolTypes sysVarAllowedSymbolTypes = (mIsCANoe ? SymbolTypes.VEnvVar | SymbolTypes.VSysVar : SymbolTypes.VSysVar);
            mContextMenu.MenuItems = new List<ContextMenuItemBase>()
            {                
                
                new ContextMenuSection(new List<ContextMenuItemDefinition>()
                {
                    new ContextMenuItemDefinition(Resources.AddMappingRelation, MappingsViewModel.InsertNewRelationCommand,
                        () => Tuple.Create(MappingsViewModel.CurrentLogicalGroup, GetFocusedItem()), 
                        null, () => MappingsViewModel.CurrentLogicalGroup != null)
                }),

                new ContextMenuSection(new List<ContextMenuItemDefinition>
                {
                    new ContextMenuItemDefinition(Resources.AddFunctionBusValue, MappingsViewModel.AddSymbolCommand, 
                        () => new object[] { SymbolTypes.VFunctionBusValue, MappingsViewModel.CurrentLogicalGroup, GetFocusedItem(), mGridView.FocusedColumn}, 
                        null, IsFunctionBusValueVisible),
                    new ContextMenuItemDefinition(Resources.AddSignal, MappingsViewModel.AddSymbolCommand, 
                        () => new object[] { SymbolTypes.VSignal, MappingsViewModel.CurrentLogicalGroup, GetFocusedItem(), mGridView.FocusedColumn }, 
                        null, IsSignalEntryVisible, Resources.AddSignalShortcutText),
                    new ContextMenuItemDefinition(Resources.AddVariable, MappingsViewModel.AddSymbolCommand, 
                        () => new object[] { sysVarAllowedSymbolTypes, MappingsViewModel.CurrentLogicalGroup, GetFocusedItem(), mGridView.FocusedColumn }, null, 
                        () => MappingsViewModel.CurrentLogicalGroup != null, Resources.AddVariableShortcutText)
                }),
                
                new ContextMenuSection(new List<ContextMenuItemDefinition>
                {
                    new ContextMenuItemDefinition(Resources.AddSysVarNamespace, MappingsViewModel.AddSymbolCommand, 
                        () => new object[] { SymbolTypes.VNamespace, MappingsViewModel.CurrentLogicalGroup, GetFocusedItem(), mGridView.FocusedColumn }, 
                        null, () => MappingsViewModel.CurrentLogicalGroup != null)
                }),

                new ContextMenuSection(new List<ContextMenuItemDefinition>()
                {
                    new ContextMenuItemDefinition(Resources.Activate, MappingsViewModel.ActivateCommand, 
                        () => GetSelectedItems(), null, () => MappingsViewModel.CurrentLogicalGroup != null),
                    new ContextMenuItemDefinition(Resources.Deactivate, MappingsViewModel.DeactivateCommand, 
                        () => GetSelectedItems(), null, () => MappingsViewModel.CurrentLogicalGroup != null),
                    new ContextMenuItemDefinition(Resources.DeactivateAllInvalidRelations, MappingsViewModel.DeactivateAllInvalidRelationsCommand, 
                        () => GetSelectedItems(), null, () => MappingsViewModel.CurrentLogicalGroup != null)
                }),
                
                new ContextMenuSection(new List<ContextMenuItemDefinition>()
                {
                    new ContextMenuItemDefinition(Resources.DeleteMappingRelation, MappingsViewModel.DeleteMappingRelationsCommand, 
                        () => Tuple.Create(MappingsViewModel.CurrentLogicalGroup, GetSelectedItems()), 
                        null, () => MappingsViewModel.CurrentLogicalGroup != null, Resources.DeleteShortcutText),
                    new ContextMenuItemDefinition(Resources.DeleteAllMappingRelations, MappingsViewModel.DeleteMappingRelationsCommand, 
                        () => Tuple.Create(MappingsViewModel.CurrentLogicalGroup, GetAllItems()), 
                        null, () => MappingsViewModel.CurrentLogicalGroup != null)
                }),
                    
                new ContextMenuSection(new List<ContextMenuItemDefinition>()
                {
                    new ContextMenuItemDefinition(Resources.CutMappingRelation, MappingsViewModel.CutMappingRelationCommand, 
                        () => Tuple.Create(MappingsViewModel.CurrentLogicalGroup, GetSelectedItems()), 
                        null, () => MappingsViewModel.CurrentLogicalGroup != null, Resources.CutShortcutText),
                    new ContextMenuItemDefinition(Resources.CopyMappingRelation, MappingsViewModel.CopyMappingRelationCommand, 
                        GetSelectedItems, null, 
                        () => MappingsViewModel.CurrentLogicalGroup != null, Resources.CopyShortcutText),
                    new ContextMenuItemDefinition(Resources.PasteMappingRelation, MappingsViewModel.PasteCommand, 
                        () => Tuple.Create(MappingsViewModel.CurrentLogicalGroup, GetFocusedItem(), mGridView.FocusedColumn), 
                        null, () => MappingsViewModel.CurrentLogicalGroup != null, Resources.PasteShortcutText)
                }),
                
                    new ContextMenuSection(new List<ContextMenuItemDefinition>()
                {
                    new ContextMenuItemDefinition(Resources.FormulaAssistantMenuEntry, MappingsViewModel.ShowFormulaAssistantCommand, 
                        GetFocusedItem, null, () => MappingsViewModel.CurrentLogicalGroup != null)
                }),
            };
        }

        /// <summary>
        /// Needs both a current logical group and function bus support from Initialize.
        /// </summary>
        private bool IsFunctionBusValueVisible()
        {
            return (MappingsViewModel.CurrentLogicalGroup != null) && mIsFunctionBusAvailable;
        }

        private bool IsSignalEntryVisible()
        {
            return MappingsViewModel.CurrentLogicalGroup != null;
        }

        #endregion

        /// <summary>
        /// SelectedMappingRelations rebuilds the grid selection by the index of each relation in
        /// the current group's list and focuses the first one; with none selected the focus goes to
        /// handle -1. List index and row handle can match because the designer turns off sorting,
        /// grouping and filtering.
        /// </summary>
        private void mMainViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == NameOfHelper.GetNameOf(() => MappingsViewModel.SelectedMappingRelations))
            {
                int firstSelected = -1;

                mGridView.ClearSelection();
                foreach (var relation in mMappingsViewModel.SelectedMappingRelations)
                {
                    var row = mMappingsViewModel.CurrentLogicalGroup.MappingRelationsViewModelList.IndexOf(relation);
                    mGridView.SelectRow(row);
                    
                    if (firstSelected == -1)
                    {
                        firstSelected = row;
                    }
                }
                // firstSelected is still -1 when the collection is empty, which leaves no row
                // focused.
                mGridView.FocusedRowHandle = firstSelected;
            }
            else if (e.PropertyName == NameOfHelper.GetNameOf(() => MappingsViewModel.BulkDataHandling))
            {
                // BeginUpdate and EndUpdate pair up, so every true has to be followed by a false
                // before the grid paints again.
                if (mMappingsViewModel.BulkDataHandling)
                {
                    mGridView.BeginUpdate();
                }
                else
                {
                    mGridView.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Picks an editor per cell. Name cells get the all editor when there is no row object, no
        /// model or type eNone, the symbol editor for eSymbolMapping and the namespace editor for
        /// every other type. Factor and Offset switch to the read-only text editor, Mapping to the
        /// read-only combo box; other columns keep their designer editors.
        /// </summary>
        private void mGridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            var viewModel = mGridView.GetRow(e.RowHandle) as MappingRelationViewModel;
            // Both name columns share this logic, so source and destination of a row always use
            // the same editor.
            if (e.Column == mColDestName || e.Column == mColSourceName)
            {
                if (viewModel != null)
                {
                    if (viewModel.Model == null || viewModel.MappingType == MappingTypes.eNone)
                    {
                        e.RepositoryItem = mAllRepositoryItemPopupListEdit;
                        return;
                    }

                    switch (viewModel.MappingType)
                    {
                        case MappingTypes.eSymbolMapping:
                            e.RepositoryItem = mRepositoryItemPopupListEdit;
                            return;

                        default:
                            e.RepositoryItem = mNsRepositoryItemPopupListEdit;
                            return;
                    }
                }
                else
                {
                    e.RepositoryItem = mAllRepositoryItemPopupListEdit;
                    return;
                }
            }
            
            if (e.Column == mColFactor || e.Column == mColOffset)
            {
                // The read-only editor goes with the ShowingEditor check, which also cancels
                // editing of these cells.
                e.RepositoryItem = (viewModel != null && viewModel.OffsetFactorAreReadOnly) ? mRepositoryItemTextEditDisabled : mRepositoryItemTextEdit;
                return;
            }

            if (e.Column == mColMapping)
            {
                e.RepositoryItem = (viewModel != null && viewModel.AssignmentIsReadOnly) ? mRepositoryItemComboBoxDisabled : mRepositoryItemMappingComboBox;
                return;
            }
        }

        /// <summary>
        /// The service gets the event first; then SuggestRequery asks for command availability to
        /// be checked again, because command parameters depend on the focused column.
        /// </summary>
        private void mGridView_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            if (DesignMode)
            {
                return;
            }

            mXtraGridService.FocusedColumnChanged(e);

            CommandManager.SuggestRequery();
        }

        /// <summary>
        /// Selection feeds the delete, cut, copy and activate parameters, so availability is
        /// checked again.
        /// </summary>
        private void mGridView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CommandManager.SuggestRequery();
        }

        private void mGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (DesignMode)
            {
                return;
            }
            
            // The service gets the event first; then SuggestRequery has availability re-checked,
            // because the insert, paste and formula parameters use the focused row.
            mXtraGridService.FocusedRowChanged(e);
 
            CommandManager.SuggestRequery();
        }

        private void mGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // in some cases the server delivers mouse move messages while showing editor which results in activating hover.
            mDragActive = false;
            // Clearing the drag list and the marker here keeps an editor from opening into a
            // half-started drag.
            mDragSource.Clear();
            // Goes through the view model, and the binding then sets DropTargetRowHandle back to
            // -1 on this view.
            mMappingsViewModel.DropTargetRowHandle = -1;

            //delivering "true" if the assignment-combobox in mapping column should be disabled
            if (mGridView.FocusedColumn == mColMapping)
            {
                var viewModel = mGridView.GetFocusedRow() as MappingRelationViewModel;
                // Only one column can be focused, so at most one of the two checks sets Cancel.
                e.Cancel = (viewModel != null) && viewModel.AssignmentIsReadOnly;
            }

            //delivering "true" if offset and factor should be disabled
            if (mGridView.FocusedColumn == mColFactor || mGridView.FocusedColumn == mColOffset)
            {
                var viewModel = mGridView.GetFocusedRow() as MappingRelationViewModel;
                e.Cancel = ((viewModel != null) && viewModel.OffsetFactorAreReadOnly);
            }
        }

        private void mGridView_ShownEditor(object sender, EventArgs e)
        {
            // Editor keys go to the navigation service in three places: editor shown, grid key and
            // editor key down.
            mKeyboardNavigationService.GridViewShownEditor();
        }

        private void mGridControl_ProcessGridKey(object sender, KeyEventArgs e)
        {
            mKeyboardNavigationService.GridControlProcessGridKey(e);
        }

        private void mGridControl_EditorKeyDown(object sender, KeyEventArgs e)
        {
            mKeyboardNavigationService.GridControlEditorKeyDown(e);
        }

        /// <summary>
        /// Marks Ctrl+C, F, V and X as handled so the grid's own key handling does not run; the
        /// commands are bound separately in SetShortcutBindings. &amp;&amp; binds tighter than ||,
        /// so the first part needs exactly Ctrl, no open editor and no running measurement, while
        /// IsCANoePEX alone suppresses these four keys with any modifiers.
        /// </summary>
        private void mGridView_KeyDown(object sender, KeyEventArgs e)
        {
            var modifierKeys = ModifierKeys;
            switch (e.KeyCode)
            {
                // Event is handled separately. This only prevents from handling general grid key events
                case Keys.C:
                case Keys.F:
                case Keys.V:
                case Keys.X:
                    if ((modifierKeys == Keys.Control) && (mGridView.ActiveEditor == null) && !MappingHelper.GetInstance().IsMeasurementRunning || MappingHelper.GetInstance().IsCANoePEX)
                    {
                        e.SuppressKeyPress = true;
                        e.Handled = true;
                    }
                    break;                
            }
        }

        /// <summary>
        /// Runs for every cell and does nothing when there is no view model or validator, not even
        /// the foreground color. Otherwise it draws validation errors for cells mapped to a model
        /// property, paints the empty area right of the last column, shortens the name texts to fit
        /// and sets the text color. Handled stays false so default painting uses these changes.
        /// </summary>
        private void mGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (mMappingsViewModel == null || mMappingsViewModel.GUIValidator == null)
            {
                return;
            }

            var view = e.Column.View as GridView;
            var relationViewModel = view.GetRow(e.RowHandle) as MappingRelationViewModel;
            string propertyName = GetModelPropertyName(relationViewModel, e.Column);
            // The validator keys its errors by data source row index, not by visible row handle.
            int dataSourceRowIndex = mGridView.GetDataSourceRowIndex(e.RowHandle);
            
            // Columns with no model property, such as the type icons and operator columns, get no
            // error display.
            if (propertyName != "")
            {
                ModelElementCollection errors = new ModelElementCollection();
                if (relationViewModel != null)
                {
                    errors.AddModelElement(relationViewModel.Model, propertyName);
                    mMappingsViewModel.GUIValidator.Grid.DisplayErrorWithoutMapping(e.Column, dataSourceRowIndex, e, errors);
                }   
            }

            // An expanded master row gets no bottom line in the area painted below.
            bool masterRowExpanded = view.GetMasterRowExpanded(e.RowHandle);

            // ***Bugfix*** for grid drawing problems (e.g. row becomes visible only when moving at the edge after maximum visible 
            // amount is reached; or as an effect if only a part of the row is visible display effects are different compared to 
            // rows that are completely visible)               
            if (e.Column == view.VisibleColumns[view.VisibleColumns.Count - 1])
            {
                // Only the last visible column paints the gap, so it is drawn once per row.
                GridViewInfo viewInfo = view.GetViewInfo() as GridViewInfo;
                // Example: a column panel of 800 pixels with columns totalling 700 gives a gap of
                // 100; nothing is drawn when the columns fill or exceed the panel.
                int rightGap = viewInfo.ViewRects.ColumnPanelWidth - viewInfo.ViewRects.ColumnTotalWidth;
                
                if (rightGap > 0)
                {
                    // The clip is widened to the right by gap minus 3, 97 pixels in the example,
                    // so drawing past the cell bounds is not cut off.
                    var clip = new Rectangle((int)e.Graphics.ClipBounds.X, (int)e.Graphics.ClipBounds.Y, 
                        (int)e.Graphics.ClipBounds.Width + rightGap - 3, (int)e.Graphics.ClipBounds.Height);
                    e.Graphics.Clip = new Region(clip);

                    var background = view.PaintAppearance.Row.GetBackBrush(e.Cache);

                    // ***Bugfix*** for grid drawing problems. For rows inside the visible scrollable area the correct background
                    // settings must be adjusted manually.
                    if (!view.IsNewItemRow(e.RowHandle))
                    {
                        // Handles 0, 2, 4 take the odd-row brush when that style is on, and
                        // handles 1, 3, 5 the even-row brush. The designer enables only even rows,
                        // so handles 1, 3, 5 get that brush and the rest keep the plain row brush.
                        // The new-item row keeps the plain row brush.
                        if (((e.RowHandle % 2) == 0) && view.OptionsView.EnableAppearanceOddRow)
                        {
                            background = view.PaintAppearance.OddRow.GetBackBrush(e.Cache);
                        }
                        else if (((e.RowHandle % 2) == 1) && view.OptionsView.EnableAppearanceEvenRow)
                        {
                            background = view.PaintAppearance.EvenRow.GetBackBrush(e.Cache);
                        }

                        // Selected rows take the selection brush in the focused view, or the
                        // hidden-selection brush when the grid has lost focus while this view
                        // remains its focused view.
                        if (view.IsRowSelected(e.RowHandle))
                        {
                            if (view.IsFocusedView)
                            {
                                background = view.PaintAppearance.SelectedRow.GetBackBrush(e.Cache);
                            }
                            else if (!view.GridControl.Focused && view.GridControl.FocusedView == view)
                            {
                                background = view.PaintAppearance.HideSelectionRow.GetBackBrush(e.Cache);
                            }
                        }
                    }
                    
                    // Starts one pixel right of the cell, one pixel higher and three taller than
                    // it. With the 100 pixel gap it is 97 pixels wide.
                    var extendBounds = new Rectangle(e.Bounds.Right + 1, e.Bounds.Y - 1, rightGap - 3, e.Bounds.Height + 3);
                    var linePen = view.PaintAppearance.HorzLine.GetBackPen(e.Cache);
                    if (!masterRowExpanded)
                    {
                        e.Graphics.DrawLine(linePen, extendBounds.X, extendBounds.Y + extendBounds.Height - 1, 
                            extendBounds.Right, extendBounds.Bottom - 1);
                    }

                    // The fill leaves out the last pixel row so the line drawn above stays
                    // visible.
                    e.Graphics.FillRectangle(background, extendBounds.X + 1, extendBounds.Y, extendBounds.Width, extendBounds.Height - 1);
                }
            }

            if (e.Column == mColSourceName)
            {
                if (relationViewModel != null && relationViewModel.Model != null && relationViewModel.Model.SourceSsi != null)
                {
                    // Worked example: a 150 pixel cell that is focused and has an error gives 4 +
                    // 23 + 20 = 47, so the name is shortened to fit 103 pixels. Unfocused without
                    // error it fits 146.
                    int textReduction = 4; // falls die "x"-Area angezeigt wird und der Inhalt eingekürzt werden soll muss dies in einem reduzierten Text resultieren
                    if (mGridView.FocusedColumn == e.Column && mGridView.FocusedRowHandle == e.RowHandle)
                    {
                        textReduction += 23;
                    }

                    if (mMappingsViewModel.GUIValidator != null && mMappingsViewModel.GUIValidator.Grid.HasErrors(e.Column, dataSourceRowIndex))
                    {
                        textReduction += 20;
                    }
                    
                    // Without a configured value object the grid keeps its default text for the
                    // cell.
                    if (relationViewModel.Model.SourceConfigValueObject != null)
                    {
                        e.DisplayText = relationViewModel.Model.SourceConfigValueObject.GetShortenedNameForDisplay(
                                IConfiguredValueObject.NameDisplay.Name, e.Graphics, e.Appearance.Font, Convert.ToInt32(e.Bounds.Width - textReduction));
                    }
                }
            }
            

            if (e.Column == mColDestName)
            {
                if (relationViewModel != null && relationViewModel.Model != null && relationViewModel.Model.DestSsi != null)
                {
                    // Same width reduction as the source column: 4, plus 23 when focused, plus 20
                    // with an error.
                    int textReduction = 4; // falls die "x"-Area angezeigt wird und der Inhalt eingekürzt werden soll muss dies in einem reduzierten Text resultieren
                    if (mGridView.FocusedColumn == e.Column && mGridView.FocusedRowHandle == e.RowHandle)
                    {
                        textReduction += 23;
                    }

                    if (mMappingsViewModel.GUIValidator != null && mMappingsViewModel.GUIValidator.Grid.HasErrors(e.Column, dataSourceRowIndex))
                    {
                        textReduction += 20;
                    }

                    if (relationViewModel.Model.DestConfigValueObject != null)
                    {
                        e.DisplayText = relationViewModel.Model.DestConfigValueObject.GetShortenedNameForDisplay(
                            IConfiguredValueObject.NameDisplay.Name, e.Graphics, e.Appearance.Font, Convert.ToInt32(e.Bounds.Width - textReduction));
                    }
                }
            }

            // Set for every cell, so the read-only gray and selection colors cover all columns.
            e.Appearance.ForeColor = GetForeGroundColor(e.RowHandle, e.Column);

            // false leaves painting to the grid, which then uses the changed display text and
            // color.
            e.Handled = false;
        }

        /// <summary>
        /// Replaces the grid's own reaction to an unparsable value. It starts validation of all
        /// groups and records a number-format error twice: on the model property of the focused
        /// cell and on the logical group's Name, so the error shows for both the relation and its
        /// group. The display depth is then updated and the grid redrawn.
        /// </summary>
        private void mGridView_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
            mMappingsViewModel.GUIValidator.Groups.BeginModelValidationForAllGroups();
            mMappingsViewModel.GUIValidator.Grid.ShowErrorIconInActiveEditor = true;
            // The focused row is read as a relation view model and its Model and LogicalGroup are
            // used directly below.
            MappingRelationViewModel viewModel = mGridView.GetRow(mGridView.FocusedRowHandle) as MappingRelationViewModel;
            string propertyName = GetModelPropertyName(viewModel, mGridView.FocusedColumn);
            mMappingsViewModel.GUIValidator.ResultCollector.SetErrorText(ValidationErrorClass.FormatError, viewModel.Model, propertyName, Resources.Validation_FormatNumber, ValidationResultDepth.FocusedSessionElement);
            mMappingsViewModel.GUIValidator.ResultCollector.SetErrorText(ValidationErrorClass.FormatError, viewModel.Model.LogicalGroup, NameOfHelper.GetNameOf(() => viewModel.Model.LogicalGroup.Name), Resources.Validation_FormatNumber, ValidationResultDepth.FocusedSessionElement);
            mMappingsViewModel.GUIValidator.Groups.UpdateValidationDisplayDepthAfterValidation(ValidationDisplayDepth.Grid);
            mGridView.Invalidate();
        }

        /// <summary>
        /// Maps the five editable data columns to their model property names. All other columns
        /// return an empty string, which callers treat as no validation target.
        /// </summary>
        private string GetModelPropertyName(MappingRelationViewModel modelElement, GridColumn gridColumn)
        {
            string propertyName = "";
            if (gridColumn == mColDestName)
            {
                propertyName = NameOfHelper.GetNameOf(() => modelElement.Model.DestSsi);
            }
            else if (gridColumn == mColSourceName)
            {
                propertyName = NameOfHelper.GetNameOf(() => modelElement.Model.SourceSsi);
            }
            else if (gridColumn == mColFactor)
            {
                propertyName = NameOfHelper.GetNameOf(() => modelElement.Model.Factor);
            }
            else if (gridColumn == mColOffset)
            {
                propertyName = NameOfHelper.GetNameOf(() => modelElement.Model.Offset);
            }
            else if (gridColumn == mColMapping)
            {
                propertyName = NameOfHelper.GetNameOf(() => modelElement.Model.MappingType);
            }

            return propertyName;
        }

        private void mRepositoryItemCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Closes the editor at once, so a checkbox click is committed to the row without
            // waiting for focus to leave the cell.
            mGridView.CloseEditor();
        }

        // tooltips
        private void mToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Looks only at cells of the main grid view. A cell whose model property has a
            // validation error gets no tooltip from here, and neither does a cell with empty hint
            // text.
            if (e.SelectedControl == mGridControl)
            {
                GridView view = mGridControl.GetViewAt(e.ControlMousePosition) as GridView;

                if (view == mGridView)
                {
                    GridHitInfo hInfo = mGridView.CalcHitInfo(e.ControlMousePosition);
                    if (hInfo != null && hInfo.Column != null && hInfo.InRowCell)
                    {
                        //get the cell hint text
                        var cellText = GetCellHintText(hInfo.Column, hInfo.RowHandle);

                        //Check if Text field of cell editor (emedittext) has a validation error. In this case do not view tooltip
                        MappingRelationViewModel viewModel = view.GetRow(hInfo.RowHandle) as MappingRelationViewModel;
                        string propertyName = GetModelPropertyName(viewModel, hInfo.Column);

                        if (propertyName != "" && viewModel != null 
                            && mMappingsViewModel.GUIValidator.General.HasErrors(viewModel.Model, propertyName))
                        {
                            return;
                        }

                        //show tooltip if cell tooltip text is available
                        if (!String.IsNullOrEmpty(cellText))
                        {
                            // The tooltip is keyed by row handle and column, so a new tooltip
                            // appears when the mouse moves to another cell.
                            e.Info = new ToolTipControlInfo(
                                new CellToolTipInfo(hInfo.RowHandle, hInfo.Column, "cell"),
                                cellText);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// The symbol editor and the namespace editor share the same copy logic; the all editor has
        /// no copy handler.
        /// </summary>
        private void mRepositoryItemPopupListEdit_CopyToClipboard(object sender, PopupListEditClipboardEventArgs args)
        {
            CopyPopupListSymbolToClipboard(args);
        }

        /// <summary>
        /// Copies only list items that carry a symbol selection item. For a namespace it first sets
        /// the bus type to unknown and the database name to the full name; this changes the item
        /// held by the list, not a copy.
        /// </summary>
        private static void CopyPopupListSymbolToClipboard(PopupListEditClipboardEventArgs args)
        {
            if (args.Value != null && args.Value.Item != null)
            {
                SymbolListItem symbolListItem = args.Value.Item as SymbolListItem;
                if (symbolListItem != null && symbolListItem.SymbolSelectionItem != null)
                {
                    SymbolSelectionItem ssi = symbolListItem.SymbolSelectionItem;
                    if (ssi.ItemType == SymbolItemType.DBNamespace)
                    {
                        ssi.BusType = BusType.BUSTYPE_UNKNOWN;
                        ssi.DatabaseName = ssi.FullName;
                    }

                    JaldaNex.DataExchange.Clipboard.CopySymbolicData(ssi, null, ssi.FullName);
                }
            }
        }

        private void mNsRepositoryItemPopupListEdit_CopyToClipboard(object sender, PopupListEditClipboardEventArgs args)
        {
            CopyPopupListSymbolToClipboard(args);
        }

        /// <summary>
        /// The services see every press first. Any held modifier key returns before drag
        /// preparation and the selection change, so Ctrl and Shift clicks keep the grid's own
        /// multi-select. A left press in a data row records the hit, and with a column it also arms
        /// dragging. A press outside the selection, including a right click, selects just that row.
        /// </summary>
        private void mGridView_MouseDown(object sender, MouseEventArgs e)
        {
            mMultiSelectEditService.MouseDown(e);
            mXtraGridService.MouseDown(e);

            mDownHitInfo = null;
            GridHitInfo hitInfo = mGridView.CalcHitInfo(new Point(e.X, e.Y));
            if (ModifierKeys != 0)
            {
                return;
            }

            // The new-item row cannot start a drag.
            if (e.Button == MouseButtons.Left && hitInfo.InRow && hitInfo.RowHandle != GridControl.NewItemRowHandle)
            {
                mDownHitInfo = hitInfo;
            }

            if (mDownHitInfo != null && mDownHitInfo.Column != null && e.Button == MouseButtons.Left)
            {
                mDragActive = true;
            }

            // A press inside the current selection leaves it alone, so a multi-row selection can
            // be dragged as a whole.
            var rows = new List<int>(mGridView.GetSelectedRows());
            if (!rows.Contains(hitInfo.RowHandle))
            {
                mGridView.ClearSelection();
                mGridView.SelectRow(hitInfo.RowHandle);
            }
        }

        private void mGridView_MouseUp(object sender, MouseEventArgs e)
        {
            // Any release ends a pending drag, clears the drag list and hides the marker through
            // the view model.
            mMultiSelectEditService.MouseUp(e);

            mDragActive = false;
            mDragSource.Clear();
            mMappingsViewModel.DropTargetRowHandle = -1;
        }

        /// <summary>
        /// The hit info of the last left press that may start a drag; null when the press cannot
        /// start one.
        /// </summary>
        private GridHitInfo mDownHitInfo = null;
        /// <summary>
        /// Starts a drag once the pointer leaves a DragSize rectangle centered on the press point.
        /// Example: press at (100, 50) with a 4 by 4 drag size gives a rectangle from (98, 48); a
        /// move to (103, 50) is outside it and starts dragging. mDownHitInfo is then cleared, so
        /// one press starts at most one drag.
        /// </summary>
        private void mGridView_MouseMove(object sender, MouseEventArgs e)
        {
            if (mDragActive && e.Button == MouseButtons.Left)
            {
                if (mDownHitInfo != null)
                {
                    // DragSize: width and height around the cursor should left without drag
                    // because the users sometimes moves slightly
                    Size dragSize = SystemInformation.DragSize;
                    Rectangle dragRect = new Rectangle(new Point(mDownHitInfo.HitPoint.X - dragSize.Width / 2, 
                        mDownHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                    if (!dragRect.Contains(new Point(e.X, e.Y)))
                    {
                        // DoDragDrop inside this call blocks until the drop ends.
                        StartDragDrop();
                        mDownHitInfo = null;
                    }
                }
            }
        }
        
        private void mGridControl_DragDrop(object sender, DragEventArgs e)
        {
            // Only the flag is reset here; the drop itself is carried out by the command bindings
            // set in SetBindings.
            mDragActive = false;
        }

        private void mGridControl_DragEnter(object sender, DragEventArgs e)
        {
            // Also set for drags that come from outside this grid.
            mDragActive = true;
        }

        private void mGridControl_DragLeave(object sender, EventArgs e)
        {
            mDragActive = false;
            // Hides the marker through the view model, which writes -1 back to
            // DropTargetRowHandle.
            mMappingsViewModel.DropTargetRowHandle = -1;
        }

        /// <summary>
        /// Draws the insertion marker: a two-pixel line across the row with a small filled triangle
        /// at each end. A handle equal to DataRowCount means appending, so it is drawn at the
        /// bottom of the last row. Example: with 5 rows, handle 5 uses the bottom of row 4 and
        /// handle 2 the top of row 2.
        /// </summary>
        private void mGridControl_Paint(object sender, PaintEventArgs e)
        {
            if (DropTargetRowHandle < 0)
            {
                return;
            }
            
            bool insertAtEnd = DropTargetRowHandle == mGridView.DataRowCount;

            GridViewInfo viewInfo = mGridView.GetViewInfo() as GridViewInfo;
            GridRowInfo rowInfo = viewInfo.GetGridRowInfo(insertAtEnd ? DropTargetRowHandle - 1: DropTargetRowHandle);

            // Nothing is drawn for a row that has no view info, such as one scrolled out of view.
            if (rowInfo == null)
            {
                return;
            }

            Rectangle rect = rowInfo.Bounds;

            int y = -1;
            if (insertAtEnd)
            {
                y = rowInfo.Bounds.Bottom;
            }
            else
            {
                y = rowInfo.Bounds.Top;
            }
           

            // lines left and right
            Point[] pointLeft = new Point[]
            {
                new Point(rect.X, y - 5),
                new Point(rect.X + 4, y),
                new Point(rect.X, y + 4)
            };

            Point[] pointMid = new Point[]
            {
                new Point(rect.X + 4, y),
                new Point(rect.X + rect.Width - 3, y),
            };

            Point[] pointRight = new Point[]
            {
                new Point(rect.X + rect.Width, y - 5),
                new Point(rect.X + rect.Width - 4, y),
                new Point(rect.X + rect.Width, y + 4)
            };

            // A pen and brush are created on every paint while a marker is shown.
            Pen innerPen = new Pen(SystemColors.WindowText, 2);
            Brush innerBrush = new SolidBrush(SystemColors.WindowText);

            e.Graphics.DrawLine(innerPen, pointMid[0], pointMid[1]);
            e.Graphics.FillPolygon(innerBrush, pointLeft);
            e.Graphics.FillPolygon(innerBrush, pointRight);
        }

        /// <summary>
        /// The service sees the event first. Row and column menus are replaced by this view's
        /// context menu at the click point. Other menus keep the grid's entries, minus the
        /// single-row delete entry, and the plural delete entry starts a new group unless it is
        /// first.
        /// </summary>
        private void mGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            mXtraGridService.PopupMenuShowing(e);

            if (e.MenuType == GridMenuType.Row || e.MenuType == GridMenuType.Column)
            {
                var menu = mContextMenu;
                menu.Show(mGridControl, e.HitInfo.HitPoint);
            }
            else
            {
                if (e.Menu == null)
                {
                    return;
                }

                string deleteText = GridLocalizer.Active.GetLocalizedString(GridStringId.MenuRowDeleteRow);
                string deleteTextPlural = GridLocalizer.Active.GetLocalizedString(GridStringId.MenuRowDeleteRows);

                // Remove delete menu entries. We do this from scratch in the context menu (to properly support a full feature set in the grid)
                for (int i = e.Menu.Items.Count - 1; i >= 0; i--)
                {
                    // The loop runs backward, so RemoveAt never shifts an entry that has not been
                    // checked yet.
                    string caption = e.Menu.Items[i].Caption;
                    if (caption == deleteText)
                    {
                        e.Menu.Items.RemoveAt(i);
                    }
                    else if (caption == deleteTextPlural && i > 0)
                    {
                        // Start a new group with this entry.
                        e.Menu.Items[i].BeginGroup = true;
                    }
                }
            }
        }

        /// <summary>
        /// When a name cell gets a popup value with an item, the focused row's chosen symbol is
        /// added to the MRU lists. Columns are matched by Name. Every change, of any column, is
        /// then passed to the multi-select service.
        /// </summary>
        private void mGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            var value = e.Value as PopupListEditValue;
            if (value != null && value.Item != null)
            {
                var viewModel = mGridView.GetFocusedRow() as MappingRelationViewModel;
                if (e.Column.Name == mColDestName.Name)
                {
                    AddSymbolAndNamespaceToMRUList(viewModel, false);
                }
                else if (e.Column.Name == mColSourceName.Name)
                {
                    AddSymbolAndNamespaceToMRUList(viewModel, true);
                }
            }

            mMultiSelectEditService.CellValueChanged(e);
        }

        /// <summary>
        /// Reads the value again from the focused row's view model, either source or destination,
        /// instead of from the event.
        /// </summary>
        private void AddSymbolAndNamespaceToMRUList(MappingRelationViewModel relationViewModel, bool isSource)
        {
            PopupListEditValue popupListValue = null;

            if (isSource)
            {
                popupListValue = relationViewModel.SourcePopupListEditValue;
            }
            else
            {
                popupListValue = relationViewModel.DestPopupListEditValue;
            }

            SymbolListItem symbolListItem = popupListValue.Item as SymbolListItem;        
            AddToPopupMRUList(relationViewModel, popupListValue, symbolListItem);
        }

        /// <summary>
        /// Namespaces go to the namespace provider's MRU list. Other symbols go to the symbol
        /// provider and to the helper's own MRU list, from which new providers later load MRU items
        /// in ConfigureDataProvider. Every item with a symbol selection goes to the all provider as
        /// well, there without a clone.
        /// </summary>
        private void AddToPopupMRUList(MappingRelationViewModel relationViewModel, PopupListEditValue value, SymbolListItem symbolListItem)
        {
            if (symbolListItem != null && symbolListItem.SymbolSelectionItem != null)
            {
                if (symbolListItem.SymbolSelectionItem.ItemType != SymbolItemType.DBNamespace)
                {
                    if (value != null && value.Item != null)
                    {
                        AddToSymbolMRUList(value);
                    }
                }
                else
                {
                    if (value != null && value.Item != null)
                    {
                        AddToNamespaceMRUList(symbolListItem);
                    }
                }

                AllDataProvider.MRUItems.Add(symbolListItem);
            }
        }

        private void AddToSymbolMRUList(PopupListEditValue value)
        {
            SymbolListItem symbolListItem = value.Item as SymbolListItem;
            if (symbolListItem != null && symbolListItem.SymbolSelectionItem != null)
            {
                // A clone is stored, so the MRU entry and the cell's item are separate objects.
                SymbolListDataProvider.MRUItems.Add(value.Item.Clone());
                MappingHelper.GetInstance().AddToSymbolMRUList(symbolListItem.SymbolSelectionItem);
            }
        }

        private void AddToNamespaceMRUList(SymbolListItem value)
        {
            NamespaceListDataProvider.MRUItems.Add(value.Clone());
        }
      
        /// <summary>
        /// Returns an empty string for other columns and for rows that are not relations, and the
        /// tooltip handler then shows nothing.
        /// </summary>
        private string GetCellHintText(GridColumn column, int rowHandle)
        {
            string hintText = string.Empty;

            MappingRelationViewModel viewModel = mGridView.GetRow(rowHandle) as MappingRelationViewModel;

            if (viewModel != null)
            {
                if (column == mColSourceSymbolType)
                {
                    hintText = viewModel.SourceTypeToolTip;
                }
                else if (column == mColDestSymbolType)
                {
                    hintText = viewModel.DestTypeToolTip;
                }
                else if (column == mColSourceName)
                {
                    hintText = viewModel.SourceSsiToolTip;
                }
                else if (column == mColDestName)
                {
                    hintText = viewModel.DestSsiToolTip;
                }
                else if (column == mColMapping)
                {
                    hintText = viewModel.MappingToolTip;
                }
            }

            return hintText;
        }

        /// <summary>
        /// Returns true with a new client filled from the dropped data when the transfer format is
        /// supported; otherwise false and a null client.
        /// </summary>
        private bool CanDropSymbolData(DragEventArgs e, out DataExchangeClient dataExchangeClient)
        {
            dataExchangeClient = null;
            if (e != null && e.Data != null)
            {
                int transferFormat = DragAndDrop.ExtractTransferFormat(e.Data);
                if (DataExchangeClient.IsSupportedDropFormat(transferFormat))
                {
                    dataExchangeClient = new DataExchangeClient();
                    DragAndDrop.Drop(e.Data, dataExchangeClient);
                    return true;
                }
            }


            return false;
        }

        /// <summary>
        /// Fills the drag list from the selected rows and offers it under the
        /// IList&lt;MappingRelationViewModel&gt; type key with move and copy allowed. An empty
        /// selection starts nothing.
        /// </summary>
        private void StartDragDrop()
        {
            mDragSource.Clear();

            int[] selectedRows = mGridView.GetSelectedRows();
            foreach (int row in selectedRows)
            {
                mDragSource.Add(mGridView.GetRow(row) as MappingRelationViewModel);
            }

            if (mDragSource.Count == 0)
            {
                return;
            }

            DataObject data = new DataObject();
            data.SetData(typeof(IList<MappingRelationViewModel>), mDragSource);
            DragDropEffects result = this.DoDragDrop(data, DragDropEffects.Move | DragDropEffects.Copy);

            // A cancelled or refused drop clears the drag state and hides the marker by setting
            // this view's property directly, not through the view model.
            if (result == DragDropEffects.None)
            {
                mDragSource.Clear();
                mDragActive = false;
                DropTargetRowHandle = -1;
            }
        }

        /// <summary>
        /// True only for function bus signals and function bus blocks; null gives false.
        /// </summary>
        private bool IsFunctionBusObject(SymbolSelectionItem ssi)
        {
            return (ssi != null) && ((ssi.ItemType == SymbolItemType.DBFunctionBusSignal) || (ssi.ItemType == SymbolItemType.DBFunctionBusFb));
        }

        /// <summary>
        /// Null when the focused row is the new-item row or no row is focused.
        /// </summary>
        private MappingRelationViewModel GetFocusedItem()
        {
            return mGridView.GetRow(mGridView.FocusedRowHandle) as MappingRelationViewModel;
        }

        /// <summary>
        /// Keeps the grid's selection order and skips rows that are not relation view models.
        /// </summary>
        private IList<MappingRelationViewModel> GetSelectedItems()
        {
            var items = new List<MappingRelationViewModel>();
            var selectedItems = mGridView.GetSelectedRows();
            foreach (int i in selectedItems)
            {
                MappingRelationViewModel viewModel = mGridView.GetRow(i) as MappingRelationViewModel;
                if (viewModel != null)
                {
                    items.Add(viewModel);
                }
            }

            return items;
        }

        /// <summary>
        /// Walks handles 0 to RowCount - 1 and keeps only relation view models, so other rows are
        /// skipped.
        /// </summary>
        private IList<MappingRelationViewModel> GetAllItems()
        {
            var items = new List<MappingRelationViewModel>();
            for (int i = 0; i < mGridView.RowCount; i++)
            {
                MappingRelationViewModel viewModel = mGridView.GetRow(i) as MappingRelationViewModel;
                if (viewModel != null)
                {
                    items.Add(viewModel);
                }
            }

            return items;
        }

        /// <summary>
        /// Rows that are not relations use the normal text color. While the grid has focus,
        /// selected cells other than the focused cell use the highlight color. Otherwise read-only
        /// Offset and Factor cells, and a read-only Mapping cell, are gray and the rest use the
        /// normal color.
        /// </summary>
        private Color GetForeGroundColor(int rowHandle, GridColumn column)
        {
            //disabled color
            var viewModel = mGridView.GetRow(rowHandle) as MappingRelationViewModel;
            if (viewModel == null)
            {
                return SystemColors.ControlText;
            }
            var focusedViewModel = mGridView.GetFocusedRow() as MappingRelationViewModel;
            var selectedRows = new List<int>(mGridView.GetSelectedRows());
            var rowSelected = selectedRows.Contains(rowHandle);
            var viewModelsAreEqual = focusedViewModel == viewModel;
            var columnsAreEqual = mGridView.FocusedColumn == column;

            bool isReadOnly = false;
            // && binds tighter than ||, so this reads as (Offset or Factor and offset/factor
            // read-only) or (Mapping and assignment read-only).
            if ((column == mColOffset || column == mColFactor) && viewModel.OffsetFactorAreReadOnly 
                    || (column == mColMapping) && viewModel.AssignmentIsReadOnly)
            {
                isReadOnly = true;
            }

            // selected cells other than the focused cell use the highlight color while the grid has the focus
            if (mGridControl.ContainsFocus && rowSelected && (!viewModelsAreEqual || !columnsAreEqual))
            {
                return SystemColors.HighlightText;
            }
            else
            {
                return isReadOnly ? SystemColors.GrayText : SystemColors.ControlText;
            }
        }

        #endregion

        #region Searching

        /// <summary>
        /// Only additions are copied to the combo box; non-string items are ignored, and removals
        /// or resets in the view model do not change the box.
        /// </summary>
        private void SearchItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var item in e.NewItems)
                {
                    string actualSearchText = item as string;
                    if (actualSearchText != null)
                    {
                        AddSearchTextToSearchItems(actualSearchText);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps at most 10 entries, newest first. A text already listed is neither added nor
        /// moved. Example: with 10 entries the one at index 9 is removed and the new text goes to
        /// index 0, keeping the count at 10.
        /// </summary>
        private void AddSearchTextToSearchItems(string actualSearchText)
        {
            var numberOfItems = 10;
            if (!mComboBoxSearch.Items.Contains(actualSearchText))
            {
                if (mComboBoxSearch.Items.Count < numberOfItems)
                {
                    mComboBoxSearch.Items.Insert(0, actualSearchText);
                }
                else
                {
                    mComboBoxSearch.Items.RemoveAt(numberOfItems - 1);
                    mComboBoxSearch.Items.Insert(0, actualSearchText);
                }
            }
        }

        /// <summary>
        /// Clears the placeholder when the box gets focus; setting Text also raises TextChanged,
        /// which passes the empty text to the search helper.
        /// </summary>
        private void mComboBoxSearch_Enter(object sender, EventArgs e)
        {
            if (mComboBoxSearch.Text == Resources.Search_DefaultText)
            {
                mComboBoxSearch.Text = "";
                mComboBoxSearch.ForeColor = SystemColors.WindowText;
            }
        }

        /// <summary>
        /// Puts the gray placeholder back when the box is left empty; TextChanged then passes that
        /// text to the search helper.
        /// </summary>
        private void mComboBoxSearch_Leave(object sender, EventArgs e)
        {
            if (mComboBoxSearch.Text == "")
            {
                mComboBoxSearch.Text = Resources.Search_DefaultText;
                mComboBoxSearch.ForeColor = SystemColors.GrayText;

            }
        }

        private void mComboBoxSearch_TextChanged(object sender, EventArgs e)
        {
            // Keeps the helper's text in step with the box on every change, including the
            // placeholder switches above.
            mSearchHelper.SearchText = mComboBoxSearch.Text;
        }

        #endregion
    }
}
