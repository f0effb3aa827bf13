/*
 * Extends the four-channel module view with an extra section, so the front shows two more probe
 * sockets and a fifth panel below the four inherited ones. The rear layout repeats the parent's
 * but gives the channel 1 connectors their own pin names and two-line captions. The front-view
 * methods call the base versions first and then append. Their fixed coordinates (215 onward)
 * therefore depend on the parent's layout ending at y = 212. AddBackViewChildren does not call the
 * base and rebuilds the whole rear field itself.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
    /// <summary>
    /// Inherits DrawInternalBackView unchanged, so the channel and busbar captions are the
    /// parent's.
    /// </summary>
    internal class VT6204PhysView : VT6104PhysView
    {
        public VT6204PhysView(string channelName, string parentModuleName, int selectedChannel, ViewType viewType, bool skipEmptyLabels = false) : base(channelName, parentModuleName, selectedChannel, viewType, skipEmptyLabels)
        {
        }

        /// <summary>
        /// Same three-block layout as the parent: channels 1/2 from y = -260, channels 3/4 from y =
        /// 0, busbar from y = 260. Only the channel 1 connector row differs.
        /// </summary>
        protected override void AddBackViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
            var ch1LabelGroup = new LabelGroup();
            var ch2LabelGroup = new LabelGroup();
            var ch3LabelGroup = new LabelGroup();
            var ch4LabelGroup = new LabelGroup();
            var physEcuLabelGroup = new LabelGroup(); // group needed because "ECUGND" shall only appear once

            int yPos = -260;
            // Used for every label and for the connectors of channels 2 to 4.
            string[] strModNames = new string[] // VT6104_CH1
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

            // Read only for the channel 1 connectors; each stem gains the digit 1, e.g.
            // parentModuleName + "::CANhigh6204_1".
            string[] strModNamesCh2 = new string[] // VT6204_CH1
            {
                parentModuleName + "::CANhigh6204_", // CANH or LIN
                parentModuleName + "::CANlow6204_", // CANL
                parentModuleName + "::VBminus6204_", // VB-
                parentModuleName + "::sf46204_", // SF4
                parentModuleName + "::sf86204_", // SF8
                parentModuleName + "::VBplus6204_", // VB+
                parentModuleName + "::Shield6204_", // SHLD
                parentModuleName + "::sf66204_" // SF6
            };

            // Here read only for the channel 2 connectors.
            string[] strConnCaptionsCh12 = new string[] // VT6104, channel 1 & 2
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

            // Channel 1 connector captions. Rows 2, 5, 6 and 7 match strConnCaptionsCh12; the
            // other rows carry a second caption line.
            string[] strConnCaptionsCh1 = new string[]
            {
                "CANH\nLN/FR",
                "CANL\nFR",
                "VB-",
                "SF4\nFR",
                "SF8\nFR",
                "VB+",
                "SHLD",
                "SF6"
            };

            // Read only at indices 0 to 3 by the channel 3/4 loop.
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
                // The channel 1 connector is named from strModNamesCh2 and captioned from
                // strConnCaptionsCh1, so row 0 yields parentModuleName::CANhigh6204_1 with caption
                // "CANH\nLN/FR".
                AddChild(new PhysConnector(strModNamesCh2[i] + 1, -30 + xoffset, yPos, false, IsChannelActive(selectedChannel, 0), strConnCaptionsCh1[i]));

                // channel 2
                AddInteractiveChild(new VTSLabel(strModNames[i] + 2, 30 + xoffset, yPos, isLeadLineReversed: true, labelGroup: ch2LabelGroup));
                AddChild(new PhysConnector(strModNames[i] + 2, 30 + xoffset, yPos, false, IsChannelActive(selectedChannel, 1), strConnCaptionsCh12[i]));

                yPos += 20;
            }

            // do channel 3 and 4
            yPos = 0;
            // As in the parent, only four rows (i = 0 to 3), at y = 0, 20, 40 and 60.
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
                AddInteractiveChild(new VTSLabel(name, 30 + xoffset, yPos, isLeadLineReversed: true, labelGroup: physEcuLabelGroup));
                // The busbar stack matches the parent: Vb, GND, a and b at y = 260, 280, 300 and
                // 320 in the right column, each passing -1 as channel index.
                AddChild(new PhysConnector(name, 30 + xoffset, yPos, false, IsChannelActive(selectedChannel, -1), "Vb")); yPos += 20;
                {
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
        /// Runs the parent's probe layout first, which covers four channels and ends at y = -300 +
        /// 4 × 128 = 212. It then adds two single sockets for the fifth panel at y = 236 and 312.
        /// </summary>
        protected override void AddFrontViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
            base.AddFrontViewChildren(parentModuleName, selectedChannel, xoffset);
            {
                // These fixed y values must stay in step with the panel DrawInternalFrontView
                // draws from y = 215 and with its "1" and "2" markers at 244 and 322.
                string nameA = parentModuleName + "::Probe1FRB";
                AddInteractiveChild(new VTSLabel(nameA, 40 + xoffset, 236, isLeadLineReversed: true, leadLineLength: 20));
                AddChild(new PhysProbeConnector(nameA, 40 + xoffset, 236));
            }

            {
                // Second socket, 76 units below the first, beside the "2" marker.
                string nameA = parentModuleName + "::Probe2FRB";
                AddInteractiveChild(new VTSLabel(nameA, 40 + xoffset, 312, isLeadLineReversed: true, leadLineLength: 20));
                AddChild(new PhysProbeConnector(nameA, 40 + xoffset, 312));
            }
        }

        /// <summary>
        /// The base draws the four channel panels first. This adds a fifth at y = 215, which is 3
        /// below where a fifth 128-unit slot would start (212), with the same 110 × 122 size.
        /// </summary>
        protected override void DrawInternalFrontView(IGraphics g)
        {
            // The new panel is highlighted when SelectedChannel is 0, so selecting channel 1
            // highlights both it and the first inherited panel.
            base.DrawInternalFrontView(g);
            // fr channel
            g.FillRectangle(SelectedChannel == 0 ? Toolbox.Brushes.FrontPanelChannelSelected : Toolbox.Brushes.FrontPanelChannel, new Rectangle(-55, 215, 110, 122));
            g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-55, 215, 110, 122));
            Toolbox.DrawText(g, "Channel 1", -50, 222, fat: true);

            Toolbox.DrawText(g, "FlexRay A", -50, 260, fat: false);
            Toolbox.DrawText(g, "FlexRay B", -50, 294, fat: false);
            Toolbox.DrawText(g, "1", 44, 244, fat: false);
            Toolbox.DrawText(g, "2", 44, 322, fat: false);

            // The LEDs at 265 and 299 sit 5 below the captions at 260 and 294, the same 5-unit
            // drop the parent uses.
            Toolbox.DrawLED(g, 5, 265, LEDColors.Yellow);
            Toolbox.DrawLED(g, 5, 299, LEDColors.Red);
        }
    }
}
