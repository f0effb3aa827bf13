/*
 * Pairs one port element, either a data element or a client-server operation, with the system
 * signal or signal group it is mapped to. The private setters keep signal and group mutually
 * exclusive because assigning either one clears the other. GetSystemSignals flattens the mapping
 * into signals. It returns the group's resolved non-null members, or else a one-item list with the
 * single signal.
 */
using GenTool_CsDataServerDomAsr4.Iface;
using System.Collections.Generic;
using System.Linq;
using Vector.VTT.AnalysisModel.Asr4;
using Vector.VTT.AnalysisModel.Asr4.Extensions;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Parser.AnalysisModelExtensions
{
  public class NetworkMapping
  {
    #region members
    private ISystemSignal mSystemSignal;
    private ISystemSignalGroup mSystemSignalGroup;
    #endregion
    
    #region properties
    internal IVariableDataPrototype DataElement { get; private set; }
    internal IClientServerOperation Operation { get; private set; }
    internal ISystemSignal MappedSignal 
    { 
      get
      {
        return this.mSystemSignal; 
      }
      private set 
      {
        this.mSystemSignal = value;
        this.mSystemSignalGroup = null;
      }
    }
    internal ISystemSignalGroup MappedSignalGroup 
    {
      get
      {
        return this.mSystemSignalGroup;
      }
      private set 
      {
        this.mSystemSignal = null;
        this.mSystemSignalGroup = value;
      }
    }
    internal bool IsMapped
    {
      get
      {
        return this.mSystemSignal != null || this.mSystemSignalGroup != null;
      }
    }
    /// <summary>
    /// The group is preferred, but since the setters leave at most one of the two set, this simply
    /// returns whichever is set, or null.
    /// </summary>
    internal IIdentifiable MappedIdentifiable
    {
      get 
      {
        if (this.MappedSignalGroup != null)
        {
          return this.MappedSignalGroup;
        }

        return this.MappedSignal;
      }
    }
    #endregion
    
    #region constructors
    /// <summary>
    /// Operations are mapped only to single signals; a signal group is accepted only together with
    /// a data element.
    /// </summary>
    internal NetworkMapping(ISystemSignal signal, IClientServerOperation operation)
    {
      this.MappedSignal = signal;
      this.DataElement = null;
      this.Operation = operation;
    }
    internal NetworkMapping(ISystemSignal signal, IVariableDataPrototype dataElement)
    {
      this.MappedSignal = signal;
      this.DataElement = dataElement;
      this.Operation = null;
    }
    internal NetworkMapping(ISystemSignalGroup signalGroup, IVariableDataPrototype dataElement)
    {
      this.MappedSignalGroup = signalGroup;
      this.DataElement = dataElement;
      this.Operation = null;
    } 
    #endregion
    
    #region public methods
    public IEnumerable<ISystemSignal> GetSystemSignals()
    {
      List<ISystemSignal> result;
      if (this.mSystemSignalGroup == null)
      {
        result = new List<ISystemSignal> { this.mSystemSignal };
      }
      else
      {
        // Each group entry is resolved to its target object. Null entries and entries that resolve
        // to null are dropped, so the result can be shorter than SystemSignalList.
        result = this.mSystemSignalGroup.SystemSignalList
          .Where(x => x != null)
          .Select(x => (ISystemSignal)SimplifiedModelAccess.Object(x))
          .Where(x => x != null)
          .ToList();
      }

      return result;
    }
    #endregion
  }
}
