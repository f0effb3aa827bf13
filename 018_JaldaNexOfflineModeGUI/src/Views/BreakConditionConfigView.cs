using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using JaldaNex.OfflineMode.GUI.Views.Interfaces;
using Vector.Common.Forms;
using Vector.ValidationFramework;
using Vector.WinFormsMvvm;
using JaldaNex.OfflineMode.GUI.Helpers.Mvvm;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Converters;
using JaldaNex.OfflineMode.GUI.Validators;
using JaldaNex.OfflineMode.GUI.Models;

namespace JaldaNex.OfflineMode.GUI.Views
{
    /// <summary>
    /// Some view which is able to display some break conditions configuration.
    /// </summary>
    public partial class BreakConditionConfigView : UserControl, ITitledObject
    {
        #region private members

        /// <summary>
        /// GUI validator instance.
        /// </summary>
        private readonly GUIValidator mGuiValidator;

        #endregion

        /// <summary>
        /// Creates a new instance of the <see cref="BreakConditionConfigView"/> class.
        /// </summary>
        public BreakConditionConfigView()
        {
            InitializeComponent();

            this.Title = Texts.BreakConditionConfigViewTitle;
            // With ParentFieldName "ParentId", records whose ParentId is 0 become top-level nodes.
            mTreeListConditionTree.RootValue = 0;

            this.mGuiValidator = new GUIValidator();
            // Only FormatError validation results are shown through mErrorProvider.
            this.mGuiValidator.General.RegisterErrorProviderForErrorClass(ValidationErrorClass.FormatError, this.mErrorProvider);
        }

        #region internal members

        /// <summary>
        /// A reference to the view's data context. It will provide all necessary methods and properties to fill the control's elements.
        /// </summary>
        internal IBreakConditionConfigViewModel DataContext
        {
            get
            {
                return this.mDataContext;
            }
            set
            {
                // The old view model is unbound before the new one is stored, so only one view
                // model is ever bound. Assigning null leaves the view unbound.
                if (this.mDataContext != null)
                {
                    RemoveDataBindings();
                }

                this.mDataContext = value;

                if (value != null)
                {
                    EstablishDataBindings();
                }
            }
        }

        #endregion

        #region public members

        /// <summary>
        /// The title of the control instance. It will be exibited in tabs, when several controls are combined.
        /// </summary>
        public string Title
        {
            get;
            set;
        }

        #endregion

        #region private members

        /// <summary>
        /// Holds all data binding information.
        /// </summary>
        private IBreakConditionConfigViewModel mDataContext;

        /// <summary>
        /// Removes all data binding information.
        /// </summary>
        private void RemoveDataBindings()
        {
            mTreeListConditionTree.DataBindings.Clear();
            this.DataBindings.Clear();
        }

