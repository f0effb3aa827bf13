/*
 * Presents a configured environment variable as a monitored signal. Create builds the object, and
 * SetDefaults binds it to the configured variable, takes its value object and subscribes to its
 * change event. Each change, and each setup or reload, runs OnEnvVarChanged, which checks the
 * database link, refreshes the value table and short name, and switches the signal between active
 * and inactive along with its symbol. GetObjectData stores an old-format copy of the event next to
 * the current configuration. After reading, InitializeAfterDeserialization must run to
 * resubscribe, reattach the trigger and rebuild what is not stored.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using JaldaNex.Serialization;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Rendering;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Trigger;
using JaldaNex.StateMonitor.Utils;
using JaldaNex.ValueObjects;

namespace JaldaNex.StateMonitor.Signals
{
    using Common = JaldaNex.StateMonitor.Utils.Common; // JaldaNex.Common (a host namespace) would hide the class
  [Serializable]
  [Versionable(1,  0,  2)]
  class EnvironmentVariable : MonitoredSignal, ISerializable
  {
    /// <summary>
    /// The configured variable behind this signal; it supplies the value object, names, tooltip and
    /// database state.
    /// </summary>
    private IConfiguredEnvVar mQualifier;
    private IValueObject mValueObj;
    private Image mImage;
    private bool _disposed = false;
    private ValueDisplayModePresenter mValueDisplayMode;
    /// <summary>
    /// Refreshed from the value object on every change; it is not serialized, so it is recreated
    /// after loading.
    /// </summary>
    protected VariableValueDescription mValTable;

    internal EnvironmentVariable(IStateMonitor sm)
    {
      mStateMonitor = sm;
      mImage = Images.EnvironmentVariable;
      mValueDisplayMode = new ValueDisplayModePresenter();
      mValTable = new VariableValueDescription(this);
    }

    /// <summary>
    /// Disposes any earlier value object before taking a new one, then subscribes and runs the
    /// handler with null, so state and colors are set as on a fresh load.
    /// </summary>
    public void SetDefaults(IConfiguredEnvVar parms)
    {
      mQualifier = parms;
      if (mValueObj != null)
      {
        mValueObj.Dispose();
      }

      mValueObj = mQualifier.GetValueObject();
      mValueDisplayMode = new ValueDisplayModePresenter();
      mQualifier.ValueObjectChanged += new EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs>(mQualifier_ValueObjectChanged);
      OnEnvVarChanged(null);
    }

    void mQualifier_ValueObjectChanged(object sender, IConfiguredValueObject.ValueObjectChangedEventArgs e)
    {
      OnEnvVarChanged(e);
    }

    /// <summary>
    /// Handlers, the value table and the image are not stored, so they are rebuilt here. sm must be
    /// a StateMonitor, or the cast yields null and the trigger line throws.
    /// </summary>
    public override void InitializeAfterDeserialization(IStateMonitor sm, RenderingFactory factory, GraphicsLayoutManager layoutManager)
    {
      base.InitializeAfterDeserialization(sm, factory, layoutManager);
      mQualifier.ValueObjectChanged += new EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs>(mQualifier_ValueObjectChanged);

      var stateMonitor = sm as StateMonitor;
      mSimpleTrigger.InitAfterReload(this, stateMonitor.Component.TriggerManager);

      mValTable = new VariableValueDescription(this);
      mImage = Images.EnvironmentVariable;
      mDisplayName = Common.CreateShortName(mQualifier);

      OnEnvVarChanged(null);
    }

    /// <summary>
    /// The Found and NoError results set the state from whether EnvVar is present. NotFound always
    /// deactivates. Null, or any other result, does the same presence check and, when the variable
    /// is present, also resets the colors to yellow. Example: a NotFound event keeps the colors but
    /// shows the no-database symbol.
    /// </summary>
    private void OnEnvVarChanged(IConfiguredValueObject.ValueObjectChangedEventArgs e)
    {
      mQualifier.CheckDBConnection();

      mValTable.Update(mValueObj);
      mDisplayName = Common.CreateShortName(mQualifier);

      if ((e != null) && (e.ChangeResult == IConfiguredValueObject.DBChangeResult.DBChange_Found))
      {
        if (mQualifier.EnvVar != null)
        {
          mActive = true;
          mImage = Images.EnvironmentVariable;
        }
        else
        {
          mActive = false;
          mImage = Images.EnvironmentVariableNoDatabase;
        }
      }
      else if ((e != null) && (e.ChangeResult == IConfiguredValueObject.DBChangeResult.DBChange_NoError))
      {
        if (mQualifier.EnvVar != null)
        {
          mActive = true;
          mImage = Images.EnvironmentVariable;
        }
        else
        {
          mActive = false;
          mImage = Images.EnvironmentVariableNoDatabase;
        }
      }
      else if ((e != null) && (e.ChangeResult == IConfiguredValueObject.DBChangeResult.DBChange_NotFound))
      {
        mActive = false;
        mImage = Images.EnvironmentVariableNoDatabase;
      }
      else
      {
        if (mQualifier.EnvVar != null)
        {
          mActive = true;
          mImage = Images.EnvironmentVariable;

          mColorTable.InitializeColorDefinitions(ColorSetType.Yellow);
        }
        else
        {
          mActive = false;
          mImage = Images.EnvironmentVariableNoDatabase;
        }
      }

      if (mLegendPresenter != null)
      {
        mLegendPresenter.Update();
      }
    }

    public override IValueDescription ValueDescription
    {
      get { return mValTable; }
    }

    public override ValueDisplayModePresenter DisplayMode
    {
      get { return mValueDisplayMode; }
    }

    public override Image Symbol
    {
      get { return mImage; }
    }

    public override string ToolTipText
    {
      get
      {
        return Common.CreateToolTipText(this.mQualifier);
      }
    }

    public override string GetDynamicDisplayText(System.Drawing.Graphics g, Font f, int maxWdth)
    {
      return mQualifier.GetShortenedNameForDisplay(IConfiguredValueObject.NameDisplay.NameDisplay_SystemValueName, g, f, maxWdth);
    }

    /// <summary>
    /// Assumes the configured variable also implements IConfiguredEvent; otherwise the cast throws
    /// InvalidCastException.
    /// </summary>
    public override IConfiguredEvent ConfiguredValueObject
    {
      get
      {
        return (IConfiguredEvent)mQualifier;
      }
    }

    public override void UpdateConfiguration()
    {
      OnConfigurationModified();
    }

    public override ObjectConfigurationPresenterBase GetConfigurationObject()
    {
      return new SignalConfigurationPresenter(this);
    }

    /// <summary>
    /// With the reset option off, the last measured value is reused if one exists. Otherwise the
    /// value table's initial value fills both parts of the Value, and an empty Value is returned
    /// when the table defines none.
    /// </summary>
    public override Value GetInitialValue()
    {
      if (mStateMonitor.Application.Options.ResetEnvVarsOnMeasurementStart == false && LastValue != null)
      {
        return LastValue;
      }
      else
      {
        double value;
        string valueDescription;
        if (this.mValTable.GetInitialValue(out value, out valueDescription))
        {
          return new Value(value, value);
        }
        else
        {
          return new Value();
        }
      }
    }

    /// <summary>
    /// _disposed keeps a second call from disposing or unsubscribing again, while the base Dispose
    /// runs on every call. Removing with a new delegate works because delegates compare by target
    /// and method.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (!_disposed)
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
            mQualifier.ValueObjectChanged -= new EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs>(mQualifier_ValueObjectChanged);
          }
        }
        _disposed = true;
      }
      // Call base class implementation.
      base.Dispose(disposing);
    }

    /// <summary>
    /// The bare constructor leaves mQualifier null, so live signals are built through this method.
    /// </summary>
    internal static EnvironmentVariable Create(IConfiguredEnvVar parms, IStateMonitor sm)
    {
      var sig = new EnvironmentVariable(sm);
      sig.SetDefaults(parms);
      return sig;
    }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // For serialization:
      // New Serializable object should store configuration within QObj.
      // However, old serializable object should still be restorable when used with
      // new serializable objects --> store old object.

      OldEventForPersistency = mQualifier.CreateOldObjectForOldPersistencyFormats();

      // These key names must match the ones the protected constructor reads.
      info.AddValue("mConfEvent", OldEventForPersistency);
      info.AddValue("mQualifier", mQualifier);

      info.AddValue("mColorTable", mColorTable);
      info.AddValue("mRendererType", mRendererType);
      info.AddValue("mSimpleTrigger", mSimpleTrigger);
      info.AddValue("mDrawMissingUpdate", mDrawMissingUpdate);
      info.AddValue("mValueDisplayMode", mValueDisplayMode.ToInt());
    }

    /// <summary>
    /// The old-format event is read and disposed at once; only mQualifier is kept.
    /// mDrawMissingUpdate is read only from version 1.0.1, and the display mode only from 1.0.2, so
    /// older data keeps the defaults. Any exception is shown in a message box, and the fields after
    /// the failing read stay unset.
    /// </summary>
    protected EnvironmentVariable(SerializationInfo info, StreamingContext context)
    {
      mValueDisplayMode = new ValueDisplayModePresenter();

      try
      {
        var oldEvent = (IConfiguredEvent)info.GetValue("mConfEvent", typeof(IConfiguredEvent));
        oldEvent.Dispose();

        mQualifier = (IConfiguredEnvVar)info.GetValue("mQualifier", typeof(IConfiguredValueObject));

        if (mValueObj != null)
        {
          mValueObj.Dispose();
        }
        mValueObj = mQualifier.GetValueObject();

        mColorTable = (ColorConfiguration)info.GetValue("mColorTable", typeof(ColorConfiguration));
        mSimpleTrigger = (SimpleTrigger)info.GetValue("mSimpleTrigger", typeof(SimpleTrigger));

        var version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

        if (version.IsGreaterOrEqualTo(1,  0,  1))
        {
          this.mDrawMissingUpdate = (bool)info.GetValue("mDrawMissingUpdate", typeof(bool));
        }

        if (version.IsGreaterOrEqualTo(1,  0,  2))
        {
          this.mValueDisplayMode = new ValueDisplayModePresenter((int) info.GetValue("mValueDisplayMode", typeof(int)));
        }
      }
      catch (Exception e)
      {
        MessageBox.Show(e.ToString());
      }
    }
  }
}
