/*
 * Builds and paints the VT2816 panel by overriding the VTPhysViewBase hooks for adding children
 * and drawing. The back view gets a column of 16 rows pairing vin and cin labels, a gap, 8 rows
 * pairing further vin labels with out labels, then an NC pin and a shared EGND ground. Each row
 * adds an interactive VTSLabel and a PhysConnector with the same label name, and the left and
 * right labels of each block sit in separate LabelGroups. The front view adds no children and only
 * paints 16 rows of captions and LEDs.
 */
using System.Drawing;
using System.Globalization;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
    internal class VT2816PhysView : VTPhysViewBase
    {
        // C'tor
        public VT2816PhysView(string channelName, string parentModuleName, int selectedChannel, ViewType viewType, bool skipEmptyLabels = false)
            : base(channelName, parentModuleName, selectedChannel, viewType, skipEmptyLabels)
        {
        }
        protected override void AddBackViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
            // The left and right labels of the first 16 rows share the GND1 pair of groups, and
            // those of the next 8 rows share the GND2 pair; the EGND label is in no group.
            LabelGroup leftGroupGND1 = new LabelGroup();
            LabelGroup rightGroupGND1 = new LabelGroup();
            LabelGroup leftGroupGND2 = new LabelGroup();
            LabelGroup rightGroupGND2 = new LabelGroup();

            int yoffset = -330;

            
            for (int i = 0; i < 16; i++)
            {
                // Each physical channel gets two rows: i=0 and 1 give channel 1 with suffixes a
                // and b, and i=14 and 15 give channel 8. IsChannelActive receives the zero-based
                // index, so channel 1 is checked as 0.
                int physChannelIndex = i / 2 + 1; 
                string autoSuffix = "a";
                if ((i % 2) == 1) { autoSuffix = "b"; }

                string labelNameLeft = parentModuleName + "::vin" + autoSuffix + "_" + physChannelIndex;
                string labelNameRight = parentModuleName + "::cin" + autoSuffix + "_" + physChannelIndex;

                AddInteractiveChild(new VTSLabel(labelNameLeft, -30, yoffset, false, 30, leftGroupGND1));
                AddInteractiveChild(new VTSLabel(labelNameRight, 30, yoffset, true, 30, rightGroupGND1));

                // Both connectors of a row use the same active flag and the same caption, for
                // example "3b" when i=5.
                AddChild(new PhysConnector(labelNameLeft, -30, yoffset, false, IsChannelActive(selectedChannel, physChannelIndex - 1), physChannelIndex.ToString(CultureInfo.InvariantCulture) + autoSuffix));
                AddChild(new PhysConnector(labelNameRight, 30, yoffset, false, IsChannelActive(selectedChannel, physChannelIndex - 1), physChannelIndex.ToString(CultureInfo.InvariantCulture) + autoSuffix));

                // Rows are 20 units apart, so the first block runs from y=-330 to y=-30 and leaves
                // yoffset at -10.
                yoffset += 20;
            }
            yoffset += 20; // gap
            for (int i = 0; i < 8; i++)
            {
                int physChannelIndex = 9 + i / 2; // this determines the bank
                int logChannelIndex = 1 + i / 2; // this determines the numbering of VINx _ VOUTx - i.e. "controls"
                int physChannelIndexRight = 12 + i / 2; // this is for the active channel determination
                string autoSuffix = "a";
                if ((i % 2) == 1) { autoSuffix = "b"; }

                // For i=3 the labels are vinb_10 and outb_2. The left connector checks index 9
                // (physChannelIndex minus one), and the right connector checks
                // physChannelIndexRight, 13, as it stands.
                string labelNameLeft = parentModuleName + "::vin" + autoSuffix + "_" + physChannelIndex;
                string labelNameRight = parentModuleName + "::out" + autoSuffix + "_" + logChannelIndex;

                AddInteractiveChild(new VTSLabel(labelNameLeft, -30, yoffset, false, 30, leftGroupGND2));
                AddInteractiveChild(new VTSLabel(labelNameRight, 30, yoffset, true, 30, rightGroupGND2));

                AddChild(new PhysConnector(labelNameLeft, -30, yoffset, false, IsChannelActive(selectedChannel, physChannelIndex - 1), physChannelIndex.ToString(CultureInfo.InvariantCulture) + autoSuffix));
                AddChild(new PhysConnector(labelNameRight, 30, yoffset, false, IsChannelActive(selectedChannel, physChannelIndexRight), "O" + logChannelIndex + autoSuffix));

                yoffset += 20;
            }
            yoffset += 20; // gap
            // After the second block and the gap this pin lands at y=190 on the right. It has no
            // label and its active flag is always false.
            AddChild(new PhysConnector("NC", 30, yoffset, false, false, string.Empty));
            yoffset += 20; // gap
            string gndLabel = parentModuleName + "::EGND";
            AddInteractiveChild(new VTSLabel(gndLabel, 30, yoffset, true, 30, null));
            // The ground pin sits at y=210, and its active state is queried with -1 rather than a
            // channel index.
            AddChild(new PhysConnector(gndLabel, 30, yoffset, false, IsChannelActive(selectedChannel, -1), "GND"));
        }
        protected override void AddFrontViewChildren(string parentModuleName, int selectedChannel, int xoffset)
        {
        }
        protected override void DrawInternalBackView(IGraphics g)
        {
            base.DrawInternalBackView(g);
            // Writes the top-connector description vertically at y=-180, over the base back-view
            // drawing.
            g.DrawString(GeneralStrings.VT2816TopConnectorDescr, Toolbox.Fonts.LabelFont, Brushes.Black, 0, -180, Toolbox.StringFormats.AlignVertical);
        }
        protected override void DrawInternalFrontView(IGraphics g)
        {
            //background and border
            base.DrawInternalFrontView(g);

            int yOffset = -300;
            int generalXOffset = 0;

            g.FillRectangle(Toolbox.Brushes.FrontPanelChannel, new Rectangle(generalXOffset - 55, yOffset + 3, 110, 634));
            g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(generalXOffset - 55, yOffset + 3, 110, 634));

            // Rows start at y=-285 and step by 39, so the last of the 16 rows sits at
            // -285+15*39=300.
            yOffset += 15;
            for (int i = 0; i < 16; i++)
            {
                if (i < 12)
                {
                    Toolbox.DrawText(g, "Input " + (i + 1), generalXOffset - 50, yOffset + i * 39);
                }
                else
                {
                    // Rows 12 to 15 are captioned Output 1 to 4, because i-11 maps 12 to 1.
                    Toolbox.DrawText(g, "Output " + (i - 11), generalXOffset - 50, yOffset + i * 39);
                }
                Toolbox.DrawLED(g, generalXOffset, yOffset + i * 39 + 5, LEDColors.Red);
                Toolbox.DrawLED(g, generalXOffset + 18, yOffset + i * 39 + 5, LEDColors.Blue);
                // Only rows 0 to 7 get the third, yellow LED and a Current caption.
                if (i < 8) // top 8 rows
                {
                    Toolbox.DrawLED(g, generalXOffset + 36, yOffset + i * 39 + 5, LEDColors.Yellow);
                    Toolbox.DrawText(g, "Current", generalXOffset + 36, yOffset + i * 39 + 12, true);
                }
            }
        }
    }
}
