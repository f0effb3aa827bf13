// Stand-in for the host's runtime hook interface (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// The host's hook through which a runtime component takes part in a measurement.
    /// </summary>
    public interface IRuntimeHook
    {
        bool Activated { get; set; }

        event System.EventHandler<FunctionBlockActivatedChangedEventArgs> ActivatedChanged;

        /// <summary>
        /// The activation of the block changed.
        /// </summary>
        public class FunctionBlockActivatedChangedEventArgs : System.EventArgs
        {
            public FunctionBlockActivatedChangedEventArgs(bool activated)
            {
                Activated = activated;
            }

            public bool Activated { get; private set; }
        }
    }
}
