/*
 * Lays out the front panel and back connector view of a module that has four PSI5/SENT channels
 * and a set of serial and digital interface channels. The static channel tables assign channel
 * numbers 4 to 15 to SPI, UART, RS485, I2C, LVDS and DIO. The front-panel highlighting and the
 * back-view pin names and active states are all found by checking the selected channel against
 * these tables. The Add...Children overrides place labelled, interactive connectors, and the
 * DrawInternal... overrides paint panels, text and LEDs. The hard-coded y coordinates in each pair
 * must stay in step; for example, each front channel block is 110 units tall in both.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
    using CommonGraphics = ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Subobjects;

    using Object = ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;

    using ManualGuiResources = ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

    using System;
    using System.Linq;
    using System.Globalization;

    internal class VT2710PhysView : VTPhysViewBase
    {
        /// <summary>
        /// Each interface owns two channel numbers. The even one is shown on the left connector
        /// column and the odd one on the right, as IsTopConnectorPinActive shows. Channels 0 to 3
        /// are in no table.
        /// </summary>
        private static readonly int[] SpiChannels = { 4, 5 };
        private static readonly int[] UartChannels = { 6, 7 };
        /// <summary>
        /// RS485 has no front panel of its own, so its channels highlight the UART panel in
        /// DrawInternalFrontView.
        /// </summary>
        private static readonly int[] Rs485Channels = { 8, 9 };
        private static readonly int[] I2CChannels = { 10, 11 };
        private static readonly int[] LvdsChannels = { 12, 13 };
        /// <summary>
        /// DIO channels highlight no interface panel on the front, but they give every back header
        /// row a D-name.
        /// </summary>
        private static readonly int[] DioChannels = { 14, 15 };

        public VT2710PhysView(string channelName, string parentModuleName, int selectedChannel, ViewType viewType, bool skipEmptyLabels = false) : base(channelName, parentModuleName, selectedChannel, viewType, skipEmptyLabels)
        {
        }

        /// <summary>
        /// Places a label and a probe connector for the A, V and B probes of each of the four
        /// PSI5/SENT channels, stacked top to bottom as A, V, B. xoffset shifts only x, and
        /// selectedChannel does not affect the layout.
        /// </summary>
        protected override void AddFrontViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
            var yoffset = -300;
            for (var i = 0; i < 4; i++)
            {
                var psi5AName = parentModuleName + "::ProbeA_" + (i + 1);
                var psi5BName = parentModuleName + "::ProbeB_" + (i + 1);
                var psi5VName = parentModuleName + "::ProbeV_" + (i + 1);

                // The steps 22 + 33 + 33 + 22 add up to 110, the panel pitch in
                // DrawInternalFrontView. For channel block 0 this puts A at -278, V at -245 and B
                // at -212, next to that panel's "1", "Vsup." and "2" captions. Changing any step
                // moves the probes off their panel.
                yoffset += 22;
                AddInteractiveChild(new Object.VTSLabel(psi5AName, 40 + xoffset, yoffset, true, 20, null));
                AddChild(new CommonGraphics.PhysProbeConnector(psi5AName, 40 + xoffset, yoffset));
                yoffset += 33;

                AddInteractiveChild(new Object.VTSLabel(psi5VName, 40 + xoffset, yoffset, true, 20, null));
                AddChild(new CommonGraphics.PhysProbeConnector(psi5VName, 40 + xoffset, yoffset));
                yoffset += 33;

                AddInteractiveChild(new Object.VTSLabel(psi5BName, 40 + xoffset, yoffset, true, 20, null));
                AddChild(new CommonGraphics.PhysProbeConnector(psi5BName, 40 + xoffset, yoffset));
                yoffset += 22;
            }
        }

        /// <summary>
        /// Paints fixed art after the base drawing: four PSI5/SENT panels followed by four
        /// interface panels. Only the fill of the panel that matches SelectedChannel changes. The
        /// LEDs always use fixed colours.
        /// </summary>
        protected override void DrawInternalFrontView(Interfaces.IGraphics g)
        {
            base.DrawInternalFrontView(g);

            for (var i = 0; i < 4; i++)
            {
                // Panel i covers y + 3 to y + 110. Panel 0 spans -297 to -190, and panel 3 ends at
                // 140, which is exactly where the interface panels begin.
                var y = -300 + i * 110;
                // A PSI5/SENT panel is highlighted only when SelectedChannel is 0 to 3 and equals
                // the panel index.
                g.FillRectangle(i == SelectedChannel ? Toolbox.Brushes.FrontPanelChannelSelected : Toolbox.Brushes.FrontPanelChannel, new System.Drawing.Rectangle(-55, y + 3, 110, 107));
                g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new System.Drawing.Rectangle(-55, y + 3, 110, 107));

                Toolbox.DrawText(g, "PSI5/SENT " + (i + 1), -50, y + 5, false, true);

                Toolbox.DrawText(g, "PSI5", -50, y + 25, false, false);
                Toolbox.DrawText(g, "SENT", -12, y + 25, false, false);

                Toolbox.DrawText(g, "ECU", -50, y + 46, false, false);
                Toolbox.DrawText(g, "Sens.", -12, y + 46, false, false);

                Toolbox.DrawText(g, "Short Circuit", -40, y + 68, false, false);
                Toolbox.DrawText(g, "Busbar", -18, y + 90, false, false);

                Toolbox.DrawText(g, "1", 40 + 4, y + 16 + 6 + 6, false, false);
                Toolbox.DrawText(g, "2", 40 + 4, y + 88 + 6, false, false);

                Toolbox.DrawText(g, "Vsup.", 40, y + 55 + 10, true, false);

                Toolbox.DrawLED(g, -22, y + 25 + 5, LEDColors.Green);
                Toolbox.DrawLED(g, -22, y + 46 + 5, LEDColors.Green);
                Toolbox.DrawLED(g, 20, y + 25 + 5, LEDColors.Green);
                Toolbox.DrawLED(g, 20, y + 46 + 5, LEDColors.Green);
                Toolbox.DrawLED(g, 20, y + 68 + 5, LEDColors.Red);
                Toolbox.DrawLED(g, 20, y + 90 + 5, LEDColors.Yellow);
            }

            // Only four interface panels exist, with index 1 serving both UART and RS485. This
            // array's order must match the i checks in the active expression below.
            var interfaceNames = new[] { "SPI", "UART", "I2C", "LVDS" };

            for (var i = 0; i < 4; i++)
            {
                // The 48-unit pitch with 45-unit panels places SPI at 143 to 188 and LVDS at 287
                // to 332.
                var y = 140 + i * 48;
                // Example: SelectedChannel 9 is in Rs485Channels, so only panel 1 (UART) gets the
                // selected brush. Channel 14 matches no clause, so no panel is highlighted.
                var active = (i == 0 && SpiChannels.Any(ch => ch == SelectedChannel)) ||
                             (i == 1 && UartChannels.Any(ch => ch == SelectedChannel)) ||
                             (i == 1 && Rs485Channels.Any(ch => ch == SelectedChannel)) ||
                             (i == 2 && I2CChannels.Any(ch => ch == SelectedChannel)) ||
                             (i == 3 && LvdsChannels.Any(ch => ch == SelectedChannel));
                g.FillRectangle(active ? Toolbox.Brushes.FrontPanelChannelSelected : Toolbox.Brushes.FrontPanelChannel, new System.Drawing.Rectangle(-55, y + 3, 110, 45));
                g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new System.Drawing.Rectangle(-55, y + 3, 110, 45));

                Toolbox.DrawText(g, interfaceNames[i], -50, y + 5, false, true);

                Toolbox.DrawText(g, "Ch. 1", 5, y + 10, false, false);
                Toolbox.DrawText(g, "Ch. 2", 5, y + 25, false, false);

                Toolbox.DrawLED(g, -3, y + 10 + 5, LEDColors.Green);
                Toolbox.DrawLED(g, -3, y + 25 + 5, LEDColors.Green);
            }
        }

        /// <summary>
        /// Builds the back connector column from top to bottom with a running yoffset. The sections
        /// are a ten-row, two-sided interface header, two five-row PSI5/SENT blocks, two busbar
        /// rows and one LVDS row. Left connectors sit at x = -30 and right ones at +30; xoffset is
        /// not used. The captions in DrawInternalBackView at -200, 40, 200 and 290 lie beside these
        /// bands.
        /// </summary>
        protected override void AddBackViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
            // Each side and section gets its own label group, except that the LVDS labels are
            // added to the busbar groups.
            var leftLabels = new Object.LabelGroup();
            var rightLabels = new Object.LabelGroup();
            var leftSensorLabels = new Object.LabelGroup();
            var rightSensorLabels = new Object.LabelGroup();
            var leftVbbLabels = new Object.LabelGroup();
            var rightVbbLabels = new Object.LabelGroup();

            var yoffset = -290;

            // Indexed by header row. Each entry is used as a format string, filled with 1 for the
            // left column and 2 for the right.
            var tooltips = new[]
            {
                ManualGuiResources.Tooltips.VT2710_Top_1,
                ManualGuiResources.Tooltips.VT2710_Top_2,
                ManualGuiResources.Tooltips.VT2710_Top_3,
                ManualGuiResources.Tooltips.VT2710_Top_4,
                ManualGuiResources.Tooltips.VT2710_Top_5,
                ManualGuiResources.Tooltips.VT2710_Top_6,
                ManualGuiResources.Tooltips.VT2710_Top_7,
                ManualGuiResources.Tooltips.VT2710_Top_8,
                ManualGuiResources.Tooltips.VT2710_Top_9,
                ManualGuiResources.Tooltips.VT2710_Top_10
            };

            for (var i = 0; i < 10; i++)
            {
                var n = i + 1;
                var nameLeft = parentModuleName + "::VT2710_top_left_" + n;
                var nameRight = parentModuleName + "::VT2710_top_right_" + n;
                // The lookup returns empty when the protocol names no signal on this row. The
                // fallback then shows the reversed row number, so row index 2 shows 8.
                var displayName = GetTopConnectorNameByChannelAndPinIndex(selectedChannel, i);

                if (string.IsNullOrEmpty(displayName))
                {
                    displayName = (10 - i).ToString(CultureInfo.InvariantCulture);
                }

                // The first and last rows are always VDD and GND. This overrides any lookup or
                // fallback result, such as DIO's D0 and D9.
                if (n == 1)
                {
                    displayName = "VDD";
                }
                else if (n == 10)
                {
                    displayName = "GND";
                }

                AddInteractiveChild(new Object.VTSLabel(nameLeft, -30, yoffset, false, 30, leftLabels));
                AddInteractiveChild(new Object.VTSLabel(nameRight, 30, yoffset, true, 30, rightLabels));

                // Both sides show the same name but have separate active states, so a single
                // selected channel lights only one side.
                var leftActive = IsTopConnectorPinActive(i, true, selectedChannel);
                AddChild(new CommonGraphics.PhysConnector(nameLeft, -30, yoffset, false, leftActive, displayName) { ForcedTooltip = string.Format(tooltips[i], 1) });

                var rightActive = IsTopConnectorPinActive(i, false, selectedChannel);
                AddChild(new CommonGraphics.PhysConnector(nameRight, +30, yoffset, false, rightActive, displayName) { ForcedTooltip = string.Format(tooltips[i], 2)});

                yoffset += 20;
            }

            {
                // Format strings filled with the PSI5/SENT channel number 1 to 4. Entries match by
                // index with sensConnectorOffsetBaseNames and tooltipsSens, so all three arrays
                // must keep five entries in the same order.
                var sensAplusLabels = new[]
                {
                    ManualGuiResources.GeneralStrings.Psi5Sent_VDD,
                    ManualGuiResources.GeneralStrings.Psi5Sent_EcuA,
                    ManualGuiResources.GeneralStrings.Psi5Sent_EcuB,
                    ManualGuiResources.GeneralStrings.Psi5Sent_SensA,
                    ManualGuiResources.GeneralStrings.Psi5Sent_SensB,
                };

                var sensConnectorOffsetBaseNames = new[]
                {
                    "SentVdd_", "EcuPlus_", "EcuMinus_", "SensorPlus_", "SensorMinus_",
                };

                var tooltipsSens = new[]
                {
                    ManualGuiResources.Tooltips.VT2710_Bottom_1,
                    ManualGuiResources.Tooltips.VT2710_Bottom_2,
                    ManualGuiResources.Tooltips.VT2710_Bottom_3,
                    ManualGuiResources.Tooltips.VT2710_Bottom_4,
                    ManualGuiResources.Tooltips.VT2710_Bottom_5,
                };

                // After the header yoffset is -90. This gap puts the first sensor block at -50 to
                // 30.
                yoffset += 40;
                for (var i = 0; i < 5; i++)
                {
                    var nameLeft = parentModuleName + "::" + sensConnectorOffsetBaseNames[i] + "1";
                    var nameRight = parentModuleName + "::" + sensConnectorOffsetBaseNames[i] + "2";
                    var displayNameLeft = string.Format(sensAplusLabels[i], 1);
                    var displayNameRight = string.Format(sensAplusLabels[i], 2);

                    AddInteractiveChild(new Object.VTSLabel(nameLeft, -30, yoffset, false, 30, leftSensorLabels));
                    AddInteractiveChild(new Object.VTSLabel(nameRight, 30, yoffset, true, 30, rightSensorLabels));

                    // The first block holds channel 1 on the left and channel 2 on the right,
                    // passing indexes 0 and 1 to IsChannelActive.
                    AddChild(new CommonGraphics.PhysConnector(nameLeft, -30, yoffset, false, IsChannelActive(selectedChannel, 0), displayNameLeft) { ForcedTooltip = string.Format(tooltipsSens[i], 1) });
                    AddChild(new CommonGraphics.PhysConnector(nameRight, +30, yoffset, false, IsChannelActive(selectedChannel, 1), displayNameRight) { ForcedTooltip = string.Format(tooltipsSens[i], 2) });

                    yoffset += 20;
                }

                // A 10-unit gap leads to the second block at 60 to 140. It reuses the five base
                // names, labels and tooltips through i - 5, filling in channel numbers 3 and 4 and
                // indexes 2 and 3.
                yoffset += 10;
                for (var i = 5; i < 10; i++)
                {
                    var nameLeft = parentModuleName + "::" + sensConnectorOffsetBaseNames[i - 5] + "3";
                    var nameRight = parentModuleName + "::" + sensConnectorOffsetBaseNames[i - 5] + "4";
                    var displayNameLeft = string.Format(sensAplusLabels[i - 5], 3);
                    var displayNameRight = string.Format(sensAplusLabels[i - 5], 4);

                    AddInteractiveChild(new Object.VTSLabel(nameLeft, -30, yoffset, false, 30, leftSensorLabels));
                    AddInteractiveChild(new Object.VTSLabel(nameRight, 30, yoffset, true, 30, rightSensorLabels));

                    AddChild(new CommonGraphics.PhysConnector(nameLeft, -30, yoffset, false, IsChannelActive(selectedChannel, 2), displayNameLeft) { ForcedTooltip = string.Format(tooltipsSens[i-5], 3) });
                    AddChild(new CommonGraphics.PhysConnector(nameRight, +30, yoffset, false, IsChannelActive(selectedChannel, 3), displayNameRight) { ForcedTooltip = string.Format(tooltipsSens[i-5], 4) });

                    yoffset += 20;
                }

                // The busbar rows sit at 200 and 220, with 2a/2b on the left and 1a/1b on the
                // right. Each passes -1 as the channel index to IsChannelActive.
                yoffset += 40;
                {
                    var nameLeft = parentModuleName + "::BB2a";
                    AddInteractiveChild(new Object.VTSLabel(nameLeft, -30, yoffset, false, 30, leftVbbLabels));
                    AddChild(new CommonGraphics.PhysConnector(nameLeft, -30, yoffset, false, IsChannelActive(selectedChannel, -1), "2a"));

                    var nameRight = parentModuleName + "::BB1a";
                    AddInteractiveChild(new Object.VTSLabel(nameRight, +30, yoffset, true, 30, rightVbbLabels));
                    AddChild(new CommonGraphics.PhysConnector(nameRight, +30, yoffset, false, IsChannelActive(selectedChannel, -1), "1a"));

                    yoffset += 20;
                    nameLeft = parentModuleName + "::BB2b";
                    AddInteractiveChild(new Object.VTSLabel(nameLeft, -30, yoffset, false, 30, leftVbbLabels));
                    AddChild(new CommonGraphics.PhysConnector(nameLeft, -30, yoffset, false, IsChannelActive(selectedChannel, -1), "2b"));

                    nameRight = parentModuleName + "::BB1b";
                    AddInteractiveChild(new Object.VTSLabel(nameRight, +30, yoffset, true, 30, rightVbbLabels));
                    AddChild(new CommonGraphics.PhysConnector(nameRight, +30, yoffset, false, IsChannelActive(selectedChannel, -1), "1b"));

                    yoffset += 20;
                }

                // The LVDS row lands at 300. Its connectors light only for channels 12 and 13, the
                // same numbers as in LvdsChannels.
                yoffset += 60;
                {
                    var nameLeft = parentModuleName + "::Lvds1";
                    AddInteractiveChild(new Object.VTSLabel(nameLeft, -30, yoffset, false, 30, leftVbbLabels));
                    AddChild(new CommonGraphics.PhysConnector(nameLeft, -30, yoffset, false, selectedChannel == 12, "1"));

                    var nameRight = parentModuleName + "::Lvds2";
                    AddInteractiveChild(new Object.VTSLabel(nameRight, +30, yoffset, true, 30, rightVbbLabels));
                    AddChild(new CommonGraphics.PhysConnector(nameRight, +30, yoffset, false, selectedChannel == 13, "2"));
                }
            }
        }

        /// <summary>
        /// Draws the four section captions at fixed y positions. These must follow any change to
        /// the row layout in AddBackViewChildren.
        /// </summary>
        protected override void DrawInternalBackView(Interfaces.IGraphics g)
        {
            base.DrawInternalBackView(g);
            g.DrawString(ManualGuiResources.GeneralStrings.SpiUartI2c, Toolbox.Fonts.LabelFont, System.Drawing.Brushes.Black, 0, -200, Toolbox.StringFormats.AlignVertical);
            g.DrawString(ManualGuiResources.GeneralStrings.Psi5Sent, Toolbox.Fonts.LabelFont, System.Drawing.Brushes.Black, 0, 40, Toolbox.StringFormats.AlignVertical);
            g.DrawString(ManualGuiResources.GeneralStrings.BusBar, Toolbox.Fonts.LabelFont, System.Drawing.Brushes.Black, 0, 200, Toolbox.StringFormats.AlignVertical);
            g.DrawString(ManualGuiResources.GeneralStrings.Lvds, Toolbox.Fonts.LabelFont, System.Drawing.Brushes.Black, 0, 290, Toolbox.StringFormats.AlignVertical);
        }

        /// <summary>
        /// The interface kinds a channel number can resolve to. None covers every number that is in
        /// no table, including PSI5/SENT channels 0 to 3.
        /// </summary>
        enum Protocols
        {
            None,
            Spi,
            Uart,
            I2C,
            Lvds,
            Rs485,
            Dio,
        }

        /// <summary>
        /// Checks the tables in turn and returns the first match. The tables share no numbers, so
        /// the order of the checks does not change the result.
        /// </summary>
        private static Protocols GetProtocolByChannelIndex(int index)
        {
            if (SpiChannels.Contains(index))
            {
                return Protocols.Spi;
            }

            if (UartChannels.Contains(index))
            {
                return Protocols.Uart;
            }

            if (I2CChannels.Contains(index))
            {
                return Protocols.I2C;
            }

            if (LvdsChannels.Contains(index))
            {
                return Protocols.Lvds;
            }

            if (Rs485Channels.Contains(index))
            {
                return Protocols.Rs485;
            }

            if (DioChannels.Contains(index))
            {
                return Protocols.Dio;
            }

            return Protocols.None;
        }

        /// <summary>
        /// Returns the signal name for a zero-based header row, or empty when the protocol names
        /// none for that row. Example: channel 4 (SPI) with pin 3 gives SCLK; channel 6 (UART) with
        /// pin 5 gives empty, and the caller then shows 5. For Protocols.None the numeric name is
        /// returned here directly. LVDS has no case, so all its rows fall through to empty.
        /// </summary>
        private static string GetTopConnectorNameByChannelAndPinIndex(int channel, int pin)
        {
            var protocol = GetProtocolByChannelIndex(channel);
            if (protocol == Protocols.None)
            {
                return (10 - pin).ToString(CultureInfo.InvariantCulture);
            }

            switch (protocol)
            {
                case Protocols.Spi:
                    if (pin == 1)
                        return "CS2";
                    if (pin == 2)
                        return "CS3";
                    if (pin == 3)
                        return "SCLK";
                    if (pin == 4)
                        return "MOSI";
                    if (pin == 5)
                        return "MISO";
                    if (pin == 6)
                        return "CS1";
                    if (pin == 7)
                        return "CS4";
                    if (pin == 8)
                        return "CS5";
                    break;
                case Protocols.Uart:
                    if (pin == 1)
                        return "TX";
                    if (pin == 2)
                        return "RX";
                    break;
                case Protocols.Rs485:
                    if (pin == 3)
                        return "TxRx+";
                    if (pin == 4)
                        return "TxRx-";
                    break;
                case Protocols.I2C:
                    if (pin == 7)
                        return "SDA";
                    if (pin == 8)
                        return "SCL";
                    break;
                // DIO names every row D0 to D9, and the caller then replaces rows 0 and 9 with VDD
                // and GND.
                case Protocols.Dio:
                    return "D" + pin;
            }

            return string.Empty;
        }

        /// <summary>
        /// Decides, for each row and side, whether that pin carries the selected channel. Rows 1 to
        /// 8 form pairs, and every pair is active for SPI and DIO. In addition, rows 1 and 2 are
        /// active for UART, rows 3 and 4 for RS485, and rows 7 and 8 for I2C, matching where their
        /// signal names appear. Rows 0 and 9 are never active. Example: channel 9 with isLeft false
        /// is active on rows 3 and 4 only.
        /// </summary>
        private static bool IsTopConnectorPinActive(int pinIndex, bool isLeft, int selectedChannel)
        {
            var n = pinIndex;
            switch (n)
            {
                case 1:
                case 2:
                    // && binds tighter than ||, so this reads as left with an even-channel match,
                    // or right with an odd-channel match.
                    return isLeft && new[] { 14, 6, 4 }.Contains(selectedChannel) ||
                           !isLeft && new[] { 15, 7, 5 }.Contains(selectedChannel);
                case 3:
                case 4:
                    return isLeft && new[] { 14, 8, 4 }.Contains(selectedChannel) ||
                           !isLeft && new[] { 15, 9, 5 }.Contains(selectedChannel);
                case 5:
                case 6:
                    return isLeft && new[] { 14, 4 }.Contains(selectedChannel) ||
                           !isLeft && new[] { 15, 5 }.Contains(selectedChannel);
                case 7:
                case 8:
                    return isLeft && new[] { 14, 10, 4 }.Contains(selectedChannel) ||
                           !isLeft && new[] { 15, 11, 5 }.Contains(selectedChannel);
                default:
                    return false;
            }
        }
    }
}
