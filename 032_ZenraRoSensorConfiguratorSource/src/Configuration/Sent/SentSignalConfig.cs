using System;
using System.Linq;

using JaldaNex.Sensor.Interfaces;

using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Common.CopyPaste;
using ZenraRo.SensorConfigurator.Resources.Strings;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Sent
{
  /// <summary>
  ///   Configuration data and functionality for a single SENT signal
  /// </summary>
  [Serializable]
  public class SentSignalConfig : ConfigItem, INamedConfigItem, ISentSignalConfig, ICopyable, IPasteTarget
  {
    #region Properties

    /// <summary>
    /// Gets or sets the parent SENT sensor configuration object.
    /// </summary>
    /// <value>
    /// The parent.
    /// </value>
    public SentSensorConfig Parent { get; set; }

    /// <summary>
    /// Gets the name of this signal.
    /// </summary>
    /// <value>
    /// The name.
    /// </value>
    public string Name { get; private set; }

    /// <summary>
    /// Gets or sets the initial unscaled value of this signal in raw units. This value will be transmitted when the sensor is started.
    /// </summary>
    /// <value>
    /// The initial value.
    /// </value>
    public Double InitialValue { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the desired bit sequence is signed.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is signed; otherwise, <c>false</c>.
    /// </value>
    public Boolean IsSigned { get; set; }

    /// <summary>
    /// Gets or sets the signal length in bits (the desired amount of bits within the nibbles).
    /// </summary>
    /// <value>
    /// The length in bits.
    /// </value>
    public UInt32 Length { get; set; }

    /// <summary>
    /// Gets or sets the signal offset in bits (the number of bits that are copied from the nibbles).
    /// </summary>
    /// <value>
    /// The offset in bits.
    /// </value>
    public UInt32 Offset { get; set; }

    /// <summary>
    /// Gets or sets a value that indicates if the desired bit sequence has to be byte swapped.
    /// </summary>
    /// <value>
    ///   <c>true</c> if [reverse nibbles]; otherwise, <c>false</c>.
    /// </value>
    public Boolean ReverseNibbles { get; set; }

    /// <summary>
    /// Gets or sets the scaling parameters.
    /// </summary>
    /// <value>
    /// The scaling.
    /// </value>
    public IScalingConfig Scaling { get; set; }

    /// <summary>
    /// Gets or sets the serial message identifier.
    /// </summary>
    /// <value>
    /// The serial message identifier.
    /// </value>
    public UInt32 SerialMessageId { get; set; }

    /// <summary>
    /// Gets or sets the name of simulation file.
    /// </summary>
    /// <value>
    /// The name of simulation data file.
    /// </value>
    public String SimulationDataFile { get; set; }

    /// <summary>
    /// Not yet documented; the constructor sets this to LSM, so a new signal starts with that
    /// transmission type.
    /// </summary>
    public SentSignalTransmissionTypes TransmissionType { get; set; }

    /// <summary>
    /// Gets or sets a value that indicates if the signal is stimulated using a file.
    /// </summary>
    /// <value>
    ///   <c>true</c> if [use simulation data file]; otherwise, <c>false</c>.
    /// </value>
    public Boolean UseSimulationDataFile { get; set; }

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="SentSignalConfig"/> class.
    /// </summary>
    /// <param name="parent">The parent.</param>
    public SentSignalConfig(SentSensorConfig parent)
    {
      // The parent is stored before the name is chosen because the free-name search runs on the
      // parent's signal list.
      this.Parent = parent;
      this.Scaling = new ScalingConfig();

      // A null parent is allowed so that Copy can build a detached instance. In that case Name
      // stays null until Copy fills it from the source or the item is pasted.
      if (this.Parent != null)
      {
        // The new signal is not yet in Parent.Signals, so the free name only avoids the names of
        // the existing siblings.
        this.Name = this.Parent.FindFreeSignalName();
      }
      // Default signal width is 6 bits, unsigned, with offset 0.
      this.Length = 6;
      this.TransmissionType = SentSignalTransmissionTypes.LSM;
      this.IsSigned = false;
    }

    #endregion

    #region Functions

    /// <summary>
    /// Check if new name is different and then sets it. 
    /// Covers substitution of invalid names by fallback (optional). 
    /// Covers verification of duplicate names before accepting.
    /// </summary>
    /// <exception cref="System.ArgumentException"></exception>
    /// <param name="newName">The new name.</param>
    /// <param name="allowFallback">if set to <c>true</c> and the new name is invalid, the signal will get a default name.</param>
    public void TryChangeName(String newName, Boolean allowFallback)
    {
      // Both checks run before anything changes, so a rejected name leaves the current name in
      // place.
      Boolean isInvalid = !Utils.IsValidSysvarName(newName);
      // The signal itself is excluded, so re-applying its own name (as post-import cleanup does)
      // is never counted as a duplicate. This needs a non-null Parent.
      Boolean isDuplicate = this.Parent.Signals.Any(sig => sig != this && sig.Name == newName);

      if (isInvalid || isDuplicate)
      {
        if (allowFallback)
        {
          // With fallback, an invalid or duplicate name is silently replaced by a free generated
          // name and no exception is raised.
          newName = this.Parent.FindFreeSignalName();
        }
        else
        {
          // When a name is both invalid and duplicate, the duplicate message takes priority.
          var reason = isDuplicate
            ? LocalizedStrings.NameChangeDuplicate
            : LocalizedStrings.NameChangeInvalid;

          throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, reason, newName));
        }
      }

      this.Name = newName;
    }

    /// <summary>
    /// Converts this instance to a string representation.
    /// </summary>
    /// <returns>A string representation of the current object.</returns>
    public override string ToString()
    {
      return Name;
    }

    #region Copy&Paste functionality

    /// <summary>
    /// Determines whether the specified source can be pasted.
    /// </summary>
    /// <param name="source">The source.</param>
    /// <returns>
    ///   <c>true</c> if the specified source can be pasted; otherwise, <c>false</c>.
    /// </returns>
    public Boolean CanPaste(Object source)
    {
      // Paste rules are delegated to the owning sensor, so a signal node accepts exactly what its
      // sensor accepts. A detached copy (Parent null) cannot be a paste target.
      return this.Parent.CanPaste(source);
    }
    /// <summary>
    /// Determines whether the specified source can be dropped.
    /// </summary>
    /// <param name="source">The source.</param>
    /// <returns>
    ///   <c>true</c> if the specified source can be dropped; otherwise, <c>false</c>.
    /// </returns>
    public Boolean CanDrop(Object source)
    {
      return this.CanPaste(source);
    }

    /// <summary>
    /// Inserts a copied list entry to the list gotten by SensorConfigItemList.
    /// The list is not exposed to the user interface, hence the raw object instead of type TSensorConfigItemBase.
    /// </summary>
    /// <exception cref="ArgumentNullException">Source parameter is null</exception>
    /// <exception cref="UnexpectedTypeException">Source parameter is unexpected type - unwrap objects like TreeListNode</exception>
    public void Paste(Object source, Object pasteLocation)
    {
      // The location argument is ignored and this signal is passed as the anchor, so the pasted
      // item lands right after this signal in the sensor's list.
      this.Parent.Paste(source, this);
    }

    /// <summary>
    /// Creates a copy of this object.
    /// </summary>
    /// <returns></returns>
    public Object Copy()
    {
      // A null parent skips the free-name search, because the copy has no siblings yet.
      var result = new SentSignalConfig(null);

      // The reflective copy also copies Parent and Scaling as references from the source. The next
      // steps replace them so the copy shares neither with the original.
      Utils.CopyProperties(GetType(), this, result);
      // The copy stays detached until Paste sets a new parent.
      result.Parent = null;

      // Scaling gets its own instance, so editing the copy's scaling does not change the
      // original's.
      result.Scaling = new ScalingConfig();
      Utils.CopyProperties(Scaling.GetType(), Scaling, result.Scaling);

      return result;
    }

    #endregion

    /// <summary>
    /// Gets the parent.
    /// </summary>
    /// <returns></returns>
    public ISentSensorConfigData GetParent()
    {
      return Parent;
    }

    #endregion
  }
}
