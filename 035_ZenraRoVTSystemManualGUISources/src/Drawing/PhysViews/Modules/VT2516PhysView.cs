/*
 * Builds and paints the back and front panel views of a 16-channel module. AddBackViewChildren
 * places paired labels and connectors for the 16 ECU and load-state channels, the load-channel
 * terminals with their Vb and GND rows, and four busbar terminals. AddFrontViewChildren places one
 * probe connector per channel plus a GND and a Vbatt probe. The DrawInternal methods paint the
 * panels underneath, using the same vertical spacing as the Add methods so that the connectors sit
 * on their panel rows. Each connector receives IsChannelActive(selectedChannel, n), where n is the
 * channel it belongs to, or -1 for rows that belong to no channel.
 */
using System.Globalization;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
    internal class VT2516PhysView : VTPhysViewBase
    {
        public VT2516PhysView(string channelName, string parentModuleName, int selectedChannel, ViewType viewType, bool skipEmptyLabels = false)
            :base(channelName, parentModuleName, selectedChannel, viewType, skipEmptyLabels)
        {
        }

        /// <summary>
        /// Fills the back view in four blocks, each restarting ypos: the channel rows, the upper
        /// load block, two lower load blocks on the left, and the busbar column on the right.
        /// Labels at -30 + xoffset are added with false and labels at +30 with true, so left and
        /// right columns pair up. Each column has its own LabelGroup.
        /// </summary>
        protected override void AddBackViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
            LabelGroup groupEcuLabelsLeft = new LabelGroup();
            LabelGroup groupLoadstateLabelsRight = new LabelGroup();
            LabelGroup groupLoadchannelLabelsTopLeft = new LabelGroup();
            LabelGroup groupLoadchannelLabelsTopRight = new LabelGroup();
            LabelGroup groupLoadchannelLabelsBottomLeft = new LabelGroup();
            LabelGroup groupLoadchannelLabelsBottomRight = new LabelGroup();
            LabelGroup groupBusbarLabels = new LabelGroup();

            // The 16 rows advance by 20, so they run from y = -330 to y = -30.
            int ypos = -330;

            for(int i = 0; i < 16; i++)
            {
                string nameEcu = parentModuleName + "::Ecu_" + (i + 1);
                string nameLoadstate = parentModuleName + "::OrgLS_" + (i + 1);
                AddInteractiveChild(new VTSLabel(nameEcu, -30 + xoffset, ypos, false, 30, groupEcuLabelsLeft));
                AddInteractiveChild(new VTSLabel(nameLoadstate, 30 + xoffset, ypos, true, 30, groupLoadstateLabelsRight));
                // The label and the connector share one name, which ties them together. The loop
                // index i is zero-based and is what IsChannelActive receives, while the connector
                // text shows i + 1.
                AddChild(new PhysConnector(nameEcu, -30 + xoffset, ypos, false, IsChannelActive(selectedChannel, i), (i + 1).ToString(CultureInfo.InvariantCulture)));
                AddChild(new PhysConnector(nameLoadstate, 30 + xoffset, ypos, false, IsChannelActive(selectedChannel, i), (i + 1).ToString(CultureInfo.InvariantCulture)));

                ypos += 20;
            }

            //Load Ressistors
            ypos = -1;
            {
                // Six rows from y = -1 to y = 99. Row 0 carries Vb, row 5 carries GND, and rows 1
                // to 4 are LoadRes_1..4 on the left and LoadRes_5..8 on the right.
                for (int i = 0; i < 6; i++)
                {
                    // For i = 1..4 the left terminals map to channels 0..3 and the right terminals
                    // to channels 4..7, so LoadRes_n belongs to channel n - 1.
                    int channelForConnectorLeft = i - 1; //channel -1 => HIGHLIGHT NOTHING
                    int channelForConnectorRight = i + 4 - 1; //channel -1 => HIGHLIGHT NOTHING

                    string conName1 = i.ToString(CultureInfo.InvariantCulture);
                    string conName2 = (i + 4).ToString(CultureInfo.InvariantCulture);

                    string nameLeft = parentModuleName + "::LoadRes_" + (i);
                    string nameRight = parentModuleName + "::LoadRes_" + (i + 4);
                    // The Vb and GND rows get a non-numeric connector text and are never tied to a
                    // channel.
                    if (i == 0)
                    {
                        channelForConnectorLeft = -1; //channel -1 => HIGHLIGHT NOTHING   
                        channelForConnectorRight = -1; //channel -1 => HIGHLIGHT NOTHING   
                        nameLeft = parentModuleName + "::" + "Vbatt1";
                        nameRight = parentModuleName + "::" + "Vbatt2";
                        conName1 = conName2 = "Vb";
                    }
                    else if (i == 5)
                    {
                        channelForConnectorLeft = -1; //channel -1 => HIGHLIGHT NOTHING   
                        channelForConnectorRight = -1; //channel -1 => HIGHLIGHT NOTHING   
                        nameLeft = parentModuleName + "::" + "GND1";
                        nameRight = parentModuleName + "::" + "GND2";
                        conName1 = conName2 = "GND";
                    }

                    AddInteractiveChild(new VTSLabel(nameLeft, -30 + xoffset, ypos, false, 30, groupLoadchannelLabelsTopLeft));
                    AddInteractiveChild(new VTSLabel(nameRight, 30 + xoffset, ypos, true, 30, groupLoadchannelLabelsTopRight));
                    AddChild(new PhysConnector(nameLeft, -30 + xoffset, ypos, false, IsChannelActive(selectedChannel, channelForConnectorLeft), conName1));
                    AddChild(new PhysConnector(nameRight, 30 + xoffset, ypos, false, IsChannelActive(selectedChannel, channelForConnectorRight), conName2));

                    ypos += 20;
                }
            }

            // Two left-side blocks of six rows each. The first (j = 0) runs y = 133..233 with
            // Vbatt3, LoadRes_9..12 and GND3.
            ypos = 133;

            for (int j = 0; j < 2; j++)
            {
                for (int i = 0; i < 6; i++)
                {
                    // Example: j = 1, i = 2 gives channel 2 + 4 - 1 + 8 = 13 and terminal
                    // LoadRes_14. LoadRes_n still belongs to channel n - 1.
                    int channelForConnector = i + j * 4 - 1 + 8; //channel -1 => HIGHLIGHT NOTHING   
                    string conName = (i + j * 4 + 8).ToString(CultureInfo.InvariantCulture);

                    string name = parentModuleName + "::LoadRes_" + (i + j * 4 + 8);
                    if (i == 0)
                    {
                        channelForConnector = -1; //channel -1 => HIGHLIGHT NOTHING   
                        name = parentModuleName + "::" + "Vbatt" + (3 + j);
                        conName = "Vb";
                    }
                    else if (i == 5)
                    {
                        channelForConnector = -1; //channel -1 => HIGHLIGHT NOTHING   
                        name = parentModuleName + "::" + "GND" + (3 + j);
                        conName = "GND";
                    }

                    // The two lower blocks go into separate label groups, even though both sit in
                    // the same left column.
                    AddInteractiveChild(new VTSLabel(name, -30 + xoffset, ypos, false, 30, (j == 0) ? groupLoadchannelLabelsBottomLeft : groupLoadchannelLabelsBottomRight));
                    AddChild(new PhysConnector(name, -30 + xoffset, ypos, false, IsChannelActive(selectedChannel, channelForConnector), conName));

                    ypos += 20;
                }

                // After the first block ypos is 253, and this gap of 7 starts the second block
                // (Vbatt4, LoadRes_13..16, GND4) at y = 260.
                ypos += 7;
            }


            //Busbar Connectors
            ypos = 140;
            {
                // Four busbar terminals in the right column at y = 140, 160, 180 and 200, beside
                // the lower load blocks.
                string name = parentModuleName + "::BBVbatt";
                AddInteractiveChild(new VTSLabel(name, 30 + xoffset, ypos, true, 30, groupBusbarLabels));
                // The busbar terminals are all passed channel -1.
                AddChild(new PhysConnector(name, 30 + xoffset, ypos, false, IsChannelActive(selectedChannel, -1), "Vb"));
                ypos += 20;

                name = parentModuleName + "::BBGND";
                AddInteractiveChild(new VTSLabel(name, 30 + xoffset, ypos, true, 30, groupBusbarLabels));
                AddChild(new PhysConnector(name, 30 + xoffset, ypos, false, IsChannelActive(selectedChannel, -1), "GND"));
                ypos += 20;

                name = parentModuleName + "::BBa";
                AddInteractiveChild(new VTSLabel(name, 30 + xoffset, ypos, true, 30, groupBusbarLabels));
                AddChild(new PhysConnector(name, 30 + xoffset, ypos, false, IsChannelActive(selectedChannel, -1), "a"));
                ypos += 20;

                name = parentModuleName + "::BBb";
                AddInteractiveChild(new VTSLabel(name, 30 + xoffset, ypos, true, 30, groupBusbarLabels));
                AddChild(new PhysConnector(name, 30 + xoffset, ypos, false, IsChannelActive(selectedChannel, -1), "b"));
            }
        }
        protected override void AddFrontViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
            // Each of the 16 channel rows is 37 high. The probe sits at ypos + 18, which matches
            // the panel rectangles drawn in DrawInternalFrontView.
            int ypos = -300;

            for (int i = 0; i < 16; i++)
            {
                string cName = parentModuleName + "::" + "Probe_" + (i + 1);
                AddInteractiveChild(new VTSLabel(cName, 40 + xoffset, ypos + 18, true, 20, null));
                AddChild(new PhysProbeConnector(cName, 40 + xoffset, ypos + 18));
                ypos += 37;
            }

            // After the loop ypos = -300 + 16 * 37 = 292. The 4 extra units give 296, so the GND
            // and Vbatt probes land at y = 314.
            ypos += 4;

            AddInteractiveChild(new VTSLabel(parentModuleName + "::" + "BBGNDProbe", -40 + xoffset, ypos + 18, false, 20, null));
            // The connector gets the bare name BBGND, while the label next to it uses the
            // module-prefixed BBGNDProbe name.
            AddChild(new PhysProbeConnector("BBGND", -40 + xoffset, ypos + 18));

            AddInteractiveChild(new VTSLabel(parentModuleName + "::" + "BBVbattProbe", 40 + xoffset, ypos + 18, true, 20, null));
            AddChild(new PhysProbeConnector("BBVbatt", 40 + xoffset, ypos + 18));
        }

        /// <summary>
        /// Paints over the base back view: a white backing with a top and right border behind the
        /// lower left load blocks, plus three vertical captions.
        /// </summary>
        protected override void DrawInternalBackView(IGraphics g)
        {
            base.DrawInternalBackView(g);

            // connector area bkg
            g.FillRectangle(Toolbox.Brushes.WhiteBGBrush, new System.Drawing.Rectangle(-52, 116, 47, 256));
            g.DrawLine(Toolbox.Pens.ModuleBorderPen, -50, 116, -5, 116);
            g.DrawLine(Toolbox.Pens.ModuleBorderPen, -5, 116, -5, 370);

            g.DrawString(ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.GeneralStrings.VT2516TopConnectorDescr, Toolbox.Fonts.LabelFont, System.Drawing.Brushes.Black, 0, -180, Toolbox.StringFormats.AlignVertical);
            g.DrawString(ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.GeneralStrings.VT2516LoadChannels, Toolbox.Fonts.LabelFont, System.Drawing.Brushes.Black, 0, 40, Toolbox.StringFormats.AlignVertical);
            g.DrawString(ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.GeneralStrings.BusBar, Toolbox.Fonts.LabelFont, System.Drawing.Brushes.Black, 6, 170, Toolbox.StringFormats.AlignVertical);
        }
        /// <summary>
        /// Must keep the same -300 start, 37-unit step and 4-unit gap as AddFrontViewChildren, or
        /// the probes drift off their panels.
        /// </summary>
        protected override void DrawInternalFrontView(IGraphics g)
        {
            base.DrawInternalFrontView(g);

            int ypos = -300;

            for (int i = 0; i < 16; i++)
            {
                // SelectedChannel is compared with the zero-based i, so the row labelled Channel 1
                // is highlighted for SelectedChannel 0.
                g.FillRectangle((i == SelectedChannel) ? Toolbox.Brushes.FrontPanelChannelSelected : Toolbox.Brushes.FrontPanelChannel, new System.Drawing.Rectangle(-55, ypos + 3, 110, 31));
                g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new System.Drawing.Rectangle(-55, ypos + 3, 110, 31));
                Toolbox.DrawText(g, "Channel " + (i + 1), -50, ypos + 15);

                Toolbox.DrawLED(g, 10, ypos + 20, LEDColors.Green); //ECU

                ypos += 37;
            }

            // The closing panel spans y = 296..336, and its centre of about 316 holds the GND and
            // Vbatt probes placed at 314.
            ypos += 4;

            g.FillRectangle(Toolbox.Brushes.FrontPanelChannel, new System.Drawing.Rectangle(-55, ypos, 110, 40));
            g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new System.Drawing.Rectangle(-55, ypos, 110, 40));
            Toolbox.DrawText(g, "GND", -24, ypos + 15);
            Toolbox.DrawText(g, "Vbatt", 4, ypos + 15);
        }
    }
}
