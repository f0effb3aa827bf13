using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZenraRo.FunctionBus.Editing
{
    /// <summary>
    /// A binding page of the Function Bus editor (exported through MEF): the editor hands it the
    /// library being edited, tells it which view to show and shows its BindingView.
    /// </summary>
    public interface IFBBindingPlugin
    {
        BindingType BindingType { get; }

        UserControl BindingView { get; }

        void Initialize(IFunctionBusLibrary editLibrary);

        void ShowBindingSettings();

        void SelectedCOs(IEnumerable<ICommunicationObject> communicationObjects);

        bool IsBindingOfAnyCOPossible(IEnumerable<ICommunicationObject> communicationObjects);

        void OnViewOpening();

        void OnViewOpened();

        bool OnViewClosing(DialogResult closingReason);

        void OnViewClosed();
    }

    public partial interface IFunctionBusLibrary
    {
        /// <summary>
        /// Ends an edit of the library: brings derived values up to date and validates it.
        /// </summary>
        FunctionBusLibraryResult FinishEditing(out List<IValidationIssue> issues);
    }
}

namespace ZenraRo.FunctionBus.ApiImpl
{
    public partial class FunctionBusLibraryImpl
    {
        public FunctionBusLibraryResult FinishEditing(out List<IValidationIssue> issues)
        {
            return ZenraRo.FunctionBus.Persistency.LibraryPersistencyProvider.Instance.ValidateLibrary(this, out issues);
        }
    }
}

namespace ZenraRo.FunctionBus.Editing
{
    public partial interface IProviderSpecificInfo
    {
        /// <summary>
        /// Moves the info to another library part.
        /// </summary>
        void ChangePart(ILibraryPart value);
    }
}

namespace ZenraRo.FunctionBus.ApiImpl
{
    public abstract partial class ProviderSpecificInfoImpl
    {
        public void ChangePart(ZenraRo.FunctionBus.Editing.ILibraryPart value)
        {
            Part = value;
        }
    }
}
