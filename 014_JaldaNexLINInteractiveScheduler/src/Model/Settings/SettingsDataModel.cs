/*
 * Serializable settings container that holds a CaplFilterSettings child; new instances create the
 * child, and disposal hands it to DisposePropertyAndSetToNull.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.Serialization;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Settings
{
    [Versionable(1, 0, 0)]
    [Serializable]
    internal class SettingsDataModel : SerializablePropertyList
    {
        #region Constructors

        public SettingsDataModel()
        {
            // Only new instances create the child here; the deserialization constructor does not
            // create one.
            CaplFilterSettings = new CaplFilterSettings();
        }

        #endregion Constructors

        #region Serialization

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        protected SettingsDataModel(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The child is handled only on explicit disposal, and before the base disposal
                // runs.
                DisposePropertyAndSetToNull(this, t => t.CaplFilterSettings, true);
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Properties
        /// <summary>
        /// Because the setter is protected, outside code can change the child's flags but cannot
        /// replace the child object.
        /// </summary>
        public CaplFilterSettings CaplFilterSettings
        {
            get { return GetPropertyValue<CaplFilterSettings>(); }
            protected set { SetPropertyValue(value); }
        }
        #endregion
    }
}
