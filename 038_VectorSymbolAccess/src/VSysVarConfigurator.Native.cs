/*
 * Connects the configurator to a system variables source and mirrors its variables as a tree of
 * namespace items that hold variable items. Setting a manager rewires the definitions-changed
 * subscription and then rebuilds at once. OpenDatabase loads a file into the current manager, or
 * into a new one that it installs first. Each rebuild clears the top-level list, walks the
 * variables, creates each namespace chain on demand through a dictionary that lives for that
 * rebuild only, and finally raises Changed. Results are COM-style codes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ZenraRo.SystemVariables;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// The native-backed half of VSysVarConfigurator: the variables of the host's system variables manager are kept
    /// in memory as a tree of namespace items with variable items below them, rebuilt whenever the definitions change.
    /// </summary>
    internal partial class VSysVarConfigurator
    {
        /// <summary>
        /// Zero means success, and the failure code is kept as a negative int through unchecked.
        /// </summary>
        private const int S_OK = 0;
        private const int E_FAIL = unchecked((int)0x80004005);

        /// <summary>
        /// Holds only the top-level namespaces; deeper namespaces and variables hang under them as
        /// children. It is cleared and refilled on each rebuild, so items taken before a rebuild
        /// are no longer in the tree afterwards.
        /// </summary>
        private readonly List<VNativeItem> mNamespaces = new List<VNativeItem>();
        private ISystemVariables mSysVars;

        /// <summary>
        /// Raised when the system variable definitions changed.
        /// </summary>
        internal event EventHandler Changed;

        /// <summary>
        /// The top-level namespaces.
        /// </summary>
        internal IList<VNativeItem> Namespaces
        {
            get { return mNamespaces; }
        }

        public virtual int SetManager(ISystemVariablesManager svManager)
        {
            // Unhooks the old manager before it is replaced, so its changes stop triggering
            // rebuilds.
            if (mSysVarManagerAvailable)
            {
                RemoveSysVarDefinitionsChangedEventHandler();
            }
            mSysVarManager = svManager;
            mSysVars = svManager;
            mSysVarManagerAvailable = svManager != null;
            if (mSysVarManagerAvailable)
            {
                AddSysVarDefinitionsChangedEventHandler();
            }
            // Rebuilds right away, also for a null manager, which leaves the tree empty but still
            // raises Changed.
            OnSysVarDefinitionsChanged(this, EventArgs.Empty);
            return S_OK;
        }

        public virtual int SetManager(ISystemVariables svManager)
        {
            // A set that is also a manager takes the full path with event wiring; otherwise only
            // the source read by the rebuild is replaced.
            ISystemVariablesManager manager = svManager as ISystemVariablesManager;
            if (manager != null)
            {
                return SetManager(manager);
            }
            mSysVars = svManager;
            OnSysVarDefinitionsChanged(this, EventArgs.Empty);
            return S_OK;
        }

        /// <summary>
        /// Defines the variables of a definition file in the manager (a manager of its own when none was set).
        /// </summary>
        public virtual int OpenDatabase(string path)
        {
            // An empty or missing path fails before any state changes.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return E_FAIL;
            }
            // Loads into the current source only when it is the concrete manager class. Any other
            // source, or none, is replaced by a new manager, whose rebuild runs before the load.
            SystemVariablesManager manager = mSysVars as SystemVariablesManager;
            if (manager == null)
            {
                SetManager(manager = new SystemVariablesManager());
            }
            manager.Load(path);
            return S_OK;
        }

        public virtual int CloseDatabase(string path)
        {
            return S_OK;
        }

        public virtual int CloseDatabases()
        {
            return S_OK;
        }

        private void OnSysVarDefinitionsChanged(object sender, EventArgs e)
        {
            mNamespaces.Clear();
            if (mSysVars != null)
            {
                Dictionary<string, VNativeItem> namespaces = new Dictionary<string, VNativeItem>();
                foreach (ISystemVariable variable in mSysVars.Variables)
                {
                    // A variable whose namespace is null or empty gets no parent and is left out
                    // of the tree.
                    VNativeItem parent = GetNamespace(namespaces, variable.Namespace);
                    VNativeItem item = new VNativeItem(VSymbolType.kSysVar, variable.Name, variable.FullName);
                    item["Namespace"] = variable.Namespace;
                    // No array index is kept for a variable, so Index reads -1.
                    item["Index"] = -1;
                    item["Comment"] = variable.Comment;
                    item["Variable"] = variable;
                    if (parent != null)
                    {
                        parent.Add(item);
                    }
                }
            }
            // Copies the delegate first, so a handler removed meanwhile cannot cause a call on
            // null.
            EventHandler handler = Changed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private VNativeItem GetNamespace(Dictionary<string, VNativeItem> namespaces, string fullName)
        {
            // An empty name yields no namespace, which also ends the recursion below.
            if (string.IsNullOrEmpty(fullName))
            {
                return null;
            }
            VNativeItem item;
            if (namespaces.TryGetValue(fullName, out item))
            {
                return item;
            }
            // Example: for "A::B::C" the last "::" gives the name "C" and the parent "A::B". That
            // recurses to "A", which has no split and becomes a root in the top-level list.
            int split = fullName.LastIndexOf("::", StringComparison.Ordinal);
            string name = split < 0 ? fullName : fullName.Substring(split + 2);
            item = new VNativeItem(VSymbolType.kSysVarNamespace, name, fullName);
            item["Namespace"] = fullName;
            // Registered before the parent is resolved, so each full name makes one item per
            // rebuild and shared prefixes are reused.
            namespaces[fullName] = item;
            VNativeItem parent = split < 0 ? null : GetNamespace(namespaces, fullName.Substring(0, split));
            if (parent != null)
            {
                parent.Add(item);
            }
            else
            {
                mNamespaces.Add(item);
            }
            return item;
        }
    }
}
