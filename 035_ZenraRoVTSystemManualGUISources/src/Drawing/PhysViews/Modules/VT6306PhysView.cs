/*
 * Draws a six-channel module. The rear shows three D-sub connectors, each carrying two channels,
 * plus the busbar pin column. The front is painted only: six channel panels, two single-LED panels
 * for channels 7 and 8, and a status panel. Each D-sub gets four interactive labels, a P and an N
 * pin for each of its two channels, around the connector's centre. It also gets a fixed tooltip
 * listing which pins each channel uses. A D-sub's active state is computed here from the
 * zero-based selected channel; the busbar connectors go through IsChannelActive.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
    internal class VT6306PhysView : VTPhysViewBase
    {
        public VT6306PhysView(string channelName, string parentModuleName, int selectedChannel, ViewType viewType, bool skipEmptyLabels = false) : base(channelName, parentModuleName, selectedChannel, viewType, skipEmptyLabels)
        {
        }

        /// <summary>
        /// Three D-subs 150 units apart, at y = -240, -90 and 60, all at xoffset - 30. The busbar
        /// column then goes at xoffset + 30, starting from y = -120.
        /// </summary>
        protected override void AddBackViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
            int yPos = -240;

            // busbarGroup holds the twelve D-sub P/N labels, and groundGroup the four busbar
            // labels.
            var busbarGroup = new LabelGroup();
            var groundGroup = new LabelGroup(); // group needed because "ECUGND" shall only appear once
            for (int i = 0; i < 3; i++)
            {
                // Channel numbers come in 1-based pairs: i = 0 gives 1 and 2, i = 1 gives 3 and 4,
                // i = 2 gives 5 and 6.
                int pos1 = (i * 2) + 1;
                int pos2 = (i * 2) + 1 + 1;

                // The first channel's P and N labels sit 50 and 20 above the centre, the second
                // channel's 20 and 50 below. All stay within the connector's 120-unit height
                // (±60); e.g. for i = 1 (centre -90) they are at -140, -110, -70 and -40.
                AddInteractiveChild(new VTSLabel($"{parentModuleName}::P{pos1}", xoffset - 30, yPos - 50, isLeadLineReversed: false, leadLineLength: 30, labelGroup: busbarGroup));
                AddInteractiveChild(new VTSLabel($"{parentModuleName}::N{pos1}", xoffset - 30, yPos - 20, isLeadLineReversed: false, leadLineLength: 30, labelGroup: busbarGroup));
                AddInteractiveChild(new VTSLabel($"{parentModuleName}::P{pos2}", xoffset - 30, yPos + 20, isLeadLineReversed: false, leadLineLength: 30, labelGroup: busbarGroup));
                AddInteractiveChild(new VTSLabel($"{parentModuleName}::N{pos2}", xoffset - 30, yPos + 50, isLeadLineReversed: false, leadLineLength: 30, labelGroup: busbarGroup));

                // The caption serves as the connector's name and as the tooltip's first line.
                string connectorCaption = $"D-sub {i + 1}";
                string tooltip = connectorCaption;
                tooltip += $"\n - Channel {pos1}: pins 4 and 5";
                tooltip += $"\n - Channel {pos2}: pins 1 and 2";

                // A D-sub is active when the zero-based selectedChannel matches either of its
                // channels; e.g. selectedChannel = 3 (channel 4) activates D-sub 2. With
                // bigConnector false, each D-sub is 26 × 120. ForcedTooltip bypasses the
                // name-based lookup in PhysDsub.ToolTipText.
                AddChild(new PhysDsub(connectorCaption, xoffset - 30, yPos, false, (selectedChannel == pos1 - 1 || selectedChannel == pos2 - 1), connectorCaption)
                {
                    ForcedTooltip = tooltip
                });
                yPos += 150;
            }

            // Busbar column: Vb, GND, a and b at y = -120, -100, -80 and -60, to the right of the
            // D-subs, each passing -1 in place of a channel index.
            yPos = -120;
            {
                string name = parentModuleName + "::" + "ECUVbatt";
                AddInteractiveChild(new VTSLabel(name, 30 + xoffset, yPos, isLeadLineReversed: true, labelGroup: groundGroup));
                AddChild(new PhysConnector(name, 30 + xoffset, yPos, false, IsChannelActive(selectedChannel, -1), "Vb")); yPos += 20;
                {
                    string name1 = parentModuleName + "::" + "ECUGND";
                    AddInteractiveChild(new VTSLabel(name1, 30 + xoffset, yPos, isLeadLineReversed: true, labelGroup: groundGroup));
                    AddChild(new PhysConnector(name1, 30 + xoffset, yPos, false, IsChannelActive(selectedChannel, -1), "GND")); yPos += 20;
                    {
                        string name2 = parentModuleName + "::" + "BBa";
                        AddInteractiveChild(new VTSLabel(name2, 30 + xoffset, yPos, isLeadLineReversed: true, labelGroup: groundGroup));
                        AddChild(new PhysConnector(name2, 30 + xoffset, yPos, false, IsChannelActive(selectedChannel, -1), "a")); yPos += 20;
                        {
                            string name3 = parentModuleName + "::" + "BBb";
                            AddInteractiveChild(new VTSLabel(name3, 30 + xoffset, yPos, isLeadLineReversed: true, labelGroup: groundGroup));
                            AddChild(new PhysConnector(name3, 30 + xoffset, yPos, false, IsChannelActive(selectedChannel, -1), "b"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds no interactive children to the front view; its panels come only from
        /// DrawInternalFrontView.
        /// </summary>
        protected override void AddFrontViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {

        }

        protected override void DrawInternalBackView(IGraphics g)
        {
            base.DrawInternalBackView(g);
            // The caption at y = -90 lies within the busbar rows (-120 to -60).
            g.DrawString(GeneralStrings.BusBar, Toolbox.Fonts.LabelFont, Brushes.Black, 5, -90, Toolbox.StringFormats.AlignVertical);
        }

        /// <summary>
        /// Stacks the panels top-down from y = -300. Six channel panels come 85 apart and end at
        /// 210, then two 48-unit panels for channels 7 and 8 at 210 and 258. The status panel
        /// follows at 306.
        /// </summary>
        protected override void DrawInternalFrontView(IGraphics g)
        {
            base.DrawInternalFrontView(g);
            int yPos = -300;

            // channels
            for (int i = 0; i < 6; i++)
            {
                // Only panels 1 to 6 can be highlighted, by SelectedChannel 0 to 5; the auxiliary
                // and status panels always use the plain brush.
                g.FillRectangle(i == SelectedChannel ? Toolbox.Brushes.FrontPanelChannelSelected : Toolbox.Brushes.FrontPanelChannel, new Rectangle(-55, yPos + 3, 110, 80));
                g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-55, yPos + 3, 110, 80));
                Toolbox.DrawText(g, "Channel " + (i + 1), -50, yPos + 10, fat: true);

                Toolbox.DrawText(g, "Activity", -10, yPos + 28, fat: false);
                Toolbox.DrawText(g, "Master", -10, yPos + 44, fat: false);
                Toolbox.DrawText(g, "Disturbed", -10, yPos + 60, fat: false);

                // LEDs sit at x = 45, 5 below their captions; their colours are fixed.
                Toolbox.DrawLED(g, 45, yPos + 28 + 5, LEDColors.Green);
                Toolbox.DrawLED(g, 45, yPos + 44 + 5, LEDColors.Green);
                Toolbox.DrawLED(g, 45, yPos + 60 + 5, LEDColors.Red);

                yPos += 85;
            }

            // auxiliary power
            for (int i = 0; i < 2; i++)
            {
                g.FillRectangle(Toolbox.Brushes.FrontPanelChannel, new Rectangle(-55, yPos + 3, 110, 42));
                g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-55, yPos + 3, 110, 42));
                // Numbering continues past the six channels: i = 0 and 1 give Channel 7 and
                // Channel 8.
                Toolbox.DrawText(g, "Channel " + (i + 7), -50, yPos + 10, fat: true);

                Toolbox.DrawText(g, "Activity", -10, yPos + 25, fat: false);

                Toolbox.DrawLED(g, 45, yPos + 25 + 5, LEDColors.Green);

                yPos += 48;
            }

            // status
            g.FillRectangle(Toolbox.Brushes.FrontPanelChannel, new Rectangle(-55, yPos + 3, 110, 28));
            g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-55, yPos + 3, 110, 28));
            Toolbox.DrawText(g, "Status", -10, yPos + 10, fat: false);
            Toolbox.DrawLED(g, 45, yPos + 10 + 5, LEDColors.Green);
        }
    }
}
