/*
 * A list of VMessage objects with no members of its own.
 */
using System.Collections.Generic;

namespace ZenraRo.NodeSignalPanel
{
    class VMessageList : List<VMessage>
    {
    }
}
