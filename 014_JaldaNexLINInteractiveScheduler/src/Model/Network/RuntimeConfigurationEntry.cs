using System;
using System.Linq;
using JaldaNex.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
    /// <summary>
    /// Class which can be used from runtime configurations.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    abstract class RuntimeConfigurationEntry :
        DatabaseConnectableObjectDataModel,
        IRuntimeConfigurationEntry
    {
        /// <summary>
        /// Type of the entry.
        /// </summary>
        [System.Runtime.Serialization.IgnoreDataMember]
        [System.ComponentModel.Browsable(false)]
        public abstract InteractiveSchedulerEntryType EntryType { get; }
        #region Runtime Properties

        /// <summary>
        /// Runtime properties for this member.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.Runtime.Serialization.IgnoreDataMember]
        protected RuntimeProperties RuntimeProperties
        {
            get;
            private set;
        }

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        /// <param name="propertyFormatVersion">Version of the format used for the properties.</param>
        protected RuntimeConfigurationEntry(uint propertyFormatVersion = 1u)
        {
            // Each entry owns its RuntimeProperties; the format version passed in fixes the
            // property layout for the lifetime of the object.
            RuntimeProperties = new RuntimeProperties(propertyFormatVersion);
        }

        #endregion

        /// <summary>
        /// Constructor used for de-serialization purposes.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        /// <param name="propertyFormatVersion">Version of the format used for the properties.</param>
        protected RuntimeConfigurationEntry(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context,
            uint propertyFormatVersion = 1u)
            : base(info, context)
        {
            // The runtime properties are not serialized, so they are rebuilt empty here and filled
            // again on the next GetRuntimeProperties call.
            RuntimeProperties = new RuntimeProperties(propertyFormatVersion);
        }

        /// <summary>
        /// Method to get the runtime properties of this configuration entry.
        /// </summary>
        /// <returns>Runtime properties.</returns>
        public Miscellaneous.InteractiveGenerator.IMessageProperties GetRuntimeProperties()
        {
            // Refresh ID, parent ID, list index and active state first, so the returned copy
            // reflects the current tree position rather than values left over from an earlier
            // call.
            SetRuntimePropertyValues();

            // Callers get a clone, so changes they make to the returned properties never reach
            // this entry's own RuntimeProperties.
            return RuntimeProperties.Clone() as Miscellaneous.InteractiveGenerator.IMessageProperties;
        }

        /// <summary>
        /// Method to update the runtime property values.
        /// </summary>
        protected virtual void SetRuntimePropertyValues()
        {
            // ID
            RuntimeProperties[RuntimeProperty.ID] = ID;


            // Set parent ID.
            var parent = FindParentWhichImplementsInterface<IRuntimeConfigurationEntry>();
            // -1 marks an entry with no ancestor implementing IRuntimeConfigurationEntry.
            RuntimeProperties[RuntimeProperty.ParentID] = parent != null ? parent.ID : -1;


            // Set list index.
            var parentContainer = Parent as IPropertyListContainer;
            // -1 marks an entry whose parent is not an IPropertyListContainer, so it has no list
            // position.
            RuntimeProperties[RuntimeProperty.ListIndex] = parentContainer != null ?
                parentContainer.IndexOf(this) :
                -1;


            // Reset the active state of the object. This is necessary because the interactive scheduler
            // itself will always keep the message active in order to be able to send the message really
            // manually.
            var activatable = this as IActivatable;
            // Only an IActivatable whose Active is false yields 0; every other entry, including
            // one that is not IActivatable at all, is reported as active with 1.
            RuntimeProperties[RuntimeProperty.Active] = ((activatable != null) && (!activatable.Active)) ?
                0 : 
                1;
        }
    }
}
