/*
 * Picks a config observer by the runtime interface of cfg. IOcab, IOpiggy and VN1630IO configs
 * each get their own observer around the same object, and any other config, or null, yields null.
 * The checks run in that order, so the first matching interface wins.
 */
using JaldaNex.IO.IOPiggy;
using JaldaNex.IO.View.VN1630IO;

namespace JaldaNex.IO.View
{
    internal class ObserverFactory
    {
        public static IConfigObserver CreateConfigObserver(IConfig cfg)
        {
            if (cfg is JaldaNex.IO.IOCab.IIOCabConfig)
            {
                return new JaldaNex.IO.View.IOCab.IOCabConfigObserver(cfg as JaldaNex.IO.IOCab.IIOCabConfig);
            }
            else if (cfg is IIOPiggyConfig)
            {
                return new JaldaNex.IO.View.IOPiggy.IOPiggyConfigObserver(cfg as IIOPiggyConfig);
            }
            else if (cfg is JaldaNex.IO.VN1630IO.IVN1630IOConfig)
            {
                return new JaldaNex.IO.View.VN1630IO.VN1630IOConfigObserver(cfg as JaldaNex.IO.VN1630IO.IVN1630IOConfig);
            }

            return null;
        }
    }
}
