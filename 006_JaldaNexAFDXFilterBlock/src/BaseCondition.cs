/*
 * Holds the state that every filter condition shares: the owning configuration, and a direction
 * kept as an IPDirection that the Direction property converts to and from an int. Changing
 * Direction calls the virtual SetupFilterEvent, which here only marks the configuration's filter
 * block dirty; subclasses extend it. Serialization writes the configuration and the direction text
 * under keys that the protected constructor reads back.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex.Serialization;
using IPDirection = JaldaNex.IP.Direction;
using IPDirFlag = JaldaNex.IP.DirFlag;

namespace JaldaNex.AFDX.FilterBlock
{
  [Serializable]
  [Versionable(1, 0, 0)]
  public abstract class BaseCondition : ISerializable, IDisposable
  {
    private FilterConfiguration mConfiguration;
    private IPDirection mDirection;
    private bool mWasAddedToChecker;
    /// <summary>
    /// Starts at 1; this class only stores the count and never changes it itself.
    /// </summary>
    private int mReferenceCount = 1;

    public abstract FilterChannel AppChannel { get; set; }

    public BaseCondition(FilterConfiguration config)
    {
      this.mConfiguration = config;
      this.mDirection = new IPDirection(IPDirFlag.RX | IPDirFlag.TX);
    }

    protected BaseCondition(SerializationInfo info, StreamingContext context)
    {
      this.mConfiguration = (FilterConfiguration) info.GetValue("Configuration", typeof (FilterConfiguration));
      this.mDirection = new IPDirection(IPDirFlag.RX | IPDirFlag.TX);
      this.mDirection.Text = info.GetString("Direction");
    }

    public FilterConfiguration Configuration
    {
      get => this.mConfiguration;
      protected set => this.mConfiguration = value;
    }

    public int Direction
    {
      get => this.mDirection.ToInt();
      set
      {
        this.mDirection.InitFromInt(value);
        // Re-runs SetupFilterEvent so that overrides can push the new direction onward and the
        // filter block is marked dirty.
        this.SetupFilterEvent();
      }
    }

    public int ReferenceCount
    {
      get => this.mReferenceCount;
      set => this.mReferenceCount = value;
    }

    protected bool WasAddedToChecker
    {
      get => this.mWasAddedToChecker;
      set => this.mWasAddedToChecker = value;
    }

    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // The keys "Configuration" and "Direction" must match the ones the protected constructor
      // reads.
      info.AddValue("Configuration", this.mConfiguration);
      info.AddValue("Direction", this.mDirection.Text);
    }

    public virtual void SetupFilterEvent()
    {
      if (this.Configuration == null)
        return;
      this.Configuration.FilterBlock.SetConfigurationDirty();
    }

    /// <summary>
    /// After this call, SetupFilterEvent in this class does nothing, because it returns early when
    /// Configuration is null.
    /// </summary>
    public virtual void Dispose()
    {
      this.Configuration = null;
    }
  }
}
