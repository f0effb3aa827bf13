/*
 * Wraps a function bus communication object so it can be presented as a symbol item. Name, comment
 * and path are read from the wrapped object through its IFunctionBusObject interface on each
 * access, and the unique key is derived from that path. Object type and usage type are passed
 * through as enum casts, and the reversed-roles check is delegated to VSymbolAccessUtils. Explicit
 * disposal drops the wrapped reference. Until then, GetFunctionBusCommunicationObject hands the
 * raw object to other code in the assembly.
 */
using System;
using ZenraRo.FunctionBus;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;

namespace Vector.SymbolAccess
{
    internal abstract class VFunctionBusMappedCommunicationObjectItem : IFunctionBusMappedCommunicationObjectItem
    {
        private ZenraRo.FunctionBus.ICommunicationObject mFunctionBusCommunicationObject;

        /// <summary>
        /// The field is assigned before the null check, but a null item still throws
        /// ArgumentNullException, so no instance is ever constructed around a null object.
        /// </summary>
        public VFunctionBusMappedCommunicationObjectItem(ZenraRo.FunctionBus.ICommunicationObject item)
        {
            mFunctionBusCommunicationObject = item;
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
        }

        private void OnDestruction()
        {
            mFunctionBusCommunicationObject = null;
        }
        private void OnFinalization()
        {

        }

        public virtual string UniqueKey
        {
            get
            {
                return "FunctionBus" + "://" + this.FullyQualifiedName;
            }
        }

        public virtual VSymbolType SymbolType
        {
            get
            {
                return VSymbolType.kFunctionBusMappedCommunicationObject;
            }
        }

        public virtual string Name
        {
            get
            {
                return ((ZenraRo.FunctionBus.IFunctionBusObject)mFunctionBusCommunicationObject).Name;
            }
        }

        public virtual string Comment
        {
            get
            {
                return ((ZenraRo.FunctionBus.IFunctionBusObject)mFunctionBusCommunicationObject).Comment;
            }
        }

        public virtual System.Drawing.Icon Icon
        {
            get
            {
                return null;
            }
        }

        public virtual Type InterfaceType
        {
            get
            {
                return typeof(Vector.SymbolAccess.IFunctionBusMappedCommunicationObjectItem);
            }
        }

        public virtual bool HasChildren(VSymbolType type)
        {
            return false;
        }

        public virtual string DisplayName
        {
            get
            {
                return Name;
            }
        }

        public virtual string FullyQualifiedName
        {
            get
            {
                return ((ZenraRo.FunctionBus.IFunctionBusObject)mFunctionBusCommunicationObject).Path;
            }
        }

        public virtual int DisplayId
        {
            get
            {
                return 0;
            }
        }

        public virtual VCOType ObjectType
        {
            get
            {
                // The function bus value is reinterpreted as VCOType through its underlying
                // numeric value, with no range check. UsageType below does the same with
                // VCOUsageType.
                return (VCOType)mFunctionBusCommunicationObject.ObjectType;
            }
        }

        public virtual VCOUsageType UsageType
        {
            get
            {
                return (VCOUsageType)mFunctionBusCommunicationObject.UsageType;
            }
        }

        public virtual bool HasReversedCommunicationRoles
        {
            get
            {
                return VSymbolAccessUtils.HasReversedCommunicationRoles(mFunctionBusCommunicationObject);
            }
        }

        /// <summary>
        /// Returns the wrapped object itself, or null once Dispose(true) has run.
        /// </summary>
        internal virtual ZenraRo.FunctionBus.ICommunicationObject GetFunctionBusCommunicationObject()
        {
            return mFunctionBusCommunicationObject;
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool explicitDispose)
        {
            // Only the explicit path clears the reference; a call with false leaves the wrapped
            // object in place.
            if (explicitDispose)
            {
                // dealloc managed objects.

                mFunctionBusCommunicationObject = null;
            }
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
