/*
 * Builds the views of a relay module. The back view lays out labelled connectors in three blocks,
 * followed by two bus-bar pins. The front view is painted directly as a panel of relay LEDs and
 * adds no children. Connector channel names follow "<parent>::VT2820<letter>_<number>", and
 * IsChannelActive takes the connector number minus one, so numbering is one-based here and
 * zero-based there. Rows are 20 pixels apart, with an extra 20-pixel gap between blocks.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
  using System.Globalization;
  using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
  using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Subobjects;
  using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

  internal class VT2820PhysView : VTPhysViewBase
  {
    public VT2820PhysView(string channelName, string parentModuleName, int selectedChannel, ViewType viewType,
      bool skipEmptyLabels = false) :
      base(channelName, parentModuleName, selectedChannel, viewType, skipEmptyLabels)
    {
    }

    /// <summary>
    /// Traced from -330: the 4-row block ends at -250, and the 12-row block ends at -10. After a
    /// gap, the 8-row block runs from 10 to 170. After another gap, BBa sits at 190 and BBb at 210.
    /// </summary>
    protected override void AddBackViewChildren(string parentModuleName, int selectedChannel, int xoffset)
    {
      var instrDgLabelGroup = new LabelGroup();
      var testerDgLabelGroup = new LabelGroup();
      var instrStdLabelGroup = new LabelGroup();
      var testerStdLabelGroup = new LabelGroup();
      var busBarLabelGroup = new LabelGroup();
      var yOffset = -330;

      for (var i = 0; i < 4; ++i)
      {
        // Integer division pairs the rows: i = 0..3 gives instrument numbers 9,9,10,10 and tester
        // numbers 11,11,12,12. The letters alternate a,b.
        var instrIoNoMulti = 9 + i / 2;
        var testerIoNoMulti = 11 + i / 2;
        var alphaChar = "a";

        if ((i % 2) == 1)
        {
          alphaChar = "b";
        }

        var dgChannelNameInstr = $"{parentModuleName}::VT2820{alphaChar}_{instrIoNoMulti}";
        var dgChannelNameTester = $"{parentModuleName}::VT2820{alphaChar}_{testerIoNoMulti}";

        AddInteractiveChild(new VTSLabel(dgChannelNameInstr, -30, yOffset, false, 30, instrDgLabelGroup));
        AddInteractiveChild(new VTSLabel(dgChannelNameTester, 30, yOffset, true, 30, testerDgLabelGroup));

        AddChild(new PhysConnector(dgChannelNameInstr, -30, yOffset, false,
          IsChannelActive(selectedChannel, instrIoNoMulti - 1), instrIoNoMulti.ToString(CultureInfo.InvariantCulture) + alphaChar));
        AddChild(new PhysConnector(dgChannelNameTester, 30, yOffset, false,
          IsChannelActive(selectedChannel, testerIoNoMulti - 1), testerIoNoMulti.ToString(CultureInfo.InvariantCulture) + alphaChar));

        yOffset += 20;
      }

      // Each number gets three rows, lettered a,b,c. Instrument numbers run 13..16 and tester
      // numbers 17..20; for example, i = 7 gives 15b and 19b.
      for (var i = 0; i < 12; ++i)
      {
        var instrIoNoMulti = 13 + i / 3;
        var testerIoNoMulti = 17 + i / 3;
        var alphaChar = "a";

        if ((i % 3) == 1)
        {
          alphaChar = "b";
        }
        else if ((i % 3) == 2)
        {
          alphaChar = "c";
        }

        var stdChannelNameInstr = $"{parentModuleName}::VT2820{alphaChar}_{instrIoNoMulti}";
        var stdChannelNameTester = $"{parentModuleName}::VT2820{alphaChar}_{testerIoNoMulti}";

        // These rows join the same label groups as the first block. The instrStd and testerStd
        // groups are used only by the third block.
        AddInteractiveChild(new VTSLabel(stdChannelNameInstr, -30, yOffset, false, 30, instrDgLabelGroup));
        AddInteractiveChild(new VTSLabel(stdChannelNameTester, 30, yOffset, true, 30, testerDgLabelGroup));

        AddChild(new PhysConnector(stdChannelNameInstr, -30, yOffset, false,
          IsChannelActive(selectedChannel, instrIoNoMulti - 1), instrIoNoMulti.ToString(CultureInfo.InvariantCulture) + alphaChar));
        AddChild(new PhysConnector(stdChannelNameTester, 30, yOffset, false,
          IsChannelActive(selectedChannel, testerIoNoMulti - 1), testerIoNoMulti.ToString(CultureInfo.InvariantCulture) + alphaChar));

        yOffset += 20;
      }

      yOffset += 20;

      for (var i = 0; i < 8; ++i)
      {
        // i = 0..7 gives instrument numbers 1..4 and tester numbers 5..8, each with an a and a b
        // row.
        var instrIoNoMulti = 1 + i / 2;
        var testerIoNoMulti = 5 + i / 2;
        var alphaChar = "a";

        if ((i % 2) == 1)
        {
          alphaChar = "b";
        }

        var dgChannelNameInstr = $"{parentModuleName}::VT2820{alphaChar}_{instrIoNoMulti}";
        var dgChannelNameTester = $"{parentModuleName}::VT2820{alphaChar}_{testerIoNoMulti}";

        AddInteractiveChild(new VTSLabel(dgChannelNameInstr, -30, yOffset, false, 30, instrStdLabelGroup));
        AddInteractiveChild(new VTSLabel(dgChannelNameTester, 30, yOffset, true, 30, testerStdLabelGroup));

        AddChild(new PhysConnector(dgChannelNameInstr, -30, yOffset, false,
          IsChannelActive(selectedChannel, instrIoNoMulti - 1), instrIoNoMulti.ToString(CultureInfo.InvariantCulture) + alphaChar));
        AddChild(new PhysConnector(dgChannelNameTester, 30, yOffset, false,
          IsChannelActive(selectedChannel, testerIoNoMulti - 1), testerIoNoMulti.ToString(CultureInfo.InvariantCulture) + alphaChar));

        yOffset += 20;
      }

      yOffset += 20;

      // The bus bars have only a right-hand connector each. They pass -1 to IsChannelActive
      // instead of a connector index.
      var busBarChannel = parentModuleName + "::BBa";
      AddInteractiveChild(new VTSLabel(busBarChannel, 30, yOffset, true, 30, busBarLabelGroup));
      AddChild(new PhysConnector(busBarChannel, 30, yOffset, false, IsChannelActive(selectedChannel, -1), "a"));

      yOffset += 20;

      var busBarChannel2 = parentModuleName + "::BBb";
      AddInteractiveChild(new VTSLabel(busBarChannel2, 30, yOffset, true, 30, busBarLabelGroup));
      AddChild(new PhysConnector(busBarChannel2, 30, yOffset, false, IsChannelActive(selectedChannel, -1), "b"));
    }

    /// <summary>
    /// The front view adds no children; everything is painted in DrawInternalFrontView.
    /// </summary>
    protected override void AddFrontViewChildren(string parentModuleName, int selectedChannel, int xoffset)
    {
    }

    /// <summary>
    /// The panel spans y -297..337. The text rows start at -285 and are 39 pixels apart, across 16
    /// rows.
    /// </summary>
    protected override void DrawInternalFrontView(IGraphics g)
    {
      base.DrawInternalFrontView(g);

      var yOffset = -300;

      // draw...
      // rect
      g.FillRectangle(Toolbox.Brushes.FrontPanelChannel, new System.Drawing.Rectangle(-55, yOffset + 3, 110, 634));
      g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new System.Drawing.Rectangle(-55, yOffset + 3, 110, 634));

      // text
      yOffset += 15;

      for (var i = 0; i < 16; ++i)
      {
        // Rows 0..11 are labelled "Relay 1".."Relay 12". Row 12 carries a two-line "Change Relay"
        // label, and rows 13..15 have no left-hand text.
        if (i < 12)
        {
          Toolbox.DrawText(g, $"Relay {i + 1}", -50, yOffset + (i * 39));
        }
        else if (i == 12)
        {
          Toolbox.DrawText(g, "Change", -50, yOffset + (i * 39));
          Toolbox.DrawText(g, "Relay", -50, yOffset + (i * 39) + 12);
        }

        // Each relay row has three LEDs at x 0, 18 and 36, with a "Bus Bar" caption under the
        // third.
        if (i < 12)
        {
          // led
          Toolbox.DrawLED(g, 0, yOffset + (i * 39) + 5, LEDColors.Green);
          Toolbox.DrawLED(g, 18, yOffset + (i * 39) + 5, LEDColors.Green);
          Toolbox.DrawLED(g, 36, yOffset + (i * 39) + 5, LEDColors.Green);

          // text
          Toolbox.DrawText(g, "Bus Bar", 36, yOffset + (i * 39) + 12, true);
        }
        else
        {
          // The last four rows show two numbered LEDs each: i = 12 gives 13 and 14, i = 13 gives
          // 15 and 16, and so on up to 19 and 20 for i = 15.
          var no = ((i - 12) * 2) + 13;

          // led
          Toolbox.DrawLED(g, 0, yOffset + (i * 39) + 5, LEDColors.Green);
          Toolbox.DrawText(g, no.ToString(CultureInfo.InvariantCulture), 0, yOffset + (i * 39) + 12, true);
          Toolbox.DrawLED(g, 36, yOffset + (i * 39) + 5, LEDColors.Green);
          Toolbox.DrawText(g, (no + 1).ToString(CultureInfo.InvariantCulture), 36, yOffset + (i * 39) + 12, true);
        }
      }
    }
  }
}
