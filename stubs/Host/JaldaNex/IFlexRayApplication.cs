// Stand-in for the host's FlexRay services of the application object (namespace JaldaNex).
namespace JaldaNex
{
    public interface IFlexRayApplication
    {
        IFlexRayFilterBlockHook CreateFlexRayFilterBlockHook(object filterBlock);

        event FlexRayChipCfgChangedEventHandler FlexRayChipCfgChanged;

        /// <summary>
        /// The cluster parameters of the channel, or null where the channel has none.
        /// </summary>
        FlexRayClusterParameter GetClusterParameter(uint channel);
    }
}
