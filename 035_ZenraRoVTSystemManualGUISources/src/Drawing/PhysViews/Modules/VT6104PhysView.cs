/*
 * Builds the front and back panel views of a four-channel bus module. For each view it adds
 * interactive labels paired with connector drawables at fixed coordinates, then paints the static
 * panel art beneath them. Pin children are named parentModuleName + "::" + a pin stem + a channel
 * digit, so the label and connector of one pin share a name; busbar pins carry no digit. The two
 * Add methods receive the selected channel and an x offset, while the Draw overrides call the base
 * drawing first. The Draw overrides then add captions, panels and LEDs whose y offsets line up
 * with the child positions.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
    /// <summary>
    /// Keeps no state of its own; painting reads the inherited SelectedChannel.
    /// </summary>
    internal class VT6104PhysView : VTPhysViewBase
    {
        public VT6104PhysView(string channelName, string parentModuleName, int selectedChannel, ViewType viewType, bool skipEmptyLabels = false) : base(channelName, parentModuleName, selectedChannel, viewType, skipEmptyLabels)
        {
        }

        /// <summary>
        /// Lays out the rear connector field in three vertical blocks: channels 1 and 2 side by
        /// side from y = -260, channels 3 and 4 from y = 0, and the busbar column from y = 260.
        /// Left-hand channels sit at xoffset - 30 with non-reversed lead lines of length 30;
        /// right-hand ones sit at xoffset + 30 with reversed lead lines.
        /// </summary>
        protected override void AddBackViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
            // Each channel gets its own group, so labels of different channels never share one.
            var ch1LabelGroup = new LabelGroup();
            var ch2LabelGroup = new LabelGroup();
            var ch3LabelGroup = new LabelGroup();
            var ch4LabelGroup = new LabelGroup();
            var physEcuLabelGroup = new LabelGroup(); // group needed because "ECUGND" shall only appear once

            int yPos = -260;
            // Pin stems indexed by row; the loops append the channel digit, so row 0 of channel 1
            // becomes parentModuleName + "::CANhigh_1". Row order must match the caption arrays
            // entry for entry, since all of them are read with the same i.
            string[] strModNames = new string[]
            {
                parentModuleName + "::CANhigh_", // CANH or LIN
                parentModuleName + "::CANlow_", // CANL
                parentModuleName + "::VBminus_", // VB-
                parentModuleName + "::sf4_", // SF4
                parentModuleName + "::sf8_", // SF8
                parentModuleName + "::VBplus_", // VB+
                parentModuleName + "::Shield_", // SHLD
                parentModuleName + "::sf6_" // SF6
            };

            // Captions printed on the connectors; the "\n" splits the first caption onto two
            // lines.
            string[] strConnCaptionsCh12 = new string[]
            {
                "CANH\nLIN",
                "CANL",
                "VB-",
                "SF4",
                "SF8",
                "VB+",
                "SHLD",
                "SF6"
            };

            // Identical to strConnCaptionsCh12; the channel 3 and 4 loop reads only entries 0 to
            // 3.
            string[] strConnCaptionsCh34 = new string[]
            {
                "CANH\nLIN",
                "CANL",
                "VB-",
                "SF4",
                "SF8",
                "VB+",
                "SHLD",
                "SF6"
            };

            // do channel 1 and 2
            for (int i = 0; i < 8; i++)
            {
                // channel 1
                AddInteractiveChild(new VTSLabel(strModNames[i] + 1, -30 + xoffset, yPos, isLeadLineReversed: false, leadLineLength: 30, labelGroup: ch1LabelGroup));
                // The connector takes the same name and position as the label above it.
                // IsChannelActive is asked with the zero-based channel index (0 here, 1 to 3 for
                // the other channels), and its result goes to the connector.
                AddChild(new PhysConnector(strModNames[i] + 1, -30 + xoffset, yPos, false, IsChannelActive(selectedChannel, 0), strConnCaptionsCh12[i]));

                // channel 2
                AddInteractiveChild(new VTSLabel(strModNames[i] + 2, 30 + xoffset, yPos, isLeadLineReversed: true, labelGroup: ch2LabelGroup));
                AddChild(new PhysConnector(strModNames[i] + 2, 30 + xoffset, yPos, false, IsChannelActive(selectedChannel, 1), strConnCaptionsCh12[i]));

                // Rows are 20 units apart, so channel 1 and 2 pins land at y = -260, -240, ...,
                // -120 for i = 0 to 7.
                yPos += 20;
            }

            // do channel 3 and 4
            yPos = 0;
            // Only four rows here: i runs 0 to 3, so channels 3 and 4 get CANhigh, CANlow, VBminus
            // and sf4 pins at y = 0, 20, 40 and 60, and no sf8, VBplus, Shield or sf6 rows.
            for (int i = 0; i < 4; i++)
            {
                // channel 3
                AddInteractiveChild(new VTSLabel(strModNames[i] + 3, -30 + xoffset, yPos, isLeadLineReversed: false, leadLineLength: 30, labelGroup: ch3LabelGroup));
                AddChild(new PhysConnector(strModNames[i] + 3, -30 + xoffset, yPos, false, IsChannelActive(selectedChannel, 2), strConnCaptionsCh34[i]));

                // channel 4
                AddInteractiveChild(new VTSLabel(strModNames[i] + 4, 30 + xoffset, yPos, isLeadLineReversed: true, labelGroup: ch4LabelGroup));
                AddChild(new PhysConnector(strModNames[i] + 4, 30 + xoffset, yPos, false, IsChannelActive(selectedChannel, 3), strConnCaptionsCh34[i]));

                yPos += 20;
            }

            // do busbar group
            yPos = 260;
            {
                // VBATT
                string name = parentModuleName + "::" + "ECUVbatt";
                // Busbar pins sit only in the right-hand column (xoffset + 30) and share
                // physEcuLabelGroup.
                AddInteractiveChild(new VTSLabel(name, 30 + xoffset, yPos, isLeadLineReversed: true, labelGroup: physEcuLabelGroup));
                // Every busbar connector passes -1 to IsChannelActive instead of a 0 to 3 channel
                // index.
                AddChild(new PhysConnector(name, 30 + xoffset, yPos, false, IsChannelActive(selectedChannel, -1), "Vb")); yPos += 20;
                {
                    // The nested blocks only scope name1 to name3; each step adds 20, so Vb, GND,
                    // a and b sit at y = 260, 280, 300 and 320.
                    string name1 = parentModuleName + "::" + "ECUGND";
                    AddInteractiveChild(new VTSLabel(name1, 30 + xoffset, yPos, isLeadLineReversed: true, labelGroup: physEcuLabelGroup)); 
                    AddChild(new PhysConnector(name1, 30 + xoffset, yPos, false, IsChannelActive(selectedChannel, -1), "GND")); yPos += 20;
                    {
                        string name2 = parentModuleName + "::" + "BBa";
                        AddInteractiveChild(new VTSLabel(name2, 30 + xoffset, yPos, isLeadLineReversed: true, labelGroup: physEcuLabelGroup));
                        AddChild(new PhysConnector(name2, 30 + xoffset, yPos, false, IsChannelActive(selectedChannel, -1), "a")); yPos += 20;
                        {
                            string name3 = parentModuleName + "::" + "BBb";
                            AddInteractiveChild(new VTSLabel(name3, 30 + xoffset, yPos, isLeadLineReversed: true, labelGroup: physEcuLabelGroup));
                            AddChild(new PhysConnector(name3, 30 + xoffset, yPos, false, IsChannelActive(selectedChannel, -1), "b"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places three probe sockets per channel in one column at xoffset + 40, in the order A,
        /// GND, B. Each channel takes 26 + 38 + 38 + 26 = 128 units, the same pitch
        /// DrawInternalFrontView uses for its panels. Channel i's sockets therefore fall at -274 +
        /// 128i, -236 + 128i and -198 + 128i.
        /// </summary>
        protected override void AddFrontViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
            int yPos = -300;
            for (int i = 0; i < 4; i++)
            {
                // Probe names are 1-based (ProbeA_1 to ProbeA_4) while the loop index is 0-based.
                string nameA = parentModuleName + "::ProbeA_" + (i + 1);
                string nameB = parentModuleName + "::ProbeB_" + (i + 1);
                string nameGND = parentModuleName + "::ProbeGND_" + (i + 1);

                yPos += 26;
                AddInteractiveChild(new VTSLabel(nameA, 40 + xoffset, yPos, isLeadLineReversed: true, leadLineLength: 20));
                AddChild(new PhysProbeConnector(nameA, 40 + xoffset, yPos));
                yPos += 38;

                AddInteractiveChild(new VTSLabel(nameGND, 40 + xoffset, yPos, isLeadLineReversed: true, leadLineLength: 20));
                AddChild(new PhysProbeConnector(nameGND, 40 + xoffset, yPos));
                yPos += 38;

                // B is added after GND, so the bottom socket of each channel is B even though its
                // name is built before GND's.
                AddInteractiveChild(new VTSLabel(nameB, 40 + xoffset, yPos, isLeadLineReversed: true, leadLineLength: 20));
                AddChild(new PhysProbeConnector(nameB, 40 + xoffset, yPos));
                yPos += 26;
            }
        }

        /// <summary>
        /// Captions sit at fixed y values inside the blocks laid out by AddBackViewChildren: -180
        /// lies within the channel 1/2 rows (-260 to -120), 30 within channel 3/4 (0 to 60) and 290
        /// within the busbar rows (260 to 320).
        /// </summary>
        protected override void DrawInternalBackView(IGraphics g)
        {
            base.DrawInternalBackView(g);
            g.DrawString(GeneralStrings.VT6104Ch12, Toolbox.Fonts.LabelFont, Brushes.Black, 0, -180, Toolbox.StringFormats.AlignVertical);
            g.DrawString(GeneralStrings.VT6104Ch34, Toolbox.Fonts.LabelFont, Brushes.Black, 0, 30, Toolbox.StringFormats.AlignVertical);
            g.DrawString(GeneralStrings.BusBar, Toolbox.Fonts.LabelFont, Brushes.Black, 0, 290, Toolbox.StringFormats.AlignVertical);
        }

        protected override void DrawInternalFrontView(IGraphics g)
        {
            base.DrawInternalFrontView(g);
            // channels
            for (int i = 0; i < 4; i++)
            {
                // Panels start at -300 and repeat every 128 units, matching the probe pitch. Each
                // rectangle starts 3 below offset and is 122 tall, ending at offset + 125 and
                // leaving a 3-unit gap before the next panel.
                int offset = -300 + i * 128;
                // Only the panel whose zero-based index equals SelectedChannel gets the
                // highlighted brush; a SelectedChannel outside 0 to 3 highlights none.
                g.FillRectangle(i == SelectedChannel ? Toolbox.Brushes.FrontPanelChannelSelected : Toolbox.Brushes.FrontPanelChannel, new Rectangle(-55, offset + 3, 110, 122));
                g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-55, offset + 3, 110, 122));
                Toolbox.DrawText(g, "Channel " + (i + 1), -50, offset + 10, fat: true);

                Toolbox.DrawText(g, "Activity", -50, offset + 48, fat: false);
                Toolbox.DrawText(g, "Disturbed", -50, offset + 82, fat: false);
                // The "1", "GND" and "2" markers sit beside the sockets at offset + 26, + 64 and +
                // 102. For example, channel 2 (i = 1, offset -172) has its A socket at -146 and
                // its "1" marker at -140.
                Toolbox.DrawText(g, "1", 44, offset + 26 + 6, fat: false);
                Toolbox.DrawText(g, "GND", 28, offset + 62 + 14, fat: false);
                Toolbox.DrawText(g, "2", 44, offset + 104 + 6, fat: false);

                // Each LED sits 5 below its caption's y, yellow for Activity and red for
                // Disturbed; colours are fixed here and follow no channel state.
                Toolbox.DrawLED(g, 5, offset + 48 + 5, LEDColors.Yellow);
                Toolbox.DrawLED(g, 5, offset + 82 + 5, LEDColors.Red);
            }
        }
    }
}
