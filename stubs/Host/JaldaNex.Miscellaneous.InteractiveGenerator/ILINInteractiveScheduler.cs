// Stand-in for the host's LIN interactive scheduler component interface (namespace JaldaNex.Miscellaneous.InteractiveGenerator).
namespace JaldaNex.Miscellaneous.InteractiveGenerator
{
    /// <summary>
    /// The LIN interactive scheduler as the host drives it.
    /// </summary>
    public interface ILINInteractiveScheduler
    {
        /// <summary>
        /// Whether the scheduler's commands are sent.
        /// </summary>
        bool Activated { get; set; }

        void SetInteractiveSchedulerNativeConfiguration(ILINInteractiveSchedulerNativeConfiguration configuration);
    }
}
