/*
 * Base for monitored signals backed by a configured value object. It holds the qualifier and its
 * value object, a value-description table, a display mode and a map icon. Whenever the qualifier's
 * definition changes, it recomputes the display name, active state and icon. After construction,
 * SetDefaults must run; after deserialization, InitializeAfterDeserialization must run. Each of
 * these subscribes to ValueObjectChanged and performs the first update. Dispose unsubscribes and
 * releases the value object and image.
 */
using System;
using System.Drawing;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Utils;
using JaldaNex.StateMonitor.Rendering;
using JaldaNex.ValueObjects;
using System.Runtime.Serialization;
using System.Windows.Forms;

using ZenraRo.SystemVariables;
using IElement = ZenraRo.SystemVariables.IElement;

namespace JaldaNex.StateMonitor.Signals
{
    using Common = JaldaNex.StateMonitor.Utils.Common; // JaldaNex.Common (a host namespace) would hide the class
    /// <summary>
    /// GetObjectData writes the persisted fields and the protected constructor reads them back.
    /// Everything else is rebuilt in InitializeAfterDeserialization.
    /// </summary>
    internal abstract class SystemVariableBase : MonitoredSignal, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Set by SetDefaults or by deserialization. OnDefinitionChanged and the display members
        /// dereference it without a null check.
        /// </summary>
        protected IConfiguredValueObject mQualifier;
        /// <summary>
        /// Value object taken from the qualifier. It is disposed when replaced and in Dispose.
        /// </summary>
        ValueObjects.IValueObject mValueObj;
        /// <summary>
        /// Icon returned by Symbol; each definition update replaces it.
        /// </summary>
        private System.Drawing.Image mImage;
        private bool _disposed = false;

        /// <summary>
        /// Default-constructed, or restored from its int form when the saved version is 1.0.2 or
        /// later.
        /// </summary>
        ValueDisplayModePresenter mValueDisplayMode;

        // ValueDescriptionTable
        VariableValueDescription mValTable;

        /// <summary>
        /// Gets the matching Sys var element from mQualifier
        /// </summary>
        protected abstract IElement GetSysVarElement();
        /// <summary>
        /// Gets the default image, depending on the DB connection
        /// </summary>
        protected abstract System.Drawing.Image GetDefaultImage(bool hasDBConnection);

        // ConfiguratorControl
        public override ObjectConfigurationPresenterBase GetConfigurationObject()
        {
            return new SignalConfigurationPresenter(this);
        }

        #region Constructors

        /*<summary>Internal Constructor </summary>*/
        internal SystemVariableBase(Interfaces.IStateMonitor sm) : base()
        {
            mStateMonitor = sm;
            mImage = Resources.Images.SystemVariable;
            mValueDisplayMode = new ValueDisplayModePresenter();

            // Refilled from the value object on every definition update.
            mValTable = new VariableValueDescription(this);
        }

        public void SetDefaults(IConfiguredValueObject parms)
        {
            // Qualifier and value object must be set before the subscription and the update,
            // because OnDefinitionChanged reads both.
            mQualifier = parms;
            if (null != mValueObj)
                mValueObj.Dispose();
            mValueObj = parms.GetValueObject();

            mRendererType = DrawType.RectState;

            mQualifier.ValueObjectChanged += mQualifier_ValueObjectChanged;
            // Passing null takes the final branch of OnDefinitionChanged, which derives the active
            // state and icon from whether the element exists.
            OnDefinitionChanged(null); // update the values
        }

        private void mQualifier_ValueObjectChanged(object sender, IConfiguredValueObject.ValueObjectChangedEventArgs e)
        {
            OnDefinitionChanged(e);
        }

        // returns the image of the type 'SysVarElement'
        protected Image GetImage(IElement sysvarElement)
        {
            // No element: use the no-database icon.
            if (null == sysvarElement)
                return GetDefaultImage(false);

            // An index of -1 marks an element without a custom icon, so the normal default icon is
            // used.
            if (sysvarElement.CustomIconIndex == -1)
                return GetDefaultImage(true);

            // Otherwise the index selects from the global custom icon list, and a bitmap is made
            // from that entry on every call.
            return StaticGlobalParameters.GetCustomIcons()[sysvarElement.CustomIconIndex].ToBitmap();
        }

