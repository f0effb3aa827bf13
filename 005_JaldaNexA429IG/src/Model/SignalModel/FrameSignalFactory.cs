using System.Collections.Generic;
using JaldaNex.A429.IG.Model.Database;
using System.Linq;

namespace JaldaNex.A429.IG.Model.SignalModel
{
    internal static class FrameSignalFactory
    {
        /// <summary>
        /// Creates one signal per database entry, all sharing framePayload, and then links each
        /// multiplexed signal to its multiplexor. Duplicate entries make Add throw.
        /// </summary>
        internal static Dictionary<DatabaseSignalEntry, FrameSignalBase> CreateSignalsForFrame(DatabaseFrameEntry frameEntry, byte[] framePayload)
        {
            Dictionary<DatabaseSignalEntry, FrameSignalBase> returnDictionary = new Dictionary<DatabaseSignalEntry, FrameSignalBase>();
            var multiplexedSignals = new List<DatabaseSignalEntry>();
            var multiplexors = new List<FrameSignalBase>();
            var containsMuxedSignal = false;
            FrameSignalBase signalBase;

            // First step: Create all signal entries
            foreach (var entry in frameEntry.Signals)
            {
                // Multiplexors must all exist before the linking pass, which is why two passes are
                // used.
                signalBase = null;

                // this is the real one which is shown to the user.
                signalBase = new FrameSignal(entry, framePayload);

                // add to our dictionary
                returnDictionary.Add(entry, signalBase);

                // add multiplexors to our multiplexor list
                if (entry.IsMultiplexor)
                {
                    multiplexors.Add(signalBase);
                }

                // add multiplexed signals to our muxed signal list
                if (entry.IsMultiplexed)
                {
                    containsMuxedSignal = true;
                    multiplexedSignals.Add(entry);
                }
            }

            // second step: connect multiplexed signals to its multiplexors
            if (containsMuxedSignal)
            {
                foreach (DatabaseSignalEntry signalEntry in multiplexedSignals)
                {
                    if (signalEntry.IsMultiplexed)
                    {
                        // the signal is multiplexed. so we have to search for its multiplexor
                        var signalsMultiplexor = multiplexors.Where(multiplexorCanidate =>
                            signalEntry.IsMultiplexedBy(multiplexorCanidate.DBEntry)).FirstOrDefault();
                        
                        if (signalsMultiplexor != null)
                        {
                            // found the multiplexor
                            returnDictionary[signalEntry].Multiplexor = signalsMultiplexor;
                        }
                    }
                }
            }

            return returnDictionary;
        }

        internal static FrameSignalBase CreateFrameSignalCopy(FrameSignalBase original, byte[] framePayload)
        {
            return new FrameSignal(original, framePayload);
        }
    }
}
