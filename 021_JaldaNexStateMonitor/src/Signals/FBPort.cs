/*
 * Monitored signal for a function-bus port, reached through a qualifier that is cast to
 * IConfiguredFBPort. Create builds a new one and calls SetDefaults, while a restored one comes
 * from the serialization constructor followed by InitializeAfterDeserialization. Both paths
 * subscribe to the qualifier's ValueObjectChanged event and run OnDefinitionChanged, which sets
 * the short name, value table, active flag and symbol image depending on whether the port is
 * found. Restored data is read by version, so older streams load without the fields added later.
 */
using System;
using JaldaNex.StateMonitor.Interfaces;
using System.Drawing;
using JaldaNex.ValueObjects;
using System.Runtime.Serialization;
using JaldaNex.Serialization;
using JaldaNex.StateMonitor.Rendering;
using JaldaNex.StateMonitor.Trigger;
using JaldaNex.StateMonitor.Utils;
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Signals
{
    using Common = JaldaNex.StateMonitor.Utils.Common; // JaldaNex.Common (a host namespace) would hide the class
  [Serializable]
  [Versionable(1, 0, 2)]
  internal class FBPort : MonitoredSignal, ISerializable
  {
    #region private data

    /// <summary>
    /// Must be an IConfiguredFBPort, because GetPortElement casts it directly and the cast throws
    /// InvalidCastException otherwise. It also supplies the name, tooltip and change events.
    /// </summary>
    protected IConfiguredValueObject mQualifier;
    /// <summary>
    /// Value object owned by this signal. It is disposed when SetDefaults replaces it and again in
    /// Dispose.
    /// </summary>
    private IValueObject mValueObj;
    /// <summary>
    ///  DisplayImage to show dynamically changes.
    /// </summary>
    private Image mImage;
    /// <summary>
    /// Lets the release in Dispose run only once. base.Dispose is still called on every call.
    /// </summary>
    private bool _disposed;
    /// <summary>
    /// Readonly, yet assigned twice in the serialization constructor, which C# allows inside
    /// constructors. The second assignment applies only to data of version 1.0.2 or later.
    /// </summary>
    private readonly ValueDisplayModePresenter mValueDisplayMode;
    private VariableValueDescription mValTable;

    #endregion

    internal FBPort(IStateMonitor sm)
      : base()
    {
      mStateMonitor = sm;
      mImage = Images.SystemVariable;
      mValueDisplayMode = new ValueDisplayModePresenter();
      mValTable = new VariableValueDescription(this);
    }

    #region MonitoredSignal

    public override ObjectConfigurationPresenterBase GetConfigurationObject()
    {
      return new SignalConfigurationPresenter(this);
    }

    #endregion

    #region MonitoredSignalImplementation

    /// <summary>
    /// Disposes the previous value object and takes a new one. It then runs
    /// OnDefinitionChanged(null) so the active flag and image are set immediately.
    /// </summary>
    public void SetDefaults(IConfiguredValueObject parms)
    {
      mQualifier = parms;
      if (mValueObj != null)
      {
        mValueObj.Dispose();
      }
      mValueObj = parms.GetValueObject();
      mRendererType = DrawType.RectState;

      mQualifier.ValueObjectChanged += new EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs>(mQualifier_ValueObjectChanged);
      OnDefinitionChanged(null);
    }

    private void mQualifier_ValueObjectChanged(object sender, IConfiguredValueObject.ValueObjectChangedEventArgs e)
    {
      OnDefinitionChanged(e);
    }


    /// <summary>
    /// A null port leads OnDefinitionChanged to mark the signal inactive.
    /// </summary>
    protected ZenraRo.FunctionBus.IPort GetPortElement()
    {
      IConfiguredFBPort conf = (IConfiguredFBPort)mQualifier;
      return conf.Port;
    }


    /// <summary>
    /// After DBLoaded or DBUnloaded, the signal is active exactly when the port is found, and it
    /// shows the system-variable or no-database image accordingly. After DBChanged it is always
    /// inactive. With no event, the lookup sets the active flag and resets colors to yellow when
    /// the port is found, while the image is the system-variable one either way.
    /// </summary>
    private void OnDefinitionChanged(IConfiguredValueObject.ValueObjectChangedEventArgs e)
    {
      mQualifier.CheckDBConnection();
      mDisplayName = Common.CreateShortName(mQualifier);

      mValTable.Update(mValueObj);

      if (e != null && e.ChangeResult == IConfiguredValueObject.DBChangeResult.DBLoaded)
      {
        if (GetPortElement() != null)
        {
          mActive = true;
          mImage = GetImage();
        }
        else
        {
          mActive = false;
          mImage = Images.SystemVariableNoDatabase;
        }
      }
      else if (e != null && e.ChangeResult == IConfiguredValueObject.DBChangeResult.DBUnloaded)
      {
        ZenraRo.FunctionBus.IPort parameter = GetPortElement();
        if (parameter != null)
        {
          mActive = true;
          mImage = GetImage();
        }
        else
        {
          mActive = false;
          mImage = Images.SystemVariableNoDatabase;
        }
      }
      else if (e != null && e.ChangeResult == IConfiguredValueObject.DBChangeResult.DBChanged)
      {
        mActive = false;
        mImage = Images.SystemVariableNoDatabase;
      }
      else
      {
        ZenraRo.FunctionBus.IPort parameter = GetPortElement();
        if (parameter != null)
        {
          mColorTable.InitializeColorDefinitions(ColorSetType.Yellow);
        }
        mActive = (parameter != null);
        mImage = GetImage();
      }

      if (mLegendPresenter != null)
      {
        mLegendPresenter.Update();
      }
    }

    /// <summary>
    /// Returns the same image whatever the port state.
    /// </summary>
    protected Image GetImage()
    {
      return Images.SystemVariable;
    }

    /// <summary>
    /// Because this runs SetDefaults, the returned signal is already subscribed and has its state
    /// computed.
    /// </summary>
    internal static FBPort Create(IConfiguredFBPort parms, IStateMonitor sm)
    {
      FBPort result = new FBPort(sm);
      result.SetDefaults(parms);
      return result;
    }


    public override IValueDescription ValueDescription
    {
      get { return mValTable; }
    }

    public override ValueDisplayModePresenter DisplayMode
    {
      get { return mValueDisplayMode; }
    }

    #endregion

    public override Image Symbol
    {
      get { return mImage; }
    }


    public override string ToolTipText
    {
      get { return Common.CreateToolTipText(mQualifier); }
    }

    public override string GetDynamicDisplayText(System.Drawing.Graphics g, Font f, int maxWdth)
    {
      return mQualifier.GetShortenedNameForDisplay(IConfiguredValueObject.NameDisplay.Left, g, f, maxWdth);
    }

    public override IConfiguredEvent ConfiguredValueObject
    {
      get { return mQualifier; }
    }

    public override void UpdateConfiguration()
    {
      OnConfigurationModified();
    }

    /// <summary>
    /// Rebuilds the event subscription, value table and trigger link, none of which the
    /// serialization constructor sets up. The trigger is linked only when sm is a StateMonitor;
    /// otherwise that step is skipped.
    /// </summary>
    public override void InitializeAfterDeserialization(IStateMonitor sm, RenderingFactory factory, GraphicsLayoutManager layoutManager)
    {
      base.InitializeAfterDeserialization(sm, factory, layoutManager);

      mQualifier.ValueObjectChanged += new EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs>(mQualifier_ValueObjectChanged);
      StateMonitor monitor = sm as StateMonitor;
      if (monitor != null)
      {
        mSimpleTrigger.InitAfterReload(this, monitor.Component.TriggerManager);
      }

      mValTable = new VariableValueDescription(this);
      mImage = Images.SystemVariable;
      mDisplayName = Common.CreateShortName(mQualifier);
      OnDefinitionChanged(null);
    }

    #region IDisposable

    /// <summary>
    /// The first call sets _disposed regardless of disposing. Managed resources are released only
    /// if that first call passes true.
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

    #endregion

    #region Serialization

    /// <summary>
    /// Fields common to every version are read first. mDrawMissingUpdate is read only from version
    /// 1.0.1, and the stored display mode only from 1.0.2, so older data keeps the defaults. For
    /// example, a 1.0.1 stream restores mDrawMissingUpdate but keeps the default display mode
    /// created on the first line.
    /// </summary>
    protected FBPort(SerializationInfo info, StreamingContext context)
    {
      mValueDisplayMode = new ValueDisplayModePresenter();
      mQualifier = (IConfiguredValueObject)info.GetValue("mQualifier", typeof(IConfiguredValueObject));

      if (mValueObj != null)
      {
        mValueObj.Dispose();
      }

      mValueObj = mQualifier.GetValueObject();

      mColorTable = (ColorConfiguration)info.GetValue("mColorTable", typeof(ColorConfiguration));
      mSimpleTrigger = (SimpleTrigger)info.GetValue("mSimpleTrigger", typeof(SimpleTrigger));

      SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
      if (version.IsGreaterOrEqualTo(1, 0, 1))
      {
        mDrawMissingUpdate = (bool)info.GetValue("mDrawMissingUpdate", typeof(bool));
      }
      if (version.IsGreaterOrEqualTo(1, 0, 2))
      {
        mValueDisplayMode = new ValueDisplayModePresenter((int)info.GetValue("mValueDisplayMode", typeof(int)));
      }
    }

    /// <summary>
    /// Writes all fields, including the two that the constructor reads only for versions 1.0.1 and
    /// 1.0.2.
    /// </summary>
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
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
