using System.Drawing;
using System.Globalization;


using CommonObjects = ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using Subobjects = ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Subobjects;

using VTSResources = ZenraRo.VTSystem.ManualGUI.Sources.Resources;



namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
  /// <summary>
  /// Represents one Channel of the VT7900PhysView
  /// </summary>
  internal class VT7900PhysView : VTPhysViewBase
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="channelName">The CAN Channel's name</param>
    /// <param name="parentModuleName">The name of the Parent's module</param>
    /// <param name="selectedChannel">The vector index of the selected channel</param>
    /// <param name="viewType">The required view</param>
    public VT7900PhysView(string channelName, string parentModuleName, int selectedChannel, ViewType viewType, bool skipEmptyLabels = false)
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
      CommonObjects.LabelGroup labelGroupR = new CommonObjects.LabelGroup();
      // The four groups split the labels by column and row block, so D labels share group R and C
      // labels share group C, keeping each column's labels together.
      CommonObjects.LabelGroup labelGroupC = new CommonObjects.LabelGroup();
      CommonObjects.LabelGroup labelGroupB = new CommonObjects.LabelGroup();
      CommonObjects.LabelGroup labelGroupA = new CommonObjects.LabelGroup();

      // Rows are 20 units apart, so the 16 D/C rows run from -260 to 40 and the B/A block starts
      // at 40 + 60 = 100.
      int ypos = -260;

      // Row D/C
      for (int i = 15; i >= 0; i--)
      {
        // The number in the name is i + 1, so the loop counting down from 15 draws D16/C16 at the
        // top and D1/C1 at the bottom.
        string nameD = parentModuleName + "::D_" + (i + 1).ToString(CultureInfo.InvariantCulture);
        string nameC = parentModuleName + "::C_" + (i + 1).ToString(CultureInfo.InvariantCulture);

        string pinD = "D" + (i + 1);
        string pinC = "C" + (i + 1);

        // D pins sit left of centre with the label to the left, and C pins sit right of centre
        // with the label to the right; only the bool argument changes the label side.
        AddInteractiveChild(new CommonObjects.VTSLabel(nameD, -30 + xoffset, ypos, false, 30, labelGroupR));
        AddInteractiveChild(new CommonObjects.VTSLabel(nameC, 30 + xoffset, ypos, true, 30, labelGroupC));
        // Every pin is checked against channel index -2, so its state does not follow the selected
        // front channel.
        AddChild(new Subobjects.PhysConnector(nameD, -30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, -2), pinD));
        AddChild(new Subobjects.PhysConnector(nameC, 30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, -2), pinC));

        ypos += 20;
      }

      // This leaves a 60-unit gap between the two connector blocks, which the lower description
      // drawn at y 210 uses.
      ypos += 60;

      // Row B/A
      for (int i = 9; i >= 0; i--)
      {
        // Ten rows counting down from 10, at y 100 to 280.
        string nameB = parentModuleName + "::B_" + (i + 1).ToString(CultureInfo.InvariantCulture);
        string nameA = parentModuleName + "::A_" + (i + 1).ToString(CultureInfo.InvariantCulture);

        string pinB = "B" + (i + 1);
        string pinA = "A" + (i + 1);

        AddInteractiveChild(new CommonObjects.VTSLabel(nameB, -30 + xoffset, ypos, false, 30, labelGroupB));
        AddInteractiveChild(new CommonObjects.VTSLabel(nameA, 30 + xoffset, ypos, true, 30, labelGroupA));
        AddChild(new Subobjects.PhysConnector(nameB, -30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, -2), pinB));
        AddChild(new Subobjects.PhysConnector(nameA, 30 + xoffset, ypos, false, this.IsChannelActive(selectedChannel, -2), pinA));

        ypos += 20;
      }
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
      // Do Nothing
    }

    /// <summary>
    /// Addtional function used by the BackView function to draw the VT Device
    /// </summary>
    /// <param name="g">A graphics object</param>
    protected override void DrawInternalBackView(Interfaces.IGraphics g)
    {
      base.DrawInternalBackView(g);

      // These y values sit in the gap between pins and below the B/A block; they must be moved if
      // the connector rows are moved.
      g.DrawString(VTSResources.Strings.GeneralStrings.VT7900UpperConDescr, Toolbox.Fonts.LabelFont, Brushes.Black, 0f, -110f, Toolbox.StringFormats.AlignVertical);
      g.DrawString(VTSResources.Strings.GeneralStrings.VT7900LowerConDescr, Toolbox.Fonts.LabelFont, Brushes.Black, 0f, 210f, Toolbox.StringFormats.AlignVertical);
    }

    /// <summary>
    /// Addtional function used by the FrontView function to draw the VT Device
    /// </summary>
    /// <param name="g">A graphics object</param>
    protected override void DrawInternalFrontView(Interfaces.IGraphics g)
    {
      base.DrawInternalFrontView(g);

      for (int i = 0; i < 8; i++)
      {
        // Eight front channels 80 units apart from -300, so the last ends at 300; the rectangle is
        // inset 3 and is 74 high, leaving a 6-unit gap between channels.
        int ypos = -300 + (i * 80);

        // SelectedChannel is compared with the 0-based index, so a value outside 0..7 highlights
        // no channel.
        g.FillRectangle(i == this.SelectedChannel ? Toolbox.Brushes.FrontPanelChannelSelected : Toolbox.Brushes.FrontPanelChannel, new Rectangle(-55, ypos + 3, 110, 74));
        g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-55, ypos + 3, 110, 74));

        // The channel number is shown 1-based while the index is 0-based.
        Toolbox.DrawText(g, (i + 1).ToString(CultureInfo.InvariantCulture), -45, ypos + 37, false, false);

        Toolbox.DrawLED(g, 30, ypos + 25, LEDColors.Red);
        Toolbox.DrawLED(g, 30, ypos + 55, LEDColors.Green);
      }
    }
    #endregion
  }
}