        /// <summary>
        /// Picks a branch by change result. For a new database or a reload with the same name,
        /// monitoring is active only if the element still exists. Removal of the database always
        /// deactivates. Any other change, including null from setup, also resets colours to yellow
        /// when the element exists.
        /// </summary>
        private void OnDefinitionChanged(IConfiguredValueObject.ValueObjectChangedEventArgs e)
        {
            mQualifier.CheckDBConnection(); // should call the DB Mediator to check the DB connection              
            mDisplayName = Common.CreateShortName(mQualifier);

            // Refreshed before the branches, so the table matches the new definition in every
            // case.
            mValTable.Update(mValueObj);

            if (e != null && e.ChangeResult == IConfiguredValueObject.DBChangeResult.NewDatabaseLoaded)
            {
                if (GetSysVarElement() != null)
                {
                    // System Variable exists in new database -> (re-)activate monitoring
                    mActive = true;
                    mImage = GetImage(GetSysVarElement()); // update the map icon					
                }
                else
                {
                    // System Variable does not exist in new database -> de-activate monitoring
                    mActive = false;
                    mImage = Resources.Images.SystemVariableNoDatabase; // update the map icon
                }
            }
            else if (e != null && e.ChangeResult == IConfiguredValueObject.DBChangeResult.DatabaseLoadedWithSameName)
            {
                // check if symbol still exists
                IElement sv = GetSysVarElement();
                if (sv != null)
                {
                    // System Variable exists in new database -> (re-)activate monitoring
                    mActive = true;
                    mImage = GetImage(sv); // update the map icon
                }
                else
                {
                    // System Variable does not exist in new database -> de-activate monitoring
                    mActive = false;
                    mImage = Resources.Images.SystemVariableNoDatabase; // update the map icon
                }
            }
            else if (e != null && e.ChangeResult == IConfiguredValueObject.DBChangeResult.DatabaseRemoved)
            {
                mActive = false;
                // update the map icon
                mImage = Resources.Images.SystemVariableNoDatabase;
            }
            else
            {
                IElement sv = GetSysVarElement();
                if (sv != null)
                {
                    mColorTable.InitializeColorDefinitions(ColorSetType.Yellow);
                }
                // definition has changed (name or DB), update the activ state and symbol with new values
                mActive = (sv != null);
                // update the map icon
                mImage = GetImage(sv);
            }

            // The legend is refreshed only when one is attached.
            if (mLegendPresenter != null)
            {
                mLegendPresenter.Update();
            }
        }

        #endregion // Constructors

        #region Signal

        public override IValueDescription ValueDescription
        {
            get
            {
                return mValTable;
            }
        }

		public override ValueDisplayModePresenter DisplayMode
		{
			get
			{
				return mValueDisplayMode;
			}
		}

        public override Image Symbol
        {
            get
            {
                return mImage;
            }
        }

        public override string ToolTipText
        {
            get
            {
                return Common.CreateToolTipText(mQualifier);
            }
        }

        public override string GetDynamicDisplayText(System.Drawing.Graphics g, Font f, int maxWdth)
        {
            // Asks the qualifier for a name shortened to fit maxWdth with graphics g and font f,
            // preferring the alias.
            return mQualifier.GetShortenedNameForDisplay(IConfiguredValueObject.NameDisplay.ShortWithAliasPrio, g, f, maxWdth);
        }

        #endregion // Signal

        #region MonitoredSignal

        public override IConfiguredEvent ConfiguredValueObject
        {
            get
            {
                return mQualifier;
            }
        }

        /// <summary>
        /// gets called when a configuration property has changed
        /// </summary>
        public override void UpdateConfiguration()
        {
            OnConfigurationModified();
        }

