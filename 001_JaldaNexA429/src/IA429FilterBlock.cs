using System.Collections;

namespace JaldaNex.A429
{
    /// <summary>
    /// Filter block settings for one A429 application channel.
    /// </summary>
    public interface IA429FilterBlock
    {
        /// <summary>
        /// HW filter settings, if any.
        /// </summary>
        ArrayList HWFilter { get; set; }

        /// <summary>
        /// Application channel
        /// </summary>
        int Channel { get; set; }

        /// <summary>
        /// HW filter dialog
        /// </summary>
        void ShowHWDialog();
    }
}
