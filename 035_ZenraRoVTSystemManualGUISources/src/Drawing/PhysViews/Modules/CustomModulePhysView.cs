/*
 * Draws a placeholder panel for a user-named custom module and returns the full name as its
 * tooltip text. The constructor sets the panel width and height, and DrawInternal paints the panel
 * in a fixed order: a 740-unit-high body centred on the origin, a title tab on the back view only,
 * the name written vertically and shortened if long, and finally the border.
 */
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
    public class CustomModulePhysView : PhysView, ITooltipProvider
    {
        // attributes
        private readonly string mModuleName;

        // properties
        public string ToolTipText { get { return mModuleName; } }

        // c'tor
        public CustomModulePhysView(string moduleName, ViewType viewType)
            : base(moduleName, -1, viewType, false)
        {
            // The back view is 120 wide and every other view 100; DrawInternal takes its body
            // rectangle from this width, so changing it also moves the left edge at -Width/2.
            BaseDimensions.Width = (viewType == ViewType.Back) ? 120 : 100;
            BaseDimensions.Height = 820;
            mModuleName = moduleName;
        }
        // drawing
        protected override void DrawInternal(IGraphics g)
        {
            g.FillRectangle((ViewType == ViewType.Back) ? Toolbox.Brushes.FrontPanelChannel : Toolbox.Brushes.ModuleBGBrush,
                            new Rectangle(-BaseDimensions.Width / 2, -370, BaseDimensions.Width, 740));
            if (ViewType == ViewType.Back)
            {
                g.FillRectangle(Toolbox.Brushes.CustomModuleBrush, new Rectangle(-50, -370, 100, 25));
                g.DrawString(GeneralStrings.CustomModuleTitle, Toolbox.Fonts.ModuleTitleFont, Toolbox.Brushes.TitleFontBrush, 0, -356, Toolbox.StringFormats.AlignCenterHV);
            }

            string drawName = mModuleName;
            // Names longer than 16 characters keep their first 16 characters plus "...", so a
            // 20-character name is drawn as 19 characters; the tooltip still returns the full
            // name.
            if (drawName.Length > 16) { drawName = drawName.Substring(0, 16) + "..."; }
            g.DrawString(drawName, Toolbox.Fonts.HugeFont, Brushes.Black, 0, 0, Toolbox.StringFormats.AlignVertical);
            // The border is drawn last so that it stays on top of the filled body and the text.
            g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-BaseDimensions.Width / 2, -370, BaseDimensions.Width, 740));
        }
    }
}
