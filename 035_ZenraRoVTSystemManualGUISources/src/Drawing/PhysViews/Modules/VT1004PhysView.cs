/*
 * Builds the back and front panel drawings of a four-channel module view on top of VTPhysViewBase.
 * The back view places eight ECU connectors, eight load connectors and four busbar connectors;
 * each is an interactive label plus a connector at the same position, stacked 20 units apart, with
 * a caption drawn beside each section. The front view places two probe connectors per channel and
 * draws each channel's background box, legends and LEDs on the same 160-unit vertical pitch, so
 * drawn text lines up with the probe positions. The selected channel decides which connectors are
 * shown active and which channel box is highlighted.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
    using System.Drawing;
    using System.Globalization;

	using ManualGUI.Sources.Drawing.CommonObjects;
    using ManualGUI.Sources.Drawing.PhysViews.Subobjects;
	using ManualGUI.Sources.Interfaces;
    using ManualGUI.Sources.Resources.Strings;

    internal class VT1004PhysView : VTPhysViewBase
	{
        /// <summary>
        /// All arguments are forwarded to the base unchanged.
        /// </summary>
        public VT1004PhysView(string channelName, string parentModuleName, int selectedChannel, ViewType viewType, bool skipEmptyLabels = false)
            : base(channelName, parentModuleName, selectedChannel, viewType, skipEmptyLabels)
        {
        }

        #region back view

        /// <summary>
        /// Creates all objects for the back view.
        /// </summary>
        /// <param name="parentModuleName">Name of the VTS module.</param>
        /// <param name="selectedChannel">Selected channel</param>
        /// <param name="xoffset">X offset to be used for all objects</param>
        protected override void AddBackViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
            // Each section gets its own group object, so ECU, load and busbar labels never share
            // one.
            LabelGroup labelGroupA = new LabelGroup();
            LabelGroup labelGroupB = new LabelGroup();
            LabelGroup labelGroupBusBar = new LabelGroup();

            /////////////////////
            // create the ECU labels and connectors

            int yOffset = -260;
            // Even i gives the A side and odd i the B side of channel i/2+1: i=0 gives EcuA_1
            // "1a", i=1 gives EcuB_1 "1b", and i=7 gives EcuB_4 "4b"; rows run from -260 to -120.
            for (int i = 0; i < 8; i++)
            {
                int ch = (i / 2) + 1;
                string name = parentModuleName + "::EcuA_" + ch;
                // Overwrites the A name for odd i, so each channel number yields one A and one B
                // entry.
                if ((i % 2) == 1) name = parentModuleName + "::EcuB_" + ch;

                string connectorLabel = ch.ToString(CultureInfo.InvariantCulture);
                if ((i % 2) == 1)
                    connectorLabel += "b";
                else
                    connectorLabel += "a";

                this.AddInteractiveChild(new VTSLabel(name, 30 + xoffset, yOffset, true, 30, labelGroupA));
                // Active state uses the zero-based channel i/2, so the a and b connectors of a
                // channel always share it.
                this.AddChild(new PhysConnector(name, 30 + xoffset, yOffset, false, IsChannelActive(selectedChannel, i / 2), connectorLabel));
                yOffset += 20;
            }

            /////////////////////
            // create the load labels and connectors

            yOffset = 0;
            // Same A/B pairing as the ECU loop, placed on rows from 0 to 140.
            for (int i = 0; i < 8; i++)
            {
                int ch = (i / 2) + 1;
                string name = parentModuleName + "::LoadA_" + ch;
                if ((i % 2) == 1) name = parentModuleName + "::LoadB_" + ch;

                string connectorLabel = ch.ToString(CultureInfo.InvariantCulture);
                if ((i % 2) == 1)
                    connectorLabel += "b";
                else
                    connectorLabel += "a";

                this.AddInteractiveChild(new VTSLabel(name, 30 + xoffset, yOffset, true, 30, labelGroupB));
                this.AddChild(new PhysConnector(name, 30 + xoffset, yOffset, false, IsChannelActive(selectedChannel, i / 2), connectorLabel));
                yOffset += 20;
            }

            /////////////////////
            // create the busbar labels and connectors

            yOffset = 260;
            // The four busbar connectors are fixed rows at 260, 280, 300 and 320, and pass channel
            // -1 to IsChannelActive instead of a channel index.
            string nameBusBar = parentModuleName + "::BB1a";
            this.AddInteractiveChild(new VTSLabel(nameBusBar, 30 + xoffset, yOffset, true, 30, labelGroupBusBar));
            this.AddChild(new PhysConnector(nameBusBar, 30 + xoffset, yOffset, false, IsChannelActive(selectedChannel, -1), "1a"));
            yOffset += 20;

            nameBusBar = parentModuleName + "::BB1b";
            this.AddInteractiveChild(new VTSLabel(nameBusBar, 30 + xoffset, yOffset, true, 30, labelGroupBusBar));
            this.AddChild(new PhysConnector(nameBusBar, 30 + xoffset, yOffset, false, IsChannelActive(selectedChannel, -1), "1b"));
            yOffset += 20;

            nameBusBar = parentModuleName + "::BB2a";
            this.AddInteractiveChild(new VTSLabel(nameBusBar, 30 + xoffset, yOffset, true, 30, labelGroupBusBar));
            this.AddChild(new PhysConnector(nameBusBar, 30 + xoffset, yOffset, false, IsChannelActive(selectedChannel, -1), "2a"));
            yOffset += 20;

            nameBusBar = parentModuleName + "::BB2b";
            this.AddInteractiveChild(new VTSLabel(nameBusBar, 30 + xoffset, yOffset, true, 30, labelGroupBusBar));
            this.AddChild(new PhysConnector(nameBusBar, 30 + xoffset, yOffset, false, IsChannelActive(selectedChannel, -1), "2b"));
        }

        /// <summary>
        /// Draws the internal background of the back view. No buffering required.
        /// </summary>
        /// <param name="g">IGraphics of the parent control</param>
        protected override void DrawInternalBackView(IGraphics g)
        {
            // The base background is drawn first so the captions end up on top of it.
            base.DrawInternalBackView(g);
            // The ECU caption at -190 is the midpoint of the ECU rows (-260 to -120), and the
            // busbar caption at 290 is the midpoint of its rows (260 to 320).
            g.DrawString(GeneralStrings.ECU, Toolbox.Fonts.LabelFont, Brushes.Black, 0, -190, Toolbox.StringFormats.AlignVertical);
            g.DrawString(GeneralStrings.OriginalLoad, Toolbox.Fonts.LabelFont, Brushes.Black, 0, 80, Toolbox.StringFormats.AlignVertical);
            g.DrawString(GeneralStrings.BusBar, Toolbox.Fonts.LabelFont, Brushes.Black, 0, 290, Toolbox.StringFormats.AlignVertical);
        }

        #endregion

        #region front view
        protected override void AddFrontViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
            int yOffset = -300;
            // Each pass advances yOffset by 20+120+20=160, so channel i has probe A at -280+160i
            // and probe B at -160+160i; channel 0 gives -280 and -160.
            for (int i = 0; i < 4; i++)
            {
                // create the labels and connectors
                string nameA = parentModuleName + "::ProbeA_" + (i + 1);
                string nameB = parentModuleName + "::ProbeB_" + (i + 1);
                yOffset += 20;
                // Front labels are given no label group and a width of 20, unlike the back-view
                // labels.
                this.AddInteractiveChild(new VTSLabel(nameA, 40 + xoffset, yOffset, true, 20));
                this.AddChild(new PhysProbeConnector(nameA, 40 + xoffset, yOffset));

                yOffset += 120;
                this.AddInteractiveChild(new VTSLabel(nameB, 40 + xoffset, yOffset, true, 20));
                this.AddChild(new PhysProbeConnector(nameB, 40 + xoffset, yOffset));

                yOffset += 20;
            }
        }

        protected override void DrawInternalFrontView(IGraphics g)
        {
            // Base drawing comes first so the channel boxes and text are painted over it.
            base.DrawInternalFrontView(g);
            for (int channelIndex = 0; channelIndex < 4; channelIndex++)
            {
                // Uses the same 160 pitch and -300 start as AddFrontViewChildren, so channel 0's
                // box spans -297 to -143 around its probes at -280 and -160.
                int yOffset = -300 + (channelIndex * 160);
                // background for channel rectangles
                g.FillRectangle(channelIndex == SelectedChannel ? Toolbox.Brushes.FrontPanelChannelSelected : Toolbox.Brushes.FrontPanelChannel, new Rectangle(-55, yOffset + 3, 110, 154));
                // The border is drawn after the fill so it stays visible; SelectedChannel is
                // compared with the zero-based index.
                g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-55, yOffset + 3, 110, 154));

                // channel legends
                Toolbox.DrawText(g, "Channel " + (channelIndex + 1), -50, yOffset + 10, false, true);
                // Legend rows sit 30 apart at +40, +70, +100 and +130 within each channel box.
                Toolbox.DrawText(g, "Original Load", -50, yOffset + 40);
                Toolbox.DrawText(g, "Short Circuit", -50, yOffset + 70);
                Toolbox.DrawText(g, "Internal Load", -50, yOffset + 100);
                Toolbox.DrawText(g, "Busbar", -50, yOffset + 130);

                // "1" and "2" mark the probe rows at +20 and +140, matching the probe connector
                // positions.
                Toolbox.DrawText(g, "1", 44, yOffset + 20 + 6);
                Toolbox.DrawText(g, "2", 44, yOffset + 140 + 6);

                // LEDs
                Toolbox.DrawLED(g, 20, yOffset + 40 + 5, LEDColors.Green);
                // Each LED at x=20 is offset +5 from its legend row so it sits level with that
                // text.
                Toolbox.DrawLED(g, 20, yOffset + 70 + 5, LEDColors.Red);
                Toolbox.DrawLED(g, 20, yOffset + 100 + 5, LEDColors.Orange);
                Toolbox.DrawLED(g, 20, yOffset + 130 + 5, LEDColors.Yellow);
                // The busbar row alone carries a second yellow LED, at x=-5.
                Toolbox.DrawLED(g, -5, yOffset + 130 + 5, LEDColors.Yellow);

                // These two LEDs at x=40 fall halfway between legend rows: +55 between Original
                // Load and Short Circuit, and +85 between Short Circuit and Internal Load.
                Toolbox.DrawLED(g, 40, yOffset + 55 + 5, LEDColors.Red);
                Toolbox.DrawLED(g, 40, yOffset + 85 + 5, LEDColors.Blue);
            }
        }
        #endregion
    }
}
