using System.Linq;
using System.Runtime.InteropServices;
using ZenraRo.FunctionBus;

namespace Vector.SymbolAccess
{
  /// <summary>
  /// The rest of VFunctionBusPortFilter: the test by participant name.
  /// </summary>
  internal partial class VFunctionBusPortFilter
  {
    /// <summary>
    /// With no participant name set every port passes; else one of the participants of the end point on the
    /// port's own side must carry that name or path.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    private bool AcceptParticipant(IPort item)
    {
      if (item == null)
      {
        return false;
      }
      if (string.IsNullOrEmpty(Participant))
      {
        return true;
      }
      IFunctionalEndPoint fep = item.IsSourcePort ? item.SourceFEP : item.TargetFEP;
      return fep != null && fep.Participants.Any(p => p.Name == Participant || p.Path == Participant);
    }
  }
}
