using System;

namespace JaldaNex.CAN.FilterBlock.Misc
{
    /// <summary>
    /// This class allows accessing resource strings without compiling
    /// them throughout the project.
    /// </summary>
    class ResourceStringCache
    {
        /// <summary>
        /// The string value for a channel that can be any channel
        /// </summary>
        public static readonly String anyChannelText =
            TextResources.TEXT_ANY_CHANNEL;
            
        /// <summary>
        /// The string value for serialization exceptions
        /// </summary>
        public static readonly string cannotSaveText = TextResources.TEXT_CANNOT_SAVE_EXCEPTION;
    }
}
