// Stand-in for the host's notification of a changed FlexRay controller (chip) configuration (namespace JaldaNex).
namespace JaldaNex
{
    public delegate void FlexRayChipCfgChangedEventHandler();
}
