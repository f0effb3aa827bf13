// Stand-in for the host's WLAN/Car2x application interface (namespace JaldaNex.Wlan): what the host hands a map window.
namespace JaldaNex.Wlan
{
    /// <summary>
    /// The host application's WLAN (Car2x) services.
    /// </summary>
    public interface IWlanApplication
    {
        IMapWindowHook CreateMapWindowHook(object component);

        ICar2xDataManager GetCar2xDataManager();

        ICar2xApplicationManagerNet GetCar2xApplicationManager();

        IITSStationManagerAccess GetITSStationManagerAccess();

        IGlobalMapWindowSettings GlobalMapWindowSettings { get; }
    }
}
