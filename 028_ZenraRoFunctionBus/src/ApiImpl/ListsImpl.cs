/*
 * Enumerators that walk the ServiceFEP, SOMEIPBinding, AEPProxy, ClientFEPConfig and
 * ServerFEPConfig collections by position. Each kind has two enumerator classes over the same
 * collection base type, one yielding the Editing interface and one the plain interface; apart from
 * that type, the code of each pair is the same. An enumerator keeps only the collection and a
 * one-based cursor. MoveNext advances the cursor and checks it against the collection's Size, and
 * Current reads the element at cursor minus one through GetElement. Callers must call MoveNext
 * before reading Current, and Reset returns to the state before the first element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// Yields Editing.IServiceFEP items from a ServiceFEPCollectionBase. ServiceFEPEnumerator walks
    /// the same base type but exposes the plain IServiceFEP, so the result of GetElement has to
    /// convert to both interfaces.
    /// </summary>
    internal sealed class EditableServiceFEPEnumerator : IEnumerator, IEnumerator<ZenraRo.FunctionBus.Editing.IServiceFEP>
    {
        /// <summary>
        /// Size and GetElement are queried on every step rather than read once at construction, so
        /// the walk follows whatever the collection reports at the time of each call.
        /// </summary>
        private ServiceFEPCollectionBase mList;
        /// <summary>
        /// One-based cursor: 0 means before the first element, and n means the element at index n -
        /// 1. Because it is unsigned it never goes below 0, and Reset only has to store 0.
        /// </summary>
        private uint mIndex;

        public EditableServiceFEPEnumerator(ServiceFEPCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        #pragma warning disable 1591

        public ZenraRo.FunctionBus.Editing.IServiceFEP Current
        {
            get
            {
                // Both bounds matter. A cursor of 0 (no MoveNext yet, or after Reset) throws
                // InvalidOperationException, and so does a cursor past Size (MoveNext has returned
                // false). For a Size of 3, cursors 1 to 3 return elements 0 to 2 and cursor 4
                // throws.
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }
                throw new System.InvalidOperationException();
            }
        }

        public void Reset()
        {
            // Rewinds the cursor only; the next MoveNext lands on element 0 again.
            mIndex = 0;
        }

        /// <summary>
        /// U1 marshals the bool result as a single byte when the method is called across an interop
        /// boundary.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool MoveNext()
        {
            // The cursor is advanced first and tested afterwards. On an empty collection the first
            // call moves the cursor to 1 and returns false, since 1 > 0. Calling again after the
            // end keeps incrementing the cursor, and Current keeps throwing as long as Size does
            // not grow past it.
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current
        {
            get
            {
                // The non-generic Current forwards to the typed property, so it throws in exactly
                // the same cursor states.
                return this.Current;
            }
        }

        /// <summary>
        /// Part of the Dispose(bool) pattern, but it releases nothing, since the enumerator holds
        /// only a collection reference and a number.
        /// </summary>
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            // Dispose therefore only runs this empty overload and suppresses finalization; the
            // cursor and collection reference are left untouched.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    // Implements IEnumerator<IServiceFEP> interface 
    internal sealed class ServiceFEPEnumerator : IEnumerator, IEnumerator<ZenraRo.FunctionBus.IServiceFEP>
    {
        /// <summary>
        /// Same cursor scheme as EditableServiceFEPEnumerator over a ServiceFEPCollectionBase, but
        /// Current is typed as the plain IServiceFEP instead of the Editing one.
        /// </summary>
        private ServiceFEPCollectionBase mList;
        private uint mIndex;

        public ServiceFEPEnumerator(ServiceFEPCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        #pragma warning disable 1591

        public ZenraRo.FunctionBus.IServiceFEP Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }
                throw new System.InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Editing-side enumerator over a SOMEIPBindingCollectionBase; its cursor handling matches the
    /// ServiceFEP enumerators exactly.
    /// </summary>
    internal sealed class EditableSOMEIPBindingEnumerator : IEnumerator, IEnumerator<ZenraRo.FunctionBus.Editing.ISOMEIPBinding>
    {
        private SOMEIPBindingCollectionBase mList;
        private uint mIndex;

        public EditableSOMEIPBindingEnumerator(SOMEIPBindingCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        #pragma warning disable 1591

        public ZenraRo.FunctionBus.Editing.ISOMEIPBinding Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }
                throw new System.InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool MoveNext()
        {
            // For a binding collection of Size 2, MoveNext returns true twice (cursors 1 and 2)
            // and false on the third call (cursor 3).
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    // Implements IEnumerator<ISOMEIPBinding> interface 
    internal sealed class SOMEIPBindingEnumerator : IEnumerator, IEnumerator<ZenraRo.FunctionBus.ISOMEIPBinding>
    {
        /// <summary>
        /// Plain ISOMEIPBinding view over the same SOMEIPBindingCollectionBase that
        /// EditableSOMEIPBindingEnumerator walks.
        /// </summary>
        private SOMEIPBindingCollectionBase mList;
        private uint mIndex;

        public SOMEIPBindingEnumerator(SOMEIPBindingCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        #pragma warning disable 1591

        public ZenraRo.FunctionBus.ISOMEIPBinding Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }
                throw new System.InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Editing-side enumerator over an AEPProxyCollectionBase, yielding Editing.IAEPProxy.
    /// </summary>
    internal sealed class EditableAEPProxyEnumerator : IEnumerator, IEnumerator<ZenraRo.FunctionBus.Editing.IAEPProxy>
    {
        private AEPProxyCollectionBase mList;
        private uint mIndex;

        public EditableAEPProxyEnumerator(AEPProxyCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        #pragma warning disable 1591

        public ZenraRo.FunctionBus.Editing.IAEPProxy Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }
                throw new System.InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    // Implements IEnumerator<IAEPProxy> interface 
    internal sealed class AEPProxyEnumerator : IEnumerator, IEnumerator<ZenraRo.FunctionBus.IAEPProxy>
    {
        /// <summary>
        /// Holds the AEPProxyCollectionBase for the plain IAEPProxy view. With a Size of 0, the
        /// first MoveNext already returns false and Current is never valid.
        /// </summary>
        private AEPProxyCollectionBase mList;
        private uint mIndex;

        public AEPProxyEnumerator(AEPProxyCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        #pragma warning disable 1591

        public ZenraRo.FunctionBus.IAEPProxy Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }
                throw new System.InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Editing-side enumerator over a ClientFEPConfigCollectionBase.
    /// </summary>
    internal sealed class EditableClientFEPConfigEnumerator : IEnumerator, IEnumerator<ZenraRo.FunctionBus.Editing.IClientFEPConfig>
    {
        private ClientFEPConfigCollectionBase mList;
        private uint mIndex;

        public EditableClientFEPConfigEnumerator(ClientFEPConfigCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        #pragma warning disable 1591

        public ZenraRo.FunctionBus.Editing.IClientFEPConfig Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }
                throw new System.InvalidOperationException();
            }
        }

        public void Reset()
        {
            // Reset does not re-read the collection; Size is consulted again only on the next
            // MoveNext.
            mIndex = 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    // Implements IEnumerator<IClientFEPConfig> interface 
    internal sealed class ClientFEPConfigEnumerator : IEnumerator, IEnumerator<ZenraRo.FunctionBus.IClientFEPConfig>
    {
        /// <summary>
        /// Plain IClientFEPConfig view over a ClientFEPConfigCollectionBase.
        /// </summary>
        private ClientFEPConfigCollectionBase mList;
        private uint mIndex;

        public ClientFEPConfigEnumerator(ClientFEPConfigCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        #pragma warning disable 1591

        public ZenraRo.FunctionBus.IClientFEPConfig Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }
                throw new System.InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Editing-side enumerator over a ServerFEPConfigCollectionBase.
    /// </summary>
    internal sealed class EditableServerFEPConfigEnumerator : IEnumerator, IEnumerator<ZenraRo.FunctionBus.Editing.IServerFEPConfig>
    {
        private ServerFEPConfigCollectionBase mList;
        private uint mIndex;

        public EditableServerFEPConfigEnumerator(ServerFEPConfigCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        #pragma warning disable 1591

        public ZenraRo.FunctionBus.Editing.IServerFEPConfig Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }
                throw new System.InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    // Implements IEnumerator<IServerFEPConfig> interface 
    internal sealed class ServerFEPConfigEnumerator : IEnumerator, IEnumerator<ZenraRo.FunctionBus.IServerFEPConfig>
    {
        /// <summary>
        /// Plain IServerFEPConfig view over a ServerFEPConfigCollectionBase.
        /// </summary>
        private ServerFEPConfigCollectionBase mList;
        private uint mIndex;

        public ServerFEPConfigEnumerator(ServerFEPConfigCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        #pragma warning disable 1591

        public ZenraRo.FunctionBus.IServerFEPConfig Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }
                throw new System.InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool MoveNext()
        {
            mIndex++;
            // Size is read here on every call, so if it grows before the cursor passes the old
            // end, the walk continues into the new positions.
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            // As in every enumerator in this file, disposing amounts to suppressing finalization
            // and nothing else.
            GC.SuppressFinalize(this);
        }
    }
}
