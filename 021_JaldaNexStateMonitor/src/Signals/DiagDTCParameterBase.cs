/*
 * Base for monitored signals that show a diagnostic trouble code parameter. A configured value
 * object is bound either by SetDefaults or by deserialization. Its ValueObjectChanged event runs
 * OnDefinitionChanged, which refreshes the display name, the value table, the active flag and the
 * symbol image from the database change result, then updates the legend. Subclasses supply the
 * parameter lookup and the image choice. GetObjectData writes six values that the protected
 * constructor reads back, after which InitializeAfterDeserialization must run to re-subscribe the
 * event and rebuild the trigger, value table and image.
 */
using System;
using System.Drawing;
using JaldaNex.DatabaseUtils.Interfaces.Qualifier;
using JaldaNex.Serialization;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Trigger;
using JaldaNex.ValueObjects;

namespace JaldaNex.StateMonitor.Signals
{
    internal abstract class DiagDTCParameterBase : MonitoredSignal, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// The configured source that all name, tooltip and parameter lookups go through; it is
        /// unset until SetDefaults or the deserialization constructor assigns it.
        /// </summary>
        protected IConfiguredValueObject mQualifier;
        /// <summary>
        /// Obtained from mQualifier.GetValueObject() and owned here, so it is disposed before being
        /// replaced and in Dispose.
        /// </summary>
        private IValueObject mValueObj;
        private Image mImage;
        private ValueDisplayModePresenter mValueDisplayMode;
        private VariableValueDescription mValTable;
        
        /// <summary>
        /// Returns the Configured DIAG DTC parameter.
        /// </summary>
        /// <returns>Configured DIAG DTC parameter.</returns>
        protected abstract IConfiguredDiagDTCParameter GetDiagDTCParameter();

        /// <summary>
        /// Returns an image representing the DTC parameter.
        /// </summary>
        /// <param name="hasDBConnection">Specifies that there is a database exists.</param>
        /// <returns>image</returns>
        protected abstract Image GetImage(bool hasDBConnection);

        /// <summary>
        /// Gets the configuration object.
        /// </summary>
        /// <returns>Configuration object.</returns>
        public override ObjectConfigurationPresenterBase GetConfigurationObject()
        {
            return new SignalConfigurationPresenter(this);
        }

        /// <summary>
        /// Until SetDefaults is called, mQualifier is null, so members that read it, such as
        /// ToolTipText or GetDynamicDisplayText, need SetDefaults to have run first.
        /// </summary>
        internal DiagDTCParameterBase(IStateMonitor sm)
        {
            mStateMonitor = sm;
            mImage = Resources.Images.DiagnosticsSignal;
            mValueDisplayMode = new ValueDisplayModePresenter();
            mValTable = new VariableValueDescription(this);
        }

        /// <summary>
        /// Swaps in a new qualifier, releasing the previous value object. It sets the renderer to
        /// RectState and subscribes to change events. It then runs OnDefinitionChanged(null), so
        /// the initial state comes from the fallback branch that asks GetDiagDTCParameter and
        /// GetImage.
        /// </summary>
        public void SetDefaults(IConfiguredValueObject parms)
        {
            mQualifier = parms;
            if (mValueObj != null)
                mValueObj.Dispose();
            mValueObj = parms.GetValueObject();

            // update properties
            mRendererType = DrawType.RectState;

            // register current define
            mQualifier.ValueObjectChanged += mQualifier_ValueObjectChanged;
            OnDefinitionChanged(null);
        }

        void mQualifier_ValueObjectChanged(object sender, IConfiguredValueObject.ValueObjectChangedEventArgs e)
        {
            OnDefinitionChanged(e);
        }

