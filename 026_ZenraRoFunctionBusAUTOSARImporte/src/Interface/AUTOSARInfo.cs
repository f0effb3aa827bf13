/*
 * Mutable holder for an AUTOSAR file's version and path, implementing IAUTOSARFileInfo.
 */
namespace ZenraRo.FunctionBus.AUTOSARImporter.Interface
{
  class AUTOSARInfo : IAUTOSARFileInfo
  {
    #region IAUTOSARFileInfo implementation
    public string Version
    {
      get;
      set;
    }

    public string Path
    {
      get;
      set;
    }
    #endregion
  }
}
