/*
 * Holds the fixed colours that the drawing code reads by name. Each entry is a static readonly
 * field, built once when the class is first used, so every view shares the same values. Color is
 * an immutable struct, so these values can never change at run time.
 */
using System.Drawing;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing
{
    /// <summary>
    /// The colours of the schematic and physical views.
    /// </summary>
    public static class ColorPalette
    {
        /// <summary>
        /// Color.FromArgb with three arguments takes red, green and blue and sets alpha to 255, so
        /// every colour here is fully opaque. The fields are static readonly rather than const
        /// because a Color struct cannot be declared const.
        /// </summary>
        public static readonly Color CustomModule = Color.FromArgb(160, 170, 190);
        /// <summary>
        /// EmptySlotBackground1 and 2 are two greys, the second darker (120 against 100). The same
        /// 1/2 numbering is used for ModuleBGBrush, ModuleBGBrushHighlight and RackBackground.
        /// </summary>
        public static readonly Color EmptySlotBackground1 = Color.FromArgb(120, 120, 120);
        public static readonly Color EmptySlotBackground2 = Color.FromArgb(100, 100, 100);
        public static readonly Color FrontPanelChannel = Color.FromArgb(225, 225, 225);
        public static readonly Color FrontPanelChannelSelected = Color.FromArgb(255, 230, 150);
        public static readonly Color FrontPanelWhite = Color.FromArgb(250, 250, 250);
        public static readonly Color IBBBlue = Color.FromArgb(0, 70, 140);
        /// <summary>
        /// The InteractiveObject colours cross two flags, online or offline and plain or
        /// highlighted, for both background and border, so choosing one needs both flags.
        /// </summary>
        public static readonly Color InteractiveObjectBackgroundHighlightedOffline = Color.FromArgb(210, 210, 210);
        public static readonly Color InteractiveObjectBackgroundHighlightedOnline = Color.FromArgb(190, 240, 190);
        public static readonly Color InteractiveObjectBackgroundOffline = Color.FromArgb(235, 235, 235);
        public static readonly Color InteractiveObjectBackgroundOnline = Color.FromArgb(220, 245, 220);
        public static readonly Color InteractiveObjectBorderHighlightedOffline = Color.FromArgb(60, 60, 60);
        public static readonly Color InteractiveObjectBorderHighlightedOnline = Color.FromArgb(0, 180, 0);
        public static readonly Color InteractiveObjectBorderOffline = Color.FromArgb(120, 120, 120);
        public static readonly Color InteractiveObjectBorderOnline = Color.FromArgb(0, 120, 0);
        public static readonly Color LEDBlue = Color.FromArgb(0, 100, 255);
        public static readonly Color LEDGreen = Color.FromArgb(0, 200, 0);
        public static readonly Color LEDOrange = Color.FromArgb(255, 140, 0);
        public static readonly Color LEDRed = Color.FromArgb(230, 0, 0);
        public static readonly Color LEDYellow = Color.FromArgb(255, 220, 0);
        public static readonly Color ModuleBGBrush1 = Color.FromArgb(230, 230, 230);
        public static readonly Color ModuleBGBrush2 = Color.FromArgb(200, 200, 200);
        public static readonly Color ModuleBGBrushHighlight1 = Color.FromArgb(255, 240, 200);
        public static readonly Color ModuleBGBrushHighlight2 = Color.FromArgb(240, 210, 150);
        public static readonly Color ModuleBackground = Color.FromArgb(245, 245, 245);
        public static readonly Color PhysConnectorBackground = Color.FromArgb(235, 235, 235);
        public static readonly Color PhysConnectorBackgroundDisabled = Color.FromArgb(200, 200, 200);
        public static readonly Color PhysConnectorBorder = Color.FromArgb(60, 60, 60);
        public static readonly Color PhysModuleBorder = Color.FromArgb(40, 40, 40);
        public static readonly Color RackBackground1 = Color.FromArgb(90, 90, 90);
        public static readonly Color RackBackground2 = Color.FromArgb(60, 60, 60);
        /// <summary>
        /// VectorRedInactive is a lighter tint of VectorRed, the same hue with higher green and
        /// blue values.
        /// </summary>
        public static readonly Color VectorRed = Color.FromArgb(180, 0, 30);
        public static readonly Color VectorRedInactive = Color.FromArgb(220, 150, 160);
    }
}
