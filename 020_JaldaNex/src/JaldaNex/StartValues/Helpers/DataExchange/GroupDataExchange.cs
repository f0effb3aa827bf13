using System;
using System.Runtime.Serialization;

using JaldaNex.StartValues.Presenter;

namespace JaldaNex.StartValues.Helpers.DataExchange
{
    /// <summary>
    /// Contains data of a StartValueGroup send to StartValues via drag and drop
    /// </summary>
    [Serializable]
    internal class GroupDataExchange : StartValueBaseDataExchange
    {
        #region Internal properties

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        internal string Name { get; set; }

        #endregion Internal properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupDataExchange"/> class.
        /// </summary>
        /// <param name="presenter">The presenter.</param>
        internal GroupDataExchange(StartValuePresenter presenter)
            : base(presenter)
        {
            // Only the group's name text is carried over, next to Active and Comment from the
            // base.
            Name = presenter.Name.Text;
        }

        #endregion Constructors

        #region Constructors

        internal GroupDataExchange(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // "Name" must match the key written in GetObjectData; the base constructor has already
            // read Active and Comment.
            Name = ValueHelpers.DeserializeString(info.GetString("Name"));
        }

        #endregion Constructors

        #region Implementation of ISerializable

        /// <inheritdoc/>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // Written after the base keys, under a name distinct from them.
            info.AddValue("Name", Name);
        }

        #endregion Implementation of ISerializable
    }
}