        /// <summary>
        /// Establishes data binding information.
        /// </summary>
        private void EstablishDataBindings()
        {
            // The whole view is disabled when the view model is not editable.
            DataBinding.BindToPropertyPathOneWay(() => this.Enabled, () => this.DataContext.IsEditable);

            DataBinding.BindClickToCommand(this.mButtonDefineCondition, () => this.DataContext.LetUserDefineConditionsCommand);

            DataBinding.BindToPropertyPathTwoWay(() => mTreeListConditionTree.DataSource, () => this.DataContext.BreakConditions);

            // The item list depends on IsWallClockTimeHandlingAllowed. DisplayMember Item1 and
            // ValueMember Item2 mean the converter must yield pairs whose Item2 is a
            // BreakpointHandlingMode.
            DataBinding.BindToPropertyPathOneWay(
                () => mComboBoxBreakpointOffsetType.DataSource,
                () => this.DataContext.IsWallClockTimeHandlingAllowed,
                new BreakPointOffsetTypeComboBoxConverter()
                );

            // This follows the DataSource binding, so the selected value has an item to match.
            DataBinding.BindToPropertyPathTwoWay(
                () => mComboBoxBreakpointOffsetType.SelectedValue,
                () => this.DataContext.BreakpointTimeMode 
                );

            // Every BreakpointHandlingMode the view model can report needs a key here. For
            // example, BreakAbsolute shows the offset as an absolute time.
            DataBinding.BindToPropertyPathOneWay(() => mDateTimeBreakOffset.TimeDisplayMode, () => this.DataContext.BreakpointTimeMode,

                new Dictionary<BreakpointHandlingMode, TimeDisplayMode>() 
                {
                        { BreakpointHandlingMode.NoBreak, TimeDisplayMode.None },
                        { BreakpointHandlingMode.BreakRelative, TimeDisplayMode.RelativeSeconds },
                        { BreakpointHandlingMode.BreakAbsolute, TimeDisplayMode.AbsoluteDateTime }
                }
            );

            DataBinding.BindToPropertyPathTwoWay(() => mDateTimeBreakOffset.Offset, () => this.DataContext.EffectiveBreakpointTime);

            DataBinding.BindToPropertyPathTwoWay(() => mCheckBoxBreakOnCondition.Checked, () => this.DataContext.BreakOnCondition);
            // The tree is disabled whenever break-on-condition is unchecked.
            DataBinding.BindToPropertyPathOneWay(() => mTreeListConditionTree.Enabled, () => mCheckBoxBreakOnCondition.Checked);

            DataBinding.BindToPropertyPathTwoWay(() => mCheckBoxBreakOnTimeStamp.Checked, () => this.DataContext.BreakOnTimeStamp);
            DataBinding.BindToPropertyPathOneWay(() => mCheckBoxBreakOnTimeStamp.Enabled, () => this.DataContext.IsBreakOnTimeStampPossible);
            // The offset and its mode are editable only while break-on-timestamp is checked.
            DataBinding.BindToPropertyPathOneWay(() => mDateTimeBreakOffset.Enabled, () => mCheckBoxBreakOnTimeStamp.Checked);
            DataBinding.BindToPropertyPathOneWay(() => mComboBoxBreakpointOffsetType.Enabled, () => mCheckBoxBreakOnTimeStamp.Checked);

            MvvmHelpers.BindValidatorToControl<string>(mDateTimeBreakOffset, () => mDateTimeBreakOffset.ValidationErrorMessage, this.mGuiValidator, new DateTimeControlValidator(), (l) => { }, this.mDateTimeBreakOffset, mDateTimeBreakOffset.TabIndex.ToString());
        }

        /// <summary>
        /// Handler which is called each time the tree's nodes are being manipulated, so as if no only checkboxes are to be set.
        /// </summary>
        /// <param name="sender">Not used in this context.</param>
        /// <param name="e">Argument holding reference to the effected <see cref="TreeListNode"/>.</param>
        private void mTreeListConditionTree_BeforeCheckNode(object sender, CheckNodeEventArgs e)
        {
            // Checkboxes only mirror each condition's IsEnabled flag, so user clicks on them are
            // always refused.
            e.CanCheck = false; // may not check or uncheck nodes at all
        }

        /// <summary>
        /// Handler which is called each time the any node structure becomes changed.
        /// </summary>
        /// <param name="sender">Not used in this context.</param>
        /// <param name="e">Some argument object.</param>
        private void mTreeListConditionTree_NodeChanged(object sender, NodeChangedEventArgs e)
        {
            // Setting Checked below raises NodeChanged again with CheckedState, so this early
            // return stops the handler from re-entering itself.
            if (e.ChangeType == NodeChangeTypeEnum.CheckedState && e.Node != null)
            {
                return; // check state was set by us below, so nothing else to do
            }

            // Every changed node is expanded, so the whole condition tree stays visible without
            // user interaction.
            e.Node.Expanded = true; // always expand nodes

            // This is a hard cast, so every record in BreakConditions must implement
            // IBreakConditionViewModel.
            var element = (IBreakConditionViewModel)mTreeListConditionTree.GetDataRecordByNode(e.Node);
            if (element != null)
            {
                e.Node.Checked = element.IsEnabled; // reflect node's changes in checkbox
            }
        }
       
        #endregion
    }
}
