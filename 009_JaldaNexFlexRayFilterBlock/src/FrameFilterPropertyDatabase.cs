
/*
 * Shows the database name of the owner's configured FlexRay frame as a network property, or an
 * empty string when the frame has no database connection.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    internal class FrameFilterPropertyDatabase : FrameFilterProperty
    {
        public FrameFilterPropertyDatabase(IConfiguredFrameFilter owner)
            : base(owner)
        {
            mDisplayName = TextResources.TEXT_PROP_NAME_DATABASE;
            mGroup = TextResources.TEXT_PROP_GROUP_NETWORK;
        }

        public override string Name
        {
            get { return "DBName"; }
        }

        /// <summary>
        /// Only the getter is overridden, so assignments reach the inherited empty setter and are
        /// discarded.
        /// </summary>
        public override string Value
        {
            get
            {
                // Assumes ConfigEvent is an IConfiguredFlexRayFrame; the as-cast gives null
                // otherwise.
                IConfiguredFlexRayFrame frameConfig = (mOwner.ConfigEvent as IConfiguredFlexRayFrame);

                if (frameConfig.HasDBConnection == false)
                {
                    return string.Empty;
                }
                else
                {
                    return frameConfig.DatabaseName;
                }
            }
        }
    }
}
