/*
 * Implements a monitored signal for CAT parameters that tracks the database connection of its
 * configured qualifier. Create and SetDefaults bind a new instance to a qualifier. Deserialization
 * takes two steps: the serialization constructor restores the stored fields, and
 * InitializeAfterDeserialization then rebuilds the value table, reconnects the trigger and
 * subscribes to the qualifier. Both paths subscribe to ValueObjectChanged and then run
 * OnConfiguredValueObjectChanged once. That call sets the display name, the active flag and the
 * colors, and the active flag in turn chooses the image returned by Symbol. Dispose removes the
 * subscription.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;

using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Rendering;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Trigger;
using JaldaNex.Serialization;
using JaldaNex.StateMonitor.Utils;

using Vector.COMdbLib;

namespace JaldaNex.StateMonitor.Signals
{
    [Serializable]
    [Versionable(1, 0, 1)]
    internal class CATParameter : MonitoredSignal, ISerializable
    {
        /// <summary>
        /// Image shown while mActive is true; mInactiveImage is shown otherwise.
        /// </summary>
        private Image mActiveImage;
        private Image mInactiveImage;
        protected IConfiguredCATParameter mQualifier;
        /// <summary>
        /// Guards Dispose so the event subscription is removed only once, even if Dispose is called
        /// repeatedly.
        /// </summary>
        private bool _disposed = false;
        /// <summary>
        /// Value table rebuilt from the qualifier on every change. It is not serialized, so
        /// InitializeAfterDeserialization must create it again.
        /// </summary>
        protected SignalValueDescription mValTable;
        /// <summary>
        /// Stored in streams as an int via ToInt and rebuilt with the int constructor.
        /// </summary>
        private ValueDisplayModePresenter mValueDisplayMode;

        public override IConfiguredEvent ConfiguredValueObject
        {
            get
            {
                return mQualifier;
            }
        } // ConfiguredValueObject

        public override Image Symbol
        {
            get
            {
                if (!mActive) return mInactiveImage;
                else return mActiveImage;
            }
        } // Symbol

        public override IValueDescription ValueDescription
        {
            get
            {
                return mValTable;
            }
        } // ValueDescription

        public override ValueDisplayModePresenter DisplayMode
        {
            get
            {
                return mValueDisplayMode;
            }
        } // DisplayMode

        public override ObjectConfigurationPresenterBase GetConfigurationObject()
        {
            return new SignalConfigurationPresenter(this);
        } // GetConfigurationObject()

        /// <summary>
        /// Creates the value table here, so the SetDefaults path can call mValTable.Update without
        /// a null check.
        /// </summary>
        internal CATParameter()
        {
            mActiveImage = Images.Signal;
            mInactiveImage = Images.signalNoDatabase;
            mValueDisplayMode = new ValueDisplayModePresenter();
            mValTable = new SignalValueDescription(this);
        } // CATParameter()

        internal static IMonitoredSignal Create(IConfiguredCATParameter parms, IStateMonitor sm, ISignal dbSignal)
        {
            CATParameter sig = new CATParameter();
            sig.SetDefaults(parms, sm, dbSignal);

            return sig;
        } // Create()

        /// <summary>
        /// Must run after the serialization constructor, which restores mQualifier and
        /// mSimpleTrigger but leaves mValTable unset.
        /// </summary>
        public override void InitializeAfterDeserialization(IStateMonitor sm, RenderingFactory factory, GraphicsLayoutManager layoutManager)
        {
            base.InitializeAfterDeserialization(sm, factory, layoutManager);

            // Without this line, OnConfiguredValueObjectChanged below would call Update on a null
            // table for a deserialized signal.
            mValTable = new SignalValueDescription(this);

            // sm must actually be a StateMonitor, because the trigger reconnection dereferences
            // lsm without a null check.
            StateMonitor lsm = sm as StateMonitor;

            mSimpleTrigger.InitAfterReload(this, lsm.Component.TriggerManager);

            // note: mQualifier is initialized in the deserializing constructor
            mQualifier.ValueObjectChanged += new EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs>(mQualifier_ValueObjectChanged);
            // Runs one initial pass with null arguments, so the active flag, colors and name match
            // the current database connection right after loading.
            OnConfiguredValueObjectChanged(null);
        } // InitializeAfterDeserialization()

        /// <summary>
        /// Takes over the qualifier, subscribes to its changes and runs the same initial pass as
        /// after loading.
        /// </summary>
        protected void SetDefaults(IConfiguredCATParameter parms, IStateMonitor sm, ISignal dbSignal)
        {
            mStateMonitor = sm;

            mQualifier = parms;
            mQualifier.ValueObjectChanged += new EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs>(mQualifier_ValueObjectChanged);
            OnConfiguredValueObjectChanged(null);
        } // SetDefaults()

        private void mQualifier_ValueObjectChanged(object sender, IConfiguredValueObject.ValueObjectChangedEventArgs e)
        {
            OnConfiguredValueObjectChanged(e);
        } // mQualifier_ValueObjectChanged()

        /// <summary>
        /// The connection check runs first and the value table is rebuilt on every call. Only then
        /// is the change kind inspected.
        /// </summary>
        private void OnConfiguredValueObjectChanged(IConfiguredValueObject.ValueObjectChangedEventArgs e)
        {
            IConfiguredValueObject.DBChangeResult connectionResult = mQualifier.CheckDBConnection();

            // re-build value description table
            mValTable.Update(mQualifier, mQualifier.DBSignal);

            // A Changed notification only refreshes the name, which keeps the user's colors and
            // the active flag. A null argument, meaning the initial pass, or any other result goes
            // to the else branch.
            if (e != null && e.ChangeResult == IConfiguredValueObject.DBChangeResult.Changed)
            {
                // don't change color
                mDisplayName = Utils.Common.CreateShortName(mQualifier);
            }
            else
            {
                mDisplayName = Utils.Common.CreateShortName(mQualifier);
                // Example: on creation e is null; if the check returns anything but NotConnected,
                // mActive becomes true and the blue color set is applied, so Symbol returns
                // mActiveImage.
                if (connectionResult != IConfiguredValueObject.DBChangeResult.NotConnected)
                {
                    // Always set to true (the foreground check at the end won't have any impact for the CATSignal as it is always physical values)
                    // Removing this would need to adapt loading
                    mActive = true;
                    mColorTable.InitializeColorDefinitions(ColorSetType.Blue);
                } // else if  (ConnectionResult.Success)
                else
                {
                    mActive = false;
                }
            } // if (e != null && ChangeResult == ValueObjectChangedChangeResult.Changed)

            // The legend may not exist yet, so it is refreshed only when present.
            if (mLegendPresenter != null)
                mLegendPresenter.Update();
        } // OnConfiguredValueObjectChanged()

        public override string ToolTipText
        {
            get
            {
                return Utils.Common.CreateToolTipText(mQualifier);
            }
        } // ToolTipText

        public override string GetDynamicDisplayText(System.Drawing.Graphics g, Font f, int maxWdth)
        {
            return mQualifier.GetShortenedNameForDisplay(IConfiguredValueObject.NameDisplay.PhysComplete, g, f, maxWdth);
        } // GetDynamicDisplayText()

        /// <summary>
        /// Unsubscribing only when disposing is true avoids touching managed objects from a
        /// finalizer. base.Dispose is still called on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (mQualifier != null) mQualifier.ValueObjectChanged -= mQualifier_ValueObjectChanged;
                }

                _disposed = true;
            } // if (!_disposed)

            base.Dispose(disposing);
        } // Dispose()

        #region Serialiazation
        /// <summary>
        /// The images and a default display mode are set before the try block, so they are valid
        /// even if reading the stream fails.
        /// </summary>
        protected CATParameter(SerializationInfo info, StreamingContext context)
        {
            mActiveImage = Images.Signal;
            mInactiveImage = Images.signalNoDatabase;
            mValueDisplayMode = new ValueDisplayModePresenter();

            try
            {
                mColorTable = (ColorConfiguration)info.GetValue("mColorTable", typeof(ColorConfiguration));
                mQualifier = (IConfiguredCATParameter)info.GetValue("mQualifier", typeof(IConfiguredValueObject));
                mSimpleTrigger = (SimpleTrigger)info.GetValue("mSimpleTrigger", typeof(SimpleTrigger));

                // Streams older than 1.0.1 lack mValueDisplayMode and keep the default created
                // above.
                if (((SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion))).IsGreaterOrEqualTo(1, 0, 1))
                    mValueDisplayMode = new ValueDisplayModePresenter((int)info.GetValue("mValueDisplayMode", typeof(int)));
            }
            catch (Exception ex)
            {
                // On failure the exception text is shown and construction still completes, with
                // any fields not yet read left unset.
                MessageBox.Show(ex.ToString());
            }
        } // CATParameter()

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Entries are looked up by name, so their order here does not need to match the
            // constructor's reads.
            info.AddValue("mRendererType", mRendererType);
            info.AddValue("mColorTable", mColorTable);
            info.AddValue("mQualifier", mQualifier);
            info.AddValue("mSimpleTrigger", mSimpleTrigger);
            // Added with V1.0.1
            info.AddValue("mValueDisplayMode", mValueDisplayMode.ToInt());
        } // GetObjectData()

        #endregion
    } // CATParameter()
} // namespace JaldaNex.StateMonitor.Signals
