/*
 * Gives LIN frame signals a ConfiguredSignal subclass with LIN-specific images and hand-written
 * serialization. Create builds a fresh instance through the inherited SetDefaults. The
 * deserializing constructor restores colors, qualifier and trigger, then reads newer entries
 * according to the stream's version. GetObjectData writes them back, plus a legacy event built
 * from the qualifier under mConfFrame. The constructor reads that entry without a version check,
 * so the class's own streams always carry it.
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
    internal class LINFrameSignal : ConfiguredSignal, ISerializable
    {
        internal LINFrameSignal()
            : base(Images.signalLIN, Images.signalLINNoDatabase)
        {
        } // LINFrameSignal()

        /// <summary>
        /// The parameterless constructor only picks the images, and SetDefaults supplies the
        /// qualifier, state monitor and database signal.
        /// </summary>
        internal static IMonitoredSignal Create(IConfiguredDBSignal parms, IStateMonitor sm, ISignal dbSignal)
        {
            LINFrameSignal fsig = new LINFrameSignal();
            fsig.SetDefaults(parms, sm, dbSignal);

            return fsig;
        } // Create()

        #region Serialization
        protected LINFrameSignal(SerializationInfo info, StreamingContext context)
            : base(Images.signalLIN, Images.signalLINNoDatabase)
        {
            try
            {
                // Read without a version check, so a stream lacking mConfFrame throws into the
                // catch below. The using block disposes the restored object immediately.
                using (IConfiguredEvent dummy = (IConfiguredEvent)info.GetValue("mConfFrame", typeof(IConfiguredEvent)))
                {
                    // we don't use this anymore
                }

                mColorTable = (ColorConfiguration)info.GetValue("mColorTable", typeof(ColorConfiguration));
                mQualifier = (IConfiguredDBSignal)info.GetValue("mQualifier", typeof(IConfiguredValueObject));
                mSimpleTrigger = (SimpleTrigger)info.GetValue("mSimpleTrigger", typeof(SimpleTrigger));

                SerializationVersion streamVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

                // Example: a stream stamped 1.0.1 restores mDrawMissingUpdate but skips
                // mValueDisplayMode, which keeps its earlier value; a 1.0.0 stream skips both.
                if (streamVersion.IsGreaterOrEqualTo(1, 0, 1)) mDrawMissingUpdate = (bool)info.GetValue("mDrawMissingUpdate", typeof(bool));
                if (streamVersion.IsGreaterOrEqualTo(1, 0, 2)) mValueDisplayMode = new ValueDisplayModePresenter((int)info.GetValue("mValueDisplayMode", typeof(int)));
            }
            catch (Exception ex)
            {
                // A failed read is shown only as text in a message box, and construction completes
                // with the remaining fields unread.
                MessageBox.Show(ex.ToString());
            }
        } // LINFrameSignal()

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // mQualifier must be non-null here, and the legacy object it yields is also kept in
            // OldEventForPersistency.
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
    } // public class LINFrameSignal
}
