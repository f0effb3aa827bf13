/*
 * Draws a two-position switch whose lever pivots at a common terminal on top and reaches one of
 * two contacts below, with the inverted flag swapping which contact is shown for which state. The
 * state is kept in a boolean system variable named from the module and switch name. A state change
 * writes that variable, and UpdateStateFromSysvar reads it back and reports whether State had to
 * change.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class FlippedTwoStateSwitch : Switch
    {
        readonly bool mInverted;
        readonly List<string> mOptions;

        public override ReadOnlyCollection<string> Options
        {
            get { return mOptions.AsReadOnly(); }
        }

        public FlippedTwoStateSwitch(string name, int x, int y, int width, int height, IOnlineStateProvider onlineStateProvider, bool inverted = false)
            : base(name, x, y, width, height, onlineStateProvider)
        {
            mOptions = new List<string> { Resources.Strings.ContextMenuItems.TwoStateSwitch_a, Resources.Strings.ContextMenuItems.TwoStateSwitch_b };
            mInverted = inverted;
        }

        protected override void DrawInterior(IGraphics g)
        {
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, -BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 2, -BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 4);
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 2, BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 4);
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, 0, -BaseDimensions.Height / 2, 0, -BaseDimensions.Height / 4);

            System.Drawing.Pen lSwitchPen = SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen;
            // Non-inverted, state 1 draws the lever to the left contact at x = -W/8*3 and any
            // other state to the right one; inverted swaps this for states 0 and 1. Inversion only
            // changes the drawing, not the value written to the system variable.
            if ((State == 1 && !mInverted) ||
                (State == 0 && mInverted))
            {
                g.DrawLine(lSwitchPen, 0, -BaseDimensions.Height / 4,
                           -BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 4);
            }
            else
            {
                g.DrawLine(lSwitchPen, 0, -BaseDimensions.Height / 4,
                           BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 4);
            }

            // The pivot ring is filled white and drawn after the lever, so it hides the lever's
            // end beneath it.
            g.FillEllipse(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.WhiteBGBrush, new System.Drawing.Rectangle(-4, -BaseDimensions.Height / 4 - 4, 8, 8));
            g.DrawEllipse(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, new System.Drawing.Rectangle(-4, -BaseDimensions.Height / 4 - 4, 8, 8));
        }

        protected override void HandleStateChangeInternal(int newState, string moduleName, ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface)
        {
            // The name has the form VTS::<module>::<switch name>. The value written is true only
            // for state 1 and is taken from State; newState and vtsInterface are not read here.
            string switchSysvarName = "VTS::" + moduleName + "::" + Name;
            svProvider.SetSVValueBool(switchSysvarName, State == 1);
        }

        public override bool UpdateStateFromSysvar(ISysvarProvider svProvider, string moduleName)
        {
            string switchSysvarName = "VTS::" + moduleName + "::" + Name;
            bool switchState = svProvider.GetSVValueBool(switchSysvarName);

            // Only a mismatch sets State (true becomes 1, false 0) and returns true; a matching
            // value returns false.
            if (switchState != (State == 1))
            {
                State = System.Convert.ToInt32(switchState);
                return true;
            }
            return false;
        }
    }
}
