/*
 * Holds ISignal objects in an ordinary generic list with no added behavior.
 */
using System.Collections.Generic;

using Vector.McModule;

namespace ZenraRo.XCPConfigurator.Database
{
    internal class VAxisList : List<ISignal>
    {
        public VAxisList()
        {
        }
    }
}
