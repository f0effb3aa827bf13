// Host stand-in for part 016: the application a map window gets, which is also the host's WLAN application: it
// makes the window's hook over a geo event buffer in memory, hands out the Car2x managers (the buffer keeps the
// nodes; application events come from Raise), the global map settings (an image map) and the station manager,
// and prints what the window asks the host to open.
using System;
using HostStart.Afdx006;
using HostStart.Graphic010;
using JaldaNex;
using JaldaNex.Wlan;

namespace HostStart.Map016
{
    [Serializable]
    public class WlanApplication016 : HostApplicationBase, JaldaNex.IApplication, IWlanApplication, ICar2xApplicationManagerNet, IITSStationManagerAccess, IGlobalMapWindowSettings
    {
        private readonly GraphicOptions mOptions = new GraphicOptions();

        [NonSerialized]
        private IConfiguration mConfiguration;

        [NonSerialized]
        private GeoBuffer016 mBuffer;

        [NonSerialized]
        private EventHandler<Car2xApplicationEventArgs> mOnCar2xApplicationEvent;

        /// <summary>The geo event buffer the host feeds with the stations' positions.</summary>
        public GeoBuffer016 Buffer
        {
            get { return mBuffer ?? (mBuffer = new GeoBuffer016()); }
        }

        public IMapWindowHook CreateMapWindowHook(object component)
        {
            return new MapWindowHook016(Buffer);
        }

        public ICar2xDataManager GetCar2xDataManager()
        {
            return Buffer;
        }

        public ICar2xApplicationManagerNet GetCar2xApplicationManager()
        {
            return this;
        }

        public IITSStationManagerAccess GetITSStationManagerAccess()
        {
            return this;
        }

        public IGlobalMapWindowSettings GlobalMapWindowSettings
        {
            get { return this; }
        }

        public event EventHandler<Car2xApplicationEventArgs> OnCar2xApplicationEvent
        {
            add { mOnCar2xApplicationEvent += value; }
            remove { mOnCar2xApplicationEvent -= value; }
        }

        public uint PublishEventHash(string eventHash)
        {
            return (uint)eventHash.GetHashCode();
        }

        /// <summary>The host hands a station's application event to the windows.</summary>
        public void Raise(Car2xApplicationEvent appEvent)
        {
            if (mOnCar2xApplicationEvent != null)
            {
                mOnCar2xApplicationEvent(this, new Car2xApplicationEventArgs(appEvent));
            }
        }

        public void OpenWindow(uint deviceId)
        {
            Console.WriteLine("Station manager opened for device {0}", deviceId);
        }

        public MapProvider MapProvider { get; set; } = MapProvider.File;

        public string OSMDirectory { get { return System.IO.Path.GetTempPath(); } }

        public bool OSMIsOffline { get { return true; } }

        public string ImageMapFile { get { return string.Empty; } }

        public string MapPointFile { get { return string.Empty; } }

        public void OpenGlobalMapSettings()
        {
            Console.WriteLine("Global map settings opened");
        }

        public override IOptions Options
        {
            get { return mOptions; }
        }

        public override IConfiguration Configuration
        {
            get { return mConfiguration ?? (mConfiguration = new AfdxConfiguration(0)); }
        }

        public override IConfiguredEventFactory ConfiguredEventFactory
        {
            get { return Buffer; }
        }

        /// <summary>Set by the host; the class lists JaldaNex.IApplication again so that the interface answers with this one.</summary>
        public new bool IsMeasurementRunning { get; set; }
    }
}
