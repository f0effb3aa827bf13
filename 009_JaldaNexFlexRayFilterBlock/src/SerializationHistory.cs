namespace JaldaNex.FlexRay.FilterBlock
{
    /// <summary>
    /// The patch levels of the stored data of the event filters; a patch level is compared with
    /// the patch of the stored <see cref="JaldaNex.Serialization.SerializationVersion"/>.
    /// </summary>
    internal enum SerializationHistory
    {
        /// <summary>
        /// The first stored layout: the activation is a bool.
        /// </summary>
        Patch_0 = 0,

        /// <summary>
        /// The activation state is stored in full.
        /// </summary>
        Patch_1 = 1
    }
}
