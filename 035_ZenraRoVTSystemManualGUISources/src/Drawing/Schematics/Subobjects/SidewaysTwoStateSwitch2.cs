using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    /// <summary>
    /// Sideways two-state switch that can be shown read-only: then clicks do not change it and it
    /// only follows its variable.
    /// </summary>
    public class SidewaysTwoStateSwitch2 : SidewaysTwoStateSwitch
    {
        public SidewaysTwoStateSwitch2(string name, int x, int y, int width, int height, IOnlineStateProvider onlineStateProvider, bool inverted)
            : base(name, x, y, width, height, onlineStateProvider, inverted)
        {
        }

        /// <summary>
        /// True: the switch shows its state only.
        /// </summary>
        public bool ReadOnly { get; set; }

        public override IDrawable HitTest(int x, int y)
        {
            return ReadOnly ? null : base.HitTest(x, y);
        }
    }
}
