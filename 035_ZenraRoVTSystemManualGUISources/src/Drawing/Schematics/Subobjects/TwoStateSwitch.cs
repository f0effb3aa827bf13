/*
 * Draws a changeover switch and keeps its State in step with a boolean system variable named
 * VTS::<module>::<switch name>. HandleStateChangeInternal writes State to that variable.
 * UpdateStateFromSysvar reads it back and returns whether State changed, so the caller knows
 * whether to redraw.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    /// <summary>
    /// Changeover switch with its common contact at the bottom and two contacts at the top
    /// (FlippedTwoStateSwitch drawn the other way up); State 1 is the left contact unless inverted.
    /// </summary>
    public class TwoStateSwitch : Switch
    {
        /// <summary>
        /// Swaps which contact State 1 shows. It affects only the drawing, not the value written to
        /// or read from the system variable.
        /// </summary>
        readonly bool mInverted;
        readonly List<string> mOptions;

        public override ReadOnlyCollection<string> Options
        {
            // AsReadOnly wraps the list, so callers can read the two menu texts but cannot change
            // them.
            get { return mOptions.AsReadOnly(); }
        }

        public TwoStateSwitch(string name, int x, int y, int width, int height, IOnlineStateProvider onlineStateProvider, bool inverted = false)
            : base(name, x, y, width, height, onlineStateProvider)
        {
            mOptions = new List<string> { ContextMenuItems.TwoStateSwitch_a, ContextMenuItems.TwoStateSwitch_b };
            mInverted = inverted;
        }

        protected override void DrawInterior(IGraphics g)
        {
            DrawBackground(g);
            System.Drawing.Pen linePen = SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen;
            // Three stubs are drawn: the two upper contacts at x = ±3·Width/8, from the top edge
            // down to -Height/4, and the common contact from the bottom edge up to +Height/4.
            g.DrawLine(linePen, -BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 2, -BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 4);
            g.DrawLine(linePen, BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 2, BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 4);
            g.DrawLine(linePen, 0, BaseDimensions.Height / 2, 0, BaseDimensions.Height / 4);

            // The lever goes to the left contact when State is 1 and the switch is not inverted,
            // or when State is 0 and it is inverted; otherwise it goes to the right. For example,
            // an inverted switch with State 1 draws the lever to the right.
            if ((State == 1 && !mInverted) || (State == 0 && mInverted))
            {
                g.DrawLine(linePen, 0, BaseDimensions.Height / 4, -BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 4);
            }
            else
            {
                g.DrawLine(linePen, 0, BaseDimensions.Height / 4, BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 4);
            }

            // An 8-pixel white circle is filled and then outlined over the pivot, covering where
            // the lever meets the common contact.
            g.FillEllipse(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.WhiteBGBrush, new System.Drawing.Rectangle(-4, BaseDimensions.Height / 4 - 4, 8, 8));
            g.DrawEllipse(linePen, new System.Drawing.Rectangle(-4, BaseDimensions.Height / 4 - 4, 8, 8));
        }

        protected override void HandleStateChangeInternal(int newState, string moduleName, ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface)
        {
            // The value written is State == 1, so any State other than 1 is stored as false.
            svProvider.SetSVValueBool("VTS::" + moduleName + "::" + Name, State == 1);
        }

        public override bool UpdateStateFromSysvar(ISysvarProvider svProvider, string moduleName)
        {
            bool switchState = svProvider.GetSVValueBool("VTS::" + moduleName + "::" + Name);
            // State changes only when the variable differs from it. Convert.ToInt32 maps true to 1
            // and false to 0, and the return value tells the caller whether State changed.
            if (switchState != (State == 1))
            {
                State = System.Convert.ToInt32(switchState);
                return true;
            }
            return false;
        }
    }
}
