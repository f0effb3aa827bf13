using System;
using System.Collections.Generic;

namespace ZenraRo.XCPConfigurator.Database
{
  /// <summary>
  /// Dictionary for getting signals with their id.
  /// </summary>
  class VDatabaseSignalDictionary : Dictionary<UInt32, VDatabaseSignal>
  {
    /// <summary>
    /// Maps a signal id to its signal. Adding an id twice throws, as with any Dictionary.
    /// </summary>
    public VDatabaseSignalDictionary()
      : base()
    {
    }
  }
}
