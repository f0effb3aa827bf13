using System.Drawing;
using System.Globalization;


using CommonObjects = ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using Subobjects = ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Subobjects;

using VTSResources = ZenraRo.VTSystem.ManualGUI.Sources.Resources;


namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
  /// <summary>
  /// Represents one Channel of the VT2004PhysView
  /// </summary>
  internal class VT2004PhysView : VTPhysViewBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="channelName">The module's channel name</param>
    /// <param name="parentModuleName">The name of the Parent's module</param>
    /// <param name="selectedChannel">The vector index of the selected channel</param>
    /// <param name="viewType">The required view</param>
    public VT2004PhysView(string channelName, string parentModuleName, int selectedChannel, ViewType viewType, bool skipEmptyLabels = false)
      : base(channelName, parentModuleName, selectedChannel, viewType, skipEmptyLabels)
    {
    }

    #region Implements Drawing

    /// <summary>
    /// Adds some additional Children to the BackView.
    /// Every CAN Channel must add its own Label, Connection Inidicator and Connection Label
    /// </summary>
    /// <param name="parentModuleName">The name of the Parent's module</param>
    /// <param name="selectedChannel">The vector index of the selected channel</param>
    /// <param name="xoffset">An offset for the x-position</param>
    protected override void AddBackViewChildren(string parentModuleName, int selectedChannel, int xoffset)
    {
      // Create Customized Labels groups used only on this class
      CommonObjects.LabelGroup labelGroupL1 = new CommonObjects.LabelGroup();
      CommonObjects.LabelGroup labelGroupL2 = new CommonObjects.LabelGroup();
      CommonObjects.LabelGroup labelGroupR1 = new CommonObjects.LabelGroup();
      CommonObjects.LabelGroup labelGroupR2 = new CommonObjects.LabelGroup();

      // The two Poti pins sit at -320 and -300, above the ECU block which restarts at -260.
      int ypos = -320;

      // Poti Connection
      AddInteractiveChild(new CommonObjects.VTSLabel(parentModuleName + "::PotiA", 30 + xoffset, ypos, true, 30, labelGroupL1));
      AddChild(new Subobjects.PhysConnector(parentModuleName + "::PotiA", 30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, 0), "a"));

      ypos += 20;

      AddInteractiveChild(new CommonObjects.VTSLabel(parentModuleName + "::PotiB", 30 + xoffset, ypos, true, 30, labelGroupL1));
      AddChild(new Subobjects.PhysConnector(parentModuleName + "::PotiB", 30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, 0), "b"));

      ypos = -260;

      // ECU Connection
      for (int i = 0; i < 8; i++)
      {
        // Each pair of loop steps is one channel: i 0..7 gives channels 1..4, even i the "a" pin
        // and odd i the "b" pin, e.g. i = 5 gives EcuB_3 and pin "3b".
        int channel = ((i / 2) + 1);
        string name = parentModuleName + "::EcuA_" + channel;

        if ((i % 2) == 1) // a or b
        {
          name = parentModuleName + "::EcuB_" + channel;
        }

        // Eg. 1a, 2b, etc.
        string PinName = channel.ToString(CultureInfo.InvariantCulture);

        if ((i % 2) == 1) // a or b
        {
          PinName += "b";
        }
        else
        {
          PinName += "a";
        }

        AddInteractiveChild(new CommonObjects.VTSLabel(name, 30 + xoffset, ypos, true, 30, labelGroupL2));
        // i / 2 is the 0-based channel, so both pins of a channel light together when that channel
        // is selected.
        AddChild(new Subobjects.PhysConnector(name, 30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, i / 2), PinName));

        ypos += 20;
      }

      // ECU pins end at -260 + 7*20 = -120; sensor pins restart at 0 and end at 140.
      ypos = 0;

      // Original Sensor Connection
      for (int i = 0; i < 8; i++)
      {
        int channel = ((i / 2) + 1);
        string name = parentModuleName + "::SensorA_" + channel;

        if ((i % 2) == 1) // a or b
        {
          name = parentModuleName + "::SensorB_" + channel;
        }

        // Eg. 1a, 2b, etc.
        string PinName = channel.ToString(CultureInfo.InvariantCulture);

        if ((i % 2) == 1) // a or b
        {
          PinName += "b";
        }
        else
        {
          PinName += "a";
        }

        AddInteractiveChild(new CommonObjects.VTSLabel(name, 30 + xoffset, ypos, true, 30, labelGroupR1));
        AddChild(new Subobjects.PhysConnector(name, 30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, i / 2), PinName));

        ypos += 20;
      }

      // Busbar pins at 260 to 320 all use channel -1, so their state does not follow the selected
      // channel.
      ypos = 260;

      // BB
      string name_1a = parentModuleName + "::BB1a";
      AddInteractiveChild(new CommonObjects.VTSLabel(name_1a, 30 + xoffset, ypos, true, 30, labelGroupR2));
      // The names use BB while the pin texts are "1a".."2b"; both must stay paired when a pin is
      // added.
      AddChild(new Subobjects.PhysConnector(name_1a, 30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, -1), "1a"));

      ypos += 20;

      string name_1b = parentModuleName + "::BB1b";
      AddInteractiveChild(new CommonObjects.VTSLabel(name_1b, 30 + xoffset, ypos, true, 30, labelGroupR2));
      AddChild(new Subobjects.PhysConnector(name_1b, 30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, -1), "1b"));

      ypos += 20;

      string name_2a = parentModuleName + "::BB2a";
      AddInteractiveChild(new CommonObjects.VTSLabel(name_2a, 30 + xoffset, ypos, true, 30, labelGroupR2));
      AddChild(new Subobjects.PhysConnector(name_2a, 30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, -1), "2a"));

      ypos += 20;

      string name_2b = parentModuleName + "::BB2b";
      AddInteractiveChild(new CommonObjects.VTSLabel(name_2b, 30 + xoffset, ypos, true, 30, labelGroupR2));
      AddChild(new Subobjects.PhysConnector(name_2b, 30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, -1), "2b"));
    }

    /// <summary>
    /// Adds some additional Children to the FrontView.
    /// Every CAN Channel must add its own Label, Connection Inidicator and Connection Label
    /// </summary>
    /// <param name="parentModuleName">The name of the Parent's module</param>
    /// <param name="selectedChannel">The vector index of the selected channel</param>
    /// <param name="xoffset">An offset for the x-position</param>
    protected override void AddFrontViewChildren(string parentModuleName, int selectedChannel, int xoffset)
    {
      // Each pass adds 160 in total, so probe pairs sit at ypos+20 and ypos+140 of each 160-unit
      // channel panel, e.g. channel 2 at -120 and 0.
      int ypos = -300;

      for (int i = 0; i < 4; i++)
      {
        string name = parentModuleName + "::ProbeA_" + (i + 1); // e.g. VT2004_1::ProbeA_1
        string name2 = parentModuleName + "::ProbeB_" + (i + 1);

        ypos += 20;

        AddInteractiveChild(new CommonObjects.VTSLabel(name, 40 + xoffset, ypos, true, 20, null));
        AddChild(new Subobjects.PhysProbeConnector(name, 40 + xoffset, ypos));

        ypos += 120;

        AddInteractiveChild(new CommonObjects.VTSLabel(name2, 40 + xoffset, ypos, true, 20, null));
        AddChild(new Subobjects.PhysProbeConnector(name2, 40 + xoffset, ypos));

        ypos += 20;
      }
    }

    /// <summary>
    /// Addtional function used by the BackView function to draw the VT Device
    /// </summary>
    /// <param name="g">A graphics object</param>
    protected override void DrawInternalBackView(Interfaces.IGraphics g)
    {
      base.DrawInternalBackView(g);

      // The descrptions in the VT Device
      g.DrawString(VTSResources.Strings.GeneralStrings.Poti, Toolbox.Fonts.LabelFont, Brushes.Black, 0f, -310f, Toolbox.StringFormats.AlignVertical);
      // The y values sit inside each connector block (Poti near -310, ECU near -190, sensor at 70,
      // busbar at 290) and must follow them if the rows move.
      g.DrawString(VTSResources.Strings.GeneralStrings.ECU, Toolbox.Fonts.LabelFont, Brushes.Black, 0f, -190f, Toolbox.StringFormats.AlignVertical);
      g.DrawString(VTSResources.Strings.GeneralStrings.OriginalSensor, Toolbox.Fonts.LabelFont, Brushes.Black, 0f, 70f, Toolbox.StringFormats.AlignVertical);
      g.DrawString(VTSResources.Strings.GeneralStrings.BusBar, Toolbox.Fonts.LabelFont, Brushes.Black, 0f, 290f, Toolbox.StringFormats.AlignVertical);
    }

    /// <summary>
    /// Addtional function used by the FrontView function to draw the VT Device
    /// </summary>
    /// <param name="g">A graphics object</param>
    protected override void DrawInternalFrontView(Interfaces.IGraphics g)
    {
      base.DrawInternalFrontView(g);

      for (int i = 0; i < 4; i++)
      {
        // Four panels 160 apart from -300; each is inset 3 and 154 high, leaving a 6-unit gap.
        int ypos = -300 + (i * 160);

        g.FillRectangle(i == this.SelectedChannel ? Toolbox.Brushes.FrontPanelChannelSelected : Toolbox.Brushes.FrontPanelChannel, new Rectangle(-55, ypos + 3, 110, 154));
        g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-55, ypos + 3, 110, 154));

        Toolbox.DrawText(g, "Channel " + (i + 1), -50, ypos + 10, false, true);

        Toolbox.DrawText(g, "Original Load", -50, ypos + 40, false, false);
        Toolbox.DrawText(g, "Short Circuit", -50, ypos + 70, false, false);
        Toolbox.DrawText(g, "R int", -50, ypos + 100, false, false);
        Toolbox.DrawText(g, "U int", 7, ypos + 100, true, false);
        Toolbox.DrawText(g, "Busbar", -50, ypos + 130, false, false);

        Toolbox.DrawText(g, "1", 44, ypos + 20 + 6, false, false);
        Toolbox.DrawText(g, "2", 44, ypos + 140 + 6, false, false);

        Toolbox.DrawLED(g, 25, ypos + 40 + 5, LEDColors.Green);
        Toolbox.DrawLED(g, 25, ypos + 70 + 5, LEDColors.Red);
        Toolbox.DrawLED(g, 25, ypos + 100 + 5, LEDColors.Orange);
        // R int and U int share a row, so two LEDs are drawn there, and two in the busbar row.
        Toolbox.DrawLED(g, -10, ypos + 100 + 5, LEDColors.Orange);
        Toolbox.DrawLED(g, 25, ypos + 130 + 5, LEDColors.Yellow);
        Toolbox.DrawLED(g, -10, ypos + 130 + 5, LEDColors.Yellow);
      }
    }
    #endregion
  }
}
