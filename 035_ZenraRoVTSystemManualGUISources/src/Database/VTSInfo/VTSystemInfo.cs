/*
 * Root of the VT system description tree: it holds the module list and searches it by name for a
 * module or a channel.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo
{
  public class VTSystemInfo : IVTInfo
  {
    #region --> Constructor

    public VTSystemInfo(List<VTModuleInfo> modules)
    {
      mModules = modules;
    }

    #endregion

    #region --> Properties

    public ReadOnlyCollection<VTModuleInfo> Modules
    {
      get { return mModules.AsReadOnly(); }
    }

    #endregion

    #region --> Methods

    public VTChannelInfo FindChannel(string name)
    {
      // Select is lazy, so FirstOrDefault stops at the first module that has a match. If modules A
      // and B, in that order, both contain Ch1, A's channel is returned and B is not searched.
      var channels = mModules.Select(module => module.FindChannel(name));
      return channels.FirstOrDefault(ch => ch != null);
    }

    public VTModuleInfo FindModule(string name)
    {
      return mModules.Find(m => m.Name == name);
    }

    #endregion

    #region IStructureNode

    public ReadOnlyCollection<VTValueInfo> Values
    {
      // The root carries no values of its own, and each call builds a new empty collection.
      get { return (new List<VTValueInfo>()).AsReadOnly(); }
    }

    public string Name
    {
      get { return FixStrings.VTSRootNode; }
    }

    #endregion

    #region --> Fields

    private readonly List<VTModuleInfo> mModules;

    #endregion
  }
}
