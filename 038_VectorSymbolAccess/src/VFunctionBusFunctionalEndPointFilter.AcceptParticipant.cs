using System.Linq;
using System.Runtime.InteropServices;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
  /// <summary>
  /// The rest of VFunctionBusFunctionalEndPointFilter: the test by participant name.
  /// </summary>
  internal partial class VFunctionBusFunctionalEndPointFilter
  {
    /// <summary>
    /// With no participant name set every end point passes; else one of its participants must carry that name or
    /// path.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    private bool AcceptParticipant(IFunctionalEndPoint item)
    {
      if (item == null)
      {
        return false;
      }
      if (string.IsNullOrEmpty(Participant))
      {
        return true;
      }
      return item.Participants.Any(p => p.Name == Participant || p.Path == Participant);
    }
  }
}
