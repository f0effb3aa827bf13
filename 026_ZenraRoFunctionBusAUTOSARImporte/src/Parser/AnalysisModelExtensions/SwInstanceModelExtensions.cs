/*
 * Adds each ISystem of a loaded AUTOSAR model to a SwInstanceModel, then computes nets once after
 * all systems are added. An ECU instance is passed only when the system's root holds exactly one;
 * otherwise null is passed.
 */
using GenTool_CsDataServerDomAsr4.Iface;
using System.Linq;
using Vector.VTT.AnalysisModel.Asr4;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Parser.AnalysisModelExtensions
{
  public static class SwInstanceModelExtensions
  {
    #region internal methods
    internal static void AddAutosarModel(this SwInstanceModel model, IAUTOSAR asrModel)
    {
      var systems = asrModel.AllObjects.OfType<ISystem>();

      foreach (var system in systems)
      {
        var ecuInstances = system.Root.AllObjects.OfType<IEcuInstance>();
        var ecuInstance = ecuInstances != null && ecuInstances.Count() == 1
                        ? ecuInstances.FirstOrDefault()
                        : null;

        model.AddSystem(system, ecuInstance, (IEcucValueCollection)null);
      }

      model.ComputeNets();
    }
    #endregion
  }
}
