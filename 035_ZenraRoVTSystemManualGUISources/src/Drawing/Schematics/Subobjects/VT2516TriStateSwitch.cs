/*
 * Draws a three-position switch whose lever pivots at the left lead and points to an upper
 * contact, straight across, or to a lower contact. The position is stored in an integer system
 * variable named from the module and switch name. It is shifted by one, so states 0, 1 and 2 map
 * to -1, 0 and 1.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class VT2516TriStateSwitch : Switch
    {
        readonly List<string> mOptions;

        public override ReadOnlyCollection<string> Options
        {
            get { return mOptions.AsReadOnly(); }
        }

        public VT2516TriStateSwitch(string name, int x, int y, int width, int height, IOnlineStateProvider onlineStateProvider)
            : base(name, x, y, width, height, onlineStateProvider)
        {
            mOptions = new List<string> { Resources.Strings.ContextMenuItems.VT2516TriStateSwitch_a, Resources.Strings.ContextMenuItems.VT2516TriStateSwitch_b, Resources.Strings.ContextMenuItems.VT2516TriStateSwitch_c };
        }

        protected override void DrawInterior(IGraphics g)
        {
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, BaseDimensions.Width / 4, -BaseDimensions.Height / 8 * 3, BaseDimensions.Width / 2, -BaseDimensions.Height / 8 * 3);
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, BaseDimensions.Width / 4, BaseDimensions.Height / 8 * 3, BaseDimensions.Width / 2, BaseDimensions.Height / 8 * 3);
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, -BaseDimensions.Width / 2, 0, -BaseDimensions.Width / 4, 0);

            Pen lSwitchPen = SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen;
            // State 1 draws the lever straight to (W/4, 0), where no output lead is drawn. State 0
            // goes to the upper lead, and any other value, including ones outside 0 to 2, goes to
            // the lower lead.
            if (State == 1)
            {
                g.DrawLine(lSwitchPen, -BaseDimensions.Width / 4, 0, BaseDimensions.Width / 4, 0);
            }
            else if (State == 0)
            {
                g.DrawLine(lSwitchPen, -BaseDimensions.Width / 4, 0, BaseDimensions.Width / 4, -BaseDimensions.Height / 8 * 3);
            }
            else
            {
                g.DrawLine(lSwitchPen, -BaseDimensions.Width / 4, 0, BaseDimensions.Width / 4, BaseDimensions.Height / 8 * 3);
            }

            // The pivot ring is drawn last and filled white so it covers the lever's end.
            g.FillEllipse(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.WhiteBGBrush, new System.Drawing.Rectangle(-BaseDimensions.Width / 4 - 4, -4, 8, 8));
            g.DrawEllipse(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, new System.Drawing.Rectangle(-BaseDimensions.Width / 4 - 4, -4, 8, 8));
        }

        protected override void HandleStateChangeInternal(int newState, string moduleName, ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface)
        {
            string switchSysvarName = "VTS::" + moduleName + "::" + Name;
            // The value comes from State, not newState; State 2, for example, writes 1.
            svProvider.SetSVValueInteger(switchSysvarName, State - 1);
        }

        public override bool UpdateStateFromSysvar(ISysvarProvider svProvider, string moduleName)
        {
            string switchSysvarName = "VTS::" + moduleName + "::" + Name;
            // Adding one undoes the shift, so a value of -1 gives State 0. Values outside -1 to 1
            // give states that the drawing shows in the lower position.
            int switchState = System.Convert.ToInt32(svProvider.GetSVValueInteger(switchSysvarName)) + 1;

            if (switchState != State)
            {
                State = switchState;
                return true;
            }
            return false;
        }
    }
}
