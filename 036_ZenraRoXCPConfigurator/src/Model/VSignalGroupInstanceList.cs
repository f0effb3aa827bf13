/*
 * A plain List of VSignalGroupInstance with no added members.
 */
using System.Collections.Generic;

namespace ZenraRo.XCPConfigurator.Model
{
  class VSignalGroupInstanceList : List<VSignalGroupInstance>
  {
    public VSignalGroupInstanceList()
    {
    }
  }
}
