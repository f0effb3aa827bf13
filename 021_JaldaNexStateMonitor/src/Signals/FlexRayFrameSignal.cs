/*
 * Defines two FlexRay ConfiguredSignal subclasses, one for frames and one for PDUs, which share
 * the same FlexRay images and the same persistence code. In each class, Create builds an instance
 * through the inherited SetDefaults. The deserializing constructor restores colors, qualifier and
 * trigger, then adds mDrawMissingUpdate and the display mode depending on the stream version.
 * GetObjectData writes these back, along with a legacy event derived from the qualifier under
 * mConfFrame. The constructor reads that entry without a version check, so the class's own streams
 * always carry it.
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
    internal class FlexRayFrameSignal : ConfiguredSignal, ISerializable
    {
        internal FlexRayFrameSignal()
            : base(Images.signalFR, Images.signalFRNoDatabase)
        {
        } // FlexRayFrameSignal()

        /// <summary>
        /// All configuration comes from the inherited SetDefaults, since the parameterless
        /// constructor only chooses the images.
        /// </summary>
        internal static IMonitoredSignal Create(IConfiguredDBSignal parms, IStateMonitor sm, ISignal dbSignal)
        {
            FlexRayFrameSignal fsig = new FlexRayFrameSignal();
            fsig.SetDefaults(parms, sm, dbSignal);

            return fsig;
        } // Create()

        #region Serialization
        protected FlexRayFrameSignal(SerializationInfo info, StreamingContext context)
            : base(Images.signalFR, Images.signalFRNoDatabase)
        {
            try
            {
                // The legacy event is deserialized and then disposed at once. A stream without
                // mConfFrame throws here and skips every following read.
                using (IConfiguredEvent dummy = (IConfiguredEvent)info.GetValue("mConfFrame", typeof(IConfiguredEvent)))
                {
                    // we don't use this anymore
                }

                mColorTable = (ColorConfiguration)info.GetValue("mColorTable", typeof(ColorConfiguration));
                mQualifier = (IConfiguredDBSignal)info.GetValue("mQualifier", typeof(IConfiguredValueObject));
                mSimpleTrigger = (SimpleTrigger)info.GetValue("mSimpleTrigger", typeof(SimpleTrigger));

                SerializationVersion streamVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

                // Example: a 1.0.1 stream restores mDrawMissingUpdate but not mValueDisplayMode; a
                // 1.0.0 stream restores neither, and both fields keep their earlier values.
                if (streamVersion.IsGreaterOrEqualTo(1, 0, 1)) mDrawMissingUpdate = (bool)info.GetValue("mDrawMissingUpdate", typeof(bool));
                if (streamVersion.IsGreaterOrEqualTo(1, 0, 2)) mValueDisplayMode = new ValueDisplayModePresenter((int)info.GetValue("mValueDisplayMode", typeof(int)));
            }
            catch (Exception ex)
            {
                // The exception text goes to a message box and construction completes, with the
                // remaining fields unread.
                MessageBox.Show(ex.ToString());
            }
        } // FlexRayFrameSignal()

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // mQualifier must be non-null when serializing, because the legacy object is built
            // from it on every call.
            OldEventForPersistency = mQualifier.CreateOldObjectForOldPersistencyFormats();

            info.AddValue("mConfFrame", OldEventForPersistency); // we don't need this anymore, but previous versions did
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
    } // public class FlexRayFrameSignal

    /// <summary>
    /// Matches FlexRayFrameSignal in images, versioning and stream entries, so the notes on that
    /// class apply here too.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 2)]
    internal class FlexRayPDUSignal : ConfiguredSignal, ISerializable
    {
        internal FlexRayPDUSignal()
            : base(Images.signalFR, Images.signalFRNoDatabase)
        {
        } // FlexRayPDUSignal()

        internal static IMonitoredSignal Create(IConfiguredDBSignal parms, IStateMonitor sm, ISignal dbSignal)
        {
            FlexRayPDUSignal fsig = new FlexRayPDUSignal();
            fsig.SetDefaults(parms, sm, dbSignal);

            return fsig;
        } // Create()

        #region Serialization
        protected FlexRayPDUSignal(SerializationInfo info, StreamingContext context)
            : base(Images.signalFR, Images.signalFRNoDatabase)
        {
            try
            {
                // Read unconditionally, like in the frame class; the restored object is disposed
                // right away.
                using (IConfiguredEvent dummy = (IConfiguredEvent)info.GetValue("mConfFrame", typeof(IConfiguredEvent)))
                {
                    // we don't use this anymore
                }

                mColorTable = (ColorConfiguration)info.GetValue("mColorTable", typeof(ColorConfiguration));
                mQualifier = (IConfiguredDBSignal)info.GetValue("mQualifier", typeof(IConfiguredValueObject));
                mSimpleTrigger = (SimpleTrigger)info.GetValue("mSimpleTrigger", typeof(SimpleTrigger));

                SerializationVersion streamVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

                if (streamVersion.IsGreaterOrEqualTo(1, 0, 1)) mDrawMissingUpdate = (bool)info.GetValue("mDrawMissingUpdate", typeof(bool));
                // Version gates match the frame class: 1.0.1 adds mDrawMissingUpdate, and 1.0.2
                // adds the display mode.
                if (streamVersion.IsGreaterOrEqualTo(1, 0, 2)) mValueDisplayMode = new ValueDisplayModePresenter((int)info.GetValue("mValueDisplayMode", typeof(int)));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        } // FlexRayPDUSignal()

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Regenerated from mQualifier on every serialization, so the constructor's
            // unconditional mConfFrame read succeeds on these streams.
            OldEventForPersistency = mQualifier.CreateOldObjectForOldPersistencyFormats();

            info.AddValue("mConfFrame", OldEventForPersistency); // we don't need this anymore, but previous versions did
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
    } // public class FlexRayPDUSignal
}
