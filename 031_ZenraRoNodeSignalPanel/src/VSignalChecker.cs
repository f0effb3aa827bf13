/*
 * Remembers the expected physical value of each signal registered through the helper, so Check can
 * later compare a value against it. Registration, removal and clearing are forwarded to the
 * helper. Until SetNodeSignalPanelHelper supplies one, they do nothing, and the map is left
 * untouched too.
 */
using System.Collections.Generic;
using Vector.COMdbLib;

namespace ZenraRo.NodeSignalPanel
{
  class VSignalChecker
  {
    private INodeSignalPanelHelper mNodeSignalPanelHelper;
    Dictionary<IMappedSignal, double> mSignalValueMap;

    public VSignalChecker()
    {
      mNodeSignalPanelHelper = null;
      mSignalValueMap = new Dictionary<IMappedSignal, double>();
    }

    public void SetNodeSignalPanelHelper(INodeSignalPanelHelper helper)
    {
      mNodeSignalPanelHelper = helper;
    }

    public void AddOnSignalTrigger(OnSignalHandler handler, int appChannel, IMappedSignal signal, Vector.COMdbLib.INode txNode, double physValue)
    {
      if (mNodeSignalPanelHelper == null)
      {
        return;
      }
      // Registering a signal again replaces its expected value; the map is keyed by signal alone,
      // not by channel, node or handler.
      mSignalValueMap[signal] = physValue;
      mNodeSignalPanelHelper.AddOnSignalHandler(appChannel, handler, signal, txNode);
    }

    public void RemoveOnSignalTrigger(OnSignalHandler handler, int appChannel, IMappedSignal signal, Vector.COMdbLib.INode txNode)
    {
      if (mNodeSignalPanelHelper == null)
      {
        return;
      }

      if (mSignalValueMap.ContainsKey(signal))
      {
        mSignalValueMap.Remove(signal);
      }

      mNodeSignalPanelHelper.RemoveOnSignalHandler(appChannel, handler, signal, txNode);
    }

    public void RemoveAllOnSignalHandler()
    {
      if (mNodeSignalPanelHelper == null)
      {
        return;
      }

      mSignalValueMap.Clear();
      mNodeSignalPanelHelper.RemoveAllOnSignalHandler();
    }

    public bool Check(IMappedSignal signal, double value)
    {
      double signalValue = 0;
      // Exact double equality: an unregistered signal or any difference, however small, gives
      // false.
      if (mSignalValueMap.TryGetValue(signal, out signalValue) && (signalValue == value))
      {
        return true;
      }

      return false;
    }
  }
}
