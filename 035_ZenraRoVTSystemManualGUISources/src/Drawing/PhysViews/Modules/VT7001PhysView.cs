/*
 * Builds the VT7001 module's drawings in its physical view. The back view gets a two-column block
 * of named pins and a center column of larger connectors, each one a VTSLabel paired with a
 * PhysConnector. The front view gets two probe connectors per output plus painted panels, LEDs and
 * bar meters. Each label and its connector share one name of the form parentModuleName + "::" +
 * pin and the same y position. The active flag of each connector comes from
 * IsChannelActive(selectedChannel, n), with a fixed n per pin group.
 */
using System.Drawing;


using CommonObjects = ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using Subobjects = ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Subobjects;

using VTSResources = ZenraRo.VTSystem.ManualGUI.Sources.Resources;


namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
  /// <summary>
  /// Represents one Channel of the VT7001PhysView
  /// </summary>
  internal class VT7001PhysView : VTPhysViewBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="title">The module's channel name</param>
    /// <param name="parentModuleName">The name of the Parent's module</param>
    /// <param name="selectedChannel">The vector index of the selected channel</param>
    /// <param name="viewType">The required view</param>
    public VT7001PhysView(string title, string parentModuleName, int selectedChannel, ViewType viewType, bool skipEmptyLabels = false)
      : base(title, parentModuleName, selectedChannel, viewType, skipEmptyLabels)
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
      CommonObjects.LabelGroup labelGroupL = new CommonObjects.LabelGroup();
      // Each label group collects the labels of one column: L for the left column, R for the right
      // column, and C for the center column further down.
      CommonObjects.LabelGroup labelGroupR = new CommonObjects.LabelGroup();
      CommonObjects.LabelGroup labelGroupC = new CommonObjects.LabelGroup();


      // This remap runs before any connector is built, so every IsChannelActive call below
      // receives -2 rather than -1.
      if (selectedChannel == -1)
      {
        selectedChannel = -2; // So there are no connections
      }

      // The paired rows start at y -260 and step 20, giving six rows from -260 to -160. Left pins
      // sit at x -30 with the label flag false, and right pins at x +30 with it true.
      int ypos = -260;
      string name = parentModuleName + "::BBVbatt7001";

      AddInteractiveChild(new CommonObjects.VTSLabel(name, -30 + xoffset, ypos, false, 30, labelGroupL));
      // Channel index 0 covers Vb, its GND, OUT1aux and GND1b. Index 1 covers OUT2aux and GND2b,
      // index 3 covers the I1/V1 pins and their GND, and index 4 covers the I2/V2 pins and their
      // GND.
      AddChild(new Subobjects.PhysConnector(name, -30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, 0), "Vb"));

      // The single name variable is overwritten for each pin, so every label must be created
      // before the next assignment, together with its connector.
      name = parentModuleName + "::ViPS2";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, 30 + xoffset, ypos, true, 30, labelGroupR));
      AddChild(new Subobjects.PhysConnector(name, 30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, 4), "I2"));

      ypos += 20;

      name = parentModuleName + "::BBGND7001";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, -30 + xoffset, ypos, false, 30, labelGroupL));
      AddChild(new Subobjects.PhysConnector(name, -30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, 0), "GND"));

      name = parentModuleName + "::VuPS2";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, 30 + xoffset, ypos, true, 30, labelGroupR));
      AddChild(new Subobjects.PhysConnector(name, 30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, 4), "V2"));

      ypos += 20;

      name = parentModuleName + "::OUT2aux";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, -30 + xoffset, ypos, false, 30, labelGroupL));
      AddChild(new Subobjects.PhysConnector(name, -30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, 1), "OUT2"));

      name = parentModuleName + "::GNDa";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, 30 + xoffset, ypos, true, 30, labelGroupR));
      AddChild(new Subobjects.PhysConnector(name, 30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, 4), "GND"));

      ypos += 20;

      name = parentModuleName + "::GND2b";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, -30 + xoffset, ypos, false, 30, labelGroupL));
      AddChild(new Subobjects.PhysConnector(name, -30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, 1), "GND"));

      name = parentModuleName + "::ViPS1";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, 30 + xoffset, ypos, true, 30, labelGroupR));
      AddChild(new Subobjects.PhysConnector(name, 30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, 3), "I1"));

      ypos += 20;

      name = parentModuleName + "::OUT1aux";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, -30 + xoffset, ypos, false, 30, labelGroupL));
      AddChild(new Subobjects.PhysConnector(name, -30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, 0), "OUT1"));

      name = parentModuleName + "::VuPS1";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, 30 + xoffset, ypos, true, 30, labelGroupR));
      AddChild(new Subobjects.PhysConnector(name, 30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, 3), "V1"));

      ypos += 20;

      name = parentModuleName + "::GND1b";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, -30 + xoffset, ypos, false, 30, labelGroupL));
      AddChild(new Subobjects.PhysConnector(name, -30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, 0), "GND"));

      name = parentModuleName + "::GNDb";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, 30 + xoffset, ypos, true, 30, labelGroupR));
      AddChild(new Subobjects.PhysConnector(name, 30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, 3), "GND"));

      ypos += 20;
      // The two steps move y from the last paired row at -160 to -60, leaving a gap above the
      // center column. That column then holds eight connectors 40 apart, at -60, -20, 20, 60, 100,
      // 140, 180 and 220.
      ypos += 80;

      name = parentModuleName + "::OUT2";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, 20 + xoffset, ypos, true, 30, labelGroupC));
      // Center connectors take true for the fourth argument, unlike the paired rows. Each sits at
      // x 10 while its label sits at x 20.
      AddChild(new Subobjects.PhysConnector(name, 10 + xoffset, ypos, true, this.IsChannelActive(selectedChannel, 1), "OUT2"));

      ypos += 40;

      name = parentModuleName + "::GND2a";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, 20 + xoffset, ypos, true, 30, labelGroupC));
      AddChild(new Subobjects.PhysConnector(name, 10 + xoffset, ypos, true, this.IsChannelActive(selectedChannel, 1), "GND"));

      ypos += 40;

      name = parentModuleName + "::OUT1";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, 20 + xoffset, ypos, true, 30, labelGroupC));
      AddChild(new Subobjects.PhysConnector(name, 10 + xoffset, ypos, true, this.IsChannelActive(selectedChannel, 0), "OUT1"));

      ypos += 40;

      name = parentModuleName + "::GND1a";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, 20 + xoffset, ypos, true, 30, labelGroupC));
      AddChild(new Subobjects.PhysConnector(name, 10 + xoffset, ypos, true, this.IsChannelActive(selectedChannel, 0), "GND"));

      ypos += 40;

      name = parentModuleName + "::SUP2InPlus";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, 20 + xoffset, ypos, true, 30, labelGroupC));
      // The SUP2 inputs share channel index 4 with the I2/V2 pins, and the SUP1 inputs below share
      // index 3 with I1/V1.
      AddChild(new Subobjects.PhysConnector(name, 10 + xoffset, ypos, true, this.IsChannelActive(selectedChannel, 4), "SUP2+"));

      ypos += 40;

      name = parentModuleName + "::SUP2InMinus";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, 20 + xoffset, ypos, true, 30, labelGroupC));
      AddChild(new Subobjects.PhysConnector(name, 10 + xoffset, ypos, true, this.IsChannelActive(selectedChannel, 4), "SUP2-"));

      ypos += 40;

      name = parentModuleName + "::SUP1InPlus";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, 20 + xoffset, ypos, true, 30, labelGroupC));
      AddChild(new Subobjects.PhysConnector(name, 10 + xoffset, ypos, true, this.IsChannelActive(selectedChannel, 3), "SUP1+"));

      ypos += 40;

      name = parentModuleName + "::SUP1InMinus";
      AddInteractiveChild(new CommonObjects.VTSLabel(name, 20 + xoffset, ypos, true, 30, labelGroupC));
      AddChild(new Subobjects.PhysConnector(name, 10 + xoffset, ypos, true, this.IsChannelActive(selectedChannel, 3), "SUP1-"));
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
      // The probe y positions are chosen to line up with the panels drawn in
      // DrawInternalFrontView, which start at -300 and repeat every 320.
      int ypos = -300;

      for (int i = 0; i < 2; i++)
      {
        string name = parentModuleName + "::ProbeA_" + (i + 1); // e.g. VT7001_1::ProbeA_1
        string name2 = parentModuleName + "::ProbeB_" + (i + 1);

        // For output 1 this places ProbeA_1 at -280 and ProbeB_1 at -160. The steps 20 + 120 + 180
        // add up to 320, so output 2 gets 40 and 160. Both land 20 and 140 below their panel's
        // top, level with the "1" and "2" texts.
        ypos += 20;

        // Probe labels pass null as their group, so they belong to none of the column groups used
        // in the back view.
        AddInteractiveChild(new CommonObjects.VTSLabel(name, 40 + xoffset, ypos, true, 20, null));
        AddChild(new Subobjects.PhysProbeConnector(name, 40 + xoffset, ypos));

        ypos += 120;

        AddInteractiveChild(new CommonObjects.VTSLabel(name2, 40 + xoffset, ypos, true, 20, null));
        AddChild(new Subobjects.PhysProbeConnector(name2, 40 + xoffset, ypos));

        // This step must keep the loop's total advance equal to the 320 panel pitch. Otherwise the
        // second output's probes drift away from its panel.
        ypos += 180;
      }
    }

    /// <summary>
    /// Addtional function used by the BackView function to draw the VT Device
    /// </summary>
    /// <param name="g">A graphics object</param>
    protected override void DrawInternalBackView(Interfaces.IGraphics g)
    {
      // The base drawing runs first, so the text below is painted on top of it.
      base.DrawInternalBackView(g);

      // A single vertical caption is drawn at x -30, y 70, using the resource string rather than a
      // literal.
      g.DrawString(VTSResources.Strings.GeneralStrings.VT7001Bottom, Toolbox.Fonts.LabelFont, Brushes.Black, -30f, 70f, Toolbox.StringFormats.AlignVertical);
    }

    /// <summary>
    /// Addtional function used by the FrontView function to draw the VT Device
    /// </summary>
    /// <param name="g">A graphics object</param>
    protected override void DrawInternalFrontView(Interfaces.IGraphics g)
    {
      base.DrawInternalFrontView(g);

      for (int i = 0; i < 2; i++)
      {
        // Panels start at -300 and 20. Each is 314 high, leaving a 6 pixel gap before the next 320
        // pitch.
        int ypos = -300 + (i * 320);

        // Only panel 0 or 1 can use the selected brush. Any other SelectedChannel value, such as 3
        // or 4, highlights neither panel.
        g.FillRectangle(i == this.SelectedChannel ? Toolbox.Brushes.FrontPanelChannelSelected : Toolbox.Brushes.FrontPanelChannel, new Rectangle(-55, ypos, 110, 314));
        g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-55, ypos, 110, 314));

        // The literal texts here are not taken from resources, unlike the back view caption.
        Toolbox.DrawText(g, "Output " + (i + 1), -50, ypos + 10, false, true);

        Toolbox.DrawText(g, "Int. Supply", -40, ypos + 40, false, false);
        Toolbox.DrawText(g, "Supply 1", -30, ypos + 70, false, false);
        Toolbox.DrawText(g, "Supply 2", -30, ypos + 100, false, false);
        Toolbox.DrawText(g, "Ground", -30, ypos + 130, false, false);
        // The "1" and "2" markers sit 6 below the probe rows at +20 and +140, set in
        // AddFrontViewChildren.
        Toolbox.DrawText(g, "1", 44, ypos + 20 + 6, false, false);
        Toolbox.DrawText(g, "2", 44, ypos + 140 + 6, false, false);

        // The four yellow LEDs line up 5 below each text row at +40, +70, +100 and +130. The red
        // and blue LEDs at x 40 sit between those rows.
        Toolbox.DrawLED(g, 15, ypos + 40 + 5, LEDColors.Yellow);
        Toolbox.DrawLED(g, 15, ypos + 70 + 5, LEDColors.Yellow);
        Toolbox.DrawLED(g, 15, ypos + 100 + 5, LEDColors.Yellow);
        Toolbox.DrawLED(g, 15, ypos + 130 + 5, LEDColors.Yellow);
        Toolbox.DrawLED(g, 40, ypos + 55 + 5, LEDColors.Red);
        Toolbox.DrawLED(g, 40, ypos + 85 + 5, LEDColors.Blue);

        Toolbox.DrawText(g, "Voltage", -20, ypos + 180, true, false);
        Toolbox.DrawText(g, "Current", 20, ypos + 180, true, false);

        // Bars start 200 below the panel top under the Voltage and Current headings.
        int ystart = ypos + 200;

        // Ten bars are 10 apart. The last is centered at ypos + 290, so its bottom edge at ypos +
        // 294 stays inside the 314 high panel.
        for (int v = 0; v < 10; v++)
        {
          // Each bar is 8 high and centered on ystart by the -4 offset. The voltage bar spans x
          // -33 to -7 and the current bar x 7 to 33, with the pair placed either side of x 0.
          g.FillRectangle(Toolbox.Brushes.FrontPanelWhite, new Rectangle(-33, ystart - 4, 26, 8));
          g.FillRectangle(Toolbox.Brushes.FrontPanelWhite, new Rectangle(7, ystart - 4, 26, 8));
          ystart += 10;
        }
      }
    }
    #endregion
  }
}
