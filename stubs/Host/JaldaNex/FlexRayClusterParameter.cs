// Stand-in for the host's FlexRay cluster parameters of a channel (namespace JaldaNex): the controller (chip) configuration.
namespace JaldaNex
{
    public class FlexRayClusterParameter
    {
        /// <summary>
        /// The number of static slots; slot IDs above it lie in the dynamic segment.
        /// </summary>
        public int numberStaticSlots;
    }
}
