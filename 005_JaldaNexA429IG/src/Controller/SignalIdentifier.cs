/*
 * Names a signal by its name and application channel for runtime commands. Both values are set by
 * the internal constructor and cannot change afterwards.
 */
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller
{
    public class SignalIdentifier : ISignalIdentifier
    {
        internal SignalIdentifier(string name, ApplicationChannel channel)
        {
            SignalName = name;
            Channel = channel;
        }

        #region ISignalIdentifier Members

        public string SignalName
        { get; private set; }

        public ApplicationChannel Channel
        { get; private set; }

        #endregion
    }
}
