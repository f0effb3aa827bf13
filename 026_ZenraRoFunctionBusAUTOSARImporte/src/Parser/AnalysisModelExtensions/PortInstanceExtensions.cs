/*
 * Adds port-level queries on top of the analysis model. GetNetworkMappings turns each mapped
 * operation and data element of a port into a NetworkMapping, looking up its prototype element in
 * the AUTOSAR model by path. The other methods classify the port by interface kind and direction,
 * or compare those mappings against the interface's full list of data elements or operations.
 * GetNetworkMappings is lazy and repeats its lookups on every enumeration, and several methods
 * enumerate it more than once.
 */
using GenTool_CsDataServerDomAsr4.Iface;
using System;
using System.Collections.Generic;
using System.Linq;
using Vector.VTT.AnalysisModel.Asr4;
using PortProvision = Vector.VTT.AnalysisModel.PortProvision;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Parser.AnalysisModelExtensions
{
  public static partial class PortInstanceExtensions
  {
    #region public methods
    /// <summary>
    /// Operations are yielded before data elements. If a path lookup finds nothing, or finds an
    /// object of another type, the mapping is still produced with a null Operation or DataElement.
    /// A data element that has both a signal and a group is mapped by its signal.
    /// </summary>
    public static IEnumerable<NetworkMapping> GetNetworkMappings(this PortInstance port)
    {
      IAUTOSAR root = port.WeakDsPortPrototype.Root;

      var operations = port.Elements.OfType<OperationInstance>();
      var dataElements = port.Elements.OfType<DataInstance>();

      foreach (var op in operations.Where(x => x.MappedSignal != null))
      {
        var clientServerOperation = root.Find(op.AsrPathOfPrototypeElement).FirstOrDefault() as IClientServerOperation;
        var nm = new NetworkMapping(op.MappedSignal, clientServerOperation);
        yield return nm;
      }

      foreach (var de in dataElements.Where(x => x.MappedSignal != null || x.MappedSignalGroup != null))
      {
        var variableDataPrototype = root.Find(de.AsrPathOfPrototypeElement).FirstOrDefault() as IVariableDataPrototype;
        var nm = de.MappedSignal != null
        ? new NetworkMapping(de.MappedSignal, variableDataPrototype) 
        : new NetworkMapping(de.MappedSignalGroup, variableDataPrototype);

        yield return nm;
      }
    }

    /// <summary>
    /// Returns null when the port has no interface, so callers must tell that case apart from
    /// false.
    /// </summary>
    public static bool? IsService(this PortInstance port)
    {
      return port.Interface?.IsService;
    }

    public static bool IsSenderReceiver(this PortInstance port)
    {
      return port.Interface != null && port.Interface.InterfaceType == EPortInterfaceType.SENDER_RECEIVER;
    }

    /// <summary>
    /// A sender is a sender-receiver port that is provided, and a receiver is one that is required.
    /// Client and server below mirror this, with the client on the required side.
    /// </summary>
    public static bool IsSender(this PortInstance port)
    {
      return port.IsSenderReceiver() && port.PortProvision == PortProvision.PROVIDE;
    }

    public static bool IsReceiver(this PortInstance port)
    {
      return port.IsSenderReceiver() && port.PortProvision == PortProvision.REQUIRE;
    }

    public static bool IsClientServer(this PortInstance port)
    {
      return port.Interface != null && port.Interface.InterfaceType == EPortInterfaceType.CLIENT_SERVER;
    }

    public static bool IsClient(this PortInstance port)
    {
      return port.IsClientServer() && port.PortProvision == PortProvision.REQUIRE;
    }

    public static bool IsServer(this PortInstance port)
    {
      return port.IsClientServer() && port.PortProvision == PortProvision.PROVIDE;
    }

    /// <summary>
    /// True only when the port yields at least one mapping and every yielded mapping has a signal
    /// or group; a port with no mappings gives false.
    /// </summary>
    public static bool IsPartlyMapped(this PortInstance port)
    {
      var networkMappings = port.GetNetworkMappings();
      if (networkMappings != null && networkMappings.Any())
      {
        return networkMappings.All(x => x.IsMapped);
      }

      return false;
    }
    #endregion
    #region internal methods
    /// <summary>
    /// Needs the check above to pass and the list of unmapped data elements or operations for the
    /// interface kind to be empty; any other interface gives false.
    /// </summary>
    internal static bool IsCompletelyMapped(this PortInstance port)
    {
      if (port.DsInterface() is ISenderReceiverInterface)
      {
        return port.IsPartlyMapped() && port.GetAllNonMappedDataElements().Count == 0;
      }
      if (port.DsInterface() is IClientServerInterface)
      {
        return port.IsPartlyMapped() && port.GetAllNonMappedOperations().Count == 0;
      }

      return false;
    }

    internal static bool AtLeastOnePortElementIsNotMapped(this PortInstance port)
    {
      if (port.DsInterface() is ISenderReceiverInterface)
      {
        return port.GetAllNonMappedDataElements().Any();
      }
      if (port.DsInterface() is IClientServerInterface)
      {
        return port.GetAllNonMappedOperations().Any();
      }

      return false;
    }

    /// <summary>
    /// Returns null unless the interface is sender-receiver. An element counts as mapped if any
    /// mapping resolved to it. For example, elements A, B and C with one mapping resolved to B give
    /// [A, C].
    /// </summary>
    internal static List<IVariableDataPrototype> GetAllNonMappedDataElements(this PortInstance port)
    {
      var sr = port.DsInterface() as ISenderReceiverInterface;
      if (sr == null)
      {
        return null;
      }

      var mappedDataElements = port.GetNetworkMappings()
                                   .Where(x => x.DataElement != null)
                                   .Select(x => x.DataElement);

      return sr.DataElementList.Where(x => !mappedDataElements.Contains(x)).ToList();
    }

    /// <summary>
    /// Distinct collapses several mappings that point to the same operation.
    /// </summary>
    internal static List<IClientServerOperation> GetAllMappedOperations(this PortInstance port)
    {
      var cs = port.DsInterface() as IClientServerInterface;
      if (cs == null || cs.OperationList == null)
      {
        return null;
      }

      return port.GetNetworkMappings()
                 .Where(x => x.MappedSignal != null && x.Operation != null)
                 .Select(x => x.Operation)
                 .Distinct()
                 .ToList();
    }

    /// <summary>
    /// Uses the same null condition as GetAllMappedOperations, so mappedOperations is non-null
    /// whenever execution reaches the Where.
    /// </summary>
    internal static List<IClientServerOperation> GetAllNonMappedOperations(this PortInstance port)
    {
      var cs = port.DsInterface() as IClientServerInterface;
      if (cs == null || cs.OperationList == null)
      {
        return null;
      }

      var mappedOperations = port.GetAllMappedOperations();
      return cs.OperationList.Where(x => !mappedOperations.Contains(x)).ToList();
    }
    internal static List<ISystemSignal> MappedSignals(this PortInstance port)
    {
      return port.GetNetworkMappings()
                 .Select(x => x.MappedSignal)
                 .Where(x => x != null)
                 .ToList();
    }

    internal static List<ISystemSignalGroup> MappedSignalGroups(this PortInstance port)
    {
      return port.GetNetworkMappings()
                 .Select(x => x.MappedSignalGroup)
                 .Where(x => x != null)
                 .ToList();
    }
    #endregion
  }
}
