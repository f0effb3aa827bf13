/*
 * Gives J1939 signals a ConfiguredSignal subclass with the standard signal images. Create
 * configures a new instance through the inherited SetDefaults. The deserializing constructor
 * restores colors, qualifier and trigger, then adds mDrawMissingUpdate and the display mode only
 * when the stream version is high enough. GetObjectData writes the same named entries, with no
 * legacy mConfFrame entry, unlike the frame signal classes.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Vector.COMdbLib;

using JaldaNex.StateMonitor;
using JaldaNex.StateMonitor.Utils;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Trigger;
using JaldaNex.Serialization;

namespace JaldaNex.StateMonitor.Signals
{
    [Serializable]
    [Versionable(1, 0, 2)]
    internal class J1939Signal : ConfiguredSignal, ISerializable
    {
        internal J1939Signal()
            : base(Images.Signal, Images.signalNoDatabase)
        {
        } // J1939Signal()

        /// <summary>
        /// The parameterless constructor only chooses the images, so all setup happens in
        /// SetDefaults.
        /// </summary>
        internal static IMonitoredSignal Create(IConfiguredDBSignal parms, IStateMonitor sm, ISignal dbSignal)
        {
            J1939Signal fsig = new J1939Signal();
            fsig.SetDefaults(parms, sm, dbSignal);

            return fsig;
        } // Create()

        #region Serialization
        protected J1939Signal(SerializationInfo info, StreamingContext context)
            : base(Images.Signal, Images.signalNoDatabase)
        {
            try
            {
                mColorTable = (ColorConfiguration)info.GetValue("mColorTable", typeof(ColorConfiguration));
                mQualifier = (IConfiguredDBSignal)info.GetValue("mQualifier", typeof(IConfiguredValueObject));
                mSimpleTrigger = (SimpleTrigger)info.GetValue("mSimpleTrigger", typeof(SimpleTrigger));

                // The stream's version decides which of the later entries exist.
                SerializationVersion streamVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

                // Example: a stream stamped 1.0.1 restores mDrawMissingUpdate but not the display
                // mode, and a 1.0.0 stream restores neither, so both keep their earlier values.
                if (streamVersion.IsGreaterOrEqualTo(1, 0, 1)) mDrawMissingUpdate = (bool)info.GetValue("mDrawMissingUpdate", typeof(bool));
                if (streamVersion.IsGreaterOrEqualTo(1, 0, 2)) mValueDisplayMode = new ValueDisplayModePresenter((int)info.GetValue("mValueDisplayMode", typeof(int)));
            }
            catch (Exception ex)
            {
                // Failures are only reported in a message box, and construction still finishes
                // with the unread fields unchanged.
                MessageBox.Show(ex.ToString());
            }
        } // J1939Signal()

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Entries are matched by name on reading, so the order of these calls does not matter.
            info.AddValue("mRendererType", mRendererType);
            info.AddValue("mColorTable", mColorTable);
            info.AddValue("mQualifier", mQualifier);
            info.AddValue("mSimpleTrigger", mSimpleTrigger);
            // Added with V1.0.1
            info.AddValue("mDrawMissingUpdate", mDrawMissingUpdate);
            // Added with V1.0.2
            info.AddValue("mValueDisplayMode", mValueDisplayMode.ToInt());
        } // GetObjectData()

        #endregion Serialization
    } // public class J1939Signal
}
