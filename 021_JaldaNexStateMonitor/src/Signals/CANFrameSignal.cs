/*
 * Gives CAN frame signals their own ConfiguredSignal subclass, with the standard signal images and
 * hand-written binary serialization. Create builds a fresh instance, and the deserializing
 * constructor restores a saved one, reading newer entries only when the stream's version allows.
 * GetObjectData writes the same names back. It also writes a legacy event built from the
 * qualifier, so every stream keeps the mConfFrame entry that the constructor reads
 * unconditionally.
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
    internal class CANFrameSignal : ConfiguredSignal, ISerializable
    {
        internal CANFrameSignal()
            : base(Images.Signal, Images.signalNoDatabase)
        {
        } // CANFrameSignal()

        /// <summary>
        /// The parameterless constructor only picks the images, and all configuration comes from
        /// the inherited SetDefaults using the given qualifier, state monitor and database signal.
        /// </summary>
        internal static IMonitoredSignal Create(IConfiguredDBSignal parms, IStateMonitor sm, ISignal dbSignal)
        {
            CANFrameSignal fsig = new CANFrameSignal();
            fsig.SetDefaults(parms, sm, dbSignal);

            return fsig;
        } // Create()

        #region Serialization
        protected CANFrameSignal(SerializationInfo info, StreamingContext context)
            : base(Images.Signal, Images.signalNoDatabase)
        {
            try
            {
                // mConfFrame is read without a version check, so a stream lacking it throws and
                // lands in the catch below. The using block disposes the restored object at once.
                using (IConfiguredEvent dummy = (IConfiguredEvent)info.GetValue("mConfFrame", typeof(IConfiguredEvent)))
                {
                    // we don't use this anymore
                }

                mColorTable = (ColorConfiguration)info.GetValue("mColorTable", typeof(ColorConfiguration));
                mQualifier = (IConfiguredDBSignal)info.GetValue("mQualifier", typeof(IConfiguredValueObject));
                mSimpleTrigger = (SimpleTrigger)info.GetValue("mSimpleTrigger", typeof(SimpleTrigger));

                SerializationVersion streamVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

                // Example: a stream stamped 1.0.1 restores mDrawMissingUpdate but skips
                // mValueDisplayMode, which keeps whatever it held before this point. A 1.0.0
                // stream skips both.
                if (streamVersion.IsGreaterOrEqualTo(1, 0, 1)) mDrawMissingUpdate = (bool)info.GetValue("mDrawMissingUpdate", typeof(bool));
                if (streamVersion.IsGreaterOrEqualTo(1, 0, 2)) mValueDisplayMode = new ValueDisplayModePresenter((int)info.GetValue("mValueDisplayMode", typeof(int)));
            }
            catch (Exception ex)
            {
                // A failed read is only shown as text in a message box, and construction still
                // completes, so fields after the failing entry keep their prior values.
                MessageBox.Show(ex.ToString());
            }
        } // CANFrameSignal()

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // mQualifier must be non-null here, and the legacy object it yields is also kept in
            // OldEventForPersistency.
            OldEventForPersistency = mQualifier.CreateOldObjectForOldPersistencyFormats();

            info.AddValue("mConfFrame", OldEventForPersistency);    // We don't need this anymore, but keep this for backward compatibility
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
    } // public class CANFrameSignal
}
