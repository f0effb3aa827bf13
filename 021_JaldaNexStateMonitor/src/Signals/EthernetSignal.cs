/*
 * Gives Ethernet signals their own ConfiguredSignal subclass, with Ethernet-specific images.
 * Create builds a fresh instance through the inherited SetDefaults. The deserializing constructor
 * reads back every entry that GetObjectData writes, with no version checks, since the class starts
 * at version 1.0.0. Unlike the frame signal classes, it neither reads nor writes a legacy
 * mConfFrame entry.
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
    [Versionable(1, 0, 0)]
    internal class EthernetSignal : ConfiguredSignal, ISerializable
    {
        internal EthernetSignal()
            : base(Images.signalEthernet, Images.signalEthernetNoDatabase)
        {
        } // EthernetSignal()

        internal static IMonitoredSignal Create(IConfiguredDBSignal parms, IStateMonitor sm, ISignal dbSignal)
        {
            EthernetSignal fsig = new EthernetSignal();
            fsig.SetDefaults(parms, sm, dbSignal);

            return fsig;
        } // Create()

        #region Serialization
        /// <summary>
        /// Every entry is read unconditionally, so a stream missing any of them, for example
        /// mDrawMissingUpdate, throws into the catch below.
        /// </summary>
        protected EthernetSignal(SerializationInfo info, StreamingContext context)
            : base(Images.signalEthernet, Images.signalEthernetNoDatabase)
        {
            try
            {
                mColorTable = (ColorConfiguration)info.GetValue("mColorTable", typeof(ColorConfiguration));
                mQualifier = (IConfiguredDBSignal)info.GetValue("mQualifier", typeof(IConfiguredValueObject));
                mSimpleTrigger = (SimpleTrigger)info.GetValue("mSimpleTrigger", typeof(SimpleTrigger));
                mDrawMissingUpdate = info.GetBoolean("mDrawMissingUpdate");
                // The display mode is stored as an int and rebuilt through the presenter's int
                // constructor.
                mValueDisplayMode = new ValueDisplayModePresenter((int)info.GetValue("mValueDisplayMode", typeof(int)));
            }
            catch (Exception ex)
            {
                // Errors are only shown in a message box, and fields after the failing read keep
                // the values the base constructor left.
                MessageBox.Show(ex.ToString());
            }
        } // EthernetSignal()

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("mRendererType", mRendererType);
            info.AddValue("mColorTable", mColorTable);
            info.AddValue("mQualifier", mQualifier);
            info.AddValue("mSimpleTrigger", mSimpleTrigger);
            // Read back by the deserializing constructor.
            info.AddValue("mDrawMissingUpdate", mDrawMissingUpdate);
            info.AddValue("mValueDisplayMode", mValueDisplayMode.ToInt());
        } // GetObjectData()

        #endregion Serialization
    } // public class EthernetSignal
}
