/*
 * Configured database signal whose symbol images come from the signal resources; Create builds an
 * instance and applies the inherited defaults. Saving writes the qualifier together with a
 * legacy-format copy of it under "mConfFrame". Reading back discards that copy and restores the
 * qualifier, colors and trigger, plus the fields that the stored serialization version allows.
 */
using System;
using System.Runtime.Serialization;
using Vector.CAN;
using JaldaNex.BasicTypes.Adapter.ProjectObjects;
using JaldaNex.Serialization;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Trigger;
using Vector.COMdbLib;
using Vector.CommonUtils;
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Signals
{
    [Serializable]
    [Versionable(1, 0, 2)]
    internal class Car2xSignal : ConfiguredSignal, ISerializable
    {
        internal Car2xSignal() : base(Images.Signal, Images.signalNoDatabase)
        {
        }

        internal static IMonitoredSignal Create(IConfiguredDBSignal parms, IStateMonitor sm, ISignal dbSignal)
        {
            Car2xSignal newObj = new Car2xSignal();

            newObj.SetDefaults(parms, sm, dbSignal);
            return newObj;
        }

        /// <summary>
        /// Constructor for deserialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        protected Car2xSignal(SerializationInfo info, StreamingContext context) : base(Images.Signal, Images.signalNoDatabase)
        {
            try
            {
                // The legacy object is read only so it can be disposed. The signal's state comes
                // from "mQualifier", which is read as IConfiguredValueObject and cast to
                // IConfiguredDBSignal.
                IConfiguredEvent frameToDispose = (IConfiguredEvent)info.GetValue("mConfFrame", typeof(IConfiguredEvent));
                if (frameToDispose != null)
                {
                    frameToDispose.Dispose();
                }
                mColorTable = (ColorConfiguration)info.GetValue("mColorTable", typeof(ColorConfiguration));
                mQualifier = (IConfiguredDBSignal)info.GetValue("mQualifier", typeof(IConfiguredValueObject));
                mSimpleTrigger = (SimpleTrigger)info.GetValue("mSimpleTrigger", typeof(SimpleTrigger));

                SerializationVersion serializationVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

                // Streams older than 1.0.1 keep the default missing-update setting, and streams
                // older than 1.0.2 keep the default display mode; 1.0.2 matches the class's
                // Versionable attribute.
                if (serializationVersion.IsGreaterOrEqualTo(1, 0, 1))
                {
                    mDrawMissingUpdate = (bool)info.GetValue("mDrawMissingUpdate", typeof(bool));
                }
                if (serializationVersion.IsGreaterOrEqualTo(1, 0, 2))
                {
                    mValueDisplayMode = new ValueDisplayModePresenter((int)info.GetValue("mValueDisplayMode", typeof(int)));
                }
            }
            catch (Exception exp)
            {
                // A read failure shows the exception text in a message box, and construction still
                // finishes with the fields not yet read left at their defaults.
                System.Windows.Forms.MessageBox.Show(exp.ToString());
            }
        }

        #region ISerializable Members

        /// <summary>
        /// Serialization method.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The legacy copy is rebuilt from the current qualifier on every save and kept in
            // OldEventForPersistency before it is written, so the "mConfFrame" entry is always
            // present.
            OldEventForPersistency = mQualifier.CreateOldObjectForOldPersistencyFormats();
            info.AddValue("mConfFrame", OldEventForPersistency);
            // mRendererType is written here, but the deserialization constructor does not read it
            // back.
            info.AddValue("mRendererType", mRendererType);
            info.AddValue("mColorTable", mColorTable);
            info.AddValue("mQualifier", mQualifier);
            info.AddValue("mSimpleTrigger", mSimpleTrigger);
            info.AddValue("mDrawMissingUpdate", mDrawMissingUpdate);
            info.AddValue("mValueDisplayMode", mValueDisplayMode.ToInt());            
        }

        #endregion
    }
}
