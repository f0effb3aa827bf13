// Host stand-in: the configured object of a database signal (what the host's factory makes for a signal the user
// picked); it finds the signal in the configuration's LIN databases by its database, frame and signal names.
using System;
using System.Drawing;
using JaldaNex;
using Vector.COMdbLib;

namespace HostStart.StateMonitor021
{
    /// <summary>
    /// A database signal bound to its definition; saved with its names only.
    /// </summary>
    [Serializable]
    public class HostConfiguredDBSignal : IConfiguredDBSignal
    {
        private readonly string mDatabaseName;
        private readonly string mMessageName;
        private readonly string mSignalName;
        private readonly BusType mBusType;
        [NonSerialized]
        private ISignal mSignal;

        public HostConfiguredDBSignal(SymbolSelectionItem item)
        {
            mDatabaseName = item.DatabaseName;
            mMessageName = item.MessageName;
            mSignalName = item.SignalName;
            mBusType = item.BusType;
        }

        /// <summary>
        /// The signal of the database, or null where the configuration has none of that name.
        /// </summary>
        public ISignal DBSignal
        {
            get
            {
                if (mSignal == null && Lin.HostApplication.Current != null)
                {
                    foreach (JaldaNex.Database.IDatabaseFile file in Lin.HostApplication.Current.Database.GetDatabaseFiles())
                    {
                        ILINBus bus = file.Name == mDatabaseName ? LdfDatabase.Open(file.Path, file.Name) : null;
                        if (bus == null)
                            continue;
                        foreach (ILINFrame frame in bus.LINFrames)
                        {
                            if (frame.Name != mMessageName)
                                continue;
                            foreach (IMappedSignal mapped in frame.MappedSignals)
                            {
                                if (mapped.Signal.Name == mSignalName)
                                    mSignal = mapped.Signal;
                            }
                        }
                    }
                }
                return mSignal;
            }
        }

        public event EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs> ValueObjectChanged;

        public JaldaNex.ValueObjects.IValueObject GetValueObject()
        {
            return null;
        }

        public IConfiguredValueObject.DBChangeResult CheckDBConnection()
        {
            return DBSignal != null ? IConfiguredValueObject.DBChangeResult.Connected : IConfiguredValueObject.DBChangeResult.NotConnected;
        }

        public string GetNameForDisplay(IConfiguredValueObject.NameDisplay display)
        {
            return display == IConfiguredValueObject.NameDisplay.PhysComplete ? mDatabaseName + "::" + mMessageName + "::" + mSignalName : mSignalName;
        }

        public string GetShortenedNameForDisplay(IConfiguredValueObject.NameDisplay display, Graphics g, Font f, int maxWidth)
        {
            return GetNameForDisplay(display);
        }

        public IConfiguredEvent CreateOldObjectForOldPersistencyFormats()
        {
            return this;
        }

        public string GetFirstTooltipLine()
        {
            return GetNameForDisplay(IConfiguredValueObject.NameDisplay.PhysComplete);
        }

        public string GetSecondTooltipLine()
        {
            return "";
        }

        public SymbolSelectionItem GetSymbolicData()
        {
            // The network of a database is named as the database (as the host's symbol dialog names it).
            return new SymbolSelectionItem { BusType = mBusType, ItemType = SymbolItemType.Signal, DatabaseName = mDatabaseName, NetworkName = mDatabaseName, MessageName = mMessageName, SignalName = mSignalName };
        }

        public void Dispose()
        {
        }

        public string GetValueObjectId()
        {
            return mDatabaseName + "::" + mMessageName + "::" + mSignalName;
        }

        public string NetworkName
        {
            get { return mDatabaseName; }
        }
    }
}
