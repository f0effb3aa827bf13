/*
 * Builds view models for panel controls, binds them to the controls, and keeps the panel's flat
 * SymbolAssignmentViewModels list in step as controls are added or removed. CreateBoundViewModel
 * first creates a ControlViewModel, copying the control's symbol configurations into it. It then
 * binds the view model, which stores it on the control, links its name and parent, and subscribes
 * to configuration changes. Those subscriptions push each later change back into the control
 * inside a designer transaction. RemoveBoundViewModel takes the list entries out again, children
 * before parents.
 */
using System.ComponentModel.Design;
using System.Linq.Expressions;
using System.Windows.Forms;
using JaldaNex.Panels.Design;
using JaldaNex.Panels.Design.Properties;
using JaldaNex.Panels.Common.ViewModel;
using Vector.PopupList.Data;
using Vector.WinFormsMvvm;
using System.Collections.Generic;
using System.Linq;

namespace JaldaNex.Panels.Common
{
    public class Control2ViewModelManager
    {
        /// <summary>
        /// Returns the new control view model after adding it and each of its assignments to the
        /// panel list. With addAtEnd true, a control C with assignments A and B appends C, A, B.
        /// With false, every item is inserted at index 0 in the same loop order, so the list starts
        /// B, A, C: the assignments come reversed and ahead of their control.
        /// </summary>
        public static ControlViewModel CreateBoundViewModel(IPanelControl panelControl, PanelViewModel panelViewModel, bool addAtEnd = true)
        {
            // Creation runs before binding, so configurations set while creating notify before the
            // subscriptions in BindViewModel2Control exist and are not pushed back into the
            // control.
            ControlViewModel viewModel = CreateViewModel(panelControl);
            BindViewModel2Control(viewModel, panelControl);

            // add control viewmodel
            if (addAtEnd)
            {
                panelViewModel.SymbolAssignmentViewModels.Add(viewModel);
            }
            else
            {
                panelViewModel.SymbolAssignmentViewModels.Insert(0, viewModel);
            }

            // add symbol assignments...
            foreach (SymbolAssignmentViewModel viewModelSymbolAssignment in viewModel.SymbolAssignments)
            {
                if (addAtEnd)
                {
                    panelViewModel.SymbolAssignmentViewModels.Add(viewModelSymbolAssignment);
                }
                else
                {
                    panelViewModel.SymbolAssignmentViewModels.Insert(0, viewModelSymbolAssignment);
                }
            }

            return viewModel;
        }

        /// <summary>
        /// Walks the control tree depth first, so every child panel control loses its entries
        /// before its parent does. For each control, the assignments go before the control view
        /// model. Controls without a ControlViewModel remove nothing, but their children are still
        /// visited.
        /// </summary>
        public static void RemoveBoundViewModel(IPanelControl panelControl, PanelViewModel panelViewModel)
        {
            // remove child bindings first in order to ensure correct order of bindings
            foreach (Control control in (panelControl as Control).Controls)
            {
                if (control is IPanelControl)
                {
                    RemoveBoundViewModel(control as IPanelControl, panelViewModel);
                }
            }

            if (panelControl.ControlViewModel != null)
            {
                foreach (SymbolAssignmentViewModel symbolViewModel in panelControl.ControlViewModel.SymbolAssignments)
                {
                    panelViewModel.SymbolAssignmentViewModels.Remove(symbolViewModel);
                }

                panelViewModel.SymbolAssignmentViewModels.Remove(panelControl.ControlViewModel);
            }
        }

        /// <summary>
        /// The entry keyed "Symbol" becomes the control view model's own configuration. Every other
        /// key becomes a separate assignment named by that key, and adding it sets its ParentID.
        /// Controls that aren't symbol controls get neither.
        /// </summary>
        private static void CreateSymbolAssignmentsAndDetails(IPanelControl panelControl, ControlViewModel viewModel)
        {
            // set symbol assignments if symbol control...
            ISymbolControl symbolControl = panelControl as ISymbolControl;
            if (symbolControl != null)
            {
                // Enumerates a copy, so the loop never runs over the control's own dictionary
                // while the setters below react.
                IDictionary<string, SymbolConfiguration> symbols = new Dictionary<string, SymbolConfiguration>(symbolControl.SymbolConfigurations);
                foreach (KeyValuePair<string, SymbolConfiguration> symbol in symbols)
                {
                    if (symbol.Key == "Symbol")
                    {
                        viewModel.SymbolConfiguration = symbol.Value;
                    }
                    else
                    {
                        SymbolAssignmentViewModel symbolViewModel = new SymbolAssignmentViewModel(panelControl, symbol.Key);
                        symbolViewModel.SymbolConfiguration = symbol.Value;
                        viewModel.SymbolAssignments.Add(symbolViewModel);
                    }
                }
            }
        }

