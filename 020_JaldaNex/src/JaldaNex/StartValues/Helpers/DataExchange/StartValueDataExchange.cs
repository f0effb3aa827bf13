using System;
using System.Runtime.Serialization;

using JaldaNex.StartValues.Presenter;

namespace JaldaNex.StartValues.Helpers.DataExchange
{
    /// <summary>
    /// Contains the initial values of a StartValueEntry send to StartValues via normal or white drop
    /// </summary>
    [Serializable]
    internal class StartValueDataExchange : StartValueBaseDataExchange
    {
        #region Internal properties

        /// <summary>
        /// Gets a value indicating whether the values of this StartValuesDataExchangeObject are initialized or not
        /// </summary>
        /// <value>
        /// <c>True</c> if values initialized; otherwise, <c>false</c>.
        /// </value>
        internal bool ValuesInitialized { get; private set; }

        /// <summary>
        /// Gets or sets the raw value string of a StartValueEntry.
        /// </summary>
        /// <value>
        /// The raw value string.
        /// </value>
        internal string RawValueString { get; private set; }

        /// <summary>
        /// Gets or sets the phys value string of a StartValueEntry.
        /// </summary>
        /// <value>
        /// The phys value string.
        /// </value>
        internal string PhysValueString { get; private set; }

        /// <summary>
        /// Gets or sets the symbol selection item.
        /// </summary>
        /// <value>
        /// The symbol selection item.
        /// </value>
        internal SymbolSelectionItem SymbolSelectionItem { get; set; }

        #endregion Internal properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StartValueDataExchange"/> class.
        /// </summary>
        /// <param name="presenter">The presenter.</param>
        /// <param name="symbolSelectionItem">The symbol selection item.</param>
        internal StartValueDataExchange(StartValuePresenter presenter, SymbolSelectionItem symbolSelectionItem)
            : base(presenter)
        {
            // Values copied from an existing entry count as initialized, even when the strings are
            // empty.
            RawValueString = presenter.RawValue;
            PhysValueString = presenter.PhysValue;
            SymbolSelectionItem = symbolSelectionItem;
            ValuesInitialized = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StartValueDataExchange"/> class.
        /// </summary>
        /// <param name="symbolSelectionItem">The symbol selection item.</param>
        internal StartValueDataExchange(SymbolSelectionItem symbolSelectionItem)
        {
            // Created from a symbol alone: both values are empty strings and ValuesInitialized is
            // false, marking that no values were supplied.
            RawValueString = string.Empty;
            PhysValueString = string.Empty;
            SymbolSelectionItem = symbolSelectionItem;
            ValuesInitialized = false;
        }

        #endregion Constructors

        #region Constructors

        internal StartValueDataExchange(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // SymbolSelectionItem is not serialized, so after deserialization it is null until
            // DataExchangeClient.AddSymbol assigns it.
            RawValueString = ValueHelpers.DeserializeString(info.GetString("RawValueString"));
            PhysValueString = ValueHelpers.DeserializeString(info.GetString("PhysValueString"));
            // Deserialized entries always count as initialized.
            ValuesInitialized = true;
        }

        #endregion Constructors

        #region Implementation of ISerializable

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Keys must match those read by the deserialization constructor.
            info.AddValue("RawValueString", RawValueString);
            info.AddValue("PhysValueString", PhysValueString);
        }

        #endregion Implementation of ISerializable
    }
}
