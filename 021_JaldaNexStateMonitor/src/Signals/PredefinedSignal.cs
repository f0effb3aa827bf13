/*
 * Presents a configured predefined signal as a monitored signal, drawn as a rectangle state by
 * default. Create runs the constructor and then SetDefaults, which binds the configured signal,
 * subscribes to its change event and runs the handler once. The handler refreshes the short name
 * and, unless the event reports the signal found, sets the active state from a database check and
 * resets the colors to gray. Serialization stores the configured signal, colors, renderer type,
 * trigger and display options. After loading, InitializeAfterDeserialization must run.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using JaldaNex.Serialization;
using JaldaNex.StateMonitor.Interfaces;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Trigger;
using JaldaNex.StateMonitor.Rendering;


namespace JaldaNex.StateMonitor.Signals
{
  [Serializable]
  [Versionable(1,  0,  2)]
  class PredefinedSignal : MonitoredSignal, ISerializable
  {
    private Image mImage;
    /// <summary>
    /// The configured signal that supplies the name, tooltip, database state and change events.
    /// </summary>
    protected IConfiguredPredefinedSignal mQualifier;
    private bool _disposed = false;
    private ValueDisplayModePresenter mValueDisplayMode;
    protected VariableValueDescription mValTable;

    public override IConfiguredEvent ConfiguredValueObject
    {
      get
      {
        return mQualifier;
      }
    }

    public override Image Symbol
    {
      get
      {
        return mImage;
      }
    }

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

    public override ObjectConfigurationPresenterBase GetConfigurationObject()
    {
      return new SignalConfigurationPresenter(this);
    }

    /// <summary>
    /// The deserialization constructor does not run this one, so it sets the image itself.
    /// </summary>
    internal PredefinedSignal()
      : base()
    {
      mImage = Images.PredefinedSignal;
      mDrawMissingUpdate = true;
      mValueDisplayMode = new ValueDisplayModePresenter();
      mValTable = new VariableValueDescription(this);
    }

    /// <summary>
    /// Handlers and the value table are not stored, so they are rebuilt here. sm must be a
    /// StateMonitor, or the trigger line throws.
    /// </summary>
    public override void InitializeAfterDeserialization(IStateMonitor sm, RenderingFactory factory, GraphicsLayoutManager layoutManager)
    {
      base.InitializeAfterDeserialization(sm, factory, layoutManager);

      var stateMonitor = sm as StateMonitor;
      mSimpleTrigger.InitAfterReload(this, stateMonitor.Component.TriggerManager);

      mQualifier.ValueObjectChanged += new EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs>(mQualifier_ValueObjectChanged);
      mValTable = new VariableValueDescription(this);
      OnConfiguredValueObjectChanged(null);
    }

    protected void SetDefaults(IConfiguredPredefinedSignal parms, IStateMonitor sm)
    {
      mStateMonitor = sm;
      mQualifier = parms;
      mValueDisplayMode = new ValueDisplayModePresenter();
      mRendererType = DrawType.RectState;
      mQualifier.ValueObjectChanged += new EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs>(mQualifier_ValueObjectChanged);
      OnConfiguredValueObjectChanged(null);
    }

    void mQualifier_ValueObjectChanged(object sender, IConfiguredValueObject.ValueObjectChangedEventArgs e)
    {
      OnConfiguredValueObjectChanged(e);
    }

    /// <summary>
    /// check holds the database result. A Found event only refreshes the name and leaves the active
    /// state and colors alone. Anything else, including null at setup, makes the signal active and
    /// gray unless check is NotFound, in which case it is only made inactive and the colors are
    /// kept.
    /// </summary>
    private void OnConfiguredValueObjectChanged(IConfiguredValueObject.ValueObjectChangedEventArgs e)
    {
      IConfiguredValueObject.DBChangeResult check = mQualifier.CheckDBConnection();
      if ((e != null) && (e.ChangeResult == IConfiguredValueObject.DBChangeResult.DBChange_Found))
      {
        mDisplayName = Utils.Common.CreateShortName(mQualifier);
      }
      else
      {
        mDisplayName = Utils.Common.CreateShortName(mQualifier);

        if (check != IConfiguredValueObject.DBChangeResult.DBChange_NotFound)
        {
          mActive = true;
          mColorTable.InitializeColorDefinitions(ColorSetType.Gray);
        }
        else
        {
          mActive = false;
        }
      }

      if (mLegendPresenter != null)
      {
        mLegendPresenter.Update();
      }
    }

    public override string ToolTipText
    {
      get
      {
        return Utils.Common.CreateToolTipText(this.mQualifier);
      }
    }

    public override string GetDynamicDisplayText(System.Drawing.Graphics g, Font f, int maxWdth)
    {
      return mQualifier.GetShortenedNameForDisplay(IConfiguredValueObject.NameDisplay.NameDisplay_SystemValueName, g, f, maxWdth);
    }

    static internal PredefinedSignal Create(IConfiguredPredefinedSignal parms, IStateMonitor sm)
    {
      var sig = new PredefinedSignal();
      sig.SetDefaults(parms, sm);
      return sig;
    }

    /// <summary>
    /// The flag keeps a second call from unsubscribing again; the base Dispose runs on every call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (!_disposed)
      {
        if (disposing)
        {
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
    /// The renderer type is compared as an int. A stored FrameState stays FrameState, and any other
    /// stored value becomes RectState. mDrawMissingUpdate is read from version 1.0.1 on, and the
    /// display mode from 1.0.2.
    /// </summary>
    protected PredefinedSignal(SerializationInfo info, StreamingContext context)
    {
      mValueDisplayMode = new ValueDisplayModePresenter();

      mImage = Images.PredefinedSignal;

      mColorTable = (ColorConfiguration)info.GetValue("mColorTable", typeof(ColorConfiguration));

      if( (int)info.GetValue("mRendererType", typeof(int)) == (int)DrawType.FrameState )
      {
        mRendererType = DrawType.FrameState;
      }
      else
      {
        mRendererType = DrawType.RectState;
      }

      mQualifier = (IConfiguredPredefinedSignal)info.GetValue("mQualifier", typeof(IConfiguredValueObject));

      mSimpleTrigger = (SimpleTrigger)info.GetValue("mSimpleTrigger", typeof(SimpleTrigger));

      var version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

      if (version.IsGreaterOrEqualTo(1,  0,  1))
      {
        this.mDrawMissingUpdate = (bool)info.GetValue("mDrawMissingUpdate", typeof(bool));
      }

      if (version.IsGreaterOrEqualTo(1,  0,  2))
      {
        this.mValueDisplayMode = new ValueDisplayModePresenter((int)info.GetValue("mValueDisplayMode", typeof(int)));
      }
    }

    /// <summary>
    /// These key names must match the ones the protected constructor reads.
    /// </summary>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("mRendererType", mRendererType);
      info.AddValue("mColorTable", mColorTable);
      info.AddValue("mQualifier", mQualifier);
      info.AddValue("mSimpleTrigger", mSimpleTrigger);
      info.AddValue("mDrawMissingUpdate", mDrawMissingUpdate);
      info.AddValue("mValueDisplayMode", mValueDisplayMode.ToInt());
    }
  }
}