        /// <summary>
        /// The active flag and image follow the change result. Connected and NewDB make the signal
        /// active with the normal image only if GetDiagDTCParameter finds a parameter, and
        /// otherwise use the no-database image. Disconnected always means inactive with the
        /// no-database image. A null argument or any other result falls through to the last branch.
        /// </summary>
        private void OnDefinitionChanged(IConfiguredValueObject.ValueObjectChangedEventArgs e)
        {
            // update display name
            mQualifier.CheckDBConnection();
            // The short name is built after CheckDBConnection, so it reflects the qualifier's
            // current connection state.
            mDisplayName = Utils.Common.CreateShortName(mQualifier);
            mValTable.Update(mValueObj);

            if (e != null && e.ChangeResult == IConfiguredValueObject.DBChangeResult.Connected)
            {
                // update activity
                if (GetDiagDTCParameter() != null)
                {
                    mActive = true;
                    mImage = JaldaNex.StateMonitor.Resources.Images.DiagnosticsSignal;
                }
                else
                {
                    mActive = false;
                    mImage = JaldaNex.StateMonitor.Resources.Images.DiagnosticsSignalNoDatabase;
                }
            }
            else
            {
                if (e != null && e.ChangeResult == IConfiguredValueObject.DBChangeResult.NewDB)
                {
                    IConfiguredDiagDTCParameter intNode = GetDiagDTCParameter();
                    if (intNode != null)
                    {
                        mActive = true;
                        mImage = JaldaNex.StateMonitor.Resources.Images.DiagnosticsSignal;
                    }
                    else
                    {
                        mActive = false;
                        mImage = JaldaNex.StateMonitor.Resources.Images.DiagnosticsSignalNoDatabase;
                    }
                }
                else if (e != null && e.ChangeResult == IConfiguredValueObject.DBChangeResult.Disconnected)
                {
                    mActive = false;
                    mImage = JaldaNex.StateMonitor.Resources.Images.DiagnosticsSignalNoDatabase;
                }
                else
                {
                    IConfiguredDiagDTCParameter intNode = GetDiagDTCParameter();
                    if (intNode != null)
                    {
                        // Each time this fallback branch runs with a parameter found, the colors
                        // are reset to the yellow set. This includes the calls from SetDefaults
                        // and from InitializeAfterDeserialization, so a deserialized color table
                        // is reinitialized at that point.
                        mColorTable.InitializeColorDefinitions(ColorSetType.Yellow);
                    }
                    mActive = intNode != null;
                    // Only here does the subclass choose the image; the other branches use fixed
                    // resources.
                    mImage = GetImage(intNode != null);
                }
            }

            // The legend presenter may not exist yet, so the update is skipped when it is null.
            if (mLegendPresenter != null)
            {
                mLegendPresenter.Update();
            }
        }

        #region MonitoredSignal

        // Gets the value description for the represented signal value
        public override IValueDescription ValueDescription
        {
            get { return mValTable; }
        }

        public override ValueDisplayModePresenter DisplayMode
        {
            get { return mValueDisplayMode; }
        }

        // Gets an image that represents the type of signal
        public override Image Symbol
        {
            get { return mImage; }
        }

        // Gets the tooltip text that describes the signal
        public override string ToolTipText
        {
            get { return Utils.Common.CreateToolTipText(mQualifier); }   
        }

        /// <summary>
        /// Shortening to fit maxWdth with the given font is delegated to the qualifier, showing
        /// only the node part of the name.
        /// </summary>
        public override string GetDynamicDisplayText(System.Drawing.Graphics g, Font f, int maxWdth)
        {
            return mQualifier.GetShortenedNameForDisplay(IConfiguredValueObject.NameDisplay.NodeOnly, g, f, maxWdth);
        }

        //Gets the Signal object
        public override IConfiguredEvent ConfiguredValueObject
        {
            get { return mQualifier; }
        }
        /// <summary>
        /// Forwards to the base notification so listeners see the configuration change.
        /// </summary>
        public override void UpdateConfiguration()
        {
            OnConfigurationModified();
        }

        #endregion // MonitoredSignal

        #region Serialization/Deserialization

        #region IDeserialize Methods

