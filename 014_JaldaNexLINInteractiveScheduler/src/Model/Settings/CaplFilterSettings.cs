/*
 * Holds two serializable boolean flags, FilterCaplSchedulerCommands and FilterCaplMasterCommands.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.Serialization;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Settings
{
    [Versionable(1, 0, 0)]
    [Serializable]
    internal class CaplFilterSettings : SerializablePropertyList
    {
        #region Properties
        public bool FilterCaplSchedulerCommands
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        public bool FilterCaplMasterCommands
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// A new instance starts with both flags set to true. Deserialized instances skip this
        /// constructor and keep the flags they were stored with.
        /// </summary>
        public CaplFilterSettings()
        {
            FilterCaplSchedulerCommands = true;
            FilterCaplMasterCommands = true;
        }

        #endregion Constructors

        #region Serialization

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        protected CaplFilterSettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion
    }
}
