using System;
using System.Runtime.Serialization;

using JaldaNex.StartValues.Presenter;

namespace JaldaNex.StartValues.Helpers.DataExchange
{
    /// <summary>
    /// Contains the base data sent to StartValues via Drag And Drop
    /// </summary>
    [Serializable]
    public class StartValueBaseDataExchange : ISerializable
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StartValueBaseDataExchange"/> class.
        /// </summary>
        internal StartValueBaseDataExchange()
        {
            // New entries without a presenter are active with an empty comment, never null.
            Active = true;
            Comment = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StartValueBaseDataExchange"/> class.
        /// </summary>
        /// <param name="presenter">The presenter.</param>
        internal StartValueBaseDataExchange(StartValuePresenter presenter)
        {
            Active = presenter.Active;
            Comment = presenter.Comment;
        }

        #endregion Constructors

        #region Internal properties

        /// <summary>
        /// Gets or sets a value indicating whether the start value is active or not. If it not active, its value won't be set at measurement start.
        /// </summary>
        /// <value>
        ///   <c>True</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        internal bool Active
        {
            get;
            set;
        }

        /// <summary>
        /// The comment describing the start value
        /// </summary>
        /// <value>
        /// The comment.
        /// </value>
        internal string Comment
        {
            get;
            set;
        }

        #endregion Internal properties

        #region Constructors

        /// <summary>
        /// Deserialization constructor; the keys must match those written by GetObjectData.
        /// </summary>
        internal StartValueBaseDataExchange(SerializationInfo info, StreamingContext context)
        {
            Active = info.GetBoolean("Active");
            Comment = ValueHelpers.DeserializeString(info.GetString("Comment"));
        }

        #endregion Constructors

        #region Implementation of ISerializable

        /// <summary>
        /// Virtual so derived types call this first and then add their own keys; key names must
        /// stay unique across the hierarchy.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Active", Active);
            info.AddValue("Comment", Comment);
        }

        #endregion Implementation of ISerializable
    }
}
