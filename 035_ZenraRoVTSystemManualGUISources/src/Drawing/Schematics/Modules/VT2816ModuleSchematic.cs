/*
 * Sets up a 760×500 VT2816 module schematic that has no child parts and draws no wiring.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Modules
{
    public class VT2816ModuleSchematic : Schematic
    {

        #region constructors
        public VT2816ModuleSchematic(ModuleSchematicsConfig config) : base(config.ModuleInfo.Name, 0, 0)
        {
            BaseDimensions.Width = 760;
            BaseDimensions.Height = 500;

            SetAddChildOffset(-BaseDimensions.Width / 2, -BaseDimensions.Height / 2);

        }
        #endregion
        #region methods

        protected override void DrawInternal(IGraphics g)
        {
            // Translates to the top-left origin and straight back, so the transform ends unchanged
            // and nothing is drawn.
            g.TranslateTransform(-BaseDimensions.Width / 2f, -BaseDimensions.Height / 2f);
            g.TranslateTransform(BaseDimensions.Width / 2f, BaseDimensions.Height / 2f);
        }

        #endregion
    }
}
