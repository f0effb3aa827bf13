/*
 * Base of the monitored bus signals: it keeps the configured database signal in mQualifier,
 * listens for its change event and, on each change, checks the database connection, rebuilds the
 * value table and short name, and refreshes the legend. Either SetDefaults for a new item or
 * InitializeAfterDeserialization for a reloaded one must run before use, since each hooks the
 * event and runs the first refresh; Dispose unhooks it. The active flag set by the refresh picks
 * which of the two images Symbol returns.
 */
using System;
using System.Drawing;

using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Rendering;
using JaldaNex.StateMonitor.Utils;

using Vector.COMdbLib;

namespace JaldaNex.StateMonitor.Signals
{
    /// <summary>
    /// Common base of the bus signals (signals of a database frame or PDU): binds the signal to its
    /// configured database signal, keeps its value table and follows database changes.
    /// </summary>
    internal abstract class ConfiguredSignal : MonitoredSignal
    {
        private Image mActiveImage;
        private Image mInactiveImage;
        /// <summary>
        /// Must be set, by SetDefaults or the deserializing constructor, before the refresh,
        /// ToolTipText or GetDynamicDisplayText are used.
        /// </summary>
        protected IConfiguredDBSignal mQualifier;
        private bool _disposed = false;
        protected SignalValueDescription mValTable;
        protected ValueDisplayModePresenter mValueDisplayMode;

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
                // The symbol follows the active state set from the database connection check.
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

        protected ConfiguredSignal(Image activeImage, Image inactiveImage)
        {
            mActiveImage = activeImage;
            mInactiveImage = inactiveImage;
            mValueDisplayMode = new ValueDisplayModePresenter();
            mValTable = new SignalValueDescription(this);
        } // ConfiguredSignal()

        public override void InitializeAfterDeserialization(IStateMonitor sm, RenderingFactory factory, GraphicsLayoutManager layoutManager)
        {
            base.InitializeAfterDeserialization(sm, factory, layoutManager);

            // The value table is never written to the stream.
            mValTable = new SignalValueDescription(this);

            StateMonitor lsm = sm as StateMonitor;
            // Re-links the simple trigger to the component's trigger manager, which a reloaded
            // item takes from the live state monitor.
            mSimpleTrigger.InitAfterReload(this, lsm.Component.TriggerManager);

            // note: mQualifier is initialized in the deserializing constructor
            mQualifier.ValueObjectChanged += new EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs>(mQualifier_ValueObjectChanged);
            // A null argument counts as a first load, so the active state and colours are worked
            // out afresh, as in SetDefaults.
            OnConfiguredValueObjectChanged(null);
        } // InitializeAfterDeserialization()

        protected void SetDefaults(IConfiguredDBSignal parms, IStateMonitor sm, ISignal dbSignal)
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

        private void OnConfiguredValueObjectChanged(IConfiguredValueObject.ValueObjectChangedEventArgs e)
        {
            // Checked on every change, but its result is used only when the change is not a plain
            // Changed result.
            IConfiguredValueObject.DBChangeResult connectionResult = mQualifier.CheckDBConnection();

            // re-build value description table
            mValTable.Update(mQualifier, mQualifier.DBSignal);

            mDisplayName = Utils.Common.CreateShortName(mQualifier);
            // A database change keeps the user's colours and the active state.
            if (e == null || e.ChangeResult != IConfiguredValueObject.DBChangeResult.Changed)
            {
                // NotConnected makes the item inactive, so it shows the inactive image and keeps
                // its colours; any other result makes it active and resets its colours to the blue
                // set.
                mActive = connectionResult != IConfiguredValueObject.DBChangeResult.NotConnected;
                if (mActive)
                {
                    mColorTable.InitializeColorDefinitions(ColorSetType.Blue);
                }
            }

            // Runs last so the legend reads the already rebuilt name and value table; skipped when
            // no legend presenter is attached.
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

        protected override void Dispose(bool disposing)
        {
            // The guard makes unhooking happen once; repeated Dispose calls still reach
            // base.Dispose every time.
            if (!_disposed)
            {
                if (disposing)
                {
                    if (mQualifier != null) mQualifier.ValueObjectChanged -= mQualifier_ValueObjectChanged;
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        } // Dispose()
    } // ConfiguredSignal
}
