// Stand-in for the host's configured value object (namespace JaldaNex): a measurement object bound to a database or variable definition.
using System;
using System.Drawing;
using JaldaNex.ValueObjects;

namespace JaldaNex
{
    /// <summary>
    /// A configured object whose value the host can record.
    /// </summary>
    public interface IConfiguredValueObject : IConfiguredEvent
    {
        /// <summary>
        /// How the name of the object is shown.
        /// </summary>
        public enum NameDisplay
        {
            Short,
            ShortName,
            ShortWithAliasPrio,
            Left,
            NodeOnly,
            PhysComplete,
            NameDisplay_SystemValueName,
            UseSymbolAlias,
            eBaseName = Short,
            Name = ShortName,
            NoName = 100,
            NameAndNumber = 101,
            ID = 102,
            kNameDisplayLevel1 = 103,
            kNameDisplayLevel2 = 104,
            kNameDisplayLevel3 = 105,
            kAutomatic = 106,
            kMoreObjectInformation = 107,
            WithOptionalNameSpace = 108,
            UserName = 109,
            PhysicalName = 110,
            SymbolicName = 111,
            NameOnly = 112,
        }

        /// <summary>
        /// The result of binding the object to its definition (database, variables), the fullest set
        /// of names its callers use.
        /// </summary>
        public enum DBChangeResult
        {
            NoConnection,
            NotConnected,
            Connected,
            Disconnected,
            Changed,
            FullMatch,
            DBChange_Found,
            DBChange_NoError,
            DBChange_NotFound,
            DBChanged,
            DBLoaded,
            DBUnloaded,
            NewDB,
            NewDatabaseLoaded,
            DatabaseLoadedWithSameName,
            DatabaseRemoved
        }

        /// <summary>
        /// Tells how the definition of the object changed.
        /// </summary>
        public class ValueObjectChangedEventArgs : EventArgs
        {
            public ValueObjectChangedEventArgs(DBChangeResult changeResult)
            {
                ChangeResult = changeResult;
            }

            public DBChangeResult ChangeResult { get; private set; }
        }

        event EventHandler<ValueObjectChangedEventArgs> ValueObjectChanged;

        IValueObject GetValueObject();

        DBChangeResult CheckDBConnection();

        string GetNameForDisplay(NameDisplay display);

        string GetShortenedNameForDisplay(NameDisplay display, Graphics g, Font f, int maxWidth);

        IConfiguredEvent CreateOldObjectForOldPersistencyFormats();
        string GetFirstTooltipLine();

        string GetSecondTooltipLine();

        /// <summary>
        /// The id of the value object ("namespace|name" for a system variable).
        /// </summary>
        string GetValueObjectId();
    }
}
