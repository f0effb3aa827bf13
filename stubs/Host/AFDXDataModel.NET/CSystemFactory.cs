// Stand-in for the host's AFDX network model (namespace AFDXDataModel.NET): the holder of the loaded network, kept in memory.
namespace AFDXDataModel.NET
{
    public class CSystemFactory
    {
        private static readonly CSystemFactory sInstance = new CSystemFactory();
        private ISystem mActualSystem = new AFDXSystem();

        public static CSystemFactory Instance
        {
            get { return sInstance; }
        }

        public event SystemChangedEventHandler SystemChangedEvent;

        /// <summary>
        /// The loaded network; setting it raises SystemChangedEvent.
        /// </summary>
        public ISystem ActualSystem
        {
            get { return mActualSystem; }
            set
            {
                mActualSystem = value;
                SystemChangedEventHandler handler = SystemChangedEvent;
                if (handler != null)
                {
                    handler(value);
                }
            }
        }
    }
}
