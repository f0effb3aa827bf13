/*
 * Builds the views of a 48-channel module. The back view places paired connector rows for channels
 * 1..48, then supply and ground pins. The front view paints a grid of 48 numbered activity LEDs.
 * Channel names follow "<parent>::VT2848ch_<n>", and IsChannelActive receives n - 1, a zero-based
 * index.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
  using System.Globalization;
  using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
  using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Subobjects;
  using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

  internal class VT2848PhysView : VTPhysViewBase
  {
    public VT2848PhysView(string channelName, string parentModuleName, int selectedChannel, ViewType viewType, bool skipEmptyLabels = false) : base(channelName, parentModuleName, selectedChannel, viewType, skipEmptyLabels)
    {
    }

    /// <summary>
    /// Each block and each side has its own label group. Rows are 20 pixels apart from -330: the
    /// first block ends at -10, the second runs from 10 to 170, the supply row sits at 190 and the
    /// ground row at 210.
    /// </summary>
    protected override void AddBackViewChildren(string parentModuleName, int selectedChannel, int xoffset)
    {
      var lgChannel = new LabelGroup();
      var rgChannel = new LabelGroup();
      var lgDgChannel = new LabelGroup();
      var rgDgChannel = new LabelGroup();
      var lgAdditional = new LabelGroup();
      var rgAdditional = new LabelGroup();
      var yOffset = -330;

      for (var i = 0; i < 16; ++i)
      {
        var lChannel = i + 1;
        // The left side holds channels 1..16 and the right side 17..32, so row i pairs i+1 with
        // i+17.
        var rChannel = 16 + i + 1;
        var lChannelName = $"{parentModuleName}::VT2848ch_{lChannel}";
        var rChannelName = $"{parentModuleName}::VT2848ch_{rChannel}";

        AddInteractiveChild(new VTSLabel(lChannelName, -30, yOffset, false, 30, lgChannel));
        AddInteractiveChild(new VTSLabel(rChannelName, 30, yOffset, true, 30, rgChannel));

        AddChild(new PhysConnector(lChannelName, -30, yOffset, false, IsChannelActive(selectedChannel, lChannel - 1), lChannel.ToString(CultureInfo.InvariantCulture)));
        AddChild(new PhysConnector(rChannelName, 30, yOffset, false, IsChannelActive(selectedChannel, rChannel - 1), rChannel.ToString(CultureInfo.InvariantCulture)));

        yOffset += 20;
      }

      yOffset += 20;

      for (var j = 0; j < 8; ++j)
      {
        // The second block pairs 33..40 on the left with 41..48 on the right.
        var lChannel = 33 + j;
        var rChannel = 41 + j;
        var lChannelName = $"{parentModuleName}::VT2848ch_{lChannel}";
        var rChannelName = $"{parentModuleName}::VT2848ch_{rChannel}";

        AddInteractiveChild(new VTSLabel(lChannelName, -30, yOffset, false, 30, lgDgChannel));
        AddInteractiveChild(new VTSLabel(rChannelName, 30, yOffset, true, 30, rgDgChannel));

        AddChild(new PhysConnector(lChannelName, -30, yOffset, false, IsChannelActive(selectedChannel, lChannel - 1), lChannel.ToString(CultureInfo.InvariantCulture)));
        AddChild(new PhysConnector(rChannelName, 30, yOffset, false, IsChannelActive(selectedChannel, rChannel - 1), rChannel.ToString(CultureInfo.InvariantCulture)));

        yOffset += 20;
      }

      yOffset += 20;

      // One variable is reused for the four extra pins. Each pin passes -1 to IsChannelActive
      // instead of a channel index.
      var vBattChannel = parentModuleName + "::Vbatt";
      AddInteractiveChild(new VTSLabel(vBattChannel, -30, yOffset, false, 30, lgAdditional));
      AddChild(new PhysConnector(vBattChannel, -30, yOffset, false, IsChannelActive(selectedChannel, -1), "Vbat"));

      vBattChannel = parentModuleName + "::Vext";
      AddInteractiveChild(new VTSLabel(vBattChannel, 30, yOffset, true, 30, rgAdditional));
      AddChild(new PhysConnector(vBattChannel, 30, yOffset, false, IsChannelActive(selectedChannel, -1), "Vext"));

      yOffset += 20;

      vBattChannel = parentModuleName + "::GND1";
      AddInteractiveChild(new VTSLabel(vBattChannel, -30, yOffset, false, 30, lgAdditional));
      AddChild(new PhysConnector(vBattChannel, -30, yOffset, false, IsChannelActive(selectedChannel, -1), "GND"));

      vBattChannel = parentModuleName + "::GND2";
      AddInteractiveChild(new VTSLabel(vBattChannel, 30, yOffset, true, 30, rgAdditional));
      AddChild(new PhysConnector(vBattChannel, 30, yOffset, false, IsChannelActive(selectedChannel, -1), "GND"));
    }

    /// <summary>
    /// The front view adds no children; it is painted entirely in DrawInternalFrontView.
    /// </summary>
    protected override void AddFrontViewChildren(string parentModuleName, int selectedChannel, int xoffset)
    {
    }

    protected override void DrawInternalFrontView(IGraphics g)
    {
      base.DrawInternalFrontView(g);

      // The panel spans y -297..337, with the heading at -285 and -270.
      var yOffset = -300;

      // draw...
      // rect
      g.FillRectangle(Toolbox.Brushes.FrontPanelChannel, new System.Drawing.Rectangle(-55, yOffset + 3, 110, 634));
      g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new System.Drawing.Rectangle(-55, yOffset + 3, 110, 634));

      // text
      yOffset += 15;

      Toolbox.DrawText(g, "Channel", -50, yOffset);
      Toolbox.DrawText(g, "Activity", -50, yOffset + 15);

      for (var i = 0; i < 16; ++i)
      {
        for (var j = 0; j < 3; ++j)
        {
          // The rows hold three LEDs each at x 0, 20 and 40, numbered row-major; for example, i =
          // 5 and j = 2 give channel 18. The 16 rows cover channels 1..48.
          var no = (i * 3) + j + 1;

          // led
          Toolbox.DrawLED(g, j * 20, yOffset + (i * 39) + 5, LEDColors.Green);

          // text
          Toolbox.DrawText(g, no.ToString(CultureInfo.InvariantCulture), j * 20, yOffset + (i * 39) + 12, true);
        }
      }
    }
  }
}
