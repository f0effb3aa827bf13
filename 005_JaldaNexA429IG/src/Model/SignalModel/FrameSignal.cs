/*
 * A concrete frame signal with no behavior of its own; both constructors pass a database entry or
 * an existing signal, plus a payload, straight to the base.
 */
using JaldaNex.A429.IG.Model.Database;

namespace JaldaNex.A429.IG.Model.SignalModel
{
    internal class FrameSignal : FrameSignalBase
    {
        internal FrameSignal(DatabaseSignalEntry dbEntry, byte[] framePayload)
            : base(dbEntry, framePayload)
        {
        }

        internal FrameSignal(FrameSignalBase original, byte[] framePayload)
            : base(original, framePayload)
        {
        }
    }
}
