// Host stand-in: one part the host can open; each part's issue adds a subclass of its own (Parts/PartNNN.cs).
namespace HostStart
{
    /// <summary>
    /// A part that the host stand-in can open.
    /// </summary>
    public abstract class HostPart
    {
        /// <summary>
        /// The three-digit number of the part's folder.
        /// </summary>
        public abstract string Number { get; }

        /// <summary>
        /// What the part shows.
        /// </summary>
        public abstract string Title { get; }

        /// <summary>
        /// Creates the part's start class with the host's stand-ins, hands it what the host hands it
        /// and shows its window; returns the exit code.
        /// </summary>
        public abstract int Start(string[] args);
    }
}
