/*
 * A plain List of VDatabaseSignal, used for a group's signals.
 */
using System.Collections.Generic;

namespace ZenraRo.XCPConfigurator.Database
{
  class VDatabaseSignalList : List<VDatabaseSignal>
  {
    public VDatabaseSignalList()
      : base()
    {
    }
  }
}
