using System.Linq;
using ZenraRo.SensorConfigurator.Source.PresetManagement;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Common
{
  /// <summary>
  /// Prepares a channel that was just added to the configuration.
  /// </summary>
  internal static class ChannelInitializer
  {
    /// <summary>
    /// Assigns a free hardware channel to a newly added channel.
    /// </summary>
    /// <param name="item">The added channel; other items are left as they are.</param>
    public static void InitializeChannel(ConfigItem item)
    {
      var channel = item as SensorChannelBase;
      if (channel == null || channel.Parent == null || channel.Parent.Parent == null)
      {
        return;
      }

      TryToAssignHwChannelToChannel(channel.Parent.Parent.Hardware, channel);
    }

    /// <summary>
    /// Applies a preset to a channel imported from it. The imported XML already carries the
    /// preset's settings, so nothing is changed here.
    /// </summary>
    public static void ApplyPresetToChannel(SensorChannelBase channel, Preset preset)
    {
    }

    /// <summary>
    /// Assigns the first hardware channel that supports the channel's sensor type and that no other
    /// channel of the configuration uses (the "no hardware channel" entry, id -1, is not one).
    /// </summary>
    /// <returns>True if a hardware channel was assigned.</returns>
    public static bool TryToAssignHwChannelToChannel(HardwareConfig hardware, SensorChannelBase channel)
    {
      if (hardware == null || channel == null || channel.Parent == null)
      {
        return false;
      }

      var usedIds = hardware.Parent == null
        ? Enumerable.Empty<int>()
        : hardware.Parent.AllChannels.Where(c => c != channel).Select(c => c.HardwareChannelId);
      var free = hardware.GetChannelsByType(channel.Parent.SensorType)
        .FirstOrDefault(hw => hw.ChannelId >= 0 && !usedIds.Contains(hw.ChannelId));
      if (free == null)
      {
        return false;
      }

      channel.HardwareChannelId = free.ChannelId;
      return true;
    }
  }
}
