/*
 * Answers function bus questions about a selected symbol item.
 * GetFunctionBusFunctionalEndPointRole looks up the item's full name in the function bus library
 * from the configurator, among functional endpoints or ports depending on the item type, and maps
 * the role it finds to one of four roles or None. IsFunctionBusValueEntity decides from the item's
 * own ID and bus type alone, without consulting the library. The utilities pointer is stored and
 * checked for null but is not used by these methods, and Dispose does no work.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;

using SymbolAccess;

using JaldaNex;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
    class VSymbolAccessUtilities : ISymbolAccessUtilities, IDisposable
    {
        #region Members

        private unsafe global::SymbolAccess.ISymbolAccessUtilities* mUtilities;
        /// <summary>
        /// Source of the function bus library used for the role lookups.
        /// </summary>
        private VFunctionBusConfigurator mFunctionBusConfigurator;

        #endregion

        #region Construction / Destruction

            unsafe public VSymbolAccessUtilities(global::SymbolAccess.ISymbolAccessUtilities* utilities, VFunctionBusConfigurator configurator)
            {
                mUtilities = utilities;
                mFunctionBusConfigurator = configurator;

                // Both fields are assigned before the checks, but either throw aborts
                // construction, so an instance always holds non-null values.
                if (utilities == null)
                {
                    throw new System.ArgumentNullException("utilities");
                } 

                if (configurator == null)
                {
                    throw new System.ArgumentNullException("functionBusConfigurator");
                } 
            }

            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // dispose managed objects
                }
                else
                {
                    // dispose unmanaged resources
                }

            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        #endregion

        #region Interface
        public virtual VFEPRole GetFunctionBusFunctionalEndPointRole(SymbolSelectionItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // SymbolItemType.FunctionalEndPoint
            if (item.ItemType == SymbolItemType.FunctionalEndPoint)
            {
                // The library is fetched again on every call, and a null result here yields None.
                IFunctionBusLibrary functionBusLib = mFunctionBusConfigurator.GetFunctionBusLibrary();
                if (functionBusLib == null)
                {
                    return VFEPRole.None;
                }

                // Check for functional endpoint (LibraryElement)
                IFunctionalEndPoint fep = functionBusLib.FunctionalEndPoints.FindElement(item.FullName);
                if (fep != null)
                {
                    // Only Consumer, Provider, Sender and Receiver pass through; any other role,
                    // None for example, falls to the None return below.
                    VFEPRole role = VSymbolAccessUtils.GetFEPRole(fep);
                    switch (role)
                    {
                        case VFEPRole.Consumer:
                            return VFEPRole.Consumer;
                        case VFEPRole.Provider:
                            return VFEPRole.Provider;
                        case VFEPRole.Sender:
                            return VFEPRole.Sender;
                        case VFEPRole.Receiver:
                            return VFEPRole.Receiver; 

                    }
                    // If no endpoint matches the full name, control skips this return, passes the
                    // Port test (which cannot match this item type) and reaches the final None.
                    return VFEPRole.None;
                }
            }

            // SymbolItemType.Port
            if (item.ItemType == SymbolItemType.Port)
            {
                IFunctionBusLibrary functionBusLib = mFunctionBusConfigurator.GetFunctionBusLibrary();
                if (functionBusLib == null)
                {
                    return VFEPRole.None;
                }

                // Check for port (LibraryElement)
                IPort port = functionBusLib.Ports.FindElement(item.FullName);
                if (port != null)
                {
                    // Ports are mapped with the same role helper and switch as functional
                    // endpoints, so both item types yield the same set of roles.
                    VFEPRole role = VSymbolAccessUtils.GetFEPRole(port);
                    switch (role)
                    {
                        case VFEPRole.Consumer:
                            return VFEPRole.Consumer;
                        case VFEPRole.Provider:
                            return VFEPRole.Provider;
                        case VFEPRole.Sender:
                            return VFEPRole.Sender;
                        case VFEPRole.Receiver:
                            return VFEPRole.Receiver;
                    }

                    return VFEPRole.None;
                }
            }

            // Reached for any other item type and for names not found in the library.
            return VFEPRole.None;
        }

        public virtual bool IsFunctionBusValueEntity(SymbolSelectionItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // SymbolType.FunctionalEndPoint
            if (item.ItemType == SymbolItemType.FunctionalEndPoint)
            {
                // Only the combination of ID 0 and BusType Unknown returns false. ID 0 with a
                // known bus type, or ID 5 with Unknown, both return true.
                if (item.ID == 0 && item.BusType == JaldaNex.BusType.Unknown)
                {	// Nothing selected
                    return false;
                }
                else
                {
                    return true;
                }
            }

            // SymbolType.Port
            if (item.ItemType == SymbolItemType.Port)
            {
                if (item.ID == 0 && item.BusType == JaldaNex.BusType.Unknown)
                {	// Nothing selected
                    return false;
                }
                else
                {
                    return true;
                }
            }

            // Item types other than functional endpoint and port are never value entities.
            return false;
        }

        #endregion
    }
}
