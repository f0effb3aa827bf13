/*
 * A plain List of VDatabaseSignalGroup, used for a group's child groups.
 */
using System.Collections.Generic;

namespace ZenraRo.XCPConfigurator.Database
{
  class VDatabaseSignalGroupList : List<VDatabaseSignalGroup>
  {
    public VDatabaseSignalGroupList()
      : base()
    {
    }
  }
}
