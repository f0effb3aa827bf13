// Stand-in for the host database COM interop type Vector.COMdbLib.IAbsolutelyScheduledTiming: one slot timing of a FlexRay frame.

namespace Vector.COMdbLib
{
    public interface IAbsolutelyScheduledTiming
    {
        int SlotID { get; }

        int BaseCycle { get; }

        int CycleRepetition { get; }
    }
}
