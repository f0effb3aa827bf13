/*
 * Abstract monitored signal bound to a configured value object (the qualifier), whose diagnostic
 * parameter is looked up by subclasses. A new signal goes through SetDefaults, and a restored one
 * goes through the serialization constructor and then InitializeAfterDeserialization. Both paths
 * subscribe to the qualifier's ValueObjectChanged event and run OnDefinitionChanged, which
 * refreshes the short name, value table, active flag and symbol image from the database state.
 * Subclasses supply GetDiagParameter, where null means the parameter is not available, and
 * GetImage. Dispose unsubscribes from the qualifier and releases the value object and image.
 */
using System;
using JaldaNex.StateMonitor.Interfaces;
using System.Drawing;
using JaldaNex.ValueObjects;
using System.Runtime.Serialization;
using JaldaNex.Serialization;
using JaldaNex.StateMonitor.Rendering;
using JaldaNex.Messages.Diag;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Trigger;
using JaldaNex.StateMonitor.Utils;

namespace JaldaNex.StateMonitor.Signals
{
    using Common = JaldaNex.StateMonitor.Utils.Common; // JaldaNex.Common (a host namespace) would hide the class
  internal abstract class DiagParameterBase : MonitoredSignal, ISerializable
  {
    #region private data

    /// <summary>
    /// Source of the display name, tooltip, value object and database-change events. It must be set
    /// before OnDefinitionChanged or any display member runs, because they dereference it without a
    /// null check.
    /// </summary>
    protected IConfiguredValueObject mQualifier;
    /// <summary>
    /// Value object taken from the qualifier. It is disposed when SetDefaults replaces it and again
    /// in Dispose.
    /// </summary>
    private IValueObject mValueObj;
    /// <summary>
    ///  DisplayImage to show dynamically changes.
    /// </summary>
    private Image mImage;
    /// <summary>
    /// Makes the release in Dispose happen only once, even if Dispose is called again. base.Dispose
    /// is still called every time.
    /// </summary>
    private bool _disposed;
    private ValueDisplayModePresenter mValueDisplayMode;
    private VariableValueDescription mValTable;

    #endregion

    /// <summary>
    /// A null result marks the signal inactive. In the load and unload cases of OnDefinitionChanged
    /// it also selects the no-database image.
    /// </summary>
    protected abstract IConfiguredDiagParameter GetDiagParameter();
    /// <summary>
    /// Called only on the no-event path of OnDefinitionChanged. The argument is true when
    /// GetDiagParameter found the parameter.
    /// </summary>
    protected abstract Image GetImage(bool hasDBConnection);


    #region MonitoredSignal

    public override ObjectConfigurationPresenterBase GetConfigurationObject()
    {
      return new SignalConfigurationPresenter(this);
    }

    #endregion

    /// <summary>
    /// The diagnostics image is only a starting value. OnDefinitionChanged picks the real one once
    /// a qualifier is set.
    /// </summary>
    internal DiagParameterBase(IStateMonitor sm) : base()
    {
      mStateMonitor = sm;
      mImage = Images.DiagnosticsSignal;
      mValueDisplayMode = new ValueDisplayModePresenter();
      mValTable = new VariableValueDescription(this);
    }

    #region MonitoredSignalImplementation