        /// <summary>
        /// initialize all properties after deserialization
        /// </summary>
        public override void InitializeAfterDeserialization(Interfaces.IStateMonitor sm, RenderingFactory factory, GraphicsLayoutManager layoutManager)
        {
            // Initialize base class after deserialization
            base.InitializeAfterDeserialization(sm, factory, layoutManager);

            // The deserialization constructor does not subscribe, so the handler is attached here.
            mQualifier.ValueObjectChanged += mQualifier_ValueObjectChanged;

            // sm must be a StateMonitor; otherwise the as-cast gives null and the next line throws
            // NullReferenceException.
            StateMonitor StateMon = sm as StateMonitor;
            mSimpleTrigger.InitAfterReload(this, StateMon.Component.TriggerManager);

            // Initialize class variables not deserialized

            mValTable = new VariableValueDescription(this);
            // The table and icon are not in the saved data. Both are recreated before
            // OnDefinitionChanged, which fills the table and replaces this default icon.
            mImage = Resources.Images.SystemVariable;
            mDisplayName = Common.CreateShortName(mQualifier);
            OnDefinitionChanged(null);
        }

        public override JaldaNex.StateMonitor.Signals.Value GetInitialValue()
        {
            // With the reset option off and a previous value present, that value carries over to
            // the new measurement.
            if (!mStateMonitor.Application.Options.ResetSysVarsOnMeasurementStart && LastValue != null)
                return LastValue;

            double initialValue;
            string errMsg;
            // Otherwise the table's initial value is passed as both arguments of Value. If the
            // table has none, an empty Value is returned and errMsg is ignored.
            if (mValTable.GetInitialValue(out initialValue, out errMsg))
                return new JaldaNex.StateMonitor.Signals.Value(initialValue, initialValue);
            else
                return new Value();
        }
        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            // A second call skips releasing resources, but base.Dispose still runs on every call.
            if (!this._disposed)
            {
                if (disposing)
                {
                    if (null != mValueObj)
                    {
                        mValueObj.Dispose();
                        mValueObj = null;
                    }
                    if (mQualifier != null)
                        mQualifier.ValueObjectChanged -= mQualifier_ValueObjectChanged;
                    if (null != mImage)
                    {
                        mImage.Dispose();
                        mImage = null;
                    }
                }
                this._disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion


        #region Serialization
        /// <summary>
        /// Calls base() rather than a serialization constructor, so restored state comes only from
        /// the entries read here and from InitializeAfterDeserialization.
        /// </summary>
        protected SystemVariableBase(SerializationInfo info, StreamingContext context) :
            base()
        {
            // Assigned first so a stream older than 1.0.2 still has a display mode.
            mValueDisplayMode = new ValueDisplayModePresenter();

            mQualifier = (IConfiguredValueObject)info.GetValue("mQualifier", typeof(IConfiguredValueObject));
            if (null != mValueObj)
                mValueObj.Dispose();
            // The value object is never saved; it is obtained from the restored qualifier.
            mValueObj = mQualifier.GetValueObject();
            mColorTable = (ColorConfiguration)info.GetValue("mColorTable", typeof(ColorConfiguration));
            mSimpleTrigger = (JaldaNex.StateMonitor.Trigger.SimpleTrigger)info.GetValue("mSimpleTrigger", typeof(JaldaNex.StateMonitor.Trigger.SimpleTrigger));

            JaldaNex.Serialization.SerializationVersion ver = (JaldaNex.Serialization.SerializationVersion)info.GetValue("SerializationVersion", typeof(JaldaNex.Serialization.SerializationVersion));
            // Entries added in 1.0.1 and 1.0.2 are read only from streams of at least that
            // version; older files keep the current values.
            if (ver.IsGreaterOrEqualTo(1, 0, 1))
                mDrawMissingUpdate = info.GetBoolean("mDrawMissingUpdate");
            if (ver.IsGreaterOrEqualTo(1, 0, 2))
                mValueDisplayMode = new ValueDisplayModePresenter((int)info.GetValue("mValueDisplayMode", typeof(int)));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Keys must match those read in the deserialization constructor. The display mode is
            // stored in its int form.
            info.AddValue("mQualifier", mQualifier);
            info.AddValue("mRendererType", mRendererType);
            info.AddValue("mColorTable", mColorTable);
            info.AddValue("mSimpleTrigger", mSimpleTrigger);
            info.AddValue("mDrawMissingUpdate", mDrawMissingUpdate);
            info.AddValue("mValueDisplayMode", mValueDisplayMode.ToInt());
        }

        #endregion

    }
}
