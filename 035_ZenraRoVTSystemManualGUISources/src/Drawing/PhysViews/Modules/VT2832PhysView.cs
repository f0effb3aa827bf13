/*
 * Lays out a row/column matrix module. The back shows eight column connectors C1 to C8 above four
 * row connectors R1 to R4 and four direct switches S1 to S4. The front shows a row panel and a
 * column panel with fixed LEDs. Only the back view adds interactive children. The front panel fill
 * never changes with the selection.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
    using CommonGraphics = ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Subobjects;

    using Object = ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;

    using ManualGuiResources = ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

    using System;
    using System.Globalization;

    internal class VT2832PhysView : VTPhysViewBase
    {
        public VT2832PhysView(string channelName, string parentModuleName, int selectedChannel, ViewType viewType, bool skipEmptyLabels = false) : base(channelName, parentModuleName, selectedChannel, viewType, skipEmptyLabels)
        {
        }

        /// <summary>
        /// Stacks all sixteen connectors in one column at x = 30 with a 20-unit pitch, all in a
        /// single label group. The top rows run from -300 to -160, followed by a 20-unit gap, then
        /// the bottom rows from -120 to 20. xoffset is not used.
        /// </summary>
        protected override void AddBackViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
            var topLabels = new Object.LabelGroup();

            var yoffset = -300;

            for (var i = 0; i < 8; i++)
            {
                var i2 = i + 1;
                var name = parentModuleName + "::VT2832_Top_" + i2;
                AddInteractiveChild(new Object.VTSLabel(name, 30, yoffset, true, 30, topLabels));
                // Column connector i is lit through IsChannelActive with index i, from 0 to 7.
                AddChild(new CommonGraphics.PhysConnector(name, 30, yoffset, false, IsChannelActive(selectedChannel, i), "C" + i2){ForcedTooltip = "Column "+i2});
                yoffset += 20;
            }

            yoffset += 20;
            for (var i = 0; i < 8; i++)
            {
                // i % 4 restarts the numbering for the second half, so loop indexes 4 to 7 are
                // shown as 1 to 4.
                var i2 = (i % 4) + 1;
                // Row connectors (i < 4) are never drawn active. A direct switch is active only
                // when selectedChannel equals its loop index, so selecting channel 5 lights S2.
                var isDirect = i >= 4 && i == selectedChannel;
                var name = parentModuleName + "::VT2832_Bottom_" + (i + 1);
                var displayName = i < 4 ? "R" + i2 : "S" + i2;
                var toolTip = i < 4 ? "Row " + i2 : "Direct switch " + i2;
                AddInteractiveChild(new Object.VTSLabel(name, 30, yoffset, true, 30, topLabels));
                AddChild(new CommonGraphics.PhysConnector(name, 30, yoffset, false, isDirect, displayName){ForcedTooltip = toolTip});
                yoffset += 20;
            }

        }

        protected override void AddFrontViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
        }

        protected override void DrawInternalBackView(Interfaces.IGraphics g)
        {
            base.DrawInternalBackView(g);
            g.DrawString(ManualGuiResources.GeneralStrings.VT2832TopConnectorDescr, Toolbox.Fonts.LabelFont, System.Drawing.Brushes.Black, 0, -225, Toolbox.StringFormats.AlignVertical);
            g.DrawString(ManualGuiResources.GeneralStrings.VT2832BottomConnectorDescr, Toolbox.Fonts.LabelFont, System.Drawing.Brushes.Black, 0, -50, Toolbox.StringFormats.AlignVertical);
        }

        protected override void DrawInternalFrontView(Interfaces.IGraphics g)
        {
            base.DrawInternalFrontView(g);
            var yoffset = -300;
            // The row panel spans -297 to -77, and its four green LEDs sit at -260, -220, -180 and
            // -140.
            g.FillRectangle(Toolbox.Brushes.FrontPanelChannel, new System.Drawing.Rectangle(-55, yoffset + 3, 110, 220));
            g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new System.Drawing.Rectangle(-55, yoffset + 3, 110, 220));

            Toolbox.DrawText(g, "Row", -50, yoffset + 8, false, false);
            for (var i = 0; i < 4; i++)
            {
                var y = yoffset + i * 40 + 40;
                Toolbox.DrawLED(g, 10, y, LEDColors.Green);
                Toolbox.DrawText(g, (i + 1).ToString(CultureInfo.InvariantCulture), -5, y - 5, true, false);
            }

            // The column panel starts at -67. Its 410-unit height fits eight 40-unit rows, each
            // with green, red and yellow LEDs at x = -5, 17 and 39.
            yoffset += 230;
            g.FillRectangle(Toolbox.Brushes.FrontPanelChannel, new System.Drawing.Rectangle(-55, yoffset + 3, 110, 40 * 10 + 10));
            g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new System.Drawing.Rectangle(-55, yoffset + 3, 110, 40 * 10 + 10));

            Toolbox.DrawText(g, "Column", -50, yoffset + 8, false, false);
            for (var i = 0; i < 8; i++)
            {
                var x = -5;
                var y = yoffset + i * 40 + 40;
                Toolbox.DrawLED(g, x, y, LEDColors.Green);
                Toolbox.DrawText(g, (i + 1).ToString(CultureInfo.InvariantCulture), x - 15, y - 5, true, false);
                x += 22;
                Toolbox.DrawLED(g, x, y, LEDColors.Red);
                Toolbox.DrawText(g, "Volt.", x, y + 5, true, false);
                x += 22;
                Toolbox.DrawLED(g, x, y, LEDColors.Yellow);
                Toolbox.DrawText(g, "Curr.", x, y + 5, true, false);
            }
        }
    }
}
