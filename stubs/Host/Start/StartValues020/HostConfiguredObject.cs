// Host stand-in for part 020: a configured symbol (signal, system or environment variable) as the host binds it to the database
// and the variables; a saved configuration keeps the symbol's names and binds them again when loaded.
using System;
using System.Drawing;
using System.Runtime.Serialization;
using JaldaNex;
using DBChangeResult = JaldaNex.IConfiguredValueObject.DBChangeResult;
using NameDisplay = JaldaNex.IConfiguredValueObject.NameDisplay;
using JaldaNex.ValueObjects;

namespace HostStart.StartValues020
{
    [Serializable]
    public abstract class HostConfiguredObject : IConfiguredValueObject, ISerializable
    {
        private readonly SymbolSelectionItem mSymbol;

        [NonSerialized]
        private IValueObject mValueObject;

        [NonSerialized]
        private bool mBound;

        protected HostConfiguredObject(SymbolSelectionItem symbol)
        {
            mSymbol = Copy(symbol);
        }

        protected HostConfiguredObject(SerializationInfo info, StreamingContext context)
        {
            mSymbol = new SymbolSelectionItem
            {
                ItemType = (SymbolItemType)info.GetInt32("ItemType"),
                BusType = (BusType)info.GetInt32("BusType"),
                NetworkName = info.GetString("NetworkName"),
                DatabaseName = info.GetString("DatabaseName"),
                NodeName = info.GetString("NodeName"),
                MessageName = info.GetString("MessageName"),
                SignalName = info.GetString("SignalName"),
                EnvVarName = info.GetString("EnvVarName"),
                Name = info.GetString("Name"),
                FullName = info.GetString("FullName"),
            };
        }

        public event EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs> ValueObjectChanged;

        protected SymbolSelectionItem Symbol
        {
            get { return mSymbol; }
        }

        /// <summary>
        /// Binds the symbol to its definition in the running application; returns the value object, null when the
        /// symbol is not found.
        /// </summary>
        protected abstract IValueObject Bind(StartValuesApplication application);

        public IValueObject GetValueObject()
        {
            if (!mBound && StartValuesApplication.Current != null)
            {
                mValueObject = Bind(StartValuesApplication.Current);
                mBound = true;
            }
            return mValueObject;
        }

        public DBChangeResult CheckDBConnection()
        {
            mBound = false;
            DBChangeResult result = GetValueObject() != null ? DBChangeResult.DBChange_NoError : DBChangeResult.DBChange_NotFound;
            if (ValueObjectChanged != null)
            {
                ValueObjectChanged(this, new IConfiguredValueObject.ValueObjectChangedEventArgs(result));
            }
            return result;
        }

        public abstract string GetNameForDisplay(NameDisplay display);

        public string GetShortenedNameForDisplay(NameDisplay display, Graphics g, Font f, int maxWidth)
        {
            return GetNameForDisplay(display);
        }

        public IConfiguredEvent CreateOldObjectForOldPersistencyFormats()
        {
            return null;
        }

        public string GetFirstTooltipLine()
        {
            return GetNameForDisplay(NameDisplay.PhysComplete);
        }

        public string GetSecondTooltipLine()
        {
            return GetValueObject() == null ? "not found" : string.Empty;
        }

        public SymbolSelectionItem GetSymbolicData()
        {
            return Copy(mSymbol);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ItemType", (int)mSymbol.ItemType);
            info.AddValue("BusType", (int)mSymbol.BusType);
            info.AddValue("NetworkName", mSymbol.NetworkName);
            info.AddValue("DatabaseName", mSymbol.DatabaseName);
            info.AddValue("NodeName", mSymbol.NodeName);
            info.AddValue("MessageName", mSymbol.MessageName);
            info.AddValue("SignalName", mSymbol.SignalName);
            info.AddValue("EnvVarName", mSymbol.EnvVarName);
            info.AddValue("Name", mSymbol.Name);
            info.AddValue("FullName", mSymbol.FullName);
        }

        public void Dispose()
        {
        }

        private static SymbolSelectionItem Copy(SymbolSelectionItem symbol)
        {
            return new SymbolSelectionItem
            {
                ID = symbol.ID,
                ItemType = symbol.ItemType,
                BusType = symbol.BusType,
                FBVEType = symbol.FBVEType,
                NetworkName = symbol.NetworkName,
                DatabaseName = symbol.DatabaseName,
                NodeName = symbol.NodeName,
                MessageName = symbol.MessageName,
                SignalName = symbol.SignalName,
                EnvVarName = symbol.EnvVarName,
                Name = symbol.Name,
                FullName = symbol.FullName,
                Description = symbol.Description,
            };
        }

        /// <summary>
        /// The id of the value object: the symbol's full name.
        /// </summary>
        public string GetValueObjectId()
        {
            SymbolSelectionItem symbol = GetSymbolicData();
            return symbol == null ? string.Empty : symbol.FullName;
        }
    }
}
