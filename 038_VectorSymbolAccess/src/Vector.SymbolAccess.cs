using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using JaldaNex.BasicTypes;
using ZenraRo.FunctionBus;
using ZenraRo.SystemVariables;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// Specifies the channel number and protocol type for filtering networks.
    /// </summary>
    internal class VNetworkFilter : Vector.SymbolAccess.INetworkFilter
    {
        private ushort mChannel;
        private VProtocolFilter mJ1939ProtocolFilter;
        private VFormatFilter mPDUStreamingFormatFilter;

        /// <summary>
        /// All three settings get their start values here. Without the two enum assignments, each
        /// field would hold the enum member whose value is 0.
        /// </summary>
        public VNetworkFilter()
        {
            // 0xFFFF is 65535, the largest value a ushort holds. A new filter therefore never
            // starts at channel 0, which is what the field would hold without this line.
            mChannel = 0xFFFF;
            mJ1939ProtocolFilter = VProtocolFilter.kNone;
            mPDUStreamingFormatFilter = VFormatFilter.kNone;
        }

        /// <summary>
        /// Runs only when Dispose() was not called, because Dispose() suppresses finalization.
        /// Passing false means only DisposeUnmanagedResources runs here.
        /// </summary>
        ~VNetworkFilter()
        {
            Dispose(false);
        }

        /// <summary>
        /// Empty because the filter holds only value fields. Nothing needs releasing on either
        /// dispose path.
        /// </summary>
        private void DisposeManagedResources()
        {
        }

        private void DisposeUnmanagedResources()
        {
        }

        public virtual ushort Channel
        {
            get {return mChannel; }
            // No range check is made. Every ushort, 0xFFFF included, is stored unchanged.
            set {mChannel = value; }
        }

        public virtual VProtocolFilter J1939ProtocolFilter
        {
            get {return mJ1939ProtocolFilter; }
            set {mJ1939ProtocolFilter = value; }
        }

        public virtual VFormatFilter PDUStreamingFormatFilter
        {
            get {return mPDUStreamingFormatFilter; }
            set {mPDUStreamingFormatFilter = value; }
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // The two branches are exclusive. An explicit Dispose() runs only
            // DisposeManagedResources, and the finalizer runs only DisposeUnmanagedResources.
            // Cleanup that must happen on both paths has to be placed in both methods. The
            // disposing flag is marshalled as one byte (U1) to match a one-byte native bool at the
            // C++/CLI boundary. Under .NET 4, HandleProcessCorruptedStateExceptions lets a catch
            // inside this method receive corrupted-state exceptions such as an access violation
            // raised in native code.
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        public void Dispose()
        {
            // Dispose(true) runs before SuppressFinalize. If it throws, the object is still
            // finalizable and Dispose(false) can run later.
            Dispose(true);
            // From here on the finalizer never runs for this object, so the unmanaged step is not
            // reached through it.
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Item for a single network object (bus).
    /// </summary>
    internal partial class VNetworkItem : Vector.SymbolAccess.INetworkItem
    {
        private bool mIsDisposed;
        /// <summary>
        /// A raw native pointer that the garbage collector does not track. Disposing this wrapper
        /// does not change the field in the shown code.
        /// </summary>
        private unsafe global::SymbolAccess.INetworkItem* mNetwork;

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Returns Vector.SymbolAccess.VSymbolType.Network.
        /// </summary>
        public virtual VSymbolType SymbolType
        {
            get
            {
                // A fixed value per class, so callers can tell the symbol kind apart without a
                // type test.
                return VSymbolType.kNetwork;
            }
        }

        /// <summary>
        /// Returns the icon for this Symbol as System.Drawing.Icon.
        /// </summary>
        public virtual System.Drawing.Icon Icon
        {
            get
            {
                // Always null. Code that shows symbols must cope with a missing icon.
                return null;
            }
        }

        /// <summary>
        /// Returns the interface type (System.Type) of the symbol.
        /// </summary>
        public virtual System.Type InterfaceType
        {
            get
            {
                // Returns the public interface rather than VNetworkItem, so comparisons against
                // this value do not depend on the concrete class.
                return typeof(Vector.SymbolAccess.INetworkItem);
            }
        }

        /// <summary>
        /// List of names (aliases) of this network item
        /// </summary>
        /// <returns>List of all aliases of the item</returns>
        public virtual System.Collections.Generic.IList<string> AliasList
        {
            get
            {
                // Builds a new empty list on every call. Items a caller adds are not kept, and two
                // calls never return the same instance.
                return new System.Collections.Generic.List<string>();
            }
        }

        /// <summary>
        /// Retrieves an INetworkItem interface pointer for native access.
        /// </summary>
        /// <returns>An INetworkItem interface pointer for native access.</returns>
        internal virtual unsafe global::SymbolAccess.INetworkItem* GetNetworkItem()
        {
            // Returns the stored pointer without reading mIsDisposed, so it can still be called
            // after Dispose(). Access is limited to this assembly.
            return mNetwork;
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Same split as the filters: disposing == true never reaches
            // DisposeUnmanagedResources.
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        /// <summary>
        /// Releases all resources used by the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Specifies the channel number for filtering nodes.
    /// </summary>
    internal class VNodeFilter : Vector.SymbolAccess.INodeFilter
    {
        /// <summary>
        /// Same start value as VNetworkFilter.Channel (0xFFFF), here set in the field initializer
        /// instead of the constructor.
        /// </summary>
        private ushort mChannel = 0xFFFF;

        public VNodeFilter()
        {
        }

        ~VNodeFilter()
        {
            Dispose(false);
        }

        private void DisposeManagedResources()
        {
        }

        private void DisposeUnmanagedResources()
        {
        }

        public virtual ushort Channel
        {
            get {return mChannel; }
            // Stores any ushort as given, as in VNetworkFilter.
            set {mChannel = value; }
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Specifies the data type and access type for filtering environment variables.
    /// </summary>
    internal class VEnvVarFilter : Vector.SymbolAccess.IEnvVarFilter
    {
        private VEnvVarDataType mDataType;
        private VEnvVarAccessType mAccessType;

        public VEnvVarFilter()
        {
            // Explicit starting values. Without them both fields would hold the enum member with
            // value 0, which need not be kAll or kNotSet.
            mDataType = VEnvVarDataType.kAll;
            mAccessType = VEnvVarAccessType.kNotSet;
        }

        ~VEnvVarFilter()
        {
            Dispose(false);
        }

        private void DisposeManagedResources()
        {
        }

        private void DisposeUnmanagedResources()
        {
        }

        public virtual VEnvVarDataType DataType
        {
            get {return mDataType; }
            set {mDataType = value; }
        }

        public virtual VEnvVarAccessType AccessType
        {
            get {return mAccessType; }
            set {mAccessType = value; }
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Item for a single environment variable.
    /// </summary>
    internal partial class VEnvVarItem : Vector.SymbolAccess.IEnvVarItem
    {
        private bool mIsDisposed;
        /// <summary>
        /// A raw native pointer that the garbage collector does not track.
        /// </summary>
        private unsafe global::SymbolAccess.IEnvVarItem* mEnvVar;
        private IValueTableAccess mValueTableAccess;
        private System.Collections.Generic.IList<INodeItem> mNodes;

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Returns Vector.SymbolAccess.VSymbolType.EnvVar.
        /// </summary>
        public virtual VSymbolType SymbolType
        {
            get
            {
                return VSymbolType.kEnvVar;
            }
        }

        /// <summary>
        /// Returns the icon for this Symbol as System.Drawing.Icon.
        /// </summary>
        public virtual System.Drawing.Icon Icon
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the interface type (System.Type) of the symbol.
        /// </summary>
        public virtual System.Type InterfaceType
        {
            get
            {
                return typeof(Vector.SymbolAccess.IEnvVarItem);
            }
        }

        /// <summary>
        /// Retrieves an IEnvVarItem interface pointer for native access.
        /// </summary>
        /// <returns>An IEnvVarItem interface pointer for native access.</returns>
        internal virtual unsafe global::SymbolAccess.IEnvVarItem* GetEnvVarItem()
        {
            // Returns the stored pointer as is; mIsDisposed is not consulted.
            return mEnvVar;
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        /// <summary>
        /// Releases all resources used by the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    //SysVarFilter
    /// <summary>
    /// Specifies the namespace, data type, access type and further settings
    /// for filtering system variables.
    /// </summary>
    internal class VSysVarFilter : Vector.SymbolAccess.ISysVarFilter
    {
        private string mPath;
        private VSysVarDataType mDataType;
        private VSysVarAccessType mAccessType;
        private VSysVarAnlyzLocalMode mAnlyzLocalMode;
        private bool mValueTableMode;
        private bool mInsertLatestForValueSequences;

        public VSysVarFilter()
        {
            // Namespace starts as an empty string rather than null, so reading it on a new filter
            // gives a non-null string.
            mPath = "";
            mDataType = VSysVarDataType.kAll;
            mAccessType = VSysVarAccessType.kNotSet;
            mAnlyzLocalMode = VSysVarAnlyzLocalMode.kAll;
            // Both flags start false, which equals the C# default for bool.
            mValueTableMode = false;
            mInsertLatestForValueSequences = false;
        }

        ~VSysVarFilter()
        {
            Dispose(false);
        }

        private void DisposeManagedResources()
        {
        }

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Returns the namespace of the system variables that should be filtered.
        /// </summary>
        public virtual string Namespace
        {
            get {return mPath; }
            // The setter accepts null and any string without checking, and the getter returns it
            // unchanged.
            set {mPath = value; }
        }

        /// <summary>
        /// Returns the Data Type of the system variables that should be filtered.
        /// </summary>
        public virtual VSysVarDataType DataType
        {
            get {return mDataType; }
            set {mDataType = value; }
        }

        /// <summary>
        /// Returns the Access Type of the system variables that should be filtered.
        /// </summary>
        public virtual VSysVarAccessType AccessType
        {
            get {return mAccessType; }
            set {mAccessType = value; }
        }

        public virtual VSysVarAnlyzLocalMode AnlyzLocalMode
        {
            get {return mAnlyzLocalMode; }
            set {mAnlyzLocalMode = value; }
        }

        public virtual bool ValueTableMode
        {
            // The getter's return value and the setter's value are both marked U1, so this bool
            // crosses the native boundary as one byte in each direction.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {return mValueTableMode; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {mValueTableMode = value; }
        }

        public virtual bool InsertLatestForValueSequences
        {
            // Same one-byte marshalling on both accessors as ValueTableMode.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {return mInsertLatestForValueSequences; }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {mInsertLatestForValueSequences = value; }
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Item for a single system variable.
    /// </summary>
    internal partial class VSysVarItem : Vector.SymbolAccess.ISysVarItem
    {
        private bool mIsDisposed;
        /// <summary>
        /// A raw native pointer that the garbage collector does not track.
        /// </summary>
        private unsafe global::SymbolAccess.ISysVarItem* mSysVar;
        private System.Collections.Generic.List<ISysVarItem> mSysVarItems;
        private IValueTableAccess mValueTableAccess;

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Returns Vector.SymbolAccess.VSymbolType.SysVar.
        /// </summary>
        public virtual VSymbolType SymbolType
        {
            get
            {
                return VSymbolType.kSysVar;
            }
        }

        /// <summary>
        /// Returns the icon for this Symbol as System.Drawing.Icon.
        /// </summary>
        public virtual System.Drawing.Icon Icon
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the interface type (System.Type) of the symbol.
        /// </summary>
        public virtual System.Type InterfaceType
        {
            get
            {
                return typeof(Vector.SymbolAccess.ISysVarItem);
            }
        }

        /// <summary>
        /// HasChildren returns false for every VSymbolType passed in, so this item reports no
        /// children of any kind. The result is marshalled as one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool HasChildren(VSymbolType type)
        {
            return false;
        }

        /// <summary>
        /// Retrieves an ISysVarItem interface pointer for native access.
        /// </summary>
        /// <returns>An ISysVarItem interface pointer for native access.</returns>
        internal virtual unsafe global::SymbolAccess.ISysVarItem* GetSysVarItem()
        {
            // Returns the stored pointer as is; mIsDisposed is not consulted.
            return mSysVar;
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        /// <summary>
        /// Releases all resources used by the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    //SysVarNamespace
    /// <summary>
    /// Specifies the namespace for filtering system variables namespace.
    /// </summary>
    internal class VSysVarNamespaceFilter : Vector.SymbolAccess.ISysVarNamespaceFilter
    {
        /// <summary>
        /// Starts as an empty string like VSysVarFilter.Namespace, so the getter returns non-null
        /// until a caller assigns null.
        /// </summary>
        private string mPath = "";

        public VSysVarNamespaceFilter()
        {
        }

        ~VSysVarNamespaceFilter()
        {
            Dispose(false);
        }

        private void DisposeManagedResources()
        {
        }

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Returns the namespace of the system variables namespace that should be filtered.
        /// </summary>
        public virtual string Namespace
        {
            get {return mPath; }
            // No validation is done; null and any string are stored as given.
            set {mPath = value; }
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Item for a single system variables namespace.
    /// </summary>
    internal partial class VSysVarNamespaceItem : Vector.SymbolAccess.ISysVarNamespaceItem
    {
        private bool mIsDisposed;
        /// <summary>
        /// A raw native pointer that the garbage collector does not track.
        /// </summary>
        private unsafe global::SymbolAccess.ISysVarNamespaceItem* mSysVarNamespace;

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Returns Vector.SymbolAccess.VSymbolType.SysVarNamespace.
        /// </summary>
        public virtual VSymbolType SymbolType
        {
            get
            {
                return VSymbolType.kSysVarNamespace;
            }
        }

        /// <summary>
        /// Returns the icon for this Symbol as System.Drawing.Icon.
        /// </summary>
        public virtual System.Drawing.Icon Icon
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the interface type (System.Type) of the symbol.
        /// </summary>
        public virtual System.Type InterfaceType
        {
            get
            {
                return typeof(Vector.SymbolAccess.ISysVarNamespaceItem);
            }
        }

        /// <summary>
        /// Retrieves an ISysVarNamespaceItem interface pointer for native access.
        /// </summary>
        /// <returns>An ISysVarNamespaceItem interface pointer for native access.</returns>
        internal virtual unsafe global::SymbolAccess.ISysVarNamespaceItem* GetSysVarNamespaceItem()
        {
            // Returns the stored pointer without a disposed check.
            return mSysVarNamespace;
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        /// <summary>
        /// Releases all resources used by the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    //CANdelaECUFilter
    /// <summary>
    /// Specifies the service type for filtering CANdela ECUs.
    /// </summary>
    internal class VCANdelaECUFilter : Vector.SymbolAccess.ICANdelaECUFilter
    {
        private VCANdelaServiceType mServiceType;

        public VCANdelaECUFilter()
        {
            // Set explicitly. Without it the field would hold the enum member with value 0, which
            // need not be kDefault.
            mServiceType = VCANdelaServiceType.kDefault;
        }

        ~VCANdelaECUFilter()
        {
            Dispose(false);
        }

        private void DisposeManagedResources()
        {
        }

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Returns the ECU maintenance service type.
        /// </summary>
        public virtual VCANdelaServiceType ServiceType
        {
            get {return mServiceType; }
            set {mServiceType = value; }
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Item for a single CANdela ECU.
    /// </summary>
    internal partial class VCANdelaECUItem : Vector.SymbolAccess.ICANdelaECUItem
    {
        private bool mIsDisposed;
        /// <summary>
        /// A raw native pointer that the garbage collector does not track. mVariantAccess below is
        /// a managed reference.
        /// </summary>
        private unsafe global::SymbolAccess.ICANdelaECUItem* mCANdelaECU;
        private ICANdelaVariantAccess mVariantAccess;

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Returns Vector.SymbolAccess.VSymbolType.CANdelaECU.
        /// </summary>
        public virtual VSymbolType SymbolType
        {
            get
            {
                return VSymbolType.kCANdelaECU;
            }
        }

        /// <summary>
        /// Returns the icon for this Symbol as System.Drawing.Icon.
        /// </summary>
        public virtual System.Drawing.Icon Icon
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the interface type (System.Type) of the symbol.
        /// </summary>
        public virtual System.Type InterfaceType
        {
            get
            {
                return typeof(Vector.SymbolAccess.ICANdelaECUItem);
            }
        }

        /// <summary>
        /// Retrieves an ICANdelaECUItem interface pointer for native access.
        /// </summary>
        /// <returns>An ICANdelaECUItem interface pointer for native access.</returns>
        internal virtual unsafe global::SymbolAccess.ICANdelaECUItem* GetCANdelaECUItem()
        {
            // Returns the stored pointer without a disposed check.
            return mCANdelaECU;
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        /// <summary>
        /// Releases all resources used by the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    //CANdelaClass
    /// <summary>
    /// Specifies the class constellation for filtering classes without child services or classess.
    /// </summary>
    internal class VCANdelaClassFilter : Vector.SymbolAccess.ICANdelaClassFilter
    {
        /// <summary>
        /// This filter carries no settings, so every instance is interchangeable and only its type
        /// matters.
        /// </summary>
        public VCANdelaClassFilter()
        {
        }

        ~VCANdelaClassFilter()
        {
            Dispose(false);
        }

        private void DisposeManagedResources()
        {
        }

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Item for a single CANdela class.
    /// </summary>
    internal partial class VCANdelaClassItem : Vector.SymbolAccess.ICANdelaClassItem
    {
        private bool mIsDisposed;
        private unsafe global::SymbolAccess.ICANdelaClassItem* mCANdelaClass;

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Returns Vector.SymbolAccess.VSymbolType.CANdelaClass.
        /// </summary>
        public virtual VSymbolType SymbolType
        {
            get
            {
                return VSymbolType.kCANdelaClass;
            }
        }

        /// <summary>
        /// Returns the icon for this Symbol as System.Drawing.Icon.
        /// </summary>
        public virtual System.Drawing.Icon Icon
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the interface type (System.Type) of the symbol.
        /// </summary>
        public virtual System.Type InterfaceType
        {
            get
            {
                return typeof(Vector.SymbolAccess.ICANdelaClassItem);
            }
        }

        /// <summary>
        /// Retrieves an ICANdelaClassItem interface pointer for native access.
        /// </summary>
        /// <returns>An ICANdelaClassItem interface pointer for native access.</returns>
        internal virtual unsafe global::SymbolAccess.ICANdelaClassItem* GetCANdelaClassItem()
        {
            // Returns the stored pointer without a disposed check.
            return mCANdelaClass;
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        /// <summary>
        /// Releases all resources used by the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    //CANdelaServiceFilter
    /// <summary>
    /// Specifies the constellation for filtering services without transmitted or received data or no session mode allowed properties found at least in one service occurrence.
    /// </summary>
    internal class VCANdelaServiceFilter : Vector.SymbolAccess.ICANdelaServiceFilter
    {
        /// <summary>
        /// No settings; any instance behaves like any other.
        /// </summary>
        public VCANdelaServiceFilter()
        {
        }

        ~VCANdelaServiceFilter()
        {
            Dispose(false);
        }

        private void DisposeManagedResources()
        {
        }

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Item for a single service.
    /// </summary>
    internal partial class VCANdelaServiceItem : Vector.SymbolAccess.ICANdelaServiceItem
    {
        private bool mIsDisposed;
        private unsafe global::SymbolAccess.ICANdelaServiceItem* mCANdelaService;

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Returns Vector.SymbolAccess.VSymbolType.CANdelaService.
        /// </summary>
        public virtual VSymbolType SymbolType
        {
            get
            {
                return VSymbolType.kCANdelaService;
            }
        }

        /// <summary>
        /// Returns the icon for this Symbol as System.Drawing.Icon.
        /// </summary>
        public virtual System.Drawing.Icon Icon
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the interface type (System.Type) of the symbol.
        /// </summary>
        public virtual System.Type InterfaceType
        {
            get
            {
                return typeof(Vector.SymbolAccess.ICANdelaServiceItem);
            }
        }

        /// <summary>
        /// Retrieves an ICANdelaServiceItem interface pointer for native access.
        /// </summary>
        /// <returns>An ICANdelaServiceItem interface pointer for native access.</returns>
        internal virtual unsafe global::SymbolAccess.ICANdelaServiceItem* GetCANdelaServiceItem()
        {
            // Returns the stored pointer without a disposed check.
            return mCANdelaService;
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        /// <summary>
        /// Releases all resources used by the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    // CANdelaPrimitiveFilter
    /// <summary>
    /// Specifies the primitive type for filtering service primitives.
    /// </summary>
    internal class VCANdelaPrimitiveFilter : Vector.SymbolAccess.ICANdelaPrimitiveFilter
    {
        /// <summary>
        /// Starts as the bitwise OR of kRequest, kPositiveResponse and kNegativeResponse. The
        /// setter replaces the whole value, so to drop one flag a caller must combine with the
        /// current one, as in PrimitiveType &amp; ~VCANdelaPrimitiveType.kNegativeResponse.
        /// </summary>
        private VCANdelaPrimitiveType mPrimitiveType = VCANdelaPrimitiveType.kRequest | VCANdelaPrimitiveType.kPositiveResponse | VCANdelaPrimitiveType.kNegativeResponse;

        public VCANdelaPrimitiveFilter()
        {
        }

        ~VCANdelaPrimitiveFilter()
        {
            Dispose(false);
        }

        private void DisposeManagedResources()
        {
        }

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Returns the service primitive type(s).
        /// </summary>
        public virtual VCANdelaPrimitiveType PrimitiveType
        {
            get {return mPrimitiveType; }
            // Any value is stored as given, including zero and combinations not listed in the
            // enum.
            set {mPrimitiveType = value; }
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Item for a single service primitive.
    /// </summary>
    internal partial class VCANdelaPrimitiveItem : Vector.SymbolAccess.ICANdelaPrimitiveItem
    {
        private bool mIsDisposed;
        private unsafe global::SymbolAccess.ICANdelaPrimitiveItem* mCANdelaPrimitive;

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Returns Vector.SymbolAccess.VSymbolType.CANdelaPrimitive.
        /// </summary>
        public virtual VSymbolType SymbolType
        {
            get
            {
                return VSymbolType.kCANdelaPrimitive;
            }
        }

        /// <summary>
        /// Returns the icon for this Symbol as System.Drawing.Icon.
        /// </summary>
        public virtual System.Drawing.Icon Icon
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the interface type (System.Type) of the symbol.
        /// </summary>
        public virtual System.Type InterfaceType
        {
            get
            {
                return typeof(Vector.SymbolAccess.ICANdelaPrimitiveItem);
            }
        }

        /// <summary>
        /// Retrieves an ICANdelaPrimitiveItem interface pointer for native access.
        /// </summary>
        /// <returns>An ICANdelaPrimitiveItem interface pointer for native access.</returns>
        internal virtual unsafe global::SymbolAccess.ICANdelaPrimitiveItem* GetCANdelaPrimitiveItem()
        {
            // Returns the stored pointer without a disposed check.
            return mCANdelaPrimitive;
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        /// <summary>
        /// Releases all resources used by the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    // CANdelaParameterFilter
    /// <summary>
    /// Specifies the data type and primitive type for filtering service parameters.
    /// </summary>
    internal class VCANdelaParameterFilter : Vector.SymbolAccess.ICANdelaParameterFilter
    {
        /// <summary>
        /// Same starting set of three primitive flags as VCANdelaPrimitiveFilter, so a new
        /// parameter filter and a new primitive filter agree on primitives.
        /// </summary>
        private VCANdelaPrimitiveType mPrimitiveType = VCANdelaPrimitiveType.kRequest | VCANdelaPrimitiveType.kPositiveResponse | VCANdelaPrimitiveType.kNegativeResponse;
        /// <summary>
        /// Starts with eight data-type flags combined by OR. Assigning DataType overwrites all of
        /// them at once, so narrowing to one type means assigning that single flag.
        /// </summary>
        private VCANdelaParameterDataType mDataType = VCANdelaParameterDataType.kDouble | VCANdelaParameterDataType.kLong | VCANdelaParameterDataType.kString | VCANdelaParameterDataType.kDoubleArray | VCANdelaParameterDataType.kLongArray | VCANdelaParameterDataType.kLongLong | VCANdelaParameterDataType.kByteArray | VCANdelaParameterDataType.kStruct;

        public VCANdelaParameterFilter()
        {
        }

        ~VCANdelaParameterFilter()
        {
            Dispose(false);
        }

        private void DisposeManagedResources()
        {
        }

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Returns the service primitive type(s).
        /// </summary>
        public virtual VCANdelaPrimitiveType PrimitiveType
        {
            get {return mPrimitiveType; }
            // Overwrites the whole flag set, as in VCANdelaPrimitiveFilter.PrimitiveType.
            set {mPrimitiveType = value; }
        }

        /// <summary>
        /// Returns the service parameter data type(s).
        /// </summary>
        public virtual VCANdelaParameterDataType DataType
        {
            get {return mDataType; }
            // No check is made; the value is stored as given, zero included.
            set {mDataType = value; }
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Item for a single service parameter.
    /// </summary>
    internal partial class VCANdelaParameterItem : Vector.SymbolAccess.ICANdelaParameterItem
    {
        private bool mIsDisposed;
        private unsafe global::SymbolAccess.ICANdelaParameterItem* mCANdelaParameter;

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Returns Vector.SymbolAccess.VSymbolType.CANdelaParameter.
        /// </summary>
        public virtual VSymbolType SymbolType
        {
            get
            {
                return VSymbolType.kCANdelaParameter;
            }
        }

        /// <summary>
        /// Returns the icon for this Symbol as System.Drawing.Icon.
        /// </summary>
        public virtual System.Drawing.Icon Icon
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the interface type (System.Type) of the symbol.
        /// </summary>
        public virtual System.Type InterfaceType
        {
            get
            {
                return typeof(Vector.SymbolAccess.ICANdelaParameterItem);
            }
        }

        /// <summary>
        /// Retrieves an ICANdelaParameterItem interface pointer for native access.
        /// </summary>
        /// <returns>An ICANdelaParameterItem interface pointer for native access.</returns>
        internal virtual unsafe global::SymbolAccess.ICANdelaParameterItem* GetCANdelaParameterItem()
        {
            // Returns the stored pointer without a disposed check.
            return mCANdelaParameter;
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        /// <summary>
        /// Releases all resources used by the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    //CANdelaDTCFilter
    /// <summary>
    /// Specifies the constellation for filtering DTCs without DTC data.
    /// </summary>
    internal class VCANdelaDTCFilter : Vector.SymbolAccess.ICANdelaDTCFilter
    {
        /// <summary>
        /// No settings; only the filter's type is meaningful.
        /// </summary>
        public VCANdelaDTCFilter()
        {
        }

        ~VCANdelaDTCFilter()
        {
            Dispose(false);
        }

        private void DisposeManagedResources()
        {
        }

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Item for a single DTC.
    /// </summary>
    internal partial class VCANdelaDTCItem : Vector.SymbolAccess.ICANdelaDTCItem
    {
        private bool mIsDisposed;
        private unsafe global::SymbolAccess.ICANdelaDTCItem* mCANdelaDTC;

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Returns Vector.SymbolAccess.VSymbolType.CANdelaDTC.
        /// </summary>
        public virtual VSymbolType SymbolType
        {
            get
            {
                return VSymbolType.kCANdelaDTC;
            }
        }

        /// <summary>
        /// Returns the icon for this Symbol as System.Drawing.Icon.
        /// </summary>
        public virtual System.Drawing.Icon Icon
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the interface type (System.Type) of the symbol.
        /// </summary>
        public virtual System.Type InterfaceType
        {
            get
            {
                return typeof(Vector.SymbolAccess.ICANdelaDTCItem);
            }
        }

        /// <summary>
        /// Retrieves an ICANdelaDTCItem interface pointer for native access.
        /// </summary>
        /// <returns>An ICANdelaDTCItem interface pointer for native access.</returns>
        internal virtual unsafe global::SymbolAccess.ICANdelaDTCItem* GetCANdelaDTCItem()
        {
            // Returns the stored pointer without a disposed check.
            return mCANdelaDTC;
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        /// <summary>
        /// Releases all resources used by the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    //CANdelaDTCDataFilter
    /// <summary>
    /// Specifies the constellation for filtering DTC data.
    /// </summary>
    internal class VCANdelaDTCDataFilter : Vector.SymbolAccess.ICANdelaDTCDataFilter
    {
        /// <summary>
        /// No settings; only the filter's type is meaningful.
        /// </summary>
        public VCANdelaDTCDataFilter()
        {
        }

        ~VCANdelaDTCDataFilter()
        {
            Dispose(false);
        }

        private void DisposeManagedResources()
        {
        }

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Item for a single DTC data.
    /// </summary>
    internal partial class VCANdelaDTCDataItem : Vector.SymbolAccess.ICANdelaDTCDataItem
    {
        private bool mIsDisposed;
        private unsafe global::SymbolAccess.ICANdelaDTCDataItem* mCANdelaDTCData;

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Returns Vector.SymbolAccess.VSymbolType.CANdelaDTCData.
        /// </summary>
        public virtual VSymbolType SymbolType
        {
            get
            {
                return VSymbolType.kCANdelaDTCData;
            }
        }

        /// <summary>
        /// Returns the icon for this Symbol as System.Drawing.Icon.
        /// </summary>
        public virtual System.Drawing.Icon Icon
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the interface type (System.Type) of the symbol.
        /// </summary>
        public virtual System.Type InterfaceType
        {
            get
            {
                return typeof(Vector.SymbolAccess.ICANdelaDTCDataItem);
            }
        }

        /// <summary>
        /// Retrieves an ICANdelaDTCDataItem interface pointer for native access.
        /// </summary>
        /// <returns>An ICANdelaDTCDataItem interface pointer for native access.</returns>
        internal virtual unsafe global::SymbolAccess.ICANdelaDTCDataItem* GetCANdelaDTCDataItem()
        {
            // Returns the stored pointer without a disposed check.
            return mCANdelaDTCData;
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        /// <summary>
        /// Releases all resources used by the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    //CANdelaConfigurator
    /// <summary>
    /// Access to CANdela Configurator.
    /// </summary>
    internal partial class VCANdelaConfigurator : Vector.SymbolAccess.ICANdelaConfigurator
    {
        /// <summary>
        /// Stores the native pointer exactly as passed in, including null. The new wrapper starts
        /// out not disposed.
        /// </summary>
        public unsafe VCANdelaConfigurator(global::SymbolAccess.ICANdelaConfigurator* configurator)
        {
            mCANdelaConfigurator = configurator;
            mIsDisposed = false;
        }

        /// <summary>
        /// A raw native pointer, so the garbage collector neither tracks nor frees the object it
        /// points to. After the dispose steps it is null.
        /// </summary>
        private unsafe global::SymbolAccess.ICANdelaConfigurator* mCANdelaConfigurator;
        private bool mIsDisposed;

        /// <summary>
        /// Runs its body at most once per object. The first call closes the databases, clears the
        /// pointer and sets mIsDisposed; every later call fails the first check and returns without
        /// doing anything.
        /// </summary>
        private unsafe void DisposeManagedResources()
        {
            if (!mIsDisposed)
            {
                // This call has to come before the pointer is cleared. While it runs,
                // mCANdelaConfigurator still holds the native configurator passed to the
                // constructor.
                CloseDatabases();
                // mIsDisposed is read a second time, after CloseDatabases has returned. The
                // pointer is cleared only if the flag is still false at that point.
                if (!mIsDisposed)
                    mCANdelaConfigurator = null;
                // The flag is set even when the inner check skipped clearing the pointer, so a
                // second Dispose() does nothing. If CloseDatabases throws, this line is not
                // reached and the flag stays false. A later Dispose() then calls CloseDatabases
                // again.
                mIsDisposed = true;
            }
        }

        private unsafe void DisposeUnmanagedResources()
        {
            // On the disposing == false path only the pointer field is cleared. CloseDatabases is
            // not called and mIsDisposed is left unchanged, so this step can run again without
            // effect.
            if (!mIsDisposed)
                mCANdelaConfigurator = null;
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual unsafe void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        public void Dispose()
        {
            // If Dispose(true) throws, for example from CloseDatabases, SuppressFinalize is
            // skipped and the object stays registered for finalization.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    //VALUETABLEENTRYItem
    /// <summary>
    /// Item for a single ValueTableEntry.
    /// </summary>
    internal partial class VValueTableEntry : Vector.SymbolAccess.IValueTableEntry
    {
        /// <summary>
        /// The only state of this wrapper is a raw native pointer, which the garbage collector does
        /// not track.
        /// </summary>
        private unsafe global::SymbolAccess.IValueTableEntry* mValueTableEntry;

        /// <summary>
        /// Unlike the item classes above, this one declares a finalizer. It calls Dispose(false),
        /// which reaches DisposeUnmanagedResources and leaves mValueTableEntry untouched.
        /// </summary>
        ~VValueTableEntry()
        {
            Dispose(false);
        }

        private void DisposeManagedResources()
        {
        }

        private void DisposeUnmanagedResources()
        {
        }

        /// <summary>
        /// Returns Vector.SymbolAccess.VSymbolType.ValueTableEntry.
        /// </summary>
        public virtual VSymbolType SymbolType
        {
            get
            {
                // A fixed value for every value-table entry.
                return VSymbolType.kValueTableEntry;
            }
        }

        /// <summary>
        /// Returns the icon for this Symbol as System.Drawing.Icon.
        /// </summary>
        public virtual System.Drawing.Icon Icon
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the interface type (System.Type) of the symbol.
        /// </summary>
        public virtual System.Type InterfaceType
        {
            get
            {
                // Returns the public interface type rather than VValueTableEntry itself.
                return typeof(Vector.SymbolAccess.IValueTableEntry);
            }
        }

        /// <summary>
        /// Retrieves an IValueTableEntry interface pointer for native access.
        /// </summary>
        /// <returns>An IValueTableEntry interface pointer for native access.</returns>
        internal virtual unsafe global::SymbolAccess.IValueTableEntry* GetValueTableEntry()
        {
            // Returns the stored pointer as is. The class has no disposed flag, so nothing marks
            // the pointer as stale.
            return mValueTableEntry;
        }

        /// <summary>
        /// Releases resources used by the object.
        /// </summary>
        /// <param name="disposing">A flag indicating whether managed resources should be explicitly released.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManagedResources();
                return;
            }

            DisposeUnmanagedResources();
        }

        /// <summary>
        /// Releases all resources used by the object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

}