        /// <summary>
        /// Updates the this signal instance after re-createtion via deserialization.
        /// </summary>
        /// <param name="sm">Statemonitor instance.</param>
        /// <param name="factory">Rendering factory instance.</param>
        /// <param name="layoutManager">Graphics layout instance.</param>
        public override void InitializeAfterDeserialization(Interfaces.IStateMonitor sm, Rendering.RenderingFactory factory, GraphicsLayoutManager layoutManager)
        {
            // The base is initialized first, then the change event is re-subscribed, because event
            // subscriptions do not survive serialization.
            base.InitializeAfterDeserialization(sm, factory, layoutManager);
            mQualifier.ValueObjectChanged += mQualifier_ValueObjectChanged;
            StateMonitor stateMonitor = sm as StateMonitor;
            // The trigger is re-bound to this signal and to the component's trigger manager, which
            // are not part of the serialized data.
            mSimpleTrigger.InitAfterReload(this, stateMonitor.Component.TriggerManager);
            // The value table is not serialized and the deserialization constructor does not
            // create it, so it is built here before OnDefinitionChanged calls Update on it.
            mValTable = new VariableValueDescription(this);
            mImage = JaldaNex.StateMonitor.Resources.Images.DiagnosticsSignal;
            mDisplayName = JaldaNex.StateMonitor.Utils.Common.CreateShortName(mQualifier);
            // Recomputes the active flag and the image from the qualifier, so the image set just
            // above is only a starting value.
            OnDefinitionChanged(null);
        }
        #endregion // IDeserialize Methods

        #region IDisposable Methods

        private bool _disposed = false;
        /// <summary>
        /// The _disposed flag makes a second call release nothing again, while base.Dispose is
        /// still called each time.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                if (disposing)
                {
                    if (mValueObj != null)
                    {
                        mValueObj.Dispose();
                        mValueObj = null;
                    }
                    if (mQualifier != null)
                    {
                        // Unsubscribing stops the qualifier's event from reaching, and keeping
                        // alive, this disposed signal.
                        mQualifier.ValueObjectChanged -= mQualifier_ValueObjectChanged;
                    }

                    if (mImage != null)
                    {
                        mImage.Dispose();
                        mImage = null;
                    }
                }
                _disposed = true;
            }
            base.Dispose(disposing);
        }
        #endregion IDisposable Methods

        #region ISerializable Methods
        /// <summary>
        /// Gets the object data for serialization.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // These six keys must match the names read in the deserialization constructor; the
            // value object and image are not stored but derived again.
            info.AddValue("mQualifier", mQualifier);
            info.AddValue("mRendererType", mRendererType);
            info.AddValue("mColorTable", mColorTable);
            info.AddValue("mSimpleTrigger", mSimpleTrigger);
            info.AddValue("mDrawMissingUpdate", mDrawMissingUpdate);
            // The display mode is stored as an int via ToInt and rebuilt with the int constructor
            // on load.
            info.AddValue("mValueDisplayMode", mValueDisplayMode.ToInt());
        }

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        protected DiagDTCParameterBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            mValueDisplayMode = new ValueDisplayModePresenter();
            mQualifier = (IConfiguredValueObject)info.GetValue("mQualifier", typeof(IConfiguredValueObject));

            if (mValueObj != null)
                mValueObj.Dispose();
            mRendererType = (DrawType)info.GetValue("mRendererType", typeof(DrawType));
            // The value object is recreated from the deserialized qualifier rather than read from
            // the stream.
            mValueObj = mQualifier.GetValueObject();
            mColorTable = (ColorConfiguration)info.GetValue("mColorTable", typeof(ColorConfiguration));
            mSimpleTrigger = (SimpleTrigger)info.GetValue("mSimpleTrigger", typeof(SimpleTrigger));
            mDrawMissingUpdate = (bool)info.GetValue("mDrawMissingUpdate", typeof(bool));
            // This replaces the default presenter created at the start of the constructor with one
            // built from the stored int.
            mValueDisplayMode = new ValueDisplayModePresenter((int)info.GetValue("mValueDisplayMode", typeof(int)));
        }

        #endregion // ISerializable Methods

        #endregion // Serialization/Deserialization
    }
}
