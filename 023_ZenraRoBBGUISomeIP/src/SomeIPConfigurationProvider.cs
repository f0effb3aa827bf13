/*
 * Plugs a SOME/IP binding editor into the function-bus editing library by exporting itself through
 * MEF as an IFBBindingPlugin. Initialize must run first: it keeps the editing library and looks up
 * an existing SOME/IP binding and the part provided by the client binding. ShowBindingSettings and
 * SelectedCOs only choose which view is active, and the BindingView getter builds that view on
 * first use and then reuses it. A binding is created on demand when communication objects are
 * selected and none exists yet. SomeIPBindingWrapper wraps whatever binding is present, and
 * Dispose releases both views and the wrapper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Forms;
using JaldaNex;
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Editing;
using ISOMEIPBinding = ZenraRo.FunctionBus.Editing.ISOMEIPBinding;
using IFunctionBusLibrary = ZenraRo.FunctionBus.Editing.IFunctionBusLibrary;
using ILibraryPart = ZenraRo.FunctionBus.Editing.ILibraryPart;
using ICommunicationObject = ZenraRo.FunctionBus.Editing.ICommunicationObject;
using IServiceFEP = ZenraRo.FunctionBus.Editing.IServiceFEP;

namespace ZenraRo.BBGUI.SomeIP
{
    [Export(typeof(IFBBindingPlugin))]
    public class SomeIPConfigurationProvider : IFBBindingPlugin, IDisposable
    {

        #region members

        /// <summary>
        /// Both views are built lazily by BindingView and kept until Dispose; mActiveView decides
        /// which one the getter returns.
        /// </summary>
        private NetworkSettingsView mNetworkView;
        private COFEPBindingView mCOFEPBindingView;
        private ActiveView mActiveView;

        /// <summary>
        /// Access to the FB editing library.
        /// </summary>
        private IFunctionBusLibrary mFBEditLibrary;

        /// <summary>
        /// Access to the SOME/IP binding.
        /// </summary>
        private ISOMEIPBinding mSomeIPBinding;

        /// <summary>
        /// Access to the library part provided by the client binding.
        /// </summary>
        private ILibraryPart mLibraryPart;

        /// <summary>
        /// Some IP binding wrapper
        /// </summary>
        private SOMEIPBindingWrapper mSomeIPBindingWrapper;

        #endregion

        public SomeIPConfigurationProvider()
        {
            mFBEditLibrary = null;
            mLibraryPart = null;
            mSomeIPBindingWrapper = null;
        }

        #region IFBBindingPlugin implementation

        public BindingType BindingType
        {
            get { return BindingType.SomeIP; }
        }

        /// <summary>
        /// Returns the cached view for mActiveView and creates it, with this provider as owner, on
        /// the first request; any value other than COFEPs or NetworkSettings throws
        /// ArgumentException.
        /// </summary>
        public System.Windows.Forms.UserControl BindingView
        {
            get
            {
                switch (mActiveView)
                {
                    case ActiveView.COFEPs:
                        return mCOFEPBindingView ?? (mCOFEPBindingView = new COFEPBindingView(this));
                    case ActiveView.NetworkSettings:
                        return mNetworkView ?? (mNetworkView = new NetworkSettingsView(this));
                    default:
                        throw new ArgumentException("Non-supported View was selected.");
                }

            }
        }


        /// <summary>
        /// Both lookups read mFBEditLibrary, so it is stored first. Either field stays null when
        /// the library holds no matching provider info or part.
        /// </summary>
        public void Initialize(IFunctionBusLibrary editLibrary)
        {
            mFBEditLibrary = editLibrary;
            mSomeIPBinding = InitSomeIPBinding();
            mLibraryPart = InitLibraryPart();
        }

        public void ShowBindingSettings()
        {
            mActiveView = ActiveView.NetworkSettings;
        }

        /// <summary>
        /// Switches to the COFEP view and passes it the selection. If the library had no binding
        /// and at least one object is selected, a binding is created first.
        /// </summary>
        public void SelectedCOs(IEnumerable<ICommunicationObject> communicationObjects)
        {
            mActiveView = ActiveView.COFEPs;

            // Materialized once, so the count check and the view refresh see the same items from a
            // single enumeration.
            var selectedCommunicationObjects = communicationObjects.ToList();
            
            if (mSomeIPBinding == null && selectedCommunicationObjects.Count > 0)
            {
                // Stays null when Initialize found no client-binding part, so a later call tries
                // again.
                mSomeIPBinding = CreateNewSomeIPBinding();
            }
            
            // mActiveView was just set to COFEPs, so this reads the COFEP view and creates it if
            // needed.
            var cofepView = BindingView as COFEPBindingView;
            if (cofepView != null)
            {
                cofepView.RefreshSelectedItems(selectedCommunicationObjects);
            }
        }

        /// <summary>
        /// Stops at the first service FEP found on either side of any object. An empty sequence, or
        /// one without service FEPs, gives false.
        /// </summary>
        public bool IsBindingOfAnyCOPossible(IEnumerable<ICommunicationObject> communicationObjects)
        {
            foreach (var communicationObject in communicationObjects)
            {
                // COFEP bindings possible if at least one source or target FEP is a service FEP
                foreach (var sourceFEP in communicationObject.SourceFEPs)
                {
                    if (sourceFEP is IServiceFEP)
                    {
                        return true;
                    }
                }

                foreach (var targetFEP in communicationObject.TargetFEPs)
                {
                    if (targetFEP is IServiceFEP)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Dispose the current instance.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Dispose(false) releases nothing. Fields are nulled after disposal, so a repeated
            // Dispose skips them.
            if (!disposing)
            {
                return;
            }

            if (mNetworkView != null)
            {
                mNetworkView.Dispose();
                mNetworkView = null;
            }

            if (mCOFEPBindingView != null)
            {
                mCOFEPBindingView.Dispose();
                mCOFEPBindingView = null;
            }
            if (mSomeIPBindingWrapper != null)
            {
                mSomeIPBindingWrapper.Dispose();
                mSomeIPBindingWrapper = null;
            }
        }

        public void OnViewClosed()
        {
        }

        public bool OnViewClosing(DialogResult closingReason)
        {
            List<IValidationIssue> issues;
            // The issues reported by FinishEditing are not inspected, and closing is allowed
            // whatever the dialog result.
            mFBEditLibrary.FinishEditing(out issues);
            return true;
        }

        public void OnViewOpened()
        {
        }

        public void OnViewOpening()
        {
        }

        #region helper

        /// <summary>
        /// Created on the first read after a binding exists, whether Initialize found it or
        /// SelectedCOs created it; until then this returns null. Later reads return the same
        /// wrapper.
        /// </summary>
        public SOMEIPBindingWrapper SomeIPBindingWrapper
        {
            get
            {
                if (mSomeIPBindingWrapper == null && mSomeIPBinding != null)
                {
                    mSomeIPBindingWrapper = new SOMEIPBindingWrapper(mSomeIPBinding);
                }
                return mSomeIPBindingWrapper;
            }
        }

        /// <summary>
        /// Initializes the SomeIP binding.
        /// </summary>
        /// <returns>If there is no SomeIP binding in the library, null is returned.</returns>
        private ISOMEIPBinding InitSomeIPBinding()
        {
            ISOMEIPBinding binding = null;
            if (mFBEditLibrary == null)
            {
                return null;
            }
            // Takes the first provider info that implements the runtime SOME/IP binding interface
            // and ignores any later match.
            foreach (var providerInfo in mFBEditLibrary.ProviderInfo)
            {
                if (providerInfo is ZenraRo.FunctionBus.ISOMEIPBinding)
                {
                    // The cast converts from the runtime binding interface to the editing alias
                    // imported at the top of the file.
                    binding = (ISOMEIPBinding)providerInfo;
                    break;
                }
            }

            return binding;
        }

        /// <summary>
        /// Initializes the library part.
        /// </summary>
        /// <returns>If there is no part provided by the client binding, null is returned.</returns>
        private ILibraryPart InitLibraryPart()
        {
            // Returns the first part whose provider type is ClientBindingProvided.
            foreach (var part in mFBEditLibrary.Parts)
            {
                if (part.ProviderType == DefinitionProvider.ClientBindingProvided)
                {
                    return part;
                }
            }
            return null;
        }

        /// <summary>
        /// Creates a new SOME/IP binding. 
        /// </summary>
        private ISOMEIPBinding CreateNewSomeIPBinding()
        {
            // Returns null when no client-binding part is known. Otherwise the new binding goes
            // into that part and is marked as provided by the SOME/IP binding but created by the
            // client binding. It is then added to the library's provider infos, which
            // InitSomeIPBinding searches.
            ISOMEIPBinding someIPBinding = null;

            if (mLibraryPart != null)
            {
                someIPBinding = SOMEIPBindingTagModelFactory.CreateSOMEIPBinding();
                someIPBinding.ChangePart(mLibraryPart);
                someIPBinding.ProviderType = DefinitionProvider.SomeIPBindingProvided;
                someIPBinding.Creator = DefinitionProvider.ClientBindingProvided;
                mFBEditLibrary.AddProviderInfo(someIPBinding);
            }
            return someIPBinding;
        }

        #endregion

    }
}