        /// <summary>
        /// Returns null for a null control. ParentID takes whatever ControlViewModel the parent
        /// holds at this moment, so a parent must be bound before its children for the link to
        /// reach the parent's view model.
        /// </summary>
        private static ControlViewModel CreateViewModel(IPanelControl panelControl)
        {
            if (panelControl == null)
            {
                return null;
            }

            ControlViewModel viewModel = new ControlViewModel(panelControl);

            // set parent view model
            if ((panelControl as Control).Parent is IPanelControl)
            {
                viewModel.ParentID = ((panelControl as Control).Parent as IPanelControl).ControlViewModel;
            }

            CreateSymbolAssignmentsAndDetails(panelControl, viewModel);

            return viewModel;
        }

        /// <summary>
        /// Does nothing unless both arguments are set and the control is a WinForms Control.
        /// Storing the view model on the control comes first; this is what children later read as
        /// their ParentID.
        /// </summary>
        private static void BindViewModel2Control(ControlViewModel viewModel, IPanelControl panelControl)
        {
            Control control = panelControl as Control;
            if (panelControl == null || viewModel == null || control == null)
            {
                return;
            }

            panelControl.ControlViewModel = viewModel;

            // bind the name to a property depending on the type...
            if (panelControl is TabPage)
            {
                // For tab pages, the caption text serves as the name.
                DataBinding.BindToPropertyPathTwoWay(
                () => viewModel.Name,
                () => (panelControl as TabPage).Text);
            }
            else
            {
                DataBinding.BindToPropertyPathTwoWay(
                    () => viewModel.Name,
                    () => panelControl.ControlName);
            }

            // bind parent ID
            DataBinding.BindToPropertyPathOneWay(
                () => viewModel.ParentID,
                () => control.Parent,
                new Control2ViewModelConverter());

            // ... to notify refresh the symbol
            PropertyChangedHelper.TrySubscribe(() => viewModel.SymbolConfiguration, () => ViewModel_SymbolConfigurationChanged(viewModel, panelControl));

            // Each separate assignment is editable, and shown in the symbol filter, exactly when
            // the control supports symbols. Its own subscription passes the assignment itself, so
            // its Name selects the entry the control updates.
            foreach (SymbolAssignmentViewModel symbolAssignment in viewModel.SymbolAssignments)
            {
                symbolAssignment.IsSymbolEditable = Utility.SupportsSymbols(panelControl as Control);
                symbolAssignment.ShallBeShownOnSymbolFilter = symbolAssignment.IsSymbolEditable;
                PropertyChangedHelper.TrySubscribe(() => symbolAssignment.SymbolConfiguration, () => ViewModel_SymbolConfigurationChanged(symbolAssignment, panelControl));
            }

            // set flags for symbols
            bool isControlSymbolEditable = Utility.SupportsSymbols(panelControl as Control) && Utility.InternalSymbolUsing(Utility.GetControlTypeName(panelControl as Control), panelControl.GetType()) == false;

            // The control-level symbol is editable only without separate assignments. Example: a
            // symbol-capable control with two named assignments gets IsSymbolEditable false but is
            // still shown in the filter.
            viewModel.IsSymbolEditable = isControlSymbolEditable && viewModel.SymbolAssignments.Any() == false;
            // GroupBox and TabPage are shown even without symbol support.
            viewModel.ShallBeShownOnSymbolFilter = isControlSymbolEditable || panelControl is GroupBox || panelControl is TabPage;
        }

        /// <summary>
        /// Calls SymbolChanged with the view model's Name and configuration, then notifies the
        /// provider service, both inside one designer transaction that is committed afterwards.
        /// Nothing happens without a provider service or unless the control is both a Control and
        /// an ISymbolControl.
        /// </summary>
        private static void ViewModel_SymbolConfigurationChanged(ISymbolAssignmentDisplay viewModel, IPanelControl panelControl)
        {
            ISymbolProviderService symbolProviderService = ServiceContainer.Instance().SymbolProviderService;
            if (symbolProviderService != null && panelControl is Control && panelControl is ISymbolControl)
            {
                Control control = panelControl as Control;
                DesignerTransaction designerTransaction = Transaction.StartTransaction(control, control.Site, true, "Change Symbol");

                (panelControl as ISymbolControl).SymbolChanged(viewModel.Name, viewModel.SymbolConfiguration, null, false);
                symbolProviderService.FireControlSymbolChanged(panelControl as Control);

                Transaction.CommitTransaction(control, control.Site, true, designerTransaction);
            }
        }
    }
}
