using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    /// <summary>
    /// Name of a bus bar line that follows a swap relay: the first text while the relay variable
    /// is false, the second one while it is true.
    /// </summary>
    public class BusBarText : SchematicComponent
    {
        private readonly string mSysvarName;
        private readonly string mTextA;
        private readonly string mTextB;
        private readonly ISysvarProvider mSysvarProvider;
        private readonly bool mCenter;

        public BusBarText(string sysvarName, int x, int y, string textA, string textB, ISysvarProvider sysvarProvider, bool center = false)
            : base(sysvarName, x, y)
        {
            mSysvarName = sysvarName;
            mTextA = textA;
            mTextB = textB;
            mSysvarProvider = sysvarProvider;
            mCenter = center;
        }

        /// <summary>
        /// The text shown for the current value of the variable.
        /// </summary>
        public string Text
        {
            get
            {
                bool swapped = mSysvarProvider != null && mSysvarProvider.GetSVValueBool(mSysvarName);
                return swapped ? mTextB : mTextA;
            }
        }

        public override void Draw(IGraphics g)
        {
            SchematicDrawingToolbox.Instance.DrawText(g, Text, 0, 0, mCenter);
        }

        public override IDrawable HitTest(int x, int y)
        {
            return null;
        }
    }
}
