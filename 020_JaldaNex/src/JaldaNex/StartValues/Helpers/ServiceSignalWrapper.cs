using System;
using System.Runtime.Serialization;

namespace JaldaNex.StartValues.Helpers
{
    /// <summary>
    /// needed for serialization
    /// </summary>
    [Serializable()]
    public class ServiceSignalWrapper : ISerializable
    {       
        /// <summary>
        /// The configured value object of the service signal
        /// </summary>
        private IConfiguredValueObject mConfiguredValueObjectServiceSignal;

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceSignalWrapper"/> class.
        /// </summary>
        /// <param name="obj">The configured value object service signal</param>
        public ServiceSignalWrapper(IConfiguredValueObject obj)
        {
            // No null check; the wrapper may hold null.
            mConfiguredValueObjectServiceSignal = obj;
        }

        /// <summary>
        /// Constructor used while deserializing
        /// </summary>
        /// <param name="info">The serialisation info.</param>
        /// <param name="context">The context</param>
        public ServiceSignalWrapper(SerializationInfo info, StreamingContext context)
        {
            // The key "ServiceSignal" must match GetObjectData; the stored object must implement
            // IConfiguredValueObject or the cast throws.
            mConfiguredValueObjectServiceSignal = (IConfiguredValueObject)info.GetValue("ServiceSignal", typeof(IConfiguredValueObject));
        }

        /// <summary>
        /// Gets or sets the configured value object service signal.
        /// </summary>
        public IConfiguredValueObject ConfiguredValueObjectServiceSignal
        {
            get { return mConfiguredValueObjectServiceSignal; }
            set { mConfiguredValueObjectServiceSignal = value; }
        }

        /// <summary>
        /// Implementation of ISerializable interface
        /// </summary>
        /// <param name="info">The serialisation info.</param>
        /// <param name="context">The context</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The wrapped object is serialized as part of this one, so its runtime type must
            // itself be serializable; a null reference is written as null.
            info.AddValue("ServiceSignal", mConfiguredValueObjectServiceSignal);
        }
    }
}