    /// <summary>
    /// The previous value object is disposed before a new one is taken. OnDefinitionChanged(null)
    /// runs last, so the active flag and image reflect the current database without waiting for an
    /// event.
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
    /// After DBLoaded or DBUnloaded, the signal is active exactly when GetDiagParameter is
    /// non-null. After DBChanged it is always inactive. With no event, the lookup decides the
    /// active flag, colors are reset to yellow when the parameter is found, and GetImage picks the
    /// symbol.
    /// </summary>
    private void OnDefinitionChanged(IConfiguredValueObject.ValueObjectChangedEventArgs e)
    {
      mQualifier.CheckDBConnection();
      mDisplayName = Common.CreateShortName(mQualifier);

      mValTable.Update(mValueObj);

      if (e != null && e.ChangeResult == IConfiguredValueObject.DBChangeResult.DBLoaded)
      {
        if (GetDiagParameter() != null)
        {
          mActive = true;
          mImage = Images.DiagnosticsSignal;
        }
        else
        {
          mActive = false;
          mImage = Images.DiagnosticsSignalNoDatabase;
        }
      }
      else if (e != null && e.ChangeResult == IConfiguredValueObject.DBChangeResult.DBUnloaded)
      {
        IConfiguredDiagParameter parameter = GetDiagParameter();
        if (parameter != null)
        {
          mActive = true;
          mImage = Images.DiagnosticsSignal;
        }
        else
        {
          mActive = false;
          mImage = Images.DiagnosticsSignalNoDatabase;
        }
      }
      else if (e != null && e.ChangeResult == IConfiguredValueObject.DBChangeResult.DBChanged)
      {
        mActive = false;
        mImage = Images.DiagnosticsSignalNoDatabase;
      }
      else
      {
        // Reached on the initial calls from SetDefaults and InitializeAfterDeserialization, where
        // e is null.
        IConfiguredDiagParameter parameter = GetDiagParameter();
        if (parameter != null)
        {
          mColorTable.InitializeColorDefinitions(ColorSetType.Yellow);
        }
        mActive = (parameter != null);
        mImage = GetImage(parameter != null);
      }

      // The legend presenter can be null, in which case its refresh is skipped.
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
    /// Finishes a restore started by the serialization constructor. The event subscription, trigger
    /// link and value table are rebuilt here, and then OnDefinitionChanged(null) sets the active
    /// flag and image. The trigger link reads Component.TriggerManager from sm cast to
    /// StateMonitor.
    /// </summary>
    public override void InitializeAfterDeserialization(IStateMonitor sm, RenderingFactory factory, GraphicsLayoutManager layoutManager)
    {
      base.InitializeAfterDeserialization(sm, factory, layoutManager);

      mQualifier.ValueObjectChanged += new EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs>(mQualifier_ValueObjectChanged);
      StateMonitor monitor = sm as StateMonitor;

      mSimpleTrigger.InitAfterReload(this, monitor.Component.TriggerManager);

      mValTable = new VariableValueDescription(this);
      mImage = Images.DiagnosticsSignal;
      mDisplayName = Common.CreateShortName(mQualifier);
      OnDefinitionChanged(null);
    }

    #region IDisposable

    /// <summary>
    /// The first call sets _disposed whether or not disposing is true. Managed resources are
    /// therefore released only if that first call passes true.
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
    /// Reads back the keys written by GetObjectData, and each GetValue throws
    /// SerializationException if its key is absent. The value object is re-created from the
    /// restored qualifier rather than read from the stream. The display mode is rebuilt from its
    /// stored integer.
    /// </summary>
    protected DiagParameterBase(SerializationInfo info, StreamingContext context)
    {
      mValueDisplayMode = new ValueDisplayModePresenter();
      mQualifier = (IConfiguredValueObject)info.GetValue("mQualifier", typeof(IConfiguredValueObject));
      if (mValueObj != null)
      {
        mValueObj.Dispose();
      }
      mRendererType = (DrawType)info.GetValue("mRendererType", typeof(DrawType));

      mValueObj = mQualifier.GetValueObject();

      mColorTable = (ColorConfiguration)info.GetValue("mColorTable", typeof(ColorConfiguration));
      mSimpleTrigger = (SimpleTrigger)info.GetValue("mSimpleTrigger", typeof(SimpleTrigger));
      mDrawMissingUpdate = (bool)info.GetValue("mDrawMissingUpdate", typeof(bool));
      mValueDisplayMode = new ValueDisplayModePresenter((int)info.GetValue("mValueDisplayMode", typeof(int)));
    }

    /// <summary>
    /// Key names must match those read by the serialization constructor. The display mode is
    /// written as the integer from ToInt.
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
