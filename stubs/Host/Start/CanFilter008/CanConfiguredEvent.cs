// Host stand-in for part 008: the data every CAN configured event keeps (direction and data field flags, channel,
// the database object it came from); the host filters on it.
using System;
using JaldaNex;

namespace HostStart.CanFilter008
{
    [Serializable]
    public abstract class CanConfiguredEvent : IConfiguredEvent
    {
        public string Name { get; set; } = "";

        public string DatabaseName { get; set; } = "";

        public string NetworkName { get; set; } = "";

        public uint ChannelNumber { get; set; }

        public uint DirFlags { get; set; } = 0x1B;

        public uint DataFieldFlags { get; set; }

        public bool Disposed { get; private set; }

        public bool HasDBConnection
        {
            get { return !string.IsNullOrEmpty(DatabaseName); }
        }

        public void ResetDataField()
        {
            DataFieldFlags = 0;
        }

        public SymbolSelectionItem GetSymbolicData()
        {
            if (!HasDBConnection)
            {
                return null;
            }
            return new SymbolSelectionItem { Name = Name, DatabaseName = DatabaseName, NetworkName = NetworkName, BusType = BusType.CAN };
        }

        public void Dispose()
        {
            Disposed = true;
        }

        public event EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs> ValueObjectChanged;

        public JaldaNex.ValueObjects.IValueObject GetValueObject()
        {
            return null;
        }

        public IConfiguredValueObject.DBChangeResult CheckDBConnection()
        {
            return HasDBConnection ? IConfiguredValueObject.DBChangeResult.Connected : IConfiguredValueObject.DBChangeResult.NoConnection;
        }

        public string GetNameForDisplay(IConfiguredValueObject.NameDisplay display)
        {
            return Name;
        }

        public string GetShortenedNameForDisplay(IConfiguredValueObject.NameDisplay display, System.Drawing.Graphics g, System.Drawing.Font f, int maxWidth)
        {
            return Name;
        }

        public IConfiguredEvent CreateOldObjectForOldPersistencyFormats()
        {
            return this;
        }

        public string GetFirstTooltipLine()
        {
            return Name;
        }

        public string GetSecondTooltipLine()
        {
            return DatabaseName;
        }

        public string GetValueObjectId()
        {
            return GetNameForDisplay(IConfiguredValueObject.NameDisplay.Short);
        }
    }
}
