// Host stand-in for part 020: creates the configured signals, system variables and environment variables of symbols.
using JaldaNex;

namespace HostStart.StartValues020
{
    public class HostConfiguredEventFactory : ConfiguredEventFactoryBase
    {

        /// <summary>
        /// A configured signal, system or environment variable for the symbol (bound when found), null for other kinds.
        /// </summary>
        public override IConfiguredEvent Create(SymbolSelectionItem symbolicData)
        {
            if (symbolicData == null)
            {
                return null;
            }
            switch (symbolicData.ItemType)
            {
                case SymbolItemType.Signal:
                    return new HostConfiguredDBSignal(symbolicData);
                case SymbolItemType.SysVar:
                    return new HostConfiguredSysVar(symbolicData);
                case SymbolItemType.EnvVar:
                    return new HostConfiguredEnvVar(symbolicData);
                default:
                    return null;
            }
        }
    }
}
