/*
 * Decides whether a functional endpoint passes configurable criteria on kind, role, side, state
 * and participants. The constructor sets every bit in each flags property and turns participant
 * filtering off, so with the defaults each shown helper passes any non-null endpoint of a known
 * kind, role and state. Accept chains the helpers with short-circuit AND, so a later check runs
 * only when all earlier ones passed. Each helper returns false for null and otherwise matches when
 * the item's actual category has its bit set in the corresponding property.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Linq;

using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
  /// <summary>
  /// This class provides filtering possibilities for functional endpoints.
  /// </summary>
  internal partial class VFunctionBusFunctionalEndPointFilter : IFunctionBusFunctionalEndPointFilter
  {
    #region Constructor

    /// <summary>
    /// Creates a FunctionBusFunctionalEndPointFilter object with default values.
    /// </summary>
    public VFunctionBusFunctionalEndPointFilter()
    {
      // All five kind bits are set, so AcceptTypes passes an endpoint of any of these kinds until
      // a caller clears bits.
      mTypes = VFEPTypes.Signal | VFEPTypes.Function | VFEPTypes.PDU | VFEPTypes.Field | VFEPTypes.Service;
      mRoles = VFEPRoles.Consumer | VFEPRoles.Provider | VFEPRoles.Sender | VFEPRoles.Receiver;
      mSides = VFEPSides.Source | VFEPSides.Target;
      mStates = VFEPStates.Simulated | VFEPStates.Real | VFEPStates.VTT;
      mIsCommunicationObjectBranch = true;
      // VTriState.None makes AcceptParticipants return true without reading the item's participant
      // list.
      mParticipants = VTriState.None; //no filtering
      mParticipant = string.Empty;
    }
    #endregion

    #region Constructor and destructor

    ~VFunctionBusFunctionalEndPointFilter()
    {
      Dispose(false);
    }

    #endregion

    #region IFunctionBusFunctionalEndPointFilter

    public virtual VFEPTypes Types
    {
      get
      {
        return mTypes;
      }
      set
      {
        mTypes = value;
      }
    }

    public virtual VFEPRoles Roles
    {
      get
      {
        return mRoles;
      }
      set
      {
        mRoles = value;
      }
    }

    public virtual VFEPSides Sides
    {
      get
      {
        return mSides;
      }
      set
      {
        mSides = value;
      }
    }

    public virtual VFEPStates States
    {
      get
      {
        return mStates;
      }
      set
      {
        mStates = value;
      }
    }

    public virtual bool IsCommunicationObjectBranch
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return mIsCommunicationObjectBranch;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        mIsCommunicationObjectBranch = value;
      }
    }

    public virtual VTriState Participants
    {
      get
      {
        return mParticipants;
      }
      set
      {
        mParticipants = value;
      }
    }

    public virtual string Participant
    {
      get
      {
        return mParticipant;
      }
      set
      {
        mParticipant = value;
      }
    }

    #endregion

    #region GetItemMethod

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool Accept(IFunctionalEndPoint item)
    {
      // A null item fails at AcceptTypes and the remaining checks are skipped. For example, with
      // Types = Signal and a PDU-only endpoint, AcceptTypes returns false, so roles, sides and
      // states are never evaluated.
      return (AcceptTypes(item) && AcceptRoles(item) && AcceptSides(item) && AcceptStates(item) && AcceptParticipants(item) && AcceptParticipant(item)) ? true : false;
    }
    #endregion

    #region Accept helpers

    [return: MarshalAs(UnmanagedType.U1)]
    private bool AcceptTypes(IFunctionalEndPoint item)
    {
      if (item == null)
      {
        return false;
      }

      // The tests run in a fixed order and the first match wins, so an item implementing several
      // endpoint interfaces passes if any one of them has its bit set. For example, with Types =
      // PDU | Signal and an item that is only an IFunctionFEP, all five tests fail and the result
      // is false.
      if ((item is IPDUFEP) && ((Types & VFEPTypes.PDU) != 0))
      {
        return true;
      }

      if ((item is ISignalFEP) && ((Types & VFEPTypes.Signal) != 0))
      {
        return true;
      }

      if ((item is IFunctionFEP) && ((Types & VFEPTypes.Function) != 0))
      {
        return true;
      }

      if ((item is IFieldFEP) && ((Types & VFEPTypes.Field) != 0))
      {
        return true;
      }

      if ((item is IServiceFEP) && ((Types & VFEPTypes.Service) != 0))
      {
        return true;
      }

      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private bool AcceptRoles(IFunctionalEndPoint item)
    {
      if (item == null)
      {
        return false;
      }

      // GetFEPRole is called again for each comparison. An item whose role is none of these four
      // values is rejected whatever Roles holds.
      if ((VSymbolAccessUtils.GetFEPRole(item) == VFEPRole.Consumer) && ((Roles & VFEPRoles.Consumer) != 0))
      {
        return true;
      }

      if ((VSymbolAccessUtils.GetFEPRole(item) == VFEPRole.Provider) && ((Roles & VFEPRoles.Provider) != 0))
      {
        return true;
      }

      if ((VSymbolAccessUtils.GetFEPRole(item) == VFEPRole.Sender) && ((Roles & VFEPRoles.Sender) != 0))
      {
        return true;
      }

      if ((VSymbolAccessUtils.GetFEPRole(item) == VFEPRole.Receiver) && ((Roles & VFEPRoles.Receiver) != 0))
      {
        return true;
      }

      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private bool AcceptSides(IFunctionalEndPoint item)
    {
      if (item == null)
      {
        return false;
      }

      // IsSourceFEP splits endpoints into exactly two sides, so with both bits set every non-null
      // item passes, and with neither bit set every item fails.
      if (item.IsSourceFEP && ((Sides & VFEPSides.Source) != 0))
      {
        return true;
      }

      if (!item.IsSourceFEP && ((Sides & VFEPSides.Target) != 0))
      {
        return true;
      }

      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private bool AcceptStates(IFunctionalEndPoint item)
    {
      if (item == null)
      {
        return false;
      }

      // A state other than Simulated, Real or VTT falls through to false, even when all three bits
      // are set.
      if ((item.State == FEPState.Simulated) && ((States & VFEPStates.Simulated) != 0))
      {
        return true;
      }

      if ((item.State == FEPState.Real) && ((States & VFEPStates.Real) != 0))
      {
        return true;
      }

      if ((item.State == FEPState.VTT) && ((States & VFEPStates.VTT) != 0))
      {
        return true;
      }

      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private bool AcceptParticipants(IFunctionalEndPoint item)
    {
      if (item == null)
      {
        return false;
      }

      // None ignores participants, Yes requires at least one, and No requires none. For example,
      // with Participants = No and two entries in item.Participants, Any() is true, neither branch
      // matches, and the result is false.
      if (Participants == VTriState.None)
      {
        return true;
      }

      if (item.Participants.Any() && (Participants == VTriState.Yes))
      {
        return true;
      }

      if (!item.Participants.Any() && (Participants == VTriState.No))
      {
        return true;
      }

      return false;
    }

    #endregion

    #region dispose

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion

    /// <summary>
    /// These backing fields are written by the constructor and the setters and read through the
    /// properties by the Accept helpers.
    /// </summary>
    private VFEPTypes mTypes;
    private VFEPRoles mRoles;
    private VFEPSides mSides;
    private VFEPStates mStates;
    private bool mIsCommunicationObjectBranch;
    private VTriState mParticipants;
    private string mParticipant;
  }
}
