/*
 * Decides whether a port passes configurable criteria on kind, role, side, state, participant and
 * collection-port status. For kind, role and state, each helper uses SourceFEP when IsSourcePort
 * is true and TargetFEP otherwise, then tests that endpoint against the matching flags property.
 * Accept combines the helpers with short-circuit AND. The constructor sets every bit in each flags
 * property and turns collection-port filtering off. DisplayStyle, Participant and OppositeSide are
 * stored and returned through their properties.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
  /// <summary>
  /// This class provides filtering possibilities for ports.
  /// </summary>
  internal partial class VFunctionBusPortFilter : IFunctionBusPortFilter
  {
    #region Constructor

    /// <summary>
    /// Creates a FunctionBusPortFilter object with default values.
    /// </summary>
    public VFunctionBusPortFilter()
    {
      mTypes = VFEPTypes.Signal | VFEPTypes.Function | VFEPTypes.PDU | VFEPTypes.Field | VFEPTypes.Service;
      mRoles = VFEPRoles.Consumer | VFEPRoles.Provider | VFEPRoles.Sender | VFEPRoles.Receiver;
      mSides = VFEPSides.Source | VFEPSides.Target;
      mStates = VFEPStates.Simulated | VFEPStates.Real | VFEPStates.VTT;
      // DisplayStyle starts at None and OppositeSide at false.
      mDisplayStyle = VDisplayStyle.None;
      mParticipant = string.Empty;
      mOppositeSide = false;
      // VTriState.None makes AcceptCollectionPorts return true without reading IsCollectionPort.
      mCollectionPorts = VTriState.None; //no filtering
    }
    #endregion

    #region Constructor and destructor

    ~VFunctionBusPortFilter()
    {
      Dispose(false);
    }

    #endregion

    #region IFunctionBusPortFilter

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

    public virtual VDisplayStyle DisplayStyle
    {
      get
      {
        return mDisplayStyle;
      }
      set
      {
        mDisplayStyle = value;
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

    public virtual bool OppositeSide
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return mOppositeSide;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        mOppositeSide = value;
      }
    }

    public virtual VTriState CollectionPorts
    {
      get
      {
        return mCollectionPorts;
      }
      set
      {
        mCollectionPorts = value;
      }
    }

    #endregion

    #region GetItemMethod

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual bool Accept(IPort item)
    {
      // A null port fails in AcceptTypes and nothing after it runs. A port passes only when every
      // helper returns true.
      return (AcceptTypes(item) && AcceptRoles(item) && AcceptSides(item) && AcceptStates(item) && AcceptParticipant(item) && AcceptCollectionPorts(item)) ? true : false;
    }
    #endregion

    #region Accept helpers

    [return: MarshalAs(UnmanagedType.U1)]
    private bool AcceptTypes(IPort item)
    {
      if (item == null)
      {
        return false;
      }

      // A source port is judged by its source endpoint and a target port by its target endpoint.
      IFunctionalEndPoint fep = item.IsSourcePort ? item.SourceFEP : item.TargetFEP;

      if ((fep is IPDUFEP) && ((Types & VFEPTypes.PDU) != 0))
      {
        return true;
      }

      if ((fep is ISignalFEP) && ((Types & VFEPTypes.Signal) != 0))
      {
        return true;
      }

      if ((fep is IFunctionFEP) && ((Types & VFEPTypes.Function) != 0))
      {
        return true;
      }

      if ((fep is IFieldFEP) && ((Types & VFEPTypes.Field) != 0))
      {
        return true;
      }

      if ((fep is IServiceFEP) && ((Types & VFEPTypes.Service) != 0))
      {
        return true;
      }

      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private bool AcceptRoles(IPort item)
    {
      if (item == null)
      {
        return false;
      }

      IFunctionalEndPoint fep = item.IsSourcePort ? item.SourceFEP : item.TargetFEP;

      // The role is derived from two tests rather than read from the endpoint. For a
      // service-oriented communication object, source maps to Consumer and target to Provider;
      // otherwise source maps to Sender and target to Receiver. For example, a
      // non-service-oriented target endpoint can pass only through the Receiver bit. The
      // functional-endpoint filter instead asks GetFEPRole.
      if (VSymbolAccessUtils.IsServiceOriented(fep.CommunicationObject) && VSymbolAccessUtils.IsSourceFEP(fep) && ((Roles & VFEPRoles.Consumer) != 0))
      {
        return true;
      }

      if (VSymbolAccessUtils.IsServiceOriented(fep.CommunicationObject) && !VSymbolAccessUtils.IsSourceFEP(fep) && ((Roles & VFEPRoles.Provider) != 0))
      {
        return true;
      }

      if (!VSymbolAccessUtils.IsServiceOriented(fep.CommunicationObject) && VSymbolAccessUtils.IsSourceFEP(fep) && ((Roles & VFEPRoles.Sender) != 0))
      {
        return true;
      }

      if (!VSymbolAccessUtils.IsServiceOriented(fep.CommunicationObject) && !VSymbolAccessUtils.IsSourceFEP(fep) && ((Roles & VFEPRoles.Receiver) != 0))
      {
        return true;
      }

      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private bool AcceptSides(IPort item)
    {
      if (item == null)
      {
        return false;
      }

      // The side comes from the port's IsSourcePort, not from the endpoint. With both bits set,
      // every non-null port passes.
      if (item.IsSourcePort && ((Sides & VFEPSides.Source) != 0))
      {
        return true;
      }

      if (!item.IsSourcePort && ((Sides & VFEPSides.Target) != 0))
      {
        return true;
      }

      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private bool AcceptStates(IPort item)
    {
      if (item == null)
      {
        return false;
      }

      IFunctionalEndPoint fep = item.IsSourcePort ? item.SourceFEP : item.TargetFEP;

      // The state mapping matches the endpoint filter, and any other state falls through to false.
      if ((fep.State == FEPState.Simulated) && ((States & VFEPStates.Simulated) != 0))
      {
        return true;
      }

      if ((fep.State == FEPState.Real) && ((States & VFEPStates.Real) != 0))
      {
        return true;
      }

      if ((fep.State == FEPState.VTT) && ((States & VFEPStates.VTT) != 0))
      {
        return true;
      }

      return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    private bool AcceptCollectionPorts(IPort item)
    {
      if (item == null)
      {
        return false;
      }

      // None skips the check, Yes keeps only collection ports, and No keeps only non-collection
      // ports. For example, with CollectionPorts = Yes and IsCollectionPort false, both tests fail
      // and the result is false.
      if (CollectionPorts == VTriState.None)
      {
        return true;
      }

      if (item.IsCollectionPort && (CollectionPorts == VTriState.Yes))
      {
        return true;
      }

      if (!item.IsCollectionPort && (CollectionPorts == VTriState.No))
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
    /// These backing fields are written by the constructor and the setters, and the Accept helpers
    /// read them through the properties.
    /// </summary>
    private VFEPTypes mTypes;
    private VFEPRoles mRoles;
    private VFEPSides mSides;
    private VFEPStates mStates;
    private VDisplayStyle mDisplayStyle;
    private string mParticipant;
    private bool mOppositeSide;
    private VTriState mCollectionPorts;

  }
}
