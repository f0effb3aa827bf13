/*
 * Holds the linear scaling of a signal as a factor, an offset and a unit. Elsewhere values are
 * mapped as raw times Factor plus Offset.
 */
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Common
{
  /// <inheritdoc/>
  public class ScalingConfig : IScalingConfig
  {
    #region Constructor

    /// <summary>
    /// Constructor. Creates a new ScalingConfig object.
    /// </summary>
    public ScalingConfig()
    {
      // Factor 1 and offset 0 make the default scaling leave raw values unchanged.
      this.Factor = 1.0;
      this.Offset = 0.0;
      this.Unit = "";
    }

    #endregion

    #region Properties

    /// <inheritdoc/>
    public double Factor { get; set; }

    /// <inheritdoc/>
    public double Offset { get; set; }

    /// <inheritdoc/>
    public string Unit { get; set; }
    #endregion
  }
}
